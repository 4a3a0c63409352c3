/*
 * Works out, for one employee and attendance date, the In and Out punch and the worked, late and
 * early minutes of up to nine shift slots, and writes them into the passed logs object. Each slot
 * whose id is above 3 cuts the class's shared punch view to a window around its begin and end
 * times and stores those punches as text. It may then drop punches before begin or after end, and
 * takes the earliest and latest punch left. The category's single-punch policy completes a lone
 * punch. The shift, category and settings members and the punch view are only read, so they must
 * already hold the day's values.
 */
using System;
using System.Linq;
using eTimeMate;
using eTimeMate_Library.ClassObj;
using System.Data;

namespace eTimeMate_Library.Data_Access_Layler
{
    /// <summary>
    /// this class used to get present absent beginning duration for multi shifts
    /// </summary>
    public partial class CalculateAttendance_MultiShift : DatabaseGlobal
    {
        /// <summary>
        ///  this method is used to get the first Intime and last Outtime of all multiple shift punches individulally for multi shifts 1 to 9
        /// </summary>
        /// <param name="objMultiShiftAttendanceLogs"></param>
        public void GetEmployeeIntime_OutTime_InDeviceId_OutDeviceId(MultiShiftAttendanceLogs objMultiShiftAttendanceLogs)
        {
            // Slots are handled in order from 1 to 9, and the chained i == n tests mean each pass
            // touches at most one slot. singlePunchLateBy is declared inside the loop, so it
            // starts at 0 for every slot, and one slot's lone-punch lateness never carries into
            // the next.
            for(int i = 1; i<= 9; i++)
            {
                // The lateness of a lone punch under the Present policy, which its slot keeps
                // although the slot has no worked minutes.
                int singlePunchLateBy = 0;
                #region FOR 1 MULTI SHIFT PUNCH
                // Slot 1 is processed only when its shift id is above 3. Otherwise none of its
                // fields are written here, and they keep whatever the logs object already held.
                if (i == 1 && App_Shift_MultiShiftId1 > 3)
                {
                    DateTime dtBeginDuration;
                    DateTime dtEndDuration;
                    // The earliest accepted punch is chosen in this order: the slot's own begin
                    // allowance when its flag is set, then the master setting when it is 0 or
                    // more, then the begin time itself. Example with begin 09:00: a slot allowance
                    // of 30 gives 08:30; flag off and master 15 gives 08:45; flag off and master
                    // -1 gives 09:00.
                    if (App_MultiShift_IsPunchBeginDuration1)
                    {
                        dtBeginDuration = App_Shift_MultiShiftBeginTime1.AddMinutes(-App_MultiShift_PunchBeginDuration1);
                    }
                    else if (App_MasterSettings_PunchBeginDuration >= 0)
                    {
                        // A master value of 0 lands on the same begin time as the fallback below.
                        // Only a negative master value skips this branch.
                        dtBeginDuration = App_Shift_MultiShiftBeginTime1.AddMinutes(-App_MasterSettings_PunchBeginDuration);
                    }
                    else
                    {
                        dtBeginDuration = App_Shift_MultiShiftBeginTime1;
                    }
                    // The end side has no master fallback, so without the slot's end flag the
                    // window stops exactly at the end time. Example: end 13:00 with an allowance
                    // of 60 lets punches up to 14:00 in.
                    if (App_MultiShift_IsPunchEndDuration1)
                    {
                        dtEndDuration = App_Shift_MultiShiftEndTime1.AddMinutes(App_MultiShift_PunchEndDuration1);
                    }
                    else
                    {
                        dtEndDuration = App_Shift_MultiShiftEndTime1;
                    }

                    // The slot's punches are the shared view's rows for this employee whose
                    // LogDate lies between the two bounds, both ends included, sorted oldest
                    // first. The filter works on a ToTable copy, so the shared view is not
                    // refiltered and the next slot starts again from all of its rows. The bounds
                    // go into the filter text in DateTime's default string form.
                    DataView objemployeelogs = new DataView(objAttCalculationPunchDataView.ToTable(), "LogDate >= '" + dtBeginDuration + "' and LogDate <='" + dtEndDuration + "' and EmployeeId=" + objMultiShiftAttendanceLogs.EmployeeId + "", "LogDate asc", DataViewRowState.CurrentRows);
                    string punchRecords = "";
                    if (objemployeelogs.Count > 0)
                    {
                        foreach (DataRow row in objemployeelogs.ToTable().Rows)
                        {
                            // Each punch adds its HH:mm, its AttDirection text in parentheses, the
                            // suffix ME for device 5 or OD for device 2 (nothing for other
                            // devices), and a comma. Example: punches at 09:02 from device 1 and
                            // 12:58 from device 5 give 09:02 with its direction, then 12:58 with
                            // its direction and ME, each followed by a comma. A non-empty string
                            // therefore always ends with a comma.
                            punchRecords = punchRecords + Convert.ToDateTime(row["LogDate"]).ToString("HH:mm") + "(" + row["AttDirection"].ToString() + ")" + (row["DeviceId"].ToString() == "5" ? "ME" : (row["DeviceId"].ToString() == "2" ? "OD" : "")) + ",";
                        }
                    }

                    // The text is stored before the early and late filters below, so it lists
                    // every punch in the widened window, including ones that end up counted as
                    // neither In nor Out. An empty window stores the empty string.
                    objMultiShiftAttendanceLogs.MultiShift1PunchRecords = punchRecords;
                    // When early punches are not considered, punches before the slot's begin time
                    // are dropped. Example: begin 09:00, window from 08:30, punches 08:40, 09:05
                    // and 12:55 leave 09:05 and 12:55, so In becomes 09:05 rather than 08:40.
                    if (App_Category_IsConsiderEarlyComingPunch == false && objemployeelogs.Count > 0)
                    {
                        // The rows come from ToTable of a view sorted by LogDate, which keeps that
                        // order, and the where clause keeps it as well. The copied table therefore
                        // stays oldest first, and the In and Out picks below rely on that.
                        var results = from objDataRow in objemployeelogs.ToTable().Rows.OfType<DataRow>()
                                      where (Convert.ToDateTime(objDataRow["LogDate"]) >= App_Shift_MultiShiftBeginTime1)
                                      select objDataRow;
                        // If no punch survives, an empty DataView with no table replaces the list.
                        // Its Count is 0, so the late filter and the In and Out steps skip it
                        // without reading any rows.
                        if (results.Count() > 0)
                            objemployeelogs = results.CopyToDataTable().DefaultView;
                        else
                            objemployeelogs = new DataView();
                    }

                    // The late filter works on what the early filter left, so both cuts apply
                    // together. Example: end 13:00 and punches 09:05 and 13:20 leave only 09:05,
                    // and the single-punch policy below then decides Out.
                    if (App_Category_IsConsiderLateGoingPunch == false && objemployeelogs.Count > 0)
                    {
                        var results = from objDataRow in objemployeelogs.ToTable().Rows.OfType<DataRow>()
                                      where (Convert.ToDateTime(objDataRow["LogDate"]) <= App_Shift_MultiShiftEndTime1)
                                      select objDataRow;
                        if (results.Count() > 0)
                            objemployeelogs = results.CopyToDataTable().DefaultView;
                        else
                            objemployeelogs = new DataView();
                    }

                    if (objemployeelogs.Count > 0)
                    {
                        // In is the earliest punch left, kept only as HH:mm text, so its seconds
                        // and its date are dropped. Its device id comes from the same row and is
                        // converted to a 16-bit number.
                        objMultiShiftAttendanceLogs.MultiShiftId1InTime = Convert.ToDateTime(objemployeelogs.ToTable().Rows[0]["LogDate"]).ToString("HH:mm");
                        objMultiShiftAttendanceLogs.MultiShiftId1InDeviceId = Convert.ToInt16(objemployeelogs.ToTable().Rows[0]["DeviceId"]);
                    }

                    // Out is taken from the latest row only when at least two punches remain, so
                    // In and Out come from different rows. If both fall in the same minute, Out
                    // equals In and the slot gets 0 worked minutes.
                    if (objemployeelogs.Count > 1)
                    {
                        int count = objemployeelogs.ToTable().Rows.Count;
                        objMultiShiftAttendanceLogs.MultiShiftId1OutTime = Convert.ToDateTime(objemployeelogs.ToTable().Rows[count - 1]["LogDate"]).ToString("HH:mm");
                        objMultiShiftAttendanceLogs.MultiShiftId1OutDeviceId = Convert.ToInt16(objemployeelogs.ToTable().Rows[count - 1]["DeviceId"]);
                    }

                    // One punch left means there is no real Out. The policy text is compared
                    // exactly, and any other value leaves OutTime and OutDeviceId as the logs
                    // object already had them.
                    if (objemployeelogs.Count == 1)
                    {
                        DateTime dtOut = new DateTime();
                        if (App_Category_ForSinglePunch == "In punch + 1 mins")
                        {
                            // The made-up Out is the lone punch, read from the row's second
                            // column, plus one minute. Example: 09:20 gives 09:21, so the slot
                            // later shows 1 worked minute. A punch at 23:59 gives 00:00, which
                            // comes before In on the same date. Its minutes go negative, are
                            // clamped to 0, and the zero rule below clears late and early.
                            dtOut = Convert.ToDateTime(objemployeelogs[0][1]).AddMinutes(1);
                            objMultiShiftAttendanceLogs.MultiShiftId1OutTime = dtOut.ToString("HH:mm");
                            // The fixed device id 4 is stored for an Out that the code made up, in
                            // place of a punch's own device.
                            objMultiShiftAttendanceLogs.MultiShiftId1OutDeviceId = 4;
                        }
                        else if (App_Category_ForSinglePunch == "Shift End Time")
                        {
                            // Out is set to the slot's end clock time. Example: In 09:20 with end
                            // 13:00 gives 220 worked minutes and 0 early minutes. For a night
                            // slot, In 22:10 with end 06:00 gives 470 minutes once the next-day
                            // step moves Out.
                            dtOut = App_Shift_MultiShiftEndTime1;
                            objMultiShiftAttendanceLogs.MultiShiftId1OutTime = dtOut.ToString("HH:mm");
                            objMultiShiftAttendanceLogs.MultiShiftId1OutDeviceId = 4;
                        }
                        else if (App_Category_ForSinglePunch == "No System Entry (S.E) +Absent")
                        {
                            // Out equals In, so the slot gets 0 worked minutes and the zero rule
                            // below leaves no late or early minutes. No status is set in this
                            // branch.
                            objMultiShiftAttendanceLogs.MultiShiftId1OutTime = objMultiShiftAttendanceLogs.MultiShiftId1InTime;
                        }
                        else if (App_Category_ForSinglePunch == "No System Entry (S.E) +Present")
                        {
                            // Lateness is measured only when none of the leave, weekly off, comp
                            // off, restricted holiday and holiday flags is set and the punch is
                            // after the slot's begin time. Otherwise singlePunchLateBy stays 0.
                            if (!Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnLeave) && !Convert.ToBoolean(objMultiShiftAttendanceLogs.WeeklyOff) && !Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnCompOff) && !Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnRestrictedHoliday) && !Convert.ToBoolean(objMultiShiftAttendanceLogs.Holiday) && Convert.ToDateTime(objemployeelogs[0][1]) > App_Shift_MultiShiftBeginTime1)
                            {
                                double lateBy = CommonFunction.DateDiff(DateInterval.Minute, App_Shift_MultiShiftBeginTime1, Convert.ToDateTime(objemployeelogs[0][1]));
                                // This uses the category's late-coming grace, not the slot's
                                // grace. A lateness under it counts as none, and one at or above
                                // it counts in full. Example with grace 10: a punch 7 minutes late
                                // gives 0, and one 25 minutes late gives 25.
                                if (lateBy < App_Category_GraceTimeForLateComing)
                                {
                                    lateBy = 0;
                                }
                                // Convert.ToInt16 rounds the double to the nearest whole number
                                // and throws OverflowException outside the 16-bit range.
                                singlePunchLateBy = Convert.ToInt16(lateBy);
                            }
                            // The four status fields are set to Present and P whatever the day
                            // flags say, so a lone punch on a leave or holiday day is still marked
                            // present for this slot.
                            objMultiShiftAttendanceLogs.MultiShift1Status = "Present";
                            objMultiShiftAttendanceLogs.MultiShift1DetailedStatus = "Present";
                            objMultiShiftAttendanceLogs.MultiShift1DetailedStatusCode = "P";
                            objMultiShiftAttendanceLogs.MultiShift1StatusCode = "P";
                            // Out equals In, which gives 0 worked minutes. The zero rule below
                            // then puts singlePunchLateBy in place of the lateness computed with
                            // the slot's grace.
                            objMultiShiftAttendanceLogs.MultiShiftId1OutTime = objMultiShiftAttendanceLogs.MultiShiftId1InTime;
                        }
                    }

                    // In and Out are rebuilt from the attendance date text plus the HH:mm text, so
                    // any date a punch had is replaced by the attendance date. When the slot had
                    // no punches, this step parses whatever times the logs object already held.
                    DateTime dtIn = Convert.ToDateTime(objMultiShiftAttendanceLogs.AttendanceDate + " " + objMultiShiftAttendanceLogs.MultiShiftId1InTime);
                    DateTime dtOut1 = Convert.ToDateTime(objMultiShiftAttendanceLogs.AttendanceDate + " " + objMultiShiftAttendanceLogs.MultiShiftId1OutTime);
                    // On a slot that ends on the next day, Out moves forward a day when it is
                    // earlier than In, so a night shift measures forward. Example: In 22:00, Out
                    // 06:00 gives 480 minutes instead of a negative value. An Out of exactly
                    // "00:00" is not moved. In is never moved, so an In after midnight on such a
                    // slot still sits on the attendance date.
                    if (APP_MultiShift_IsEndOnNextDay1 && objMultiShiftAttendanceLogs.MultiShiftId1OutTime != "00:00" && dtOut1 < dtIn)
                    {
                        dtOut1 = dtOut1.AddDays(1);
                    }
                    // Worked minutes run from In to Out, lateness from the slot's begin time to
                    // In, and earliness from Out to the slot's end time. Example: begin 09:00, end
                    // 13:00, In 09:12 and Out 12:40 give 208 worked, 12 late and 20 early minutes
                    // before grace.
                    double DurationBetweenInOut = CommonFunction.DateDiff(DateInterval.Minute, dtIn, dtOut1);
                    // The slot's begin and end values are full DateTimes, so these differences
                    // include their dates. The worked examples here take them to be on the
                    // attendance date.
                    double duration = CommonFunction.DateDiff(DateInterval.Minute, App_Shift_MultiShiftBeginTime1, dtIn);
                    double endearlyBy = CommonFunction.DateDiff(DateInterval.Minute, dtOut1, App_Shift_MultiShiftEndTime1);

                    // With slot grace on, the grace is taken off lateness and earliness, the
                    // results are clamped at 0, and any part still above 0 gets the grace added
                    // back. A value within the grace becomes 0, and a value past it is reported
                    // whole. Example with grace 15: 12 late becomes -3, then 0; 20 early becomes
                    // 5, then 20; exactly 15 becomes 0.
                    if (App_MultiShift_IsGraceTimeApplicable1)
                    {
                        duration = duration - App_MultiShift_GraceTime1;
                        endearlyBy = endearlyBy - App_MultiShift_GraceTime1;
                    }
                    // Negative values are clamped to 0. An Out before In gives no worked minutes,
                    // an In before the begin time gives no lateness, and an Out after the end time
                    // gives no earliness. Example: In 08:50 against begin 09:00 gives -10, stored
                    // as 0.
                    if (DurationBetweenInOut < 0)
                        DurationBetweenInOut = 0;
                    if (duration < 0)
                        duration = 0;
                    if (endearlyBy < 0)
                        endearlyBy = 0;
                    // This runs after the clamp, so any nonzero lateness or earliness is always
                    // more than the grace.
                    if (duration > 0 && App_MultiShift_IsGraceTimeApplicable1)
                        duration = duration + App_MultiShift_GraceTime1;
                    if (endearlyBy > 0 && App_MultiShift_IsGraceTimeApplicable1)
                        endearlyBy = endearlyBy + App_MultiShift_GraceTime1;

                    // Convert.ToInt16 rounds to the nearest whole minute, with halves going to the
                    // even number, and throws OverflowException above 32767 minutes.
                    objMultiShiftAttendanceLogs.MultiShiftId1Duration = Convert.ToInt16(DurationBetweenInOut);
                    objMultiShiftAttendanceLogs.MultiShiftId1LateBy = Convert.ToInt16(duration);
                    objMultiShiftAttendanceLogs.MultiShiftId1EarlyBy = Convert.ToInt16(endearlyBy);
                    // A slot with no worked minutes reports no earliness, and no lateness but a
                    // lone punch's under the Present policy. So a lone punch under the Absent
                    // policy, or an Out at or before In, never leaves late or early minutes here.
                    if (objMultiShiftAttendanceLogs.MultiShiftId1Duration == 0)
                    {
                        objMultiShiftAttendanceLogs.MultiShiftId1Duration = 0;
                        objMultiShiftAttendanceLogs.MultiShiftId1LateBy = singlePunchLateBy;
                        objMultiShiftAttendanceLogs.MultiShiftId1EarlyBy = 0;
                    }

                }
                #endregion

                #region FOR 2 MULTI SHIFT PUNCH
                else if (i == 2 && App_Shift_MultiShiftId2 > 3)
                {
                    // Slot 2 runs the same steps as slot 1 with its own numbered settings: begin
                    // and end times, punch allowances, end-on-next-day flag and grace. All slots
                    // share the master begin allowance, the category's early and late punch flags
                    // and the single-punch policy.
                    DateTime dtBeginDuration;
                    DateTime dtEndDuration;
                    if (App_MultiShift_IsPunchBeginDuration2)
                    {
                        // Example: slot 2 beginning 14:00 with its allowance flag set and 20
                        // minutes lets punches from 13:40 count. Each slot filters on its own, so
                        // where windows overlap, one punch can count in two slots.
                        dtBeginDuration = App_Shift_MultiShiftBeginTime2.AddMinutes(-App_MultiShift_PunchBeginDuration2);
                    }
                    else if (App_MasterSettings_PunchBeginDuration >= 0)
                    {
                        dtBeginDuration = App_Shift_MultiShiftBeginTime2.AddMinutes(-App_MasterSettings_PunchBeginDuration);
                    }
                    else
                    {
                        dtBeginDuration = App_Shift_MultiShiftBeginTime2;
                    }
                    if (App_MultiShift_IsPunchEndDuration2)
                    {
                        // Example: end 18:00 with an allowance of 30 ends the window at 18:30.
                        // With the flag off, it ends at 18:00 sharp.
                        dtEndDuration = App_Shift_MultiShiftEndTime2.AddMinutes(App_MultiShift_PunchEndDuration2);
                    }
                    else
                    {
                        dtEndDuration = App_Shift_MultiShiftEndTime2;
                    }

                    // The filter starts again from all rows of the shared view, so punches slot 1
                    // used or dropped are still available to slot 2.
                    DataView objemployeelogs = new DataView(objAttCalculationPunchDataView.ToTable(), "LogDate >= '" + dtBeginDuration + "' and LogDate <='" + dtEndDuration + "' and EmployeeId=" + objMultiShiftAttendanceLogs.EmployeeId + "", "LogDate asc", DataViewRowState.CurrentRows);
                    string punchRecords = "";
                    // ToTable().Rows.Count here equals the view's Count, so this is the same
                    // emptiness test slot 1 makes.
                    if (objemployeelogs.ToTable().Rows.Count > 0)
                    {
                        foreach (DataRow row in objemployeelogs.ToTable().Rows)
                        {
                            punchRecords = punchRecords + Convert.ToDateTime(row["LogDate"]).ToString("HH:mm") + "(" + row["AttDirection"].ToString() + ")" + (row["DeviceId"].ToString() == "5" ? "ME" : (row["DeviceId"].ToString() == "2" ? "OD" : "")) + ",";
                        }
                    }

                    objMultiShiftAttendanceLogs.MultiShift2PunchRecords = punchRecords;
                    if (App_Category_IsConsiderEarlyComingPunch == false && objemployeelogs.Count > 0)
                    {
                        var results = from objDataRow in objemployeelogs.ToTable().Rows.OfType<DataRow>()
                                      where (Convert.ToDateTime(objDataRow["LogDate"]) >= App_Shift_MultiShiftBeginTime2)
                                      select objDataRow;
                        // Example: begin 14:00 and punches 13:45 and 14:03 leave only 14:03. Slot
                        // 2's In is then 14:03, and the single-punch policy supplies Out.
                        if (results.Count() > 0)
                            objemployeelogs = results.CopyToDataTable().DefaultView;
                        else
                            objemployeelogs = new DataView();
                    }

                    if (App_Category_IsConsiderLateGoingPunch == false && objemployeelogs.Count > 0)
                    {
                        var results = from objDataRow in objemployeelogs.ToTable().Rows.OfType<DataRow>()
                                      where (Convert.ToDateTime(objDataRow["LogDate"]) <= App_Shift_MultiShiftEndTime2)
                                      select objDataRow;
                        if (results.Count() > 0)
                            objemployeelogs = results.CopyToDataTable().DefaultView;
                        else
                            objemployeelogs = new DataView();
                    }

                    if (objemployeelogs.Count > 0)
                    {
                        // With late punches considered, a punch after 18:00 but inside the widened
                        // window can still become slot 2's Out, and then raises worked minutes
                        // instead of lowering earliness.
                        objMultiShiftAttendanceLogs.MultiShiftId2InTime = Convert.ToDateTime(objemployeelogs.ToTable().Rows[0]["LogDate"]).ToString("HH:mm");
                        objMultiShiftAttendanceLogs.MultiShiftId2InDeviceId = Convert.ToInt16(objemployeelogs.ToTable().Rows[0]["DeviceId"]);
                    }

                    if (objemployeelogs.Count > 1)
                    {
                        int count = objemployeelogs.ToTable().Rows.Count;
                        objMultiShiftAttendanceLogs.MultiShiftId2OutTime = Convert.ToDateTime(objemployeelogs.ToTable().Rows[count - 1]["LogDate"]).ToString("HH:mm");
                        objMultiShiftAttendanceLogs.MultiShiftId2OutDeviceId = Convert.ToInt16(objemployeelogs.ToTable().Rows[count - 1]["DeviceId"]);
                    }

                    if (objemployeelogs.Count == 1)
                    {
                        DateTime dtOut = new DateTime();
                        if (App_Category_ForSinglePunch == "In punch + 1 mins")
                        {
                            // Example: a lone 14:30 punch gives Out 14:31 and 1 worked minute.
                            // With begin 14:00 and end 18:00, that is 30 late and 209 early
                            // minutes before grace.
                            dtOut = Convert.ToDateTime(objemployeelogs[0][1]).AddMinutes(1);
                            objMultiShiftAttendanceLogs.MultiShiftId2OutTime = dtOut.ToString("HH:mm");
                            objMultiShiftAttendanceLogs.MultiShiftId2OutDeviceId = 4;
                        }
                        else if (App_Category_ForSinglePunch == "Shift End Time")
                        {
                            // Example: In 14:30 with end 18:00 gives 210 worked minutes and 0
                            // early minutes.
                            dtOut = App_Shift_MultiShiftEndTime2;
                            objMultiShiftAttendanceLogs.MultiShiftId2OutTime = dtOut.ToString("HH:mm");
                            objMultiShiftAttendanceLogs.MultiShiftId2OutDeviceId = 4;
                        }
                        else if (App_Category_ForSinglePunch == "No System Entry (S.E) +Absent")
                        {
                            objMultiShiftAttendanceLogs.MultiShiftId2OutTime = objMultiShiftAttendanceLogs.MultiShiftId2InTime;
                        }
                        else if (App_Category_ForSinglePunch == "No System Entry (S.E) +Present")
                        {
                            if (!Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnLeave) && !Convert.ToBoolean(objMultiShiftAttendanceLogs.WeeklyOff) && !Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnCompOff) && !Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnRestrictedHoliday) && !Convert.ToBoolean(objMultiShiftAttendanceLogs.Holiday) && Convert.ToDateTime(objemployeelogs[0][1]) > App_Shift_MultiShiftBeginTime2)
                            {
                                // Example: begin 14:00 and category grace 5. A lone punch at 14:04
                                // is 4 minutes late and stored as 0, while one at 14:12 is stored
                                // as 12.
                                double lateBy = CommonFunction.DateDiff(DateInterval.Minute, App_Shift_MultiShiftBeginTime2, Convert.ToDateTime(objemployeelogs[0][1]));
                                if (lateBy < App_Category_GraceTimeForLateComing)
                                {
                                    lateBy = 0;
                                }
                                // The value waits in singlePunchLateBy until the zero rule below,
                                // because slot 2's lateness field is first filled from the general
                                // calculation.
                                singlePunchLateBy = Convert.ToInt16(lateBy);
                            }
                            objMultiShiftAttendanceLogs.MultiShift2Status = "Present";
                            objMultiShiftAttendanceLogs.MultiShift2DetailedStatus = "Present";
                            objMultiShiftAttendanceLogs.MultiShift2DetailedStatusCode = "P";
                            objMultiShiftAttendanceLogs.MultiShift2StatusCode = "P";
                            objMultiShiftAttendanceLogs.MultiShiftId2OutTime = objMultiShiftAttendanceLogs.MultiShiftId2InTime;
                        }
                    }

                    DateTime dtIn = Convert.ToDateTime(objMultiShiftAttendanceLogs.AttendanceDate + " " + objMultiShiftAttendanceLogs.MultiShiftId2InTime);
                    DateTime dtOut2 = Convert.ToDateTime(objMultiShiftAttendanceLogs.AttendanceDate + " " + objMultiShiftAttendanceLogs.MultiShiftId2OutTime);
                    // An Out of "00:00" stays on the attendance date even on a next-day slot.
                    // Example: In 22:00 with Out 00:00 measures back to midnight, goes negative
                    // and is clamped to 0 worked minutes.
                    if (APP_MultiShift_IsEndOnNextDay2 && objMultiShiftAttendanceLogs.MultiShiftId2OutTime != "00:00" && dtOut2 < dtIn)
                    {
                        dtOut2 = dtOut2.AddDays(1);
                    }
                    // Example: begin 14:00, end 18:00, In 14:20 and Out 17:50 give 210 worked, 20
                    // late and 10 early minutes before grace.
                    double DurationBetweenInOut = CommonFunction.DateDiff(DateInterval.Minute, dtIn, dtOut2);
                    double duration = CommonFunction.DateDiff(DateInterval.Minute, App_Shift_MultiShiftBeginTime2, dtIn);
                    double endearlyBy = CommonFunction.DateDiff(DateInterval.Minute, dtOut2, App_Shift_MultiShiftEndTime2);

                    // Example with slot grace 10: 20 late becomes 10, then 20 once the grace is
                    // added back; 10 early becomes 0 and stays 0.
                    if (App_MultiShift_IsGraceTimeApplicable2)
                    {
                        duration = duration - App_MultiShift_GraceTime2;
                        endearlyBy = endearlyBy - App_MultiShift_GraceTime2;
                    }
                    if (DurationBetweenInOut < 0)
                        DurationBetweenInOut = 0;
                    if (duration < 0)
                        duration = 0;
                    if (endearlyBy < 0)
                        endearlyBy = 0;
                    if (duration > 0 && App_MultiShift_IsGraceTimeApplicable2)
                        duration = duration + App_MultiShift_GraceTime2;
                    if (endearlyBy > 0 && App_MultiShift_IsGraceTimeApplicable2)
                        endearlyBy = endearlyBy + App_MultiShift_GraceTime2;

                    objMultiShiftAttendanceLogs.MultiShiftId2Duration = Convert.ToInt16(DurationBetweenInOut);
                    objMultiShiftAttendanceLogs.MultiShiftId2LateBy = Convert.ToInt16(duration);
                    objMultiShiftAttendanceLogs.MultiShiftId2EarlyBy = Convert.ToInt16(endearlyBy);
                    // No worked minutes in slot 2 means no early minutes, and only a Present lone
                    // punch's late minutes.
                    if (objMultiShiftAttendanceLogs.MultiShiftId2Duration == 0)
                    {
                        objMultiShiftAttendanceLogs.MultiShiftId2Duration = 0;
                        objMultiShiftAttendanceLogs.MultiShiftId2LateBy = singlePunchLateBy;
                        objMultiShiftAttendanceLogs.MultiShiftId2EarlyBy = 0;
                    }
                }
                #endregion

                #region FOR 3 MULTI SHIFT PUNCH
                else if (i == 3 && App_Shift_MultiShiftId3 > 3)
                {
                    // Slot 3 repeats the same window, filter, pick and measure steps, reading only
                    // settings numbered 3 plus the shared category and master ones.
                    DateTime dtBeginDuration;
                    DateTime dtEndDuration;
                    if (App_MultiShift_IsPunchBeginDuration3)
                    {
                        // Example: begin 19:00 with a slot allowance of 45 opens the window at
                        // 18:15.
                        dtBeginDuration = App_Shift_MultiShiftBeginTime3.AddMinutes(-App_MultiShift_PunchBeginDuration3);
                    }
                    else if (App_MasterSettings_PunchBeginDuration >= 0)
                    {
                        // With the slot's flag off, the master allowance applies. Example: a
                        // master value of 10 with begin 19:00 opens the window at 18:50.
                        dtBeginDuration = App_Shift_MultiShiftBeginTime3.AddMinutes(-App_MasterSettings_PunchBeginDuration);
                    }
                    else
                    {
                        dtBeginDuration = App_Shift_MultiShiftBeginTime3;
                    }
                    if (App_MultiShift_IsPunchEndDuration3)
                    {
                        dtEndDuration = App_Shift_MultiShiftEndTime3.AddMinutes(App_MultiShift_PunchEndDuration3);
                    }
                    else
                    {
                        dtEndDuration = App_Shift_MultiShiftEndTime3;
                    }

                    // The employee id from the logs object is written into the filter, so only
                    // that employee's punches are counted, whatever else the shared view holds.
                    DataView objemployeelogs = new DataView(objAttCalculationPunchDataView.ToTable(), "LogDate >= '" + dtBeginDuration + "' and LogDate <='" + dtEndDuration + "' and EmployeeId=" + objMultiShiftAttendanceLogs.EmployeeId + "", "LogDate asc", DataViewRowState.CurrentRows);
                    string punchRecords = "";
                    if (objemployeelogs.ToTable().Rows.Count > 0)
                    {
                        foreach (DataRow row in objemployeelogs.ToTable().Rows)
                        {
                            punchRecords = punchRecords + Convert.ToDateTime(row["LogDate"]).ToString("HH:mm") + "(" + row["AttDirection"].ToString() + ")" + (row["DeviceId"].ToString() == "5" ? "ME" : (row["DeviceId"].ToString() == "2" ? "OD" : "")) + ",";
                        }
                    }

                    // The punch text is saved even if both filters below empty the list, so slot 3
                    // can show punches yet get no In or Out from this call.
                    objMultiShiftAttendanceLogs.MultiShift3PunchRecords = punchRecords;
                    if (App_Category_IsConsiderEarlyComingPunch == false && objemployeelogs.Count > 0)
                    {
                        var results = from objDataRow in objemployeelogs.ToTable().Rows.OfType<DataRow>()
                                      where (Convert.ToDateTime(objDataRow["LogDate"]) >= App_Shift_MultiShiftBeginTime3)
                                      select objDataRow;
                        if (results.Count() > 0)
                            objemployeelogs = results.CopyToDataTable().DefaultView;
                        else
                            objemployeelogs = new DataView();
                    }

                    // Example: with late punches not considered, end 23:00 and punches 19:05 and
                    // 23:10 leave only 19:05, which the single-punch policy then completes.
                    if (App_Category_IsConsiderLateGoingPunch == false && objemployeelogs.Count > 0)
                    {
                        var results = from objDataRow in objemployeelogs.ToTable().Rows.OfType<DataRow>()
                                      where (Convert.ToDateTime(objDataRow["LogDate"]) <= App_Shift_MultiShiftEndTime3)
                                      select objDataRow;
                        if (results.Count() > 0)
                            objemployeelogs = results.CopyToDataTable().DefaultView;
                        else
                            objemployeelogs = new DataView();
                    }

                    if (objemployeelogs.Count > 0)
                    {
                        // Row 0 is the earliest punch because the list is still in LogDate order
                        // after any filtering.
                        objMultiShiftAttendanceLogs.MultiShiftId3InTime = Convert.ToDateTime(objemployeelogs.ToTable().Rows[0]["LogDate"]).ToString("HH:mm");
                        objMultiShiftAttendanceLogs.MultiShiftId3InDeviceId = Convert.ToInt16(objemployeelogs.ToTable().Rows[0]["DeviceId"]);
                    }

                    if (objemployeelogs.Count > 1)
                    {
                        int count = objemployeelogs.ToTable().Rows.Count;
                        // count - 1 indexes the newest punch, and this step runs only when count
                        // is at least 2.
                        objMultiShiftAttendanceLogs.MultiShiftId3OutTime = Convert.ToDateTime(objemployeelogs.ToTable().Rows[count - 1]["LogDate"]).ToString("HH:mm");
                        objMultiShiftAttendanceLogs.MultiShiftId3OutDeviceId = Convert.ToInt16(objemployeelogs.ToTable().Rows[count - 1]["DeviceId"]);
                    }

                    if (objemployeelogs.Count == 1)
                    {
                        DateTime dtOut = new DateTime();
                        if (App_Category_ForSinglePunch == "In punch + 1 mins")
                        {
                            // Example: a lone 19:05 punch gives Out 19:06 and the stored device id
                            // 4.
                            dtOut = Convert.ToDateTime(objemployeelogs[0][1]).AddMinutes(1);
                            objMultiShiftAttendanceLogs.MultiShiftId3OutTime = dtOut.ToString("HH:mm");
                            objMultiShiftAttendanceLogs.MultiShiftId3OutDeviceId = 4;
                        }
                        else if (App_Category_ForSinglePunch == "Shift End Time")
                        {
                            dtOut = App_Shift_MultiShiftEndTime3;
                            objMultiShiftAttendanceLogs.MultiShiftId3OutTime = dtOut.ToString("HH:mm");
                            objMultiShiftAttendanceLogs.MultiShiftId3OutDeviceId = 4;
                        }
                        else if (App_Category_ForSinglePunch == "No System Entry (S.E) +Absent")
                        {
                            // Under the Absent policy the slot keeps In, but Out copies it, so the
                            // zero rule clears slot 3's late and early minutes.
                            objMultiShiftAttendanceLogs.MultiShiftId3OutTime = objMultiShiftAttendanceLogs.MultiShiftId3InTime;
                        }
                        else if (App_Category_ForSinglePunch == "No System Entry (S.E) +Present")
                        {
                            // Example: a lone punch on a weekly off is marked Present, but the
                            // weekly off flag stops any lateness from being measured, so
                            // singlePunchLateBy stays 0.
                            if (!Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnLeave) && !Convert.ToBoolean(objMultiShiftAttendanceLogs.WeeklyOff) && !Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnCompOff) && !Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnRestrictedHoliday) && !Convert.ToBoolean(objMultiShiftAttendanceLogs.Holiday) && Convert.ToDateTime(objemployeelogs[0][1]) > App_Shift_MultiShiftBeginTime3)
                            {
                                double lateBy = CommonFunction.DateDiff(DateInterval.Minute, App_Shift_MultiShiftBeginTime3, Convert.ToDateTime(objemployeelogs[0][1]));
                                if (lateBy < App_Category_GraceTimeForLateComing)
                                {
                                    lateBy = 0;
                                }
                                singlePunchLateBy = Convert.ToInt16(lateBy);
                            }
                            objMultiShiftAttendanceLogs.MultiShift3Status = "Present";
                            objMultiShiftAttendanceLogs.MultiShift3DetailedStatus = "Present";
                            objMultiShiftAttendanceLogs.MultiShift3DetailedStatusCode = "P";
                            objMultiShiftAttendanceLogs.MultiShift3StatusCode = "P";
                            objMultiShiftAttendanceLogs.MultiShiftId3OutTime = objMultiShiftAttendanceLogs.MultiShiftId3InTime;
                        }
                    }

                    // Example for a slot 3 that ends on the next day: In 19:05 and Out 01:10 leave
                    // Out before In, so Out is moved a day forward and the slot gets 365 worked
                    // minutes.
                    DateTime dtIn = Convert.ToDateTime(objMultiShiftAttendanceLogs.AttendanceDate + " " + objMultiShiftAttendanceLogs.MultiShiftId3InTime);
                    DateTime dtOut2 = Convert.ToDateTime(objMultiShiftAttendanceLogs.AttendanceDate + " " + objMultiShiftAttendanceLogs.MultiShiftId3OutTime);
                    if (APP_MultiShift_IsEndOnNextDay3 && objMultiShiftAttendanceLogs.MultiShiftId3OutTime != "00:00" && dtOut2 < dtIn)
                    {
                        dtOut2 = dtOut2.AddDays(1);
                    }
                    // Example: begin 19:00, end 23:00, In 19:30 and Out 22:45 give 195 worked, 30
                    // late and 15 early minutes before grace.
                    double DurationBetweenInOut = CommonFunction.DateDiff(DateInterval.Minute, dtIn, dtOut2);
                    double duration = CommonFunction.DateDiff(DateInterval.Minute, App_Shift_MultiShiftBeginTime3, dtIn);
                    double endearlyBy = CommonFunction.DateDiff(DateInterval.Minute, dtOut2, App_Shift_MultiShiftEndTime3);

                    // Example with slot grace 30: lateness 30 becomes 0 and stays 0, and earliness
                    // 15 becomes -15, then 0.
                    if (App_MultiShift_IsGraceTimeApplicable3)
                    {
                        duration = duration - App_MultiShift_GraceTime3;
                        endearlyBy = endearlyBy - App_MultiShift_GraceTime3;
                    }
                    if (DurationBetweenInOut < 0)
                        DurationBetweenInOut = 0;
                    if (duration < 0)
                        duration = 0;
                    if (endearlyBy < 0)
                        endearlyBy = 0;
                    if (duration > 0 && App_MultiShift_IsGraceTimeApplicable3)
                        duration = duration + App_MultiShift_GraceTime3;
                    if (endearlyBy > 0 && App_MultiShift_IsGraceTimeApplicable3)
                        endearlyBy = endearlyBy + App_MultiShift_GraceTime3;

                    objMultiShiftAttendanceLogs.MultiShiftId3Duration = Convert.ToInt16(DurationBetweenInOut);
                    objMultiShiftAttendanceLogs.MultiShiftId3LateBy = Convert.ToInt16(duration);
                    objMultiShiftAttendanceLogs.MultiShiftId3EarlyBy = Convert.ToInt16(endearlyBy);
                    // When slot 3's worked minutes are 0, its early minutes are set to 0 as well,
                    // and its late minutes to a Present lone punch's.
                    if (objMultiShiftAttendanceLogs.MultiShiftId3Duration == 0)
                    {
                        objMultiShiftAttendanceLogs.MultiShiftId3Duration = 0;
                        objMultiShiftAttendanceLogs.MultiShiftId3LateBy = singlePunchLateBy;
                        objMultiShiftAttendanceLogs.MultiShiftId3EarlyBy = 0;
                    }
                }
                #endregion

                #region FOR 4  MULTI SHIFT PUNCH
                else if (i == 4 && App_Shift_MultiShiftId4 > 3)
                {
                    // Slot 4 follows the same steps with settings numbered 4. Its one difference
                    // is a second, unconditional next-day move of Out before the minutes are
                    // measured.
                    DateTime dtBeginDuration;
                    DateTime dtEndDuration;
                    if (App_MultiShift_IsPunchBeginDuration4)
                    {
                        // Example: begin 08:00 with an allowance of 10 opens the window at 07:50.
                        dtBeginDuration = App_Shift_MultiShiftBeginTime4.AddMinutes(-App_MultiShift_PunchBeginDuration4);
                    }
                    else if (App_MasterSettings_PunchBeginDuration >= 0)
                    {
                        dtBeginDuration = App_Shift_MultiShiftBeginTime4.AddMinutes(-App_MasterSettings_PunchBeginDuration);
                    }
                    else
                    {
                        dtBeginDuration = App_Shift_MultiShiftBeginTime4;
                    }
                    if (App_MultiShift_IsPunchEndDuration4)
                    {
                        dtEndDuration = App_Shift_MultiShiftEndTime4.AddMinutes(App_MultiShift_PunchEndDuration4);
                    }
                    else
                    {
                        dtEndDuration = App_Shift_MultiShiftEndTime4;
                    }

                    // The window bounds are full DateTimes, so a slot whose end lies on the next
                    // day can collect punches after midnight.
                    DataView objemployeelogs = new DataView(objAttCalculationPunchDataView.ToTable(), "LogDate >= '" + dtBeginDuration + "' and LogDate <='" + dtEndDuration + "' and EmployeeId=" + objMultiShiftAttendanceLogs.EmployeeId + "", "LogDate asc", DataViewRowState.CurrentRows);
                    string punchRecords = "";
                    if (objemployeelogs.ToTable().Rows.Count > 0)
                    {
                        foreach (DataRow row in objemployeelogs.ToTable().Rows)
                        {
                            punchRecords = punchRecords + Convert.ToDateTime(row["LogDate"]).ToString("HH:mm") + "(" + row["AttDirection"].ToString() + ")" + (row["DeviceId"].ToString() == "5" ? "ME" : (row["DeviceId"].ToString() == "2" ? "OD" : "")) + ",";
                        }
                    }

                    objMultiShiftAttendanceLogs.MultiShift4PunchRecords = punchRecords;
                    // Example: begin 08:00 and punches 07:55 and 08:02 leave only 08:02 when early
                    // punches are not considered.
                    if (App_Category_IsConsiderEarlyComingPunch == false && objemployeelogs.Count > 0)
                    {
                        var results = from objDataRow in objemployeelogs.ToTable().Rows.OfType<DataRow>()
                                      where (Convert.ToDateTime(objDataRow["LogDate"]) >= App_Shift_MultiShiftBeginTime4)
                                      select objDataRow;
                        if (results.Count() > 0)
                            objemployeelogs = results.CopyToDataTable().DefaultView;
                        else
                            objemployeelogs = new DataView();
                    }

                    // An emptied list from the early filter skips this step through its Count
                    // check.
                    if (App_Category_IsConsiderLateGoingPunch == false && objemployeelogs.Count > 0)
                    {
                        var results = from objDataRow in objemployeelogs.ToTable().Rows.OfType<DataRow>()
                                      where (Convert.ToDateTime(objDataRow["LogDate"]) <= App_Shift_MultiShiftEndTime4)
                                      select objDataRow;
                        if (results.Count() > 0)
                            objemployeelogs = results.CopyToDataTable().DefaultView;
                        else
                            objemployeelogs = new DataView();
                    }

                    if (objemployeelogs.Count > 0)
                    {
                        // In keeps only HH:mm, so a punch after midnight later sits on the
                        // attendance date like any other.
                        objMultiShiftAttendanceLogs.MultiShiftId4InTime = Convert.ToDateTime(objemployeelogs.ToTable().Rows[0]["LogDate"]).ToString("HH:mm");
                        objMultiShiftAttendanceLogs.MultiShiftId4InDeviceId = Convert.ToInt16(objemployeelogs.ToTable().Rows[0]["DeviceId"]);
                    }

                    if (objemployeelogs.Count > 1)
                    {
                        int count = objemployeelogs.ToTable().Rows.Count;
                        // Example: punches 08:02, 12:10 and 16:58 give In 08:02 and Out 16:58, and
                        // the middle punch is ignored.
                        objMultiShiftAttendanceLogs.MultiShiftId4OutTime = Convert.ToDateTime(objemployeelogs.ToTable().Rows[count - 1]["LogDate"]).ToString("HH:mm");
                        objMultiShiftAttendanceLogs.MultiShiftId4OutDeviceId = Convert.ToInt16(objemployeelogs.ToTable().Rows[count - 1]["DeviceId"]);
                    }

                    if (objemployeelogs.Count == 1)
                    {
                        DateTime dtOut = new DateTime();
                        if (App_Category_ForSinglePunch == "In punch + 1 mins")
                        {
                            // Example: a lone punch at 23:59 gives Out 00:00. Slot 4's second move
                            // below shifts that Out to the next day, so the slot shows 1 worked
                            // minute.
                            dtOut = Convert.ToDateTime(objemployeelogs[0][1]).AddMinutes(1);
                            objMultiShiftAttendanceLogs.MultiShiftId4OutTime = dtOut.ToString("HH:mm");
                            objMultiShiftAttendanceLogs.MultiShiftId4OutDeviceId = 4;
                        }
                        else if (App_Category_ForSinglePunch == "Shift End Time")
                        {
                            dtOut = App_Shift_MultiShiftEndTime4;
                            objMultiShiftAttendanceLogs.MultiShiftId4OutTime = dtOut.ToString("HH:mm");
                            objMultiShiftAttendanceLogs.MultiShiftId4OutDeviceId = 4;
                        }
                        else if (App_Category_ForSinglePunch == "No System Entry (S.E) +Absent")
                        {
                            objMultiShiftAttendanceLogs.MultiShiftId4OutTime = objMultiShiftAttendanceLogs.MultiShiftId4InTime;
                        }
                        else if (App_Category_ForSinglePunch == "No System Entry (S.E) +Present")
                        {
                            // The five day flags and the begin time decide only the lateness; the
                            // Present status below is set either way.
                            if (!Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnLeave) && !Convert.ToBoolean(objMultiShiftAttendanceLogs.WeeklyOff) && !Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnCompOff) && !Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnRestrictedHoliday) && !Convert.ToBoolean(objMultiShiftAttendanceLogs.Holiday) && Convert.ToDateTime(objemployeelogs[0][1]) > App_Shift_MultiShiftBeginTime4)
                            {
                                double lateBy = CommonFunction.DateDiff(DateInterval.Minute, App_Shift_MultiShiftBeginTime4, Convert.ToDateTime(objemployeelogs[0][1]));
                                if (lateBy < App_Category_GraceTimeForLateComing)
                                {
                                    lateBy = 0;
                                }
                                singlePunchLateBy = Convert.ToInt16(lateBy);
                            }
                            objMultiShiftAttendanceLogs.MultiShift4Status = "Present";
                            objMultiShiftAttendanceLogs.MultiShift4DetailedStatus = "Present";
                            objMultiShiftAttendanceLogs.MultiShift4DetailedStatusCode = "P";
                            objMultiShiftAttendanceLogs.MultiShift4StatusCode = "P";
                            objMultiShiftAttendanceLogs.MultiShiftId4OutTime = objMultiShiftAttendanceLogs.MultiShiftId4InTime;
                        }
                    }

                    // In and Out share the attendance date here before either move is applied.
                    DateTime dtIn = Convert.ToDateTime(objMultiShiftAttendanceLogs.AttendanceDate + " " + objMultiShiftAttendanceLogs.MultiShiftId4InTime);
                    DateTime dtOut2 = Convert.ToDateTime(objMultiShiftAttendanceLogs.AttendanceDate + " " + objMultiShiftAttendanceLogs.MultiShiftId4OutTime);
                    if (APP_MultiShift_IsEndOnNextDay4 && objMultiShiftAttendanceLogs.MultiShiftId4OutTime != "00:00" && dtOut2 < dtIn)
                    {
                        dtOut2 = dtOut2.AddDays(1);
                    }
                    // This second move runs whatever the end-on-next-day flag says, and also when
                    // Out is "00:00", so slot 4 measures forward whenever Out is earlier than In.
                    // Out is never moved twice, because after the first move it is already past
                    // In. Example: In 23:30 with Out 00:00 gives 30 minutes here.
                    if (dtIn > dtOut2)
                    {
                        dtOut2 = dtOut2.AddDays(1);
                    }
                    // Example: In 22:00 and a last punch at 00:15 give 135 worked minutes, because
                    // the move above places Out on the next day.
                    double DurationBetweenInOut = CommonFunction.DateDiff(DateInterval.Minute, dtIn, dtOut2);
                    double duration = CommonFunction.DateDiff(DateInterval.Minute, App_Shift_MultiShiftBeginTime4, dtIn);
                    double endearlyBy = CommonFunction.DateDiff(DateInterval.Minute, dtOut2, App_Shift_MultiShiftEndTime4);

                    // Example with slot grace 5: 3 late becomes -2, then 0; 8 late becomes 3, then
                    // 8.
                    if (App_MultiShift_IsGraceTimeApplicable4)
                    {
                        duration = duration - App_MultiShift_GraceTime4;
                        endearlyBy = endearlyBy - App_MultiShift_GraceTime4;
                    }
                    if (DurationBetweenInOut < 0)
                        DurationBetweenInOut = 0;
                    if (duration < 0)
                        duration = 0;
                    if (endearlyBy < 0)
                        endearlyBy = 0;
                    if (duration > 0 && App_MultiShift_IsGraceTimeApplicable4)
                        duration = duration + App_MultiShift_GraceTime4;
                    if (endearlyBy > 0 && App_MultiShift_IsGraceTimeApplicable4)
                        endearlyBy = endearlyBy + App_MultiShift_GraceTime4;

                    objMultiShiftAttendanceLogs.MultiShiftId4Duration = Convert.ToInt16(DurationBetweenInOut);
                    objMultiShiftAttendanceLogs.MultiShiftId4LateBy = Convert.ToInt16(duration);
                    objMultiShiftAttendanceLogs.MultiShiftId4EarlyBy = Convert.ToInt16(endearlyBy);
                    // Any Out earlier than In has been moved forward, so in slot 4 zero worked
                    // minutes come only from an Out equal to In. That happens under the Absent or
                    // Present single-punch policies or with two punches in one minute. Late and
                    // early minutes are then replaced.
                    if (objMultiShiftAttendanceLogs.MultiShiftId4Duration == 0)
                    {
                        objMultiShiftAttendanceLogs.MultiShiftId4Duration = 0;
                        objMultiShiftAttendanceLogs.MultiShiftId4LateBy = singlePunchLateBy;
                        objMultiShiftAttendanceLogs.MultiShiftId4EarlyBy = 0;
                    }
                }
                #endregion

                #region FOR 5 MULTI SHIFT PUNCH
                else if (i == 5 && App_Shift_MultiShiftId5 > 3)
                {
                    // Slot 5 runs the same window, filter, pick and measure steps as slot 1,
                    // reading only settings numbered 5 plus the shared category and master ones.
                    DateTime dtBeginDuration;
                    DateTime dtEndDuration;
                    if (App_MultiShift_IsPunchBeginDuration5)
                    {
                        // Example: begin 07:00 with an allowance of 60 opens the window at 06:00.
                        dtBeginDuration = App_Shift_MultiShiftBeginTime5.AddMinutes(-App_MultiShift_PunchBeginDuration5);
                    }
                    else if (App_MasterSettings_PunchBeginDuration >= 0)
                    {
                        dtBeginDuration = App_Shift_MultiShiftBeginTime5.AddMinutes(-App_MasterSettings_PunchBeginDuration);
                    }
                    else
                    {
                        dtBeginDuration = App_Shift_MultiShiftBeginTime5;
                    }
                    if (App_MultiShift_IsPunchEndDuration5)
                    {
                        dtEndDuration = App_Shift_MultiShiftEndTime5.AddMinutes(App_MultiShift_PunchEndDuration5);
                    }
                    else
                    {
                        dtEndDuration = App_Shift_MultiShiftEndTime5;
                    }

                    // Sorting by LogDate ascending is what makes row 0 the first punch and the
                    // last row the final one in the steps below.
                    DataView objemployeelogs = new DataView(objAttCalculationPunchDataView.ToTable(), "LogDate >= '" + dtBeginDuration + "' and LogDate <='" + dtEndDuration + "' and EmployeeId=" + objMultiShiftAttendanceLogs.EmployeeId + "", "LogDate asc", DataViewRowState.CurrentRows);
                    string punchRecords = "";
                    if (objemployeelogs.ToTable().Rows.Count > 0)
                    {
                        foreach (DataRow row in objemployeelogs.ToTable().Rows)
                        {
                            punchRecords = punchRecords + Convert.ToDateTime(row["LogDate"]).ToString("HH:mm") + "(" + row["AttDirection"].ToString() + ")" + (row["DeviceId"].ToString() == "5" ? "ME" : (row["DeviceId"].ToString() == "2" ? "OD" : "")) + ",";
                        }
                    }

                    objMultiShiftAttendanceLogs.MultiShift5PunchRecords = punchRecords;
                    if (App_Category_IsConsiderEarlyComingPunch == false && objemployeelogs.Count > 0)
                    {
                        var results = from objDataRow in objemployeelogs.ToTable().Rows.OfType<DataRow>()
                                      where (Convert.ToDateTime(objDataRow["LogDate"]) >= App_Shift_MultiShiftBeginTime5)
                                      select objDataRow;
                        if (results.Count() > 0)
                            objemployeelogs = results.CopyToDataTable().DefaultView;
                        else
                            objemployeelogs = new DataView();
                    }

                    // If the only punches are after the end time and late punches are not
                    // considered, the list empties and slot 5 gets no In or Out from this call.
                    if (App_Category_IsConsiderLateGoingPunch == false && objemployeelogs.Count > 0)
                    {
                        var results = from objDataRow in objemployeelogs.ToTable().Rows.OfType<DataRow>()
                                      where (Convert.ToDateTime(objDataRow["LogDate"]) <= App_Shift_MultiShiftEndTime5)
                                      select objDataRow;
                        if (results.Count() > 0)
                            objemployeelogs = results.CopyToDataTable().DefaultView;
                        else
                            objemployeelogs = new DataView();
                    }

                    if (objemployeelogs.Count > 0)
                    {
                        objMultiShiftAttendanceLogs.MultiShiftId5InTime = Convert.ToDateTime(objemployeelogs.ToTable().Rows[0]["LogDate"]).ToString("HH:mm");
                        objMultiShiftAttendanceLogs.MultiShiftId5InDeviceId = Convert.ToInt16(objemployeelogs.ToTable().Rows[0]["DeviceId"]);
                    }

                    if (objemployeelogs.Count > 1)
                    {
                        int count = objemployeelogs.ToTable().Rows.Count;
                        // Out takes the newest punch's clock time, so a newest punch after
                        // midnight becomes an early HH:mm that the next-day step must move.
                        objMultiShiftAttendanceLogs.MultiShiftId5OutTime = Convert.ToDateTime(objemployeelogs.ToTable().Rows[count - 1]["LogDate"]).ToString("HH:mm");
                        objMultiShiftAttendanceLogs.MultiShiftId5OutDeviceId = Convert.ToInt16(objemployeelogs.ToTable().Rows[count - 1]["DeviceId"]);
                    }

                    if (objemployeelogs.Count == 1)
                    {
                        DateTime dtOut = new DateTime();
                        if (App_Category_ForSinglePunch == "In punch + 1 mins")
                        {
                            // Example: a lone punch at 07:10 gives Out 07:11. With begin 07:00,
                            // the slot shows 10 late minutes before grace.
                            dtOut = Convert.ToDateTime(objemployeelogs[0][1]).AddMinutes(1);
                            objMultiShiftAttendanceLogs.MultiShiftId5OutTime = dtOut.ToString("HH:mm");
                            objMultiShiftAttendanceLogs.MultiShiftId5OutDeviceId = 4;
                        }
                        else if (App_Category_ForSinglePunch == "Shift End Time")
                        {
                            // Example: end 15:00 and a lone punch at 07:10 give 470 worked minutes
                            // and no earliness.
                            dtOut = App_Shift_MultiShiftEndTime5;
                            objMultiShiftAttendanceLogs.MultiShiftId5OutTime = dtOut.ToString("HH:mm");
                            objMultiShiftAttendanceLogs.MultiShiftId5OutDeviceId = 4;
                        }
                        else if (App_Category_ForSinglePunch == "No System Entry (S.E) +Absent")
                        {
                            objMultiShiftAttendanceLogs.MultiShiftId5OutTime = objMultiShiftAttendanceLogs.MultiShiftId5InTime;
                        }
                        else if (App_Category_ForSinglePunch == "No System Entry (S.E) +Present")
                        {
                            if (!Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnLeave) && !Convert.ToBoolean(objMultiShiftAttendanceLogs.WeeklyOff) && !Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnCompOff) && !Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnRestrictedHoliday) && !Convert.ToBoolean(objMultiShiftAttendanceLogs.Holiday) && Convert.ToDateTime(objemployeelogs[0][1]) > App_Shift_MultiShiftBeginTime5)
                            {
                                // Example: begin 07:00, category grace 15 and a lone punch at
                                // 07:20 give 20 late minutes. A punch at 07:14 gives 0.
                                double lateBy = CommonFunction.DateDiff(DateInterval.Minute, App_Shift_MultiShiftBeginTime5, Convert.ToDateTime(objemployeelogs[0][1]));
                                if (lateBy < App_Category_GraceTimeForLateComing)
                                {
                                    lateBy = 0;
                                }
                                singlePunchLateBy = Convert.ToInt16(lateBy);
                            }
                            objMultiShiftAttendanceLogs.MultiShift5Status = "Present";
                            objMultiShiftAttendanceLogs.MultiShift5DetailedStatus = "Present";
                            objMultiShiftAttendanceLogs.MultiShift5DetailedStatusCode = "P";
                            objMultiShiftAttendanceLogs.MultiShift5StatusCode = "P";
                            objMultiShiftAttendanceLogs.MultiShiftId5OutTime = objMultiShiftAttendanceLogs.MultiShiftId5InTime;
                        }
                    }

                    DateTime dtIn = Convert.ToDateTime(objMultiShiftAttendanceLogs.AttendanceDate + " " + objMultiShiftAttendanceLogs.MultiShiftId5InTime);
                    DateTime dtOut2 = Convert.ToDateTime(objMultiShiftAttendanceLogs.AttendanceDate + " " + objMultiShiftAttendanceLogs.MultiShiftId5OutTime);
                    // Slot 5 moves Out only under its end-on-next-day flag. Example with the flag
                    // off: In 23:50 and Out 00:10 measure back across the day and are clamped to 0
                    // worked minutes.
                    if (APP_MultiShift_IsEndOnNextDay5 && objMultiShiftAttendanceLogs.MultiShiftId5OutTime != "00:00" && dtOut2 < dtIn)
                    {
                        dtOut2 = dtOut2.AddDays(1);
                    }

                    // Example: begin 07:00, end 15:00, In 07:05 and Out 14:40 give 455 worked, 5
                    // late and 20 early minutes before grace.
                    double DurationBetweenInOut = CommonFunction.DateDiff(DateInterval.Minute, dtIn, dtOut2);
                    double duration = CommonFunction.DateDiff(DateInterval.Minute, App_Shift_MultiShiftBeginTime5, dtIn);
                    double endearlyBy = CommonFunction.DateDiff(DateInterval.Minute, dtOut2, App_Shift_MultiShiftEndTime5);

                    // Example with slot grace 10: 5 late becomes 0, and 20 early becomes 10, then
                    // 20.
                    if (App_MultiShift_IsGraceTimeApplicable5)
                    {
                        duration = duration - App_MultiShift_GraceTime5;
                        endearlyBy = endearlyBy - App_MultiShift_GraceTime5;
                    }
                    if (DurationBetweenInOut < 0)
                        DurationBetweenInOut = 0;
                    if (duration < 0)
                        duration = 0;
                    if (endearlyBy < 0)
                        endearlyBy = 0;
                    if (duration > 0 && App_MultiShift_IsGraceTimeApplicable5)
                        duration = duration + App_MultiShift_GraceTime5;
                    if (endearlyBy > 0 && App_MultiShift_IsGraceTimeApplicable5)
                        endearlyBy = endearlyBy + App_MultiShift_GraceTime5;

                    objMultiShiftAttendanceLogs.MultiShiftId5Duration = Convert.ToInt16(DurationBetweenInOut);
                    objMultiShiftAttendanceLogs.MultiShiftId5LateBy = Convert.ToInt16(duration);
                    objMultiShiftAttendanceLogs.MultiShiftId5EarlyBy = Convert.ToInt16(endearlyBy);
                    // The zero rule also catches a slot whose Out crossed midnight without the
                    // next-day flag, as in the example above, so such a slot keeps no late or
                    // early minutes.
                    if (objMultiShiftAttendanceLogs.MultiShiftId5Duration == 0)
                    {
                        objMultiShiftAttendanceLogs.MultiShiftId5Duration = 0;
                        objMultiShiftAttendanceLogs.MultiShiftId5LateBy = singlePunchLateBy;
                        objMultiShiftAttendanceLogs.MultiShiftId5EarlyBy = 0;
                    }
                }
                #endregion

                #region FOR 6 MULTI SHIFT PUNCH
                else if (i == 6 && App_Shift_MultiShiftId6 > 3)
                {
                    // Slot 6 works like slot 1, reading settings numbered 6 and the shared
                    // category and master ones.
                    DateTime dtBeginDuration;
                    DateTime dtEndDuration;
                    if (App_MultiShift_IsPunchBeginDuration6)
                    {
                        // Example: begin 10:00 with an allowance of 15 opens the window at 09:45.
                        dtBeginDuration = App_Shift_MultiShiftBeginTime6.AddMinutes(-App_MultiShift_PunchBeginDuration6);
                    }
                    else if (App_MasterSettings_PunchBeginDuration >= 0)
                    {
                        dtBeginDuration = App_Shift_MultiShiftBeginTime6.AddMinutes(-App_MasterSettings_PunchBeginDuration);
                    }
                    else
                    {
                        dtBeginDuration = App_Shift_MultiShiftBeginTime6;
                    }
                    if (App_MultiShift_IsPunchEndDuration6)
                    {
                        // Example: end 12:00 with an end allowance of 90 closes the window at
                        // 13:30.
                        dtEndDuration = App_Shift_MultiShiftEndTime6.AddMinutes(App_MultiShift_PunchEndDuration6);
                    }
                    else
                    {
                        dtEndDuration = App_Shift_MultiShiftEndTime6;
                    }

                    // The employee filter and the window apply together, so a punch by another
                    // employee inside the window is never taken.
                    DataView objemployeelogs = new DataView(objAttCalculationPunchDataView.ToTable(), "LogDate >= '" + dtBeginDuration + "' and LogDate <='" + dtEndDuration + "' and EmployeeId=" + objMultiShiftAttendanceLogs.EmployeeId + "", "LogDate asc", DataViewRowState.CurrentRows);
                    string punchRecords = "";
                    if (objemployeelogs.ToTable().Rows.Count > 0)
                    {
                        foreach (DataRow row in objemployeelogs.ToTable().Rows)
                        {
                            punchRecords = punchRecords + Convert.ToDateTime(row["LogDate"]).ToString("HH:mm") + "(" + row["AttDirection"].ToString() + ")" + (row["DeviceId"].ToString() == "5" ? "ME" : (row["DeviceId"].ToString() == "2" ? "OD" : "")) + ",";
                        }
                    }

                    objMultiShiftAttendanceLogs.MultiShift6PunchRecords = punchRecords;
                    // Example: begin 10:00 and punches 09:50, 10:40 and 11:30 leave 10:40 and
                    // 11:30 when early punches are not considered.
                    if (App_Category_IsConsiderEarlyComingPunch == false && objemployeelogs.Count > 0)
                    {
                        var results = from objDataRow in objemployeelogs.ToTable().Rows.OfType<DataRow>()
                                      where (Convert.ToDateTime(objDataRow["LogDate"]) >= App_Shift_MultiShiftBeginTime6)
                                      select objDataRow;
                        if (results.Count() > 0)
                            objemployeelogs = results.CopyToDataTable().DefaultView;
                        else
                            objemployeelogs = new DataView();
                    }

                    if (App_Category_IsConsiderLateGoingPunch == false && objemployeelogs.Count > 0)
                    {
                        var results = from objDataRow in objemployeelogs.ToTable().Rows.OfType<DataRow>()
                                      where (Convert.ToDateTime(objDataRow["LogDate"]) <= App_Shift_MultiShiftEndTime6)
                                      select objDataRow;
                        if (results.Count() > 0)
                            objemployeelogs = results.CopyToDataTable().DefaultView;
                        else
                            objemployeelogs = new DataView();
                    }

                    if (objemployeelogs.Count > 0)
                    {
                        // In takes the first remaining punch's device id, so In and Out can carry
                        // different devices.
                        objMultiShiftAttendanceLogs.MultiShiftId6InTime = Convert.ToDateTime(objemployeelogs.ToTable().Rows[0]["LogDate"]).ToString("HH:mm");
                        objMultiShiftAttendanceLogs.MultiShiftId6InDeviceId = Convert.ToInt16(objemployeelogs.ToTable().Rows[0]["DeviceId"]);
                    }

                    if (objemployeelogs.Count > 1)
                    {
                        int count = objemployeelogs.ToTable().Rows.Count;
                        // Example: punches 10:40 and 11:30 give In 10:40 and Out 11:30.
                        objMultiShiftAttendanceLogs.MultiShiftId6OutTime = Convert.ToDateTime(objemployeelogs.ToTable().Rows[count - 1]["LogDate"]).ToString("HH:mm");
                        objMultiShiftAttendanceLogs.MultiShiftId6OutDeviceId = Convert.ToInt16(objemployeelogs.ToTable().Rows[count - 1]["DeviceId"]);
                    }

                    if (objemployeelogs.Count == 1)
                    {
                        DateTime dtOut = new DateTime();
                        if (App_Category_ForSinglePunch == "In punch + 1 mins")
                        {
                            // The minute is added to the full punch value before formatting, so a
                            // punch at 10:59 gives 11:00.
                            dtOut = Convert.ToDateTime(objemployeelogs[0][1]).AddMinutes(1);
                            objMultiShiftAttendanceLogs.MultiShiftId6OutTime = dtOut.ToString("HH:mm");
                            objMultiShiftAttendanceLogs.MultiShiftId6OutDeviceId = 4;
                        }
                        else if (App_Category_ForSinglePunch == "Shift End Time")
                        {
                            dtOut = App_Shift_MultiShiftEndTime6;
                            objMultiShiftAttendanceLogs.MultiShiftId6OutTime = dtOut.ToString("HH:mm");
                            objMultiShiftAttendanceLogs.MultiShiftId6OutDeviceId = 4;
                        }
                        else if (App_Category_ForSinglePunch == "No System Entry (S.E) +Absent")
                        {
                            // Example: a lone 10:40 punch gives In and Out of 10:40 and 0 worked
                            // minutes.
                            objMultiShiftAttendanceLogs.MultiShiftId6OutTime = objMultiShiftAttendanceLogs.MultiShiftId6InTime;
                        }
                        else if (App_Category_ForSinglePunch == "No System Entry (S.E) +Present")
                        {
                            if (!Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnLeave) && !Convert.ToBoolean(objMultiShiftAttendanceLogs.WeeklyOff) && !Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnCompOff) && !Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnRestrictedHoliday) && !Convert.ToBoolean(objMultiShiftAttendanceLogs.Holiday) && Convert.ToDateTime(objemployeelogs[0][1]) > App_Shift_MultiShiftBeginTime6)
                            {
                                // Example: begin 10:00, category grace 5 and a lone punch at 10:40
                                // give 40 late minutes, kept for the zero rule.
                                double lateBy = CommonFunction.DateDiff(DateInterval.Minute, App_Shift_MultiShiftBeginTime6, Convert.ToDateTime(objemployeelogs[0][1]));
                                if (lateBy < App_Category_GraceTimeForLateComing)
                                {
                                    lateBy = 0;
                                }
                                singlePunchLateBy = Convert.ToInt16(lateBy);
                            }
                            objMultiShiftAttendanceLogs.MultiShift6Status = "Present";
                            objMultiShiftAttendanceLogs.MultiShift6DetailedStatus = "Present";
                            objMultiShiftAttendanceLogs.MultiShift6DetailedStatusCode = "P";
                            objMultiShiftAttendanceLogs.MultiShift6StatusCode = "P";
                            objMultiShiftAttendanceLogs.MultiShiftId6OutTime = objMultiShiftAttendanceLogs.MultiShiftId6InTime;
                        }
                    }

                    DateTime dtIn = Convert.ToDateTime(objMultiShiftAttendanceLogs.AttendanceDate + " " + objMultiShiftAttendanceLogs.MultiShiftId6InTime);
                    DateTime dtOut2 = Convert.ToDateTime(objMultiShiftAttendanceLogs.AttendanceDate + " " + objMultiShiftAttendanceLogs.MultiShiftId6OutTime);
                    // Example with the next-day flag: In 23:00 and Out 02:00 give 180 worked
                    // minutes once Out is moved forward.
                    if (APP_MultiShift_IsEndOnNextDay6 && objMultiShiftAttendanceLogs.MultiShiftId6OutTime != "00:00" && dtOut2 < dtIn)
                    {
                        dtOut2 = dtOut2.AddDays(1);
                    }

                    // Example: begin 10:00, end 12:00, In 10:40 and Out 11:30 give 50 worked, 40
                    // late and 30 early minutes before grace.
                    double DurationBetweenInOut = CommonFunction.DateDiff(DateInterval.Minute, dtIn, dtOut2);
                    double duration = CommonFunction.DateDiff(DateInterval.Minute, App_Shift_MultiShiftBeginTime6, dtIn);
                    double endearlyBy = CommonFunction.DateDiff(DateInterval.Minute, dtOut2, App_Shift_MultiShiftEndTime6);

                    // Example with slot grace 5: 40 late becomes 35, then 40; 30 early becomes 25,
                    // then 30.
                    if (App_MultiShift_IsGraceTimeApplicable6)
                    {
                        duration = duration - App_MultiShift_GraceTime6;
                        endearlyBy = endearlyBy - App_MultiShift_GraceTime6;
                    }
                    if (DurationBetweenInOut < 0)
                        DurationBetweenInOut = 0;
                    if (duration < 0)
                        duration = 0;
                    if (endearlyBy < 0)
                        endearlyBy = 0;
                    if (duration > 0 && App_MultiShift_IsGraceTimeApplicable6)
                        duration = duration + App_MultiShift_GraceTime6;
                    if (endearlyBy > 0 && App_MultiShift_IsGraceTimeApplicable6)
                        endearlyBy = endearlyBy + App_MultiShift_GraceTime6;

                    objMultiShiftAttendanceLogs.MultiShiftId6Duration = Convert.ToInt16(DurationBetweenInOut);
                    objMultiShiftAttendanceLogs.MultiShiftId6LateBy = Convert.ToInt16(duration);
                    objMultiShiftAttendanceLogs.MultiShiftId6EarlyBy = Convert.ToInt16(endearlyBy);
                    // Slot 6 has no worked minutes when Out is at or before In after any move, and
                    // then its late and early minutes are replaced as in the other slots.
                    if (objMultiShiftAttendanceLogs.MultiShiftId6Duration == 0)
                    {
                        objMultiShiftAttendanceLogs.MultiShiftId6Duration = 0;
                        objMultiShiftAttendanceLogs.MultiShiftId6LateBy = singlePunchLateBy;
                        objMultiShiftAttendanceLogs.MultiShiftId6EarlyBy = 0;
                    }
                }
                #endregion

                #region FOR 7 MULTI SHIFT PUNCH
                else if (i == 7 && App_Shift_MultiShiftId7 > 3)
                {
                    // Slot 7 uses settings numbered 7, and the same steps run as for slot 1.
                    DateTime dtBeginDuration;
                    DateTime dtEndDuration;
                    if (App_MultiShift_IsPunchBeginDuration7)
                    {
                        // Example: begin 16:00 with an allowance of 25 opens the window at 15:35.
                        dtBeginDuration = App_Shift_MultiShiftBeginTime7.AddMinutes(-App_MultiShift_PunchBeginDuration7);
                    }
                    else if (App_MasterSettings_PunchBeginDuration >= 0)
                    {
                        dtBeginDuration = App_Shift_MultiShiftBeginTime7.AddMinutes(-App_MasterSettings_PunchBeginDuration);
                    }
                    else
                    {
                        dtBeginDuration = App_Shift_MultiShiftBeginTime7;
                    }
                    if (App_MultiShift_IsPunchEndDuration7)
                    {
                        dtEndDuration = App_Shift_MultiShiftEndTime7.AddMinutes(App_MultiShift_PunchEndDuration7);
                    }
                    else
                    {
                        dtEndDuration = App_Shift_MultiShiftEndTime7;
                    }

                    // The window can start on a different calendar day from its end when the
                    // allowance crosses midnight, and the filter compares full date and time
                    // values.
                    DataView objemployeelogs = new DataView(objAttCalculationPunchDataView.ToTable(), "LogDate >= '" + dtBeginDuration + "' and LogDate <='" + dtEndDuration + "' and EmployeeId=" + objMultiShiftAttendanceLogs.EmployeeId + "", "LogDate asc", DataViewRowState.CurrentRows);
                    string punchRecords = "";
                    if (objemployeelogs.ToTable().Rows.Count > 0)
                    {
                        foreach (DataRow row in objemployeelogs.ToTable().Rows)
                        {
                            punchRecords = punchRecords + Convert.ToDateTime(row["LogDate"]).ToString("HH:mm") + "(" + row["AttDirection"].ToString() + ")" + (row["DeviceId"].ToString() == "5" ? "ME" : (row["DeviceId"].ToString() == "2" ? "OD" : "")) + ",";
                        }
                    }

                    objMultiShiftAttendanceLogs.MultiShift7PunchRecords = punchRecords;
                    // Example: begin 16:00 and a single punch at 15:50 empty the list when early
                    // punches are not considered, so no In is set for slot 7.
                    if (App_Category_IsConsiderEarlyComingPunch == false && objemployeelogs.Count > 0)
                    {
                        var results = from objDataRow in objemployeelogs.ToTable().Rows.OfType<DataRow>()
                                      where (Convert.ToDateTime(objDataRow["LogDate"]) >= App_Shift_MultiShiftBeginTime7)
                                      select objDataRow;
                        if (results.Count() > 0)
                            objemployeelogs = results.CopyToDataTable().DefaultView;
                        else
                            objemployeelogs = new DataView();
                    }

                    if (App_Category_IsConsiderLateGoingPunch == false && objemployeelogs.Count > 0)
                    {
                        var results = from objDataRow in objemployeelogs.ToTable().Rows.OfType<DataRow>()
                                      where (Convert.ToDateTime(objDataRow["LogDate"]) <= App_Shift_MultiShiftEndTime7)
                                      select objDataRow;
                        if (results.Count() > 0)
                            objemployeelogs = results.CopyToDataTable().DefaultView;
                        else
                            objemployeelogs = new DataView();
                    }

                    if (objemployeelogs.Count > 0)
                    {
                        // Both In and the device id come from the first row of the list the
                        // filters left.
                        objMultiShiftAttendanceLogs.MultiShiftId7InTime = Convert.ToDateTime(objemployeelogs.ToTable().Rows[0]["LogDate"]).ToString("HH:mm");
                        objMultiShiftAttendanceLogs.MultiShiftId7InDeviceId = Convert.ToInt16(objemployeelogs.ToTable().Rows[0]["DeviceId"]);
                    }

                    if (objemployeelogs.Count > 1)
                    {
                        int count = objemployeelogs.ToTable().Rows.Count;
                        objMultiShiftAttendanceLogs.MultiShiftId7OutTime = Convert.ToDateTime(objemployeelogs.ToTable().Rows[count - 1]["LogDate"]).ToString("HH:mm");
                        objMultiShiftAttendanceLogs.MultiShiftId7OutDeviceId = Convert.ToInt16(objemployeelogs.ToTable().Rows[count - 1]["DeviceId"]);
                    }

                    if (objemployeelogs.Count == 1)
                    {
                        DateTime dtOut = new DateTime();
                        if (App_Category_ForSinglePunch == "In punch + 1 mins")
                        {
                            // Example: a lone punch at 16:20 gives Out 16:21 and 1 worked minute,
                            // and earliness runs from 16:21 to the end time.
                            dtOut = Convert.ToDateTime(objemployeelogs[0][1]).AddMinutes(1);
                            objMultiShiftAttendanceLogs.MultiShiftId7OutTime = dtOut.ToString("HH:mm");
                            objMultiShiftAttendanceLogs.MultiShiftId7OutDeviceId = 4;
                        }
                        else if (App_Category_ForSinglePunch == "Shift End Time")
                        {
                            // The end clock time is used even if the lone punch is after it. With
                            // late punches considered, that can leave Out before In.
                            dtOut = App_Shift_MultiShiftEndTime7;
                            objMultiShiftAttendanceLogs.MultiShiftId7OutTime = dtOut.ToString("HH:mm");
                            objMultiShiftAttendanceLogs.MultiShiftId7OutDeviceId = 4;
                        }
                        else if (App_Category_ForSinglePunch == "No System Entry (S.E) +Absent")
                        {
                            objMultiShiftAttendanceLogs.MultiShiftId7OutTime = objMultiShiftAttendanceLogs.MultiShiftId7InTime;
                        }
                        else if (App_Category_ForSinglePunch == "No System Entry (S.E) +Present")
                        {
                            if (!Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnLeave) && !Convert.ToBoolean(objMultiShiftAttendanceLogs.WeeklyOff) && !Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnCompOff) && !Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnRestrictedHoliday) && !Convert.ToBoolean(objMultiShiftAttendanceLogs.Holiday) && Convert.ToDateTime(objemployeelogs[0][1]) > App_Shift_MultiShiftBeginTime7)
                            {
                                // Example: begin 16:00, category grace 0 and a punch at 16:01 give
                                // 1 late minute, since 1 is not under 0.
                                double lateBy = CommonFunction.DateDiff(DateInterval.Minute, App_Shift_MultiShiftBeginTime7, Convert.ToDateTime(objemployeelogs[0][1]));
                                if (lateBy < App_Category_GraceTimeForLateComing)
                                {
                                    lateBy = 0;
                                }
                                singlePunchLateBy = Convert.ToInt16(lateBy);
                            }
                            objMultiShiftAttendanceLogs.MultiShift7Status = "Present";
                            objMultiShiftAttendanceLogs.MultiShift7DetailedStatus = "Present";
                            objMultiShiftAttendanceLogs.MultiShift7DetailedStatusCode = "P";
                            objMultiShiftAttendanceLogs.MultiShift7StatusCode = "P";
                            objMultiShiftAttendanceLogs.MultiShiftId7OutTime = objMultiShiftAttendanceLogs.MultiShiftId7InTime;
                        }
                    }

                    DateTime dtIn = Convert.ToDateTime(objMultiShiftAttendanceLogs.AttendanceDate + " " + objMultiShiftAttendanceLogs.MultiShiftId7InTime);
                    DateTime dtOut2 = Convert.ToDateTime(objMultiShiftAttendanceLogs.AttendanceDate + " " + objMultiShiftAttendanceLogs.MultiShiftId7OutTime);
                    // Example with the next-day flag on: In 16:20 and Out 16:20 are equal, so no
                    // move happens and the slot keeps 0 worked minutes.
                    if (APP_MultiShift_IsEndOnNextDay7 && objMultiShiftAttendanceLogs.MultiShiftId7OutTime != "00:00" && dtOut2 < dtIn)
                    {
                        dtOut2 = dtOut2.AddDays(1);
                    }

                    // Example: begin 16:00, end 20:00, In 16:20 and Out 19:45 give 205 worked, 20
                    // late and 15 early minutes before grace.
                    double DurationBetweenInOut = CommonFunction.DateDiff(DateInterval.Minute, dtIn, dtOut2);
                    double duration = CommonFunction.DateDiff(DateInterval.Minute, App_Shift_MultiShiftBeginTime7, dtIn);
                    double endearlyBy = CommonFunction.DateDiff(DateInterval.Minute, dtOut2, App_Shift_MultiShiftEndTime7);

                    // Example with slot grace 20: 20 late becomes 0 and stays 0, and 15 early
                    // becomes -5, then 0.
                    if (App_MultiShift_IsGraceTimeApplicable7)
                    {
                        duration = duration - App_MultiShift_GraceTime7;
                        endearlyBy = endearlyBy - App_MultiShift_GraceTime7;
                    }
                    if (DurationBetweenInOut < 0)
                        DurationBetweenInOut = 0;
                    if (duration < 0)
                        duration = 0;
                    if (endearlyBy < 0)
                        endearlyBy = 0;
                    if (duration > 0 && App_MultiShift_IsGraceTimeApplicable7)
                        duration = duration + App_MultiShift_GraceTime7;
                    if (endearlyBy > 0 && App_MultiShift_IsGraceTimeApplicable7)
                        endearlyBy = endearlyBy + App_MultiShift_GraceTime7;

                    objMultiShiftAttendanceLogs.MultiShiftId7Duration = Convert.ToInt16(DurationBetweenInOut);
                    objMultiShiftAttendanceLogs.MultiShiftId7LateBy = Convert.ToInt16(duration);
                    objMultiShiftAttendanceLogs.MultiShiftId7EarlyBy = Convert.ToInt16(endearlyBy);
                    // Here too the zero rule keeps only a Present lone punch's lateness; two
                    // punches in the same minute also reach it and end with 0 late minutes.
                    if (objMultiShiftAttendanceLogs.MultiShiftId7Duration == 0)
                    {
                        objMultiShiftAttendanceLogs.MultiShiftId7Duration = 0;
                        objMultiShiftAttendanceLogs.MultiShiftId7LateBy = singlePunchLateBy;
                        objMultiShiftAttendanceLogs.MultiShiftId7EarlyBy = 0;
                    }
                }
                #endregion

                #region FOR 8 MULTI SHIFT PUNCH
                else if (i == 8 && App_Shift_MultiShiftId8 > 3)
                {
                    // Slot 8 reads the settings numbered 8 and otherwise follows slot 1's steps.
                    DateTime dtBeginDuration;
                    DateTime dtEndDuration;
                    if (App_MultiShift_IsPunchBeginDuration8)
                    {
                        // Example: begin 20:00 with an allowance of 30 opens the window at 19:30.
                        dtBeginDuration = App_Shift_MultiShiftBeginTime8.AddMinutes(-App_MultiShift_PunchBeginDuration8);
                    }
                    else if (App_MasterSettings_PunchBeginDuration >= 0)
                    {
                        dtBeginDuration = App_Shift_MultiShiftBeginTime8.AddMinutes(-App_MasterSettings_PunchBeginDuration);
                    }
                    else
                    {
                        dtBeginDuration = App_Shift_MultiShiftBeginTime8;
                    }
                    if (App_MultiShift_IsPunchEndDuration8)
                    {
                        // Example: end 04:00 with an end allowance of 20 closes the window at
                        // 04:20.
                        dtEndDuration = App_Shift_MultiShiftEndTime8.AddMinutes(App_MultiShift_PunchEndDuration8);
                    }
                    else
                    {
                        dtEndDuration = App_Shift_MultiShiftEndTime8;
                    }

                    // A slot whose end is after midnight can collect punches from both calendar
                    // days here, because the bounds carry their dates.
                    DataView objemployeelogs = new DataView(objAttCalculationPunchDataView.ToTable(), "LogDate >= '" + dtBeginDuration + "' and LogDate <='" + dtEndDuration + "' and EmployeeId=" + objMultiShiftAttendanceLogs.EmployeeId + "", "LogDate asc", DataViewRowState.CurrentRows);
                    string punchRecords = "";
                    if (objemployeelogs.ToTable().Rows.Count > 0)
                    {
                        foreach (DataRow row in objemployeelogs.ToTable().Rows)
                        {
                            punchRecords = punchRecords + Convert.ToDateTime(row["LogDate"]).ToString("HH:mm") + "(" + row["AttDirection"].ToString() + ")" + (row["DeviceId"].ToString() == "5" ? "ME" : (row["DeviceId"].ToString() == "2" ? "OD" : "")) + ",";
                        }
                    }

                    objMultiShiftAttendanceLogs.MultiShift8PunchRecords = punchRecords;
                    if (App_Category_IsConsiderEarlyComingPunch == false && objemployeelogs.Count > 0)
                    {
                        var results = from objDataRow in objemployeelogs.ToTable().Rows.OfType<DataRow>()
                                      where (Convert.ToDateTime(objDataRow["LogDate"]) >= App_Shift_MultiShiftBeginTime8)
                                      select objDataRow;
                        if (results.Count() > 0)
                            objemployeelogs = results.CopyToDataTable().DefaultView;
                        else
                            objemployeelogs = new DataView();
                    }

                    // Example: end 04:00 and punches 20:05 and 04:10 leave only 20:05 when late
                    // punches are not considered.
                    if (App_Category_IsConsiderLateGoingPunch == false && objemployeelogs.Count > 0)
                    {
                        var results = from objDataRow in objemployeelogs.ToTable().Rows.OfType<DataRow>()
                                      where (Convert.ToDateTime(objDataRow["LogDate"]) <= App_Shift_MultiShiftEndTime8)
                                      select objDataRow;
                        if (results.Count() > 0)
                            objemployeelogs = results.CopyToDataTable().DefaultView;
                        else
                            objemployeelogs = new DataView();
                    }

                    if (objemployeelogs.Count > 0)
                    {
                        objMultiShiftAttendanceLogs.MultiShiftId8InTime = Convert.ToDateTime(objemployeelogs.ToTable().Rows[0]["LogDate"]).ToString("HH:mm");
                        objMultiShiftAttendanceLogs.MultiShiftId8InDeviceId = Convert.ToInt16(objemployeelogs.ToTable().Rows[0]["DeviceId"]);
                    }

                    if (objemployeelogs.Count > 1)
                    {
                        int count = objemployeelogs.ToTable().Rows.Count;
                        // Example: punches 20:05 and 03:55 give Out 03:55, which comes before In
                        // on the attendance date until the next-day step moves it.
                        objMultiShiftAttendanceLogs.MultiShiftId8OutTime = Convert.ToDateTime(objemployeelogs.ToTable().Rows[count - 1]["LogDate"]).ToString("HH:mm");
                        objMultiShiftAttendanceLogs.MultiShiftId8OutDeviceId = Convert.ToInt16(objemployeelogs.ToTable().Rows[count - 1]["DeviceId"]);
                    }

                    if (objemployeelogs.Count == 1)
                    {
                        DateTime dtOut = new DateTime();
                        if (App_Category_ForSinglePunch == "In punch + 1 mins")
                        {
                            // Example: a lone punch at 20:05 gives Out 20:06.
                            dtOut = Convert.ToDateTime(objemployeelogs[0][1]).AddMinutes(1);
                            objMultiShiftAttendanceLogs.MultiShiftId8OutTime = dtOut.ToString("HH:mm");
                            objMultiShiftAttendanceLogs.MultiShiftId8OutDeviceId = 4;
                        }
                        else if (App_Category_ForSinglePunch == "Shift End Time")
                        {
                            dtOut = App_Shift_MultiShiftEndTime8;
                            objMultiShiftAttendanceLogs.MultiShiftId8OutTime = dtOut.ToString("HH:mm");
                            objMultiShiftAttendanceLogs.MultiShiftId8OutDeviceId = 4;
                        }
                        else if (App_Category_ForSinglePunch == "No System Entry (S.E) +Absent")
                        {
                            objMultiShiftAttendanceLogs.MultiShiftId8OutTime = objMultiShiftAttendanceLogs.MultiShiftId8InTime;
                        }
                        else if (App_Category_ForSinglePunch == "No System Entry (S.E) +Present")
                        {
                            if (!Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnLeave) && !Convert.ToBoolean(objMultiShiftAttendanceLogs.WeeklyOff) && !Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnCompOff) && !Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnRestrictedHoliday) && !Convert.ToBoolean(objMultiShiftAttendanceLogs.Holiday) && Convert.ToDateTime(objemployeelogs[0][1]) > App_Shift_MultiShiftBeginTime8)
                            {
                                // Example: begin 20:00, category grace 10 and a lone punch at
                                // 20:12 give 12 late minutes.
                                double lateBy = CommonFunction.DateDiff(DateInterval.Minute, App_Shift_MultiShiftBeginTime8, Convert.ToDateTime(objemployeelogs[0][1]));
                                if (lateBy < App_Category_GraceTimeForLateComing)
                                {
                                    lateBy = 0;
                                }
                                singlePunchLateBy = Convert.ToInt16(lateBy);
                            }
                            objMultiShiftAttendanceLogs.MultiShift8Status = "Present";
                            objMultiShiftAttendanceLogs.MultiShift8DetailedStatus = "Present";
                            objMultiShiftAttendanceLogs.MultiShift8DetailedStatusCode = "P";
                            objMultiShiftAttendanceLogs.MultiShift8StatusCode = "P";
                            objMultiShiftAttendanceLogs.MultiShiftId8OutTime = objMultiShiftAttendanceLogs.MultiShiftId8InTime;
                        }
                    }


                    DateTime dtIn = Convert.ToDateTime(objMultiShiftAttendanceLogs.AttendanceDate + " " + objMultiShiftAttendanceLogs.MultiShiftId8InTime);
                    DateTime dtOut2 = Convert.ToDateTime(objMultiShiftAttendanceLogs.AttendanceDate + " " + objMultiShiftAttendanceLogs.MultiShiftId8OutTime);
                    // Example with the next-day flag: In 20:05 and Out 03:55 give 470 worked
                    // minutes once Out is moved forward.
                    if (APP_MultiShift_IsEndOnNextDay8 && objMultiShiftAttendanceLogs.MultiShiftId8OutTime != "00:00" && dtOut2 < dtIn)
                    {
                        dtOut2 = dtOut2.AddDays(1);
                    }

                    // Lateness and earliness use the full begin and end DateTimes, so for slot 8
                    // they hold only when those values and the rebuilt In and Out fall on matching
                    // days.
                    double DurationBetweenInOut = CommonFunction.DateDiff(DateInterval.Minute, dtIn, dtOut2);
                    double duration = CommonFunction.DateDiff(DateInterval.Minute, App_Shift_MultiShiftBeginTime8, dtIn);
                    double endearlyBy = CommonFunction.DateDiff(DateInterval.Minute, dtOut2, App_Shift_MultiShiftEndTime8);

                    // Example with slot grace 10: 12 late becomes 2, then 12.
                    if (App_MultiShift_IsGraceTimeApplicable8)
                    {
                        duration = duration - App_MultiShift_GraceTime8;
                        endearlyBy = endearlyBy - App_MultiShift_GraceTime8;
                    }
                    if (DurationBetweenInOut < 0)
                        DurationBetweenInOut = 0;
                    if (duration < 0)
                        duration = 0;
                    if (endearlyBy < 0)
                        endearlyBy = 0;
                    if (duration > 0 && App_MultiShift_IsGraceTimeApplicable8)
                        duration = duration + App_MultiShift_GraceTime8;
                    if (endearlyBy > 0 && App_MultiShift_IsGraceTimeApplicable8)
                        endearlyBy = endearlyBy + App_MultiShift_GraceTime8;

                    objMultiShiftAttendanceLogs.MultiShiftId8Duration = Convert.ToInt16(DurationBetweenInOut);
                    objMultiShiftAttendanceLogs.MultiShiftId8LateBy = Convert.ToInt16(duration);
                    objMultiShiftAttendanceLogs.MultiShiftId8EarlyBy = Convert.ToInt16(endearlyBy);
                    // On a next-day slot, an Out of "00:00" is not moved, so an In before midnight
                    // with Out 00:00 also ends here with cleared late and early minutes.
                    if (objMultiShiftAttendanceLogs.MultiShiftId8Duration == 0)
                    {
                        objMultiShiftAttendanceLogs.MultiShiftId8Duration = 0;
                        objMultiShiftAttendanceLogs.MultiShiftId8LateBy = singlePunchLateBy;
                        objMultiShiftAttendanceLogs.MultiShiftId8EarlyBy = 0;
                    }
                }
                #endregion

                #region FOR 9 MULTI SHIFT PUNCH
                else if (i == 9 && App_Shift_MultiShiftId9 > 3)
                {
                    // Slot 9 is the last one handled, with settings numbered 9 and the same steps
                    // as slot 1.
                    DateTime dtBeginDuration;
                    DateTime dtEndDuration;
                    if (App_MultiShift_IsPunchBeginDuration9)
                    {
                        // Example: begin 21:00 with an allowance of 5 opens the window at 20:55.
                        dtBeginDuration = App_Shift_MultiShiftBeginTime9.AddMinutes(-App_MultiShift_PunchBeginDuration9);
                    }
                    else if (App_MasterSettings_PunchBeginDuration >= 0)
                    {
                        dtBeginDuration = App_Shift_MultiShiftBeginTime9.AddMinutes(-App_MasterSettings_PunchBeginDuration);
                    }
                    else
                    {
                        dtBeginDuration = App_Shift_MultiShiftBeginTime9;
                    }
                    if (App_MultiShift_IsPunchEndDuration9)
                    {
                        dtEndDuration = App_Shift_MultiShiftEndTime9.AddMinutes(App_MultiShift_PunchEndDuration9);
                    }
                    else
                    {
                        dtEndDuration = App_Shift_MultiShiftEndTime9;
                    }

                    // The same shared view feeds all nine slots, and none of them changes its
                    // rows.
                    DataView objemployeelogs = new DataView(objAttCalculationPunchDataView.ToTable(), "LogDate >= '" + dtBeginDuration + "' and LogDate <='" + dtEndDuration + "' and EmployeeId=" + objMultiShiftAttendanceLogs.EmployeeId + "", "LogDate asc", DataViewRowState.CurrentRows);
                    string punchRecords = "";
                    if (objemployeelogs.ToTable().Rows.Count > 0)
                    {
                        foreach (DataRow row in objemployeelogs.ToTable().Rows)
                        {
                            punchRecords = punchRecords + Convert.ToDateTime(row["LogDate"]).ToString("HH:mm") + "(" + row["AttDirection"].ToString() + ")" + (row["DeviceId"].ToString() == "5" ? "ME" : (row["DeviceId"].ToString() == "2" ? "OD" : "")) + ",";
                        }
                    }

                    objMultiShiftAttendanceLogs.MultiShift9PunchRecords = punchRecords;
                    // Example: begin 21:00 and punches 20:58 and 21:03 leave 21:03 when early
                    // punches are not considered.
                    if (App_Category_IsConsiderEarlyComingPunch == false && objemployeelogs.Count > 0)
                    {
                        var results = from objDataRow in objemployeelogs.ToTable().Rows.OfType<DataRow>()
                                      where (Convert.ToDateTime(objDataRow["LogDate"]) >= App_Shift_MultiShiftBeginTime9)
                                      select objDataRow;
                        if (results.Count() > 0)
                            objemployeelogs = results.CopyToDataTable().DefaultView;
                        else
                            objemployeelogs = new DataView();
                    }

                    if (App_Category_IsConsiderLateGoingPunch == false && objemployeelogs.Count > 0)
                    {
                        var results = from objDataRow in objemployeelogs.ToTable().Rows.OfType<DataRow>()
                                      where (Convert.ToDateTime(objDataRow["LogDate"]) <= App_Shift_MultiShiftEndTime9)
                                      select objDataRow;
                        if (results.Count() > 0)
                            objemployeelogs = results.CopyToDataTable().DefaultView;
                        else
                            objemployeelogs = new DataView();
                    }

                    if (objemployeelogs.Count > 0)
                    {
                        // The In device id is stored as a 16-bit number, so a DeviceId outside
                        // that range makes Convert.ToInt16 throw.
                        objMultiShiftAttendanceLogs.MultiShiftId9InTime = Convert.ToDateTime(objemployeelogs.ToTable().Rows[0]["LogDate"]).ToString("HH:mm");
                        objMultiShiftAttendanceLogs.MultiShiftId9InDeviceId = Convert.ToInt16(objemployeelogs.ToTable().Rows[0]["DeviceId"]);
                    }

                    if (objemployeelogs.Count > 1)
                    {
                        int count = objemployeelogs.ToTable().Rows.Count;
                        objMultiShiftAttendanceLogs.MultiShiftId9OutTime = Convert.ToDateTime(objemployeelogs.ToTable().Rows[count - 1]["LogDate"]).ToString("HH:mm");
                        // Example: punches 21:03 and 23:58 give Out 23:58 and that row's device
                        // id.
                        objMultiShiftAttendanceLogs.MultiShiftId9OutDeviceId = Convert.ToInt16(objemployeelogs.ToTable().Rows[count - 1]["DeviceId"]);
                    }

                    if (objemployeelogs.Count == 1)
                    {
                        DateTime dtOut = new DateTime();
                        if (App_Category_ForSinglePunch == "In punch + 1 mins")
                        {
                            dtOut = Convert.ToDateTime(objemployeelogs[0][1]).AddMinutes(1);
                            // Example: a lone 21:03 punch gives Out 21:04, and with begin 21:00
                            // the slot shows 3 late minutes before grace.
                            objMultiShiftAttendanceLogs.MultiShiftId9OutTime = dtOut.ToString("HH:mm");
                            objMultiShiftAttendanceLogs.MultiShiftId9OutDeviceId = 4;
                        }
                        else if (App_Category_ForSinglePunch == "Shift End Time")
                        {
                            dtOut = App_Shift_MultiShiftEndTime9;
                            // Example: a lone 21:03 punch with end 23:59 gives 176 worked minutes
                            // and no earliness.
                            objMultiShiftAttendanceLogs.MultiShiftId9OutTime = dtOut.ToString("HH:mm");
                            objMultiShiftAttendanceLogs.MultiShiftId9OutDeviceId = 4;
                        }
                        else if (App_Category_ForSinglePunch == "No System Entry (S.E) +Absent")
                        {
                            objMultiShiftAttendanceLogs.MultiShiftId9OutTime = objMultiShiftAttendanceLogs.MultiShiftId9InTime;
                        }
                        else if (App_Category_ForSinglePunch == "No System Entry (S.E) +Present")
                        {
                            if (!Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnLeave) && !Convert.ToBoolean(objMultiShiftAttendanceLogs.WeeklyOff) && !Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnCompOff) && !Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnRestrictedHoliday) && !Convert.ToBoolean(objMultiShiftAttendanceLogs.Holiday) && Convert.ToDateTime(objemployeelogs[0][1]) > App_Shift_MultiShiftBeginTime9)
                            {
                                // Example: begin 21:00, category grace 15 and a lone punch at
                                // 21:10 give 10 minutes, stored as 0.
                                double lateBy = CommonFunction.DateDiff(DateInterval.Minute, App_Shift_MultiShiftBeginTime9, Convert.ToDateTime(objemployeelogs[0][1]));
                                if (lateBy < App_Category_GraceTimeForLateComing)
                                {
                                    lateBy = 0;
                                }
                                singlePunchLateBy = Convert.ToInt16(lateBy);
                            }
                            objMultiShiftAttendanceLogs.MultiShift9Status = "Present";
                            objMultiShiftAttendanceLogs.MultiShift9DetailedStatus = "Present";
                            objMultiShiftAttendanceLogs.MultiShift9DetailedStatusCode = "P";
                            objMultiShiftAttendanceLogs.MultiShift9StatusCode = "P";
                            objMultiShiftAttendanceLogs.MultiShiftId9OutTime = objMultiShiftAttendanceLogs.MultiShiftId9InTime;
                        }
                    }


                    DateTime dtIn = Convert.ToDateTime(objMultiShiftAttendanceLogs.AttendanceDate + " " + objMultiShiftAttendanceLogs.MultiShiftId9InTime);
                    DateTime dtOut2 = Convert.ToDateTime(objMultiShiftAttendanceLogs.AttendanceDate + " " + objMultiShiftAttendanceLogs.MultiShiftId9OutTime);
                    // Example with the next-day flag: In 21:03 and Out 00:30 give 207 worked
                    // minutes once Out is moved.
                    if (APP_MultiShift_IsEndOnNextDay9 && objMultiShiftAttendanceLogs.MultiShiftId9OutTime != "00:00" && dtOut2 < dtIn)
                    {
                        dtOut2 = dtOut2.AddDays(1);
                    }

                    // Example: begin 21:00, end 23:59, In 21:03 and Out 23:30 give 147 worked, 3
                    // late and 29 early minutes before grace.
                    double DurationBetweenInOut = CommonFunction.DateDiff(DateInterval.Minute, dtIn, dtOut2);
                    double duration = CommonFunction.DateDiff(DateInterval.Minute, App_Shift_MultiShiftBeginTime9, dtIn);
                    double endearlyBy = CommonFunction.DateDiff(DateInterval.Minute, dtOut2, App_Shift_MultiShiftEndTime9);

                    // Example with slot grace 5: 3 late becomes 0, and 29 early becomes 24, then
                    // 29.
                    if (App_MultiShift_IsGraceTimeApplicable9)
                    {
                        duration = duration - App_MultiShift_GraceTime9;
                        endearlyBy = endearlyBy - App_MultiShift_GraceTime9;
                    }
                    if (DurationBetweenInOut < 0)
                        DurationBetweenInOut = 0;
                    if (duration < 0)
                        duration = 0;
                    if (endearlyBy < 0)
                        endearlyBy = 0;
                    if (duration > 0 && App_MultiShift_IsGraceTimeApplicable9)
                        duration = duration + App_MultiShift_GraceTime9;
                    if (endearlyBy > 0 && App_MultiShift_IsGraceTimeApplicable9)
                        endearlyBy = endearlyBy + App_MultiShift_GraceTime9;

                    objMultiShiftAttendanceLogs.MultiShiftId9Duration = Convert.ToInt16(DurationBetweenInOut);
                    objMultiShiftAttendanceLogs.MultiShiftId9LateBy = Convert.ToInt16(duration);
                    objMultiShiftAttendanceLogs.MultiShiftId9EarlyBy = Convert.ToInt16(endearlyBy);
                    // When slot 9 has no worked minutes, its early minutes are set to 0 too, and
                    // its late minutes to a Present lone punch's.
                    if (objMultiShiftAttendanceLogs.MultiShiftId9Duration == 0)
                    {
                        objMultiShiftAttendanceLogs.MultiShiftId9Duration = 0;
                        objMultiShiftAttendanceLogs.MultiShiftId9LateBy = singlePunchLateBy;
                        objMultiShiftAttendanceLogs.MultiShiftId9EarlyBy = 0;
                    }
                }
                #endregion
            }
        }
    }
}
