/*
 * Picks a query text for an entity name, optionally narrows it to the signed-in web user's
 * companies, and fills a DataTable through the inherited eTime_FillDataTable or
 * eTime_FillDataTableWithMaxRecords. Each of the three public methods runs its own switch over the
 * entity name, and the switches overlap without being the same set. An entity known to one method
 * may fall to another method's default branch and reach the fill call with an empty SQL string.
 * The company restriction reads the SystemUser stored under the session key objSystemUser and
 * applies only when DatabaseGlobal.IsWebApplication is true. The two methods that return a table
 * also accept an optional date range: for each month in it they run a further query, pointed at a
 * monthly table for device log entities, and append its rows to the first result.
 */
using System;
using System.Data;
using System.Web;


namespace eTimeMate_Library.Data_Access_Layler
{
    /// <summary>
    /// Inherits DatabaseGlobal, which supplies the vw_ query strings, IsWebApplication and both
    /// fill methods used here. The class declares no fields of its own, so each call works only
    /// from its arguments, the session and those inherited members.
    /// </summary>
    public class DataGridManagement : eTimeMate.DatabaseGlobal
    {
        /// <summary>
        /// Returns a new DataTable for EntityName. FilterExpression reaches the fill call unchanged
        /// unless the company restriction extends it. Leave FromDate empty for a single query. When
        /// FromDate is set, ToDate must also parse as a date. The base query always fills dt first,
        /// so rows from monthly tables follow the base rows.
        /// </summary>
        public DataTable getDataGridRecords(string EntityName, string FilterExpression = "",string FromDate="",string ToDate="")
        {
            DataTable dt = new DataTable();
            // Holds the query chosen by the switch. The month loop below reuses and may overwrite
            // it, so after the switch it is not fixed for the rest of the call.
            string SQL = string.Empty;
            // A switch on a string matches exactly and case-sensitively, so callers must pass each
            // entity name letter for letter as its case label is written, or the default branch is
            // taken.
            switch (EntityName)
            {
                case "SystemUser":
                    SQL = vw_SystemUsers;
                    break;

                case "Permission":
                    SQL = vw_Permissions;
                    break;

                case "Company":
                    // Company reads the Companies table directly rather than a view, which is why
                    // the condition added below uses the bare column name CompanyId without a
                    // table prefix.
                    SQL = "Select * from Companies where RecordStatus=1";

                    // IsWebApplication is tested first, so HttpContext.Current is only touched in
                    // a web application. Desktop callers, and web requests with no objSystemUser
                    // in session, get every row the base query and filter return.
                    if (eTimeMate.DatabaseGlobal.IsWebApplication == true && HttpContext.Current.Session["objSystemUser"] != null)
                    {

                        ClassObj.SystemUser objSystemUser = HttpContext.Current.Session["objSystemUser"] as ClassObj.SystemUser;
                        // Admins, and non-admins whose CompanyIds list is empty, are left
                        // unrestricted. Only a non-admin with at least one company gets the IN
                        // condition. IsAdmin goes through Convert.ToBoolean, so whatever form it
                        // is stored in is turned into a bool before the test.
                        if (!Convert.ToBoolean(objSystemUser.IsAdmin) && objSystemUser.CompanyIds.Count > 0)
                        {
                            // Builds an IN list from CompanyIds. With ids 3 and 7 the loop
                            // produces "CompanyId in (3,7," and the closing "0)" yields "CompanyId
                            // in (3,7,0)". The appended 0 closes the list after the last comma, so
                            // no trailing comma has to be trimmed.
                            string Companies = "CompanyId in (";
                            foreach (object companyId in objSystemUser.CompanyIds)
                            {
                                Companies += companyId.ToString() + ",";
                            }
                            Companies += "0)";

                            // The order clause is matched as exact text. If the filter contains
                            // it, the condition is spliced in before it, so the text stays a
                            // condition followed by ORDER BY. For example "RecordStatus=1 order by
                            // StringCode asc, NumericCode asc" becomes "RecordStatus=1  and
                            // CompanyId in (3,7,0) order by StringCode asc, NumericCode asc". Any
                            // other non-empty filter gets " and ..." appended, and an empty filter
                            // becomes the condition alone.
                            if (FilterExpression.Contains("order by StringCode asc, NumericCode asc"))
                                FilterExpression = FilterExpression.Replace("order by StringCode asc, NumericCode asc", " and " + Companies + " order by StringCode asc, NumericCode asc");
                            else if (FilterExpression != "")
                                FilterExpression += " and " + Companies;
                            else
                                FilterExpression = Companies;
                        }
                    }

                    break;

                case "Category":
                    // Categories are never narrowed by company in any of the three methods; the
                    // text is the same inline query used for AttCalculation_Categories.
                    SQL = "select * from Categories where RecordStatus=1";
                    break;

                case "CompanyDepartment":
                    // This method and the ref overload call the department view CompanyDepartment,
                    // while getDataGridRecordsWithMaxRecords calls it Department. Passing the
                    // other method's name falls to the default branch.
                    SQL = vw_Departments;
                    break;

                case "Employee":
                    // Views such as this one qualify the condition as Companies.CompanyId, so it
                    // only works against query text in which that column resolves. The same block,
                    // with this qualifier, recurs for Employees_Report, EmployeesBio,
                    // EmployeeShift, EmployeeLeaveEntry, EmployeeSpecialEntry and AttendanceLogs.
                    SQL = vw_Employees;

                    // The same three tests as the Company case decide whether the restriction
                    // applies: a web application, a user in session, and a non-admin with at least
                    // one company.
                    if (eTimeMate.DatabaseGlobal.IsWebApplication == true && HttpContext.Current.Session["objSystemUser"] != null)
                    {

                        ClassObj.SystemUser objSystemUser = HttpContext.Current.Session["objSystemUser"] as ClassObj.SystemUser;
                        if (!Convert.ToBoolean(objSystemUser.IsAdmin) && objSystemUser.CompanyIds.Count > 0)
                        {
                            string Companies = "Companies.CompanyId in (";
                            foreach (object companyId in objSystemUser.CompanyIds)
                            {
                                Companies += companyId.ToString() + ",";
                            }
                            Companies += "0)";

                            // The splice keys on the StringCode and NumericCode order clause, as
                            // in the Company case. A filter that orders some other way gets the
                            // condition appended after its order clause instead.
                            if (FilterExpression.Contains("order by StringCode asc, NumericCode asc"))
                                FilterExpression = FilterExpression.Replace("order by StringCode asc, NumericCode asc", " and " + Companies + " order by StringCode asc, NumericCode asc");
                            else if (FilterExpression != "")
                                FilterExpression += " and " + Companies;
                            else
                                FilterExpression = Companies;
                        }
                    }

                    break;
                case "MultiShiftEmployees":
                    SQL = vw_MultiShiftEmployees;
                    break;

                case "Employees_Report":
                    // Employees_Report gets the same Companies.CompanyId restriction as Employee,
                    // here and in the ref overload.
                    SQL = vw_Employees_Report;

                    if (eTimeMate.DatabaseGlobal.IsWebApplication == true && HttpContext.Current.Session["objSystemUser"] != null)
                    {

                        ClassObj.SystemUser objSystemUser = HttpContext.Current.Session["objSystemUser"] as ClassObj.SystemUser;
                        if (!Convert.ToBoolean(objSystemUser.IsAdmin) && objSystemUser.CompanyIds.Count > 0)
                        {
                            string Companies = "Companies.CompanyId in (";
                            foreach (object companyId in objSystemUser.CompanyIds)
                            {
                                Companies += companyId.ToString() + ",";
                            }
                            Companies += "0)";

                            if (FilterExpression.Contains("order by StringCode asc, NumericCode asc"))
                                FilterExpression = FilterExpression.Replace("order by StringCode asc, NumericCode asc", " and " + Companies + " order by StringCode asc, NumericCode asc");
                            else if (FilterExpression != "")
                                FilterExpression += " and " + Companies;
                            else
                                FilterExpression = Companies;
                        }
                    }

                    break;
                case "Device":
                    // Device is not narrowed by company in this method.
                    // getDataGridRecordsWithMaxRecords adds a Devices.CompanyId condition for the
                    // same entity name.
                    SQL = vw_Devices;

                    break;

                case "EmployeesTimeSheet":
                    SQL = vw_EmployeesTimeSheet;
                    break;
                case "TimeSheetHours":
                    SQL = vw_TimeSheetHours;
                    break;

                case "DeviceLog":
                    // DeviceLog, WebDeviceLog and ExportDeviceLogs start from their base views
                    // here. When FromDate is set, the month loop below rewrites these view texts
                    // to point at monthly tables.
                    SQL = vw_DeviceLogs;

                    break;

                case "CheckDeviceLogs":
                    SQL = vw_CheckDeviceLogs;
                    break;

                case "DeviceCommand":
                    // This method and the ref overload use vw_DeviceCommand with the filter passed
                    // as is. getDataGridRecordsWithMaxRecords uses vw_DeviceCommands and writes
                    // the filter into the text itself.
                    SQL = vw_DeviceCommand;

                    break;
                case "ExportDeviceLogs":
                    SQL = vw_ExportDeviceLogs;
                    break;
                case "WebDeviceLog":
                    SQL = vw_WebDeviceLog;
                    break;
                case "CanteenItem":
                    SQL = vw_CanteenItem;
                    break;

                case "CanteenTiming":
                    SQL = vw_CanteenTimings;
                    break;
                case "EmployeesBio":
                    // EmployeesBio is restricted by company here, but not in
                    // getDataGridRecordsWithMaxRecords or the ref overload.
                    SQL = vw_EmployeesBios;

                    if (eTimeMate.DatabaseGlobal.IsWebApplication == true && HttpContext.Current.Session["objSystemUser"] != null)
                    {

                        ClassObj.SystemUser objSystemUser = HttpContext.Current.Session["objSystemUser"] as ClassObj.SystemUser;
                        if (!Convert.ToBoolean(objSystemUser.IsAdmin) && objSystemUser.CompanyIds.Count > 0)
                        {
                            string Companies = "Companies.CompanyId in (";
                            foreach (object companyId in objSystemUser.CompanyIds)
                            {
                                Companies += companyId.ToString() + ",";
                            }
                            Companies += "0)";

                            if (FilterExpression.Contains("order by StringCode asc, NumericCode asc"))
                                FilterExpression = FilterExpression.Replace("order by StringCode asc, NumericCode asc", " and " + Companies + " order by StringCode asc, NumericCode asc");
                            else if (FilterExpression != "")
                                FilterExpression += " and " + Companies;
                            else
                                FilterExpression = Companies;
                        }
                    }

                    break;
                case "UserInDevice":
                    SQL = vw_UserInDevice;
                    break;
                case "BackupWebDeviceLog":
                    SQL = vw_BackupWebDeviceLog;
                    break;
                case "EmployeesPushDeviceBio":
                    // EmployeesPushDeviceBio qualifies the condition as Employees.CompanyId rather
                    // than Companies.CompanyId, so the view is narrowed through the employee's
                    // company column. The ref overload applies no restriction to it.
                    SQL = vw_EmployeesPushDeviceBios;

                    if (eTimeMate.DatabaseGlobal.IsWebApplication == true && HttpContext.Current.Session["objSystemUser"] != null)
                    {

                        ClassObj.SystemUser objSystemUser = HttpContext.Current.Session["objSystemUser"] as ClassObj.SystemUser;
                        if (!Convert.ToBoolean(objSystemUser.IsAdmin) && objSystemUser.CompanyIds.Count > 0)
                        {
                            string Companies = "Employees.CompanyId in (";
                            foreach (object companyId in objSystemUser.CompanyIds)
                            {
                                Companies += companyId.ToString() + ",";
                            }
                            Companies += "0)";

                            if (FilterExpression.Contains("order by StringCode asc, NumericCode asc"))
                                FilterExpression = FilterExpression.Replace("order by StringCode asc, NumericCode asc", " and " + Companies + " order by StringCode asc, NumericCode asc");
                            else if (FilterExpression != "")
                                FilterExpression += " and " + Companies;
                            else
                                FilterExpression = Companies;
                        }
                    }

                    break;
                case "EmployeesPushUsersFP":
                    SQL = vw_EmployeesPushUsersFP;

                    break;
                case "LeaveType":
                    SQL = vw_LeaveType;
                    break;

                case "ESS_EmployeeLeaveSummary":
                    SQL = vw_ESS_EmployeeLeaveSummary;
                    break;
                case "Shift":
                    SQL = vw_Shift;
                    break;

                case "Holiday":
                    SQL = vw_Holidays;
                    break;

                case "EmployeeCompOffBrokerDetails":
                    SQL = vw_EmployeeCompOffBrokerDetails;
                    break;

                case "DepartmentShift":
                    SQL = vw_DepartmentShift;
                    break;
                case "DepartmentMultiShift":
                    SQL = vw_DepartmentMultiShift;
                    break;
                case "EmployeeShift":
                    // EmployeeShift, EmployeeLeaveEntry and EmployeeSpecialEntry are restricted
                    // here and in getDataGridRecordsWithMaxRecords, but not in the ref overload.
                    SQL = vw_EmployeeShift;

                    if (eTimeMate.DatabaseGlobal.IsWebApplication == true && HttpContext.Current.Session["objSystemUser"] != null)
                    {

                        ClassObj.SystemUser objSystemUser = HttpContext.Current.Session["objSystemUser"] as ClassObj.SystemUser;
                        if (!Convert.ToBoolean(objSystemUser.IsAdmin) && objSystemUser.CompanyIds.Count > 0)
                        {
                            string Companies = "Companies.CompanyId in (";
                            foreach (object companyId in objSystemUser.CompanyIds)
                            {
                                Companies += companyId.ToString() + ",";
                            }
                            Companies += "0)";

                            if (FilterExpression.Contains("order by StringCode asc, NumericCode asc"))
                                FilterExpression = FilterExpression.Replace("order by StringCode asc, NumericCode asc", " and " + Companies + " order by StringCode asc, NumericCode asc");
                            else if (FilterExpression != "")
                                FilterExpression += " and " + Companies;
                            else
                                FilterExpression = Companies;
                        }
                    }

                    break;
                case "EmployeeLeaveEntry":
                    SQL = vw_EmployeeLeaveEntry;

                    if (eTimeMate.DatabaseGlobal.IsWebApplication == true && HttpContext.Current.Session["objSystemUser"] != null)
                    {

                        ClassObj.SystemUser objSystemUser = HttpContext.Current.Session["objSystemUser"] as ClassObj.SystemUser;
                        if (!Convert.ToBoolean(objSystemUser.IsAdmin) && objSystemUser.CompanyIds.Count > 0)
                        {
                            string Companies = "Companies.CompanyId in (";
                            foreach (object companyId in objSystemUser.CompanyIds)
                            {
                                Companies += companyId.ToString() + ",";
                            }
                            Companies += "0)";

                            if (FilterExpression.Contains("order by StringCode asc, NumericCode asc"))
                                FilterExpression = FilterExpression.Replace("order by StringCode asc, NumericCode asc", " and " + Companies + " order by StringCode asc, NumericCode asc");
                            else if (FilterExpression != "")
                                FilterExpression += " and " + Companies;
                            else
                                FilterExpression = Companies;
                        }
                    }

                    break;
                case "EmployeeSpecialEntry":
                    SQL = vw_SpecialEntry;

                    if (eTimeMate.DatabaseGlobal.IsWebApplication == true && HttpContext.Current.Session["objSystemUser"] != null)
                    {

                        ClassObj.SystemUser objSystemUser = HttpContext.Current.Session["objSystemUser"] as ClassObj.SystemUser;
                        if (!Convert.ToBoolean(objSystemUser.IsAdmin) && objSystemUser.CompanyIds.Count > 0)
                        {
                            string Companies = "Companies.CompanyId in (";
                            foreach (object companyId in objSystemUser.CompanyIds)
                            {
                                Companies += companyId.ToString() + ",";
                            }
                            Companies += "0)";

                            if (FilterExpression.Contains("order by StringCode asc, NumericCode asc"))
                                FilterExpression = FilterExpression.Replace("order by StringCode asc, NumericCode asc", " and " + Companies + " order by StringCode asc, NumericCode asc");
                            else if (FilterExpression != "")
                                FilterExpression += " and " + Companies;
                            else
                                FilterExpression = Companies;
                        }
                    }

                    break;
                case "AttendanceLogs":
                    // AttendanceLogs reads the attendance-calculation view. Its splice looks for
                    // "order by AttendanceLogs.EmployeeId,AttendanceDate" instead of the
                    // StringCode order, so a filter using the StringCode order falls to the append
                    // branch here.
                    SQL = vw_AttCalculation_AttendanceLogs;

                    if (eTimeMate.DatabaseGlobal.IsWebApplication == true && HttpContext.Current.Session["objSystemUser"] != null)
                    {

                        ClassObj.SystemUser objSystemUser = HttpContext.Current.Session["objSystemUser"] as ClassObj.SystemUser;
                        if (!Convert.ToBoolean(objSystemUser.IsAdmin) && objSystemUser.CompanyIds.Count > 0)
                        {
                            string Companies = "Companies.CompanyId in (";
                            foreach (object companyId in objSystemUser.CompanyIds)
                            {
                                Companies += companyId.ToString() + ",";
                            }
                            Companies += "0)";

                            // Example: "Status=1 order by
                            // AttendanceLogs.EmployeeId,AttendanceDate" becomes "Status=1  and
                            // Companies.CompanyId in (3,7,0) order by
                            // AttendanceLogs.EmployeeId,AttendanceDate". The match is exact, so a
                            // space after the comma would not be found.
                            if (FilterExpression.Contains("order by AttendanceLogs.EmployeeId,AttendanceDate"))
                                FilterExpression = FilterExpression.Replace("order by AttendanceLogs.EmployeeId,AttendanceDate", " and " + Companies + " order by AttendanceLogs.EmployeeId,AttendanceDate");
                            else if (FilterExpression != "")
                                FilterExpression += " and " + Companies;
                            else
                                FilterExpression = Companies;
                        }
                    }

                    break;
                case "MultiShiftAttendanceLogs1":
                    // Each numbered MultiShiftAttendanceLogs entity, and
                    // MultiShiftAttendanceLogs_AttClaculation, maps to its own view with no
                    // company condition. All of them end with break on the same line.
                    SQL = vw_MultiShiftAttendanceLogs1; break;
                case "MultiShiftAttendanceLogs2":
                    SQL = vw_MultiShiftAttendanceLogs2; break;
                case "MultiShiftAttendanceLogs3":
                    SQL = vw_MultiShiftAttendanceLogs3; break;
                case "MultiShiftAttendanceLogs4":
                    SQL = vw_MultiShiftAttendanceLogs4; break;
                case "ShiftGroup":
                    SQL = vw_ShiftGroups; break;
                case "MultiShiftAttendanceLogs5":
                    SQL = vw_MultiShiftAttendanceLogs5; break;

                case "MultiShiftAttendanceLogs6":
                    SQL = vw_MultiShiftAttendanceLogs6; break;

                case "MultiShiftAttendanceLogs7":
                    SQL = vw_MultiShiftAttendanceLogs7; break;

                case "MultiShiftAttendanceLogs8":
                    SQL = vw_MultiShiftAttendanceLogs8; break;

                case "MultiShiftAttendanceLogs9":
                    SQL = vw_MultiShiftAttendanceLogs9; break;
                case "MultiShiftAttendanceLogs_AttClaculation":
                    SQL = vw_MultiShiftAttendanceLogs_AttCalculation; break;
                    
                case "MultiShift":
                    // MultiShift and MultiShift_AttCalculation run identical inline text. Editing
                    // one case does not change the other.
                    SQL = "SELECT * FROM MultiShifts where  RecordStatus=1 and MultiShiftId>3"; break;

                case "AttCalculation_EmployeeDetails":
                    // None of the entity names starting with AttCalculation_ apply the company
                    // restriction. That includes AttCalculation_Companies, which runs the same
                    // Companies query as the Company case without narrowing it.
                    SQL = vw_AttCalculation_EmployeeDetails;
                    break;

                case "AttCalculation_DepartmentShiftDetails":
                    SQL = vw_AttCalculation_DepartmentShiftDetails;
                    break;
                case "AttCalculation_ShiftRotationMasterShiftDetails":
                    SQL = vw_AttCalculation_ShiftRotationMasterShiftDetails;
                    break;
                
                case "AttCalculation_DeviceLogsDetails":
                    SQL = vw_AttCalculation_DeviceLogsDetails;
                    break;

                case "AttCalculation_EmployeeLeaveEntry":
                    SQL = vw_AttCalculation_EmployeeLeaveEntry;
                    break;
                case "AttCalculation_DeviceDetails":
                    SQL = vw_AttCalculation_DeviceDetails;
                    break;
                case "AttCalculation_HolidayDetails":
                    SQL = vw_AttCalculation_HolidayDetails;
                    break;
                case "AttCalculation_LeaveTypeDetails":
                    SQL = vw_AttCalculation_LeaveTypeDetails;
                    break;

                case "AttCalculation_MasterSettingsDetails":
                    SQL = vw_AttCalculation_MasterSettingsDetails;
                    break;

                case "AttCalculation_ShiftDetails":
                    SQL = vw_AttCalculation_ShiftDetails;
                    break;
                case "AttCalculation_Companies":
                    SQL = "Select * from Companies where RecordStatus=1";
                    break;

                case "AttCalculation_Departments":
                    SQL = vw_AttCalculation_Departments;
                    break;

                case "AttCalculation_Categories":
                    SQL = "select * from Categories where RecordStatus=1";
                    break;
                case "AttCalculation_EmployeeShift":
                    SQL = vw_AttCalculation_EmployeeShift;
                    break;
                    
                case "MultiShift_AttCalculation":
                    SQL = "SELECT * FROM MultiShifts where  RecordStatus=1 and MultiShiftId>3"; break;

                case "EmploymentStatus":

                    SQL = vw_EmploymentStatus;
                    break;

                case "MultiShiftEmployeeShift":
                    SQL = vw_MultiShiftEmployeeShift;
                    break;

                case "MessageLogs":
                    SQL = vw_MessageLogs;
                    break;
                case "EmployeeLeaveCreditHistory":
                    SQL = vw_EmployeeLeaveCreditHistory;
                    break;

                case "EmployeeNoPunchSMSDetails":
                    SQL = vw_EmployeeNoPunchSMSDetails;
                    break;

                case "EmployeeHistory":
                    SQL = vw_EmployeeHistory;
                    break;

                case "LeaveTypeHistory":
                    SQL = vw_LeaveTypeHistory;
                    break;

                // An unknown EntityName leaves SQL empty and still reaches eTime_FillDataTable
                // below. What comes back then depends on how that inherited method treats empty
                // text.
                default:
                    break;
            }

            // The base query fills dt with the filter as extended by the switch. The month loop
            // reuses the same FilterExpression, so any company condition added above also applies
            // to every monthly query.
            eTime_FillDataTable(SQL, FilterExpression, dt);
            //Logs for month wise
            if (FromDate != "")
            {
                // Both strings are parsed with Convert.ToDateTime, which follows the current
                // culture. An empty ToDate beside a non-empty FromDate throws FormatException
                // here, outside any try block, so the whole call fails.
                DateTime objFromDate = Convert.ToDateTime(FromDate);
                DateTime objToDate = Convert.ToDateTime(ToDate);
                // Only year and month are compared below; days are ignored. Equal years use the
                // first loop and a later ToDate year uses the second. A ToDate year earlier than
                // FromDate's runs neither, and dt keeps only the base query's rows.
                if (objFromDate.Year == objToDate.Year)
                {
                    // Walks month by month inside one year. From month 10 to month 12 visits 10,
                    // 11 and 12. Adding a month after 12 moves into the next year and ends the
                    // loop. If FromDate's month is later than ToDate's, no month is visited.
                    while (objFromDate.Month <= objToDate.Month && objFromDate.Year == objToDate.Year)
                    {
                        // Each month runs in its own try block. A month whose query throws adds no
                        // rows, and the loop still advances to the next month.
                        try
                        {
                            // A fresh table per month keeps that month's rows apart until they are
                            // copied into dt.
                            DataTable dttemp = new DataTable();
                            // Only these entity names switch SQL to a monthly table. For any other
                            // name, SQL keeps the text chosen by the switch.
                            if (EntityName == "DeviceLog")
                            {
                                int Month = objFromDate.Month;
                                int Year = objFromDate.Year;
                                // The month is not zero-padded: month 3 of year Y gives
                                // DeviceLogs_3_Y.
                                string TableName = "DeviceLogs_" + Month + "_" + Year;

                                // Replace swaps every occurrence of DeviceLogs in the view text,
                                // not just one table reference, so prefixes spelled DeviceLogs
                                // also point at the monthly table. The base view string is reread
                                // each month, so the previous month's rewrite does not carry over.
                                SQL = vw_DeviceLogs.Replace("DeviceLogs", TableName);
                            }
                            else if (EntityName == "WebDeviceLog")
                            {
                                int Month = objFromDate.Month;
                                int Year = objFromDate.Year;
                                string TableName = "DeviceLogs_" + Month + "_" + Year;

                                // WebDeviceLog uses the same monthly naming as DeviceLog but
                                // starts from vw_WebDeviceLog.
                                SQL = vw_WebDeviceLog.Replace("DeviceLogs", TableName);
                            }
                            else if (EntityName == "ExportDeviceLogs")
                            {
                                // ExportDeviceLogs builds the same DeviceLogs_month_year name
                                // inline, in this loop only. The other two methods never retarget
                                // it.
                                SQL = vw_ExportDeviceLogs.Replace("DeviceLogs", "DeviceLogs_" + objFromDate.Month + "_" + objFromDate.Year);
                            }
                            // The monthly query gets the same filter as the base query. ImportRow
                            // then copies each row's values into dt, whose columns come from the
                            // first fill.
                            eTime_FillDataTable(SQL, FilterExpression, dttemp);
                            foreach (DataRow drow in dttemp.Rows)
                            {
                                dt.ImportRow(drow);
                            }
                        }
                        catch (Exception ex) { }
                        // AddMonths clamps the day to the target month's length; for example, day
                        // 31 becomes 30 in a 30-day month. Only month and year are compared, so
                        // this does not change which months are visited.
                        objFromDate = objFromDate.AddMonths(1);
                    }
                }
                else if (objToDate.Year > objFromDate.Year)
                {
                    // Runs while the cursor's year is earlier than ToDate's, or is the same year
                    // up to ToDate's month. From month 11 of year N to month 2 of year N+1 visits
                    // 11 and 12 of N, then 1 and 2 of N+1, and stops at month 3 of N+1.
                    while (objFromDate.Year < objToDate.Year || (objFromDate.Year == objToDate.Year && objFromDate.Month <= objToDate.Month))
                    {
                        // Each month is handled as in the single-year loop above: SQL is
                        // retargeted for the same three entity names, and a month that throws adds
                        // nothing.
                        try
                        {
                            DataTable dttemp = new DataTable();
                            if (EntityName == "DeviceLog")
                            {
                                int Month = objFromDate.Month;
                                int Year = objFromDate.Year;
                                string TableName = "DeviceLogs_" + Month + "_" + Year;

                                SQL = vw_DeviceLogs.Replace("DeviceLogs", TableName);
                            }
                            else if (EntityName == "WebDeviceLog")
                            {
                                int Month = objFromDate.Month;
                                int Year = objFromDate.Year;
                                string TableName = "DeviceLogs_" + Month + "_" + Year;

                                SQL = vw_WebDeviceLog.Replace("DeviceLogs", TableName);
                            }
                            else if (EntityName == "ExportDeviceLogs")
                            {
                                SQL = vw_ExportDeviceLogs.Replace("DeviceLogs", "DeviceLogs_" + objFromDate.Month + "_" + objFromDate.Year);
                            }
                            eTime_FillDataTable(SQL, FilterExpression, dttemp);
                            foreach (DataRow drow in dttemp.Rows)
                            {
                                dt.ImportRow(drow);
                            }
                        }
                        catch (Exception ex) { }
                        objFromDate = objFromDate.AddMonths(1);
                    }
                }
            }
            //Logs for month wise
            return dt;
        }

        /// <summary>
        /// Same lookup as getDataGridRecords, but the base query goes through
        /// eTime_FillDataTableWithMaxRecords with MaxRecords passed on. FilterExpression has no
        /// default here. The entity list differs: it adds names such as Customer, Project, Vacancy
        /// and ShiftRoster, and has no names starting with AttCalculation_.
        /// </summary>
        public DataTable getDataGridRecordsWithMaxRecords(string EntityName, string FilterExpression,int MaxRecords , string FromDate = "", string ToDate = "")
        {
            DataTable dt = new DataTable();
            string SQL = string.Empty;
            switch (EntityName)
            {
                case "SystemUser":
                    SQL = vw_SystemUsers;
                    break;

                case "Permission":
                    SQL = vw_Permissions;
                    break;

                case "Company":
                    // Same Company restriction as in getDataGridRecords: the bare CompanyId
                    // column, spliced before the StringCode order clause when it is present.
                    SQL = "Select * from Companies where RecordStatus=1";

                    if (eTimeMate.DatabaseGlobal.IsWebApplication == true && HttpContext.Current.Session["objSystemUser"] != null)
                    {

                        ClassObj.SystemUser objSystemUser = HttpContext.Current.Session["objSystemUser"] as ClassObj.SystemUser;
                        if (!Convert.ToBoolean(objSystemUser.IsAdmin) && objSystemUser.CompanyIds.Count > 0)
                        {
                            string Companies = "CompanyId in (";
                            foreach (object companyId in objSystemUser.CompanyIds)
                            {
                                Companies += companyId.ToString() + ",";
                            }
                            Companies += "0)";
                            if (FilterExpression.Contains("order by StringCode asc, NumericCode asc"))
                                FilterExpression = FilterExpression.Replace("order by StringCode asc, NumericCode asc", " and " + Companies + " order by StringCode asc, NumericCode asc");
                            else if (FilterExpression != "")
                                FilterExpression += " and " + Companies;
                            else
                                FilterExpression = Companies;
                        }
                    }

                    break;

                case "Category":
                    SQL = "select * from Categories where RecordStatus=1";
                    break;

                case "Department":
                    // The department view is reached here only as Department. The other two
                    // methods name it CompanyDepartment.
                    SQL = vw_Departments;
                    break;

                case "EmploymentStatus":
                    SQL = vw_EmploymentStatus;
                    break;

                case "LeaveAllotmentByCategory":
                    SQL = vw_LeaveAllotmentByCategory;
                    break;

                case "ShiftGroup":
                    SQL = vw_ShiftGroups;
                    break;

                case "Customer":
                    SQL = vw_Customers;
                    break;

                case "Project":
                    SQL = vw_Projects;
                    break;

                case "JobTitle":
                    SQL = vw_JobTitle;
                    break;

                case "Vacancy":
                    SQL = vw_Vacancy;
                    break;

                case "Candidate":
                    SQL = vw_Candidate;
                    break;

                case "EmployeesTimeSheet":
                    SQL = vw_EmployeesTimeSheet;
                    break;
                case "TimeSheetHours":
                    SQL = vw_TimeSheetHours;
                    break;
                case "Training":
                    SQL = vw_Training;
                    break;

                case "EmployeeDocuments":
                    SQL = vw_EmployeeDocuments;
                    break;

                case "EmployeeTraining":
                    SQL = vw_EmployeeTraining;
                    break;

                case "Employee":
                    SQL = vw_Employees;
                    if (eTimeMate.DatabaseGlobal.IsWebApplication == true && HttpContext.Current.Session["objSystemUser"] != null)
                    {

                        ClassObj.SystemUser objSystemUser = HttpContext.Current.Session["objSystemUser"] as ClassObj.SystemUser;
                        if (!Convert.ToBoolean(objSystemUser.IsAdmin) && objSystemUser.CompanyIds.Count > 0)
                        {
                            string Companies = "Companies.CompanyId in (";
                            foreach (object companyId in objSystemUser.CompanyIds)
                            {
                                Companies += companyId.ToString() + ",";
                            }
                            Companies += "0)";

                            if (FilterExpression.Contains("order by StringCode asc, NumericCode asc"))
                                FilterExpression = FilterExpression.Replace("order by StringCode asc, NumericCode asc", " and " + Companies + " order by StringCode asc, NumericCode asc");
                            else if (FilterExpression != "")
                                FilterExpression += " and " + Companies;
                            else
                                FilterExpression = Companies;
                        }
                    }
                    break;

                case "EmployeeFamilyMember":
                    SQL = vw_EmployeeFamilyMembers;
                    break;

                case "Device":
                    // In this method Device is narrowed by company, qualified as
                    // Devices.CompanyId. The device view text must therefore resolve that column
                    // for a non-admin web user.
                    SQL = vw_Devices;
                    if (eTimeMate.DatabaseGlobal.IsWebApplication == true && HttpContext.Current.Session["objSystemUser"] != null)
                    {

                        ClassObj.SystemUser objSystemUser = HttpContext.Current.Session["objSystemUser"] as ClassObj.SystemUser;
                        if (!Convert.ToBoolean(objSystemUser.IsAdmin) && objSystemUser.CompanyIds.Count > 0)
                        {
                            string Companies = "Devices.CompanyId in (";
                            foreach (object companyId in objSystemUser.CompanyIds)
                            {
                                Companies += companyId.ToString() + ",";
                            }
                            Companies += "0)";

                            if (FilterExpression.Contains("order by StringCode asc, NumericCode asc"))
                                FilterExpression = FilterExpression.Replace("order by StringCode asc, NumericCode asc", " and " + Companies + " order by StringCode asc, NumericCode asc");
                            else if (FilterExpression != "")
                                FilterExpression += " and " + Companies;
                            else
                                FilterExpression = Companies;
                        }
                    }
                    break;

                case "SearchDeviceUser":
                    SQL = vw_SearchDeviceUsers;
                    break;
                case "DeviceLog":
                    // DeviceLog, WebDeviceLog and BackupWebDeviceLog start from their base views.
                    // Only the first two are retargeted to monthly tables by the loop below.
                    SQL = vw_DeviceLogs;

                    break;
                case "WebDeviceLog":
                    SQL = vw_WebDeviceLog;

                    break;
                case "BackupWebDeviceLog":
                    SQL = vw_BackupWebDeviceLog;

                    break;



                case "DeviceCommand":
                    // The view ends in its order; a filter goes before it.
                    SQL = vw_DeviceCommands.Replace(" order by", (FilterExpression != "" ? " where " + FilterExpression : "") + " order by");
                    // The filter is cleared after being written into SQL, so the fill call
                    // receives none and the condition appears only once. With filter "DeviceId=5",
                    // "... order by X" becomes "... where DeviceId=5 order by X". The view text
                    // must contain " order by" for the filter to take effect, because the filter
                    // is cleared either way.
                    FilterExpression = "";

                    break;

                case "CanteenItem":
                    SQL = vw_CanteenItem;
                    break;

                case "CanteenTiming":
                    SQL = vw_CanteenTimings;
                    break;
                case "EmployeesBio":
                    // EmployeesBio gets no company condition in this method, although
                    // getDataGridRecords restricts it.
                    SQL = vw_EmployeesBios;

                    break;

                case "LeaveType":
                    SQL = vw_LeaveType;
                    break;

                case "Shift":
                    SQL = vw_Shift;
                    break;

                case "MultiShift":
                    SQL = "SELECT * FROM MultiShifts where  RecordStatus=1 and MultiShiftId>3"; break;
                case "MultiShift_AttCalculation":
                    SQL = "SELECT * FROM MultiShifts where  RecordStatus=1 and MultiShiftId>3"; break;

                case "MultiShiftEmployeeShift":
                    SQL = vw_MultiShiftEmployeeShift;
                    break;
                case "DepartmentMultiShift":
                    SQL = vw_DepartmentMultiShift;
                    break;

                case "ShiftRoster":
                    SQL = vw_ShiftRoster;
                    break;

                case "Holiday":
                    SQL = vw_Holidays;
                    break;

                case "DepartmentShift":
                    SQL = vw_DepartmentShift;
                    break;

                case "EmployeeShift":
                    SQL = vw_EmployeeShift;

                    if (eTimeMate.DatabaseGlobal.IsWebApplication == true && HttpContext.Current.Session["objSystemUser"] != null)
                    {

                        ClassObj.SystemUser objSystemUser = HttpContext.Current.Session["objSystemUser"] as ClassObj.SystemUser;
                        if (!Convert.ToBoolean(objSystemUser.IsAdmin) && objSystemUser.CompanyIds.Count > 0)
                        {
                            string Companies = "Companies.CompanyId in (";
                            foreach (object companyId in objSystemUser.CompanyIds)
                            {
                                Companies += companyId.ToString() + ",";
                            }
                            Companies += "0)";

                            if (FilterExpression.Contains("order by StringCode asc, NumericCode asc"))
                                FilterExpression = FilterExpression.Replace("order by StringCode asc, NumericCode asc", " and " + Companies + " order by StringCode asc, NumericCode asc");
                            else if (FilterExpression != "")
                                FilterExpression += " and " + Companies;
                            else
                                FilterExpression = Companies;
                        }
                    }

                    break;
                case "EmployeeLeaveEntry":
                    SQL = vw_EmployeeLeaveEntry;

                    if (eTimeMate.DatabaseGlobal.IsWebApplication == true && HttpContext.Current.Session["objSystemUser"] != null)
                    {

                        ClassObj.SystemUser objSystemUser = HttpContext.Current.Session["objSystemUser"] as ClassObj.SystemUser;
                        if (!Convert.ToBoolean(objSystemUser.IsAdmin) && objSystemUser.CompanyIds.Count > 0)
                        {
                            string Companies = "Companies.CompanyId in (";
                            foreach (object companyId in objSystemUser.CompanyIds)
                            {
                                Companies += companyId.ToString() + ",";
                            }
                            Companies += "0)";

                            if (FilterExpression.Contains("order by StringCode asc, NumericCode asc"))
                                FilterExpression = FilterExpression.Replace("order by StringCode asc, NumericCode asc", " and " + Companies + " order by StringCode asc, NumericCode asc");
                            else if (FilterExpression != "")
                                FilterExpression += " and " + Companies;
                            else
                                FilterExpression = Companies;
                        }
                    }

                    break;

                case "EmployeeCompOffRequest":
                    SQL = vw_EmployeeCompOffRequest;
                    break;
                case "EmployeeSpecialEntry":
                    SQL = vw_SpecialEntry;

                    if (eTimeMate.DatabaseGlobal.IsWebApplication == true && HttpContext.Current.Session["objSystemUser"] != null)
                    {

                        ClassObj.SystemUser objSystemUser = HttpContext.Current.Session["objSystemUser"] as ClassObj.SystemUser;
                        if (!Convert.ToBoolean(objSystemUser.IsAdmin) && objSystemUser.CompanyIds.Count > 0)
                        {
                            string Companies = "Companies.CompanyId in (";
                            foreach (object companyId in objSystemUser.CompanyIds)
                            {
                                Companies += companyId.ToString() + ",";
                            }
                            Companies += "0)";

                            if (FilterExpression.Contains("order by StringCode asc, NumericCode asc"))
                                FilterExpression = FilterExpression.Replace("order by StringCode asc, NumericCode asc", " and " + Companies + " order by StringCode asc, NumericCode asc");
                            else if (FilterExpression != "")
                                FilterExpression += " and " + Companies;
                            else
                                FilterExpression = Companies;
                        }
                    }

                    break;
                case "AttendanceLogs":
                    // AttendanceLogs uses the AttendanceLogs order clause as its splice marker, as
                    // in getDataGridRecords.
                    SQL = vw_AttCalculation_AttendanceLogs;

                    if (eTimeMate.DatabaseGlobal.IsWebApplication == true && HttpContext.Current.Session["objSystemUser"] != null)
                    {

                        ClassObj.SystemUser objSystemUser = HttpContext.Current.Session["objSystemUser"] as ClassObj.SystemUser;
                        if (!Convert.ToBoolean(objSystemUser.IsAdmin) && objSystemUser.CompanyIds.Count > 0)
                        {
                            string Companies = "Companies.CompanyId in (";
                            foreach (object companyId in objSystemUser.CompanyIds)
                            {
                                Companies += companyId.ToString() + ",";
                            }
                            Companies += "0)";

                            if (FilterExpression.Contains("order by AttendanceLogs.EmployeeId,AttendanceDate"))
                                FilterExpression = FilterExpression.Replace("order by AttendanceLogs.EmployeeId,AttendanceDate", " and " + Companies + " order by AttendanceLogs.EmployeeId,AttendanceDate");
                            else if (FilterExpression != "")
                                FilterExpression += " and " + Companies;
                            else
                                FilterExpression = Companies;
                        }
                    }

                    break;
                case "MessageLogs":
                    SQL = vw_MessageLogs;
                    break;

                case "EmployeeLeaveCreditHistory":
                    SQL = vw_EmployeeLeaveCreditHistory;
                    break;

                case "MultiShiftEmployees":
                    SQL = vw_MultiShiftEmployees;
                    break;

                case "EmployeeHistory":
                    SQL = vw_EmployeeHistory;
                    break;
                case "LeaveTypeHistory":
                    SQL = vw_LeaveTypeHistory;
                    break;

                default:
                    break;
            }

            // Only the base query is capped by MaxRecords. The monthly queries below go through
            // eTime_FillDataTable without it, so their rows are appended on top of the capped base
            // result.
            eTime_FillDataTableWithMaxRecords(SQL, FilterExpression, dt, MaxRecords);
            //Logs for month wise
            if (FromDate != "")
            {
                // Same parsing and year split as getDataGridRecords. An empty ToDate with a set
                // FromDate throws, and a ToDate year earlier than FromDate's visits no month.
                DateTime objFromDate = Convert.ToDateTime(FromDate);
                DateTime objToDate = Convert.ToDateTime(ToDate);
                if (objFromDate.Year == objToDate.Year)
                {
                    // Same single-year walk as in getDataGridRecords: months from FromDate's month
                    // through ToDate's month, none if FromDate's month is later.
                    while (objFromDate.Month <= objToDate.Month && objFromDate.Year == objToDate.Year)
                    {
                        try 
                        {
                            DataTable dttemp = new DataTable();
                            // Only DeviceLog and WebDeviceLog are retargeted to
                            // DeviceLogs_month_year tables in this method. Every other entity
                            // reruns the SQL left by the switch.
                            if (EntityName == "DeviceLog")
                            {
                                int Month = objFromDate.Month;
                                int Year = objFromDate.Year;
                                string TableName = "DeviceLogs_" + Month + "_" + Year;

                                SQL = vw_DeviceLogs.Replace("DeviceLogs", TableName);
                            }
                            else if (EntityName == "WebDeviceLog")
                            {
                                int Month = objFromDate.Month;
                                int Year = objFromDate.Year;
                                string TableName = "DeviceLogs_" + Month + "_" + Year;

                                SQL = vw_WebDeviceLog.Replace("DeviceLogs", TableName);
                            }
                            // The monthly fill uses the same FilterExpression, so the company
                            // condition and any caller filter apply to each month as well.
                            eTime_FillDataTable(SQL, FilterExpression, dttemp);
                            foreach (DataRow drow in dttemp.Rows)
                            {
                                dt.ImportRow(drow);
                            }
                        }
                        catch (Exception ex) { }
                        objFromDate = objFromDate.AddMonths(1);
                    }
                }
                else if (objToDate.Year > objFromDate.Year)
                {
                    // Cross-year walk identical to the one in getDataGridRecords, ending after
                    // ToDate's month in ToDate's year.
                    while (objFromDate.Year < objToDate.Year || (objFromDate.Year == objToDate.Year && objFromDate.Month <= objToDate.Month))
                    {
                        try
                        {
                            DataTable dttemp = new DataTable();
                            if (EntityName == "DeviceLog")
                            {
                                int Month = objFromDate.Month;
                                int Year = objFromDate.Year;
                                string TableName = "DeviceLogs_" + Month + "_" + Year;

                                SQL = vw_DeviceLogs.Replace("DeviceLogs", TableName);
                            }
                            else if (EntityName == "WebDeviceLog")
                            {
                                int Month = objFromDate.Month;
                                int Year = objFromDate.Year;
                                string TableName = "DeviceLogs_" + Month + "_" + Year;

                                SQL = vw_WebDeviceLog.Replace("DeviceLogs", TableName);
                            }
                            eTime_FillDataTable(SQL, FilterExpression, dttemp);
                            foreach (DataRow drow in dttemp.Rows)
                            {
                                dt.ImportRow(drow);
                            }
                        }
                        catch (Exception ex) { }
                        objFromDate = objFromDate.AddMonths(1);
                    }
                }
            }
            //Logs for month wise
            return dt;
        }

        /// <summary>
        /// Fills a caller-supplied table instead of returning one, with no date range and no row
        /// cap; the ref parameter is handed straight to eTime_FillDataTable. Some entities
        /// restricted by company in another method get no condition here, such as EmployeeShift,
        /// EmployeeLeaveEntry, EmployeeSpecialEntry and EmployeesPushDeviceBio.
        /// </summary>
        public void getDataGridRecords(string EntityName, string FilterExpression, ref DataTable objDataTable)
        {
            string SQL = string.Empty;
            switch (EntityName)
            {
                case "SystemUser":
                    SQL = vw_SystemUsers;
                    break;

                case "Permission":
                    SQL = vw_Permissions;
                    break;

                case "Company":
                    // Same Company query and restriction as in the other two methods.
                    SQL = "Select * from Companies where RecordStatus=1";

                    if (eTimeMate.DatabaseGlobal.IsWebApplication == true && HttpContext.Current.Session["objSystemUser"] != null)
                    {

                        ClassObj.SystemUser objSystemUser = HttpContext.Current.Session["objSystemUser"] as ClassObj.SystemUser;
                        if (!Convert.ToBoolean(objSystemUser.IsAdmin) && objSystemUser.CompanyIds.Count > 0)
                        {
                            string Companies = "CompanyId in (";
                            foreach (object companyId in objSystemUser.CompanyIds)
                            {
                                Companies += companyId.ToString() + ",";
                            }
                            Companies += "0)";
                            if (FilterExpression.Contains("order by StringCode asc, NumericCode asc"))
                                FilterExpression = FilterExpression.Replace("order by StringCode asc, NumericCode asc", " and " + Companies + " order by StringCode asc, NumericCode asc");
                            else if (FilterExpression != "")
                                FilterExpression += " and " + Companies;
                            else
                                FilterExpression = Companies;
                        }
                    }

                    break;

                case "Category":
                    SQL = "select * from Categories where RecordStatus=1";
                    break;
                case "EmploymentStatus":
                    SQL = vw_EmploymentStatus;
                    break;

                case "CompanyDepartment":
                    // Departments are named CompanyDepartment here, matching getDataGridRecords.
                    SQL = vw_Departments;
                    break;

                case "Employee":
                    // Employee keeps its Companies.CompanyId restriction in this method too.
                    SQL = vw_Employees;

                    if (eTimeMate.DatabaseGlobal.IsWebApplication == true && HttpContext.Current.Session["objSystemUser"] != null)
                    {

                        ClassObj.SystemUser objSystemUser = HttpContext.Current.Session["objSystemUser"] as ClassObj.SystemUser;
                        if (!Convert.ToBoolean(objSystemUser.IsAdmin) && objSystemUser.CompanyIds.Count > 0)
                        {
                            string Companies = "Companies.CompanyId in (";
                            foreach (object companyId in objSystemUser.CompanyIds)
                            {
                                Companies += companyId.ToString() + ",";
                            }
                            Companies += "0)";

                            if (FilterExpression.Contains("order by StringCode asc, NumericCode asc"))
                                FilterExpression = FilterExpression.Replace("order by StringCode asc, NumericCode asc", " and " + Companies + " order by StringCode asc, NumericCode asc");
                            else if (FilterExpression != "")
                                FilterExpression += " and " + Companies;
                            else
                                FilterExpression = Companies;
                        }
                    }

                    break;

                case "EmployeeFamilyMember":
                    SQL = vw_EmployeeFamilyMembers;
                    break;

                case "Employees_Report":
                    SQL = vw_Employees_Report;

                    if (eTimeMate.DatabaseGlobal.IsWebApplication == true && HttpContext.Current.Session["objSystemUser"] != null)
                    {

                        ClassObj.SystemUser objSystemUser = HttpContext.Current.Session["objSystemUser"] as ClassObj.SystemUser;
                        if (!Convert.ToBoolean(objSystemUser.IsAdmin) && objSystemUser.CompanyIds.Count > 0)
                        {
                            string Companies = "Companies.CompanyId in (";
                            foreach (object companyId in objSystemUser.CompanyIds)
                            {
                                Companies += companyId.ToString() + ",";
                            }
                            Companies += "0)";

                            if (FilterExpression.Contains("order by StringCode asc, NumericCode asc"))
                                FilterExpression = FilterExpression.Replace("order by StringCode asc, NumericCode asc", " and " + Companies + " order by StringCode asc, NumericCode asc");
                            else if (FilterExpression != "")
                                FilterExpression += " and " + Companies;
                            else
                                FilterExpression = Companies;
                        }
                    }

                    break;
                case "Device":
                    // Device has no company condition in this method.
                    SQL = vw_Devices;

                    break;

                case "DeviceLog":
                    SQL = vw_DeviceLogs;

                    break;

                case "DeviceCommand":
                    // vw_DeviceCommand is used with the filter passed unchanged, as in
                    // getDataGridRecords, with no rewrite of the order clause.
                    SQL = vw_DeviceCommand;

                    break;
                case "MultiShift":
                    SQL = "SELECT * FROM MultiShifts where  RecordStatus=1 and MultiShiftId>3"; break;
                case "ExportDeviceLogs":
                    SQL = vw_ExportDeviceLogs;
                    break;
                case "CanteenItem":
                    SQL = vw_CanteenItem;
                    break;

                case "CanteenTiming":
                    SQL = vw_CanteenTimings;
                    break;
                case "EmployeesBio":
                    SQL = vw_EmployeesBios;
                    break;
                case "EmployeesPushDeviceBio":
                    SQL = vw_EmployeesPushDeviceBios;
                    break;
                case "LeaveType":
                    SQL = vw_LeaveType;
                    break;

                case "Shift":
                    SQL = vw_Shift;
                    break;

                case "Holiday":
                    SQL = vw_Holidays;
                    break;

                case "DepartmentShift":
                    SQL = vw_DepartmentShift;
                    break;

                case "EmployeeShift":
                    // EmployeeShift, EmployeeLeaveEntry and EmployeeSpecialEntry return their
                    // views with no company condition in this method.
                    SQL = vw_EmployeeShift;
                    break;
                case "EmployeeLeaveEntry":
                    SQL = vw_EmployeeLeaveEntry;
                    break;
                case "EmployeeSpecialEntry":
                    SQL = vw_SpecialEntry;
                    break;
                case "AttendanceLogs":
                    // AttendanceLogs is the only entity in this method that splices on the
                    // AttendanceLogs order clause rather than the StringCode one.
                    SQL = vw_AttCalculation_AttendanceLogs;

                    if (eTimeMate.DatabaseGlobal.IsWebApplication == true && HttpContext.Current.Session["objSystemUser"] != null)
                    {

                        ClassObj.SystemUser objSystemUser = HttpContext.Current.Session["objSystemUser"] as ClassObj.SystemUser;
                        if (!Convert.ToBoolean(objSystemUser.IsAdmin) && objSystemUser.CompanyIds.Count > 0)
                        {
                            string Companies = "Companies.CompanyId in (";
                            foreach (object companyId in objSystemUser.CompanyIds)
                            {
                                Companies += companyId.ToString() + ",";
                            }
                            Companies += "0)";

                            if (FilterExpression.Contains("order by AttendanceLogs.EmployeeId,AttendanceDate"))
                                FilterExpression = FilterExpression.Replace("order by AttendanceLogs.EmployeeId,AttendanceDate", " and " + Companies + " order by AttendanceLogs.EmployeeId,AttendanceDate");
                            else if (FilterExpression != "")
                                FilterExpression += " and " + Companies;
                            else
                                FilterExpression = Companies;
                        }
                    }

                    break;

                // The AttCalculation_ entities match those in getDataGridRecords and apply no
                // company condition.
                case "AttCalculation_EmployeeDetails":
                    SQL = vw_AttCalculation_EmployeeDetails;
                    break;

                case "AttCalculation_DepartmentShiftDetails":
                    SQL = vw_AttCalculation_DepartmentShiftDetails;
                    break;
                case "AttCalculation_ShiftRotationMasterShiftDetails":
                    SQL = vw_AttCalculation_ShiftRotationMasterShiftDetails;
                    break;

                case "AttCalculation_DeviceLogsDetails":
                    SQL = vw_AttCalculation_DeviceLogsDetails;
                    break;

                case "AttCalculation_EmployeeLeaveEntry":
                    SQL = vw_AttCalculation_EmployeeLeaveEntry;
                    break;
                case "AttCalculation_DeviceDetails":
                    SQL = vw_AttCalculation_DeviceDetails;
                    break;
                case "AttCalculation_HolidayDetails":
                    SQL = vw_AttCalculation_HolidayDetails;
                    break;
                case "AttCalculation_LeaveTypeDetails":
                    SQL = vw_AttCalculation_LeaveTypeDetails;
                    break;

                case "AttCalculation_MasterSettingsDetails":
                    SQL = vw_AttCalculation_MasterSettingsDetails;
                    break;

                case "AttCalculation_ShiftDetails":
                    SQL = vw_AttCalculation_ShiftDetails;
                    break;
                case "AttCalculation_Companies":
                    SQL = "Select * from Companies where RecordStatus=1";
                    break;

                case "AttCalculation_Departments":
                    SQL = vw_AttCalculation_Departments;
                    break;

                case "AttCalculation_Categories":
                    SQL = "select * from Categories where RecordStatus=1";
                    break;
                case "AttCalculation_EmployeeShift":
                    SQL = vw_AttCalculation_EmployeeShift;
                    break;
                case "EmployeeHistory":
                    SQL = vw_EmployeeHistory;
                    break;

                case "LeaveTypeHistory":
                    SQL = vw_LeaveTypeHistory;
                    break;
                // An unknown EntityName leaves SQL empty, and the fill call below still runs with
                // the caller's table.
                default:
                    break;
            }
            // Rows go into the caller's table. Whether rows already in it are kept or cleared is
            // decided by eTime_FillDataTable.
            eTime_FillDataTable(SQL, FilterExpression, objDataTable);
        }
    }
}
