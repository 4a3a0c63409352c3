/*
 * Saves one day's multi-shift attendance record for an employee, deciding between update and
 * insert by looking up the record's date in the in-memory Local_AttendanceLogsDetails table. The
 * id found there, or 0 when nothing matches, is written into the object and drives the rest of the
 * method. ClearOutTimesEqualToInTimes then runs on the object, so the SQL carries its adjusted
 * values. Updates branch on DatabaseGlobal.DatabaseType: the "MS Access" path splits the columns
 * over two UPDATE statements, and every other database type gets one. Inserts use a single
 * statement for every database type, and every statement is run through eTime_ExecuteNonQuery.
 */
using System;
using System.Data;
using System.Linq;
using eTimeMate_Library.ClassObj;
using eTimeMate;

namespace eTimeMate_Library.Data_Access_Layler
{
    public partial class CalculateAttendance_MultiShift : DatabaseGlobal
    {
        #region Method For Employee_MultiShift_Attendance

        // Add/Edit Employee_MultiShift_Attendance
        public void AddEditEmployeeMultiAttendanceLogs(MultiShiftAttendanceLogs objMultiShiftAttendanceLogs)
        {
            // Holds the SQL text. In the Access update path it is reused: it is filled and
            // executed once, then overwritten and executed again.
            string qstr = "";

            // Builds a DataTable.Select filter from the string form of AttendanceDate inside
            // single quotes, so a row matches only when that text compares equal to the stored
            // column value. Only the date is in the filter, and EmployeeId plays no part in the
            // match. Select returns an array and FirstOrDefault takes its first element, so with
            // several rows for the same date the first one wins. With none, dt is null.
            DataRow dt =
                Local_AttendanceLogsDetails.Select("AttendanceDate='" + objMultiShiftAttendanceLogs.AttendanceDate + "'")
                    .FirstOrDefault();
            // Defaults to 0, which the check below treats as "no existing row" and which sends the
            // method down the insert path.
            int editid = 0;
            // Only a matched row supplies an id. Without a match, editid keeps its default of 0.
            if (dt != null)
            {
                // Reads the stored key of the matched row. For example, a row whose
                // MultiShiftAttendanceLogsId holds 42 gives editid = 42, and the update later ends
                // with "Where MultiShiftAttendanceLogsId=42". Convert.ToInt32 throws
                // InvalidCastException if the cell holds DBNull, so a row with an empty id stops
                // the method before any SQL is built.
                editid = Convert.ToInt32(dt["MultiShiftAttendanceLogsId"]);
            }
            // Overwrites whatever id the caller put on the object. Insert versus update is decided
            // by the lookup above, not by the incoming value, and the WHERE clauses below read the
            // id from this property.
            objMultiShiftAttendanceLogs.MultiShiftAttendanceLogsId = editid;

            // Runs after the id is set and before any query text is assembled. Whatever this call
            // changes on the object is exactly what the UPDATE or INSERT strings pick up. Moving
            // it below the string building would send the unadjusted values to the database.
            ClearOutTimesEqualToInTimes(objMultiShiftAttendanceLogs);

            // A positive id means an existing row to update. An id of 0, from no match or from a
            // stored value of 0, goes to the INSERT branch, and so does a negative stored id.
            if (objMultiShiftAttendanceLogs.MultiShiftAttendanceLogsId > 0)
            {

                // An exact, case-sensitive string comparison on the shared DatabaseType setting.
                // Only the literal "MS Access" takes the two-statement path; any other value,
                // including a different casing, uses the single UPDATE in the else branch.
                if (eTimeMate.DatabaseGlobal.DatabaseType == "MS Access")
                {
                    // First of two Access updates on the same row. It sets the date, the employee,
                    // every shift 1 column, every shift 7, 8 and 9 column, and the day-level
                    // leave, special-off, weekly-off, holiday, present/absent, punch summary and
                    // remarks columns. Each value is the ToString form of the property wrapped in
                    // single quotes. The row is chosen only by the unquoted numeric id. OverTime,
                    // OverTimeE, MissedOutPunch and MissedInPunch are not in the SET list, so an
                    // update leaves those columns as they were.
                    qstr = "Update MultiShiftAttendanceLogs Set AttendanceDate='" +
                           objMultiShiftAttendanceLogs.AttendanceDate + "',EmployeeId='" +
                           objMultiShiftAttendanceLogs.EmployeeId + "',MultiShiftId1='" +
                           objMultiShiftAttendanceLogs.MultiShiftId1 + "',MultiShift1PunchRecords='" +
                           objMultiShiftAttendanceLogs.MultiShift1PunchRecords + "',MultiShiftId1InTime='" +
                           objMultiShiftAttendanceLogs.MultiShiftId1InTime + "',MultiShiftId1InDeviceId='" +
                           objMultiShiftAttendanceLogs.MultiShiftId1InDeviceId + "',MultiShiftId1OutTime='" +
                           objMultiShiftAttendanceLogs.MultiShiftId1OutTime + "',MultiShiftId1OutDeviceId='" +
                           objMultiShiftAttendanceLogs.MultiShiftId1OutDeviceId + "',MultiShiftId1Duration='" +
                           objMultiShiftAttendanceLogs.MultiShiftId1Duration + "',MultiShiftId1LateBy='" +
                           objMultiShiftAttendanceLogs.MultiShiftId1LateBy + "',MultiShiftId1EarlyBy='" +
                           objMultiShiftAttendanceLogs.MultiShiftId1EarlyBy + "',MultiShift1Remarks='" +
                           objMultiShiftAttendanceLogs.MultiShift1Remarks + "',MultiShift1StatusCode='" +
                           objMultiShiftAttendanceLogs.MultiShift1StatusCode + "',MultiShift1DetailedStatusCode='" +
                           objMultiShiftAttendanceLogs.MultiShift1DetailedStatusCode + "',MultiShift1Status='" +
                           objMultiShiftAttendanceLogs.MultiShift1Status + "',MultiShift1DetailedStatus='" +
                           objMultiShiftAttendanceLogs.MultiShift1DetailedStatus +

                           "',MultiShiftId7InTime='" +
                           objMultiShiftAttendanceLogs.MultiShiftId7InTime + "',MultiShiftId7OutTime='" +
                           objMultiShiftAttendanceLogs.MultiShiftId7OutTime + "',MultiShiftId7='" +
                           objMultiShiftAttendanceLogs.MultiShiftId7 + "',MultiShiftId7InDeviceId='" +
                           objMultiShiftAttendanceLogs.MultiShiftId7InDeviceId + "',MultiShiftId7OutDeviceId='" +
                           objMultiShiftAttendanceLogs.MultiShiftId7OutDeviceId + "',MultiShiftId7Duration='" +
                           objMultiShiftAttendanceLogs.MultiShiftId7Duration + "',MultiShiftId7LateBy='" +
                           objMultiShiftAttendanceLogs.MultiShiftId7LateBy + "',MultiShiftId7EarlyBy='" +
                           objMultiShiftAttendanceLogs.MultiShiftId7EarlyBy + "',MultiShift7PunchRecords='" +
                           objMultiShiftAttendanceLogs.MultiShift7PunchRecords + "',MultiShift7Remarks='" +
                           objMultiShiftAttendanceLogs.MultiShift7Remarks + "',MultiShift7StatusCode='" +
                           objMultiShiftAttendanceLogs.MultiShift7StatusCode + "',MultiShift7DetailedStatusCode='" +
                           objMultiShiftAttendanceLogs.MultiShift7DetailedStatusCode + "',MultiShift7Status='" +
                           objMultiShiftAttendanceLogs.MultiShift7Status + "',MultiShift7DetailedStatus='" +
                           objMultiShiftAttendanceLogs.MultiShift7DetailedStatus +

                           "',MultiShiftId8InTime='" +
                           objMultiShiftAttendanceLogs.MultiShiftId8InTime + "',MultiShiftId8OutTime='" +
                           objMultiShiftAttendanceLogs.MultiShiftId8OutTime + "',MultiShiftId8='" +
                           objMultiShiftAttendanceLogs.MultiShiftId8 + "',MultiShiftId8InDeviceId='" +
                           objMultiShiftAttendanceLogs.MultiShiftId8InDeviceId + "',MultiShiftId8OutDeviceId='" +
                           objMultiShiftAttendanceLogs.MultiShiftId8OutDeviceId + "',MultiShiftId8Duration='" +
                           objMultiShiftAttendanceLogs.MultiShiftId8Duration + "',MultiShiftId8LateBy='" +
                           objMultiShiftAttendanceLogs.MultiShiftId8LateBy + "',MultiShiftId8EarlyBy='" +
                           objMultiShiftAttendanceLogs.MultiShiftId8EarlyBy + "',MultiShift8PunchRecords='" +
                           objMultiShiftAttendanceLogs.MultiShift8PunchRecords + "',MultiShift8Remarks='" +
                           objMultiShiftAttendanceLogs.MultiShift8Remarks + "',MultiShift8StatusCode='" +
                           objMultiShiftAttendanceLogs.MultiShift8StatusCode + "',MultiShift8DetailedStatusCode='" +
                           objMultiShiftAttendanceLogs.MultiShift8DetailedStatusCode + "',MultiShift8Status='" +
                           objMultiShiftAttendanceLogs.MultiShift8Status + "',MultiShift8DetailedStatus='" +
                           objMultiShiftAttendanceLogs.MultiShift8DetailedStatus +

                           "',MultiShiftId9InTime='" +
                           objMultiShiftAttendanceLogs.MultiShiftId9InTime + "',MultiShiftId9OutTime='" +
                           objMultiShiftAttendanceLogs.MultiShiftId9OutTime + "',MultiShiftId9='" +
                           objMultiShiftAttendanceLogs.MultiShiftId9 + "',MultiShiftId9InDeviceId='" +
                           objMultiShiftAttendanceLogs.MultiShiftId9InDeviceId + "',MultiShiftId9OutDeviceId='" +
                           objMultiShiftAttendanceLogs.MultiShiftId9OutDeviceId + "',MultiShiftId9Duration='" +
                           objMultiShiftAttendanceLogs.MultiShiftId9Duration + "',MultiShiftId9LateBy='" +
                           objMultiShiftAttendanceLogs.MultiShiftId9LateBy + "',MultiShiftId9EarlyBy='" +
                           objMultiShiftAttendanceLogs.MultiShiftId9EarlyBy + "',MultiShift9PunchRecords='" +
                           objMultiShiftAttendanceLogs.MultiShift9PunchRecords + "',MultiShift9Remarks='" +
                           objMultiShiftAttendanceLogs.MultiShift9Remarks + "',MultiShift9StatusCode='" +
                           objMultiShiftAttendanceLogs.MultiShift9StatusCode + "',MultiShift9DetailedStatusCode='" +
                           objMultiShiftAttendanceLogs.MultiShift9DetailedStatusCode + "',MultiShift9Status='" +
                           objMultiShiftAttendanceLogs.MultiShift9Status + "',MultiShift9DetailedStatus='" +
                           objMultiShiftAttendanceLogs.MultiShift9DetailedStatus +

                           "',IsOnLeave='" +
                           objMultiShiftAttendanceLogs.IsOnLeave + "',LeaveTypeId='" +
                           objMultiShiftAttendanceLogs.LeaveTypeId + "',LeaveDuration='" +
                           objMultiShiftAttendanceLogs.LeaveDuration + "',LeaveStatus='" +
                           objMultiShiftAttendanceLogs.LeaveStatus + "',IsonSpecialOff='" +
                           objMultiShiftAttendanceLogs.IsonSpecialOff + "',SpecialOffDuration='" +
                           objMultiShiftAttendanceLogs.SpecialOffDuration + "',WeeklyOff='" +
                           objMultiShiftAttendanceLogs.WeeklyOff + "',Holiday='" + objMultiShiftAttendanceLogs.Holiday +
                           "',Present='" + objMultiShiftAttendanceLogs.Present + "',Absent='" +
                           objMultiShiftAttendanceLogs.Absent + "',IsOnRestrictedHoliday='" +
                           objMultiShiftAttendanceLogs.IsOnRestrictedHoliday + "',IsOnCompOff='" +
                           objMultiShiftAttendanceLogs.IsOnCompOff + "',ReportPunchRecords='" +
                           objMultiShiftAttendanceLogs.ReportPunchRecords +
                           "',PunchDevicesName='" + objMultiShiftAttendanceLogs.PunchDevicesName +
                           "',PunchDirections='" + objMultiShiftAttendanceLogs.PunchDirections +
                           "',PunchRecords='" + objMultiShiftAttendanceLogs.PunchRecords +
                           "',SpecialOffRemark='" + objMultiShiftAttendanceLogs.SpecialOffRemark +
                           "',SpecialOffType='" + objMultiShiftAttendanceLogs.SpecialOffType +
                           "',LeaveType='" + objMultiShiftAttendanceLogs.LeaveType +
                           "',LeaveRemarks='" + objMultiShiftAttendanceLogs.LeaveRemarks +
                           "',Remarks='" + objMultiShiftAttendanceLogs.Remarks +

                           "' Where  MultiShiftAttendanceLogsId=" +
                           objMultiShiftAttendanceLogs.MultiShiftAttendanceLogsId;
                    // Executes the first statement. Nothing in this method groups it with the
                    // second, so until the next call completes, the row holds new shift 1, 7–9 and
                    // day-level values next to the old shift 2–6 values.
                    eTime_ExecuteNonQuery(qstr);

                    // Second Access update on the same id. It sets the date, the employee and
                    // shift 1 again with the same values, then every shift 2 through 6 column.
                    // Together with the first statement it covers the same columns as the single
                    // UPDATE in the other branch. In the shift 5 and 6 blocks the columns appear
                    // in a different order than in the earlier blocks, which has no effect in a
                    // SET list. A column added to the table must go into one of the two Access
                    // statements and also into the else-branch statement.
                    qstr = "Update MultiShiftAttendanceLogs Set AttendanceDate='" +
                           objMultiShiftAttendanceLogs.AttendanceDate + "',EmployeeId='" +
                           objMultiShiftAttendanceLogs.EmployeeId + "',MultiShiftId1='" +
                           objMultiShiftAttendanceLogs.MultiShiftId1 + "',MultiShift1PunchRecords='" +
                           objMultiShiftAttendanceLogs.MultiShift1PunchRecords + "',MultiShiftId1InTime='" +

                           objMultiShiftAttendanceLogs.MultiShiftId1InTime + "',MultiShiftId1InDeviceId='" +
                           objMultiShiftAttendanceLogs.MultiShiftId1InDeviceId + "',MultiShiftId1OutTime='" +
                           objMultiShiftAttendanceLogs.MultiShiftId1OutTime + "',MultiShiftId1OutDeviceId='" +
                           objMultiShiftAttendanceLogs.MultiShiftId1OutDeviceId + "',MultiShiftId1Duration='" +
                           objMultiShiftAttendanceLogs.MultiShiftId1Duration + "',MultiShiftId1LateBy='" +
                           objMultiShiftAttendanceLogs.MultiShiftId1LateBy + "',MultiShiftId1EarlyBy='" +
                           objMultiShiftAttendanceLogs.MultiShiftId1EarlyBy + "',MultiShift1Remarks='" +
                           objMultiShiftAttendanceLogs.MultiShift1Remarks + "',MultiShift1StatusCode='" +
                           objMultiShiftAttendanceLogs.MultiShift1StatusCode + "',MultiShift1DetailedStatusCode='" +
                           objMultiShiftAttendanceLogs.MultiShift1DetailedStatusCode + "',MultiShift1Status='" +
                           objMultiShiftAttendanceLogs.MultiShift1Status + "',MultiShift1DetailedStatus='" +
                           objMultiShiftAttendanceLogs.MultiShift1DetailedStatus +

                           "',MultiShiftId2='" +
                           objMultiShiftAttendanceLogs.MultiShiftId2 + "',MultiShift2PunchRecords='" +
                           objMultiShiftAttendanceLogs.MultiShift2PunchRecords + "',MultiShiftId2InTime='" +

                           objMultiShiftAttendanceLogs.MultiShiftId2InTime + "',MultiShiftId2InDeviceId='" +
                           objMultiShiftAttendanceLogs.MultiShiftId2InDeviceId + "',MultiShiftId2OutTime='" +
                           objMultiShiftAttendanceLogs.MultiShiftId2OutTime + "',MultiShiftId2OutDeviceId='" +
                           objMultiShiftAttendanceLogs.MultiShiftId2OutDeviceId + "',MultiShiftId2Duration='" +
                           objMultiShiftAttendanceLogs.MultiShiftId2Duration + "',MultiShiftId2LateBy='" +
                           objMultiShiftAttendanceLogs.MultiShiftId2LateBy + "',MultiShiftId2EarlyBy='" +
                           objMultiShiftAttendanceLogs.MultiShiftId2EarlyBy + "',MultiShift2Remarks='" +
                           objMultiShiftAttendanceLogs.MultiShift2Remarks + "',MultiShift2StatusCode='" +
                           objMultiShiftAttendanceLogs.MultiShift2StatusCode + "',MultiShift2DetailedStatusCode='" +
                           objMultiShiftAttendanceLogs.MultiShift2DetailedStatusCode + "',MultiShift2Status='" +
                           objMultiShiftAttendanceLogs.MultiShift2Status + "',MultiShift2DetailedStatus='" +
                           objMultiShiftAttendanceLogs.MultiShift2DetailedStatus +

                           "',MultiShiftId3='" +
                           objMultiShiftAttendanceLogs.MultiShiftId3 + "',MultiShift3PunchRecords='" +
                           objMultiShiftAttendanceLogs.MultiShift3PunchRecords + "',MultiShiftId3InTime='" +
                           objMultiShiftAttendanceLogs.MultiShiftId3InTime + "',MultiShiftId3InDeviceId='" +
                           objMultiShiftAttendanceLogs.MultiShiftId3InDeviceId + "',MultiShiftId3OutTime='" +
                           objMultiShiftAttendanceLogs.MultiShiftId3OutTime + "',MultiShiftId3OutDeviceId='" +
                           objMultiShiftAttendanceLogs.MultiShiftId3OutDeviceId + "',MultiShiftId3Duration='" +
                           objMultiShiftAttendanceLogs.MultiShiftId3Duration + "',MultiShiftId3LateBy='" +
                           objMultiShiftAttendanceLogs.MultiShiftId3LateBy + "',MultiShiftId3EarlyBy='" +
                           objMultiShiftAttendanceLogs.MultiShiftId3EarlyBy + "',MultiShift3Remarks='" +
                           objMultiShiftAttendanceLogs.MultiShift3Remarks + "',MultiShift3StatusCode='" +
                           objMultiShiftAttendanceLogs.MultiShift3StatusCode + "',MultiShift3DetailedStatusCode='" +
                           objMultiShiftAttendanceLogs.MultiShift3DetailedStatusCode + "',MultiShift3Status='" +
                           objMultiShiftAttendanceLogs.MultiShift3Status + "',MultiShift3DetailedStatus='" +
                           objMultiShiftAttendanceLogs.MultiShift3DetailedStatus +

                           "',MultiShiftId4='" +
                           objMultiShiftAttendanceLogs.MultiShiftId4 + "',MultiShift4PunchRecords='" +
                           objMultiShiftAttendanceLogs.MultiShift4PunchRecords + "',MultiShiftId4InTime='" +

                           objMultiShiftAttendanceLogs.MultiShiftId4InTime + "',MultiShiftId4InDeviceId='" +
                           objMultiShiftAttendanceLogs.MultiShiftId4InDeviceId + "',MultiShiftId4OutTime='" +
                           objMultiShiftAttendanceLogs.MultiShiftId4OutTime + "',MultiShiftId4OutDeviceId='" +
                           objMultiShiftAttendanceLogs.MultiShiftId4OutDeviceId + "',MultiShiftId4Duration='" +
                           objMultiShiftAttendanceLogs.MultiShiftId4Duration + "',MultiShiftId4LateBy='" +
                           objMultiShiftAttendanceLogs.MultiShiftId4LateBy + "',MultiShiftId4EarlyBy='" +
                           objMultiShiftAttendanceLogs.MultiShiftId4EarlyBy + "',MultiShift4Remarks='" +
                           objMultiShiftAttendanceLogs.MultiShift4Remarks + "',MultiShift4StatusCode='" +
                           objMultiShiftAttendanceLogs.MultiShift4StatusCode + "',MultiShift4DetailedStatusCode='" +
                           objMultiShiftAttendanceLogs.MultiShift4DetailedStatusCode + "',MultiShift4Status='" +
                           objMultiShiftAttendanceLogs.MultiShift4Status + "',MultiShift4DetailedStatus='" +
                           objMultiShiftAttendanceLogs.MultiShift4DetailedStatus +

                           "',MultiShiftId5='" +
                           objMultiShiftAttendanceLogs.MultiShiftId5 + "',MultiShiftId5InTime='" +
                           objMultiShiftAttendanceLogs.MultiShiftId5InTime + "',MultiShiftId5InDeviceId='" +
                           objMultiShiftAttendanceLogs.MultiShiftId5InDeviceId + "',MultiShiftId5OutTime='" +
                           objMultiShiftAttendanceLogs.MultiShiftId5OutTime + "',MultiShiftId5OutDeviceId='" +
                           objMultiShiftAttendanceLogs.MultiShiftId5OutDeviceId + "',MultiShiftId5Duration='" +
                           objMultiShiftAttendanceLogs.MultiShiftId5Duration + "',MultiShiftId5LateBy='" +
                           objMultiShiftAttendanceLogs.MultiShiftId5LateBy + "',MultiShiftId5EarlyBy='" +
                           objMultiShiftAttendanceLogs.MultiShiftId5EarlyBy + "',MultiShift5PunchRecords='" +
                           objMultiShiftAttendanceLogs.MultiShift5PunchRecords + "',MultiShift5Remarks='" +
                           objMultiShiftAttendanceLogs.MultiShift5Remarks + "',MultiShift5StatusCode='" +
                           objMultiShiftAttendanceLogs.MultiShift5StatusCode + "',MultiShift5DetailedStatusCode='" +
                           objMultiShiftAttendanceLogs.MultiShift5DetailedStatusCode + "',MultiShift5Status='" +
                           objMultiShiftAttendanceLogs.MultiShift5Status + "',MultiShift5DetailedStatus='" +
                           objMultiShiftAttendanceLogs.MultiShift5DetailedStatus +

                           "',MultiShiftId6='" +
                           objMultiShiftAttendanceLogs.MultiShiftId6 + "',MultiShiftId6InTime='" +
                           objMultiShiftAttendanceLogs.MultiShiftId6InTime + "',MultiShiftId6OutTime='" +
                           objMultiShiftAttendanceLogs.MultiShiftId6OutTime + "',MultiShiftId6InDeviceId='" +
                           objMultiShiftAttendanceLogs.MultiShiftId6InDeviceId + "',MultiShiftId6OutDeviceId='" +
                           objMultiShiftAttendanceLogs.MultiShiftId6OutDeviceId + "',MultiShiftId6Duration='" +
                           objMultiShiftAttendanceLogs.MultiShiftId6Duration + "',MultiShiftId6LateBy='" +
                           objMultiShiftAttendanceLogs.MultiShiftId6LateBy + "',MultiShiftId6EarlyBy='" +
                           objMultiShiftAttendanceLogs.MultiShiftId6EarlyBy + "',MultiShift6PunchRecords='" +
                           objMultiShiftAttendanceLogs.MultiShift6PunchRecords + "',MultiShift6Remarks='" +
                           objMultiShiftAttendanceLogs.MultiShift6Remarks + "',MultiShift6StatusCode='" +
                           objMultiShiftAttendanceLogs.MultiShift6StatusCode + "',MultiShift6DetailedStatusCode='" +
                           objMultiShiftAttendanceLogs.MultiShift6DetailedStatusCode + "',MultiShift6Status='" +
                           objMultiShiftAttendanceLogs.MultiShift6Status + "',MultiShift6DetailedStatus='" +
                           objMultiShiftAttendanceLogs.MultiShift6DetailedStatus +

                           "' Where  MultiShiftAttendanceLogsId=" +
                           objMultiShiftAttendanceLogs.MultiShiftAttendanceLogsId; ;
                    // Completes the Access update. After it the row carries the same column values
                    // that the other database branch writes in one statement.
                    eTime_ExecuteNonQuery(qstr);
                }
                else
                {
                    // Single update used for every database type other than "MS Access". It sets
                    // the date, the employee, all columns of shifts 1 through 9, and the same
                    // day-level columns as the first Access statement. Values are quoted strings
                    // and the id is matched unquoted. As in the Access path, OverTime, OverTimeE,
                    // MissedOutPunch and MissedInPunch are not written here, so they keep the
                    // values they were inserted with.
                    qstr =
                        "Update MultiShiftAttendanceLogs Set AttendanceDate='" +
                        objMultiShiftAttendanceLogs.AttendanceDate +
                        "',EmployeeId='" + objMultiShiftAttendanceLogs.EmployeeId +

                        "',MultiShiftId1='" + objMultiShiftAttendanceLogs.MultiShiftId1 +
                        "',MultiShift1PunchRecords='" + objMultiShiftAttendanceLogs.MultiShift1PunchRecords +
                        "',MultiShiftId1InTime='" + objMultiShiftAttendanceLogs.MultiShiftId1InTime +
                        "',MultiShiftId1InDeviceId='" + objMultiShiftAttendanceLogs.MultiShiftId1InDeviceId +
                        "',MultiShiftId1OutTime='" + objMultiShiftAttendanceLogs.MultiShiftId1OutTime +
                        "',MultiShiftId1OutDeviceId='" + objMultiShiftAttendanceLogs.MultiShiftId1OutDeviceId +
                        "',MultiShiftId1Duration='" + objMultiShiftAttendanceLogs.MultiShiftId1Duration +
                        "',MultiShiftId1LateBy='" + objMultiShiftAttendanceLogs.MultiShiftId1LateBy +
                        "',MultiShiftId1EarlyBy='" + objMultiShiftAttendanceLogs.MultiShiftId1EarlyBy +
                        "',MultiShift1Remarks='" + objMultiShiftAttendanceLogs.MultiShift1Remarks +
                        "',MultiShift1StatusCode='" + objMultiShiftAttendanceLogs.MultiShift1StatusCode +
                        "',MultiShift1DetailedStatusCode='" + objMultiShiftAttendanceLogs.MultiShift1DetailedStatusCode +
                        "',MultiShift1Status='" + objMultiShiftAttendanceLogs.MultiShift1Status +
                        "',MultiShift1DetailedStatus='" + objMultiShiftAttendanceLogs.MultiShift1DetailedStatus +

                        "',MultiShiftId2='" + objMultiShiftAttendanceLogs.MultiShiftId2 +
                        "',MultiShift2PunchRecords='" + objMultiShiftAttendanceLogs.MultiShift2PunchRecords +
                        "',MultiShiftId2InTime='" + objMultiShiftAttendanceLogs.MultiShiftId2InTime +
                        "',MultiShiftId2InDeviceId='" + objMultiShiftAttendanceLogs.MultiShiftId2InDeviceId +
                        "',MultiShiftId2OutTime='" + objMultiShiftAttendanceLogs.MultiShiftId2OutTime +
                        "',MultiShiftId2OutDeviceId='" + objMultiShiftAttendanceLogs.MultiShiftId2OutDeviceId +
                        "',MultiShiftId2Duration='" + objMultiShiftAttendanceLogs.MultiShiftId2Duration +
                        "',MultiShiftId2LateBy='" + objMultiShiftAttendanceLogs.MultiShiftId2LateBy +
                        "',MultiShiftId2EarlyBy='" + objMultiShiftAttendanceLogs.MultiShiftId2EarlyBy +
                        "',MultiShift2Remarks='" + objMultiShiftAttendanceLogs.MultiShift2Remarks +
                        "',MultiShift2StatusCode='" + objMultiShiftAttendanceLogs.MultiShift2StatusCode +
                        "',MultiShift2DetailedStatusCode='" + objMultiShiftAttendanceLogs.MultiShift2DetailedStatusCode +
                        "',MultiShift2Status='" + objMultiShiftAttendanceLogs.MultiShift2Status +
                        "',MultiShift2DetailedStatus='" + objMultiShiftAttendanceLogs.MultiShift2DetailedStatus +

                        "',MultiShiftId3='" + objMultiShiftAttendanceLogs.MultiShiftId3 +
                        "',MultiShift3PunchRecords='" + objMultiShiftAttendanceLogs.MultiShift3PunchRecords +
                        "',MultiShiftId3InTime='" + objMultiShiftAttendanceLogs.MultiShiftId3InTime +
                        "',MultiShiftId3InDeviceId='" + objMultiShiftAttendanceLogs.MultiShiftId3InDeviceId +
                        "',MultiShiftId3OutTime='" + objMultiShiftAttendanceLogs.MultiShiftId3OutTime +
                        "',MultiShiftId3OutDeviceId='" + objMultiShiftAttendanceLogs.MultiShiftId3OutDeviceId +
                        "',MultiShiftId3Duration='" + objMultiShiftAttendanceLogs.MultiShiftId3Duration +
                        "',MultiShiftId3LateBy='" + objMultiShiftAttendanceLogs.MultiShiftId3LateBy +
                        "',MultiShiftId3EarlyBy='" + objMultiShiftAttendanceLogs.MultiShiftId3EarlyBy +
                        "',MultiShift3Remarks='" + objMultiShiftAttendanceLogs.MultiShift3Remarks +
                        "',MultiShift3StatusCode='" + objMultiShiftAttendanceLogs.MultiShift3StatusCode +
                        "',MultiShift3DetailedStatusCode='" + objMultiShiftAttendanceLogs.MultiShift3DetailedStatusCode +
                        "',MultiShift3Status='" + objMultiShiftAttendanceLogs.MultiShift3Status +
                        "',MultiShift3DetailedStatus='" + objMultiShiftAttendanceLogs.MultiShift3DetailedStatus +

                        "',MultiShiftId4='" + objMultiShiftAttendanceLogs.MultiShiftId4 +
                        "',MultiShift4PunchRecords='" + objMultiShiftAttendanceLogs.MultiShift4PunchRecords +
                        "',MultiShiftId4InTime='" + objMultiShiftAttendanceLogs.MultiShiftId4InTime +
                        "',MultiShiftId4InDeviceId='" + objMultiShiftAttendanceLogs.MultiShiftId4InDeviceId +
                        "',MultiShiftId4OutTime='" + objMultiShiftAttendanceLogs.MultiShiftId4OutTime +
                        "',MultiShiftId4OutDeviceId='" + objMultiShiftAttendanceLogs.MultiShiftId4OutDeviceId +
                        "',MultiShiftId4Duration='" + objMultiShiftAttendanceLogs.MultiShiftId4Duration +
                        "',MultiShiftId4LateBy='" + objMultiShiftAttendanceLogs.MultiShiftId4LateBy +
                        "',MultiShiftId4EarlyBy='" + objMultiShiftAttendanceLogs.MultiShiftId4EarlyBy +
                        "',MultiShift4Remarks='" + objMultiShiftAttendanceLogs.MultiShift4Remarks +
                        "',MultiShift4StatusCode='" + objMultiShiftAttendanceLogs.MultiShift4StatusCode +
                        "',MultiShift4DetailedStatusCode='" + objMultiShiftAttendanceLogs.MultiShift4DetailedStatusCode +
                        "',MultiShift4Status='" + objMultiShiftAttendanceLogs.MultiShift4Status +
                        "',MultiShift4DetailedStatus='" + objMultiShiftAttendanceLogs.MultiShift4DetailedStatus +

                        "',MultiShiftId5='" + objMultiShiftAttendanceLogs.MultiShiftId5 +
                        "',MultiShiftId5InTime='" + objMultiShiftAttendanceLogs.MultiShiftId5InTime +
                        "',MultiShiftId5InDeviceId='" + objMultiShiftAttendanceLogs.MultiShiftId5InDeviceId +
                        "',MultiShiftId5OutTime='" + objMultiShiftAttendanceLogs.MultiShiftId5OutTime +
                        "',MultiShiftId5OutDeviceId='" + objMultiShiftAttendanceLogs.MultiShiftId5OutDeviceId +
                        "',MultiShiftId5Duration='" + objMultiShiftAttendanceLogs.MultiShiftId5Duration +
                        "',MultiShiftId5LateBy='" + objMultiShiftAttendanceLogs.MultiShiftId5LateBy +
                        "',MultiShiftId5EarlyBy='" + objMultiShiftAttendanceLogs.MultiShiftId5EarlyBy +
                        "',MultiShift5PunchRecords='" + objMultiShiftAttendanceLogs.MultiShift5PunchRecords +
                        "',MultiShift5Remarks='" + objMultiShiftAttendanceLogs.MultiShift5Remarks +
                        "',MultiShift5StatusCode='" + objMultiShiftAttendanceLogs.MultiShift5StatusCode +
                        "',MultiShift5DetailedStatusCode='" + objMultiShiftAttendanceLogs.MultiShift5DetailedStatusCode +
                        "',MultiShift5Status='" + objMultiShiftAttendanceLogs.MultiShift5Status +
                        "',MultiShift5DetailedStatus='" + objMultiShiftAttendanceLogs.MultiShift5DetailedStatus +

                        "',MultiShiftId6='" + objMultiShiftAttendanceLogs.MultiShiftId6 +
                        "',MultiShiftId6InTime='" + objMultiShiftAttendanceLogs.MultiShiftId6InTime +
                        "',MultiShiftId6OutTime='" + objMultiShiftAttendanceLogs.MultiShiftId6OutTime +
                        "',MultiShiftId6InDeviceId='" + objMultiShiftAttendanceLogs.MultiShiftId6InDeviceId +
                        "',MultiShiftId6OutDeviceId='" + objMultiShiftAttendanceLogs.MultiShiftId6OutDeviceId +
                        "',MultiShiftId6Duration='" + objMultiShiftAttendanceLogs.MultiShiftId6Duration +
                        "',MultiShiftId6LateBy='" + objMultiShiftAttendanceLogs.MultiShiftId6LateBy +
                        "',MultiShiftId6EarlyBy='" + objMultiShiftAttendanceLogs.MultiShiftId6EarlyBy +
                        "',MultiShift6PunchRecords='" + objMultiShiftAttendanceLogs.MultiShift6PunchRecords +
                        "',MultiShift6Remarks='" + objMultiShiftAttendanceLogs.MultiShift6Remarks +
                        "',MultiShift6StatusCode='" + objMultiShiftAttendanceLogs.MultiShift6StatusCode +
                        "',MultiShift6DetailedStatusCode='" + objMultiShiftAttendanceLogs.MultiShift6DetailedStatusCode +
                        "',MultiShift6Status='" + objMultiShiftAttendanceLogs.MultiShift6Status +
                        "',MultiShift6DetailedStatus='" + objMultiShiftAttendanceLogs.MultiShift6DetailedStatus +

                        "',MultiShiftId7InTime='" +
                        objMultiShiftAttendanceLogs.MultiShiftId7InTime + "',MultiShiftId7OutTime='" +
                        objMultiShiftAttendanceLogs.MultiShiftId7OutTime + "',MultiShiftId7='" +
                        objMultiShiftAttendanceLogs.MultiShiftId7 + "',MultiShiftId7InDeviceId='" +
                        objMultiShiftAttendanceLogs.MultiShiftId7InDeviceId + "',MultiShiftId7OutDeviceId='" +
                        objMultiShiftAttendanceLogs.MultiShiftId7OutDeviceId + "',MultiShiftId7Duration='" +
                        objMultiShiftAttendanceLogs.MultiShiftId7Duration + "',MultiShiftId7LateBy='" +
                        objMultiShiftAttendanceLogs.MultiShiftId7LateBy + "',MultiShiftId7EarlyBy='" +
                        objMultiShiftAttendanceLogs.MultiShiftId7EarlyBy + "',MultiShift7PunchRecords='" +
                        objMultiShiftAttendanceLogs.MultiShift7PunchRecords + "',MultiShift7Remarks='" +
                        objMultiShiftAttendanceLogs.MultiShift7Remarks + "',MultiShift7StatusCode='" +
                        objMultiShiftAttendanceLogs.MultiShift7StatusCode + "',MultiShift7DetailedStatusCode='" +
                        objMultiShiftAttendanceLogs.MultiShift7DetailedStatusCode + "',MultiShift7Status='" +
                        objMultiShiftAttendanceLogs.MultiShift7Status + "',MultiShift7DetailedStatus='" +
                        objMultiShiftAttendanceLogs.MultiShift7DetailedStatus +
                        
                        "',MultiShiftId8InTime='" +
                        objMultiShiftAttendanceLogs.MultiShiftId8InTime + "',MultiShiftId8OutTime='" +
                        objMultiShiftAttendanceLogs.MultiShiftId8OutTime + "',MultiShiftId8='" +
                        objMultiShiftAttendanceLogs.MultiShiftId8 + "',MultiShiftId8InDeviceId='" +
                        objMultiShiftAttendanceLogs.MultiShiftId8InDeviceId + "',MultiShiftId8OutDeviceId='" +
                        objMultiShiftAttendanceLogs.MultiShiftId8OutDeviceId + "',MultiShiftId8Duration='" +
                        objMultiShiftAttendanceLogs.MultiShiftId8Duration + "',MultiShiftId8LateBy='" +
                        objMultiShiftAttendanceLogs.MultiShiftId8LateBy + "',MultiShiftId8EarlyBy='" +
                        objMultiShiftAttendanceLogs.MultiShiftId8EarlyBy + "',MultiShift8PunchRecords='" +
                        objMultiShiftAttendanceLogs.MultiShift8PunchRecords + "',MultiShift8Remarks='" +
                        objMultiShiftAttendanceLogs.MultiShift8Remarks + "',MultiShift8StatusCode='" +
                        objMultiShiftAttendanceLogs.MultiShift8StatusCode + "',MultiShift8DetailedStatusCode='" +
                        objMultiShiftAttendanceLogs.MultiShift8DetailedStatusCode + "',MultiShift8Status='" +
                        objMultiShiftAttendanceLogs.MultiShift8Status + "',MultiShift8DetailedStatus='" +
                        objMultiShiftAttendanceLogs.MultiShift8DetailedStatus +
                        
                        "',MultiShiftId9InTime='" +
                        objMultiShiftAttendanceLogs.MultiShiftId9InTime + "',MultiShiftId9OutTime='" +
                        objMultiShiftAttendanceLogs.MultiShiftId9OutTime + "',MultiShiftId9='" +
                        objMultiShiftAttendanceLogs.MultiShiftId9 + "',MultiShiftId9InDeviceId='" +
                        objMultiShiftAttendanceLogs.MultiShiftId9InDeviceId + "',MultiShiftId9OutDeviceId='" +
                        objMultiShiftAttendanceLogs.MultiShiftId9OutDeviceId + "',MultiShiftId9Duration='" +
                        objMultiShiftAttendanceLogs.MultiShiftId9Duration + "',MultiShiftId9LateBy='" +
                        objMultiShiftAttendanceLogs.MultiShiftId9LateBy + "',MultiShiftId9EarlyBy='" +
                        objMultiShiftAttendanceLogs.MultiShiftId9EarlyBy + "',MultiShift9PunchRecords='" +
                        objMultiShiftAttendanceLogs.MultiShift9PunchRecords + "',MultiShift9Remarks='" +
                        objMultiShiftAttendanceLogs.MultiShift9Remarks + "',MultiShift9StatusCode='" +
                        objMultiShiftAttendanceLogs.MultiShift9StatusCode + "',MultiShift9DetailedStatusCode='" +
                        objMultiShiftAttendanceLogs.MultiShift9DetailedStatusCode + "',MultiShift9Status='" +
                        objMultiShiftAttendanceLogs.MultiShift9Status + "',MultiShift9DetailedStatus='" +
                        objMultiShiftAttendanceLogs.MultiShift9DetailedStatus +

                        "',IsOnLeave='" +
                        objMultiShiftAttendanceLogs.IsOnLeave + "',LeaveTypeId='" +
                        objMultiShiftAttendanceLogs.LeaveTypeId + "',LeaveDuration='" +
                        objMultiShiftAttendanceLogs.LeaveDuration + "',LeaveStatus='" +
                        objMultiShiftAttendanceLogs.LeaveStatus + "',IsonSpecialOff='" +
                        objMultiShiftAttendanceLogs.IsonSpecialOff + "',SpecialOffDuration='" +
                        objMultiShiftAttendanceLogs.SpecialOffDuration + "',WeeklyOff='" +
                        objMultiShiftAttendanceLogs.WeeklyOff + "',Holiday='" + objMultiShiftAttendanceLogs.Holiday +
                        "',Present='" + objMultiShiftAttendanceLogs.Present + "',Absent='" +
                        objMultiShiftAttendanceLogs.Absent + "',IsOnRestrictedHoliday='" +
                        objMultiShiftAttendanceLogs.IsOnRestrictedHoliday + "',IsOnCompOff='" +
                        objMultiShiftAttendanceLogs.IsOnCompOff + "',ReportPunchRecords='" +
                        objMultiShiftAttendanceLogs.ReportPunchRecords +
                        "',PunchDevicesName='" + objMultiShiftAttendanceLogs.PunchDevicesName +
                        "',PunchDirections='" + objMultiShiftAttendanceLogs.PunchDirections +
                        "',PunchRecords='" + objMultiShiftAttendanceLogs.PunchRecords +
                        "',SpecialOffRemark='" + objMultiShiftAttendanceLogs.SpecialOffRemark +
                        "',SpecialOffType='" + objMultiShiftAttendanceLogs.SpecialOffType +
                        "',LeaveType='" + objMultiShiftAttendanceLogs.LeaveType +
                        "',LeaveRemarks='" + objMultiShiftAttendanceLogs.LeaveRemarks +
                        "',Remarks='" + objMultiShiftAttendanceLogs.Remarks +

                        "' Where  MultiShiftAttendanceLogsId=" +
                        objMultiShiftAttendanceLogs.MultiShiftAttendanceLogsId;
                    // Executes the one-statement update for non-Access databases.
                    eTime_ExecuteNonQuery(qstr);
                }
            }
            else
            {
                // Insert used for every database type, since this branch does not check
                // DatabaseType. AttendanceDate is wrapped in # delimiters here, while the updates
                // wrap it in single quotes. Columns and values pair by position. First come the
                // date and employee, then each of the nine shifts gives nine values: id, punch
                // records, in time, in device, out time, out device, duration, late by, early by.
                // After those come 25 day-level values, including OverTime, OverTimeE,
                // MissedOutPunch and MissedInPunch, then five status values per shift. No value is
                // given for MultiShiftAttendanceLogsId.
                qstr =
                       "Insert into MultiShiftAttendanceLogs(AttendanceDate,EmployeeId,MultiShiftId1,MultiShift1PunchRecords,MultiShiftId1InTime,MultiShiftId1InDeviceId,MultiShiftId1OutTime,MultiShiftId1OutDeviceId,MultiShiftId1Duration,MultiShiftId1LateBy,MultiShiftId1EarlyBy,MultiShiftId2,MultiShift2PunchRecords,MultiShiftId2InTime,MultiShiftId2InDeviceId,MultiShiftId2OutTime,MultiShiftId2OutDeviceId,MultiShiftId2Duration,MultiShiftId2LateBy,MultiShiftId2EarlyBy,MultiShiftId3,MultiShift3PunchRecords,MultiShiftId3InTime,MultiShiftId3InDeviceId,MultiShiftId3OutTime,MultiShiftId3OutDeviceId,MultiShiftId3Duration,MultiShiftId3LateBy,MultiShiftId3EarlyBy,MultiShiftId4,MultiShift4PunchRecords,MultiShiftId4InTime,MultiShiftId4InDeviceId,MultiShiftId4OutTime,MultiShiftId4OutDeviceId,MultiShiftId4Duration,MultiShiftId4LateBy,MultiShiftId4EarlyBy,MultiShiftId5,MultiShift5PunchRecords,MultiShiftId5InTime,MultiShiftId5InDeviceId,MultiShiftId5OutTime,MultiShiftId5OutDeviceId,MultiShiftId5Duration,MultiShiftId5LateBy,MultiShiftId5EarlyBy,MultiShiftId6,MultiShift6PunchRecords,MultiShiftId6InTime,MultiShiftId6InDeviceId,MultiShiftId6OutTime,MultiShiftId6OutDeviceId,MultiShiftId6Duration,MultiShiftId6LateBy,MultiShiftId6EarlyBy,MultiShiftId7,MultiShift7PunchRecords,MultiShiftId7InTime,MultiShiftId7InDeviceId,MultiShiftId7OutTime,MultiShiftId7OutDeviceId,MultiShiftId7Duration,MultiShiftId7LateBy,MultiShiftId7EarlyBy,MultiShiftId8,MultiShift8PunchRecords,MultiShiftId8InTime,MultiShiftId8InDeviceId,MultiShiftId8OutTime,MultiShiftId8OutDeviceId,MultiShiftId8Duration,MultiShiftId8LateBy,MultiShiftId8EarlyBy,MultiShiftId9,MultiShift9PunchRecords,MultiShiftId9InTime,MultiShiftId9InDeviceId,MultiShiftId9OutTime,MultiShiftId9OutDeviceId,MultiShiftId9Duration,MultiShiftId9LateBy,MultiShiftId9EarlyBy,IsOnLeave,LeaveTypeId,LeaveType,LeaveDuration,LeaveStatus,LeaveRemarks,IsonSpecialOff,SpecialOffType,SpecialOffRemark,SpecialOffDuration,WeeklyOff,Holiday,PunchRecords,PunchDirections,PunchDevicesName,Present,Absent,OverTime,OverTimeE,MissedOutPunch,MissedInPunch,Remarks,IsOnRestrictedHoliday,IsOnCompOff,ReportPunchRecords,MultiShift1Remarks,MultiShift1StatusCode,MultiShift1DetailedStatusCode,MultiShift1Status,MultiShift1DetailedStatus,MultiShift2Remarks,MultiShift2StatusCode,MultiShift2DetailedStatusCode,MultiShift2Status,MultiShift2DetailedStatus,MultiShift3Remarks,MultiShift3StatusCode,MultiShift3DetailedStatusCode,MultiShift3Status,MultiShift3DetailedStatus,MultiShift4Remarks,MultiShift4StatusCode,MultiShift4DetailedStatusCode,MultiShift4Status,MultiShift4DetailedStatus,MultiShift5Remarks,MultiShift5StatusCode,MultiShift5DetailedStatusCode,MultiShift5Status,MultiShift5DetailedStatus,MultiShift6Remarks,MultiShift6StatusCode,MultiShift6DetailedStatusCode,MultiShift6Status,MultiShift6DetailedStatus,MultiShift7Remarks,MultiShift7StatusCode,MultiShift7DetailedStatusCode,MultiShift7Status,MultiShift7DetailedStatus,MultiShift8Remarks,MultiShift8StatusCode,MultiShift8DetailedStatusCode,MultiShift8Status,MultiShift8DetailedStatus,MultiShift9Remarks,MultiShift9StatusCode,MultiShift9DetailedStatusCode,MultiShift9Status,MultiShift9DetailedStatus) Values(#" +
                        objMultiShiftAttendanceLogs.AttendanceDate + "#,'" +
                        objMultiShiftAttendanceLogs.EmployeeId + "','" +
                        objMultiShiftAttendanceLogs.MultiShiftId1 + "','" +
                        objMultiShiftAttendanceLogs.MultiShift1PunchRecords + "','" +
                        objMultiShiftAttendanceLogs.MultiShiftId1InTime + "','" +
                        objMultiShiftAttendanceLogs.MultiShiftId1InDeviceId + "','" +
                        objMultiShiftAttendanceLogs.MultiShiftId1OutTime + "','" +
                        objMultiShiftAttendanceLogs.MultiShiftId1OutDeviceId + "','" +
                        objMultiShiftAttendanceLogs.MultiShiftId1Duration + "','" +
                        objMultiShiftAttendanceLogs.MultiShiftId1LateBy + "','" +
                        objMultiShiftAttendanceLogs.MultiShiftId1EarlyBy + "','" +

                        objMultiShiftAttendanceLogs.MultiShiftId2 + "','" +
                        objMultiShiftAttendanceLogs.MultiShift2PunchRecords + "','" +
                        objMultiShiftAttendanceLogs.MultiShiftId2InTime + "','" +
                        objMultiShiftAttendanceLogs.MultiShiftId2InDeviceId + "','" +
                        objMultiShiftAttendanceLogs.MultiShiftId2OutTime + "','" +
                        objMultiShiftAttendanceLogs.MultiShiftId2OutDeviceId + "','" +
                        objMultiShiftAttendanceLogs.MultiShiftId2Duration + "','" +
                        objMultiShiftAttendanceLogs.MultiShiftId2LateBy + "','" +
                        objMultiShiftAttendanceLogs.MultiShiftId2EarlyBy + "','" +
                        objMultiShiftAttendanceLogs.MultiShiftId3 + "','" +
                        objMultiShiftAttendanceLogs.MultiShift3PunchRecords + "','" +
                        objMultiShiftAttendanceLogs.MultiShiftId3InTime + "','" +
                        objMultiShiftAttendanceLogs.MultiShiftId3InDeviceId + "','" +
                        objMultiShiftAttendanceLogs.MultiShiftId3OutTime + "','" +
                        objMultiShiftAttendanceLogs.MultiShiftId3OutDeviceId + "','" +
                        objMultiShiftAttendanceLogs.MultiShiftId3Duration + "','" +
                        objMultiShiftAttendanceLogs.MultiShiftId3LateBy + "','" +
                        objMultiShiftAttendanceLogs.MultiShiftId3EarlyBy + "','" +

                        objMultiShiftAttendanceLogs.MultiShiftId4 + "','" +
                        objMultiShiftAttendanceLogs.MultiShift4PunchRecords + "','" +
                        objMultiShiftAttendanceLogs.MultiShiftId4InTime + "','" +
                        objMultiShiftAttendanceLogs.MultiShiftId4InDeviceId + "','" +
                        objMultiShiftAttendanceLogs.MultiShiftId4OutTime + "','" +
                        objMultiShiftAttendanceLogs.MultiShiftId4OutDeviceId + "','" +
                        objMultiShiftAttendanceLogs.MultiShiftId4Duration + "','" +
                        objMultiShiftAttendanceLogs.MultiShiftId4LateBy + "','" +
                        objMultiShiftAttendanceLogs.MultiShiftId4EarlyBy + "','" +
                        objMultiShiftAttendanceLogs.MultiShiftId5 + "','" +
                        objMultiShiftAttendanceLogs.MultiShift5PunchRecords + "','" +
                        objMultiShiftAttendanceLogs.MultiShiftId5InTime + "','" +
                        objMultiShiftAttendanceLogs.MultiShiftId5InDeviceId + "','" +
                        objMultiShiftAttendanceLogs.MultiShiftId5OutTime + "','" +
                        objMultiShiftAttendanceLogs.MultiShiftId5OutDeviceId + "','" +
                        objMultiShiftAttendanceLogs.MultiShiftId5Duration + "','" +
                        objMultiShiftAttendanceLogs.MultiShiftId5LateBy + "','" +
                        objMultiShiftAttendanceLogs.MultiShiftId5EarlyBy + "','" +

                        objMultiShiftAttendanceLogs.MultiShiftId6 + "','" +
                        objMultiShiftAttendanceLogs.MultiShift6PunchRecords + "','" +
                        objMultiShiftAttendanceLogs.MultiShiftId6InTime + "','" +
                        objMultiShiftAttendanceLogs.MultiShiftId6InDeviceId + "','" +
                        objMultiShiftAttendanceLogs.MultiShiftId6OutTime + "','" +
                        objMultiShiftAttendanceLogs.MultiShiftId6OutDeviceId + "','" +
                        objMultiShiftAttendanceLogs.MultiShiftId6Duration + "','" +
                        objMultiShiftAttendanceLogs.MultiShiftId6LateBy + "','" +
                        objMultiShiftAttendanceLogs.MultiShiftId6EarlyBy + "','" +
                        objMultiShiftAttendanceLogs.MultiShiftId7 + "','" +
                        objMultiShiftAttendanceLogs.MultiShift7PunchRecords + "','" +
                        objMultiShiftAttendanceLogs.MultiShiftId7InTime + "','" +
                        objMultiShiftAttendanceLogs.MultiShiftId7InDeviceId + "','" +
                        objMultiShiftAttendanceLogs.MultiShiftId7OutTime + "','" +
                        objMultiShiftAttendanceLogs.MultiShiftId7OutDeviceId + "','" +
                        objMultiShiftAttendanceLogs.MultiShiftId7Duration + "','" +
                        objMultiShiftAttendanceLogs.MultiShiftId7LateBy + "','" +
                        objMultiShiftAttendanceLogs.MultiShiftId7EarlyBy + "','" +

                        objMultiShiftAttendanceLogs.MultiShiftId8 + "','" +
                        objMultiShiftAttendanceLogs.MultiShift8PunchRecords + "','" +
                        objMultiShiftAttendanceLogs.MultiShiftId8InTime + "','" +
                        objMultiShiftAttendanceLogs.MultiShiftId8InDeviceId + "','" +
                        objMultiShiftAttendanceLogs.MultiShiftId8OutTime + "','" +
                        objMultiShiftAttendanceLogs.MultiShiftId8OutDeviceId + "','" +
                        objMultiShiftAttendanceLogs.MultiShiftId8Duration + "','" +
                        objMultiShiftAttendanceLogs.MultiShiftId8LateBy + "','" +
                        objMultiShiftAttendanceLogs.MultiShiftId8EarlyBy + "','" +
                        objMultiShiftAttendanceLogs.MultiShiftId9 + "','" +
                        objMultiShiftAttendanceLogs.MultiShift9PunchRecords + "','" +
                        objMultiShiftAttendanceLogs.MultiShiftId9InTime + "','" +
                        objMultiShiftAttendanceLogs.MultiShiftId9InDeviceId + "','" +
                        objMultiShiftAttendanceLogs.MultiShiftId9OutTime + "','" +
                        objMultiShiftAttendanceLogs.MultiShiftId9OutDeviceId + "','" +
                        objMultiShiftAttendanceLogs.MultiShiftId9Duration + "','" +
                        objMultiShiftAttendanceLogs.MultiShiftId9LateBy + "','" +
                        objMultiShiftAttendanceLogs.MultiShiftId9EarlyBy + "','" +

                        objMultiShiftAttendanceLogs.IsOnLeave + "','" +
                        objMultiShiftAttendanceLogs.LeaveTypeId + "','" +
                        objMultiShiftAttendanceLogs.LeaveType + "','" +
                        objMultiShiftAttendanceLogs.LeaveDuration + "','" +
                        objMultiShiftAttendanceLogs.LeaveStatus + "','" +
                        objMultiShiftAttendanceLogs.LeaveRemarks + "','" +
                        objMultiShiftAttendanceLogs.IsonSpecialOff + "','" +
                        objMultiShiftAttendanceLogs.SpecialOffType + "','" +
                        objMultiShiftAttendanceLogs.SpecialOffRemark + "','" +
                        objMultiShiftAttendanceLogs.SpecialOffDuration + "','" +
                        objMultiShiftAttendanceLogs.WeeklyOff + "','" +
                        objMultiShiftAttendanceLogs.Holiday + "','" +
                        objMultiShiftAttendanceLogs.PunchRecords + "','" +
                        objMultiShiftAttendanceLogs.PunchDirections + "','" +
                        objMultiShiftAttendanceLogs.PunchDevicesName + "','" +
                        objMultiShiftAttendanceLogs.Present + "','" +
                        objMultiShiftAttendanceLogs.Absent + "','" +
                        objMultiShiftAttendanceLogs.OverTime + "','" +
                        objMultiShiftAttendanceLogs.OverTimeE + "','" +
                        objMultiShiftAttendanceLogs.MissedOutPunch + "','" +
                        objMultiShiftAttendanceLogs.MissedInPunch + "','" +
                        objMultiShiftAttendanceLogs.Remarks + "','" +
                        objMultiShiftAttendanceLogs.IsOnRestrictedHoliday + "','" +
                        objMultiShiftAttendanceLogs.IsOnCompOff + "','" +
                        objMultiShiftAttendanceLogs.ReportPunchRecords + "','" +

                        objMultiShiftAttendanceLogs.MultiShift1Remarks + "','" +
                        objMultiShiftAttendanceLogs.MultiShift1StatusCode + "','" +
                        objMultiShiftAttendanceLogs.MultiShift1DetailedStatusCode + "','" +
                        objMultiShiftAttendanceLogs.MultiShift1Status + "','" +
                        objMultiShiftAttendanceLogs.MultiShift1DetailedStatus + "','" +

                        objMultiShiftAttendanceLogs.MultiShift2Remarks + "','" +
                        objMultiShiftAttendanceLogs.MultiShift2StatusCode + "','" +
                        objMultiShiftAttendanceLogs.MultiShift2DetailedStatusCode + "','" +
                        objMultiShiftAttendanceLogs.MultiShift2Status + "','" +
                        objMultiShiftAttendanceLogs.MultiShift2DetailedStatus + "','" +

                        objMultiShiftAttendanceLogs.MultiShift3Remarks + "','" +
                        objMultiShiftAttendanceLogs.MultiShift3StatusCode + "','" +
                        objMultiShiftAttendanceLogs.MultiShift3DetailedStatusCode + "','" +
                        objMultiShiftAttendanceLogs.MultiShift3Status + "','" +
                        objMultiShiftAttendanceLogs.MultiShift3DetailedStatus + "','" +

                        objMultiShiftAttendanceLogs.MultiShift4Remarks + "','" +
                        objMultiShiftAttendanceLogs.MultiShift4StatusCode + "','" +
                        objMultiShiftAttendanceLogs.MultiShift4DetailedStatusCode + "','" +
                        objMultiShiftAttendanceLogs.MultiShift4Status + "','" +
                        objMultiShiftAttendanceLogs.MultiShift4DetailedStatus + "','" +

                        objMultiShiftAttendanceLogs.MultiShift5Remarks + "','" +
                        objMultiShiftAttendanceLogs.MultiShift5StatusCode + "','" +
                        objMultiShiftAttendanceLogs.MultiShift5DetailedStatusCode + "','" +
                        objMultiShiftAttendanceLogs.MultiShift5Status + "','" +
                        objMultiShiftAttendanceLogs.MultiShift5DetailedStatus + "','" +

                        objMultiShiftAttendanceLogs.MultiShift6Remarks + "','" +
                        objMultiShiftAttendanceLogs.MultiShift6StatusCode + "','" +
                        objMultiShiftAttendanceLogs.MultiShift6DetailedStatusCode + "','" +
                        objMultiShiftAttendanceLogs.MultiShift6Status + "','" +
                        objMultiShiftAttendanceLogs.MultiShift6DetailedStatus + "','" +

                        objMultiShiftAttendanceLogs.MultiShift7Remarks + "','" +
                        objMultiShiftAttendanceLogs.MultiShift7StatusCode + "','" +
                        objMultiShiftAttendanceLogs.MultiShift7DetailedStatusCode + "','" +
                        objMultiShiftAttendanceLogs.MultiShift7Status + "','" +
                        objMultiShiftAttendanceLogs.MultiShift7DetailedStatus + "','" +

                        objMultiShiftAttendanceLogs.MultiShift8Remarks + "','" +
                        objMultiShiftAttendanceLogs.MultiShift8StatusCode + "','" +
                        objMultiShiftAttendanceLogs.MultiShift8DetailedStatusCode + "','" +
                        objMultiShiftAttendanceLogs.MultiShift8Status + "','" +
                        objMultiShiftAttendanceLogs.MultiShift8DetailedStatus + "','" +

                        objMultiShiftAttendanceLogs.MultiShift9Remarks + "','" +
                        objMultiShiftAttendanceLogs.MultiShift9StatusCode + "','" +
                        objMultiShiftAttendanceLogs.MultiShift9DetailedStatusCode + "','" +
                        objMultiShiftAttendanceLogs.MultiShift9Status + "','" +
                        objMultiShiftAttendanceLogs.MultiShift9DetailedStatus +

                        "')";
                // Executes the insert. The method does not add the new row to
                // Local_AttendanceLogsDetails and leaves the object's id at 0. A second call for
                // the same date sees no match in that table unless it is refreshed, and so takes
                // the insert path again.
                eTime_ExecuteNonQuery(qstr);
            }
        }

        #endregion

    }
}
