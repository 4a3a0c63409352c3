/*
 * Classifies one employee's sixth-shift attendance and writes the result into four MultiShift6
 * fields on the passed log object, returning nothing. It first builds a bracketed suffix from the
 * leave fraction and leave type. A single if/else-if chain then picks exactly one outcome, and the
 * first match wins. The order is plain-day absence checks, then leave, restricted holiday, comp
 * off, holiday and weekly off, then the late and early half-day marks, and finally Present. Every
 * path assigns all four fields, so earlier values on the object are always overwritten.
 */
using System;
using System.Web;
using eTimeMate_Library;
using eTimeMate_Library.ClassObj;

namespace eTimeMate_Library.Data_Access_Layler
{
    public partial class CalculateAttendance_MultiShift : eTimeMate.DatabaseGlobal
    {
        /// <summary>
        /// Status
        /// Check Employee done how much work 
        /// </summary>
        public void SetStatusAccordingEmployeeWorkDurationForShift6(MultiShiftAttendanceLogs objMultiShiftAttendanceLogs)
        {
            string DetailedStatus = string.Empty;
            string Status = string.Empty;
            string DetailedStatusCode = string.Empty;
            string StatusCode = string.Empty;
            double hours = 0d;
            double mins = 0d;
            // Suffix appended to the leave, restricted-holiday and comp-off labels and codes. It
            // stays empty when none of those three flags is set, or when LeaveStatus matches none
            // of the four fractions below.
            string LeaveStatus_ShortCode = "";
            #region PresentStatus

            //Leave Status
            #region LeaveStatus
            if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnLeave) || Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnCompOff) || Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnRestrictedHoliday))
            {
                // LeaveStatus is matched as exact text, so "0.50" or "0.5" matches nothing and
                // leaves the suffix empty. With LeaveStatus ".50" and LeaveType "X" the suffix
                // becomes "(½X)". A null LeaveStatus throws here whenever one of the three flags
                // is set.
                if (objMultiShiftAttendanceLogs.LeaveStatus.Equals("1.00"))
                    LeaveStatus_ShortCode = "(" + objMultiShiftAttendanceLogs.LeaveType + ")";
                else if (objMultiShiftAttendanceLogs.LeaveStatus.Equals(".75"))
                    LeaveStatus_ShortCode = "(¾" + objMultiShiftAttendanceLogs.LeaveType + ")";
                else if (objMultiShiftAttendanceLogs.LeaveStatus.Equals(".50"))
                    LeaveStatus_ShortCode = "(½" + objMultiShiftAttendanceLogs.LeaveType + ")";
                else if (objMultiShiftAttendanceLogs.LeaveStatus.Equals(".25"))
                    LeaveStatus_ShortCode = "(¼" + objMultiShiftAttendanceLogs.LeaveType + ")";
            }

            #endregion LeaveStatus



            #region Absent

            // All five day flags false means a plain working day, and then zero duration is Absent
            // whatever the category settings are. The next two branches repeat the same flag test,
            // so they too apply only to plain days.
            if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnLeave) == false && Convert.ToBoolean(objMultiShiftAttendanceLogs.WeeklyOff) == false && Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnCompOff) == false && Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnRestrictedHoliday) == false && Convert.ToBoolean(objMultiShiftAttendanceLogs.Holiday) == false && objMultiShiftAttendanceLogs.MultiShiftId6Duration == 0)
            {
                objMultiShiftAttendanceLogs.MultiShift6DetailedStatus = "Absent";
                objMultiShiftAttendanceLogs.MultiShift6Status = "Absent";
                objMultiShiftAttendanceLogs.MultiShift6DetailedStatusCode = "A";
                objMultiShiftAttendanceLogs.MultiShift6StatusCode = "A";
            }
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnLeave) == false && Convert.ToBoolean(objMultiShiftAttendanceLogs.WeeklyOff) == false && Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnCompOff) == false && Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnRestrictedHoliday) == false && Convert.ToBoolean(objMultiShiftAttendanceLogs.Holiday) == false && App_Category_IsCalculateAbsentWorkdurationisLessThan && objMultiShiftAttendanceLogs.MultiShiftId6Duration < (App_Category_CalculateAbsentWorkdurationisLessThanMins))
            {
                // Reached only with positive or negative duration. The absent threshold is checked
                // before the half-day threshold. With an absent limit of 240, a half limit of 300
                // and a duration of 180, this branch wins. With the absent switch off, the same
                // 180 falls to the half-present branch instead.
                objMultiShiftAttendanceLogs.MultiShift6DetailedStatus = "Absent for Less Work Duration";
                objMultiShiftAttendanceLogs.MultiShift6Status = "Absent";
                objMultiShiftAttendanceLogs.MultiShift6DetailedStatusCode = "ALD";
                objMultiShiftAttendanceLogs.MultiShift6StatusCode = "A";
            }
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnLeave) == false && Convert.ToBoolean(objMultiShiftAttendanceLogs.WeeklyOff) == false && Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnCompOff) == false && Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnRestrictedHoliday) == false && Convert.ToBoolean(objMultiShiftAttendanceLogs.Holiday) == false && App_Category_IsCalculateHalfForLessWorkDuration && objMultiShiftAttendanceLogs.MultiShiftId6Duration < (App_Category_CalculateHalfForLessWorkDurationMins))
            {
                // Any duration under the half-day minutes lands here when this switch is on. With
                // a limit of 300, a duration of 290 gives "½P", while 300 itself goes on to the
                // late, early or Present checks.
                objMultiShiftAttendanceLogs.MultiShift6DetailedStatus = "Half Present Less Work Duration";
                objMultiShiftAttendanceLogs.MultiShift6Status = "1/2Present";
                objMultiShiftAttendanceLogs.MultiShift6DetailedStatusCode = "½PLD";
                objMultiShiftAttendanceLogs.MultiShift6StatusCode = "½P";
            }

            #endregion

            #region IsOnLeave

            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnLeave) && objMultiShiftAttendanceLogs.MultiShiftId6Duration == 0)
            {
                // The leave section is tried before restricted holiday, comp off, holiday and
                // weekly off. So a day flagged as both leave and holiday is labelled as leave
                // whenever one of these leave branches matches.
                objMultiShiftAttendanceLogs.MultiShift6DetailedStatus = "on leave" + LeaveStatus_ShortCode;
                objMultiShiftAttendanceLogs.MultiShift6Status = "on leave" + LeaveStatus_ShortCode;
                // The detailed code is a bare "A" with no suffix, while the short code carries it.
                // A half-day leave of type "X" gives "A" and "L(½X)".
                objMultiShiftAttendanceLogs.MultiShift6DetailedStatusCode = ("A");
                objMultiShiftAttendanceLogs.MultiShift6StatusCode = ("L" + LeaveStatus_ShortCode);
            }
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnLeave) && App_Category_IsCalculateAbsentWorkdurationisLessThan && objMultiShiftAttendanceLogs.MultiShiftId6Duration < (App_Category_CalculateAbsentWorkdurationisLessThanMins))
            {
                // The short code stays "L" plus suffix, the same as for zero duration. The two
                // cases differ only in the labels and the detailed code.
                objMultiShiftAttendanceLogs.MultiShift6DetailedStatus = "Absent for Less Work Duration on leave" + LeaveStatus_ShortCode;
                objMultiShiftAttendanceLogs.MultiShift6Status = "Absent On Leave" + LeaveStatus_ShortCode;
                objMultiShiftAttendanceLogs.MultiShift6DetailedStatusCode = ("ALD" + LeaveStatus_ShortCode);
                objMultiShiftAttendanceLogs.MultiShift6StatusCode = ("L" + LeaveStatus_ShortCode);
            }
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnLeave) && App_Category_IsCalculateHalfForLessWorkDuration && objMultiShiftAttendanceLogs.MultiShiftId6Duration < (App_Category_CalculateHalfForLessWorkDurationMins))
            {
                // Built the same way as the plain-day half-present codes, with the leave suffix
                // added. For example, "½PLD(½X)" and "½P(½X)".
                objMultiShiftAttendanceLogs.MultiShift6DetailedStatus = "Half Present Less Work Duration on leave" + LeaveStatus_ShortCode;
                objMultiShiftAttendanceLogs.MultiShift6Status = "1/2Present On Leave" + LeaveStatus_ShortCode;
                objMultiShiftAttendanceLogs.MultiShift6DetailedStatusCode = ("½PLD" + LeaveStatus_ShortCode);
                objMultiShiftAttendanceLogs.MultiShift6StatusCode = ("½P" + LeaveStatus_ShortCode);
            }
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnLeave) && objMultiShiftAttendanceLogs.MultiShiftId6Duration > 0)
            {
                // The zero case was handled above, so this catches every positive duration that
                // passed both less-work checks. A negative duration matches no leave branch and
                // continues into the sections below.
                objMultiShiftAttendanceLogs.MultiShift6DetailedStatus = "Present On leave" + LeaveStatus_ShortCode;
                objMultiShiftAttendanceLogs.MultiShift6Status = "Present On leave" + LeaveStatus_ShortCode;
                objMultiShiftAttendanceLogs.MultiShift6DetailedStatusCode = ("P" + LeaveStatus_ShortCode);
                objMultiShiftAttendanceLogs.MultiShift6StatusCode = ("P" + LeaveStatus_ShortCode);
            }

            #endregion

            #region IsOnRestrictedHoliday

            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnRestrictedHoliday) && objMultiShiftAttendanceLogs.MultiShiftId6Duration == 0)
            {
                // Both codes are only the suffix, such as "(X)". They become empty strings when
                // LeaveStatus matched none of the four fractions.
                objMultiShiftAttendanceLogs.MultiShift6DetailedStatus = "on Restricted Holiday" + LeaveStatus_ShortCode;
                objMultiShiftAttendanceLogs.MultiShift6Status = "on Restricted Holiday" + LeaveStatus_ShortCode;
                objMultiShiftAttendanceLogs.MultiShift6DetailedStatusCode = (LeaveStatus_ShortCode);
                objMultiShiftAttendanceLogs.MultiShift6StatusCode = (LeaveStatus_ShortCode);
            }
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnRestrictedHoliday) && App_Category_IsCalculateAbsentWorkdurationisLessThan && objMultiShiftAttendanceLogs.MultiShiftId6Duration < (App_Category_CalculateAbsentWorkdurationisLessThanMins))
            {
                // Here the "ALD" prefix goes on the detailed code, and the short code holds only
                // the suffix.
                objMultiShiftAttendanceLogs.MultiShift6DetailedStatus = "Absent for Less Work Duration on Restricted Holiday" + LeaveStatus_ShortCode;
                objMultiShiftAttendanceLogs.MultiShift6Status = "Absent On Restricted Holiday" + LeaveStatus_ShortCode;
                objMultiShiftAttendanceLogs.MultiShift6DetailedStatusCode = ("ALD" + LeaveStatus_ShortCode);
                objMultiShiftAttendanceLogs.MultiShift6StatusCode = (LeaveStatus_ShortCode);
            }
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnRestrictedHoliday) && App_Category_IsCalculateHalfForLessWorkDuration && objMultiShiftAttendanceLogs.MultiShiftId6Duration < (App_Category_CalculateHalfForLessWorkDurationMins))
            {
                objMultiShiftAttendanceLogs.MultiShift6DetailedStatus = "Half Present Less Work Duration on Restricted Holiday" + LeaveStatus_ShortCode;
                // Unlike the absent branch above, the short code here keeps its "½P" prefix.
                objMultiShiftAttendanceLogs.MultiShift6Status = "1/2Present On Restricted Holiday" + LeaveStatus_ShortCode;
                objMultiShiftAttendanceLogs.MultiShift6DetailedStatusCode = ("½PLD" + LeaveStatus_ShortCode);
                objMultiShiftAttendanceLogs.MultiShift6StatusCode = ("½P" + LeaveStatus_ShortCode);
            }
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnRestrictedHoliday) && objMultiShiftAttendanceLogs.MultiShiftId6Duration > 0)
            {
                objMultiShiftAttendanceLogs.MultiShift6DetailedStatus = "Present On Restricted Holiday" + LeaveStatus_ShortCode;
                objMultiShiftAttendanceLogs.MultiShift6Status = "Present On Restricted Holiday" + LeaveStatus_ShortCode;
                objMultiShiftAttendanceLogs.MultiShift6DetailedStatusCode = ("P" + LeaveStatus_ShortCode);
                objMultiShiftAttendanceLogs.MultiShift6StatusCode = ("P" + LeaveStatus_ShortCode);
            }

            #endregion

            #region IsOnCompOff

            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnCompOff) && objMultiShiftAttendanceLogs.MultiShiftId6Duration == 0)
            {
                // Comp off follows the same pattern as restricted holiday for zero duration. Both
                // codes are just the leave suffix.
                objMultiShiftAttendanceLogs.MultiShift6DetailedStatus = "On Comp Off" + LeaveStatus_ShortCode;
                objMultiShiftAttendanceLogs.MultiShift6Status = "On Comp Off" + LeaveStatus_ShortCode;
                objMultiShiftAttendanceLogs.MultiShift6DetailedStatusCode = (LeaveStatus_ShortCode);
                objMultiShiftAttendanceLogs.MultiShift6StatusCode = (LeaveStatus_ShortCode);
            }
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnCompOff) && App_Category_IsCalculateHalfForLessWorkDuration && objMultiShiftAttendanceLogs.MultiShiftId6Duration < (App_Category_CalculateHalfForLessWorkDurationMins))
            {
                // Comp off has no absent-for-less-work branch, so the absent threshold is ignored
                // here. With a half limit of 300, a duration of 100 lands here even when the
                // absent switch is on. With the half switch off, the same 100 is Present.
                objMultiShiftAttendanceLogs.MultiShift6DetailedStatus = "1/2Present On Comp Off" + LeaveStatus_ShortCode;
                objMultiShiftAttendanceLogs.MultiShift6Status = "1/2Present On Comp Off" + LeaveStatus_ShortCode;
                objMultiShiftAttendanceLogs.MultiShift6DetailedStatusCode = ("½PLD" + LeaveStatus_ShortCode);
                objMultiShiftAttendanceLogs.MultiShift6StatusCode = ("½P" + LeaveStatus_ShortCode);
            }
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnCompOff) && objMultiShiftAttendanceLogs.MultiShiftId6Duration > 0)
            {
                // Any positive duration that is not under an enabled half-day limit is reported as
                // Present on comp off.
                objMultiShiftAttendanceLogs.MultiShift6DetailedStatus = "Present On Comp Off" + LeaveStatus_ShortCode;
                objMultiShiftAttendanceLogs.MultiShift6Status = "Present On Comp Off" + LeaveStatus_ShortCode;
                objMultiShiftAttendanceLogs.MultiShift6DetailedStatusCode = ("P" + LeaveStatus_ShortCode);
                objMultiShiftAttendanceLogs.MultiShift6StatusCode = ("P" + LeaveStatus_ShortCode);
            }

            #endregion

            #region Holiday

            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.Holiday) && objMultiShiftAttendanceLogs.MultiShiftId6Duration == 0)
            {
                // The holiday codes are fixed literals and never use the leave suffix. When a
                // leave, restricted-holiday or comp-off flag is also set, those sections normally
                // match first.
                objMultiShiftAttendanceLogs.MultiShift6DetailedStatus = "On Holiday";
                objMultiShiftAttendanceLogs.MultiShift6Status = "On Holiday";
                objMultiShiftAttendanceLogs.MultiShift6DetailedStatusCode = ("HO");
                objMultiShiftAttendanceLogs.MultiShift6StatusCode = ("HO");
            }
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.Holiday) && App_Category_IsCalculateAbsentWorkdurationisLessThan && objMultiShiftAttendanceLogs.MultiShiftId6Duration < (App_Category_CalculateAbsentWorkdurationisLessThanMins))
            {
                objMultiShiftAttendanceLogs.MultiShift6DetailedStatus = "Absent for Less Work Duration on Holiday";
                objMultiShiftAttendanceLogs.MultiShift6Status = "Absent On Holiday";
                // The detailed code carries the "ALD" prefix, but the short code is just the
                // bracketed marker "(HO)" with no status letter.
                objMultiShiftAttendanceLogs.MultiShift6DetailedStatusCode = ("ALD(HO)");
                objMultiShiftAttendanceLogs.MultiShift6StatusCode = ("(HO)");
            }
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.Holiday) && App_Category_IsCalculateHalfForLessWorkDuration && objMultiShiftAttendanceLogs.MultiShiftId6Duration < (App_Category_CalculateHalfForLessWorkDurationMins))
            {
                objMultiShiftAttendanceLogs.MultiShift6DetailedStatus = "Half Present Less Work Duration on Holiday";
                objMultiShiftAttendanceLogs.MultiShift6Status = "1/2Present On Holiday";
                objMultiShiftAttendanceLogs.MultiShift6DetailedStatusCode = ("½PLD(HO)");
                objMultiShiftAttendanceLogs.MultiShift6StatusCode = ("½P(HO)");
            }
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.Holiday) && objMultiShiftAttendanceLogs.MultiShiftId6Duration > 0)
            {
                objMultiShiftAttendanceLogs.MultiShift6DetailedStatus = "Present On Holiday";
                objMultiShiftAttendanceLogs.MultiShift6Status = "Present On Holiday";
                // Working on a holiday gets its own single code instead of "P" plus a marker.
                objMultiShiftAttendanceLogs.MultiShift6DetailedStatusCode = ("HOP");
                objMultiShiftAttendanceLogs.MultiShift6StatusCode = ("HOP");
            }

            #endregion

            #region WeeklyOff

            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.WeeklyOff) && objMultiShiftAttendanceLogs.MultiShiftId6Duration == 0)
            {
                // Weekly off is the last flagged section. A day marked as both holiday and weekly
                // off is reported as a holiday.
                objMultiShiftAttendanceLogs.MultiShift6DetailedStatus = "On WeeklyOff";
                objMultiShiftAttendanceLogs.MultiShift6Status = "On WeeklyOff";
                objMultiShiftAttendanceLogs.MultiShift6DetailedStatusCode = ("WO");
                objMultiShiftAttendanceLogs.MultiShift6StatusCode = ("WO");
            }
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.WeeklyOff) && App_Category_IsCalculateAbsentWorkdurationisLessThan && objMultiShiftAttendanceLogs.MultiShiftId6Duration < (App_Category_CalculateAbsentWorkdurationisLessThanMins))
            {
                objMultiShiftAttendanceLogs.MultiShift6DetailedStatus = "Absent for Less Work Duration on WeeklyOff";
                objMultiShiftAttendanceLogs.MultiShift6Status = "Absent On WeeklyOff";
                // As on holidays, only the detailed code names the absence. The short code is just
                // "(WO)".
                objMultiShiftAttendanceLogs.MultiShift6DetailedStatusCode = ("ALD(WO)");
                objMultiShiftAttendanceLogs.MultiShift6StatusCode = ("(WO)");
            }
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.WeeklyOff) && App_Category_IsCalculateHalfForLessWorkDuration && objMultiShiftAttendanceLogs.MultiShiftId6Duration < (App_Category_CalculateHalfForLessWorkDurationMins))
            {
                objMultiShiftAttendanceLogs.MultiShift6DetailedStatus = "Half Present Less Work Duration on WeeklyOff";
                objMultiShiftAttendanceLogs.MultiShift6Status = "1/2Present On WeeklyOff";
                objMultiShiftAttendanceLogs.MultiShift6DetailedStatusCode = ("½PLD(WO)");
                objMultiShiftAttendanceLogs.MultiShift6StatusCode = ("½P(WO)");
            }
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.WeeklyOff) && objMultiShiftAttendanceLogs.MultiShiftId6Duration > 0)
            {
                objMultiShiftAttendanceLogs.MultiShift6DetailedStatus = "Present On WeeklyOff";
                objMultiShiftAttendanceLogs.MultiShift6Status = "Present On WeeklyOff";
                // Working on a weekly off gets the single code "WOP", mirroring "HOP" for
                // holidays.
                objMultiShiftAttendanceLogs.MultiShift6DetailedStatusCode = ("WOP");
                objMultiShiftAttendanceLogs.MultiShift6StatusCode = ("WOP");
            }

            #endregion

            else if (App_Category_IsMarkHalfDay_LateBy && objMultiShiftAttendanceLogs.MultiShiftId6LateBy > App_Category_MarkHalfDay_LateByMins)
            {
                // This is reached only on a plain working day with positive duration that passed
                // both less-work checks. The mark is made only when lateness is strictly
                // greater than the category minutes.
                objMultiShiftAttendanceLogs.MultiShift6DetailedStatus = "Mark Half Day Late By";
                objMultiShiftAttendanceLogs.MultiShift6Status = "1/2Present";
                objMultiShiftAttendanceLogs.MultiShift6DetailedStatusCode = ("½PL");
                objMultiShiftAttendanceLogs.MultiShift6StatusCode = ("½P");
            }
            else if (App_Category_IsMarkHalfDay_EarlyGoing && objMultiShiftAttendanceLogs.MultiShiftId6EarlyBy > App_Category_MarkHalfDay_EarlyGoing)
            {
                // This is checked only after the late-by test fails, so a shift that is both late
                // and early past the limits gets the late mark. The limit here is
                // App_Category_MarkHalfDay_EarlyGoing, and EarlyBy must be strictly greater than
                // it.
                objMultiShiftAttendanceLogs.MultiShift6DetailedStatus = "Mark Half Day Early By";
                objMultiShiftAttendanceLogs.MultiShift6Status = "1/2Present";
                objMultiShiftAttendanceLogs.MultiShift6DetailedStatusCode = ("½PE");
                // The short code is "½E", unlike the late branch, which uses "½P" as its short
                // code.
                objMultiShiftAttendanceLogs.MultiShift6StatusCode = ("½E");
            }
            else
            {
                // Fallback for everything not matched above. For example, a plain day with a
                // duration of 480 and a lateness of 5 against a late limit of 30 ends here when
                // the early check also fails.
                objMultiShiftAttendanceLogs.MultiShift6DetailedStatus = "Present";
                objMultiShiftAttendanceLogs.MultiShift6Status = "Present";
                objMultiShiftAttendanceLogs.MultiShift6DetailedStatusCode = ("P");
                objMultiShiftAttendanceLogs.MultiShift6StatusCode = ("P");
            }
            #endregion
        }  
    }
}
