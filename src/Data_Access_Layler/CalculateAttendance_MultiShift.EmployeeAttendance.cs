/*
 * Computes multi-shift attendance for one employee over an inclusive date range, one day at a
 * time. CalculateEmployeeAttendance loads the employee's and category's settings into shared App_
 * fields. It copies that employee's punches, shifts, leaves and attendance rows into per-employee
 * tables, then calls CalculateAttendanceByEmployeeId once per day in ascending order. Each day's
 * call selects that day's punches, runs the holiday, weekly-off, leave and special-off checks, and
 * resolves the shifts. For a shift that ends the next day, it widens the punch window and removes
 * those punches from the shared employee punch table so the following day does not count them
 * again. It then labels alternate in/out devices, builds punch summary strings, drops punches too
 * close to their predecessor, sets per-shift status and saves the record, so the setup must run
 * first and the days must run in order.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using eTimeMate_Library.ClassObj;
using eTimeMate_Library.Data_Access_Layler;
namespace eTimeMate_Library.Data_Access_Layler
{
    public partial class CalculateAttendance_MultiShift : eTimeMate.DatabaseGlobal
    {
        /// <summary>
        /// Precondition: Global_EmployeeDetails must hold a row for EmployeeId and
        /// Global_CategoryDetails a row for its CategoryId. Every lookup takes element [0] of the
        /// Select result, and an empty result throws IndexOutOfRangeException. EmployeeId is pasted
        /// into the filter text, so it must be a numeric string.
        /// </summary>
        public void CalculateEmployeeAttendance(string FromDate, string ToDate, string EmployeeId)
        {
            // Convert.ToInt16 requires the stored id to fit in -32768..32767; a larger value
            // throws OverflowException before it is widened to int.
            int CategoryId = Convert.ToInt16(Global_EmployeeDetails.Select("EmployeeId=" + EmployeeId)[0]["CategoryId"]);
            App_Employee_CategoryId = CategoryId;
            // CompanyId and DepartmentId are read with Field<int>, which needs a non-null int
            // column.
            App_Employee_CompanyId = Global_EmployeeDetails.Select("EmployeeId=" + EmployeeId)[0].Field<int>("CompanyId");
            App_Employee_DepartmentId = Global_EmployeeDetails.Select("EmployeeId=" + EmployeeId)[0].Field<int>("DepartmentId");
            App_Employee_ShiftGroupId = Convert.ToInt16(Global_EmployeeDetails.Select("EmployeeId=" + EmployeeId)[0]["ShiftGroupId"]);
            // A missing rotation master (DBNull) becomes 0 instead of failing the conversion.
            App_Employee_ShiftRotationMasterId = Global_EmployeeDetails.Select("EmployeeId=" + EmployeeId)[0]["ShiftRotationMasterId"] != DBNull.Value ? Convert.ToInt16(Global_EmployeeDetails.Select("EmployeeId=" + EmployeeId)[0]["ShiftRotationMasterId"]) : 0;
            DataRow dr = Global_CategoryDetails.Select("CategoryId=" + CategoryId)[0];
            App_Employee_CategoryId = CategoryId;
            // Every numeric and flag setting below follows one pattern: a DBNull number becomes 0
            // and a DBNull flag becomes false, so an unset option acts as switched off. For
            // example, a null MinOT gives App_Category_MinOT = 0.
            App_Category_MinOT = dr["MinOT"] != DBNull.Value ? Convert.ToInt16(dr["MinOT"]) : 0;
            App_Category_IsMaxOT = dr["IsMaxOT"] != DBNull.Value && Convert.ToBoolean(dr["IsMaxOT"]);
            App_Category_MaxOT = dr["MaxOT"] != DBNull.Value ? Convert.ToInt16(dr["MaxOT"]) : 0;
            App_Category_GraceTimeForLateComing = dr["GraceTimeForLateComing"] != DBNull.Value ? Convert.ToInt16(dr["GraceTimeForLateComing"]) : 0;
            App_Category_GracetimeForEarlyGoing = dr["GracetimeForEarlyGoing"] != DBNull.Value ? Convert.ToInt16(dr["GracetimeForEarlyGoing"]) : 0;
            App_Category_IsCalculateHalfForLessWorkDuration = dr["IsCHalfForLessD"] != DBNull.Value && Convert.ToBoolean(dr["IsCHalfForLessD"]);
            App_Category_CalculateHalfForLessWorkDurationMins = dr["CHalfForLessDMins"] != DBNull.Value ? Convert.ToInt16(dr["CHalfForLessDMins"]) : 0;
            App_Category_IsCalculateAbsentWorkdurationisLessThan = dr["IsCAbsentDisLessThan"] != DBNull.Value && Convert.ToBoolean(dr["IsCAbsentDisLessThan"]);
            App_Category_CalculateAbsentWorkdurationisLessThanMins = dr["CAbsentDisLessThanMins"] != DBNull.Value ? Convert.ToInt16(dr["CAbsentDisLessThanMins"]) : 0;
            App_Category_IsCalculateHalfForLessWorkDuration_PartialDay = dr["IsCHalfForLessD_P"] != DBNull.Value && Convert.ToBoolean(dr["IsCHalfForLessD_P"]);
            App_Category_CalculateHalfForLessWorkDurationMins_PartialDay = dr["CHalfForLessDMins_P"] != DBNull.Value ? Convert.ToInt16(dr["CHalfForLessDMins_P"]) : 0;
            App_Category_IsCalculateAbsentWorkdurationisLessThan_PartialDay = dr["IsCAbsentDisLessThan_P"] != DBNull.Value && Convert.ToBoolean(dr["IsCAbsentDisLessThan_P"]);
            App_Category_CalculateAbsentWorkdurationisLessThanMins_PartialDay = dr["CAbsentDisLessThanMins_P"] != DBNull.Value ? Convert.ToInt16(dr["CAbsentDisLessThanMins_P"]) : 0;
            App_Category_LateDay = dr["LateDay"] != DBNull.Value ? Convert.ToInt16(dr["LateDay"]) : 0;
            App_Category_MarkHalfDay_LateByMins = dr["MarkHalfDay_LateByMins"] != DBNull.Value ? Convert.ToInt16(dr["MarkHalfDay_LateByMins"]) : 0;
            App_Category_MarkHalfDay_EarlyGoing = dr["MarkHalfDay_EarlyGoing"] != DBNull.Value ? Convert.ToInt16(dr["MarkHalfDay_EarlyGoing"]) : 0;
            App_Category_IsConsiderFirstAndLastPunch = dr["IsConsiderFirstAndLastPunch"] != DBNull.Value && Convert.ToBoolean(dr["IsConsiderFirstAndLastPunch"]);
            App_Category_IsNeglectLastInPunch = dr["IsNeglectLastInPunch"] != DBNull.Value && Convert.ToBoolean(dr["IsNeglectLastInPunch"]);
            App_Category_IsConsiderEarlyComingPunch = dr["IsConsiderEarlyComingPunch"] != DBNull.Value && Convert.ToBoolean(dr["IsConsiderEarlyComingPunch"]);
            App_Category_IsConsiderLateGoingPunch = dr["IsConsiderLateGoingPunch"] != DBNull.Value && Convert.ToBoolean(dr["IsConsiderLateGoingPunch"]);
            App_Category_IsDeductBreakHourFromWorkDuration = dr["IsDeductBreakHourFromD"] != DBNull.Value && Convert.ToBoolean(dr["IsDeductBreakHourFromD"]);
            App_Category_IsPrefixMarkWOAndHAbsent = dr["IsPrefixMarkWOAndHAbsent"] != DBNull.Value && Convert.ToBoolean(dr["IsPrefixMarkWOAndHAbsent"]);
            App_Category_IsSuffixMarkWOAndHAbsent = dr["IsSuffixMarkWOAndHAbsent"] != DBNull.Value && Convert.ToBoolean(dr["IsSuffixMarkWOAndHAbsent"]);
            App_Category_IsBothMarkWOAndHAbsent = dr["IsBothMarkWOAndHAbsent"] != DBNull.Value && Convert.ToBoolean(dr["IsBothMarkWOAndHAbsent"]);
            App_Category_IsMark = dr["IsMark"] != DBNull.Value && Convert.ToBoolean(dr["IsMark"]);
            App_Category_IsMarkHalfDay_LateBy = dr["IsMarkHalfDay_LateBy"] != DBNull.Value && Convert.ToBoolean(dr["IsMarkHalfDay_LateBy"]);
            App_Category_IsMarkHalfDay_EarlyGoing = dr["IsMarkHalfDay_EarlyGoing"] != DBNull.Value && Convert.ToBoolean(dr["IsMarkHalfDay_EarlyGoing"]);
            // Text settings are taken with ToString and have no DBNull check.
            App_Category_OTFormula = dr["OTFormula"].ToString();
            App_Category_IsWeeklyOff1 = dr["IsWeeklyOff1"] != DBNull.Value && Convert.ToBoolean(dr["IsWeeklyOff1"]);
            App_Category_IsWeeklyOff2 = dr["IsWeeklyOff2"] != DBNull.Value && Convert.ToBoolean(dr["IsWeeklyOff2"]);
            App_Category_WeeklyOff1Day = dr["WeeklyOff1Day"].ToString();
            App_Category_WeeklyOff2Day = dr["WeeklyOff2Day"].ToString();
            App_Category_WeeklyOff2days = dr["WeeklyOff2days"].ToString();
            App_Category_AbsentType = dr["AbsentType"].ToString();
            App_Category_ForSinglePunch = dr["ForSinglePunch"].ToString();
            DataGridManagement objDataGrid = new DataGridManagement();

            // Each global table is narrowed to this employee, sorted ascending and copied with
            // ToTable. CalculateAttendanceByEmployeeId removes rows from
            // Employee_DeviceLogsDetails. Because it is a copy, those removals never reach
            // Global_DeviceLogsDetails, yet they persist across the days of this range.
            DataView dv = new DataView(Global_DeviceLogsDetails, "EmployeeId=" + EmployeeId, "LogDate asc ", DataViewRowState.CurrentRows);
            Employee_DeviceLogsDetails = dv.ToTable();
            dv = new DataView(Global_EmployeeMultiShiftDetails, "EmployeeId=" + EmployeeId, "Shiftdate asc ", DataViewRowState.CurrentRows);
            Local_EmployeeMultiShiftDetails = dv.ToTable();
            dv = new DataView(Global_EmployeeLeaveDetails, "EmployeeId=" + EmployeeId, "LeaveDate asc ", DataViewRowState.CurrentRows);
            Local_EmployeeLeaveDetails = dv.ToTable();
            dv = new DataView(Global_AttendanceLogsDetails, "EmployeeId=" + EmployeeId, "AttendanceDate asc ", DataViewRowState.CurrentRows);
            Local_AttendanceLogsDetails = dv.ToTable();
            // Both bounds are parsed by Convert.ToDateTime and cut to midnight, so any time part
            // is ignored. The range is inclusive: equal bounds process one day, and a FromDate
            // after ToDate processes none.
            DateTime StartDate = Convert.ToDateTime(FromDate).Date;
            DateTime EndDate = Convert.ToDateTime(ToDate).Date;
            while (StartDate <= EndDate)
            {
                // Days must go oldest first: a next-day shift on one day removes the following
                // day's early punches before that day is calculated. The date is passed as
                // yyyy-MM-dd, and the per-day method appends a time to it.
                CalculateAttendanceByEmployeeId(EmployeeId, StartDate.ToString("yyyy-MM-dd"));
                StartDate = StartDate.AddDays(1);
            }
        }
        /// <summary>
        /// Calculates and saves one day's record for one employee. It reads and changes shared
        /// class state: the App_ fields, Employee_DeviceLogsDetails, Local_DeviceLogsDetails and
        /// objAttCalculationPunchDataView.
        /// </summary>
        public void CalculateAttendanceByEmployeeId(string EmployeeId, string AttendanceDate)
        {
            // Every shift id is reset to 1, and every next-day flag cleared, before each day, so
            // values from the previous day do not carry over into GetEmployeeShiftId.
            App_Shift_MultiShiftId1 = 1;
            App_Shift_MultiShiftId2 = 1;
            App_Shift_MultiShiftId3 = 1;
            App_Shift_MultiShiftId4 = 1;
            App_Shift_MultiShiftId5 = 1;
            App_Shift_MultiShiftId6 = 1;
            App_Shift_MultiShiftId7 = 1;
            App_Shift_MultiShiftId8 = 1;
            App_Shift_MultiShiftId9 = 1;
            APP_MultiShift_IsEndOnNextDay1 = APP_MultiShift_IsEndOnNextDay2 = APP_MultiShift_IsEndOnNextDay3 = APP_MultiShift_IsEndOnNextDay4 = APP_MultiShift_IsEndOnNextDay5 = false;
            APP_MultiShift_IsEndOnNextDay6 = APP_MultiShift_IsEndOnNextDay7 = APP_MultiShift_IsEndOnNextDay8 = APP_MultiShift_IsEndOnNextDay9 = false;
            // The record is initialised before the employment check below. That check returns
            // before AddEditEmployeeMultiAttendanceLogs, so an inactive or relieved employee gets
            // nothing saved for this day.
            MultiShiftAttendanceLogs objAttendanceLogs = new MultiShiftAttendanceLogs();
            objAttendanceLogs.AttendanceDate = AttendanceDate;
            objAttendanceLogs.EmployeeId = Convert.ToInt16(EmployeeId);
            InitializeAttendanceLogs(objAttendanceLogs);
            // A RecordStatus of 0, or a DOR earlier than the attendance date, ends the day here.
            // Because of ||, the DOR column is only read when RecordStatus is not 0.
            if (Convert.ToInt16(Global_EmployeeDetails.Select("EmployeeId=" + EmployeeId)[0]["RecordStatus"]) == 0 || Convert.ToDateTime(Global_EmployeeDetails.Select("EmployeeId=" + EmployeeId)[0]["DOR"]) < Convert.ToDateTime(AttendanceDate)) { return; }
            // The first window covers the calendar day from 00:00 to 23:59 across every device;
            // the bounds are DateTime values formatted into the filter text.
            objAttCalculationPunchDataView = new DataView(Employee_DeviceLogsDetails, "LogDate >= '" + Convert.ToDateTime(AttendanceDate + " 00:00") + "' and LogDate <='" + Convert.ToDateTime(AttendanceDate + " 23:59") + "'", "LogDate asc", DataViewRowState.CurrentRows);
            objAttCalculationPunchDataView.AllowDelete = true;
            // The four day-type checks run while the view still holds punches from all devices,
            // including devices 1 and 3, which the next step removes.
            IsHoliday(objAttendanceLogs);
            IsWeeklyOff(objAttendanceLogs);
            IsOnLeave(objAttendanceLogs);
            IsOnSpecialOff(objAttendanceLogs);
            // ToTable snapshots the day's punches into a new table without devices 1 and 3. Later
            // deletes on this view therefore touch the copy, not Employee_DeviceLogsDetails.
            objAttCalculationPunchDataView = new DataView(objAttCalculationPunchDataView.ToTable(), "DeviceId not in(1,3)", "LogDate asc", DataViewRowState.CurrentRows);
            // GetEmployeeShiftId fills the shift ids, end times, durations and next-day flags used
            // below. The flags are tested in order 1 to 9, and only the first true one is handled.
            GetEmployeeShiftId(objAttendanceLogs);
            if (APP_MultiShift_IsEndOnNextDay1)

            {
                // For a shift ending the next day, the window is rebuilt from 00:00 of this day up
                // to the shift's end time plus its duration in minutes. For example, an end time
                // of 06:00 on the following day with a duration of 120 gives an upper bound of
                // 08:00 that day.
                objAttCalculationPunchDataView = new DataView(Employee_DeviceLogsDetails, "LogDate >= '" + Convert.ToDateTime(AttendanceDate + " 00:00") + "' and LogDate <='" + App_Shift_MultiShiftEndTime1.AddMinutes(App_MultiShift_Duration1) + "'", "LogDate asc", DataViewRowState.CurrentRows);
                // This copy must be taken before the removal loop below, because the view just
                // built reads Employee_DeviceLogsDetails live and would lose the punches once they
                // are removed. Each branch excludes device 3 and the device whose id equals its
                // shift number.
                objAttCalculationPunchDataView = new DataView(objAttCalculationPunchDataView.ToTable(), "DeviceId not in(1,3)", "LogDate asc", DataViewRowState.CurrentRows);
                // Every punch in the widened window is removed from Employee_DeviceLogsDetails,
                // whatever its device. The next day's call filters that same table, so it does not
                // count the next-day part of this shift again. Select returns an array, so
                // removing rows while looping over it is allowed.
                DataRow[] dRows = Employee_DeviceLogsDetails.Select("LogDate >= '" + Convert.ToDateTime(AttendanceDate + " 00:00") + "' and LogDate <='" + App_Shift_MultiShiftEndTime1.AddMinutes(App_MultiShift_Duration1) + "'", "LogDate asc", DataViewRowState.CurrentRows);
                foreach (DataRow oRow in dRows)
                {
                    DataRow oRow1 = oRow;
                    Employee_DeviceLogsDetails.Rows.Remove(oRow1);
                }
            }
            else if (APP_MultiShift_IsEndOnNextDay2)

            {
                // Branches 2 to 9 repeat the first branch with their own end time, duration and
                // device number.
                objAttCalculationPunchDataView = new DataView(Employee_DeviceLogsDetails, "LogDate >= '" + Convert.ToDateTime(AttendanceDate + " 00:00") + "' and LogDate <='" + App_Shift_MultiShiftEndTime2.AddMinutes(App_MultiShift_Duration2) + "'", "LogDate asc", DataViewRowState.CurrentRows);
                objAttCalculationPunchDataView = new DataView(objAttCalculationPunchDataView.ToTable(), "DeviceId not in(2,3)", "LogDate asc", DataViewRowState.CurrentRows);
                DataRow[] dRows = Employee_DeviceLogsDetails.Select("LogDate >= '" + Convert.ToDateTime(AttendanceDate + " 00:00") + "' and LogDate <='" + App_Shift_MultiShiftEndTime2.AddMinutes(App_MultiShift_Duration2) + "'", "LogDate asc", DataViewRowState.CurrentRows);
                foreach (DataRow oRow in dRows)
                {
                    DataRow oRow1 = oRow;
                    Employee_DeviceLogsDetails.Rows.Remove(oRow1);
                }
            }
            else if (APP_MultiShift_IsEndOnNextDay3)

            {
                objAttCalculationPunchDataView = new DataView(Employee_DeviceLogsDetails, "LogDate >= '" + Convert.ToDateTime(AttendanceDate + " 00:00") + "' and LogDate <='" + App_Shift_MultiShiftEndTime3.AddMinutes(App_MultiShift_Duration3) + "'", "LogDate asc", DataViewRowState.CurrentRows);
                // For shift 3 the filter lists device 3 twice, so only device 3 is excluded.
                objAttCalculationPunchDataView = new DataView(objAttCalculationPunchDataView.ToTable(), "DeviceId not in(3,3)", "LogDate asc", DataViewRowState.CurrentRows);
                DataRow[] dRows = Employee_DeviceLogsDetails.Select("LogDate >= '" + Convert.ToDateTime(AttendanceDate + " 00:00") + "' and LogDate <='" + App_Shift_MultiShiftEndTime3.AddMinutes(App_MultiShift_Duration3) + "'", "LogDate asc", DataViewRowState.CurrentRows);
                foreach (DataRow oRow in dRows)
                {
                    DataRow oRow1 = oRow;
                    Employee_DeviceLogsDetails.Rows.Remove(oRow1);
                }
            }
            else if (APP_MultiShift_IsEndOnNextDay4)

            {
                objAttCalculationPunchDataView = new DataView(Employee_DeviceLogsDetails, "LogDate >= '" + Convert.ToDateTime(AttendanceDate + " 00:00") + "' and LogDate <='" + App_Shift_MultiShiftEndTime4.AddMinutes(App_MultiShift_Duration4) + "'", "LogDate asc", DataViewRowState.CurrentRows);
                objAttCalculationPunchDataView = new DataView(objAttCalculationPunchDataView.ToTable(), "DeviceId not in(4,3)", "LogDate asc", DataViewRowState.CurrentRows);
                DataRow[] dRows = Employee_DeviceLogsDetails.Select("LogDate >= '" + Convert.ToDateTime(AttendanceDate + " 00:00") + "' and LogDate <='" + App_Shift_MultiShiftEndTime4.AddMinutes(App_MultiShift_Duration4) + "'", "LogDate asc", DataViewRowState.CurrentRows);
                foreach (DataRow oRow in dRows)
                {
                    DataRow oRow1 = oRow;
                    Employee_DeviceLogsDetails.Rows.Remove(oRow1);
                }
            }
            else if (APP_MultiShift_IsEndOnNextDay5)

            {
                objAttCalculationPunchDataView = new DataView(Employee_DeviceLogsDetails, "LogDate >= '" + Convert.ToDateTime(AttendanceDate + " 00:00") + "' and LogDate <='" + App_Shift_MultiShiftEndTime5.AddMinutes(App_MultiShift_Duration5) + "'", "LogDate asc", DataViewRowState.CurrentRows);
                objAttCalculationPunchDataView = new DataView(objAttCalculationPunchDataView.ToTable(), "DeviceId not in(5,3)", "LogDate asc", DataViewRowState.CurrentRows);
                DataRow[] dRows = Employee_DeviceLogsDetails.Select("LogDate >= '" + Convert.ToDateTime(AttendanceDate + " 00:00") + "' and LogDate <='" + App_Shift_MultiShiftEndTime5.AddMinutes(App_MultiShift_Duration5) + "'", "LogDate asc", DataViewRowState.CurrentRows);
                foreach (DataRow oRow in dRows)
                {
                    DataRow oRow1 = oRow;
                    Employee_DeviceLogsDetails.Rows.Remove(oRow1);
                }
            }
            else if (APP_MultiShift_IsEndOnNextDay6)

            {
                objAttCalculationPunchDataView = new DataView(Employee_DeviceLogsDetails, "LogDate >= '" + Convert.ToDateTime(AttendanceDate + " 00:00") + "' and LogDate <='" + App_Shift_MultiShiftEndTime6.AddMinutes(App_MultiShift_Duration6) + "'", "LogDate asc", DataViewRowState.CurrentRows);
                objAttCalculationPunchDataView = new DataView(objAttCalculationPunchDataView.ToTable(), "DeviceId not in(6,3)", "LogDate asc", DataViewRowState.CurrentRows);
                DataRow[] dRows = Employee_DeviceLogsDetails.Select("LogDate >= '" + Convert.ToDateTime(AttendanceDate + " 00:00") + "' and LogDate <='" + App_Shift_MultiShiftEndTime6.AddMinutes(App_MultiShift_Duration6) + "'", "LogDate asc", DataViewRowState.CurrentRows);
                foreach (DataRow oRow in dRows)
                {
                    DataRow oRow1 = oRow;
                    Employee_DeviceLogsDetails.Rows.Remove(oRow1);
                }
            }
            else if (APP_MultiShift_IsEndOnNextDay7)

            {
                objAttCalculationPunchDataView = new DataView(Employee_DeviceLogsDetails, "LogDate >= '" + Convert.ToDateTime(AttendanceDate + " 00:00") + "' and LogDate <='" + App_Shift_MultiShiftEndTime7.AddMinutes(App_MultiShift_Duration7) + "'", "LogDate asc", DataViewRowState.CurrentRows);
                objAttCalculationPunchDataView = new DataView(objAttCalculationPunchDataView.ToTable(), "DeviceId not in(7,3)", "LogDate asc", DataViewRowState.CurrentRows);
                DataRow[] dRows = Employee_DeviceLogsDetails.Select("LogDate >= '" + Convert.ToDateTime(AttendanceDate + " 00:00") + "' and LogDate <='" + App_Shift_MultiShiftEndTime7.AddMinutes(App_MultiShift_Duration7) + "'", "LogDate asc", DataViewRowState.CurrentRows);
                foreach (DataRow oRow in dRows)
                {
                    DataRow oRow1 = oRow;
                    Employee_DeviceLogsDetails.Rows.Remove(oRow1);
                }
            }
            else if (APP_MultiShift_IsEndOnNextDay8)

            {
                objAttCalculationPunchDataView = new DataView(Employee_DeviceLogsDetails, "LogDate >= '" + Convert.ToDateTime(AttendanceDate + " 00:00") + "' and LogDate <='" + App_Shift_MultiShiftEndTime8.AddMinutes(App_MultiShift_Duration8) + "'", "LogDate asc", DataViewRowState.CurrentRows);
                objAttCalculationPunchDataView = new DataView(objAttCalculationPunchDataView.ToTable(), "DeviceId not in(8,3)", "LogDate asc", DataViewRowState.CurrentRows);
                DataRow[] dRows = Employee_DeviceLogsDetails.Select("LogDate >= '" + Convert.ToDateTime(AttendanceDate + " 00:00") + "' and LogDate <='" + App_Shift_MultiShiftEndTime8.AddMinutes(App_MultiShift_Duration8) + "'", "LogDate asc", DataViewRowState.CurrentRows);
                foreach (DataRow oRow in dRows)
                {
                    DataRow oRow1 = oRow;
                    Employee_DeviceLogsDetails.Rows.Remove(oRow1);
                }
            }
            else if (APP_MultiShift_IsEndOnNextDay9)

            {
                objAttCalculationPunchDataView = new DataView(Employee_DeviceLogsDetails, "LogDate >= '" + Convert.ToDateTime(AttendanceDate + " 00:00") + "' and LogDate <='" + App_Shift_MultiShiftEndTime9.AddMinutes(App_MultiShift_Duration9) + "'", "LogDate asc", DataViewRowState.CurrentRows);
                objAttCalculationPunchDataView = new DataView(objAttCalculationPunchDataView.ToTable(), "DeviceId not in(9,3)", "LogDate asc", DataViewRowState.CurrentRows);
                DataRow[] dRows = Employee_DeviceLogsDetails.Select("LogDate >= '" + Convert.ToDateTime(AttendanceDate + " 00:00") + "' and LogDate <='" + App_Shift_MultiShiftEndTime9.AddMinutes(App_MultiShift_Duration9) + "'", "LogDate asc", DataViewRowState.CurrentRows);
                foreach (DataRow oRow in dRows)
                {
                    DataRow oRow1 = oRow;
                    Employee_DeviceLogsDetails.Rows.Remove(oRow1);
                }
            }
            // Local_DeviceLogsDetails becomes a fresh copy of whichever window was chosen. The
            // direction edits and duplicate deletes that follow all land in this table.
            Local_DeviceLogsDetails = objAttCalculationPunchDataView.ToTable();
            // The C# literal holds a single backslash, so it matches a DeviceDirection of
            // Alternate In\Out Device.
            DataRow[] drDeviceDetails = Global_DeviceDetails.Select("DeviceDirection='Alternate In\\Out Device'");
            foreach (DataRow dr in drDeviceDetails)
            {
                // Each alternate device's punches are ordered by time and labelled by position,
                // independently of other devices: first in, second out, third in. For example,
                // punches at 08:00, 12:00 and 13:00 get in, out, in, and an odd count leaves the
                // last punch as in.
                DataRow[] drLocal_DeviceLogsDetails = Local_DeviceLogsDetails.Select("DeviceId=" + dr["DeviceId"].ToString(), "LogDate asc", DataViewRowState.CurrentRows);
                for (int i = 0; i < drLocal_DeviceLogsDetails.Length; i++)
                {
                    DataRow drLog = drLocal_DeviceLogsDetails[i];
                    drLog.BeginEdit();
                    if (i % 2 == 0)
                    {
                        drLog["AttDirection"] = "in";
                    }
                    else
                    {
                        drLog["AttDirection"] = "out";
                    }
                    drLog.EndEdit();
                }
            }
            // The view now reads Local_DeviceLogsDetails directly. Delete on it marks rows in that
            // table as deleted, and ToTable, which takes current rows, leaves them out.
            objAttCalculationPunchDataView = Local_DeviceLogsDetails.AsDataView();
            string PunchRecords = "";
            string PunchDirections = "";
            string PunchDevicesName = "";
            string ReportPunchRecords = "";
            // With no punches the four punch strings are never assigned and keep whatever
            // InitializeAttendanceLogs set. Status is still computed below.
            if (objAttCalculationPunchDataView.ToTable().Rows.Count > 0)
            {
                // The four summary strings are built before the duplicate pass, so they list every
                // punch in the window, including ones deleted below. Each item ends with a comma,
                // for example 08:00(in),17:30(out),
                foreach (object drow in objAttCalculationPunchDataView.ToTable().Rows)
                {
                    DataRow dr = (DataRow)drow;
                    PunchDirections += dr["AttDirection"].ToString() + ",";
                    PunchRecords += Convert.ToDateTime(dr["LogDate"]).ToString("HH:mm") + "(" + dr["AttDirection"].ToString() + "),";
                    PunchDevicesName += dr["DeviceSName"].ToString() + ",";
                    // The report string tags device 5 punches with ME and device 2 punches with
                    // OD; other devices get no tag.
                    ReportPunchRecords += Convert.ToDateTime(dr["LogDate"]).ToString("HH:mm") + "(" + dr["AttDirection"].ToString() + ")" + (dr["DeviceId"].ToString() == "5" ? "ME" : dr["DeviceId"].ToString() == "2" ? "OD" : "") + ",";
                }
                objAttendanceLogs.PunchRecords = PunchRecords;
                objAttendanceLogs.PunchDirections = PunchDirections;
                objAttendanceLogs.PunchDevicesName = PunchDevicesName;
                objAttendanceLogs.ReportPunchRecords = ReportPunchRecords;
                // Each punch is compared with the last kept punch before it. If the gap is at most
                // App_MasterSettings_MinDiffBetweenTwoPunch minutes, the punch is deleted and i
                // steps back, so the next punch meets the same predecessor. With a setting of 2
                // and punches at 08:00, 08:01 and 08:03, 08:01 (gap 1) is deleted and 08:03 (gap 3
                // from 08:00) is kept. The count is re-read each pass because ToTable omits
                // deleted rows.
                for (int i = 1; i < objAttCalculationPunchDataView.ToTable().Rows.Count; i++)
                {
                    Double DateDiffMinute = CommonFunction.DateDiff(DateInterval.Minute, objAttCalculationPunchDataView.ToTable().Rows[i - 1]["LogDate"].ToString(), objAttCalculationPunchDataView.ToTable().Rows[i]["LogDate"].ToString());
                    if (App_MasterSettings_MinDiffBetweenTwoPunch >= DateDiffMinute)
                    {

                        objAttCalculationPunchDataView.Delete(i);
                        i--;

                    }
                }
                // In and out times and devices are worked out only when the day had punches, and
                // only after the duplicate pass.
                GetEmployeeIntime_OutTime_InDeviceId_OutDeviceId(objAttendanceLogs);
            }
            // Each shift not already marked P gets a status from its work duration, even on a day
            // with no punches; shifts already at P keep it.
            if (objAttendanceLogs.MultiShift1StatusCode != "P") { SetStatusAccordingEmployeeWorkDurationForShift1(objAttendanceLogs); }
            if (objAttendanceLogs.MultiShift2StatusCode != "P") { SetStatusAccordingEmployeeWorkDurationForShift2(objAttendanceLogs); }
            if (objAttendanceLogs.MultiShift3StatusCode != "P") { SetStatusAccordingEmployeeWorkDurationForShift3(objAttendanceLogs); }
            if (objAttendanceLogs.MultiShift4StatusCode != "P") { SetStatusAccordingEmployeeWorkDurationForShift4(objAttendanceLogs); }
            if (objAttendanceLogs.MultiShift5StatusCode != "P") { SetStatusAccordingEmployeeWorkDurationForShift5(objAttendanceLogs); }
            if (objAttendanceLogs.MultiShift6StatusCode != "P") { SetStatusAccordingEmployeeWorkDurationForShift6(objAttendanceLogs); }
            if (objAttendanceLogs.MultiShift7StatusCode != "P") { SetStatusAccordingEmployeeWorkDurationForShift7(objAttendanceLogs); }
            if (objAttendanceLogs.MultiShift8StatusCode != "P") { SetStatusAccordingEmployeeWorkDurationForShift8(objAttendanceLogs); }
            if (objAttendanceLogs.MultiShift9StatusCode != "P") { SetStatusAccordingEmployeeWorkDurationForShift9(objAttendanceLogs); }
            // The day's record is saved only on this path; the early return for inactive or
            // relieved employees skips it.
            AddEditEmployeeMultiAttendanceLogs(objAttendanceLogs);
        }
    }
}
