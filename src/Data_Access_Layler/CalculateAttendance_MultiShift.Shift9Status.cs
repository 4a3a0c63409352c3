/*
 * Works out the shift-9 attendance status for one employee day and writes it back onto the
 * MultiShiftAttendanceLogs object passed in, so a caller reads the four MultiShift9 fields after
 * the call rather than a return value. The inputs are the record's day flags, LeaveStatus and
 * LeaveType, and the shift-9 duration, late and early minutes. The on/off switches and minute
 * thresholds are App_Category_ members of the class. A leave-fraction suffix is built first, and
 * the leave, restricted holiday and comp off outcomes then append it. Each outcome fills a long
 * description, a short status and a code for each of them.
 */
using System;
using System.Web.UI.WebControls;
using eTimeMate;
using eTimeMate_Library.ClassObj;

namespace eTimeMate_Library.Data_Access_Layler
{
    public partial class CalculateAttendance_MultiShift : DatabaseGlobal
    {
        /// <summary>
        /// Sets the four shift-9 status fields from the day flags and the shift-9 worked duration.
        /// The branches form one if/else chain, so only the first matching branch applies and their
        /// order decides the result. Plain working days are tested first, then leave, restricted
        /// holiday, comp off, holiday and weekly off. Late and early thresholds are tested last.
        /// </summary>
        public void SetStatusAccordingEmployeeWorkDurationForShift9(MultiShiftAttendanceLogs objMultiShiftAttendanceLogs)
        {
            string strLeave = string.Empty;
            string strACO_UserName = string.Empty;
            string strTable = string.Empty;
            string strTableCategory = string.Empty;
            double dblWorkDuration = 0;
            double dblOverTimeDuration = 0;
            string strLeaveStatus = "";

            // The fraction suffix is built only for leave, comp off and restricted holiday. For
            // any other day it stays empty, so appending it to holiday or weekly-off text adds
            // nothing.
            if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnLeave) || Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnCompOff) || Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnRestrictedHoliday))
            {
                // LeaveStatus is matched as exact text. "1.00" becomes "(CL)" and ".50" becomes
                // "(½CL)" when LeaveType is "CL". Any other text, such as "0.5" or "1", leaves the
                // suffix empty.
                if (objMultiShiftAttendanceLogs.LeaveStatus.Equals("1.00")) strLeaveStatus = "(" + objMultiShiftAttendanceLogs.LeaveType + ")";
                else if (objMultiShiftAttendanceLogs.LeaveStatus.Equals(".75")) strLeaveStatus = "(¾" + objMultiShiftAttendanceLogs.LeaveType + ")";
                else if (objMultiShiftAttendanceLogs.LeaveStatus.Equals(".50")) strLeaveStatus = "(½" + objMultiShiftAttendanceLogs.LeaveType + ")";
                else if (objMultiShiftAttendanceLogs.LeaveStatus.Equals(".25")) strLeaveStatus = "(¼" + objMultiShiftAttendanceLogs.LeaveType + ")";
            }

            // A plain working day with no recorded shift-9 duration is a full absence. This check
            // must come before the threshold branches: with the absent rule off, a zero duration
            // would otherwise fall through to the half-day rule or to Present.
            if (!Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnLeave) && (!Convert.ToBoolean(objMultiShiftAttendanceLogs.WeeklyOff)) && (!Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnCompOff)) && (!Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnRestrictedHoliday)) && (!Convert.ToBoolean(objMultiShiftAttendanceLogs.Holiday)) &&
                (objMultiShiftAttendanceLogs.MultiShiftId9Duration == 0))
            {
                // Both texts read "Absent" here. The ALD branch below keeps Status "Absent" and
                // changes only the detailed fields, so those fields are what tell a zero-duration
                // day from a short one.
                objMultiShiftAttendanceLogs.MultiShift9DetailedStatus = "Absent";
                objMultiShiftAttendanceLogs.MultiShift9Status = "Absent";

                // Both codes are "A". The ALD branch keeps StatusCode "A" and changes only the
                // detailed code.
                objMultiShiftAttendanceLogs.MultiShift9DetailedStatusCode = "A";
                objMultiShiftAttendanceLogs.MultiShift9StatusCode = "A";
            }
            else if (!Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnLeave) && (!Convert.ToBoolean(objMultiShiftAttendanceLogs.WeeklyOff)) && (!Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnCompOff)) && (!Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnRestrictedHoliday)) && (!Convert.ToBoolean(objMultiShiftAttendanceLogs.Holiday)) && App_Category_IsCalculateAbsentWorkdurationisLessThan &&
                (objMultiShiftAttendanceLogs.MultiShiftId9Duration < App_Category_CalculateAbsentWorkdurationisLessThanMins))
            {
                // Runs for a plain working day whose duration is not zero but is under the absent
                // threshold while that rule is on. E.g. with a threshold of 120 minutes, a
                // duration of 90 gives "ALD" with Status "Absent", while 120 does not match
                // because the test is strictly less than.
                objMultiShiftAttendanceLogs.MultiShift9DetailedStatus = "Absent for Less Work Duration";
                objMultiShiftAttendanceLogs.MultiShift9Status = "Absent";

                objMultiShiftAttendanceLogs.MultiShift9DetailedStatusCode = "ALD";
                objMultiShiftAttendanceLogs.MultiShift9StatusCode = "A";
            }
            else if (!Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnLeave) && (!Convert.ToBoolean(objMultiShiftAttendanceLogs.WeeklyOff)) && (!Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnCompOff)) && (!Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnRestrictedHoliday)) && (!Convert.ToBoolean(objMultiShiftAttendanceLogs.Holiday)) && App_Category_IsCalculateHalfForLessWorkDuration &&
                     (objMultiShiftAttendanceLogs.MultiShiftId9Duration < (App_Category_CalculateHalfForLessWorkDurationMins)))
            {
                // Reached when the absent rule is off or the duration is at or above its
                // threshold. E.g. with an absent threshold of 120 and a half-day threshold of 240,
                // 180 minutes lands here as ½PLD, and 240 goes on down the chain. If both rules
                // are on and the half-day threshold is not above the absent one, every duration
                // under it is already taken by the ALD branch.
                objMultiShiftAttendanceLogs.MultiShift9DetailedStatus = "Half Present Less Work Duration";
                objMultiShiftAttendanceLogs.MultiShift9Status = "1/2Present";

                objMultiShiftAttendanceLogs.MultiShift9DetailedStatusCode = "½PLD";
                objMultiShiftAttendanceLogs.MultiShift9StatusCode = "½P";
            }
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnLeave) &&
                (objMultiShiftAttendanceLogs.MultiShiftId9Duration == 0))
            {
                // Leave is tested before holiday and weekly off, so a day flagged both as leave
                // and as weekly off gets a leave outcome. E.g. LeaveStatus "1.00" with LeaveType
                // "CL" and no duration gives Status "on leave(CL)" and StatusCode "L(CL)".
                objMultiShiftAttendanceLogs.MultiShift9DetailedStatus = "on leave" + strLeaveStatus;
                objMultiShiftAttendanceLogs.MultiShift9Status = "on leave" + strLeaveStatus;

                // The detailed code is a bare "A" with no suffix, while the short code carries "L"
                // and the fraction.
                objMultiShiftAttendanceLogs.MultiShift9DetailedStatusCode = "A";
                objMultiShiftAttendanceLogs.MultiShift9StatusCode = "L" + strLeaveStatus;
            }
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnLeave) && App_Category_IsCalculateAbsentWorkdurationisLessThan &&
                 (objMultiShiftAttendanceLogs.MultiShiftId9Duration < App_Category_CalculateAbsentWorkdurationisLessThanMins))
            {
                // Uses the same ALD threshold test as a working day, but the short code stays "L"
                // plus the suffix rather than "A". The zero-duration leave case is caught just
                // above, so this covers only non-zero durations.
                objMultiShiftAttendanceLogs.MultiShift9DetailedStatus = "Absent for Less Work Duration on leave" + strLeaveStatus;
                objMultiShiftAttendanceLogs.MultiShift9Status = "Absent On Leave" + strLeaveStatus;

                objMultiShiftAttendanceLogs.MultiShift9DetailedStatusCode = "ALD" + strLeaveStatus;
                objMultiShiftAttendanceLogs.MultiShift9StatusCode = "L" + strLeaveStatus;
            }
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnLeave) && App_Category_IsCalculateHalfForLessWorkDuration &&
                   (objMultiShiftAttendanceLogs.MultiShiftId9Duration < (App_Category_CalculateHalfForLessWorkDurationMins)))
            {
                // E.g. LeaveStatus ".50", LeaveType "CL" and a duration under the half-day
                // threshold give DetailedStatusCode "½PLD(½CL)" and StatusCode "½P(½CL)".
                objMultiShiftAttendanceLogs.MultiShift9DetailedStatus = "Half Present Less Work Duration on leave" + strLeaveStatus;
                objMultiShiftAttendanceLogs.MultiShift9Status = "1/2Present On Leave" + strLeaveStatus;

                objMultiShiftAttendanceLogs.MultiShift9DetailedStatusCode = "½PLD" + strLeaveStatus;
                objMultiShiftAttendanceLogs.MultiShift9StatusCode = "½P" + strLeaveStatus;
            }
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnLeave) &&
                    (objMultiShiftAttendanceLogs.MultiShiftId9Duration > 0))
            {
                // Any positive duration that cleared both enabled threshold tests counts as
                // present. With both rules off, even one minute of work lands here.
                objMultiShiftAttendanceLogs.MultiShift9DetailedStatus = "Present On leave" + strLeaveStatus;
                objMultiShiftAttendanceLogs.MultiShift9Status = "Present On leave" + strLeaveStatus;

                objMultiShiftAttendanceLogs.MultiShift9DetailedStatusCode = "P" + strLeaveStatus;
                objMultiShiftAttendanceLogs.MultiShift9StatusCode = "P" + strLeaveStatus;
            }
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnRestrictedHoliday) &&
                (objMultiShiftAttendanceLogs.MultiShiftId9Duration == 0))
            {
                // No letter code is added for a restricted holiday, so both codes are only the
                // suffix. They become "" when LeaveStatus matches none of the four fractions.
                objMultiShiftAttendanceLogs.MultiShift9DetailedStatus = "on Restricted Holiday" + strLeaveStatus;
                objMultiShiftAttendanceLogs.MultiShift9Status = "on Restricted Holiday" + strLeaveStatus;

                objMultiShiftAttendanceLogs.MultiShift9DetailedStatusCode = strLeaveStatus;
                objMultiShiftAttendanceLogs.MultiShift9StatusCode = strLeaveStatus;
            }
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnRestrictedHoliday) && App_Category_IsCalculateAbsentWorkdurationisLessThan &&
                  (objMultiShiftAttendanceLogs.MultiShiftId9Duration < App_Category_CalculateAbsentWorkdurationisLessThanMins))
            {
                objMultiShiftAttendanceLogs.MultiShift9DetailedStatus = "Absent for Less Work Duration on Restricted Holiday" + strLeaveStatus;
                objMultiShiftAttendanceLogs.MultiShift9Status = "Absent On Restricted Holiday" + strLeaveStatus;

                // As in the zero-duration case, the short code has no letter prefix and is only
                // the suffix, while the detailed code starts with "ALD".
                objMultiShiftAttendanceLogs.MultiShift9DetailedStatusCode = "ALD" + strLeaveStatus;
                objMultiShiftAttendanceLogs.MultiShift9StatusCode = strLeaveStatus;
            }
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnRestrictedHoliday) && App_Category_IsCalculateHalfForLessWorkDuration &&
                    (objMultiShiftAttendanceLogs.MultiShiftId9Duration < (App_Category_CalculateHalfForLessWorkDurationMins)))
            {
                objMultiShiftAttendanceLogs.MultiShift9DetailedStatus = "Half Present Less Work Duration on Restricted Holiday" + strLeaveStatus;
                objMultiShiftAttendanceLogs.MultiShift9Status = "1/2Present On Restricted Holiday" + strLeaveStatus;

                objMultiShiftAttendanceLogs.MultiShift9DetailedStatusCode = "½PLD" + strLeaveStatus;
                objMultiShiftAttendanceLogs.MultiShift9StatusCode = "½P" + strLeaveStatus;
            }
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnRestrictedHoliday) &&
                    (objMultiShiftAttendanceLogs.MultiShiftId9Duration > 0))
            {
                // E.g. LeaveStatus ".25" and a positive duration past the enabled thresholds give
                // "P(¼" followed by LeaveType and ")" in both codes.
                objMultiShiftAttendanceLogs.MultiShift9DetailedStatus = "Present On Restricted Holiday" + strLeaveStatus;
                objMultiShiftAttendanceLogs.MultiShift9Status = "Present On Restricted Holiday" + strLeaveStatus;

                objMultiShiftAttendanceLogs.MultiShift9DetailedStatusCode = "P" + strLeaveStatus;
                objMultiShiftAttendanceLogs.MultiShift9StatusCode = "P" + strLeaveStatus;
            }
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnCompOff) && (objMultiShiftAttendanceLogs.MultiShiftId9Duration == 0))
            {
                // Like a restricted holiday, a comp off with no duration has only the suffix as
                // its codes.
                objMultiShiftAttendanceLogs.MultiShift9DetailedStatus = "On Comp Off" + strLeaveStatus;
                objMultiShiftAttendanceLogs.MultiShift9Status = "On Comp Off" + strLeaveStatus;

                objMultiShiftAttendanceLogs.MultiShift9DetailedStatusCode = strLeaveStatus;
                objMultiShiftAttendanceLogs.MultiShift9StatusCode = strLeaveStatus;
            }
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnCompOff) && App_Category_IsCalculateHalfForLessWorkDuration &&
                     (objMultiShiftAttendanceLogs.MultiShiftId9Duration < (App_Category_CalculateHalfForLessWorkDurationMins)))
            {
                // Comp off has no absent-for-less-duration branch, so a short comp-off duration is
                // never marked absent. Under the half-day threshold it lands here; otherwise a
                // positive duration becomes Present On Comp Off.
                objMultiShiftAttendanceLogs.MultiShift9DetailedStatus = "1/2Present On Comp Off" + strLeaveStatus;
                objMultiShiftAttendanceLogs.MultiShift9Status = "1/2Present On Comp Off" + strLeaveStatus;

                objMultiShiftAttendanceLogs.MultiShift9DetailedStatusCode = "½PLD" + strLeaveStatus;
                objMultiShiftAttendanceLogs.MultiShift9StatusCode = "½P" + strLeaveStatus;
            }
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnCompOff) && (objMultiShiftAttendanceLogs.MultiShiftId9Duration > 0))
            {
                objMultiShiftAttendanceLogs.MultiShift9DetailedStatus = "Present On Comp Off" + strLeaveStatus;
                objMultiShiftAttendanceLogs.MultiShift9Status = "Present On Comp Off" + strLeaveStatus;

                objMultiShiftAttendanceLogs.MultiShift9DetailedStatusCode = "P" + strLeaveStatus;
                objMultiShiftAttendanceLogs.MultiShift9StatusCode = "P" + strLeaveStatus;
            }
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.Holiday) && (objMultiShiftAttendanceLogs.MultiShiftId9Duration == 0))
            {
                // Holiday codes use "HO". The two shorter-duration branches below put it in
                // parentheses, as "(HO)" and "½P(HO)".
                objMultiShiftAttendanceLogs.MultiShift9DetailedStatus = "On Holiday";
                objMultiShiftAttendanceLogs.MultiShift9Status = "On Holiday";

                objMultiShiftAttendanceLogs.MultiShift9DetailedStatusCode = "HO";
                objMultiShiftAttendanceLogs.MultiShift9StatusCode = "HO";
            }
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.Holiday) && App_Category_IsCalculateAbsentWorkdurationisLessThan &&
                         (objMultiShiftAttendanceLogs.MultiShiftId9Duration < App_Category_CalculateAbsentWorkdurationisLessThanMins))
            {
                // The short code becomes "(HO)" rather than "A", so it still shows the holiday,
                // while the detailed code "ALD(HO)" records the short duration.
                objMultiShiftAttendanceLogs.MultiShift9DetailedStatus = "Absent for Less Work Duration on Holiday";
                objMultiShiftAttendanceLogs.MultiShift9Status = "Absent On Holiday";

                objMultiShiftAttendanceLogs.MultiShift9DetailedStatusCode = "ALD(HO)";
                objMultiShiftAttendanceLogs.MultiShift9StatusCode = "(HO)";
            }
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.Holiday) && App_Category_IsCalculateHalfForLessWorkDuration &&
                      (objMultiShiftAttendanceLogs.MultiShiftId9Duration < (App_Category_CalculateHalfForLessWorkDurationMins)))
            {
                objMultiShiftAttendanceLogs.MultiShift9DetailedStatus = "Half Present Less Work Duration on Holiday";
                objMultiShiftAttendanceLogs.MultiShift9Status = "1/2Present On Holiday";

                objMultiShiftAttendanceLogs.MultiShift9DetailedStatusCode = "½PLD(HO)";
                objMultiShiftAttendanceLogs.MultiShift9StatusCode = "½P(HO)";
            }
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.Holiday) && (objMultiShiftAttendanceLogs.MultiShiftId9Duration > 0))
            {
                // A positive duration on a holiday that cleared the enabled thresholds gives "HOP"
                // in both codes rather than a "P" prefix.
                objMultiShiftAttendanceLogs.MultiShift9DetailedStatus = "Present On Holiday";
                objMultiShiftAttendanceLogs.MultiShift9Status = "Present On Holiday";

                objMultiShiftAttendanceLogs.MultiShift9DetailedStatusCode = "HOP";
                objMultiShiftAttendanceLogs.MultiShift9StatusCode = "HOP";
            }
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.WeeklyOff) && (objMultiShiftAttendanceLogs.MultiShiftId9Duration == 0))
            {
                // Weekly off is the last day flag tested, so it decides the result only when
                // leave, restricted holiday, comp off and holiday are all unset.
                objMultiShiftAttendanceLogs.MultiShift9DetailedStatus = "On WeeklyOff";
                objMultiShiftAttendanceLogs.MultiShift9Status = "On WeeklyOff";

                objMultiShiftAttendanceLogs.MultiShift9DetailedStatusCode = "WO";
                objMultiShiftAttendanceLogs.MultiShift9StatusCode = "WO";
            }
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.WeeklyOff) && App_Category_IsCalculateAbsentWorkdurationisLessThan &&
                    (objMultiShiftAttendanceLogs.MultiShiftId9Duration < App_Category_CalculateAbsentWorkdurationisLessThanMins))
            {
                objMultiShiftAttendanceLogs.MultiShift9DetailedStatus = "Absent for Less Work Duration on WeeklyOff";
                objMultiShiftAttendanceLogs.MultiShift9Status = "Absent On WeeklyOff";
                objMultiShiftAttendanceLogs.MultiShift9DetailedStatusCode = "ALD(WO)";
                // As on a holiday, the short code keeps the day type as "(WO)" instead of "A".
                objMultiShiftAttendanceLogs.MultiShift9StatusCode = "(WO)";
            }
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.WeeklyOff) && App_Category_IsCalculateHalfForLessWorkDuration &&
                     (objMultiShiftAttendanceLogs.MultiShiftId9Duration < (App_Category_CalculateHalfForLessWorkDurationMins)))
            {
                objMultiShiftAttendanceLogs.MultiShift9DetailedStatus = "Half Present Less Work Duration on WeeklyOff";
                objMultiShiftAttendanceLogs.MultiShift9Status = "1/2Present On WeeklyOff";

                objMultiShiftAttendanceLogs.MultiShift9DetailedStatusCode = "½PLD(WO)";
                objMultiShiftAttendanceLogs.MultiShift9StatusCode = "½P(WO)";
            }
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.WeeklyOff) && (objMultiShiftAttendanceLogs.MultiShiftId9Duration > 0))
            {
                // Mirrors the holiday case, with "WOP" in both codes.
                objMultiShiftAttendanceLogs.MultiShift9DetailedStatus = "Present On WeeklyOff";
                objMultiShiftAttendanceLogs.MultiShift9Status = "Present On WeeklyOff";

                objMultiShiftAttendanceLogs.MultiShift9DetailedStatusCode = "WOP";
                objMultiShiftAttendanceLogs.MultiShift9StatusCode = "WOP";
            }
            else if (App_Category_IsMarkHalfDay_LateBy
                        && (objMultiShiftAttendanceLogs.MultiShiftId9LateBy > App_Category_MarkHalfDay_LateByMins))
            {
                // For a flagged day, every duration of zero or above is already taken by a branch
                // above, so for those durations the late and early checks apply only to plain
                // working days. The test is strictly greater than: with a threshold of 30, LateBy
                // 31 gives ½PL, while LateBy 30 moves on to the early check.
                objMultiShiftAttendanceLogs.MultiShift9DetailedStatus = "Mark Half Day Late By";
                objMultiShiftAttendanceLogs.MultiShift9Status = "1/2Present";

                objMultiShiftAttendanceLogs.MultiShift9DetailedStatusCode = "½PL";
                objMultiShiftAttendanceLogs.MultiShift9StatusCode = "½P";
            }

            else if (App_Category_IsMarkHalfDay_EarlyGoing
                         && objMultiShiftAttendanceLogs.MultiShiftId9EarlyBy > App_Category_MarkHalfDay_EarlyGoing)
            {
                // Late is tested first, so a day that is both late and early past their thresholds
                // gets ½PL, never ½PE. The limit here is App_Category_MarkHalfDay_EarlyGoing, also
                // compared as strictly greater than.
                objMultiShiftAttendanceLogs.MultiShift9DetailedStatus = "Mark Half Day Early By";
                objMultiShiftAttendanceLogs.MultiShift9Status = "1/2Present";

                // The short code is "½E" here, while the late branch uses "½P".
                objMultiShiftAttendanceLogs.MultiShift9DetailedStatusCode = "½PE";
                objMultiShiftAttendanceLogs.MultiShift9StatusCode = "½E";
            }
            else
            {
                // Default for a day that matched nothing above. An example is a plain working day
                // whose duration is at or above the enabled thresholds and whose lateness and
                // early going are within their limits.
                objMultiShiftAttendanceLogs.MultiShift9DetailedStatus = "Present";
                objMultiShiftAttendanceLogs.MultiShift9Status = "Present";

                objMultiShiftAttendanceLogs.MultiShift9DetailedStatusCode = "P";
                objMultiShiftAttendanceLogs.MultiShift9StatusCode = "P";
            }
        }
    }
}
