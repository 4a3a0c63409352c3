/*
 * Upgrades the database schema one product version at a time, from 5.3 up to 5.8, with one method
 * per step. Each method reads the single Version value from MasterSettings and acts only if it
 * equals that step's source version. It then runs the step's DDL and seed statements inside one
 * OleDb transaction, using Access types when DatabaseType is "MS Access" and int/varchar/identity
 * syntax otherwise. Last it stamps the target version in the table and in the passed MasterDetail,
 * then commits. Each step's target is the next step's source, so calling all five in ascending
 * order carries a 5.3 database to 5.8, and later steps skip a database that has not yet reached
 * their source version.
 */
using System;
using System.Linq;
using System.Data.OleDb;
using eTimeMate;
using eTimeMate_Library;
using eTimeMate_Library.ClassObj;
using System.Windows.Forms;

namespace eTimeMate_Library.Data_Access_Layler
{
    public partial class LoginManagement : DatabaseGlobal
    {

        /// <summary>
        /// Moves a 5.3 schema to 5.4. It adds restricted-holiday and comp-off support, adds a
        /// ReportTo link on employees and a type on holidays, and rebuilds LeaveTypes with five
        /// seed rows. Returns an empty string when the stored version is not 5.3 or when the
        /// upgrade commits, and the exception message when any statement fails.
        /// </summary>
        private string OfficeSuite53to54(ref MasterDetail objMasterDetail)
        {

            string strSQLCommand = string.Empty;
            string sVersion = "";
            // The version is read before any transaction starts, and outside the try block, so an
            // exception from this read reaches the caller instead of being returned as a message.
            strSQLCommand = "Select Version from MasterSettings";
            sVersion = eTime_ExecuteScalar(strSQLCommand).ToString();
            // Equals is an exact, case-sensitive match. For example, a stored "Pelvalio Smart
            // Office Suite 5.4" does not match here, and the method returns "" without touching
            // the schema.
            if (sVersion.Equals("Pelvalio Smart Office Suite 5.3"))
            {
                // BeginTransaction also sits outside the try, so an exception from it reaches the
                // caller. With a local transaction pending, OleDb requires every command on the
                // connection to carry that transaction, so every statement below passes tran.
                OleDbTransaction tran = objOleDbConnection.BeginTransaction();

                try
                {
                    // Any DatabaseType other than the exact text "MS Access" takes the else branch
                    // with server-style types.
                    if (DatabaseType == "MS Access")
                    {
                        // No value is written to RestrictedHolidayLimit here, so existing
                        // MasterSettings rows hold NULL in it after the step.
                        strSQLCommand = "ALTER TABLE MasterSettings ADD RestrictedHolidayLimit Number";
                        eTime_ExecuteNonQueryWithTransaction(strSQLCommand, tran);
                        // A failure to drop ShiftRosterId is swallowed, so the step continues to
                        // the next statement whether or not the drop succeeded.
                        try
                        {
                            strSQLCommand = "ALTER table Employees drop column ShiftRosterId";
                            eTime_ExecuteNonQueryWithTransaction(strSQLCommand, tran);

                        }
                        catch (Exception ex)
                        { }
                        strSQLCommand = "ALTER TABLE AttendanceLogs  ADD IsOnRestrictedHoliday YesNo,IsOnCompOff YesNo";
                        eTime_ExecuteNonQueryWithTransaction(strSQLCommand, tran);
                        // ReportTo is filled with 0 for every existing employee right after the
                        // column is added, so old rows do not keep NULL.
                        strSQLCommand = "ALTER TABLE Employees ADD ReportTo number";
                        eTime_ExecuteNonQueryWithTransaction(strSQLCommand, tran);
                        strSQLCommand = "Update Employees set ReportTo  =0";
                        eTime_ExecuteNonQueryWithTransaction(strSQLCommand, tran);

                        // Every holiday that exists before the upgrade is labelled 'Mandatory'.
                        // Only holidays added later can carry another type.
                        strSQLCommand = "ALTER TABLE Holidays ADD HolidayType Text";
                        eTime_ExecuteNonQueryWithTransaction(strSQLCommand, tran);
                        strSQLCommand = "Update Holidays set HolidayType  ='Mandatory'";
                        eTime_ExecuteNonQueryWithTransaction(strSQLCommand, tran);

                        // Dropping and recreating LeaveTypes removes every existing leave type.
                        // The table afterwards holds only the five rows inserted below, with
                        // LeaveTypeId restarting from the autonumber seed.
                        strSQLCommand = "DROP TABLE LeaveTypes";
                        eTime_ExecuteNonQueryWithTransaction(strSQLCommand, tran);

                        strSQLCommand = "CREATE TABLE LeaveTypes (LeaveTypeId AUTOINCREMENT Not Null Primary key,LeaveTypeName Text,LeaveTypeCode Text,CarryForwardLimit Number,Gender Text,YearlyLimit Number,Description Text,IsAllowNegativeBalance YesNo,RecordStatus Number)";
                        eTime_ExecuteNonQueryWithTransaction(strSQLCommand, tran);

                        // In a YesNo column, -1 is the value Access uses for True, so the 0 stored
                        // for Restricted Holiday reads as False and the -1 stored for the other
                        // four rows reads as True. Restricted Holiday is seeded with a YearlyLimit
                        // of 5 and a CarryForwardLimit of 0.
                        strSQLCommand = "Insert into LeaveTypes(LeaveTypeName,LeaveTypeCode,CarryForwardLimit,Gender,YearlyLimit,Description,IsAllowNegativeBalance,RecordStatus)  values('Restricted Holiday','RHO',0,'All',5,'',0,1)";
                        eTime_ExecuteNonQueryWithTransaction(strSQLCommand, tran);

                        // Comp Off gets YearlyLimit 0 and CarryForwardLimit 0.
                        strSQLCommand = "Insert into LeaveTypes(LeaveTypeName,LeaveTypeCode,CarryForwardLimit,Gender,YearlyLimit,Description,IsAllowNegativeBalance,RecordStatus)  values('Comp Off','COFF',0,'All',0,'',-1,1)";
                        eTime_ExecuteNonQueryWithTransaction(strSQLCommand, tran);

                        // Casual Leave and Paid Leave both allow 10 per year with up to 5 carried
                        // forward. Sick Leave allows 10 per year with no carry forward.
                        strSQLCommand = "Insert into LeaveTypes(LeaveTypeName,LeaveTypeCode,CarryForwardLimit,Gender,YearlyLimit,Description,IsAllowNegativeBalance,RecordStatus)  values('Casual Leave','CL',5,'All',10,'',-1,1)";
                        eTime_ExecuteNonQueryWithTransaction(strSQLCommand, tran);

                        strSQLCommand = "Insert into LeaveTypes(LeaveTypeName,LeaveTypeCode,CarryForwardLimit,Gender,YearlyLimit,Description,IsAllowNegativeBalance,RecordStatus)  values('Paid Leave','PL',5,'All',10,'',-1,1)";
                        eTime_ExecuteNonQueryWithTransaction(strSQLCommand, tran);

                        strSQLCommand = "Insert into LeaveTypes(LeaveTypeName,LeaveTypeCode,CarryForwardLimit,Gender,YearlyLimit,Description,IsAllowNegativeBalance,RecordStatus)  values('Sick Leave','SL',0,'All',10,'',-1,1)";
                        eTime_ExecuteNonQueryWithTransaction(strSQLCommand, tran);


                        // All leave entries and leave balances are deleted, so after this step
                        // leave data starts empty next to the five fresh leave types.
                        strSQLCommand = "Delete from EmployeeLeaveEntries";
                        eTime_ExecuteNonQueryWithTransaction(strSQLCommand, tran);
                        strSQLCommand = "Delete from EmployeesLeavesBalance";
                        eTime_ExecuteNonQueryWithTransaction(strSQLCommand, tran);

                    }
                    else
                    {
                        // This branch mirrors the Access branch statement for statement. It maps
                        // Number to int, YesNo to int and Text to varchar.
                        strSQLCommand = "ALTER TABLE MasterSettings ADD RestrictedHolidayLimit int";
                        eTime_ExecuteNonQueryWithTransaction(strSQLCommand, tran);
                        try
                        {
                            // As in the Access branch, a failure to drop ShiftRosterId is ignored.
                            strSQLCommand = "ALTER table Employees drop column ShiftRosterId";
                            eTime_ExecuteNonQueryWithTransaction(strSQLCommand, tran);

                        }
                        catch (Exception ex)
                        { }
                        // The YesNo flags become int columns here, so code reading them gets
                        // integers rather than booleans from this database type.
                        strSQLCommand = "ALTER TABLE AttendanceLogs  ADD IsOnRestrictedHoliday int,IsOnCompOff int";
                        eTime_ExecuteNonQueryWithTransaction(strSQLCommand, tran);
                        strSQLCommand = "ALTER TABLE Employees ADD ReportTo int";
                        eTime_ExecuteNonQueryWithTransaction(strSQLCommand, tran);
                        strSQLCommand = "Update Employees set ReportTo  =0";
                        eTime_ExecuteNonQueryWithTransaction(strSQLCommand, tran);

                        strSQLCommand = "ALTER TABLE Holidays ADD HolidayType  varchar(50)";
                        eTime_ExecuteNonQueryWithTransaction(strSQLCommand, tran);
                        strSQLCommand = "Update Holidays set HolidayType  ='Mandatory'";
                        eTime_ExecuteNonQueryWithTransaction(strSQLCommand, tran);

                        strSQLCommand = "DROP TABLE LeaveTypes";
                        eTime_ExecuteNonQueryWithTransaction(strSQLCommand, tran);

                        // Int identity(1,1) with a named PRIMARY KEY constraint takes the place of
                        // Access AUTOINCREMENT, so the first seed row below gets LeaveTypeId 1.
                        strSQLCommand = "CREATE TABLE LeaveTypes (LeaveTypeId  Int identity(1,1),LeaveTypeName varchar(255),LeaveTypeCode varchar(255),CarryForwardLimit int,Gender varchar(255),YearlyLimit int,Description varchar(255),IsAllowNegativeBalance int,RecordStatus int,CONSTRAINT LeaveTypes_PK PRIMARY KEY (LeaveTypeId))";
                        eTime_ExecuteNonQueryWithTransaction(strSQLCommand, tran);

                        // As in the Access branch, this seed row stores 0 in
                        // IsAllowNegativeBalance.
                        strSQLCommand = "Insert into LeaveTypes(LeaveTypeName,LeaveTypeCode,CarryForwardLimit,Gender,YearlyLimit,Description,IsAllowNegativeBalance,RecordStatus)  values('Restricted Holiday','RHO',0,'All',5,'',0,1)";
                        eTime_ExecuteNonQueryWithTransaction(strSQLCommand, tran);

                        // In an int column, the -1 is stored as the integer -1, matching the value
                        // Access stores for True in the other branch.
                        strSQLCommand = "Insert into LeaveTypes(LeaveTypeName,LeaveTypeCode,CarryForwardLimit,Gender,YearlyLimit,Description,IsAllowNegativeBalance,RecordStatus)  values('Comp Off','COFF',0,'All',0,'',-1,1)";
                        eTime_ExecuteNonQueryWithTransaction(strSQLCommand, tran);

                        strSQLCommand = "Insert into LeaveTypes(LeaveTypeName,LeaveTypeCode,CarryForwardLimit,Gender,YearlyLimit,Description,IsAllowNegativeBalance,RecordStatus)  values('Casual Leave','CL',5,'All',10,'',-1,1)";
                        eTime_ExecuteNonQueryWithTransaction(strSQLCommand, tran);

                        strSQLCommand = "Insert into LeaveTypes(LeaveTypeName,LeaveTypeCode,CarryForwardLimit,Gender,YearlyLimit,Description,IsAllowNegativeBalance,RecordStatus)  values('Paid Leave','PL',5,'All',10,'',-1,1)";
                        eTime_ExecuteNonQueryWithTransaction(strSQLCommand, tran);

                        strSQLCommand = "Insert into LeaveTypes(LeaveTypeName,LeaveTypeCode,CarryForwardLimit,Gender,YearlyLimit,Description,IsAllowNegativeBalance,RecordStatus)  values('Sick Leave','SL',0,'All',10,'',-1,1)";
                        eTime_ExecuteNonQueryWithTransaction(strSQLCommand, tran);

                        // The same two deletes as in the Access branch empty the leave history and
                        // balances.
                        strSQLCommand = "Delete from EmployeeLeaveEntries";
                        eTime_ExecuteNonQueryWithTransaction(strSQLCommand, tran);
                        strSQLCommand = "Delete from EmployeesLeavesBalance";
                        eTime_ExecuteNonQueryWithTransaction(strSQLCommand, tran);
                    }
                    // The version row is updated last inside the transaction, so it is committed
                    // only if every earlier statement succeeded. After a rollback the stored
                    // version still reads 5.3, and the version check matches again on the next
                    // call.
                    strSQLCommand = "Update MasterSettings set Version='Pelvalio Smart Office Suite 5.4'";
                    eTime_ExecuteNonQueryWithTransaction(strSQLCommand, tran);
                    // The caller's MasterDetail is passed by ref and receives the new version
                    // string here, before the commit.
                    objMasterDetail.Version = "Pelvalio Smart Office Suite 5.4";
                    tran.Commit();

                }
                catch (Exception ex)
                {
                    // The exception message is returned instead of thrown, so the caller sees
                    // failure only as a non-empty string. An empty string covers both a skipped
                    // step and a committed one.
                    tran.Rollback();
                    return ex.Message;
                }
            }
            return "";
        }
        /// <summary>
        /// Moves 5.4 to 5.5 by adding two AttendanceLogs columns, a partial-day flag and a text
        /// column for punch records. Nothing is written to the new columns, so existing rows hold
        /// NULL in them.
        /// </summary>
        private string OfficeSuite54to55(ref MasterDetail objMasterDetail)
        {
            string strSQLCommand = string.Empty;
            string sVersion = "";
            strSQLCommand = "Select Version from MasterSettings";
            sVersion = eTime_ExecuteScalar(strSQLCommand).ToString();
            if (sVersion.Equals("Pelvalio Smart Office Suite 5.4"))
            {
                // BeginTransaction sits outside the try, as in the previous step, so an exception
                // from it propagates to the caller.
                OleDbTransaction tran = objOleDbConnection.BeginTransaction();
                try
                {
                    if (DatabaseType == "MS Access")
                    {
                        // Access Text and server varchar(500) are the two storage forms of
                        // ReportPunchRecords. Values longer than 500 characters fit only the
                        // Access form if the Text type there is wider.
                        strSQLCommand = "ALTER TABLE AttendanceLogs ADD IsPartialDay YesNo,ReportPunchRecords Text";
                        eTime_ExecuteNonQueryWithTransaction(strSQLCommand, tran);

                    }
                    else
                    {
                        strSQLCommand = "ALTER TABLE AttendanceLogs ADD IsPartialDay int,ReportPunchRecords varchar(500)";
                        eTime_ExecuteNonQueryWithTransaction(strSQLCommand, tran);
                    }
                    // The version is stamped last, so a failure in the ALTER leaves 5.4 in place
                    // for a retry.
                    strSQLCommand = "Update MasterSettings set Version='Pelvalio Smart Office Suite 5.5'";
                    eTime_ExecuteNonQueryWithTransaction(strSQLCommand, tran);
                    objMasterDetail.Version = "Pelvalio Smart Office Suite 5.5";
                    tran.Commit();
                }
                catch (Exception ex)
                {
                    tran.Rollback();
                    return ex.Message;
                }
            }
            return "";
        }
        /// <summary>
        /// Moves 5.5 to 5.6. It adds ForSinglePunch to Categories and resets IsNeglectLastInPunch
        /// on every category in the same update.
        /// </summary>
        private string OfficeSuite55to56(ref MasterDetail objMasterDetail)
        {
            string strSQLCommand = string.Empty;
            string sVersion = "";
            strSQLCommand = "Select Version from MasterSettings";
            sVersion = eTime_ExecuteScalar(strSQLCommand).ToString();
            if (sVersion.Equals("Pelvalio Smart Office Suite 5.5"))
            {
                OleDbTransaction tran = objOleDbConnection.BeginTransaction();
                try
                {
                    if (DatabaseType == "MS Access")
                    {
                        strSQLCommand = "ALTER TABLE Categories ADD ForSinglePunch Text";
                        eTime_ExecuteNonQueryWithTransaction(strSQLCommand, tran);
                        // Every existing category gets 'In punch + 1 mins' and has
                        // IsNeglectLastInPunch cleared. This UPDATE relies on IsNeglectLastInPunch
                        // already existing in Categories, since this step does not add it.
                        strSQLCommand = "update Categories set ForSinglePunch='In punch + 1 mins',IsNeglectLastInPunch=false";
                        eTime_ExecuteNonQueryWithTransaction(strSQLCommand, tran);
                    }
                    else
                    {
                        strSQLCommand = "ALTER TABLE Categories ADD ForSinglePunch varchar(500)";
                        eTime_ExecuteNonQueryWithTransaction(strSQLCommand, tran);

                        // The server branch writes 0 where the Access branch writes false, because
                        // the flag is an int column there.
                        strSQLCommand = "update Categories set ForSinglePunch='In punch + 1 mins',IsNeglectLastInPunch=0";
                        eTime_ExecuteNonQueryWithTransaction(strSQLCommand, tran);

                    }
                    strSQLCommand = "Update MasterSettings set Version='Pelvalio Smart Office Suite 5.6'";
                    eTime_ExecuteNonQueryWithTransaction(strSQLCommand, tran);
                    objMasterDetail.Version = "Pelvalio Smart Office Suite 5.6";
                    tran.Commit();
                }
                catch (Exception ex)
                {
                    tran.Rollback();
                    return ex.Message;
                }
            }
            return "";
        }
        /// <summary>
        /// Moves 5.6 to 5.7. It creates an EmployeeFamilyMember table keyed to EmployeeId and a
        /// CustomizeReport table holding one seeded report layout.
        /// </summary>
        private string OfficeSuite56to57(ref MasterDetail objMasterDetail)
        {
            string strSQLCommand = string.Empty;

            string sVersion = "";
            strSQLCommand = "Select Version from MasterSettings";
            sVersion = eTime_ExecuteScalar(strSQLCommand).ToString();
            if (sVersion.Equals("Pelvalio Smart Office Suite 5.6"))
            {
                OleDbTransaction tran = objOleDbConnection.BeginTransaction();

                try
                {
                    if (DatabaseType == "MS Access")
                    {
                        // DateOfBirth is stored as Text rather than a date type, so dates go in
                        // and out as strings. The three Is* flags are YesNo here and int in the
                        // server branch.
                        strSQLCommand = "CREATE TABLE EmployeeFamilyMember (EmployeeFamilyMemberId AUTOINCREMENT Not Null Primary key,EmployeeId Number,IsNominated YesNo,IsDependent YesNo,IsCoveredUnderMediclaim YesNo,Name Text,DateOfBirth Text,Nationality Text,Gender Text,BloodGroup Text,Profession Text,Relationship Text,MedicalHistory Text)";
                        eTime_ExecuteNonQueryWithTransaction(strSQLCommand, tran);

                        // CustomizeReport has two group columns and 31 field columns, and each
                        // field column holds one packed string, so its column count must match the
                        // values list in the insert below.
                        strSQLCommand = "CREATE TABLE CustomizeReport (CustomizeReportId AUTOINCREMENT Not Null Primary key,Group1 Text,Group2 Text,Field1 Text,Field2 Text,Field3 Text,Field4 Text,Field5 Text,Field6 Text,Field7 Text,Field8 Text,Field9 Text,Field10 Text,Field11 Text,Field12 Text,Field13 Text,Field14 Text,Field15 Text,Field16 Text,Field17 Text,Field18 Text,Field19 Text,Field20 Text,Field21 Text,Field22 Text,Field23 Text,Field24 Text,Field25 Text,Field26 Text,Field27 Text,Field28 Text,Field29 Text,Field30 Text,Field31 Text)";
                        eTime_ExecuteNonQueryWithTransaction(strSQLCommand, tran);

                        // Each FieldN value packs three '$'-separated parts: the text false, a
                        // column key, and a display label. For example,
                        // 'false$EmployeeCode$Employee Code' splits into false, EmployeeCode and
                        // Employee Code. Group1 and Group2 are seeded with AttendanceDate and
                        // DepartmentSName.
                        strSQLCommand = "Insert Into CustomizeReport(Group1,Group2,Field1,Field2,Field3,Field4,Field5,Field6,Field7,Field8,Field9,Field10,Field11,Field12,Field13,Field14,Field15,Field16,Field17,Field18,Field19,Field20,Field21,Field22,Field23,Field24,Field25,Field26,Field27,Field28,Field29,Field30,Field31) values('AttendanceDate','DepartmentSName','false$AttendanceDate$Attendance Date','false$EmployeeCode$Employee Code','false$EmployeeName$Employee Name','false$DepartmentSName$Department','false$Designation$Designation','false$DOJ$DOJ','false$DOR$DOR','false$EmployementType$EmployementType','false$Location$Location','false$Grade$Grade','false$Team$Team','false$ShiftName$Shift Name','false$ShiftCode$Shift Code','false$BeginTime$Begin Time','false$EndTime$End Time','false$InTime$In Time','false$OutTime$Out Time','false$Duration$Duration','false$LateBy$LateBy','false$EarlyBy$EarlyBy','false$LeaveType$LeaveType','false$LeaveStatus$Leave Status','false$LeaveRemarks$Leave Remarks','false$IsonSpecialOff$IsonSpecialOff','false$PunchRecords$Punch Records','false$P1Status$P1Status','false$P2Status$P2Status','false$P3Status$P3Status','false$OverTime$Over Time','false$AttStatus$Att Status','false$StatusCode$Status Code')";
                        eTime_ExecuteNonQueryWithTransaction(strSQLCommand, tran);


                    }
                    else
                    {
                        // The server form uses identity(1,1) with a named primary key constraint,
                        // and widens every text column to varchar(255).
                        strSQLCommand = "CREATE TABLE EmployeeFamilyMember (EmployeeFamilyMemberId  Int identity(1,1),EmployeeId int,IsNominated int,IsDependent int,IsCoveredUnderMediclaim int,Name varchar(255),DateOfBirth varchar(255),Nationality varchar(255),Gender varchar(255),BloodGroup varchar(255),Profession varchar(255),Relationship varchar(255),MedicalHistory varchar(255),CONSTRAINT EmployeeFamilyMember_PK PRIMARY KEY (EmployeeFamilyMemberId))";
                        eTime_ExecuteNonQueryWithTransaction(strSQLCommand, tran);


                        strSQLCommand = "CREATE TABLE CustomizeReport (CustomizeReportId Int identity(1,1),Group1 varchar(255),Group2 varchar(255),Field1 varchar(255),Field2 varchar(255),Field3 varchar(255),Field4 varchar(255),Field5 varchar(255),Field6 varchar(255),Field7 varchar(255),Field8 varchar(255),Field9 varchar(255),Field10 varchar(255),Field11 varchar(255),Field12 varchar(255),Field13 varchar(255),Field14 varchar(255),Field15 varchar(255),Field16 varchar(255),Field17 varchar(255),Field18 varchar(255),Field19 varchar(255),Field20 varchar(255),Field21 varchar(255),Field22 varchar(255),Field23 varchar(255),Field24 varchar(255),Field25 varchar(255),Field26 varchar(255),Field27 varchar(255),Field28 varchar(255),Field29 varchar(255),Field30 varchar(255),Field31 varchar(255),CONSTRAINT CustomizeReport_PK PRIMARY KEY (CustomizeReportId))";

                        eTime_ExecuteNonQueryWithTransaction(strSQLCommand, tran);


                        // The server branch seeds one CustomizeReport row in the same packed form,
                        // with the same two group values.
                        strSQLCommand = "Insert Into CustomizeReport(Group1,Group2,Field1,Field2,Field3,Field4,Field5,Field6,Field7,Field8,Field9,Field10,Field11,Field12,Field13,Field14,Field15,Field16,Field17,Field18,Field19,Field20,Field21,Field22,Field23,Field24,Field25,Field26,Field27,Field28,Field29,Field30,Field31) values('AttendanceDate','DepartmentSName','false$AttendanceDate$Attendance Date','false$EmployeeCode$Employee Code','false$EmployeeName$Employee Name','false$DepartmentSName$Department','false$Designation$Designation','false$DOJ$DOJ','false$DOR$DOR','false$EmployementType$EmployementType','false$Location$Location','false$Grade$Grade','false$Team$Team','false$ShiftName$Shift Name','false$ShiftCode$Shift Code','false$BeginTime$Begin Time','false$EndTime$End Time','false$InTime$In Time','false$OutTime$Out Time','false$Duration$Duration','false$LateBy$LateBy','false$EarlyBy$EarlyBy','false$LeaveType$LeaveType','false$LeaveStatus$Leave Status','false$LeaveRemarks$Leave Remarks','false$IsonSpecialOff$IsonSpecialOff','false$PunchRecords$Punch Records','false$P1Status$P1Status','false$P2Status$P2Status','false$P3Status$P3Status','false$OverTime$Over Time','false$Status$Status','false$StatusCode$StatusCode')";
                        eTime_ExecuteNonQueryWithTransaction(strSQLCommand, tran);


                    }
                    // As in the earlier steps, the version stamp comes after every table is
                    // created and seeded, so it reaches the database only if all of them succeed.
                    strSQLCommand = "Update MasterSettings set Version='Pelvalio Smart Office Suite 5.7'";
                    eTime_ExecuteNonQueryWithTransaction(strSQLCommand, tran);
                    objMasterDetail.Version = "Pelvalio Smart Office Suite 5.7";
                    tran.Commit();

                }
                catch (Exception ex)
                {
                    tran.Rollback();
                    return ex.Message;
                }
            }
            return "";
        }
        /// <summary>
        /// Moves 5.7 to 5.8. It creates job-title, vacancy and candidate tables, customer, project
        /// and activity tables, weekly timesheet tables and training tables, and adds SMS and
        /// leave-year columns to three existing tables.
        /// </summary>
        private string OfficeSuite57to58(ref MasterDetail objMasterDetail)
        {
            string strSQLCommand = string.Empty;
            string sVersion = "";
            strSQLCommand = "Select Version from MasterSettings";
            sVersion = eTime_ExecuteScalar(strSQLCommand).ToString();
            if (sVersion.Equals("Pelvalio Smart Office Suite 5.7"))
            {
                // Unlike the earlier steps, this transaction is disposed in the finally block,
                // after either the commit or the rollback.
                OleDbTransaction tran = objOleDbConnection.BeginTransaction();
                try
                {
                    if (DatabaseType == "MS Access")
                    {
                        strSQLCommand = "CREATE TABLE JobTitles (JobTitleId AUTOINCREMENT Not Null Primary key,JobTitleName Text,Description Text)";
                        eTime_ExecuteNonQueryWithTransaction(strSQLCommand, tran);

                        // Vacancies.JobTitleId and Candidates.VacancyId are plain number columns
                        // with no foreign key constraint, so the links rest on application code.
                        strSQLCommand = "CREATE TABLE Vacancies (VacancyId AUTOINCREMENT Not Null Primary key,JobTitleId Number,VacancyName Text,HiringManagerId Number,NumberOfPosition Number,Description Text,IsActive YesNo)";
                        eTime_ExecuteNonQueryWithTransaction(strSQLCommand, tran);

                        strSQLCommand = "CREATE TABLE Candidates (CandidateId AUTOINCREMENT Not Null Primary key,VacancyId Number,CandidateStatus Text,CandidateName Text,Address Text,City Text,State Text,ZipCode Text,Country Text,MobileNumber Text,eMail Text,Keywords Text,Comment Text,DateOfApplication DateTime,MaritialStatus Text)";
                        eTime_ExecuteNonQueryWithTransaction(strSQLCommand, tran);

                        strSQLCommand = "CREATE TABLE Customers (CustomerId AUTOINCREMENT Not Null Primary key,CustomerName Text,Description Text)";
                        eTime_ExecuteNonQueryWithTransaction(strSQLCommand, tran);
                        // Projects carries CustomerId and ProjectActivity carries ProjectId, so
                        // the chain runs Customers to Projects to ProjectActivity through plain id
                        // columns.
                        strSQLCommand = "CREATE TABLE Projects (ProjectId AUTOINCREMENT Not Null Primary key,CustomerId Number,ProjectName Text,ProjectAdminId Number,Description Text)";
                        eTime_ExecuteNonQueryWithTransaction(strSQLCommand, tran);

                        strSQLCommand = "CREATE TABLE ProjectActivity (ProjectActivityId  AUTOINCREMENT Not Null Primary key,ProjectId Number,ActivityName Text,Description Text)";
                        eTime_ExecuteNonQueryWithTransaction(strSQLCommand, tran);

                        // Each EmployeesTimeSheet row spans StartDate to EndDate for one employee.
                        // TimeSheetHours rows point to it through EmployeesTimeSheetId and hold
                        // one hour value per weekday for a project activity.
                        strSQLCommand = "CREATE TABLE EmployeesTimeSheet (EmployeesTimeSheetId   AUTOINCREMENT Not Null Primary key,EmployeeId Number,StartDate DateTime,EndDate DateTime)";
                        eTime_ExecuteNonQueryWithTransaction(strSQLCommand, tran);

                        // The hour columns are Number in Access but Int in the server branch, so
                        // fractional hours survive only where the Access Number type keeps them.
                        strSQLCommand = "CREATE TABLE TimeSheetHours (TimeSheetHoursId   AUTOINCREMENT Not Null Primary key,EmployeesTimeSheetId Number,ProjectId Number,ProjectActivityId Number,MondayHour Number,TuesdayHour Number,WednesdayHour Number,ThursdayHour Number,FridayHour Number,SaturdayHour Number,SundayHour Number)";
                        eTime_ExecuteNonQueryWithTransaction(strSQLCommand, tran);

                        // CompanyId and CoordinatorId are plain number columns. TrainingTime is
                        // stored as text, separate from the DateSchedule date.
                        strSQLCommand = "CREATE TABLE Training (TrainingId  AUTOINCREMENT Not Null Primary key,CourseName Text,CompanyId Number,DateSchedule DateTime,CoordinatorId Number,Status Text,TrainingTime Text,Location Text, Description Text)";
                        eTime_ExecuteNonQueryWithTransaction(strSQLCommand, tran);

                        strSQLCommand = "CREATE TABLE EmployeeTraining (EmployeeTrainingId AUTOINCREMENT Not Null Primary key,TrainingId Number,EmployeeId Number,Status Text)";
                        eTime_ExecuteNonQueryWithTransaction(strSQLCommand, tran);

                        // The three added columns get no backfill, so existing SMSSettings,
                        // DeviceLogs and EmployeesLeavesBalance rows hold NULL in them after this
                        // step.
                        strSQLCommand = "ALTER TABLE SMSSettings ADD IsAllInOutPunches YesNo";
                        eTime_ExecuteNonQueryWithTransaction(strSQLCommand, tran);

                        strSQLCommand = "ALTER TABLE DeviceLogs ADD SMSFlag YesNo";
                        eTime_ExecuteNonQueryWithTransaction(strSQLCommand, tran);

                        strSQLCommand = "ALTER TABLE EmployeesLeavesBalance ADD LeaveYear Number,LeaveLapse Number";
                        eTime_ExecuteNonQueryWithTransaction(strSQLCommand, tran);
                    }
                    else
                    {
                        // Server-side text columns here are mostly varchar(50), with varchar(500)
                        // for Description, Address, Keywords and Comment. Longer input would not
                        // fit.
                        strSQLCommand = "CREATE TABLE JobTitles (JobTitleId Int identity(1,1),JobTitleName varchar(50),Description varchar(500),CONSTRAINT JobTitle_PK PRIMARY KEY (JobTitleId))";
                        eTime_ExecuteNonQueryWithTransaction(strSQLCommand, tran);

                        strSQLCommand = "CREATE TABLE Vacancies (VacancyId Int identity(1,1),JobTitleId int,VacancyName varchar(50),HiringManagerId int,NumberOfPosition int,Description varchar(500),IsActive int,CONSTRAINT Vacancies_PK PRIMARY KEY (VacancyId))";
                        eTime_ExecuteNonQueryWithTransaction(strSQLCommand, tran);

                        strSQLCommand = "CREATE TABLE Candidates (CandidateId Int identity(1,1),VacancyId int,CandidateStatus varchar(50),CandidateName varchar(50),Address varchar(500),City varchar(50),State varchar(50),ZipCode varchar(50),Country varchar(50),MobileNumber varchar(50),eMail varchar(50),Keywords varchar(500),Comment varchar(500),DateOfApplication DateTime,MaritialStatus varchar(50))";
                        eTime_ExecuteNonQueryWithTransaction(strSQLCommand, tran);

                        strSQLCommand = "CREATE TABLE Customers (CustomerId Int identity(1,1),CustomerName varchar(50),Description varchar(500),CONSTRAINT Customers_PK PRIMARY KEY (CustomerId))";
                        eTime_ExecuteNonQueryWithTransaction(strSQLCommand, tran);
                        strSQLCommand = "CREATE TABLE Projects (ProjectId Int identity(1,1),CustomerId int,ProjectName varchar(50),ProjectAdminId int,Description varchar(500),CONSTRAINT Projects_PK PRIMARY KEY (ProjectId))";
                        eTime_ExecuteNonQueryWithTransaction(strSQLCommand, tran);

                        strSQLCommand = "CREATE TABLE ProjectActivity (ProjectActivityId Int identity(1,1),ProjectId int,ActivityName varchar(50),Description varchar(500),CONSTRAINT ProjectActivity_PK PRIMARY KEY (ProjectActivityId))";
                        eTime_ExecuteNonQueryWithTransaction(strSQLCommand, tran);

                        strSQLCommand = "CREATE TABLE EmployeesTimeSheet (EmployeesTimeSheetId   Int identity(1,1),EmployeeId Int,StartDate DateTime,EndDate DateTime,CONSTRAINT EmployeesTimeSheet_PK PRIMARY KEY (EmployeesTimeSheetId))";
                        eTime_ExecuteNonQueryWithTransaction(strSQLCommand, tran);

                        strSQLCommand = "CREATE TABLE TimeSheetHours (TimeSheetHoursId   Int identity(1,1),EmployeesTimeSheetId Int,ProjectId Int,ProjectActivityId Int,MondayHour Int,TuesdayHour Int,WednesdayHour Int,ThursdayHour Int,FridayHour Int,SaturdayHour Int,SundayHour Int,CONSTRAINT TimeSheetHours_PK PRIMARY KEY (TimeSheetHoursId))";
                        eTime_ExecuteNonQueryWithTransaction(strSQLCommand, tran);

                        // Training uses the same column layout as the Access branch, with
                        // DateSchedule as DateTime and the constraint Training_PK as its key.
                        strSQLCommand = "CREATE TABLE Training (TrainingId Int identity(1,1),CourseName varchar(50),CompanyId int,DateSchedule DateTime,CoordinatorId int,Status varchar(50),TrainingTime varchar(50),Location varchar(50), Description varchar(500),CONSTRAINT Training_PK PRIMARY KEY (TrainingId))";
                        eTime_ExecuteNonQueryWithTransaction(strSQLCommand, tran);

                        strSQLCommand = "CREATE TABLE EmployeeTraining (EmployeeTrainingId Int identity(1,1),TrainingId int,EmployeeId int,Status Varchar(50),CONSTRAINT EmployeeTraining_PK PRIMARY KEY (EmployeeTrainingId))";
                        eTime_ExecuteNonQueryWithTransaction(strSQLCommand, tran);

                        strSQLCommand = "ALTER TABLE SMSSettings ADD IsAllInOutPunches int";
                        eTime_ExecuteNonQueryWithTransaction(strSQLCommand, tran);

                        strSQLCommand = "ALTER TABLE DeviceLogs ADD SMSFlag int";
                        eTime_ExecuteNonQueryWithTransaction(strSQLCommand, tran);

                        // LeaveYear and LeaveLapse are added to the balance table without values.
                        // Any code that filters balances by year must allow for NULL on rows
                        // created before 5.8.
                        strSQLCommand = "ALTER TABLE EmployeesLeavesBalance ADD LeaveYear Int,LeaveLapse Int";
                        eTime_ExecuteNonQueryWithTransaction(strSQLCommand, tran);
                    }

                    // The version stamp is again the last statement before the commit, so a
                    // failure in any of the table creations leaves 5.7 stored for the next
                    // attempt.
                    strSQLCommand = "Update MasterSettings set Version='Pelvalio Smart Office Suite 5.8'";
                    eTime_ExecuteNonQueryWithTransaction(strSQLCommand, tran);
                    objMasterDetail.Version = "Pelvalio Smart Office Suite 5.8";
                    tran.Commit();
                }

                catch (Exception ex)
                {
                    // A failed step is rolled back and its exception message is returned. The
                    // finally block then still disposes the transaction.
                    tran.Rollback();
                    return ex.Message;
                }
                finally
                {
                    tran.Dispose();
                }
            }
            // Reached after a commit or when the stored version is not 5.7, so an empty string
            // means success or skip, never failure.
            return "";
        }
    }
}
