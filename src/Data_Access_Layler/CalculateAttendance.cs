/*
 * Loads every table the attendance calculation reads for a date range, a department list and an
 * employee list, then copies the master settings into fields. The constructor cleans the id lists
 * and builds one filter string per source. It fetches most sources through DataGridManagement, and
 * device punches both from the general view and from one monthly table per month, merged and
 * deduplicated. Most tables then get primary keys so that rows can be found by key. The Global_
 * tables and App_MasterSettings_ fields hold data only after the constructor has finished.
 */
using System;
using System.Data;
using System.Linq;
using System.Data.SqlClient;

using System.Windows.Forms;
using eTimeMate;


namespace eTimeMate_Library.Data_Access_Layler
{
    public partial class CalculateAttendance : DatabaseGlobal
    {
        // fields

        #region Common Fields

        public DataTable Global_EmployeeDetails = null;
        public DataTable Global_CompanyDetails = null;
        public DataTable Global_CompanyDepartmentDetails = null;
        public DataTable Global_CategoryDetails = null;
        public DataTable Global_DepartmentShiftDetails = null;
        public DataTable Global_DeviceLogsDetails = null;
        public DataTable Global_DeviceDetails = null;
        public DataTable Global_HolidayDetails = null;
        public DataTable Global_LeaveTypeDetails = null;
        public DataTable Global_MasterSettingsDetails = null;
        public DataTable Global_ShiftDetails = null;
        public DataTable Global_EmployeeShift = null;
        public DataTable Global_ShiftRotationMasterShiftDetails = null;
        public DataTable Global_EmployeeLeaveDetails = null;
        public DataTable Global_EmployeeSpecialDetails = null;
        public DataTable Global_AttendanceLogsDetails = null;
        public DataTable Global_AttendanceLogsDetailsForContinuousLate = null;
        public DataTable Employee_DeviceLogsDetails = null;

        bool IsShiftCalculatedFromAutoShift = false;
        public DataTable Local_DepartmentShiftDetails = null;
        public DataTable Local_DeviceLogsDetails = null;
        public DataTable Local_EmployeeShift = null;
        public DataTable Local_EmployeeLeaveDetails = null;
        public DataTable Local_AttendanceLogsDetails = null;
        public DataTable Local_AttendanceLogsDetailsForContinuousLate = null;
        DataView objAttCalculationPunchDataView;

        #endregion Common Fields

        #region Shift Settings Variables

        int App_Shift_ShiftId = 3;
        DateTime App_Shift_BeginTime;
        DateTime App_Shift_EndTime;

        bool App_Shift_Break1 = false;
        DateTime App_Shift_Break1BeginTime;
        DateTime App_Shift_Break1EndTime;

        bool App_Shift_Break2 = false;
        DateTime App_Shift_Break2BeginTime;
        DateTime App_Shift_Break2EndTime;
        int App_Shift_ShiftDuration = 0;
        int App_Shift_Break1Duration = 0;
        int App_Shift_Break2Duration = 0;

        int App_Shift_PunchBeginDuration = 0;
        int App_Shift_PunchEndDuration = 0;
        bool App_Shift_IsPunchBeginDuration = false;
        bool App_Shift_IsPunchEndDuration = false;
        bool App_Shift_IsGraceTimeApplicable = false;
        int App_Shift_GraceTime = 0;
        bool App_Shift_IsPartialDay = false;
        bool App_Shift_IsPartialDayApplicable = false;
        string App_Shift_PartialDay = "";
        string App_Shift_HalfDayDays = "";
        bool App_Shift_IsMarkHalfDayTime = false;
        DateTime App_Shift_MarkHalfDayTime;
        DateTime App_Shift_PartialDayBeginTime;
        DateTime App_Shift_PartialDayEndTime;
        bool App_Shift_IsEndOnNextDay = false;
        #endregion

        #region Category Settings Variables
        // Category settings variables
        int? App_Category_MinOT = 0;
        int App_Category_MaxOT = 0;
        int App_Category_GraceTimeForLateComing = 0;
        int App_Category_GracetimeForEarlyGoing = 0;
        int App_Category_CalculateHalfForLessWorkDurationMins = 0;
        int App_Category_CalculateAbsentWorkdurationisLessThanMins = 0;
        int App_Category_CalculateHalfForLessWorkDurationMins_PartialDay = 0;
        int App_Category_CalculateAbsentWorkdurationisLessThanMins_PartialDay = 0;
        int App_Category_LateDay = 0;
        int App_Category_MarkHalfDay_LateByMins = 0;
        int App_Category_MarkHalfDay_EarlyGoing = 0;
        int App_Category_CalculateHalfCompOffMins = 0;
        int App_Category_CalculateNoCompOffMins = 0;

        bool App_Category_IsMaxOT = false;
        bool App_Category_IsConsiderFirstAndLastPunch = false;
        bool App_Category_IsNeglectLastInPunch = false;
        bool App_Category_IsWeeklyOff1 = false;
        bool App_Category_IsWeeklyOff2 = false;
        bool App_Category_IsConsiderEarlyComingPunch = false;
        bool App_Category_IsConsiderLateGoingPunch = false;
        bool App_Category_IsDeductBreakHourFromWorkDuration = false;
        bool App_Category_IsCalculateHalfForLessWorkDuration = false;
        bool App_Category_IsCalculateAbsentWorkdurationisLessThan = false;
        bool App_Category_IsCalculateHalfForLessWorkDuration_PartialDay = false;
        bool App_Category_IsCalculateAbsentWorkdurationisLessThan_PartialDay = false;
        bool App_Category_IsPrefixMarkWOAndHAbsent = false;
        bool App_Category_IsSuffixMarkWOAndHAbsent = false;
        bool App_Category_IsBothMarkWOAndHAbsent = false;
        bool App_Category_IsMark = false;
        bool App_Category_IsMarkHalfDay_LateBy = false;
        bool App_Category_IsMarkHalfDay_EarlyGoing = false;
        bool App_Category_ConsiderWP_HPInOT = false;
        bool App_Category_IsCalculateHalfCompOff = false;
        bool App_Category_IsCalculateNoCompOff = false;
        string App_Category_OTFormula = "";
        string App_Category_WeeklyOff1Day = "";
        string App_Category_WeeklyOff2Day = "";
        string App_Category_WeeklyOff2days = "";
        string App_Category_AbsentType = "";
        string App_Category_ForSinglePunch = "";
        #endregion

        #region Master Settings Variables
        // Master settings variables
        int App_MasterSettings_PunchBeginDuration = 1;
        /// <summary>
        /// The constructor overwrites every App_MasterSettings_ field from the first master
        /// settings row, so these defaults only hold before that point.
        /// </summary>
        int App_MasterSettings_MinDiffBetweenTwoPunch = 1;
        string App_MasterSettings_ShiftBeginTime = "";
        string App_MasterSettings_ShiftEndTime = "";
        string App_MasterSettings_AttendanceYearStartMonth = "";
        string App_MasterSettings_AttendanceYearStartDate = "";
        bool App_MasterSettings_IsFixedShift = false;
        bool App_MasterSettings_IsDeviceCodeSame = false;
        bool App_MasterSettings_IsAutoShift = false;
        #endregion

        #region Employee Settings Variables
        //Employee Settings Variables
        int App_Employee_CategoryId = 1;
        int App_Employee_CompanyId = 1;
        int App_Employee_DepartmentId = 1;
        int App_Employee_ShiftRotationMasterId = 0;
        #endregion

        /// <summary>
        /// Each code is identified by its position, as the trailing numbers show, so inserting or
        /// reordering entries shifts the index of every later code.
        /// </summary>
        public string[] AttendanceCalculationStatus = {
            "P",                    //Present                       0
            "A",                    //Absent                        1
            "½P",                   //Half Day Present              2
            "HP",                   //Holiday Present               3
            "WOP",                  //Weekly Off Present            4
            "WOA",                  //Weekly Off Absent             5
            "HOA",                  //Holiday Off Absent            6
            "H",                    //Holiday                       7
            "WO",                   //Weekly Off                    8
            "½PLD",                 //Half Day Present on Late Day  9
            "½PPLD",                //Hal Day Present on Partial Late Day 10
            "ALD",                  //Absent on Late Day            11
            "APLD",                 //Absent on Partial Late Day    12
            "½PCL",                 //Half day Present and Coming Late 13
            "½PL",                  //Half Day Present and Leaving Early 14
            "½PE",                  //Half Day Present and Coming early and Leaving Late 15
            "ACL"                   //Absent and coming Late        16
        };

        /// <summary>
        /// Dates arrive as strings that Convert.ToDateTime must parse, and id lists arrive as
        /// comma-separated text. Any failing read or conversion outside the monthly device-log
        /// loops throws out of the constructor and leaves the later tables null.
        /// </summary>
        public CalculateAttendance(string FromDate, string ToDate, string DepartmentsIds, string EmployeesIds)
        {
            DataGridManagement DataGridManager = new DataGridManagement();

            // Moves the range start back one day, to 00:01. For example, "2024-03-01" becomes
            // "2024-02-29 00:01", and every filter below uses this shifted start.
            FromDate = Convert.ToDateTime(FromDate).AddDays(-1).ToString("yyyy-MM-dd") + " 00:01";

            string Global_Emp_Filter = string.Empty;
            string Global_Dept_Shift_Filter = string.Empty;
            string Global_DeviceLogs_Filter = string.Empty;
            string Global_DeviceFilterExpression = string.Empty;
            string Global_HolidayFilterExpression = string.Empty;
            string Global_LeaveTypeFilterExpression = string.Empty;
            string Global_ShiftFilterExpression = string.Empty;
            string Global_EmployeeShift_Filter = string.Empty;
            string Global_EmployeeLeaveEntry_Filter = string.Empty;
            string Global_SE_Filter = string.Empty;
            string Global_RM_Filter = string.Empty;
            string Global_AttendanceLogsFilter = string.Empty;

            // Only one trailing comma is removed, before non-digits are stripped. For example,
            // "12, 15," becomes "12, 15" and then "12,15".
            if (EmployeesIds.EndsWith(","))
                EmployeesIds = EmployeesIds.Remove(EmployeesIds.LastIndexOf(','));
            if (DepartmentsIds.EndsWith(","))
                DepartmentsIds = DepartmentsIds.Remove(DepartmentsIds.LastIndexOf(','));
            EmployeesIds = ToNumericIdList(EmployeesIds);
            DepartmentsIds = ToNumericIdList(DepartmentsIds);

            // An empty employee list adds no EmployeeId condition, so details for all employees
            // are loaded.
            if (EmployeesIds != "")
            {
                Global_Emp_Filter = " EmployeeId in (" + EmployeesIds + ")";
            }

            // Leave entries match when their LeaveDate..ToDate span overlaps the shifted range,
            // not only when LeaveDate falls inside it.
            Global_EmployeeLeaveEntry_Filter = DatewiseFilterExpressionwithFromDateAndTodate("", "LeaveDate", FromDate, ToDate);
            if (EmployeesIds != "")
            {
                // IsApproved=true is added below in both cases, so only approved leave entries are
                // loaded.
                Global_EmployeeLeaveEntry_Filter += " and EmployeeId in (" + EmployeesIds + ")";
            }
            Global_EmployeeLeaveEntry_Filter = Global_EmployeeLeaveEntry_Filter + " and IsApproved=true and EmployeeLeaveEntryId>0";

            Global_SE_Filter = DatewiseFilterExpressionwithFromDateAndTodate("", "SpecialEntryDate", FromDate, ToDate);
            if (EmployeesIds != "")
            {
                // As with leave, the approval condition is applied with or without the employee
                // restriction.
                Global_SE_Filter += " and Employees.EmployeeId in (" + EmployeesIds + ")";
            }
            Global_SE_Filter = Global_SE_Filter + " and IsApproved=true and EmployeeSpecialEntryId>0";

            // Unlike the date-span filters, department shifts match only on ShiftDate. The string
            // always ends in "and " so that DepartmentShiftId>0 can close it whether or not
            // departments are given.
            Global_Dept_Shift_Filter = " ShiftDate between #" + FromDate + "# and #" + ToDate + "# and ";
            if (DepartmentsIds != "")
            {
                Global_Dept_Shift_Filter += " DepartmentId in (" + DepartmentsIds + ") and ";
            }
            Global_Dept_Shift_Filter = Global_Dept_Shift_Filter + " DepartmentShiftId>0";

            // Rotation shifts are restricted by date only; no department or employee condition is
            // applied.
            Global_RM_Filter = " ShiftDate between #" + FromDate + "# and #" + ToDate + "# ";

            // Punches are read up to 23:59 on the day after ToDate, one day beyond the other
            // sources. Unapproved logs are excluded only when IsApproved holds a value other than
            // 1; null counts as approved.
            Global_DeviceLogs_Filter = " LogDate between #" + FromDate + "# and #" + Convert.ToDateTime(ToDate).AddDays(1).ToString("yyyy-MM-dd") + " 23:59# and (DeviceLogs.IsApproved is null or DeviceLogs.IsApproved=1) and ";
            if (EmployeesIds != "")
            {
                Global_DeviceLogs_Filter = Global_DeviceLogs_Filter + " EmployeeId in (" + EmployeesIds + ") and ";
            }
            Global_DeviceLogs_Filter = Global_DeviceLogs_Filter + " DeviceLogId>0";

            // Employee shift assignments use the same span-overlap test, keyed on Shiftdate and
            // the table's ToDate column.
            Global_EmployeeShift_Filter = DatewiseFilterExpressionwithFromDateAndTodate("", "Shiftdate", FromDate, ToDate);
            if (EmployeesIds != "")
            {
                // This clause starts with "and"; EmployeeShiftId>0 is joined with "and" whether
                // or not employee ids are given.
                Global_EmployeeShift_Filter = Global_EmployeeShift_Filter + " and EmployeeId in (" + EmployeesIds + ")";
            }
            Global_EmployeeShift_Filter = Global_EmployeeShift_Filter + " and EmployeeShiftId>0";

            // This range covers only the shifted dates, while Get_AttendanceLogsFilter below
            // widens it to whole calendar months.
            Global_AttendanceLogsFilter = " AttendanceDate between #" + FromDate + "# and #" + ToDate + "# ";
            if (EmployeesIds != "")
            {
                Global_AttendanceLogsFilter = Global_AttendanceLogsFilter + " and Employees.EmployeeId in (" + EmployeesIds + ")";
            }
            DateTime FromDate_1 = Convert.ToDateTime(FromDate);
            DateTime ToDate_1 = Convert.ToDateTime(ToDate);
            // With a shifted start of 2024-02-29 and ToDate 2024-03-15, FRD is "2024-2-01" and TRD
            // is "2024-3-31". The one-day shift can therefore pull in the whole previous month.
            var FRD = FromDate_1.Year + "-" + FromDate_1.Month + "-" + "01";
            var TRD = ToDate_1.Year + "-" + (ToDate_1.Month) + "-" + (System.DateTime.DaysInMonth(ToDate_1.Year, ToDate_1.Month));
            string Get_AttendanceLogsFilter = " AttendanceDate between #" + FRD + "# and #" + TRD + "# ";
            if (EmployeesIds != "")
            {
                Get_AttendanceLogsFilter = Get_AttendanceLogsFilter + " and Employees.EmployeeId in (" + EmployeesIds + ")";
            }


            // Get Common data
            Global_EmployeeDetails = DataGridManager.getDataGridRecords("AttCalculation_EmployeeDetails", Global_Emp_Filter);
            // Primary keys let rows be found by key. Setting one fails if the loaded rows contain
            // duplicate key values.
            Global_EmployeeDetails.PrimaryKey = new DataColumn[] { Global_EmployeeDetails.Columns["EmployeeId"] };

            Global_DepartmentShiftDetails = DataGridManager.getDataGridRecords("AttCalculation_DepartmentShiftDetails", Global_Dept_Shift_Filter);
            // One department shift per department and date.
            Global_DepartmentShiftDetails.PrimaryKey = new DataColumn[] { Global_DepartmentShiftDetails.Columns["DepartmentId"], Global_DepartmentShiftDetails.Columns["ShiftDate"] };

            Global_ShiftRotationMasterShiftDetails = DataGridManager.getDataGridRecords("AttCalculation_ShiftRotationMasterShiftDetails", Global_RM_Filter);
            Global_ShiftRotationMasterShiftDetails.PrimaryKey = new DataColumn[] { Global_ShiftRotationMasterShiftDetails.Columns["ShiftRotationMasterId"], Global_ShiftRotationMasterShiftDetails.Columns["ShiftDate"] };

            // The general device-log view is read first; the loops below append rows from the
            // monthly tables into this same table.
            Global_DeviceLogsDetails = DataGridManager.getDataGridRecords("AttCalculation_DeviceLogsDetails", Global_DeviceLogs_Filter);

            var FromDate1 = Convert.ToDateTime(FromDate);
            // The month walk runs to the day after ToDate, matching the end of the device-log
            // window.
            var ToDate1 = Convert.ToDateTime(ToDate).AddDays(1);
            // Monthly tables are named DeviceLogs_<month>_<year>, so each month in the range, up to
            // the day after ToDate where the log window ends, is read separately. Within one year
            // the month number alone bounds the loop.
            if (FromDate1.Year == ToDate1.Year)
            {
                // Each pass moves one month forward. FromDate1 keeps its day and time, and
                // AddMonths clamps the day at month ends.
                for (; FromDate1.Month <= ToDate1.Month && FromDate1.Year == ToDate1.Year; FromDate1 = FromDate1.AddMonths(1))
                    try
                    {
                        // Every occurrence of "DeviceLogs" in the view text and in the filter is
                        // replaced. For month 3 of 2024 this gives "DeviceLogs_3_2024", with no
                        // zero padding, so "DeviceLogs.IsApproved" becomes
                        // "DeviceLogs_3_2024.IsApproved".
                        var string_view_AttCalculation = vw_AttCalculation_DeviceLogsDetails;
                        System.Data.DataTable T_DeviceLogsDetails = new System.Data.DataTable();
                        string pl = "DeviceLogs_" + Convert.ToDateTime(FromDate1).Month + "_" + Convert.ToDateTime(FromDate1).Year;
                        string_view_AttCalculation = string_view_AttCalculation.Replace("DeviceLogs", pl);
                        string Quer_1 = Global_DeviceLogs_Filter.Replace("DeviceLogs", pl);


                        // Each month fills a fresh table, so a failing month adds nothing and the
                        // loop moves on to the next one.
                        eTime_FillDataTable(string_view_AttCalculation, Quer_1, T_DeviceLogsDetails);


                        foreach (System.Data.DataRow dr in T_DeviceLogsDetails.Rows)
                        {
                            // ImportRow copies the row's values into the general table, so the
                            // monthly temporary table can be discarded.
                            Global_DeviceLogsDetails.ImportRow(dr);

                        }
                    }
                    catch (Exception ex)
                    {
                    }


            }
            else
            {
                // Across years, months are taken while an earlier year remains or the month has
                // not passed ToDate's month. For 2023-11-30 to 2024-01-16 this gives Nov, Dec and
                // Jan, then stops at Feb 2024 because 2 > 1.
                for (; (FromDate1.Year < ToDate1.Year || FromDate1.Month <= ToDate1.Month) && (ToDate1.Year >= FromDate1.Year); FromDate1 = FromDate1.AddMonths(1))
                    try
                    {
                        var string_view_AttCalculation = vw_AttCalculation_DeviceLogsDetails;
                        System.Data.DataTable T_DeviceLogsDetails = new DataTable();
                        string pl = "DeviceLogs_" + Convert.ToDateTime(FromDate1).Month + "_" + Convert.ToDateTime(FromDate1).Year;
                        string_view_AttCalculation = string_view_AttCalculation.Replace("DeviceLogs", pl);
                        string Quer_1 = Global_DeviceLogs_Filter.Replace("DeviceLogs", pl);

                        eTime_FillDataTable(string_view_AttCalculation, Quer_1, T_DeviceLogsDetails);

                        foreach (DataRow dr in T_DeviceLogsDetails.Rows)
                        {
                            Global_DeviceLogsDetails.ImportRow(dr);

                        }
                    }
                    catch (Exception ex)
                    {
                    }

            }

            // CopyToDataTable throws on an empty sequence, so grouping runs only when at least one
            // punch was loaded.
            if (Global_DeviceLogsDetails.Rows.Count > 0)
            {
                // The same punch can come from both the general view and a monthly table. Grouping
                // by employee and exact LogDate keeps the first row of each group and drops the
                // others, even when DeviceId differs.
                var queryResult = (from row in Global_DeviceLogsDetails.AsEnumerable()

                                   group row by new
                                   {
                                       // Oracle returns EmployeeId as decimal and other databases
                                       // return int. Casting the int to decimal gives both the
                                       // same key type, so groups compare equal.
                                       EmployeeId = DatabaseType == "Oracle" ? row.Field<decimal>("EmployeeId") : (decimal)row.Field<int>("EmployeeId"),
                                       LogDate = row.Field<DateTime>("LogDate"),

                                   } into grp
                                   select grp.First());

                // CopyToDataTable creates a new table from the kept rows, replacing the merged
                // one.
                Global_DeviceLogsDetails = queryResult.CopyToDataTable();
            }
            // The key includes DeviceId, but the grouping above already leaves at most one row per
            // employee and LogDate, so setting the key cannot hit duplicates.
            Global_DeviceLogsDetails.PrimaryKey = new DataColumn[] { Global_DeviceLogsDetails.Columns["EmployeeId"], Global_DeviceLogsDetails.Columns["DeviceId"], Global_DeviceLogsDetails.Columns["LogDate"] };

            // The device, holiday, leave-type and shift filter strings are never filled in, so
            // these reads receive empty filters.
            Global_DeviceDetails = DataGridManager.getDataGridRecords("AttCalculation_DeviceDetails", Global_DeviceFilterExpression);
            Global_DeviceDetails.PrimaryKey = new DataColumn[] { Global_DeviceDetails.Columns["DeviceId"] };

            Global_HolidayDetails = DataGridManager.getDataGridRecords("AttCalculation_HolidayDetails", Global_HolidayFilterExpression);
            // Holidays are found by company and date.
            Global_HolidayDetails.PrimaryKey = new DataColumn[] { Global_HolidayDetails.Columns["CompanyId"], Global_HolidayDetails.Columns["HolidayDate"] };

            Global_LeaveTypeDetails = DataGridManager.getDataGridRecords("AttCalculation_LeaveTypeDetails", Global_LeaveTypeFilterExpression);
            Global_LeaveTypeDetails.PrimaryKey = new DataColumn[] { Global_LeaveTypeDetails.Columns["LeaveTypeId"] };

            // Master settings, companies, departments and categories are read without filters or
            // primary keys.
            Global_MasterSettingsDetails = DataGridManager.getDataGridRecords("AttCalculation_MasterSettingsDetails");

            Global_ShiftDetails = DataGridManager.getDataGridRecords("AttCalculation_ShiftDetails", Global_ShiftFilterExpression);
            Global_ShiftDetails.PrimaryKey = new DataColumn[] { Global_ShiftDetails.Columns["ShiftId"] };

            Global_CompanyDetails = DataGridManager.getDataGridRecords("AttCalculation_Companies");

            Global_CompanyDepartmentDetails = DataGridManager.getDataGridRecords("AttCalculation_Departments");

            Global_CategoryDetails = DataGridManager.getDataGridRecords("AttCalculation_Categories");

            Global_EmployeeShift = DataGridManager.getDataGridRecords("AttCalculation_EmployeeShift", Global_EmployeeShift_Filter);
            // The key includes ToDate as well as Shiftdate, so one employee can hold several
            // assignments of a shift that start on the same date but end on different dates.
            Global_EmployeeShift.PrimaryKey = new DataColumn[] { Global_EmployeeShift.Columns["ShiftId"], Global_EmployeeShift.Columns["EmployeeId"], Global_EmployeeShift.Columns["Shiftdate"], Global_EmployeeShift.Columns["ToDate"] };

            Global_EmployeeLeaveDetails = DataGridManager.getDataGridRecords("AttCalculation_EmployeeLeaveEntry", Global_EmployeeLeaveEntry_Filter);
            // One approved leave row per date and employee; a second row with the same pair would
            // make setting the key fail.
            Global_EmployeeLeaveDetails.PrimaryKey = new DataColumn[] { Global_EmployeeLeaveDetails.Columns["LeaveDate"], Global_EmployeeLeaveDetails.Columns["EmployeeId"] };

            // Special entries get no primary key, so they can only be scanned or filtered, not
            // found by key.
            Global_EmployeeSpecialDetails = DataGridManager.getDataGridRecords("EmployeeSpecialEntry", Global_SE_Filter);

            Global_AttendanceLogsDetails = DataGridManager.getDataGridRecords("AttendanceLogs", Global_AttendanceLogsFilter);
            Global_AttendanceLogsDetails.PrimaryKey = new DataColumn[] { Global_AttendanceLogsDetails.Columns["AttendanceDate"], Global_AttendanceLogsDetails.Columns["EmployeeId"] };

            // Same source as above, read over whole months and keyed the same way.
            Global_AttendanceLogsDetailsForContinuousLate = DataGridManager.getDataGridRecords("AttendanceLogs", Get_AttendanceLogsFilter);
            Global_AttendanceLogsDetailsForContinuousLate.PrimaryKey = new DataColumn[] { Global_AttendanceLogsDetailsForContinuousLate.Columns["AttendanceDate"], Global_AttendanceLogsDetailsForContinuousLate.Columns["EmployeeId"] };

            // Takes the first settings row, so the table must contain at least one row.
            // Convert.ToInt16 throws for values outside the Int16 range.
            DataRow dr_getCalculationSettings = Global_MasterSettingsDetails.Rows[0];
            App_MasterSettings_PunchBeginDuration = Convert.ToInt16(dr_getCalculationSettings["PunchBeginDuration"]);
            App_MasterSettings_MinDiffBetweenTwoPunch = Convert.ToInt16(dr_getCalculationSettings["MinDiffBetweenTwoPunch"]);
            App_MasterSettings_ShiftBeginTime = Convert.ToString(dr_getCalculationSettings["ShiftBeginTime"]);
            App_MasterSettings_ShiftEndTime = Convert.ToString(dr_getCalculationSettings["ShiftEndTime"]);
            // AttendanceYearStartOn is split on '-', with the first part stored as the start date
            // and the second as the month. For example, "1-4" gives date "1" and month "4"; a
            // value without '-' throws on index 1.
            App_MasterSettings_AttendanceYearStartDate = Convert.ToString(dr_getCalculationSettings["AttendanceYearStartOn"]).Split('-')[0];
            App_MasterSettings_AttendanceYearStartMonth = Convert.ToString(dr_getCalculationSettings["AttendanceYearStartOn"]).Split('-')[1];
            App_MasterSettings_IsFixedShift = Convert.ToBoolean(dr_getCalculationSettings["IsFixedShift"]);
            App_MasterSettings_IsDeviceCodeSame = Convert.ToBoolean(dr_getCalculationSettings["IsDeviceCodeSame"]);
            App_MasterSettings_IsAutoShift = Convert.ToBoolean(dr_getCalculationSettings["IsAutoShift"]);


        }

        // Keeps only digits and commas so that an id list cannot alter the filter expression
        private static string ToNumericIdList(string Ids)
        {
            return new string(Ids.Where(c => char.IsDigit(c) || c == ',').ToArray());
        }


        /// <summary>
        /// Builds a condition that matches rows whose FromDateName..ToDate span overlaps the window
        /// FromDate..ToDate. A row matches when the span starts inside the window, ends inside it,
        /// or covers it completely. The end column is always the literal "ToDate", so a table
        /// without that column cannot use this helper. Callers append further clauses beginning
        /// with " and ".
        /// </summary>
        public static string DatewiseFilterExpressionwithFromDateAndTodate(string FilterExpression, string FromDateName, string FromDate, string ToDate)
        {
            // A non-empty incoming expression is joined with "and"; an empty one starts the group
            // fresh, with leading spaces and no "and".
            if (FilterExpression != "")
            {
                FilterExpression = FilterExpression + " and ((" + FromDateName + " >= #" + FromDate + "# and ";
            }
            else
            {
                FilterExpression = "  ((" + FromDateName + " >= #" + FromDate + "# and ";
            }
            // For "LeaveDate", "2024-02-29 00:01" and "2024-03-15", this adds "LeaveDate <=
            // #2024-03-15#) or" to the first alternative. The next lines then add the end-inside
            // and covering alternatives and close both parentheses.
            FilterExpression = FilterExpression + FromDateName + " <= #" + ToDate + "#) or ";
            FilterExpression = FilterExpression + " (ToDate >= #" + FromDate + "# and ";
            FilterExpression = FilterExpression + " ToDate <= #" + ToDate + "# ) or ";
            FilterExpression = FilterExpression + " (" + FromDateName + " <= #" + FromDate + "# and ";
            FilterExpression = FilterExpression + " ToDate >= #" + ToDate + "# ))";
            return FilterExpression;
        }

    }
}
