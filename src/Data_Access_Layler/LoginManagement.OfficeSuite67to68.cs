/*
 * Upgrades the database schema and data from application version 6.7 to 6.8, then replays the 6.8
 * additions in a tolerant mode. OfficeSuite67to68 reads the stored version string. Only when it is
 * exactly the 6.7 string does it run the migration statements on the shared connection, passing
 * one OleDb transaction to each, with one DDL dialect for MS Access and another for every other
 * database type. It then stamps 6.8 and commits, and afterwards does post-commit work: a unique
 * index on SQL Server, per-leave-type defaults and a log transfer. Whatever the version, it then
 * re-runs the 6.8 changes for MS Access or SQL Server in separately guarded groups whose errors
 * are swallowed, so groups already applied fail and are skipped.
 */
using System;
using System.Data;
using System.Management;
using System.Windows.Forms;
using eTimeMate;
using eTimeMate_Library.ClassObj;
using System.Data.OleDb;

namespace eTimeMate_Library.Data_Access_Layler
{
    public partial class LoginManagement : DatabaseGlobal
    {
        #region Version332
        /// <summary>
        /// Returns an empty string when no upgrade was needed or the upgrade succeeded, and the
        /// exception message when the transactional upgrade fails. The tolerant replay further down
        /// never changes the result. On success objMasterDetail.Version is overwritten through the
        /// ref parameter, so the caller sees the new version without reloading settings.
        /// </summary>
        private string OfficeSuite67to68(ref MasterDetail objMasterDetail)
        {
            // Every query in the method is built into this one variable and executed straight
            // away, so each assignment replaces the previous statement.
            string strQuery = string.Empty;

            string sVersion = "";
            // Reads the Version column of MasterSettings. The result decides whether the whole 6.7
            // to 6.8 block runs.
            strQuery = "Select Version from MasterSettings";
            sVersion = eTime_ExecuteScalar(strQuery).ToString();
            // String.Equals with no comparison argument is ordinal and case-sensitive, so the
            // stored value must match exactly. Any other value, including an installation already
            // at 6.8, skips the transactional upgrade and goes straight to the tolerant replay
            // blocks below.
            if (sVersion.Equals("Pelvalio Smart Office Suite 6.7"))
            {
                // The transaction is taken from the inherited shared connection, which must
                // already be open for BeginTransaction to succeed. Every statement before the
                // commit must be given this object so that it joins the same unit of work.
                OleDbTransaction objoleDbTransaction = objOleDbConnection.BeginTransaction();
                // Tells the catch block whether a rollback is still possible. Work after the
                // commit runs inside the same try, and Rollback must not be called on a
                // transaction that has already been committed.
                bool isCommitted = false;
                try
                {

               
                // Only the exact text "MS Access" takes the Access dialect (Text, YesNo,
                // AUTOINCREMENT, #date# literals). Every other DatabaseType value takes the else
                // branch with varchar, int and identity columns. Only "SQL Server" also gets the
                // unique index after the commit.
                if (DatabaseType == "MS Access")
                {
                  
                    //Version 6.8
                    strQuery = "ALTER TABLE Employees Add  UIDNo Text(50),PANNo Text(50),VoterIdNo Text(50)";
                    // Adds three nullable text columns to Employees. No values are set for them,
                    // so existing employees keep nulls.
                    eTime_ExecuteNonQueryWithTransaction(strQuery, objoleDbTransaction);

                    // YesNo is the Access boolean type. The flag is set to Yes for every settings
                    // row a few statements below.
                    strQuery = "ALTER TABLE MasterSettings Add IsUsePushDataCollectorService YesNo";
                    eTime_ExecuteNonQueryWithTransaction(strQuery, objoleDbTransaction);

                    // Creates the status-code mapping table with an auto-numbered primary key. The
                    // six inserts that follow depend on it existing within the same transaction.
                    strQuery = "CREATE TABLE CustomizeStatusCode(CustomizeStatusCodeId  AUTOINCREMENT Not Null Primary key,MainStatusCode Text(50),CustomStatusCode Text(50))";
                    eTime_ExecuteNonQueryWithTransaction(strQuery, objoleDbTransaction);

                    // Seeds a default mapping in which each custom code equals its main code. Six
                    // such rows are added (P, HP, WOP, A, COFF, RH), so the mapping begins as an
                    // identity until a user edits it.
                    strQuery = "Insert into CustomizeStatusCode(MainStatusCode,CustomStatusCode) values('P','P')";
                    eTime_ExecuteNonQueryWithTransaction(strQuery, objoleDbTransaction);

                    strQuery = "Insert into CustomizeStatusCode(MainStatusCode,CustomStatusCode) values('HP','HP')";
                    eTime_ExecuteNonQueryWithTransaction(strQuery, objoleDbTransaction);

                    strQuery = "Insert into CustomizeStatusCode(MainStatusCode,CustomStatusCode) values('WOP','WOP')";
                    eTime_ExecuteNonQueryWithTransaction(strQuery, objoleDbTransaction);

                    strQuery = "Insert into CustomizeStatusCode(MainStatusCode,CustomStatusCode) values('A','A')";
                    eTime_ExecuteNonQueryWithTransaction(strQuery, objoleDbTransaction);

                    strQuery = "Insert into CustomizeStatusCode(MainStatusCode,CustomStatusCode) values('COFF','COFF')";
                    eTime_ExecuteNonQueryWithTransaction(strQuery, objoleDbTransaction);

                    strQuery = "Insert into CustomizeStatusCode(MainStatusCode,CustomStatusCode) values('RH','RH')";
                    eTime_ExecuteNonQueryWithTransaction(strQuery, objoleDbTransaction);

                    // Access accepts the Yes keyword for a YesNo column. The SQL Server branch
                    // stores 1 in an int column for the same setting.
                    strQuery = "Update MasterSettings set IsUsePushDataCollectorService=Yes";
                    eTime_ExecuteNonQueryWithTransaction(strQuery, objoleDbTransaction);

                    // Only rows whose SMSPassword still holds the exact old literal are rewritten.
                    // Rows holding any other value are left unchanged.
                    strQuery = "update SMSSettings  set SMSPassword='KrQcDFdU5TM=' where SMSPassword='Pelvalio'";
                    eTime_ExecuteNonQueryWithTransaction(strQuery, objoleDbTransaction);



                    // Adds the half-day marking settings to every shift. The next statement fills
                    // them for all existing shifts, because ALTER TABLE leaves the new columns
                    // null.
                    strQuery = "ALTER TABLE Shifts Add IsMarkHalfDayTime YesNo,HalfDayDays text(50),MarkHalfDayTime text(50)";
                    eTime_ExecuteNonQueryWithTransaction(strQuery, objoleDbTransaction);
                    // Gives every existing shift the same defaults. The flag is 0, so the feature
                    // starts disabled, HalfDayDays is stored as a comma-separated list ending in a
                    // comma, and the time is kept as text.
                    strQuery = "Update Shifts set IsMarkHalfDayTime =0,HalfDayDays='1,2,3,4,5,',MarkHalfDayTime='11:00'";
                    eTime_ExecuteNonQueryWithTransaction(strQuery, objoleDbTransaction);

                    strQuery = "ALTER TABLE EmployeeLeaveEntries Add LastModifiedDate DateTime,ApplicableSession text(50)";
                    eTime_ExecuteNonQueryWithTransaction(strQuery, objoleDbTransaction);
                    // Access date literals are wrapped in # signs. The value is the local clock at
                    // the moment the string is built, formatted to the minute, so every existing
                    // leave entry gets the same upgrade timestamp and an empty session string
                    // rather than null.
                    strQuery = "Update EmployeeLeaveEntries set LastModifiedDate=#" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm") + "#,ApplicableSession=''";
                    eTime_ExecuteNonQueryWithTransaction(strQuery, objoleDbTransaction);

                    strQuery = "ALTER TABLE EmployeeSpecialEntries Add LastModifiedDate DateTime,ApplicableSession text(50)";
                    eTime_ExecuteNonQueryWithTransaction(strQuery, objoleDbTransaction);
                    // Same timestamp treatment as for leave entries. This table gets the same two
                    // new columns.
                    strQuery = "Update EmployeeSpecialEntries set LastModifiedDate=#" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm") + "#,ApplicableSession=''";
                    eTime_ExecuteNonQueryWithTransaction(strQuery, objoleDbTransaction);

                    // This branch also adds LastModifiedDate to MultiShiftEmployeeShift and stamps
                    // it with the upgrade time. The non-Access branch adds only ToDate to this
                    // table.
                    strQuery = "ALTER TABLE MultiShiftEmployeeShift Add LastModifiedDate DateTime";
                    eTime_ExecuteNonQueryWithTransaction(strQuery, objoleDbTransaction);
                    strQuery = "Update MultiShiftEmployeeShift set LastModifiedDate=#" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm") + "#";
                    eTime_ExecuteNonQueryWithTransaction(strQuery, objoleDbTransaction);

                    strQuery = "ALTER TABLE MultiShiftEmployeeShift Add ToDate DateTime";
                    eTime_ExecuteNonQueryWithTransaction(strQuery, objoleDbTransaction);
                    // Copies each row's ShiftDate into the new ToDate, so every existing
                    // assignment becomes a range that starts and ends on the same day.
                    strQuery = "Update MultiShiftEmployeeShift set ToDate=Shiftdate";
                    eTime_ExecuteNonQueryWithTransaction(strQuery, objoleDbTransaction);

                    strQuery = "ALTER TABLE Devices Add MasterDeviceId Number,CompanyId Number";
                    eTime_ExecuteNonQueryWithTransaction(strQuery, objoleDbTransaction);
                    // Zero is written explicitly so existing devices hold 0 in both new columns
                    // instead of null.
                    strQuery = "Update Devices set MasterDeviceId=0,CompanyId=0";
                    eTime_ExecuteNonQueryWithTransaction(strQuery, objoleDbTransaction);

                    strQuery = "ALTER TABLE ParallelDatabaseExportDetails Add IsEmpDeviceCodeUnique YesNo, IsEmpCodeUnique YesNo, IsLogDateUnique YesNo, IsLogTimeUnique YesNo, IsLogDateTimeUnique YesNo, IsRFIDUnique YesNo";
                    eTime_ExecuteNonQueryWithTransaction(strQuery, objoleDbTransaction);
                    // Every uniqueness flag starts as No for existing export definitions.
                    strQuery = "Update ParallelDatabaseExportDetails set IsEmpDeviceCodeUnique=No,IsEmpCodeUnique=No,IsLogDateUnique=No,IsLogTimeUnique=No,IsLogDateTimeUnique=No,IsRFIDUnique=No";
                    eTime_ExecuteNonQueryWithTransaction(strQuery, objoleDbTransaction);


                    // Adds the leave-allotment policy columns. In this Access branch they are not
                    // filled inside the transaction. The loop after the commit sets them per leave
                    // type.
                    strQuery = "ALTER TABLE LeaveTypes Add AllotOnMonthDay Text(50),AllotmentType Text(50),IsLeaveEncashment YesNo,LeaveEncashmentMinBalance double,IsLossOfPay YesNo, AllotFrom Text(50),AllotAfterDaysEmployment Number,IncreaseLeaveBy Float,EmploymentCompleted Number,AvailFrom Text(50),AvailAfterDaysEmployment Number,LastLeaveCreditedOn DateTime,LeaveTypeEffFrom Text(50),GraceDaysForConfirmation Number,GraceDaysEmploymentCompleted Number";
                    eTime_ExecuteNonQueryWithTransaction(strQuery, objoleDbTransaction);
                    // Widens the limit columns to double so fractional day counts can be stored.
                    strQuery = "ALTER TABLE LeaveTypes alter column YearlyLimit double";
                    eTime_ExecuteNonQueryWithTransaction(strQuery, objoleDbTransaction);
                    strQuery = "ALTER TABLE LeaveTypes alter column CarryForwardLimit double";
                    eTime_ExecuteNonQueryWithTransaction(strQuery, objoleDbTransaction);

                    // Both leave history tables require non-null employee, leave type and date
                    // values on every row. Nothing is inserted into them here.
                    strQuery = "Create table EmployeeLeaveCreditHistory(EmployeeLeaveCreditHistoryId   AUTOINCREMENT Not Null Primary key, EmployeeId Number not null, LeaveTypeId Number not null, CreditedDate DateTime not null, CreditedCycle DateTime not null, Credited Double not null)";
                    eTime_ExecuteNonQueryWithTransaction(strQuery, objoleDbTransaction);

                    strQuery = "Create table EmpAutoLeaveAllotHistory(EmpAutoLeaveAllotHistoryId   AUTOINCREMENT Not Null Primary key, EmployeeId Number not null, LeaveTypeId Number not null, AutoAllotedOn DateTime not null)";
                    eTime_ExecuteNonQueryWithTransaction(strQuery, objoleDbTransaction);

                    strQuery = "ALTER TABLE LeaveTypes alter column CarryForwardLimit double";
                    eTime_ExecuteNonQueryWithTransaction(strQuery, objoleDbTransaction);

                    // The new carry-forward flag is explicitly set to 0 on every existing balance
                    // row by the next statement.
                    strQuery = "ALTER TABLE EmployeesLeavesBalance Add  IsLeaveCarryForwarded YesNo";
                    eTime_ExecuteNonQueryWithTransaction(strQuery, objoleDbTransaction);
                    strQuery = "Update EmployeesLeavesBalance set  IsLeaveCarryForwarded=0";
                    eTime_ExecuteNonQueryWithTransaction(strQuery, objoleDbTransaction);

                    // This table change only updates ShiftGroupId and does not add it, so the
                    // column must already exist. If it does not, the statement throws and the
                    // whole transaction is rolled back.
                    strQuery = "Update Employees set  ShiftGroupId=0";
                    eTime_ExecuteNonQueryWithTransaction(strQuery, objoleDbTransaction);

                    // ShiftIds uses the Access Text type with no length here. The non-Access
                    // branch declares it varchar(250).
                    strQuery = "CREATE TABLE ShiftGroups(ShiftGroupId  AUTOINCREMENT Not Null Primary key,ShiftIds Text,ShiftGroupSName Text(50),ShiftGroupFName Text(50))";
                    eTime_ExecuteNonQueryWithTransaction(strQuery, objoleDbTransaction);

                    // Both history tables store a details value as text with an update time.
                    // Nothing in this method writes to them.
                    strQuery = "CREATE TABLE EmployeeHistory(EmployeeHistoryId  AUTOINCREMENT Not Null Primary key,EmployeeId Number,EmployeeDetails Text,UpdatedOn DateTime)";
                    eTime_ExecuteNonQueryWithTransaction(strQuery, objoleDbTransaction);

                    strQuery = "CREATE TABLE LeaveTypeHistory(LeaveTypeHistoryId  AUTOINCREMENT Not Null Primary key,LeaveTypeId Number,LeaveTypeDetails Text,UpdatedOn DateTime)";
                    eTime_ExecuteNonQueryWithTransaction(strQuery, objoleDbTransaction);

                    // This table has no primary key or identity column, so nothing at the database
                    // level stops duplicate category and leave type pairs.
                    strQuery = "CREATE TABLE LeaveAllotmentByCategoryId(CategoryId Number Not Null,LeaveTypeId Number,IsLeaveEncashment YesNo,LeaveEncashmentMinBalance double,IsLossOfPay YesNo,AllotAfterDaysEmployment Number,IncreaseLeaveBy Float,EmploymentCompleted Number,YearlyLimit Number)";
                    eTime_ExecuteNonQueryWithTransaction(strQuery, objoleDbTransaction);

                    strQuery = "ALTER TABLE EmployeeLeaveEntries Add LeaveApplicationStatus Text(50)";
                    eTime_ExecuteNonQueryWithTransaction(strQuery, objoleDbTransaction);
                    // Derives the new status from the existing IsApproved value: 0 becomes Applied
                    // and 1 becomes Approved. Rows holding any other value, or null, keep a null
                    // status.
                    strQuery = "Update EmployeeLeaveEntries set LeaveApplicationStatus='Applied' where IsApproved=0";
                    eTime_ExecuteNonQueryWithTransaction(strQuery, objoleDbTransaction);
                    strQuery = "Update EmployeeLeaveEntries set LeaveApplicationStatus='Approved' where IsApproved=1";
                    eTime_ExecuteNonQueryWithTransaction(strQuery, objoleDbTransaction);

                    strQuery = "ALTER TABLE EmployeeSpecialEntries Add ODApplicationStatus Text(50)";
                    eTime_ExecuteNonQueryWithTransaction(strQuery, objoleDbTransaction);
                    // Applies the same IsApproved to status mapping to on-duty style special
                    // entries.
                    strQuery = "Update EmployeeSpecialEntries set ODApplicationStatus='Applied' where IsApproved=0";
                    eTime_ExecuteNonQueryWithTransaction(strQuery, objoleDbTransaction);
                    strQuery = "Update EmployeeSpecialEntries set ODApplicationStatus='Approved' where IsApproved=1";
                    eTime_ExecuteNonQueryWithTransaction(strQuery, objoleDbTransaction);

                    // Creates a one-column lookup table that gets exactly two rows, Working and
                    // Resigned.
                    strQuery = "CREATE TABLE EmploymentStatus(Status Text(50))";
                    eTime_ExecuteNonQueryWithTransaction(strQuery, objoleDbTransaction);

                    strQuery = "Insert Into EmploymentStatus(Status) values('Working')";
                    eTime_ExecuteNonQueryWithTransaction(strQuery, objoleDbTransaction);

                    strQuery = "Insert Into EmploymentStatus(Status) values('Resigned')";
                    eTime_ExecuteNonQueryWithTransaction(strQuery, objoleDbTransaction);
                }
                else
                {
                    //Version 6.8
                    strQuery = "ALTER TABLE Employees Add  UIDNo varchar(50),PANNo varchar(50),VoterIdNo varchar(50)";
                    eTime_ExecuteNonQueryWithTransaction(strQuery, objoleDbTransaction);

                    // An int column stands in for the Access YesNo type. It is set to 1 a few
                    // statements below.
                    strQuery = "ALTER TABLE MasterSettings Add IsUsePushDataCollectorService int";
                    eTime_ExecuteNonQueryWithTransaction(strQuery, objoleDbTransaction);

                    // identity(1,1) numbers rows from 1 upward, and the named constraint makes the
                    // id the primary key.
                    strQuery = "CREATE TABLE CustomizeStatusCode(CustomizeStatusCodeId  Int identity(1,1),MainStatusCode varchar(50),CustomStatusCode varchar(50),CONSTRAINT CustomizeStatusCode_PK PRIMARY KEY (CustomizeStatusCodeId))";
                    eTime_ExecuteNonQueryWithTransaction(strQuery, objoleDbTransaction);

                    // ShiftGroups is created before the status seeding in this branch. The order
                    // does not matter, because no statement in between uses the table.
                    strQuery = "CREATE TABLE ShiftGroups(ShiftGroupId Int identity(1,1),ShiftIds varchar(250),ShiftGroupSName varchar(50),ShiftGroupFName varchar(50),CONSTRAINT ShiftGroups_PK PRIMARY KEY (ShiftGroupID))";
                    eTime_ExecuteNonQueryWithTransaction(strQuery, objoleDbTransaction);

                    strQuery = "Insert into CustomizeStatusCode(MainStatusCode,CustomStatusCode) values('P','P')";
                    eTime_ExecuteNonQueryWithTransaction(strQuery, objoleDbTransaction);

                    strQuery = "Insert into CustomizeStatusCode(MainStatusCode,CustomStatusCode) values('HP','HP')";
                    eTime_ExecuteNonQueryWithTransaction(strQuery, objoleDbTransaction);

                    strQuery = "Insert into CustomizeStatusCode(MainStatusCode,CustomStatusCode) values('WOP','WOP')";
                    eTime_ExecuteNonQueryWithTransaction(strQuery, objoleDbTransaction);

                    strQuery = "Insert into CustomizeStatusCode(MainStatusCode,CustomStatusCode) values('A','A')";
                    eTime_ExecuteNonQueryWithTransaction(strQuery, objoleDbTransaction);

                    strQuery = "Insert into CustomizeStatusCode(MainStatusCode,CustomStatusCode) values('COFF','COFF')";
                    eTime_ExecuteNonQueryWithTransaction(strQuery, objoleDbTransaction);

                    strQuery = "Insert into CustomizeStatusCode(MainStatusCode,CustomStatusCode) values('RH','RH')";
                    eTime_ExecuteNonQueryWithTransaction(strQuery, objoleDbTransaction);

                    strQuery = "Update MasterSettings set IsUsePushDataCollectorService=1";
                    eTime_ExecuteNonQueryWithTransaction(strQuery, objoleDbTransaction);

                    strQuery = "update SMSSettings  set SMSPassword='KrQcDFdU5TM=' where SMSPassword='Pelvalio'";
                    eTime_ExecuteNonQueryWithTransaction(strQuery, objoleDbTransaction);

                    strQuery = "ALTER TABLE Shifts Add IsMarkHalfDayTime int,HalfDayDays varchar(50),MarkHalfDayTime varchar(50)";
                    eTime_ExecuteNonQueryWithTransaction(strQuery, objoleDbTransaction);
                    strQuery = "Update Shifts set IsMarkHalfDayTime =0,HalfDayDays='1,2,3,4,5,',MarkHalfDayTime='11:00'";
                    eTime_ExecuteNonQueryWithTransaction(strQuery, objoleDbTransaction);

                    strQuery = "ALTER TABLE EmployeeLeaveEntries Add LastModifiedDate DateTime,ApplicableSession varchar(50)";
                    eTime_ExecuteNonQueryWithTransaction(strQuery, objoleDbTransaction);
                    // The date is sent as a quoted string, to be converted into the DateTime
                    // column by the server.
                    strQuery = "Update EmployeeLeaveEntries set LastModifiedDate='" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm") + "',ApplicableSession=''";
                    eTime_ExecuteNonQueryWithTransaction(strQuery, objoleDbTransaction);

                    strQuery = "ALTER TABLE EmployeeSpecialEntries Add LastModifiedDate DateTime,ApplicableSession varchar(50)";
                    eTime_ExecuteNonQueryWithTransaction(strQuery, objoleDbTransaction);
                    strQuery = "Update EmployeeSpecialEntries set LastModifiedDate='" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm") + "',ApplicableSession=''";
                    eTime_ExecuteNonQueryWithTransaction(strQuery, objoleDbTransaction);

                    // Unlike the Access branch, only ToDate is added to MultiShiftEmployeeShift
                    // here, filled from ShiftDate.
                    strQuery = "ALTER TABLE MultiShiftEmployeeShift Add ToDate DateTime";
                    eTime_ExecuteNonQueryWithTransaction(strQuery, objoleDbTransaction);
                    strQuery = "Update MultiShiftEmployeeShift set ToDate=Shiftdate";
                    eTime_ExecuteNonQueryWithTransaction(strQuery, objoleDbTransaction);

                    strQuery = "ALTER TABLE Devices Add MasterDeviceId int,CompanyId int";
                    eTime_ExecuteNonQueryWithTransaction(strQuery, objoleDbTransaction);
                    strQuery = "Update Devices set MasterDeviceId=0,CompanyId=0";
                    eTime_ExecuteNonQueryWithTransaction(strQuery, objoleDbTransaction);

                    strQuery = "ALTER TABLE ParallelDatabaseExportDetails Add IsEmpDeviceCodeUnique int, IsEmpCodeUnique int, IsLogDateUnique int, IsLogTimeUnique int, IsLogDateTimeUnique int, IsRFIDUnique int";
                    eTime_ExecuteNonQueryWithTransaction(strQuery, objoleDbTransaction);
                    strQuery = "Update ParallelDatabaseExportDetails set IsEmpDeviceCodeUnique=0,IsEmpCodeUnique=0,IsLogDateUnique=0,IsLogTimeUnique=0,IsLogDateTimeUnique=0,IsRFIDUnique=0";
                    eTime_ExecuteNonQueryWithTransaction(strQuery, objoleDbTransaction);

                    strQuery = "ALTER TABLE LeaveTypes Add AllotOnMonthDay varchar(50),AllotmentType varchar(50),IsLeaveEncashment int,LeaveEncashmentMinBalance float,IsLossOfPay int, AllotFrom varchar(50),AllotAfterDaysEmployment int,IncreaseLeaveBy float,EmploymentCompleted int,AvailFrom varchar(50),AvailAfterDaysEmployment int,LastLeaveCreditedOn DateTime,LeaveTypeEffFrom varchar(50),GraceDaysForConfirmation int,GraceDaysEmploymentCompleted int";
                    eTime_ExecuteNonQueryWithTransaction(strQuery, objoleDbTransaction);
                    // Sets the allotment defaults for every leave type in one statement, with
                    // LastLeaveCreditedOn at the first of January of the current year and a fixed
                    // LeaveTypeEffFrom string. The loop after the commit rewrites these columns
                    // per leave type, based on existing balances.
                    strQuery = "Update  LeaveTypes set AllotOnMonthDay='1',AllotmentType='Yearly',IsLeaveEncashment=0,LeaveEncashmentMinBalance=0,IsLossOfPay=0, AllotFrom ='JoiningDate',AllotAfterDaysEmployment=0,IncreaseLeaveBy=0,EmploymentCompleted=0,AvailFrom='JoiningDate',AvailAfterDaysEmployment=0,LastLeaveCreditedOn=#" + System.DateTime.Now.Year + "-01-01#,LeaveTypeEffFrom='2015-01-01',GraceDaysForConfirmation=0,GraceDaysEmploymentCompleted=0";
                    eTime_ExecuteNonQueryWithTransaction(strQuery, objoleDbTransaction);
                    // float is the SQL Server counterpart of the Access double used for the same
                    // two columns.
                    strQuery = "ALTER TABLE LeaveTypes alter column YearlyLimit float";
                    eTime_ExecuteNonQueryWithTransaction(strQuery, objoleDbTransaction);
                    strQuery = "ALTER TABLE LeaveTypes alter column CarryForwardLimit float";
                    eTime_ExecuteNonQueryWithTransaction(strQuery, objoleDbTransaction);

                    // In this dialect the history tables get an identity column but no primary key
                    // constraint.
                    strQuery = "Create table EmployeeLeaveCreditHistory(EmployeeLeaveCreditHistoryId int identity(1,1), EmployeeId int not null, LeaveTypeId int not null, CreditedDate DateTime not null, CreditedCycle DateTime not null, Credited float not null)";
                    eTime_ExecuteNonQueryWithTransaction(strQuery, objoleDbTransaction);

                    strQuery = "Create table EmpAutoLeaveAllotHistory(EmpAutoLeaveAllotHistoryId int identity(1,1), EmployeeId int not null, LeaveTypeId int not null, AutoAllotedOn DateTime not null)";
                    eTime_ExecuteNonQueryWithTransaction(strQuery, objoleDbTransaction);

                    strQuery = "ALTER TABLE EmployeesLeavesBalance Add  IsLeaveCarryForwarded int";
                    eTime_ExecuteNonQueryWithTransaction(strQuery, objoleDbTransaction);
                    strQuery = "Update EmployeesLeavesBalance set  IsLeaveCarryForwarded=0";
                    eTime_ExecuteNonQueryWithTransaction(strQuery, objoleDbTransaction);

                    // As in the Access branch, ShiftGroupId must already exist on Employees,
                    // because it is not added here.
                    strQuery = "Update Employees set  ShiftGroupId=0";
                    eTime_ExecuteNonQueryWithTransaction(strQuery, objoleDbTransaction);

                    // Detail text is capped at 1000 characters here, whereas the Access branch
                    // uses its Text type.
                    strQuery = "CREATE TABLE EmployeeHistory(EmployeeHistoryId int  identity(1,1),EmployeeId int,EmployeeDetails varchar(1000),UpdatedOn DateTime)";
                    eTime_ExecuteNonQueryWithTransaction(strQuery, objoleDbTransaction);

                    strQuery = "CREATE TABLE LeaveTypeHistory(LeaveTypeHistoryId int  identity(1,1),LeaveTypeId int,LeaveTypeDetails varchar(1000),UpdatedOn DateTime)";
                    eTime_ExecuteNonQueryWithTransaction(strQuery, objoleDbTransaction);

                    strQuery = "CREATE TABLE LeaveAllotmentByCategoryId(CategoryId int,LeaveTypeId int,IsLeaveEncashment int,LeaveEncashmentMinBalance float,IsLossOfPay int,AllotAfterDaysEmployment int,IncreaseLeaveBy Float,EmploymentCompleted int,YearlyLimit int)";
                    eTime_ExecuteNonQueryWithTransaction(strQuery, objoleDbTransaction);

                    strQuery = "ALTER TABLE EmployeeLeaveEntries Add LeaveApplicationStatus varchar(50)";
                    eTime_ExecuteNonQueryWithTransaction(strQuery, objoleDbTransaction);
                    strQuery = "Update EmployeeLeaveEntries set LeaveApplicationStatus='Applied' where IsApproved=0";
                    eTime_ExecuteNonQueryWithTransaction(strQuery, objoleDbTransaction);
                    strQuery = "Update EmployeeLeaveEntries set LeaveApplicationStatus='Approved' where IsApproved=1";
                    eTime_ExecuteNonQueryWithTransaction(strQuery, objoleDbTransaction);

                    strQuery = "ALTER TABLE EmployeeSpecialEntries Add ODApplicationStatus varchar(50)";
                    eTime_ExecuteNonQueryWithTransaction(strQuery, objoleDbTransaction);
                    strQuery = "Update EmployeeSpecialEntries set ODApplicationStatus='Applied' where IsApproved=0";
                    eTime_ExecuteNonQueryWithTransaction(strQuery, objoleDbTransaction);
                    strQuery = "Update EmployeeSpecialEntries set ODApplicationStatus='Approved' where IsApproved=1";
                    eTime_ExecuteNonQueryWithTransaction(strQuery, objoleDbTransaction);

                    strQuery = "CREATE TABLE EmploymentStatus(Status varchar(50))";
                    eTime_ExecuteNonQueryWithTransaction(strQuery, objoleDbTransaction);

                    strQuery = "Insert Into EmploymentStatus(Status) values('Working')";
                    eTime_ExecuteNonQueryWithTransaction(strQuery, objoleDbTransaction);

                    strQuery = "Insert Into EmploymentStatus(Status) values('Resigned')";
                    eTime_ExecuteNonQueryWithTransaction(strQuery, objoleDbTransaction);

                    // Delete Duplicates From Attendance Logs
                    strQuery = "SELECT count(*) FROM AttendanceLogs WHERE AttendanceLogId NOT IN (SELECT MAX(AttendanceLogId) FROM AttendanceLogs GROUP BY EmployeeId,AttendanceDate)";
                    // The count is read through the transaction so it sees this connection's
                    // uncommitted changes. Convert.ToInt64 accepts whatever numeric type the
                    // provider returns for count(*).
                    Int64 CountDuplicates = Convert.ToInt64(eTime_ExecuteScalarWithTransaction(strQuery, objoleDbTransaction));
                    // The DELETE runs only when duplicates exist. Removing them is what lets the
                    // unique index on AttendanceDate and EmployeeId be created after the commit,
                    // because SQL Server refuses to build a unique index over duplicate keys.
                    if (CountDuplicates > 0)
                    {
                        // Keeps only the row with the highest AttendanceLogId for each employee
                        // and date pair and deletes all others. In the example above, row 10 goes
                        // and row 11 stays.
                        strQuery = "DELETE  FROM AttendanceLogs WHERE AttendanceLogId NOT IN (SELECT MAX(AttendanceLogId) FROM AttendanceLogs GROUP BY EmployeeId,AttendanceDate)";
                        eTime_ExecuteNonQueryWithTransaction(strQuery, objoleDbTransaction);
                    }
                }
                    
                // The version stamp is written inside the same transaction as the schema changes,
                // so it commits together with them. A failure before this point rolls it back, and
                // the next call still sees 6.7 and retries.
                strQuery = "Update MasterSettings set Version='Pelvalio Smart Office Suite 6.8'";
                eTime_ExecuteNonQueryWithTransaction(strQuery, objoleDbTransaction);

                // Updates the caller's copy before committing, so the in-memory settings and the
                // stored version agree once Commit succeeds.
                objMasterDetail.Version = "Pelvalio Smart Office Suite 6.8";
                // Everything after the commit runs outside the transaction and cannot be undone by
                // the catch block.
                objoleDbTransaction.Commit();
                isCommitted = true;

                // Runs only for the exact type "SQL Server", not for every non-Access type.
                if (DatabaseType == "SQL Server")
                {
                    // This runs outside the transaction, after the commit. IGNORE_DUP_KEY = ON
                    // makes later duplicate inserts into AttendanceLogs be dropped silently
                    // instead of raising an error. If this statement fails, the catch below skips
                    // Rollback because the transaction has already been committed.
                    strQuery = "CREATE UNIQUE NONCLUSTERED INDEX IX_AttendanceDate_EmployeeId ON AttendanceLogs ( AttendanceDate ASC,EmployeeId ASC)WITH (PAD_INDEX  = OFF, STATISTICS_NORECOMPUTE  = OFF, SORT_IN_TEMPDB = OFF, IGNORE_DUP_KEY = ON, DROP_EXISTING = OFF, ONLINE = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON) ON [PRIMARY]";
                    eTime_ExecuteNonQuery(strQuery);
                }

                // Reloads every leave type in order to set its allotment defaults one row at a
                // time. This uses non-transactional calls, because the transaction has already
                // been committed.
                strQuery = "Select * from LeaveTypes";
                DataTable objDataTable = new DataTable();
                eTime_FillDataTable(strQuery, "", objDataTable);
                foreach (DataRow trdr in objDataTable.Rows)
                {
                    // The id is concatenated into the next queries as text, so it must be numeric
                    // for the SQL to parse.
                    string LeaveTypeId = trdr["LeaveTypeId"].ToString();
                    // Counts balance rows for this leave type in the current calendar year. The
                    // count decides which year the default dates point to.
                    strQuery = "Select count(*) from EmployeesLeavesBalance where LeaveTypeId=" + LeaveTypeId + " and LeaveYear=" + System.DateTime.Now.Year +"";
                    // Convert.ToInt16 throws for a count above 32767. That exception reaches the
                    // outer catch after the commit, which then returns its message without a
                    // rollback.
                    Int16 CountLeaves = Convert.ToInt16(eTime_ExecuteScalar(strQuery));
                    // With balances in the current year N, both dates become the first of January
                    // of N. Otherwise they become the first of January of N-1, so for N the branch
                    // below writes N-1 into both columns.
                    if (CountLeaves > 0)
                    {
                        // The other allotment columns get the same fixed defaults in both
                        // branches. Only the two date values differ.
                        strQuery = "Update  LeaveTypes set AllotOnMonthDay='1',AllotmentType='Yearly',IsLeaveEncashment=0,LeaveEncashmentMinBalance=0,IsLossOfPay=0, AllotFrom ='JoiningDate',AllotAfterDaysEmployment=0,IncreaseLeaveBy=0,EmploymentCompleted=0,AvailFrom='JoiningDate',AvailAfterDaysEmployment=0,LastLeaveCreditedOn=#" + System.DateTime.Now.Year + "-01-01#,LeaveTypeEffFrom=#" + System.DateTime.Now.Year + "-01-01#,GraceDaysForConfirmation=0,GraceDaysEmploymentCompleted=0 where LeaveTypeId=" + LeaveTypeId + "";
                        eTime_ExecuteNonQuery(strQuery);
                    }
                    else
                    {
                        strQuery = "Update  LeaveTypes set AllotOnMonthDay='1',AllotmentType='Yearly',IsLeaveEncashment=0,LeaveEncashmentMinBalance=0,IsLossOfPay=0, AllotFrom ='JoiningDate',AllotAfterDaysEmployment=0,IncreaseLeaveBy=0,EmploymentCompleted=0,AvailFrom='JoiningDate',AvailAfterDaysEmployment=0,LastLeaveCreditedOn=#" + (System.DateTime.Now.Year-1) + "-01-01#,LeaveTypeEffFrom=#" + (System.DateTime.Now.Year - 1) + "-01-01#,GraceDaysForConfirmation=0,GraceDaysEmploymentCompleted=0 where LeaveTypeId=" + LeaveTypeId + "";
                        eTime_ExecuteNonQuery(strQuery);
                    }
                }
                }
                catch (Exception ex)
                {
                    // A failure before the commit undoes the uncommitted statements. A failure
                    // after it only returns the message, leaving the committed 6.8 schema in
                    // place.
                    if (!isCommitted)
                        objoleDbTransaction.Rollback();
                    // Returning here skips both the log transfer and the tolerant replay blocks
                    // below for this call.
                    return ex.Message;

                }
                // Reached only when the version was 6.7 and every step above, including the
                // post-commit loop, finished without an exception.
                new MigrationManagement().TransferLogstoMonthWiseTable();
            }

            // Runs on every call whatever the stored version, re-attempting each 6.8 change for
            // Access. Each inner try is an independent group: a statement that fails, usually
            // because the column or table already exists, ends only its own group and skips the
            // rest of that group.
            if (DatabaseType == "MS Access")
            {

                // The outer catch is empty, so nothing in this Access replay ever changes the
                // method's return value.
                try
                {

                    // The defaults loop in this group runs only when the ALTER below succeeds,
                    // that is, when the allotment columns were missing. On a database already at
                    // 6.8 the ALTER fails, so existing leave-type settings are not reset on each
                    // call.
                    try
                    {

                        // Same column list as the transactional Access branch, but run without a
                        // transaction, so it commits on its own.
                        strQuery = "ALTER TABLE LeaveTypes Add AllotOnMonthDay Text(50),AllotmentType Text(50),IsLeaveEncashment YesNo,LeaveEncashmentMinBalance double,IsLossOfPay YesNo, AllotFrom Text(50),AllotAfterDaysEmployment Number,IncreaseLeaveBy Float,EmploymentCompleted Number,AvailFrom Text(50),AvailAfterDaysEmployment Number,LastLeaveCreditedOn DateTime,LeaveTypeEffFrom Text(50),GraceDaysForConfirmation Number,GraceDaysEmploymentCompleted Number";
                        eTime_ExecuteNonQuery(strQuery);

                        strQuery = "Select * from LeaveTypes";
                        DataTable objDataTable = new DataTable();
                        eTime_FillDataTable(strQuery, "", objDataTable);
                        // Same current-year versus previous-year rule as the post-commit loop. A
                        // count above 32767 throws and ends this group silently.
                        foreach (DataRow trdr in objDataTable.Rows)
                        {
                            string LeaveTypeId = trdr["LeaveTypeId"].ToString();
                            strQuery = "Select count(*) from EmployeesLeavesBalance where LeaveTypeId=" + LeaveTypeId + " and LeaveYear=" + System.DateTime.Now.Year + "";
                            Int16 CountLeaves = Convert.ToInt16(eTime_ExecuteScalar(strQuery));
                            if (CountLeaves > 0)
                            {
                                strQuery = "Update  LeaveTypes set AllotOnMonthDay='1',AllotmentType='Yearly',IsLeaveEncashment=0,LeaveEncashmentMinBalance=0,IsLossOfPay=0, AllotFrom ='JoiningDate',AllotAfterDaysEmployment=0,IncreaseLeaveBy=0,EmploymentCompleted=0,AvailFrom='JoiningDate',AvailAfterDaysEmployment=0,LastLeaveCreditedOn=#" + System.DateTime.Now.Year + "-01-01#,LeaveTypeEffFrom=#" + System.DateTime.Now.Year + "-01-01#,GraceDaysForConfirmation=0,GraceDaysEmploymentCompleted=0 where LeaveTypeId=" + LeaveTypeId + "";
                                eTime_ExecuteNonQuery(strQuery);
                            }
                            else
                            {
                                strQuery = "Update  LeaveTypes set AllotOnMonthDay='1',AllotmentType='Yearly',IsLeaveEncashment=0,LeaveEncashmentMinBalance=0,IsLossOfPay=0, AllotFrom ='JoiningDate',AllotAfterDaysEmployment=0,IncreaseLeaveBy=0,EmploymentCompleted=0,AvailFrom='JoiningDate',AvailAfterDaysEmployment=0,LastLeaveCreditedOn=#" + (System.DateTime.Now.Year - 1) + "-01-01#,LeaveTypeEffFrom=#" + (System.DateTime.Now.Year - 1) + "-01-01#,GraceDaysForConfirmation=0,GraceDaysEmploymentCompleted=0 where LeaveTypeId=" + LeaveTypeId + "";
                                eTime_ExecuteNonQuery(strQuery);
                            }
                        }
                    }
                    catch (Exception excep)
                    {

                    }
                    try
                    {
                        // Creates the table only if it is missing. When it exists, the error is
                        // swallowed and nothing else depends on it.
                        strQuery = "CREATE TABLE LeaveAllotmentByCategoryId(CategoryId Number Not Null,LeaveTypeId Number,IsLeaveEncashment YesNo,LeaveEncashmentMinBalance double,IsLossOfPay YesNo,AllotAfterDaysEmployment Number,IncreaseLeaveBy Float,EmploymentCompleted Number,YearlyLimit Number)";
                        eTime_ExecuteNonQuery(strQuery);
                    }
                    catch (Exception excep)
                    {
                    }
                    try
                    {
                        // Each history table has its own try, so one existing table does not stop
                        // the other from being created.
                        strQuery = "Create table EmployeeLeaveCreditHistory(EmployeeLeaveCreditHistoryId   AUTOINCREMENT Not Null Primary key, EmployeeId Number not null, LeaveTypeId Number not null, CreditedDate DateTime not null, CreditedCycle DateTime not null, Credited Double not null)";
                        eTime_ExecuteNonQuery(strQuery);
                    }
                    catch (Exception excep)
                    {
                    }
                    try
                    {
                        strQuery = "Create table EmpAutoLeaveAllotHistory(EmpAutoLeaveAllotHistoryId   AUTOINCREMENT Not Null Primary key, EmployeeId Number not null, LeaveTypeId Number not null, AutoAllotedOn DateTime not null)";
                        eTime_ExecuteNonQuery(strQuery);
                    }
                    catch (Exception excep)
                    { }
                    // The two updates run only when the ALTER succeeds, so the flag reset and the
                    // ShiftGroupId reset happen only the first time the column is added, not on
                    // every call. This replay adds the flag as Number, while the transactional
                    // branch uses YesNo.
                    try
                    {
                        strQuery = "ALTER TABLE EmployeesLeavesBalance Add  IsLeaveCarryForwarded Number";
                        eTime_ExecuteNonQuery(strQuery);
                        strQuery = "Update EmployeesLeavesBalance set  IsLeaveCarryForwarded=0";
                        eTime_ExecuteNonQuery(strQuery);
                        // Reached only after the carry-forward column was added in this call. A
                        // failure here is swallowed like any other in the group.
                        strQuery = "Update Employees set  ShiftGroupId=0";
                        eTime_ExecuteNonQuery(strQuery);
                    }
                    catch (Exception excep)
                    { }

                    try
                    {
                        // Creates the employee history table when it is missing. An existing table
                        // makes the statement fail, and that is ignored.
                        strQuery = "CREATE TABLE EmployeeHistory(EmployeeHistoryId  AUTOINCREMENT Not Null Primary key,EmployeeId Number,EmployeeDetails Text,UpdatedOn DateTime)";
                        eTime_ExecuteNonQuery(strQuery);
                    }
                    catch (Exception excep)
                    { }

                    try
                    {
                        strQuery = "CREATE TABLE LeaveTypeHistory(LeaveTypeHistoryId  AUTOINCREMENT Not Null Primary key,LeaveTypeId Number,LeaveTypeDetails Text,UpdatedOn DateTime)";
                        eTime_ExecuteNonQuery(strQuery);
                    }
                    catch (Exception excep)
                    { }

                    // The status back-fill from IsApproved runs only when the ALTER adds the
                    // column, so statuses changed later are not overwritten by later calls.
                    try
                    {
                        strQuery = "ALTER TABLE EmployeeLeaveEntries Add LeaveApplicationStatus Text(50)";
                        eTime_ExecuteNonQuery(strQuery);
                        strQuery = "Update EmployeeLeaveEntries set LeaveApplicationStatus='Applied' where IsApproved=0";
                        eTime_ExecuteNonQuery(strQuery);
                        strQuery = "Update EmployeeLeaveEntries set LeaveApplicationStatus='Approved' where IsApproved=1";
                        eTime_ExecuteNonQuery(strQuery);
                    }
                    catch (Exception excep)
                    { }

                    // Same guarded pattern for special entries: the back-fill happens only on the
                    // call that adds ODApplicationStatus.
                    try
                    {
                        strQuery = "ALTER TABLE EmployeeSpecialEntries Add ODApplicationStatus Text(50)";
                        eTime_ExecuteNonQuery(strQuery);
                        strQuery = "Update EmployeeSpecialEntries set ODApplicationStatus='Applied' where IsApproved=0";
                        eTime_ExecuteNonQuery(strQuery);
                        strQuery = "Update EmployeeSpecialEntries set ODApplicationStatus='Approved' where IsApproved=1";
                        eTime_ExecuteNonQuery(strQuery);
                    }
                    catch (Exception excep)
                    { }

                    // The Working and Resigned rows are inserted only when the CREATE succeeds, so
                    // repeated calls do not add duplicate lookup rows.
                    try
                    {
                        strQuery = "CREATE TABLE EmploymentStatus(Status Text(50))";
                        eTime_ExecuteNonQuery(strQuery);

                        strQuery = "Insert Into EmploymentStatus(Status) values('Working')";
                        eTime_ExecuteNonQuery(strQuery);

                        strQuery = "Insert Into EmploymentStatus(Status) values('Resigned')";
                        eTime_ExecuteNonQuery(strQuery);
                    }
                    catch (Exception excep)
                    { }
                    try
                    {
                        // Adds the three identity columns only if none of them exist. If any one
                        // is already present, the whole statement fails and is ignored.
                        strQuery = "ALTER TABLE Employees Add  UIDNo Text(50),PANNo Text(50),VoterIdNo Text(50)";
                        eTime_ExecuteNonQuery(strQuery);
                    }
                    catch (Exception excep)
                    { }
                    try
                    {
                        // ShiftGroupId on Employees is reset only on the call that creates
                        // ShiftGroups, which keeps group assignments made afterwards.
                        strQuery = "CREATE TABLE ShiftGroups(ShiftGroupId  AUTOINCREMENT Not Null Primary key,ShiftIds Text,ShiftGroupSName Text(50),ShiftGroupFName Text(50))";
                        eTime_ExecuteNonQuery(strQuery);

                        strQuery = "Update Employees set  ShiftGroupId=0";
                        eTime_ExecuteNonQuery(strQuery);
                    }
                    catch (Exception excep)
                    { }

                    // Nothing guards these conversions, so they are attempted on every call, and
                    // any error, including from the second statement, is swallowed.
                    try
                    {
                        strQuery = "ALTER TABLE LeaveTypes alter column YearlyLimit double";
                        eTime_ExecuteNonQuery(strQuery);
                        strQuery = "ALTER TABLE LeaveTypes alter column CarryForwardLimit double";
                        eTime_ExecuteNonQuery(strQuery);
                    }
                    catch (Exception excep)
                    { }

                    // The export flags and the device columns share one group. If the
                    // ParallelDatabaseExportDetails columns already exist, the Devices columns are
                    // not attempted in that call either.
                    try
                    {
                        strQuery = "ALTER TABLE ParallelDatabaseExportDetails Add IsEmpDeviceCodeUnique YesNo, IsEmpCodeUnique YesNo, IsLogDateUnique YesNo, IsLogTimeUnique YesNo, IsLogDateTimeUnique YesNo, IsRFIDUnique YesNo";
                        eTime_ExecuteNonQuery(strQuery);
                        strQuery = "Update ParallelDatabaseExportDetails set IsEmpDeviceCodeUnique=No,IsEmpCodeUnique=No,IsLogDateUnique=No,IsLogTimeUnique=No,IsLogDateTimeUnique=No,IsRFIDUnique=No";
                        eTime_ExecuteNonQuery(strQuery);
                        strQuery = "ALTER TABLE Devices Add MasterDeviceId Number,CompanyId Number";
                        eTime_ExecuteNonQuery(strQuery);
                        strQuery = "Update Devices set MasterDeviceId=0,CompanyId=0";
                        eTime_ExecuteNonQuery(strQuery);
                    }
                    catch (Exception excep)
                    {
                    }
                }
                catch (Exception excep)
                {

                }
            }
            else if (DatabaseType == "SQL Server")
            {
                // SQL Server counterpart of the Access replay, with the same per-group rule: the
                // first failing statement ends its group, and all errors are swallowed. Database
                // types other than "MS Access" and "SQL Server" run neither replay.
                try
                {
                    try
                    {
                        // Created only when missing, with no key, matching the transactional
                        // non-Access definition.
                        strQuery = "CREATE TABLE LeaveAllotmentByCategoryId(CategoryId int,LeaveTypeId int,IsLeaveEncashment int,LeaveEncashmentMinBalance float,IsLossOfPay int,AllotAfterDaysEmployment int,IncreaseLeaveBy Float,EmploymentCompleted int,YearlyLimit int)";
                        eTime_ExecuteNonQuery(strQuery);
                    }
                    catch (Exception excep)
                    {
                    }
                    try
                    {
                        strQuery = "Create table EmployeeLeaveCreditHistory(EmployeeLeaveCreditHistoryId int identity(1,1), EmployeeId int not null, LeaveTypeId int not null, CreditedDate DateTime not null, CreditedCycle DateTime not null, Credited float not null)";
                        eTime_ExecuteNonQuery(strQuery);
                    }
                    catch (Exception excep)
                    { }
                    try
                    {
                        strQuery = "Create table EmpAutoLeaveAllotHistory(EmpAutoLeaveAllotHistoryId int identity(1,1), EmployeeId int not null, LeaveTypeId int not null, AutoAllotedOn DateTime not null)";
                        eTime_ExecuteNonQuery(strQuery);
                    }
                    catch (Exception excep)
                    { }

                    try
                    {
                        // As in the Access replay, both updates run only on the call that adds
                        // IsLeaveCarryForwarded.
                        strQuery = "ALTER TABLE EmployeesLeavesBalance Add  IsLeaveCarryForwarded int";
                        eTime_ExecuteNonQuery(strQuery);
                        strQuery = "Update EmployeesLeavesBalance set  IsLeaveCarryForwarded=0";
                        eTime_ExecuteNonQuery(strQuery);
                        strQuery = "Update Employees set  ShiftGroupId=0";
                        eTime_ExecuteNonQuery(strQuery);
                    }
                    catch (Exception excep)
                    { }

                    try
                    {
                        strQuery = "CREATE TABLE EmployeeHistory(EmployeeHistoryId int  identity(1,1),EmployeeId int,EmployeeDetails varchar(1000),UpdatedOn DateTime)";
                        eTime_ExecuteNonQuery(strQuery);
                    }
                    catch (Exception excep)
                    { }

                    try
                    {
                        strQuery = "CREATE TABLE LeaveTypeHistory(LeaveTypeHistoryId int  identity(1,1),LeaveTypeId int,LeaveTypeDetails varchar(1000),UpdatedOn DateTime)";
                        eTime_ExecuteNonQuery(strQuery);
                    }
                    catch (Exception excep)
                    { }

                    try
                    {
                        // The status back-fill runs only on the call that adds the column, using
                        // the same IsApproved mapping as the upgrade.
                        strQuery = "ALTER TABLE EmployeeLeaveEntries Add LeaveApplicationStatus varchar(50)";
                        eTime_ExecuteNonQuery(strQuery);
                        strQuery = "Update EmployeeLeaveEntries set LeaveApplicationStatus='Applied' where IsApproved=0";
                        eTime_ExecuteNonQuery(strQuery);
                        strQuery = "Update EmployeeLeaveEntries set LeaveApplicationStatus='Approved' where IsApproved=1";
                        eTime_ExecuteNonQuery(strQuery);
                    }
                    catch (Exception excep)
                    { }

                    try
                    {
                        strQuery = "ALTER TABLE EmployeeSpecialEntries Add ODApplicationStatus varchar(50)";
                        eTime_ExecuteNonQuery(strQuery);
                        strQuery = "Update EmployeeSpecialEntries set ODApplicationStatus='Applied' where IsApproved=0";
                        eTime_ExecuteNonQuery(strQuery);
                        strQuery = "Update EmployeeSpecialEntries set ODApplicationStatus='Approved' where IsApproved=1";
                        eTime_ExecuteNonQuery(strQuery);
                    }
                    catch (Exception excep)
                    { }

                    try
                    {
                        // Seeding rides on the CREATE succeeding, so the two status rows are
                        // inserted at most once by this group.
                        strQuery = "CREATE TABLE EmploymentStatus(Status varchar(50))";
                        eTime_ExecuteNonQuery(strQuery);

                        strQuery = "Insert Into EmploymentStatus(Status) values('Working')";
                        eTime_ExecuteNonQuery(strQuery);

                        strQuery = "Insert Into EmploymentStatus(Status) values('Resigned')";
                        eTime_ExecuteNonQuery(strQuery);
                    }
                    catch (Exception excep)
                    { }

                    try
                    {
                        // Fails as a whole, and is ignored, if any of the three columns already
                        // exists.
                        strQuery = "ALTER TABLE Employees Add  UIDNo varchar(50),PANNo varchar(50),VoterIdNo varchar(50)";
                        eTime_ExecuteNonQuery(strQuery);
                    }
                    catch (Exception excep)
                    { }
                    try
                    {
                        // ShiftIds is varchar(50) in this replay, whereas the transactional branch
                        // creates it as varchar(250). Whichever runs first fixes the width.
                        strQuery = "CREATE TABLE ShiftGroups(ShiftGroupId Int identity(1,1),ShiftIds varchar(50),ShiftGroupSName varchar(50),ShiftGroupFName varchar(50),CONSTRAINT ShiftGroups_PK PRIMARY KEY (ShiftGroupID))";
                        eTime_ExecuteNonQuery(strQuery);

                        strQuery = "Update Employees set  ShiftGroupId=0";
                        eTime_ExecuteNonQuery(strQuery);
                    }
                    catch (Exception excep)
                    { }
                    try
                    {
                        // Runs on every call with no guard. Errors are swallowed.
                        strQuery = "ALTER TABLE LeaveTypes alter column YearlyLimit float";
                        eTime_ExecuteNonQuery(strQuery);
                        strQuery = "ALTER TABLE LeaveTypes alter column CarryForwardLimit float";
                        eTime_ExecuteNonQuery(strQuery);
                    }
                    catch (Exception excep)
                    { }

                    try
                    {
                        // As in the Access replay, the defaults loop runs only when this ALTER
                        // adds the allotment columns, so configured leave types are not reset on
                        // later calls.
                        strQuery = "ALTER TABLE LeaveTypes Add AllotOnMonthDay varchar(50),AllotmentType varchar(50),IsLeaveEncashment int,LeaveEncashmentMinBalance float,IsLossOfPay int, AllotFrom varchar(50),AllotAfterDaysEmployment int,IncreaseLeaveBy float,EmploymentCompleted int,AvailFrom varchar(50),AvailAfterDaysEmployment int,LastLeaveCreditedOn DateTime,LeaveTypeEffFrom varchar(50),GraceDaysForConfirmation int,GraceDaysEmploymentCompleted int";
                        eTime_ExecuteNonQuery(strQuery);

                        strQuery = "Select * from LeaveTypes";
                        DataTable objDataTable = new DataTable();
                        eTime_FillDataTable(strQuery, "", objDataTable);
                        // Applies the current-year versus previous-year date rule per leave type.
                        // An exception from any row ends the loop for the remaining rows silently.
                        foreach (DataRow trdr in objDataTable.Rows)
                        {
                            string LeaveTypeId = trdr["LeaveTypeId"].ToString();
                            strQuery = "Select count(*) from EmployeesLeavesBalance where LeaveTypeId=" + LeaveTypeId + " and LeaveYear=" + System.DateTime.Now.Year + "";
                            Int16 CountLeaves = Convert.ToInt16(eTime_ExecuteScalar(strQuery));
                            if (CountLeaves > 0)
                            {
                                strQuery = "Update  LeaveTypes set AllotOnMonthDay='1',AllotmentType='Yearly',IsLeaveEncashment=0,LeaveEncashmentMinBalance=0,IsLossOfPay=0, AllotFrom ='JoiningDate',AllotAfterDaysEmployment=0,IncreaseLeaveBy=0,EmploymentCompleted=0,AvailFrom='JoiningDate',AvailAfterDaysEmployment=0,LastLeaveCreditedOn=#" + System.DateTime.Now.Year + "-01-01#,LeaveTypeEffFrom=#" + System.DateTime.Now.Year + "-01-01#,GraceDaysForConfirmation=0,GraceDaysEmploymentCompleted=0 where LeaveTypeId=" + LeaveTypeId + "";
                                eTime_ExecuteNonQuery(strQuery);
                            }
                            else
                            {
                                strQuery = "Update  LeaveTypes set AllotOnMonthDay='1',AllotmentType='Yearly',IsLeaveEncashment=0,LeaveEncashmentMinBalance=0,IsLossOfPay=0, AllotFrom ='JoiningDate',AllotAfterDaysEmployment=0,IncreaseLeaveBy=0,EmploymentCompleted=0,AvailFrom='JoiningDate',AvailAfterDaysEmployment=0,LastLeaveCreditedOn=#" + (System.DateTime.Now.Year - 1) + "-01-01#,LeaveTypeEffFrom=#" + (System.DateTime.Now.Year - 1) + "-01-01#,GraceDaysForConfirmation=0,GraceDaysEmploymentCompleted=0 where LeaveTypeId=" + LeaveTypeId + "";
                                eTime_ExecuteNonQuery(strQuery);
                            }
                        }
                    }
                    catch (Exception excep)
                    { }
                    // The Devices columns are attempted only if the ParallelDatabaseExportDetails
                    // ALTER and its update both succeed in the same call.
                    try
                    {
                        strQuery = "ALTER TABLE ParallelDatabaseExportDetails Add IsEmpDeviceCodeUnique int, IsEmpCodeUnique int, IsLogDateUnique int, IsLogTimeUnique int, IsLogDateTimeUnique int, IsRFIDUnique int";
                        eTime_ExecuteNonQuery(strQuery);
                        strQuery = "Update ParallelDatabaseExportDetails set IsEmpDeviceCodeUnique=0,IsEmpCodeUnique=0,IsLogDateUnique=0,IsLogTimeUnique=0,IsLogDateTimeUnique=0,IsRFIDUnique=0";
                        eTime_ExecuteNonQuery(strQuery);
                        strQuery = "ALTER TABLE Devices Add MasterDeviceId int,CompanyId int";
                        eTime_ExecuteNonQuery(strQuery);
                        strQuery = "Update Devices set MasterDeviceId=0,CompanyId=0";
                        eTime_ExecuteNonQuery(strQuery);
                    }
                    catch (Exception excep)
                    { }
                }
                catch (Exception excep)
                {
                }
            }
            // Reached when the version was not 6.7, or after a successful upgrade and replay. The
            // replay blocks never report failure, so an empty string does not mean every replayed
            // statement succeeded.
            return "";
        }
        #endregion

    }
}
