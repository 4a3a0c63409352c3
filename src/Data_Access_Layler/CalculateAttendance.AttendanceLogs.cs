/*
 * Keeps an employee's daily attendance records in step between the AttendanceLogs database table,
 * reached through OleDb with #-delimited date literals, and the in-memory table
 * Local_AttendanceLogsDetails, which serves as a cache looked up by AttendanceDate. Read helpers
 * fetch a cached day's status code, walk back through earlier days to find a shift, and count late
 * days in a month from Local_AttendanceLogsDetailsForContinuousLate. AddEditEmployeeAttendanceLogs
 * picks insert or update from the cached row for the date, writes to the database first and then
 * copies the same values into the cache, so later lookups see them without a query.
 * UpdateAttendanceLogs rewrites five status columns in the database only. SqlText, SqlDate and
 * SqlNumber turn values into text for the hand-built SQL and filter strings.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.OleDb;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using eTimeMate_Library.ClassObj;

namespace eTimeMate_Library.Data_Access_Layler
{
    public partial class CalculateAttendance : eTimeMate.DatabaseGlobal
    {
       //method to get the attendance status of an employee
       //belonging to a particular employeeId, for a particular attendance date
       public string GetEmployeeStatusDateWise(int EmployeeId, string AttendanceDate)
       {
           // An empty string is the result when the cache has no row for the date.
           string strStatus="";
           // Select filters the cached rows by AttendanceDate; SqlText doubles any apostrophe,
           // which is also how a quote is escaped inside a DataTable filter literal.
           DataRow[] rowView = Local_AttendanceLogsDetails.Select("AttendanceDate='" + SqlText(AttendanceDate) + "'");
           if (rowView.Length > 0)
           {
               // When several rows match, only the first one Select returns is read; ToString
               // turns a DBNull status into an empty string.
               strStatus = rowView[0]["StatusCode"].ToString();
           }
           return strStatus;
       }


       /// <summary>
       /// Finds the shift of the closest day, starting at AttendanceDate itself and stepping back
       /// one day per recursive call, whose ShiftId is not 1, 3 or 4. Example: if the given day has
       /// ShiftId 3, the day before has 4 and the day before that has 2, the calls return 2; had
       /// the day before no cached row, the result would be 3. Each level converts the date with
       /// Convert.ToDateTime and passes the previous day on as yyyy-MM-dd, so the recursion depth
       /// equals the length of the run of 1/3/4 days.
       /// </summary>
       public int GetEmployeePreviousDayShift(int EmployeeId, string AttendanceDate)
       {
           // Default result when the cache holds no row for this date.
           int intPreviousDayShift = 3;
           DataRow[] rowView = Local_AttendanceLogsDetails.Select("AttendanceDate='" + SqlText(AttendanceDate) + "'");
           if (rowView.Length > 0)
           {
               // The unboxing cast requires the ShiftId column to hold an Int32; a DBNull or
               // another numeric type throws InvalidCastException.
               intPreviousDayShift = (int)rowView[0]["ShiftId"];
               if (intPreviousDayShift == 1 || intPreviousDayShift == 3 || intPreviousDayShift == 4)
               {
                   // A found 1, 3 or 4 is discarded here; only a different ShiftId or the default
                   // 3 can come back, so 1 and 4 are never returned.
                   intPreviousDayShift = GetEmployeePreviousDayShift(EmployeeId, Convert.ToDateTime(AttendanceDate).AddDays(-1).ToString("yyyy-MM-dd"));
               }

           }
           return intPreviousDayShift;
       }

       //To calculate and return late count in a month
       //for an employee
       public int GetEmployeeLateCountForMonth(int EmployeeId, string AttendanceDate)
       {
           int intTotalLateCountInMOnth = 0;
           string strStartDateOfMonth;
           string strEndDateOfMonth;
           // The counting window ends on the day before AttendanceDate and starts on the first of
           // that day's month. Example: for the 15th the window is the 1st to the 14th; for the
           // 1st of a month it covers the whole previous month, from its 1st to its last day.
           DateTime AttendanceDateToCount = Convert.ToDateTime(AttendanceDate);
           AttendanceDateToCount = AttendanceDateToCount.AddDays(-1);
           strStartDateOfMonth = AttendanceDateToCount.Year.ToString() + "-" + AttendanceDateToCount.Month.ToString() + "-01";
           strEndDateOfMonth = AttendanceDateToCount.ToString("yyyy-MM-dd");

           // Both queries read the same table; dtAbsentDates and dtLateDates refer to one object.
           DataTable dtAbsentDates = Local_AttendanceLogsDetailsForContinuousLate; 
           // Rows in the window with either of the two listed DetailedStatusCode values act as a
           // reset point; sorted by AttendanceLogId descending, element 0 is the one with the
           // highest id, and CurrentRows leaves out rows marked deleted.
           DataRow[] rowViewAbsentDates = dtAbsentDates.Select("AttendanceDate>='" + strStartDateOfMonth + "' and AttendanceDate<='" + strEndDateOfMonth + "' and DetailedStatusCode in ('½PCL','ACL')", "AttendanceLogId desc", DataViewRowState.CurrentRows);
           if (rowViewAbsentDates.Length > 0)
           {
               // The start moves forward only when that row's date lies after the first of the
               // month; the cast needs a DateTime column. Example: with a window of the 1st to the
               // 14th and the highest-id reset row on the 9th, counting runs from the 9th to the
               // 14th, both ends inclusive, so the reset day itself counts when its LateBy is
               // above zero.
               if((DateTime)rowViewAbsentDates[0]["AttendanceDate"] > Convert.ToDateTime(strStartDateOfMonth))
               strStartDateOfMonth = rowViewAbsentDates[0]["AttendanceDate"].ToString();
           }

           DataTable dtLateDates = Local_AttendanceLogsDetailsForContinuousLate;
           DataRow[] rowViewLateDays = dtLateDates.Select("AttendanceDate>='" + strStartDateOfMonth + "' and AttendanceDate<='" + strEndDateOfMonth + "' and LateBy>0", "AttendanceLogId desc", DataViewRowState.CurrentRows);

           // The result is the number of rows in the window with LateBy greater than zero; the
           // sort order has no effect on the count.
           intTotalLateCountInMOnth = rowViewLateDays.Length;
           return intTotalLateCountInMOnth;
       }
       /// <summary>
       /// Saves one day of attendance from objAttendanceLogs. The cached row for the same
       /// AttendanceDate decides the path: when it exists, its AttendanceLogId is copied into
       /// objAttendanceLogs and an UPDATE by that key is built; otherwise database rows for that
       /// date and employee are deleted, a new row is inserted and a matching row is appended to
       /// the cache. In both paths the database is written before the cache, and the caller's
       /// object is changed in place because AttendanceLogId is set to the cached key or 0.
       /// </summary>
       public void AddEditEmployeeAttendanceLogs(AttendanceLogs objAttendanceLogs)
       {
           string strSql = "";
           Hashtable ht = new Hashtable();
           // rowView is read only on the update path, where a non-zero id means it has at least
           // one element.
           DataRow[] rowView = Local_AttendanceLogsDetails.Select("AttendanceDate='" + SqlText(objAttendanceLogs.AttendanceDate) + "'");
           // The id comes from the first cached row for the date, or 0 when none exists;
           // Convert.ToInt64 throws if that row's AttendanceLogId is DBNull.
           long iID = Local_AttendanceLogsDetails.Select("AttendanceDate='" + SqlText(objAttendanceLogs.AttendanceDate) + "'").FirstOrDefault() != null ? Convert.ToInt64(Local_AttendanceLogsDetails.Select("AttendanceDate='" + SqlText(objAttendanceLogs.AttendanceDate) + "'").FirstOrDefault()["AttendanceLogId"]) : 0;


           objAttendanceLogs.AttendanceLogId = iID;
           // A positive id means the day is already cached, so this branch updates; 0 falls
           // through to delete-and-insert.
           if (objAttendanceLogs.AttendanceLogId > 0)
           {
               // The two UPDATE statements differ only in the Remarks column: an empty Remarks
               // leaves the stored remark as it is instead of clearing it. IsRowEqual and the
               // cache edit below follow the same rule.
               if (objAttendanceLogs.Remarks != "")
               {
                   // Every value goes through SqlText and is quoted, except AttendanceDate, which
                   // SqlDate formats and # delimits, and the key, which is appended as a number.
                   strSql = "Update AttendanceLogs Set OutDeviceId='" + SqlText(objAttendanceLogs.OutDeviceId) + "'," +
                   "LeaveTypeId='" + SqlText(objAttendanceLogs.LeaveTypeId) + "'," +
                   "LeaveDuration='" + SqlText(objAttendanceLogs.LeaveDuration) + "'," +
                   "Duration='" + SqlText(objAttendanceLogs.Duration) + "'," +
                   "ShiftId='" + SqlText(objAttendanceLogs.ShiftId) + "'," +
                   "OutTime='" + SqlText(objAttendanceLogs.OutTime) + "'," +
                   "AttendanceDate=#" + SqlDate(objAttendanceLogs.AttendanceDate) + "#," +
                   "P3Status='" + SqlText(objAttendanceLogs.P3Status) + "'," +
                   "P2Status='" + SqlText(objAttendanceLogs.P2Status) + "'," +
                   "InDeviceId='" + SqlText(objAttendanceLogs.InDeviceId) + "'," +
                   "OverTimeE='" + SqlText(objAttendanceLogs.OverTimeE) + "'," +
                   "PunchRecords='" + SqlText(objAttendanceLogs.PunchRecords) + "'," +
                   "SpecialOffType='" + SqlText(objAttendanceLogs.SpecialOffType) + "'," +
                   "P1Status='" + SqlText(objAttendanceLogs.P1Status) + "'," +
                   "Holiday='" + SqlText(objAttendanceLogs.Holiday) + "'," +
                   "LeaveType='" + SqlText(objAttendanceLogs.LeaveType) + "'," +
                   "Present='" + SqlText(objAttendanceLogs.Present) + "'," +
                   "IsonSpecialOff='" + SqlText(objAttendanceLogs.IsonSpecialOff) + "'," +
                   "IsOnRestrictedHoliday='" + SqlText(objAttendanceLogs.IsOnRestrictedHoliday) + "'," +
                   "IsPartialDay='" + SqlText(objAttendanceLogs.IsPartialDay) + "'," +
                   "IsOnCompOff='" + SqlText(objAttendanceLogs.IsOnCompOff) + "'," +
                   "Remarks='" + SqlText(objAttendanceLogs.Remarks) + "'," +                                                                               
                   "Status='" + SqlText(objAttendanceLogs.Status) + "'," +
                   "Absent='" + SqlText(objAttendanceLogs.Absent) + "'," +
                   "MissedInPunch='" + SqlText(objAttendanceLogs.MissedInPunch) + "'," +
                   "MissedOutPunch='" + SqlText(objAttendanceLogs.MissedOutPunch) + "'," +
                   "WeeklyOff='" + SqlText(objAttendanceLogs.WeeklyOff) + "'," +
                   "PunchDirections='" + SqlText(objAttendanceLogs.PunchDirections) + "'," +
                   "PunchDevicesName='" + SqlText(objAttendanceLogs.PunchDevicesName) + "'," +
                   "LeaveRemarks='" + SqlText(objAttendanceLogs.LeaveRemarks) + "'," +
                   "IsOnLeave='" + SqlText(objAttendanceLogs.IsOnLeave) + "'," +
                   "EarlyBy='" + SqlText(objAttendanceLogs.EarlyBy) + "'," +
                   "OverTime='" + SqlText(objAttendanceLogs.OverTime) + "'," +
                   "DetailedStatus='" + SqlText(objAttendanceLogs.DetailedStatus) + "'," +
                       "DetailedStatusCode='" + SqlText(objAttendanceLogs.DetailedStatusCode) + "'," +
                   "StatusCode='" + SqlText(objAttendanceLogs.StatusCode) + "'," +
                   "EmployeeId='" + SqlText(objAttendanceLogs.EmployeeId) + "'," +
                   "InTime='" + SqlText(objAttendanceLogs.InTime) + "'," +
                   "SpecialOffRemark='" + SqlText(objAttendanceLogs.SpecialOffRemark) + "'," +
                   "SpecialOffDuration='" + SqlText(objAttendanceLogs.SpecialOffDuration) + "'," +
                   "LateBy='" + SqlText(objAttendanceLogs.LateBy) + "'," +
                   "ReportPunchRecords='" + SqlText(objAttendanceLogs.ReportPunchRecords) + "'," +
                   "LeaveStatus='" + SqlText(objAttendanceLogs.LeaveStatus) + "'," +
                   "CompOff='" + SqlText(objAttendanceLogs.CompOff.ToString()) + "'" +
                   " Where  AttendanceLogId=" + objAttendanceLogs.AttendanceLogId + "";

               }
               else
               {
                   // Same statement as the branch above without the Remarks column.
                   strSql = "Update AttendanceLogs Set OutDeviceId='" + SqlText(objAttendanceLogs.OutDeviceId) + "'," +
                   "LeaveTypeId='" + SqlText(objAttendanceLogs.LeaveTypeId) + "'," +
                   "LeaveDuration='" + SqlText(objAttendanceLogs.LeaveDuration) + "'," +
                   "Duration='" + SqlText(objAttendanceLogs.Duration) + "'," +
                   "ShiftId='" + SqlText(objAttendanceLogs.ShiftId) + "'," +
                   "OutTime='" + SqlText(objAttendanceLogs.OutTime) + "'," +
                   "AttendanceDate=#" + SqlDate(objAttendanceLogs.AttendanceDate) + "#," +
                   "P3Status='" + SqlText(objAttendanceLogs.P3Status) + "'," +
                   "P2Status='" + SqlText(objAttendanceLogs.P2Status) + "'," +
                   "InDeviceId='" + SqlText(objAttendanceLogs.InDeviceId) + "'," +
                   "OverTimeE='" + SqlText(objAttendanceLogs.OverTimeE) + "'," +
                   "PunchRecords='" + SqlText(objAttendanceLogs.PunchRecords) + "'," +
                   "SpecialOffType='" + SqlText(objAttendanceLogs.SpecialOffType) + "'," +
                   "P1Status='" + SqlText(objAttendanceLogs.P1Status) + "'," +
                   "Holiday='" + SqlText(objAttendanceLogs.Holiday) + "'," +
                   "LeaveType='" + SqlText(objAttendanceLogs.LeaveType) + "'," +
                   "Present='" + SqlText(objAttendanceLogs.Present) + "'," +
                   "IsonSpecialOff='" + SqlText(objAttendanceLogs.IsonSpecialOff) + "'," +
                       "IsOnRestrictedHoliday='" + SqlText(objAttendanceLogs.IsOnRestrictedHoliday) + "'," +
                   "IsPartialDay='" + SqlText(objAttendanceLogs.IsPartialDay) + "'," +
                   "IsOnCompOff='" + SqlText(objAttendanceLogs.IsOnCompOff) + "'," +
                   "Status='" + SqlText(objAttendanceLogs.Status) + "'," +
                   "Absent='" + SqlText(objAttendanceLogs.Absent) + "'," +
                   "MissedInPunch='" + SqlText(objAttendanceLogs.MissedInPunch) + "'," +
                   "MissedOutPunch='" + SqlText(objAttendanceLogs.MissedOutPunch) + "'," +
                   "WeeklyOff='" + SqlText(objAttendanceLogs.WeeklyOff) + "'," +
                   "PunchDirections='" + SqlText(objAttendanceLogs.PunchDirections) + "'," +
                   "PunchDevicesName='" + SqlText(objAttendanceLogs.PunchDevicesName) + "'," +
                   "LeaveRemarks='" + SqlText(objAttendanceLogs.LeaveRemarks) + "'," +
                   "IsOnLeave='" + SqlText(objAttendanceLogs.IsOnLeave) + "'," +
                   "EarlyBy='" + SqlText(objAttendanceLogs.EarlyBy) + "'," +
                   "OverTime='" + SqlText(objAttendanceLogs.OverTime) + "'," +
                   "DetailedStatus='" + SqlText(objAttendanceLogs.DetailedStatus) + "'," +
                       "DetailedStatusCode='" + SqlText(objAttendanceLogs.DetailedStatusCode) + "'," +
                   "StatusCode='" + SqlText(objAttendanceLogs.StatusCode) + "'," +
                   "EmployeeId='" + SqlText(objAttendanceLogs.EmployeeId) + "'," +
                   "InTime='" + SqlText(objAttendanceLogs.InTime) + "'," +
                   "SpecialOffRemark='" + SqlText(objAttendanceLogs.SpecialOffRemark) + "'," +
                   "SpecialOffDuration='" + SqlText(objAttendanceLogs.SpecialOffDuration) + "'," +
                   "LateBy='" + SqlText(objAttendanceLogs.LateBy) + "'," +
                   "ReportPunchRecords='" + SqlText(objAttendanceLogs.ReportPunchRecords) + "'," +
                   "LeaveStatus='" + SqlText(objAttendanceLogs.LeaveStatus) + "'," +
                   "CompOff='" + SqlText(objAttendanceLogs.CompOff.ToString()) + "'" +
                   " Where  AttendanceLogId=" + objAttendanceLogs.AttendanceLogId + "";
               }

               // When every compared column already matches the cached row, neither the database
               // nor the cache is touched, which saves a write for days whose computed values did
               // not change.
               if (!IsRowEqual(rowView[0], objAttendanceLogs))
               {
                   // The database statement runs before the cache edit, so the cache is changed
                   // only after this call returns.
                   eTime_ExecuteNonQuery(strSql);
                   // BeginEdit holds the row's change events and constraint checks until EndEdit,
                   // so the many assignments land as one edit.
                   rowView[0].BeginEdit();
                   rowView[0]["OutDeviceId"] = objAttendanceLogs.OutDeviceId;
                   rowView[0]["LeaveTypeId"] = objAttendanceLogs.LeaveTypeId;
                   rowView[0]["LeaveDuration"] = objAttendanceLogs.LeaveDuration;
                   rowView[0]["Duration"] = objAttendanceLogs.Duration;
                   rowView[0]["ShiftId"] = objAttendanceLogs.ShiftId;
                   rowView[0]["OutTime"] = objAttendanceLogs.OutTime;
                   rowView[0]["P3Status"] = objAttendanceLogs.P3Status;
                   rowView[0]["P2Status"] = objAttendanceLogs.P2Status;
                   rowView[0]["P1Status"] = objAttendanceLogs.P1Status;
                   rowView[0]["InDeviceId"] = objAttendanceLogs.InDeviceId;
                   rowView[0]["OverTimeE"] = objAttendanceLogs.OverTimeE;
                   rowView[0]["PunchRecords"] = objAttendanceLogs.PunchRecords;
                   rowView[0]["SpecialOffType"] = objAttendanceLogs.SpecialOffType;
                   rowView[0]["Holiday"] = objAttendanceLogs.Holiday;
                   rowView[0]["LeaveType"] = objAttendanceLogs.LeaveType;
                   rowView[0]["LeaveTypeId"] = objAttendanceLogs.LeaveTypeId;
                   rowView[0]["Present"] = objAttendanceLogs.Present;
                   rowView[0]["IsonSpecialOff"] = objAttendanceLogs.IsonSpecialOff;
                   rowView[0]["IsPartialDay"] = objAttendanceLogs.IsPartialDay;
                   rowView[0]["Status"] = objAttendanceLogs.Status;
                   rowView[0]["Absent"] = objAttendanceLogs.Absent;
                   rowView[0]["MissedInPunch"] = objAttendanceLogs.MissedInPunch;
                   rowView[0]["MissedOutPunch"] = objAttendanceLogs.MissedOutPunch;
                   rowView[0]["WeeklyOff"] = objAttendanceLogs.WeeklyOff;
                   rowView[0]["PunchDirections"] = objAttendanceLogs.PunchDirections;
                   rowView[0]["PunchDevicesName"] = objAttendanceLogs.PunchDevicesName;
                   rowView[0]["LeaveRemarks"] = objAttendanceLogs.LeaveRemarks;
                   rowView[0]["IsOnLeave"] = objAttendanceLogs.IsOnLeave;
                   rowView[0]["EarlyBy"] = objAttendanceLogs.EarlyBy;
                   rowView[0]["OverTime"] = objAttendanceLogs.OverTime;
                   rowView[0]["DetailedStatus"] = objAttendanceLogs.DetailedStatus;
                   rowView[0]["DetailedStatusCode"] = objAttendanceLogs.DetailedStatusCode;
                   rowView[0]["StatusCode"] = objAttendanceLogs.StatusCode;
                   rowView[0]["EmployeeId"] = objAttendanceLogs.EmployeeId;
                   rowView[0]["InTime"] = objAttendanceLogs.InTime;
                   rowView[0]["SpecialOffRemark"] = objAttendanceLogs.SpecialOffRemark;
                   rowView[0]["SpecialOffDuration"] = objAttendanceLogs.SpecialOffDuration;
                   rowView[0]["IsOnRestrictedHoliday"] = objAttendanceLogs.IsOnRestrictedHoliday;
                   rowView[0]["IsOnCompOff"] = objAttendanceLogs.IsOnCompOff;
                   // The cache keeps remarks in AttRemarks, not Remarks, and only overwrites it
                   // when a remark was given, matching the UPDATE chosen above.
                   if (objAttendanceLogs.Remarks != "")
                       rowView[0]["AttRemarks"] = objAttendanceLogs.Remarks;
                   rowView[0]["LateBy"] = objAttendanceLogs.LateBy;
                   rowView[0]["CompOff"] = objAttendanceLogs.CompOff;
                   rowView[0]["ReportPunchRecords"] = objAttendanceLogs.ReportPunchRecords;
                   // LeaveStatus is stored as a double, the same form IsRowEqual converts it to
                   // before comparing; a non-numeric LeaveStatus throws here after the database
                   // write has already run.
                   rowView[0]["LeaveStatus"] = Convert.ToDouble(objAttendanceLogs.LeaveStatus);
                   rowView[0].EndEdit();
               }

           }
           else
           {
               // Deleting first means the insert does not add a second row for the same employee
               // and date when the database already held one that the cache lacked; SqlNumber
               // throws FormatException for a non-integer EmployeeId before anything is deleted.
               strSql = "Delete from AttendanceLogs where AttendanceDate=#" + SqlDate(objAttendanceLogs.AttendanceDate) + "# and EmployeeId=" + SqlNumber(objAttendanceLogs.EmployeeId) + "";
               eTime_ExecuteNonQuery(strSql);

               // The column list and the value list are in the same order; adding a column means
               // editing both lists at the same position.
               strSql = "Insert into AttendanceLogs(OutDeviceId,LeaveTypeId,LeaveDuration,Duration,ShiftId,"
               + "OutTime,AttendanceDate,P3Status,P2Status,InDeviceId,OverTimeE,PunchRecords,SpecialOffType,"
               + "P1Status,Holiday,LeaveType,Present,IsonSpecialOff,Remarks,Status,Absent,"
               + "MissedInPunch,MissedOutPunch,WeeklyOff,PunchDirections,PunchDevicesName,LeaveRemarks,IsOnLeave,"
               + "EarlyBy,OverTime,StatusCode,EmployeeId,InTime,SpecialOffRemark,"
               + "SpecialOffDuration,LateBy,DetailedStatus,DetailedStatusCode,IsOnRestrictedHoliday,IsOnCompOff,IsPartialDay,ReportPunchRecords,LeaveStatus,CompOff) Values('" +
                   SqlText(objAttendanceLogs.OutDeviceId) + "','" +
                   SqlText(objAttendanceLogs.LeaveTypeId) + "','" +
                   SqlText(objAttendanceLogs.LeaveDuration) + "','" +
                   SqlText(objAttendanceLogs.Duration) + "','" +
                   SqlText(objAttendanceLogs.ShiftId) + "','" +
                   SqlText(objAttendanceLogs.OutTime) + "',#" +
                   SqlDate(objAttendanceLogs.AttendanceDate) + "#,'" +
                   SqlText(objAttendanceLogs.P3Status) + "','" +
                   SqlText(objAttendanceLogs.P2Status) + "','" +
                   SqlText(objAttendanceLogs.InDeviceId) + "','" +
                   SqlText(objAttendanceLogs.OverTimeE) + "','" +
                   SqlText(objAttendanceLogs.PunchRecords) + "','" +
                   SqlText(objAttendanceLogs.SpecialOffType) + "','" +
                   SqlText(objAttendanceLogs.P1Status) + "','" +
                   SqlText(objAttendanceLogs.Holiday) + "','" +
                   SqlText(objAttendanceLogs.LeaveType) + "','" +
                   SqlText(objAttendanceLogs.Present) + "','" +
                   SqlText(objAttendanceLogs.IsonSpecialOff) + "','" +
                   SqlText(objAttendanceLogs.Remarks) + "','" +                   
                   SqlText(objAttendanceLogs.Status) + "','" +
                   SqlText(objAttendanceLogs.Absent) + "','" +
                   SqlText(objAttendanceLogs.MissedInPunch) + "','" +
                   SqlText(objAttendanceLogs.MissedOutPunch) + "','" +
                   SqlText(objAttendanceLogs.WeeklyOff) + "','" +
                   SqlText(objAttendanceLogs.PunchDirections) + "','" +
                   SqlText(objAttendanceLogs.PunchDevicesName) + "','" +
                   SqlText(objAttendanceLogs.LeaveRemarks) + "','" +
                   SqlText(objAttendanceLogs.IsOnLeave) + "','" +
                   SqlText(objAttendanceLogs.EarlyBy) + "','" +
                   SqlText(objAttendanceLogs.OverTime) + "','" +
                   SqlText(objAttendanceLogs.StatusCode) + "','" +
                   SqlText(objAttendanceLogs.EmployeeId) + "','" +
                   SqlText(objAttendanceLogs.InTime) + "','" +
                   SqlText(objAttendanceLogs.SpecialOffRemark) + "','" +
                   SqlText(objAttendanceLogs.SpecialOffDuration) + "','" +
                   SqlText(objAttendanceLogs.LateBy) + "','" +
                   SqlText(objAttendanceLogs.DetailedStatus) + "','" +
                   SqlText(objAttendanceLogs.DetailedStatusCode) + "','" +
                   SqlText(objAttendanceLogs.IsOnRestrictedHoliday) + "','" +
                   SqlText(objAttendanceLogs.IsOnCompOff) + "','" +
                   SqlText(objAttendanceLogs.IsPartialDay) + "','" +
                   SqlText(objAttendanceLogs.ReportPunchRecords) + "','" +
                   SqlText(objAttendanceLogs.LeaveStatus) + "','" +
                    SqlText(objAttendanceLogs.CompOff.ToString()) + "')";

               eTime_ExecuteNonQuery(strSql);
               // NewRow gives a detached row with the cache's schema; it joins the table only at
               // the Rows.Add call, after its id is set.
               DataRow dr = Local_AttendanceLogsDetails.NewRow();
               dr["OutDeviceId"] = objAttendanceLogs.OutDeviceId;
               dr["LeaveTypeId"] = objAttendanceLogs.LeaveTypeId;
               dr["LeaveDuration"] = objAttendanceLogs.LeaveDuration;
               dr["Duration"] = objAttendanceLogs.Duration;
               dr["ShiftId"] = objAttendanceLogs.ShiftId;
               dr["OutTime"] = objAttendanceLogs.OutTime;
               dr["P3Status"] = objAttendanceLogs.P3Status;
               dr["P2Status"] = objAttendanceLogs.P2Status;
               dr["P1Status"] = objAttendanceLogs.P1Status;
               dr["InDeviceId"] = objAttendanceLogs.InDeviceId;
               dr["OverTimeE"] = objAttendanceLogs.OverTimeE;
               dr["PunchRecords"] = objAttendanceLogs.PunchRecords;
               dr["SpecialOffType"] = objAttendanceLogs.SpecialOffType;
               dr["Holiday"] = objAttendanceLogs.Holiday;
               dr["LeaveType"] = objAttendanceLogs.LeaveType;
               dr["LeaveTypeId"] = objAttendanceLogs.LeaveTypeId;
               dr["Present"] = objAttendanceLogs.Present;
               dr["IsonSpecialOff"] = objAttendanceLogs.IsonSpecialOff;
               dr["IsPartialDay"] = objAttendanceLogs.IsPartialDay;
               dr["Status"] = objAttendanceLogs.Status;
               dr["Absent"] = objAttendanceLogs.Absent;
               dr["MissedInPunch"] = objAttendanceLogs.MissedInPunch;
               dr["MissedOutPunch"] = objAttendanceLogs.MissedOutPunch;
               dr["WeeklyOff"] = objAttendanceLogs.WeeklyOff;
               dr["PunchDirections"] = objAttendanceLogs.PunchDirections;
               dr["PunchDevicesName"] = objAttendanceLogs.PunchDevicesName;
               dr["LeaveRemarks"] = objAttendanceLogs.LeaveRemarks;
               dr["IsOnLeave"] = objAttendanceLogs.IsOnLeave;
               dr["EarlyBy"] = objAttendanceLogs.EarlyBy;
               dr["OverTime"] = objAttendanceLogs.OverTime;
               dr["DetailedStatus"] = objAttendanceLogs.DetailedStatus;
               dr["DetailedStatusCode"] = objAttendanceLogs.DetailedStatusCode;
               dr["StatusCode"] = objAttendanceLogs.StatusCode;
               dr["EmployeeId"] = objAttendanceLogs.EmployeeId;
               dr["InTime"] = objAttendanceLogs.InTime;
               dr["SpecialOffRemark"] = objAttendanceLogs.SpecialOffRemark;
               dr["LateBy"] = objAttendanceLogs.LateBy;
               dr["ReportPunchRecords"] = objAttendanceLogs.ReportPunchRecords;
               dr["LeaveStatus"] = Convert.ToDouble(objAttendanceLogs.LeaveStatus);
               // Unlike the update path, the insert path also sets AttendanceDate, which the date
               // lookups in this class need to find this row again.
               dr["AttendanceDate"] = objAttendanceLogs.AttendanceDate;
               dr["CompOff"] = objAttendanceLogs.CompOff;
               // The cached row takes the new row's AttendanceLogId, so a later lookup by this
               // date goes down the update path with that key.
               OleDbCommand objIdCommand = new OleDbCommand("Select max(AttendanceLogId) from AttendanceLogs where EmployeeId=?", objOleDbConnection);
               objIdCommand.Parameters.AddWithValue("?", objAttendanceLogs.EmployeeId);
               // Relies on the newly inserted row having the largest AttendanceLogId among that
               // employee's rows; ExecuteScalar needs objOleDbConnection to be open.
               dr["AttendanceLogId"] = objIdCommand.ExecuteScalar();
               Local_AttendanceLogsDetails.Rows.Add(dr);
           }
       }


       /// <summary>
       /// Overwrites DetailedStatus, Status, DetailedStatusCode, StatusCode and Absent for every
       /// database row matching the date and employee. Local_AttendanceLogsDetails is not changed,
       /// so a later AddEditEmployeeAttendanceLogs call compares against the cached values from
       /// before this update.
       /// </summary>
       public void UpdateAttendanceLogs(string AttendanceDate, string EmployeeId,
           string DetailedStatus, string Status, string DetailedStatusCode, string StatusCode,
           string Absent)
       {
            // EmployeeId passes through SqlNumber, so text that is not a whole number throws
            // FormatException before any SQL is sent; the date goes through SqlDate inside #
            // delimiters.
            string strSql = "Update AttendanceLogs Set DetailedStatus='" + SqlText(DetailedStatus) + "'," +                  
                   "Status='" + SqlText(Status) + "'," +
                   "DetailedStatusCode='" + SqlText(DetailedStatusCode) + "'," +                   
                   "StatusCode='" + SqlText(StatusCode) + "'," +
                    "Absent='" + SqlText(Absent) + "' " +
                   " where AttendanceDate=#" + SqlDate(AttendanceDate) + "# and EmployeeId=" + SqlNumber(EmployeeId) + "";
                   eTime_ExecuteNonQuery(strSql);
       }

       /// <summary>
       /// Turns any value into text for a quoted SQL or filter literal: null becomes an empty
       /// string through Convert.ToString, and each apostrophe is doubled, so it's becomes it''s.
       /// Callers add the surrounding quotes.
       /// </summary>
       private static string SqlText(object value)
       {
           return Convert.ToString(value).Replace("'", "''");
       }

       /// <summary>
       /// Parses the value's text with the invariant culture and writes it back in a fixed
       /// year-month-day form for #-delimited date literals. A value at exactly midnight yields
       /// yyyy-MM-dd only; any other time of day keeps HH:mm:ss, so 14:30 comes out as the date
       /// followed by 14:30:00. Null gives an empty string, which DateTime.Parse rejects with
       /// FormatException.
       /// </summary>
       private static string SqlDate(object value)
       {
           DateTime date = DateTime.Parse(Convert.ToString(value), CultureInfo.InvariantCulture);
           return date.ToString(date.TimeOfDay == TimeSpan.Zero ? "yyyy-MM-dd" : "yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
       }

       /// <summary>
       /// Round-trips the value through Int64 so only an optional minus sign and digits reach the
       /// SQL text. Example: "42" gives 42, while "4.2", an empty string or null throws
       /// FormatException, and a number beyond the Int64 range throws OverflowException.
       /// </summary>
       private static string SqlNumber(object value)
       {
           return Convert.ToInt64(Convert.ToString(value), CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture);
       }

       /// <summary>
       /// Returns true when the cached row already holds the values objAttendanceLogs would write,
       /// so the update can be skipped. Most columns are compared as strings; flag columns go
       /// through Convert.ToBoolean on both sides, so their text forms need not match, but a DBNull
       /// flag throws InvalidCastException. Remarks count only when non-empty, LeaveStatus is
       /// compared after conversion to double, and the cached AttendanceDate is formatted as
       /// yyyy-MM-dd, so objAttendanceLogs.AttendanceDate must be in that form to match.
       /// </summary>
       private bool IsRowEqual(DataRow objNewDataRow, AttendanceLogs objAttendanceLogs)
       {
           // Short-circuit evaluation stops at the first differing column, so later columns,
           // including any that would throw, are not read once a difference is found.
           if (objNewDataRow["OutDeviceId"].ToString() == objAttendanceLogs.OutDeviceId.ToString()
                       && objNewDataRow["LeaveTypeId"].ToString() == objAttendanceLogs.LeaveTypeId.ToString()
                       && objNewDataRow["LeaveDuration"].ToString() == objAttendanceLogs.LeaveDuration.ToString()
                       && objNewDataRow["Duration"].ToString() == objAttendanceLogs.Duration.ToString()
                       && objNewDataRow["ShiftId"].ToString() == objAttendanceLogs.ShiftId.ToString()
                       && objNewDataRow["OutTime"].ToString() == objAttendanceLogs.OutTime.ToString()
                       && objNewDataRow["P3Status"].ToString() == objAttendanceLogs.P3Status.ToString()
                       && objNewDataRow["P2Status"].ToString() == objAttendanceLogs.P2Status.ToString()
                       && objNewDataRow["P1Status"].ToString() == objAttendanceLogs.P1Status.ToString()
                       && objNewDataRow["InDeviceId"].ToString() == objAttendanceLogs.InDeviceId.ToString()
                       && objNewDataRow["OverTimeE"].ToString() == objAttendanceLogs.OverTimeE.ToString()
                       && objNewDataRow["PunchRecords"].ToString() == objAttendanceLogs.PunchRecords.ToString()
                       && objNewDataRow["SpecialOffType"].ToString() == objAttendanceLogs.SpecialOffType.ToString()
                       && objNewDataRow["Holiday"].ToString() == objAttendanceLogs.Holiday.ToString()
                       && objNewDataRow["LeaveType"].ToString() == objAttendanceLogs.LeaveType.ToString()
                       && objNewDataRow["LeaveTypeId"].ToString() == objAttendanceLogs.LeaveTypeId.ToString()
                       && objNewDataRow["Present"].ToString() == objAttendanceLogs.Present.ToString()
                       && Convert.ToBoolean(objNewDataRow["IsonSpecialOff"]) == Convert.ToBoolean(objAttendanceLogs.IsonSpecialOff)
                       && Convert.ToBoolean(objNewDataRow["IsPartialDay"]) == Convert.ToBoolean(objAttendanceLogs.IsPartialDay)
                       && objNewDataRow["AttStatus"].ToString() == objAttendanceLogs.Status.ToString()
                       && objNewDataRow["Absent"].ToString() == objAttendanceLogs.Absent.ToString()
                       && Convert.ToBoolean(objNewDataRow["MissedInPunch"]) == Convert.ToBoolean(objAttendanceLogs.MissedInPunch)
                       && Convert.ToBoolean(objNewDataRow["MissedOutPunch"]) == Convert.ToBoolean(objAttendanceLogs.MissedOutPunch)
                       && objNewDataRow["WeeklyOff"].ToString() == objAttendanceLogs.WeeklyOff.ToString()
                       && objNewDataRow["PunchDirections"].ToString() == objAttendanceLogs.PunchDirections.ToString()
                       && objNewDataRow["PunchDevicesName"].ToString() == objAttendanceLogs.PunchDevicesName.ToString()
                       && objNewDataRow["LeaveRemarks"].ToString() == objAttendanceLogs.LeaveRemarks.ToString()
                       && Convert.ToBoolean(objNewDataRow["IsOnLeave"]) == Convert.ToBoolean(objAttendanceLogs.IsOnLeave)
                       && objNewDataRow["EarlyBy"].ToString() == objAttendanceLogs.EarlyBy.ToString()
                       && objNewDataRow["OverTime"].ToString() == objAttendanceLogs.OverTime.ToString()
                       && objNewDataRow["DetailedStatus"].ToString() == objAttendanceLogs.DetailedStatus.ToString()
                       && objNewDataRow["DetailedStatusCode"].ToString() == objAttendanceLogs.DetailedStatusCode.ToString()
                       && objNewDataRow["StatusCode"].ToString() == objAttendanceLogs.StatusCode.ToString()
                       && objNewDataRow["EmployeeId"].ToString() == objAttendanceLogs.EmployeeId.ToString()
                       && objNewDataRow["InTime"].ToString() == objAttendanceLogs.InTime.ToString()
                       && objNewDataRow["SpecialOffRemark"].ToString() == objAttendanceLogs.SpecialOffRemark.ToString()
                       && objNewDataRow["SpecialOffDuration"].ToString() == objAttendanceLogs.SpecialOffDuration.ToString()
                       && Convert.ToBoolean(objNewDataRow["IsOnRestrictedHoliday"]) == Convert.ToBoolean(objAttendanceLogs.IsOnRestrictedHoliday)
                       && Convert.ToBoolean(objNewDataRow["IsOnCompOff"]) == Convert.ToBoolean(objAttendanceLogs.IsOnCompOff)
                       && (objAttendanceLogs.Remarks == "" || objNewDataRow["AttRemarks"].ToString() == Convert.ToString(objAttendanceLogs.Remarks))
                       && objNewDataRow["LateBy"].ToString() == objAttendanceLogs.LateBy.ToString()
                       && objNewDataRow["ReportPunchRecords"].ToString() == objAttendanceLogs.ReportPunchRecords.ToString()
                       && objNewDataRow["LeaveStatus"].ToString() == Convert.ToDouble(objAttendanceLogs.LeaveStatus).ToString()
                       && (Convert.ToDateTime(objNewDataRow["AttendanceDate"])).ToString("yyyy-MM-dd") == objAttendanceLogs.AttendanceDate.ToString()
                       && objNewDataRow["CompOff"].ToString() == objAttendanceLogs.CompOff.ToString())
           {
               return true;
           }
           else
           {
               return false;
           }
       }
    }
}
