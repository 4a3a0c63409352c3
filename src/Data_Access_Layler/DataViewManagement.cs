/*
 * Turns an entity name into a select statement and returns the matching rows as a DataView. Most
 * entity names map to query strings inherited from DatabaseGlobal, while Company and Category use
 * inline queries limited to RecordStatus=1. The chosen statement and the caller's filter are
 * handed to the inherited fill helper, which loads a fresh table. The table's default view is then
 * returned.
 */
using System.Data.OleDb;
using System.Data;
using System.Web;
using eTimeMate;

namespace eTimeMate_Library.Data_Access_Layler
{
    public class DataViewManagement : DatabaseGlobal
    {
        public DataView GetDataView(string EntityName, string FilterExpression)
        {
            DataTable objDataTable = new DataTable();
            string sqlSelectCommand = string.Empty;
            // Matching is exact and case-sensitive. An unknown name leaves sqlSelectCommand empty,
            // and that empty string is still passed to the fill helper.
            switch (EntityName)
            {
                case "SystemUser":
                    sqlSelectCommand = vw_SystemUsers;
                    break;
                case "Company":
                    sqlSelectCommand = "Select * from Companies where RecordStatus=1";
                    break;
                case "Category":
                    sqlSelectCommand = "select * from Categories where RecordStatus=1";
                    break;
                case "CompanyDepartment":
                    sqlSelectCommand = vw_Departments;
                    break;
                case "Employee":
                    sqlSelectCommand = vw_Employees;
                    break;
                case "Device":
                    sqlSelectCommand = vw_Devices;
                    break;
                case "DeviceLog":
                    sqlSelectCommand = vw_DeviceLogs;
                    break;
                case "CanteenItem":
                    sqlSelectCommand = vw_CanteenItem;
                    break;
                case "CanteenTiming":
                    sqlSelectCommand = vw_CanteenTimings;
                    break;
                case "EmployeesBio":
                    sqlSelectCommand = vw_EmployeesBios;
                    break;
                case "LeaveType":
                    sqlSelectCommand = vw_LeaveType;
                    break;
                case "Shift":
                    sqlSelectCommand = vw_Shift;
                    break;
                case "Holiday":
                    sqlSelectCommand = vw_Holidays;
                    break;
                case "CompanyDepartmentShift":
                    sqlSelectCommand = vw_DepartmentShift;
                    break;
                case "EmployeeShift":
                    sqlSelectCommand = vw_EmployeeShift;
                    break;
                case "EmployeeLeaveEntry":
                    sqlSelectCommand = vw_EmployeeLeaveEntry;
                    break;
                case "EmployeeSpecialEntry":
                    sqlSelectCommand = vw_SpecialEntry;
                    break;
            }
            // The filter expression is passed through unchanged, and eTime_FillDataTable decides
            // how it is combined with the select.
            eTime_FillDataTable(sqlSelectCommand, FilterExpression, objDataTable);
            // DefaultView starts with no Sort or RowFilter over the filled table, so callers can
            // apply their own.
            return objDataTable.DefaultView;

        }

    }

}
