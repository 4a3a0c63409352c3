/*
 * Reads and writes the application's settings tables. Each getter runs SELECT * on one table,
 * reads the first row with an OleDb reader, copies the columns into a matching settings object and
 * closes the reader. UpdateSettings writes through inherited SQL helpers and also carries
 * MasterSettings values into LeaveTypes and Shifts. Some getters wrap their work in try/catch and
 * return a default or partly filled object when reading fails; the others let exceptions reach the
 * caller.
 */
using System;
using eTimeMate;
using eTimeMate_Library.ClassObj;
using System.Collections;
using System.Linq;
using System.Data.SqlClient;

namespace eTimeMate_Library.Data_Access_Layler
{
    public class SettingsManagement : DatabaseGlobal
    {
        /// <summary>
        /// Used for Update Deatails
        /// </summary>
        /// <param name="objHashtable"></param>
        /// <param name="TableName"></param>
        /// <returns>Return Success Message</returns>

        public string UpdateSettings(Hashtable objHashtable, string TableName)
        {
            String SQLQuery;
            // The filter expression passed is empty. The rest of the method then adds follow-up
            // writes that depend on which keys the hashtable holds.
            SQLQuery = generateUpdateCommand(TableName, objHashtable, "");
            eTime_ExecuteNonQuery(SQLQuery);
            //if leave limit is changede then it will change in leave type table also.
            if (objHashtable["RestrictedHolidayLimit"] != null)
            {
                // Runs whenever the hashtable carries RestrictedHolidayLimit, whatever TableName
                // is. The value goes through Convert.ToInt32 before it reaches the SQL, so "6" is
                // written as 6 and non-numeric text throws before anything runs. By that point the
                // main update has already been executed.
                SQLQuery = "Update LeaveTypes set YearlyLimit=" + Convert.ToInt32(objHashtable["RestrictedHolidayLimit"]).ToString() + " where LeaveTypeId=1";
                eTime_ExecuteNonQuery(SQLQuery);
            }
            // string.Equals is an ordinal, case-sensitive comparison, so only the exact text
            // MasterSettings triggers the shift sync.
            if (TableName.Equals("MasterSettings"))
            {
                // Both times must be present. If only one is supplied, the Shifts row is left as
                // it was.
                if (objHashtable["ShiftBeginTime"] != null && objHashtable["ShiftEndTime"] != null)
                {
                    // Quotes in either time value are doubled so they stay inside the SQL
                    // literals. Only the Shifts row with ShiftId 2 is changed.
                    SQLQuery = "Update Shifts set BeginTime='" + objHashtable["ShiftBeginTime"].ToString().Replace("'", "''") + "',EndTime='" + objHashtable["ShiftEndTime"].ToString().Replace("'", "''") + "' where ShiftId=2";
                    eTime_ExecuteNonQuery(SQLQuery);
                }
            }
            // The same message is returned whichever follow-up updates ran.
            return "Details Updated Successfully.";

        }

        /// <summary>
        /// Unlike UpdateSettings, this passes the generated command to
        /// eTime_ExecuteNonQueryWithOutFilter and runs no follow-up updates on other tables.
        /// </summary>
        public string UpdateSMSSettings(Hashtable objHashtable, string TableName)
        {
            String SQLQuery;
            SQLQuery = generateUpdateCommand(TableName, objHashtable, "");
            eTime_ExecuteNonQueryWithOutFilter(SQLQuery);

            return "Details Updated Successfully.";
        }



        /// <summary>
        /// Assumes the table has a row, because Read's result is not checked before the columns are
        /// indexed.
        /// </summary>
        public DeviceSettings GetDeviceSettingsDetails()
        {
            var objDS = new DeviceSettings();
            String SQLQuery = "select * from DeviceSettings";
            System.Data.OleDb.OleDbDataReader dr = eTime_ExecuteReader(SQLQuery);
            dr.Read();
            objDS.IsAutoDownLoading = Convert.ToInt16(dr["IsAutoDownLoading"]);
            objDS.IsAutoClearLogs = Convert.ToInt16(dr["IsAutoClearLogs"]);
            // Only this flag falls back to 0 on DBNull. The other Int16 columns must hold values,
            // because Convert.ToInt16 throws on DBNull.
            objDS.IsParallelDatabaseDownload = dr["IsParallelDatabaseDownload"] != DBNull.Value ? Convert.ToInt16(dr["IsParallelDatabaseDownload"]) : 0;
            objDS.IsDownLoadingFromBegining = Convert.ToInt16(dr["IsDownLoadingFromBegining"]);
            objDS.DownloadInterval = Convert.ToInt16(dr["DownloadInterval"]);
            objDS.CheckedDeviceIds = dr["CheckedDeviceIds"].ToString();
            dr.Close();
            return objDS;

        }
        /// <summary>
        /// Returns false when the query throws, and also when the scalar cannot be converted,
        /// because the exception is caught and the initial false is kept.
        /// </summary>
        public bool IsUsePushDataCollectorService()
        {
            var SQLQuery = "select IsUsePushDataCollectorService from MasterSettings";
            var isUsePushDataCollectorService = false;
            try
            {
                // Convert.ToBoolean maps numeric non-zero to true. A null object gives false, and
                // a DBNull result throws and is swallowed below, which also leaves false.
                isUsePushDataCollectorService = Convert.ToBoolean(eTime_ExecuteScalar(SQLQuery));
            }
            catch (Exception ex)
            {

            }
            return isUsePushDataCollectorService;
        }
        public ExcludeSMSDays GetExcludeSMSDaysDetails()
        {
            // Reads the first ExcludeSMSDays row. Each Is column must be non-null for the Int16
            // conversions to succeed.
            var objES = new ExcludeSMSDays();
            String SQLQuery = "select * from ExcludeSMSDays";
            System.Data.OleDb.OleDbDataReader dr = eTime_ExecuteReader(SQLQuery);
            dr.Read();
            objES.IsFirstIn = Convert.ToInt16(dr["IsFirstIn"]);
            objES.IsLastOut = Convert.ToInt16(dr["IsLastOut"]);
            objES.IsAllInOut = Convert.ToInt16(dr["IsAllInOut"]);
            objES.IsNoPunch = Convert.ToInt16(dr["IsNoPunch"]);
            objES.IsNoPunch = Convert.ToInt16(dr["IsNoPunch"]);
            objES.IsPresent = Convert.ToInt16(dr["IsPresent"]);
            objES.IsAbsent = Convert.ToInt16(dr["IsAbsent"]);
            // Convert.ToString turns a DBNull ExcludeDays into an empty string instead of
            // throwing.
            objES.ExcludeDays = Convert.ToString(dr["ExcludeDays"]);
            dr.Close();
            return objES;

        }

        public CustomizeFormatSettingsReport GetCustomizeFormatSettingsReportDetails()
        {
            // Copies nine parallel groups of column names, headers, formats and prefix texts by
            // position, followed by the punch texts and the file-naming options.
            var objCSR = new CustomizeFormatSettingsReport();
            String SQLQuery = "select * from CustomizeFormatSettings";
            System.Data.OleDb.OleDbDataReader dr = eTime_ExecuteReader(SQLQuery);
            dr.Read();
            objCSR.IsEtimeTrackLiteFormat = Convert.ToInt16(dr["IsEtimeTrackLiteFormat"]);
            objCSR.DataField1 = dr["DataField1"].ToString();
            objCSR.DataField2 = dr["DataField2"].ToString();
            objCSR.DataField3 = dr["DataField3"].ToString();
            objCSR.DataField4 = dr["DataField4"].ToString();
            objCSR.DataField5 = dr["DataField5"].ToString();
            objCSR.DataField6 = dr["DataField6"].ToString();
            objCSR.DataField7 = dr["DataField7"].ToString();
            objCSR.DataField8 = dr["DataField8"].ToString();
            objCSR.DataField9 = dr["DataField9"].ToString();
            objCSR.DataField1Header = dr["DataField1Header"].ToString();
            objCSR.DataField2Header = dr["DataField2Header"].ToString();
            objCSR.DataField3Header = dr["DataField3Header"].ToString();
            objCSR.DataField4Header = dr["DataField4Header"].ToString();
            objCSR.DataField5Header = dr["DataField5Header"].ToString();
            objCSR.DataField6Header = dr["DataField6Header"].ToString();
            objCSR.DataField7Header = dr["DataField7Header"].ToString();
            objCSR.DataField8Header = dr["DataField8Header"].ToString();
            objCSR.DataField9Header = dr["DataField9Header"].ToString();
            objCSR.DataField1Format = dr["DataField1Format"].ToString();
            objCSR.DataField2Format = dr["DataField2Format"].ToString();
            objCSR.DataField3Format = dr["DataField3Format"].ToString();
            objCSR.DataField4Format = dr["DataField4Format"].ToString();
            objCSR.DataField5Format = dr["DataField5Format"].ToString();
            objCSR.DataField6Format = dr["DataField6Format"].ToString();
            objCSR.DataField7Format = dr["DataField7Format"].ToString();
            objCSR.DataField8Format = dr["DataField8Format"].ToString();
            objCSR.DataField9Format = dr["DataField9Format"].ToString();
            objCSR.DataField1PrefixText = dr["DataField1PrefixText"].ToString();
            objCSR.DataField2PrefixText = dr["DataField2PrefixText"].ToString();
            objCSR.DataField3PrefixText = dr["DataField3PrefixText"].ToString();
            objCSR.DataField4PrefixText = dr["DataField4PrefixText"].ToString();
            objCSR.DataField5PrefixText = dr["DataField5PrefixText"].ToString();
            objCSR.DataField6PrefixText = dr["DataField6PrefixText"].ToString();
            objCSR.DataField7PrefixText = dr["DataField7PrefixText"].ToString();
            objCSR.DataField8PrefixText = dr["DataField8PrefixText"].ToString();
            objCSR.DataField9PrefixText = dr["DataField9PrefixText"].ToString();
            objCSR.InText = dr["InText"].ToString();
            objCSR.OutText = dr["OutText"].ToString();
            objCSR.BreakInText = dr["BreakInText"].ToString();
            objCSR.BreakOutText = dr["BreakOutText"].ToString();
            objCSR.ShowHeader = Convert.ToInt16(dr["ShowHeader"]);
            // A DBNull value gives 0, so a missing flag reads as off.
            objCSR.CreateFileLastDownload = dr["CreateFileLastDownload"] != DBNull.Value ? Convert.ToInt16(dr["CreateFileLastDownload"]) : 0;
            // A DBNull date yields the fixed fallback text, which has no seconds part. Stored
            // dates are formatted with seconds, so callers parsing this string must accept both
            // shapes.
            objCSR.LastLogDownloadDate = dr["LastLogDownloadDate"] == DBNull.Value ? "1900-01-01 00:00" : Convert.ToDateTime(dr["LastLogDownloadDate"]).ToString("yyyy-MM-dd HH:mm:ss");
            objCSR.FileNameFormat = dr["FileNameFormat"].ToString();
            objCSR.IsPrefix = Convert.ToInt16(dr["IsPrefix"]);
            objCSR.PrefixText = dr["PrefixText"].ToString();
            objCSR.FileExtension = dr["FileExtension"].ToString();
            objCSR.FieldSeparator = dr["FieldSeparator"].ToString();
            dr.Close();
            return objCSR;

        }

        /// <summary>
        /// Used To Update the Setings table
        /// </summary>
        /// <param name="TableName"></param>
        /// <param name="FieldName"></param>
        /// <param name="FieldValue"></param>
        public void UpdateSettingsScaler(String TableName, String FieldName, String FieldValue)
        {
            // The statement has no WHERE clause, so every row of TableName receives the value.
            // FieldValue is placed verbatim, so text values must arrive already quoted: FieldName
            // X with FieldValue 'abc' produces Update T set X='abc'.
            String SQLQuery = "Update " + TableName + " set " + FieldName + "=" + FieldValue;
            eTime_ExecuteNonQuery(SQLQuery);
        }

        /// <summary>
        /// Used to Get the Master Settings details
        /// </summary>
        /// <returns></returns>
        public MasterDetail GetMasterSettingsDetails()
        {
            // The catch below swallows any failure, so callers get an object holding only the
            // fields assigned before the failing line. Fields after that point keep their
            // defaults.
            var objMD = new MasterDetail();
            try
            {
                String SQLQuery = "select * from MasterSettings";

                System.Data.OleDb.OleDbDataReader dr = eTime_ExecuteReader(SQLQuery);
                dr.Read();
                // The Int16 conversions here throw on DBNull, which ends the read at that column
                // through the catch.
                objMD.IsDeviceCodeSame = Convert.ToInt16(dr["IsDeviceCodeSame"]);
                objMD.IsFixedShift = Convert.ToInt16(dr["IsFixedShift"]);
                objMD.ShiftBeginTime = dr["ShiftBeginTime"].ToString();
                objMD.ShiftEndTime = dr["ShiftEndTime"].ToString();
                objMD.AttendanceYearStartOn = dr["AttendanceYearStartOn"].ToString();
                objMD.PunchBeginDuration = dr["PunchBeginDuration"].ToString();
                objMD.MinDiffBetweenTwoPunch = dr["MinDiffBetweenTwoPunch"].ToString();
                objMD.IsAutoShift = Convert.ToInt16(dr["IsAutoShift"]);
                objMD.LiecenceKey = dr["LiecenceKey"].ToString();
                objMD.Version = dr["Version"].ToString();
                // A DBNull limit falls back to 5 rather than 0.
                objMD.RestrictedHolidayLimit = dr["RestrictedHolidayLimit"] != DBNull.Value ? Convert.ToInt16(dr["RestrictedHolidayLimit"]) : 5;
                objMD.MemoAbsentSubject = dr["MemoAbsentSubject"].ToString();
                objMD.MemoLateEarlySubject = dr["MemoLateEarlySubject"].ToString();
                objMD.MemoMissedPunchSubject = dr["MemoMissedPunchSubject"].ToString();
                objMD.MemoSignature = dr["MemoSignature"].ToString();
                objMD.MemoAbsentText = dr["MemoAbsentText"].ToString();
                objMD.MemoLateEarlyText = dr["MemoLateEarlyText"].ToString();
                objMD.MemoMissedPunchText = dr["MemoMissedPunchText"].ToString();

                objMD.MemoHalfDayForLateEarlySubject = dr["MemoHalfDayForLateEarlySubject"].ToString();
                objMD.MemoHalfDayForLateEarlyText = dr["MemoHalfDayForLateEarlyText"].ToString();

                // A DBNull backup flag reads as 0.
                objMD.IsAutoBackUp = dr["IsAutoBackUp"] != DBNull.Value ? Convert.ToInt16(dr["IsAutoBackUp"]) : 0;
                objMD.AutoBackuppath = dr["AutoBackuppath"].ToString();

                // Convert.ToString turns DBNull into an empty string, so these four text fields
                // never throw on nulls.
                objMD.BackupDays = Convert.ToString(dr["BackupDays"]);
                objMD.LastBackUpDate = Convert.ToString(dr["LastBackUpDate"]);
                objMD.EmployeePhotoRepository = Convert.ToString(dr["EmployeePhotoRepository"]);
                objMD.EmployeeDocumentRepository = Convert.ToString(dr["EmployeeDocumentRepository"]);
                // The && short-circuits, so Convert.ToBoolean only runs on non-null values, and a
                // null column gives false.
                objMD.IsUsePushDataCollectorService = dr["IsUsePushDataCollectorService"] != DBNull.Value && Convert.ToBoolean(dr["IsUsePushDataCollectorService"]);
                dr.Close();
            }
            catch (Exception ex)
            {

            }
            return objMD;
        }

        /// <summary>
        /// Used to Get the mail settings details
        /// </summary>
        /// <returns></returns>
        public Maildetail GetMailSettingsDetails()
        {
            // On any failure the object comes back with only the fields set before the failing
            // line. The exception is not passed on.
            var objMD = new Maildetail();
            try
            {
                String SQLQuery = "select * from MailDetails";

                System.Data.OleDb.OleDbDataReader dr = eTime_ExecuteReader(SQLQuery);
                dr.Read();
                objMD.EnableSSL = Convert.ToInt16(dr["EnableSSL"]);
                objMD.email = dr["email"].ToString();
                objMD.SMTPHost = dr["SMTPHost"].ToString();
                objMD.Port = dr["Port"].ToString();
                objMD.SMTPUserName = dr["SMTPUserName"].ToString();
                // The object receives the output of CommonFunction.Decrypt, not the stored column
                // text. A value the helper cannot handle ends up in the catch below.
                objMD.SMTPPassword = CommonFunction.Decrypt(dr["SMTPPassword"].ToString());
                dr.Close();
            }
            catch (Exception ex)
            {

            }
            return objMD;
        }

        /// <summary>
        /// Used to Get App Block Status         
        /// </summary>
        /// <returns></returns>
        public string GetBlockAppStatus()
        {
            // "0" is returned when the query throws or when its result is null, because ToString
            // on null throws inside the try.
            var appStatus = "0";
            try
            {
                appStatus = eTime_ExecuteScalar("select AppStatus from SMSSettings").ToString();
            }
            catch (Exception ex)
            {

            }
            return appStatus;
        }


        /// <summary>
        /// Used to Get the SMS Settings details
        /// </summary>
        /// <returns></returns>
        public SMSSettings GetSMSSettingsDetails()
        {
            // There is no try/catch here. An empty table or a null IsSMSRequired throws to the
            // caller, and the reader is left unclosed in that case.
            var objSS = new SMSSettings();
            String SQLQuery = "select * from SMSSettings";
            System.Data.OleDb.OleDbDataReader dr = eTime_ExecuteReader(SQLQuery);
            dr.Read();
            objSS.IsSMSRequired = Convert.ToInt16(dr["IsSMSRequired"]);
            objSS.SMSPassword = dr["SMSPassword"].ToString();
            objSS.SenderId = dr["SenderId"].ToString();
            objSS.UserName = dr["UserName"].ToString();
            objSS.SMSURL = dr["SMSURL"].ToString();
            objSS.FirstInText = dr["FirstInText"].ToString();
            objSS.LastOutText = dr["LastOutText"].ToString();
            objSS.AllInOutText = dr["AllInOutText"].ToString();
            objSS.NoPunchesText = dr["NoPunchesText"].ToString();
            objSS.PresentText = dr["PresentText"].ToString();
            objSS.AbsentText = dr["AbsentText"].ToString();
            // DBNull is mapped explicitly to an empty string.
            objSS.SuccessStatusValue = dr["SuccessStatusValue"] == DBNull.Value ? "" : dr["SuccessStatusValue"].ToString();
            dr.Close();
            return objSS;
        }
        /// <summary>
        /// Used to Get ParallelDatabaseExport settings details
        /// </summary>
        /// <returns></returns>
        public ParallelDatabaseExport GetParallelDatabaseExportDetails()
        {
            // Unlike the other getters in this document, this one checks Read's result. An empty
            // table returns an object with default values instead of throwing.
            var objPDE = new ParallelDatabaseExport();
            var SQLQuery = "select * from ParallelDatabaseExportDetails";
            var dr = eTime_ExecuteReader(SQLQuery);

            if (dr.Read())
            {
                objPDE.IsParallelDatabaseExport = Convert.ToInt16(dr["IsParallelDatabaseExport"]);
                objPDE.DatabaseType = dr["DatabaseType"].ToString();
                objPDE.Authentication = dr["Authentication"].ToString();
                objPDE.DatabaseServer = dr["DatabaseServer"].ToString();
                objPDE.DatabaseName = dr["DatabaseName"].ToString();
                objPDE.UserName = dr["UserName"].ToString();
                objPDE.DatabasePassword = dr["DatabasePassword"].ToString();
                objPDE.ServiceName = dr["ServiceName"].ToString();
                objPDE.PortNumber = dr["PortNumber"].ToString();
                objPDE.FilePath = dr["FilePath"].ToString();
                objPDE.TableNameMappedField = dr["TableNameMappedField"].ToString();
                objPDE.EmployeeCodeMappedField = dr["EmployeeCodeMappedField"].ToString();
                objPDE.EmployeeCodeLength = dr["EmployeeCodeLength"].ToString();

                // A DBNull prefix flag reads as 0. EmployeeCodeLength above is kept as text, so no
                // numeric check happens here.
                objPDE.IsEmployeeCodePrefix = dr["IsEmployeeCodePrefix"] != DBNull.Value ? Convert.ToInt16(dr["IsEmployeeCodePrefix"]) : 0;
                objPDE.EmployeeCodePrefixText = dr["EmployeeCodePrefixText"].ToString();
                objPDE.LogDateMappedField = dr["LogDateMappedField"].ToString();
                objPDE.LogDateFormat = dr["LogDateFormat"].ToString();
                objPDE.PunchDirectionMappedField = dr["PunchDirectionMappedField"].ToString();
                objPDE.PunchDirectionInName = dr["PunchDirectionInName"].ToString();
                objPDE.PunchDirectionOutName = dr["PunchDirectionOutName"].ToString();
                objPDE.WorkCodeMappedField = dr["WorkCodeMappedField"].ToString();
                objPDE.DownloadDateMappedField = dr["DownloadDateMappedField"].ToString();
                objPDE.DownloadDateFormat = dr["DownloadDateFormat"].ToString();
                objPDE.ReservedField1MappedField = dr["ReservedField1MappedField"].ToString();
                objPDE.ReservedField1MappedFieldValue = dr["ReservedField1MappedFieldValue"].ToString();
                objPDE.ReservedField2MappedField = dr["ReservedField2MappedField"].ToString();
                objPDE.ReservedField2MappedFieldValue = dr["ReservedField2MappedFieldValue"].ToString();
                objPDE.ReservedField3MappedField = dr["ReservedField3MappedField"].ToString();
                objPDE.ReservedField3MappedFieldValue = dr["ReservedField3MappedFieldValue"].ToString();

                objPDE.LogTimeMappedField = dr["LogTimeMappedField"].ToString();
                objPDE.LogTimeFormat = dr["LogTimeFormat"].ToString();
                objPDE.RFIDMappedField = dr["RFIDMappedField"].ToString();
                objPDE.LogDateTimeMappedField = dr["LogDateTimeMappedField"].ToString();
                objPDE.LogDateTimeFormat = dr["LogDateTimeFormat"].ToString();
                objPDE.DeviceNameMappedField = dr["DeviceNameMappedField"].ToString();
                objPDE.DeviceIdMappedField = dr["DeviceIdMappedField"].ToString();
                // DeviceIdPrefixLength is converted to Int16 without a DBNull check, so this
                // column must hold a value. EmpCodePrefixLength below stays text.
                objPDE.DeviceIdPrefixLength = Convert.ToInt16(dr["DeviceIdPrefixLength"]);
                objPDE.DeviceIdPrefixText = dr["DeviceIdPrefixText"].ToString();
                objPDE.EmpCodeFieldName = dr["EmpCodeFieldName"].ToString();
                objPDE.EmpCodePrefixLength = dr["EmpCodePrefixLength"].ToString();
                // A DBNull flag reads as 0, like the other optional flags in this row.
                objPDE.IsEmpCodePrefixText = dr["IsEmpCodePrefixText"] != DBNull.Value ? Convert.ToInt16(dr["IsEmpCodePrefixText"]) : 0;
                objPDE.EmpCodePrefixText = dr["EmpCodePrefixText"].ToString();
                objPDE.RFIDNoWithIssueNoMappedField = dr["RFIDNoWithIssueNoMappedField"].ToString();
                objPDE.RFIDIssueNoMappedField = dr["RFIDIssueNoMappedField"].ToString();

                // Each uniqueness flag falls back to 0 when its column is DBNull.
                objPDE.IsEmpDeviceCodeUnique = dr["IsEmpDeviceCodeUnique"] != DBNull.Value ? Convert.ToInt16(dr["IsEmpDeviceCodeUnique"]) : 0;
                objPDE.IsEmpCodeUnique = dr["IsEmpCodeUnique"] != DBNull.Value ? Convert.ToInt16(dr["IsEmpCodeUnique"]) : 0;
                objPDE.IsLogDateUnique = dr["IsLogDateUnique"] != DBNull.Value ? Convert.ToInt16(dr["IsLogDateUnique"]) : 0;
                objPDE.IsLogTimeUnique = dr["IsLogTimeUnique"] != DBNull.Value ? Convert.ToInt16(dr["IsLogTimeUnique"]) : 0;
                objPDE.IsLogDateTimeUnique = dr["IsLogDateTimeUnique"] != DBNull.Value ? Convert.ToInt16(dr["IsLogDateTimeUnique"]) : 0;
                objPDE.IsRFIDUnique = dr["IsRFIDUnique"] != DBNull.Value ? Convert.ToInt16(dr["IsRFIDUnique"]) : 0;

            }
            // The reader is closed whether or not a row was found.
            dr.Close();
            return objPDE;

        }
        public MemoDetails GetMemoSettingsDetails()
        {
            // Reads the same MasterSettings row as GetMasterSettingsDetails but copies only the
            // memo signature, subjects and texts. It has no try/catch, so errors reach the caller.
            var objMD = new MemoDetails();
            String SQLQuery = "select * from MasterSettings";

            System.Data.OleDb.OleDbDataReader dr = eTime_ExecuteReader(SQLQuery);
            dr.Read();
            objMD.MemoSignature = dr["MemoSignature"].ToString();
            objMD.MemoAbsentSubject = dr["MemoAbsentSubject"].ToString();
            objMD.MemoAbsentText = dr["MemoAbsentText"].ToString();
            objMD.MemoLateEarlySubject = dr["MemoLateEarlySubject"].ToString();
            objMD.MemoLateEarlyText = dr["MemoLateEarlyText"].ToString();
            objMD.MemoMissedPunchSubject = dr["MemoMissedPunchSubject"].ToString();
            objMD.MemoMissedPunchText = dr["MemoMissedPunchText"].ToString();
            objMD.MemoHalfDayForLateEarlySubject = dr["MemoHalfDayForLateEarlySubject"].ToString();
            dr.Close();
            return objMD;
        }

        public WebSMSSettings GetWebSMSSettings()
        {
            // The three Is flags go through Convert.ToBoolean, which maps non-zero numbers to true
            // and throws on DBNull. The schedule and status columns are copied as text.
            var objSS = new WebSMSSettings();
            String SQLQuery = "select * from WebSMSSettings";
            System.Data.OleDb.OleDbDataReader dr = eTime_ExecuteReader(SQLQuery);
            dr.Read();

            objSS.IsAllInOut = Convert.ToBoolean(dr["IsAllInOut"]);
            objSS.IsPresent = Convert.ToBoolean(dr["IsPresent"]);
            objSS.IsAbsent = Convert.ToBoolean(dr["IsAbsent"]);
            objSS.AllInOutStatus = dr["AllInOutStatus"].ToString();

            objSS.AllInOutLastRun = dr["AllInOutLastRun"].ToString();
            objSS.PresentScheduleTime = dr["PresentScheduleTime"].ToString();
            objSS.PresentCurrentStatus = dr["PresentCurrentStatus"].ToString();
            objSS.PresentLastRun = dr["PresentLastRun"].ToString();
            objSS.AbsentScheduleTime = dr["AbsentScheduleTime"].ToString();
            objSS.AbsentCurrentStatus = dr["AbsentCurrentStatus"].ToString();
            // The column name is spelled AbsenttLastRun, and the property uses the same spelling.
            objSS.AbsenttLastRun = dr["AbsenttLastRun"].ToString();

            dr.Close();
            return objSS;
        }

        public CustomizeReport GetCustomizeReportSettingsDetails()
        {
            // Copies the two group columns and 31 numbered field columns as text. Null columns
            // become empty strings through DBNull.ToString.
            var objSS = new CustomizeReport();
            String SQLQuery = "select * from CustomizeReport";
            System.Data.OleDb.OleDbDataReader dr = eTime_ExecuteReader(SQLQuery);
            dr.Read();
            objSS.Group1 = dr["Group1"].ToString();
            objSS.Group2 = dr["Group2"].ToString();
            objSS.Field1 = dr["Field1"].ToString();
            objSS.Field2 = dr["Field2"].ToString();
            objSS.Field3 = dr["Field3"].ToString();
            objSS.Field4 = dr["Field4"].ToString();
            objSS.Field5 = dr["Field5"].ToString();
            objSS.Field6 = dr["Field6"].ToString();
            objSS.Field7 = dr["Field7"].ToString();
            objSS.Field8 = dr["Field8"].ToString();
            objSS.Field9 = dr["Field9"].ToString();
            objSS.Field10 = dr["Field10"].ToString();
            objSS.Field11 = dr["Field11"].ToString();
            objSS.Field12 = dr["Field12"].ToString();
            objSS.Field13 = dr["Field13"].ToString();
            objSS.Field14 = dr["Field14"].ToString();
            objSS.Field15 = dr["Field15"].ToString();
            objSS.Field16 = dr["Field16"].ToString();
            objSS.Field17 = dr["Field17"].ToString();
            objSS.Field18 = dr["Field18"].ToString();
            objSS.Field19 = dr["Field19"].ToString();
            objSS.Field20 = dr["Field20"].ToString();
            objSS.Field21 = dr["Field21"].ToString();
            objSS.Field22 = dr["Field22"].ToString();
            objSS.Field23 = dr["Field23"].ToString();
            objSS.Field24 = dr["Field24"].ToString();
            objSS.Field25 = dr["Field25"].ToString();
            objSS.Field26 = dr["Field26"].ToString();
            objSS.Field27 = dr["Field27"].ToString();
            objSS.Field28 = dr["Field28"].ToString();
            objSS.Field29 = dr["Field29"].ToString();
            objSS.Field30 = dr["Field30"].ToString();
            objSS.Field31 = dr["Field31"].ToString();

            dr.Close();
            return objSS;
        }

        public ExcelAttendanceLogs_Report GetAttendanceCustomizeReportSettingsDetails()
        {
            // Copies 33 numbered field columns as text, then the file name, prefix and extension
            // options.
            var objSS = new ExcelAttendanceLogs_Report();
            String SQLQuery = "select * from ExcelAttendanceLogs_Report";
            System.Data.OleDb.OleDbDataReader dr = eTime_ExecuteReader(SQLQuery);
            dr.Read();
            objSS.Field1 = dr["Field1"].ToString();
            objSS.Field2 = dr["Field2"].ToString();
            objSS.Field3 = dr["Field3"].ToString();
            objSS.Field4 = dr["Field4"].ToString();
            objSS.Field5 = dr["Field5"].ToString();
            objSS.Field6 = dr["Field6"].ToString();
            objSS.Field7 = dr["Field7"].ToString();
            objSS.Field8 = dr["Field8"].ToString();
            objSS.Field9 = dr["Field9"].ToString();
            objSS.Field10 = dr["Field10"].ToString();
            objSS.Field11 = dr["Field11"].ToString();
            objSS.Field12 = dr["Field12"].ToString();
            objSS.Field13 = dr["Field13"].ToString();
            objSS.Field14 = dr["Field14"].ToString();
            objSS.Field15 = dr["Field15"].ToString();
            objSS.Field16 = dr["Field16"].ToString();
            objSS.Field17 = dr["Field17"].ToString();
            objSS.Field18 = dr["Field18"].ToString();
            objSS.Field19 = dr["Field19"].ToString();
            objSS.Field20 = dr["Field20"].ToString();
            objSS.Field21 = dr["Field21"].ToString();
            objSS.Field22 = dr["Field22"].ToString();
            objSS.Field23 = dr["Field23"].ToString();
            objSS.Field24 = dr["Field24"].ToString();
            objSS.Field25 = dr["Field25"].ToString();
            objSS.Field26 = dr["Field26"].ToString();
            objSS.Field27 = dr["Field27"].ToString();
            objSS.Field28 = dr["Field28"].ToString();
            objSS.Field29 = dr["Field29"].ToString();
            objSS.Field30 = dr["Field30"].ToString();
            objSS.Field31 = dr["Field31"].ToString();
            objSS.Field32 = dr["Field32"].ToString();
            objSS.Field33 = dr["Field33"].ToString();
            objSS.FileNameFormat = dr["FileNameFormat"].ToString();
            try
            {
                // The try/catch means a DBNull or unconvertible IsPrefixText becomes false instead
                // of failing the whole read.
                objSS.IsPrefixText = Convert.ToBoolean(dr["IsPrefixText"]);
            }
            catch (Exception ex)
            {
                objSS.IsPrefixText = false;
            }
            objSS.PrefixText = dr["PrefixText"].ToString();
            objSS.FileExtension = dr["FileExtension"].ToString();

            dr.Close();
            return objSS;
        }

        public ExcelDeviceLogs_Report GetDeviceLogsCustomizeReportSettingsDetails()
        {
            // Copies 12 numbered field columns as text, then the file naming and separator
            // options.
            var objSS = new ExcelDeviceLogs_Report();
            String SQLQuery = "select * from ExcelDeviceLogs_Report";
            System.Data.OleDb.OleDbDataReader dr = eTime_ExecuteReader(SQLQuery);
            dr.Read();
            objSS.Field1 = dr["Field1"].ToString();
            objSS.Field2 = dr["Field2"].ToString();
            objSS.Field3 = dr["Field3"].ToString();
            objSS.Field4 = dr["Field4"].ToString();
            objSS.Field5 = dr["Field5"].ToString();
            objSS.Field6 = dr["Field6"].ToString();
            objSS.Field7 = dr["Field7"].ToString();
            objSS.Field8 = dr["Field8"].ToString();
            objSS.Field9 = dr["Field9"].ToString();
            objSS.Field10 = dr["Field10"].ToString();
            objSS.Field11 = dr["Field11"].ToString();
            objSS.Field12 = dr["Field12"].ToString();
            objSS.FileNameFormat = dr["FileNameFormat"].ToString();
            try
            {
                // A DBNull or unconvertible IsPrefixText becomes false through the catch.
                objSS.IsPrefixText = Convert.ToBoolean(dr["IsPrefixText"]);
            }
            catch (Exception ex)
            {
                objSS.IsPrefixText = false;
            }
            objSS.PrefixText = dr["PrefixText"].ToString();
            objSS.FileExtension = dr["FileExtension"].ToString();
            // The table column is spelled FieldSeprator while the property is FieldSeparator.
            // Renaming either side must keep this mapping in step.
            objSS.FieldSeparator = dr["FieldSeprator"].ToString();

            dr.Close();
            return objSS;
        }
    }
}
