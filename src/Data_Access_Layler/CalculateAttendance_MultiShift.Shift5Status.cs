/*
 * Works out the attendance status of the fifth shift slot of a multi-shift day and writes it onto
 * the passed log object as four strings: a long description, a short status, a detailed code and a
 * summary code. The whole decision is one if/else-if chain where the first match wins, and the
 * priority runs: plain working day, leave, restricted holiday, comp off, holiday, weekly off, then
 * the late and early half-day rules, and finally Present. Within each day type the shift's
 * duration is tested in a fixed order: zero, below the absent threshold, below the half-day
 * threshold, and above zero. The thresholds and their on/off switches are the App_Category_*
 * members the class reads, not parameters. The caller must fill the day flags, LeaveStatus,
 * LeaveType, duration, lateness and early-going on the object before calling, because the method
 * only reads them and returns nothing.
 */
using System;
using System.Data.SqlClient;

using eTimeMate;
using Microsoft.SqlServer.Server;
using eTimeMate_Library.ClassObj;

namespace eTimeMate_Library.Data_Access_Layler
{
    public partial class CalculateAttendance_MultiShift : DatabaseGlobal
    {
        #region for multi shift fifth shifting

        /// <summary>
        /// Overwrites all four MultiShift5 status fields on every call, since each branch of the
        /// chain, including the final else, assigns all four. Nothing else on the object is
        /// changed. The day flags are read through Convert.ToBoolean, so they are tested as
        /// booleans whatever type they are stored in.
        /// </summary>
        public void SetStatusAccordingEmployeeWorkDurationForShift5(MultiShiftAttendanceLogs objMultiShiftAttendanceLogs)
        {
            string strMultiShift5DetailedStatus = string.Empty, strMultiShift5Status = string.Empty, strMultiShift5DetailedStatusCode = string.Empty,
                strMultiShift5StatusCode = string.Empty;
            double strTotalAHEN = 0, strTotalAHLN = 0;

            // Suffix added to the leave, restricted-holiday and comp-off texts and codes. It stays
            // an empty string unless LeaveStatus matches one of the four fractions below, so those
            // branches may then produce bare texts, or an empty code.
            string strLeaveCode = "";

            // The suffix is built for leave, comp off and restricted holiday only. Holiday and
            // weekly-off branches use fixed "(HO)" and "(WO)" markers instead, so any suffix built
            // here never reaches them.
            if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnLeave) || Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnCompOff) || Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnRestrictedHoliday))
            {
                // LeaveStatus is matched by exact string, not by number. With ".50" and LeaveType
                // "X" the suffix is "(½X)", but "0.50" or "0.5" matches nothing and leaves the
                // suffix empty.
                if (objMultiShiftAttendanceLogs.LeaveStatus.Equals("1.00"))
                    strLeaveCode = "(" + objMultiShiftAttendanceLogs.LeaveType + ")";
                else if (objMultiShiftAttendanceLogs.LeaveStatus.Equals(".75"))
                    strLeaveCode = "(¾" + objMultiShiftAttendanceLogs.LeaveType + ")";
                else if (objMultiShiftAttendanceLogs.LeaveStatus.Equals(".50"))
                    strLeaveCode = "(½" + objMultiShiftAttendanceLogs.LeaveType + ")";
                else if (objMultiShiftAttendanceLogs.LeaveStatus.Equals(".25"))
                    strLeaveCode = "(¼" + objMultiShiftAttendanceLogs.LeaveType + ")";
            }


            // These first three branches cover a plain working day, meaning none of the five day
            // flags is set. The five-flag test is repeated in each branch, so a new day flag must
            // be added to all three, or flagged days would be graded as plain ones.
            if (!Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnLeave) && !Convert.ToBoolean(objMultiShiftAttendanceLogs.WeeklyOff) && !Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnCompOff) && !Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnRestrictedHoliday) && !Convert.ToBoolean(objMultiShiftAttendanceLogs.Holiday) && objMultiShiftAttendanceLogs.MultiShiftId5Duration == 0)
            {
                objMultiShiftAttendanceLogs.MultiShift5DetailedStatus = "Absent";
                objMultiShiftAttendanceLogs.MultiShift5Status = "Absent";
                objMultiShiftAttendanceLogs.MultiShift5DetailedStatusCode = "A";
                objMultiShiftAttendanceLogs.MultiShift5StatusCode = "A";
            }
            else if (!Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnLeave) && !Convert.ToBoolean(objMultiShiftAttendanceLogs.WeeklyOff) && !Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnCompOff) && !Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnRestrictedHoliday) && !Convert.ToBoolean(objMultiShiftAttendanceLogs.Holiday) && App_Category_IsCalculateAbsentWorkdurationisLessThan && objMultiShiftAttendanceLogs.MultiShiftId5Duration < App_Category_CalculateAbsentWorkdurationisLessThanMins)
            {
                // The absent threshold is checked before the half-day threshold. With absent at
                // 120 and half at 240 minutes, 90 gives ALD, 180 gives ½PLD, and 300 falls through
                // to the late and early rules. If the absent limit is greater than or equal to the
                // half limit, a plain day can never reach ½PLD. With the absent switch off, 90
                // gives ½PLD.
                objMultiShiftAttendanceLogs.MultiShift5DetailedStatus = "Absent for Less Work Duration";
                objMultiShiftAttendanceLogs.MultiShift5Status = "Absent";
                objMultiShiftAttendanceLogs.MultiShift5DetailedStatusCode = "ALD";
                objMultiShiftAttendanceLogs.MultiShift5StatusCode = "A";
            }
            else if (!Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnLeave) && !Convert.ToBoolean(objMultiShiftAttendanceLogs.WeeklyOff) && !Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnCompOff) && !Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnRestrictedHoliday) && !Convert.ToBoolean(objMultiShiftAttendanceLogs.Holiday) && App_Category_IsCalculateHalfForLessWorkDuration && objMultiShiftAttendanceLogs.MultiShiftId5Duration < App_Category_CalculateHalfForLessWorkDurationMins)
            {
                // Reached only when the duration cleared the absent test, or that test is switched
                // off, but is still under the half-day limit.
                objMultiShiftAttendanceLogs.MultiShift5DetailedStatus = "Half Present Less Work Duration";
                objMultiShiftAttendanceLogs.MultiShift5Status = "1/2Present";
                objMultiShiftAttendanceLogs.MultiShift5DetailedStatusCode = "½PLD";
                objMultiShiftAttendanceLogs.MultiShift5StatusCode = "½P";
            }

            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnLeave) && objMultiShiftAttendanceLogs.MultiShiftId5Duration == 0)
            {
                // On a leave day with no work, the detailed code is a bare "A" while the summary
                // code is "L" plus the suffix. For example, a full-day leave of type X gives
                // "L(X)".
                objMultiShiftAttendanceLogs.MultiShift5DetailedStatus = "on leave" + strLeaveCode;
                objMultiShiftAttendanceLogs.MultiShift5Status = "on leave" + strLeaveCode;
                objMultiShiftAttendanceLogs.MultiShift5DetailedStatusCode = "A";
                objMultiShiftAttendanceLogs.MultiShift5StatusCode = "L" + strLeaveCode;
            }
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnLeave) && App_Category_IsCalculateAbsentWorkdurationisLessThan && objMultiShiftAttendanceLogs.MultiShiftId5Duration < App_Category_CalculateAbsentWorkdurationisLessThanMins)
            {
                // Leave days use the same two thresholds as plain days, in the same order, but
                // every text and code carries the leave suffix.
                objMultiShiftAttendanceLogs.MultiShift5DetailedStatus = "Absent for Less Work Duration on leave" + strLeaveCode;
                objMultiShiftAttendanceLogs.MultiShift5Status = "Absent On Leave" + strLeaveCode;
                objMultiShiftAttendanceLogs.MultiShift5DetailedStatusCode = "ALD" + strLeaveCode;
                objMultiShiftAttendanceLogs.MultiShift5StatusCode = "L" + strLeaveCode;
            }
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnLeave) && App_Category_IsCalculateHalfForLessWorkDuration && objMultiShiftAttendanceLogs.MultiShiftId5Duration < App_Category_CalculateHalfForLessWorkDurationMins)
            {
                objMultiShiftAttendanceLogs.MultiShift5DetailedStatus = "Half Present Less Work Duration on leave" + strLeaveCode;
                objMultiShiftAttendanceLogs.MultiShift5Status = "1/2Present On Leave" + strLeaveCode;
                objMultiShiftAttendanceLogs.MultiShift5DetailedStatusCode = "½PLD" + strLeaveCode;
                objMultiShiftAttendanceLogs.MultiShift5StatusCode = "½P" + strLeaveCode;
            }

            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnLeave) && objMultiShiftAttendanceLogs.MultiShiftId5Duration > 0)
            {
                // Any positive duration that passed both enabled thresholds counts as Present on
                // leave. No late or early check applies here, because those branches come after
                // every leave branch.
                objMultiShiftAttendanceLogs.MultiShift5DetailedStatus = "Present On leave" + strLeaveCode;
                objMultiShiftAttendanceLogs.MultiShift5Status = "Present On leave" + strLeaveCode;
                objMultiShiftAttendanceLogs.MultiShift5DetailedStatusCode = "P" + strLeaveCode;
                objMultiShiftAttendanceLogs.MultiShift5StatusCode = "P" + strLeaveCode;
            }
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnRestrictedHoliday) && objMultiShiftAttendanceLogs.MultiShiftId5Duration == 0)
            {
                // Restricted holiday ranks below leave, so a day flagged both ways is reported as
                // leave. With no work, both codes are just the suffix, such as "(X)", or an empty
                // string when LeaveStatus matched none of the fractions.
                objMultiShiftAttendanceLogs.MultiShift5DetailedStatus = "on Restricted Holiday" + strLeaveCode;
                objMultiShiftAttendanceLogs.MultiShift5Status = "on Restricted Holiday" + strLeaveCode;
                objMultiShiftAttendanceLogs.MultiShift5DetailedStatusCode = strLeaveCode;
                objMultiShiftAttendanceLogs.MultiShift5StatusCode = strLeaveCode;
            }
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnRestrictedHoliday) && App_Category_IsCalculateAbsentWorkdurationisLessThan && objMultiShiftAttendanceLogs.MultiShiftId5Duration < App_Category_CalculateAbsentWorkdurationisLessThanMins)
            {
                objMultiShiftAttendanceLogs.MultiShift5DetailedStatus = "Absent for Less Work Duration on Restricted Holiday" + strLeaveCode;
                objMultiShiftAttendanceLogs.MultiShift5Status = "Absent On Restricted Holiday" + strLeaveCode;
                objMultiShiftAttendanceLogs.MultiShift5DetailedStatusCode = "ALD" + strLeaveCode;
                // The summary code here is the suffix alone, without an "A" or "L" marker. The
                // absence shows only in the detailed "ALD" code.
                objMultiShiftAttendanceLogs.MultiShift5StatusCode = strLeaveCode;
            }
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnRestrictedHoliday) && App_Category_IsCalculateHalfForLessWorkDuration && objMultiShiftAttendanceLogs.MultiShiftId5Duration < App_Category_CalculateHalfForLessWorkDurationMins)
            {
                objMultiShiftAttendanceLogs.MultiShift5DetailedStatus = "Half Present Less Work Duration on Restricted Holiday" + strLeaveCode;
                objMultiShiftAttendanceLogs.MultiShift5Status = "1/2Present On Restricted Holiday" + strLeaveCode;
                objMultiShiftAttendanceLogs.MultiShift5DetailedStatusCode = "½PLD" + strLeaveCode;
                objMultiShiftAttendanceLogs.MultiShift5StatusCode = "½P" + strLeaveCode;
            }
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnRestrictedHoliday) && objMultiShiftAttendanceLogs.MultiShiftId5Duration > 0)
            {
                objMultiShiftAttendanceLogs.MultiShift5DetailedStatus = "Present On Restricted Holiday" + strLeaveCode;
                objMultiShiftAttendanceLogs.MultiShift5Status = "Present On Restricted Holiday" + strLeaveCode;
                objMultiShiftAttendanceLogs.MultiShift5DetailedStatusCode = "P" + strLeaveCode;
                objMultiShiftAttendanceLogs.MultiShift5StatusCode = "P" + strLeaveCode;
            }
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnCompOff) && objMultiShiftAttendanceLogs.MultiShiftId5Duration == 0)
            {
                // Comp off ranks below leave and restricted holiday. As with restricted holiday,
                // the codes for a day with no work are the suffix alone.
                objMultiShiftAttendanceLogs.MultiShift5DetailedStatus = "On Comp Off" + strLeaveCode;
                objMultiShiftAttendanceLogs.MultiShift5Status = "On Comp Off" + strLeaveCode;
                objMultiShiftAttendanceLogs.MultiShift5DetailedStatusCode = strLeaveCode;
                objMultiShiftAttendanceLogs.MultiShift5StatusCode = strLeaveCode;
            }

            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnCompOff) && App_Category_IsCalculateHalfForLessWorkDuration && objMultiShiftAttendanceLogs.MultiShiftId5Duration < App_Category_CalculateHalfForLessWorkDurationMins)
            {
                // Comp off has no absent-threshold branch. A short comp-off shift is therefore at
                // worst ½PLD when the half-day switch is on, and Present otherwise, even below the
                // absent limit.
                objMultiShiftAttendanceLogs.MultiShift5DetailedStatus = "1/2Present On Comp Off" + strLeaveCode;
                objMultiShiftAttendanceLogs.MultiShift5Status = "1/2Present On Comp Off" + strLeaveCode;
                objMultiShiftAttendanceLogs.MultiShift5DetailedStatusCode = "½PLD" + strLeaveCode;
                objMultiShiftAttendanceLogs.MultiShift5StatusCode = "½P" + strLeaveCode;
            }
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnCompOff) && objMultiShiftAttendanceLogs.MultiShiftId5Duration > 0)
            {
                // Any remaining positive duration on a comp-off day lands here.
                objMultiShiftAttendanceLogs.MultiShift5DetailedStatus = "Present On Comp Off" + strLeaveCode;
                objMultiShiftAttendanceLogs.MultiShift5Status = "Present On Comp Off" + strLeaveCode;
                objMultiShiftAttendanceLogs.MultiShift5DetailedStatusCode = "P" + strLeaveCode;
                objMultiShiftAttendanceLogs.MultiShift5StatusCode = "P" + strLeaveCode;
            }

            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.Holiday) && objMultiShiftAttendanceLogs.MultiShiftId5Duration == 0)
            {
                // A holiday with no work in this slot. A day that is both a holiday and a weekly
                // off is reported as HO, because weekly off is checked later.
                objMultiShiftAttendanceLogs.MultiShift5DetailedStatus = "On Holiday";
                objMultiShiftAttendanceLogs.MultiShift5Status = "On Holiday";
                objMultiShiftAttendanceLogs.MultiShift5DetailedStatusCode = "HO";
                objMultiShiftAttendanceLogs.MultiShift5StatusCode = "HO";
            }
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.Holiday) && App_Category_IsCalculateAbsentWorkdurationisLessThan && objMultiShiftAttendanceLogs.MultiShiftId5Duration < App_Category_CalculateAbsentWorkdurationisLessThanMins)
            {
                // Holiday codes use the fixed "(HO)" marker and never the leave suffix. The
                // summary code is just "(HO)", with the absence shown only in the detailed code.
                objMultiShiftAttendanceLogs.MultiShift5DetailedStatus = "Absent for Less Work Duration on Holiday";
                objMultiShiftAttendanceLogs.MultiShift5Status = "Absent On Holiday";
                objMultiShiftAttendanceLogs.MultiShift5DetailedStatusCode = "ALD(HO)";
                objMultiShiftAttendanceLogs.MultiShift5StatusCode = "(HO)";
            }
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.Holiday) && App_Category_IsCalculateHalfForLessWorkDuration && objMultiShiftAttendanceLogs.MultiShiftId5Duration < App_Category_CalculateHalfForLessWorkDurationMins)
            {
                // Reached on a holiday when the duration passed the absent test, or that switch is
                // off, but is under the half-day limit.
                objMultiShiftAttendanceLogs.MultiShift5DetailedStatus = "Half Present Less Work Duration on Holiday";
                objMultiShiftAttendanceLogs.MultiShift5Status = "1/2Present On Holiday";
                objMultiShiftAttendanceLogs.MultiShift5DetailedStatusCode = "½PLD(HO)";
                objMultiShiftAttendanceLogs.MultiShift5StatusCode = "½P(HO)";
            }

            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.Holiday) && objMultiShiftAttendanceLogs.MultiShiftId5Duration > 0)
            {
                // Work on a holiday that cleared both enabled thresholds gets HOP in both codes,
                // with no late or early check.
                objMultiShiftAttendanceLogs.MultiShift5DetailedStatus = "Present On Holiday";
                objMultiShiftAttendanceLogs.MultiShift5Status = "Present On Holiday";
                objMultiShiftAttendanceLogs.MultiShift5DetailedStatusCode = "HOP";
                objMultiShiftAttendanceLogs.MultiShift5StatusCode = "HOP";
            }

            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.WeeklyOff) && objMultiShiftAttendanceLogs.MultiShiftId5Duration == 0)
            {
                // Weekly off ranks last among the day flags, so it only wins when leave,
                // restricted holiday, comp off and holiday are all unset.
                objMultiShiftAttendanceLogs.MultiShift5DetailedStatus = "On WeeklyOff";
                objMultiShiftAttendanceLogs.MultiShift5Status = "On WeeklyOff";
                objMultiShiftAttendanceLogs.MultiShift5DetailedStatusCode = "WO";
                objMultiShiftAttendanceLogs.MultiShift5StatusCode = "WO";
            }
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.WeeklyOff) && App_Category_IsCalculateAbsentWorkdurationisLessThan && objMultiShiftAttendanceLogs.MultiShiftId5Duration < App_Category_CalculateAbsentWorkdurationisLessThanMins)
            {
                objMultiShiftAttendanceLogs.MultiShift5DetailedStatus = "Absent for Less Work Duration on WeeklyOff";
                objMultiShiftAttendanceLogs.MultiShift5Status = "Absent On WeeklyOff";
                objMultiShiftAttendanceLogs.MultiShift5DetailedStatusCode = "ALD(WO)";
                // As on a holiday, the summary code carries only the "(WO)" marker and the
                // detailed code carries "ALD".
                objMultiShiftAttendanceLogs.MultiShift5StatusCode = "(WO)";
            }
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.WeeklyOff) && App_Category_IsCalculateHalfForLessWorkDuration && objMultiShiftAttendanceLogs.MultiShiftId5Duration < App_Category_CalculateHalfForLessWorkDurationMins)
            {
                objMultiShiftAttendanceLogs.MultiShift5DetailedStatus = "Half Present Less Work Duration on WeeklyOff";
                objMultiShiftAttendanceLogs.MultiShift5Status = "1/2Present On WeeklyOff";
                objMultiShiftAttendanceLogs.MultiShift5DetailedStatusCode = "½PLD(WO)";
                objMultiShiftAttendanceLogs.MultiShift5StatusCode = "½P(WO)";
            }

            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.WeeklyOff) && objMultiShiftAttendanceLogs.MultiShiftId5Duration > 0)
            {
                // Positive duration on a weekly off that cleared both enabled thresholds gets WOP.
                objMultiShiftAttendanceLogs.MultiShift5DetailedStatus = "Present On WeeklyOff";
                objMultiShiftAttendanceLogs.MultiShift5Status = "Present On WeeklyOff";
                objMultiShiftAttendanceLogs.MultiShift5DetailedStatusCode = "WOP";
                objMultiShiftAttendanceLogs.MultiShift5StatusCode = "WOP";
            }

            else if (App_Category_IsMarkHalfDay_LateBy && objMultiShiftAttendanceLogs.MultiShiftId5LateBy > App_Category_MarkHalfDay_LateByMins)
            {
                // The late and early checks run only on plain working days whose duration cleared
                // both enabled thresholds. Late is tested first, so a shift that is both late and
                // early gets ½PL. The comparison is strict, so lateness equal to the limit stays
                // Present.
                objMultiShiftAttendanceLogs.MultiShift5DetailedStatus = "Mark Half Day Late By";
                objMultiShiftAttendanceLogs.MultiShift5Status = "1/2Present";
                objMultiShiftAttendanceLogs.MultiShift5DetailedStatusCode = "½PL";
                objMultiShiftAttendanceLogs.MultiShift5StatusCode = "½P";
            }
            else if (App_Category_IsMarkHalfDay_EarlyGoing && objMultiShiftAttendanceLogs.MultiShiftId5EarlyBy > App_Category_MarkHalfDay_EarlyGoing)
            {
                // Early going is compared strictly against App_Category_MarkHalfDay_EarlyGoing,
                // and only when lateness did not already trigger. For example, with a limit of 30,
                // EarlyBy 30 stays Present and 31 gives ½PE with the summary code "½E".
                objMultiShiftAttendanceLogs.MultiShift5DetailedStatus = "Mark Half Day Early By";
                objMultiShiftAttendanceLogs.MultiShift5Status = "1/2Present";
                objMultiShiftAttendanceLogs.MultiShift5DetailedStatusCode = "½PE";
                objMultiShiftAttendanceLogs.MultiShift5StatusCode = "½E";
            }
            else
            {
                // The fall-through case: a plain working day whose duration cleared every enabled
                // threshold and whose lateness and early going, if checked, are within their
                // limits. With both thresholds and both half-day rules off, any plain day with a
                // non-zero duration ends here.
                objMultiShiftAttendanceLogs.MultiShift5DetailedStatus = "Present";
                objMultiShiftAttendanceLogs.MultiShift5Status = "Present";
                objMultiShiftAttendanceLogs.MultiShift5DetailedStatusCode = "P";
                objMultiShiftAttendanceLogs.MultiShift5StatusCode = "P";
            }


        }
        #endregion
    }
}
