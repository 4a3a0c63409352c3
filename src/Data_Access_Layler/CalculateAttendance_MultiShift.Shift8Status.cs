/*
 * Classifies one employee's attendance for the eighth shift of a multi-shift day. It writes the
 * result into four fields of the passed MultiShiftAttendanceLogs object: a detailed status and a
 * summary status, each with a matching code. The method first builds a bracketed leave symbol from
 * LeaveStatus and LeaveType, then walks one long if/else-if chain in which the first matching
 * branch wins. Precedence runs from days with no leave or off flag, through leave, restricted
 * holiday, comp off, holiday and weekly off, to half days for late arrival and early going, and
 * finally plain Present. The switches and minute thresholds it compares against are class-level
 * App_Category_ members read on every call, and the method returns nothing but mutates its
 * argument.
 */
using eTimeMate;
using eTimeMate_Library.ClassObj;
using System;
using System.Data.SqlClient;

namespace eTimeMate_Library.Data_Access_Layler
{
    public partial class CalculateAttendance_MultiShift : DatabaseGlobal
    {
        #region Methods
        //Calculate Attendance According Shift Working Hours
        public void SetStatusAccordingEmployeeWorkDurationForShift8(MultiShiftAttendanceLogs objMultiShiftAttendanceLogs)
        {
            // Assigned only inside the leave, restricted holiday and comp off branches. The
            // holiday and weekly-off branches write their own fixed (HO) or (WO) suffixes, so this
            // value never reaches them.
            string LeaveStatusSymbol = string.Empty;            
            // Holds the fraction prefix plus leave type in brackets, e.g. LeaveStatus ".50" with
            // LeaveType "CL" gives "(½CL)". It stays empty unless one of the leave-like flags is
            // set and LeaveStatus matches one of the four strings exactly.
            string Thru11StatusSymbol = "";

            // Holiday and WeeklyOff do not enter this block. When one of the three leave-like
            // flags is set, LeaveStatus must be non-null, because Equals is called on it directly.
            if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnLeave) || Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnCompOff) || Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnRestrictedHoliday))
            {
                // This is an exact string comparison, so "0.50" or "0.5" matches none of the cases
                // and the symbol stays empty. The status text then carries no bracketed suffix.
                if (objMultiShiftAttendanceLogs.LeaveStatus.Equals("1.00"))
                    Thru11StatusSymbol = "(" + objMultiShiftAttendanceLogs.LeaveType + ")";
                else if (objMultiShiftAttendanceLogs.LeaveStatus.Equals(".75"))
                    Thru11StatusSymbol = "(¾" + objMultiShiftAttendanceLogs.LeaveType + ")";
                else if (objMultiShiftAttendanceLogs.LeaveStatus.Equals(".50"))
                    Thru11StatusSymbol = "(½" + objMultiShiftAttendanceLogs.LeaveType + ")";
                else if (objMultiShiftAttendanceLogs.LeaveStatus.Equals(".25"))
                    Thru11StatusSymbol = "(¼" + objMultiShiftAttendanceLogs.LeaveType + ")";
            }

            // The first three branches apply only when no leave, comp off, restricted holiday,
            // holiday or weekly-off flag is set. A zero duration here is plain Absent, whatever
            // thresholds are configured.
            if (!Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnLeave) && !Convert.ToBoolean(objMultiShiftAttendanceLogs.WeeklyOff) && !Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnCompOff) && !Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnRestrictedHoliday)
            && !Convert.ToBoolean(objMultiShiftAttendanceLogs.Holiday) && objMultiShiftAttendanceLogs.MultiShiftId8Duration == 0)
            {
                // Both codes are A, and no symbol is appended: no leave-like flag is set on this
                // path, so the top block left the symbol empty.
                objMultiShiftAttendanceLogs.MultiShift8DetailedStatus = "Absent";
                objMultiShiftAttendanceLogs.MultiShift8Status = "Absent";
                objMultiShiftAttendanceLogs.MultiShift8DetailedStatusCode = "A";
                objMultiShiftAttendanceLogs.MultiShift8StatusCode = "A";
            }
            else if (!Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnLeave) && !Convert.ToBoolean(objMultiShiftAttendanceLogs.WeeklyOff) && !Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnCompOff) && !Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnRestrictedHoliday)
              && !Convert.ToBoolean(objMultiShiftAttendanceLogs.Holiday) && App_Category_IsCalculateAbsentWorkdurationisLessThan == true && objMultiShiftAttendanceLogs.MultiShiftId8Duration < App_Category_CalculateAbsentWorkdurationisLessThanMins)
            {
                // Checked before the half-day rule, and the comparison is strict. With an absent
                // threshold of 120 and a half threshold of 240, a duration of 100 lands here, 200
                // falls through to the half-day branch, and 120 itself is not below the absent
                // limit. If the absent threshold were the larger one, every duration under the
                // half threshold would stop here first.
                objMultiShiftAttendanceLogs.MultiShift8DetailedStatus = "Absent for Less Work Duration";
                objMultiShiftAttendanceLogs.MultiShift8Status = "Absent";
                objMultiShiftAttendanceLogs.MultiShift8DetailedStatusCode = "ALD";
                objMultiShiftAttendanceLogs.MultiShift8StatusCode = "A";
            }
            else if (!Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnLeave) && !Convert.ToBoolean(objMultiShiftAttendanceLogs.WeeklyOff) && !Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnCompOff) && !Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnRestrictedHoliday)
              && !Convert.ToBoolean(objMultiShiftAttendanceLogs.Holiday) && App_Category_IsCalculateHalfForLessWorkDuration == true && objMultiShiftAttendanceLogs.MultiShiftId8Duration < App_Category_CalculateHalfForLessWorkDurationMins)
            {
                // Reached only when the absent rule is off or the duration is at or above its
                // threshold. The summary status is the text 1/2Present while the codes use the ½
                // character, so anything matching on these strings must use these exact forms.
                objMultiShiftAttendanceLogs.MultiShift8DetailedStatus = "Half Present Less Work Duration";
                objMultiShiftAttendanceLogs.MultiShift8Status = "1/2Present";
                objMultiShiftAttendanceLogs.MultiShift8DetailedStatusCode = "½PLD";
                objMultiShiftAttendanceLogs.MultiShift8StatusCode = "½P";
            }
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnLeave) && objMultiShiftAttendanceLogs.MultiShiftId8Duration == 0)
            {
                // Every leave-like branch copies the symbol built at the top, so the fraction and
                // type shown always come from LeaveStatus and LeaveType.
                LeaveStatusSymbol = Thru11StatusSymbol;

                // A leave day with no work time reads, for example, on leave(EL) when LeaveStatus
                // is 1.00 and LeaveType is EL.
                objMultiShiftAttendanceLogs.MultiShift8DetailedStatus = "on leave" + LeaveStatusSymbol;
                objMultiShiftAttendanceLogs.MultiShift8Status = "on leave" + LeaveStatusSymbol;
                // On a zero-duration leave day, the detailed code is "A" while the summary code is
                // "L" plus the symbol.
                objMultiShiftAttendanceLogs.MultiShift8DetailedStatusCode = "A";
                objMultiShiftAttendanceLogs.MultiShift8StatusCode = "L" + LeaveStatusSymbol;
            }
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnLeave) && App_Category_IsCalculateAbsentWorkdurationisLessThan == true && objMultiShiftAttendanceLogs.MultiShiftId8Duration < App_Category_CalculateAbsentWorkdurationisLessThanMins)
            {
                // Unlike the no-flag case, a short leave day keeps L plus the symbol as its
                // summary code. The detailed code carries ALD with the same symbol appended.
                LeaveStatusSymbol = Thru11StatusSymbol;

                objMultiShiftAttendanceLogs.MultiShift8DetailedStatus = "Absent for Less Work Duration on leave" + LeaveStatusSymbol;
                objMultiShiftAttendanceLogs.MultiShift8Status = "Absent On Leave" + LeaveStatusSymbol;
                objMultiShiftAttendanceLogs.MultiShift8DetailedStatusCode = "ALD" + LeaveStatusSymbol;
                objMultiShiftAttendanceLogs.MultiShift8StatusCode = "L" + LeaveStatusSymbol;
            }
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnLeave) && App_Category_IsCalculateHalfForLessWorkDuration == true && objMultiShiftAttendanceLogs.MultiShiftId8Duration < App_Category_CalculateHalfForLessWorkDurationMins)
            {
                // With leave set and the absent rule off or not met, a duration under the half
                // threshold gives ½P codes with the leave symbol, for example ½P(½CL).
                LeaveStatusSymbol = Thru11StatusSymbol;

                objMultiShiftAttendanceLogs.MultiShift8DetailedStatus = "Half Present Less Work Duration on leave" + LeaveStatusSymbol;
                objMultiShiftAttendanceLogs.MultiShift8Status = "1/2Present On Leave" + LeaveStatusSymbol;
                objMultiShiftAttendanceLogs.MultiShift8DetailedStatusCode = "½PLD" + LeaveStatusSymbol;
                objMultiShiftAttendanceLogs.MultiShift8StatusCode = "½P" + LeaveStatusSymbol;
            }
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnLeave) && objMultiShiftAttendanceLogs.MultiShiftId8Duration > 0)
            {
                // Any positive duration on a leave day that no threshold branch caught ends here.
                // Together, the four leave branches therefore cover every duration of zero or
                // more.
                LeaveStatusSymbol = Thru11StatusSymbol;

                objMultiShiftAttendanceLogs.MultiShift8DetailedStatus = "Present On leave" + LeaveStatusSymbol;
                objMultiShiftAttendanceLogs.MultiShift8Status = "Present On leave" + LeaveStatusSymbol;
                objMultiShiftAttendanceLogs.MultiShift8DetailedStatusCode = "P" + LeaveStatusSymbol;
                objMultiShiftAttendanceLogs.MultiShift8StatusCode = "P" + LeaveStatusSymbol;
            }
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnRestrictedHoliday) && objMultiShiftAttendanceLogs.MultiShiftId8Duration == 0)
            {
                // On a zero-duration restricted holiday, both codes are the bare symbol. If
                // LeaveStatus matched none of the four strings, they are empty strings rather than
                // A or L.
                LeaveStatusSymbol = Thru11StatusSymbol;

                objMultiShiftAttendanceLogs.MultiShift8DetailedStatus = "on Restricted Holiday" + LeaveStatusSymbol;
                objMultiShiftAttendanceLogs.MultiShift8Status = "on Restricted Holiday" + LeaveStatusSymbol;
                objMultiShiftAttendanceLogs.MultiShift8DetailedStatusCode = LeaveStatusSymbol;
                objMultiShiftAttendanceLogs.MultiShift8StatusCode = LeaveStatusSymbol;                
            }
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnRestrictedHoliday) && App_Category_IsCalculateAbsentWorkdurationisLessThan == true && objMultiShiftAttendanceLogs.MultiShiftId8Duration < App_Category_CalculateAbsentWorkdurationisLessThanMins)
            {
                // The summary code here is the bare symbol with no A or L prefix, unlike the leave
                // branch above, while the detailed code still starts with ALD.
                LeaveStatusSymbol = Thru11StatusSymbol;

                objMultiShiftAttendanceLogs.MultiShift8DetailedStatus = "Absent for Less Work Duration on Restricted Holiday" + LeaveStatusSymbol;
                objMultiShiftAttendanceLogs.MultiShift8Status = "Absent On Restricted Holiday" + LeaveStatusSymbol;
                objMultiShiftAttendanceLogs.MultiShift8DetailedStatusCode = "ALD" + LeaveStatusSymbol;
                objMultiShiftAttendanceLogs.MultiShift8StatusCode = LeaveStatusSymbol;
            }
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnRestrictedHoliday) && App_Category_IsCalculateHalfForLessWorkDuration == true && objMultiShiftAttendanceLogs.MultiShiftId8Duration < App_Category_CalculateHalfForLessWorkDurationMins)
            {
                // Applies the same half-day rule as for leave, with restricted-holiday wording in
                // the status texts and ½PLD or ½P plus the symbol as codes.
                LeaveStatusSymbol = Thru11StatusSymbol;

                objMultiShiftAttendanceLogs.MultiShift8DetailedStatus = "Half Present Less Work Duration on Restricted Holiday" + LeaveStatusSymbol;
                objMultiShiftAttendanceLogs.MultiShift8Status = "1/2Present On Restricted Holiday" + LeaveStatusSymbol;
                objMultiShiftAttendanceLogs.MultiShift8DetailedStatusCode = "½PLD" + LeaveStatusSymbol;
                objMultiShiftAttendanceLogs.MultiShift8StatusCode = "½P" + LeaveStatusSymbol;
            }
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnRestrictedHoliday) && objMultiShiftAttendanceLogs.MultiShiftId8Duration > 0)
            {
                // Catches every positive duration on a restricted holiday that the two threshold
                // branches above left over.
                LeaveStatusSymbol = Thru11StatusSymbol;

                objMultiShiftAttendanceLogs.MultiShift8DetailedStatus = "Present On Restricted Holiday" + LeaveStatusSymbol;
                objMultiShiftAttendanceLogs.MultiShift8Status = "Present On Restricted Holiday" + LeaveStatusSymbol;
                objMultiShiftAttendanceLogs.MultiShift8DetailedStatusCode = "P" + LeaveStatusSymbol;
                objMultiShiftAttendanceLogs.MultiShift8StatusCode = "P" + LeaveStatusSymbol;
            }
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnCompOff) && objMultiShiftAttendanceLogs.MultiShiftId8Duration == 0)
            {
                // Comp off is tested after restricted holiday, so when both flags are set and
                // leave is not, the restricted holiday branches decide. The symbol still comes
                // from the same LeaveStatus and LeaveType whichever flag applies, and at zero
                // duration both codes are that symbol alone.
                LeaveStatusSymbol = Thru11StatusSymbol;

                objMultiShiftAttendanceLogs.MultiShift8DetailedStatus = "On Comp Off" + LeaveStatusSymbol;
                objMultiShiftAttendanceLogs.MultiShift8Status = "On Comp Off" + LeaveStatusSymbol;
                objMultiShiftAttendanceLogs.MultiShift8DetailedStatusCode = LeaveStatusSymbol;
                objMultiShiftAttendanceLogs.MultiShift8StatusCode = LeaveStatusSymbol;                
            }
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnCompOff) && App_Category_IsCalculateHalfForLessWorkDuration == true && objMultiShiftAttendanceLogs.MultiShiftId8Duration < App_Category_CalculateHalfForLessWorkDurationMins)
            {
                // Comp off has no absent-for-less-duration branch, so a short duration is judged
                // only against the half-day threshold. A duration at or above that threshold goes
                // to Present On Comp Off below, even when the absent rule is on.
                LeaveStatusSymbol = Thru11StatusSymbol;

                objMultiShiftAttendanceLogs.MultiShift8DetailedStatus = "1/2Present On Comp Off" + LeaveStatusSymbol;
                objMultiShiftAttendanceLogs.MultiShift8Status = "1/2Present On Comp Off" + LeaveStatusSymbol;
                objMultiShiftAttendanceLogs.MultiShift8DetailedStatusCode = "½PLD" + LeaveStatusSymbol;
                objMultiShiftAttendanceLogs.MultiShift8StatusCode = "½P" + LeaveStatusSymbol;
            }
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnCompOff) && objMultiShiftAttendanceLogs.MultiShiftId8Duration > 0)
            {
                // Every positive duration on a comp off day that the half-day branch did not catch
                // is marked present with the symbol appended.
                LeaveStatusSymbol = Thru11StatusSymbol;

                objMultiShiftAttendanceLogs.MultiShift8DetailedStatus = "Present On Comp Off" + LeaveStatusSymbol;
                objMultiShiftAttendanceLogs.MultiShift8Status = "Present On Comp Off" + LeaveStatusSymbol;
                objMultiShiftAttendanceLogs.MultiShift8DetailedStatusCode = "P" + LeaveStatusSymbol;
                objMultiShiftAttendanceLogs.MultiShift8StatusCode = "P" + LeaveStatusSymbol;
            }
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.Holiday) && objMultiShiftAttendanceLogs.MultiShiftId8Duration == 0)
            {
                // Holiday is tested after all three leave-like flags, so a holiday that also
                // carries leave, comp off or restricted holiday is labelled by those branches. Its
                // codes use the fixed HO marker rather than the leave symbol.
                objMultiShiftAttendanceLogs.MultiShift8DetailedStatus = ("On Holiday");
                objMultiShiftAttendanceLogs.MultiShift8Status = ("On Holiday");
                objMultiShiftAttendanceLogs.MultiShift8DetailedStatusCode = "HO";
                objMultiShiftAttendanceLogs.MultiShift8StatusCode = "HO";
            }
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.Holiday) && App_Category_IsCalculateAbsentWorkdurationisLessThan == true && objMultiShiftAttendanceLogs.MultiShiftId8Duration < App_Category_CalculateAbsentWorkdurationisLessThanMins)
            {
                // On a holiday, a short duration gives the summary code (HO) with no A prefix, and
                // the detailed code ALD(HO).
                objMultiShiftAttendanceLogs.MultiShift8DetailedStatus = "Absent for Less Work Duration on Holiday";
                objMultiShiftAttendanceLogs.MultiShift8Status = "Absent On Holiday";
                objMultiShiftAttendanceLogs.MultiShift8DetailedStatusCode = "ALD(HO)";
                objMultiShiftAttendanceLogs.MultiShift8StatusCode = "(HO)";
            }
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.Holiday) && App_Category_IsCalculateHalfForLessWorkDuration == true && objMultiShiftAttendanceLogs.MultiShiftId8Duration < App_Category_CalculateHalfForLessWorkDurationMins)
            {
                objMultiShiftAttendanceLogs.MultiShift8DetailedStatus = "Half Present Less Work Duration on Holiday";
                objMultiShiftAttendanceLogs.MultiShift8Status = "1/2Present On Holiday";
                objMultiShiftAttendanceLogs.MultiShift8DetailedStatusCode = "½PLD(HO)";
                objMultiShiftAttendanceLogs.MultiShift8StatusCode = "½P(HO)";
            }
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.Holiday) && objMultiShiftAttendanceLogs.MultiShiftId8Duration > 0)
            {
                // Worked time on a holiday gets its own HOP code for both fields instead of P.
                objMultiShiftAttendanceLogs.MultiShift8DetailedStatus = "Present On Holiday";
                objMultiShiftAttendanceLogs.MultiShift8Status = "Present On Holiday";
                objMultiShiftAttendanceLogs.MultiShift8DetailedStatusCode = "HOP";
                objMultiShiftAttendanceLogs.MultiShift8StatusCode = "HOP";
            }
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.WeeklyOff) && objMultiShiftAttendanceLogs.MultiShiftId8Duration == 0)
            {
                // Weekly off is the last flag checked, so a day marked as both holiday and weekly
                // off takes the holiday branches.
                objMultiShiftAttendanceLogs.MultiShift8DetailedStatus = ("On WeeklyOff");
                objMultiShiftAttendanceLogs.MultiShift8Status = ("On WeeklyOff");
                objMultiShiftAttendanceLogs.MultiShift8DetailedStatusCode = ("WO");
                objMultiShiftAttendanceLogs.MultiShift8StatusCode = ("WO");
            }
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.WeeklyOff) && App_Category_IsCalculateAbsentWorkdurationisLessThan == true && objMultiShiftAttendanceLogs.MultiShiftId8Duration < App_Category_CalculateAbsentWorkdurationisLessThanMins)
            {
                // This mirrors the holiday rule: the summary code is just (WO), and the detailed
                // code is ALD(WO).
                objMultiShiftAttendanceLogs.MultiShift8DetailedStatus = ("Absent for Less Work Duration on WeeklyOff");
                objMultiShiftAttendanceLogs.MultiShift8Status = ("Absent On WeeklyOff");
                objMultiShiftAttendanceLogs.MultiShift8DetailedStatusCode = ("ALD(WO)");
                objMultiShiftAttendanceLogs.MultiShift8StatusCode = ("(WO)");
            }
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.WeeklyOff) && App_Category_IsCalculateHalfForLessWorkDuration == true && objMultiShiftAttendanceLogs.MultiShiftId8Duration < App_Category_CalculateHalfForLessWorkDurationMins)
            {
                objMultiShiftAttendanceLogs.MultiShift8DetailedStatus = ("Half Present Less Work Duration on WeeklyOff");
                objMultiShiftAttendanceLogs.MultiShift8Status = ("1/2Present On WeeklyOff");
                objMultiShiftAttendanceLogs.MultiShift8DetailedStatusCode = ("½PLD(WO)");
                objMultiShiftAttendanceLogs.MultiShift8StatusCode = ("½P(WO)");
            }
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.WeeklyOff) && objMultiShiftAttendanceLogs.MultiShiftId8Duration > 0)
            {
                // As with holidays, any positive duration on a weekly off yields WOP in both code
                // fields.
                objMultiShiftAttendanceLogs.MultiShift8DetailedStatus = ("Present On WeeklyOff");
                objMultiShiftAttendanceLogs.MultiShift8Status = ("Present On WeeklyOff");
                objMultiShiftAttendanceLogs.MultiShift8DetailedStatusCode = ("WOP");
                objMultiShiftAttendanceLogs.MultiShift8StatusCode = ("WOP");
            }
            else if (App_Category_IsMarkHalfDay_LateBy == true && objMultiShiftAttendanceLogs.MultiShiftId8LateBy > App_Category_MarkHalfDay_LateByMins)
            {
                // Reached only when no flag branch matched, which for a non-negative duration
                // means no flag is set and the duration is above zero and not under any enabled
                // threshold. The late check is strict: with a 30-minute setting, LateBy 31 marks a
                // half day and 30 does not. Late is tested before early going, so a shift that is
                // both late and early gets ½PL.
                objMultiShiftAttendanceLogs.MultiShift8DetailedStatus = ("Mark Half Day Late By");
                objMultiShiftAttendanceLogs.MultiShift8Status = ("1/2Present");
                objMultiShiftAttendanceLogs.MultiShift8DetailedStatusCode = ("½PL");
                objMultiShiftAttendanceLogs.MultiShift8StatusCode = ("½P");
            }
            else if (App_Category_IsMarkHalfDay_EarlyGoing == true && objMultiShiftAttendanceLogs.MultiShiftId8EarlyBy > App_Category_MarkHalfDay_EarlyGoing)
            {
                // The early-going limit uses the same strict greater-than. The summary code here
                // is ½E, not the ½P used by the late branch.
                objMultiShiftAttendanceLogs.MultiShift8DetailedStatus = ("Mark Half Day Early By");
                objMultiShiftAttendanceLogs.MultiShift8Status = ("1/2Present");
                objMultiShiftAttendanceLogs.MultiShift8DetailedStatusCode = ("½PE");
                objMultiShiftAttendanceLogs.MultiShift8StatusCode = ("½E");
            }
            else
            {
                // This is the default when the worked time passed every enabled threshold and
                // neither half-day rule fired.
                objMultiShiftAttendanceLogs.MultiShift8DetailedStatus = ("Present");
                objMultiShiftAttendanceLogs.MultiShift8Status = ("Present");
                objMultiShiftAttendanceLogs.MultiShift8DetailedStatusCode = ("P");
                objMultiShiftAttendanceLogs.MultiShift8StatusCode = ("P");
            }
        }
        #endregion
    }
}
