/*
 * Moves device log rows out of DeviceLogs into one table per calendar month. The method first
 * reads the earliest and latest LogDate, then walks month by month from the first day of the
 * earliest month. For each month that has rows, it creates the month table and its indexes if
 * needed, in a form that depends on DatabaseType. It then copies that month's rows across, and
 * only after the copy deletes them from DeviceLogs. If DeviceLogs is empty, the max date is NULL
 * and nothing happens.
 */
using System;
using System.Linq;
using System.Data;
using System.Data.OleDb;
using eTimeMate;
using eTimeMate_Library.ClassObj;

namespace eTimeMate_Library.Data_Access_Layler
{
    public class MigrationManagement : DatabaseGlobal
    {
        public void TransferLogstoMonthWiseTable()
        {
            string sqlQuery= "Select max(LogDate) as MaxLogDate,Min(LogDate) as MinLogDate from DeviceLogs";
            OleDbDataReader Reader = eTime_ExecuteReader(sqlQuery);
            if (Reader.Read())
            {
                if (Reader["MaxLogDate"] != DBNull.Value)
                {
                    DateTime MaxLogDate = Convert.ToDateTime(Reader["MaxLogDate"]);
                    DateTime MinLogDate = Convert.ToDateTime(Reader["MinLogDate"]);
                    // The loop starts at day 1 so that a partial first month is covered. For
                    // example, min 2024-01-15 and max 2024-03-02 visit January, February and
                    // March, since 1 March is still on or before 2 March.
                    for (DateTime LogDate = new DateTime(MinLogDate.Year, MinLogDate.Month, 1); LogDate <= MaxLogDate; LogDate = LogDate.AddMonths(1))
                    {
                        // The month is not zero-padded, so the names look like DeviceLogs_3_2024.
                        // If that month's table already exists, its rows are added to it.
                        string NewTableName = "DeviceLogs_" + LogDate.Month + "_" + LogDate.Year;
                        string FirstDate = LogDate.Year.ToString() + "-" + LogDate.Month.ToString() + "-01 00:00";
                        // The last day comes from DaysInMonth and the time is set to 23:59:59. For
                        // example, February 2024 gives 2024-2-29 23:59:59.
                        string LastDate = LogDate.Year.ToString() + "-" + LogDate.Month.ToString() + "-" + DateTime.DaysInMonth(LogDate.Year, LogDate.Month).ToString() +" 23:59:59";
                        sqlQuery = "select count(*) from DeviceLogs where LogDate between #" + FirstDate + "# and #" + LastDate + "#";
                        long CountNoofRecords =Convert.ToInt64( eTime_ExecuteScalar(sqlQuery));
                        // Months without rows are skipped, so no empty tables are created.
                        if (CountNoofRecords > 0)
                        {
                            if (DatabaseType == "SQL Server")
                            {
                                // On SQL Server the table is created only if OBJECT_ID finds no
                                // table with that name, so a repeat run reuses an existing month
                                // table.
                                sqlQuery = "IF OBJECT_ID(N'" + NewTableName + "', N'U') IS NULL CREATE TABLE " + NewTableName + "(DeviceLogId int IDENTITY(1,1) NOT NULL,\tDownloadDate datetime NOT NULL,DeviceId int NOT NULL,UserId varchar(50) NOT NULL,LogDate datetime NOT NULL,Direction varchar(10) NOT NULL,AttDirection varchar(10) NOT NULL,AlternateAttDirection varchar(10) NULL,StatusCode varchar(10) NULL,WorkCode varchar(10) NULL,Duration int NULL,Remarks varchar(500) NULL,SMSFlag int NULL,VerificationMode varchar(50) NULL,IsApproved int NULL)";
                                eTime_ExecuteNonQuery(sqlQuery);

                                sqlQuery = "IF NOT EXISTS (SELECT * FROM sys.indexes WHERE name = N'IX_LogDate_UserId_DeviceId_" + NewTableName + "' AND object_id = OBJECT_ID(N'" + NewTableName + "')) CREATE NONCLUSTERED INDEX IX_LogDate_UserId_DeviceId_" + NewTableName + " ON " + NewTableName + " (LogDate ASC,UserId ASC,DeviceId ASC)";
                                eTime_ExecuteNonQuery(sqlQuery);

                                // IGNORE_DUP_KEY = ON makes SQL Server drop any incoming row whose
                                // UserId and LogDate already exist in the month table, instead of
                                // failing the whole insert.
                                sqlQuery = "IF NOT EXISTS (SELECT * FROM sys.indexes WHERE name = N'IX_UserIdLogDate_" + NewTableName + "' AND object_id = OBJECT_ID(N'" + NewTableName + "')) CREATE UNIQUE NONCLUSTERED INDEX IX_UserIdLogDate_" + NewTableName + " ON " + NewTableName + " (UserId ASC,LogDate ASC)WITH (PAD_INDEX  = OFF, STATISTICS_NORECOMPUTE  = OFF, SORT_IN_TEMPDB = OFF, IGNORE_DUP_KEY = ON, DROP_EXISTING = OFF, ONLINE = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON)";
                                eTime_ExecuteNonQuery(sqlQuery);
                            }
                            else if (DatabaseType == "MS Access")
                            {
                                try
                                {
                                    // On MS Access the create is simply attempted. The failure
                                    // when the table or index already exists is caught below.
                                    sqlQuery = "CREATE TABLE " + NewTableName + " (DeviceLogId AUTOINCREMENT Not Null, DownloadDate Datetime, DeviceId Number, UserId Text(50) Not Null,LogDate Datetime Not Null,Direction Text(100),AlternateAttDirection Text(255),AttDirection Text(50),StatusCode Text(50),WorkCode Text(50),Duration Number,Remarks Text(255),SMSFlag YesNo,VerificationMode Text(50),IsApproved Number,Constraint " + NewTableName + "_PK Primary Key (DeviceLogId))";
                                    eTime_ExecuteNonQuery(sqlQuery);

                                    sqlQuery = "CREATE UNIQUE INDEX UIX_UserIdLogDate ON " + NewTableName + " (UserId ASC, LogDate ASC)";
                                    eTime_ExecuteNonQuery(sqlQuery);
                                }
                                catch (Exception)
                                {
                                    // That month's table already exists, so the rows are added to it.
                                }
                            }
                            // DeviceLogId is left out of the column list, so the month table
                            // assigns new ids of its own. For any DatabaseType other than the two
                            // handled above, no table is created here, but the copy and delete
                            // still run.
                            sqlQuery = "Insert into " + NewTableName + " select DownloadDate, DeviceId, UserId, LogDate, Direction, AttDirection, AlternateAttDirection, StatusCode, WorkCode, Duration, Remarks, SMSFlag, VerificationMode, IsApproved from DeviceLogs where LogDate between #" + FirstDate + "# and #" + LastDate + "#";
                            eTime_ExecuteNonQuery(sqlQuery);

                            // The delete uses the same date range as the copy and runs after it,
                            // so rows leave DeviceLogs only once the insert has completed without
                            // throwing.
                            sqlQuery = "Delete from DeviceLogs where LogDate between #" + FirstDate + "# and #" + LastDate + "#";
                            eTime_ExecuteNonQuery(sqlQuery);
                        }
                    }
                }
                // The reader is closed only inside the branch where Read returned true.
                Reader.Close();
            }

        }
        
    }
}
