/*
 * Builds one employee's attendance record for one date from device punch logs and then saves it.
 * It works through shift and settings fields kept on the partial class, such as App_Shift_*,
 * App_MasterSettings_* and App_Category_*, which the helper methods read and change.
 * CalculateAttendanceByEmployeeId resets the shift fields and leaves early for employees who are
 * inactive, not yet joined or already relieved. Otherwise it builds a view of the day's punches,
 * runs the holiday, off and leave checks and the shift lookup, and trims the punches to the
 * shift's window. It then fills in missing first and last punches, sets alternate directions, and
 * derives the in and out times and the duration before passing the AttendanceLogs object to the
 * status and save methods. SetP1P2P3Status marks three parts of the shift as present or absent
 * from the punch times and breaks, and IsHoliday flags mandatory holidays.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Linq;
using eTimeMate;
using eTimeMate_Library.ClassObj;

namespace eTimeMate_Library.Data_Access_Layler
{
    public partial class CalculateAttendance : DatabaseGlobal
    {
        #region Calculate Attendance
        /// <summary>
        /// Only Global_EmployeeDetails must hold a row for EmployeeId; if there is none, the [0]
        /// lookup throws before any work is done. The method always ends either by deleting the
        /// date's record or by calling AddEditEmployeeAttendanceLogs.
        /// </summary>
        public void CalculateAttendanceByEmployeeId(string EmployeeId, string AttendanceDate)
        {
            // These are class-level fields shared with the helper methods, so they are reset to a
            // zero-length midnight shift 3 on every call, and values from the previous employee or
            // date are not carried over.
            IsShiftCalculatedFromAutoShift = false;
            App_Shift_ShiftId = 3;
            // AttendanceDate must be a date-only string, because " 00:00" is appended and the
            // result is parsed by Convert.ToDateTime with the current culture.
            App_Shift_BeginTime = Convert.ToDateTime(AttendanceDate + " 00:00");
            App_Shift_EndTime = Convert.ToDateTime(AttendanceDate + " 00:00");
            App_Shift_Break1 = false;
            App_Shift_Break2 = false;
            App_Shift_Break1BeginTime = Convert.ToDateTime(AttendanceDate + " 00:00");
            App_Shift_Break1EndTime = Convert.ToDateTime(AttendanceDate + " 00:00");
            App_Shift_Break2BeginTime = Convert.ToDateTime(AttendanceDate + " 00:00");
            App_Shift_Break2EndTime = Convert.ToDateTime(AttendanceDate + " 00:00");
            App_Shift_PunchEndDuration = 0;
            App_Shift_PunchBeginDuration = 0;
            App_Shift_ShiftDuration = 0;
            App_Shift_Break1Duration = 0;
            App_Shift_Break2Duration = 0;
            App_Shift_IsPunchBeginDuration = false;
            App_Shift_IsPunchEndDuration = false;
            App_Shift_IsGraceTimeApplicable = false;
            App_Shift_GraceTime = 0;
            App_Shift_IsPartialDay = false;
            App_Shift_IsPartialDayApplicable = false;
            App_Shift_PartialDay = "";
            App_Shift_PartialDayBeginTime = Convert.ToDateTime(AttendanceDate + " 00:00");
            App_Shift_PartialDayEndTime = Convert.ToDateTime(AttendanceDate + " 00:00");
            App_Shift_IsEndOnNextDay = false;
            App_Shift_HalfDayDays = "";
            App_Shift_IsMarkHalfDayTime = false;
            App_Shift_MarkHalfDayTime = Convert.ToDateTime(AttendanceDate + " 00:00");

            #region
            AttendanceLogs objAttendanceLogs = new AttendanceLogs();
            objAttendanceLogs.AttendanceDate = AttendanceDate;
            // Convert.ToInt16 limits the id to 32767; a larger id throws OverflowException here.
            objAttendanceLogs.EmployeeId = Convert.ToInt16(EmployeeId);
            objAttendanceLogs.ShiftId = 3;
            // Three cases skip the calculation: RecordStatus 0, a DOR before the date, or a DOJ
            // after it. Each Select repeats the same employee lookup.
            if (Convert.ToInt16(Global_EmployeeDetails.Select("EmployeeId=" + EmployeeId)[0]["RecordStatus"]) == 0 || Convert.ToDateTime(Global_EmployeeDetails.Select("EmployeeId=" + EmployeeId)[0]["DOR"]) < Convert.ToDateTime(AttendanceDate) || Convert.ToDateTime(Global_EmployeeDetails.Select("EmployeeId=" + EmployeeId)[0]["DOJ"]) > Convert.ToDateTime(AttendanceDate))
            {
                // The lookup filters only by date, so Local_AttendanceLogsDetails must already
                // hold only this employee's rows. Any record found is deleted, and no new one is
                // written for the date.
                DataRow drAtt = Local_AttendanceLogsDetails.Select("AttendanceDate='" + objAttendanceLogs.AttendanceDate + "'").FirstOrDefault();
                Int64 AttendanceLogId = 0;
                if (drAtt != null)
                {
                    AttendanceLogId = Convert.ToInt64(drAtt["AttendanceLogId"]);
                    String SqlStat = "Delete from AttendanceLogs where AttendanceLogId=" + AttendanceLogId.ToString();
                    eTime_ExecuteNonQuery(SqlStat);
                }
                return;
            }
            // This first window covers 00:00 to 23:59 of the date and is sorted by time. It still
            // includes every device, because the day-type checks below receive this view.
            objAttCalculationPunchDataView = new DataView(Employee_DeviceLogsDetails, "LogDate >= '" + Convert.ToDateTime(AttendanceDate + " 00:00") + "' and LogDate <='" + Convert.ToDateTime(AttendanceDate + " 23:59") + "'", "LogDate asc", DataViewRowState.CurrentRows);
            // Rows are deleted through this view later, which needs AllowDelete.
            objAttCalculationPunchDataView.AllowDelete = true; // we will delete rows from dataview, so we used this.
            // These four checks run before the shift lookup and may set flags and the ShiftId on
            // objAttendanceLogs; IsHoliday, for example, sets ShiftId 4.
            IsHoliday(objAttendanceLogs);
            IsWeeklyOff(objAttendanceLogs);
            IsOnLeave(objAttendanceLogs);
            IsOnSpecialOff(objAttendanceLogs);
            // ToTable copies the rows into a new table, so later deletes and edits on the view do
            // not reach Employee_DeviceLogsDetails. Punches from DeviceId 1 and 3 are dropped at
            // this point.
            objAttCalculationPunchDataView = new DataView(objAttCalculationPunchDataView.ToTable(), "DeviceId not in(1,3)", "LogDate asc", DataViewRowState.CurrentRows);

            #region
            // All the window filters below read App_Shift_BeginTime, App_Shift_EndTime and the
            // duration fields, so the shift lookup must run before them.
            GetEmployeeShiftId(objAttendanceLogs);
            // For a shift that ends on the next day, the window runs from midnight to EndTime plus
            // PunchEndDuration minutes. For example, an end of 06:00 with 120 minutes takes in
            // punches up to 08:00 on the next day.
            if (App_Shift_IsEndOnNextDay)
            {
                objAttCalculationPunchDataView = new DataView(Employee_DeviceLogsDetails, "LogDate >= '" + Convert.ToDateTime(AttendanceDate + " 00:00") + "' and LogDate <='" + App_Shift_EndTime.AddMinutes(App_Shift_PunchEndDuration) + "' and DeviceId not in(1,3)", "LogDate asc", DataViewRowState.CurrentRows);
                objAttCalculationPunchDataView = new DataView(objAttCalculationPunchDataView.ToTable(), "DeviceId not in(1,3)", "LogDate asc", DataViewRowState.CurrentRows);
                // These rows, of every device, are removed from Employee_DeviceLogsDetails so that
                // a later call working on the same table does not count them again for the next
                // date. Select returns an array, so removing rows inside the loop is allowed.
                DataRow[] drDeleted = Employee_DeviceLogsDetails.Select("LogDate >= '" + Convert.ToDateTime(AttendanceDate + " 00:00") + "' and LogDate <='" + App_Shift_EndTime.AddMinutes(App_Shift_PunchEndDuration) + "'", "LogDate asc", DataViewRowState.CurrentRows);
                foreach (DataRow dr in drDeleted)
                {
                    DataRow drAtt = dr;
                    Employee_DeviceLogsDetails.Rows.Remove(drAtt);
                }
            }
            #endregion
            #region
            isAttPartialDay(objAttendanceLogs);
            String strAttPunchDirections = "";
            String strAttPunchDevices = "";
            String strAttPunchRecords = "";
            String strAttPunchRecords1 = "";
            #endregion          
            if (objAttCalculationPunchDataView.Count > 0)
            {
                foreach (DataRowView dr in objAttCalculationPunchDataView)
                {
                    // Each list is comma-terminated, giving for example "in,out,".
                    strAttPunchDirections += dr["AttDirection"].ToString() + ",";
                    strAttPunchDevices += dr["DeviceSName"].ToString() + ",";

                    // Each entry reads "HH:mm:ss(direction)", followed by ME for DeviceId 5 or OD
                    // for DeviceId 2, for example "09:02:10(in)ME,".
                    strAttPunchRecords1 += Convert.ToDateTime(dr["LogDate"]).ToString("HH:mm:ss") + "(" + dr["AttDirection"].ToString() + ")" + (dr["DeviceId"].ToString() == "5" ? "ME" : dr["DeviceId"].ToString() == "2" ? "OD" : "") + ",";
                }
                objAttendanceLogs.PunchDirections = strAttPunchDirections;
                objAttendanceLogs.PunchDevicesName = strAttPunchDevices;
                objAttendanceLogs.ReportPunchRecords = strAttPunchRecords1;
                #region remove records which already exists

                // A punch is dropped when it falls within
                // App_MasterSettings_MinDiffBetweenTwoPunch minutes of the previous kept punch.
                // The i-- makes the next row compare with that same kept punch. With a limit of 2
                // and punches at 09:00, 09:01 and 09:03, 09:01 is deleted and 09:03 is then
                // compared with 09:00 (3 minutes) and kept.
                for (Int32 i = 1; i < objAttCalculationPunchDataView.Count; i++)
                {
                    double PunchDiff1 = CommonFunction.DateDiff(DateInterval.Minute, objAttCalculationPunchDataView[i - 1]["LogDate"].ToString(), objAttCalculationPunchDataView[i]["LogDate"].ToString());
                    if (App_MasterSettings_MinDiffBetweenTwoPunch >= PunchDiff1)
                    {
                        String punchForReport = Convert.ToDateTime(objAttCalculationPunchDataView[i]["LogDate"]).ToString("HH:mm:ss");
                        // The dropped punch stays in the report string but loses its direction
                        // label. Replace changes every occurrence of that time text.
                        strAttPunchRecords1 = strAttPunchRecords1.Replace(punchForReport + "(in)", punchForReport);
                        strAttPunchRecords1 = strAttPunchRecords1.Replace(punchForReport + "(out)", punchForReport);
                        strAttPunchRecords1 = strAttPunchRecords1.Replace(punchForReport + "()", punchForReport);
                        objAttCalculationPunchDataView.Delete(i);
                        i--;
                    }
                }
                objAttendanceLogs.ReportPunchRecords = strAttPunchRecords1;
                #endregion

                #region Shift Begin Duration
                // Punches earlier than BeginTime by more than the begin duration are dropped. If
                // DateDiff returns minutes from its first argument to its second, then with a
                // 09:00 begin and 60 minutes, 07:30 (90) is dropped while 08:10 (50) and all later
                // punches are kept.
                if (App_Shift_IsPunchBeginDuration)
                {
                    IEnumerable<DataRow> AttCalculationPunchEnumerable = objAttCalculationPunchDataView.ToTable().AsEnumerable().Where(
                        objDataRow => CommonFunction.DateDiff(DateInterval.Minute, objDataRow["LogDate"].ToString(), App_Shift_BeginTime.ToString()) <= App_Shift_PunchBeginDuration);
                    // CopyToDataTable throws on an empty sequence, so the count is checked first
                    // and an empty DataView is used when nothing is left.
                    if (AttCalculationPunchEnumerable.Count() > 0)
                        objAttCalculationPunchDataView = AttCalculationPunchEnumerable.CopyToDataTable().DefaultView;
                    else objAttCalculationPunchDataView = new DataView();
                }
                else
                {
                    // The global begin duration applies only when it is zero or more; a negative
                    // value turns this filter off.
                    if (App_MasterSettings_PunchBeginDuration >= 0)
                    {
                        IEnumerable<DataRow> AttCalculationPunchEnumerable = objAttCalculationPunchDataView.ToTable().AsEnumerable().Where(
                        objDataRow => CommonFunction.DateDiff(DateInterval.Minute, objDataRow["LogDate"].ToString(), App_Shift_BeginTime.ToString()) <= App_MasterSettings_PunchBeginDuration);
                        if (AttCalculationPunchEnumerable.Count() > 0)
                            objAttCalculationPunchDataView = AttCalculationPunchEnumerable.CopyToDataTable().DefaultView;
                        else objAttCalculationPunchDataView = new DataView();
                    }
                }
                #endregion

                #region Shift End Duration
                // When the shift has no end duration of its own, one is derived: the minutes from
                // EndTime to the next day's BeginTime, less the begin duration. For a 09:00–18:00
                // shift with 60 minutes, this gives 900 - 60 = 840, so punches up to 08:00 on the
                // next day count. The next day's 60-minute early window is left out. The shared
                // field is overwritten for the rest of the call.
                if (!App_Shift_IsPunchEndDuration)
                {
                    String StartDate = App_Shift_EndTime.ToString("yyyy-MM-dd HH:mm");
                    String EndDate = App_Shift_BeginTime.AddDays(1).ToString("yyyy-MM-dd HH:mm");
                    Double diffDays = CommonFunction.DateDiff(DateInterval.Minute, StartDate, EndDate);
                    Int32 BeginDuration = 0;
                    if (App_Shift_PunchBeginDuration != 0) BeginDuration = App_Shift_PunchBeginDuration;
                    else BeginDuration = App_MasterSettings_PunchBeginDuration;

                    App_Shift_PunchEndDuration = Convert.ToInt16(diffDays) - BeginDuration;
                }
                // Punches later than EndTime by more than App_Shift_PunchEndDuration minutes are
                // dropped.
                if (objAttCalculationPunchDataView.Count > 0)
                {
                    IEnumerable<DataRow> AttCalculationPunchEnumerable = objAttCalculationPunchDataView.ToTable().AsEnumerable().Where(
                        objDataRow => CommonFunction.DateDiff(DateInterval.Minute, App_Shift_EndTime.ToString(), objDataRow["LogDate"].ToString()) <= App_Shift_PunchEndDuration);
                    if (AttCalculationPunchEnumerable.Count() > 0)
                        objAttCalculationPunchDataView = AttCalculationPunchEnumerable.CopyToDataTable().DefaultView;
                    else objAttCalculationPunchDataView = new DataView();
                }
                #endregion

                #region For First Punch
                // When early punches are not considered, every punch before BeginTime is replaced
                // by one synthetic "in" at BeginTime, which carries the device of the last early
                // punch. With a 09:00 begin and punches at 08:40, 08:52 and 18:05, both early
                // punches go and a 09:00 "in" is added with the device of the 08:52 punch.
                if (!App_Category_IsConsiderEarlyComingPunch && objAttCalculationPunchDataView.Count > 0)
                {
                    Boolean IsBeforeShiftBeginTime = false;
                    Int16 AttDeviceId = 0;
                    String AttDeviceName = "";
                    IEnumerable<DataRow> AttCalculationPunchEnumerable = objAttCalculationPunchDataView.ToTable().AsEnumerable().Where(
                           objDataRow => Convert.ToDateTime(objDataRow["LogDate"]) < App_Shift_BeginTime);
                    if (AttCalculationPunchEnumerable.Count() > 0)
                    {
                        IsBeforeShiftBeginTime = true;
                        AttDeviceId = Convert.ToInt16(AttCalculationPunchEnumerable.Last()["DeviceId"]);
                        AttDeviceName = Convert.ToString(AttCalculationPunchEnumerable.Last()["DeviceSName"]);
                    }
                    AttCalculationPunchEnumerable = objAttCalculationPunchDataView.ToTable().AsEnumerable().Where(
                                         objDataRow => Convert.ToDateTime(objDataRow["LogDate"]) >= App_Shift_BeginTime);
                    if (AttCalculationPunchEnumerable.Count() > 0)
                        objAttCalculationPunchDataView = AttCalculationPunchEnumerable.CopyToDataTable().DefaultView;
                    else objAttCalculationPunchDataView = new DataView();
                    if (IsBeforeShiftBeginTime)
                    {
                        // If no punch remains, a table is built with the same nine columns in the
                        // same order, because rows are later read by column name and written by
                        // position.
                        if (objAttCalculationPunchDataView.Count == 0)
                        {
                            //make new blank row
                            DataTable dt = new DataTable();
                            dt.Columns.Add("EmployeeId", typeof(Int16)); //0
                            dt.Columns.Add("LogDate", typeof(DateTime));//1
                            dt.Columns.Add("DeviceId", typeof(Int16));//2
                            dt.Columns.Add("Duration", typeof(Int16));//3            
                            dt.Columns.Add("Remarks", typeof(String));//4               
                            dt.Columns.Add("AttDirection", typeof(String));//5
                            dt.Columns.Add("StatusCode", typeof(String));//6
                            dt.Columns.Add("WorkCode", typeof(String));//7                      
                            dt.Columns.Add("DeviceSName", typeof(String));//8
                            dt.Rows.Add(objAttendanceLogs.EmployeeId, App_Shift_BeginTime, AttDeviceId, 0, "", "in",
                                                    "0", "0", AttDeviceName);
                            objAttCalculationPunchDataView = new DataView(dt);
                        }
                        else
                        {
                            //add new  blank row
                            DataRowView dr1 = objAttCalculationPunchDataView.AddNew();
                            // The positional writes assume the copied table's columns are in the
                            // order EmployeeId, LogDate, DeviceId, Duration, Remarks,
                            // AttDirection, StatusCode, WorkCode, DeviceSName.
                            dr1[0] = objAttendanceLogs.EmployeeId;
                            dr1[1] = App_Shift_BeginTime;
                            dr1[2] = AttDeviceId;
                            dr1[3] = 0;
                            dr1[4] = "";
                            dr1[5] = "in";
                            dr1[6] = "0";
                            dr1[7] = "0";
                            dr1[8] = AttDeviceName;
                            dr1.EndEdit();
                            // This one-item list is replaced later in the method whenever the view
                            // still has rows.
                            objAttendanceLogs.AttCalculationPunch = new List<DateTime>();
                            objAttendanceLogs.AttCalculationPunch.Add(App_Shift_BeginTime);
                        }
                    }

                }
                #endregion

                #region For Last Punch
                // This mirrors the first-punch rule: every punch after EndTime is replaced by one
                // synthetic "out" at EndTime with the device of the last late punch. The flag
                // below is set when there are punches after EndTime.
                if (!App_Category_IsConsiderLateGoingPunch && objAttCalculationPunchDataView.Count > 0)
                {
                    Boolean IsBeforeShiftEndTime = false;
                    Int16 AttDeviceId = 0;
                    String AttDeviceName = "";
                    IEnumerable<DataRow> AttCalculationPunchEnumerable = objAttCalculationPunchDataView.ToTable().AsEnumerable().Where(
                           objDataRow => Convert.ToDateTime(objDataRow["LogDate"]) > App_Shift_EndTime);
                    if (AttCalculationPunchEnumerable.Count() > 0)
                    {
                        IsBeforeShiftEndTime = true;
                        AttDeviceId = Convert.ToInt16(AttCalculationPunchEnumerable.Last()["DeviceId"]);
                        AttDeviceName = Convert.ToString(AttCalculationPunchEnumerable.Last()["DeviceSName"]);
                    }
                    AttCalculationPunchEnumerable = objAttCalculationPunchDataView.ToTable().AsEnumerable().Where(
                                         objDataRow => Convert.ToDateTime(objDataRow["LogDate"]) <= App_Shift_EndTime);

                    if (AttCalculationPunchEnumerable.Count() > 0)
                    {
                        objAttCalculationPunchDataView = new DataView();
                        objAttCalculationPunchDataView = AttCalculationPunchEnumerable.CopyToDataTable().DefaultView;
                    }
                    else objAttCalculationPunchDataView = new DataView();
                    if (IsBeforeShiftEndTime)
                    {
                        if (objAttCalculationPunchDataView.Count == 0)
                        {
                            //make new blank row
                            DataTable dt = new DataTable();
                            dt.Columns.Add("EmployeeId", typeof(Int16)); //0
                            dt.Columns.Add("LogDate", typeof(DateTime));//1
                            dt.Columns.Add("DeviceId", typeof(Int16));//2
                            dt.Columns.Add("Duration", typeof(Int16));//3            
                            dt.Columns.Add("Remarks", typeof(String));//4               
                            dt.Columns.Add("AttDirection", typeof(String));//5
                            dt.Columns.Add("StatusCode", typeof(String));//6
                            dt.Columns.Add("WorkCode", typeof(String));//7                      
                            dt.Columns.Add("DeviceSName", typeof(String));//8
                            dt.Rows.Add(objAttendanceLogs.EmployeeId, App_Shift_EndTime, AttDeviceId, 0, "", "out",
                                                    "0", "0", AttDeviceName);
                            objAttCalculationPunchDataView = new DataView(dt);
                        }
                        else
                        {
                            //add new  blank row
                            DataRowView dr1 = objAttCalculationPunchDataView.AddNew();
                            dr1.BeginEdit();
                            dr1[0] = objAttendanceLogs.EmployeeId;
                            dr1[1] = App_Shift_EndTime;
                            dr1[2] = AttDeviceId;
                            dr1[3] = 0;
                            dr1[4] = "";
                            dr1[5] = "out";
                            dr1[6] = "0";
                            dr1[7] = "0";
                            dr1[8] = AttDeviceName;
                            dr1.EndEdit();
                            objAttendanceLogs.AttCalculationPunch = new List<DateTime>();
                            objAttendanceLogs.AttCalculationPunch.Add(App_Shift_EndTime);
                        }
                    }

                }
                #endregion

                #region ReArrange Punches by LogTime
                //rearrange  dataview by LogTime
                if (objAttCalculationPunchDataView.Count > 0)
                {
                    // Synthetic rows are appended at the end of the view, so sorting puts them
                    // back in time order, for example a 09:00 "in" added after a 09:15 punch.
                    objAttCalculationPunchDataView.Sort = "LogDate";
                }
                #endregion

                #region Set Alternative Direction
                if (objAttCalculationPunchDataView.Count > 0)
                {
                    // The edits are made on a copy, and the view is then pointed at that copy so
                    // that later steps see the new directions.
                    Local_DeviceLogsDetails = objAttCalculationPunchDataView.ToTable();
                    // The backslash is doubled in the C# literal, so the filter value contains a
                    // single backslash.
                    DataRow[] drDevices = Global_DeviceDetails.Select("DeviceDirection='Alternate In\\Out Device'");
                    String DeviceID = "";
                    foreach (DataRow dr in drDevices)
                    {
                        DeviceID += dr["DeviceId"].ToString() + ",";
                    }
                    // The trailing "0" keeps the IN list valid when no device matches, giving for
                    // example "4,7,0" or just "0".
                    DeviceID += "0";
                    // Only punches from alternate devices take part, and they alternate by
                    // position among themselves: 09:00, 13:00, 14:00 and 18:00 become in, out, in,
                    // out. Punches from other devices keep their direction.
                    DataRow[] dr1 = Local_DeviceLogsDetails.Select("DeviceId in(" + DeviceID + ")", "LogDate asc", DataViewRowState.CurrentRows);
                    for (Int32 i = 0; i < dr1.Length; i++)
                    {
                        DataRow drWork = dr1[i];
                        drWork.BeginEdit();
                        if (i % 2 == 0)
                        {
                            drWork["AttDirection"] = "in";
                            // Only report entries that have an empty direction "()" receive the
                            // new label.
                            objAttendanceLogs.ReportPunchRecords = objAttendanceLogs.ReportPunchRecords.Replace(Convert.ToDateTime(drWork["LogDate"]).ToString("HH:mm:ss") + "()", Convert.ToDateTime(drWork["LogDate"]).ToString("HH:mm:ss") + "(in)");
                        }
                        else
                        {
                            drWork["AttDirection"] = "out";
                            objAttendanceLogs.ReportPunchRecords = objAttendanceLogs.ReportPunchRecords.Replace(Convert.ToDateTime(drWork["LogDate"]).ToString("HH:mm:ss") + "()", Convert.ToDateTime(drWork["LogDate"]).ToString("HH:mm:ss") + "(out)");
                        }

                        drWork.EndEdit();
                    }
                    objAttCalculationPunchDataView = Local_DeviceLogsDetails.AsDataView();
                }
                #endregion

                #region
                // The direction list is rebuilt because the filters, synthetic rows and alternate
                // directions have changed the punches.
                strAttPunchDirections = "";
                if (objAttCalculationPunchDataView.Count > 0)
                {
                    foreach (DataRowView dr in objAttCalculationPunchDataView)
                    {
                        strAttPunchDirections += dr["AttDirection"].ToString() + ",";
                    }
                    objAttendanceLogs.PunchDirections = strAttPunchDirections;
                }
                if (objAttCalculationPunchDataView.Count > 0)
                {
                    Int32 Index = objAttCalculationPunchDataView.Count - 1;
                    // A final "in" means the day has no closing out, so it is flagged as a missed
                    // out punch.
                    if (Convert.ToString(objAttCalculationPunchDataView[Index]["AttDirection"]).Equals("in"))
                    {

                        objAttendanceLogs.MissedOutPunch = 1;
                    }
                }
                // This optional removal leaves MissedOutPunch set even though the trailing "in" is
                // gone.
                if (App_Category_IsNeglectLastInPunch && objAttCalculationPunchDataView.Count > 0)
                {
                    Int32 Index = objAttCalculationPunchDataView.Count - 1;
                    if (Convert.ToString(objAttCalculationPunchDataView[Index]["AttDirection"]).Equals("in"))
                    {
                        objAttCalculationPunchDataView.Delete(Index);
                    }

                }
                if (objAttCalculationPunchDataView.Count > 0)
                {
                    foreach (DataRowView dr in objAttCalculationPunchDataView)
                    {
                        // Unlike ReportPunchRecords, PunchRecords uses HH:mm without seconds or
                        // device suffix and lists only the punches that were kept.
                        strAttPunchRecords += Convert.ToDateTime(dr["LogDate"]).ToString("HH:mm") + "(" + dr["AttDirection"].ToString() + "),";
                    }
                    objAttendanceLogs.PunchRecords = strAttPunchRecords;
                }

                if (objAttCalculationPunchDataView.Count > 0)
                {
                    // The calculation list is rebuilt from the final view, replacing the
                    // single-item lists set when synthetic punches were added.
                    objAttendanceLogs.AttCalculationPunch = new List<DateTime>();
                    foreach (DataRowView dr in objAttCalculationPunchDataView)
                    {
                        objAttendanceLogs.AttCalculationPunch.Add(Convert.ToDateTime(dr["LogDate"]));
                    }
                }
                // Only the first and last punch times are kept. The loop deletes the row at index
                // 1 until two rows remain, so four punches shrink to the first and the fourth.
                if (App_Category_IsConsiderFirstAndLastPunch && objAttendanceLogs.AttCalculationPunch != null && objAttendanceLogs.AttCalculationPunch.Count > 1)
                {
                    List<DateTime> lstAttPunch = new List<DateTime>();
                    lstAttPunch.Add(objAttendanceLogs.AttCalculationPunch[0]);
                    lstAttPunch.Add(objAttendanceLogs.AttCalculationPunch[objAttendanceLogs.AttCalculationPunch.Count - 1]);
                    objAttendanceLogs.AttCalculationPunch = new List<DateTime>();
                    objAttendanceLogs.AttCalculationPunch = lstAttPunch;
                    for (Int32 i = 1; i < objAttCalculationPunchDataView.Count - 1; i++)
                    {
                        objAttCalculationPunchDataView.Delete(i);
                        i--;
                    }
                }

                // In and out times and devices are derived only when punches remain.
                if (objAttCalculationPunchDataView.Count > 0)
                {
                    GetEmployeeIntime_OutTime_InDeviceId_OutDeviceId(objAttendanceLogs);
                }

                // A work duration needs at least two punch times.
                if (objAttendanceLogs.AttCalculationPunch != null && objAttendanceLogs.AttCalculationPunch.Count > 1)
                {
                    GetEmployeeWorkDuration(objAttendanceLogs);

                }
                #endregion

                #region On Giving in Punch on previous shift date,  Mark Absent on current Date
                // Contains("in") searches the whole punch text. When no kept punch is an "in", for
                // example when only outs remain, the times, duration, overtime, late and early
                // values are zeroed and device 3 is set. ShiftId is reset to 3 only when the shift
                // came from auto-shift.
                if (!objAttendanceLogs.PunchRecords.Contains("in"))
                {
                    if (IsShiftCalculatedFromAutoShift)
                    {
                        objAttendanceLogs.ShiftId = 3;
                    }
                    objAttendanceLogs.InDeviceId = 3;
                    objAttendanceLogs.InTime = "00:00";
                    objAttendanceLogs.OutDeviceId = 3;
                    objAttendanceLogs.OutTime = "00:00";
                    objAttendanceLogs.Duration = 0;
                    objAttendanceLogs.OverTime = 0;
                    objAttendanceLogs.OverTimeE = 0;
                    objAttendanceLogs.LateBy = 0;
                    objAttendanceLogs.EarlyBy = 0;
                }
                #endregion

            }
            // Status and saving run even when no punches passed the filters. The P1/P2/P3 split is
            // worked out only when the view still has rows.
            SetStatusAccordingEmployeeWorkDuration(objAttendanceLogs);
            if (objAttCalculationPunchDataView.Count > 0)
            {
                SetP1P2P3Status(objAttendanceLogs);
            }
            AddEditEmployeeAttendanceLogs(objAttendanceLogs);
            #endregion
        }

        /// <summary>
        /// Only the first match is replaced, and text without a match is returned unchanged.
        /// "a,b,a" with "a" replaced by "x" gives "x,b,a". An empty search matches at index 0, so
        /// the replacement is placed in front of the text.
        /// </summary>
        public string ReplaceFirst(string text, string search, string replace)
        {
            int i = text.IndexOf(search);
            if (i < 0)
            {
                return text;
            }
            return text.Substring(0, i) + replace + text.Substring(i + search.Length);
        }

        /// <summary>
        /// Each part is set from punches only when its break exists. Otherwise it is set to "P"
        /// only for status P, HP or WOP, and is left unchanged for any other status. With breaks at
        /// 13:00–13:30 and 16:00–16:15 and punches at 09:05 and 13:40, P1 is P (at or before
        /// 13:00), P2 is P (between 13:30 and 16:00) and P3 is A.
        /// </summary>
        public void SetP1P2P3Status(AttendanceLogs objAttendanceLogs)
        {

            List<DateTime> lstAttPunch = new List<DateTime>();
            if (App_Shift_Break1)
            {
                lstAttPunch = new List<DateTime>();
                // The condition amounts to any punch at or before Break1BeginTime.
                lstAttPunch = objAttendanceLogs.AttCalculationPunch.FindAll(PunchDate =>
                    (PunchDate <= App_Shift_BeginTime || (
                    PunchDate >= App_Shift_BeginTime && PunchDate <= App_Shift_Break1BeginTime)));
                if (lstAttPunch.Count > 0)
                    objAttendanceLogs.P1Status = "P";
                else objAttendanceLogs.P1Status = "A";
            }
            else
                if (objAttendanceLogs.StatusCode == "P" || objAttendanceLogs.StatusCode == "HP" || objAttendanceLogs.StatusCode == "WOP")
            {
                objAttendanceLogs.P1Status = "P";
            }
            // P2 is checked from punches only when both breaks exist, because its window runs from
            // the end of break 1 to the start of break 2.
            if (App_Shift_Break1 && App_Shift_Break2)
            {
                lstAttPunch = new List<DateTime>();
                lstAttPunch = objAttendanceLogs.AttCalculationPunch.FindAll(PunchDate => (
                    (PunchDate >= App_Shift_Break1EndTime && PunchDate <= App_Shift_Break2BeginTime)));
                if (lstAttPunch.Count > 0)
                    objAttendanceLogs.P2Status = "P";
                else objAttendanceLogs.P2Status = "A";
            }
            else
                if (objAttendanceLogs.StatusCode == "P" || objAttendanceLogs.StatusCode == "HP" || objAttendanceLogs.StatusCode == "WOP")
            {
                objAttendanceLogs.P2Status = "P";
            }
            if (App_Shift_Break2)
            {
                lstAttPunch = new List<DateTime>();
                // When Break2EndTime is not after EndTime, this amounts to any punch at or after
                // Break2EndTime.
                lstAttPunch = objAttendanceLogs.AttCalculationPunch.FindAll(PunchDate => (
                    (PunchDate >= App_Shift_EndTime || (PunchDate >= App_Shift_Break2EndTime && PunchDate <= App_Shift_EndTime))));
                if (lstAttPunch.Count > 0)
                    objAttendanceLogs.P3Status = "P";
                else objAttendanceLogs.P3Status = "A";
            }
            else
                if (objAttendanceLogs.StatusCode == "P" || objAttendanceLogs.StatusCode == "HP" || objAttendanceLogs.StatusCode == "WOP")
            {
                objAttendanceLogs.P3Status = "P";
            }

        }
        #region IsHoliday
        /// <summary>
        /// A match needs the same date, type Mandatory, and CompanyId 0 or the employee's company.
        /// App_Employee_CompanyId must therefore be set before the call. Several matches are
        /// treated the same as one.
        /// </summary>
        public void IsHoliday(AttendanceLogs objAttendanceLogs)
        {
            DataRow[] drHoliday = Global_HolidayDetails.Select("HolidayDate='" + Convert.ToDateTime(objAttendanceLogs.AttendanceDate) + "' and HolidayType='Mandatory' " +
                " and (CompanyId=0 or CompanyId=" + App_Employee_CompanyId.ToString() + ")");
            if (drHoliday.Length > 0)
            {
                // The holiday sets ShiftId 4 and clears the P1, P2 and P3 statuses.
                objAttendanceLogs.Holiday = 1;
                objAttendanceLogs.ShiftId = 4;
                objAttendanceLogs.P1Status = "";
                objAttendanceLogs.P2Status = "";
                objAttendanceLogs.P3Status = "";
            }
        }
        #endregion

        #endregion
    }
}
