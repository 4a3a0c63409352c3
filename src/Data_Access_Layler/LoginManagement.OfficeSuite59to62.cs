/*
 * Upgrades the database schema one release at a time, from the 5.9 version string to 6.0, then
 * 6.1, then 6.2. Each method reads the single Version value from MasterSettings and does nothing
 * unless it equals that step's starting version. It then runs its DDL and data statements inside
 * one OleDbTransaction on the shared objOleDbConnection, using either Access syntax or T-SQL
 * depending on DatabaseType. On success it writes the new version into both MasterSettings and the
 * caller's MasterDetail. Each method returns an empty string on success or skip, and the exception
 * message after a rollback, so calling them in this order takes a 5.9 database through all three
 * steps in one pass.
 */
using System;
using System.Linq;
using System.Data.OleDb;
using System.Data;
using System.Windows.Forms;
using System.Management;
using eTimeMate_Library.ClassObj;

namespace eTimeMate_Library.Data_Access_Layler
{
    public partial class LoginManagement : eTimeMate.DatabaseGlobal
    {
        /// <summary>
        /// Adds a DeviceInfo column to Devices and seven SMS template columns to SMSSettings, then
        /// stamps the 6.0 version. objMasterDetail is passed by ref so the caller's in-memory
        /// Version follows the stored one.
        /// </summary>
        private string OfficeSuite59to60(ref MasterDetail objMasterDetail)
        {
            string SQLStr = string.Empty;
            string Version_Str = "";
            // The version check reads one scalar, so it assumes MasterSettings holds a single row
            // whose Version column drives which upgrade step runs.
            SQLStr = "Select Version from MasterSettings";
            
            Version_Str = (eTime_ExecuteScalar(SQLStr)).ToString();
            // Exact, case-sensitive string match; any other version, including one already
            // upgraded, skips straight to the empty-string return, which makes repeating the call
            // harmless.
            if (Version_Str.Equals("Pelvalio Smart Office Suite 5.9"))
            {
                // Every statement below goes through this one transaction, so a failure in any of
                // them undoes the whole step, including the version stamp.
                OleDbTransaction myTrans = objOleDbConnection.BeginTransaction();
                try
                {                    
                    // Any DatabaseType other than "MS Access" takes the T-SQL branch, which uses
                    // varchar/nvarchar widths where Access uses its plain Text type.
                    if (DatabaseType == "MS Access" )
                    {
                        SQLStr = "ALTER TABLE Devices ADD DeviceInfo Text";
                        eTime_ExecuteNonQueryWithTransaction (SQLStr, myTrans);
                        // Filling the new column with '' gives existing rows an empty string
                        // rather than NULL.
                        SQLStr = "Update Devices Set DeviceInfo =''";
                        eTime_ExecuteNonQueryWithTransaction(SQLStr, myTrans);
                        
                        // One ALTER adds all seven columns; Access accepts a comma-separated ADD
                        // list, and the other branch relies on the same form.
                        SQLStr = "ALTER TABLE SMSSettings ADD SMSURL Text, FirstInText Text, LastOutText Text, AllInOutText Text, NoPunchesText Text, PresentText Text, AbsentText Text";
                        eTime_ExecuteNonQueryWithTransaction(SQLStr, myTrans);
                        // Seeds SMSURL with a gateway URL template whose $$Name$$ tokens are
                        // placeholders, and sets the six message texts to empty strings. With no
                        // WHERE clause, every SMSSettings row gets the same values.
                        SQLStr = "Update SMSSettings Set SMSURL ='http://203.0.113.10/api/MessageCompose?admin=admin@sms-gateway.example&user=$$UserName$$:$$Password$$&senderID=$$SenderId$$&receipientno=$$MobileNumber$$&msgtxt=$$MessageText$$&state=4', FirstInText ='', LastOutText ='', AllInOutText ='', NoPunchesText ='', PresentText ='', AbsentText =''";
                        eTime_ExecuteNonQueryWithTransaction(SQLStr, myTrans);
                    }
                    else
                    {
                        // Same schema change as the Access branch, but with explicit lengths: 1000
                        // characters for DeviceInfo and nvarchar(1000) for each SMS column.
                        SQLStr = "ALTER TABLE Devices ADD DeviceInfo varchar(1000)";
                        eTime_ExecuteNonQueryWithTransaction(SQLStr, myTrans);
                        SQLStr = "Update Devices Set DeviceInfo =''";
                        eTime_ExecuteNonQueryWithTransaction(SQLStr, myTrans);

                        // Uses nvarchar for the SMS texts, so Unicode message text can be stored,
                        // whereas DeviceInfo above is plain varchar.
                        SQLStr = "ALTER TABLE SMSSettings ADD SMSURL nvarchar(1000), FirstInText  nvarchar(1000), LastOutText  nvarchar(1000), AllInOutText  nvarchar(1000), NoPunchesText  nvarchar(1000), PresentText  nvarchar(1000), AbsentText  nvarchar(1000)";
                        eTime_ExecuteNonQueryWithTransaction(SQLStr, myTrans);
                        SQLStr = "Update SMSSettings Set SMSURL ='http://203.0.113.10/api/MessageCompose?admin=admin@sms-gateway.example&user=$$UserName$$:$$Password$$&senderID=$$SenderId$$&receipientno=$$MobileNumber$$&msgtxt=$$MessageText$$&state=4', FirstInText ='', LastOutText ='', AllInOutText ='', NoPunchesText ='', PresentText ='', AbsentText =''";
                        eTime_ExecuteNonQueryWithTransaction(SQLStr, myTrans);
                    }
                    

                    // The version stamp is written inside the transaction, so it commits only
                    // together with the schema changes it describes.
                    SQLStr = "Update MasterSettings set Version='Pelvalio Smart Office Suite 6.0'";
                    eTime_ExecuteNonQueryWithTransaction(SQLStr, myTrans);
                    // The in-memory object is updated before Commit, so the caller sees 6.0 once
                    // this method returns an empty string.
                    objMasterDetail.Version = "Pelvalio Smart Office Suite 6.0";
                    

                    // Commit happens only after every statement above has succeeded; an exception
                    // thrown by any of them jumps to the catch without committing.
                    myTrans.Commit();
                }
                catch (Exception ex)
                {
                    // Rollback discards all changes from this step, leaving Version at 5.9 in the
                    // database so the step can be retried.
                    myTrans.Rollback();
                    return ex.Message;
                }
                finally
                {
                    myTrans.Dispose();
                }
            }            
            // An empty string means either success or that the version did not match; the caller
            // cannot tell the two apart from the return value.
            return ("");
        }

        /// <summary>
        /// Creates the two Excel report layout tables, seeds one default layout row in each, and
        /// adds VerificationMode to DeviceLogs, then stamps 6.1. It runs only on a database at 6.0,
        /// which is normally what OfficeSuite59to60 leaves behind.
        /// </summary>
        private string OfficeSuite60to61(ref MasterDetail objMasterDetail)
        {
            string SQLStr = string.Empty;
            string Version_Str = "";
            SQLStr = "Select Version from MasterSettings";

            Version_Str = (eTime_ExecuteScalar(SQLStr)).ToString();
            // Matching only the 6.0 string chains this step after the previous one; a 5.9 database
            // is skipped here unless the 5.9 step has already run.
            if (Version_Str.Equals("Pelvalio Smart Office Suite 6.0"))
            {
                OleDbTransaction myTrans = objOleDbConnection.BeginTransaction();
                try
                {
                    if (DatabaseType == "MS Access")
                    {
                        // One auto-increment key plus 33 text slots; each slot holds one column
                        // definition of the attendance export.
                        SQLStr = "CREATE TABLE ExcelAttendanceLogs_CustomizeReport (ExcelAttendanceCustomizeReportId AUTOINCREMENT Not Null Primary key,Field1 Text,Field2 Text,Field3 Text,Field4 Text,Field5 Text,Field6 Text,Field7 Text,Field8 Text,Field9 Text,Field10 Text,Field11 Text,Field12 Text,Field13 Text,Field14 Text,Field15 Text,Field16 Text,Field17 Text,Field18 Text,Field19 Text,Field20 Text,Field21 Text,Field22 Text,Field23 Text,Field24 Text,Field25 Text,Field26 Text,Field27 Text,Field28 Text,Field29 Text,Field30 Text,Field31 Text,Field32 Text,Field33 Text)";
                        eTime_ExecuteNonQueryWithTransaction(SQLStr, myTrans);
                        // Each seeded value has the form flag$Name$Label, where the flag is True
                        // or false. For example 'True$AttendanceDate$Attendance Date' sets the
                        // flag to True, while 'false$SerialNumber$Sl No' sets it to false. The 33
                        // values fill Field1 through Field33 in order.
                        SQLStr = "Insert Into ExcelAttendanceLogs_CustomizeReport(Field1,Field2,Field3,Field4,Field5,Field6,Field7,Field8,Field9,Field10,Field11,Field12,Field13,Field14,Field15,Field16,Field17,Field18,Field19,Field20,Field21,Field22,Field23,Field24,Field25,Field26,Field27,Field28,Field29,Field30,Field31,Field32,Field33) values('false$SerialNumber$Sl No','True$AttendanceDate$Attendance Date','True$EmployeeCode$Employee Code','True$EmployeeName$Employee Name','True$DepartmentSName$Department','false$Designation$Designation','false$DOJ$DOJ','false$DOR$DOR','false$EmployementType$EmployementType','false$Location$Location','false$Grade$Grade','false$Team$Team','false$ShiftName$Shift Name','True$ShiftCode$Shift Code','True$BeginTime$Begin Time','True$EndTime$End Time','True$InTime$In Time','True$OutTime$Out Time','True$Duration$Duration','True$LateBy$LateBy','True$EarlyBy$EarlyBy','false$LeaveType$LeaveType','false$LeaveStatus$Leave Status','false$LeaveRemarks$Leave Remarks','false$IsonSpecialOff$IsonSpecialOff','false$PunchRecords$Punch Records','false$P1Status$P1Status','false$P2Status$P2Status','false$P3Status$P3Status','True$OverTime$Over Time','True$AttStatus$Att Status','True$StatusCode$Status Code','false$EarlyIN$Early IN')";
                        eTime_ExecuteNonQueryWithTransaction(SQLStr, myTrans);

                        SQLStr = "CREATE TABLE ExcelDeviceLogs_CustomizeReport (ExcelDeviceCustomizeReportId AUTOINCREMENT Not Null Primary key,Field1 Text,Field2 Text,Field3 Text,Field4 Text,Field5 Text,Field6 Text,Field7 Text,Field8 Text,Field9 Text)";
                        eTime_ExecuteNonQueryWithTransaction(SQLStr, myTrans);
                        // Seeds the nine-slot device log layout in the same flag$Name$Label form;
                        // only WorkCode and VerificationMode start with the flag set to false.
                        SQLStr = "Insert Into ExcelDeviceLogs_CustomizeReport(Field1,Field2,Field3,Field4,Field5,Field6,Field7,Field8,Field9) values('True$SerialNumber$Sl No','True$DownloadDate$Download Date','True$EmployeeCode$Employee Code','True$EmployeeName$Employee Name','True$DeviceSName$Device','True$LogDate$LogDate','True$AttDirection$AttDirection','false$WorkCode$WorkCode','false$VerificationMode$VerificationMode')";
                        eTime_ExecuteNonQueryWithTransaction(SQLStr, myTrans);
                        // Adds the column that the ninth device-layout slot names, so DeviceLogs
                        // has a VerificationMode column to match it.
                        SQLStr = "ALTER TABLE DeviceLogs ADD VerificationMode Text";
                        eTime_ExecuteNonQueryWithTransaction(SQLStr, myTrans);
                        // Existing log rows get the text '0' rather than NULL; the column is text
                        // in both branches, so the value is stored as a string.
                        SQLStr = "Update DeviceLogs Set VerificationMode ='0'";
                        eTime_ExecuteNonQueryWithTransaction(SQLStr, myTrans);
                    }
                    else
                    {
                        // T-SQL counterpart: identity(1,1) replaces AUTOINCREMENT, and a named
                        // PRIMARY KEY constraint is used instead of the inline key.
                        SQLStr = "CREATE TABLE ExcelAttendanceLogs_CustomizeReport (ExcelAttendanceCustomizeReportId Int identity(1,1),Field1 varchar(255),Field2 varchar(255),Field3 varchar(255),Field4 varchar(255),Field5 varchar(255),Field6 varchar(255),Field7 varchar(255),Field8 varchar(255),Field9 varchar(255),Field10 varchar(255),Field11 varchar(255),Field12 varchar(255),Field13 varchar(255),Field14 varchar(255),Field15 varchar(255),Field16 varchar(255),Field17 varchar(255),Field18 varchar(255),Field19 varchar(255),Field20 varchar(255),Field21 varchar(255),Field22 varchar(255),Field23 varchar(255),Field24 varchar(255),Field25 varchar(255),Field26 varchar(255),Field27 varchar(255),Field28 varchar(255),Field29 varchar(255),Field30 varchar(255),Field31 varchar(255),Field32 varchar(255),Field33 varchar(255),CONSTRAINT ExcelAttendanceLogs_CustomizeReport_PK PRIMARY KEY (ExcelAttendanceCustomizeReportId))";
                        eTime_ExecuteNonQueryWithTransaction(SQLStr, myTrans);
                        SQLStr = "Insert Into ExcelAttendanceLogs_CustomizeReport(Field1,Field2,Field3,Field4,Field5,Field6,Field7,Field8,Field9,Field10,Field11,Field12,Field13,Field14,Field15,Field16,Field17,Field18,Field19,Field20,Field21,Field22,Field23,Field24,Field25,Field26,Field27,Field28,Field29,Field30,Field31,Field32,Field33) values('false$SerialNumber$Sl No','True$AttendanceDate$Attendance Date','True$EmployeeCode$Employee Code','True$EmployeeName$Employee Name','True$DepartmentSName$Department','false$Designation$Designation','false$DOJ$DOJ','false$DOR$DOR','false$EmployementType$EmployementType','false$Location$Location','false$Grade$Grade','false$Team$Team','false$ShiftName$Shift Name','True$ShiftCode$Shift Code','True$BeginTime$Begin Time','True$EndTime$End Time','True$InTime$In Time','True$OutTime$Out Time','True$Duration$Duration','True$LateBy$LateBy','True$EarlyBy$EarlyBy','false$LeaveType$LeaveType','false$LeaveStatus$Leave Status','false$LeaveRemarks$Leave Remarks','false$IsonSpecialOff$IsonSpecialOff','false$PunchRecords$Punch Records','false$P1Status$P1Status','false$P2Status$P2Status','false$P3Status$P3Status','True$OverTime$Over Time','True$AttStatus$Att Status','True$StatusCode$Status Code','false$EarlyIN$Early IN')";
                        eTime_ExecuteNonQueryWithTransaction(SQLStr, myTrans);
                        SQLStr = "CREATE TABLE ExcelDeviceLogs_CustomizeReport (ExcelDeviceCustomizeReportId Int identity(1,1),Field1 varchar(255),Field2 varchar(255),Field3 varchar(255),Field4 varchar(255),Field5 varchar(255),Field6 varchar(255),Field7 varchar(255),Field8 varchar(255),Field9 varchar(255),CONSTRAINT ExcelDeviceLogs_CustomizeReport_PK PRIMARY KEY (ExcelDeviceCustomizeReportId))";
                        eTime_ExecuteNonQueryWithTransaction(SQLStr, myTrans);
                        SQLStr = "Insert Into ExcelDeviceLogs_CustomizeReport(Field1,Field2,Field3,Field4,Field5,Field6,Field7,Field8,Field9) values('True$SerialNumber$Sl No','True$DownloadDate$Download Date','True$EmployeeCode$Employee Code','True$EmployeeName$Employee Name','True$DeviceSName$Device','True$LogDate$LogDate','True$AttDirection$AttDirection','false$WorkCode$WorkCode','false$VerificationMode$VerificationMode')";
                        eTime_ExecuteNonQueryWithTransaction(SQLStr, myTrans);
                        // varchar(50) here versus unbounded Text in Access; a longer value would
                        // only fit on the Access side.
                        SQLStr = "ALTER TABLE DeviceLogs ADD VerificationMode varchar(50)";
                        eTime_ExecuteNonQueryWithTransaction(SQLStr, myTrans);
                        SQLStr = "Update DeviceLogs Set VerificationMode ='0'";
                        eTime_ExecuteNonQueryWithTransaction(SQLStr, myTrans);
                    }
                    

                    // Stamped inside the same transaction, so a partially created set of tables
                    // never carries the 6.1 version.
                    SQLStr = "Update MasterSettings set Version='Pelvalio Smart Office Suite 6.1'";
                    eTime_ExecuteNonQueryWithTransaction(SQLStr, myTrans);
                    objMasterDetail.Version = "Pelvalio Smart Office Suite 6.1";

                    // Commit follows the last statement; any earlier failure goes to the catch
                    // below instead.
                    myTrans.Commit();
                }
                catch (Exception ex)
                {
                    // Rollback leaves the version at 6.0 and returns the error text to the caller.
                    myTrans.Rollback();
                    return ex.Message;
                }
                
            }
            // Empty string for both success and the skipped case, as in the previous step.
            return ("");
        }

        /// <summary>
        /// Rebuilds or renames the Categories columns to shorter names, moves the two Excel layout
        /// tables to *_Report names with file-naming columns, and adds columns to Devices,
        /// MasterSettings and ParallelDatabaseExportDetails, then stamps 6.2. The Access and T-SQL
        /// branches reach the same schema by different routes: Access drops and recreates, while
        /// T-SQL renames in place.
        /// </summary>
        private string OfficeSuite61to62(ref MasterDetail objMasterDetail)
        {
            string SQLStr = string.Empty;
            string Version_Str = "";
            SQLStr = "Select Version from MasterSettings";

            Version_Str = (eTime_ExecuteScalar(SQLStr)).ToString();
            // dt holds a copy of every Categories row, which the Access branch re-inserts after
            // dropping and recreating the table.
            DataTable dt = new DataTable();

            // The read happens before the version check and outside the transaction, so it runs
            // even when the step is skipped. It must come before the DROP below, because the old
            // rows exist only in dt once the table is gone.
            eTime_FillDataTable("Select * from Categories", "", dt);
            // Only a 6.1 database continues, so this step normally follows OfficeSuite60to61.
            if (Version_Str.Equals("Pelvalio Smart Office Suite 6.1"))
            {
                OleDbTransaction myTrans = objOleDbConnection.BeginTransaction();
                try
                {
                    if (DatabaseType == "MS Access")
                    {
                        // Adds TransFlag with no default, so existing Devices rows hold NULL in
                        // it.
                        SQLStr = "ALTER TABLE Devices ADD TransFlag Text";
                        eTime_ExecuteNonQueryWithTransaction(SQLStr, myTrans);

                        // Access has no column rename here, so the table is dropped and rebuilt
                        // with the new column names; the copied rows in dt restore its contents.
                        SQLStr = @"DROP TABLE Categories";
                        eTime_ExecuteNonQueryWithTransaction(SQLStr, myTrans);
                        // The new definition lists the 39 data columns in the same order the
                        // insert below reads dr[1] through dr[39], and that order must match the
                        // old table's column positions.
                        SQLStr = @"CREATE TABLE Categories(CategoryId  AUTOINCREMENT Not Null Primary key,	CategoryName Text,	CategorySName Text,	OTFormula Text,	MinOT Number,IsMaxOT YesNo,	MaxOT Number,	IsConsiderFirstAndLastPunch YesNo,	GraceTimeForLateComing Number,	GracetimeForEarlyGoing Number,	IsNeglectLastInPunch YesNo,	IsWeeklyOff1 YesNo,	WeeklyOff1Day Text,	IsWeeklyOff2 YesNo,	WeeklyOff2Day Text,	WeeklyOff2days Text NULL,	IsConsiderEarlyComingPunch YesNo NULL,	IsConsiderLateGoingPunch YesNo NULL,	IsDeductBreakHourFromD YesNo,	IsCHalfForLessD YesNo,	CHalfForLessDMins Number,	IsCAbsentDisLessThan YesNo,	CAbsentDisLessThanMins Number,	IsCHalfForLessD_P YesNo,CHalfForLessDMins_P Number,	IsCAbsentDisLessThan_P YesNo,	CAbsentDisLessThanMins_P Number,	IsPrefixMarkWOAndHAbsent YesNo,	IsSuffixMarkWOAndHAbsent YesNo,	IsBothMarkWOAndHAbsent YesNo,	IsMark YesNo,	AbsentType Text,	LateDay Number,	IsMarkHalfDay_LateBy YesNo,	MarkHalfDay_LateByMins Number,	IsMarkHalfDay_EarlyGoing YesNo,	MarkHalfDay_EarlyGoing Number,	RecordStatus Number,ForSinglePunch Text NULL,ConsiderWP_HPInOT YesNo NULL)";
                        eTime_ExecuteNonQueryWithTransaction(SQLStr, myTrans);
                        // An empty Categories table gives an empty dt, so the loop inserts nothing
                        // and the new table starts empty.
                        foreach (DataRow dr in dt.Rows)
                        {
                            // dr[0] is skipped, so AUTOINCREMENT assigns fresh CategoryId values
                            // starting again from the seed. Text values are quoted, with ' doubled
                            // to ''. Number and YesNo values are concatenated unquoted from
                            // ToString. An empty or DBNull value in an unquoted position therefore
                            // leaves nothing between two commas, the statement fails, and the
                            // whole step rolls back.
                            SQLStr = "Insert Into Categories(CategoryName,CategorySName,OTFormula,MinOT,IsMaxOT,MaxOT,IsConsiderFirstAndLastPunch,GraceTimeForLateComing,GracetimeForEarlyGoing,IsNeglectLastInPunch,IsWeeklyOff1,WeeklyOff1Day,IsWeeklyOff2,WeeklyOff2Day,WeeklyOff2days,IsConsiderEarlyComingPunch,IsConsiderLateGoingPunch,IsDeductBreakHourFromD,IsCHalfForLessD,CHalfForLessDMins,IsCAbsentDisLessThan,CAbsentDisLessThanMins,IsCHalfForLessD_P,CHalfForLessDMins_P,IsCAbsentDisLessThan_P,CAbsentDisLessThanMins_P,IsPrefixMarkWOAndHAbsent,IsSuffixMarkWOAndHAbsent,IsBothMarkWOAndHAbsent,IsMark,AbsentType,LateDay,IsMarkHalfDay_LateBy,MarkHalfDay_LateByMins,IsMarkHalfDay_EarlyGoing,MarkHalfDay_EarlyGoing,RecordStatus,ForSinglePunch,ConsiderWP_HPInOT) values('" + dr[1].ToString().Replace("'", "''") + "','" + dr[2].ToString().Replace("'", "''") + "','" + dr[3].ToString().Replace("'", "''") + "','" + dr[4].ToString().Replace("'", "''") + "'," + dr[5] + ",'" + dr[6].ToString().Replace("'", "''") + "'," + dr[7] + ",'" + dr[8].ToString().Replace("'", "''") + "','" + dr[9].ToString().Replace("'", "''") + "'," + dr[10] + "," + dr[11] + ",'" + dr[12].ToString().Replace("'", "''") + "'," + dr[13] + ",'" + dr[14].ToString().Replace("'", "''") + "','" + dr[15].ToString().Replace("'", "''") + "'," + dr[16] + "," + dr[17] + "," + dr[18] + "," + dr[19] + ",'" + dr[20].ToString().Replace("'", "''") + "'," + dr[21] + ",'" + dr[22].ToString().Replace("'", "''") + "'," + dr[23] + ",'" + dr[24].ToString().Replace("'", "''") + "'," + dr[25] + ",'" + dr[26].ToString().Replace("'", "''") + "'," + dr[27] + "," + dr[28] + "," + dr[29] + "," + dr[30] + ",'" + dr[31].ToString().Replace("'", "''") + "','" + dr[32].ToString().Replace("'", "''") + "'," + dr[33] + ",'" + dr[34].ToString().Replace("'", "''") + "'," + dr[35] + ",'" + dr[36].ToString().Replace("'", "''") + "','" + dr[37].ToString().Replace("'", "''") + "','" + dr[38].ToString().Replace("'", "''") + "'," + dr[39] + ")";
                            eTime_ExecuteNonQueryWithTransaction(SQLStr, myTrans);
                        }

                        // The 6.1 layout tables are dropped, not renamed, so any layout changes a
                        // user made there are replaced by the defaults seeded below.
                        SQLStr = "Drop TABLE ExcelAttendanceLogs_CustomizeReport";
                        eTime_ExecuteNonQueryWithTransaction(SQLStr, myTrans);
                        SQLStr = "Drop TABLE ExcelDeviceLogs_CustomizeReport";
                        eTime_ExecuteNonQueryWithTransaction(SQLStr, myTrans);
                        


                        // Recreated under the _Report name with the same 33 slots and the same
                        // default row that OfficeSuite60to61 seeded.
                        SQLStr = "CREATE TABLE ExcelAttendanceLogs_Report (ExcelAttendanceCustomizeReportId AUTOINCREMENT Not Null Primary key,Field1 Text,Field2 Text,Field3 Text,Field4 Text,Field5 Text,Field6 Text,Field7 Text,Field8 Text,Field9 Text,Field10 Text,Field11 Text,Field12 Text,Field13 Text,Field14 Text,Field15 Text,Field16 Text,Field17 Text,Field18 Text,Field19 Text,Field20 Text,Field21 Text,Field22 Text,Field23 Text,Field24 Text,Field25 Text,Field26 Text,Field27 Text,Field28 Text,Field29 Text,Field30 Text,Field31 Text,Field32 Text,Field33 Text)";
                        eTime_ExecuteNonQueryWithTransaction(SQLStr, myTrans);
                        SQLStr = "Insert Into ExcelAttendanceLogs_Report(Field1,Field2,Field3,Field4,Field5,Field6,Field7,Field8,Field9,Field10,Field11,Field12,Field13,Field14,Field15,Field16,Field17,Field18,Field19,Field20,Field21,Field22,Field23,Field24,Field25,Field26,Field27,Field28,Field29,Field30,Field31,Field32,Field33) values('false$SerialNumber$Sl No','True$AttendanceDate$Attendance Date','True$EmployeeCode$Employee Code','True$EmployeeName$Employee Name','True$DepartmentSName$Department','false$Designation$Designation','false$DOJ$DOJ','false$DOR$DOR','false$EmployementType$EmployementType','false$Location$Location','false$Grade$Grade','false$Team$Team','false$ShiftName$Shift Name','True$ShiftCode$Shift Code','True$BeginTime$Begin Time','True$EndTime$End Time','True$InTime$In Time','True$OutTime$Out Time','True$Duration$Duration','True$LateBy$LateBy','True$EarlyBy$EarlyBy','false$LeaveType$LeaveType','false$LeaveStatus$Leave Status','false$LeaveRemarks$Leave Remarks','false$IsonSpecialOff$IsonSpecialOff','false$PunchRecords$Punch Records','false$P1Status$P1Status','false$P2Status$P2Status','false$P3Status$P3Status','True$OverTime$Over Time','True$AttStatus$Att Status','True$StatusCode$Status Code','false$EarlyIN$Early IN')";
                        eTime_ExecuteNonQueryWithTransaction(SQLStr, myTrans);

                        SQLStr = "CREATE TABLE ExcelDeviceLogs_Report (ExcelDeviceCustomizeReportId AUTOINCREMENT Not Null Primary key,Field1 Text,Field2 Text,Field3 Text,Field4 Text,Field5 Text,Field6 Text,Field7 Text,Field8 Text,Field9 Text)";
                        eTime_ExecuteNonQueryWithTransaction(SQLStr, myTrans);
                        SQLStr = "Insert Into ExcelDeviceLogs_Report(Field1,Field2,Field3,Field4,Field5,Field6,Field7,Field8,Field9) values('True$SerialNumber$Sl No','True$DownloadDate$Download Date','True$EmployeeCode$Employee Code','True$EmployeeName$Employee Name','True$DeviceSName$Device','True$LogDate$LogDate','True$AttDirection$AttDirection','false$WorkCode$WorkCode','false$VerificationMode$VerificationMode')";
                        eTime_ExecuteNonQueryWithTransaction(SQLStr, myTrans);

                        // Adds the file-naming settings to both layout tables; IsPrefixText is
                        // YesNo in Access and int in the T-SQL branch.
                        SQLStr = "ALTER TABLE ExcelDeviceLogs_Report ADD FileNameFormat Text,IsPrefixText YesNo,PrefixText Text,FileExtension Text";
                        eTime_ExecuteNonQueryWithTransaction(SQLStr, myTrans);

                        SQLStr = "ALTER TABLE ExcelAttendanceLogs_Report ADD FileNameFormat Text,IsPrefixText YesNo,PrefixText Text,FileExtension Text";
                        eTime_ExecuteNonQueryWithTransaction(SQLStr, myTrans);

                        
                        // YesNo in Access and int in T-SQL; existing MasterSettings rows get NULL
                        // in both.
                        SQLStr = "ALTER TABLE MasterSettings ADD Duration_LateBy_EarlyByInMins YesNo";
                        eTime_ExecuteNonQueryWithTransaction(SQLStr, myTrans);

                        // Adds seven mapping and format columns to the parallel export settings in
                        // one ALTER.
                        SQLStr = "ALTER TABLE ParallelDatabaseExportDetails ADD LogTimeMappedField Text, LogTimeFormat Text,LogDateTimeMappedField Text, LogDateTimeFormat Text,RFIDMappedField Text,DeviceNameMappedField Text,DeviceIdMappedField Text";
                        eTime_ExecuteNonQueryWithTransaction(SQLStr, myTrans);

                        // Three columns are added with separate ALTERs, giving the device layout
                        // twelve slots. Field12 is never filled, so it stays NULL.
                        SQLStr = "ALTER TABLE ExcelDeviceLogs_Report ADD Field10 Text";
                        eTime_ExecuteNonQueryWithTransaction(SQLStr, myTrans);
                        SQLStr = "ALTER TABLE ExcelDeviceLogs_Report ADD Field11 Text";
                        eTime_ExecuteNonQueryWithTransaction(SQLStr, myTrans);
                        SQLStr = "ALTER TABLE ExcelDeviceLogs_Report ADD Field12 Text";
                        eTime_ExecuteNonQueryWithTransaction(SQLStr, myTrans);
                        // Fills the two new slots, both with the flag set to False.
                        SQLStr = "Update ExcelDeviceLogs_Report set Field10='False$LogDate$LogDateTime',Field11='False$LogDate$LogTime'";
                        eTime_ExecuteNonQueryWithTransaction(SQLStr, myTrans);
                        // Appends '$$' to Field1 through Field10 but not Field11 or Field12. For
                        // example 'True$SerialNumber$Sl No' becomes 'True$SerialNumber$Sl No$$',
                        // while Field11 keeps 'False$LogDate$LogTime' unchanged.
                        SQLStr = "Update ExcelDeviceLogs_Report set Field1=Field1+'$$',Field2=Field2+'$$',Field3=Field3+'$$',Field4=Field4+'$$',Field5=Field5+'$$',Field6=Field6+'$$',Field7=Field7+'$$',Field8=Field8+'$$',Field9=Field9+'$$',Field10=Field10+'$$'";
                        eTime_ExecuteNonQueryWithTransaction(SQLStr, myTrans);

                    }
                    else
                    {
                        // T-SQL branch: no rebuild is needed, because sp_RENAME below changes the
                        // column names in place and keeps the existing rows and CategoryId values.
                        SQLStr = "ALTER TABLE Devices ADD TransFlag nvarchar(50)";
                        eTime_ExecuteNonQueryWithTransaction(SQLStr, myTrans);

                        // Each sp_RENAME maps a long Categories column name to the short name used
                        // in the Access table definition above, so both database types end with
                        // the same column names.
                        SQLStr = "sp_RENAME 'Categories.[IsDeductBreakHourFromWorkDuration]' , 'IsDeductBreakHourFromD', 'COLUMN'";
                        eTime_ExecuteNonQueryWithTransaction(SQLStr, myTrans);
                        SQLStr = "sp_RENAME 'Categories.[IsCalculateHalfForLessWorkDuration]' , 'IsCHalfForLessD', 'COLUMN'";
                        eTime_ExecuteNonQueryWithTransaction(SQLStr, myTrans);
                        SQLStr = "sp_RENAME 'Categories.[CalculateHalfForLessWorkDurationMins]' , 'CHalfForLessDMins', 'COLUMN'";
                        eTime_ExecuteNonQueryWithTransaction(SQLStr, myTrans);
                        SQLStr = "sp_RENAME 'Categories.[IsCalculateAbsentWorkdurationisLessThan]' , 'IsCAbsentDisLessThan', 'COLUMN'";
                        eTime_ExecuteNonQueryWithTransaction(SQLStr, myTrans);
                        SQLStr = "sp_RENAME 'Categories.[CalculateAbsentWorkdurationisLessThanMins]' , 'CAbsentDisLessThanMins', 'COLUMN'";
                        eTime_ExecuteNonQueryWithTransaction(SQLStr, myTrans);
                        SQLStr = "sp_RENAME 'Categories.[IsCalculateHalfForLessWorkDuration_PartialDay]' , 'IsCHalfForLessD_P', 'COLUMN'";
                        eTime_ExecuteNonQueryWithTransaction(SQLStr, myTrans);
                        SQLStr = "sp_RENAME 'Categories.[CalculateHalfForLessWorkDurationMins_PartialDay]' , 'CHalfForLessDMins_P', 'COLUMN'";
                        eTime_ExecuteNonQueryWithTransaction(SQLStr, myTrans);
                        SQLStr = "sp_RENAME 'Categories.[IsCalculateAbsentWorkdurationisLessThan_PartialDay]' , 'IsCAbsentDisLessThan_P', 'COLUMN'";
                        eTime_ExecuteNonQueryWithTransaction(SQLStr, myTrans);
                        SQLStr = "sp_RENAME 'Categories.[CalculateAbsentWorkdurationisLessThanMins_PartialDay]' , 'CAbsentDisLessThanMins_P', 'COLUMN'";
                        eTime_ExecuteNonQueryWithTransaction(SQLStr, myTrans);
                        
                        // Renames the 6.1 layout tables in place, which keeps any user edits to
                        // their rows, unlike the drop-and-recreate done in the Access branch.
                        SQLStr = "SP_RENAME 'ExcelDeviceLogs_CustomizeReport ','ExcelDeviceLogs_Report' ";
                        eTime_ExecuteNonQueryWithTransaction(SQLStr, myTrans);
                        SQLStr = "SP_RENAME 'ExcelAttendanceLogs_CustomizeReport ','ExcelAttendanceLogs_Report' ";
                        eTime_ExecuteNonQueryWithTransaction(SQLStr, myTrans);
                        // The file-naming columns are varchar(50) here, so file names and prefixes
                        // longer than 50 characters would not fit.
                        SQLStr = "ALTER TABLE ExcelDeviceLogs_Report ADD FileNameFormat varchar(50),IsPrefixText int,PrefixText varchar(50),FileExtension varchar(50)";
                        eTime_ExecuteNonQueryWithTransaction(SQLStr, myTrans);
                        SQLStr = "ALTER TABLE ExcelAttendanceLogs_Report ADD FileNameFormat varchar(50),IsPrefixText int,PrefixText varchar(50),FileExtension varchar(50)";
                        eTime_ExecuteNonQueryWithTransaction(SQLStr, myTrans);
                        
                        // Adds the same MasterSettings and ParallelDatabaseExportDetails columns
                        // as the Access branch, with int and varchar(50) types.
                        SQLStr = "ALTER TABLE MasterSettings ADD Duration_LateBy_EarlyByInMins int";
                        eTime_ExecuteNonQueryWithTransaction(SQLStr, myTrans);
                        SQLStr = "ALTER TABLE ParallelDatabaseExportDetails ADD LogTimeMappedField varchar(50), LogTimeFormat varchar(50),LogDateTimeMappedField varchar(50), LogDateTimeFormat varchar(50),RFIDMappedField varchar(50),DeviceNameMappedField varchar(50),DeviceIdMappedField varchar(50)";
                        eTime_ExecuteNonQueryWithTransaction(SQLStr, myTrans);
                        SQLStr = "ALTER TABLE ExcelDeviceLogs_Report ADD Field10 varchar(50)";
                        eTime_ExecuteNonQueryWithTransaction(SQLStr, myTrans);
                        SQLStr = "ALTER TABLE ExcelDeviceLogs_Report ADD Field11 varchar(50)";
                        eTime_ExecuteNonQueryWithTransaction(SQLStr, myTrans);
                        SQLStr = "ALTER TABLE ExcelDeviceLogs_Report ADD Field12 varchar(50)";
                        eTime_ExecuteNonQueryWithTransaction(SQLStr, myTrans);
                        // The new slots are varchar(50); 'False$LogDate$LogDateTime' is 25
                        // characters, so it fits even after the '$$' suffix added below.
                        SQLStr = "Update ExcelDeviceLogs_Report set Field10='False$LogDate$LogDateTime',Field11='False$LogDate$LogTime'";
                        eTime_ExecuteNonQueryWithTransaction(SQLStr, myTrans);
                        // Same suffixing as the Access branch. Existing Field1–Field9 values are
                        // varchar(255), so adding two characters stays within their width.
                        SQLStr = "Update ExcelDeviceLogs_Report set Field1=Field1+'$$',Field2=Field2+'$$',Field3=Field3+'$$',Field4=Field4+'$$',Field5=Field5+'$$',Field6=Field6+'$$',Field7=Field7+'$$',Field8=Field8+'$$',Field9=Field9+'$$',Field10=Field10+'$$'";
                        eTime_ExecuteNonQueryWithTransaction(SQLStr, myTrans);
                    }


                    // The final stamp in this chain; once it commits, all three version checks
                    // fail on later calls, so none of the steps runs again.
                    SQLStr = "Update MasterSettings set Version='Pelvalio Smart Office Suite 6.2'";
                    eTime_ExecuteNonQueryWithTransaction(SQLStr, myTrans);
                    objMasterDetail.Version = "Pelvalio Smart Office Suite 6.2";

                    myTrans.Commit();
                }
                catch (Exception ex)
                {
                    // On failure every change in this step is rolled back, including the
                    // Categories drop in the Access branch. The version stays at 6.1, and the
                    // original rows remain in the old table.
                    myTrans.Rollback();
                    return ex.Message;
                }

            }
            // Empty string for success or skip, matching the other two steps.
            return ("");
        }
    }
}
