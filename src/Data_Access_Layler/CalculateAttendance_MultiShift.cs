/*
 * Loads the data that multi-shift attendance calculation works from, for a date range and optional
 * department and employee id lists, into public DataTable fields, most of them given primary keys.
 * The constructor cleans the id lists, formats both dates as yyyy-MM-dd and builds one filter
 * string per source. Each source is then fetched through DataGridManagement.getDataGridRecords.
 * Device punches are also read from per-month log tables, merged into one table and deduplicated.
 * The first master-settings row is copied into scalar fields, while the numbered multi-shift,
 * category and employee fields keep their declared defaults here. Two static helpers build the
 * date-overlap filter and the id list.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Linq;

using System.Windows.Forms;
using System.Web;
namespace eTimeMate_Library.Data_Access_Layler
{
    public partial class CalculateAttendance_MultiShift : eTimeMate.DatabaseGlobal
    {
        #region "MultiShift Constructors"
        public CalculateAttendance_MultiShift(string FromDate, string ToDate, string DepartmentsIds, string EmployeesIds)
        {
            // One DataGridManagement instance serves every getDataGridRecords call below; each
            // call takes a source name and a filter string built here.
            DataGridManagement objDataGridManagement = new DataGridManagement();
            // Every filter starts empty. strHolidaySearchExpression is never assigned, so the
            // holiday source is always fetched with an empty filter.
            string strEmploySearchExpression = string.Empty,
                        strShiftsSearchExpression = string.Empty,
                        strDeviceLogsSearchExpression = string.Empty,
                        strHolidaySearchExpression = string.Empty,
                        strLeaveTypeSearchExpression = string.Empty,
                        strMultiShiftSearchExpression = string.Empty,
                        strShiftGroupsSearchExpression = string.Empty,
                        strEmplyeeMultiShiftSearchExpression = string.Empty,
                        strEmployeeLeaveSearchExpression = string.Empty,
                        strAttendanceLogsSearchExpression = string.Empty;

            // Drops one trailing comma from the employee list, so "5,6," becomes "5,6" before it
            // is cleaned.
            if (EmployeesIds.EndsWith(","))
                EmployeesIds = EmployeesIds.Remove(EmployeesIds.LastIndexOf(','));

            if (DepartmentsIds.EndsWith(","))
                DepartmentsIds = DepartmentsIds.Remove(DepartmentsIds.LastIndexOf(','));

            // Both lists go through ToSafeIdList before being pasted into "in (...)" clauses, so
            // only integers reach the filter text. A blank list stays blank, and the matching
            // clauses below are then left out.
            EmployeesIds = ToSafeIdList(EmployeesIds);
            DepartmentsIds = ToSafeIdList(DepartmentsIds);
            // Convert.ToDateTime parses with the current culture and throws FormatException on
            // text it cannot read. Re-formatting as yyyy-MM-dd gives every #...# literal below the
            // same layout.
            FromDate = Convert.ToDateTime(FromDate).ToString("yyyy-MM-dd");
            ToDate = Convert.ToDateTime(ToDate).ToString("yyyy-MM-dd");

            // With no employee ids this expression stays empty, and the employee details source is
            // fetched with an empty filter.
            if (EmployeesIds != "")
            {
                strEmploySearchExpression = " EmployeeId in (" + EmployeesIds + ")";
            }

            // Each optional clause ends in "and ", and the constant
            // "MultiShiftDepartmentShiftId>0" closes the chain, so the text is well formed with or
            // without departments. With departments "4,9" it reads: ShiftDate between #From# and
            // #To# and  MultiShiftDepartmentShift.DepartmentId in (4,9) and
            // MultiShiftDepartmentShiftId>0.
            strShiftsSearchExpression = " ShiftDate between #" + FromDate + "# and #" + ToDate + "# and ";
            if (DepartmentsIds != "")
            {
                strShiftsSearchExpression += " MultiShiftDepartmentShift.DepartmentId in (" + DepartmentsIds + ") and ";
            }
            strShiftsSearchExpression += " MultiShiftDepartmentShiftId>0";
            // The punch window runs from FromDate to 23:59 on the day after ToDate. For a ToDate
            // on the 31st, punches up to 23:59 on the 1st of the next month are kept.
            strDeviceLogsSearchExpression = " LogDate between #" + FromDate + "# and #"
                                            + Convert.ToDateTime(ToDate).AddDays(1).ToString("yyyy-MM-dd") + " 23:59# and ";
            if (EmployeesIds != "")
            {
                strDeviceLogsSearchExpression += " EmployeeId in (" + EmployeesIds + ") and ";
            }
            strDeviceLogsSearchExpression += " DeviceLogId>0";
            strLeaveTypeSearchExpression = "";

            strMultiShiftSearchExpression = "";
            strShiftGroupsSearchExpression = "";

            // The helper's second argument names the start column, and the end column is always
            // ToDate. A shift row matches if its start or its end falls in the range, or if it
            // spans the whole range.
            strEmplyeeMultiShiftSearchExpression = DatewiseFilterExpressionwithFromDateAndTodate("", "Shiftdate", FromDate, ToDate) + " and ";
            if (EmployeesIds != "")
            {
                strEmplyeeMultiShiftSearchExpression += " MultiShiftEmployeeShift.EmployeeId in (" + EmployeesIds + ") and ";
            }
            strEmplyeeMultiShiftSearchExpression += " MultiShiftEmployeeShiftId>0";

            // Same overlap test on LeaveDate/ToDate, then only approved leave rows for the chosen
            // employees.
            strEmployeeLeaveSearchExpression = DatewiseFilterExpressionwithFromDateAndTodate("", "LeaveDate", FromDate, ToDate) + " and ";
            if (EmployeesIds != "")
            {
                strEmployeeLeaveSearchExpression += " EmployeeId in (" + EmployeesIds + ")  and ";
            }
            strEmployeeLeaveSearchExpression += " IsApproved=true and EmployeeLeaveEntryId>0";

            // Unlike the filters above, this one uses no trailing "and" chain; the employee clause
            // is appended with a leading " and " only when ids exist.
            strAttendanceLogsSearchExpression = " AttendanceDate between #" + FromDate + "# and #" + ToDate + "# ";
            if (EmployeesIds != "")
            {
                strAttendanceLogsSearchExpression += " and EmployeeId in (" + EmployeesIds + ")";
            }

            Global_EmployeeDetails = objDataGridManagement.getDataGridRecords("AttCalculation_EmployeeDetails", strEmploySearchExpression, "", "");
            // Keying on EmployeeId lets Rows.Find look up one employee. Setting a key throws if
            // the loaded rows already repeat it.
            Global_EmployeeDetails.PrimaryKey = new System.Data.DataColumn[] { Global_EmployeeDetails.Columns["EmployeeId"] };
            Global_DepartmentMultiShiftDetails = objDataGridManagement.getDataGridRecords("DepartmentMultiShift", strShiftsSearchExpression, "", "");
            // The composite key requires at most one row per department per ShiftDate in the
            // fetched range, or setting it throws.
            Global_DepartmentMultiShiftDetails.PrimaryKey = new System.Data.DataColumn[] { Global_DepartmentMultiShiftDetails.Columns["DepartmentId"], Global_DepartmentMultiShiftDetails.Columns["ShiftDate"] };
            // The base device log source is loaded first with the same window filter. Rows from
            // the per-month tables are added to it below.
            Global_DeviceLogsDetails = objDataGridManagement.getDataGridRecords("AttCalculation_DeviceLogsDetails", strDeviceLogsSearchExpression, "", "");
            DateTime beginDate = Convert.ToDateTime(FromDate);
            // endDate is the last day of the punch window, so the months walked below reach the
            // month of ToDate + 1.
            DateTime endDate = Convert.ToDateTime(ToDate).AddDays(1);
            // Only the months from FromDate's month to the month of the day after ToDate, the end
            // of the log window, are queried. beginDate keeps its day of month as it steps forward
            // one month at a time.
            if (beginDate.Year == endDate.Year)
            {
                // Same-year case: the month number is compared directly. If FromDate is later than
                // ToDate, neither branch's loop body runs and only the base rows remain.
                while (beginDate.Month <= endDate.Month && beginDate.Year == endDate.Year)
                {
                    try
                    {
                        string Query = vw_AttCalculation_DeviceLogsDetails;
                        DataTable temp = new DataTable();
                        // Every "DeviceLogs" in the view text is replaced with the month table
                        // name, built from the month without a leading zero and the four-digit
                        // year, e.g. DeviceLogs_7_ followed by the year.
                        Query = Query.Replace("DeviceLogs", "DeviceLogs_" + (Convert.ToDateTime(beginDate).Month) + "_" + (Convert.ToDateTime(beginDate).Year));

                        eTime_FillDataTable(Query, strDeviceLogsSearchExpression, temp);
                        foreach (DataRow row in temp.Rows)
                        {
                            // ImportRow copies the row into the merged table, whose schema comes
                            // from the base source.
                            Global_DeviceLogsDetails.ImportRow(row);
                        }
                    }
                    catch (Exception ex)
                    {
                    }
                    beginDate = beginDate.AddMonths(1);
                }
            }
            else if (endDate.Year > beginDate.Year)
            {
                // Cross-year case: iteration continues while beginDate is in an earlier year, or
                // in the end year up to and including the end month. A range from November to
                // February thus visits November, December, January and February.
                while (beginDate.Year < endDate.Year || (beginDate.Year == endDate.Year && beginDate.Month <= endDate.Month))
                {
                    try
                    {
                        string Query = vw_AttCalculation_DeviceLogsDetails;

                        DataTable temp = new DataTable();
                        // Same table-name substitution as the same-year branch.
                        Query = Query.Replace("DeviceLogs", "DeviceLogs_" + (Convert.ToDateTime(beginDate).Month) + "_" + (Convert.ToDateTime(beginDate).Year));

                        eTime_FillDataTable(Query, strDeviceLogsSearchExpression, temp);
                        foreach (DataRow row in temp.Rows)
                        {
                            Global_DeviceLogsDetails.ImportRow(row);
                        }
                    }
                    catch (Exception ex)
                    {
                    }
                    beginDate = beginDate.AddMonths(1);
                }
            }
            // CopyToDataTable throws on an empty sequence, so deduplication runs only when there
            // are rows. Otherwise the base table is kept as loaded.
            if (Global_DeviceLogsDetails.Rows.Count > 0)
            {
                // Rows are grouped by EmployeeId and exact LogDate, and the first of each group is
                // kept. Two punches by one employee at the same timestamp collapse to one, even
                // from different devices or from both base and month tables. Field<int> and
                // Field<DateTime> require non-null values in these columns.
                Global_DeviceLogsDetails = (from row in Global_DeviceLogsDetails.AsEnumerable()
                                            group row by new
                                            {
                                                EmployeeId = row.Field<int>("EmployeeId"),
                                                LogDate = row.Field<DateTime>("LogDate")
                                            }
                                   into g
                                            select g.First()).CopyToDataTable();
            }
            // CopyToDataTable returns a table without a key, so the key is set afterwards. After
            // grouping on EmployeeId and LogDate, the triple with DeviceId is unique, and setting
            // the key succeeds.
            Global_DeviceLogsDetails.PrimaryKey = new DataColumn[]{
                                                           Global_DeviceLogsDetails.Columns["EmployeeId"],
                                                           Global_DeviceLogsDetails.Columns["DeviceId"],
                                                           Global_DeviceLogsDetails.Columns["LogDate"]
                                                        };
            // Device details are fetched with an empty filter and keyed by DeviceId.
            Global_DeviceDetails = objDataGridManagement.getDataGridRecords("AttCalculation_DeviceDetails", "", "", "");
            Global_DeviceDetails.PrimaryKey = new System.Data.DataColumn[] { Global_DeviceDetails.Columns["DeviceId"] };
            Global_HolidayDetails = objDataGridManagement.getDataGridRecords("AttCalculation_HolidayDetails", strHolidaySearchExpression, "", "");
            // Holidays are keyed per company per date, so a holiday lookup needs both CompanyId
            // and HolidayDate.
            Global_HolidayDetails.PrimaryKey = new System.Data.DataColumn[] { Global_HolidayDetails.Columns["CompanyId"], Global_HolidayDetails.Columns["HolidayDate"] };
            Global_LeaveTypeDetails = objDataGridManagement.getDataGridRecords("AttCalculation_LeaveTypeDetails", strLeaveTypeSearchExpression, "", "");
            Global_LeaveTypeDetails.PrimaryKey = new System.Data.DataColumn[] { Global_LeaveTypeDetails.Columns["LeaveTypeId"] };
            // Master settings get no key; only their first row is read below.
            Global_MasterSettingsDetails = objDataGridManagement.getDataGridRecords("AttCalculation_MasterSettingsDetails", "", "", "");
            Global_MultiShiftDetails = objDataGridManagement.getDataGridRecords("MultiShift_AttCalculation", strMultiShiftSearchExpression, "", "");
            Global_MultiShiftDetails.PrimaryKey = new System.Data.DataColumn[] { Global_MultiShiftDetails.Columns["MultiShiftId"] };
            Global_ShiftGroupDetails = objDataGridManagement.getDataGridRecords("ShiftGroup", "", "", "");
            Global_ShiftGroupDetails.PrimaryKey = new System.Data.DataColumn[] { Global_ShiftGroupDetails.Columns["ShiftGroupId"] };


            // Companies, departments and categories are fetched with empty filters and left
            // without primary keys, so lookups on them need Select or a scan rather than
            // Rows.Find.
            Global_CompanyDetails = objDataGridManagement.getDataGridRecords("AttCalculation_Companies", "", "", "");
            Global_CompanyDepartmentDetails = objDataGridManagement.getDataGridRecords("AttCalculation_Departments", "", "", "");
            Global_CategoryDetails = objDataGridManagement.getDataGridRecords("AttCalculation_Categories", "", "", "");
            Global_EmployeeMultiShiftDetails = objDataGridManagement.getDataGridRecords("MultiShiftEmployeeShift", strEmplyeeMultiShiftSearchExpression, "", "");
            // Keyed by EmployeeId and Shiftdate. Each employee may have only one shift row per
            // start date within the fetched rows.
            Global_EmployeeMultiShiftDetails.PrimaryKey = new System.Data.DataColumn[] { Global_EmployeeMultiShiftDetails.Columns["EmployeeId"], Global_EmployeeMultiShiftDetails.Columns["Shiftdate"] };
            Global_EmployeeLeaveDetails = objDataGridManagement.getDataGridRecords("AttCalculation_EmployeeLeaveEntry", strEmployeeLeaveSearchExpression, "", "");
            // The key order here is LeaveDate then EmployeeId, so Rows.Find must pass the values
            // in that order. The attendance log key below also puts the date first.
            Global_EmployeeLeaveDetails.PrimaryKey = new System.Data.DataColumn[] { Global_EmployeeLeaveDetails.Columns["LeaveDate"], Global_EmployeeLeaveDetails.Columns["EmployeeId"] };
            Global_AttendanceLogsDetails = objDataGridManagement.getDataGridRecords("MultiShiftAttendanceLogs_AttClaculation", strAttendanceLogsSearchExpression, "", "");
            Global_AttendanceLogsDetails.PrimaryKey = new System.Data.DataColumn[] { Global_AttendanceLogsDetails.Columns["AttendanceDate"], Global_AttendanceLogsDetails.Columns["EmployeeId"] };


            System.Data.DataRow Drow;

            // Rows[0] throws IndexOutOfRangeException when the master settings source returns no
            // rows. At least one row is therefore a precondition of the constructor.
            Drow = Global_MasterSettingsDetails.Rows[0];
            // These values replace the field defaults of 1. Convert.ToInt16 throws
            // OverflowException for values outside the short range.
            App_MasterSettings_PunchBeginDuration = Convert.ToInt16(Drow["PunchBeginDuration"]);
            App_MasterSettings_MinDiffBetweenTwoPunch = Convert.ToInt16(Drow["MinDiffBetweenTwoPunch"]);
            App_MasterSettings_ShiftBeginTime = Convert.ToString(Drow["ShiftBeginTime"]);
            App_MasterSettings_ShiftEndTime = Convert.ToString(Drow["ShiftEndTime"]);
            // AttendanceYearStartOn is split on '-': the first part is taken as the date and the
            // second as the month, so "1-4" gives date "1" and month "4". Text without a '-' makes
            // index 1 throw.
            App_MasterSettings_AttendanceYearStartDate = Convert.ToString(Drow["AttendanceYearStartOn"]).Split('-')[0];
            App_MasterSettings_AttendanceYearStartMonth = Convert.ToString(Drow["AttendanceYearStartOn"]).Split('-')[1];
            App_MasterSettings_IsFixedShift = Convert.ToBoolean(Drow["IsFixedShift"]);
            App_MasterSettings_IsDeviceCodeSame = Convert.ToBoolean(Drow["IsDeviceCodeSame"]);
            App_MasterSettings_IsAutoShift = Convert.ToBoolean(Drow["IsAutoShift"]);
        }
        #endregion "MultiShift Constructors"

        #region "Public Variables"
        /// <summary>
        /// Every Global_ table below except Global_ShiftRotationMasterShiftDetails is filled by the
        /// constructor. The Employee_ and Local_ tables and the DataView are not set there.
        /// </summary>
        public DataTable Global_EmployeeDetails;
        public DataTable Global_CompanyDetails;
        public DataTable Global_CompanyDepartmentDetails;

        public DataTable Global_CategoryDetails;
        public DataTable Global_DepartmentMultiShiftDetails;
        public DataTable Global_DeviceLogsDetails;
        public DataTable Global_DeviceDetails;
        public DataTable Global_HolidayDetails;
        public DataTable Global_LeaveTypeDetails;
        public DataTable Global_MasterSettingsDetails;
        public DataTable Global_MultiShiftDetails;
        public DataTable Global_ShiftGroupDetails;
        public DataTable Global_EmployeeMultiShiftDetails;
        public DataTable Global_ShiftRotationMasterShiftDetails;
        public DataTable Global_EmployeeLeaveDetails;
        public DataTable Global_AttendanceLogsDetails;
        public DataTable Employee_DeviceLogsDetails;
        public DataTable Local_DeviceLogsDetails;
        public DataTable Local_AttendanceLogsDetails;
        public DataTable Local_EmployeeMultiShiftDetails;
        public DataTable Local_EmployeeLeaveDetails;
        private DataView objAttCalculationPunchDataView;

        /// <summary>
        /// Seventeen status codes in three groups, described by the trailing comments.
        /// </summary>
        public string[] AttendanceCalculationStatus = new string[] {"P","A","½P","HP","WOP","WOA","HOA","H","WO",//Absent Days or WeekOFF Days
			                                                               "½PLD", "½PPLD", "ALD", "APLD",     //Set Casual Lave Descriptions
			                                                               "½PCL","½PL","½PE","ACL"            //Calaculation Completed Descriptions
		                                                               };

        /// <summary>
        /// Groups 1 to 9 each repeat the same eleven fields, and every group's id starts at 3. The
        /// constructor does not assign them.
        /// </summary>
        int App_Shift_MultiShiftId1 = 3;
        DateTime App_Shift_MultiShiftBeginTime1;
        DateTime App_Shift_MultiShiftEndTime1;
        int App_MultiShift_Duration1 = 0;
        int App_MultiShift_PunchBeginDuration1 = 0;
        int App_MultiShift_PunchEndDuration1 = 0;
        bool App_MultiShift_IsPunchBeginDuration1 = false;
        bool App_MultiShift_IsPunchEndDuration1 = false;
        bool App_MultiShift_IsGraceTimeApplicable1 = false;
        int App_MultiShift_GraceTime1 = 0;
        bool APP_MultiShift_IsEndOnNextDay1 = false;

        int App_Shift_MultiShiftId2 = 3;
        DateTime App_Shift_MultiShiftBeginTime2;
        DateTime App_Shift_MultiShiftEndTime2;
        int App_MultiShift_Duration2 = 0;
        int App_MultiShift_PunchBeginDuration2 = 0;
        int App_MultiShift_PunchEndDuration2 = 0;
        bool App_MultiShift_IsPunchBeginDuration2 = false;
        bool App_MultiShift_IsPunchEndDuration2 = false;
        bool App_MultiShift_IsGraceTimeApplicable2 = false;
        int App_MultiShift_GraceTime2 = 0;
        bool APP_MultiShift_IsEndOnNextDay2 = false;

        int App_Shift_MultiShiftId3 = 3;
        DateTime App_Shift_MultiShiftBeginTime3;
        DateTime App_Shift_MultiShiftEndTime3;
        int App_MultiShift_Duration3 = 0;
        int App_MultiShift_PunchBeginDuration3 = 0;
        int App_MultiShift_PunchEndDuration3 = 0;
        bool App_MultiShift_IsPunchBeginDuration3 = false;
        bool App_MultiShift_IsPunchEndDuration3 = false;
        bool App_MultiShift_IsGraceTimeApplicable3 = false;
        int App_MultiShift_GraceTime3 = 0;
        bool APP_MultiShift_IsEndOnNextDay3 = false;

        int App_Shift_MultiShiftId4 = 3;
        DateTime App_Shift_MultiShiftBeginTime4;
        DateTime App_Shift_MultiShiftEndTime4;
        int App_MultiShift_Duration4 = 0;
        int App_MultiShift_PunchBeginDuration4 = 0;
        int App_MultiShift_PunchEndDuration4 = 0;
        bool App_MultiShift_IsPunchBeginDuration4 = false;
        bool App_MultiShift_IsPunchEndDuration4 = false;
        bool App_MultiShift_IsGraceTimeApplicable4 = false;
        int App_MultiShift_GraceTime4 = 0;
        bool APP_MultiShift_IsEndOnNextDay4 = false;

        int App_Shift_MultiShiftId5 = 3;
        DateTime App_Shift_MultiShiftBeginTime5;
        DateTime App_Shift_MultiShiftEndTime5;
        int App_MultiShift_Duration5 = 0;
        int App_MultiShift_PunchBeginDuration5 = 0;
        int App_MultiShift_PunchEndDuration5 = 0;
        bool App_MultiShift_IsPunchBeginDuration5 = false;
        bool App_MultiShift_IsPunchEndDuration5 = false;
        bool App_MultiShift_IsGraceTimeApplicable5 = false;
        int App_MultiShift_GraceTime5 = 0;
        bool APP_MultiShift_IsEndOnNextDay5 = false;

        int App_Shift_MultiShiftId6 = 3;
        DateTime App_Shift_MultiShiftBeginTime6;
        DateTime App_Shift_MultiShiftEndTime6;
        int App_MultiShift_Duration6 = 0;
        int App_MultiShift_PunchBeginDuration6 = 0;
        int App_MultiShift_PunchEndDuration6 = 0;
        bool App_MultiShift_IsPunchBeginDuration6 = false;
        bool App_MultiShift_IsPunchEndDuration6 = false;
        bool App_MultiShift_IsGraceTimeApplicable6 = false;
        int App_MultiShift_GraceTime6 = 0;
        bool APP_MultiShift_IsEndOnNextDay6 = false;

        int App_Shift_MultiShiftId7 = 3;
        DateTime App_Shift_MultiShiftBeginTime7;
        DateTime App_Shift_MultiShiftEndTime7;
        int App_MultiShift_Duration7 = 0;
        int App_MultiShift_PunchBeginDuration7 = 0;
        int App_MultiShift_PunchEndDuration7 = 0;
        bool App_MultiShift_IsPunchBeginDuration7 = false;
        bool App_MultiShift_IsPunchEndDuration7 = false;
        bool App_MultiShift_IsGraceTimeApplicable7 = false;
        int App_MultiShift_GraceTime7 = 0;
        bool APP_MultiShift_IsEndOnNextDay7 = false;

        int App_Shift_MultiShiftId8 = 3;
        DateTime App_Shift_MultiShiftBeginTime8;
        DateTime App_Shift_MultiShiftEndTime8;
        int App_MultiShift_Duration8 = 0;
        int App_MultiShift_PunchBeginDuration8 = 0;
        int App_MultiShift_PunchEndDuration8 = 0;
        bool App_MultiShift_IsPunchBeginDuration8 = false;
        bool App_MultiShift_IsPunchEndDuration8 = false;
        bool App_MultiShift_IsGraceTimeApplicable8 = false;
        int App_MultiShift_GraceTime8 = 0;
        bool APP_MultiShift_IsEndOnNextDay8 = false;

        int App_Shift_MultiShiftId9 = 3;
        DateTime App_Shift_MultiShiftBeginTime9;
        DateTime App_Shift_MultiShiftEndTime9;
        int App_MultiShift_Duration9 = 0;
        int App_MultiShift_PunchBeginDuration9 = 0;
        int App_MultiShift_PunchEndDuration9 = 0;
        bool App_MultiShift_IsPunchBeginDuration9 = false;
        bool App_MultiShift_IsPunchEndDuration9 = false;
        bool App_MultiShift_IsGraceTimeApplicable9 = false;
        int App_MultiShift_GraceTime9 = 0;
        bool APP_MultiShift_IsEndOnNextDay9 = false;



        /// <summary>
        /// Category fields keep their declared defaults in this constructor. App_Category_MinOT
        /// alone is a nullable int.
        /// </summary>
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
        string App_Category_OTFormula = "";
        string App_Category_WeeklyOff1Day = "";
        string App_Category_WeeklyOff2Day = "";
        string App_Category_WeeklyOff2days = "";
        string App_Category_AbsentType = "";
        string App_Category_ForSinglePunch = "";

        /// <summary>
        /// Defaults that stand until the constructor overwrites them from the master settings row.
        /// </summary>
        int App_MasterSettings_PunchBeginDuration = 1;
        int App_MasterSettings_MinDiffBetweenTwoPunch = 1;
        string App_MasterSettings_ShiftBeginTime = "";
        string App_MasterSettings_ShiftEndTime = "";
        string App_MasterSettings_AttendanceYearStartMonth = "";
        string App_MasterSettings_AttendanceYearStartDate = "";
        bool App_MasterSettings_IsFixedShift = false;
        bool App_MasterSettings_IsDeviceCodeSame = false;
        bool App_MasterSettings_IsAutoShift = false;

        //Current Employee Details

        int App_Employee_CategoryId = 1;
        /// <summary>
        /// Company, department and shift ids for the current employee keep these defaults in the
        /// constructor.
        /// </summary>
        int App_Employee_CompanyId = 1;
        int App_Employee_DepartmentId = 1;
        int App_Employee_ShiftRotationMasterId = 0;
        int App_Employee_ShiftGroupId = 0;
        #endregion "Public Variables"


        #region Methods
        /// <summary>
        /// Builds an overlap filter between a range and rows that have a start column (named by
        /// FromDateName) and an end column fixed as ToDate. For range 10–20: a row 12–25 matches
        /// the first clause and a row 5–15 the second. A row 5–25 matches the third, while a row
        /// 5–8 matches none. A non-empty FilterExpression is extended with " and (...)".
        /// </summary>
        public static string DatewiseFilterExpressionwithFromDateAndTodate(string FilterExpression, string FromDateName, string FromDate, string ToDate)
        {
            if (FilterExpression != "")
            {
                FilterExpression += " and ((" + FromDateName + " >= #" + FromDate + "# and ";
            }
            else
            {
                FilterExpression = "  ((" + FromDateName + " >= #" + FromDate + "# and ";
            }
            // Closes the first clause: start date inside the range.
            FilterExpression += FromDateName + " <= #" + ToDate + "#) or ";

            // Second clause: end date inside the range.
            FilterExpression += " (ToDate >= #" + FromDate + "# and ";
            FilterExpression += " ToDate <= #" + ToDate + "# ) or ";

            // Third clause: the row starts on or before FromDate and ends on or after ToDate,
            // covering the whole range. The double closing parenthesis ends the group opened
            // above.
            FilterExpression += " (" + FromDateName + " <= #" + FromDate + "# and ";
            FilterExpression += " ToDate >= #" + ToDate + "# ))";
            return FilterExpression;
        }

        /// <summary>
        /// Turns a comma-separated id list into one that holds only integers. Entries that do not
        /// parse are dropped, and the survivors are written back in invariant integer form. For
        /// example, "12, x, 7" gives "12,7".
        /// </summary>
        private static string ToSafeIdList(string Ids)
        {
            List<string> safeIds = new List<string>();
            foreach (string id in Ids.Split(','))
            {
                int value;
                // Trim lets entries such as " 7" parse; empty entries from doubled or trailing
                // commas fail TryParse and are skipped.
                if (int.TryParse(id.Trim(), out value))
                    safeIds.Add(value.ToString());
            }
            // If text was given but nothing parsed, as with "abc", the result is "0". An "in
            // (...)" clause built from it is then never empty. A blank or empty input still
            // returns "", and the callers treat that as no filter.
            if (safeIds.Count == 0 && Ids.Trim() != "")
                safeIds.Add("0");
            return string.Join(",", safeIds.ToArray());
        }
        #endregion Methods
    }
}
