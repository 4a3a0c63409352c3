/*
 * Classifies the second shift of one multi-shift attendance record by writing a detailed status, a
 * summary status and a code for each onto the object passed in. Nothing is returned and no
 * database is touched here. A remark suffix is first built from the record's leave portion and
 * leave type. A single if/else-if chain ending in a plain else then runs exactly one branch, so
 * branch order decides which rule wins when several conditions hold. The chain tests plain working
 * days first, then groups for leave, restricted holiday, comp off, holiday and weekly off, then
 * the late and early half-day rules, and finally Present, all driven by the App_Category_ flags
 * and minute limits of the class.
 */
using System;
using System.Data.SqlClient;
using eTimeMate;
using eTimeMate_Library;
using eTimeMate_Library.ClassObj;
using System.Windows.Forms;

namespace eTimeMate_Library.Data_Access_Layler
{
    public partial class CalculateAttendance_MultiShift : eTimeMate.DatabaseGlobal
    {
        /// <summary>
        /// Sets the status of shift 2 according to the employee's leave, holiday, weekly off and work duration
        /// </summary>
        /// <param name="objMultiShiftAttendanceLogs"></param>
        public void SetStatusAccordingEmployeeWorkDurationForShift2(MultiShiftAttendanceLogs objMultiShiftAttendanceLogs)
        {
            string strLeaveStatus = string.Empty;
            string strLeaveTypeCode = string.Empty;
            string strDetailedStatus = string.Empty;
            string strStatus = string.Empty;
            double LeaveStatus = 0;
            double CreditDay = 0;
            string  LeaveStatus_Remarks = "";

            #region Leave Status Remarks

            //Store Leave Remarks Value if & only Present on leave(IsOnLeave) OR Present on Comp off(IsOnCompOff) OR Present on Restricted Holiday(IsOnRestrictedHoliday)
            if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnLeave) || Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnCompOff) || Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnRestrictedHoliday))
            {
                // The portion is matched as exact text, so only "1.00", ".75", ".50" and ".25"
                // produce a remark, and any other spelling such as "0.50" leaves it empty. For
                // example, a portion of ".50" with leave type CL gives "(½CL)", and "1.00" gives
                // "(CL)". LeaveStatus must not be null when any of the three flags is set, since
                // Equals is called on it.
                if (objMultiShiftAttendanceLogs.LeaveStatus.Equals("1.00"))
                    LeaveStatus_Remarks = "(" + objMultiShiftAttendanceLogs.LeaveType + ")";
                else if (objMultiShiftAttendanceLogs.LeaveStatus.Equals(".75"))
                    LeaveStatus_Remarks = "(¾" + objMultiShiftAttendanceLogs.LeaveType + ")";
                else if (objMultiShiftAttendanceLogs.LeaveStatus.Equals(".50"))
                    LeaveStatus_Remarks = "(½" + objMultiShiftAttendanceLogs.LeaveType + ")";
                else if (objMultiShiftAttendanceLogs.LeaveStatus.Equals(".25"))
                    LeaveStatus_Remarks = "(¼" + objMultiShiftAttendanceLogs.LeaveType + ")";
            }

            // A plain working day means none of leave, weekly off, comp off, restricted holiday or
            // holiday is set. With no time at all in shift 2 it is Absent whether or not any
            // threshold rule is enabled. This test precedes the threshold branches, so a zero
            // duration on a plain working day always reads "A" rather than "ALD".
            if (!Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnLeave) && !Convert.ToBoolean(objMultiShiftAttendanceLogs.WeeklyOff) && !Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnCompOff) && !Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnRestrictedHoliday) && !Convert.ToBoolean(objMultiShiftAttendanceLogs.Holiday) && objMultiShiftAttendanceLogs.MultiShiftId2Duration == 0)
            {
                objMultiShiftAttendanceLogs.MultiShift2DetailedStatus = "Absent";
                objMultiShiftAttendanceLogs.MultiShift2Status = "Absent";
                objMultiShiftAttendanceLogs.MultiShift2DetailedStatusCode = "A";
                objMultiShiftAttendanceLogs.MultiShift2StatusCode = "A";
            }
            //Case If Working Duration in Less then Specific Mins & System generate for Markabsent Otherwise
            else if (!Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnLeave) && !Convert.ToBoolean(objMultiShiftAttendanceLogs.WeeklyOff) && !Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnCompOff) && !Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnRestrictedHoliday) && !Convert.ToBoolean(objMultiShiftAttendanceLogs.Holiday) && App_Category_IsCalculateAbsentWorkdurationisLessThan && objMultiShiftAttendanceLogs.MultiShiftId2Duration < App_Category_CalculateAbsentWorkdurationisLessThanMins)
            {
                // Reached on a plain working day with some time recorded, when the absent rule is
                // enabled and the duration is strictly below its limit. Because this test comes
                // before the half-day test, a duration under both limits is marked absent: with
                // limits of 30 and 240, a duration of 20 gives ALD and 100 falls through to the
                // half-day branch.
                objMultiShiftAttendanceLogs.MultiShift2DetailedStatus = "Absent for Less Work Duration";
                objMultiShiftAttendanceLogs.MultiShift2Status = "Absent"; 
                objMultiShiftAttendanceLogs.MultiShift2DetailedStatusCode = "ALD";
                objMultiShiftAttendanceLogs.MultiShift2StatusCode = "A";
            }
            //Case If Working Duration in Less then Specific Mins & System generate for Mark Half day Otherwise
            else if (!Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnLeave) && !Convert.ToBoolean(objMultiShiftAttendanceLogs.WeeklyOff) && !Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnCompOff) && !Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnRestrictedHoliday) && !Convert.ToBoolean(objMultiShiftAttendanceLogs.Holiday) && App_Category_IsCalculateHalfForLessWorkDuration && objMultiShiftAttendanceLogs.MultiShiftId2Duration < App_Category_CalculateHalfForLessWorkDurationMins)
            {
                // A duration equal to the limit is not below it and moves on, so 240 against a
                // limit of 240 skips this branch and reaches the late and early checks.
                objMultiShiftAttendanceLogs.MultiShift2DetailedStatus = "Half Present Less Work Duration";
                objMultiShiftAttendanceLogs.MultiShift2Status = "1/2Present"; 
                objMultiShiftAttendanceLogs.MultiShift2DetailedStatusCode = "½PLD";
                objMultiShiftAttendanceLogs.MultiShift2StatusCode = "½P";
            }
                //Case On Leave
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnLeave) && objMultiShiftAttendanceLogs.MultiShiftId2Duration == 0)
            {
                // Leave with no time worked in shift 2 gives a detailed code of plain "A", while
                // the summary code is "L" followed by the remark, e.g. L(½CL). The leave group is
                // tested before restricted holiday, comp off, holiday and weekly off, so a record
                // flagged both on leave and on holiday is classified as leave.
                objMultiShiftAttendanceLogs.MultiShift2DetailedStatus = "on leave" + LeaveStatus_Remarks;
                objMultiShiftAttendanceLogs.MultiShift2Status = "on leave" + LeaveStatus_Remarks; 
                objMultiShiftAttendanceLogs.MultiShift2DetailedStatusCode = "A";
                objMultiShiftAttendanceLogs.MultiShift2StatusCode = "L" + LeaveStatus_Remarks; 
            }
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnLeave) && App_Category_IsCalculateAbsentWorkdurationisLessThan && objMultiShiftAttendanceLogs.MultiShiftId2Duration < App_Category_CalculateAbsentWorkdurationisLessThanMins)
            {
                // On leave with some time that falls under the enabled absent limit. The summary
                // code stays a leave code rather than "A", while the detailed code carries the ALD
                // prefix plus the remark.
                objMultiShiftAttendanceLogs.MultiShift2DetailedStatus = "Absent for Less Work Duration on leave" + LeaveStatus_Remarks;
                objMultiShiftAttendanceLogs.MultiShift2Status = "Absent On Leave" + LeaveStatus_Remarks; 
                objMultiShiftAttendanceLogs.MultiShift2DetailedStatusCode = "ALD" + LeaveStatus_Remarks;
                objMultiShiftAttendanceLogs.MultiShift2StatusCode = "L" + LeaveStatus_Remarks; 
            }
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnLeave) && App_Category_IsCalculateHalfForLessWorkDuration && objMultiShiftAttendanceLogs.MultiShiftId2Duration < App_Category_CalculateHalfForLessWorkDurationMins)
            {
                // On leave and under the half-day limit, but not caught by the absent rule above,
                // either because that rule is off or because the duration reached its limit.
                objMultiShiftAttendanceLogs.MultiShift2DetailedStatus = "Half Present Less Work Duration on leave" + LeaveStatus_Remarks;
                objMultiShiftAttendanceLogs.MultiShift2Status = "1/2Present On Leave" + LeaveStatus_Remarks; 
                objMultiShiftAttendanceLogs.MultiShift2DetailedStatusCode = "½PLD" + LeaveStatus_Remarks;
                objMultiShiftAttendanceLogs.MultiShift2StatusCode = "½P" + LeaveStatus_Remarks; 
            }
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnLeave) && objMultiShiftAttendanceLogs.MultiShiftId2Duration > 0)
            {
                // On leave with any positive duration not caught by the thresholds above, the
                // shift counts as present. The remark is kept so the leave portion stays visible,
                // e.g. P(½CL).
                objMultiShiftAttendanceLogs.MultiShift2DetailedStatus = "Present On leave" + LeaveStatus_Remarks;
                objMultiShiftAttendanceLogs.MultiShift2Status = "Present On leave" + LeaveStatus_Remarks; 
                objMultiShiftAttendanceLogs.MultiShift2DetailedStatusCode = "P" + LeaveStatus_Remarks;
                objMultiShiftAttendanceLogs.MultiShift2StatusCode = "P" + LeaveStatus_Remarks; 
            }
                //Case On Restricted Holiday
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnRestrictedHoliday) && objMultiShiftAttendanceLogs.MultiShiftId2Duration == 0)
            {
                // On a restricted holiday with no time worked, both codes are the remark alone:
                // the leave type in brackets for a full day. They are empty when the leave portion
                // matched none of the four recognised values.
                objMultiShiftAttendanceLogs.MultiShift2DetailedStatus = "on Restricted Holiday" + LeaveStatus_Remarks;
                objMultiShiftAttendanceLogs.MultiShift2Status = "on Restricted Holiday" + LeaveStatus_Remarks;
                objMultiShiftAttendanceLogs.MultiShift2DetailedStatusCode = LeaveStatus_Remarks;
                objMultiShiftAttendanceLogs.MultiShift2StatusCode = LeaveStatus_Remarks;
            }
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnRestrictedHoliday) && App_Category_IsCalculateAbsentWorkdurationisLessThan && objMultiShiftAttendanceLogs.MultiShiftId2Duration < App_Category_CalculateAbsentWorkdurationisLessThanMins)
            {
                // Unlike the leave group, the summary code here has no letter prefix and is just
                // the remark, while the detailed code gets ALD in front.
                objMultiShiftAttendanceLogs.MultiShift2DetailedStatus = "Absent for Less Work Duration on Restricted Holiday" + LeaveStatus_Remarks;
                objMultiShiftAttendanceLogs.MultiShift2Status = "Absent On Restricted Holiday" + LeaveStatus_Remarks;
                objMultiShiftAttendanceLogs.MultiShift2DetailedStatusCode = "ALD" + LeaveStatus_Remarks;
                objMultiShiftAttendanceLogs.MultiShift2StatusCode = LeaveStatus_Remarks;
            }
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnRestrictedHoliday) && App_Category_IsCalculateHalfForLessWorkDuration && objMultiShiftAttendanceLogs.MultiShiftId2Duration < App_Category_CalculateHalfForLessWorkDurationMins)
            {
                // Restricted holiday under the half-day limit, after the absent rule has been
                // ruled out; the summary code gets ½P before the remark.
                objMultiShiftAttendanceLogs.MultiShift2DetailedStatus = "Half Present Less Work Duration on Restricted Holiday" + LeaveStatus_Remarks;
                objMultiShiftAttendanceLogs.MultiShift2Status = "1/2Present On Restricted Holiday" + LeaveStatus_Remarks;
                objMultiShiftAttendanceLogs.MultiShift2DetailedStatusCode = "½PLD" + LeaveStatus_Remarks;
                objMultiShiftAttendanceLogs.MultiShift2StatusCode = "½P" + LeaveStatus_Remarks;
            }
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnRestrictedHoliday) && objMultiShiftAttendanceLogs.MultiShiftId2Duration > 0)
            {
                // Any remaining positive duration on a restricted holiday is present, with the
                // remark appended to every field.
                objMultiShiftAttendanceLogs.MultiShift2DetailedStatus = "Present On Restricted Holiday" + LeaveStatus_Remarks;
                objMultiShiftAttendanceLogs.MultiShift2Status = "Present On Restricted Holiday" + LeaveStatus_Remarks;
                objMultiShiftAttendanceLogs.MultiShift2DetailedStatusCode = "P" + LeaveStatus_Remarks;
                objMultiShiftAttendanceLogs.MultiShift2StatusCode = "P" + LeaveStatus_Remarks;
            }  
                //Case On Comp Off
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnCompOff) && objMultiShiftAttendanceLogs.MultiShiftId2Duration == 0)
            {
                // As with restricted holiday, the codes for a comp off with no time worked consist
                // of the remark alone.
                objMultiShiftAttendanceLogs.MultiShift2DetailedStatus = "On Comp Off" + LeaveStatus_Remarks;
                objMultiShiftAttendanceLogs.MultiShift2Status = "On Comp Off" + LeaveStatus_Remarks;
                objMultiShiftAttendanceLogs.MultiShift2DetailedStatusCode = LeaveStatus_Remarks;
                objMultiShiftAttendanceLogs.MultiShift2StatusCode = LeaveStatus_Remarks;
            }
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnCompOff) && App_Category_IsCalculateHalfForLessWorkDuration && objMultiShiftAttendanceLogs.MultiShiftId2Duration < App_Category_CalculateHalfForLessWorkDurationMins)
            {
                // Comp off has no absent-limit branch, so a short duration is judged only against
                // the half-day limit. With that rule off, even a very short duration goes straight
                // to Present On Comp Off.
                objMultiShiftAttendanceLogs.MultiShift2DetailedStatus = "1/2Present On Comp Off" + LeaveStatus_Remarks;
                objMultiShiftAttendanceLogs.MultiShift2Status = "1/2Present On Comp Off" + LeaveStatus_Remarks;
                objMultiShiftAttendanceLogs.MultiShift2DetailedStatusCode = "½PLD" + LeaveStatus_Remarks;
                objMultiShiftAttendanceLogs.MultiShift2StatusCode = "½P" + LeaveStatus_Remarks;
            }
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnCompOff) && objMultiShiftAttendanceLogs.MultiShiftId2Duration > 0 )
            {
                // Positive duration on comp off that passed the half-day rule is present, with the
                // remark appended.
                objMultiShiftAttendanceLogs.MultiShift2DetailedStatus = "Present On Comp Off" + LeaveStatus_Remarks;
                objMultiShiftAttendanceLogs.MultiShift2Status = "Present On Comp Off" + LeaveStatus_Remarks;
                objMultiShiftAttendanceLogs.MultiShift2DetailedStatusCode = "P" + LeaveStatus_Remarks;
                objMultiShiftAttendanceLogs.MultiShift2StatusCode = "P" + LeaveStatus_Remarks;
            } 
                //Case On Holiday
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.Holiday) && objMultiShiftAttendanceLogs.MultiShiftId2Duration == 0)
            {
                // Holiday and weekly off are not among the flags that build the remark, so their
                // branches use fixed (HO) and (WO) suffixes instead of LeaveStatus_Remarks.
                objMultiShiftAttendanceLogs.MultiShift2DetailedStatus = "On Holiday";
                objMultiShiftAttendanceLogs.MultiShift2Status = "On Holiday"; 
                objMultiShiftAttendanceLogs.MultiShift2DetailedStatusCode = "HO";
                objMultiShiftAttendanceLogs.MultiShift2StatusCode = "HO";
            }
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.Holiday) && App_Category_IsCalculateAbsentWorkdurationisLessThan && objMultiShiftAttendanceLogs.MultiShiftId2Duration < App_Category_CalculateAbsentWorkdurationisLessThanMins)
            {
                // The summary code is the bare (HO) suffix, while the detailed code keeps ALD in
                // front of it.
                objMultiShiftAttendanceLogs.MultiShift2DetailedStatus = "Absent for Less Work Duration on Holiday";
                objMultiShiftAttendanceLogs.MultiShift2Status = "Absent On Holiday";
                objMultiShiftAttendanceLogs.MultiShift2DetailedStatusCode = "ALD(HO)";
                objMultiShiftAttendanceLogs.MultiShift2StatusCode = "(HO)"; 
            }
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.Holiday) && App_Category_IsCalculateHalfForLessWorkDuration && objMultiShiftAttendanceLogs.MultiShiftId2Duration < App_Category_CalculateHalfForLessWorkDurationMins)
            {
                // Half-day on a holiday after the absent rule has been ruled out; both codes carry
                // the fixed (HO) suffix.
                objMultiShiftAttendanceLogs.MultiShift2DetailedStatus = "Half Present Less Work Duration on Holiday";
                objMultiShiftAttendanceLogs.MultiShift2Status = "1/2Present On Holiday";
                objMultiShiftAttendanceLogs.MultiShift2DetailedStatusCode = "½PLD(HO)";
                objMultiShiftAttendanceLogs.MultiShift2StatusCode = "½P(HO)"; 
            }
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.Holiday) && objMultiShiftAttendanceLogs.MultiShiftId2Duration > 0)
            {
                // Work on a holiday above any enabled limit gets its own HOP code rather than P.
                objMultiShiftAttendanceLogs.MultiShift2DetailedStatus = "Present On Holiday";
                objMultiShiftAttendanceLogs.MultiShift2Status = "Present On Holiday";
                objMultiShiftAttendanceLogs.MultiShift2DetailedStatusCode = "HOP";
                objMultiShiftAttendanceLogs.MultiShift2StatusCode = "HOP";
            }
                //Case On WeeklyOff
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.WeeklyOff) && objMultiShiftAttendanceLogs.MultiShiftId2Duration == 0)
            {
                // Weekly off mirrors the holiday group with WO codes. Because holiday is tested
                // first, a day flagged as both holiday and weekly off with a non-negative duration
                // is reported under holiday.
                objMultiShiftAttendanceLogs.MultiShift2DetailedStatus = "On WeeklyOff";
                objMultiShiftAttendanceLogs.MultiShift2Status = "On WeeklyOff";
                objMultiShiftAttendanceLogs.MultiShift2DetailedStatusCode = "WO";
                objMultiShiftAttendanceLogs.MultiShift2StatusCode = "WO";
            }
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.WeeklyOff) && App_Category_IsCalculateAbsentWorkdurationisLessThan && objMultiShiftAttendanceLogs.MultiShiftId2Duration < App_Category_CalculateAbsentWorkdurationisLessThanMins)
            { 
                // The summary code is just (WO), as in the holiday case, and the detailed code
                // prefixes it with ALD.
                objMultiShiftAttendanceLogs.MultiShift2DetailedStatus = "Absent for Less Work Duration on WeeklyOff";
                objMultiShiftAttendanceLogs.MultiShift2Status = "Absent On WeeklyOff"; 
                objMultiShiftAttendanceLogs.MultiShift2DetailedStatusCode = "ALD(WO)";
                objMultiShiftAttendanceLogs.MultiShift2StatusCode = "(WO)"; 
            }
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.WeeklyOff) && App_Category_IsCalculateHalfForLessWorkDuration && objMultiShiftAttendanceLogs.MultiShiftId2Duration < App_Category_CalculateHalfForLessWorkDurationMins)
            {
                // Half-day on a weekly off after the absent rule has been ruled out; both codes
                // carry the fixed (WO) suffix.
                objMultiShiftAttendanceLogs.MultiShift2DetailedStatus = "Half Present Less Work Duration on WeeklyOff";
                objMultiShiftAttendanceLogs.MultiShift2Status = "1/2Present On WeeklyOff";
                objMultiShiftAttendanceLogs.MultiShift2DetailedStatusCode = "½PLD(WO)";
                objMultiShiftAttendanceLogs.MultiShift2StatusCode = "½P(WO)";
            }
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.WeeklyOff) && objMultiShiftAttendanceLogs.MultiShiftId2Duration > 0)
            {
                // Positive duration on a weekly off above any enabled limit is coded WOP.
                objMultiShiftAttendanceLogs.MultiShift2DetailedStatus = "Present On WeeklyOff";
                objMultiShiftAttendanceLogs.MultiShift2Status = "Present On WeeklyOff";
                objMultiShiftAttendanceLogs.MultiShift2DetailedStatusCode = "WOP";
                objMultiShiftAttendanceLogs.MultiShift2StatusCode = "WOP";
            }

                //Mark Half Day Late By
            else if (App_Category_IsMarkHalfDay_LateBy && objMultiShiftAttendanceLogs.MultiShiftId2LateBy > App_Category_MarkHalfDay_LateByMins)
            {
                // For a non-negative duration, this is reached only on a plain working day with
                // time worked that passed every enabled minute limit. Lateness must exceed the
                // limit strictly: with a limit of 120, a LateBy of 121 gives ½PL, while 120 moves
                // on. Late is tested before early, so a shift that is beyond both limits is coded
                // ½PL.
                objMultiShiftAttendanceLogs.MultiShift2DetailedStatus = "Mark Half Day Late By";
                objMultiShiftAttendanceLogs.MultiShift2Status = "1/2Present"; 
                objMultiShiftAttendanceLogs.MultiShift2DetailedStatusCode = "½PL";
                objMultiShiftAttendanceLogs.MultiShift2StatusCode = "½P";
            }
                //Mark Half Day Early Going
            else if (App_Category_IsMarkHalfDay_EarlyGoing && objMultiShiftAttendanceLogs.MultiShiftId2EarlyBy > App_Category_MarkHalfDay_EarlyGoing)
            {
                // App_Category_MarkHalfDay_EarlyGoing serves as the minute limit here, again
                // compared with strictly greater. The detailed code is ½PE, but the summary code
                // is ½E rather than ½P.
                objMultiShiftAttendanceLogs.MultiShift2DetailedStatus = "Mark Half Day Early By";
                objMultiShiftAttendanceLogs.MultiShift2Status = "1/2Present";
                objMultiShiftAttendanceLogs.MultiShift2DetailedStatusCode = "½PE";
                objMultiShiftAttendanceLogs.MultiShift2StatusCode = "½E";
            }
                //Present
            else
            {
                // This is the default when no earlier rule fired: a plain working day with time
                // worked, no threshold hit, and neither late nor early half-day triggered.
                objMultiShiftAttendanceLogs.MultiShift2DetailedStatus = "Present";
                objMultiShiftAttendanceLogs.MultiShift2Status = "Present"; 
                objMultiShiftAttendanceLogs.MultiShift2DetailedStatusCode = "P";
                objMultiShiftAttendanceLogs.MultiShift2StatusCode = "P";
            }

            #endregion
        }
        
    }
}
