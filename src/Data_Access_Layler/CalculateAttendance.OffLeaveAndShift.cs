/*
 * Decides how a single attendance day is classified (weekly off, leave, special off) and which
 * shift applies to it, writing the outcome onto the passed AttendanceLogs object and into the
 * class's shared App_Shift_ fields. IsWeeklyOff, IsOnLeave and IsOnSpecialOff each set flags and
 * status fields on the log. GetEmployeeShiftId then resolves a shift and fills the App_Shift_
 * fields. Its last block reads the WeeklyOff, Holiday and IsOnRestrictedHoliday flags set earlier,
 * so those flags must already be on the log when it runs. Every lookup filters preloaded
 * DataTables (Local_, Global_ and the punch view) with DataTable.Select strings, and each lookup
 * that finds rows takes the first matching row.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlClient;
using System.Data;
using eTimeMate;
using eTimeMate_Library.ClassObj;
using System.Management;

namespace eTimeMate_Library.Data_Access_Layler
{
    public partial class CalculateAttendance:DatabaseGlobal
    {
        #region "WeeklyOff"
        /// <summary>
        /// Checks five sources in order and stops at the first match: category weekly-off day 1,
        /// category weekly-off day 2 limited to chosen weeks of the month, an employee shift range
        /// with ShiftId 1, a department shift on the date with ShiftId 1, and finally the
        /// employee's shift rotation. A match sets WeeklyOff to 1 and ShiftId to 1, and blanks the
        /// three P statuses. No match leaves the log untouched.
        /// </summary>
        public void IsWeeklyOff(eTimeMate_Library.ClassObj.AttendanceLogs objAttendanceLogs)
        {
            // The weekday is compared as the English DayOfWeek name, for example "Sunday", so
            // App_Category_WeeklyOff1Day must hold that exact text. The early return keeps the
            // later checks from running.
            if (App_Category_IsWeeklyOff1)
            {
                if (Convert.ToDateTime(objAttendanceLogs.AttendanceDate).DayOfWeek.ToString() == App_Category_WeeklyOff1Day)
                {
                    objAttendanceLogs.WeeklyOff = 1;
                    objAttendanceLogs.ShiftId = 1;
                    objAttendanceLogs.P1Status = "";
                    objAttendanceLogs.P2Status = "";
                    objAttendanceLogs.P3Status = "";
                    return;
                }
            }

            // The second weekly off applies only in some weeks of the month. For example, with
            // weekly-off-2 day Saturday and a 2nd/4th-week setting, 10 March (day 10, week "2")
            // qualifies and 17 March (week "3") does not.
            if (App_Category_IsWeeklyOff2)
            {
                if (Convert.ToDateTime(objAttendanceLogs.AttendanceDate).DayOfWeek.ToString() == App_Category_WeeklyOff2Day)
                {
                    // GetDateForWeekDay turns the day of the month into a week ordinal from "1" to
                    // "5", and the check passes when App_Category_WeeklyOff2days contains that
                    // ordinal.
                    if (App_Category_WeeklyOff2days.Contains(GetDateForWeekDay(Convert.ToDateTime(objAttendanceLogs.AttendanceDate))))
                    {
                        objAttendanceLogs.WeeklyOff = 1;
                        objAttendanceLogs.ShiftId = 1;
                        objAttendanceLogs.P1Status = "";
                        objAttendanceLogs.P2Status = "";
                        objAttendanceLogs.P3Status = "";
                        return;
                    }
                }
            }

          
            // The employee table matches by range, where the date lies between ShiftDate and
            // ToDate inclusive. The department table matches only rows whose ShiftDate equals the
            // date exactly. The date goes into the filter as the text DateTime.ToString produces,
            // so it must compare against those columns in the same format.
            DataRow[] WeeklyOffRows = Local_EmployeeShift.Select("ShiftDate<='" + Convert.ToDateTime(objAttendanceLogs.AttendanceDate) + "' and ToDate>='" + Convert.ToDateTime(objAttendanceLogs.AttendanceDate) + "'  and ShiftId=1");
            DataRow[] DeptWeeklyOffRows = Local_DepartmentShiftDetails.Select("ShiftDate='" + Convert.ToDateTime(objAttendanceLogs.AttendanceDate) + "'  and ShiftId=1");
           
            // Employee rows come before department rows, and the rotation is consulted only when
            // neither matched.
            if (WeeklyOffRows.Length > 0)
            {
                objAttendanceLogs.WeeklyOff = 1;
                objAttendanceLogs.ShiftId = 1;
                objAttendanceLogs.P1Status = "";
                objAttendanceLogs.P2Status = "";
                objAttendanceLogs.P3Status = "";
            }
            else if (DeptWeeklyOffRows.Length > 0)
            {
                objAttendanceLogs.WeeklyOff = 1;
                objAttendanceLogs.ShiftId = 1;
                objAttendanceLogs.P1Status = "";
                objAttendanceLogs.P2Status = "";
                objAttendanceLogs.P3Status = "";
            }
            else if (App_Employee_ShiftRotationMasterId > 0)
            {
                // Looks only at rotation rows for the employee's own ShiftRotationMasterId. A
                // value of 0 or less skips this check in the condition above.
                DataRow[] ShiftWeeklyOffRows = Global_ShiftRotationMasterShiftDetails.Select("ShiftDate='" + Convert.ToDateTime(objAttendanceLogs.AttendanceDate) + "'  and ShiftId=1" + " and ShiftRotationMasterId=" + App_Employee_ShiftRotationMasterId.ToString());
                if (ShiftWeeklyOffRows.Length > 0)
                {
                    objAttendanceLogs.WeeklyOff = 1;
                    objAttendanceLogs.ShiftId = 1;
                    objAttendanceLogs.P1Status = "";
                    objAttendanceLogs.P2Status = "";
                    objAttendanceLogs.P3Status = "";
                }
            }
        }
        /// <summary>
        /// Maps the day of the month to a week-of-month ordinal in blocks of seven. Days 1–7 give
        /// "1", 8–14 "2", 15–21 "3" and 22–28 "4". Days 29–31 all give "5", so a fifth occurrence
        /// of a weekday is always "5".
        /// </summary>
        internal static string GetDateForWeekDay(DateTime dtSat)
        {
            // Only Day is read, so the month and the weekday do not matter here. The caller has
            // already checked the weekday.
            if (dtSat.Day >= 1 && dtSat.Day <= 7) return "1";
            else if (dtSat.Day >= 8 && dtSat.Day <= 14) return "2";
            else if (dtSat.Day >= 15 && dtSat.Day <= 21) return "3";
            else if (dtSat.Day >= 22 && dtSat.Day <= 28) return "4";
            else return "5";
        }
        #endregion

        #region "OnLeave"
        /// <summary>
        /// Uses the first leave row whose LeaveDate..ToDate range covers the date and copies its
        /// type, duration, status and remarks onto the log. Leave type 1 turns the day into a
        /// restricted holiday (Holiday 1, ShiftId 4). Type 2 turns it into a comp-off (ShiftId 3).
        /// In both cases IsOnLeave is cleared again.
        /// </summary>
        public void IsOnLeave(eTimeMate_Library.ClassObj.AttendanceLogs objAttendanceLogs)
        {
            // Overlapping leave ranges are possible, but only OnLeaveRows[0] is used. The order
            // then depends on the row order of Local_EmployeeLeaveDetails.
            DataRow[] OnLeaveRows = Local_EmployeeLeaveDetails.Select("LeaveDate<='" + Convert.ToDateTime(objAttendanceLogs.AttendanceDate) + "' and ToDate>='" + Convert.ToDateTime(objAttendanceLogs.AttendanceDate) + "'");
            if (OnLeaveRows.Length > 0)
            {
                objAttendanceLogs.IsOnLeave = 1;
                objAttendanceLogs.LeaveTypeId = Convert.ToInt32(OnLeaveRows[0]["LeaveTypeId"]);
                // Looks up the code for the leave type in Global_LeaveTypeDetails. Every
                // LeaveTypeId found in leave rows must exist there, because indexing [0] into an
                // empty result throws.
                string LeaveTypeCode = Convert.ToString(Global_LeaveTypeDetails.Select("LeaveTypeId=" + objAttendanceLogs.LeaveTypeId)[0]["LeaveTypeCode"]);
                objAttendanceLogs.LeaveType = LeaveTypeCode;
                // The duration goes through ToString before parsing, so a null cell becomes "" and
                // Convert.ToInt32 fails on it. LeaveDuration must therefore be filled for every
                // leave row.
                objAttendanceLogs.LeaveDuration = Convert.ToInt32(OnLeaveRows[0]["LeaveDuration"].ToString());
                objAttendanceLogs.LeaveStatus =OnLeaveRows[0]["LeaveStatus"].ToString();
                objAttendanceLogs.LeaveRemarks = OnLeaveRows[0]["Remarks"].ToString();
                // The leave remarks also become the day's general Remarks. IsOnSpecialOff can
                // later overwrite them if it finds a special-off entry.
                objAttendanceLogs.Remarks = objAttendanceLogs.LeaveRemarks;
                // With no real punches, the in and out device ids are set to 1 for a leave day.
                objAttendanceLogs.InDeviceId = 1;
                objAttendanceLogs.OutDeviceId = 1;
                objAttendanceLogs.P1Status = "";
                objAttendanceLogs.P2Status = "";
                objAttendanceLogs.P3Status = "";

                //RH
                if (objAttendanceLogs.LeaveTypeId == 1)
                {
                    // A restricted holiday is stored as a holiday rather than a leave.
                    // GetEmployeeShiftId later checks Holiday and IsOnRestrictedHoliday to give
                    // ShiftId 4 when there are no punches.
                    objAttendanceLogs.IsOnRestrictedHoliday = 1;
                    objAttendanceLogs.IsOnLeave = 0;
                    objAttendanceLogs.Holiday = 1;
                    objAttendanceLogs.ShiftId = 4;
                    objAttendanceLogs.P1Status = "";
                    objAttendanceLogs.P2Status = "";
                    objAttendanceLogs.P3Status = "";
                }
                //CO
                if (objAttendanceLogs.LeaveTypeId == 2)
                {
                    // A comp-off gets ShiftId 3 and keeps Holiday unset.
                    objAttendanceLogs.IsOnCompOff = 1;
                    objAttendanceLogs.IsOnLeave = 0;
                    objAttendanceLogs.ShiftId = 3;
                    objAttendanceLogs.P1Status = "";
                    objAttendanceLogs.P2Status = "";
                    objAttendanceLogs.P3Status = "";
                }
            }
        }
        #endregion

        #region "OnSpecialOff"
        /// <summary>
        /// Treats any entry in the day's punch view with DeviceId 2 as a special-off record. It
        /// copies the first such entry's Duration and Remarks onto the log and replaces Remarks,
        /// which may overwrite leave remarks set by IsOnLeave.
        /// </summary>
        public void IsOnSpecialOff(eTimeMate_Library.ClassObj.AttendanceLogs objAttendanceLogs)
        {            
            // ToTable copies the rows currently visible through the view, so any filter or sort on
            // objAttCalculationPunchDataView decides which DeviceId 2 row comes first.
            DataRow[] dr = objAttCalculationPunchDataView.ToTable().Select("DeviceId=2");            
            if (dr.Length > 0)
            {                
                objAttendanceLogs.IsonSpecialOff = 1;
                // Duration is parsed from text, so a null cell becomes "" and fails to convert.
                objAttendanceLogs.SpecialOffDuration = Convert.ToInt32(dr[0]["Duration"].ToString());
                objAttendanceLogs.SpecialOffRemark = dr[0]["Remarks"].ToString();
                objAttendanceLogs.Remarks = objAttendanceLogs.SpecialOffRemark;                
            }
        }
        #endregion               

        #region "Current Shift"
        /// <summary>
        /// Resolves the day's shift in strict priority: the fixed master shift, then the shift
        /// rotation, then the employee shift range, then the department shift, then an auto shift
        /// picked from the punches, then the previous day's shift. The winner's settings go into
        /// the App_Shift_ fields. Afterwards it handles shifts that cross midnight and chooses the
        /// final ShiftId for weekly-off and holiday days. Any App_Shift_ field that the chosen
        /// branch does not assign keeps whatever an earlier call left.
        /// </summary>
        public void  GetEmployeeShiftId(eTimeMate_Library.ClassObj.AttendanceLogs objAttendanceLogs)
        {
            
            // All three lookups run up front and ask for ShiftId greater than 4, so working-shift
            // lookups never see ids 1 to 4 (ShiftId 1 marks weekly offs and 4 holidays in this
            // code). Employee rows match by date range; department and rotation rows match by
            // exact date.
            DataRow[] EmpShiftRows = Local_EmployeeShift.Select("ShiftDate<='" + Convert.ToDateTime(objAttendanceLogs.AttendanceDate) + "' and ToDate>='" + Convert.ToDateTime(objAttendanceLogs.AttendanceDate) + "'  and ShiftId>4");
            DataRow[] DeptShiftRows = Local_DepartmentShiftDetails.Select("ShiftDate='" + Convert.ToDateTime(objAttendanceLogs.AttendanceDate) + "'  and ShiftId>4");
            DataRow[] ShiftRows = Global_ShiftRotationMasterShiftDetails.Select("ShiftDate='" + Convert.ToDateTime(objAttendanceLogs.AttendanceDate) + "'  and ShiftId>4" + "  and ShiftRotationMasterId=" + App_Employee_ShiftRotationMasterId.ToString());

            // A fixed shift fills only ShiftId 2, the begin and end times and the duration.
            // Breaks, grace time and punch windows are not set in this branch.
            if (App_MasterSettings_IsFixedShift)
            {
                    App_Shift_ShiftId =2;
                    App_Shift_BeginTime =Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + App_MasterSettings_ShiftBeginTime);
                    App_Shift_EndTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + App_MasterSettings_ShiftEndTime);
                    // Duration is measured in minutes and rolls the end into the next day when it
                    // is earlier than the begin. For example, begin 22:00 and end 06:00 give 06:00
                    // next day, which is 480 minutes.
                    App_Shift_ShiftDuration = Convert.ToInt16(CommonFunction.DateDiff(DateInterval.Minute, App_Shift_BeginTime, (App_Shift_BeginTime > App_Shift_EndTime) ? App_Shift_EndTime.AddDays(1) : App_Shift_EndTime));
            }
            else if (App_Employee_ShiftRotationMasterId > 0 && ShiftRows.Length > 0)
            {
               
                    // Rotation rows win over the employee and department tables only when the
                    // employee has a rotation id and a row exists for this exact date. Every time
                    // column is joined to the attendance date text and parsed, giving same-day
                    // DateTimes that the code after the branches adjusts for midnight.
                    App_Shift_ShiftId = Convert.ToInt16(ShiftRows[0]["ShiftId"]);
                    App_Shift_BeginTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + ShiftRows[0]["BeginTime"].ToString());
                    App_Shift_EndTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + ShiftRows[0]["EndTime"].ToString());
                    App_Shift_Break1 = Convert.ToBoolean(ShiftRows[0]["Break1"]);
                    App_Shift_Break2 = Convert.ToBoolean(ShiftRows[0]["Break2"]);
                    App_Shift_Break1BeginTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + ShiftRows[0]["Break1BeginTime"].ToString());
                    App_Shift_Break1EndTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + ShiftRows[0]["Break1EndTime"].ToString());
                    App_Shift_Break2BeginTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + ShiftRows[0]["Break2BeginTime"].ToString());
                    App_Shift_Break2EndTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + ShiftRows[0]["Break2EndTime"].ToString());
                    App_Shift_IsGraceTimeApplicable = Convert.ToBoolean(ShiftRows[0]["IsGraceTimeApplicable"]);                    
                    App_Shift_GraceTime = Convert.ToInt16(ShiftRows[0]["GraceTime"]);                    
                    App_Shift_ShiftDuration = Convert.ToInt16(ShiftRows[0]["ShiftDuration"]);
                    App_Shift_Break1Duration = Convert.ToInt16(ShiftRows[0]["Break1Duration"]);
                    App_Shift_Break2Duration = Convert.ToInt16(ShiftRows[0]["Break2Duration"]);
                    App_Shift_PunchBeginDuration = Convert.ToInt16(ShiftRows[0]["PunchBeginDuration"]);
                    App_Shift_PunchEndDuration = Convert.ToInt16(ShiftRows[0]["PunchEndDuration"]);
                    // Only the two IsPunch flags are checked for DBNull in this branch. Every
                    // other column in the rotation row must be non-null, or the conversion fails.
                    App_Shift_IsPunchBeginDuration = (ShiftRows[0]["IsPunchBeginDuration"] == DBNull.Value) ? false : Convert.ToBoolean(ShiftRows[0]["IsPunchBeginDuration"]);
                    App_Shift_IsPunchEndDuration = (ShiftRows[0]["IsPunchEndDuration"] == DBNull.Value) ? false : Convert.ToBoolean(ShiftRows[0]["IsPunchEndDuration"]);
                    App_Shift_IsPartialDayApplicable = Convert.ToBoolean(ShiftRows[0]["IsPartialDayApplicable"]);
                    App_Shift_PartialDay = Convert.ToString(ShiftRows[0]["PartialDay"]);
                    App_Shift_PartialDayBeginTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + ShiftRows[0]["PartialDayBeginTime"]);
                    App_Shift_PartialDayEndTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + ShiftRows[0]["PartialDayEndTime"]);                   
                    App_Shift_HalfDayDays = Convert.ToString(ShiftRows[0]["HalfDayDays"]);
                    App_Shift_IsMarkHalfDayTime = Convert.ToBoolean(ShiftRows[0]["IsMarkHalfDayTime"]);
                    App_Shift_MarkHalfDayTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + ShiftRows[0]["MarkHalfDayTime"].ToString());
            }                    
            else if (EmpShiftRows.Length > 0)
            {
                
                    // An employee-specific shift range wins over the department shift for the same
                    // date.
                    App_Shift_ShiftId = Convert.ToInt16(EmpShiftRows[0]["ShiftId"]);
                    App_Shift_BeginTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + EmpShiftRows[0]["BeginTime"].ToString());
                    App_Shift_EndTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + EmpShiftRows[0]["EndTime"].ToString());
                    App_Shift_Break1 = Convert.ToBoolean(EmpShiftRows[0]["Break1"]);
                    App_Shift_Break2 = Convert.ToBoolean(EmpShiftRows[0]["Break2"]);
                    App_Shift_Break1BeginTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + EmpShiftRows[0]["Break1BeginTime"].ToString());
                    App_Shift_Break1EndTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + EmpShiftRows[0]["Break1EndTime"].ToString());
                    App_Shift_Break2BeginTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + EmpShiftRows[0]["Break2BeginTime"].ToString());
                    App_Shift_Break2EndTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + EmpShiftRows[0]["Break2EndTime"].ToString());
                    App_Shift_IsGraceTimeApplicable = Convert.ToBoolean(EmpShiftRows[0]["IsGraceTimeApplicable"]);
                    App_Shift_GraceTime = Convert.ToInt16(EmpShiftRows[0]["GraceTime"]);
                    // Unlike the rotation branch, the employee branch turns null durations, punch
                    // windows and the partial-day flag into 0 or false instead of converting them
                    // directly.
                    App_Shift_ShiftDuration = (EmpShiftRows[0]["ShiftDuration"] == DBNull.Value) ? 0 : Convert.ToInt16(EmpShiftRows[0]["ShiftDuration"]);
                    App_Shift_Break1Duration = (EmpShiftRows[0]["Break1Duration"] == DBNull.Value) ? 0 : Convert.ToInt16(EmpShiftRows[0]["Break1Duration"]);
                    App_Shift_Break2Duration = (EmpShiftRows[0]["Break2Duration"] == DBNull.Value) ? 0 : Convert.ToInt16(EmpShiftRows[0]["Break2Duration"]);
                    App_Shift_PunchBeginDuration = (EmpShiftRows[0]["PunchBeginDuration"] == DBNull.Value) ? 0 : Convert.ToInt16(EmpShiftRows[0]["PunchBeginDuration"]);
                    App_Shift_PunchEndDuration = (EmpShiftRows[0]["PunchEndDuration"] == DBNull.Value) ? 0 : Convert.ToInt16(EmpShiftRows[0]["PunchEndDuration"]);
                    App_Shift_IsPunchBeginDuration = (EmpShiftRows[0]["IsPunchBeginDuration"] == DBNull.Value) ? false : Convert.ToBoolean(EmpShiftRows[0]["IsPunchBeginDuration"]);
                    App_Shift_IsPunchEndDuration = (EmpShiftRows[0]["IsPunchEndDuration"] == DBNull.Value) ? false : Convert.ToBoolean(EmpShiftRows[0]["IsPunchEndDuration"]);
                    App_Shift_IsPartialDayApplicable = (EmpShiftRows[0]["IsPartialDayApplicable"] == DBNull.Value) ? false : Convert.ToBoolean(EmpShiftRows[0]["IsPartialDayApplicable"]);
                    App_Shift_PartialDay = Convert.ToString(EmpShiftRows[0]["PartialDay"]);
                    App_Shift_PartialDayBeginTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + EmpShiftRows[0]["PartialDayBeginTime"]);
                    App_Shift_PartialDayEndTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + EmpShiftRows[0]["PartialDayEndTime"]);
                    App_Shift_HalfDayDays = Convert.ToString(EmpShiftRows[0]["HalfDayDays"]);
                    App_Shift_IsMarkHalfDayTime = Convert.ToBoolean(EmpShiftRows[0]["IsMarkHalfDayTime"]);
                    App_Shift_MarkHalfDayTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + EmpShiftRows[0]["MarkHalfDayTime"].ToString());
            }
            else if (DeptShiftRows.Length > 0)
            {
                
                    // A department shift applies only when neither a rotation row nor an employee
                    // shift matched the date.
                    App_Shift_ShiftId = Convert.ToInt16(DeptShiftRows[0]["ShiftId"]);
                    App_Shift_BeginTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + DeptShiftRows[0]["BeginTime"].ToString());
                    App_Shift_EndTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + DeptShiftRows[0]["EndTime"].ToString());
                    App_Shift_Break1 = Convert.ToBoolean(DeptShiftRows[0]["Break1"]);
                    App_Shift_Break2 = Convert.ToBoolean(DeptShiftRows[0]["Break2"]);
                    App_Shift_Break1BeginTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + DeptShiftRows[0]["Break1BeginTime"].ToString());
                    App_Shift_Break1EndTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + DeptShiftRows[0]["Break1EndTime"].ToString());
                    App_Shift_Break2BeginTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + DeptShiftRows[0]["Break2BeginTime"].ToString());
                    App_Shift_Break2EndTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + DeptShiftRows[0]["Break2EndTime"].ToString());
                    App_Shift_IsGraceTimeApplicable = Convert.ToBoolean(DeptShiftRows[0]["IsGraceTimeApplicable"]);
                    App_Shift_GraceTime = Convert.ToInt16(DeptShiftRows[0]["GraceTime"]);
                    App_Shift_ShiftDuration = Convert.ToInt16(DeptShiftRows[0]["ShiftDuration"]);
                    App_Shift_Break1Duration = Convert.ToInt16(DeptShiftRows[0]["Break1Duration"]);
                    App_Shift_Break2Duration = Convert.ToInt16(DeptShiftRows[0]["Break2Duration"]);
                    App_Shift_PunchBeginDuration = (DeptShiftRows[0]["PunchBeginDuration"] == DBNull.Value) ? 0 : Convert.ToInt16(DeptShiftRows[0]["PunchBeginDuration"]);
                    App_Shift_PunchEndDuration = (DeptShiftRows[0]["PunchEndDuration"] == DBNull.Value) ? 0 : Convert.ToInt16(DeptShiftRows[0]["PunchEndDuration"]);
                    App_Shift_IsPunchBeginDuration = (DeptShiftRows[0]["IsPunchBeginDuration"] == DBNull.Value) ? false : Convert.ToBoolean(DeptShiftRows[0]["IsPunchBeginDuration"]);
                    App_Shift_IsPunchEndDuration = (DeptShiftRows[0]["IsPunchEndDuration"] == DBNull.Value) ? false : Convert.ToBoolean(DeptShiftRows[0]["IsPunchEndDuration"]);
                    App_Shift_IsPartialDayApplicable = (DeptShiftRows[0]["IsPartialDayApplicable"] == DBNull.Value) ? false : Convert.ToBoolean(DeptShiftRows[0]["IsPartialDayApplicable"]);
                    App_Shift_PartialDay = Convert.ToString(DeptShiftRows[0]["PartialDay"]);
                    App_Shift_PartialDayBeginTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + DeptShiftRows[0]["PartialDayBeginTime"]);
                    App_Shift_PartialDayEndTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + DeptShiftRows[0]["PartialDayEndTime"]);
                    App_Shift_HalfDayDays = Convert.ToString(DeptShiftRows[0]["HalfDayDays"]);
                    App_Shift_IsMarkHalfDayTime = Convert.ToBoolean(DeptShiftRows[0]["IsMarkHalfDayTime"]);
                    App_Shift_MarkHalfDayTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + DeptShiftRows[0]["MarkHalfDayTime"].ToString());
            }
            else if (App_MasterSettings_IsAutoShift)
            {
                // Auto shift needs at least one punch. With no punches no App_Shift_ field is
                // assigned, so all of them keep the values from the previous call.
                if (objAttCalculationPunchDataView.Count > 0)
                {
                    // IsShiftCalculatedFromAutoShift is set true here and is not set false
                    // anywhere in this method.
                    this.IsShiftCalculatedFromAutoShift = true;
                    List<double> LstAutoShiftMinDifference = new List<double>();
                    double minValue = 0;
                    // Uses the LogDate of the first row in the view as the arrival time, so the
                    // view's sort order decides which punch anchors the match.
                    string QueryDate = objAttCalculationPunchDataView.ToTable().Rows[0]["LogDate"].ToString();
                    foreach (DataRow drAutoShift in Global_ShiftDetails.Rows)
                    {
                        string ShiftBeginTime = objAttendanceLogs.AttendanceDate + " " + drAutoShift["BeginTime"];
                        // For each defined shift, records the absolute minute gap between that
                        // punch and the shift's begin time on the attendance date. For example, a
                        // punch at 08:50 against shifts starting 09:00 and 14:00 gives gaps of 10
                        // and 310.
                        double ShiftDiffMinutes = CommonFunction.DateDiff(DateInterval.Minute, QueryDate, ShiftBeginTime);
                        LstAutoShiftMinDifference.Add(Math.Abs(ShiftDiffMinutes));
                    }

                    minValue = LstAutoShiftMinDifference.Min(); //Get Minimum value of List

                    // IndexOf returns the first position of the smallest gap, so on a tie the
                    // shift that appears earlier in Global_ShiftDetails wins. The index maps back
                    // to the same row because the list was filled in row order.
                    int MinShiftIndex = LstAutoShiftMinDifference.IndexOf(minValue);

                    DataRow drSelectedShift = Global_ShiftDetails.Rows[MinShiftIndex];
                    App_Shift_ShiftId = Convert.ToInt16(drSelectedShift["ShiftId"]);
                    App_Shift_BeginTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + drSelectedShift["BeginTime"].ToString());
                    App_Shift_EndTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + drSelectedShift["EndTime"].ToString());
                    App_Shift_Break1 = Convert.ToBoolean(drSelectedShift["Break1"]);
                    App_Shift_Break2 = Convert.ToBoolean(drSelectedShift["Break2"]);
                    App_Shift_Break1BeginTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + drSelectedShift["Break1BeginTime"].ToString());
                    App_Shift_Break1EndTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + drSelectedShift["Break1EndTime"].ToString());
                    App_Shift_Break2BeginTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + drSelectedShift["Break2BeginTime"].ToString());
                    App_Shift_Break2EndTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + drSelectedShift["Break2EndTime"].ToString());
                    App_Shift_IsGraceTimeApplicable = Convert.ToBoolean(drSelectedShift["IsGraceTimeApplicable"]);
                    // Casting DBNull to a string gives "", so this test catches both null and
                    // empty grace times and maps them to 0.
                    App_Shift_GraceTime = (drSelectedShift["GraceTime"].ToString() == "") ? 0 : Convert.ToInt16(drSelectedShift["GraceTime"]);
                    App_Shift_ShiftDuration = Convert.ToInt16(drSelectedShift["ShiftDuration"]);
                    App_Shift_Break1Duration = Convert.ToInt16(drSelectedShift["Break1Duration"]);
                    App_Shift_Break2Duration = Convert.ToInt16(drSelectedShift["Break2Duration"]);
                    App_Shift_PunchBeginDuration = Convert.ToInt16(drSelectedShift["PunchBeginDuration"]);
                    App_Shift_PunchEndDuration = Convert.ToInt16(drSelectedShift["PunchEndDuration"]);
                    App_Shift_IsPunchBeginDuration = (drSelectedShift["IsPunchBeginDuration"] == DBNull.Value) ? false : Convert.ToBoolean(drSelectedShift["IsPunchBeginDuration"]);
                    App_Shift_IsPunchEndDuration = (drSelectedShift["IsPunchEndDuration"] == DBNull.Value) ? false : Convert.ToBoolean(drSelectedShift["IsPunchEndDuration"]);

                    App_Shift_IsPartialDayApplicable = (drSelectedShift["IsPartialDayApplicable"] == DBNull.Value) ? false : Convert.ToBoolean(drSelectedShift["IsPartialDayApplicable"]);
                    App_Shift_PartialDay = (drSelectedShift["PartialDay"] == DBNull.Value) ? "" : Convert.ToString(drSelectedShift["PartialDay"]);
                    // For a null partial-day time, Convert.ToDateTime("00:00") yields midnight of
                    // the current system date rather than of the attendance date.
                    App_Shift_PartialDayBeginTime = (drSelectedShift["PartialDayBeginTime"] == DBNull.Value) ? Convert.ToDateTime("00:00") : Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + drSelectedShift["PartialDayBeginTime"]);
                    App_Shift_PartialDayEndTime = (drSelectedShift["PartialDayEndTime"] == DBNull.Value) ? Convert.ToDateTime("00:00") : Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + drSelectedShift["PartialDayEndTime"]);
                    App_Shift_HalfDayDays = (drSelectedShift["HalfDayDays"] == DBNull.Value) ? "" : Convert.ToString(drSelectedShift["HalfDayDays"]);
                    App_Shift_IsMarkHalfDayTime = (drSelectedShift["IsMarkHalfDayTime"] == DBNull.Value) ? false : Convert.ToBoolean(drSelectedShift["IsMarkHalfDayTime"]);
                    App_Shift_MarkHalfDayTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + drSelectedShift["MarkHalfDayTime"].ToString());
                    // Overwrites the value set just above. When HalfDayDays is null, the
                    // mark-half-day time falls back to 11:00 on the attendance date. Otherwise it
                    // takes the shift's MarkHalfDayTime again.
                    App_Shift_MarkHalfDayTime = (drSelectedShift["HalfDayDays"] == DBNull.Value) ? Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + "11:00") : Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + drSelectedShift["MarkHalfDayTime"].ToString());
                }
            }
            else
            {
                //Get Previous Day Shift
                App_Shift_ShiftId = GetEmployeePreviousDayShift(objAttendanceLogs.EmployeeId, objAttendanceLogs.AttendanceDate);
                // Only a previous-day shift id above 4 loads its details from Global_ShiftDetails.
                // For 4 or less, only ShiftId changes and the other App_Shift_ fields keep their
                // earlier values.
                if (App_Shift_ShiftId > 4)
                {
                    // The id must exist in Global_ShiftDetails, because [0] is read without a
                    // length check. Every column is converted directly, so nulls in this row fail.
                    DataRow[] drSelectedShift = Global_ShiftDetails.Select("ShiftId=" + App_Shift_ShiftId);
                    string BeginTime = drSelectedShift[0]["BeginTime"].ToString();
                    string EndTime = drSelectedShift[0]["EndTime"].ToString();
                    App_Shift_BeginTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + BeginTime);
                    App_Shift_EndTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + EndTime);
                    App_Shift_Break1 = Convert.ToBoolean(drSelectedShift[0]["Break1"]);
                    App_Shift_Break2 = Convert.ToBoolean(drSelectedShift[0]["Break2"]);
                    App_Shift_Break1BeginTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + drSelectedShift[0]["Break1BeginTime"].ToString());
                    App_Shift_Break1EndTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + drSelectedShift[0]["Break1EndTime"].ToString());
                    App_Shift_Break2BeginTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + drSelectedShift[0]["Break2BeginTime"].ToString());
                    App_Shift_Break2EndTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + drSelectedShift[0]["Break2EndTime"].ToString());
                    App_Shift_IsGraceTimeApplicable = Convert.ToBoolean(drSelectedShift[0]["IsGraceTimeApplicable"]);
                    App_Shift_GraceTime = Convert.ToInt16(drSelectedShift[0]["GraceTime"]);
                    App_Shift_ShiftDuration = Convert.ToInt16(drSelectedShift[0]["ShiftDuration"]);
                    App_Shift_Break1Duration = Convert.ToInt16(drSelectedShift[0]["Break1Duration"]);
                    App_Shift_Break2Duration = Convert.ToInt16(drSelectedShift[0]["Break2Duration"]);
                    App_Shift_PunchBeginDuration = Convert.ToInt16(drSelectedShift[0]["PunchBeginDuration"]);
                    App_Shift_PunchEndDuration = Convert.ToInt16(drSelectedShift[0]["PunchEndDuration"]);
                    App_Shift_IsPunchBeginDuration = Convert.ToBoolean(drSelectedShift[0]["IsPunchBeginDuration"]);
                    App_Shift_IsPunchEndDuration = Convert.ToBoolean(drSelectedShift[0]["IsPunchEndDuration"]);
                    App_Shift_IsPartialDayApplicable = Convert.ToBoolean(drSelectedShift[0]["IsPartialDayApplicable"]);
                    App_Shift_PartialDay = Convert.ToString(drSelectedShift[0]["PartialDay"]);
                    App_Shift_PartialDayBeginTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + drSelectedShift[0]["PartialDayBeginTime"]);
                    App_Shift_PartialDayEndTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + drSelectedShift[0]["PartialDayEndTime"]);
                    App_Shift_HalfDayDays = Convert.ToString(drSelectedShift[0]["HalfDayDays"]);
                    App_Shift_IsMarkHalfDayTime = Convert.ToBoolean(drSelectedShift[0]["IsMarkHalfDayTime"]);
                    App_Shift_MarkHalfDayTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + drSelectedShift[0]["MarkHalfDayTime"].ToString());
                }
            }

            // This overwrites any ShiftId that IsWeeklyOff or IsOnLeave set. The ShiftId tests
            // further down therefore see the resolved shift id, not the off-day marker.
            objAttendanceLogs.ShiftId = App_Shift_ShiftId;
            // A shift whose end is earlier than its begin crosses midnight. For example,
            // 22:00–06:00 becomes 22:00 today to 06:00 tomorrow. IsEndOnNextDay is only ever set
            // true in this method, never reset.
            if (App_Shift_BeginTime > App_Shift_EndTime)
            {
                App_Shift_IsEndOnNextDay = true;
                App_Shift_EndTime = App_Shift_EndTime.AddDays(1);
            }
            // The break windows get the same midnight rollover, so their end is always after their
            // begin when durations are computed from them.
            if (App_Shift_Break1BeginTime > App_Shift_Break1EndTime)
                App_Shift_Break1EndTime = App_Shift_Break1EndTime.AddDays(1);
            if (App_Shift_Break2BeginTime > App_Shift_Break2EndTime)
                App_Shift_Break2EndTime = App_Shift_Break2EndTime.AddDays(1);


            // Only the HH:mm of the shift end plus the punch-end window is kept and re-attached to
            // the attendance date, so a limit past midnight appears earlier in the day. For
            // example, an end of 23:00 with a window of 120 minutes gives 01:00 on the same date.
            DateTime PunchEndLimit = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + App_Shift_EndTime.AddMinutes(App_Shift_PunchEndDuration).ToString("HH:mm"));
            // Because of that wrap, a same-day shift such as 18:00–23:00 with a 120-minute punch
            // window is also marked as ending on the next day, since 18:00 is later than the
            // wrapped 01:00.
            if (App_Shift_BeginTime > PunchEndLimit)
            {
                App_Shift_IsEndOnNextDay = true;
            }

            // The last step picks the day's final ShiftId from the off-day flags and the punch
            // count. A weekly off with no punches stays shift 1. A resolved shift of 1 with
            // punches is handed to GetEmployeeAutoShiftOnWeeklyOff_Holiday. A holiday or
            // restricted holiday with no punches becomes shift 4. A resolved shift of 4 with
            // punches is also handed on.
            if (Convert.ToBoolean(objAttendanceLogs.WeeklyOff) && objAttCalculationPunchDataView.Count == 0)
            {
                //WeeklyOff has Preference
                objAttendanceLogs.ShiftId = 1;  
            }
            else if (objAttendanceLogs.ShiftId == 1 && objAttCalculationPunchDataView.Count > 0)
            {
                // This branch runs only when the resolved shift id is exactly 1 and punches exist,
                // meaning the employee worked on a day whose shift is marked 1.
                GetEmployeeAutoShiftOnWeeklyOff_Holiday(objAttendanceLogs);
            }
            else if ((Convert.ToBoolean(objAttendanceLogs.Holiday) || Convert.ToBoolean(objAttendanceLogs.IsOnRestrictedHoliday)) && objAttCalculationPunchDataView.Count == 0) //Gen Holiday or Restricted
                objAttendanceLogs.ShiftId = 4; //Holiday shift
            else if (objAttendanceLogs.ShiftId == 4 && objAttCalculationPunchDataView.Count > 0)
            {
                // Same handover for a resolved shift of 4 with punches. A holiday flag combined
                // with punches and a different shift id matches none of these branches and keeps
                // the resolved id.
                GetEmployeeAutoShiftOnWeeklyOff_Holiday(objAttendanceLogs);
            }
        }
        #endregion
}
}
