/*
 * Classifies one attendance day by running the log's flags, worked minutes, punch count and late
 * or early minutes through a long first-match rule chain driven by inherited category and shift
 * settings. Before the chain it derives the neighbouring dates, loads the neighbours' stored
 * statuses and the month's late count only when the matching settings are on, and builds a leave
 * suffix from LeaveStatus and LeaveType. The chain runs in this order: single punch, working-day
 * absence and shortfall rules, leave, restricted holiday, comp off, prefix, suffix and both
 * off-day absence, holiday, weekly off, continuous late, late or early half days, and finally
 * plain present. Each branch only fills six locals. After the chain, a suffix absence may rewrite
 * stored off days before it through UpdateAttendanceLogs, and only then are the locals copied onto
 * the object.
 */
using System;
using eTimeMate_Library.ClassObj;

namespace eTimeMate_Library.Data_Access_Layler
{
    /// <summary>
    /// Works out one employee's status for one day and writes it back onto the log object passed
    /// in. The result comes from company and shift settings inherited from the base class, plus the
    /// statuses already stored for the days around it.
    /// </summary>
    public partial class CalculateAttendance : eTimeMate.DatabaseGlobal
    {
        /// <summary>
        /// The log object is both input and output. Its six result fields are overwritten at the
        /// end, whichever rule matched. AttendanceDate must be a string that Convert.ToDateTime can
        /// parse, or this throws before any rule is applied.
        /// </summary>
        public void SetStatusAccordingEmployeeWorkDuration(AttendanceLogs objAttendanceLogs)
        {
            // Status1 feeds DetailedStatus and Status feeds Status. StatusCode feeds
            // DetailedStatusCode, but StatusCode1 feeds StatusCode. Keep the detailed codes (ALD,
            // APLD, ½PLD and so on) in StatusCode and the short codes (A, ½P, L and so on) in
            // StatusCode1.
            string Status1 = string.Empty;
            // Every branch of the chain below assigns all four strings, so the empty start values
            // never reach the object. A code can still come out empty where a branch uses only
            // strLeaveType and no suffix was built.
            string Status = string.Empty;

            // StatusCode1 is also tested after the chain. Only an exact "A" starts the backward
            // walk over off days, so "A" from the absent, ALD, APLD and ACL branches triggers it,
            // while "½A+½A", "HOA" or "WOA" does not.
            string StatusCode1 = string.Empty;
            string StatusCode = string.Empty;

            // Compared only against "A", "WOA" and "HOA" by the prefix, suffix and both branches.
            // Any other stored value, or an empty one, never matches.
            string PreviousDayStatus = string.Empty;
            string NextDayStatus = string.Empty;

            // Present and Absent are day fractions and start at zero. Branches that set neither,
            // such as a plain leave, holiday or weekly off with no work, leave the day counted as
            // neither present nor absent.
            double Present = 0;
            // Present and Absent together can sum to less than 1. For example, a full leave with
            // no work gives 0 and 0, and half work on a holiday gives .5 and 0.
            double Absent = 0;


            // Both strings are overwritten from the attendance date straight away. The empty start
            // values are never used as lookup keys.
            string PreviousDate = string.Empty; string NextDate = string.Empty;
            // Compared with App_Category_LateDay in the continuous-late branches. A month count of
            // 3 against a LateDay of 3 matches, because the test is >=.
            int NoofDaysLate = 0;

            // Reused as a moving cursor. It first builds the neighbour keys and later walks
            // backwards day by day in the suffix rewrite loop.
            DateTime todaysDate;
            // Lower bound of the backward walk, set seven days before the loop's starting day.
            DateTime endDate;
            // Holds the stored status of each day visited in the backward walk. Only the exact
            // values "WO" and "HO" keep the walk going.
            String RefStatus;

            // The neighbouring dates are turned into yyyy-MM-dd strings because that is the key
            // format used for status lookups. For an attendance date of the 10th, PreviousDate is
            // the 9th and NextDate is the 11th. AddDays also handles month and year boundaries.
            todaysDate = Convert.ToDateTime(objAttendanceLogs.AttendanceDate);
            // Crosses month ends correctly, so the 1st of March gives the last day of February as
            // PreviousDate.
            todaysDate = todaysDate.AddDays(-1);
            PreviousDate = todaysDate.ToString("yyyy-MM-dd");


            // Parsed again from the original string, so NextDate is one day after the attendance
            // date and not one day after PreviousDate.
            todaysDate = Convert.ToDateTime(objAttendanceLogs.AttendanceDate);
            todaysDate = todaysDate.AddDays(1);
            NextDate = todaysDate.ToString("yyyy-MM-dd");

            // Neighbour statuses are fetched only when a rule needs them. When they are not
            // fetched they stay as empty strings, so none of the prefix, suffix or both checks
            // further down can match.
            if (App_Category_IsBothMarkWOAndHAbsent)
            {
                // The "both" setting loads both neighbours. The prefix and suffix settings each
                // load only their own side, so a day's classification depends on the statuses
                // stored for other days at the time this runs.
                PreviousDayStatus = GetEmployeeStatusDateWise(objAttendanceLogs.EmployeeId, PreviousDate);
                // Both lookups go through the same inherited method, so both neighbours use the
                // yyyy-MM-dd keys built above.
                NextDayStatus = GetEmployeeStatusDateWise(objAttendanceLogs.EmployeeId, NextDate);
            }
            else
            {
                // The prefix and suffix settings are independent, so both can be on at once and
                // each loads its own side. With the both setting on, these flags are not read
                // here, but the prefix and suffix branches further down still test their own
                // flags.
                if (App_Category_IsPrefixMarkWOAndHAbsent)
                {
                    PreviousDayStatus = GetEmployeeStatusDateWise(objAttendanceLogs.EmployeeId, PreviousDate);
                }
                if (App_Category_IsSuffixMarkWOAndHAbsent)
                {
                    NextDayStatus = GetEmployeeStatusDateWise(objAttendanceLogs.EmployeeId, NextDate);
                }
            }

            // The late count is asked for the month of AttendanceDate, which is passed in its
            // original string form rather than the parsed date.
            if (App_Category_IsMark)
            {
                // The late count is fetched only when continuous-late marking is on. Otherwise it
                // stays 0, and the continuous-late branches cannot match because they also test
                // App_Category_IsMark.
                NoofDaysLate = GetEmployeeLateCountForMonth(objAttendanceLogs.EmployeeId, objAttendanceLogs.AttendanceDate);
            }

            // Builds the leave suffix appended to leave, comp off and restricted holiday statuses.
            // For example, LeaveStatus ".50" with LeaveType "CL" gives "(½CL)". The match is an
            // exact string comparison, so any other spelling (for example "0.50" or "1") gives an
            // empty suffix and the status carries no leave text.
            string strLeaveType = "";
            // Only these four exact LeaveStatus texts produce a suffix. For LeaveType "CL", "1.00"
            // gives "(CL)" and ".25" gives "(¼CL)".
            if (Convert.ToBoolean(objAttendanceLogs.IsOnLeave) ||
                Convert.ToBoolean(objAttendanceLogs.IsOnCompOff) ||
                Convert.ToBoolean(objAttendanceLogs.IsOnRestrictedHoliday))
            {
                // LeaveStatus is dereferenced here whenever any of the three leave flags is set.
                if (objAttendanceLogs.LeaveStatus.Equals("1.00"))
                    strLeaveType = "(" + objAttendanceLogs.LeaveType + ")";
                else if (objAttendanceLogs.LeaveStatus.Equals(".75"))
                    strLeaveType = "(¾" + objAttendanceLogs.LeaveType + ")";
                else if (objAttendanceLogs.LeaveStatus.Equals(".50"))
                    strLeaveType = "(½" + objAttendanceLogs.LeaveType + ")";
                else if (objAttendanceLogs.LeaveStatus.Equals(".25"))
                    strLeaveType = "(¼" + objAttendanceLogs.LeaveType + ")";
            }


            // The else-if chain below is order-sensitive: the first matching branch wins. The
            // single-punch rules come first so that a day with exactly one punch is counted as
            // fully present before any duration rule is applied. The setting is compared to an
            // exact text, so a differently worded value disables all four single-punch branches.
            if (objAttendanceLogs.AttCalculationPunch != null && Convert.ToBoolean(objAttendanceLogs.IsOnLeave) && objAttendanceLogs.AttCalculationPunch.Count == 1 && App_Category_ForSinglePunch == "No System Entry (S.E) +Present")//on Leave
            {
                // The AttCalculationPunch null test comes before Count in each single-punch
                // condition. A null punch list skips all four single-punch branches and leaves the
                // day to the duration rules. For a full CL leave this branch gives the codes
                // "P(CL)".
                Status1 = "Present On leave" + strLeaveType; Status = "Present On leave" + strLeaveType; StatusCode = "P" + strLeaveType; StatusCode1 = "P" + strLeaveType; Present = 1;
            }

            else if (objAttendanceLogs.AttCalculationPunch != null && Convert.ToBoolean(objAttendanceLogs.Holiday) && objAttendanceLogs.AttCalculationPunch.Count == 1 && App_Category_ForSinglePunch == "No System Entry (S.E) +Present")
            {
                // Leave is tested first, so a day flagged both on leave and as a holiday with one
                // punch takes the leave variant above. A holiday with one punch gets HOP with no
                // leave suffix.
                Status1 = "Present On Holiday"; Status = "Present On Holiday"; StatusCode = "HOP"; StatusCode1 = "HOP"; Present = 1;
            }
            else if (objAttendanceLogs.AttCalculationPunch != null && Convert.ToBoolean(objAttendanceLogs.WeeklyOff) && objAttendanceLogs.AttCalculationPunch.Count == 1 && App_Category_ForSinglePunch == "No System Entry (S.E) +Present")
            {
                // Holiday is tested before weekly off, so a day flagged as both with one punch is
                // labelled HOP here rather than WOP.
                Status1 = "Present On WeeklyOff"; Status = "Present On WeeklyOff"; StatusCode = "WOP"; StatusCode1 = "WOP"; Present = 1;
            }

            else if (objAttendanceLogs.AttCalculationPunch != null && objAttendanceLogs.AttCalculationPunch.Count == 1 && App_Category_ForSinglePunch == "No System Entry (S.E) +Present")
            {
                // Catch-all for one punch. It does not test comp off or restricted holiday, so
                // those days get plain "P" without their leave suffix.
                Status1 = "Present"; Status = "Present"; StatusCode = "P"; StatusCode1 = "P"; Present = 1;
            }

            else if (System.Convert.ToBoolean(objAttendanceLogs.IsOnLeave) == false && System.Convert.ToBoolean(objAttendanceLogs.WeeklyOff) == false && System.Convert.ToBoolean(objAttendanceLogs.IsOnCompOff) == false && System.Convert.ToBoolean(objAttendanceLogs.IsOnRestrictedHoliday) == false &&
                System.Convert.ToBoolean(objAttendanceLogs.Holiday) == false && objAttendanceLogs.Duration == 0)
            {
                // A working day with no leave, comp off, restricted holiday, holiday or weekly off
                // and zero minutes is fully absent. This comes before every threshold and late
                // rule, so a zero-duration working day never reaches them.
                Status1 = "Did not come"; Status = "Absent"; StatusCode = "A"; StatusCode1 = "A"; Absent = 1;
            }

            else if (System.Convert.ToBoolean(objAttendanceLogs.IsOnLeave) == false && System.Convert.ToBoolean(objAttendanceLogs.WeeklyOff) == false && System.Convert.ToBoolean(objAttendanceLogs.IsOnCompOff) == false && System.Convert.ToBoolean(objAttendanceLogs.IsOnRestrictedHoliday) == false &&
                  System.Convert.ToBoolean(objAttendanceLogs.Holiday) == false && System.Convert.ToBoolean(App_Shift_IsPartialDay) && App_Category_IsCalculateAbsentWorkdurationisLessThan_PartialDay
                  && objAttendanceLogs.Duration < App_Category_CalculateAbsentWorkdurationisLessThanMins_PartialDay
                 )
            {
                // Uses the shift's partial-day setting. The non-partial rules further down test
                // the log's own IsPartialDay instead. With a threshold of 120 and a Duration of 90
                // this gives APLD with short code "A", which also starts the backward walk.
                Status1 = "Absent for Less Work Duration for partial day"; Status = "Absent"; StatusCode = "APLD"; StatusCode1 = "A"; Absent = 1;

            }

            else if (System.Convert.ToBoolean(objAttendanceLogs.IsOnLeave) == false && System.Convert.ToBoolean(objAttendanceLogs.WeeklyOff) == false && System.Convert.ToBoolean(objAttendanceLogs.IsOnCompOff) == false && System.Convert.ToBoolean(objAttendanceLogs.IsOnRestrictedHoliday) == false &&
                  System.Convert.ToBoolean(objAttendanceLogs.Holiday) == false && System.Convert.ToBoolean(App_Shift_IsPartialDay) && App_Category_IsCalculateHalfForLessWorkDuration_PartialDay
                  && objAttendanceLogs.Duration < App_Category_CalculateHalfForLessWorkDurationMins_PartialDay
                 )
            {
                // The absent rule is tested first, so a duration under both thresholds is absent.
                // With an absent threshold of 120, a half threshold of 240 and a Duration of 200,
                // the result is ½PPLD.
                Status1 = "Half Present Less Work Duration for partial day"; Status = "1/2Present"; StatusCode = "½PPLD"; StatusCode1 = "½P"; Present = .5; Absent = .5;

            }

            else if (System.Convert.ToBoolean(objAttendanceLogs.IsOnLeave) == false && System.Convert.ToBoolean(objAttendanceLogs.WeeklyOff) == false && System.Convert.ToBoolean(objAttendanceLogs.IsOnCompOff) == false && System.Convert.ToBoolean(objAttendanceLogs.IsOnRestrictedHoliday) == false &&
            System.Convert.ToBoolean(objAttendanceLogs.Holiday) == false && System.Convert.ToBoolean(objAttendanceLogs.IsPartialDay) == false && App_Category_IsCalculateAbsentWorkdurationisLessThan
            && objAttendanceLogs.Duration < App_Category_CalculateAbsentWorkdurationisLessThanMins
           )
            {
                // Requires the log's IsPartialDay to be false. A partial-day shift whose partial
                // thresholds did not match can still fall into these full-day rules when the log
                // flag is false.
                Status1 = "Absent for Less Work Duration"; Status = "Absent"; StatusCode = "ALD"; StatusCode1 = "A"; Absent = 1;

            }

            else if (System.Convert.ToBoolean(objAttendanceLogs.IsOnLeave) == false && System.Convert.ToBoolean(objAttendanceLogs.WeeklyOff) == false && System.Convert.ToBoolean(objAttendanceLogs.IsOnCompOff) == false && System.Convert.ToBoolean(objAttendanceLogs.IsOnRestrictedHoliday) == false &&
                    System.Convert.ToBoolean(objAttendanceLogs.Holiday) == false && System.Convert.ToBoolean(objAttendanceLogs.IsPartialDay) == false && App_Category_IsCalculateHalfForLessWorkDuration
                   && objAttendanceLogs.Duration < App_Category_CalculateHalfForLessWorkDurationMins
                  )
            {
                // Reached only when the absent threshold did not match or is off. Both day
                // fractions are .5 and the short code is "½P".
                Status1 = "Half Present Less Work Duration"; Status = "1/2Present"; StatusCode = "½PLD"; StatusCode1 = "½P"; Present = .5; Absent = .5;

            }
            else if (System.Convert.ToBoolean(objAttendanceLogs.IsOnLeave) == false && System.Convert.ToBoolean(objAttendanceLogs.WeeklyOff) == false && System.Convert.ToBoolean(objAttendanceLogs.IsOnCompOff) == false && System.Convert.ToBoolean(objAttendanceLogs.IsOnRestrictedHoliday) == false &&
                    System.Convert.ToBoolean(objAttendanceLogs.Holiday) == false
                    && System.Convert.ToBoolean(objAttendanceLogs.IsPartialDay) == false
                    && App_Shift_IsMarkHalfDayTime
                    && Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + objAttendanceLogs.InTime) >= App_Shift_MarkHalfDayTime
                  )
            {
                // AttendanceDate and InTime are joined with a space and parsed as one DateTime,
                // which throws if the combined text cannot be parsed. This is reached only after
                // every duration rule failed. The detailed code matches the short-duration half
                // day, so only DetailedStatus tells the two apart.
                Status1 = "Half Present for come after MarkHalfDayTime"; Status = "1/2Present"; StatusCode = "½PLD"; StatusCode1 = "½P"; Present = .5; Absent = .5;

            }


            else if (System.Convert.ToBoolean(objAttendanceLogs.IsOnLeave) && objAttendanceLogs.LeaveStatus == "1.00" && objAttendanceLogs.Duration == 0)
            {

                // The leave covers the whole day, so Present and Absent both stay 0 and the day
                // counts as neither.
                Status1 = "on leave" + strLeaveType; Status = "on leave" + strLeaveType; StatusCode = "L" + strLeaveType; StatusCode1 = "L" + strLeaveType;
            }
            else if (System.Convert.ToBoolean(objAttendanceLogs.IsOnLeave) && objAttendanceLogs.LeaveStatus != "1.00" && objAttendanceLogs.Duration == 0)
            {
                // A part-day leave with no work at all counts the working half as absent.
                Status1 = "on leave" + strLeaveType; Status = "on leave" + strLeaveType; StatusCode = "L" + strLeaveType; StatusCode1 = "L" + strLeaveType; Absent = .5;
            }
            else if (System.Convert.ToBoolean(objAttendanceLogs.IsOnLeave) && objAttendanceLogs.LeaveStatus == "1.00" && App_Shift_IsPartialDay && App_Category_IsCalculateAbsentWorkdurationisLessThan_PartialDay && objAttendanceLogs.Duration < App_Category_CalculateAbsentWorkdurationisLessThanMins_PartialDay)
            {
                // Full leave, partial-day shift, short work. No day fraction is set, and the short
                // code stays "L" plus the suffix, so the backward walk is not started.
                Status1 = "Absent for Less Work Duration for partial day on leave" + strLeaveType; Status = "Absent on leave" + strLeaveType; StatusCode = "APLD" + strLeaveType; StatusCode1 = "L" + strLeaveType;

            }
            else if (System.Convert.ToBoolean(objAttendanceLogs.IsOnLeave) && objAttendanceLogs.LeaveStatus != "1.00" && App_Shift_IsPartialDay && App_Category_IsCalculateAbsentWorkdurationisLessThan_PartialDay && objAttendanceLogs.Duration < App_Category_CalculateAbsentWorkdurationisLessThanMins_PartialDay)
            {
                // Part-day leave with short work on a partial-day shift. Only the working half is
                // counted, as Absent .5.
                Status1 = "1/2Absent for Less Work Duration for partial day on leave" + strLeaveType; Status = "1/2Absent on leave" + strLeaveType; StatusCode = "1/2APLD" + strLeaveType; StatusCode1 = "½A" + strLeaveType; Absent = .5;
            }
            else if (System.Convert.ToBoolean(objAttendanceLogs.IsOnLeave) && objAttendanceLogs.LeaveStatus != "1.00" && App_Shift_IsPartialDay && App_Category_IsCalculateAbsentWorkdurationisLessThan_PartialDay && objAttendanceLogs.Duration >= App_Category_CalculateAbsentWorkdurationisLessThanMins_PartialDay)
            {
                // Part-day leave on a partial-day shift with Duration at or above the partial
                // absent threshold. The worked half counts as Present .5 and the leave covers the
                // rest.
                Status1 = "1/2 present for partial day on leave" + strLeaveType; Status = "½P on leave" + strLeaveType; StatusCode = "½P" + strLeaveType; StatusCode1 = "½P" + strLeaveType; Present = .5;
            }

            else if (System.Convert.ToBoolean(objAttendanceLogs.IsOnLeave) && objAttendanceLogs.LeaveStatus == "1.00" && App_Shift_IsPartialDay && App_Category_IsCalculateHalfForLessWorkDuration_PartialDay && objAttendanceLogs.Duration < App_Category_CalculateHalfForLessWorkDurationMins_PartialDay)
            {
                // Full leave with work under the partial half threshold splits the day .5 and .5,
                // although the leave covers the whole day.
                Status1 = "Half Present Less Work Duration for partial day on leave" + strLeaveType; Status = "1/2Present on leave" + strLeaveType; StatusCode = "½PPLD" + strLeaveType; StatusCode1 = "½P" + strLeaveType; Present = .5; Absent = .5;

            }
            else if (System.Convert.ToBoolean(objAttendanceLogs.IsOnLeave) && objAttendanceLogs.LeaveStatus == "1.00" && App_Category_IsCalculateAbsentWorkdurationisLessThan
            && objAttendanceLogs.Duration < App_Category_CalculateAbsentWorkdurationisLessThanMins
           )
            {
                // Full leave with work under the full-day absent threshold. No day fraction is
                // set, and the short code remains the leave code.
                Status1 = "Absent for Less Work Duration on leave" + strLeaveType; Status = "Absent On Leave" + strLeaveType; StatusCode = "ALD" + strLeaveType; StatusCode1 = "L" + strLeaveType;

            }
            else if (System.Convert.ToBoolean(objAttendanceLogs.IsOnLeave) && objAttendanceLogs.LeaveStatus != "1.00" && App_Category_IsCalculateAbsentWorkdurationisLessThan
                   && objAttendanceLogs.Duration < App_Category_CalculateAbsentWorkdurationisLessThanMins
                  )
            {
                // Part-day leave with short work counts only its working half, as Absent .5.
                Status1 = "1/2Absent for Less Work Duration on leave" + strLeaveType; Status = "1/2Absent On Leave" + strLeaveType; StatusCode = "1/2ALD" + strLeaveType; StatusCode1 = "½A" + strLeaveType; Absent = .5;

            }
            else if (System.Convert.ToBoolean(objAttendanceLogs.IsOnLeave) && objAttendanceLogs.LeaveStatus != "1.00" && App_Category_IsCalculateHalfForLessWorkDuration
                   && objAttendanceLogs.Duration >= App_Category_CalculateAbsentWorkdurationisLessThanMins
                  )
            {
                // Reached by a part-day leave when the half-duration setting is on and Duration is
                // at least the full-day absent threshold. Present .5 pairs with the leave half.
                Status1 = "½Present on leave" + strLeaveType; Status = "½Present On Leave" + strLeaveType; StatusCode = "½P" + strLeaveType; StatusCode1 = "½P" + strLeaveType; Present = .5;
            }

            else if (System.Convert.ToBoolean(objAttendanceLogs.IsOnLeave) && objAttendanceLogs.LeaveStatus == "1.00" && App_Category_IsCalculateHalfForLessWorkDuration
                 && objAttendanceLogs.Duration < App_Category_CalculateHalfForLessWorkDurationMins
                )
            {
                // Full leave with work under the half threshold splits .5 and .5, matching the
                // working-day half rule but keeping the leave suffix.
                Status1 = "Half Present Less Work Duration on leave" + strLeaveType; Status = "1/2Present On Leave" + strLeaveType; StatusCode = "½PLD" + strLeaveType; StatusCode1 = "½P" + strLeaveType; Present = .5; Absent = .5;

            }

            else if (System.Convert.ToBoolean(objAttendanceLogs.IsOnLeave) && objAttendanceLogs.LeaveStatus == "1.00" && objAttendanceLogs.Duration > 0)
            {
                // Any work on a full-day leave that passed the shortfall checks counts as fully
                // present, with the leave suffix kept for reference.
                Status1 = "Present On leave" + strLeaveType; Status = "Present On leave" + strLeaveType; StatusCode = "P" + strLeaveType; StatusCode1 = "P" + strLeaveType; Present = 1;
            }

            else if (System.Convert.ToBoolean(objAttendanceLogs.IsOnRestrictedHoliday) && objAttendanceLogs.Duration == 0)
            {
                // Both codes are only the suffix, for example "(½X)" for a half-day type X. When
                // LeaveStatus matched none of the four texts, both codes are empty.
                Status1 = "on Restricted Holiday" + strLeaveType; Status = "on Restricted Holiday" + strLeaveType; StatusCode = strLeaveType; StatusCode1 = strLeaveType;
            }
            else if (System.Convert.ToBoolean(objAttendanceLogs.IsOnRestrictedHoliday) && App_Shift_IsPartialDay && App_Category_IsCalculateAbsentWorkdurationisLessThan_PartialDay
                     && objAttendanceLogs.Duration < App_Category_CalculateAbsentWorkdurationisLessThanMins_PartialDay
                    )
            {
                // Unlike leave, short work on a restricted holiday or comp off counts as a full
                // absence (Absent = 1), though the short code still carries only the leave suffix.
                Status1 = "Absent for Less Work Duration for partial day on Restricted Holiday" + strLeaveType; Status = "Absent on Restricted Holiday" + strLeaveType; StatusCode = "APLD" + strLeaveType; StatusCode1 = strLeaveType; Absent = 1;

            }
            else if (System.Convert.ToBoolean(objAttendanceLogs.IsOnRestrictedHoliday) && App_Shift_IsPartialDay && App_Category_IsCalculateHalfForLessWorkDuration_PartialDay
                 && objAttendanceLogs.Duration < App_Category_CalculateHalfForLessWorkDurationMins_PartialDay
                )
            {
                // Restricted holiday with work under the partial half threshold. It mirrors the
                // working-day half rule but keeps the suffix.
                Status1 = "Half Present Less Work Duration for partial day on Restricted Holiday" + strLeaveType; Status = "1/2Present on Restricted Holiday" + strLeaveType; StatusCode = "½PPLD" + strLeaveType; StatusCode1 = "½P" + strLeaveType; Present = .5; Absent = .5;

            }
            else if (System.Convert.ToBoolean(objAttendanceLogs.IsOnRestrictedHoliday) && App_Category_IsCalculateAbsentWorkdurationisLessThan
                      && objAttendanceLogs.Duration < App_Category_CalculateAbsentWorkdurationisLessThanMins
                     )
            {
                // Short work on a full-day shift. As in the partial rule above, the whole day is
                // absent while the short code is only the suffix.
                Status1 = "Absent for Less Work Duration on Restricted Holiday" + strLeaveType; Status = "Absent On Restricted Holiday" + strLeaveType; StatusCode = "ALD" + strLeaveType; StatusCode1 = strLeaveType; Absent = 1;

            }
            else if (System.Convert.ToBoolean(objAttendanceLogs.IsOnRestrictedHoliday) && App_Category_IsCalculateHalfForLessWorkDuration
                     && objAttendanceLogs.Duration < App_Category_CalculateHalfForLessWorkDurationMins
                    )
            {
                // Reached only when the absent threshold did not match or is off.
                Status1 = "Half Present Less Work Duration on Restricted Holiday" + strLeaveType; Status = "1/2Present On Restricted Holiday" + strLeaveType; StatusCode = "½PLD" + strLeaveType; StatusCode1 = "½P" + strLeaveType; Present = .5; Absent = .5;

            }

            else if (System.Convert.ToBoolean(objAttendanceLogs.IsOnRestrictedHoliday) && objAttendanceLogs.Duration > 0)
            {
                // Any remaining positive duration on a restricted holiday counts as fully present,
                // with the suffix kept.
                Status1 = "Present On Restricted Holiday" + strLeaveType; Status = "Present On Restricted Holiday" + strLeaveType; StatusCode = "P" + strLeaveType; StatusCode1 = "P" + strLeaveType; Present = 1;
            }



            else if (System.Convert.ToBoolean(objAttendanceLogs.IsOnCompOff) && objAttendanceLogs.Duration == 0)
            {
                // Comp off with no work mirrors the restricted holiday case: both codes are just
                // the suffix, and no day fraction is set.
                Status1 = "On Comp Off" + strLeaveType; Status = "On Comp Off" + strLeaveType; StatusCode = strLeaveType; StatusCode1 = strLeaveType;
            }

            else if (System.Convert.ToBoolean(objAttendanceLogs.IsOnCompOff) && App_Shift_IsPartialDay && App_Category_IsCalculateAbsentWorkdurationisLessThan_PartialDay
                     && objAttendanceLogs.Duration < App_Category_CalculateAbsentWorkdurationisLessThanMins_PartialDay
                    )
            {
                // Comp off branches follow the same order as the restricted holiday ones: absent
                // partial, half partial, absent full, half full, then present.
                Status1 = "Absent for Less Work Duration for partial day on Comp Off" + strLeaveType; Status = "Absent on Comp Off" + strLeaveType; StatusCode = "APLD" + strLeaveType; StatusCode1 = strLeaveType; Absent = 1;

            }
            else if (System.Convert.ToBoolean(objAttendanceLogs.IsOnCompOff) && App_Shift_IsPartialDay && App_Category_IsCalculateHalfForLessWorkDuration_PartialDay
                 && objAttendanceLogs.Duration < App_Category_CalculateHalfForLessWorkDurationMins_PartialDay
                )
            {
                Status1 = "Half Present Less Work Duration for partial day on Comp Off" + strLeaveType; Status = "1/2Present on Comp Off" + strLeaveType; StatusCode = "½PPLD" + strLeaveType; StatusCode1 = "½P" + strLeaveType; Present = .5; Absent = .5;

            }
            else if (System.Convert.ToBoolean(objAttendanceLogs.IsOnCompOff) && App_Category_IsCalculateAbsentWorkdurationisLessThan
                      && objAttendanceLogs.Duration < App_Category_CalculateAbsentWorkdurationisLessThanMins
                     )
            {
                // Full absence on comp off, with the short code reduced to the suffix.
                Status1 = "Absent for Less Work Duration on Comp Off" + strLeaveType; Status = "Absent On Comp Off" + strLeaveType; StatusCode = "ALD" + strLeaveType; StatusCode1 = strLeaveType; Absent = 1;

            }
            else if (System.Convert.ToBoolean(objAttendanceLogs.IsOnCompOff) && App_Category_IsCalculateHalfForLessWorkDuration
                     && objAttendanceLogs.Duration < App_Category_CalculateHalfForLessWorkDurationMins
                    )
            {
                Status1 = "Half Present Less Work Duration on Comp Off" + strLeaveType; Status = "1/2Present On Comp Off" + strLeaveType; StatusCode = "½PLD" + strLeaveType; StatusCode1 = "½P" + strLeaveType; Present = .5; Absent = .5;

            }

            else if (System.Convert.ToBoolean(objAttendanceLogs.IsOnCompOff) && objAttendanceLogs.Duration > 0)
            {
                // Any remaining positive duration on comp off counts as fully present.
                Status1 = "Present On Comp Off" + strLeaveType; Status = "Present On Comp Off" + strLeaveType; StatusCode = "P" + strLeaveType; StatusCode1 = "P" + strLeaveType; Present = 1;
            }

            else if (System.Convert.ToBoolean(objAttendanceLogs.Holiday) && App_Category_IsPrefixMarkWOAndHAbsent && (PreviousDayStatus == "A" || PreviousDayStatus == "WOA" || PreviousDayStatus == "HOA"))
            {
                // Leave, comp off and restricted holiday branches all come earlier, so this
                // applies only to off days without them. Duration is not tested, so a worked
                // holiday still becomes HOA when the previous stored status is A, WOA or HOA and
                // single punch did not match. Because WOA and HOA count, a run of off days after
                // an absence can each turn absent when processed in date order.
                Status1 = "Prefix Holiday Absent"; Status = "Absent"; StatusCode = "HOA"; StatusCode1 = "HOA"; Absent = 1;
            }
            else if (System.Convert.ToBoolean(objAttendanceLogs.WeeklyOff) && App_Category_IsPrefixMarkWOAndHAbsent && (PreviousDayStatus == "A" || PreviousDayStatus == "WOA" || PreviousDayStatus == "HOA"))
            {
                // Holiday is tested first, so a day flagged as both holiday and weekly off becomes
                // HOA rather than WOA.
                Status1 = "Prefix Weekly Off Absent"; Status = "Absent"; StatusCode = "WOA"; StatusCode1 = "WOA"; Absent = 1;
            }
            else if (System.Convert.ToBoolean(objAttendanceLogs.Holiday) && App_Category_IsSuffixMarkWOAndHAbsent && (NextDayStatus == "A" || NextDayStatus == "WOA" || NextDayStatus == "HOA"))
            {
                // Depends on the status stored for the next day at the moment this runs. The
                // backward walk below is the other path, updating earlier off days once a later
                // absence is computed.
                Status1 = "Suffix Holiday Absent"; Status = "Absent"; StatusCode = "HOA"; StatusCode1 = "HOA"; Absent = 1;
            }

            else if (System.Convert.ToBoolean(objAttendanceLogs.WeeklyOff) && App_Category_IsSuffixMarkWOAndHAbsent && (NextDayStatus == "A" || NextDayStatus == "WOA" || NextDayStatus == "HOA"))
            {
                Status1 = "Suffix Weekly Off Absent"; Status = "Absent"; StatusCode = "WOA"; StatusCode1 = "WOA"; Absent = 1;
            }

            else if (System.Convert.ToBoolean(objAttendanceLogs.Holiday) && App_Category_IsBothMarkWOAndHAbsent && PreviousDayStatus == "A" && NextDayStatus == "A")
            {
                // Unlike the prefix and suffix rules, both neighbours must be exactly "A". A
                // previous A with a next WOA does not match.
                Status1 = "Both Suffix and Prefix Holiday Absent"; Status = "Absent"; StatusCode = "HOA"; StatusCode1 = "HOA"; Absent = 1;
            }

            else if (System.Convert.ToBoolean(objAttendanceLogs.WeeklyOff) && App_Category_IsBothMarkWOAndHAbsent && PreviousDayStatus == "A" && NextDayStatus == "A")
            {
                Status1 = "Both Suffix and Prefix Weekly Off Absent"; Status = "Absent"; StatusCode = "WOA"; StatusCode1 = "WOA"; Absent = 1;
            }

            else if (System.Convert.ToBoolean(objAttendanceLogs.Holiday) && objAttendanceLogs.Duration == 0)
            {
                // Zero work on a holiday is neutral, so neither Present nor Absent is set.
                Status1 = "On Holiday"; Status = "On Holiday"; StatusCode = "HO"; StatusCode1 = "HO";
            }
            else if (System.Convert.ToBoolean(objAttendanceLogs.Holiday) && App_Shift_IsPartialDay && App_Category_IsCalculateAbsentWorkdurationisLessThan_PartialDay
                                 && objAttendanceLogs.Duration < App_Category_CalculateAbsentWorkdurationisLessThanMins_PartialDay
                                )
            {
                // Short work on a holiday or weekly off is labelled absent but sets no Absent
                // fraction. The day is still not counted against the employee.
                Status1 = "Absent for Less Work Duration for partial day on Holiday"; Status = "Absent on Holiday"; StatusCode = "APLD(HO)"; StatusCode1 = "HOA";
            }

            else if (System.Convert.ToBoolean(objAttendanceLogs.Holiday) && App_Shift_IsPartialDay && App_Category_IsCalculateHalfForLessWorkDuration_PartialDay
                 && objAttendanceLogs.Duration < App_Category_CalculateHalfForLessWorkDurationMins_PartialDay
                )
            {
                // Half work on an off day records only Present = .5. The other half stays
                // unassigned rather than absent.
                Status1 = "Half Present Less Work Duration for partial day on Holiday"; Status = "1/2Present on Holiday"; StatusCode = "½PPLD(HO)"; StatusCode1 = "½P(HO)"; Present = .5;

            }
            else if (System.Convert.ToBoolean(objAttendanceLogs.Holiday) && App_Shift_IsPartialDay && App_Category_IsCalculateHalfForLessWorkDuration_PartialDay
                 && objAttendanceLogs.Duration > App_Category_CalculateHalfForLessWorkDurationMins_PartialDay
                )
            {
                // Needs Duration strictly above the partial half threshold. A duration exactly
                // equal to it falls through to the full-day holiday rules below.
                Status1 = "Present On Holiday"; Status = "Present On Holiday"; StatusCode = "HOP"; StatusCode1 = "HOP"; Present = 1;

            }
            else if (System.Convert.ToBoolean(objAttendanceLogs.Holiday) && App_Category_IsCalculateAbsentWorkdurationisLessThan
                      && objAttendanceLogs.Duration < App_Category_CalculateAbsentWorkdurationisLessThanMins
                     )
            {
                // The short code is "HOA", but no Absent fraction is set, unlike the prefix and
                // suffix HOA branches.
                Status1 = "Absent for Less Work Duration on Holiday"; Status = "Absent On Holiday"; StatusCode = "ALD(HO)"; StatusCode1 = "HOA";

            }

            else if (System.Convert.ToBoolean(objAttendanceLogs.Holiday) && App_Category_IsCalculateHalfForLessWorkDuration
                     && objAttendanceLogs.Duration < App_Category_CalculateHalfForLessWorkDurationMins
                    )
            {
                // Only Present .5 is set. The unworked half of a holiday is not counted as absent.
                Status1 = "Half Present Less Work Duration on Holiday"; Status = "1/2Present On Holiday"; StatusCode = "½PLD(HO)"; StatusCode1 = "½P(HO)"; Present = .5;

            }
            else if (System.Convert.ToBoolean(objAttendanceLogs.Holiday) && objAttendanceLogs.Duration > 0)
            {
                // Any remaining positive duration on a holiday counts as fully present, as HOP.
                Status1 = "Present On Holiday"; Status = "Present On Holiday"; StatusCode = "HOP"; StatusCode1 = "HOP"; Present = 1;
            }



            else if (System.Convert.ToBoolean(objAttendanceLogs.WeeklyOff) && objAttendanceLogs.Duration == 0)
            {
                // Zero work on a weekly off is neutral. The weekly off rules repeat the holiday
                // order with WO codes.
                Status1 = "On WeeklyOff"; Status = "On WeeklyOff"; StatusCode = "WO"; StatusCode1 = "WO";
            }
            else if (System.Convert.ToBoolean(objAttendanceLogs.WeeklyOff) && App_Shift_IsPartialDay && App_Category_IsCalculateAbsentWorkdurationisLessThan_PartialDay
                                 && objAttendanceLogs.Duration < App_Category_CalculateAbsentWorkdurationisLessThanMins_PartialDay
                                )
            {
                // The short code is "WOA", but no Absent fraction is set, unlike the prefix and
                // suffix WOA branches.
                Status1 = "Absent for Less Work Duration for partial day on WeeklyOff"; Status = "Absent on WeeklyOff"; StatusCode = "APLD(WO)"; StatusCode1 = "WOA";
            }

            else if (System.Convert.ToBoolean(objAttendanceLogs.WeeklyOff) && App_Shift_IsPartialDay && App_Category_IsCalculateHalfForLessWorkDuration_PartialDay
                 && objAttendanceLogs.Duration < App_Category_CalculateHalfForLessWorkDurationMins_PartialDay
                )
            {
                Status1 = "Half Present Less Work Duration for partial day on WeeklyOff"; Status = "1/2Present on WeeklyOff"; StatusCode = "½PPLD(WO)"; StatusCode1 = "½P(WO)"; Present = .5;

            }
            else if (System.Convert.ToBoolean(objAttendanceLogs.WeeklyOff) && App_Shift_IsPartialDay && App_Category_IsCalculateHalfForLessWorkDuration_PartialDay
                 && objAttendanceLogs.Duration > App_Category_CalculateHalfForLessWorkDurationMins_PartialDay
                )
            {
                // As with holidays, a duration exactly at the partial half threshold skips this
                // and falls to the full-day rules.
                Status1 = "Present On WeeklyOff"; Status = "Present On WeeklyOff"; StatusCode = "WOP"; StatusCode1 = "WOP"; Present = 1;

            }
            else if (System.Convert.ToBoolean(objAttendanceLogs.WeeklyOff) && App_Category_IsCalculateAbsentWorkdurationisLessThan
                      && objAttendanceLogs.Duration < App_Category_CalculateAbsentWorkdurationisLessThanMins
                     )
            {
                // Labelled absent without setting an Absent fraction.
                Status1 = "Absent for Less Work Duration on WeeklyOff"; Status = "Absent On WeeklyOff"; StatusCode = "ALD(WO)"; StatusCode1 = "WOA";

            }

            else if (System.Convert.ToBoolean(objAttendanceLogs.WeeklyOff) && App_Category_IsCalculateHalfForLessWorkDuration
                     && objAttendanceLogs.Duration < App_Category_CalculateHalfForLessWorkDurationMins
                    )
            {
                // Only Present .5 is set for half work on a weekly off.
                Status1 = "Half Present Less Work Duration on WeeklyOff"; Status = "1/2Present On WeeklyOff"; StatusCode = "½PLD(WO)"; StatusCode1 = "½P(WO)"; Present = .5;

            }
            else if (System.Convert.ToBoolean(objAttendanceLogs.WeeklyOff) && objAttendanceLogs.Duration > 0)
            {
                // Any remaining positive duration on a weekly off counts as fully present, as WOP.
                Status1 = "Present On WeeklyOff"; Status = "Present On WeeklyOff"; StatusCode = "WOP"; StatusCode1 = "WOP"; Present = 1;
            }


            else if (App_Category_IsMark && NoofDaysLate >= App_Category_LateDay && App_Category_AbsentType == "Half Day" && ((App_Category_IsMarkHalfDay_LateBy && objAttendanceLogs.LateBy >= App_Category_MarkHalfDay_LateByMins) || (App_Category_IsMarkHalfDay_EarlyGoing && objAttendanceLogs.EarlyBy >= App_Category_MarkHalfDay_EarlyGoing)))
            {
                // Continuous late with the Half Day setting, plus a late or early half-day
                // trigger, makes the whole day absent as two halves. With LateDay 3, a month count
                // of 3 and LateBy 130 against a 120 threshold, the result is "½A+½A".
                Status1 = "Continuous Late and  Mark Half Day Late By/Early By"; Status = "½Absent+½Absent"; StatusCode = "½A+½A"; StatusCode1 = "½A+½A"; Absent = 1;
            }

            else if (App_Category_IsMark && NoofDaysLate >= App_Category_LateDay && App_Category_AbsentType == "Half Day")
            {
                // Continuous late with the Half Day setting but no late or early trigger gives a
                // plain half day, ½PCL.
                Status1 = "Continuous Late Half Day Present"; Status = "1/2Present"; StatusCode = "½PCL"; StatusCode1 = "½P"; Present = .5; Absent = .5;
            }
            else if (App_Category_IsMark && NoofDaysLate >= App_Category_LateDay && App_Category_AbsentType == "Full Day")
            {
                // AbsentType is compared to exact text. A value other than "Half Day" or "Full
                // Day" disables all three continuous-late branches.
                Status1 = "Continuous Late Absent"; Status = "Absent"; StatusCode = "ACL"; StatusCode1 = "A"; Absent = 1;
            }

            else if (App_Category_IsMarkHalfDay_LateBy && objAttendanceLogs.LateBy >= App_Category_MarkHalfDay_LateByMins)
            {
                // Outside the continuous-late rules, a late arrival at or past the threshold gives
                // a half day first. The nested test below can then turn it into a full absence.
                Status1 = "Mark Half Day Late By"; Status = "1/2Present"; StatusCode = "½PL"; StatusCode1 = "½P"; Present = .5; Absent = .5;
                // EarlyBy is compared straight against the early-going setting value, which acts
                // as the threshold in minutes here.
                if (App_Category_IsMarkHalfDay_EarlyGoing && objAttendanceLogs.EarlyBy >= App_Category_MarkHalfDay_EarlyGoing)
                {
                    // Present must be reset to 0, because the line above already set it to .5.
                    Status1 = "Mark Half Day Late By and  Mark Half Day Early By"; Status = "½Absent+½Absent"; StatusCode = "½A+½A"; StatusCode1 = "½A+½A"; Present = 0; Absent = 1;
                }
            }

            else if (App_Category_IsMarkHalfDay_EarlyGoing && objAttendanceLogs.EarlyBy >= App_Category_MarkHalfDay_EarlyGoing)
            {
                // Early leaving alone gives a half day, ½PE.
                Status1 = "Mark Half Day Early By"; Status = "1/2Present"; StatusCode = "½PE"; StatusCode1 = "½P"; Present = .5; Absent = .5;
            }
            else
            {
                // Reached by a day that matched no rule above, such as a working day with enough
                // minutes, on time, and with no off-day or leave flag.
                Status1 = "Present"; Status = "Present"; StatusCode = "P"; StatusCode1 = "P"; Present = 1;
            }


            // When today is absent under the suffix rule, earlier off days are marked absent in
            // storage. The walk starts at the day before and goes back to the 8th day before: for
            // the 10th it checks the 9th down to the 2nd. It stops at the first stored status that
            // is not WO or HO, so only an unbroken run of off days directly before the absence is
            // changed.
            if (App_Category_IsSuffixMarkWOAndHAbsent && StatusCode1 == "A")
            {
                // The time part is dropped, so each step lands on midnight and the keys built
                // below are plain dates.
                todaysDate = Convert.ToDateTime(objAttendanceLogs.AttendanceDate).Date;
                todaysDate = todaysDate.AddDays(-1);
                // endDate is fixed from the already moved cursor, giving eight days in all, from
                // the cursor day down to endDate inclusive.
                endDate = todaysDate.AddDays(-7);
                // The cursor moves back one day per pass, and the loop ends once it passes endDate
                // or the break below fires.
                for (; endDate <= todaysDate; todaysDate = todaysDate.AddDays(-1))
                {
                    // The lookup reads the already stored status. Days already rewritten to WOA or
                    // HOA stop the walk, so repeated runs do not rewrite them again.
                    RefStatus = GetEmployeeStatusDateWise(objAttendanceLogs.EmployeeId, todaysDate.ToString("yyyy-MM-dd"));
                    // Only the exact stored codes "WO" and "HO" are rewritten. Worked off days
                    // such as WOP or HOP stop the walk.
                    if (RefStatus == "WO")
                    {
                        // This writes straight to storage for the earlier date, independent of the
                        // object returned for today. The values match the codes the prefix and
                        // suffix branches above would assign.
                        UpdateAttendanceLogs(todaysDate.ToString("yyyy-MM-dd"), objAttendanceLogs.EmployeeId.ToString(), "Suffix Weekly Off Absent", "Absent", "WOA", "WOA", "1");
                    }
                    else if (RefStatus == "HO")
                    {
                        // Holiday days get the same wording as the Suffix Holiday Absent branch,
                        // and "1" is passed as the last argument just as for weekly offs.
                        UpdateAttendanceLogs(todaysDate.ToString("yyyy-MM-dd"), objAttendanceLogs.EmployeeId.ToString(), "Suffix Holiday Absent", "Absent", "HOA", "HOA", "1");
                    }
                    else
                    {
                        // The first day that is not a plain off day ends the walk, so off days
                        // separated from the absence by a working day are left alone.
                        break;
                    }
                }
            }


            // Everything above only sets locals, and the object is changed here in one step.
            // Callers persist it; this method does not save today's row itself.
            objAttendanceLogs.Status = Status;
            // Status and DetailedStatus take the short and long labels.
            objAttendanceLogs.DetailedStatus = Status1;
            // The short code is written to StatusCode and the detailed code to DetailedStatusCode,
            // following the mapping noted at the top of the method.
            objAttendanceLogs.StatusCode = StatusCode1;
            objAttendanceLogs.DetailedStatusCode = StatusCode;
            // The fractions are written even when they are both 0, replacing any values already on
            // the object.
            objAttendanceLogs.Present = Present;
            objAttendanceLogs.Absent = Absent;
        }
    }
}
