/*
 * Fills in the four shift-4 status fields on a MultiShiftAttendanceLogs object and returns
 * nothing. The inputs are the object's day flags, its shift-4 duration, late-by and early-by
 * values, and the App_Category settings inherited from the base class. The two text fields hold a
 * long and a short wording. The two code fields hold a detailed and a short marker, and both codes
 * are built from the same branch. Each branch writes all four fields, so no value from an earlier
 * call survives on the object. Only LeaveHour is computed before the branch chain.
 */
using System;


namespace eTimeMate_Library.Data_Access_Layler
{
    public partial class CalculateAttendance_MultiShift : eTimeMate.DatabaseGlobal
    {
        #region A. Multi Shift Shift 4
        /// <summary>
        /// Sets the four shift-4 status fields on the given log from the first matching rule in a
        /// fixed order: plain working day, then leave, restricted holiday, comp-off, holiday and
        /// weekly off, then late or early marking, then Present. The order is the rule. When
        /// several day flags are set, the earliest group wins. For example, leave together with a
        /// weekly off is reported as leave.
        /// </summary>
        public void SetStatusAccordingEmployeeWorkDurationForShift4(eTimeMate_Library.ClassObj.MultiShiftAttendanceLogs objMultiShiftAttendanceLogs)
        {
            // Suffix added to the leave, restricted holiday and comp-off texts. It stays empty
            // when none of those flags is set, or when LeaveStatus matches none of the four
            // fractions below. The texts then carry no bracketed part.
            string LeaveHour = "";
            // Only leave, comp-off and restricted holiday get a fraction suffix. Holiday and
            // weekly off use fixed "(HO)" and "(WO)" codes further down.
            if
                (
                Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnLeave) ||
                Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnCompOff) ||
                Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnRestrictedHoliday)
                )
            {
                // LeaveStatus is compared as exact text, so "1.00" matches but "1" or "0.50" do
                // not. Those fall through with an empty suffix. Equals is called on LeaveStatus,
                // so it must not be null once any of the three flags is set. With LeaveType "CL"
                // and status ".50", the suffix is "(½CL)".
                if (objMultiShiftAttendanceLogs.LeaveStatus.Equals("1.00"))
                    LeaveHour = "(" + objMultiShiftAttendanceLogs.LeaveType + ")";
                else if (objMultiShiftAttendanceLogs.LeaveStatus.Equals(".75"))
                    LeaveHour = "(¾" + objMultiShiftAttendanceLogs.LeaveType + ")";
                else if (objMultiShiftAttendanceLogs.LeaveStatus.Equals(".50"))
                    LeaveHour = "(½" + objMultiShiftAttendanceLogs.LeaveType + ")";
                else if (objMultiShiftAttendanceLogs.LeaveStatus.Equals(".25"))
                    LeaveHour = "(¼" + objMultiShiftAttendanceLogs.LeaveType + ")";
            }

            // The first three branches cover an ordinary working day, with none of the five day
            // flags set. Zero minutes worked is Absent whatever the thresholds are.
            if (!Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnLeave) &&
                !Convert.ToBoolean(objMultiShiftAttendanceLogs.WeeklyOff) &&
                !Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnCompOff) &&
                !Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnRestrictedHoliday) &&
                !Convert.ToBoolean(objMultiShiftAttendanceLogs.Holiday) &&
                objMultiShiftAttendanceLogs.MultiShiftId4Duration == 0)
            {

                // The first branch checks for exactly zero minutes before either threshold. So a
                // day with no recorded time never becomes ALD or ½PLD, even when both options are
                // on. Both wordings and both codes get the same value here.
                objMultiShiftAttendanceLogs.MultiShift4DetailedStatus = ("Absent");
                objMultiShiftAttendanceLogs.MultiShift4Status = ("Absent");
                objMultiShiftAttendanceLogs.MultiShift4DetailedStatusCode = ("A");
                objMultiShiftAttendanceLogs.MultiShift4StatusCode = ("A");
            }
            else if (
               !Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnLeave) &&
                !Convert.ToBoolean(objMultiShiftAttendanceLogs.WeeklyOff) &&
                !Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnCompOff) &&
                !Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnRestrictedHoliday) &&
               !Convert.ToBoolean(objMultiShiftAttendanceLogs.Holiday) &&
                this.App_Category_IsCalculateAbsentWorkdurationisLessThan &&
                objMultiShiftAttendanceLogs.MultiShiftId4Duration < this.App_Category_CalculateAbsentWorkdurationisLessThanMins)
            {
                // Reached only when the duration is nonzero and the absent option is on. With
                // absent minutes at 120, a duration of 90 gives these values. The short wording
                // and short code match the zero-minute branch, so only the detailed fields show
                // that time was recorded.
                objMultiShiftAttendanceLogs.MultiShift4DetailedStatus = ("Absent for Less Work Duration");
                objMultiShiftAttendanceLogs.MultiShift4Status = ("Absent");
                objMultiShiftAttendanceLogs.MultiShift4DetailedStatusCode = ("ALD");
                objMultiShiftAttendanceLogs.MultiShift4StatusCode = ("A");
            }
            else if
                (
                !Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnLeave)
                && !Convert.ToBoolean(objMultiShiftAttendanceLogs.WeeklyOff)
                && !Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnCompOff)
                && !Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnRestrictedHoliday)
                && !Convert.ToBoolean(objMultiShiftAttendanceLogs.Holiday) &&
                this.App_Category_IsCalculateHalfForLessWorkDuration
                && objMultiShiftAttendanceLogs.MultiShiftId4Duration < this.App_Category_CalculateHalfForLessWorkDurationMins
                )
            {
                // Checked only after the absent test fails. With absent at 120 and half at 240, a
                // duration of 200 lands here and 240 does not, because the comparison is strict.
                // If both options are on and the half-day minutes are not above the absent
                // minutes, every duration below them is caught above, so this branch cannot match.
                objMultiShiftAttendanceLogs.MultiShift4DetailedStatus = ("Half Present Less Work Duration");
                objMultiShiftAttendanceLogs.MultiShift4Status = ("1/2Present");
                objMultiShiftAttendanceLogs.MultiShift4DetailedStatusCode = ("½PLD");
                objMultiShiftAttendanceLogs.MultiShift4StatusCode = ("½P");
            }
            else if (
                Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnLeave)
               && objMultiShiftAttendanceLogs.MultiShiftId4Duration == 0
                )
            {
                // The detailed code here is the plain "A" with no suffix, unlike the other leave
                // branches.
                objMultiShiftAttendanceLogs.MultiShift4DetailedStatus = ("on leave" + LeaveHour);
                // The short wording repeats the long one. With LeaveStatus ".50" and LeaveType
                // "CL", the short code is "L(½CL)". With an unmatched LeaveStatus it is plain "L".
                objMultiShiftAttendanceLogs.MultiShift4Status = ("on leave" + LeaveHour);
                objMultiShiftAttendanceLogs.MultiShift4DetailedStatusCode = ("A");
                objMultiShiftAttendanceLogs.MultiShift4StatusCode = ("L" + LeaveHour);
            }
            else if (
                Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnLeave)
                && App_Category_IsCalculateAbsentWorkdurationisLessThan
               && objMultiShiftAttendanceLogs.MultiShiftId4Duration < App_Category_CalculateAbsentWorkdurationisLessThanMins
                )
            {
                // The short code stays the same "L" plus suffix as the zero-minute leave branch,
                // and only the detailed code carries ALD. With absent at 120, status ".50", type
                // "CL" and 60 minutes, the detailed code is "ALD(½CL)" and the short code is
                // "L(½CL)".
                objMultiShiftAttendanceLogs.MultiShift4DetailedStatus = ("Absent for Less Work Duration on leave" + LeaveHour);
                objMultiShiftAttendanceLogs.MultiShift4Status = ("Absent On Leave" + LeaveHour);
                objMultiShiftAttendanceLogs.MultiShift4DetailedStatusCode = ("ALD" + LeaveHour);
                objMultiShiftAttendanceLogs.MultiShift4StatusCode = ("L" + LeaveHour);
            }
            else if
                (
                Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnLeave)
                && App_Category_IsCalculateHalfForLessWorkDuration &&
                objMultiShiftAttendanceLogs.MultiShiftId4Duration < App_Category_CalculateHalfForLessWorkDurationMins)
            {
                // Reached when the absent option is off or the duration is at or above its
                // minutes. With half at 240, status ".50" and type "CL", a duration of 200 gives
                // detailed code "½PLD(½CL)" and short code "½P(½CL)".
                objMultiShiftAttendanceLogs.MultiShift4DetailedStatus = ("Half Present Less Work Duration on leave" + LeaveHour);
                objMultiShiftAttendanceLogs.MultiShift4Status = ("1/2Present On Leave" + LeaveHour);
                objMultiShiftAttendanceLogs.MultiShift4DetailedStatusCode = ("½PLD" + LeaveHour);
                objMultiShiftAttendanceLogs.MultiShift4StatusCode = ("½P" + LeaveHour);
            }

            else if
                (
                Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnLeave)
               && objMultiShiftAttendanceLogs.MultiShiftId4Duration > 0
                )
            {
                // When both duration options are off, every positive duration on leave lands here.
                // For example, 15 minutes with status "1.00" and type "CL" gives "P(CL)" for both
                // codes.
                objMultiShiftAttendanceLogs.MultiShift4DetailedStatus = ("Present On leave" + LeaveHour);
                objMultiShiftAttendanceLogs.MultiShift4Status = ("Present On leave" + LeaveHour);
                objMultiShiftAttendanceLogs.MultiShift4DetailedStatusCode = ("P" + LeaveHour);
                objMultiShiftAttendanceLogs.MultiShift4StatusCode = ("P" + LeaveHour);
            }
            else if
                (
                Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnRestrictedHoliday)
                  && objMultiShiftAttendanceLogs.MultiShiftId4Duration == 0
                )
            {
                // Both codes are only the suffix, with no letter before it. With status "1.00" and
                // type "CL" both are "(CL)". When LeaveStatus matches none of the four fractions,
                // both codes are empty strings while the wordings still name the restricted
                // holiday.
                objMultiShiftAttendanceLogs.MultiShift4DetailedStatus = ("on Restricted Holiday" + LeaveHour);
                objMultiShiftAttendanceLogs.MultiShift4Status = ("on Restricted Holiday" + LeaveHour);
                objMultiShiftAttendanceLogs.MultiShift4DetailedStatusCode = (LeaveHour);
                objMultiShiftAttendanceLogs.MultiShift4StatusCode = (LeaveHour);
            }
            else if
                (
                Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnRestrictedHoliday)
               && App_Category_IsCalculateAbsentWorkdurationisLessThan
               && objMultiShiftAttendanceLogs.MultiShiftId4Duration < App_Category_CalculateAbsentWorkdurationisLessThanMins
                )
            {
                // The detailed code gets the ALD prefix, but the short code is still only the
                // suffix. So an absent-for-short-duration restricted holiday has the same short
                // code as one with no time recorded.
                objMultiShiftAttendanceLogs.MultiShift4DetailedStatus = ("Absent for Less Work Duration on Restricted Holiday" + LeaveHour);
                objMultiShiftAttendanceLogs.MultiShift4Status = ("Absent On Restricted Holiday" + LeaveHour);
                objMultiShiftAttendanceLogs.MultiShift4DetailedStatusCode = ("ALD" + LeaveHour);
                objMultiShiftAttendanceLogs.MultiShift4StatusCode = (LeaveHour);
            }
            else if
                (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnRestrictedHoliday)
                && App_Category_IsCalculateHalfForLessWorkDuration && objMultiShiftAttendanceLogs.MultiShiftId4Duration < App_Category_CalculateHalfForLessWorkDurationMins)
            {
                // This has the same shape as the half-present leave branch, with the wording
                // naming the restricted holiday. It is reached only when the leave flag is off,
                // because any leave value already matched a leave branch when the duration was
                // zero or positive.
                objMultiShiftAttendanceLogs.MultiShift4DetailedStatus = ("Half Present Less Work Duration on Restricted Holiday" + LeaveHour);
                objMultiShiftAttendanceLogs.MultiShift4Status = ("1/2Present On Restricted Holiday" + LeaveHour);
                objMultiShiftAttendanceLogs.MultiShift4DetailedStatusCode = ("½PLD" + LeaveHour);
                objMultiShiftAttendanceLogs.MultiShift4StatusCode = ("½P" + LeaveHour);
            }

            else if
                (
                Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnRestrictedHoliday)
               && objMultiShiftAttendanceLogs.MultiShiftId4Duration > 0
                )
            {
                // This is the fallback for a positive duration on a restricted holiday that no
                // enabled threshold caught. The codes are "P" plus the suffix, the same as present
                // on leave, so only the wordings tell the two apart.
                objMultiShiftAttendanceLogs.MultiShift4DetailedStatus = ("Present On Restricted Holiday" + LeaveHour);
                objMultiShiftAttendanceLogs.MultiShift4Status = ("Present On Restricted Holiday" + LeaveHour);
                objMultiShiftAttendanceLogs.MultiShift4DetailedStatusCode = ("P" + LeaveHour);
                objMultiShiftAttendanceLogs.MultiShift4StatusCode = ("P" + LeaveHour);
            }
            else if
                (
                Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnCompOff)
                  && objMultiShiftAttendanceLogs.MultiShiftId4Duration == 0
                )
            {
                // Both codes are the suffix alone, as on a restricted holiday. The comp-off group
                // has no absent-for-less-duration branch, so the next test after zero minutes is
                // the half-day one.
                objMultiShiftAttendanceLogs.MultiShift4DetailedStatus = ("On Comp Off" + LeaveHour);
                objMultiShiftAttendanceLogs.MultiShift4Status = ("On Comp Off" + LeaveHour);
                objMultiShiftAttendanceLogs.MultiShift4DetailedStatusCode = (LeaveHour);
                objMultiShiftAttendanceLogs.MultiShift4StatusCode = (LeaveHour);
            }
            else if
                (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnCompOff)
                && App_Category_IsCalculateHalfForLessWorkDuration
                && objMultiShiftAttendanceLogs.MultiShiftId4Duration < App_Category_CalculateHalfForLessWorkDurationMins)
            {
                // Because comp-off skips the absent test, a short duration that would be ALD
                // elsewhere ends here. With absent at 120 and half at 240, 90 minutes on comp-off
                // gives "½PLD" plus the suffix, not ALD.
                objMultiShiftAttendanceLogs.MultiShift4DetailedStatus = ("1/2Present On Comp Off" + LeaveHour);
                objMultiShiftAttendanceLogs.MultiShift4Status = ("1/2Present On Comp Off" + LeaveHour);
                objMultiShiftAttendanceLogs.MultiShift4DetailedStatusCode = ("½PLD" + LeaveHour);
                objMultiShiftAttendanceLogs.MultiShift4StatusCode = ("½P" + LeaveHour);
            }

            else if
                (
                Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnCompOff)
               && objMultiShiftAttendanceLogs.MultiShiftId4Duration > 0
                )
            {
                // Reached for any positive comp-off duration not below the enabled half-day
                // minutes. When the half-day option is off, even one minute gives "P" plus the
                // suffix.
                objMultiShiftAttendanceLogs.MultiShift4DetailedStatus = ("Present On Comp Off" + LeaveHour);
                objMultiShiftAttendanceLogs.MultiShift4Status = ("Present On Comp Off" + LeaveHour);
                objMultiShiftAttendanceLogs.MultiShift4DetailedStatusCode = ("P" + LeaveHour);
                objMultiShiftAttendanceLogs.MultiShift4StatusCode = ("P" + LeaveHour);
            }
            else if
                (Convert.ToBoolean(objMultiShiftAttendanceLogs.Holiday)
                && objMultiShiftAttendanceLogs.MultiShiftId4Duration == 0)
            {
                // Reached only when the leave, restricted holiday and comp-off flags are all off.
                // The holiday group never uses LeaveHour, so its codes are fixed no matter what
                // LeaveStatus holds.
                objMultiShiftAttendanceLogs.MultiShift4DetailedStatus = ("On Holiday");
                objMultiShiftAttendanceLogs.MultiShift4Status = ("On Holiday");
                objMultiShiftAttendanceLogs.MultiShift4DetailedStatusCode = ("HO");
                objMultiShiftAttendanceLogs.MultiShift4StatusCode = ("HO");
            }
            else if
                (Convert.ToBoolean(objMultiShiftAttendanceLogs.Holiday)
               && App_Category_IsCalculateAbsentWorkdurationisLessThan
               && objMultiShiftAttendanceLogs.MultiShiftId4Duration < App_Category_CalculateAbsentWorkdurationisLessThanMins)
            {
                // As with the restricted holiday, the short code has no letter, only the bracketed
                // marker. The detailed code "ALD(HO)" is the field that records the absence.
                objMultiShiftAttendanceLogs.MultiShift4DetailedStatus = ("Absent for Less Work Duration on Holiday");
                objMultiShiftAttendanceLogs.MultiShift4Status = ("Absent On Holiday");
                objMultiShiftAttendanceLogs.MultiShift4DetailedStatusCode = ("ALD(HO)");
                objMultiShiftAttendanceLogs.MultiShift4StatusCode = ("(HO)");
            }
            else if
                (
                (Convert.ToBoolean(objMultiShiftAttendanceLogs.Holiday))
                && App_Category_IsCalculateHalfForLessWorkDuration
                && objMultiShiftAttendanceLogs.MultiShiftId4Duration < App_Category_CalculateHalfForLessWorkDurationMins
                )
            {
                // Uses the same half-day minutes as a working day. With half at 240 and absent
                // off, 200 minutes on a holiday gives "½PLD(HO)" and "½P(HO)".
                objMultiShiftAttendanceLogs.MultiShift4DetailedStatus = ("Half Present Less Work Duration on Holiday");
                objMultiShiftAttendanceLogs.MultiShift4Status = ("1/2Present On Holiday");
                objMultiShiftAttendanceLogs.MultiShift4DetailedStatusCode = ("½PLD(HO)");
                objMultiShiftAttendanceLogs.MultiShift4StatusCode = ("½P(HO)");
            }

            else if
                (
                Convert.ToBoolean(objMultiShiftAttendanceLogs.Holiday)
               && objMultiShiftAttendanceLogs.MultiShiftId4Duration > 0
                )
            {
                // Both codes are the combined marker "HOP" rather than "P" plus a bracket, unlike
                // the leave, restricted holiday and comp-off groups.
                objMultiShiftAttendanceLogs.MultiShift4DetailedStatus = ("Present On Holiday");
                objMultiShiftAttendanceLogs.MultiShift4Status = ("Present On Holiday");
                objMultiShiftAttendanceLogs.MultiShift4DetailedStatusCode = ("HOP");
                objMultiShiftAttendanceLogs.MultiShift4StatusCode = ("HOP");
            }
            else if
                (Convert.ToBoolean(objMultiShiftAttendanceLogs.WeeklyOff)
                && objMultiShiftAttendanceLogs.MultiShiftId4Duration == 0)
            {
                // Weekly off is tested last among the day flags. A log flagged as both holiday and
                // weekly off was already settled by the holiday group and never gets these values.
                objMultiShiftAttendanceLogs.MultiShift4DetailedStatus = ("On WeeklyOff");
                objMultiShiftAttendanceLogs.MultiShift4Status = ("On WeeklyOff");
                objMultiShiftAttendanceLogs.MultiShift4DetailedStatusCode = ("WO");
                objMultiShiftAttendanceLogs.MultiShift4StatusCode = ("WO");
            }
            else if
                (Convert.ToBoolean(objMultiShiftAttendanceLogs.WeeklyOff)
                && App_Category_IsCalculateAbsentWorkdurationisLessThan
               && objMultiShiftAttendanceLogs.MultiShiftId4Duration < App_Category_CalculateAbsentWorkdurationisLessThanMins
                )
            {
                // Same threshold test as the holiday group, with the marker "(WO)" as the short
                // code and "ALD(WO)" as the detailed code.
                objMultiShiftAttendanceLogs.MultiShift4DetailedStatus = ("Absent for Less Work Duration on WeeklyOff");
                objMultiShiftAttendanceLogs.MultiShift4Status = ("Absent On WeeklyOff");
                objMultiShiftAttendanceLogs.MultiShift4DetailedStatusCode = ("ALD(WO)");
                objMultiShiftAttendanceLogs.MultiShift4StatusCode = ("(WO)");
            }
            else if
                ((Convert.ToBoolean(objMultiShiftAttendanceLogs.WeeklyOff)
                && App_Category_IsCalculateHalfForLessWorkDuration
                && objMultiShiftAttendanceLogs.MultiShiftId4Duration < App_Category_CalculateHalfForLessWorkDurationMins))
            {
                // With half at 240, a weekly-off duration of 239 lands here, while 240 falls
                // through to the present branch below.
                objMultiShiftAttendanceLogs.MultiShift4DetailedStatus = ("Half Present Less Work Duration on WeeklyOff");
                objMultiShiftAttendanceLogs.MultiShift4Status = ("1/2Present On WeeklyOff");
                objMultiShiftAttendanceLogs.MultiShift4DetailedStatusCode = ("½PLD(WO)");
                objMultiShiftAttendanceLogs.MultiShift4StatusCode = ("½P(WO)");
            }
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.WeeklyOff)
            && objMultiShiftAttendanceLogs.MultiShiftId4Duration > 0)
            {
                // Both codes are the combined marker "WOP". This mirrors "HOP" for holidays.
                objMultiShiftAttendanceLogs.MultiShift4DetailedStatus = ("Present On WeeklyOff");
                objMultiShiftAttendanceLogs.MultiShift4Status = ("Present On WeeklyOff");
                objMultiShiftAttendanceLogs.MultiShift4DetailedStatusCode = ("WOP");
                objMultiShiftAttendanceLogs.MultiShift4StatusCode = ("WOP");
            }
            else if
                (
                App_Category_IsMarkHalfDay_LateBy
                && objMultiShiftAttendanceLogs.MultiShiftId4LateBy > App_Category_MarkHalfDay_LateByMins
                )
            {
                // Reached only on a working day with a nonzero duration that passed every enabled
                // duration threshold. Day flags therefore never get late or early marking. With
                // the setting at 30, late by 31 gives these values and late by 30 does not. The
                // short code matches the less-duration half day, so only the detailed code shows
                // the cause.
                objMultiShiftAttendanceLogs.MultiShift4DetailedStatus = ("Mark Half Day Late By");
                objMultiShiftAttendanceLogs.MultiShift4Status = ("1/2Present");
                objMultiShiftAttendanceLogs.MultiShift4DetailedStatusCode = ("½PL");
                objMultiShiftAttendanceLogs.MultiShift4StatusCode = ("½P");
            }
            else if
                (App_Category_IsMarkHalfDay_EarlyGoing
                && objMultiShiftAttendanceLogs.MultiShiftId4EarlyBy > App_Category_MarkHalfDay_EarlyGoing
                )
            {
                // The early-going setting is compared directly as the minute threshold. With a
                // setting of 45, early by 50 gives these values. The short code "½E" differs from
                // the "½P" used for late and short-duration half days, so reports that count half
                // days by short code see two distinct values.
                objMultiShiftAttendanceLogs.MultiShift4DetailedStatus = ("Mark Half Day Early By");
                objMultiShiftAttendanceLogs.MultiShift4Status = ("1/2Present");
                objMultiShiftAttendanceLogs.MultiShift4DetailedStatusCode = ("½PE");
                objMultiShiftAttendanceLogs.MultiShift4StatusCode = ("½E");
            }
            else
            {
                // Reached on a working day with a nonzero duration when no enabled duration, late
                // or early rule matched. When all four options are off, every nonzero working-day
                // duration lands here.
                objMultiShiftAttendanceLogs.MultiShift4DetailedStatus = ("Present");
                objMultiShiftAttendanceLogs.MultiShift4Status = ("Present");
                objMultiShiftAttendanceLogs.MultiShift4DetailedStatusCode = ("P");
                objMultiShiftAttendanceLogs.MultiShift4StatusCode = ("P");
            }
        }



        #endregion
    }
}
