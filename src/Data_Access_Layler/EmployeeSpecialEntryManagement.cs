/*
 * Keeps employee special entries and their matching synthetic punches in DeviceLogs in step, using
 * DeviceId 2 for those punches. Saving an entry first deletes any stored entry for the same
 * employee and date range that shares its begin or end time, then inserts the new row. It then
 * walks each day of the range, removing that day's device-2 punches at the begin and end times
 * and, when the entry is approved, inserting an "in" and an "out" punch. Deleting walks the same
 * days to remove those punches before removing the entry row. Both paths build punch timestamps
 * through FormatLogDate, so a delete matches the rows a save inserted.
 */
using eTimeMate;
using eTimeMate_Library.ClassObj;
using System;
using System.Collections;
using System.Globalization;

namespace eTimeMate_Library.Data_Access_Layler
{
    public class EmployeeSpecialEntryManagement : DatabaseGlobal
    {
        public void AssignEmployeeSpecialEntry(Hashtable objHashtable, string FilterExpression)
        {

                string SqlString = "";
                // Both dates are written in invariant culture, so the #...# date literals do not
                // depend on the thread's regional settings.
                string EntryFromDate = Convert.ToDateTime(objHashtable["SpecialEntryDate"]).ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
                string EntryToDate = Convert.ToDateTime(objHashtable["ToDate"]).ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
                string EmployeeId = Convert.ToInt64(objHashtable["EmployeeId"]).ToString();
                // This delete and the next one are separate. A stored entry with the same range is
                // replaced when either its begin time or its end time matches. For example, a
                // stored 09:00–11:00 entry edited to 09:00–12:00 is still removed by the BeginTime
                // match.
                SqlString = "Delete from EmployeeSpecialEntries where SpecialEntryDate=#" + EntryFromDate + "# and ToDate=#" +
                    EntryToDate + "# and BeginTime='" + objHashtable["BeginTime"].ToString().Replace("'", "''") + "' and EmployeeId=" +
                    EmployeeId;
                eTime_ExecuteNonQuery(SqlString);

                SqlString = "Delete from EmployeeSpecialEntries where SpecialEntryDate=#" + EntryFromDate + "# and ToDate=#" +
                    EntryToDate + "# and EndTime='" + objHashtable["EndTime"].ToString().Replace("'", "''") + "' and EmployeeId=" +
                    EmployeeId;
                eTime_ExecuteNonQuery(SqlString);

                // The insert runs after both deletes, so the new row is never removed by them.
                SqlString = generateInsertCommand("EmployeeSpecialEntries", objHashtable);
                eTime_ExecuteNonQuery(SqlString);

                // Update the Devicelogs

                string UserId = "";
                string DirectionEntry = "";
                string DirectionExit = "";
                // Device punches are keyed by the employee's device code rather than EmployeeId.
                // Its quotes are doubled so it can sit inside the UserId literals below.
                SqlString = "SELECT EmployeeCodeInDevice from Employees where EmployeeId=" + EmployeeId;
                UserId = eTime_ExecuteScalar(SqlString).ToString().Replace("'", "''");


                var FromDate = Convert.ToDateTime(objHashtable["SpecialEntryDate"]);
                var ToDate = Convert.ToDateTime(objHashtable["ToDate"]);
                // The loop is inclusive of both ends, so a first-to-third range touches three
                // days. If ToDate is earlier than the start date, no punches are touched.
                for (; FromDate <= ToDate; FromDate = FromDate.AddDays(1))
                {
                    DirectionEntry = FormatLogDate(FromDate, objHashtable["BeginTime"].ToString());
                    DirectionExit = FormatLogDate(FromDate, objHashtable["EndTime"].ToString());

                    //For Entry
                    SqlString = "Delete from DeviceLogs where LogDate = #" + DirectionEntry + "#  and  UserId='" + UserId +
                               "' and DeviceId=2";
                    eTime_ExecuteNonQuery(SqlString);


                    //For Exit
                    SqlString = "Delete from DeviceLogs where LogDate = #" + DirectionExit + "#  and  UserId='" + UserId +
                                "' and DeviceId=2";
                    eTime_ExecuteNonQuery(SqlString);

                    // Approval is compared as the text "1", so any other value, including "True",
                    // skips the inserts.
                    if (objHashtable["IsApproved"].ToString() == "1")
                    {

                        string InsertString = string.Empty;

                        // DownloadDate is today's date. The entry punch carries 'in' in both
                        // AttDirection and Direction, and the exit punch below carries 'out' in
                        // both.
                        InsertString = "insert into DeviceLogs(DownloadDate,DeviceId,UserId,LogDate,AttDirection,Direction,Duration,Remarks) values(#" + DateTime.Now.ToString("yyyy-MM-dd") + "#,'2','" + UserId + "',#" + DirectionEntry + "#,'in','in','" + objHashtable["Duration"].ToString().Replace("'", "''") + "','" + objHashtable["Remarks"].ToString().Replace("'", "''") + "')";
                        eTime_ExecuteNonQuery(InsertString);


                        InsertString = "insert into DeviceLogs(DownloadDate,DeviceId,UserId,LogDate,AttDirection,Direction,Duration,Remarks) values(#" + DateTime.Now.ToString("yyyy-MM-dd") + "#,'2','" + UserId + "',#" + DirectionExit + "#,'out','out','" + objHashtable["Duration"].ToString().Replace("'", "''") + "','" + objHashtable["Remarks"].ToString().Replace("'", "''") + "')";
                        eTime_ExecuteNonQuery(InsertString);
                    }

                }

           
        }

        /// <summary>
        /// The caller must pass the dates and times exactly as stored. The timestamps rebuilt from
        /// them must equal those the save inserted, or the punch deletes match nothing. A null
        /// device code becomes an empty UserId.
        /// </summary>
        public void DeleteEmployeeSpecialEntry(long SpecialEntryId, string SpecialEntryDate, string ToDate, string BeginTime, string EndTime, string EmployeeCodeInDevice)
        {

            string SqlString = "";
            string UserId = (EmployeeCodeInDevice ?? "").Replace("'", "''");
            //'Update the DeviceLogs
            DateTime FromDate = Convert.ToDateTime(SpecialEntryDate);
            DateTime tDate = Convert.ToDateTime(ToDate);
            for (; FromDate <= tDate; FromDate = FromDate.AddDays(1))
            {
                string DirectionEntry = FormatLogDate(FromDate, BeginTime);
                string DirectionExit = FormatLogDate(FromDate, EndTime);

                //For Entry
                SqlString = "Delete from DeviceLogs where LogDate = #" + DirectionEntry + "#  and  UserId='" + UserId +
                            "' and DeviceId=2";
                eTime_ExecuteNonQuery(SqlString);

                //For Exit
                SqlString = "Delete from DeviceLogs where LogDate = #" + DirectionExit + "#  and  UserId='" + UserId +
                            "' and DeviceId=2";
                eTime_ExecuteNonQuery(SqlString);
            }
            // The entry row is removed only after its punches, by its id alone.
            SqlString = "Delete from EmployeeSpecialEntries where EmployeeSpecialEntryId=" + SpecialEntryId.ToString();
            eTime_ExecuteNonQuery(SqlString);

        }

        /// <summary>
        /// Joins the date part of Day with a time string, reparses the result with
        /// Convert.ToDateTime and writes it as 24-hour invariant text. For example, a time of "2:30
        /// PM" yields that day at 14:30:00. Any time part already in Day is discarded.
        /// </summary>
        private static string FormatLogDate(DateTime Day, string Time)
        {
            return Convert.ToDateTime(Day.ToString("yyyy-MM-dd") + " " + Time).ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Reads a single entry joined to its employee, advancing the reader once and closing it
        /// after mapping. A null ApplicableSession is returned as "All". Dates and times come back
        /// as the provider's string form, not as DateTime values.
        /// </summary>
        public EmployeeSpecialEntry GetEmployeeSpecialEntryDetails(long EmployeeSpecialEntryId)
        {
            EmployeeSpecialEntry objEmployeeSpecialEntry = new EmployeeSpecialEntry();

            string SqlString = "SELECT EmployeeSpecialEntryId,EmployeeSpecialEntries.EmployeeId, Duration, SpecialEntryDate,ToDate, BeginTime, EndTime," +
            "ApplicableSession, IsApproved, ApprovedBy, EmployeeSpecialEntries.LastModifiedBy," +
            "EmployeeSpecialEntries.Remarks, EmployeeName, EmployeeCode,EmployeeCodeInDevice FROM EmployeeSpecialEntries INNER JOIN Employees ON " +
            "EmployeeSpecialEntries.EmployeeId = Employees.EmployeeId where EmployeeSpecialEntryId=" + EmployeeSpecialEntryId.ToString();
            var dr = eTime_ExecuteReader(SqlString);
            dr.Read();

            objEmployeeSpecialEntry.EmployeeId = Convert.ToInt16(dr["EmployeeId"].ToString());
            objEmployeeSpecialEntry.Duration = Convert.ToInt16(dr["Duration"].ToString());
            objEmployeeSpecialEntry.IsApproved = Convert.ToInt16(dr["IsApproved"]);
            objEmployeeSpecialEntry.SpecialEntryDate = dr["SpecialEntryDate"].ToString();
            objEmployeeSpecialEntry.ToDate = dr["ToDate"].ToString();
            objEmployeeSpecialEntry.BeginTime = dr["BeginTime"].ToString();
            objEmployeeSpecialEntry.EndTime = dr["EndTime"].ToString();
            objEmployeeSpecialEntry.ApprovedBy = dr["ApprovedBy"].ToString();
            objEmployeeSpecialEntry.Remarks = dr["Remarks"].ToString();
            objEmployeeSpecialEntry.LastModifiedBy = dr["LastModifiedBy"].ToString();
            objEmployeeSpecialEntry.EmployeeCode = dr["EmployeeCode"].ToString();
            objEmployeeSpecialEntry.EmployeeCodeInDevice = dr["EmployeeCodeInDevice"].ToString();
            objEmployeeSpecialEntry.EmployeeName = dr["EmployeeName"].ToString();
            objEmployeeSpecialEntry.ApplicableSession = dr["ApplicableSession"]==DBNull.Value ? "All": dr["ApplicableSession"].ToString();
            dr.Close();

            return objEmployeeSpecialEntry;
        }

    }
}
