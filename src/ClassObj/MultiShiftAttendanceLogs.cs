/*
 * Holds one employee's attendance for one date, split into nine numbered shift slots followed by
 * day-level leave, holiday, overtime and punch summary fields. Each slot has in and out times,
 * shift and device ids, duration, late and early values, punch text, remarks and four status
 * strings. Everything is a public field, so there are no accessors or checks. Only slots 1 and 2
 * have initializers. Slots 3 to 9 and the day-level fields start at their type defaults: null for
 * strings, 0 for ints and false for bools.
 */
namespace eTimeMate_Library.ClassObj
{
    public class MultiShiftAttendanceLogs
    {
        public int MultiShiftAttendanceLogsId;
        public string AttendanceDate;
        public int EmployeeId;
        /// <summary>
        /// Slot 1 uses the same defaults as a new AttendanceLogs record: "00:00" times and ids of
        /// 3. An unfilled slot therefore reads the same way as an untouched single-shift record.
        /// </summary>
        public string MultiShiftId1InTime = "00:00";
        public string MultiShiftId1OutTime = "00:00";
        public int MultiShiftId1 = 3;
        public int MultiShiftId1InDeviceId = 3;
        public int MultiShiftId1OutDeviceId = 3;
        public int MultiShiftId1Duration = 0;
        public int MultiShiftId1LateBy = 0;
        public int MultiShiftId1EarlyBy = 0;

        public string MultiShift1PunchRecords = "";
        public string MultiShift1Remarks = "";
        /// <summary>
        /// The short code "A" and the long text "Absent" are set as a pair here and again for slot
        /// 2. Changing one default without its partner would leave an unfilled slot with mismatched
        /// status texts.
        /// </summary>
        public string MultiShift1StatusCode = "A";
        public string MultiShift1DetailedStatusCode = "Absent";
        public string MultiShift1Status = "A";
        public string MultiShift1DetailedStatus = "Absent";


        public string MultiShiftId2InTime = "00:00";
        public string MultiShiftId2OutTime = "00:00";
        public int MultiShiftId2 = 3;
        public int MultiShiftId2InDeviceId = 3;
        public int MultiShiftId2OutDeviceId = 3;
        public int MultiShiftId2Duration = 0;
        public int MultiShiftId2LateBy = 0;
        public int MultiShiftId2EarlyBy = 0;

        public string MultiShift2PunchRecords = "";
        public string MultiShift2Remarks = "";
        public string MultiShift2StatusCode = "A";
        public string MultiShift2DetailedStatusCode = "Absent";
        public string MultiShift2Status = "A";
        public string MultiShift2DetailedStatus = "Absent";



        /// <summary>
        /// From slot 3 onward there are no initializers, so these strings start null rather than
        /// "00:00" or empty. Readers must handle null for slots 3 to 9, which they need not do for
        /// slots 1 and 2.
        /// </summary>
        public string MultiShiftId3InTime;
        public string MultiShiftId3OutTime;
        public int MultiShiftId3;
        public int MultiShiftId3InDeviceId;
        public int MultiShiftId3OutDeviceId;
        public int MultiShiftId3Duration;
        public int MultiShiftId3LateBy;
        public int MultiShiftId3EarlyBy;

        public string MultiShift3PunchRecords;
        public string MultiShift3Remarks;
        public string MultiShift3StatusCode;
        public string MultiShift3DetailedStatusCode;
        public string MultiShift3Status;
        public string MultiShift3DetailedStatus;


        public string MultiShiftId4InTime;
        public string MultiShiftId4OutTime;
        public int MultiShiftId4;
        public int MultiShiftId4InDeviceId;
        public int MultiShiftId4OutDeviceId;
        public int MultiShiftId4Duration;
        public int MultiShiftId4LateBy;
        public int MultiShiftId4EarlyBy;

        public string MultiShift4PunchRecords;
        public string MultiShift4Remarks;
        public string MultiShift4StatusCode;
        public string MultiShift4DetailedStatusCode;
        public string MultiShift4Status;
        public string MultiShift4DetailedStatus;


        public string MultiShiftId5InTime;
        public string MultiShiftId5OutTime;
        public int MultiShiftId5;
        public int MultiShiftId5InDeviceId;
        public int MultiShiftId5OutDeviceId;
        public int MultiShiftId5Duration;
        public int MultiShiftId5LateBy;
        public int MultiShiftId5EarlyBy;

        public string MultiShift5PunchRecords;
        public string MultiShift5Remarks;
        public string MultiShift5StatusCode;
        public string MultiShift5DetailedStatusCode;
        public string MultiShift5Status;
        public string MultiShift5DetailedStatus;


        public string MultiShiftId6InTime;
        public string MultiShiftId6OutTime;
        public int MultiShiftId6;
        public int MultiShiftId6InDeviceId;
        public int MultiShiftId6OutDeviceId;
        public int MultiShiftId6Duration;
        public int MultiShiftId6LateBy;
        public int MultiShiftId6EarlyBy;

        public string MultiShift6PunchRecords;
        public string MultiShift6Remarks;
        public string MultiShift6StatusCode;
        public string MultiShift6DetailedStatusCode;
        public string MultiShift6Status;
        public string MultiShift6DetailedStatus;


        public string MultiShiftId7InTime;
        public string MultiShiftId7OutTime;
        public int MultiShiftId7;
        public int MultiShiftId7InDeviceId;
        public int MultiShiftId7OutDeviceId;
        public int MultiShiftId7Duration;
        public int MultiShiftId7LateBy;
        public int MultiShiftId7EarlyBy;

        public string MultiShift7PunchRecords;
        public string MultiShift7Remarks;
        public string MultiShift7StatusCode;
        public string MultiShift7DetailedStatusCode;
        public string MultiShift7Status;
        public string MultiShift7DetailedStatus;


        public string MultiShiftId8InTime;
        public string MultiShiftId8OutTime;
        public int MultiShiftId8;
        public int MultiShiftId8InDeviceId;
        public int MultiShiftId8OutDeviceId;
        public int MultiShiftId8Duration;
        public int MultiShiftId8LateBy;
        public int MultiShiftId8EarlyBy;

        public string MultiShift8PunchRecords;
        public string MultiShift8Remarks;
        public string MultiShift8StatusCode;
        public string MultiShift8DetailedStatusCode;
        public string MultiShift8Status;
        public string MultiShift8DetailedStatus;


        public string MultiShiftId9InTime;
        public string MultiShiftId9OutTime;
        public int MultiShiftId9;
        public int MultiShiftId9InDeviceId;
        public int MultiShiftId9OutDeviceId;
        public int MultiShiftId9Duration;
        public int MultiShiftId9LateBy;
        public int MultiShiftId9EarlyBy;

        public string MultiShift9PunchRecords;
        public string MultiShift9Remarks;
        public string MultiShift9StatusCode;
        public string MultiShift9DetailedStatusCode;
        public string MultiShift9Status;
        public string MultiShift9DetailedStatus;


        /// <summary>
        /// These day-level fields share names with AttendanceLogs properties, but some types
        /// differ. Present and Absent are int here rather than double, so a value such as 0.5
        /// cannot be held. MissedOutPunch, MissedInPunch and IsOnRestrictedHoliday are bool rather
        /// than int, so copying between the two classes needs explicit conversion.
        /// </summary>
        public int IsOnLeave;
        public int LeaveTypeId;
        public int LeaveDuration;
        public string LeaveStatus;
        public int IsonSpecialOff;
        public int SpecialOffDuration;
        public int WeeklyOff;
        public int Holiday;
        public int Present;
        public int Absent;
        public int OverTime;
        public int OverTimeE;
        public bool MissedOutPunch;
        public bool MissedInPunch;
        public bool IsOnRestrictedHoliday;
        public int IsOnCompOff;
        /// <summary>
        /// These strings have no initializer and start null, unlike their empty-string defaults in
        /// AttendanceLogs.
        /// </summary>
        public string ReportPunchRecords;
        public string PunchDevicesName;
        public string PunchDirections;
        public string PunchRecords;
        public string SpecialOffRemark;
        public string SpecialOffType;
        public string LeaveType;
        public string LeaveRemarks;
        public string Remarks;
    }
}
