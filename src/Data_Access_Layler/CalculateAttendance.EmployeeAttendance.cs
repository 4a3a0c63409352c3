/*
 * Runs the attendance calculation for one employee over a date range, working from in-memory
 * tables that the inherited database base class holds. It first looks up the employee's category,
 * company, department and shift rotation, then copies that category's rule columns into
 * App_Category_* fields. Next it builds sorted per-employee copies of the shift, device log, leave
 * and attendance tables. Finally it calls CalculateAttendanceByEmployeeId once per day. All of
 * this shared field state is set before the first per-day call.
 */
using System;
using System.Linq;
using System.Data;
using System.Windows.Forms;

namespace eTimeMate_Library.Data_Access_Layler
{    
    public partial class CalculateAttendance : eTimeMate.DatabaseGlobal
    {
        #region CalculateAttendanceByEmployeeId
        /// <summary>
        /// EmployeeId is concatenated directly into DataTable filter expressions, so it must be a
        /// bare numeric id as stored in the EmployeeId column. FromDate and ToDate are strings that
        /// Convert.ToDateTime must be able to parse in the current culture.
        /// </summary>
        public void CalculateEmployeeAttendance(string FromDate, string ToDate, string EmployeeId)
        {
            // The start is moved back one day, so the loop also recalculates the previous day. For
            // example, a request for the 10th to the 12th produces four calls: the 9th, 10th, 11th
            // and 12th.
            DateTime dt = Convert.ToDateTime(FromDate);
            dt = dt.AddDays(-1);
            // The shifted date is turned back into a string with the current culture's default
            // format and parsed again when the loop starts, so both steps depend on the same
            // culture.
            FromDate = dt.ToString();
            // Select returns the matching rows and [0] takes the first, so an EmployeeId missing
            // from Global_EmployeeDetails throws here. Convert.ToInt16 also throws for ids above
            // 32767, and the same applies to the company and department ids below.
            int CategoryId = Convert.ToInt16(Global_EmployeeDetails.Select("EmployeeId=" + EmployeeId)[0]["CategoryId"]);
            App_Employee_CategoryId = CategoryId;
            App_Employee_CompanyId = Convert.ToInt16(Global_EmployeeDetails.Select("EmployeeId=" + EmployeeId)[0]["CompanyId"]);
            App_Employee_DepartmentId = Convert.ToInt16(Global_EmployeeDetails.Select("EmployeeId=" + EmployeeId)[0]["DepartmentId"]);
            // An employee with no shift rotation is stored as 0 instead of failing the Int16
            // conversion on DBNull.
            App_Employee_ShiftRotationMasterId = Global_EmployeeDetails.Select("EmployeeId=" + EmployeeId)[0]["ShiftRotationMasterId"] != DBNull.Value ? Convert.ToInt16(Global_EmployeeDetails.Select("EmployeeId=" + EmployeeId)[0]["ShiftRotationMasterId"]) : 0;

            // The category row must exist in Global_CategoryDetails, or indexing the empty Select
            // result throws.
            DataRow dr = Global_CategoryDetails.Select("CategoryId=" + CategoryId)[0];
            App_Employee_CategoryId = CategoryId;

            // Each numeric or flag setting falls back to 0 or false when its column is DBNull, so
            // a category with an unset rule behaves as if that rule were switched off.
            App_Category_MinOT = dr["MinOT"] != DBNull.Value ? Convert.ToInt16(dr["MinOT"]) : 0;
            App_Category_IsMaxOT = dr["IsMaxOT"] != DBNull.Value ? Convert.ToBoolean(dr["IsMaxOT"]) : false;
            App_Category_MaxOT = dr["MaxOT"] != DBNull.Value ? Convert.ToInt16(dr["MaxOT"]) : 0;
            App_Category_GraceTimeForLateComing = dr["GraceTimeForLateComing"] != DBNull.Value ? Convert.ToInt16(dr["GraceTimeForLateComing"]) : 0;
            App_Category_GracetimeForEarlyGoing = dr["GracetimeForEarlyGoing"] != DBNull.Value ? Convert.ToInt16(dr["GracetimeForEarlyGoing"]) : 0;

            // The plain pair applies to full days and the _P pair to partial days. Each pair is a
            // switch plus a minute threshold, used for marking half days or absence when the work
            // duration is short.
            App_Category_IsCalculateHalfForLessWorkDuration = dr["IsCHalfForLessD"] != DBNull.Value ? Convert.ToBoolean(dr["IsCHalfForLessD"]) : false;
            App_Category_CalculateHalfForLessWorkDurationMins = dr["CHalfForLessDMins"] != DBNull.Value ? Convert.ToInt16(dr["CHalfForLessDMins"]) : 0;

            App_Category_IsCalculateAbsentWorkdurationisLessThan = dr["IsCAbsentDisLessThan"] != DBNull.Value ? Convert.ToBoolean(dr["IsCAbsentDisLessThan"]) : false;
            App_Category_CalculateAbsentWorkdurationisLessThanMins = dr["CAbsentDisLessThanMins"] != DBNull.Value ? Convert.ToInt16(dr["CAbsentDisLessThanMins"]) : 0;

            App_Category_IsCalculateHalfForLessWorkDuration_PartialDay = dr["IsCHalfForLessD_P"] != DBNull.Value ? Convert.ToBoolean(dr["IsCHalfForLessD_P"]) : false;
            App_Category_CalculateHalfForLessWorkDurationMins_PartialDay = dr["CHalfForLessDMins_P"] != DBNull.Value ? Convert.ToInt16(dr["CHalfForLessDMins_P"]) : 0;

            App_Category_IsCalculateAbsentWorkdurationisLessThan_PartialDay = dr["IsCAbsentDisLessThan_P"] != DBNull.Value ? Convert.ToBoolean(dr["IsCAbsentDisLessThan_P"]) : false;
            App_Category_CalculateAbsentWorkdurationisLessThanMins_PartialDay = dr["CAbsentDisLessThanMins_P"] != DBNull.Value ? Convert.ToInt16(dr["CAbsentDisLessThanMins_P"]) : 0;


            App_Category_LateDay = dr["LateDay"] != DBNull.Value ? Convert.ToInt16(dr["LateDay"]) : 0;
            App_Category_MarkHalfDay_LateByMins = dr["MarkHalfDay_LateByMins"] != DBNull.Value ? Convert.ToInt16(dr["MarkHalfDay_LateByMins"]) : 0;
            App_Category_MarkHalfDay_EarlyGoing = dr["MarkHalfDay_EarlyGoing"] != DBNull.Value ? Convert.ToInt16(dr["MarkHalfDay_EarlyGoing"]) : 0;

            App_Category_IsConsiderFirstAndLastPunch = dr["IsConsiderFirstAndLastPunch"] != DBNull.Value ? Convert.ToBoolean(dr["IsConsiderFirstAndLastPunch"]) : false;
            App_Category_IsNeglectLastInPunch = dr["IsNeglectLastInPunch"] != DBNull.Value ? Convert.ToBoolean(dr["IsNeglectLastInPunch"]) : false;
            App_Category_IsConsiderEarlyComingPunch = dr["IsConsiderEarlyComingPunch"] != DBNull.Value ? Convert.ToBoolean(dr["IsConsiderEarlyComingPunch"]) : false;
            App_Category_IsConsiderLateGoingPunch = dr["IsConsiderLateGoingPunch"] != DBNull.Value ? Convert.ToBoolean(dr["IsConsiderLateGoingPunch"]) : false;

            App_Category_IsDeductBreakHourFromWorkDuration = dr["IsDeductBreakHourFromD"] != DBNull.Value ? Convert.ToBoolean(dr["IsDeductBreakHourFromD"]) : false;

            App_Category_IsPrefixMarkWOAndHAbsent = dr["IsPrefixMarkWOAndHAbsent"] != DBNull.Value ? Convert.ToBoolean(dr["IsPrefixMarkWOAndHAbsent"]) : false;
            App_Category_IsSuffixMarkWOAndHAbsent = dr["IsSuffixMarkWOAndHAbsent"] != DBNull.Value ? Convert.ToBoolean(dr["IsSuffixMarkWOAndHAbsent"]) : false;
            App_Category_IsBothMarkWOAndHAbsent = dr["IsBothMarkWOAndHAbsent"] != DBNull.Value ? Convert.ToBoolean(dr["IsBothMarkWOAndHAbsent"]) : false;
            App_Category_IsMark = dr["IsMark"] != DBNull.Value ? Convert.ToBoolean(dr["IsMark"]) : false;


            App_Category_IsMarkHalfDay_LateBy = dr["IsMarkHalfDay_LateBy"] != DBNull.Value ? Convert.ToBoolean(dr["IsMarkHalfDay_LateBy"]) : false;
            App_Category_IsMarkHalfDay_EarlyGoing = dr["IsMarkHalfDay_EarlyGoing"] != DBNull.Value ? Convert.ToBoolean(dr["IsMarkHalfDay_EarlyGoing"]) : false;
            App_Category_ConsiderWP_HPInOT = dr["ConsiderWP_HPInOT"] != DBNull.Value ? Convert.ToBoolean(dr["ConsiderWP_HPInOT"]) : false;
            // Text settings are read with ToString, which does not throw when the column is
            // DBNull.
            App_Category_OTFormula = dr["OTFormula"].ToString();

            App_Category_IsWeeklyOff1 = dr["IsWeeklyOff1"] != DBNull.Value ? Convert.ToBoolean(dr["IsWeeklyOff1"]) : false;
            App_Category_IsWeeklyOff2 = dr["IsWeeklyOff2"] != DBNull.Value ? Convert.ToBoolean(dr["IsWeeklyOff2"]) : false;

            App_Category_WeeklyOff1Day = dr["WeeklyOff1Day"].ToString(); //DayName
            App_Category_WeeklyOff2Day = dr["WeeklyOff2Day"].ToString(); //DayName
            App_Category_WeeklyOff2days = dr["WeeklyOff2days"].ToString();

            App_Category_AbsentType = dr["AbsentType"].ToString();
            App_Category_ForSinglePunch = dr["ForSinglePunch"].ToString();
            App_Category_IsCalculateHalfCompOff = dr["IsCalculateHalfCompOff"] != DBNull.Value ? Convert.ToBoolean(dr["IsCalculateHalfCompOff"]) : false;
            App_Category_IsCalculateNoCompOff = dr["IsCalculateNoCompOff"] != DBNull.Value ? Convert.ToBoolean(dr["IsCalculateNoCompOff"]) : false;
            App_Category_CalculateHalfCompOffMins = dr["CalculateHalfCompOffMins"] != DBNull.Value ? Convert.ToInt16(dr["CalculateHalfCompOffMins"]) : 0;
            App_Category_CalculateNoCompOffMins = dr["CalculateNoCompOffMins"] != DBNull.Value ? Convert.ToInt16(dr["CalculateNoCompOffMins"]) : 0;

            DataGridManagement dgm = new DataGridManagement();

            // Each DataView filters a shared global table and sorts it ascending by date, and
            // ToTable copies the result into a new table. The Local_* and Employee_* fields are
            // therefore replaced on every call and hold only this department's or employee's rows
            // until the next call.
            DataView dv = new DataView(Global_DepartmentShiftDetails, "DepartmentId=" + App_Employee_DepartmentId, "ShiftDate asc ", DataViewRowState.CurrentRows);
            Local_DepartmentShiftDetails = dv.ToTable();

            dv = new DataView(Global_DeviceLogsDetails, "EmployeeId=" + EmployeeId, "LogDate asc ", DataViewRowState.CurrentRows);
            Employee_DeviceLogsDetails = dv.ToTable();

            dv = new DataView(Global_EmployeeShift, "EmployeeId=" + EmployeeId, "Shiftdate asc ", DataViewRowState.CurrentRows);
            Local_EmployeeShift = dv.ToTable();

            dv = new DataView(Global_EmployeeLeaveDetails, "EmployeeId=" + EmployeeId, "LeaveDate asc ", DataViewRowState.CurrentRows);
            Local_EmployeeLeaveDetails = dv.ToTable();

            dv = new DataView(Global_AttendanceLogsDetails, "EmployeeId=" + EmployeeId, "AttendanceDate asc ", DataViewRowState.CurrentRows);
            Local_AttendanceLogsDetails = dv.ToTable();

            dv = new DataView(Global_AttendanceLogsDetailsForContinuousLate, "EmployeeId=" + EmployeeId, "AttendanceDate asc ", DataViewRowState.CurrentRows);
            Local_AttendanceLogsDetailsForContinuousLate = dv.ToTable();

            // The bounds are compared by Date, so times of day are ignored and ToDate is included.
            // If ToDate falls before the shifted start, the loop makes no calls. ToDate is
            // re-parsed on each iteration.
            for (DateTime dtpAttendance = Convert.ToDateTime(FromDate).Date; dtpAttendance <= Convert.ToDateTime(ToDate).Date; dtpAttendance = dtpAttendance.AddDays(1))
            {
                // Each day is passed as a yyyy-MM-dd string, after all employee and category
                // fields above have been filled.
                CalculateAttendanceByEmployeeId(EmployeeId, dtpAttendance.ToString("yyyy-MM-dd"));
            }
        }
        #endregion
    }
}
