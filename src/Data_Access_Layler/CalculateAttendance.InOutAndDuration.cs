/*
 * Works out one employee's attendance for a single day from that day's punches. The shift is held
 * in the App_Shift_* fields, which either come from the nearest-starting shift on off days or are
 * narrowed to partial-day hours. From the punches the code sets in and out times, adds a system
 * out punch for single-punch days when the category asks for one, and then derives worked minutes,
 * late and early minutes, overtime and comp-off. The methods share state through the App_Shift_*
 * and App_Category_* fields and objAttCalculationPunchDataView, so the shift fields must be loaded
 * before isAttPartialDay and GetEmployeeWorkDuration read them. The punch view,
 * AttCalculationPunch and PunchRecords each describe the day's punches, and different steps read
 * different ones of them.
 */
#region Directives
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;

using eTimeMate;
using eTimeMate_Library;
using Microsoft.SqlServer.Server;
using System.Data.SqlTypes;
using System.Data.SqlClient;
#endregion

namespace eTimeMate_Library.Data_Access_Layler
{
    public partial class CalculateAttendance : eTimeMate.DatabaseGlobal
    {
        /// <summary>
        /// Picks the shift from Global_ShiftDetails whose BeginTime is closest, in absolute
        /// minutes, to the day's first punch, then loads every App_Shift_* field from that row. For
        /// example, a first punch at 08:50 against shifts beginning at 09:00 and 14:00 gives
        /// differences of 10 and 310, so the 09:00 shift wins. If two shifts tie, IndexOf returns
        /// the earlier row. Every time is built by joining AttendanceDate with the row's clock
        /// time, so all shift times fall on the attendance date. An empty Global_ShiftDetails makes
        /// Min throw InvalidOperationException.
        /// </summary>
        private void GetEmployeeAutoShiftOnWeeklyOff_Holiday(ClassObj.AttendanceLogs objAttendanceLogs)
        {
            // With no punches nothing is chosen, and the previously loaded App_Shift_* values stay
            // in place.
            if (objAttCalculationPunchDataView.Count > 0)
            {
                List<double> numDiffList = new List<double>();
                double minDiff = 0;
                // ToTable copies the view in its current order, so row 0 is the same first punch
                // that the view shows first.
                string punchBeginTime = objAttCalculationPunchDataView.ToTable().Rows[0]["LogDate"].ToString();
                string shiftBeginTime;
                double diffMins;
                foreach (DataRow dr in Global_ShiftDetails.Rows)
                {
                    shiftBeginTime = objAttendanceLogs.AttendanceDate + " " + dr["BeginTime"];
                    diffMins = CommonFunction.DateDiff(DateInterval.Minute, punchBeginTime, shiftBeginTime);
                    numDiffList.Add(Math.Abs(diffMins));
                }
                // numDiffList is filled in the same order as Global_ShiftDetails.Rows, so the
                // index of the smallest difference is also the index of the matching shift row.
                minDiff = numDiffList.Min();
                int i = numDiffList.IndexOf(minDiff);
                DataRow row = Global_ShiftDetails.Rows[i];
                App_Shift_ShiftId = Convert.ToInt16(row["ShiftId"]);
                App_Shift_BeginTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + row["BeginTime"].ToString());
                App_Shift_EndTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + row["EndTime"].ToString());
                App_Shift_Break1 = Convert.ToBoolean(row["Break1"]);
                App_Shift_Break2 = Convert.ToBoolean(row["Break2"]);
                App_Shift_Break1BeginTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + row["Break1BeginTime"].ToString());
                App_Shift_Break1EndTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + row["Break1EndTime"].ToString());
                App_Shift_Break2BeginTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + row["Break2BeginTime"].ToString());
                App_Shift_Break2EndTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + row["Break2EndTime"].ToString());
                App_Shift_IsGraceTimeApplicable = Convert.ToBoolean(row["IsGraceTimeApplicable"]);
                App_Shift_GraceTime = Convert.ToInt16(row["GraceTime"]);
                App_Shift_ShiftDuration = Convert.ToInt16(row["ShiftDuration"]);
                App_Shift_Break1Duration = Convert.ToInt16(row["Break1Duration"]);
                App_Shift_Break2Duration = Convert.ToInt16(row["Break2Duration"]);
                App_Shift_PunchBeginDuration = Convert.ToInt16(row["PunchBeginDuration"]);
                App_Shift_PunchEndDuration = Convert.ToInt16(row["PunchEndDuration"]);
                App_Shift_IsPunchBeginDuration = Convert.ToBoolean(row["IsPunchBeginDuration"]);
                App_Shift_IsPunchEndDuration = Convert.ToBoolean(row["IsPunchEndDuration"]);
                App_Shift_IsPartialDayApplicable = Convert.ToBoolean(row["IsPartialDayApplicable"]);
                App_Shift_PartialDay = Convert.ToString(row["PartialDay"]);
                App_Shift_PartialDayBeginTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + row["PartialDayBeginTime"]);
                App_Shift_PartialDayEndTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + row["PartialDayEndTime"]);
                // The chosen shift id is written back to the log, which stores the auto-selected
                // shift with the day's record.
                objAttendanceLogs.ShiftId = App_Shift_ShiftId;
                App_Shift_HalfDayDays = Convert.ToString(row["HalfDayDays"]);
                App_Shift_IsMarkHalfDayTime = Convert.ToBoolean(row["IsMarkHalfDayTime"]);
                App_Shift_MarkHalfDayTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + row["MarkHalfDayTime"].ToString());
            }
        }

        /// <summary>
        /// Turns the day into a partial day only when three things hold: partial days apply to the
        /// shift, the date's weekday name (for example "Saturday") equals App_Shift_PartialDay, and
        /// App_Shift_HalfDayDays contains the text GetDateForWeekDay returns for the date. That
        /// last test is a substring check on a string. When the day qualifies, the shift window is
        /// replaced by the partial-day times and the duration is recomputed, so 09:00 to 13:00
        /// gives 240 minutes. GetEmployeeWorkDuration reads App_Shift_IsPartialDay and these times,
        /// so this method has to run before it to have any effect.
        /// </summary>
        public void isAttPartialDay(ClassObj.AttendanceLogs objAttendanceLogs)
        {
            if (App_Shift_IsPartialDayApplicable && ((DayOfWeek)Convert.ToDateTime(objAttendanceLogs.AttendanceDate).DayOfWeek).ToString() == App_Shift_PartialDay && App_Shift_HalfDayDays.Contains(GetDateForWeekDay(Convert.ToDateTime(objAttendanceLogs.AttendanceDate))))
            {
                // The flag is set here but not cleared here. When it is true,
                // GetEmployeeWorkDuration skips the break deduction.
                App_Shift_IsPartialDay = true;
                App_Shift_BeginTime = App_Shift_PartialDayBeginTime;
                App_Shift_EndTime = App_Shift_PartialDayEndTime;
                App_Shift_ShiftDuration = Convert.ToInt16(CommonFunction.DateDiff(DateInterval.Minute, App_Shift_BeginTime, App_Shift_EndTime));
                objAttendanceLogs.IsPartialDay = 1;
            }
        }

        /// <summary>
        /// Fills InTime and OutTime as "HH:mm" text, plus the device ids, from the punch view. The
        /// first row gives the in punch and, with two or more rows, the last row gives the out
        /// punch. A day with one punch is then handled according to App_Category_ForSinglePunch,
        /// which is matched exactly against four policy strings; any other value leaves OutTime
        /// unset.
        /// </summary>
        public void GetEmployeeIntime_OutTime_InDeviceId_OutDeviceId(ClassObj.AttendanceLogs objAttendanceLogs)
        {
            if (objAttCalculationPunchDataView.Count > 0)
            {
                objAttendanceLogs.InTime = Convert.ToDateTime(objAttCalculationPunchDataView[0]["LogDate"]).ToString("HH:mm");
                objAttendanceLogs.InDeviceId = Convert.ToInt16(objAttCalculationPunchDataView[0]["DeviceId"]);
            }
            if (objAttCalculationPunchDataView.Count > 1)
            {
                int lastIndex = objAttCalculationPunchDataView.Count;
                objAttendanceLogs.OutTime = Convert.ToDateTime(objAttCalculationPunchDataView[lastIndex - 1]["LogDate"]).ToString("HH:mm");
                objAttendanceLogs.OutDeviceId = Convert.ToInt16(objAttCalculationPunchDataView[lastIndex - 1]["DeviceId"]);
                // When first and last punch are not used, the out time comes instead from the last
                // row marked "out", because the loop keeps overwriting it. If there is no such
                // row, OutTime stays "" while OutDeviceId keeps the value from the last row.
                if (!App_Category_IsConsiderFirstAndLastPunch)
                {
                    objAttendanceLogs.OutTime = "";
                    foreach (DataRowView dRowView in objAttCalculationPunchDataView)
                    {
                        if (dRowView["AttDirection"].ToString() == "out")
                        {
                            objAttendanceLogs.OutTime = Convert.ToDateTime(dRowView["LogDate"]).ToString("HH:mm");
                            objAttendanceLogs.OutDeviceId = Convert.ToInt16(dRowView["DeviceId"]);
                        }
                    }
                }
            }
            // With a single punch, the two system-entry policies add a second, synthetic out punch
            // to the view, to AttCalculationPunch and to PunchRecords. This lets the later
            // duration and missed-punch logic see an in/out pair.
            if (objAttCalculationPunchDataView.Count == 1)
            {
                DateTime date = new DateTime();
                DataRowView drv;
                if (App_Category_ForSinglePunch == "In punch + 1 mins")
                {
                    // Column 1 of the view holds the punch time, so an in punch at 09:12 produces
                    // a system out at 09:13, shown as "09:13(SE)".
                    date = Convert.ToDateTime(objAttCalculationPunchDataView[0][1]).AddMinutes(1);
                    // The new row's columns are set by position: 0 holds the employee, 1 the time,
                    // 2 device 4, 5 the "out" direction and 8 the "SE" marker. Changing the view's
                    // column order would put these values in the wrong columns.
                    drv = objAttCalculationPunchDataView.AddNew();
                    drv.BeginEdit();
                    drv[0] = objAttendanceLogs.EmployeeId;
                    drv[1] = date;
                    drv[2] = 4;
                    drv[3] = 0;
                    drv[4] = "System Entry";
                    drv[5] = "out";
                    drv[6] = "0";
                    drv[7] = "0";
                    drv[8] = "SE";
                    drv.EndEdit();
                    objAttendanceLogs.AttCalculationPunch.Add(date);
                    objAttendanceLogs.OutTime = date.ToString("HH:mm") + "(SE)";
                    objAttendanceLogs.OutDeviceId = 4;
                    objAttendanceLogs.PunchRecords = objAttendanceLogs.PunchRecords + date.ToString("HH:mm") + "(out)";
                }
                else if (App_Category_ForSinglePunch == "Shift End Time")
                {
                    // The system out is placed at the shift end. If isAttPartialDay has already
                    // run, that is the partial-day end.
                    date = App_Shift_EndTime;
                    drv = objAttCalculationPunchDataView.AddNew();
                    drv.BeginEdit();
                    drv[0] = objAttendanceLogs.EmployeeId;
                    drv[1] = date;
                    drv[2] = 4;
                    drv[3] = 0;
                    drv[4] = "System Entry";
                    drv[5] = "out";
                    drv[6] = "0";
                    drv[7] = "0";
                    drv[8] = "SE";
                    drv.EndEdit();
                    objAttendanceLogs.AttCalculationPunch.Add(date);
                    objAttendanceLogs.OutTime = date.ToString("HH:mm") + "(SE)";
                    objAttendanceLogs.OutDeviceId = 4;
                    objAttendanceLogs.PunchRecords = objAttendanceLogs.PunchRecords + date.ToString("HH:mm") + "(out)";
                }
                else if (App_Category_ForSinglePunch == "No System Entry (S.E) +Absent")
                {
                    // Neither "No System Entry" policy adds a punch; they only mark the out time
                    // as "00:00".
                    objAttendanceLogs.OutTime = "00:00";
                }
                else if (App_Category_ForSinglePunch == "No System Entry (S.E) +Present")
                {
                    // Lateness is counted only on a normal working day, meaning no leave, weekly
                    // off, comp off, restricted holiday or holiday, and only when the single punch
                    // falls after the shift begin.
                    if (
                        !Convert.ToBoolean(objAttendanceLogs.IsOnLeave)
                        && !Convert.ToBoolean(objAttendanceLogs.WeeklyOff)
                        && !Convert.ToBoolean(objAttendanceLogs.IsOnCompOff)
                        && !Convert.ToBoolean(objAttendanceLogs.IsOnRestrictedHoliday)
                        && !Convert.ToBoolean(objAttendanceLogs.Holiday)
                        && objAttendanceLogs.AttCalculationPunch[0] > App_Shift_BeginTime)
                    {
                        double lateBy = CommonFunction.DateDiff(DateInterval.Minute, App_Shift_BeginTime, objAttendanceLogs.AttCalculationPunch[0]);
                        // Lateness below the category grace becomes zero. With a 09:00 shift and
                        // 10 minutes of grace, a 09:07 punch gives 0 and a 09:15 punch gives 15.
                        // Being late by exactly the grace is kept, because the comparison is
                        // strict.
                        if (lateBy < App_Category_GraceTimeForLateComing)
                        {
                            lateBy = 0;
                        }
                        objAttendanceLogs.LateBy = Convert.ToInt16(lateBy);
                    }
                    objAttendanceLogs.OutTime = "00:00";
                }
            }
        }

        /// <summary>
        /// Derives the day's figures from the punches and the loaded shift: Duration (worked
        /// minutes), LateBy, EarlyBy, OverTime, OverTimeE, the missed-punch flags and CompOff.
        /// AttCalculationPunch must not be empty, because its first and last entries are indexed
        /// directly. Gross time is measured from the first to the last punch, and work time is the
        /// same span clipped to the shift window, unless per-pair counting from PunchRecords
        /// replaces both.
        /// </summary>
        public void GetEmployeeWorkDuration(ClassObj.AttendanceLogs objAttendanceLogs)
        {
            double workDuration = 0;
            double GrossWorkDuration = 0;
            // These strings keep minute precision only and feed the string-based DateDiff calls in
            // the overtime formulas further down.
            string shiftBeginTime = App_Shift_BeginTime.ToString("yyyy-MM-dd HH:mm");
            string shiftEndTime = App_Shift_EndTime.ToString("yyyy-MM-dd HH:mm");
            // Gross time runs from the first to the last punch, ignoring the shift. With a
            // 09:00–18:00 shift and punches at 08:45 and 18:30, gross is 645 minutes.
            GrossWorkDuration = CommonFunction.DateDiff(DateInterval.Minute, objAttendanceLogs.AttCalculationPunch[0], objAttendanceLogs.AttCalculationPunch[objAttendanceLogs.AttCalculationPunch.Count - 1]);
            DateTime shiftBeginDate = objAttendanceLogs.AttCalculationPunch[0];
            DateTime shiftEndDate = objAttendanceLogs.AttCalculationPunch[objAttendanceLogs.AttCalculationPunch.Count - 1];
            // Clipping the span to the shift window turns the same example into 09:00–18:00, which
            // is 540 minutes. If both punches fall before the shift begins, the span becomes
            // negative, and it is only floored to zero later, when Duration is set.
            if (objAttendanceLogs.AttCalculationPunch[0] < App_Shift_BeginTime)
            {
                shiftBeginDate = App_Shift_BeginTime;
            }
            if (objAttendanceLogs.AttCalculationPunch[objAttendanceLogs.AttCalculationPunch.Count - 1] > App_Shift_EndTime)
            {
                shiftEndDate = App_Shift_EndTime;
            }
            workDuration = CommonFunction.DateDiff(DateInterval.Minute, shiftBeginDate, shiftEndDate);
            int breakDuration = 0;
            // Only breaks enabled on the shift add their minutes. The total is subtracted later,
            // and only on non-partial days when the category asks for it.
            if (App_Shift_Break1)
            {
                breakDuration = breakDuration + App_Shift_Break1Duration;
            }

            if (App_Shift_Break2)
            {
                breakDuration = breakDuration + App_Shift_Break2Duration;
            }

            int shiftDuration = 0;
            shiftDuration = App_Shift_ShiftDuration;


            double lateBy = 0;
            double earlyBy = 0;
            // Like the single-punch case, lateness and early leaving are measured only on normal
            // working days. Late time is measured from the shift begin to the first punch.
            if (
                                        !Convert.ToBoolean(objAttendanceLogs.IsOnLeave)
                                        && !Convert.ToBoolean(objAttendanceLogs.WeeklyOff)
                                        && !Convert.ToBoolean(objAttendanceLogs.IsOnCompOff)
                                        && !Convert.ToBoolean(objAttendanceLogs.IsOnRestrictedHoliday)
                                        && !Convert.ToBoolean(objAttendanceLogs.Holiday)
                                        && objAttendanceLogs.AttCalculationPunch[0] > App_Shift_BeginTime
                                        )
            {
                lateBy = CommonFunction.DateDiff(DateInterval.Minute, App_Shift_BeginTime, objAttendanceLogs.AttCalculationPunch[0]);
            }
            if (
                                        !Convert.ToBoolean(objAttendanceLogs.IsOnLeave) &&
                                        !Convert.ToBoolean(objAttendanceLogs.WeeklyOff)
                                        && !Convert.ToBoolean(objAttendanceLogs.IsOnCompOff)
                                        && !Convert.ToBoolean(objAttendanceLogs.IsOnRestrictedHoliday)
                                        && !Convert.ToBoolean(objAttendanceLogs.Holiday)
                                        && objAttendanceLogs.AttCalculationPunch[objAttendanceLogs.AttCalculationPunch.Count - 1] < App_Shift_EndTime
                                        )
            {
                // If the last punch is still after the shift begin, early leaving is the gap to
                // the shift end, so a last punch at 17:30 against an 18:00 end gives 30. If the
                // day ended before the shift even began, the whole shift length counts as early.
                if (objAttendanceLogs.AttCalculationPunch[objAttendanceLogs.AttCalculationPunch.Count - 1] > App_Shift_BeginTime)
                {
                    earlyBy = CommonFunction.DateDiff(DateInterval.Minute, objAttendanceLogs.AttCalculationPunch[objAttendanceLogs.AttCalculationPunch.Count - 1], App_Shift_EndTime);
                }
                else
                {
                    earlyBy = CommonFunction.DateDiff(DateInterval.Minute, App_Shift_BeginTime, App_Shift_EndTime);
                }
            }

            // In per-pair mode, each PunchRecords entry containing "out" is paired with the
            // nearest entry at or before it that contains "in". Only the time inside the shift
            // window is counted. Take a 09:00–18:00 shift with
            // "08:50(in),12:00(out),13:00(in),18:20(out)": the pairs become 09:00–12:00 and
            // 13:00–18:00, so work is 180 + 300 = 480.
            if (!App_Category_IsConsiderFirstAndLastPunch)
            {
                workDuration = 0;
                List<DateTime> tempPunchList = new List<DateTime>();
                for (int i = 0; i < objAttendanceLogs.PunchRecords.Split(',').Length; i++)
                {
                    if (objAttendanceLogs.PunchRecords.Split(',')[i].ToString().Contains("out"))
                    {
                        for (int j = i; j >= 0; j--)
                        {
                            if (objAttendanceLogs.PunchRecords.Split(',')[j].ToString().Contains("in"))
                            {
                                string inTime = objAttendanceLogs.PunchRecords.Split(',')[j].ToString().Replace("(in)", "").Replace("(out)", "");
                                string outTime = objAttendanceLogs.PunchRecords.Split(',')[i].ToString().Replace("(in)", "").Replace("(out)", "");

                                // The entry text without its direction tag is appended to the
                                // attendance date, so each entry must hold a time that
                                // Convert.ToDateTime can parse.
                                DateTime inDate = Convert.ToDateTime(Convert.ToDateTime(objAttendanceLogs.AttendanceDate).ToString("yyyy-MM-dd") + " " + inTime);
                                DateTime outDate = Convert.ToDateTime(Convert.ToDateTime(objAttendanceLogs.AttendanceDate).ToString("yyyy-MM-dd") + " " + outTime);
                                // A pair that straddles the shift begin or the shift end is
                                // trimmed to the boundary, so only minutes inside the shift are
                                // counted.
                                if (inDate < App_Shift_BeginTime && outDate > App_Shift_BeginTime)
                                {
                                    inDate = App_Shift_BeginTime;
                                }

                                if (inDate < App_Shift_EndTime && outDate > App_Shift_EndTime)
                                {
                                    outDate = App_Shift_EndTime;
                                }

                                // An out earlier than its in is taken to fall on the next day,
                                // which lets a pair such as 22:00 to 02:00 count as 240 minutes.
                                if (inDate > outDate)
                                {
                                    outDate = outDate.AddDays(1);
                                }
                                // A pair whose in lies outside the shift window is dropped
                                // entirely. After the in is matched, the inner loop stops either
                                // way, so each out is paired at most once.
                                if (inDate > App_Shift_EndTime || inDate < App_Shift_BeginTime)
                                {
                                    break;
                                }
                                else
                                {
                                    if (outDate > App_Shift_EndTime)
                                    {
                                        outDate = App_Shift_EndTime;
                                    }
                                    // tempPunchList holds alternating in and out times, so the sum
                                    // below reads it in steps of two, from index i-1 to index i.
                                    tempPunchList.Add(inDate);
                                    tempPunchList.Add(outDate);
                                    break;
                                }
                            }
                        }
                    }
                }

                for (int i = 1; i < tempPunchList.Count; i = i + 2)
                {
                    workDuration = workDuration + CommonFunction.DateDiff(DateInterval.Minute, tempPunchList[i - 1], tempPunchList[i]);
                }


                // Gross time in per-pair mode adds the same pairs without any shift clipping. For
                // the example above it gives 190 + 320 = 510.
                GrossWorkDuration = 0;
                tempPunchList = new List<DateTime>();
                for (int i = 0; i < objAttendanceLogs.PunchRecords.Split(',').Length; i++)
                {
                    if (objAttendanceLogs.PunchRecords.Split(',')[i].ToString().Contains("out"))
                    {
                        for (int j = i; j >= 0; j--)
                        {
                            if (objAttendanceLogs.PunchRecords.Split(',')[j].ToString().Contains("in"))
                            {
                                string inTime = objAttendanceLogs.PunchRecords.Split(',')[j].ToString().Replace("(in)", "").Replace("(out)", "");
                                string outTime = objAttendanceLogs.PunchRecords.Split(',')[i].ToString().Replace("(in)", "").Replace("(out)", "");

                                DateTime inDate = Convert.ToDateTime(Convert.ToDateTime(objAttendanceLogs.AttendanceDate).ToString("yyyy-MM-dd") + " " + inTime);
                                DateTime outDate = Convert.ToDateTime(Convert.ToDateTime(objAttendanceLogs.AttendanceDate).ToString("yyyy-MM-dd") + " " + outTime);

                                if (inDate > outDate)
                                {
                                    outDate = outDate.AddDays(1);
                                }
                                tempPunchList.Add(inDate);
                                tempPunchList.Add(outDate);
                                break;
                            }
                        }
                    }
                }

                for (int i = 1; i < tempPunchList.Count; i = i + 2)
                {
                    GrossWorkDuration = GrossWorkDuration + CommonFunction.DateDiff(DateInterval.Minute, tempPunchList[i - 1], tempPunchList[i]);
                }
            }

            // Breaks are subtracted from work, shift and gross minutes together, so overtime
            // compares like with like. In the example, 480 work, 540 shift and 510 gross become
            // 420, 480 and 450 with a 60-minute break. Partial days keep their full minutes.
            if (!App_Shift_IsPartialDay)
            {
                if (App_Category_IsDeductBreakHourFromWorkDuration)
                {
                    workDuration = workDuration - breakDuration;
                    shiftDuration = shiftDuration - breakDuration;
                    GrossWorkDuration = GrossWorkDuration - breakDuration;
                }
            }
            // Rounding comes before the floor at zero. A negative span, for example when all
            // punches fall before the shift, ends up as a Duration of 0.
            objAttendanceLogs.Duration = (int)Math.Round(workDuration);
            if (objAttendanceLogs.Duration < 0)
                objAttendanceLogs.Duration = 0;
            int earlyCheckGrace = App_Category_GracetimeForEarlyGoing;
            int lateCheckGrace = App_Category_GraceTimeForLateComing;
            // When the shift has its own grace, it replaces both category graces, the one for late
            // coming and the one for early going. Values strictly below the grace are then
            // cleared.
            if (App_Shift_IsGraceTimeApplicable)
            {
                earlyCheckGrace = lateCheckGrace = App_Shift_GraceTime;
            }

            if (lateBy < lateCheckGrace)
            {
                lateBy = 0;
            }

            if (earlyBy < earlyCheckGrace)
            {
                earlyBy = 0;
            }

            // The missed-punch flags look at the view's direction column, not at PunchRecords. A
            // missed out is flagged only when there are at least two rows and the last is not
            // "out". A system entry added earlier for a single punch carries "out" as its
            // direction, so it can count as the day's out punch here.
            if (objAttCalculationPunchDataView.Count > 0)
            {
                if (objAttCalculationPunchDataView[0]["AttDirection"].ToString() != "in")
                {
                    objAttendanceLogs.MissedInPunch = 1;
                }
            }

            if (objAttCalculationPunchDataView.Count > 1)
            {
                if (objAttCalculationPunchDataView[objAttCalculationPunchDataView.Count - 1]["AttDirection"].ToString() != "out")
                {
                    objAttendanceLogs.MissedOutPunch = 1;
                }
            }

            // Convert.ToInt16 rounds these values and throws OverflowException above 32767
            // minutes.
            objAttendanceLogs.LateBy = Convert.ToInt16(lateBy);
            objAttendanceLogs.EarlyBy = Convert.ToInt16(earlyBy);
            // Overtime here is gross minus shift minutes, so the example's 450 − 480 gives −30.
            // OverTimeE is written only when the result is positive; otherwise it keeps its
            // previous value.
            int overTime = Convert.ToInt16(GrossWorkDuration) - shiftDuration;
            if (overTime > 0)
            {
                objAttendanceLogs.OverTimeE = overTime;
            }
            // The formula names are matched exactly, so " OT Not Applicable" only matches with its
            // leading space. The branches are checked in order, and the first match wins.
            if (App_Category_OTFormula == " OT Not Applicable")
            {
                objAttendanceLogs.OverTime = 0;
            }
            else if (objAttCalculationPunchDataView.Count > 1
                &&
                App_Category_OTFormula == "Out Punch - Shift End Time")
            {
                // Overtime is the last view punch minus the shift end, so an 19:10 out against an
                // 18:00 end gives 70. A result of zero or less leaves OverTime unchanged.
                double OTDiff = CommonFunction.DateDiff(DateInterval.Minute, shiftEndTime, objAttCalculationPunchDataView[objAttCalculationPunchDataView.Count - 1]["LogDate"].ToString());
                if (OTDiff > 0)
                {
                    objAttendanceLogs.OverTime = Convert.ToInt16(OTDiff);
                }

                // In per-pair mode, the last "out" entry in PunchRecords replaces the view's last
                // row. That entry's time is joined to the raw AttendanceDate text.
                if (!App_Category_IsConsiderFirstAndLastPunch)
                {
                    string[] punchRecordsReverse = objAttendanceLogs.PunchRecords.Split(',').Reverse().ToArray();
                    foreach (string tempPunch in punchRecordsReverse)
                    {
                        if (tempPunch.Contains("out"))
                        {
                            string outTime = tempPunch.Replace("(out)", "");
                            string outPunchTmp = objAttendanceLogs.AttendanceDate + " " + outTime;
                            OTDiff = CommonFunction.DateDiff(DateInterval.Minute, shiftEndTime, outPunchTmp);
                            if (OTDiff > 0)
                            {
                                objAttendanceLogs.OverTime = Convert.ToInt16(OTDiff);
                            }
                            break;
                        }
                    }
                }
            }
            else if (App_Category_OTFormula == "Total Duration - Shift Hours")
            {
                // This value may be zero or negative. Only the MinOT check further down can then
                // clear it.
                objAttendanceLogs.OverTime = overTime;
            }
            else if (!App_Category_IsConsiderFirstAndLastPunch && objAttCalculationPunchDataView.Count > 1 && App_Category_OTFormula == "Early Coming + Late Going")
            {
                double inDiff = 0;
                double outDiff = 0;

                List<DateTime> tempPunchList = new List<DateTime>();
                for (int i = 0; i < objAttendanceLogs.PunchRecords.Split(',').Length; i++)
                {
                    if (objAttendanceLogs.PunchRecords.Split(',')[i].ToString().Contains("out"))
                    {
                        for (int j = i; j >= 0; j--)
                        {
                            if (objAttendanceLogs.PunchRecords.Split(',')[j].ToString().Contains("in"))
                            {
                                string inTime = objAttendanceLogs.PunchRecords.Split(',')[j].ToString().Replace("(in)", "").Replace("(out)", "");
                                string outTime = objAttendanceLogs.PunchRecords.Split(',')[i].ToString().Replace("(in)", "").Replace("(out)", "");

                                DateTime inDate = Convert.ToDateTime(Convert.ToDateTime(objAttendanceLogs.AttendanceDate).ToString("yyyy-MM-dd") + " " + inTime);
                                DateTime outDate = Convert.ToDateTime(Convert.ToDateTime(objAttendanceLogs.AttendanceDate).ToString("yyyy-MM-dd") + " " + outTime);

                                // Each pair is cut off at the shift begin, and pairs starting
                                // after it are dropped. For a 09:00 shift, "08:30(in),12:00(out)"
                                // contributes 08:30–09:00, which is 30 minutes.
                                if (outDate > App_Shift_BeginTime)
                                {
                                    outDate = App_Shift_BeginTime;
                                }
                                if (inDate > App_Shift_BeginTime)
                                    break;
                                tempPunchList.Add(inDate);
                                tempPunchList.Add(outDate);
                                break;
                            }
                        }
                    }
                }

                for (int i = 1; i < tempPunchList.Count; i = i + 2)
                {
                    inDiff = inDiff + CommonFunction.DateDiff(DateInterval.Minute, tempPunchList[i - 1], tempPunchList[i]);
                }

                tempPunchList = new List<DateTime>();
                for (int i = 0; i < objAttendanceLogs.PunchRecords.Split(',').Length; i++)
                {
                    if (objAttendanceLogs.PunchRecords.Split(',')[i].ToString().Contains("out"))
                    {
                        for (int j = i; j >= 0; j--)
                        {
                            if (objAttendanceLogs.PunchRecords.Split(',')[j].ToString().Contains("in"))
                            {
                                string inTime = objAttendanceLogs.PunchRecords.Split(',')[j].ToString().Replace("(in)", "").Replace("(out)", "");
                                string outTime = objAttendanceLogs.PunchRecords.Split(',')[i].ToString().Replace("(in)", "").Replace("(out)", "");

                                DateTime inDate = Convert.ToDateTime(Convert.ToDateTime(objAttendanceLogs.AttendanceDate).ToString("yyyy-MM-dd") + " " + inTime);
                                DateTime outDate = Convert.ToDateTime(Convert.ToDateTime(objAttendanceLogs.AttendanceDate).ToString("yyyy-MM-dd") + " " + outTime);

                                if (inDate > outDate)
                                {
                                    outDate = outDate.AddDays(1);
                                }
                                // A pair crossing the shift end keeps only the part after the end,
                                // and pairs ending before the end are dropped. With an 18:00 end,
                                // "13:00(in),19:00(out)" contributes 60. Added to the 30 above,
                                // OverTime becomes 90.
                                if (inDate < App_Shift_EndTime && outDate > App_Shift_EndTime)
                                {
                                    inDate = App_Shift_EndTime;
                                }
                                else if (inDate < App_Shift_EndTime || outDate < App_Shift_EndTime)
                                {
                                    break;
                                }
                                tempPunchList.Add(inDate);
                                tempPunchList.Add(outDate);
                                break;
                            }
                        }
                    }
                }

                for (int i = 1; i < tempPunchList.Count; i = i + 2)
                {
                    outDiff = outDiff + CommonFunction.DateDiff(DateInterval.Minute, tempPunchList[i - 1], tempPunchList[i]);
                }

                if (inDiff < 0) inDiff = 0;
                if (outDiff < 0) outDiff = 0;
                int earlyLate = Convert.ToInt16(inDiff + outDiff);

                if (earlyLate > 0)
                    objAttendanceLogs.OverTime = earlyLate;
            }
            else if (objAttCalculationPunchDataView.Count > 1
                 &&
                 App_Category_OTFormula == "Early Coming + Late Going")
            {
                // This branch uses the first and last view punches. Early arrival is the time from
                // the first punch to the shift begin, late leaving is the time from the shift end
                // to the last punch, and each is floored at zero.
                double inDiff = CommonFunction.DateDiff(DateInterval.Minute, objAttCalculationPunchDataView[0]["LogDate"].ToString(), shiftBeginTime);
                double outDiff = CommonFunction.DateDiff(DateInterval.Minute, shiftEndTime, objAttCalculationPunchDataView[objAttCalculationPunchDataView.Count - 1]["LogDate"].ToString());
                if (inDiff < 0) inDiff = 0;
                if (outDiff < 0) outDiff = 0;
                int earlyLate = Convert.ToInt16(inDiff + outDiff);
                // If the whole day lies before the shift begin, overtime is the full first-to-last
                // span. Punches at 06:00 and 08:00 against a 09:00 shift give 120 rather than 180.
                if (Convert.ToDateTime(objAttCalculationPunchDataView[0]["LogDate"]) < Convert.ToDateTime(shiftBeginTime) && Convert.ToDateTime(objAttCalculationPunchDataView[objAttCalculationPunchDataView.Count - 1]["LogDate"]) < Convert.ToDateTime(shiftBeginTime))
                    earlyLate = (short)CommonFunction.DateDiff(DateInterval.Minute, objAttCalculationPunchDataView[0]["LogDate"].ToString(), objAttCalculationPunchDataView[objAttCalculationPunchDataView.Count - 1]["LogDate"].ToString());
                if (earlyLate > 0)
                    objAttendanceLogs.OverTime = earlyLate;
            }
            // The minimum and maximum are applied to whichever formula ran above. The weekly-off
            // and holiday override below comes after them, so that override is not capped.
            if (objAttendanceLogs.OverTime < App_Category_MinOT)
                objAttendanceLogs.OverTime = 0;
            if (App_Category_IsMaxOT && objAttendanceLogs.OverTime > App_Category_MaxOT)
            {
                objAttendanceLogs.OverTime = App_Category_MaxOT;
            }

            // On a weekly off or a holiday with worked minutes, all gross time becomes overtime
            // (cast to int, which truncates) and Duration is set to 0. Because Duration is now 0,
            // the comp-off check below is skipped for the same day.
            if (App_Category_ConsiderWP_HPInOT && objAttendanceLogs.Duration > 0)
            {
                if (Convert.ToBoolean(objAttendanceLogs.IsOnRestrictedHoliday) || Convert.ToBoolean(objAttendanceLogs.Holiday) || Convert.ToBoolean(objAttendanceLogs.WeeklyOff))
                {
                    objAttendanceLogs.Duration = 0;
                    objAttendanceLogs.OverTime = (int)GrossWorkDuration;
                    objAttendanceLogs.OverTimeE = (int)GrossWorkDuration;
                }
            }

            // Comp-off is decided on Duration by thresholds checked in order: no comp-off up to
            // and including the no-comp-off minutes, half below the half-comp-off minutes, and a
            // full day otherwise. With limits of 120 and 240, a Duration of 100 gives 0, 200 gives
            // 0.5 and 300 gives 1. If only one of the two settings is on, the other threshold is
            // not used.
            if ((objAttendanceLogs.WeeklyOff == 1 || objAttendanceLogs.Holiday == 1 || objAttendanceLogs.IsOnRestrictedHoliday == 1) && objAttendanceLogs.Duration > 0 && (App_Category_IsCalculateNoCompOff || App_Category_IsCalculateHalfCompOff))
            {
                if (App_Category_IsCalculateNoCompOff && objAttendanceLogs.Duration <= App_Category_CalculateNoCompOffMins)
                {
                    objAttendanceLogs.CompOff = 0;
                }
                else if (App_Category_IsCalculateHalfCompOff && objAttendanceLogs.Duration < App_Category_CalculateHalfCompOffMins)
                {
                    objAttendanceLogs.CompOff = 0.5;
                }
                else
                {
                    objAttendanceLogs.CompOff = 1;
                }
            }
        }


    }
}
