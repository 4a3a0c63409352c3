/*
 * Assigns an attendance status to the third shift of one multi-shift log record by writing four
 * strings onto it: a long and a short description, plus a detailed and a summary code. A single
 * if/else-if chain decides the outcome, so the first matching branch wins and branch order sets
 * priority. Ordinary working days come first, then leave, restricted holiday, comp off, holiday
 * and weekly off, then the late-arrival and early-going half-day rules, and finally Present. Short
 * work durations are tested against class-level absent and half-day minute limits, each only when
 * its switch is on, and leave-like days carry a bracketed suffix built from the leave type and
 * fraction.
 */
using System;
using System.Data.SqlClient;
using eTimeMate;
using eTimeMate_Library.ClassObj;

namespace eTimeMate_Library.Data_Access_Layler
{
    public partial class CalculateAttendance_MultiShift : DatabaseGlobal
    {
        #region Second Setup - SetStatus - Emp Work Duration Wise
        
        /// <summary>
        /// Reads MultiShiftId3Duration, MultiShiftId3LateBy, MultiShiftId3EarlyBy and the day flags
        /// from the record, and the App_Category_* switches and minute limits from the class. It
        /// returns nothing: the result lives only in the four MultiShift3 status fields, and every
        /// path through the chain ends in exactly one branch that overwrites all four.
        /// </summary>
        public void SetStatusAccordingEmployeeWorkDurationForShift3(MultiShiftAttendanceLogs objMultiShiftAttendanceLogs)
        {
            // Stays empty unless the day is on leave, comp off or restricted holiday and
            // LeaveStatus matches one of the four exact strings below. Any other text, such as
            // "0.50", leaves it empty, so codes built from the suffix alone come out as empty
            // strings.
            string LeaveStsType = "";

            // The suffix is built before the chain because many later branches append it. Holiday
            // and weekly off branches use fixed "(HO)" and "(WO)" text instead, and they are
            // reached only when leave, comp off and restricted holiday are all unset, so the
            // suffix would be empty there anyway.
            if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnLeave) || Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnCompOff) || Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnRestrictedHoliday))
            {
                // The comparison is exact string equality. A full day gives the leave type in
                // brackets, for example "(CL)" for a LeaveType of CL, while the three fractional
                // values put a one-character fraction mark from Char.ConvertFromUtf32 before the
                // leave type inside the brackets.
                if (objMultiShiftAttendanceLogs.LeaveStatus.Equals("1.00"))
                    LeaveStsType = '(' + objMultiShiftAttendanceLogs.LeaveType + ')';
                else if (objMultiShiftAttendanceLogs.LeaveStatus.Equals(".75"))
                    LeaveStsType = '(' + Char.ConvertFromUtf32(190) + objMultiShiftAttendanceLogs.LeaveType + ')';
                else if (objMultiShiftAttendanceLogs.LeaveStatus.Equals(".50"))
                    LeaveStsType = '(' + Char.ConvertFromUtf32(189) + objMultiShiftAttendanceLogs.LeaveType + ')';
                else if (objMultiShiftAttendanceLogs.LeaveStatus.Equals(".25"))
                    LeaveStsType = '(' + Char.ConvertFromUtf32(188) + objMultiShiftAttendanceLogs.LeaveType + ')';
            }
            /////////// ShiftId 3

            if (!Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnLeave) && !Convert.ToBoolean(objMultiShiftAttendanceLogs.WeeklyOff)
                && !Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnCompOff) && !Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnRestrictedHoliday)
                && !Convert.ToBoolean(objMultiShiftAttendanceLogs.Holiday) && (objMultiShiftAttendanceLogs.MultiShiftId3Duration == 0))
            {
                // Ordinary working day: none of the five day flags is set and no time was worked
                // in shift 3. Zero duration is tested before the thresholds, so such a day is
                // plain Absent ("A") rather than "ALD" even when the absent rule is enabled.
                objMultiShiftAttendanceLogs.MultiShift3DetailedStatus = "Absent";
                objMultiShiftAttendanceLogs.MultiShift3Status = "Absent";
                objMultiShiftAttendanceLogs.MultiShift3DetailedStatusCode = "A";
                objMultiShiftAttendanceLogs.MultiShift3StatusCode = "A";                
            }
            else if (!Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnLeave) && !Convert.ToBoolean(objMultiShiftAttendanceLogs.WeeklyOff)
                && !Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnCompOff) && !Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnRestrictedHoliday)
                && !Convert.ToBoolean(objMultiShiftAttendanceLogs.Holiday) && (App_Category_IsCalculateAbsentWorkdurationisLessThan
                && objMultiShiftAttendanceLogs.MultiShiftId3Duration < App_Category_CalculateAbsentWorkdurationisLessThanMins))
            {
                // The absent limit is checked before the half-day limit. With limits of 120 and
                // 240 minutes, a duration of 90 gives ALD, 200 falls to the next branch and gives
                // ½PLD, and 300 passes both and continues to the late/early rules or Present. The
                // test is strict, so exactly 120 minutes is not ALD.
                objMultiShiftAttendanceLogs.MultiShift3DetailedStatus = "Absent for Less Work Duration";
                objMultiShiftAttendanceLogs.MultiShift3Status = "Absent";
                objMultiShiftAttendanceLogs.MultiShift3DetailedStatusCode = "ALD";
                objMultiShiftAttendanceLogs.MultiShift3StatusCode = "A";                
            }
            else if (!Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnLeave) && !Convert.ToBoolean(objMultiShiftAttendanceLogs.WeeklyOff) && !Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnCompOff)
                && !Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnRestrictedHoliday) && !Convert.ToBoolean(objMultiShiftAttendanceLogs.Holiday) && (App_Category_IsCalculateHalfForLessWorkDuration
                && objMultiShiftAttendanceLogs.MultiShiftId3Duration < App_Category_CalculateHalfForLessWorkDurationMins))
            {
                // Reached only when the absent rule is off or the duration is at or above its
                // limit. The summary code is "½P" and the status is "1/2Present".
                objMultiShiftAttendanceLogs.MultiShift3DetailedStatus = "Half Present Less Work Duration";
                objMultiShiftAttendanceLogs.MultiShift3Status = "1/2Present";
                objMultiShiftAttendanceLogs.MultiShift3DetailedStatusCode = "½PLD";
                objMultiShiftAttendanceLogs.MultiShift3StatusCode = "½P";                
            }
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnLeave) && (objMultiShiftAttendanceLogs.MultiShiftId3Duration == 0)) //Absent on Leave
            {
                // Leave outranks restricted holiday, comp off, holiday and weekly off because its
                // branches come first, so a day flagged as both leave and holiday is labelled as
                // leave. With zero duration the detailed code is "A" while the summary code is "L"
                // plus the suffix; a full-day leave of type CL with LeaveStatus "1.00" yields
                // "L(CL)".
                objMultiShiftAttendanceLogs.MultiShift3DetailedStatus = "on leave" + LeaveStsType;
                objMultiShiftAttendanceLogs.MultiShift3Status = "on leave" + LeaveStsType;
                objMultiShiftAttendanceLogs.MultiShift3DetailedStatusCode = "A";
                objMultiShiftAttendanceLogs.MultiShift3StatusCode = "L" + LeaveStsType;                
            }
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnLeave) && (App_Category_IsCalculateAbsentWorkdurationisLessThan
                && objMultiShiftAttendanceLogs.MultiShiftId3Duration < App_Category_CalculateAbsentWorkdurationisLessThanMins))
            {
                // Short work on a leave day keeps the summary code "L" plus the suffix. Only the
                // descriptions and the detailed code "ALD" record the short duration.
                objMultiShiftAttendanceLogs.MultiShift3DetailedStatus = "Absent for Less Work Duration on leave" + LeaveStsType;
                objMultiShiftAttendanceLogs.MultiShift3Status = "Absent On Leave" + LeaveStsType;
                objMultiShiftAttendanceLogs.MultiShift3DetailedStatusCode = "ALD" + LeaveStsType;
                objMultiShiftAttendanceLogs.MultiShift3StatusCode = "L" + LeaveStsType;                
            }
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnLeave) && (App_Category_IsCalculateHalfForLessWorkDuration
                && objMultiShiftAttendanceLogs.MultiShiftId3Duration < App_Category_CalculateHalfForLessWorkDurationMins))
            {
                // Applies the same half-day test as on working days, with the leave suffix
                // appended to every field.
                objMultiShiftAttendanceLogs.MultiShift3DetailedStatus = "Half Present Less Work Duration on leave" + LeaveStsType;
                objMultiShiftAttendanceLogs.MultiShift3Status = "1/2Present On Leave" + LeaveStsType;
                objMultiShiftAttendanceLogs.MultiShift3DetailedStatusCode = "½PLD" + LeaveStsType;
                objMultiShiftAttendanceLogs.MultiShift3StatusCode = "½P" + LeaveStsType;                
            }
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnLeave) && (objMultiShiftAttendanceLogs.MultiShiftId3Duration > 0)) // Present on Leave
            {
                // Any positive duration not caught by the two threshold branches lands here. With
                // both rules off, a single worked minute on a leave day gives "P" plus the suffix.
                objMultiShiftAttendanceLogs.MultiShift3DetailedStatus = "Present On leave" + LeaveStsType;
                objMultiShiftAttendanceLogs.MultiShift3Status = "Present On leave" + LeaveStsType;
                objMultiShiftAttendanceLogs.MultiShift3DetailedStatusCode = "P" + LeaveStsType;
                objMultiShiftAttendanceLogs.MultiShift3StatusCode = "P" + LeaveStsType;                
            }
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnRestrictedHoliday) && (objMultiShiftAttendanceLogs.MultiShiftId3Duration == 0))
            {
                // A zero-duration restricted holiday uses the bare suffix as both codes, for
                // example "(RH)" when LeaveType is RH and LeaveStatus is "1.00". An unmatched
                // LeaveStatus leaves both codes empty.
                objMultiShiftAttendanceLogs.MultiShift3DetailedStatus = "on Restricted Holiday" + LeaveStsType;
                objMultiShiftAttendanceLogs.MultiShift3Status = "on Restricted Holiday" + LeaveStsType;
                objMultiShiftAttendanceLogs.MultiShift3DetailedStatusCode = LeaveStsType;
                objMultiShiftAttendanceLogs.MultiShift3StatusCode = LeaveStsType;                
            }
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnRestrictedHoliday) && (App_Category_IsCalculateAbsentWorkdurationisLessThan
                && objMultiShiftAttendanceLogs.MultiShiftId3Duration < App_Category_CalculateAbsentWorkdurationisLessThanMins))
            {
                // Unlike the matching leave branch, the summary code here is the suffix alone,
                // with no leading letter.
                objMultiShiftAttendanceLogs.MultiShift3DetailedStatus = "Absent for Less Work Duration on Restricted Holiday" + LeaveStsType;
                objMultiShiftAttendanceLogs.MultiShift3Status = "Absent On Restricted Holiday" + LeaveStsType;
                objMultiShiftAttendanceLogs.MultiShift3DetailedStatusCode = "ALD" + LeaveStsType;
                objMultiShiftAttendanceLogs.MultiShift3StatusCode = LeaveStsType;                
            }
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnRestrictedHoliday) && (App_Category_IsCalculateHalfForLessWorkDuration
                && objMultiShiftAttendanceLogs.MultiShiftId3Duration < App_Category_CalculateHalfForLessWorkDurationMins))
            {
                // Mirrors the leave half-day branch, with restricted holiday wording.
                objMultiShiftAttendanceLogs.MultiShift3DetailedStatus = "Half Present Less Work Duration on Restricted Holiday" + LeaveStsType;
                objMultiShiftAttendanceLogs.MultiShift3Status = "1/2Present On Restricted Holiday" + LeaveStsType;
                objMultiShiftAttendanceLogs.MultiShift3DetailedStatusCode = "½PLD" + LeaveStsType;
                objMultiShiftAttendanceLogs.MultiShift3StatusCode = "½P" + LeaveStsType;                
            }
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnRestrictedHoliday) && (objMultiShiftAttendanceLogs.MultiShiftId3Duration > 0))
            {
                // A positive duration that cleared every enabled limit marks presence on the
                // restricted holiday.
                objMultiShiftAttendanceLogs.MultiShift3DetailedStatus = "Present On Restricted Holiday" + LeaveStsType;
                objMultiShiftAttendanceLogs.MultiShift3Status = "Present On Restricted Holiday" + LeaveStsType;
                objMultiShiftAttendanceLogs.MultiShift3DetailedStatusCode = "P" + LeaveStsType;
                objMultiShiftAttendanceLogs.MultiShift3StatusCode = "P" + LeaveStsType;                
            }
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnCompOff) && (objMultiShiftAttendanceLogs.MultiShiftId3Duration == 0))
            {
                // Comp off ranks after restricted holiday. Like it, comp off uses the bare suffix
                // as both codes when nothing was worked.
                objMultiShiftAttendanceLogs.MultiShift3DetailedStatus = "On Comp Off" + LeaveStsType;
                objMultiShiftAttendanceLogs.MultiShift3Status = "On Comp Off" + LeaveStsType;
                objMultiShiftAttendanceLogs.MultiShift3DetailedStatusCode = LeaveStsType;
                objMultiShiftAttendanceLogs.MultiShift3StatusCode = LeaveStsType;                
            }
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnCompOff) && (App_Category_IsCalculateHalfForLessWorkDuration
                && objMultiShiftAttendanceLogs.MultiShiftId3Duration < App_Category_CalculateHalfForLessWorkDurationMins))
            {
                // Comp off has no absent-for-short-duration branch, so a short comp off day is at
                // worst half present. With only the absent rule enabled, any positive duration
                // goes straight to Present On Comp Off.
                objMultiShiftAttendanceLogs.MultiShift3DetailedStatus = "1/2Present On Comp Off" + LeaveStsType;
                objMultiShiftAttendanceLogs.MultiShift3Status = "1/2Present On Comp Off" + LeaveStsType;
                objMultiShiftAttendanceLogs.MultiShift3DetailedStatusCode = "½PLD" + LeaveStsType;
                objMultiShiftAttendanceLogs.MultiShift3StatusCode = "½P" + LeaveStsType;                
            }
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnCompOff) && (objMultiShiftAttendanceLogs.MultiShiftId3Duration > 0))
            {
                // Catches every positive duration that the half-day branch did not.
                objMultiShiftAttendanceLogs.MultiShift3DetailedStatus = "Present On Comp Off" + LeaveStsType;
                objMultiShiftAttendanceLogs.MultiShift3Status = "Present On Comp Off" + LeaveStsType;
                objMultiShiftAttendanceLogs.MultiShift3DetailedStatusCode = "P" + LeaveStsType;
                objMultiShiftAttendanceLogs.MultiShift3StatusCode = "P" + LeaveStsType;                
            }
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.Holiday) && (objMultiShiftAttendanceLogs.MultiShiftId3Duration == 0))
            {
                // Holiday branches append fixed "(HO)" text and never the leave suffix.
                objMultiShiftAttendanceLogs.MultiShift3DetailedStatus = "On Holiday";
                objMultiShiftAttendanceLogs.MultiShift3Status = "On Holiday";
                objMultiShiftAttendanceLogs.MultiShift3DetailedStatusCode = "HO";
                objMultiShiftAttendanceLogs.MultiShift3StatusCode = "HO";                
            }
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.Holiday) && (App_Category_IsCalculateAbsentWorkdurationisLessThan
                && objMultiShiftAttendanceLogs.MultiShiftId3Duration < App_Category_CalculateAbsentWorkdurationisLessThanMins))
            {
                // The summary code is "(HO)" alone, with no absent letter, while the detailed code
                // "ALD(HO)" records the short duration.
                objMultiShiftAttendanceLogs.MultiShift3DetailedStatus = "Absent for Less Work Duration on Holiday";
                objMultiShiftAttendanceLogs.MultiShift3Status = "Absent On Holiday";
                objMultiShiftAttendanceLogs.MultiShift3DetailedStatusCode = "ALD(HO)";
                objMultiShiftAttendanceLogs.MultiShift3StatusCode = "(HO)";                
            }
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.Holiday) && (App_Category_IsCalculateHalfForLessWorkDuration
                && objMultiShiftAttendanceLogs.MultiShiftId3Duration < App_Category_CalculateHalfForLessWorkDurationMins))
            {
                // The half-day rule on a holiday gives "½P(HO)" as the summary code.
                objMultiShiftAttendanceLogs.MultiShift3DetailedStatus = "Half Present Less Work Duration on Holiday";
                objMultiShiftAttendanceLogs.MultiShift3Status = "1/2Present On Holiday";
                objMultiShiftAttendanceLogs.MultiShift3DetailedStatusCode = "½PLD(HO)";
                objMultiShiftAttendanceLogs.MultiShift3StatusCode = "½P(HO)";                
            }
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.Holiday) && (objMultiShiftAttendanceLogs.MultiShiftId3Duration > 0))
            {
                // Any positive duration that cleared the enabled limits on a holiday becomes
                // "HOP".
                objMultiShiftAttendanceLogs.MultiShift3DetailedStatus = "Present On Holiday";
                objMultiShiftAttendanceLogs.MultiShift3Status = "Present On Holiday";
                objMultiShiftAttendanceLogs.MultiShift3DetailedStatusCode = "HOP";
                objMultiShiftAttendanceLogs.MultiShift3StatusCode = "HOP";                
            }
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.WeeklyOff) && (objMultiShiftAttendanceLogs.MultiShiftId3Duration == 0))
            {
                // Weekly off is checked last among the day flags. Because the holiday branches
                // cover every non-negative duration, a day that is both holiday and weekly off is
                // labelled as a holiday.
                objMultiShiftAttendanceLogs.MultiShift3DetailedStatus = "On WeeklyOff";
                objMultiShiftAttendanceLogs.MultiShift3Status = "On WeeklyOff";
                objMultiShiftAttendanceLogs.MultiShift3DetailedStatusCode = "WO";
                objMultiShiftAttendanceLogs.MultiShift3StatusCode = "WO";                
            }
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.WeeklyOff) && (App_Category_IsCalculateAbsentWorkdurationisLessThan
                && objMultiShiftAttendanceLogs.MultiShiftId3Duration < App_Category_CalculateAbsentWorkdurationisLessThanMins))
            {
                // Follows the same pattern as the holiday branch: the summary code is "(WO)"
                // without an absent letter.
                objMultiShiftAttendanceLogs.MultiShift3DetailedStatus = "Absent for Less Work Duration on WeeklyOff";
                objMultiShiftAttendanceLogs.MultiShift3Status = "Absent On WeeklyOff";
                objMultiShiftAttendanceLogs.MultiShift3DetailedStatusCode = "ALD(WO)";
                objMultiShiftAttendanceLogs.MultiShift3StatusCode = "(WO)";                
            }
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.WeeklyOff) && (App_Category_IsCalculateHalfForLessWorkDuration
                && objMultiShiftAttendanceLogs.MultiShiftId3Duration < App_Category_CalculateHalfForLessWorkDurationMins))
            {
                // The half-day rule on a weekly off gives "½P(WO)".
                objMultiShiftAttendanceLogs.MultiShift3DetailedStatus = "Half Present Less Work Duration on WeeklyOff";
                objMultiShiftAttendanceLogs.MultiShift3Status = "1/2Present On WeeklyOff";
                objMultiShiftAttendanceLogs.MultiShift3DetailedStatusCode = "½PLD(WO)";
                objMultiShiftAttendanceLogs.MultiShift3StatusCode = "½P(WO)";                
            }
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.WeeklyOff) && (objMultiShiftAttendanceLogs.MultiShiftId3Duration > 0))
            {
                // A worked weekly off that cleared the enabled limits yields "WOP".
                objMultiShiftAttendanceLogs.MultiShift3DetailedStatus = "Present On WeeklyOff";
                objMultiShiftAttendanceLogs.MultiShift3Status = "Present On WeeklyOff";
                objMultiShiftAttendanceLogs.MultiShift3DetailedStatusCode = "WOP";
                objMultiShiftAttendanceLogs.MultiShift3StatusCode = "WOP";                
            }            
            else if ((App_Category_IsMarkHalfDay_LateBy) && (objMultiShiftAttendanceLogs.MultiShiftId3LateBy
                > App_Category_MarkHalfDay_LateByMins))
            {
                // With a non-negative duration, only ordinary working days reach this point,
                // because each flagged day's zero and positive branches cover every such value,
                // and the duration has already cleared both enabled limits. Lateness must strictly
                // exceed the limit: with 30 minutes, being 31 minutes late gives ½PL and 30 does
                // not. Late arrival is tested first, so a shift that is both late and early is
                // recorded as ½PL.
                objMultiShiftAttendanceLogs.MultiShift3DetailedStatus = "Mark Half Day Late By";
                objMultiShiftAttendanceLogs.MultiShift3Status = "1/2Present";
                objMultiShiftAttendanceLogs.MultiShift3DetailedStatusCode = "½PL";
                objMultiShiftAttendanceLogs.MultiShift3StatusCode = "½P";                
            }
            else if ((App_Category_IsMarkHalfDay_EarlyGoing) && (objMultiShiftAttendanceLogs.MultiShiftId3EarlyBy
                > App_Category_MarkHalfDay_EarlyGoing))
            {
                // Early going uses "½E" as the summary code, unlike the "½P" of every other
                // half-day branch. Leaving early by exactly the limit does not count.
                objMultiShiftAttendanceLogs.MultiShift3DetailedStatus = "Mark Half Day Early By";
                objMultiShiftAttendanceLogs.MultiShift3Status = "1/2Present";
                objMultiShiftAttendanceLogs.MultiShift3DetailedStatusCode = "½PE";
                objMultiShiftAttendanceLogs.MultiShift3StatusCode = "½E";                
            }
            else
            {
                // Default for a worked ordinary day that met every enabled duration limit and
                // stayed within the lateness and early-going limits.
                objMultiShiftAttendanceLogs.MultiShift3DetailedStatus = "Present";
                objMultiShiftAttendanceLogs.MultiShift3Status = "Present";
                objMultiShiftAttendanceLogs.MultiShift3DetailedStatusCode = "P";
                objMultiShiftAttendanceLogs.MultiShift3StatusCode = "P";
            }
        }        
        #endregion
    }
}
