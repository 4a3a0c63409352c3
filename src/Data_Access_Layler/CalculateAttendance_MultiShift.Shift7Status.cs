/*
 * Decides shift 7's attendance status for one employee-day from the day-type flags on the passed
 * log object, the worked duration for shift 7 and class-level category settings, and writes the
 * result back onto that same object. It first builds a bracketed leave suffix for leave, comp-off
 * and restricted-holiday days. It then walks one long else-if chain in a fixed priority, and the
 * first branch that matches wins. The priority runs: ordinary working day, leave, restricted
 * holiday, comp off, holiday, weekly off, then late-by and early-going half-day rules, and finally
 * plain Present. Every branch sets the same four fields: detailed status, status, detailed code
 * and short code. The method returns nothing, so callers read those fields after the call.
 */
using System;
using System.Data.SqlClient;
using System.Web;
using System.Web.UI;
using eTimeMate_Library.ClassObj;
namespace eTimeMate_Library.Data_Access_Layler
{
    public partial class CalculateAttendance_MultiShift : eTimeMate.DatabaseGlobal
    {
        //////// MULTISHIFT 7 /////////////////////

        public void SetStatusAccordingEmployeeWorkDurationForShift7(MultiShiftAttendanceLogs objMultiShiftAttendanceLogs)
        {
            string strQry = string.Empty;
            string strMsg = string.Empty;
            string strMsg1 = string.Empty;
            string strQry1 = string.Empty;
            double dblWrkDuration = 0;
            double dblOvertimeDuration = 0;
            // Starts empty so that when no fraction below matches, the branches that append it add
            // nothing to their text or codes.
            string onLeaveStatus = "";

            // The suffix is built only for leave, comp off and restricted holiday. Holiday and
            // weekly-off branches further down use the fixed "(HO)" and "(WO)" tags instead.
            if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnLeave) ||
                Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnCompOff) ||
                Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnRestrictedHoliday))
            {
                // These are exact string comparisons, so only these four spellings produce a
                // suffix. For example, LeaveStatus ".50" with LeaveType "CL" gives "(½CL)". A
                // value such as "0.50" or "1" matches none of them and leaves the suffix empty.
                if (objMultiShiftAttendanceLogs.LeaveStatus.Equals("1.00"))
                    onLeaveStatus = "(" + objMultiShiftAttendanceLogs.LeaveType + ")";
                else if (objMultiShiftAttendanceLogs.LeaveStatus.Equals(".75"))
                    onLeaveStatus = "(¾" + objMultiShiftAttendanceLogs.LeaveType + ")";
                else if (objMultiShiftAttendanceLogs.LeaveStatus.Equals(".50"))
                    onLeaveStatus = "(½" + objMultiShiftAttendanceLogs.LeaveType + ")";
                else if (objMultiShiftAttendanceLogs.LeaveStatus.Equals(".25"))
                    onLeaveStatus = "(¼" + objMultiShiftAttendanceLogs.LeaveType + ")";
            }

            // This branch covers an ordinary working day with no exemption flag set and no time
            // recorded for shift 7. It comes before the threshold branches, so zero duration is
            // always plain "A" rather than "ALD".
            if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnLeave) == false &&
                Convert.ToBoolean(objMultiShiftAttendanceLogs.WeeklyOff) == false &&
                Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnCompOff) == false &&
                Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnRestrictedHoliday) == false &&
                Convert.ToBoolean(objMultiShiftAttendanceLogs.Holiday) == false &&
                objMultiShiftAttendanceLogs.MultiShiftId7Duration == 0)
            {
                // Detailed and short fields carry the same text here, unlike the threshold
                // branches below.
                objMultiShiftAttendanceLogs.MultiShift7DetailedStatus = "Absent";
                objMultiShiftAttendanceLogs.MultiShift7Status = "Absent";
                objMultiShiftAttendanceLogs.MultiShift7DetailedStatusCode = "A";
                objMultiShiftAttendanceLogs.MultiShift7StatusCode = "A";
            }
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnLeave) == false &&
                Convert.ToBoolean(objMultiShiftAttendanceLogs.WeeklyOff) == false &&
                Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnCompOff) == false &&
                Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnRestrictedHoliday) == false &&
                Convert.ToBoolean(objMultiShiftAttendanceLogs.Holiday) == false &&
                App_Category_IsCalculateAbsentWorkdurationisLessThan == true &&
                objMultiShiftAttendanceLogs.MultiShiftId7Duration < App_Category_CalculateAbsentWorkdurationisLessThanMins)
            {
                // Only reached with a positive or non-zero duration on an ordinary day, and only
                // when the absent rule is enabled. For example, with an absent threshold of 60 and
                // a duration of 45, this branch fires because 45 < 60. A duration of exactly 60
                // falls through.
                objMultiShiftAttendanceLogs.MultiShift7DetailedStatus = "Absent for Less Work Duration";
                objMultiShiftAttendanceLogs.MultiShift7Status = "Absent";
                objMultiShiftAttendanceLogs.MultiShift7DetailedStatusCode = "ALD";
                objMultiShiftAttendanceLogs.MultiShift7StatusCode = "A";
            }

            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnLeave) == false &&
                Convert.ToBoolean(objMultiShiftAttendanceLogs.WeeklyOff) == false &&
                Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnCompOff) == false &&
                Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnRestrictedHoliday) == false &&
                Convert.ToBoolean(objMultiShiftAttendanceLogs.Holiday) == false &&
                App_Category_IsCalculateHalfForLessWorkDuration == true &&
                objMultiShiftAttendanceLogs.MultiShiftId7Duration < App_Category_CalculateHalfForLessWorkDurationMins)
            {
                // Only checked after the absent rule failed, so the two thresholds form bands.
                // With absent at 60 and half at 240, a duration of 100 lands here. A duration of
                // 45 was already caught above. If the absent threshold is not below the half
                // threshold, no positive duration that the absent rule catches can reach this
                // branch.
                objMultiShiftAttendanceLogs.MultiShift7DetailedStatus = "Half Present Less Work Duration";
                objMultiShiftAttendanceLogs.MultiShift7Status = "1/2Present";
                objMultiShiftAttendanceLogs.MultiShift7DetailedStatusCode = "½PLD";
                objMultiShiftAttendanceLogs.MultiShift7StatusCode = "½P";
            }

            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnLeave) == true &&
                objMultiShiftAttendanceLogs.MultiShiftId7Duration == 0)
            {
                // On leave with nothing worked, the detailed code is the bare "A" without the
                // suffix, while the short code is "L" plus the suffix. For example, a half leave
                // gives "L(½CL)".
                objMultiShiftAttendanceLogs.MultiShift7DetailedStatus = "on leave" + onLeaveStatus;
                objMultiShiftAttendanceLogs.MultiShift7Status = "on leave" + onLeaveStatus;
                objMultiShiftAttendanceLogs.MultiShift7DetailedStatusCode = "A";
                objMultiShiftAttendanceLogs.MultiShift7StatusCode = "L" + onLeaveStatus;
            }
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnLeave) == true &&
                App_Category_IsCalculateAbsentWorkdurationisLessThan == true &&
                objMultiShiftAttendanceLogs.MultiShiftId7Duration < App_Category_CalculateAbsentWorkdurationisLessThanMins)
            {
                // Same absent threshold as for ordinary days, but the short code stays "L" plus
                // the suffix, so it matches the zero-duration leave case rather than "A".
                objMultiShiftAttendanceLogs.MultiShift7DetailedStatus = "Absent for Less Work Duration on leave" + onLeaveStatus;
                objMultiShiftAttendanceLogs.MultiShift7Status = "Absent On Leave" + onLeaveStatus;
                objMultiShiftAttendanceLogs.MultiShift7DetailedStatusCode = "ALD" + onLeaveStatus;
                objMultiShiftAttendanceLogs.MultiShift7StatusCode = "L" + onLeaveStatus;
            }

            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnLeave) == true &&
                App_Category_IsCalculateHalfForLessWorkDuration == true &&
                objMultiShiftAttendanceLogs.MultiShiftId7Duration < App_Category_CalculateHalfForLessWorkDurationMins)
            {
                // This is the half-day band for leave days. The ½ codes keep the leave suffix, for
                // example "½P(½CL)".
                objMultiShiftAttendanceLogs.MultiShift7DetailedStatus = "Half Present Less Work Duration on leave" + onLeaveStatus;
                objMultiShiftAttendanceLogs.MultiShift7Status = "1/2Present On Leave" + onLeaveStatus;
                objMultiShiftAttendanceLogs.MultiShift7DetailedStatusCode = "½PLD" + onLeaveStatus;
                objMultiShiftAttendanceLogs.MultiShift7StatusCode = "½P" + onLeaveStatus;
            }

            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnLeave) == true &&
                objMultiShiftAttendanceLogs.MultiShiftId7Duration > 0)
            {
                // Reached for any positive duration on a leave day that neither enabled threshold
                // caught. Because the leave checks come first, a day flagged both leave and
                // holiday or weekly off is always classed here as leave.
                objMultiShiftAttendanceLogs.MultiShift7DetailedStatus = "Present On leave" + onLeaveStatus;
                objMultiShiftAttendanceLogs.MultiShift7Status = "Present On leave" + onLeaveStatus;
                objMultiShiftAttendanceLogs.MultiShift7DetailedStatusCode = "P" + onLeaveStatus;
                objMultiShiftAttendanceLogs.MultiShift7StatusCode = "P" + onLeaveStatus;
            }
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnRestrictedHoliday) == true &&
                objMultiShiftAttendanceLogs.MultiShiftId7Duration == 0)
            {
                // For a restricted holiday with nothing worked, both codes are just the suffix,
                // for example "(½CL)". If LeaveStatus matched none of the four fractions, both
                // codes are empty strings.
                objMultiShiftAttendanceLogs.MultiShift7DetailedStatus = "on Restricted Holiday" + onLeaveStatus;
                objMultiShiftAttendanceLogs.MultiShift7Status = "on Restricted Holiday" + onLeaveStatus;
                objMultiShiftAttendanceLogs.MultiShift7DetailedStatusCode = onLeaveStatus;
                objMultiShiftAttendanceLogs.MultiShift7StatusCode = onLeaveStatus;
            }
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnRestrictedHoliday) == true &&
                App_Category_IsCalculateAbsentWorkdurationisLessThan == true &&
                objMultiShiftAttendanceLogs.MultiShiftId7Duration < App_Category_CalculateAbsentWorkdurationisLessThanMins)
            {
                // Here the "ALD" prefix goes on the detailed code, and the short code holds only
                // the suffix.
                objMultiShiftAttendanceLogs.MultiShift7DetailedStatus = "Absent for Less Work Duration on Restricted Holiday" + onLeaveStatus;
                objMultiShiftAttendanceLogs.MultiShift7Status = "Absent On Restricted Holiday" + onLeaveStatus;
                objMultiShiftAttendanceLogs.MultiShift7DetailedStatusCode = "ALD" + onLeaveStatus;
                objMultiShiftAttendanceLogs.MultiShift7StatusCode = onLeaveStatus;
            }

            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnRestrictedHoliday) == true &&
                App_Category_IsCalculateHalfForLessWorkDuration == true &&
                objMultiShiftAttendanceLogs.MultiShiftId7Duration < App_Category_CalculateHalfForLessWorkDurationMins)
            {
                // Restricted-holiday half-day band. This mirrors the leave version, with the ½
                // prefix plus the suffix on both codes.
                objMultiShiftAttendanceLogs.MultiShift7DetailedStatus = "Half Present Less Work Duration on Restricted Holiday" + onLeaveStatus;
                objMultiShiftAttendanceLogs.MultiShift7Status = "1/2Present On Restricted Holiday" + onLeaveStatus;
                objMultiShiftAttendanceLogs.MultiShift7DetailedStatusCode = "½PLD" + onLeaveStatus;
                objMultiShiftAttendanceLogs.MultiShift7StatusCode = "½P" + onLeaveStatus;
            }

            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnRestrictedHoliday) == true &&
                objMultiShiftAttendanceLogs.MultiShiftId7Duration > 0)
            {
                // Any positive duration on a restricted holiday that passed the enabled thresholds
                // ends here with "P" plus the suffix.
                objMultiShiftAttendanceLogs.MultiShift7DetailedStatus = "Present On Restricted Holiday" + onLeaveStatus;
                objMultiShiftAttendanceLogs.MultiShift7Status = "Present On Restricted Holiday" + onLeaveStatus;
                objMultiShiftAttendanceLogs.MultiShift7DetailedStatusCode = "P" + onLeaveStatus;
                objMultiShiftAttendanceLogs.MultiShift7StatusCode = "P" + onLeaveStatus;
            }

            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnCompOff) == true &&
                objMultiShiftAttendanceLogs.MultiShiftId7Duration == 0)
            {
                // Comp off with nothing worked, like the restricted-holiday case: the codes are
                // only the suffix, and they are empty when no fraction matched.
                objMultiShiftAttendanceLogs.MultiShift7DetailedStatus = "On Comp Off" + onLeaveStatus;
                objMultiShiftAttendanceLogs.MultiShift7Status = "On Comp Off" + onLeaveStatus;
                objMultiShiftAttendanceLogs.MultiShift7DetailedStatusCode = onLeaveStatus;
                objMultiShiftAttendanceLogs.MultiShift7StatusCode = onLeaveStatus;
            }

            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnCompOff) == true &&
                App_Category_IsCalculateHalfForLessWorkDuration == true &&
                objMultiShiftAttendanceLogs.MultiShiftId7Duration < App_Category_CalculateHalfForLessWorkDurationMins)
            {
                // Comp off has no absent-for-less-duration branch. With only the absent rule
                // enabled, a comp-off day with a short positive duration skips straight to Present
                // On Comp Off below. The detailed status here repeats the short status text.
                objMultiShiftAttendanceLogs.MultiShift7DetailedStatus = "1/2Present On Comp Off" + onLeaveStatus;
                objMultiShiftAttendanceLogs.MultiShift7Status = "1/2Present On Comp Off" + onLeaveStatus;
                objMultiShiftAttendanceLogs.MultiShift7DetailedStatusCode = "½PLD" + onLeaveStatus;
                objMultiShiftAttendanceLogs.MultiShift7StatusCode = "½P" + onLeaveStatus;
            }

            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnCompOff) == true &&
                objMultiShiftAttendanceLogs.MultiShiftId7Duration > 0)
            {
                // Any positive duration on a comp-off day that is not in the half-day band ends
                // here.
                objMultiShiftAttendanceLogs.MultiShift7DetailedStatus = "Present On Comp Off" + onLeaveStatus;
                objMultiShiftAttendanceLogs.MultiShift7Status = "Present On Comp Off" + onLeaveStatus;
                objMultiShiftAttendanceLogs.MultiShift7DetailedStatusCode = "P" + onLeaveStatus;
                objMultiShiftAttendanceLogs.MultiShift7StatusCode = "P" + onLeaveStatus;
            }

            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.Holiday) == true &&
                objMultiShiftAttendanceLogs.MultiShiftId7Duration == 0)
            {
                // Holiday is checked only after leave, restricted holiday and comp off, so those
                // flags take priority on a day that is also a holiday.
                objMultiShiftAttendanceLogs.MultiShift7DetailedStatus = "On Holiday";
                objMultiShiftAttendanceLogs.MultiShift7Status = "On Holiday";
                objMultiShiftAttendanceLogs.MultiShift7DetailedStatusCode = "HO";
                objMultiShiftAttendanceLogs.MultiShift7StatusCode = "HO";
            }
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.Holiday) == true &&
                App_Category_IsCalculateAbsentWorkdurationisLessThan == true &&
                objMultiShiftAttendanceLogs.MultiShiftId7Duration < App_Category_CalculateAbsentWorkdurationisLessThanMins)
            {
                // Holiday codes use the fixed "(HO)" tag rather than the leave suffix. The short
                // code is the tag alone, without an "A".
                objMultiShiftAttendanceLogs.MultiShift7DetailedStatus = "Absent for Less Work Duration on Holiday";
                objMultiShiftAttendanceLogs.MultiShift7Status = "Absent On Holiday";
                objMultiShiftAttendanceLogs.MultiShift7DetailedStatusCode = "ALD(HO)";
                objMultiShiftAttendanceLogs.MultiShift7StatusCode = "(HO)";
            }

            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.Holiday) == true &&
                App_Category_IsCalculateHalfForLessWorkDuration == true &&
                objMultiShiftAttendanceLogs.MultiShiftId7Duration < App_Category_CalculateHalfForLessWorkDurationMins)
            {
                // Holiday half-day band, reached when the absent rule is off or the duration is at
                // or above its threshold.
                objMultiShiftAttendanceLogs.MultiShift7DetailedStatus = "Half Present Less Work Duration on Holiday";
                objMultiShiftAttendanceLogs.MultiShift7Status = "1/2Present On Holiday";
                objMultiShiftAttendanceLogs.MultiShift7DetailedStatusCode = "½PLD(HO)";
                objMultiShiftAttendanceLogs.MultiShift7StatusCode = "½P(HO)";
            }

            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.Holiday) == true &&
                objMultiShiftAttendanceLogs.MultiShiftId7Duration > 0)
            {
                // Worked time on a holiday that passed the enabled thresholds gets the single
                // "HOP" code in both code fields.
                objMultiShiftAttendanceLogs.MultiShift7DetailedStatus = "Present On Holiday";
                objMultiShiftAttendanceLogs.MultiShift7Status = "Present On Holiday";
                objMultiShiftAttendanceLogs.MultiShift7DetailedStatusCode = "HOP";
                objMultiShiftAttendanceLogs.MultiShift7StatusCode = "HOP";
            }

            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.WeeklyOff) == true &&
                objMultiShiftAttendanceLogs.MultiShiftId7Duration == 0)
            {
                // Weekly off is checked after holiday, so a day flagged both is reported as a
                // holiday.
                objMultiShiftAttendanceLogs.MultiShift7DetailedStatus = "On WeeklyOff";
                objMultiShiftAttendanceLogs.MultiShift7Status = "On WeeklyOff";
                objMultiShiftAttendanceLogs.MultiShift7DetailedStatusCode = "WO";
                objMultiShiftAttendanceLogs.MultiShift7StatusCode = "WO";
            }
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.WeeklyOff) == true &&
                App_Category_IsCalculateAbsentWorkdurationisLessThan == true &&
                objMultiShiftAttendanceLogs.MultiShiftId7Duration < App_Category_CalculateAbsentWorkdurationisLessThanMins)
            {
                // Same pattern as the holiday absent branch, with a fixed "(WO)" tag. The short
                // code holds the tag alone.
                objMultiShiftAttendanceLogs.MultiShift7DetailedStatus = "Absent for Less Work Duration on WeeklyOff";
                objMultiShiftAttendanceLogs.MultiShift7Status = "Absent On WeeklyOff";
                objMultiShiftAttendanceLogs.MultiShift7DetailedStatusCode = "ALD(WO)";
                objMultiShiftAttendanceLogs.MultiShift7StatusCode = "(WO)";
            }

            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.WeeklyOff) == true &&
                App_Category_IsCalculateHalfForLessWorkDuration == true &&
                objMultiShiftAttendanceLogs.MultiShiftId7Duration < App_Category_CalculateHalfForLessWorkDurationMins)
            {
                // Weekly-off half-day band, using the same thresholds as every other day type.
                objMultiShiftAttendanceLogs.MultiShift7DetailedStatus = "Half Present Less Work Duration on WeeklyOff";
                objMultiShiftAttendanceLogs.MultiShift7Status = "1/2Present On WeeklyOff";
                objMultiShiftAttendanceLogs.MultiShift7DetailedStatusCode = "½PLD(WO)";
                objMultiShiftAttendanceLogs.MultiShift7StatusCode = "½P(WO)";
            }

            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.WeeklyOff) == true &&
                objMultiShiftAttendanceLogs.MultiShiftId7Duration > 0)
            {
                // Worked time on a weekly off gets "WOP". The late-by and early-going rules below
                // are never evaluated for flagged day types, because every flagged day with a
                // positive duration is matched by one of the branches above.
                objMultiShiftAttendanceLogs.MultiShift7DetailedStatus = "Present On WeeklyOff";
                objMultiShiftAttendanceLogs.MultiShift7Status = "Present On WeeklyOff";
                objMultiShiftAttendanceLogs.MultiShift7DetailedStatusCode = "WOP";
                objMultiShiftAttendanceLogs.MultiShift7StatusCode = "WOP";
            }
            else if (App_Category_IsMarkHalfDay_LateBy &&
                objMultiShiftAttendanceLogs.MultiShiftId7LateBy > App_Category_MarkHalfDay_LateByMins)
            {
                // In practice this is reached only for ordinary working days whose duration is
                // above zero and not caught by either enabled threshold. The comparison is strict:
                // with a limit of 120, LateBy 121 marks a half day and LateBy 120 does not.
                objMultiShiftAttendanceLogs.MultiShift7DetailedStatus = "Mark Half Day Late By";
                objMultiShiftAttendanceLogs.MultiShift7Status = "1/2Present";
                objMultiShiftAttendanceLogs.MultiShift7DetailedStatusCode = "½PL";
                objMultiShiftAttendanceLogs.MultiShift7StatusCode = "½P";
            }
            else if (App_Category_IsMarkHalfDay_EarlyGoing &&
                objMultiShiftAttendanceLogs.MultiShiftId7EarlyBy > App_Category_MarkHalfDay_EarlyGoing)
            {
                // Checked only when the late-by rule did not fire, so an employee who is both late
                // and leaves early gets the "½PL" codes. The early-by value is compared with
                // App_Category_MarkHalfDay_EarlyGoing as it stands. The short code here is "½E",
                // not "½P".
                objMultiShiftAttendanceLogs.MultiShift7DetailedStatus = "Mark Half Day Early By";
                objMultiShiftAttendanceLogs.MultiShift7Status = "1/2Present";
                objMultiShiftAttendanceLogs.MultiShift7DetailedStatusCode = "½PE";
                objMultiShiftAttendanceLogs.MultiShift7StatusCode = "½E";
            }

            else
            {
                // This is the fallback for an ordinary working day with worked time that no
                // threshold or half-day rule caught. It is also where every branch above ends up
                // when its enabling setting is off.
                objMultiShiftAttendanceLogs.MultiShift7DetailedStatus = "Present";
                objMultiShiftAttendanceLogs.MultiShift7Status = "Present";
                objMultiShiftAttendanceLogs.MultiShift7DetailedStatusCode = "P";
                objMultiShiftAttendanceLogs.MultiShift7StatusCode = "P";
            }
        }
    }
}
