using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using eTimeMate;
using eTimeMate_Library.ClassObj;
using System.Data.OleDb;
namespace eTimeMate_Library.Data_Access_Layler
{
    public partial class CalculateAttendance_MultiShift : DatabaseGlobal
    {
        /// <summary>
        /// To Get Multishift Id
        /// </summary>
        /// <param name="objMultiShiftAttendanceLogs"></param>
        public void GetEmployeeShiftId(MultiShiftAttendanceLogs objMultiShiftAttendanceLogs)
        {

            // An employee assignment matches when the attendance date falls inside the row's
            // ShiftDate to ToDate range, with both ends inclusive. Only the first matching row is
            // used below, so when assignments overlap, the one that wins is whichever row Select
            // returns first. The attendance date is written into the filter text in its default
            // string form.
            DataRow[] drShiftDays = Local_EmployeeMultiShiftDetails.Select("ShiftDate<='" + Convert.ToDateTime(objMultiShiftAttendanceLogs.AttendanceDate) + "' and ToDate>='" + Convert.ToDateTime(objMultiShiftAttendanceLogs.AttendanceDate) + "'");
            // A department assignment matches only when its ShiftDate equals the attendance date
            // exactly and its DepartmentId is the employee's department. This lookup runs on every
            // call, even when the employee lookup above has already found a row and this result
            // will go unused.
            DataRow[] drDepartmentShiftDays = Global_DepartmentMultiShiftDetails.Select("ShiftDate='" + Convert.ToDateTime(objMultiShiftAttendanceLogs.AttendanceDate) + "'  and DepartmentId=" + App_Employee_DepartmentId);
            // The employee assignment takes precedence. When any covering row exists, the
            // department and auto-shift branches are skipped entirely, even if some of that row's
            // slot ids have no matching shift definition.
            if (drShiftDays.Length > 0)
            {
                // Each of the nine slot columns of the chosen assignment row is looked up in the
                // shift definitions by MultiShiftId. When a slot's id has no definition row,
                // Select returns an empty array and that slot's fields are not touched by this
                // branch.
                DataRow[] drDetails1 = Global_MultiShiftDetails.Select("MultiShiftId=" + drShiftDays[0]["MultiShiftId1"].ToString());
                DataRow[] drDetails2 = Global_MultiShiftDetails.Select("MultiShiftId=" + drShiftDays[0]["MultiShiftId2"].ToString());
                DataRow[] drDetails3 = Global_MultiShiftDetails.Select("MultiShiftId=" + drShiftDays[0]["MultiShiftId3"].ToString());
                DataRow[] drDetails4 = Global_MultiShiftDetails.Select("MultiShiftId=" + drShiftDays[0]["MultiShiftId4"].ToString());
                DataRow[] drDetails5 = Global_MultiShiftDetails.Select("MultiShiftId=" + drShiftDays[0]["MultiShiftId5"].ToString());
                DataRow[] drDetails6 = Global_MultiShiftDetails.Select("MultiShiftId=" + drShiftDays[0]["MultiShiftId6"].ToString());
                DataRow[] drDetails7 = Global_MultiShiftDetails.Select("MultiShiftId=" + drShiftDays[0]["MultiShiftId7"].ToString());
                DataRow[] drDetails8 = Global_MultiShiftDetails.Select("MultiShiftId=" + drShiftDays[0]["MultiShiftId8"].ToString());
                DataRow[] drDetails9 = Global_MultiShiftDetails.Select("MultiShiftId=" + drShiftDays[0]["MultiShiftId9"].ToString());
                // Slot 1 is filled only when its definition exists. Every assignment in these
                // blocks goes through Convert.ToInt16 or Convert.ToBoolean. An id or minute count
                // outside the 16-bit range raises an OverflowException, and a database null in any
                // of these columns fails the conversion.
                if (drDetails1.Length > 0)
                {
                    // The id is read from the assignment row rather than from the definition row.
                    // The two hold the same value, because the definition was selected by this
                    // same id.
                    App_Shift_MultiShiftId1 = Convert.ToInt16(drShiftDays[0]["MultiShiftId1"]);
                    // Begin and end are built by appending the stored time-of-day text to the
                    // attendance date text and parsing the result, so both fall on the attendance
                    // date. For example, a begin of 22:00 and an end of 06:00 give an end earlier
                    // than the begin until the normalisation at the bottom of the method moves the
                    // end to the next day.
                    App_Shift_MultiShiftBeginTime1 = Convert.ToDateTime(objMultiShiftAttendanceLogs.AttendanceDate + " " + drDetails1[0]["MultiShiftBeginTime"].ToString());
                    App_Shift_MultiShiftEndTime1 = Convert.ToDateTime(objMultiShiftAttendanceLogs.AttendanceDate + " " + drDetails1[0]["MultiShiftEndTime"].ToString());
                    // MultiShiftDuration is copied as stored. It is not recomputed from the begin
                    // and end times, so it can differ from their span if the definition data
                    // disagrees.
                    App_MultiShift_Duration1 = Convert.ToInt16(drDetails1[0]["MultiShiftDuration"]);
                    // The punch begin and end durations are minute counts. The auto-shift branch
                    // shows how they are used: the begin count is subtracted from the shift start
                    // and the end count is added to the shift finish to form the window in which
                    // punches count.
                    App_MultiShift_PunchBeginDuration1 = Convert.ToInt16(drDetails1[0]["PunchBeginDuration"]);
                    App_MultiShift_PunchEndDuration1 = Convert.ToInt16(drDetails1[0]["PunchEndDuration"]);
                    // The Is... flags are copied next to their minute counts but are not consulted
                    // by this method. The auto-shift window below applies the minute counts
                    // whether or not these flags are set.
                    App_MultiShift_IsPunchBeginDuration1 = Convert.ToBoolean(drDetails1[0]["IsPunchBeginDuration"]);
                    App_MultiShift_IsPunchEndDuration1 = Convert.ToBoolean(drDetails1[0]["IsPunchEndDuration"]);
                    // Grace settings are stored per slot, so each shift of the day carries its own
                    // tolerance. Nothing in this method applies them.
                    App_MultiShift_IsGraceTimeApplicable1 = Convert.ToBoolean(drDetails1[0]["IsGraceTimeApplicable"]);
                    App_MultiShift_GraceTime1 = Convert.ToInt16(drDetails1[0]["GraceTime"]);
                }
                // Slots 2 to 9 repeat the slot 1 pattern with their own column and field suffix. A
                // missing definition in one slot does not stop later slots from being filled, so
                // in this branch the filled slots need not be contiguous.
                if (drDetails2.Length > 0)
                {
                    App_Shift_MultiShiftId2 = Convert.ToInt16(drShiftDays[0]["MultiShiftId2"]);
                    App_Shift_MultiShiftBeginTime2 = Convert.ToDateTime(objMultiShiftAttendanceLogs.AttendanceDate + " " + drDetails2[0]["MultiShiftBeginTime"].ToString());
                    App_Shift_MultiShiftEndTime2 = Convert.ToDateTime(objMultiShiftAttendanceLogs.AttendanceDate + " " + drDetails2[0]["MultiShiftEndTime"].ToString());
                    App_MultiShift_Duration2 = Convert.ToInt16(drDetails2[0]["MultiShiftDuration"]);
                    App_MultiShift_PunchBeginDuration2 = Convert.ToInt16(drDetails2[0]["PunchBeginDuration"]);
                    App_MultiShift_PunchEndDuration2 = Convert.ToInt16(drDetails2[0]["PunchEndDuration"]);
                    App_MultiShift_IsPunchBeginDuration2 = Convert.ToBoolean(drDetails2[0]["IsPunchBeginDuration"]);
                    App_MultiShift_IsPunchEndDuration2 = Convert.ToBoolean(drDetails2[0]["IsPunchEndDuration"]);
                    App_MultiShift_IsGraceTimeApplicable2 = Convert.ToBoolean(drDetails2[0]["IsGraceTimeApplicable"]);
                    App_MultiShift_GraceTime2 = Convert.ToInt16(drDetails2[0]["GraceTime"]);
                }
                if (drDetails3.Length > 0)
                {
                    App_Shift_MultiShiftId3 = Convert.ToInt16(drShiftDays[0]["MultiShiftId3"]);
                    App_Shift_MultiShiftBeginTime3 = Convert.ToDateTime(objMultiShiftAttendanceLogs.AttendanceDate + " " + drDetails3[0]["MultiShiftBeginTime"].ToString());
                    App_Shift_MultiShiftEndTime3 = Convert.ToDateTime(objMultiShiftAttendanceLogs.AttendanceDate + " " + drDetails3[0]["MultiShiftEndTime"].ToString());
                    App_MultiShift_Duration3 = Convert.ToInt16(drDetails3[0]["MultiShiftDuration"]);
                    App_MultiShift_PunchBeginDuration3 = Convert.ToInt16(drDetails3[0]["PunchBeginDuration"]);
                    App_MultiShift_PunchEndDuration3 = Convert.ToInt16(drDetails3[0]["PunchEndDuration"]);
                    App_MultiShift_IsPunchBeginDuration3 = Convert.ToBoolean(drDetails3[0]["IsPunchBeginDuration"]);
                    App_MultiShift_IsPunchEndDuration3 = Convert.ToBoolean(drDetails3[0]["IsPunchEndDuration"]);
                    App_MultiShift_IsGraceTimeApplicable3 = Convert.ToBoolean(drDetails3[0]["IsGraceTimeApplicable"]);
                    App_MultiShift_GraceTime3 = Convert.ToInt16(drDetails3[0]["GraceTime"]);
                }
                if (drDetails4.Length > 0)
                {
                    App_Shift_MultiShiftId4 = Convert.ToInt16(drShiftDays[0]["MultiShiftId4"]);
                    App_Shift_MultiShiftBeginTime4 = Convert.ToDateTime(objMultiShiftAttendanceLogs.AttendanceDate + " " + drDetails4[0]["MultiShiftBeginTime"].ToString());
                    App_Shift_MultiShiftEndTime4 = Convert.ToDateTime(objMultiShiftAttendanceLogs.AttendanceDate + " " + drDetails4[0]["MultiShiftEndTime"].ToString());
                    App_MultiShift_Duration4 = Convert.ToInt16(drDetails4[0]["MultiShiftDuration"]);
                    App_MultiShift_PunchBeginDuration4 = Convert.ToInt16(drDetails4[0]["PunchBeginDuration"]);
                    App_MultiShift_PunchEndDuration4 = Convert.ToInt16(drDetails4[0]["PunchEndDuration"]);
                    App_MultiShift_IsPunchBeginDuration4 = Convert.ToBoolean(drDetails4[0]["IsPunchBeginDuration"]);
                    App_MultiShift_IsPunchEndDuration4 = Convert.ToBoolean(drDetails4[0]["IsPunchEndDuration"]);
                    App_MultiShift_IsGraceTimeApplicable4 = Convert.ToBoolean(drDetails4[0]["IsGraceTimeApplicable"]);
                    App_MultiShift_GraceTime4 = Convert.ToInt16(drDetails4[0]["GraceTime"]);
                }
                if (drDetails5.Length > 0)
                {
                    App_Shift_MultiShiftId5 = Convert.ToInt16(drShiftDays[0]["MultiShiftId5"]);
                    App_Shift_MultiShiftBeginTime5 = Convert.ToDateTime(objMultiShiftAttendanceLogs.AttendanceDate + " " + drDetails5[0]["MultiShiftBeginTime"].ToString());
                    App_Shift_MultiShiftEndTime5 = Convert.ToDateTime(objMultiShiftAttendanceLogs.AttendanceDate + " " + drDetails5[0]["MultiShiftEndTime"].ToString());
                    App_MultiShift_Duration5 = Convert.ToInt16(drDetails5[0]["MultiShiftDuration"]);
                    App_MultiShift_PunchBeginDuration5 = Convert.ToInt16(drDetails5[0]["PunchBeginDuration"]);
                    App_MultiShift_PunchEndDuration5 = Convert.ToInt16(drDetails5[0]["PunchEndDuration"]);
                    App_MultiShift_IsPunchBeginDuration5 = Convert.ToBoolean(drDetails5[0]["IsPunchBeginDuration"]);
                    App_MultiShift_IsPunchEndDuration5 = Convert.ToBoolean(drDetails5[0]["IsPunchEndDuration"]);
                    App_MultiShift_IsGraceTimeApplicable5 = Convert.ToBoolean(drDetails5[0]["IsGraceTimeApplicable"]);
                    App_MultiShift_GraceTime5 = Convert.ToInt16(drDetails5[0]["GraceTime"]);
                }
                if (drDetails6.Length > 0)
                {
                    App_Shift_MultiShiftId6 = Convert.ToInt16(drShiftDays[0]["MultiShiftId6"]);
                    App_Shift_MultiShiftBeginTime6 = Convert.ToDateTime(objMultiShiftAttendanceLogs.AttendanceDate + " " + drDetails6[0]["MultiShiftBeginTime"].ToString());
                    App_Shift_MultiShiftEndTime6 = Convert.ToDateTime(objMultiShiftAttendanceLogs.AttendanceDate + " " + drDetails6[0]["MultiShiftEndTime"].ToString());
                    App_MultiShift_Duration6 = Convert.ToInt16(drDetails6[0]["MultiShiftDuration"]);
                    App_MultiShift_PunchBeginDuration6 = Convert.ToInt16(drDetails6[0]["PunchBeginDuration"]);
                    App_MultiShift_PunchEndDuration6 = Convert.ToInt16(drDetails6[0]["PunchEndDuration"]);
                    App_MultiShift_IsPunchBeginDuration6 = Convert.ToBoolean(drDetails6[0]["IsPunchBeginDuration"]);
                    App_MultiShift_IsPunchEndDuration6 = Convert.ToBoolean(drDetails6[0]["IsPunchEndDuration"]);
                    App_MultiShift_IsGraceTimeApplicable6 = Convert.ToBoolean(drDetails6[0]["IsGraceTimeApplicable"]);
                    App_MultiShift_GraceTime6 = Convert.ToInt16(drDetails6[0]["GraceTime"]);
                }
                if (drDetails7.Length > 0)
                {
                    App_Shift_MultiShiftId7 = Convert.ToInt16(drShiftDays[0]["MultiShiftId7"]);
                    App_Shift_MultiShiftBeginTime7 = Convert.ToDateTime(objMultiShiftAttendanceLogs.AttendanceDate + " " + drDetails7[0]["MultiShiftBeginTime"].ToString());
                    App_Shift_MultiShiftEndTime7 = Convert.ToDateTime(objMultiShiftAttendanceLogs.AttendanceDate + " " + drDetails7[0]["MultiShiftEndTime"].ToString());
                    App_MultiShift_Duration7 = Convert.ToInt16(drDetails7[0]["MultiShiftDuration"]);
                    App_MultiShift_PunchBeginDuration7 = Convert.ToInt16(drDetails7[0]["PunchBeginDuration"]);
                    App_MultiShift_PunchEndDuration7 = Convert.ToInt16(drDetails7[0]["PunchEndDuration"]);
                    App_MultiShift_IsPunchBeginDuration7 = Convert.ToBoolean(drDetails7[0]["IsPunchBeginDuration"]);
                    App_MultiShift_IsPunchEndDuration7 = Convert.ToBoolean(drDetails7[0]["IsPunchEndDuration"]);
                    App_MultiShift_IsGraceTimeApplicable7 = Convert.ToBoolean(drDetails7[0]["IsGraceTimeApplicable"]);
                    App_MultiShift_GraceTime7 = Convert.ToInt16(drDetails7[0]["GraceTime"]);
                }
                if (drDetails8.Length > 0)
                {
                    App_Shift_MultiShiftId8 = Convert.ToInt16(drShiftDays[0]["MultiShiftId8"]);
                    App_Shift_MultiShiftBeginTime8 = Convert.ToDateTime(objMultiShiftAttendanceLogs.AttendanceDate + " " + drDetails8[0]["MultiShiftBeginTime"].ToString());
                    App_Shift_MultiShiftEndTime8 = Convert.ToDateTime(objMultiShiftAttendanceLogs.AttendanceDate + " " + drDetails8[0]["MultiShiftEndTime"].ToString());
                    App_MultiShift_Duration8 = Convert.ToInt16(drDetails8[0]["MultiShiftDuration"]);
                    App_MultiShift_PunchBeginDuration8 = Convert.ToInt16(drDetails8[0]["PunchBeginDuration"]);
                    App_MultiShift_PunchEndDuration8 = Convert.ToInt16(drDetails8[0]["PunchEndDuration"]);
                    App_MultiShift_IsPunchBeginDuration8 = Convert.ToBoolean(drDetails8[0]["IsPunchBeginDuration"]);
                    App_MultiShift_IsPunchEndDuration8 = Convert.ToBoolean(drDetails8[0]["IsPunchEndDuration"]);
                    App_MultiShift_IsGraceTimeApplicable8 = Convert.ToBoolean(drDetails8[0]["IsGraceTimeApplicable"]);
                    App_MultiShift_GraceTime8 = Convert.ToInt16(drDetails8[0]["GraceTime"]);
                }
                // Slot 9 is the last column read, so one assignment row can describe at most nine
                // shifts per day.
                if (drDetails9.Length > 0)
                {
                    App_Shift_MultiShiftId9 = Convert.ToInt16(drShiftDays[0]["MultiShiftId9"]);
                    App_Shift_MultiShiftBeginTime9 = Convert.ToDateTime(objMultiShiftAttendanceLogs.AttendanceDate + " " + drDetails9[0]["MultiShiftBeginTime"].ToString());
                    App_Shift_MultiShiftEndTime9 = Convert.ToDateTime(objMultiShiftAttendanceLogs.AttendanceDate + " " + drDetails9[0]["MultiShiftEndTime"].ToString());
                    App_MultiShift_Duration9 = Convert.ToInt16(drDetails9[0]["MultiShiftDuration"]);
                    App_MultiShift_PunchBeginDuration9 = Convert.ToInt16(drDetails9[0]["PunchBeginDuration"]);
                    App_MultiShift_PunchEndDuration9 = Convert.ToInt16(drDetails9[0]["PunchEndDuration"]);
                    App_MultiShift_IsPunchBeginDuration9 = Convert.ToBoolean(drDetails9[0]["IsPunchBeginDuration"]);
                    App_MultiShift_IsPunchEndDuration9 = Convert.ToBoolean(drDetails9[0]["IsPunchEndDuration"]);
                    App_MultiShift_IsGraceTimeApplicable9 = Convert.ToBoolean(drDetails9[0]["IsGraceTimeApplicable"]);
                    App_MultiShift_GraceTime9 = Convert.ToInt16(drDetails9[0]["GraceTime"]);
                }

            }
                
            else if (drDepartmentShiftDays.Length > 0)
            {
                // This is the same slot-by-slot lookup as the employee branch, but it is driven by
                // the first department row dated exactly on the attendance date.
                DataRow[] drDetails1 = Global_MultiShiftDetails.Select("MultiShiftId=" + drDepartmentShiftDays[0]["MultiShiftId1"].ToString());
                DataRow[] drDetails2 = Global_MultiShiftDetails.Select("MultiShiftId=" + drDepartmentShiftDays[0]["MultiShiftId2"].ToString());
                DataRow[] drDetails3 = Global_MultiShiftDetails.Select("MultiShiftId=" + drDepartmentShiftDays[0]["MultiShiftId3"].ToString());
                DataRow[] drDetails4 = Global_MultiShiftDetails.Select("MultiShiftId=" + drDepartmentShiftDays[0]["MultiShiftId4"].ToString());
                DataRow[] drDetails5 = Global_MultiShiftDetails.Select("MultiShiftId=" + drDepartmentShiftDays[0]["MultiShiftId5"].ToString());
                DataRow[] drDetails6 = Global_MultiShiftDetails.Select("MultiShiftId=" + drDepartmentShiftDays[0]["MultiShiftId6"].ToString());
                DataRow[] drDetails7 = Global_MultiShiftDetails.Select("MultiShiftId=" + drDepartmentShiftDays[0]["MultiShiftId7"].ToString());
                DataRow[] drDetails8 = Global_MultiShiftDetails.Select("MultiShiftId=" + drDepartmentShiftDays[0]["MultiShiftId8"].ToString());
                DataRow[] drDetails9 = Global_MultiShiftDetails.Select("MultiShiftId=" + drDepartmentShiftDays[0]["MultiShiftId9"].ToString());
                // Fields are written exactly as in the employee branch, so later code cannot tell
                // whether a slot came from an employee or a department assignment.
                if (drDetails1.Length > 0)
                {
                    App_Shift_MultiShiftId1 = Convert.ToInt16(drDepartmentShiftDays[0]["MultiShiftId1"]);
                    App_Shift_MultiShiftBeginTime1 = Convert.ToDateTime(objMultiShiftAttendanceLogs.AttendanceDate + " " + drDetails1[0]["MultiShiftBeginTime"].ToString());
                    App_Shift_MultiShiftEndTime1 = Convert.ToDateTime(objMultiShiftAttendanceLogs.AttendanceDate + " " + drDetails1[0]["MultiShiftEndTime"].ToString());
                    App_MultiShift_Duration1 = Convert.ToInt16(drDetails1[0]["MultiShiftDuration"]);
                    App_MultiShift_PunchBeginDuration1 = Convert.ToInt16(drDetails1[0]["PunchBeginDuration"]);
                    App_MultiShift_PunchEndDuration1 = Convert.ToInt16(drDetails1[0]["PunchEndDuration"]);
                    App_MultiShift_IsPunchBeginDuration1 = Convert.ToBoolean(drDetails1[0]["IsPunchBeginDuration"]);
                    App_MultiShift_IsPunchEndDuration1 = Convert.ToBoolean(drDetails1[0]["IsPunchEndDuration"]);
                    App_MultiShift_IsGraceTimeApplicable1 = Convert.ToBoolean(drDetails1[0]["IsGraceTimeApplicable"]);
                    App_MultiShift_GraceTime1 = Convert.ToInt16(drDetails1[0]["GraceTime"]);
                }
                if (drDetails2.Length > 0)
                {
                    App_Shift_MultiShiftId2 = Convert.ToInt16(drDepartmentShiftDays[0]["MultiShiftId2"]);
                    App_Shift_MultiShiftBeginTime2 = Convert.ToDateTime(objMultiShiftAttendanceLogs.AttendanceDate + " " + drDetails2[0]["MultiShiftBeginTime"].ToString());
                    App_Shift_MultiShiftEndTime2 = Convert.ToDateTime(objMultiShiftAttendanceLogs.AttendanceDate + " " + drDetails2[0]["MultiShiftEndTime"].ToString());
                    App_MultiShift_Duration2 = Convert.ToInt16(drDetails2[0]["MultiShiftDuration"]);
                    App_MultiShift_PunchBeginDuration2 = Convert.ToInt16(drDetails2[0]["PunchBeginDuration"]);
                    App_MultiShift_PunchEndDuration2 = Convert.ToInt16(drDetails2[0]["PunchEndDuration"]);
                    App_MultiShift_IsPunchBeginDuration2 = Convert.ToBoolean(drDetails2[0]["IsPunchBeginDuration"]);
                    App_MultiShift_IsPunchEndDuration2 = Convert.ToBoolean(drDetails2[0]["IsPunchEndDuration"]);
                    App_MultiShift_IsGraceTimeApplicable2 = Convert.ToBoolean(drDetails2[0]["IsGraceTimeApplicable"]);
                    App_MultiShift_GraceTime2 = Convert.ToInt16(drDetails2[0]["GraceTime"]);
                }
                if (drDetails3.Length > 0)
                {
                    App_Shift_MultiShiftId3 = Convert.ToInt16(drDepartmentShiftDays[0]["MultiShiftId3"]);
                    App_Shift_MultiShiftBeginTime3 = Convert.ToDateTime(objMultiShiftAttendanceLogs.AttendanceDate + " " + drDetails3[0]["MultiShiftBeginTime"].ToString());
                    App_Shift_MultiShiftEndTime3 = Convert.ToDateTime(objMultiShiftAttendanceLogs.AttendanceDate + " " + drDetails3[0]["MultiShiftEndTime"].ToString());
                    App_MultiShift_Duration3 = Convert.ToInt16(drDetails3[0]["MultiShiftDuration"]);
                    App_MultiShift_PunchBeginDuration3 = Convert.ToInt16(drDetails3[0]["PunchBeginDuration"]);
                    App_MultiShift_PunchEndDuration3 = Convert.ToInt16(drDetails3[0]["PunchEndDuration"]);
                    App_MultiShift_IsPunchBeginDuration3 = Convert.ToBoolean(drDetails3[0]["IsPunchBeginDuration"]);
                    App_MultiShift_IsPunchEndDuration3 = Convert.ToBoolean(drDetails3[0]["IsPunchEndDuration"]);
                    App_MultiShift_IsGraceTimeApplicable3 = Convert.ToBoolean(drDetails3[0]["IsGraceTimeApplicable"]);
                    App_MultiShift_GraceTime3 = Convert.ToInt16(drDetails3[0]["GraceTime"]);
                }
                if (drDetails4.Length > 0)
                {
                    App_Shift_MultiShiftId4 = Convert.ToInt16(drDepartmentShiftDays[0]["MultiShiftId4"]);
                    App_Shift_MultiShiftBeginTime4 = Convert.ToDateTime(objMultiShiftAttendanceLogs.AttendanceDate + " " + drDetails4[0]["MultiShiftBeginTime"].ToString());
                    App_Shift_MultiShiftEndTime4 = Convert.ToDateTime(objMultiShiftAttendanceLogs.AttendanceDate + " " + drDetails4[0]["MultiShiftEndTime"].ToString());
                    App_MultiShift_Duration4 = Convert.ToInt16(drDetails4[0]["MultiShiftDuration"]);
                    App_MultiShift_PunchBeginDuration4 = Convert.ToInt16(drDetails4[0]["PunchBeginDuration"]);
                    App_MultiShift_PunchEndDuration4 = Convert.ToInt16(drDetails4[0]["PunchEndDuration"]);
                    App_MultiShift_IsPunchBeginDuration4 = Convert.ToBoolean(drDetails4[0]["IsPunchBeginDuration"]);
                    App_MultiShift_IsPunchEndDuration4 = Convert.ToBoolean(drDetails4[0]["IsPunchEndDuration"]);
                    App_MultiShift_IsGraceTimeApplicable4 = Convert.ToBoolean(drDetails4[0]["IsGraceTimeApplicable"]);
                    App_MultiShift_GraceTime4 = Convert.ToInt16(drDetails4[0]["GraceTime"]);
                }
                if (drDetails5.Length > 0)
                {
                    App_Shift_MultiShiftId5 = Convert.ToInt16(drDepartmentShiftDays[0]["MultiShiftId5"]);
                    App_Shift_MultiShiftBeginTime5 = Convert.ToDateTime(objMultiShiftAttendanceLogs.AttendanceDate + " " + drDetails5[0]["MultiShiftBeginTime"].ToString());
                    App_Shift_MultiShiftEndTime5 = Convert.ToDateTime(objMultiShiftAttendanceLogs.AttendanceDate + " " + drDetails5[0]["MultiShiftEndTime"].ToString());
                    App_MultiShift_Duration5 = Convert.ToInt16(drDetails5[0]["MultiShiftDuration"]);
                    App_MultiShift_PunchBeginDuration5 = Convert.ToInt16(drDetails5[0]["PunchBeginDuration"]);
                    App_MultiShift_PunchEndDuration5 = Convert.ToInt16(drDetails5[0]["PunchEndDuration"]);
                    App_MultiShift_IsPunchBeginDuration5 = Convert.ToBoolean(drDetails5[0]["IsPunchBeginDuration"]);
                    App_MultiShift_IsPunchEndDuration5 = Convert.ToBoolean(drDetails5[0]["IsPunchEndDuration"]);
                    App_MultiShift_IsGraceTimeApplicable5 = Convert.ToBoolean(drDetails5[0]["IsGraceTimeApplicable"]);
                    App_MultiShift_GraceTime5 = Convert.ToInt16(drDetails5[0]["GraceTime"]);
                }
                if (drDetails6.Length > 0)
                {
                    App_Shift_MultiShiftId6 = Convert.ToInt16(drDepartmentShiftDays[0]["MultiShiftId6"]);
                    App_Shift_MultiShiftBeginTime6 = Convert.ToDateTime(objMultiShiftAttendanceLogs.AttendanceDate + " " + drDetails6[0]["MultiShiftBeginTime"].ToString());
                    App_Shift_MultiShiftEndTime6 = Convert.ToDateTime(objMultiShiftAttendanceLogs.AttendanceDate + " " + drDetails6[0]["MultiShiftEndTime"].ToString());
                    App_MultiShift_Duration6 = Convert.ToInt16(drDetails6[0]["MultiShiftDuration"]);
                    App_MultiShift_PunchBeginDuration6 = Convert.ToInt16(drDetails6[0]["PunchBeginDuration"]);
                    App_MultiShift_PunchEndDuration6 = Convert.ToInt16(drDetails6[0]["PunchEndDuration"]);
                    App_MultiShift_IsPunchBeginDuration6 = Convert.ToBoolean(drDetails6[0]["IsPunchBeginDuration"]);
                    App_MultiShift_IsPunchEndDuration6 = Convert.ToBoolean(drDetails6[0]["IsPunchEndDuration"]);
                    App_MultiShift_IsGraceTimeApplicable6 = Convert.ToBoolean(drDetails6[0]["IsGraceTimeApplicable"]);
                    App_MultiShift_GraceTime6 = Convert.ToInt16(drDetails6[0]["GraceTime"]);
                }
                if (drDetails7.Length > 0)
                {
                    App_Shift_MultiShiftId7 = Convert.ToInt16(drDepartmentShiftDays[0]["MultiShiftId7"]);
                    App_Shift_MultiShiftBeginTime7 = Convert.ToDateTime(objMultiShiftAttendanceLogs.AttendanceDate + " " + drDetails7[0]["MultiShiftBeginTime"].ToString());
                    App_Shift_MultiShiftEndTime7 = Convert.ToDateTime(objMultiShiftAttendanceLogs.AttendanceDate + " " + drDetails7[0]["MultiShiftEndTime"].ToString());
                    App_MultiShift_Duration7 = Convert.ToInt16(drDetails7[0]["MultiShiftDuration"]);
                    App_MultiShift_PunchBeginDuration7 = Convert.ToInt16(drDetails7[0]["PunchBeginDuration"]);
                    App_MultiShift_PunchEndDuration7 = Convert.ToInt16(drDetails7[0]["PunchEndDuration"]);
                    App_MultiShift_IsPunchBeginDuration7 = Convert.ToBoolean(drDetails7[0]["IsPunchBeginDuration"]);
                    App_MultiShift_IsPunchEndDuration7 = Convert.ToBoolean(drDetails7[0]["IsPunchEndDuration"]);
                    App_MultiShift_IsGraceTimeApplicable7 = Convert.ToBoolean(drDetails7[0]["IsGraceTimeApplicable"]);
                    App_MultiShift_GraceTime7 = Convert.ToInt16(drDetails7[0]["GraceTime"]);
                }
                if (drDetails8.Length > 0)
                {
                    App_Shift_MultiShiftId8 = Convert.ToInt16(drDepartmentShiftDays[0]["MultiShiftId8"]);
                    App_Shift_MultiShiftBeginTime8 = Convert.ToDateTime(objMultiShiftAttendanceLogs.AttendanceDate + " " + drDetails8[0]["MultiShiftBeginTime"].ToString());
                    App_Shift_MultiShiftEndTime8 = Convert.ToDateTime(objMultiShiftAttendanceLogs.AttendanceDate + " " + drDetails8[0]["MultiShiftEndTime"].ToString());
                    App_MultiShift_Duration8 = Convert.ToInt16(drDetails8[0]["MultiShiftDuration"]);
                    App_MultiShift_PunchBeginDuration8 = Convert.ToInt16(drDetails8[0]["PunchBeginDuration"]);
                    App_MultiShift_PunchEndDuration8 = Convert.ToInt16(drDetails8[0]["PunchEndDuration"]);
                    App_MultiShift_IsPunchBeginDuration8 = Convert.ToBoolean(drDetails8[0]["IsPunchBeginDuration"]);
                    App_MultiShift_IsPunchEndDuration8 = Convert.ToBoolean(drDetails8[0]["IsPunchEndDuration"]);
                    App_MultiShift_IsGraceTimeApplicable8 = Convert.ToBoolean(drDetails8[0]["IsGraceTimeApplicable"]);
                    App_MultiShift_GraceTime8 = Convert.ToInt16(drDetails8[0]["GraceTime"]);
                }
                if (drDetails9.Length > 0)
                {
                    App_Shift_MultiShiftId9 = Convert.ToInt16(drDepartmentShiftDays[0]["MultiShiftId9"]);
                    App_Shift_MultiShiftBeginTime9 = Convert.ToDateTime(objMultiShiftAttendanceLogs.AttendanceDate + " " + drDetails9[0]["MultiShiftBeginTime"].ToString());
                    App_Shift_MultiShiftEndTime9 = Convert.ToDateTime(objMultiShiftAttendanceLogs.AttendanceDate + " " + drDetails9[0]["MultiShiftEndTime"].ToString());
                    App_MultiShift_Duration9 = Convert.ToInt16(drDetails9[0]["MultiShiftDuration"]);
                    App_MultiShift_PunchBeginDuration9 = Convert.ToInt16(drDetails9[0]["PunchBeginDuration"]);
                    App_MultiShift_PunchEndDuration9 = Convert.ToInt16(drDetails9[0]["PunchEndDuration"]);
                    App_MultiShift_IsPunchBeginDuration9 = Convert.ToBoolean(drDetails9[0]["IsPunchBeginDuration"]);
                    App_MultiShift_IsPunchEndDuration9 = Convert.ToBoolean(drDetails9[0]["IsPunchEndDuration"]);
                    App_MultiShift_IsGraceTimeApplicable9 = Convert.ToBoolean(drDetails9[0]["IsGraceTimeApplicable"]);
                    App_MultiShift_GraceTime9 = Convert.ToInt16(drDetails9[0]["GraceTime"]);
                }

            }
            else if (App_MasterSettings_IsAutoShift)
            {
                // Auto-shift mode drops punches whose DeviceId is 1 or 3 and sorts the rest by
                // LogDate. The result replaces objAttCalculationPunchDataView itself, so any code
                // that uses this view after the call sees the filtered, re-sorted set rather than
                // the earlier one.
                objAttCalculationPunchDataView = new DataView(objAttCalculationPunchDataView.ToTable(), "DeviceId not in(1,3)", "LogDate asc", DataViewRowState.CurrentRows);
                // With no remaining punches no shift can be detected, and every slot keeps the
                // values it held before the call.
                if (objAttCalculationPunchDataView.Count > 0)
                {
                    // intCount is the next slot number to fill. It advances only when a shift is
                    // matched, so matched shifts occupy slots 1, 2, 3 and so on, in the order
                    // their definitions appear in the candidate table.
                    int intCount = 1;
                    // The table stays empty if the group path finds the definitions table empty,
                    // and the loop below then does nothing.
                    DataTable dtShiftGroup = new DataTable();
                    // A nonzero shift group limits the candidates to the shifts listed for that
                    // group. A group id of zero makes every defined shift a candidate.
                    if (App_Employee_ShiftGroupId != 0)
                    {
                        // Takes the first row for the group. Its ShiftIds column holds the group's
                        // shift ids as comma-separated text.
                        string shiftID = Global_ShiftGroupDetails.Select("ShiftGroupId=" + App_Employee_ShiftGroupId)[0]["ShiftIds"].ToString();
                        // The stored list carries a leading separator and a trailing comma, and
                        // both are stripped to form a valid IN list. For example, ",3,5," becomes
                        // "3,5," here and "3,5" after the next line.
                        shiftID = shiftID.Remove(0, 1);
                        // Removes the last comma. If the text contains no comma, LastIndexOf
                        // returns -1 and Remove throws an ArgumentOutOfRangeException.
                        shiftID = shiftID.Remove(shiftID.LastIndexOf(','), 1);
                        if (Global_MultiShiftDetails.Rows.Count > 0)
                        {
                            // Copies only the listed definitions into a new table so the loop
                            // below iterates over group members alone. CopyToDataTable throws an
                            // InvalidOperationException when none of the listed ids matches a
                            // definition row.
                            dtShiftGroup = Global_MultiShiftDetails.Select("MultiShiftId in (" + shiftID + ")").CopyToDataTable();
                        }
                    }
                    else
                    {
                        // Uses the shared definitions table itself rather than a copy. The loop
                        // below only reads from it.
                        dtShiftGroup = Global_MultiShiftDetails;
                    }

                    // Each candidate shift is tested in table order, and a shift counts as worked
                    // when at least one punch falls inside its widened window.
                    foreach (DataRow dr in dtShiftGroup.Rows)
                    {
                        // The window start is the shift begin moved earlier by PunchBeginDuration
                        // minutes. The value is prefixed with a minus sign and parsed as a double,
                        // so a 09:00 begin with 30 gives 08:30. A begin near midnight can move
                        // into the previous day; for example, 00:30 less 60 gives 23:30 the day
                        // before.
                        DateTime dteShiftBegintTime = (Convert.ToDateTime(objMultiShiftAttendanceLogs.AttendanceDate + " " + dr["MultiShiftBeginTime"])).AddMinutes(Convert.ToDouble("-" + dr["PunchBeginDuration"]));
                        // The window end is the shift end moved later by PunchEndDuration minutes,
                        // so an 18:00 end with 60 gives 19:00. The IsPunchEndDuration flag is not
                        // checked.
                        DateTime dteShiftEndTime = (Convert.ToDateTime(objMultiShiftAttendanceLogs.AttendanceDate + " " + dr["MultiShiftEndTime"])).AddMinutes(Convert.ToDouble(dr["PunchEndDuration"]));
                        DataView dv;
                        // A start later than the end means the window crosses midnight. For
                        // example, a 22:00 begin less 120 minutes gives 20:00, while a 06:00 end
                        // plus 60 gives 07:00 on the same date, which is earlier than the start.
                        if (dteShiftBegintTime > dteShiftEndTime)
                        {
                            // In that case the upper bound is moved to the following day, so
                            // punches from 20:00 until 07:00 the next morning count. Both bounds
                            // are inclusive, and the filter runs on a fresh copy of the punch view
                            // for each shift.
                            dv = new DataView(objAttCalculationPunchDataView.ToTable(), "LogDate >= '" + dteShiftBegintTime + "' and LogDate <='" + dteShiftEndTime.AddDays(1) + "'", "LogDate asc", DataViewRowState.CurrentRows);

                        }
                        else
                        {
                            // For a window within one day, both bounds are inclusive, so a punch
                            // exactly at 08:30 or 19:00 in the example above still counts.
                            dv = new DataView(objAttCalculationPunchDataView.ToTable(), "LogDate >= '" + dteShiftBegintTime + "' and LogDate <='" + dteShiftEndTime + "'", "LogDate asc", DataViewRowState.CurrentRows);
                        }
                        // A single punch anywhere inside the window is enough to assign the shift.
                        // The number of punches found plays no further part.
                        if (dv.Count > 0)
                        {
                            // The value of intCount decides which slot receives this shift. Values
                            // are read straight from the candidate row, since that row already is
                            // the shift definition.
                            if (intCount == 1)
                            {
                                // Begin and end are stored without the punch-window offsets. The
                                // widened window only decides whether the shift applies to the
                                // day.
                                App_Shift_MultiShiftId1 = Convert.ToInt16(dr["MultiShiftId"]);
                                App_Shift_MultiShiftBeginTime1 = Convert.ToDateTime(objMultiShiftAttendanceLogs.AttendanceDate + " " + dr["MultiShiftBeginTime"].ToString());
                                App_Shift_MultiShiftEndTime1 = Convert.ToDateTime(objMultiShiftAttendanceLogs.AttendanceDate + " " + dr["MultiShiftEndTime"].ToString());
                                App_MultiShift_Duration1 = Convert.ToInt16(dr["MultiShiftDuration"]);
                                App_MultiShift_PunchBeginDuration1 = Convert.ToInt16(dr["PunchBeginDuration"]);
                                App_MultiShift_PunchEndDuration1 = Convert.ToInt16(dr["PunchEndDuration"]);
                                App_MultiShift_IsPunchBeginDuration1 = Convert.ToBoolean(dr["IsPunchBeginDuration"]);
                                App_MultiShift_IsPunchEndDuration1 = Convert.ToBoolean(dr["IsPunchEndDuration"]);
                                App_MultiShift_IsGraceTimeApplicable1 = Convert.ToBoolean(dr["IsGraceTimeApplicable"]);
                                App_MultiShift_GraceTime1 = Convert.ToInt16(dr["GraceTime"]);

                            }
                            else if (intCount == 2)
                            {
                                // The second matched shift goes to slot 2, whatever its position
                                // in the candidate table, because unmatched shifts do not consume
                                // a slot.
                                App_Shift_MultiShiftId2 = Convert.ToInt16(dr["MultiShiftId"]);
                                App_Shift_MultiShiftBeginTime2 = Convert.ToDateTime(objMultiShiftAttendanceLogs.AttendanceDate + " " + dr["MultiShiftBeginTime"].ToString());
                                App_Shift_MultiShiftEndTime2 = Convert.ToDateTime(objMultiShiftAttendanceLogs.AttendanceDate + " " + dr["MultiShiftEndTime"].ToString());
                                App_MultiShift_Duration2 = Convert.ToInt16(dr["MultiShiftDuration"]);
                                App_MultiShift_PunchBeginDuration2 = Convert.ToInt16(dr["PunchBeginDuration"]);
                                App_MultiShift_PunchEndDuration2 = Convert.ToInt16(dr["PunchEndDuration"]);
                                App_MultiShift_IsPunchBeginDuration2 = Convert.ToBoolean(dr["IsPunchBeginDuration"]);
                                App_MultiShift_IsPunchEndDuration2 = Convert.ToBoolean(dr["IsPunchEndDuration"]);
                                App_MultiShift_IsGraceTimeApplicable2 = Convert.ToBoolean(dr["IsGraceTimeApplicable"]);
                                App_MultiShift_GraceTime2 = Convert.ToInt16(dr["GraceTime"]);
                            }
                            else if (intCount == 3)
                            {
                                App_Shift_MultiShiftId3 = Convert.ToInt16(dr["MultiShiftId"]);
                                App_Shift_MultiShiftBeginTime3 = Convert.ToDateTime(objMultiShiftAttendanceLogs.AttendanceDate + " " + dr["MultiShiftBeginTime"].ToString());
                                App_Shift_MultiShiftEndTime3 = Convert.ToDateTime(objMultiShiftAttendanceLogs.AttendanceDate + " " + dr["MultiShiftEndTime"].ToString());
                                App_MultiShift_Duration3 = Convert.ToInt16(dr["MultiShiftDuration"]);
                                App_MultiShift_PunchBeginDuration3 = Convert.ToInt16(dr["PunchBeginDuration"]);
                                App_MultiShift_PunchEndDuration3 = Convert.ToInt16(dr["PunchEndDuration"]);
                                App_MultiShift_IsPunchBeginDuration3 = Convert.ToBoolean(dr["IsPunchBeginDuration"]);
                                App_MultiShift_IsPunchEndDuration3 = Convert.ToBoolean(dr["IsPunchEndDuration"]);
                                App_MultiShift_IsGraceTimeApplicable3 = Convert.ToBoolean(dr["IsGraceTimeApplicable"]);
                                App_MultiShift_GraceTime3 = Convert.ToInt16(dr["GraceTime"]);
                            }
                            else if (intCount == 4)
                            {
                                App_Shift_MultiShiftId4 = Convert.ToInt16(dr["MultiShiftId"]);
                                App_Shift_MultiShiftBeginTime4 = Convert.ToDateTime(objMultiShiftAttendanceLogs.AttendanceDate + " " + dr["MultiShiftBeginTime"].ToString());
                                App_Shift_MultiShiftEndTime4 = Convert.ToDateTime(objMultiShiftAttendanceLogs.AttendanceDate + " " + dr["MultiShiftEndTime"].ToString());
                                App_MultiShift_Duration4 = Convert.ToInt16(dr["MultiShiftDuration"]);
                                App_MultiShift_PunchBeginDuration4 = Convert.ToInt16(dr["PunchBeginDuration"]);
                                App_MultiShift_PunchEndDuration4 = Convert.ToInt16(dr["PunchEndDuration"]);
                                App_MultiShift_IsPunchBeginDuration4 = Convert.ToBoolean(dr["IsPunchBeginDuration"]);
                                App_MultiShift_IsPunchEndDuration4 = Convert.ToBoolean(dr["IsPunchEndDuration"]);
                                App_MultiShift_IsGraceTimeApplicable4 = Convert.ToBoolean(dr["IsGraceTimeApplicable"]);
                                App_MultiShift_GraceTime4 = Convert.ToInt16(dr["GraceTime"]);
                            }
                            else if (intCount == 5)
                            {
                                App_Shift_MultiShiftId5 = Convert.ToInt16(dr["MultiShiftId"]);
                                App_Shift_MultiShiftBeginTime5 = Convert.ToDateTime(objMultiShiftAttendanceLogs.AttendanceDate + " " + dr["MultiShiftBeginTime"].ToString());
                                App_Shift_MultiShiftEndTime5 = Convert.ToDateTime(objMultiShiftAttendanceLogs.AttendanceDate + " " + dr["MultiShiftEndTime"].ToString());
                                App_MultiShift_Duration5 = Convert.ToInt16(dr["MultiShiftDuration"]);
                                App_MultiShift_PunchBeginDuration5 = Convert.ToInt16(dr["PunchBeginDuration"]);
                                App_MultiShift_PunchEndDuration5 = Convert.ToInt16(dr["PunchEndDuration"]);
                                App_MultiShift_IsPunchBeginDuration5 = Convert.ToBoolean(dr["IsPunchBeginDuration"]);
                                App_MultiShift_IsPunchEndDuration5 = Convert.ToBoolean(dr["IsPunchEndDuration"]);
                                App_MultiShift_IsGraceTimeApplicable5 = Convert.ToBoolean(dr["IsGraceTimeApplicable"]);
                                App_MultiShift_GraceTime5 = Convert.ToInt16(dr["GraceTime"]);
                            }
                            else if (intCount == 6)
                            {
                                App_Shift_MultiShiftId6 = Convert.ToInt16(dr["MultiShiftId"]);
                                App_Shift_MultiShiftBeginTime6 = Convert.ToDateTime(objMultiShiftAttendanceLogs.AttendanceDate + " " + dr["MultiShiftBeginTime"].ToString());
                                App_Shift_MultiShiftEndTime6 = Convert.ToDateTime(objMultiShiftAttendanceLogs.AttendanceDate + " " + dr["MultiShiftEndTime"].ToString());
                                App_MultiShift_Duration6 = Convert.ToInt16(dr["MultiShiftDuration"]);
                                App_MultiShift_PunchBeginDuration6 = Convert.ToInt16(dr["PunchBeginDuration"]);
                                App_MultiShift_PunchEndDuration6 = Convert.ToInt16(dr["PunchEndDuration"]);
                                App_MultiShift_IsPunchBeginDuration6 = Convert.ToBoolean(dr["IsPunchBeginDuration"]);
                                App_MultiShift_IsPunchEndDuration6 = Convert.ToBoolean(dr["IsPunchEndDuration"]);
                                App_MultiShift_IsGraceTimeApplicable6 = Convert.ToBoolean(dr["IsGraceTimeApplicable"]);
                                App_MultiShift_GraceTime6 = Convert.ToInt16(dr["GraceTime"]);
                            }
                            else if (intCount == 7)
                            {
                                App_Shift_MultiShiftId7 = Convert.ToInt16(dr["MultiShiftId"]);
                                App_Shift_MultiShiftBeginTime7 = Convert.ToDateTime(objMultiShiftAttendanceLogs.AttendanceDate + " " + dr["MultiShiftBeginTime"].ToString());
                                App_Shift_MultiShiftEndTime7 = Convert.ToDateTime(objMultiShiftAttendanceLogs.AttendanceDate + " " + dr["MultiShiftEndTime"].ToString());
                                App_MultiShift_Duration7 = Convert.ToInt16(dr["MultiShiftDuration"]);
                                App_MultiShift_PunchBeginDuration7 = Convert.ToInt16(dr["PunchBeginDuration"]);
                                App_MultiShift_PunchEndDuration7 = Convert.ToInt16(dr["PunchEndDuration"]);
                                App_MultiShift_IsPunchBeginDuration7 = Convert.ToBoolean(dr["IsPunchBeginDuration"]);
                                App_MultiShift_IsPunchEndDuration7 = Convert.ToBoolean(dr["IsPunchEndDuration"]);
                                App_MultiShift_IsGraceTimeApplicable7 = Convert.ToBoolean(dr["IsGraceTimeApplicable"]);
                                App_MultiShift_GraceTime7 = Convert.ToInt16(dr["GraceTime"]);
                            }
                            else if (intCount == 8)
                            {
                                App_Shift_MultiShiftId8 = Convert.ToInt16(dr["MultiShiftId"]);
                                App_Shift_MultiShiftBeginTime8 = Convert.ToDateTime(objMultiShiftAttendanceLogs.AttendanceDate + " " + dr["MultiShiftBeginTime"].ToString());
                                App_Shift_MultiShiftEndTime8 = Convert.ToDateTime(objMultiShiftAttendanceLogs.AttendanceDate + " " + dr["MultiShiftEndTime"].ToString());
                                App_MultiShift_Duration8 = Convert.ToInt16(dr["MultiShiftDuration"]);
                                App_MultiShift_PunchBeginDuration8 = Convert.ToInt16(dr["PunchBeginDuration"]);
                                App_MultiShift_PunchEndDuration8 = Convert.ToInt16(dr["PunchEndDuration"]);
                                App_MultiShift_IsPunchBeginDuration8 = Convert.ToBoolean(dr["IsPunchBeginDuration"]);
                                App_MultiShift_IsPunchEndDuration8 = Convert.ToBoolean(dr["IsPunchEndDuration"]);
                                App_MultiShift_IsGraceTimeApplicable8 = Convert.ToBoolean(dr["IsGraceTimeApplicable"]);
                                App_MultiShift_GraceTime8 = Convert.ToInt16(dr["GraceTime"]);
                            }
                            else if (intCount == 9)
                            {
                                // A tenth or later match finds no branch, so it is dropped,
                                // although intCount still advances.
                                App_Shift_MultiShiftId9 = Convert.ToInt16(dr["MultiShiftId"]);
                                App_Shift_MultiShiftBeginTime9 = Convert.ToDateTime(objMultiShiftAttendanceLogs.AttendanceDate + " " + dr["MultiShiftBeginTime"].ToString());
                                App_Shift_MultiShiftEndTime9 = Convert.ToDateTime(objMultiShiftAttendanceLogs.AttendanceDate + " " + dr["MultiShiftEndTime"].ToString());
                                App_MultiShift_Duration9 = Convert.ToInt16(dr["MultiShiftDuration"]);
                                App_MultiShift_PunchBeginDuration9 = Convert.ToInt16(dr["PunchBeginDuration"]);
                                App_MultiShift_PunchEndDuration9 = Convert.ToInt16(dr["PunchEndDuration"]);
                                App_MultiShift_IsPunchBeginDuration9 = Convert.ToBoolean(dr["IsPunchBeginDuration"]);
                                App_MultiShift_IsPunchEndDuration9 = Convert.ToBoolean(dr["IsPunchEndDuration"]);
                                App_MultiShift_IsGraceTimeApplicable9 = Convert.ToBoolean(dr["IsGraceTimeApplicable"]);
                                App_MultiShift_GraceTime9 = Convert.ToInt16(dr["GraceTime"]);
                            }
                            // Counting only matched shifts keeps the filled slots contiguous in
                            // this branch, unlike the assignment branches.
                            intCount++;

                        }
                    }
                }
            }
            // Only the nine ids are copied onto the log object, from whichever branch ran. Begin,
            // end and the other settings stay in the class fields. An unfilled slot copies
            // whatever value its field held before the call.
            objMultiShiftAttendanceLogs.MultiShiftId1 = App_Shift_MultiShiftId1;
            objMultiShiftAttendanceLogs.MultiShiftId2 = App_Shift_MultiShiftId2;
            objMultiShiftAttendanceLogs.MultiShiftId3 = App_Shift_MultiShiftId3;
            objMultiShiftAttendanceLogs.MultiShiftId4 = App_Shift_MultiShiftId4;
            objMultiShiftAttendanceLogs.MultiShiftId5 = App_Shift_MultiShiftId5;
            objMultiShiftAttendanceLogs.MultiShiftId6 = App_Shift_MultiShiftId6;
            objMultiShiftAttendanceLogs.MultiShiftId7 = App_Shift_MultiShiftId7;
            objMultiShiftAttendanceLogs.MultiShiftId8 = App_Shift_MultiShiftId8;
            objMultiShiftAttendanceLogs.MultiShiftId9 = App_Shift_MultiShiftId9;
            // Overnight normalisation runs after the source branches, so all three sources share
            // it. A slot whose end is earlier than its begin is treated as ending on the next day;
            // for a 22:00 to 06:00 shift, the end becomes 06:00 on the following day.
            if (App_Shift_MultiShiftBeginTime1 > App_Shift_MultiShiftEndTime1)
            {
                // This flag is only ever set to true here. A slot that does not cross midnight
                // keeps whatever flag value it already had.
                APP_MultiShift_IsEndOnNextDay1 = true;
                // Only the end moves. The begin stays on the attendance date, so the span from
                // begin to end becomes positive.
                App_Shift_MultiShiftEndTime1 = App_Shift_MultiShiftEndTime1.AddDays(1);
            }
            // Slots 2 to 9 follow the same rule. A slot whose begin and end are equal, such as two
            // default DateTime values, is left unchanged.
            if (App_Shift_MultiShiftBeginTime2 > App_Shift_MultiShiftEndTime2)
            {
                APP_MultiShift_IsEndOnNextDay2 = true;
                App_Shift_MultiShiftEndTime2 = App_Shift_MultiShiftEndTime2.AddDays(1);
            }
            if (App_Shift_MultiShiftBeginTime3 > App_Shift_MultiShiftEndTime3)
            {
                APP_MultiShift_IsEndOnNextDay3 = true;
                App_Shift_MultiShiftEndTime3 = App_Shift_MultiShiftEndTime3.AddDays(1);
            }
            if (App_Shift_MultiShiftBeginTime4 > App_Shift_MultiShiftEndTime4)
            {
                APP_MultiShift_IsEndOnNextDay4 = true;
                App_Shift_MultiShiftEndTime4 = App_Shift_MultiShiftEndTime4.AddDays(1);
            }
            if (App_Shift_MultiShiftBeginTime5 > App_Shift_MultiShiftEndTime5)
            {
                APP_MultiShift_IsEndOnNextDay5 = true;
                App_Shift_MultiShiftEndTime5 = App_Shift_MultiShiftEndTime5.AddDays(1);
            }
            if (App_Shift_MultiShiftBeginTime6 > App_Shift_MultiShiftEndTime6)
            {
                APP_MultiShift_IsEndOnNextDay6 = true;
                App_Shift_MultiShiftEndTime6 = App_Shift_MultiShiftEndTime6.AddDays(1);
            }
            if (App_Shift_MultiShiftBeginTime7 > App_Shift_MultiShiftEndTime7)
            {
                APP_MultiShift_IsEndOnNextDay7 = true;
                App_Shift_MultiShiftEndTime7 = App_Shift_MultiShiftEndTime7.AddDays(1);
            }
            if (App_Shift_MultiShiftBeginTime8 > App_Shift_MultiShiftEndTime8)
            {
                APP_MultiShift_IsEndOnNextDay8 = true;
                App_Shift_MultiShiftEndTime8 = App_Shift_MultiShiftEndTime8.AddDays(1);
            }
            // Slot 9 is the last one checked. The method returns nothing, so its results are read
            // from the class fields and from the log object.
            if (App_Shift_MultiShiftBeginTime9 > App_Shift_MultiShiftEndTime9)
            {
                APP_MultiShift_IsEndOnNextDay9 = true;
                App_Shift_MultiShiftEndTime9 = App_Shift_MultiShiftEndTime9.AddDays(1);
            }
        }
    }
}
