/*
 * Holds one employee's attendance record for one date as plain properties with no behaviour of
 * their own. Every property reads and writes its private backing field with no validation,
 * conversion or change tracking. Times, dates and status texts are strings, counts and flag-like
 * values are ints, and the day fractions are doubles. Field initializers give a new object
 * defaults: "00:00" times, device and shift ids of 3, "A" part statuses, zeros and empty strings.
 * Code that fills only some properties therefore still gets these values for the rest. The punch
 * list field is the one member left null.
 */
using System;
using System.Collections.Generic;

namespace eTimeMate_Library.ClassObj
{
    public class AttendanceLogs
    {
        #region "Called set get value"

        /// <summary>
        /// Declared long, unlike EmployeeId which is int, so record ids beyond the int range can be
        /// held.
        /// </summary>
        private long _AttendanceLogId;
        public long AttendanceLogId
        {
            get { return _AttendanceLogId; }
            set { _AttendanceLogId = value; }
        }
        /// <summary>
        /// The date is kept as text. Nothing here parses or checks its format, so whoever sets it
        /// and whoever reads it must agree on one format.
        /// </summary>
        private String _AttendanceDate;
        public String AttendanceDate
        {
            get { return _AttendanceDate; }
            set { _AttendanceDate = value; }
        }

        private int _EmployeeId;
        public int EmployeeId
        {
            get { return _EmployeeId; }
            set { _EmployeeId = value; }
        }

        /// <summary>
        /// Starts as "00:00" rather than null, so a record with no in-punch set still yields a
        /// non-null time string. OutTime below uses the same default.
        /// </summary>
        private string _InTime = "00:00";
        public string InTime
        {
            get { return _InTime; }
            set { _InTime = value; }
        }

        /// <summary>
        /// Starts at 3, the same default as OutDeviceId and ShiftId. The class attaches no meaning
        /// to the value and accepts any int.
        /// </summary>
        private int _InDeviceId = 3;
        public int InDeviceId
        {
            get { return _InDeviceId; }
            set { _InDeviceId = value; }
        }

        private string _OutTime = "00:00";
        public string OutTime
        {
            get { return _OutTime; }
            set { _OutTime = value; }
        }

        private int _OutDeviceId = 3;
        public int OutDeviceId
        {
            get { return _OutDeviceId; }
            set { _OutDeviceId = value; }
        }

        /// <summary>
        /// Duration, LateBy and EarlyBy start at 0 and have no range check, so a negative value is
        /// stored as given.
        /// </summary>
        private int _Duration = 0;
        public int Duration
        {
            get { return _Duration; }
            set { _Duration = value; }
        }

        private int _LateBy = 0;
        public int LateBy
        {
            get { return _LateBy; }
            set { _LateBy = value; }
        }

        private int _EarlyBy = 0;
        public int EarlyBy
        {
            get { return _EarlyBy; }
            set { _EarlyBy = value; }
        }

        /// <summary>
        /// Flag-like values such as IsOnLeave, WeeklyOff and Holiday are ints, not bools, and start
        /// at 0. Any integer can be assigned, not just 0 and 1.
        /// </summary>
        private int _IsOnLeave = 0;
        public int IsOnLeave
        {
            get { return _IsOnLeave; }
            set { _IsOnLeave = value; }
        }

        private string _LeaveType = "";
        public string LeaveType
        {
            get { return _LeaveType; }
            set { _LeaveType = value; }
        }

        private int _LeaveDuration = 0;
        public int LeaveDuration
        {
            get { return _LeaveDuration; }
            set { _LeaveDuration = value; }
        }
        /// <summary>
        /// Unlike the other status texts, this one starts as the string "0" rather than an empty
        /// string.
        /// </summary>
        private string _LeaveStatus = "0";
        public string LeaveStatus
        {
            get { return _LeaveStatus; }
            set { _LeaveStatus = value; }
        }

        private int _WeeklyOff = 0;
        public int WeeklyOff
        {
            get { return _WeeklyOff; }
            set { _WeeklyOff = value; }
        }

        private int _Holiday = 0;
        public int Holiday
        {
            get { return _Holiday; }
            set { _Holiday = value; }
        }

        private string _LeaveRemarks = "";
        public string LeaveRemarks
        {
            get { return _LeaveRemarks; }
            set { _LeaveRemarks = value; }
        }

        /// <summary>
        /// The punch texts below start empty rather than null, so on a fresh object they can be
        /// concatenated or compared without a null check.
        /// </summary>
        private string _PunchRecords = "";
        public string PunchRecords
        {
            get { return _PunchRecords; }
            set { _PunchRecords = value; }
        }
        private string _PunchDirections = "";
        public string PunchDirections
        {
            get { return _PunchDirections; }
            set { _PunchDirections = value; }
        }

        private string _PunchDevicesName = "";
        public string PunchDevicesName
        {
            get { return _PunchDevicesName; }
            set { _PunchDevicesName = value; }
        }

        private string _ReportPunchRecords = "";
        public string ReportPunchRecords
        {
            get { return _ReportPunchRecords; }
            set { _ReportPunchRecords = value; }
        }



        private int _ShiftId = 3;
        public int ShiftId
        {
            get { return _ShiftId; }
            set { _ShiftId = value; }
        }

        /// <summary>
        /// Present, Absent and CompOff are doubles starting at 0.0, so fractional values such as
        /// 0.5 can be stored.
        /// </summary>
        private double _Present = 0.0;
        public double Present
        {
            get { return _Present; }
            set { _Present = value; }
        }

        private double _Absent = 0.0;
        public double Absent
        {
            get { return _Absent; }
            set { _Absent = value; }
        }

        private double _CompOff = 0.0;
        public double CompOff
        {
            get { return _CompOff; }
            set { _CompOff = value; }
        }


        private string _Status = "";
        public string Status
        {
            get { return _Status; }
            set { _Status = value; }
        }

        private string _DetailedStatus = "";
        public string DetailedStatus
        {
            get { return _DetailedStatus; }
            set { _DetailedStatus = value; }
        }


        private string _StatusCode = "";
        public string StatusCode
        {
            get { return _StatusCode; }
            set { _StatusCode = value; }
        }


        private string _DetailedStatusCode = "";
        public string DetailedStatusCode
        {
            get { return _DetailedStatusCode; }
            set { _DetailedStatusCode = value; }
        }

        /// <summary>
        /// P1Status, P2Status and P3Status each default to "A", while the other status strings in
        /// this class start empty.
        /// </summary>
        private string _P1Status = "A";
        public string P1Status
        {
            get { return _P1Status; }
            set { _P1Status = value; }
        }
        private string _P2Status = "A";
        public string P2Status
        {
            get { return _P2Status; }
            set { _P2Status = value; }
        }

        private string _P3Status = "A";
        public string P3Status
        {
            get { return _P3Status; }
            set { _P3Status = value; }
        }

        private int _IsonSpecialOff = 0;
        public int IsonSpecialOff
        {
            get { return _IsonSpecialOff; }
            set { _IsonSpecialOff = value; }
        }

        private int _IsOnRestrictedHoliday = 0;
        public int IsOnRestrictedHoliday
        {
            get { return _IsOnRestrictedHoliday; }
            set { _IsOnRestrictedHoliday = value; }
        }

        private int _IsOnCompOff = 0;
        public int IsOnCompOff
        {
            get { return _IsOnCompOff; }
            set { _IsOnCompOff = value; }
        }

        private string _SpecialOffType = "";
        public string SpecialOffType
        {
            get { return _SpecialOffType; }
            set { _SpecialOffType = value; }
        }

        private string _SpecialOffRemark = "";
        public string SpecialOffRemark
        {
            get { return _SpecialOffRemark; }
            set { _SpecialOffRemark = value; }
        }

        private int _SpecialOffDuration = 0;
        public int SpecialOffDuration
        {
            get { return _SpecialOffDuration; }
            set { _SpecialOffDuration = value; }
        }

        private int _OverTime = 0;
        public int OverTime
        {
            get { return _OverTime; }
            set { _OverTime = value; }
        }

        private int _OverTimeE = 0;
        public int OverTimeE
        {
            get { return _OverTimeE; }
            set { _OverTimeE = value; }
        }

        /// <summary>
        /// MissedOutPunch and MissedInPunch are ints here, whereas MultiShiftAttendanceLogs
        /// declares the same names as bool. Copying between the two classes needs a conversion.
        /// </summary>
        private int _MissedOutPunch = 0;
        public int MissedOutPunch
        {
            get { return _MissedOutPunch; }
            set { _MissedOutPunch = value; }
        }


        private string _Remarks = "";
        public string Remarks
        {
            get { return _Remarks; }
            set { _Remarks = value; }
        }


        private int _MissedInPunch = 0;
        public int MissedInPunch
        {
            get { return _MissedInPunch; }
            set { _MissedInPunch = value; }
        }
        private int _LeaveTypeId = 0;
        public int LeaveTypeId
        {
            get { return _LeaveTypeId; }
            set { _LeaveTypeId = value; }
        }
        private int _IsPartialDay = 0;
        public int IsPartialDay
        {
            get { return _IsPartialDay; }
            set { _IsPartialDay = value; }
        }


        #endregion

        /// <summary>
        /// A public field with no initializer, so it is null on a new object until a caller assigns
        /// a list. Calling a member on it before then throws NullReferenceException.
        /// </summary>
        public List<DateTime> AttCalculationPunch;
    }
}
