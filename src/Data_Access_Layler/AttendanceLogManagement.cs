/*
 * Reads and updates attendance log rows by building SQL text and passing it to helpers inherited
 * from DatabaseGlobal. Callers supply either the filter or the whole statement as a string, and
 * each method appends it unchanged, so that text must already be valid SQL where it lands.
 * GetEmployeesIds returns a list of ids. GetEmployees returns a DataTable that joins each log to
 * its employee, company, department, category, shift, and in and out devices.
 */
using System.Collections.Generic;
using System.Linq;
using eTimeMate;
using eTimeMate_Library.ClassObj;
using System.Data;
using System.Data.OleDb;

namespace eTimeMate_Library.Data_Access_Layler
{
    #region AttendanceLog
    public class AttendanceLogManagement : DatabaseGlobal
    {
        /// <summary>
        /// Update AttendanceLog Remarks
        /// </summary>
        public void UpdateAttendanceLogRemarks(string StrSQL)
        {
            // The whole statement comes from the caller; nothing is added or checked here.
            eTime_ExecuteNonQuery(StrSQL);
        }

        public System.Collections.Generic.List<string> GetEmployeesIds(string Attendancelogs_filterExpression)
        {
            System.Collections.Generic.List<string> objlst = new System.Collections.Generic.List<string>();
            string strSQL = string.Empty;
            // The filter follows "where" verbatim, so an empty string leaves the statement ending
            // in a bare "where".
            strSQL = "select EmployeeId from AttendanceLogs where " + Attendancelogs_filterExpression;
            OleDbDataReader dr = eTime_ExecuteReader(strSQL);

            while (dr.Read())
            {
                // There is one entry per matching log row and no DISTINCT, so an employee with
                // three matching logs appears three times.
                objlst.Add(dr["EmployeeId"].ToString());
            }
            // Closing the reader frees it before the list is returned.
            dr.Close();
            return objlst;
        }

        public System.Data.DataTable GetEmployees(string Attendancelogs_filterExpression)
        {
           
            System.Data.DataTable dt = new System.Data.DataTable();
            string strSQL = string.Empty;
            // Every join is INNER, so a log with no matching employee, category, company,
            // department, shift, in device or out device row is left out. Devices is joined a
            // second time as Devices_1, so the in and out devices come back as separate InDevice
            // and OutDevice columns. AttendanceLogs.Status becomes AttStatus to keep it apart from
            // Employees.Status. A filter naming a column present in several joined tables, such as
            // EmployeeId, must qualify it with the table name.
            strSQL = "SELECT AttendanceLogId, AttendanceDate,Employees.EmployeeId,EmployeeName, EmployeeCode,StringCode,NumericCode,Designation,EmployementType,Location,Grade,Team," +
                "CategorySName, InTime, OutTime,IsPartialDay, Duration, LateBy, EarlyBy," +
                "Email, IsOnLeave,LeaveTypeId, LeaveType, LeaveDuration, LeaveRemarks," +
                "LeaveStatus, IsonSpecialOff,IsOnRestrictedHoliday, SpecialOffType, SpecialOffRemark, WeeklyOff, "+
                "Holiday,CompOff, PunchRecords,ReportPunchRecords,CompOff, PunchDirections,PunchDevicesName,Present, Absent, AttendanceLogs.Status as AttStatus, StatusCode,DetailedStatusCode,DetailedStatus, " +
                "P1Status, P2Status, P3Status, OverTime, OverTimeE, MissedOutPunch, MissedInPunch, AttendanceLogs.Remarks as AttRemarks," +
                "SMSFlag, Companies.CompanyId,CompanyFName, CompanySName, Departments.DepartmentId, DepartmentSName, Categories.CategoryId, CategorySName,IsDeductBreakHourFromD, Devices.DeviceId as InDeviceId, " +
                "Devices.DeviceSName as InDeviceName,Devices.DeviceLocation as InDeviceLocation, Devices_1.DeviceId as OutDeviceId, Devices_1.DeviceSName as OutDeviceName," +
                "Devices_1.DeviceLocation as OutDeviceLocation, Shifts.ShiftId,ShiftName, ShiftCode,BeginTime,EndTime,PartialDayBeginTime,PartialDayEndTime,Break1,Break2,Break1BeginTime,Break2BeginTime,Break1EndTime,Break2EndTime, "+
                "Gender, Designation, DOJ, DOR, DOC, EmployeeCodeInDevice, EmployementType, Employees.Status, DOB, Employees.RecordStatus, Location, Grade, Team " +
                "FROM ((((((AttendanceLogs INNER JOIN Employees ON AttendanceLogs.EmployeeId = Employees.EmployeeId) " +
                "INNER JOIN Categories ON Employees.CategoryId = Categories.CategoryId) INNER JOIN Companies ON Employees.CompanyId = Companies.CompanyId) " +
                "INNER JOIN Departments ON Employees.DepartmentId = Departments.DepartmentId) INNER JOIN Devices ON AttendanceLogs.InDeviceId = Devices.DeviceId) " +
                "INNER JOIN Devices Devices_1 ON AttendanceLogs.OutDeviceId = Devices_1.DeviceId) INNER JOIN Shifts ON AttendanceLogs.ShiftId = Shifts.ShiftId where "+Attendancelogs_filterExpression;
            // A new DataTable is filled on each call, so callers never share results.
            eTime_FillDataTable(strSQL, "", dt);
            return dt;
        }

     
    }
    #endregion
}
