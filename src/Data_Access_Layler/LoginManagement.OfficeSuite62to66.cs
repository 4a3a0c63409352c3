/*
 * Upgrades the database schema one release step at a time. Each of the four private methods moves
 * the version string stored in MasterSettings forward by exactly one step, from 6.2 up to 6.6.
 * Each method reads the stored version and does nothing unless it exactly matches its own source
 * version. It then runs a fixed list of DDL and seed statements on the shared objOleDbConnection
 * inside one transaction, choosing the statement text by DatabaseType. The version update is
 * always the last statement of that transaction. So a 6.2 database passed through the four methods
 * in the order they appear ends at 6.6, and a repeat pass finds no match and changes nothing.
 * Every method returns an empty string when it skipped or succeeded, and the exception message
 * after a rollback.
 */
using eTimeMate;
using eTimeMate_Library.ClassObj;
using System;
using System.Data.OleDb;
using System.Management;
using System.IO;

namespace eTimeMate_Library.Data_Access_Layler
{
    public partial class LoginManagement:DatabaseGlobal
    {
        /// <summary>
        /// Moves a database whose stored version is the 6.2 string to 6.3. It adds columns and
        /// tables, seeds default rows and rewrites permissions, then writes the new version. The
        /// passed MasterDetail receives the 6.3 string only once every statement of the chosen
        /// branch and the version update have run without throwing.
        /// </summary>
        private string OfficeSuite62to63(ref  MasterDetail objMasterDetail)
        {
            string sqlStatement = string.Empty;
            string strVersion = "";

            // The version read runs before any transaction begins and outside the try block. An
            // exception thrown while reading it therefore reaches the caller as an exception, not
            // as a returned message.
            sqlStatement = "Select Version from MasterSettings";
            strVersion = eTime_ExecuteScalar(sqlStatement).ToString();
            // String.Equals here is an exact, case-sensitive, ordinal comparison. A stored value
            // with different casing or extra spaces counts as "not 6.2", and the method returns an
            // empty string without touching the schema. After a successful run the stored string
            // is the 6.3 one, so calling this method again is a no-op.
            if (strVersion.Equals("Pelvalio Smart Office Suite 6.2"))
            {
                // One transaction is opened on the shared connection and passed to every
                // eTime_ExecuteNonQueryWithTransaction call below, the version update included.
                // This lets the single Rollback in the catch block cover the whole step as one
                // unit.
                OleDbTransaction objOleDbTransaction = objOleDbConnection.BeginTransaction();
                try
                {
                    // Only the exact string "MS Access" selects this branch. Any other
                    // DatabaseType value, including different casing, falls into the second
                    // branch, which uses varchar, int and identity syntax instead of TEXT, Number
                    // and AUTOINCREMENT.
                    if (DatabaseType == "MS Access")
                    {
                        //Queires Related To Office SUite 6.3=======================================================
                        //------1)Altered Employee Official Phone,Mobile,Email Field for record holding
                        sqlStatement = "ALTER TABLE Employees ADD OfficialPhone TEXT(50),OfficialMobile TEXT(50),PersonaleMailID TEXT(50)";
                        eTime_ExecuteNonQueryWithTransaction(sqlStatement, objOleDbTransaction);
                        //------2)Altered AttendanceLogs Table To Add New Field COmpOff
                        sqlStatement = "ALTER TABLE AttendanceLogs ADD CompOff Double";
                        eTime_ExecuteNonQueryWithTransaction(sqlStatement, objOleDbTransaction);
                        //------3)Converting all field CompOff as 0 for existing records
                        sqlStatement = "Update AttendanceLogs Set CompOff ='0'";
                        // This must run after the ALTER above, because the column has to exist
                        // first. With no WHERE clause every existing attendance row gets 0. The
                        // ALTER declares no default, so rows written later hold whatever the
                        // inserting code supplies.
                        eTime_ExecuteNonQueryWithTransaction(sqlStatement, objOleDbTransaction);
                        //------4)Converting all field Official Phone,Mobile,Email as '' for existing records
                        sqlStatement = "Update Employees Set OfficialPhone ='',OfficialMobile ='',PersonaleMailID =''";
                        // Existing employee rows get empty strings rather than nulls in the three
                        // columns added at step 1. Code reading them can then compare against an
                        // empty string without null checks on old rows.
                        eTime_ExecuteNonQueryWithTransaction(sqlStatement, objOleDbTransaction);
                        //------5)Altered Categories Table,Added IsCalculateHalfCompOff.IsCalculateNoCompOff,CalculateHalfCompOffMins,CalculateNoCompOffMins
                        sqlStatement = "ALTER TABLE Categories ADD IsCalculateHalfCompOff YesNo,IsCalculateNoCompOff YesNo,CalculateHalfCompOffMins Number,CalculateNoCompOffMins Number";
                        // In this branch the two flags are YesNo and the two minute values are
                        // Number. The other branch declares all four as Int, so a value written by
                        // shared code must fit both representations.
                        eTime_ExecuteNonQueryWithTransaction(sqlStatement, objOleDbTransaction);
                        //------6)Converting all value of New Fields of Categories as '0'
                        sqlStatement = "Update Categories Set IsCalculateHalfCompOff ='0',IsCalculateNoCompOff ='0',CalculateHalfCompOffMins ='0',CalculateNoCompOffMins ='0'";
                        // Every existing category starts with both flags off and both minute
                        // values at zero. Without this update, the four columns just added would
                        // be null on those rows.
                        eTime_ExecuteNonQueryWithTransaction(sqlStatement, objOleDbTransaction);
                        //------7)Created  New Table EmployeeCompOffBroker
                        sqlStatement = "CREATE TABLE EmployeeCompOffBroker(EmployeeCompOffBrokerId  AUTOINCREMENT Not Null Primary key,\tEmployeeId Number,CompOffDate DateTime)";
                        // The AUTOINCREMENT primary key numbers each new row. EmployeeId is a
                        // plain Number with no foreign key declared, so only the code that writes
                        // this table keeps it linked to Employees.
                        eTime_ExecuteNonQueryWithTransaction(sqlStatement, objOleDbTransaction);
                        //------8)Created  New Table EmployeeCompOffRequest
                        sqlStatement = "CREATE TABLE EmployeeCompOffRequest(EmployeeCompOffRequestId  AUTOINCREMENT Not Null Primary key,EmployeeId Number,WOP_HPDate DateTime,Reason text,Remarks text,IsApproved Number,ApprovedBy Text(50),LastModifiedBy  Text(50))";
                        // Reason and Remarks use the unsized text type here, while the other
                        // branch caps them at varchar(500). The possible lengths therefore differ
                        // between database types.
                        eTime_ExecuteNonQueryWithTransaction(sqlStatement, objOleDbTransaction);
                        //------9)Altered  Table EmployeeLeaveEntries
                        sqlStatement = "ALTER TABLE EmployeeLeaveEntries ADD Reason TEXT(100),ContactNumber TEXT(50)";
                        eTime_ExecuteNonQueryWithTransaction(sqlStatement, objOleDbTransaction);
                        //------10)Converting all field LeavType Id2ALLowNegativeBalance as 0 for existing records
                        sqlStatement = "Update LeaveTypes Set IsAllowNegativeBalance ='0' where LeaveTypeId=2";
                        // Only the LeaveTypes row whose id is 2 is changed. If no such row exists,
                        // the update matches nothing and completes without error, so the step
                        // still succeeds.
                        eTime_ExecuteNonQueryWithTransaction(sqlStatement, objOleDbTransaction);
                        //------11)Altered ExcelDeviceLogs_Report
                        sqlStatement = "ALTER TABLE ExcelDeviceLogs_Report ADD FieldSeprator Text(50)";
                        // Adds a FieldSeprator column, spelled as shown, to
                        // ExcelDeviceLogs_Report. CustomizeFormatSettings, created further down,
                        // spells its column FieldSeparator. Code that queries either table must
                        // use that table's own spelling.
                        eTime_ExecuteNonQueryWithTransaction(sqlStatement, objOleDbTransaction);
                        //------12)Altered DeviceLogs inorder to Add filed IsApprpved
                        sqlStatement = "ALTER TABLE DeviceLogs ADD IsApproved Number";
                        eTime_ExecuteNonQueryWithTransaction(sqlStatement, objOleDbTransaction);
                        //------13)Converting all field IsApproved as 1 for existing records
                        sqlStatement = "Update DeviceLogs Set IsApproved ='1'";
                        // Every device log that exists at upgrade time gets IsApproved 1, while
                        // the flag columns added elsewhere in this step start at 0. Logs inserted
                        // afterwards carry whatever the inserting code writes.
                        eTime_ExecuteNonQueryWithTransaction(sqlStatement, objOleDbTransaction);
                        //------14)Created  New Table EmployeeDocuments
                        sqlStatement = "CREATE TABLE EmployeeDocuments(EmployeeDocumentId  AUTOINCREMENT Not Null Primary key,\tEmployeeId Number,DocumentTitle Text(200) ,UploadedDate DateTime,LastModifiedBy Text(50),Extension Text(50))";
                        eTime_ExecuteNonQueryWithTransaction(sqlStatement, objOleDbTransaction);
                        //------15)Altered  Table MasterSettings for Employee Photo repository ,Employee Document Repository
                        sqlStatement = "ALTER TABLE MasterSettings ADD EmployeePhotoRepository TEXT(200),EmployeeDocumentRepository TEXT(200)";
                        eTime_ExecuteNonQueryWithTransaction(sqlStatement, objOleDbTransaction);
                        //16)Updating Master Settings table for Employee Photo REpository & Employee Document Repository
                        sqlStatement = "Update MasterSettings Set EmployeePhotoRepository='" + System.AppDomain.CurrentDomain.BaseDirectory.Replace("'", "''") + "Employee Photos',EmployeeDocumentRepository='" + System.AppDomain.CurrentDomain.BaseDirectory.Replace("'", "''") + "EmployeesDocuments'";
                        eTime_ExecuteNonQueryWithTransaction(sqlStatement, objOleDbTransaction);
                        //17)Creating WebSMSSettings Table
                        sqlStatement = "CREATE TABLE WebSMSSettings(IsAllInOut Number,AllInOutStatus Text(50),AllInOutLastRun Text(50),IsPresent Number,PresentScheduleTime Text(50),PresentCurrentStatus Text(50),PresentLastRun Text(50),IsAbsent Number,AbsentScheduleTime Text(50),AbsentCurrentStatus Text(50),AbsenttLastRun Text(50))";
                        // WebSMSSettings is created with no key. The insert that follows gives it
                        // its single row.
                        eTime_ExecuteNonQueryWithTransaction(sqlStatement, objOleDbTransaction);
                        //18)Entering value WebSMSSettings
                        sqlStatement = "Insert into WebSMSSettings(IsAllInOut,AllInOutStatus,AllInOutLastRun,IsPresent,PresentScheduleTime,PresentCurrentStatus,PresentLastRun,IsAbsent,AbsentScheduleTime,AbsentCurrentStatus,AbsenttLastRun) values(0,'Not Running','1900-01-01 00:00','0','00:00','Not Running','1900-01-01 00:00','0','00:00','Not Running','1900-01-01 00:00')";
                        // The seeded row has all three switches at 0, every status set to 'Not
                        // Running', both schedule times at '00:00', and the same fixed text in
                        // each last-run column. Some switches are written as quoted strings into
                        // Number columns, which the engine stores as numbers.
                        eTime_ExecuteNonQueryWithTransaction(sqlStatement, objOleDbTransaction);
                        //19)Altering Balance column 
                        sqlStatement = "ALTER table EmployeesLeavesBalance ALTER column LeaveBalance Double";
                        // Changes LeaveBalance to a floating type so balances with fractional
                        // parts fit. The other branch runs its equivalent before creating
                        // WebSMSSettings instead of after. The statements touch different tables,
                        // so that order makes no difference.
                        eTime_ExecuteNonQueryWithTransaction(sqlStatement, objOleDbTransaction);
                        //20)Creating CustomizeFormatSettings Table
                        sqlStatement = "CREATE TABLE CustomizeFormatSettings(IsEtimeTrackLiteFormat Number,DataField1 Text(50),DataField2 Text(50),DataField3 Text(50),DataField4 Text(50),DataField5 Text(50),DataField6 Text(50),DataField7 Text(50),DataField8 Text(50),DataField9 Text(50),DataField1Header Text(50),DataField2Header Text(50),DataField3Header Text(50),DataField4Header Text(50),DataField5Header Text(50),DataField6Header Text(50),DataField7Header Text(50),DataField8Header Text(50),DataField9Header Text(50),DataField1Format Text(50),DataField2Format Text(50),DataField3Format Text(50),DataField4Format Text(50),DataField5Format Text(50),DataField6Format Text(50),DataField7Format Text(50),DataField8Format Text(50),DataField9Format Text(50),DataField1PrefixText Text(50),DataField2PrefixText Text(50),DataField3PrefixText Text(50),DataField4PrefixText Text(50),DataField5PrefixText Text(50),DataField6PrefixText Text(50),DataField7PrefixText Text(50),DataField8PrefixText Text(50),DataField9PrefixText Text(50),InText Text(50),OutText Text(50),BreakInText Text(50),BreakOutText Text(50),ShowHeader Number,FileNameFormat Text(50),IsPrefix Number,PrefixText Text(50),FileExtension Text(50),FieldSeparator Text(50))";
                        eTime_ExecuteNonQueryWithTransaction(sqlStatement, objOleDbTransaction);
                        //21)Enterting the values in CustomizeFormatSettings
                        sqlStatement = "insert into CustomizeFormatSettings(IsEtimeTrackLiteFormat, DataField1, DataField2, DataField3, DataField4, DataField5, DataField6, DataField7, DataField8, DataField9, DataField1Header, DataField2Header, DataField3Header, DataField4Header, DataField5Header, DataField6Header, DataField7Header, DataField8Header, DataField9Header, DataField1Format, DataField2Format, DataField3Format, DataField4Format, DataField5Format, DataField6Format, DataField7Format, DataField8Format, DataField9Format, DataField1PrefixText, DataField2PrefixText, DataField3PrefixText, DataField4PrefixText, DataField5PrefixText, DataField6PrefixText, DataField7PrefixText, DataField8PrefixText, DataField9PrefixText, InText, OutText, BreakInText, BreakOutText, ShowHeader,FileNameFormat,IsPrefix,PrefixText,FileExtension,FieldSeparator)values(0,'EmployeeCode','LogDate','LogDate','Direction','None','None','None','None','None','EmployeeCode','LogDate','Direction','None','None','None','None','None','None','8','yyyyMMdd','HH:mm:ss','0','0','0','0','0','0','','','','','','','','','',',,P10',',,P20','2','3',1,'yyyyMMdd',0,'e','csv','Tab')";
                        // The column list and the value list are matched by position only. When a
                        // column is added or removed, both lists must change at the same place.
                        // Otherwise values shift into the wrong columns, or the insert throws and
                        // the whole 6.3 step rolls back.
                        eTime_ExecuteNonQueryWithTransaction(sqlStatement, objOleDbTransaction);
                        //22)Marking Hold Permissions 
                        sqlStatement = "Update Permissions Set ParentId ='0' where PermissionId in(6,7)";
                        // Only permission ids 6 and 7 have their ParentId set to 0. The two
                        // inserts that follow also use ParentId 0.
                        eTime_ExecuteNonQueryWithTransaction(sqlStatement, objOleDbTransaction);
                        //23)Adding MemoSettings permissions in permission Table
                        sqlStatement = "insert into Permissions(PermissionId,Permission,ParentId)values(103,'MemoSettings',0)";
                        // Permission ids 103 and 104 are written as literals. If either insert
                        // throws, the catch rolls back everything in this step and the stored
                        // version stays at the 6.2 string.
                        eTime_ExecuteNonQueryWithTransaction(sqlStatement, objOleDbTransaction);
                        //24)Adding EmployeeAnnualLeaveAccrual permissions in permission Table
                        sqlStatement = "insert into Permissions(PermissionId,Permission,ParentId)values(104,'EmployeeAnnualLeaveAccrual',0)";
                        eTime_ExecuteNonQueryWithTransaction(sqlStatement, objOleDbTransaction);
                    }
                    else
                    {
                        //Queires Related To Office SUite 6.3(SQL Server)=======================================================
                        //------1)Altered Employee Official Phone,Mobile,Email Field for record holding
                        sqlStatement = "ALTER TABLE Employees ADD OfficialPhone varchar(50),OfficialMobile varchar(50),PersonaleMailID varchar(50)";
                        // This branch mirrors the first branch step for step with varchar, float
                        // and int types. Its numbering differs from step 17 onward because it has
                        // its own AttendanceLogs ntext changes.
                        eTime_ExecuteNonQueryWithTransaction(sqlStatement, objOleDbTransaction);
                        //------2)Altered AttendanceLogs Table To Add New Field COmpOff
                        sqlStatement = "ALTER TABLE AttendanceLogs ADD CompOff float";
                        eTime_ExecuteNonQueryWithTransaction(sqlStatement, objOleDbTransaction);
                        //------3)Converting all field CompOff as 0 for existing records
                        sqlStatement = "Update AttendanceLogs Set CompOff ='0'";
                        // Same backfill as the other branch. It must come after the ALTER above,
                        // and it sets CompOff to 0 on every existing attendance row.
                        eTime_ExecuteNonQueryWithTransaction(sqlStatement, objOleDbTransaction);
                        //------4)Converting all field Official Phone,Mobile,Email as '' for existing records
                        sqlStatement = "Update Employees Set OfficialPhone ='',OfficialMobile ='',PersonaleMailID =''";
                        eTime_ExecuteNonQueryWithTransaction(sqlStatement, objOleDbTransaction);
                        //------5)Altered Categories Table,Added IsCalculateHalfCompOff.IsCalculateNoCompOff,CalculateHalfCompOffMins,CalculateNoCompOffMins
                        sqlStatement = "ALTER TABLE Categories ADD IsCalculateHalfCompOff Int,IsCalculateNoCompOff Int,CalculateHalfCompOffMins Int,CalculateNoCompOffMins Int";
                        eTime_ExecuteNonQueryWithTransaction(sqlStatement, objOleDbTransaction);
                        //------6)Converting all value of New Fields of Categories as '0'
                        sqlStatement = "Update Categories Set IsCalculateHalfCompOff ='0',IsCalculateNoCompOff ='0',CalculateHalfCompOffMins ='0',CalculateNoCompOffMins ='0'";
                        eTime_ExecuteNonQueryWithTransaction(sqlStatement, objOleDbTransaction);
                        //------7)Created  New Table EmployeeCompOffBroker
                        sqlStatement = "CREATE TABLE EmployeeCompOffBroker(EmployeeCompOffBrokerId Int identity(1,1),\tEmployeeId Int,CompOffDate DateTime,CONSTRAINT EmployeeCompOffBroker_PK PRIMARY KEY (EmployeeCompOffBrokerId))";
                        eTime_ExecuteNonQueryWithTransaction(sqlStatement, objOleDbTransaction);
                        //------8)Created  New Table EmployeeCompOffRequest
                        sqlStatement = "CREATE TABLE EmployeeCompOffRequest(EmployeeCompOffRequestId Int identity(1,1),EmployeeId int,WOP_HPDate DateTime,Reason varchar(500),Remarks varchar(500),IsApproved int,ApprovedBy varchar(50),LastModifiedBy  varchar(50),CONSTRAINT EmployeeCompOffRequest_PK PRIMARY KEY (EmployeeCompOffRequestId))";
                        eTime_ExecuteNonQueryWithTransaction(sqlStatement, objOleDbTransaction);
                        //------9)Altered  Table EmployeeLeaveEntries
                        sqlStatement = "ALTER TABLE EmployeeLeaveEntries ADD Reason varchar(500),ContactNumber varchar(50)";
                        eTime_ExecuteNonQueryWithTransaction(sqlStatement, objOleDbTransaction);
                        //------10)Converting all field LeavType Id2ALLowNegativeBalance as 0 for existing records
                        sqlStatement = "Update LeaveTypes Set IsAllowNegativeBalance ='0' where LeaveTypeId=2";
                        eTime_ExecuteNonQueryWithTransaction(sqlStatement, objOleDbTransaction);
                        //------11)Altered ExcelDeviceLogs_Report
                        sqlStatement = "ALTER TABLE ExcelDeviceLogs_Report ADD FieldSeprator varchar(50)";
                        eTime_ExecuteNonQueryWithTransaction(sqlStatement, objOleDbTransaction);
                        //------12)Altered DeviceLogs inorder to Add filed IsApprpved
                        sqlStatement = "ALTER TABLE DeviceLogs ADD IsApproved Int";
                        eTime_ExecuteNonQueryWithTransaction(sqlStatement, objOleDbTransaction);
                        //------13)Converting all field IsApproved as 1 for existing records
                        sqlStatement = "Update DeviceLogs Set IsApproved ='1'";
                        eTime_ExecuteNonQueryWithTransaction(sqlStatement, objOleDbTransaction);
                        //------14)Created  New Table EmployeeDocuments
                        sqlStatement = "CREATE TABLE EmployeeDocuments(EmployeeDocumentId Int identity(1,1),\tEmployeeId Int,DocumentTitle varchar(200),UploadedDate DateTime,LastModifiedBy varchar(50),Extension varchar(50),CONSTRAINT EmployeeDocuments_PK PRIMARY KEY (EmployeeDocumentId))";
                        eTime_ExecuteNonQueryWithTransaction(sqlStatement, objOleDbTransaction);
                        //------15)Altered  Table MasterSettings for Employee Photo repository ,Employee Document Repository
                        sqlStatement = "ALTER TABLE MasterSettings ADD EmployeePhotoRepository varchar(500),EmployeeDocumentRepository varchar(500)";
                        eTime_ExecuteNonQueryWithTransaction(sqlStatement, objOleDbTransaction);
                        //16)Updating Master Settings table for Employee Photo REpository & Employee Document Repository
                        sqlStatement = "Update MasterSettings Set EmployeePhotoRepository='" + System.AppDomain.CurrentDomain.BaseDirectory.Replace("'", "''") + "Employee Photos',EmployeeDocumentRepository='" + System.AppDomain.CurrentDomain.BaseDirectory.Replace("'", "''") + "EmployeesDocuments'";
                        eTime_ExecuteNonQueryWithTransaction(sqlStatement, objOleDbTransaction);


                        //17)Modify AttendanceLogs Table in PunchDirections,PunchDevicesName,ReportPunchRecords to ntext
                        sqlStatement = "ALTER TABLE AttendanceLogs ALTER COLUMN PunchDirections ntext";
                        // Only this branch retypes these three AttendanceLogs columns to ntext.
                        // Each ALTER COLUMN statement changes a single column, which is why there
                        // are three separate calls.
                        eTime_ExecuteNonQueryWithTransaction(sqlStatement, objOleDbTransaction);
                        sqlStatement = "ALTER TABLE AttendanceLogs ALTER COLUMN PunchDevicesName ntext";
                        eTime_ExecuteNonQueryWithTransaction(sqlStatement, objOleDbTransaction);
                        sqlStatement = "ALTER TABLE AttendanceLogs ALTER COLUMN ReportPunchRecords ntext";
                        eTime_ExecuteNonQueryWithTransaction(sqlStatement, objOleDbTransaction);

                        //18)Altering Balance column 
                        sqlStatement = "alter table EmployeesLeavesBalance alter column LeaveBalance float";
                        // float here corresponds to Double in the first branch. Fractional leave
                        // balances behave the same on both database types afterwards.
                        eTime_ExecuteNonQueryWithTransaction(sqlStatement, objOleDbTransaction);
                        
                        //19)Creating WebSMSSettings Table
                        sqlStatement = "CREATE TABLE WebSMSSettings(IsAllInOut int,AllInOutStatus varchar(50),AllInOutLastRun varchar(50),IsPresent int,PresentScheduleTime varchar(50),PresentCurrentStatus varchar(50),PresentLastRun varchar(50),IsAbsent int,AbsentScheduleTime varchar(50),AbsentCurrentStatus varchar(50),AbsenttLastRun varchar(50))";
                        eTime_ExecuteNonQueryWithTransaction(sqlStatement, objOleDbTransaction);
                        //20)Entering value WebSMSSettings
                        sqlStatement = "Insert into WebSMSSettings(IsAllInOut,AllInOutStatus,AllInOutLastRun,IsPresent,PresentScheduleTime,PresentCurrentStatus,PresentLastRun,IsAbsent,AbsentScheduleTime,AbsentCurrentStatus,AbsenttLastRun) values(0,'Not Running','1900-01-01 00:00','0','00:00','Not Running','1900-01-01 00:00','0','00:00','Not Running','1900-01-01 00:00')";
                        // Seeds the single WebSMSSettings row with the same values as the first
                        // branch, so both database types start with the same schedule state.
                        eTime_ExecuteNonQueryWithTransaction(sqlStatement, objOleDbTransaction);
                        //21)Creating CustomizeFormatSettings Table
                        sqlStatement = "CREATE TABLE CustomizeFormatSettings(IsEtimeTrackLiteFormat int,DataField1 varchar(50),DataField2 varchar(50),DataField3 varchar(50),DataField4 varchar(50),DataField5 varchar(50),DataField6 varchar(50),DataField7 varchar(50),DataField8 varchar(50),DataField9 varchar(50),DataField1Header varchar(50),DataField2Header varchar(50),DataField3Header varchar(50),DataField4Header varchar(50),DataField5Header varchar(50),DataField6Header varchar(50),DataField7Header varchar(50),DataField8Header varchar(50),DataField9Header varchar(50),DataField1Format varchar(50),DataField2Format varchar(50),DataField3Format varchar(50),DataField4Format varchar(50),DataField5Format varchar(50),DataField6Format varchar(50),DataField7Format varchar(50),DataField8Format varchar(50),DataField9Format varchar(50),DataField1PrefixText varchar(50),DataField2PrefixText varchar(50),DataField3PrefixText varchar(50),DataField4PrefixText varchar(50),DataField5PrefixText varchar(50),DataField6PrefixText varchar(50),DataField7PrefixText varchar(50),DataField8PrefixText varchar(50),DataField9PrefixText varchar(50),InText varchar(50),OutText varchar(50),BreakInText varchar(50),BreakOutText varchar(50),ShowHeader int,FileNameFormat varchar(50),IsPrefix int,PrefixText varchar(50),FileExtension varchar(50),FieldSeparator varchar(50))";
                        eTime_ExecuteNonQueryWithTransaction(sqlStatement, objOleDbTransaction);
                        //22)Enterting the values in CustomizeFormatSettings
                        sqlStatement = "insert into CustomizeFormatSettings(IsEtimeTrackLiteFormat, DataField1, DataField2, DataField3, DataField4, DataField5, DataField6, DataField7, DataField8, DataField9, DataField1Header, DataField2Header, DataField3Header, DataField4Header, DataField5Header, DataField6Header, DataField7Header, DataField8Header, DataField9Header, DataField1Format, DataField2Format, DataField3Format, DataField4Format, DataField5Format, DataField6Format, DataField7Format, DataField8Format, DataField9Format, DataField1PrefixText, DataField2PrefixText, DataField3PrefixText, DataField4PrefixText, DataField5PrefixText, DataField6PrefixText, DataField7PrefixText, DataField8PrefixText, DataField9PrefixText, InText, OutText, BreakInText, BreakOutText, ShowHeader,FileNameFormat,IsPrefix,PrefixText,FileExtension,FieldSeparator)values(0,'EmployeeCode','LogDate','LogDate','Direction','None','None','None','None','None','EmployeeCode','LogDate','Direction','None','None','None','None','None','None','8','yyyyMMdd','HH:mm:ss','0','0','0','0','0','0','','','','','','','','','',',,P10',',,P20','2','3',1,'yyyyMMdd',0,'e','csv','Tab')";
                        // As in the first branch, columns and values pair up by position. Any
                        // change must keep both lists aligned, and the two branches should stay
                        // identical to each other.
                        eTime_ExecuteNonQueryWithTransaction(sqlStatement, objOleDbTransaction);
                        //23)Marking Hold Permissions 
                        sqlStatement = "Update Permissions Set ParentId ='0' where PermissionId in(6,7)";
                        eTime_ExecuteNonQueryWithTransaction(sqlStatement, objOleDbTransaction);
                        //24)Adding MemoSettings permissions in permission Table
                        sqlStatement = "insert into Permissions(PermissionId,Permission,ParentId)values(103,'MemoSettings',0)";
                        eTime_ExecuteNonQueryWithTransaction(sqlStatement, objOleDbTransaction);
                        //25)Adding EmployeeAnnualLeaveAccrual permissions in permission Table
                        sqlStatement = "insert into Permissions(PermissionId,Permission,ParentId)values(104,'EmployeeAnnualLeaveAccrual',0)";
                        // Same literal permission ids as the first branch. A failure here undoes
                        // every schema change above, because all of them share the open
                        // transaction.
                        eTime_ExecuteNonQueryWithTransaction(sqlStatement, objOleDbTransaction);
                    }
                    //Commom FOr both
                    sqlStatement = "Update MasterSettings set Version='Pelvalio Smart Office Suite 6.3'";
                    eTime_ExecuteNonQueryWithTransaction(sqlStatement, objOleDbTransaction);
                    // The caller's MasterDetail is updated before Commit, so the caller sees the
                    // new version without querying MasterSettings again.
                    objMasterDetail.Version = "Pelvalio Smart Office Suite 6.3";
                    objOleDbTransaction.Commit();

                }
                catch (Exception ex)
                {
                    // The rollback covers every statement enlisted in the transaction. Failure is
                    // reported by returning the exception text instead of throwing, so callers
                    // must treat any non-empty result as an error.
                    objOleDbTransaction.Rollback();
                    return ex.Message;
                }
            }
            // Reached both after a successful commit and when the stored version did not match. An
            // empty result therefore does not tell the caller which of the two happened.
            return "";
        }
        /// <summary>
        /// Moves a 6.3 database to 6.4 by changing the type of Employees.ReportTo, then writing the
        /// 6.4 version. It follows the same version check, single transaction and return convention
        /// as the 6.2 to 6.3 step.
        /// </summary>
        private string OfficeSuite63to64(ref MasterDetail objMasterDetail)
        {
            string sqlStatement = string.Empty;
            string strVersion = "";

            sqlStatement = "Select Version from MasterSettings";
            // The version is read fresh on each call, so the 6.3 string written by the previous
            // step's commit is what this check sees when the steps are run one after another.
            strVersion = eTime_ExecuteScalar(sqlStatement).ToString();
            // Only a database exactly at the 6.3 string proceeds. One still at 6.2, for example
            // because the previous step rolled back, is skipped here with an empty result.
            if (strVersion.Equals("Pelvalio Smart Office Suite 6.3"))
            {
                OleDbTransaction objOleDbTransaction = objOleDbConnection.BeginTransaction();
                try
                {
                    if (DatabaseType == "MS Access")
                    {
                        //Queries Related To Office SUite 6.4=======================================================
                        //------1)Employees Table change Column Datatype For ReportTo Field to Text(100)
                        sqlStatement = "ALTER TABLE Employees ALTER column ReportTo Text(100)";
                        eTime_ExecuteNonQueryWithTransaction(sqlStatement, objOleDbTransaction);

                    }
                    else
                    {
                        //Queries Related To Office SUite 6.4(SQL Server)=======================================================
                        //------1)Employees Table change Column Datatype For ReportTo Field to varchar(500)
                        sqlStatement = "ALTER TABLE Employees ALTER column ReportTo varchar(500)";
                        eTime_ExecuteNonQueryWithTransaction(sqlStatement, objOleDbTransaction);
                        
                    }
                    //Commom FOr both
                    sqlStatement = "Update MasterSettings set Version='Pelvalio Smart Office Suite 6.4'";
                    // The version update is again the last statement. If the ALTER above throws,
                    // the catch rolls back and the stored version stays at 6.3.
                    eTime_ExecuteNonQueryWithTransaction(sqlStatement, objOleDbTransaction);
                    objMasterDetail.Version = "Pelvalio Smart Office Suite 6.4";
                    // Commit is reached only when every statement and the in-memory version
                    // assignment have completed without an exception.
                    objOleDbTransaction.Commit();
                }
                catch (Exception ex)
                {
                    objOleDbTransaction.Rollback();
                    return ex.Message;
                }
            }
            // Returns an empty string for both the skipped case and the committed case, the same
            // convention as the other steps.
            return "";
        }
        /// <summary>
        /// Moves a 6.4 database to 6.5. It adds SMS result and tracking storage, two
        /// CustomizeFormatSettings columns, device-id prefix settings and a seeded SMS exclusion
        /// table. It also retypes MessageLogs.LogDate and AttendanceLogs.LeaveStatus, then writes
        /// the 6.5 version in the same transaction.
        /// </summary>
        private string OfficeSuite64to65(ref MasterDetail objMasterDetail)
        {
            string sqlStatement = string.Empty;
            string strVersion = "";

            sqlStatement = "Select Version from MasterSettings";
            // Reads the stored version before any schema change, exactly as in the other steps, so
            // a database already at 6.5 or later is left untouched.
            strVersion = eTime_ExecuteScalar(sqlStatement).ToString();
            if (strVersion.Equals("Pelvalio Smart Office Suite 6.4"))
            {
                OleDbTransaction objOleDbTransaction = objOleDbConnection.BeginTransaction();
                try
                {
                    if (DatabaseType == "MS Access")
                    {
                        //Queires Related To Office SUite 6.5=======================================================
                        //------1)MessageLogs Use To store All Sms sent with status
                        sqlStatement = "ALTER TABLE MessageLogs Add column IsSuccess Number";
                        // This branch writes "Add column" for each new column, while the other
                        // branch writes Add without the keyword. Each branch keeps its own syntax,
                        // so edits must be made in both places.
                        eTime_ExecuteNonQueryWithTransaction(sqlStatement, objOleDbTransaction);

                        //2)Store the details of Sms Success/Failure
                        sqlStatement = "ALTER TABLE SMSSettings Add column SuccessStatusValue Text(50)";
                        eTime_ExecuteNonQueryWithTransaction(sqlStatement, objOleDbTransaction);

                        //3)Store Data to check If  Sms Send for NO Punch.
                        sqlStatement = "CREATE TABLE EmployeeNoPunchSMSDetails(EmployeeId Number,LogDate DateTime,SMSFlag Number)";
                        // In this branch the table gets no key and no index. The other branch adds
                        // a nonclustered index on EmployeeId and LogDate right after creating it.
                        eTime_ExecuteNonQueryWithTransaction(sqlStatement, objOleDbTransaction);
                        
                        //4)Store the details of Create File based On Last Download From Device
                        sqlStatement = "ALTER TABLE CustomizeFormatSettings Add column CreateFileLastDownload Number";
                        eTime_ExecuteNonQueryWithTransaction(sqlStatement, objOleDbTransaction);
                        //5)Store the details of Last Log Download date
                        sqlStatement = "ALTER TABLE CustomizeFormatSettings Add column LastLogDownloadDate DateTime";
                        // CreateFileLastDownload and LastLogDownloadDate are added with no
                        // backfill. Existing CustomizeFormatSettings rows hold null in both until
                        // other code writes them.
                        eTime_ExecuteNonQueryWithTransaction(sqlStatement, objOleDbTransaction);
                       //Parallel export related fields added for dynamic length option for device id
                        sqlStatement = "ALTER TABLE ParallelDatabaseExportDetails ADD  DeviceIdPrefixLength Number, DeviceIdPrefixText Text(1)";
                        eTime_ExecuteNonQueryWithTransaction(sqlStatement, objOleDbTransaction);

                        // Fills the two new columns on every existing export row with prefix
                        // length 1 and empty prefix text. Those rows start with defined values
                        // instead of nulls. This must run after the ALTER above.
                        sqlStatement = "Update ParallelDatabaseExportDetails set DeviceIdPrefixLength=1, DeviceIdPrefixText=''";
                        eTime_ExecuteNonQueryWithTransaction(sqlStatement, objOleDbTransaction);

                        sqlStatement = "CREATE TABLE ExcludeSMSDays(IsFirstIn Number,IsLastOut Number,IsAllInOut Number,IsNoPunch Number,IsPresent Number,IsAbsent Number,ExcludeDays Text)";
                        // ExcludeDays uses the unsized Text type here and nvarchar(1000) in the
                        // other branch. Its maximum length therefore differs between database
                        // types.
                        eTime_ExecuteNonQueryWithTransaction(sqlStatement, objOleDbTransaction);

                        sqlStatement = "insert into ExcludeSMSDays(IsFirstIn,IsLastOut,IsAllInOut,IsNoPunch,IsPresent,IsAbsent,ExcludeDays) values(0,0,0,0,0,0,'')";
                        // Seeds the single ExcludeSMSDays row with all six switches at 0 and an
                        // empty ExcludeDays string.
                        eTime_ExecuteNonQueryWithTransaction(sqlStatement, objOleDbTransaction);


                        // LogDate is dropped and re-added rather than retyped in place. Every
                        // LogDate value already in MessageLogs is therefore lost, and after the
                        // next statement existing rows hold null in the new text column. The drop
                        // must come first, because adding a column that shares a name with an
                        // existing one fails.
                        sqlStatement = "ALTER TABLE MessageLogs drop column LogDate";
                        eTime_ExecuteNonQueryWithTransaction(sqlStatement, objOleDbTransaction);
                        
                        sqlStatement = "ALTER TABLE MessageLogs Add LogDate Text(50)";
                        // The new LogDate is text, so any code writing MessageLogs stores the date
                        // as a string from here on.
                        eTime_ExecuteNonQueryWithTransaction(sqlStatement, objOleDbTransaction);

                        sqlStatement = "ALTER table AttendanceLogs ALTER column LeaveStatus Double";
                        // LeaveStatus becomes Double, matching float in the other branch, so it
                        // can hold values with fractional parts.
                        eTime_ExecuteNonQueryWithTransaction(sqlStatement, objOleDbTransaction);
                    }
                    else
                    {
                        //Queries Related To Office SUite 6.5(SQL Server)=======================================================
                        //1)Altered MessageLogs Table to store if sms sent
                        sqlStatement = "ALTER TABLE MessageLogs Add IsSuccess int";
                        // This branch mirrors the first branch's 6.5 changes with int, varchar and
                        // nvarchar types. It adds one extra statement, the index below.
                        eTime_ExecuteNonQueryWithTransaction(sqlStatement, objOleDbTransaction);
                        //2)Store the details of Sms Success/Failure
                        sqlStatement = "ALTER TABLE SMSSettings Add SuccessStatusValue varchar(50)";
                        eTime_ExecuteNonQueryWithTransaction(sqlStatement, objOleDbTransaction);
                        
                        //3)Store Data to check If  Sms Send for NO Punch.
                        sqlStatement = "CREATE TABLE EmployeeNoPunchSMSDetails(EmployeeId int,LogDate DateTime,SMSFlag int)";
                        eTime_ExecuteNonQueryWithTransaction(sqlStatement, objOleDbTransaction);
                        // Built right after the table inside the same transaction, and only in
                        // this branch. It orders EmployeeId ascending and LogDate descending, so
                        // lookups for one employee can read the most recent dates first.
                        sqlStatement = "CREATE NONCLUSTERED INDEX IX_EmployeeId_LogDate ON EmployeeNoPunchSMSDetails(EmployeeId ASC,LogDate DESC)";
                        eTime_ExecuteNonQueryWithTransaction(sqlStatement, objOleDbTransaction);

                         //4)Store the details of Create File based On Last Download From Device
                        sqlStatement = "ALTER TABLE CustomizeFormatSettings Add CreateFileLastDownload int";
                        eTime_ExecuteNonQueryWithTransaction(sqlStatement, objOleDbTransaction);
                        //5)Store the details of Last Log Download date
                        sqlStatement = "ALTER TABLE CustomizeFormatSettings Add LastLogDownloadDate DateTime";
                        eTime_ExecuteNonQueryWithTransaction(sqlStatement, objOleDbTransaction);
                        //Parallel export related fields added for dynamic length option for device id
                        sqlStatement = "ALTER TABLE ParallelDatabaseExportDetails ADD DeviceIdPrefixLength int, DeviceIdPrefixText varchar(1)";
                        eTime_ExecuteNonQueryWithTransaction(sqlStatement, objOleDbTransaction);

                        sqlStatement = "Update ParallelDatabaseExportDetails set DeviceIdPrefixLength=1, DeviceIdPrefixText=''";
                        // Same backfill as the first branch: prefix length 1 and empty prefix text
                        // on every existing export row.
                        eTime_ExecuteNonQueryWithTransaction(sqlStatement, objOleDbTransaction);

                        sqlStatement = "CREATE TABLE ExcludeSMSDays(IsFirstIn int,IsLastOut int,IsAllInOut int,IsNoPunch int,IsPresent int,IsAbsent int,ExcludeDays nvarchar(1000))";
                        eTime_ExecuteNonQueryWithTransaction(sqlStatement, objOleDbTransaction);

                        sqlStatement = "insert into ExcludeSMSDays(IsFirstIn,IsLastOut,IsAllInOut,IsNoPunch,IsPresent,IsAbsent,ExcludeDays) values(0,0,0,0,0,0,'')";
                        eTime_ExecuteNonQueryWithTransaction(sqlStatement, objOleDbTransaction);

                        sqlStatement = "ALTER TABLE MessageLogs drop column LogDate";
                        // Same drop-then-add sequence as the first branch. Existing
                        // MessageLogs.LogDate values are discarded, and the re-added varchar(50)
                        // column is null on old rows.
                        eTime_ExecuteNonQueryWithTransaction(sqlStatement, objOleDbTransaction);

                        sqlStatement = "ALTER TABLE MessageLogs Add LogDate varchar(50)";
                        eTime_ExecuteNonQueryWithTransaction(sqlStatement, objOleDbTransaction);

                       sqlStatement = "ALTER table AttendanceLogs ALTER column LeaveStatus float";
                       eTime_ExecuteNonQueryWithTransaction(sqlStatement, objOleDbTransaction);
                    }
                    //Commom FOr both
                    sqlStatement = "Update MasterSettings set Version='Pelvalio Smart Office Suite 6.5'";
                    // Written last, so a failure in either branch leaves the stored version at the
                    // 6.4 string and the step runs again on the next call.
                    eTime_ExecuteNonQueryWithTransaction(sqlStatement, objOleDbTransaction);
                    objMasterDetail.Version = "Pelvalio Smart Office Suite 6.5";
                    objOleDbTransaction.Commit();
                }
                catch (Exception ex)
                {
                    // Rolls back every statement enlisted in the transaction and hands the message
                    // back to the caller as the return value.
                    objOleDbTransaction.Rollback();
                    return ex.Message;
                }
            }
            // An empty result here covers both the skipped case and the success case.
            return "";
        }

        /// <summary>
        /// Moves a 6.5 database to 6.6. It creates the card-issue history table, adds ToDate range
        /// columns to shift, leave and special-entry rows, backfilling each from its existing date,
        /// and adds an RFID issue counter. The two branches differ slightly in which other columns
        /// they add, and the 6.6 version is written last.
        /// </summary>
        private string OfficeSuite65to66(ref MasterDetail objMasterDetail)
        {
            string sqlStatement = string.Empty;
            string strVersion = "";

            sqlStatement = "Select Version from MasterSettings";
            strVersion = eTime_ExecuteScalar(sqlStatement).ToString();
            // Only a database exactly at the 6.5 string proceeds. Anything else returns an empty
            // string with no change.
            if (strVersion.Equals("Pelvalio Smart Office Suite 6.5"))
            {
                OleDbTransaction objOleDbTransaction = objOleDbConnection.BeginTransaction();
                try
                {
                    if (DatabaseType == "MS Access")
                    {
                        //Queires Related To Office SUite 6.6(ms Access)=======================================================
                        //------1)EmployeeCardIssuedDetails Table To Add/replace RFID when Issued more than 2 times.
                        sqlStatement = "CREATE TABLE EmployeeCardIssuedDetails(EmployeeCardIssuedDetailsId  AUTOINCREMENT Not Null Primary key,EmployeeId Number,IssueDate DateTime,NoOfTime Number,CardNumber Text(50))";
                        // NoOfTime and CardNumber are plain columns with no constraint. The
                        // AUTOINCREMENT key is the only rule this table enforces.
                        eTime_ExecuteNonQueryWithTransaction(sqlStatement, objOleDbTransaction);

                        //------2)Altered Emplpoyee Shift Fields to Add To Date Field
                        sqlStatement = "ALTER TABLE EmployeeShift Add ToDate DateTime";
                        eTime_ExecuteNonQueryWithTransaction(sqlStatement, objOleDbTransaction);

                        //------3)Altered Emplpoyee Leave Fields to Add To Date Field
                        sqlStatement = "ALTER TABLE EmployeeLeaveEntries Add ToDate DateTime";
                        // The leave ToDate column is added here but backfilled at step 7, after
                        // the special-entry steps. Between those two statements the new column is
                        // null on every existing leave row.
                        eTime_ExecuteNonQueryWithTransaction(sqlStatement, objOleDbTransaction);

                        //------4)Insert  Data In New Column To Date in Emplpoyee Shift Table 
                        sqlStatement = "Update EmployeeShift set ToDate=Shiftdate";
                        // Each existing shift row gets ToDate equal to its Shiftdate, so a row
                        // dated D becomes the one-day range D to D. This must follow the ALTER
                        // above, which creates ToDate.
                        eTime_ExecuteNonQueryWithTransaction(sqlStatement, objOleDbTransaction);

                        //------5)Altered Emplpoyee Special Entry To Add To Date Field
                        sqlStatement = "ALTER TABLE EmployeeSpecialEntries Add ToDate DateTime";
                        eTime_ExecuteNonQueryWithTransaction(sqlStatement, objOleDbTransaction);

                        //------6)Insert  Data In New Column To Date in EmployeeSpecailEntries Table 
                        sqlStatement = "Update EmployeeSpecialEntries set ToDate=SpecialEntryDate";
                        // Same backfill rule for special entries: ToDate takes SpecialEntryDate on
                        // every existing row, giving each old entry a one-day range.
                        eTime_ExecuteNonQueryWithTransaction(sqlStatement, objOleDbTransaction);

                        //------7)Insert  Data In New Column To Date in EmployeeLeaveEntries Table 
                        sqlStatement = "Update EmployeeLeaveEntries set ToDate=LeaveDate";
                        // Leave rows get ToDate equal to LeaveDate, so each existing single-day
                        // leave becomes a range that starts and ends on that day.
                        eTime_ExecuteNonQueryWithTransaction(sqlStatement, objOleDbTransaction);


                        // Only this branch adds the four EmpCode columns to
                        // ParallelDatabaseExportDetails. The other branch has no matching
                        // statement, so after 6.6 the two database types differ in this table.
                        sqlStatement = "ALTER TABLE ParallelDatabaseExportDetails ADD  EmpCodeFieldName Text(50),IsEmpCodePrefixText YesNo ,EmpCodePrefixLength Number, EmpCodePrefixText Text(1)";
                        eTime_ExecuteNonQueryWithTransaction(sqlStatement, objOleDbTransaction);

                        sqlStatement = "Update ParallelDatabaseExportDetails set EmpCodeFieldName='',IsEmpCodePrefixText=0,EmpCodePrefixLength=1, EmpCodePrefixText=''";
                        // Existing export rows get an empty field name, the flag off, length 1 and
                        // an empty prefix. These match the device-id prefix defaults set in the
                        // 6.5 step.
                        eTime_ExecuteNonQueryWithTransaction(sqlStatement, objOleDbTransaction);

                        sqlStatement = "ALTER TABLE EmployeesBio Add RFIDIssuedNoOfTimes Number";
                        eTime_ExecuteNonQueryWithTransaction(sqlStatement, objOleDbTransaction);

                        sqlStatement = "Update EmployeesBio set RFIDIssuedNoOfTimes=1";
                        // Every existing EmployeesBio row starts its issue counter at 1. This must
                        // run after the ALTER above, which creates the column.
                        eTime_ExecuteNonQueryWithTransaction(sqlStatement, objOleDbTransaction);
                    }
                    else
                    {
                        //Queries Related To Office SUite 6.6(SQL Server)=======================================================
                        //------1)EmployeeCardIssuedDetails Table To Add/replace RFID when Issued more than 2 times.
                        sqlStatement = "CREATE TABLE EmployeeCardIssuedDetails(EmployeeCardIssuedDetailsId  Int identity(1,1),EmployeeId Int,IssueDate DateTime,NoOfTime Int,CardNumber varchar(50),CONSTRAINT EmployeeCardIssuedDetails_PK PRIMARY KEY (EmployeeCardIssuedDetailsId))";
                        // identity(1,1) with a named primary key constraint is this branch's
                        // equivalent of the AUTOINCREMENT key in the other branch.
                        eTime_ExecuteNonQueryWithTransaction(sqlStatement, objOleDbTransaction);

                        //------2)Altered Emplpoyee Shift Fields to Add To Date Field
                        sqlStatement = "ALTER TABLE EmployeeShift Add ToDate DateTime";
                        eTime_ExecuteNonQueryWithTransaction(sqlStatement, objOleDbTransaction);

                        //------3)Altered Emplpoyee Leave Fields to Add To Date Field
                        sqlStatement = "ALTER TABLE EmployeeLeaveEntries Add ToDate DateTime";
                        eTime_ExecuteNonQueryWithTransaction(sqlStatement, objOleDbTransaction);

                        //------4)Insert  Data In New Column To Date in Emplpoyee Shift Table 
                        sqlStatement = "Update EmployeeShift set ToDate=Shiftdate";
                        eTime_ExecuteNonQueryWithTransaction(sqlStatement, objOleDbTransaction);

                        //------5)Insert  Data In New Column To Date in EmployeeLeaveEntries Table 
                        sqlStatement = "Update EmployeeLeaveEntries set ToDate=LeaveDate";
                        // Leave rows are backfilled immediately after their ToDate column is added
                        // here, while the special-entry steps come later than in the other branch.
                        // Each update still follows its own ALTER.
                        eTime_ExecuteNonQueryWithTransaction(sqlStatement, objOleDbTransaction);

                        
                        sqlStatement = "ALTER TABLE EmployeesBio Add RFIDIssuedNoOfTimes int";
                        // In this branch the EmployeesBio changes run before the special-entry
                        // steps, the reverse of the first branch. The tables are separate, so only
                        // the ALTER-before-update order within each table matters.
                        eTime_ExecuteNonQueryWithTransaction(sqlStatement, objOleDbTransaction);

                        sqlStatement = "Update EmployeesBio set RFIDIssuedNoOfTimes=1";
                        eTime_ExecuteNonQueryWithTransaction(sqlStatement, objOleDbTransaction);

                       //------6)Altered Emplpoyee Special Entry To Add To Date Field
                        sqlStatement = "ALTER TABLE EmployeeSpecialEntries Add ToDate DateTime";
                        eTime_ExecuteNonQueryWithTransaction(sqlStatement, objOleDbTransaction);

                        //------7)Insert  Data In New Column To Date in EmployeeSpecailEntries Table 
                        sqlStatement = "Update EmployeeSpecialEntries set ToDate=SpecialEntryDate";
                        // Each existing special entry gets ToDate equal to SpecialEntryDate, the
                        // same backfill as the first branch.
                        eTime_ExecuteNonQueryWithTransaction(sqlStatement, objOleDbTransaction);

                      //------8)Altered  MessageLogs Table To widen Status and MessageText to nvarchar(500)
                       sqlStatement = "ALTER TABLE MessageLogs ALTER column Status nvarchar(500)";
                       // Only this branch widens MessageLogs.Status and MessageText to
                       // nvarchar(500). Each ALTER COLUMN changes a single column, so they run as
                       // two statements.
                       eTime_ExecuteNonQueryWithTransaction(sqlStatement, objOleDbTransaction);
                       sqlStatement = "ALTER TABLE MessageLogs ALTER column MessageText nvarchar(500)";
                       eTime_ExecuteNonQueryWithTransaction(sqlStatement, objOleDbTransaction);
                    }
                    //Commom FOr both
                    sqlStatement = "Update MasterSettings set Version='Pelvalio Smart Office Suite 6.6'";
                    // Shared by both branches and run last, after every branch-specific statement
                    // has succeeded.
                    eTime_ExecuteNonQueryWithTransaction(sqlStatement, objOleDbTransaction);
                    objMasterDetail.Version = "Pelvalio Smart Office Suite 6.6";
                    objOleDbTransaction.Commit();
                }
                catch (Exception ex)
                {
                    // Undoes the step and returns the exception text, leaving the stored version
                    // at the 6.5 string.
                    objOleDbTransaction.Rollback();
                    return ex.Message;
                }
            }
            // An empty string means either the 6.6 changes were committed or the stored version
            // was not exactly the 6.5 string.
            return "";
        }

    }
}
