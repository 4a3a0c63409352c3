/*
 * Loads id/name lookup lists from the database. It binds them to WinForms ComboBox and ListBox
 * controls or ASP.NET DropDownList and ListBox controls, or returns them as a DataTable. Each
 * method chooses a SQL string by list key in a switch: either a preset LI_ query inherited from
 * the base class, or an inline SELECT whose columns are aliased to Id and Name. It then fills a
 * DataTable through the inherited eTime_FillDataTable. Company and device lists are narrowed by
 * the inherited strLogedInUserCompanyIds and by a company-id string that some methods build from
 * the session's SystemUser for non-admin users. Optional "All" or "None" entries with id 0 are
 * added before the data reaches the control.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;
using eTimeMate_Library.ClassObj;
using System.Web.UI.WebControls;
using System.Web;


namespace eTimeMate_Library.Data_Access_Layler
{
    /// <summary>
    /// Derives from DatabaseGlobal, which supplies the LI_ preset queries, DatabaseType,
    /// IsWebApplication, strLogedInUserCompanyIds and eTime_FillDataTable used throughout.
    /// </summary>
    public class ListManagement:eTimeMate.DatabaseGlobal
    {
        #region GetItems_ComboBox
        /// <summary>
        /// Desktop combo loader. FilterExpression is a raw SQL condition spliced into the WHERE
        /// clause by the cases that support it. Preset-only cases ignore it, and the Device cases
        /// overwrite it. The session block below appends ids to whatever
        /// strLogedInUserSessionCompaniesIds already holds rather than replacing it.
        /// </summary>
        public void GetItems_ComboBox(string ListTableName, ComboBox objComboBox, string FilterExpression, bool isAll,bool isNonetoAdd=false, string strLogedInUserSessionCompaniesIds="")
        {
            // The table starts with no columns; its schema comes entirely from the query, so the
            // column order of each SELECT decides what becomes value and text.
            DataTable dtbl = new DataTable();
            string strSQL=string.Empty;

            // Only runs inside a web host with a SystemUser stored in session. On the desktop,
            // IsWebApplication being false keeps HttpContext.Current from being read.
            if (IsWebApplication && HttpContext.Current.Session["objSystemUser"] != null)
            {
                SystemUser currentUser = HttpContext.Current.Session["objSystemUser"] as SystemUser;
                // Admins, and users with an empty CompanyIds list, get no session restriction. For
                // CompanyIds {5, 7} the loop yields "5,7," and the trailing "0" completes it as
                // "5,7,0", so the IN list never ends with a comma.
                if (!Convert.ToBoolean(currentUser.IsAdmin) && currentUser.CompanyIds.Count > 0)
                {
                   
                    foreach (var item in currentUser.CompanyIds)
                        strLogedInUserSessionCompaniesIds += item.ToString() + ",";
                    strLogedInUserSessionCompaniesIds += "0";
                }
            }
            

            // Keys are matched by exact, case-sensitive string; a key not listed falls to default
            // with strSQL still empty.
            switch (ListTableName)
            {
                case "Company":
                    // Both restrictions may apply, each adding its own IN clause joined by and, so
                    // a company must appear in both. Example: empty filter, inherited "5,8" and
                    // session "5,7,0" give "CompanyId in (5,8) and CompanyId in (5,7,0)", leaving
                    // only company 5.
                    if (strLogedInUserCompanyIds != "") FilterExpression = FilterExpression + (FilterExpression != "" ? " and " : "") + "CompanyId in (" + strLogedInUserCompanyIds + ")";
                    if (strLogedInUserSessionCompaniesIds != "") FilterExpression = FilterExpression + (FilterExpression != "" ? " and " : "") + "CompanyId in (" + strLogedInUserSessionCompaniesIds + ")";
                    // The two branches differ only in the " and " joiner. With an empty filter the
                    // else branch still concatenates the empty string, producing "where
                    // RecordStatus=1".
                    if (FilterExpression != "")
                    {
                        strSQL = "SELECT CompanyId as Id, CompanySName as Name FROM Companies where " + FilterExpression + " and RecordStatus=1  order by CompanySName";
                    }
                    else
                    { 
                       strSQL = "SELECT CompanyId as Id, CompanySName as Name FROM Companies where " + FilterExpression + " RecordStatus=1  order by CompanySName";

                    }
                    break;
                case "Permission":
                    // The filtered permission query has no RecordStatus condition, unlike
                    // departments, categories, shifts and employees.
                    if (FilterExpression != "")
                        strSQL = "SELECT PermissionId as Id, Permission as Name FROM Permissions where " + FilterExpression + " order by Permission";
                    else
                        strSQL = LI_Permission;
                    break;
                case "Department":
                    if (FilterExpression != "")
                        strSQL = "Select DepartmentId as Id, DepartmentSName as Name From Departments where RecordStatus=1 and " + FilterExpression + " order by DepartmentSName";
                    else
                        strSQL = LI_Department;
                    break;
                case "RestrcitedHoliday":
                    string Query = "";
                    // The holiday query is chosen by database dialect. A DatabaseType other than
                    // these three names leaves Query empty, and that empty string flows on to
                    // strSQL.
                    if (DatabaseType == "MS Access") 
                      Query = LI_RestrcitedHoliday_MSAccess;
                    else if (DatabaseType == "SQL Server") 
                      Query = LI_RestrcitedHoliday_SQLServer;
                     else if (DatabaseType == "Oracle")
                      Query = LI_RestrcitedHoliday_Oracle;

                    if (FilterExpression != "")
                    {
                        // The filter is inserted before every exact lowercase "order by" in the
                        // preset text, because string.Replace is case-sensitive and replaces all
                        // matches. If the preset lacks that text, the filter is dropped and the
                        // query runs unfiltered. The inserted text begins with "and", so it joins
                        // conditions already present in the preset.
                        strSQL = Query.Replace("order by", "and " + FilterExpression + " order by");
                    }
                    else
                    {
                        strSQL = Query;
                    }
                    break;

                case "Category":
                    if (FilterExpression != "")
                        strSQL = "Select CategoryId as Id, CategorySName as Name From Categories where RecordStatus=1 and " + FilterExpression + " order by CategorySName";
                    else
                        strSQL = LI_Category;
                    break;
                case "Shift":
                    if (FilterExpression != "")
                        strSQL = "Select ShiftId as Id, ShiftCode as Name From shifts where ShiftId>4 and  RecordStatus=1 and " + FilterExpression + " order by ShiftCode";
                    else
                        strSQL = LI_Shift;
                    break;
                case "MultiShift":
                    if (FilterExpression != "")
                        strSQL = "Select MultiShiftId as Id, MultiShiftCode as Name From MultiShifts where   RecordStatus=1 and MultiShiftId Not in(2,3) and " + FilterExpression + " order by MultiShiftId";
                    else
                        strSQL = LI_MultiShift;
                    break;
                case "Employee":
                    if (FilterExpression != "")
                        strSQL = "Select EmployeeId as Id, EmployeeName+'-'+EmployeeCode as Name From Employees where RecordStatus=1 and " + FilterExpression + " order by EmployeeName"; 
                    else
                        strSQL = LI_Employee;
                    break;
                case "ShiftWithWeeklyOff":
                    if (FilterExpression != "")
                     strSQL = "Select ShiftId as Id, ShiftCode as Name From shifts where ShiftId not in(2,3,4) and  RecordStatus=1 and " + FilterExpression + " order by ShiftCode";
                    else
                     strSQL = LI_ShiftWithWeeklyOff;
                    break;
                case "ShiftRoster":
                    if (FilterExpression != "")
                        strSQL = "Select ShiftRotationMasterId as Id, ShiftRotationMasterName as Name From ShiftRoster where " + FilterExpression + " order by ShiftRotationMasterName";
                    else
                        strSQL = LI_ShiftRoster;
                    break;
                case "ShiftGroup":
                    if (FilterExpression != "")
                        strSQL = "Select ShiftGroupId as Id, ShiftGroupSName as Name From ShiftGroups where " + FilterExpression + " order by ShiftGroupSName";
                    else
                        strSQL = LI_ShiftGroup;
                    break;
                case "Designation":
                    // From here to EmploymentStatus each case uses only its preset query and
                    // ignores FilterExpression.
                    strSQL = LI_Designation;
                    break;
                case "Location":
                    strSQL = LI_Location;
                    break;
                case "Grade":
                    strSQL = LI_Grade;
                    break;
                case "Team":
                    strSQL = LI_Team;
                    break;
                case "EmploymentType":
                    strSQL = LI_EmploymentType;
                    break;
                case "DeviceLocation":
                    strSQL = LI_DeviceLocation;
                    break;
                case "CanteenItem":
                    strSQL = LI_CanteenItem;
                    break;
                case "LeaveType":
                    strSQL = LI_LeaveType;
                    break;
                case "LeaveTypeWithRHAndCOFF":
                    strSQL = LI_LeaveTypeWithRHAndCOFF;
                    break;
                case "Employees":
                    strSQL = LI_Employees;
                    break;
                case "EmploymentStatus":
                    strSQL = LI_EmploymentStatus;
                    break;
                case "Device":
                    // Any caller filter is discarded and rebuilt from DeviceId>4. Each company
                    // list gets ",0", so devices with CompanyId 0 stay visible. With session
                    // "5,7,0" the clause reads "CompanyId in (5,7,0,0)", where the repeated 0 has
                    // no effect.
                    FilterExpression = "DeviceId>4";
                    if (strLogedInUserCompanyIds != "") FilterExpression = FilterExpression + " and CompanyId in (" + strLogedInUserCompanyIds + ",0)";
                    if (strLogedInUserSessionCompaniesIds != "") FilterExpression = FilterExpression + " and CompanyId in (" + strLogedInUserSessionCompaniesIds + ",0)";
                    strSQL = "SELECT Devices.DeviceId as Id, Devices.DeviceSName as Name FROM Devices where " + FilterExpression + " order by DeviceSName";
                    break;

                case "Device_withoutME":
                    // Same as "Device" except the cutoff is DeviceId>5, so device 5 is excluded
                    // too.
                    FilterExpression = "DeviceId>5";
                    if (strLogedInUserCompanyIds != "") FilterExpression = FilterExpression + " and CompanyId in (" + strLogedInUserCompanyIds + ",0)";
                    if (strLogedInUserSessionCompaniesIds != "") FilterExpression = FilterExpression + " and CompanyId in (" + strLogedInUserSessionCompaniesIds + ",0)";

                    strSQL = "SELECT Devices.DeviceId as Id, Devices.DeviceSName as Name FROM Devices where " + FilterExpression + " order by DeviceSName";
                    break;
      
                default:
                    break;
            }
            // The binding below uses column 0 as the value and column 1 as the text, so each query
            // must select the id first and the name second.
            eTime_FillDataTable(strSQL, "", dtbl);
            // The row indexers "ID" and "NAME" reach the Id and Name aliases because DataRow
            // column lookup falls back to a case-insensitive match when there is no exact one.
            if (isAll)
            {
                DataRow aRow = dtbl.NewRow();
                aRow["ID"] = 0;
                aRow["NAME"] = "All";
                dtbl.Rows.InsertAt(aRow, 0);
            }

            // Inserted at index 0 after "All", so with both flags set the order is None, All, then
            // the data rows, and both extra rows carry id 0.
            if (isNonetoAdd)
            {
                DataRow aRow = dtbl.NewRow();
                aRow["ID"] = 0;
                aRow["NAME"] = "None";
                dtbl.Rows.InsertAt(aRow, 0);
            }

            // Member names are set before DataSource, so the control applies them when the table
            // is attached.
            objComboBox.ValueMember = dtbl.Columns[0].ColumnName;
            objComboBox.DisplayMember = dtbl.Columns[1].ColumnName;
            objComboBox.DataSource = dtbl;
        }

        /// <summary>
        /// FORWEB
        /// </summary>
        public void GetItems_ComboBox(string ListTableName, DropDownList objComboBox, string FilterExpression, bool isAll,string strLogedInUserSessionCompaniesIds="",bool isNonetoAdd=false)
        {
            // Web combo loader for a DropDownList. Its parameter order differs from the desktop
            // overload: the session id string comes before isNonetoAdd. It accepts every desktop
            // key plus Customer, JobTitles, Vacancy, EmployeeDeviceCode, ExtendedLeaveType and
            // ESS_ExtendedLeaveType.
            DataTable dtbl = new DataTable();
            string strSQL = string.Empty;

            if (IsWebApplication && HttpContext.Current.Session["objSystemUser"] != null)
            {
                SystemUser currentUser = HttpContext.Current.Session["objSystemUser"] as SystemUser;
                if (!Convert.ToBoolean(currentUser.IsAdmin) && currentUser.CompanyIds.Count > 0)
                {
                    
                    
                    // A restricted non-admin never gets the "All" row, even when the caller asks
                    // for it. The desktop overload leaves isAll as passed.
                    isAll = false;
                    foreach (var item in currentUser.CompanyIds)
                        strLogedInUserSessionCompaniesIds += item.ToString() + ",";
                    strLogedInUserSessionCompaniesIds += "0";
                }
            }
           

            switch (ListTableName)
            {
                case "Company":
                     // Same company narrowing as the desktop loader; the example there applies
                     // unchanged.
                     if (strLogedInUserCompanyIds != "") FilterExpression = FilterExpression + (FilterExpression != "" ? " and " : "") + "CompanyId in (" + strLogedInUserCompanyIds + ")";
                    if (strLogedInUserSessionCompaniesIds != "") FilterExpression = FilterExpression + (FilterExpression != "" ? " and " : "") + "CompanyId in (" + strLogedInUserSessionCompaniesIds + ")";
                    if (FilterExpression != "")
                    {
                        strSQL = "SELECT CompanyId as Id, CompanySName as Name FROM Companies where " + FilterExpression + " and RecordStatus=1  order by CompanySName";
                    }
                    else
                    { 
                       strSQL = "SELECT CompanyId as Id, CompanySName as Name FROM Companies where " + FilterExpression + " RecordStatus=1  order by CompanySName";

                    }
                    break;
                case "Permission":
                    if (FilterExpression != "")
                        strSQL = "SELECT PermissionId as Id, Permission as Name FROM Permissions where " + FilterExpression + " order by Permission";
                    else
                        strSQL = LI_Permission;
                    break;
                case "Department":
                    if (FilterExpression != "")
                        strSQL = "Select DepartmentId as Id, DepartmentSName as Name From Departments where RecordStatus=1 and " + FilterExpression + " order by DepartmentSName";
                    else
                        strSQL = LI_Department;
                    break;
                case "Customer":
                    if (FilterExpression != "")
                        strSQL = "Select CustomerId as Id, CustomerName as Name From Customers  where " + FilterExpression + " order by CustomerName";
                    else
                        strSQL = LI_Customer;
                    break;
                case "JobTitles":
                    if (FilterExpression != "")
                        strSQL = "Select JobTitleId as Id, JobTitleName as Name From JobTitles  where " + FilterExpression + " order by JobTitleName";
                    else
                        strSQL = LI_JobTitle;
                    break;
                case "Vacancy":
                    if (FilterExpression != "")
                        strSQL = "Select VacancyId as Id, VacancyName as Name From Vacancies  where " + FilterExpression + " order by VacancyName";
                    else
                        strSQL = LI_Vacancy;
                    break;

                case "RestrcitedHoliday":
                    string Query = "";
                    // Here any DatabaseType other than MS Access or SQL Server falls through to
                    // the Oracle query, so Query is never left empty.
                    if (DatabaseType == "MS Access")
                        Query = LI_RestrcitedHoliday_MSAccess;
                    else if (DatabaseType == "SQL Server")
                        Query = LI_RestrcitedHoliday_SQLServer;
                    else 
                        Query = LI_RestrcitedHoliday_Oracle;

                    if (FilterExpression != "")
                    {
                        // Same splice as the desktop loader: the filter lands only before an exact
                        // lowercase "order by".
                        strSQL = Query.Replace("order by", "and " + FilterExpression + " order by");
                    }
                    else
                    {
                        strSQL = Query;
                    }
                    break;

                case "Category":
                    if (FilterExpression != "")
                        strSQL = "Select CategoryId as Id, CategorySName as Name From Categories where RecordStatus=1 and " + FilterExpression + " order by CategorySName";
                    else
                        strSQL = LI_Category;
                    break;
               
                case "Employee":
                    if (FilterExpression != "")
                        strSQL = "Select EmployeeId as Id, EmployeeName+'-'+EmployeeCode as Name From Employees where RecordStatus=1 and " + FilterExpression + " order by EmployeeName";
                    else
                        strSQL = LI_Employee;
                    break;
                case "EmployeeDeviceCode":
                    if (FilterExpression != "")
                        strSQL = "Select EmployeeId as Id, EmployeeName+'-'+EmployeeCodeInDevice as Name From Employees where RecordStatus=1 and " + FilterExpression + " order by EmployeeName";
                    else
                        strSQL = LI_EmployeeDeviceCode;
                    break;

                case "Shift":
                    if (FilterExpression != "")
                        strSQL = "Select ShiftId as Id, ShiftCode as Name From shifts where ShiftId>4 and  RecordStatus=1 and " + FilterExpression + " order by ShiftCode";
                    else
                        strSQL = LI_Shift;
                    break;
                case "EmploymentStatus":
                    if (FilterExpression != "")
                        strSQL = "SELECT Status as Id, Status as Name FROM EmploymentStatus where " + FilterExpression;
                    else
                        strSQL = LI_EmploymentStatus;
                    break;
                case "ShiftWithWeeklyOff":
                    if (FilterExpression != "")
                        strSQL = "Select ShiftId as Id, ShiftCode as Name From shifts where ShiftId not in(2,3,4) and  RecordStatus=1 and " + FilterExpression + " order by ShiftCode";
                    else
                        strSQL = LI_ShiftWithWeeklyOff;
                    break;
                case "ShiftGroup":
                    if (FilterExpression != "")
                        strSQL = "Select ShiftGroupId as Id, ShiftGroupSName as Name From ShiftGroups where " + FilterExpression + " order by ShiftGroupSName";
                    else
                        strSQL = LI_ShiftGroup;
                    break;
                case "Designation":
                    strSQL = LI_Designation;
                    break;
                case "MultiShift":
                    if (FilterExpression != "")
                        strSQL = "Select MultiShiftId as Id, MultiShiftCode as Name From MultiShifts where   RecordStatus=1 and MultiShiftId Not in(2,3) and " + FilterExpression + " order by MultiShiftId";
                    else
                        strSQL = LI_MultiShift;
                    break;
                case "Location":
                    strSQL = LI_Location;
                    break;
                case "Grade":
                    strSQL = LI_Grade;
                    break;
                case "Team":
                    strSQL = LI_Team;
                    break;
                case "EmploymentType":
                    strSQL = LI_EmploymentType;
                    break;
                case "DeviceLocation":
                    strSQL = LI_DeviceLocation;
                    break;
                case "CanteenItem":
                    strSQL = LI_CanteenItem;
                    break;
                case "LeaveType":
                    strSQL = LI_LeaveType;
                    break;
                case "LeaveTypeWithRHAndCOFF":
                    strSQL = LI_LeaveTypeWithRHAndCOFF;
                    break;
                case "ExtendedLeaveType":
                    strSQL = LI_ExtendedLeaveType;
                    break;
                case "ESS_ExtendedLeaveType":
                    strSQL = LI_ESS_ExtendedLeaveType;
                    break;
                case "Employees":
                    strSQL = LI_Employees;
                    break;
                case "Device":
                    // The caller filter is overwritten exactly as in the desktop Device case,
                    // including the extra ",0" on each company list.
                    FilterExpression = "DeviceId>4";
                    if (strLogedInUserCompanyIds != "") FilterExpression = FilterExpression + " and CompanyId in (" + strLogedInUserCompanyIds + ",0)";  
                    if (strLogedInUserSessionCompaniesIds != "") FilterExpression = FilterExpression + " and CompanyId in (" + strLogedInUserSessionCompaniesIds+",0)"; 
                    strSQL = "SELECT Devices.DeviceId as Id, Devices.DeviceSName as Name FROM Devices where " + FilterExpression + " order by DeviceSName";
                    break;

                case "Device_withoutME":
                    FilterExpression = "DeviceId>5";
                    if (strLogedInUserCompanyIds != "") FilterExpression = FilterExpression + " and CompanyId in (" + strLogedInUserCompanyIds + ",0)";
                    if (strLogedInUserSessionCompaniesIds != "") FilterExpression = FilterExpression + " and CompanyId in (" + strLogedInUserSessionCompaniesIds + ",0)"; 
   
                    strSQL = "SELECT Devices.DeviceId as Id, Devices.DeviceSName as Name FROM Devices where " + FilterExpression + " order by DeviceSName";
                    break;
                case "ShiftRoster":
                    if (FilterExpression != "")
                        strSQL = "Select ShiftRotationMasterId as Id, ShiftRotationMasterName as Name From ShiftRoster where " + FilterExpression + " order by ShiftRotationMasterName";
                    else
                        strSQL = LI_ShiftRoster;
                    break;
                default:
                    break;
            }
            // The chosen SQL is run and its rows fill dtbl; the extra rows below are then inserted
            // into that filled table.
            eTime_FillDataTable(strSQL, "", dtbl);
            if (isAll)
            {
                DataRow aRow = dtbl.NewRow();
                aRow["ID"] = 0;
                // "Name" matches the alias exactly, while "ID" still relies on the
                // case-insensitive lookup.
                aRow["Name"] = "All";
                dtbl.Rows.InsertAt(aRow, 0);
            }

            if (isNonetoAdd)
            {
                DataRow aRow = dtbl.NewRow();
                aRow["ID"] = 0;
                aRow["Name"] = "None";
                dtbl.Rows.InsertAt(aRow, 0);
            }

            // DataBind copies the table rows into the DropDownList items; setting DataSource alone
            // leaves the list empty.
            objComboBox.DataValueField = dtbl.Columns[0].ColumnName;
            objComboBox.DataTextField = dtbl.Columns[1].ColumnName;
            objComboBox.DataSource = dtbl;
            objComboBox.DataBind();



        }

        #endregion

        #region GetItems_ListBox
        /// <summary>
        /// Desktop list-box loader. It takes no caller filter: FilterExpression starts empty and
        /// only Company and Device build one, so every other key runs its preset query. There is no
        /// "None" option.
        /// </summary>
        public void GetItems_ListBox(string ComboTableName, System.Windows.Forms.ListBox objListBox,bool isAll,string strLogedInUserSessionCompaniesIds="")
        {
            DataTable dtbl = new DataTable();
            string strSQL = string.Empty;
            string FilterExpression = "";
            // Same session narrowing as the combo loaders, but isAll is not cleared for restricted
            // users.
            if (IsWebApplication && HttpContext.Current.Session["objSystemUser"] != null)
            {
                SystemUser currentUser = HttpContext.Current.Session["objSystemUser"] as SystemUser;
                if (!Convert.ToBoolean(currentUser.IsAdmin) && currentUser.CompanyIds.Count > 0)
                {

                    foreach (var item in currentUser.CompanyIds)
                        strLogedInUserSessionCompaniesIds += item.ToString() + ",";
                    strLogedInUserSessionCompaniesIds += "0";
                }
            }

            switch (ComboTableName)
            {
                case "Company":
                    if (strLogedInUserCompanyIds != "") FilterExpression = FilterExpression + (FilterExpression != "" ? " and " : "") + "CompanyId in (" + strLogedInUserCompanyIds + ")";
                    if (strLogedInUserSessionCompaniesIds != "") FilterExpression = FilterExpression + (FilterExpression != "" ? " and " : "") + "CompanyId in (" + strLogedInUserSessionCompaniesIds + ")";
                    if (FilterExpression != "")
                    {
                        strSQL = "SELECT CompanyId as Id, CompanySName as Name FROM Companies where " + FilterExpression + " and RecordStatus=1  order by CompanySName";
                    }
                    else
                    { 
						strSQL = "SELECT CompanyId as Id, CompanySName as Name FROM Companies where " + FilterExpression + " RecordStatus=1  order by CompanySName";
                     }
                    break;
                case "Device":
                    // As in the combo loaders, devices are limited to ids above 4 and to the
                    // permitted companies plus company 0.
                    FilterExpression = "DeviceId>4";
                     if (strLogedInUserCompanyIds != "") FilterExpression = FilterExpression + " and CompanyId in (" + strLogedInUserCompanyIds + ",0)";
                    if (strLogedInUserSessionCompaniesIds != "") FilterExpression = FilterExpression + " and CompanyId in (" + strLogedInUserSessionCompaniesIds+",0)"; 
                    strSQL = "SELECT Devices.DeviceId as Id, Devices.DeviceSName as Name FROM Devices where " + FilterExpression + " order by DeviceSName";
                    break;

                case "Permission":
                    strSQL = LI_Permission;
                    break;
                case "Department":
                    strSQL = LI_Department;
                    break;
                 case "Category":
                    strSQL = LI_Category;
                    break;
                case "ShiftGroup":
                    strSQL = LI_ShiftGroup;
                    break;
                case "Designation":
                    strSQL = LI_Designation;
                    break;
                 case "Grade":
                    strSQL = LI_Grade;
                    break;
                case "Team":
                    strSQL = LI_Team;
                    break;
                case "EmploymentType":
                    strSQL = LI_EmploymentType;
                    break;
                case "DeviceLocation":
                    strSQL = LI_DeviceLocation;
                    break;
                case "CanteenItem":
                    strSQL = LI_CanteenItem;
                    break;
               
                case "Shift":
                    strSQL = LI_Shift;
                    break;
               
                default:
                    break;
            }
            eTime_FillDataTable(strSQL, "", dtbl);
            // Inserted at index 0, so "All" with id 0 comes before the data rows.
            if (isAll)
            {
                DataRow aRow = dtbl.NewRow();
                aRow["ID"] = 0;
                aRow["Name"] = "All";
                dtbl.Rows.InsertAt(aRow, 0);
            }
            // DataSource is assigned before the member names here, the reverse of the combo
            // loader.
            objListBox.DataSource = dtbl;
            objListBox.ValueMember = dtbl.Columns[0].ColumnName;
            objListBox.DisplayMember = dtbl.Columns[1].ColumnName;

        }

        ///<summary>FORWEB</summary>
        public void GetItems_ListBox(string ComboTableName, System.Web.UI.WebControls.ListBox objListBox,bool isAll,string strLogedInUserSessionCompaniesIds="")
        {
            // Web list-box loader. It has no session block, so companies and devices are
            // restricted only by the inherited ids and by a session id string the caller passes
            // in. Items already in the control are kept, and new ones are appended after them.
            DataTable dtbl = new DataTable();
            string strSQL = string.Empty;
            string FilterExpression = "";

            switch (ComboTableName)
            {
                case "Company":
                    if (strLogedInUserCompanyIds != "") FilterExpression = FilterExpression + (FilterExpression != "" ? " and " : "") + "CompanyId in (" + strLogedInUserCompanyIds + ")";
                    if (strLogedInUserSessionCompaniesIds != "") FilterExpression = FilterExpression + (FilterExpression != "" ? " and " : "") + "CompanyId in (" + strLogedInUserSessionCompaniesIds + ")";
                    if (FilterExpression != "")
                    {
                        strSQL = "SELECT CompanyId as Id, CompanySName as Name FROM Companies where " + FilterExpression + " and RecordStatus=1  order by CompanySName";
                    }
                    else
                    { 
						strSQL = "SELECT CompanyId as Id, CompanySName as Name FROM Companies where " + FilterExpression + " RecordStatus=1  order by CompanySName";
                     }
                    break;

                case "Company_SystemUser":
                    if (strLogedInUserCompanyIds != "") FilterExpression = FilterExpression + (FilterExpression != "" ? " and " : "") + "CompanyId in (" + strLogedInUserCompanyIds + ")";
                    if (strLogedInUserSessionCompaniesIds != "") FilterExpression = FilterExpression + (FilterExpression != "" ? " and " : "") + "CompanyId in (" + strLogedInUserSessionCompaniesIds + ")";
                    if (FilterExpression != "")
                    {
                        // Same filter as "Company" but also selects CompanyIsVisible. The loop
                        // below reads only Id and Name, so that column is not used by this method.
                        strSQL = "SELECT CompanyId as Id, CompanySName as Name,CompanyIsVisible FROM Companies where " + FilterExpression + " and RecordStatus=1  order by CompanySName";
                    }
                    else
                    {
                        strSQL = "SELECT CompanyId as Id, CompanySName as Name,CompanyIsVisible FROM Companies where " + FilterExpression + " RecordStatus=1  order by CompanySName";
                    }
                    break;

                case "Device":
                    // Any company restriction is added after the fixed DeviceId>4 condition, which
                    // is why the clauses here start with " and ".
                    FilterExpression = "DeviceId>4";
                    if (strLogedInUserCompanyIds != "") FilterExpression = FilterExpression + " and CompanyId in (" + strLogedInUserCompanyIds + ",0)";
                    if (strLogedInUserSessionCompaniesIds != "") FilterExpression = FilterExpression + " and CompanyId in (" + strLogedInUserSessionCompaniesIds + ",0)"; 
                    strSQL = "SELECT Devices.DeviceId as Id, Devices.DeviceSName as Name FROM Devices where " + FilterExpression + " order by DeviceSName";
                    break;
                case "Permission":
                    strSQL = LI_Permission;
                    break;
                case "Department":
                    strSQL = LI_Department;
                    break;
                case "Category":
                    strSQL = LI_Category;
                    break;
                case "ShiftGroup":
                    strSQL = LI_ShiftGroup;
                    break;
                case "Designation":
                    strSQL = LI_Designation;
                    break;
                case "Grade":
                    strSQL = LI_Grade;
                    break;
                case "Team":
                    strSQL = LI_Team;
                    break;
                case "EmploymentType":
                    strSQL = LI_EmploymentType;
                    break;
                case "DeviceLocation":
                    strSQL = LI_DeviceLocation;
                    break;
                case "CanteenItem":
                    strSQL = LI_CanteenItem;
                    break;

                case "Shift":
                    strSQL = LI_Shift;
                    break;
                    
                default:
                    break;
            }
            // No DataBind is needed later, because the ListItems are added to the control
            // directly.
            eTime_FillDataTable(strSQL, "", dtbl);

           // "All" with value "0" is added before the data rows, so it is listed first.
           if (isAll) objListBox.Items.Add(new ListItem("All", "0"));
            
            foreach (DataRow aRow in dtbl.Rows)
            {
                // Reads the Name and Id aliases by name, so every query reached here must expose
                // both, whatever other columns it has.
                ListItem listItem = new ListItem(aRow["Name"].ToString(), aRow["Id"].ToString());
                objListBox.Items.Add(listItem);     
            }
        }

        #endregion

        /// <summary>
        /// Returns the filled table instead of binding it, and has no session block. The "Company"
        /// case uses only the inherited company ids and ignores strLogedInUserSessionCompaniesIds;
        /// only "Company_SystemUser" and "Device" apply that string.
        /// </summary>
        public DataTable GetItems_ListBox_DataTable(string ComboTableName, bool isAll, string strLogedInUserSessionCompaniesIds = "")
        {
            DataTable dtbl = new DataTable();
            string strSQL = string.Empty;
            string FilterExpression = "";

            switch (ComboTableName)
            {
                case "Company":
                    if (strLogedInUserCompanyIds != "") FilterExpression = FilterExpression + (FilterExpression != "" ? " and " : "") + "CompanyId in (" + strLogedInUserCompanyIds + ")";
                    if (FilterExpression != "")
                    {
                        strSQL = "SELECT CompanyId as Id, CompanySName as Name FROM Companies where " + FilterExpression + " and RecordStatus=1  order by CompanySName";
                    }
                    else
                    {
                        strSQL = "SELECT CompanyId as Id, CompanySName as Name FROM Companies where " + FilterExpression + " RecordStatus=1  order by CompanySName";
                    }
                    break;

                case "Company_SystemUser":
                    if (strLogedInUserCompanyIds != "") FilterExpression = FilterExpression + (FilterExpression != "" ? " and " : "") + "CompanyId in (" + strLogedInUserCompanyIds + ")";
                    // Unlike "Company" above, this case applies both restrictions, so a company
                    // must be in both lists.
                    if (strLogedInUserSessionCompaniesIds != "") FilterExpression = FilterExpression + (FilterExpression != "" ? " and " : "") + "CompanyId in (" + strLogedInUserSessionCompaniesIds + ")";
                    if (FilterExpression != "")
                    {
                        strSQL = "SELECT CompanyId as Id, CompanySName as Name,CompanyIsVisible FROM Companies where " + FilterExpression + " and RecordStatus=1  order by CompanySName";
                    }
                    else
                    {
                        strSQL = "SELECT CompanyId as Id, CompanySName as Name,CompanyIsVisible FROM Companies where " + FilterExpression + " RecordStatus=1  order by CompanySName";
                    }
                    break;
                case "Employee":
                    // FilterExpression is always empty at this point, so "Employee" and
                    // "ShiftRoster" always fall to their preset queries.
                    if (FilterExpression != "")
                        strSQL = "Select EmployeeId as Id, EmployeeName+'-'+EmployeeCode as Name From Employees where RecordStatus=1 and " + FilterExpression + " order by EmployeeName";
                    else
                        strSQL = LI_Employee;
                    break;
                case "Device":
                    FilterExpression = "DeviceId>4";
                    if (strLogedInUserCompanyIds != "") FilterExpression = FilterExpression + " and CompanyId in (" + strLogedInUserCompanyIds + ",0)";
                    if (strLogedInUserSessionCompaniesIds != "") FilterExpression = FilterExpression + " and CompanyId in (" + strLogedInUserSessionCompaniesIds + ",0)";
                    strSQL = "SELECT Devices.DeviceId as Id, Devices.DeviceSName as Name FROM Devices where " + FilterExpression + " order by DeviceSName";
                    break;
                case "Permission":
                    strSQL = LI_Permission;
                    break;
                case "Department":
                    strSQL = LI_Department;
                    break;
                case "Category":
                    strSQL = LI_Category;
                    break;
                case "ShiftGroup":
                    strSQL = LI_ShiftGroup;
                    break;
                case "Designation":
                    strSQL = LI_Designation;
                    break;

                case "ShiftRoster":
                    if (FilterExpression != "")
                        strSQL = "Select ShiftRotationMasterId as Id, ShiftRotationMasterName as Name From ShiftRoster where " + FilterExpression + " order by ShiftRotationMasterName";
                    else
                        strSQL = LI_ShiftRoster;
                    break;

                case "Grade":
                    strSQL = LI_Grade;
                    break;
                case "Team":
                    strSQL = LI_Team;
                    break;
                case "EmploymentType":
                    strSQL = LI_EmploymentType;
                    break;
                case "DeviceLocation":
                    strSQL = LI_DeviceLocation;
                    break;
                case "CanteenItem":
                    strSQL = LI_CanteenItem;
                    break;

                case "Shift":
                    strSQL = LI_Shift;
                    break;

                default:
                    break;
            }
            // An unknown key still reaches this call with an empty strSQL.
            eTime_FillDataTable(strSQL, "", dtbl);

            // Unlike the other loaders, "All" is appended after the data rows rather than inserted
            // first. The two values go to the first two columns in order; for
            // "Company_SystemUser", CompanyIsVisible keeps the column default.
            if (isAll) dtbl.Rows.Add("0", "All");

            return dtbl;
        }

        /// <summary>
        /// Returns the preset employee list with no filter, no company restriction and no extra
        /// rows.
        /// </summary>
        public DataTable GetItems_ListBox_Employees()
        {
            DataTable dtbl = new DataTable();
            string strSQL = string.Empty;
           
            strSQL = LI_Employee;
           
            // The table's columns and rows come from LI_Employee, so callers get whatever columns
            // that preset selects.
            eTime_FillDataTable(strSQL, "", dtbl);
          
            return dtbl;
        }
       
        
    }
}
