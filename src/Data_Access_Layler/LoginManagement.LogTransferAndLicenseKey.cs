/*
 * Archives device logs into per-month tables and works out the installation's license state.
 * TransferLogstoMonthWiseTable scans DeviceLogs month by month, from the oldest log's month
 * through the newest. For each month that has rows, it creates DeviceLogs_<month>_<year> if
 * missing, copies that month's rows into it and deletes them from DeviceLogs. CheckLicenseKey
 * reads MasterSettings, seeds a trial start date and counts active employees and devices. It
 * decodes limits and an activation code from the stored key and compares that code with one that
 * GetActivationcode derives from the database server or the machine. A key matching
 * GetPreviousLogicActivationcode is reissued through GenerateLicenseKey and saved. All results are
 * written into the MasterDetail passed by ref.
 */
using System;
using System.Web;
using System.Data.OleDb;
using System.Data;
using eTimeMate;
using System.Management;
using System.Net.NetworkInformation;
using eTimeMate_Library.ClassObj;
namespace eTimeMate_Library.Data_Access_Layler
{
    public partial class LoginManagement : DatabaseGlobal
    {
        private void TransferLogstoMonthWiseTable()
        {
            string SqlString = "Select max(LogDate) as MaxLogDate,Min(LogDate) as MinLogDate from DeviceLogs";
            OleDbDataReader objDataReader = eTime_ExecuteReader(SqlString);
            if (objDataReader.Read())
            {
                // MAX over an empty DeviceLogs returns NULL, so an empty table skips the whole
                // transfer.
                if (objDataReader["MaxLogDate"] != DBNull.Value)
                {
                    DateTime MaxLogDate = Convert.ToDateTime(objDataReader["MaxLogDate"]);
                    DateTime OldestLogDate = Convert.ToDateTime(objDataReader["MinLogDate"]);
                    // The month cursor starts on the first day of the oldest month, so partial
                    // months are covered. For example, oldest logs in mid-March and newest in May
                    // give the months March, April and May. The month in the table name is not
                    // zero-padded, as in DeviceLogs_3_ followed by the year.
                    for (DateTime MinLogDate = new DateTime(OldestLogDate.Year, OldestLogDate.Month, 1); MinLogDate <= MaxLogDate; MinLogDate = MinLogDate.AddMonths(1))
                    {
                        string TableName = "DeviceLogs_" + MinLogDate.Month + "_" + MinLogDate.Year;
                        // Each month's range runs from 00:00 on the first day to 23:59 on its last
                        // day. DaysInMonth supplies 28–31.
                        string StartDate = MinLogDate.Year.ToString() + "-" + MinLogDate.Month.ToString() + "-01 00:00";
                        string EndDate = MinLogDate.Year.ToString() + "-" + MinLogDate.Month.ToString() + "-" +
                                         DateTime.DaysInMonth(MinLogDate.Year, MinLogDate.Month).ToString() + " 23:59";
                        string CreateTableSqlString;

                        SqlString = "select count(*) from DeviceLogs where LogDate between #" + StartDate + "# and #" + EndDate + "#";
                        long RecCount = Convert.ToInt64(eTime_ExecuteScalar(SqlString));
                        // A month with no logs creates no table and runs no copy.
                        if (RecCount > 0)
                        {
                            bool MonthTableExists = TableExists(TableName);
                            // Other database types create no table here, so the copy relies on the
                            // month table already being there.
                            if (DatabaseGlobal.DatabaseType == "SQL Server" && !MonthTableExists)
                            {
                                CreateTableSqlString = "CREATE TABLE " + TableName + "(DeviceLogId int IDENTITY(1,1) NOT NULL,\tDownloadDate datetime NOT NULL," +
                                                       "DeviceId int NOT NULL,UserId varchar(50) NOT NULL,LogDate datetime NOT NULL,Direction varchar(10) NOT NULL," +
                                                       "AttDirection varchar(10) NOT NULL,AlternateAttDirection varchar(10) NULL,StatusCode varchar(10) NULL," +
                                                       "WorkCode varchar(10) NULL,Duration int NULL,Remarks varchar(500) NULL,SMSFlag int NULL," +
                                                       "VerificationMode varchar(50) NULL,IsApproved int NULL)";
                                eTime_ExecuteNonQuery(CreateTableSqlString);

                                CreateTableSqlString = "CREATE NONCLUSTERED INDEX IX_LogDate_UserId_DeviceId_" + TableName +
                                                       " ON " + TableName + " (LogDate ASC,UserId ASC,DeviceId ASC)";
                                eTime_ExecuteNonQuery(CreateTableSqlString);

                                // With IGNORE_DUP_KEY = ON, SQL Server drops incoming rows that
                                // repeat a (UserId, LogDate) pair with a warning instead of
                                // failing the whole insert.
                                CreateTableSqlString = "CREATE UNIQUE NONCLUSTERED INDEX IX_UserIdLogDate_" + TableName +
                                                       " ON " + TableName + " (UserId ASC,LogDate ASC)WITH " +
                                                       "(PAD_INDEX  = OFF, STATISTICS_NORECOMPUTE  = OFF, SORT_IN_TEMPDB = OFF, IGNORE_DUP_KEY = ON, DROP_EXISTING = OFF, ONLINE = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON)";
                                eTime_ExecuteNonQuery(CreateTableSqlString);
                            }
                            else if (DatabaseGlobal.DatabaseType == "MS Access" && !MonthTableExists)
                            {
                                CreateTableSqlString = "CREATE TABLE " + TableName + " " +
                                                       "(DeviceLogId AUTOINCREMENT Not Null, " +
                                                       "DownloadDate Datetime, " +
                                                       "DeviceId Number, " +
                                                       "UserId Text(50) Not Null," +
                                                       "LogDate Datetime Not Null," +
                                                       "Direction Text(100)," +
                                                       "AlternateAttDirection Text(255)," +
                                                       "AttDirection Text(50)," +
                                                       "StatusCode Text(50)," +
                                                       "WorkCode Text(50)," +
                                                       "Duration Number," +
                                                       "Remarks Text(255)," +
                                                       "SMSFlag YesNo," +
                                                       "VerificationMode Text(50)," +
                                                       "IsApproved Number," +
                                                       "Constraint " + TableName +
                                                       "_PK Primary Key (DeviceLogId))";
                                eTime_ExecuteNonQuery(CreateTableSqlString);

                                CreateTableSqlString = "CREATE UNIQUE INDEX UIX_UserIdLogDate ON " + TableName + " (UserId ASC, LogDate ASC)";
                                eTime_ExecuteNonQuery(CreateTableSqlString);
                            }

                            // Copy the month's logs into the new table
                            SqlString = "Insert into " + TableName + " select DownloadDate, DeviceId, UserId, LogDate, Direction, AttDirection, " +
                                        "AlternateAttDirection, StatusCode, WorkCode, Duration, Remarks, SMSFlag, VerificationMode, IsApproved " +
                                        "from DeviceLogs where LogDate between #" + StartDate + "# and #" + EndDate + "#";
                            eTime_ExecuteNonQuery(SqlString);

                            // Delete the copied logs from the main table
                            SqlString = "Delete from DeviceLogs where LogDate between #" + StartDate + "# and #" + EndDate + "#";
                            eTime_ExecuteNonQuery(SqlString);
                        }
                    }
                }
                objDataReader.Close();
            }
        }

        /// <summary>
        /// Probes by querying the table. Any exception, not only a missing table, is reported as
        /// false.
        /// </summary>
        private bool TableExists(string TableName)
        {
            try
            {
                eTime_ExecuteScalar("select count(*) from " + TableName);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        #region "Old Validation Logic"

        /// <summary>
        /// Flags are only ever set to true here, except that the trial caps below can set the count
        /// flags to false. Any flag not reached keeps the value the caller's object already held.
        /// </summary>
        public void CheckLicenseKey(ref  MasterDetail objMasterDetail)
        {
            string SqlString = string.Empty;
            string LiecenceKey = "";
            string version = "";
            string TrialStartDateEncrypted = "";
            string TrialStartDate = "";
            DateTime  ExpiredDate;
            SqlString = "Select LiecenceKey from MasterSettings";
            // If reading the key fails, the key stays empty and the installation is treated as a
            // trial.
            try { LiecenceKey = (eTime_ExecuteScalar(SqlString)).ToString(); }
            catch ( Exception  ex) { }
            objMasterDetail.EncryptedLiecenceKey = LiecenceKey;

            SqlString = "Select Version from MasterSettings";
            version =  (eTime_ExecuteScalar(SqlString)).ToString();
            // The stored version text is handed on with one fixed substring replaced.
            objMasterDetail.Version= version.Replace("Pelvalio", "torraNia");

            try
            {
                SqlString = "Select TrialDate from MasterSettings";
                TrialStartDateEncrypted = "";
                TrialStartDateEncrypted = (eTime_ExecuteScalar(SqlString)).ToString();

                // On first use, today's date is stored encrypted as the trial start. The trial
                // then ends seven days after the decrypted start. An unreadable date, or any
                // failure in this block, sets the end to yesterday, which makes the trial already
                // expired.
                if (TrialStartDateEncrypted.Trim() == "")
                {
                    TrialStartDateEncrypted =  CommonFunction.Encrypt(DateTime.Now.ToString("yyyy-MM-dd"));
                    SqlString = "update MasterSettings set TrialDate='" + TrialStartDateEncrypted + "'";
                    eTime_ExecuteNonQuery(SqlString);
                }

                TrialStartDate =  CommonFunction.Decrypt(TrialStartDateEncrypted);
                objMasterDetail.TrialStartDate = TrialStartDate;

                if (!CommonFunction.IsValidDateTime(TrialStartDate))
                    ExpiredDate = DateTime.Now.AddDays(-1);
                else
                    ExpiredDate = (Convert.ToDateTime(TrialStartDate)).AddDays(7);
            }
            catch ( Exception  ex) { ExpiredDate = DateTime.Now.AddDays(-1); }
            objMasterDetail.ExpiredDate = ExpiredDate;

            string EmployeeCount = "0";
            string DeviceCount = "0";
            long TrialDeviceCount = 0;
            long TrialEmployeeCount = 0;
            string ActivationCode = "";

            // These are the trial caps: 5 devices either way, and 200 employees for web or 500 for
            // desktop. A stored key replaces them.
            if (IsWebApplication)
            {
                TrialDeviceCount = 5;
                TrialEmployeeCount = 200;
            }
            else
            {
                TrialDeviceCount = 5;
                TrialEmployeeCount = 500;
            }

            SqlString = "Select count(*) from Employees where RecordStatus=1";
            EmployeeCount =  (eTime_ExecuteScalar(SqlString)).ToString();

            // Only devices with DeviceId above 5 count toward the device limit.
            SqlString = "Select count(*) from Devices where DeviceId>5";
            DeviceCount =  (eTime_ExecuteScalar(SqlString)).ToString();

            // Runs on every call, so both repository paths always follow the current application
            // folder. Quotes are doubled to keep the SQL literal intact. A database older than
            // the upgrade that adds the two columns is skipped; that upgrade sets them.
            SqlString = "Update MasterSettings Set EmployeePhotoRepository='" + AppDomain.CurrentDomain.BaseDirectory.Replace("'", "''") + "Employee Photos'," +
                        "EmployeeDocumentRepository='" + AppDomain.CurrentDomain.BaseDirectory.Replace("'", "''") + "EmployeesDocuments'";
            try { eTime_ExecuteNonQuery(SqlString); }
            catch (Exception ex) { }
            
            objMasterDetail.TotalDeviceCount = Convert.ToInt64(DeviceCount);
            objMasterDetail.TotalEmployeeCount = Convert.ToInt64(EmployeeCount);
            // The key is split on '-'. Part 3, minus its last two characters, is read as binary
            // for the device limit. Part 2, minus its last three characters, is read as binary for
            // the employee limit. These Remove calls strip the "01" and "101" suffixes that
            // GenerateLicenseKey appends. Part 4 is decimal and is turned back into hex. Going
            // through a number drops the code's two leading zeros, which the "00" prefix restores.
            if (LiecenceKey.Trim() != "")
            {
                TrialDeviceCount = Convert.ToInt64(LiecenceKey.Split('-')[3].Remove(LiecenceKey.Split('-')[3].Length - 2), 2);
                TrialEmployeeCount = Convert.ToInt64(LiecenceKey.Split('-')[2].Remove(LiecenceKey.Split('-')[2].Length - 3), 2);
                ActivationCode = "00" + Convert.ToString(Convert.ToInt64(LiecenceKey.Split('-')[4]), 16);
                objMasterDetail.LicensedDeviceCount = TrialDeviceCount;
                objMasterDetail.LicensedEmployeeCount = TrialEmployeeCount;
            }

            string NewActivationCode = GetActivationcode();
            objMasterDetail.Activationcode= NewActivationCode;
            objMasterDetail.LiecenceKey = LiecenceKey;
 

            if(LiecenceKey.Equals(""))
                objMasterDetail.IsTrialVersion=true;

            // A key is valid when its decoded code equals the code computed now for this server or
            // machine. With no key, ActivationCode is empty and cannot match.
            if (ActivationCode.Equals(NewActivationCode))
            {
                objMasterDetail.IsValidLicenseKey=true;
            }
            else
            {
                if (LiecenceKey != "")
                {
                    // For 2nd Logic
                    if (Convert.ToString(Convert.ToInt64(LiecenceKey.Split('-')[4]), 16).Equals(GetPreviousLogicActivationcode()))
                    {
                        TrialDeviceCount = Convert.ToInt64(LiecenceKey.Split('-')[3], 2);
                        TrialEmployeeCount = Convert.ToInt64(LiecenceKey.Split('-')[2], 2);
                        objMasterDetail.LiecenceKey = GenerateLicenseKey(NewActivationCode, TrialDeviceCount.ToString(), TrialEmployeeCount.ToString());
                        SqlString = "update MasterSettings set LiecenceKey='" + objMasterDetail.LiecenceKey  + "'";
                        eTime_ExecuteNonQuery(SqlString);

                        TrialDeviceCount = Convert.ToInt64(objMasterDetail.LiecenceKey.Split('-')[3].Remove(objMasterDetail.LiecenceKey.Split('-')[3].Length - 2), 2);
                        TrialEmployeeCount = Convert.ToInt64(objMasterDetail.LiecenceKey.Split('-')[2].Remove(objMasterDetail.LiecenceKey.Split('-')[2].Length - 3), 2);

                        objMasterDetail.IsValidLicenseKey = true;
                    }
                }
            }

            // Each count is checked against the key's limits, or against the trial caps when no
            // key is stored.
            if (Convert.ToInt64(EmployeeCount) <= Convert.ToInt64(TrialEmployeeCount))
            {
                objMasterDetail.IsValidEmployeeCount=true;
            }

            if (Convert.ToInt64(DeviceCount) <= Convert.ToInt64(TrialDeviceCount))
            {
                objMasterDetail.IsValidDeviceCount=true;
            }

            // For trial installs, the caps for web or desktop are applied again and can turn a
            // count flag back to false.
            if (IsWebApplication & objMasterDetail.IsTrialVersion  && Convert.ToInt64(EmployeeCount) > 200)
            {
                objMasterDetail.IsValidEmployeeCount= false;
            }

            if (IsWebApplication  & objMasterDetail.IsTrialVersion  && Convert.ToInt64(DeviceCount) > 5)
            {
                objMasterDetail.IsValidDeviceCount= false;
            }

            // For Windows
            if (! IsWebApplication & objMasterDetail.IsTrialVersion && Convert.ToInt64(EmployeeCount) > 500)
            {
                objMasterDetail.IsValidEmployeeCount= false;
            }

            if (! IsWebApplication  & objMasterDetail.IsTrialVersion  && Convert.ToInt64(DeviceCount) > 5)
            {
                objMasterDetail.IsValidDeviceCount= false;
            }
        }

        /// <summary>
        /// Builds a dash-separated key from the counts and a hex activation code. For example, 10
        /// devices, 100 staff and code "11A" give 10/4 = "0002", 100/4 = "0025", binary 1100100
        /// plus "101", binary 1010 plus "01", and hex 11A as decimal 282. The result is
        /// "0002-0025-1100100101-101001-282". CheckLicenseKey reverses this to recover 10, 100 and
        /// "0011a".
        /// </summary>
        public string GenerateLicenseKey(string ActivationCode, string DeviceCount, string StaffCount)
        {

            long Device_Count = Convert.ToInt64(DeviceCount);
            long Staffs_Count = Convert.ToInt64(StaffCount);
            string LicenseKey = "";
            LicenseKey = (Device_Count / 4).ToString().PadLeft(4, '0') + "-" + (Staffs_Count / 4).ToString().PadLeft(4, '0') + "-" + Convert.ToString(Staffs_Count, 2).ToString() + "101-" + Convert.ToString(Device_Count, 2).ToString() + "01-" + Convert.ToInt64(ActivationCode, 16).ToString();
            return LicenseKey;

        }

        /// <summary>
        /// Sums the UTF-8 bytes of a server or machine identity string. When web, the sum is
        /// doubled. It is padded to at least four digits, the database-type codes are inserted, an
        /// end code is appended for web SQL Server or Oracle, and the result is prefixed with
        /// "0011". For example, an identity of "ab" sums to 97 + 98 = 195 and pads to "0195". An
        /// unknown database type, or a null connection, leaves the identity empty and the sum 0.
        /// </summary>
        public string GetActivationcode()
        {
            string ServerDatabase = "";
            string code;
            if (DatabaseGlobal.DatabaseType.Equals("SQL Server"))
            {
                if (DatabaseGlobal.objOleDbConnection != null)
                {
                  code = eTime_ExecuteScalar("select @@ServerName").ToString();

                  ServerDatabase = code + ":" + DatabaseGlobal.objOleDbConnection.Database;
                }
            }
            else if (DatabaseGlobal.DatabaseType.Equals("Oracle"))
            {
                if (DatabaseGlobal.objOleDbConnection != null)
                {
                    try
                    {
                        // If either Oracle context query fails, a fixed identity string is used
                        // instead, so the code still comes out the same each time.
                        ServerDatabase = eTime_ExecuteScalar("SELECT SYS_CONTEXT ('USERENV', 'SERVER_HOST') FROM DUAL").ToString() + ":" + eTime_ExecuteScalar("select sys_context('userenv','db_name') from dual").ToString();
                    }
                    catch (Exception ex)
                    {
                        ServerDatabase = "dbhost" + ":" + "pelvalio";
                    }
                }
            }
            else if (DatabaseGlobal.DatabaseType.Equals("MS Access"))
            {
                // For Access, the identity joins the machine name and the OS serial number with
                // '-'.
                ServerDatabase = System.Environment.MachineName + "-" + GetOSSerialNumber();
            }

            long SumOfChars = 0;
            foreach (byte s in System.Text.Encoding.UTF8.GetBytes(ServerDatabase.ToCharArray()))
            {
                SumOfChars += s;
            }

            if (DatabaseGlobal.IsWebApplication)
            {
                SumOfChars = SumOfChars * 2; // Third Logic
            }

            // Padding to four digits keeps the Insert at index 2 within range. The second Insert
            // counts positions in the string after the first insertion.
            string Activationcode= SumOfChars.ToString().PadLeft(4, '0');

            if (DatabaseGlobal.DatabaseType.Equals("SQL Server"))
            {
                Activationcode =  Activationcode.Insert(2, SQLDataAbseTypecode1);
                Activationcode =  Activationcode.Insert(5, SQLDataAbseTypecode2);
            }
            else if (DatabaseGlobal.DatabaseType.Equals("Oracle"))
            {
                Activationcode =  Activationcode.Insert(2, OracleDataAbseTypecode1);
                Activationcode =  Activationcode.Insert(5, OracleDataAbseTypecode2);
            }
            else if (DatabaseGlobal.DatabaseType.Equals("MS Access"))
            {
                Activationcode =  Activationcode.Insert(2, MSAccessDataAbseTypecode1);
                Activationcode =  Activationcode.Insert(6, MSAccessDataAbseTypecode2);
            }

            if (DatabaseGlobal.DatabaseType.Equals("SQL Server") && DatabaseGlobal.IsWebApplication)
            {
                Activationcode = Activationcode + SQLDatabaseEndCode;
            }
            else if (DatabaseGlobal.DatabaseType.Equals("Oracle") && DatabaseGlobal.IsWebApplication)
            {
                Activationcode = Activationcode + OracleDatabaseEndCode;
            }


            // The "0011" prefix is what the decimal form in the key loses and CheckLicenseKey adds
            // back as "00".
            Activationcode= "0011" +  Activationcode;
            return Activationcode;
        }

        /// <summary>
        /// This follows the same steps as GetActivationcode, with two differences. Access uses only
        /// the OS serial number, without the machine name, and no "0011" prefix is added.
        /// CheckLicenseKey matches it against part 4 of a stored key to recognise keys made this
        /// earlier way.
        /// </summary>
        public string GetPreviousLogicActivationcode()
        {
            string ServerDatabase = "";
            string code;
            if (DatabaseGlobal.DatabaseType.Equals("SQL Server"))
            {
                if (DatabaseGlobal.objOleDbConnection != null)
                {
                    code = eTime_ExecuteScalar("select @@ServerName").ToString();

                    ServerDatabase = code + ":" + DatabaseGlobal.objOleDbConnection.Database;
                }
            }
            else if (DatabaseGlobal.DatabaseType.Equals("Oracle"))
            {
                if (DatabaseGlobal.objOleDbConnection != null)
                {
                    try
                    {
                        ServerDatabase = eTime_ExecuteScalar("SELECT SYS_CONTEXT ('USERENV', 'SERVER_HOST') FROM DUAL").ToString() + ":" + eTime_ExecuteScalar("select sys_context('userenv','db_name') from dual").ToString();
                    }
                    catch (Exception ex)
                    {
                        ServerDatabase = "dbhost" + ":" + "pelvalio";
                    }
                }
            }
            else if (DatabaseGlobal.DatabaseType.Equals("MS Access"))
            {
                ServerDatabase = GetOSSerialNumber();
            }

            long SumOfChars = 0;
            foreach (byte s in System.Text.Encoding.UTF8.GetBytes(ServerDatabase.ToCharArray()))
            {
                SumOfChars += s;
            }

            if (DatabaseGlobal.IsWebApplication)
            {
                SumOfChars = SumOfChars * 2; // Third Logic
            }

            string Activationcode=SumOfChars.ToString().PadLeft(4, '0');

            if (DatabaseGlobal.DatabaseType.Equals("SQL Server"))
            {
                Activationcode = Activationcode.Insert(2, SQLDataAbseTypecode1);
                Activationcode = Activationcode.Insert(5, SQLDataAbseTypecode2);
            }
            else if (DatabaseGlobal.DatabaseType.Equals("Oracle"))
            {
                Activationcode = Activationcode.Insert(2, OracleDataAbseTypecode1);
                Activationcode = Activationcode.Insert(5, OracleDataAbseTypecode2);
            }
            else if (DatabaseGlobal.DatabaseType.Equals("MS Access"))
            {
                Activationcode = Activationcode.Insert(2, MSAccessDataAbseTypecode1);
                Activationcode = Activationcode.Insert(6, MSAccessDataAbseTypecode2);
            }

            if (DatabaseGlobal.DatabaseType.Equals("SQL Server") && DatabaseGlobal.IsWebApplication)
            {
                Activationcode = Activationcode + SQLDatabaseEndCode;
            }
            else if (DatabaseGlobal.DatabaseType.Equals("Oracle") && DatabaseGlobal.IsWebApplication)
            {
                Activationcode = Activationcode + OracleDatabaseEndCode;
            }

            return Activationcode;
        }


        /// <summary>
        /// Queries WMI for Win32_OperatingSystem and returns the first non-empty SerialNumber. With
        /// no instances, it returns an empty string.
        /// </summary>
        public string GetOSSerialNumber()
        {
            string strSerialNumber = "";
            string strQuery = "Select SerialNumber from  Win32_operatingSystem ";
            ManagementObjectSearcher searcher = new ManagementObjectSearcher(strQuery);
            ManagementObjectCollection queryCollection = searcher.Get();

            foreach (ManagementObject m in queryCollection)
            {
                strSerialNumber = (string)m["SerialNumber"];
                if (strSerialNumber != "")
                {
                    return strSerialNumber;
                }
            }
            return strSerialNumber;
        }

        #endregion
    }
}
