using System;
using System.Data;
using System.Reflection;
using eTimeMate_Library.ClassObj;

namespace eTimeMate_Library.Data_Access_Layler
{
    public partial class CalculateAttendance_MultiShift : eTimeMate.DatabaseGlobal
    {
        /// <summary>
        /// Shifts 3 to 9 start as shifts 1 and 2 are declared (no shift, no punch, absent), and
        /// every text left unset starts empty, so the saved row holds no nulls.
        /// </summary>
        void InitializeAttendanceLogs(MultiShiftAttendanceLogs objAttendanceLogs)
        {
            foreach (FieldInfo objField in typeof(MultiShiftAttendanceLogs).GetFields())
            {
                string Name = objField.Name;
                int DigitAt = Name.StartsWith("MultiShiftId1") ? 12 : Name.StartsWith("MultiShift1") ? 10 : -1;
                if (DigitAt > 0)
                    for (int i = 3; i <= 9; i++)
                        typeof(MultiShiftAttendanceLogs).GetField(Name.Substring(0, DigitAt) + i + Name.Substring(DigitAt + 1)).SetValue(objAttendanceLogs, objField.GetValue(objAttendanceLogs));
            }
            foreach (FieldInfo objField in typeof(MultiShiftAttendanceLogs).GetFields())
                if (objField.FieldType == typeof(string) && objField.GetValue(objAttendanceLogs) == null)
                    objField.SetValue(objAttendanceLogs, "");
        }

        /// <summary>
        /// A mandatory holiday of the employee's company, or of every company (CompanyId 0).
        /// </summary>
        void IsHoliday(MultiShiftAttendanceLogs objAttendanceLogs)
        {
            DataRow[] drHoliday = Global_HolidayDetails.Select("HolidayDate='" + Convert.ToDateTime(objAttendanceLogs.AttendanceDate) + "' and HolidayType='Mandatory' " +
                " and (CompanyId=0 or CompanyId=" + App_Employee_CompanyId.ToString() + ")");
            if (drHoliday.Length > 0)
                objAttendanceLogs.Holiday = 1;
        }

        /// <summary>
        /// The category's weekly offs as in the single-shift calculation, then a day whose
        /// employee or department multi-shift schedule gives the Weekly Off shift (id 2) first.
        /// </summary>
        void IsWeeklyOff(MultiShiftAttendanceLogs objAttendanceLogs)
        {
            DateTime AttendanceDate = Convert.ToDateTime(objAttendanceLogs.AttendanceDate);
            if ((App_Category_IsWeeklyOff1 && AttendanceDate.DayOfWeek.ToString() == App_Category_WeeklyOff1Day) ||
                (App_Category_IsWeeklyOff2 && AttendanceDate.DayOfWeek.ToString() == App_Category_WeeklyOff2Day && App_Category_WeeklyOff2days.Contains(CalculateAttendance.GetDateForWeekDay(AttendanceDate))) ||
                Local_EmployeeMultiShiftDetails.Select("ShiftDate<='" + AttendanceDate + "' and ToDate>='" + AttendanceDate + "' and MultiShiftId1=2").Length > 0 ||
                Global_DepartmentMultiShiftDetails.Select("ShiftDate='" + AttendanceDate + "' and DepartmentId=" + App_Employee_DepartmentId + " and MultiShiftId1=2").Length > 0)
                objAttendanceLogs.WeeklyOff = 1;
        }

        /// <summary>
        /// The first leave whose LeaveDate..ToDate holds the day. Leave type 1 is a restricted
        /// holiday and 2 a comp-off, as in the single-shift calculation.
        /// </summary>
        void IsOnLeave(MultiShiftAttendanceLogs objAttendanceLogs)
        {
            DataRow[] OnLeaveRows = Local_EmployeeLeaveDetails.Select("LeaveDate<='" + Convert.ToDateTime(objAttendanceLogs.AttendanceDate) + "' and ToDate>='" + Convert.ToDateTime(objAttendanceLogs.AttendanceDate) + "'");
            if (OnLeaveRows.Length == 0) return;
            objAttendanceLogs.IsOnLeave = 1;
            objAttendanceLogs.LeaveTypeId = Convert.ToInt32(OnLeaveRows[0]["LeaveTypeId"]);
            objAttendanceLogs.LeaveType = Convert.ToString(Global_LeaveTypeDetails.Select("LeaveTypeId=" + objAttendanceLogs.LeaveTypeId)[0]["LeaveTypeCode"]);
            objAttendanceLogs.LeaveDuration = Convert.ToInt32(OnLeaveRows[0]["LeaveDuration"].ToString());
            objAttendanceLogs.LeaveStatus = OnLeaveRows[0]["LeaveStatus"].ToString();
            objAttendanceLogs.LeaveRemarks = OnLeaveRows[0]["Remarks"].ToString();
            objAttendanceLogs.Remarks = objAttendanceLogs.LeaveRemarks;
            if (objAttendanceLogs.LeaveTypeId == 1)
            {
                objAttendanceLogs.IsOnRestrictedHoliday = true;
                objAttendanceLogs.IsOnLeave = 0;
                objAttendanceLogs.Holiday = 1;
            }
            if (objAttendanceLogs.LeaveTypeId == 2)
            {
                objAttendanceLogs.IsOnCompOff = 1;
                objAttendanceLogs.IsOnLeave = 0;
            }
        }

        /// <summary>
        /// A special entry is a punch of device 2 in the day's window; the first gives the
        /// duration and remarks.
        /// </summary>
        void IsOnSpecialOff(MultiShiftAttendanceLogs objAttendanceLogs)
        {
            DataRow[] dr = objAttCalculationPunchDataView.ToTable().Select("DeviceId=2");
            if (dr.Length == 0) return;
            objAttendanceLogs.IsonSpecialOff = 1;
            objAttendanceLogs.SpecialOffDuration = Convert.ToInt32(dr[0]["Duration"].ToString());
            objAttendanceLogs.SpecialOffRemark = dr[0]["Remarks"].ToString();
            objAttendanceLogs.Remarks = objAttendanceLogs.SpecialOffRemark;
        }
    }
}
