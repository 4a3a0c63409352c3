/*
 * Works out the first-shift attendance status of one attendance record and writes it back onto
 * that record as four strings: detailed status, status, detailed status code and status code. The
 * method first builds a bracketed leave suffix from LeaveStatus and LeaveType. It then walks a
 * single if/else-if chain in which the first matching branch wins. The chain checks ordinary
 * working days first, then leave, restricted holiday, comp off, holiday and weekly off, then the
 * late-arrival and early-going half-day rules, and finally falls back to Present. Each day-type
 * block tests the shift-1 duration against the category's absent and half-day thresholds.
 */
using eTimeMate;
using System;
using eTimeMate_Library.ClassObj;
namespace eTimeMate_Library.Data_Access_Layler
{
    public partial class CalculateAttendance_MultiShift : DatabaseGlobal
    {
        #region Multishift set Status according to employee work duration for Shift 1
        /// <summary>
        /// Multishift Set the status of each employee's total work duration for shift1
        /// </summary>
        /// <param name="objMultiShiftAttendanceLogs"></param>
        public void SetStatusAccordingEmployeeWorkDurationForShift1(MultiShiftAttendanceLogs objMultiShiftAttendanceLogs)
        {
            ////// Get details fron Employee whether he/she is on leave or on weekoff etc for each date
            string strHrsapp_EmployeeOnLeaveDetailedStatus = string.Empty;        //  On leave Detailed Status
            string strHrsapp_EmployeeOnLeaveStatus = string.Empty;               //  On leave status
            string strHrsapp_EmployeeOnLeaveDetailedStatusCode = string.Empty;       //  On leave detailed status code
            string strHrsapp_EmployeeOnLeaveStatusCode = string.Empty;          //  On leave status code
            
            double doubleMultishiftEmployeeDuration1 = 0; //Employee Total Duration using Db duration  in  value (decimal)
            double doubleMultishiftEmployeeDuration2 = 0; //Employee Total Duration using Db duration  in  value (decimal)
            // Holds a bracketed leave suffix such as "(½X)". It stays empty unless the leave,
            // comp-off or restricted-holiday flag is set, so in every other case the
            // concatenations below add nothing.
            string strLeaveType2 = "";

            // The suffix is built only for these three flags. The holiday and weekly-off branches
            // write their own literal "(HO)" and "(WO)" markers instead.
            if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnLeave) || Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnCompOff) || Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnRestrictedHoliday))
            {
                // LeaveStatus is matched as exact text, so LeaveStatus must be non-null whenever
                // one of these flags is true, because Equals is called on it. Worked example with
                // LeaveType "X": "1.00" gives "(X)" and ".50" gives "(½X)". Any other text, such
                // as "0.5" or "1", matches no branch and leaves the suffix empty.
                if (objMultiShiftAttendanceLogs.LeaveStatus.Equals("1.00"))
                    strLeaveType2 = "(" + objMultiShiftAttendanceLogs.LeaveType + ")";
                else if (objMultiShiftAttendanceLogs.LeaveStatus.Equals(".75"))
                    strLeaveType2 = "(¾" + objMultiShiftAttendanceLogs.LeaveType + ")";
                else if (objMultiShiftAttendanceLogs.LeaveStatus.Equals(".50"))
                    strLeaveType2 = "(½" + objMultiShiftAttendanceLogs.LeaveType + ")";
                else if (objMultiShiftAttendanceLogs.LeaveStatus.Equals(".25"))
                    strLeaveType2 = "(¼" + objMultiShiftAttendanceLogs.LeaveType + ")";
            }

            // This is an ordinary working day, with none of the five day-type flags set, and no
            // shift-1 duration. It is tested before the threshold branches, so a zero duration
            // always yields plain "A" rather than "ALD", even when the less-work-duration rule is
            // enabled.
            if (!Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnLeave) && !Convert.ToBoolean(objMultiShiftAttendanceLogs.WeeklyOff) && !Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnCompOff) && !Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnRestrictedHoliday) && !Convert.ToBoolean(objMultiShiftAttendanceLogs.Holiday) && objMultiShiftAttendanceLogs.MultiShiftId1Duration == 0)
            {
                objMultiShiftAttendanceLogs.MultiShift1DetailedStatus = "Absent";
                objMultiShiftAttendanceLogs.MultiShift1Status = "Absent";
                objMultiShiftAttendanceLogs.MultiShift1DetailedStatusCode = "A";
                objMultiShiftAttendanceLogs.MultiShift1StatusCode = "A";
            }
            else if (!Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnLeave) && !Convert.ToBoolean(objMultiShiftAttendanceLogs.WeeklyOff) && !Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnCompOff) && !Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnRestrictedHoliday) && !Convert.ToBoolean(objMultiShiftAttendanceLogs.Holiday) && App_Category_IsCalculateAbsentWorkdurationisLessThan && objMultiShiftAttendanceLogs.MultiShiftId1Duration < App_Category_CalculateAbsentWorkdurationisLessThanMins)
            {
                // Reached on an ordinary day with a non-zero duration when the absent rule is on.
                // The duration is compared directly with the threshold, so both must be in the
                // same unit. For example, with a threshold of 120 a duration of 90 gives "ALD".
                objMultiShiftAttendanceLogs.MultiShift1DetailedStatus = "Absent for Less Work Duration";
                objMultiShiftAttendanceLogs.MultiShift1Status = "Absent";
                objMultiShiftAttendanceLogs.MultiShift1DetailedStatusCode = "ALD";
                objMultiShiftAttendanceLogs.MultiShift1StatusCode = "A";
            }
            else if (!Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnLeave) && !Convert.ToBoolean(objMultiShiftAttendanceLogs.WeeklyOff) && !Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnCompOff) && !Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnRestrictedHoliday) && !Convert.ToBoolean(objMultiShiftAttendanceLogs.Holiday) && App_Category_IsCalculateHalfForLessWorkDuration && objMultiShiftAttendanceLogs.MultiShiftId1Duration < App_Category_CalculateHalfForLessWorkDurationMins)
            {
                // Reached only when the absent branch above did not fire. For example, with an
                // absent threshold of 120 and a half-day threshold of 240, a duration of 200 gives
                // "½PLD", while 90 is already caught as "ALD". If both rules are on and the
                // half-day threshold is not above the absent one, this branch can never match.
                objMultiShiftAttendanceLogs.MultiShift1DetailedStatus = "Half Present Less Work Duration";
                objMultiShiftAttendanceLogs.MultiShift1Status = "1/2Present";
                objMultiShiftAttendanceLogs.MultiShift1DetailedStatusCode = "½PLD";
                objMultiShiftAttendanceLogs.MultiShift1StatusCode = "½P";
            }

            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnLeave) && objMultiShiftAttendanceLogs.MultiShiftId1Duration == 0)
            {
                // The leave block comes before the restricted-holiday, comp-off, holiday and
                // weekly-off blocks, so leave takes precedence when several flags are set. Worked
                // example with LeaveType "X" and LeaveStatus ".50": the status becomes "on
                // leave(½X)" and the status code "L(½X)". The detailed code is a bare "A".
                objMultiShiftAttendanceLogs.MultiShift1DetailedStatus = "on leave" + strLeaveType2; ;
                objMultiShiftAttendanceLogs.MultiShift1Status = "on leave" + strLeaveType2; ;
                objMultiShiftAttendanceLogs.MultiShift1DetailedStatusCode = "A";
                objMultiShiftAttendanceLogs.MultiShift1StatusCode = "L" + strLeaveType2; ;
            }
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnLeave) && App_Category_IsCalculateAbsentWorkdurationisLessThan && objMultiShiftAttendanceLogs.MultiShiftId1Duration < App_Category_CalculateAbsentWorkdurationisLessThanMins)
            {
                // On leave with some work below the absent threshold. The status code still
                // reports the leave as "L" plus the suffix, while the detailed code records the
                // short duration as "ALD".
                objMultiShiftAttendanceLogs.MultiShift1DetailedStatus = "Absent for Less Work Duration on leave" + strLeaveType2; ;
                objMultiShiftAttendanceLogs.MultiShift1Status = "Absent On Leave" + strLeaveType2; ;
                objMultiShiftAttendanceLogs.MultiShift1DetailedStatusCode = "ALD" + strLeaveType2; ;
                objMultiShiftAttendanceLogs.MultiShift1StatusCode = "L" + strLeaveType2; ;
            }
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnLeave) && App_Category_IsCalculateHalfForLessWorkDuration && objMultiShiftAttendanceLogs.MultiShiftId1Duration < App_Category_CalculateHalfForLessWorkDurationMins)
            {
                // Reached when the absent rule is off or the duration is at or above its
                // threshold, but still below the half-day threshold.
                objMultiShiftAttendanceLogs.MultiShift1DetailedStatus = "Half Present Less Work Duration on leave" + strLeaveType2; ;
                objMultiShiftAttendanceLogs.MultiShift1Status = "1/2Present On Leave" + strLeaveType2; ;
                objMultiShiftAttendanceLogs.MultiShift1DetailedStatusCode = "½PLD" + strLeaveType2; ;
                objMultiShiftAttendanceLogs.MultiShift1StatusCode = "½P" + strLeaveType2; ;

            }
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnLeave) && objMultiShiftAttendanceLogs.MultiShiftId1Duration > 0)
            {
                // For a leave day, this branch catches every remaining positive duration. A
                // negative duration would match none of the leave branches unless a threshold rule
                // caught it, and would fall through to the later blocks.
                objMultiShiftAttendanceLogs.MultiShift1DetailedStatus = "Present On leave" + strLeaveType2; ;
                objMultiShiftAttendanceLogs.MultiShift1Status = "Present On leave" + strLeaveType2; ;
                objMultiShiftAttendanceLogs.MultiShift1DetailedStatusCode = "P" + strLeaveType2; ;
                objMultiShiftAttendanceLogs.MultiShift1StatusCode = "P" + strLeaveType2; ;
            }
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnRestrictedHoliday) && objMultiShiftAttendanceLogs.MultiShiftId1Duration == 0)
            {
                // On a restricted holiday with no work, both codes consist of the suffix alone,
                // for example "(X)". There is no letter prefix as in the leave block.
                objMultiShiftAttendanceLogs.MultiShift1DetailedStatus = "on Restricted Holiday" + strLeaveType2; ;
                objMultiShiftAttendanceLogs.MultiShift1Status = "on Restricted Holiday" + strLeaveType2; ;
                objMultiShiftAttendanceLogs.MultiShift1DetailedStatusCode = strLeaveType2; ;
                objMultiShiftAttendanceLogs.MultiShift1StatusCode = strLeaveType2; ;

            }
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnRestrictedHoliday) && App_Category_IsCalculateAbsentWorkdurationisLessThan && objMultiShiftAttendanceLogs.MultiShiftId1Duration < App_Category_CalculateAbsentWorkdurationisLessThanMins)
            {
                // Same threshold pattern as the leave block. The status code is only the suffix,
                // while the detailed code adds "ALD".
                objMultiShiftAttendanceLogs.MultiShift1DetailedStatus = "Absent for Less Work Duration on Restricted Holiday" + strLeaveType2; ;
                objMultiShiftAttendanceLogs.MultiShift1Status = "Absent On Restricted Holiday" + strLeaveType2; ;
                objMultiShiftAttendanceLogs.MultiShift1DetailedStatusCode = "ALD" + strLeaveType2; ;
                objMultiShiftAttendanceLogs.MultiShift1StatusCode = strLeaveType2; ;
            }
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnRestrictedHoliday) && App_Category_IsCalculateHalfForLessWorkDuration && objMultiShiftAttendanceLogs.MultiShiftId1Duration < App_Category_CalculateHalfForLessWorkDurationMins)
            {
                // Half-day branch for a restricted holiday, reached only after the absent check
                // for the same day type has failed.
                objMultiShiftAttendanceLogs.MultiShift1DetailedStatus = "Half Present Less Work Duration on Restricted Holiday" + strLeaveType2; ;
                objMultiShiftAttendanceLogs.MultiShift1Status = "1/2Present On Restricted Holiday" + strLeaveType2; ;
                objMultiShiftAttendanceLogs.MultiShift1DetailedStatusCode = "½PLD" + strLeaveType2; ;
                objMultiShiftAttendanceLogs.MultiShift1StatusCode = "½P" + strLeaveType2; ;
            }
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnRestrictedHoliday) && objMultiShiftAttendanceLogs.MultiShiftId1Duration > 0)
            {
                // Any positive duration left over on a restricted holiday counts as present, with
                // "P" plus the suffix as both codes.
                objMultiShiftAttendanceLogs.MultiShift1DetailedStatus = "Present On Restricted Holiday" + strLeaveType2; ;
                objMultiShiftAttendanceLogs.MultiShift1Status = "Present On Restricted Holiday" + strLeaveType2; ;
                objMultiShiftAttendanceLogs.MultiShift1DetailedStatusCode = "P" + strLeaveType2; ;
                objMultiShiftAttendanceLogs.MultiShift1StatusCode = "P" + strLeaveType2; ;
            }
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnCompOff) && objMultiShiftAttendanceLogs.MultiShiftId1Duration == 0)
            {
                // The comp-off block has no absent-for-less-duration branch. A short positive
                // duration therefore goes straight to the half-day test, or to Present when that
                // rule is off.
                objMultiShiftAttendanceLogs.MultiShift1DetailedStatus = "On Comp Off" + strLeaveType2; ;
                objMultiShiftAttendanceLogs.MultiShift1Status = "On Comp Off" + strLeaveType2; ;
                objMultiShiftAttendanceLogs.MultiShift1DetailedStatusCode = strLeaveType2; ;
                objMultiShiftAttendanceLogs.MultiShift1StatusCode = strLeaveType2; ;
            }
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnCompOff) && App_Category_IsCalculateHalfForLessWorkDuration && objMultiShiftAttendanceLogs.MultiShiftId1Duration < App_Category_CalculateHalfForLessWorkDurationMins)
            {
                // The detailed status here reuses the short "1/2Present" wording rather than the
                // "Half Present Less Work Duration" text used by the other blocks.
                objMultiShiftAttendanceLogs.MultiShift1DetailedStatus = "1/2Present On Comp Off" + strLeaveType2; ;
                objMultiShiftAttendanceLogs.MultiShift1Status = "1/2Present On Comp Off" + strLeaveType2; ;
                objMultiShiftAttendanceLogs.MultiShift1DetailedStatusCode = "½PLD" + strLeaveType2; ;
                objMultiShiftAttendanceLogs.MultiShift1StatusCode = "½P" + strLeaveType2; ;
            }
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnCompOff) && objMultiShiftAttendanceLogs.MultiShiftId1Duration > 0)
            {
                // Remaining positive comp-off durations are marked present, with "P" plus the
                // suffix as both codes.
                objMultiShiftAttendanceLogs.MultiShift1DetailedStatus = "Present On Comp Off" + strLeaveType2; ;
                objMultiShiftAttendanceLogs.MultiShift1Status = "Present On Comp Off" + strLeaveType2; ;
                objMultiShiftAttendanceLogs.MultiShift1DetailedStatusCode = "P" + strLeaveType2; ;
                objMultiShiftAttendanceLogs.MultiShift1StatusCode = "P" + strLeaveType2; ;
            }
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.Holiday) && objMultiShiftAttendanceLogs.MultiShiftId1Duration == 0)
            {
                // Holiday branches do not use the leave suffix. They carry fixed "HO" codes, and
                // the markers "(HO)" and "½P(HO)" distinguish the threshold cases.
                objMultiShiftAttendanceLogs.MultiShift1DetailedStatus = "On Holiday";
                objMultiShiftAttendanceLogs.MultiShift1Status = "On Holiday";
                objMultiShiftAttendanceLogs.MultiShift1DetailedStatusCode = "HO";
                objMultiShiftAttendanceLogs.MultiShift1StatusCode = "HO";
            }
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.Holiday) && App_Category_IsCalculateAbsentWorkdurationisLessThan && objMultiShiftAttendanceLogs.MultiShiftId1Duration < App_Category_CalculateAbsentWorkdurationisLessThanMins)
            {
                // A short duration on a holiday sets only "(HO)" as the status code, with no
                // leading letter, while the detailed code is "ALD(HO)".
                objMultiShiftAttendanceLogs.MultiShift1DetailedStatus = "Absent for Less Work Duration on Holiday";
                objMultiShiftAttendanceLogs.MultiShift1Status = "Absent On Holiday";
                objMultiShiftAttendanceLogs.MultiShift1DetailedStatusCode = "ALD(HO)";
                objMultiShiftAttendanceLogs.MultiShift1StatusCode = "(HO)";
            }
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.Holiday) && App_Category_IsCalculateHalfForLessWorkDuration && objMultiShiftAttendanceLogs.MultiShiftId1Duration < App_Category_CalculateHalfForLessWorkDurationMins)
            {
                // Half-day on a holiday, reached only when the absent check above did not match.
                objMultiShiftAttendanceLogs.MultiShift1DetailedStatus = "Half Present Less Work Duration on Holiday";
                objMultiShiftAttendanceLogs.MultiShift1Status = "1/2Present On Holiday";
                objMultiShiftAttendanceLogs.MultiShift1DetailedStatusCode = "½PLD(HO)";
                objMultiShiftAttendanceLogs.MultiShift1StatusCode = "½P(HO)";
            }
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.Holiday) && objMultiShiftAttendanceLogs.MultiShiftId1Duration > 0)
            {
                // Any positive duration that passes the enabled thresholds on a holiday becomes
                // "HOP", holiday present.
                objMultiShiftAttendanceLogs.MultiShift1DetailedStatus = "Present On Holiday";
                objMultiShiftAttendanceLogs.MultiShift1Status = "Present On Holiday";
                objMultiShiftAttendanceLogs.MultiShift1DetailedStatusCode = "HOP";
                objMultiShiftAttendanceLogs.MultiShift1StatusCode = "HOP";
            }
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.WeeklyOff) && objMultiShiftAttendanceLogs.MultiShiftId1Duration == 0)
            {
                // Weekly off is the last day-type block, so a record flagged both as holiday and
                // weekly off is classified by the holiday branches.
                objMultiShiftAttendanceLogs.MultiShift1DetailedStatus = "On WeeklyOff";
                objMultiShiftAttendanceLogs.MultiShift1Status = "On WeeklyOff";
                objMultiShiftAttendanceLogs.MultiShift1DetailedStatusCode = "WO";
                objMultiShiftAttendanceLogs.MultiShift1StatusCode = "WO";
            }
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.WeeklyOff) && App_Category_IsCalculateAbsentWorkdurationisLessThan && objMultiShiftAttendanceLogs.MultiShiftId1Duration < App_Category_CalculateAbsentWorkdurationisLessThanMins)
            {
                // Mirrors the holiday absent case, with "(WO)" as the status code and "ALD(WO)" as
                // the detailed code.
                objMultiShiftAttendanceLogs.MultiShift1DetailedStatus = "Absent for Less Work Duration on WeeklyOff";
                objMultiShiftAttendanceLogs.MultiShift1Status = "Absent On WeeklyOff";
                objMultiShiftAttendanceLogs.MultiShift1DetailedStatusCode = "ALD(WO)";
                objMultiShiftAttendanceLogs.MultiShift1StatusCode = "(WO)";
            }
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.WeeklyOff) && App_Category_IsCalculateHalfForLessWorkDuration && objMultiShiftAttendanceLogs.MultiShiftId1Duration < App_Category_CalculateHalfForLessWorkDurationMins)
            {
                // Half-day on a weekly off, reached only when the absent check for the same day
                // type did not match.
                objMultiShiftAttendanceLogs.MultiShift1DetailedStatus = "Half Present Less Work Duration on WeeklyOff";
                objMultiShiftAttendanceLogs.MultiShift1Status = "1/2Present On WeeklyOff";
                objMultiShiftAttendanceLogs.MultiShift1DetailedStatusCode = "½PLD(WO)";
                objMultiShiftAttendanceLogs.MultiShift1StatusCode = "½P(WO)";
            }
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.WeeklyOff) && objMultiShiftAttendanceLogs.MultiShiftId1Duration > 0)
            {
                // Any positive duration that passes the enabled thresholds on a weekly off becomes
                // "WOP".
                objMultiShiftAttendanceLogs.MultiShift1DetailedStatus = "Present On WeeklyOff";
                objMultiShiftAttendanceLogs.MultiShift1Status = "Present On WeeklyOff";
                objMultiShiftAttendanceLogs.MultiShift1DetailedStatusCode = "WOP";
                objMultiShiftAttendanceLogs.MultiShift1StatusCode = "WOP";
            }
            else if (App_Category_IsMarkHalfDay_LateBy && objMultiShiftAttendanceLogs.MultiShiftId1LateBy > App_Category_MarkHalfDay_LateByMins)
            {
                // For a non-negative duration, this is reached only on an ordinary working day
                // whose duration passed every enabled threshold, because each flagged day is
                // settled above. The comparison is strict: with a limit of 30, a late-by of 30
                // stays present and 31 gives "½PL". Late arrival is tested before early going, so
                // a record that triggers both gets "½PL".
                objMultiShiftAttendanceLogs.MultiShift1DetailedStatus = "Mark Half Day Late By";
                objMultiShiftAttendanceLogs.MultiShift1Status = "1/2Present";
                objMultiShiftAttendanceLogs.MultiShift1DetailedStatusCode = "½PL";
                objMultiShiftAttendanceLogs.MultiShift1StatusCode = "½P";
            }
            else if (App_Category_IsMarkHalfDay_EarlyGoing && objMultiShiftAttendanceLogs.MultiShiftId1EarlyBy > App_Category_MarkHalfDay_EarlyGoing)
            {
                // Early going is compared with App_Category_MarkHalfDay_EarlyGoing itself as the
                // limit, again strictly greater. The status code here is "½E", not the "½P" used
                // by the late-arrival rule.
                objMultiShiftAttendanceLogs.MultiShift1DetailedStatus = "Mark Half Day Early By";
                objMultiShiftAttendanceLogs.MultiShift1Status = "1/2Present";
                objMultiShiftAttendanceLogs.MultiShift1DetailedStatusCode = "½PE";
                objMultiShiftAttendanceLogs.MultiShift1StatusCode = "½E";
            }
            else
            {
                // Fallback for an ordinary working day with a positive duration that clears every
                // enabled threshold and triggers neither half-day rule.
                objMultiShiftAttendanceLogs.MultiShift1DetailedStatus = "Present";
                objMultiShiftAttendanceLogs.MultiShift1Status = "Present";
                objMultiShiftAttendanceLogs.MultiShift1DetailedStatusCode = "P";
                objMultiShiftAttendanceLogs.MultiShift1StatusCode = "P";
            }

        }
        #endregion
    }
}
