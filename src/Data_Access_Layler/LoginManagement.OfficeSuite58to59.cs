/*
 * Upgrades a database whose MasterSettings version holds the 5.8 string to 5.9, and does nothing
 * when the stored version is anything else. The single method reads the version, begins one
 * transaction on objOleDbConnection, and runs a fixed script of DDL and data statements through
 * eTime_ExecuteNonQueryWithTransaction. DatabaseType picks one of two scripts, one using Access
 * types and one using SQL Server types such as identity and nvarchar. Both scripts add multi-shift
 * tables, add new columns and backfill them, create a message log table and insert permission rows
 * 85 to 102, then write the new version. An exception at any step rolls the transaction back and
 * comes back as the method's string result.
 */
namespace eTimeMate_Library.Data_Access_Layler
{
    using eTimeMate;
    using System;
    using System.Data.OleDb;
    using System.Data.SqlClient;
    using System.Windows.Forms;

    public partial class LoginManagement : DatabaseGlobal
    {
        /// <summary>
        /// Returns an empty string when the upgrade ran and committed, or when it did not apply,
        /// and returns the exception message when a step failed. A caller therefore tells failure
        /// from the other cases by whether the result is empty. Through the ref parameter only
        /// Version is written, and only after every statement has run, just before the commit.
        /// </summary>
        private string OfficeSuite58to59(ref eTimeMate_Library.ClassObj.MasterDetail objMasterDetail)
        {
            string strSQLCmd = string.Empty;
            string Val = "";
          // The version is read before the transaction is begun, so this query is not part of it.
          strSQLCmd = "Select Version from MasterSettings";
                        Val = eTime_ExecuteScalar(strSQLCmd).ToString();
                        // The comparison is exact and case-sensitive, so only the 5.8 string
                        // starts the upgrade. The same transaction rewrites the version to 5.9, so
                        // a later call after a committed upgrade finds 5.9 and goes straight to
                        // returning an empty string. That keeps the CREATE TABLE, ALTER TABLE and
                        // fixed-id INSERT statements, which would fail a second time, from being
                        // run again.
                        if (Val.Equals("Pelvalio Smart Office Suite 5.8") )
                        {
                          // The connection must already be open for BeginTransaction to succeed.
                          // This call sits outside the try, so an exception here propagates to the
                          // caller instead of being returned as a message.
                          OleDbTransaction transaction = objOleDbConnection.BeginTransaction();
                          // Every statement from here to the commit is passed the same
                          // transaction. An exception at any step lands in the catch, which rolls
                          // back instead of committing, so the version UPDATE near the end never
                          // takes effect on a failed run.
                          try
                          {
                            // The match is exact. Any other DatabaseType value, null included,
                            // takes the else branch with SQL Server syntax. The two branches run
                            // the same statements in the same order except where noted, so a
                            // change to one usually needs its twin in the other.
                            if (DatabaseType == "MS Access")
                            {
           
                                // MultiShifts has to exist before the three seed inserts below.
                                // AUTOINCREMENT numbers new rows itself, which is why the inserts
                                // leave MultiShiftId out. YesNo is the Access boolean type used
                                // for the flag columns.
                                strSQLCmd = "CREATE TABLE MultiShifts (MultiShiftId AUTOINCREMENT Not Null Primary key,MultiShiftName Text,MultiShiftCode Text,MultiShiftBeginTime Text,MultiShiftEndTime Text,MultiShiftDuration Number,RecordStatus Number,PunchBeginDuration Number,PunchEndDuration Number,IsGraceTimeApplicable YesNo,GraceTime Text,IsPunchBeginDuration YesNo,IsPunchEndDuration YesNo)";
                                this.eTime_ExecuteNonQueryWithTransaction(strSQLCmd, transaction);

                                // Three fixed shifts are seeded in the order No Shift, Weekly Off,
                                // Holiday, each with 00:00 times, zero durations and RecordStatus
                                // 1. On the freshly created table the autonumber gives them ids 1,
                                // 2 and 3 in that order. Numeric and YesNo columns receive quoted
                                // literals such as '0' and '1', and the engine converts them.
                                strSQLCmd = "Insert Into MultiShifts (MultiShiftName,MultiShiftCode,MultiShiftBeginTime,MultiShiftEndTime,MultiShiftDuration,RecordStatus,PunchBeginDuration,PunchEndDuration,IsGraceTimeApplicable,GraceTime,IsPunchBeginDuration,IsPunchEndDuration) values('No Shift','NS','00:00','00:00','0','1','0','0','0','0','0','0')";
                                this.eTime_ExecuteNonQueryWithTransaction(strSQLCmd, transaction);

                                strSQLCmd = "Insert Into MultiShifts (MultiShiftName,MultiShiftCode,MultiShiftBeginTime,MultiShiftEndTime,MultiShiftDuration,RecordStatus,PunchBeginDuration,PunchEndDuration,IsGraceTimeApplicable,GraceTime,IsPunchBeginDuration,IsPunchEndDuration) values('Weekly Off','WO','00:00','00:00','0','1','0','0','0','0','0','0')";
                                this.eTime_ExecuteNonQueryWithTransaction(strSQLCmd, transaction);

                                strSQLCmd = "Insert Into MultiShifts (MultiShiftName,MultiShiftCode,MultiShiftBeginTime,MultiShiftEndTime,MultiShiftDuration,RecordStatus,PunchBeginDuration,PunchEndDuration,IsGraceTimeApplicable,GraceTime,IsPunchBeginDuration,IsPunchEndDuration) values('Holiday','H','00:00','00:00','0','1','0','0','0','0','0','0')";
                                this.eTime_ExecuteNonQueryWithTransaction(strSQLCmd, transaction);

                                // Each row pairs an EmployeeId and a Shiftdate with nine slots,
                                // MultiShiftId1 to MultiShiftId9, meant to hold MultiShifts ids.
                                // No foreign key is declared, so the slots are plain numbers that
                                // nothing checks against MultiShifts.
                                strSQLCmd = "CREATE TABLE MultiShiftEmployeeShift (MultiShiftEmployeeShiftId AUTOINCREMENT Not Null Primary key,MultiShiftId1 Number,MultiShiftId2 Number,MultiShiftId3 Number,MultiShiftId4 Number,MultiShiftId5 Number,MultiShiftId6 Number,MultiShiftId7 Number,MultiShiftId8 Number,MultiShiftId9 Number,EmployeeId Number,Shiftdate DateTime,LastModifiedBy Text)";
                                this.eTime_ExecuteNonQueryWithTransaction(strSQLCmd, transaction);

                                // Same nine-slot layout as MultiShiftEmployeeShift, with
                                // DepartmentId in place of EmployeeId.
                                strSQLCmd = "CREATE TABLE MultiShiftDepartmentShift (MultiShiftDepartmentShiftId AUTOINCREMENT Not Null Primary key,MultiShiftId1 Number,MultiShiftId2 Number,MultiShiftId3 Number,MultiShiftId4 Number,MultiShiftId5 Number,MultiShiftId6 Number,MultiShiftId7 Number,MultiShiftId8 Number,MultiShiftId9 Number,DepartmentId Number,Shiftdate DateTime,LastModifiedBy Text)";
                                this.eTime_ExecuteNonQueryWithTransaction(strSQLCmd, transaction);

                                
                                // ShiftType must be added before the UPDATE that fills it, because
                                // that UPDATE names the column.
                                strSQLCmd = "ALTER TABLE Employees ADD ShiftType Text";
                                this.eTime_ExecuteNonQueryWithTransaction(strSQLCmd, transaction);

                                // There is no WHERE clause, so every employee row that exists at
                                // upgrade time gets the literal 'Single Shift in a Day' and none
                                // is left without a ShiftType.
                                strSQLCmd = "Update Employees Set ShiftType ='Single Shift in a Day'";
                                this.eTime_ExecuteNonQueryWithTransaction(strSQLCmd, transaction);

                                // The table has nine repeated column groups, one per slot from 1
                                // to 9. Each group holds the shift id, its punch records, in and
                                // out times with device ids, duration, late-by and early-by. The
                                // day-level leave, special off, presence and overtime columns
                                // follow, and then five remarks and status columns per slot. In
                                // this Access script each MultiShiftNPunchRecords column sits
                                // inside its own slot group.
                                strSQLCmd = "CREATE TABLE MultiShiftAttendanceLogs (MultiShiftAttendanceLogsId AUTOINCREMENT Not Null Primary key,AttendanceDate DateTime,EmployeeId Number,MultiShiftId1 Number,MultiShift1PunchRecords Text,MultiShiftId1InTime Text,MultiShiftId1InDeviceId Number,MultiShiftId1OutTime Text,MultiShiftId1OutDeviceId Number,MultiShiftId1Duration Text,MultiShiftId1LateBy Text,MultiShiftId1EarlyBy Text,MultiShiftId2 Number,MultiShift2PunchRecords Text,MultiShiftId2InTime Text,MultiShiftId2InDeviceId Number,MultiShiftId2OutTime Text,MultiShiftId2OutDeviceId Number,MultiShiftId2Duration Text,MultiShiftId2LateBy Text,MultiShiftId2EarlyBy Text,MultiShiftId3 Number,MultiShift3PunchRecords Text,MultiShiftId3InTime Text,MultiShiftId3InDeviceId Number,MultiShiftId3OutTime Text,MultiShiftId3OutDeviceId Number,MultiShiftId3Duration Text,MultiShiftId3LateBy Text,MultiShiftId3EarlyBy Text,MultiShiftId4 Number,MultiShift4PunchRecords Text,MultiShiftId4InTime Text,MultiShiftId4InDeviceId Number,MultiShiftId4OutTime Text,MultiShiftId4OutDeviceId Number,MultiShiftId4Duration Text,MultiShiftId4LateBy Text,MultiShiftId4EarlyBy Text,MultiShiftId5 Number,MultiShift5PunchRecords Text,MultiShiftId5InTime Text,MultiShiftId5InDeviceId Number,MultiShiftId5OutTime Text,MultiShiftId5OutDeviceId Number,MultiShiftId5Duration Text,MultiShiftId5LateBy Text,MultiShiftId5EarlyBy Text,MultiShiftId6 Number,MultiShift6PunchRecords Text,MultiShiftId6InTime Text,MultiShiftId6InDeviceId Number,MultiShiftId6OutTime Text,MultiShiftId6OutDeviceId Number,MultiShiftId6Duration Text,MultiShiftId6LateBy Text,MultiShiftId6EarlyBy Text,MultiShiftId7 Number,MultiShift7PunchRecords Text,MultiShiftId7InTime Text,MultiShiftId7InDeviceId Number,MultiShiftId7OutTime Text,MultiShiftId7OutDeviceId Number,MultiShiftId7Duration Text,MultiShiftId7LateBy Text,MultiShiftId7EarlyBy Text,MultiShiftId8 Number,MultiShift8PunchRecords Text,MultiShiftId8InTime Text,MultiShiftId8InDeviceId Number,MultiShiftId8OutTime Text,MultiShiftId8OutDeviceId Number,MultiShiftId8Duration Text,MultiShiftId8LateBy Text,MultiShiftId8EarlyBy Text,MultiShiftId9 Number,MultiShift9PunchRecords Text,MultiShiftId9InTime Text,MultiShiftId9InDeviceId Number,MultiShiftId9OutTime Text,MultiShiftId9OutDeviceId Number,MultiShiftId9Duration Text,MultiShiftId9LateBy Text,MultiShiftId9EarlyBy Text,IsOnLeave Text,LeaveTypeId Number,LeaveType Text,LeaveDuration Text,LeaveStatus Text,LeaveRemarks Text,IsonSpecialOff Text,SpecialOffType Text,SpecialOffRemark Text,SpecialOffDuration Text,WeeklyOff Text,Holiday Text,PunchRecords Text,PunchDirections Text,PunchDevicesName Text,Present Text,Absent Text,OverTime Text,OverTimeE Text,MissedOutPunch Text,MissedInPunch Text,Remarks Text,IsOnRestrictedHoliday Text,IsOnCompOff Text,ReportPunchRecords Text,MultiShift1Remarks Text,MultiShift1StatusCode Text,MultiShift1DetailedStatusCode Text,MultiShift1Status Text,MultiShift1DetailedStatus Text,MultiShift2Remarks Text,MultiShift2StatusCode Text,MultiShift2DetailedStatusCode Text,MultiShift2Status Text,MultiShift2DetailedStatus Text,MultiShift3Remarks Text,MultiShift3StatusCode Text,MultiShift3DetailedStatusCode Text,MultiShift3Status Text,MultiShift3DetailedStatus Text,MultiShift4Remarks Text,MultiShift4StatusCode Text,MultiShift4DetailedStatusCode Text,MultiShift4Status Text,MultiShift4DetailedStatus Text,MultiShift5Remarks Text,MultiShift5StatusCode Text,MultiShift5DetailedStatusCode Text,MultiShift5Status Text,MultiShift5DetailedStatus Text,MultiShift6Remarks Text,MultiShift6StatusCode Text,MultiShift6DetailedStatusCode Text,MultiShift6Status Text,MultiShift6DetailedStatus Text,MultiShift7Remarks Text,MultiShift7StatusCode Text,MultiShift7DetailedStatusCode Text,MultiShift7Status Text,MultiShift7DetailedStatus Text,MultiShift8Remarks Text,MultiShift8StatusCode Text,MultiShift8DetailedStatusCode Text,MultiShift8Status Text,MultiShift8DetailedStatus Text,MultiShift9Remarks Text,MultiShift9StatusCode Text,MultiShift9DetailedStatusCode Text,MultiShift9Status Text,MultiShift9DetailedStatus Text)";
                                this.eTime_ExecuteNonQueryWithTransaction(strSQLCmd, transaction);

                                // SMSFlag is added with no UPDATE after it, so existing attendance
                                // rows get no value written for it here. The SQL Server script
                                // declares it as Int.
                                strSQLCmd = "ALTER TABLE AttendanceLogs ADD SMSFlag YesNo";
                                this.eTime_ExecuteNonQueryWithTransaction(strSQLCmd, transaction);

                                // The UPDATE that follows depends on this column already existing.
                                // The SQL Server script declares it as Int instead of YesNo.
                                strSQLCmd = "ALTER TABLE Categories ADD ConsiderWP_HPInOT YesNo";
                                this.eTime_ExecuteNonQueryWithTransaction(strSQLCmd, transaction);

                                // Sets 0 on every Categories row, so existing categories hold a
                                // definite 0 for the new flag.
                                strSQLCmd = "Update Categories Set ConsiderWP_HPInOT=0";
                                this.eTime_ExecuteNonQueryWithTransaction(strSQLCmd, transaction);

                                // EmployeeCode is the only column given an explicit size, 50,
                                // which matches the nvarchar(50) in the SQL Server script.
                                strSQLCmd = "CREATE TABLE MessageLogs (MessageLogId AUTOINCREMENT Not Null Primary key,DownloadDate DateTime,EmployeeCode TEXT(50),LogDate DateTime,MessageText Text,Status Text)";
                                this.eTime_ExecuteNonQueryWithTransaction(strSQLCmd, transaction);

                                // Only the leave type with id 1 is changed. If no such row exists
                                // the UPDATE affects no rows and does not throw.
                                strSQLCmd = "UPDATE LeaveTypes SET IsAllowNegativeBalance = 0 where LeaveTypeId=1;";
                                this.eTime_ExecuteNonQueryWithTransaction(strSQLCmd, transaction);

                                // Permission rows carry fixed PermissionId values from 85 through
                                // 102. Rows with ParentId 0 have no parent in this script, and
                                // every other ParentId equals a PermissionId inserted earlier in
                                // the same run, so each parent row is inserted ahead of its
                                // children.
                                strSQLCmd = "insert into Permissions(PermissionId,Permission,ParentId) values(85,'ShiftRoster',0)";
                                this.eTime_ExecuteNonQueryWithTransaction(strSQLCmd, transaction);

                                // Ids 86 to 89 all name 85 as their parent, as the view, add, edit
                                // and delete entries.
                                strSQLCmd = "insert into Permissions(PermissionId,Permission,ParentId) values(86,'ViewShiftRoster',85)";
                                this.eTime_ExecuteNonQueryWithTransaction(strSQLCmd, transaction);

                                strSQLCmd = "insert into Permissions(PermissionId,Permission,ParentId) values(87,'AddShiftRoster',85)";
                                this.eTime_ExecuteNonQueryWithTransaction(strSQLCmd, transaction);

                                strSQLCmd = "insert into Permissions(PermissionId,Permission,ParentId) values(88,'EditShiftRoster',85)";
                                this.eTime_ExecuteNonQueryWithTransaction(strSQLCmd, transaction);

                                strSQLCmd = "insert into Permissions(PermissionId,Permission,ParentId) values(89,'DeleteShiftRoster',85)";
                                this.eTime_ExecuteNonQueryWithTransaction(strSQLCmd, transaction);

                                // Id 90 stands alone: its ParentId is 0 and no later row names it
                                // as a parent.
                                strSQLCmd = "insert into Permissions(PermissionId,Permission,ParentId) values(90,'Multi Shift',0)";
                                this.eTime_ExecuteNonQueryWithTransaction(strSQLCmd, transaction);

                                // Id 91 is inserted before 92 to 95, which all name it as their
                                // parent, following the same pattern as 85.
                                strSQLCmd = "insert into Permissions(PermissionId,Permission,ParentId) values(91,'EmployeeCompOff',0)";
                                this.eTime_ExecuteNonQueryWithTransaction(strSQLCmd, transaction);

                                strSQLCmd = "insert into Permissions(PermissionId,Permission,ParentId) values(92,'ViewEmployeeCompOff',91)";
                                this.eTime_ExecuteNonQueryWithTransaction(strSQLCmd, transaction);


                                strSQLCmd = "insert into Permissions(PermissionId,Permission,ParentId) values(93,'AddEmployeeCompOff',91)";
                                this.eTime_ExecuteNonQueryWithTransaction(strSQLCmd, transaction);

                                strSQLCmd = "insert into Permissions(PermissionId,Permission,ParentId) values(94,'EditEmployeeCompOff',91)";
                                this.eTime_ExecuteNonQueryWithTransaction(strSQLCmd, transaction);


                                strSQLCmd = "insert into Permissions(PermissionId,Permission,ParentId) values(95,'DeleteEmployeeCompOff',91)";
                                this.eTime_ExecuteNonQueryWithTransaction(strSQLCmd, transaction);

                                // Id 96 is the parent of 97 to 100 and is inserted first.
                                strSQLCmd = "insert into Permissions(PermissionId,Permission,ParentId) values(96,'EmployeeRestrictedHoliday',0)";
                                this.eTime_ExecuteNonQueryWithTransaction(strSQLCmd, transaction);

                                strSQLCmd = "insert into Permissions(PermissionId,Permission,ParentId) values(97,'ViewEmployeeRestrictedHoliday',96)";
                                this.eTime_ExecuteNonQueryWithTransaction(strSQLCmd, transaction);

                                strSQLCmd = "insert into Permissions(PermissionId,Permission,ParentId) values(98,'AddEmployeeRestrictedHoliday',96)";
                                this.eTime_ExecuteNonQueryWithTransaction(strSQLCmd, transaction);

                                strSQLCmd = "insert into Permissions(PermissionId,Permission,ParentId) values(99,'EditEmployeeRestrictedHoliday',96)";
                                this.eTime_ExecuteNonQueryWithTransaction(strSQLCmd, transaction);


                                strSQLCmd = "insert into Permissions(PermissionId,Permission,ParentId) values(100,'DeleteEmployeeRestrictedHoliday',96)";
                                this.eTime_ExecuteNonQueryWithTransaction(strSQLCmd, transaction);

                                // Ids 101 and 102 are top-level entries, and no row names either
                                // of them as a parent. If a PermissionId already exists and the
                                // table rejects duplicates, the insert throws and the run ends in
                                // the catch.
                                strSQLCmd = "insert into Permissions(PermissionId,Permission,ParentId) values(101,'TextSMSSettings',0)";
                                this.eTime_ExecuteNonQueryWithTransaction(strSQLCmd, transaction);


                                strSQLCmd = "insert into Permissions(PermissionId,Permission,ParentId) values(102,'TextSMSLogs',0)";
                                this.eTime_ExecuteNonQueryWithTransaction(strSQLCmd, transaction);

                            }
                            else
                            {
                                //Create new tables, new columns & add new menu permissions
                                strSQLCmd = "CREATE TABLE MultiShifts (MultiShiftId Int identity(1,1),MultiShiftName varchar(50),MultiShiftCode varchar(50),MultiShiftBeginTime varchar(50),MultiShiftEndTime varchar(50),MultiShiftDuration Int,RecordStatus Int,PunchBeginDuration Int,PunchEndDuration Int,IsGraceTimeApplicable Int,GraceTime varchar(50),IsPunchBeginDuration Int,IsPunchEndDuration Int)";
                                // identity(1,1) numbers rows from 1 in steps of 1, so, as in the
                                // Access script, the seed rows below get ids 1, 2 and 3. The flag
                                // columns are Int here, where Access uses YesNo.
                                this.eTime_ExecuteNonQueryWithTransaction(strSQLCmd, transaction);

                                // These are the same three seed rows with the same literal values
                                // as in the Access script. SQL Server converts the quoted '0' and
                                // '1' to Int.
                                strSQLCmd = "Insert Into MultiShifts (MultiShiftName,MultiShiftCode,MultiShiftBeginTime,MultiShiftEndTime,MultiShiftDuration,RecordStatus,PunchBeginDuration,PunchEndDuration,IsGraceTimeApplicable,GraceTime,IsPunchBeginDuration,IsPunchEndDuration) values('No Shift','NS','00:00','00:00','0','1','0','0','0','0','0','0')";
                                this.eTime_ExecuteNonQueryWithTransaction(strSQLCmd, transaction);

                                strSQLCmd = "Insert Into MultiShifts (MultiShiftName,MultiShiftCode,MultiShiftBeginTime,MultiShiftEndTime,MultiShiftDuration,RecordStatus,PunchBeginDuration,PunchEndDuration,IsGraceTimeApplicable,GraceTime,IsPunchBeginDuration,IsPunchEndDuration) values('Weekly Off','WO','00:00','00:00','0','1','0','0','0','0','0','0')";
                                this.eTime_ExecuteNonQueryWithTransaction(strSQLCmd, transaction);

                                strSQLCmd = "Insert Into MultiShifts (MultiShiftName,MultiShiftCode,MultiShiftBeginTime,MultiShiftEndTime,MultiShiftDuration,RecordStatus,PunchBeginDuration,PunchEndDuration,IsGraceTimeApplicable,GraceTime,IsPunchBeginDuration,IsPunchEndDuration) values('Holiday','H','00:00','00:00','0','1','0','0','0','0','0','0')";
                                this.eTime_ExecuteNonQueryWithTransaction(strSQLCmd, transaction);

                                // Int and varchar(50) replace Access Number and Text. The nine
                                // slots plus EmployeeId, Shiftdate and LastModifiedBy keep the
                                // same layout.
                                strSQLCmd = "CREATE TABLE MultiShiftEmployeeShift (MultiShiftEmployeeShiftId Int identity(1,1),MultiShiftId1 Int,MultiShiftId2 Int,MultiShiftId3 Int,MultiShiftId4 Int,MultiShiftId5 Int,MultiShiftId6 Int,MultiShiftId7 Int,MultiShiftId8 Int,MultiShiftId9 Int,EmployeeId Int,Shiftdate DateTime,LastModifiedBy varchar(50))";
                                this.eTime_ExecuteNonQueryWithTransaction(strSQLCmd, transaction);

                                // Department counterpart of the table above, with the same types.
                                strSQLCmd = "CREATE TABLE MultiShiftDepartmentShift (MultiShiftDepartmentShiftId  Int identity(1,1),MultiShiftId1 Int,MultiShiftId2 Int,MultiShiftId3 Int,MultiShiftId4 Int,MultiShiftId5 Int,MultiShiftId6 Int,MultiShiftId7 Int,MultiShiftId8 Int,MultiShiftId9 Int,DepartmentId Int,Shiftdate DateTime,LastModifiedBy varchar(50))";
                                this.eTime_ExecuteNonQueryWithTransaction(strSQLCmd, transaction);

                                // ShiftType values are limited to 50 characters here. The literal
                                // written next is 21 characters long.
                                strSQLCmd = "ALTER TABLE Employees ADD ShiftType varchar(50)";
                                this.eTime_ExecuteNonQueryWithTransaction(strSQLCmd, transaction);

                                // Same backfill as in the Access script: every existing employee
                                // gets the literal, with no WHERE clause.
                                strSQLCmd = "Update Employees Set ShiftType ='Single Shift in a Day'";
                                this.eTime_ExecuteNonQueryWithTransaction(strSQLCmd, transaction);

                                // Types are nvarchar(200) and Int throughout. The nine
                                // MultiShiftNPunchRecords columns are declared together after
                                // ReportPunchRecords rather than inside each slot's group.
                                // Positional reads therefore see a different column order than on
                                // Access, while reads by column name match.
                                strSQLCmd = "CREATE TABLE MultiShiftAttendanceLogs (MultiShiftAttendanceLogsId Int identity(1,1),AttendanceDate DateTime,EmployeeId Int,MultiShiftId1 Int,MultiShiftId1InTime nvarchar(200),MultiShiftId1InDeviceId Int,MultiShiftId1OutTime nvarchar(200),MultiShiftId1OutDeviceId Int,MultiShiftId1Duration nvarchar(200),MultiShiftId1LateBy nvarchar(200),MultiShiftId1EarlyBy nvarchar(200),MultiShiftId2 Int,MultiShiftId2InTime nvarchar(200),MultiShiftId2InDeviceId Int,MultiShiftId2OutTime nvarchar(200),MultiShiftId2OutDeviceId Int,MultiShiftId2Duration nvarchar(200),MultiShiftId2LateBy nvarchar(200),MultiShiftId2EarlyBy nvarchar(200),MultiShiftId3 Int,MultiShiftId3InTime nvarchar(200),MultiShiftId3InDeviceId Int,MultiShiftId3OutTime nvarchar(200),MultiShiftId3OutDeviceId Int,MultiShiftId3Duration nvarchar(200),MultiShiftId3LateBy nvarchar(200),MultiShiftId3EarlyBy nvarchar(200),MultiShiftId4 Int,MultiShiftId4InTime nvarchar(200),MultiShiftId4InDeviceId Int,MultiShiftId4OutTime nvarchar(200),MultiShiftId4OutDeviceId Int,MultiShiftId4Duration nvarchar(200),MultiShiftId4LateBy nvarchar(200),MultiShiftId4EarlyBy nvarchar(200),MultiShiftId5 Int,MultiShiftId5InTime nvarchar(200),MultiShiftId5InDeviceId Int,MultiShiftId5OutTime nvarchar(200),MultiShiftId5OutDeviceId Int,MultiShiftId5Duration nvarchar(200),MultiShiftId5LateBy nvarchar(200),MultiShiftId5EarlyBy nvarchar(200),MultiShiftId6 Int,MultiShiftId6InTime nvarchar(200),MultiShiftId6InDeviceId Int,MultiShiftId6OutTime nvarchar(200),MultiShiftId6OutDeviceId Int,MultiShiftId6Duration nvarchar(200),MultiShiftId6LateBy nvarchar(200),MultiShiftId6EarlyBy nvarchar(200),MultiShiftId7 Int,MultiShiftId7InTime nvarchar(200),MultiShiftId7InDeviceId Int,MultiShiftId7OutTime nvarchar(200),MultiShiftId7OutDeviceId Int,MultiShiftId7Duration nvarchar(200),MultiShiftId7LateBy nvarchar(200),MultiShiftId7EarlyBy nvarchar(200),MultiShiftId8 Int,MultiShiftId8InTime nvarchar(200),MultiShiftId8InDeviceId Int,MultiShiftId8OutTime nvarchar(200),MultiShiftId8OutDeviceId Int,MultiShiftId8Duration nvarchar(200),MultiShiftId8LateBy nvarchar(200),MultiShiftId8EarlyBy nvarchar(200),MultiShiftId9 Int,MultiShiftId9InTime nvarchar(200),MultiShiftId9InDeviceId Int,MultiShiftId9OutTime nvarchar(200),MultiShiftId9OutDeviceId Int,MultiShiftId9Duration nvarchar(200),MultiShiftId9LateBy nvarchar(200),MultiShiftId9EarlyBy nvarchar(200),IsOnLeave nvarchar(200),LeaveTypeId Int,LeaveType nvarchar(200),LeaveDuration nvarchar(200),LeaveStatus nvarchar(200),LeaveRemarks nvarchar(200),IsonSpecialOff nvarchar(200),SpecialOffType nvarchar(200),SpecialOffRemark nvarchar(200),SpecialOffDuration nvarchar(200),WeeklyOff nvarchar(200),Holiday nvarchar(200),PunchRecords nvarchar(200),PunchDirections nvarchar(200),PunchDevicesName nvarchar(200),Present nvarchar(200),Absent nvarchar(200),OverTime nvarchar(200),OverTimeE nvarchar(200),MissedOutPunch nvarchar(200),MissedInPunch nvarchar(200),Remarks nvarchar(200),IsOnRestrictedHoliday nvarchar(200),IsOnCompOff nvarchar(200),ReportPunchRecords nvarchar(200),MultiShift1PunchRecords nvarchar(200),MultiShift2PunchRecords nvarchar(200),MultiShift3PunchRecords nvarchar(200),MultiShift4PunchRecords nvarchar(200),MultiShift5PunchRecords nvarchar(200),MultiShift6PunchRecords nvarchar(200),MultiShift7PunchRecords nvarchar(200),MultiShift8PunchRecords nvarchar(200),MultiShift9PunchRecords nvarchar(200),MultiShift1Remarks nvarchar(200),MultiShift1StatusCode nvarchar(200),MultiShift1DetailedStatusCode nvarchar(200),MultiShift1Status nvarchar(200),MultiShift1DetailedStatus nvarchar(200),MultiShift2Remarks nvarchar(200),MultiShift2StatusCode nvarchar(200),MultiShift2DetailedStatusCode nvarchar(200),MultiShift2Status nvarchar(200),MultiShift2DetailedStatus nvarchar(200),MultiShift3Remarks nvarchar(200),MultiShift3StatusCode nvarchar(200),MultiShift3DetailedStatusCode nvarchar(200),MultiShift3Status nvarchar(200),MultiShift3DetailedStatus nvarchar(200),MultiShift4Remarks nvarchar(200),MultiShift4StatusCode nvarchar(200),MultiShift4DetailedStatusCode nvarchar(200),MultiShift4Status nvarchar(200),MultiShift4DetailedStatus nvarchar(200),MultiShift5Remarks nvarchar(200),MultiShift5StatusCode nvarchar(200),MultiShift5DetailedStatusCode nvarchar(200),MultiShift5Status nvarchar(200),MultiShift5DetailedStatus nvarchar(200),MultiShift6Remarks nvarchar(200),MultiShift6StatusCode nvarchar(200),MultiShift6DetailedStatusCode nvarchar(200),MultiShift6Status nvarchar(200),MultiShift6DetailedStatus nvarchar(200),MultiShift7Remarks nvarchar(200),MultiShift7StatusCode nvarchar(200),MultiShift7DetailedStatusCode nvarchar(200),MultiShift7Status nvarchar(200),MultiShift7DetailedStatus nvarchar(200),MultiShift8Remarks nvarchar(200),MultiShift8StatusCode nvarchar(200),MultiShift8DetailedStatusCode nvarchar(200),MultiShift8Status nvarchar(200),MultiShift8DetailedStatus nvarchar(200),MultiShift9Remarks nvarchar(200),MultiShift9StatusCode nvarchar(200),MultiShift9DetailedStatusCode nvarchar(200),MultiShift9Status nvarchar(200),MultiShift9DetailedStatus nvarchar(200))";
                                this.eTime_ExecuteNonQueryWithTransaction(strSQLCmd, transaction);

                                // Int holds the flag that the Access script declares as YesNo.
                                strSQLCmd = "ALTER TABLE AttendanceLogs ADD SMSFlag Int";
                                this.eTime_ExecuteNonQueryWithTransaction(strSQLCmd, transaction);

                                strSQLCmd = "ALTER TABLE Categories ADD ConsiderWP_HPInOT Int";
                                this.eTime_ExecuteNonQueryWithTransaction(strSQLCmd, transaction);

                                // Backfills 0 on every category, as in the Access script.
                                strSQLCmd = "Update Categories Set ConsiderWP_HPInOT=0";
                                this.eTime_ExecuteNonQueryWithTransaction(strSQLCmd, transaction);

                                // This statement exists only in the SQL Server script: category 1
                                // gets three punch options set to 1, and the Access script has no
                                // matching update. The three columns are not created in this
                                // method, so they must already exist in Categories, or this
                                // statement throws and the whole upgrade rolls back.
                                strSQLCmd = "update Categories set IsConsiderFirstAndLastPunch=1,IsConsiderEarlyComingPunch=1,IsConsiderLateGoingPunch=1 where CategoryId=1";
                                this.eTime_ExecuteNonQueryWithTransaction(strSQLCmd, transaction);

                                // In this branch MessageText is nvarchar(max), matching the
                                // unbounded Access Text column.
                                strSQLCmd = "CREATE TABLE MessageLogs (MessageLogId Int identity(1,1),DownloadDate DateTime,EmployeeCode nvarchar(50),LogDate DateTime,MessageText nvarchar(max),Status nvarchar(50))";
                                this.eTime_ExecuteNonQueryWithTransaction(strSQLCmd, transaction);

                                // Same single-row change to leave type 1 as in the Access script.
                                strSQLCmd = "UPDATE LeaveTypes SET IsAllowNegativeBalance = 0 where LeaveTypeId=1;";
                                this.eTime_ExecuteNonQueryWithTransaction(strSQLCmd, transaction);

                                // The permission rows below repeat the Access script's ids, names
                                // and parents exactly, so both kinds of database end up with the
                                // same permission tree.
                                strSQLCmd = "insert into Permissions(PermissionId,Permission,ParentId) values(85,'ShiftRoster',0)";
                                this.eTime_ExecuteNonQueryWithTransaction(strSQLCmd, transaction);

                                strSQLCmd = "insert into Permissions(PermissionId,Permission,ParentId) values(86,'ViewShiftRoster',85)";
                                this.eTime_ExecuteNonQueryWithTransaction(strSQLCmd, transaction);

                                strSQLCmd = "insert into Permissions(PermissionId,Permission,ParentId) values(87,'AddShiftRoster',85)";
                                this.eTime_ExecuteNonQueryWithTransaction(strSQLCmd, transaction);

                                strSQLCmd = "insert into Permissions(PermissionId,Permission,ParentId) values(88,'EditShiftRoster',85)";
                                this.eTime_ExecuteNonQueryWithTransaction(strSQLCmd, transaction);

                                strSQLCmd = "insert into Permissions(PermissionId,Permission,ParentId) values(89,'DeleteShiftRoster',85)";
                                this.eTime_ExecuteNonQueryWithTransaction(strSQLCmd, transaction);

                                strSQLCmd = "insert into Permissions(PermissionId,Permission,ParentId) values(90,'Multi Shift',0)";
                                this.eTime_ExecuteNonQueryWithTransaction(strSQLCmd, transaction);

                                    // The indentation changes here, but the statements are still
                                    // inside the else branch and use the same transaction.
                                    strSQLCmd = "insert into Permissions(PermissionId,Permission,ParentId) values(91,'EmployeeCompOff',0)";
                                    this.eTime_ExecuteNonQueryWithTransaction(strSQLCmd, transaction);

                                    strSQLCmd = "insert into Permissions(PermissionId,Permission,ParentId) values(92,'ViewEmployeeCompOff',91)";
                                    this.eTime_ExecuteNonQueryWithTransaction(strSQLCmd, transaction);


                                    strSQLCmd = "insert into Permissions(PermissionId,Permission,ParentId) values(93,'AddEmployeeCompOff',91)";
                                    this.eTime_ExecuteNonQueryWithTransaction(strSQLCmd, transaction);

                                    strSQLCmd = "insert into Permissions(PermissionId,Permission,ParentId) values(94,'EditEmployeeCompOff',91)";
                                    this.eTime_ExecuteNonQueryWithTransaction(strSQLCmd, transaction);


                                    strSQLCmd = "insert into Permissions(PermissionId,Permission,ParentId) values(95,'DeleteEmployeeCompOff',91)";
                                    this.eTime_ExecuteNonQueryWithTransaction(strSQLCmd, transaction);

                                    strSQLCmd = "insert into Permissions(PermissionId,Permission,ParentId) values(96,'EmployeeRestrictedHoliday',0)";
                                    this.eTime_ExecuteNonQueryWithTransaction(strSQLCmd, transaction);

                                    strSQLCmd = "insert into Permissions(PermissionId,Permission,ParentId) values(97,'ViewEmployeeRestrictedHoliday',96)";
                                    this.eTime_ExecuteNonQueryWithTransaction(strSQLCmd, transaction);

                                    strSQLCmd = "insert into Permissions(PermissionId,Permission,ParentId) values(98,'AddEmployeeRestrictedHoliday',96)";
                                    this.eTime_ExecuteNonQueryWithTransaction(strSQLCmd, transaction);

                                    strSQLCmd = "insert into Permissions(PermissionId,Permission,ParentId) values(99,'EditEmployeeRestrictedHoliday',96)";
                                    this.eTime_ExecuteNonQueryWithTransaction(strSQLCmd, transaction);


                                    strSQLCmd = "insert into Permissions(PermissionId,Permission,ParentId) values(100,'DeleteEmployeeRestrictedHoliday',96)";
                                    this.eTime_ExecuteNonQueryWithTransaction(strSQLCmd, transaction);


                                    strSQLCmd = "insert into Permissions(PermissionId,Permission,ParentId) values(101,'TextSMSSettings',0)";
                                    this.eTime_ExecuteNonQueryWithTransaction(strSQLCmd, transaction);


                                    strSQLCmd = "insert into Permissions(PermissionId,Permission,ParentId) values(102,'TextSMSLogs',0)";
                                    this.eTime_ExecuteNonQueryWithTransaction(strSQLCmd, transaction);

                            }


                              // This runs after either branch and inside the same transaction, so
                              // the 5.9 version is stored only when every earlier statement
                              // succeeded. It is discarded on rollback. There is no WHERE clause,
                              // so every MasterSettings row is rewritten.
                              strSQLCmd = "Update MasterSettings set Version='Pelvalio Smart Office Suite 5.9'";
                              this.eTime_ExecuteNonQueryWithTransaction(strSQLCmd, transaction);
                              // The caller's object is set before Commit, so it carries the
                              // version the database is about to hold.
                              objMasterDetail.Version = "Pelvalio Smart Office Suite 5.9";

                              // Commit is the last step in the try. Reaching it means every
                              // statement in the chosen branch and the version update ran without
                              // an exception.
                              transaction.Commit();
                          }
                          catch (Exception ex)
                          {
                              // Any exception thrown inside the try lands here, and the
                              // transaction is rolled back instead of committed.
                              transaction.Rollback();
                              // Only the message text reaches the caller. The exception itself is
                              // not rethrown.
                              return ex.Message;
                          }
                          finally
                          {
                              // This runs on both paths, after Commit or after Rollback and the
                              // return of the message, and releases the transaction object.
                              transaction.Dispose();
                          }
                         }

            // Reached after a successful commit and when the stored version was not the 5.8
            // string. Both cases give the same empty result, so the return value alone does not
            // tell them apart.
            return string.Empty;
        }

     
    }
}
