/*
 * Checks application users and employee self-service users against the SystemUsers and Employees
 * tables, filling the caller's objects through ref parameters, and brings the database schema
 * forward one release at a time. After a user login succeeds, UserLogin and
 * UserLoginForSMSAndTaskManager run a fixed chain of OfficeSuite steps. Each step reads the
 * Version text in MasterSettings and acts only when that text matches its own starting version, so
 * a database several releases behind is moved forward in order within one call. Each step runs its
 * changes and its version update in one transaction on objOleDbConnection and returns the
 * exception message on failure, which stops the rest of the chain. ESSEmployeeLogin loads one
 * employee row, then the employees reporting to that employee and, through LoadReportingManager,
 * that employee's managers.
 */
using System;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.OleDb;
using eTimeMate;
using eTimeMate_Library;

namespace eTimeMate_Library.Data_Access_Layler
{
    //This class contains the USER LOGIN/AUTHORIZED  functions code
    public partial class LoginManagement : DatabaseGlobal
    {

        //Checks the user login and upgrades the database; returns an error message or an empty string
        public string UserLogin(ref ClassObj.SystemUser objSystemUser, ref ClassObj.MasterDetail objMasterDetail, bool IsWeb = false)
        {
            // IsWebApplication is set through the class name, so it is a static member of
            // DatabaseGlobal. The value therefore applies to every later database call in the
            // process, not just this login, until another login call changes it.
            DatabaseGlobal.IsWebApplication = IsWeb;
            // Stays empty unless an upgrade step fails. An empty return therefore covers success,
            // rejected credentials (objSystemUser set to null) and a failed license check
            // (objSystemUser left as passed in), so callers must inspect both objects as well.
            string CurrentVersion = "";
            //CheckLicenseKey method is defined in DatabaseGlobal Class
            CheckLicenseKey(ref objMasterDetail);
            // Login goes ahead for a trial install, or when all three checks that CheckLicenseKey
            // stored in objMasterDetail passed. Otherwise nothing below runs and an empty string
            // is returned, so the caller has to read those flags to tell this case apart from
            // success.
            if (objMasterDetail.IsTrialVersion == true || (objMasterDetail.IsValidLicenseKey == true && objMasterDetail.IsValidEmployeeCount == true && objMasterDetail.IsValidDeviceCount == true))
            {
                string tSQL = string.Empty;
                // Name and password must both match the stored text. EscapeSqlText doubles each
                // quote, so a value such as it's becomes it''s inside the literal. A null value
                // becomes an empty literal, because concatenating null with a string yields empty
                // text.
                tSQL = " Select * from SystemUsers where LoginName='" + EscapeSqlText(objSystemUser.LoginName) + "' and LoginPassword='" + EscapeSqlText(objSystemUser.LoginPassword) + "'";
                OleDbDataReader dr = eTime_ExecuteReader(tSQL);
                // HasRows is tested before any read. When nothing matches, the ref parameter is
                // set to null, which is how the caller learns the credentials were rejected, and
                // the upgrade chain is skipped.
                if (!dr.HasRows)
                {
                    objSystemUser = null;
                    dr.Close();
                }
                else
                {
                    // Only the first matching row is used. Convert.ToInt16 throws on DBNull or on
                    // a value outside -32768 to 32767, and that exception leaves this method
                    // unhandled.
                    dr.Read();
                    objSystemUser.IsAdmin = Convert.ToInt16(dr["IsAdmin"]);
                    objSystemUser.RoleName = Convert.ToString(dr["RoleName"]);
                    objSystemUser.UserId = Convert.ToInt16(dr["UserId"]);
                    // Each reader is closed before the variable is reused for the next query, so
                    // only one reader from this method is open at a time.
                    dr.Close();
                    // Both lists are created anew, replacing any ids the caller's object already
                    // held. A user with no company or permission rows gets an empty list, not
                    // null.
                    objSystemUser.CompanyIds = new System.Collections.ArrayList();
                    // UserId comes from the row just read and is numeric, so it is concatenated
                    // without quotes.
                    tSQL = " Select * from UserCompanies where UserId=" + objSystemUser.UserId;
                    dr = eTime_ExecuteReader(tSQL);
                    while (dr.Read())
                    {
                        objSystemUser.CompanyIds.Add(Convert.ToInt16(dr["CompanyId"]));
                    }
                    dr.Close();
                    objSystemUser.PermissionIds = new System.Collections.ArrayList();
                    // Only PermissionId is read. The inner join leaves out any UserPermissions row
                    // whose id has no Permissions entry.
                    tSQL = "SELECT UserPermissions.UserId,Permissions.PermissionId, Permissions.Permission FROM UserPermissions INNER JOIN Permissions ON UserPermissions.PermissionId = Permissions.PermissionId where UserId=" + objSystemUser.UserId;
                    dr = eTime_ExecuteReader(tSQL);
                    while (dr.Read())
                    {
                        objSystemUser.PermissionIds.Add(Convert.ToInt16(dr["PermissionId"]));
                    }
                    dr.Close();

                    // Each step reads the stored Version itself and returns an empty string both
                    // when the version doesn't match and when it has upgraded. Example: for a
                    // database at 5.2 the first two steps return empty without changes, the third
                    // moves it to 5.3, and the next step then sees 5.3 and carries on. A new step
                    // must be added at the end of the chain, in version order.
                    CurrentVersion = OfficeSuite50to51(ref objMasterDetail);

                    // A non-empty value is the error message from a failed step. Every following
                    // check then skips its step, so the remaining upgrades wait for the next
                    // login.
                    if (CurrentVersion == "")
                        CurrentVersion = OfficeSuite51to52(ref objMasterDetail);

                    if (CurrentVersion == "")
                        CurrentVersion = OfficeSuite52to53(ref objMasterDetail);

                    if (CurrentVersion == "")
                        CurrentVersion = OfficeSuite53to54(ref objMasterDetail);

                    if (CurrentVersion == "")
                        CurrentVersion = OfficeSuite54to55(ref objMasterDetail);

                    if (CurrentVersion == "")
                        CurrentVersion = OfficeSuite55to56(ref objMasterDetail);

                    if (CurrentVersion == "")
                        CurrentVersion = OfficeSuite56to57(ref objMasterDetail);

                    if (CurrentVersion == "")
                        CurrentVersion = OfficeSuite57to58(ref objMasterDetail);

                    if (CurrentVersion == "")
                        CurrentVersion = OfficeSuite58to59(ref objMasterDetail);

                    if (CurrentVersion == "")
                        CurrentVersion = OfficeSuite59to60(ref objMasterDetail);

                    if (CurrentVersion == "")
                        CurrentVersion = OfficeSuite60to61(ref objMasterDetail);
                    
                    if (CurrentVersion == "")
                        CurrentVersion = OfficeSuite61to62(ref objMasterDetail);
                    
                    if (CurrentVersion == "")
                        CurrentVersion = OfficeSuite62to63(ref objMasterDetail);

                    if (CurrentVersion == "")
                        CurrentVersion = OfficeSuite63to64(ref objMasterDetail);

                    if (CurrentVersion == "")
                        CurrentVersion = OfficeSuite64to65(ref objMasterDetail);

                    if (CurrentVersion == "")
                        CurrentVersion = OfficeSuite65to66(ref objMasterDetail);

                    if (CurrentVersion == "")
                        CurrentVersion = OfficeSuite66to67(ref objMasterDetail);

                    if (CurrentVersion == "")
                        CurrentVersion = OfficeSuite67to68(ref objMasterDetail);

                }
            }
            // Returns the first failure message from the chain, or an empty string.
            return CurrentVersion;
        }



        //Checks the user login and upgrades the database; returns an error message or an empty string
        public string UserLoginForSMSAndTaskManager(ref ClassObj.SystemUser objSystemUser, ref ClassObj.MasterDetail objMasterDetail, bool IsWeb = false)
        {
            // Sets the same shared static flag as UserLogin.
            DatabaseGlobal.IsWebApplication = IsWeb;
            // This entry point runs no license check, so the credential query and the upgrade
            // chain run whatever the license state is.
            string CurrentVersion = "";
            string tSQL = string.Empty;
            tSQL = "Select Version from MasterSettings";
            // The version is read before any upgrade runs. A step that succeeds, such as
            // OfficeSuite50to51, later overwrites objMasterDetail.Version with its new version
            // text.
            string Version = eTime_ExecuteScalar(tSQL).ToString();
            // The caller's copy has one fixed word of the stored text replaced by another. The
            // MasterSettings row itself is not changed.
            objMasterDetail.Version = Version.Replace("Pelvalio", "torraNia");

            // The credential query and the filling of objSystemUser match UserLogin, including
            // setting the object to null when nothing matches.
            tSQL = " Select * from SystemUsers where LoginName='" + EscapeSqlText(objSystemUser.LoginName) + "' and LoginPassword='" + EscapeSqlText(objSystemUser.LoginPassword) + "'";
            OleDbDataReader dr = eTime_ExecuteReader(tSQL);
            if (!dr.HasRows)
            {
                objSystemUser = null;
                dr.Close();
            }
            else
            {
                dr.Read();
                objSystemUser.IsAdmin = Convert.ToInt16(dr["IsAdmin"]);
                objSystemUser.RoleName = Convert.ToString(dr["RoleName"]);
                objSystemUser.UserId = Convert.ToInt16(dr["UserId"]);
                dr.Close();
                objSystemUser.CompanyIds = new System.Collections.ArrayList();
                tSQL = " Select * from UserCompanies where UserId=" + objSystemUser.UserId;
                dr = eTime_ExecuteReader(tSQL);
                while (dr.Read())
                {
                    objSystemUser.CompanyIds.Add(Convert.ToInt16(dr["CompanyId"]));
                }
                dr.Close();
                objSystemUser.PermissionIds = new System.Collections.ArrayList();
                tSQL = "SELECT UserPermissions.UserId,Permissions.PermissionId, Permissions.Permission FROM UserPermissions INNER JOIN Permissions ON UserPermissions.PermissionId = Permissions.PermissionId where UserId=" + objSystemUser.UserId;
                dr = eTime_ExecuteReader(tSQL);
                while (dr.Read())
                {
                    objSystemUser.PermissionIds.Add(Convert.ToInt16(dr["PermissionId"]));
                }
                dr.Close();

                // Runs the same ordered chain as UserLogin, stopping after OfficeSuite65to66, with
                // the same rule that the first non-empty result skips every later step.
                CurrentVersion = OfficeSuite50to51(ref objMasterDetail);

                if (CurrentVersion == "")
                    CurrentVersion = OfficeSuite51to52(ref objMasterDetail);
                if (CurrentVersion == "")
                    CurrentVersion = OfficeSuite52to53(ref objMasterDetail);
                if (CurrentVersion == "")
                    CurrentVersion = OfficeSuite53to54(ref objMasterDetail);
                if (CurrentVersion == "")
                    CurrentVersion = OfficeSuite54to55(ref objMasterDetail);
                if (CurrentVersion == "")
                    CurrentVersion = OfficeSuite55to56(ref objMasterDetail);
                if (CurrentVersion == "")
                    CurrentVersion = OfficeSuite56to57(ref objMasterDetail);
                if (CurrentVersion == "")
                    CurrentVersion = OfficeSuite57to58(ref objMasterDetail);
                if (CurrentVersion == "")
                    CurrentVersion = OfficeSuite58to59(ref objMasterDetail);
                if (CurrentVersion == "")
                    CurrentVersion = OfficeSuite59to60(ref objMasterDetail);
                if (CurrentVersion == "")
                    CurrentVersion = OfficeSuite60to61(ref objMasterDetail);
                if (CurrentVersion == "")
                    CurrentVersion = OfficeSuite61to62(ref objMasterDetail);
                if (CurrentVersion == "")
                    CurrentVersion = OfficeSuite62to63(ref objMasterDetail);
                if (CurrentVersion == "")
                    CurrentVersion = OfficeSuite63to64(ref objMasterDetail);
                if (CurrentVersion == "")
                    CurrentVersion = OfficeSuite64to65(ref objMasterDetail);
                if (CurrentVersion == "")
                    CurrentVersion = OfficeSuite65to66(ref objMasterDetail);
            }
            // Empty on success or rejected credentials, otherwise the first failure message.
            return CurrentVersion;
        }

        //The function to check the ESS User is valid or not 
        public void ESSEmployeeLogin(string LoginName, string LoginPassword, ref ClassObj.ESSEmployee objESSEmployee)
        {
            string tSQL = string.Empty;
            // The inner query joins each employee to its category, company and department and
            // keeps only rows with RecordStatus 1. The outer filter then matches name and
            // password. An employee whose category, company or department id has no matching row
            // is dropped by the inner joins and cannot log in.
            tSQL = "Select * from (SELECT EmployeeId, EmployeeName, EmployeeCode,StringCode,NumericCode, Designation, EmployeeCodeInDevice, EmployementType,IsRecieveNotification, Status,Location,Grade,Team,Gender,ShiftRotationMasterId,ReportTo,ShiftType,Remarks,DOJ,DOC,DOR,LoginName,LoginPassword, CategorySName, Categories.CategoryId, Companies.CompanyId, CompanySName,CompanyFName, Departments.DepartmentId, DepartmentSName,FatherName,MotherName,ResidentialAddress,PermanentAddress,ContactNo,Email,DOB,PlaceOfBirth,Nomenee1,Nomenee2,BloodGroup,WorkPlace,ExtensionNo,OfficialPhone,OfficialMobile,PersonaleMailID FROM ((Employees INNER JOIN Categories ON Employees.CategoryId = Categories.CategoryId) INNER JOIN Companies ON Employees.CompanyId = Companies.CompanyId) INNER JOIN Departments ON Employees.DepartmentId = Departments.DepartmentId where Employees.RecordStatus=1) A where LoginName='" + EscapeSqlText(LoginName) + "' and LoginPassword='" + EscapeSqlText(LoginPassword) + "'";
            OleDbDataReader dr = eTime_ExecuteReader(tSQL);
            // The method returns nothing, so setting the ref object to null is the only sign that
            // the credentials did not match.
            if (!dr.HasRows)
            {
                objESSEmployee = null;
                dr.Close();
            }
            else
            {
                // Only the first matching row is read.
                dr.Read();
                objESSEmployee.EmployeeId = Convert.ToInt16(dr["EmployeeId"]);
                objESSEmployee.CompanyId = Convert.ToInt16(dr["CompanyId"]);
                objESSEmployee.DepartmentId = Convert.ToInt16(dr["DepartmentId"]);
                objESSEmployee.CategoryId = Convert.ToInt16(dr["CategoryId"]);
                // Convert.ToInt16 throws on DBNull, so these id columns must hold values for any
                // employee who logs in. The 5.1 to 5.2 step sets ShiftRotationMasterId to 0 on
                // existing employees for this reason.
                objESSEmployee.ShiftRotationMasterId = Convert.ToInt16(dr["ShiftRotationMasterId"]);
                // A NULL column becomes the text '0' with its single quotes included. A non-null
                // value is copied unchanged and keeps the comma-wrapped id list that
                // LoadReportingManager parses.
                objESSEmployee.ReportTo = dr["ReportTo"] == DBNull.Value ? "'0'" : Convert.ToString(dr["ReportTo"]);

                // Convert.ToString turns DBNull into an empty string, so the text fields filled
                // below never come back null.
                objESSEmployee.CompanySName = Convert.ToString(dr["CompanySName"]);
                objESSEmployee.DepartmentSName = Convert.ToString(dr["DepartmentSName"]);
                objESSEmployee.CategorySName = Convert.ToString(dr["CategorySName"]);
                objESSEmployee.EmployeeName = Convert.ToString(dr["EmployeeName"]);
                objESSEmployee.EmployeeCode = Convert.ToString(dr["EmployeeCode"]);
                objESSEmployee.Gender = Convert.ToString(dr["Gender"]);
                objESSEmployee.Designation = Convert.ToString(dr["Designation"]);
                objESSEmployee.ShiftType = Convert.ToString(dr["ShiftType"]);
                objESSEmployee.EmployeeCodeInDevice = Convert.ToString(dr["EmployeeCodeInDevice"]);
                objESSEmployee.EmployementType = Convert.ToString(dr["EmployementType"]);

                objESSEmployee.FatherName = Convert.ToString(dr["FatherName"]);
                objESSEmployee.MotherName = Convert.ToString(dr["MotherName"]);
                objESSEmployee.ResidentialAddress = Convert.ToString(dr["ResidentialAddress"]);
                objESSEmployee.PermanentAddress = Convert.ToString(dr["PermanentAddress"]);
                objESSEmployee.ContactNo = Convert.ToString(dr["ContactNo"]);
                objESSEmployee.Email = Convert.ToString(dr["Email"]);
                // Date columns are stored as text produced by the conversion, which follows the
                // current culture's formatting.
                objESSEmployee.DOB = Convert.ToString(dr["DOB"]);
                objESSEmployee.DOJ = Convert.ToString(dr["DOJ"]);
                objESSEmployee.DOR = Convert.ToString(dr["DOR"]);
                objESSEmployee.DOC = Convert.ToString(dr["DOC"]);
                objESSEmployee.PlaceOfBirth = Convert.ToString(dr["PlaceOfBirth"]);
                objESSEmployee.Nomenee1 = Convert.ToString(dr["Nomenee1"]);
                objESSEmployee.Nomenee2 = Convert.ToString(dr["Nomenee2"]);
                objESSEmployee.Remarks = Convert.ToString(dr["Remarks"]);
                objESSEmployee.Location = Convert.ToString(dr["Location"]);
                objESSEmployee.BloodGroup = Convert.ToString(dr["BloodGroup"]);
                objESSEmployee.WorkPlace = Convert.ToString(dr["WorkPlace"]);
                objESSEmployee.ExtensionNo = Convert.ToString(dr["ExtensionNo"]);
                objESSEmployee.LoginName = Convert.ToString(dr["LoginName"]);
                objESSEmployee.LoginPassword = Convert.ToString(dr["LoginPassword"]);
                objESSEmployee.Grade = Convert.ToString(dr["Grade"]);
                objESSEmployee.Team = Convert.ToString(dr["Team"]);
                // IsRecieveNotification is converted to Int16 as well, so a NULL value here
                // throws.
                objESSEmployee.IsRecieveNotification = Convert.ToInt16(dr["IsRecieveNotification"]);

                objESSEmployee.OfficialPhone = Convert.ToString(dr["OfficialPhone"]);
                objESSEmployee.OfficialMobile = Convert.ToString(dr["OfficialMobile"]);
                objESSEmployee.PersonaleMailID = Convert.ToString(dr["PersonaleMailID"]);

                // Any list or table the object held before is replaced.
                objESSEmployee.ReportingEmployees = new ArrayList();
                dr.Close();
                // ReportTo holds ids wrapped in commas, so searching for a comma, the id and a
                // comma matches whole ids only. Example: for EmployeeId 5, a row with ',3,5,9,'
                // matches, while ',15,' does not.
                tSQL = " Select * from Employees where ReportTo like '%," + objESSEmployee.EmployeeId + ",%'";
                dr = eTime_ExecuteReader(tSQL);
                while (dr.Read())
                {
                    // Ids are stored here as strings, whereas ReportingManagers uses Int16 keys.
                    objESSEmployee.ReportingEmployees.Add(dr["EmployeeId"].ToString());
                }
                // The managers are loaded while this reader is still open, and this reader is
                // closed only afterwards.
                objESSEmployee.ReportingManagers = new Hashtable();
                LoadReportingManager(objESSEmployee.EmployeeId.ToString(), objESSEmployee);
                dr.Close();
            }

        }
        /// <summary>
        /// Fills objESSEmployee.ReportingManagers with the id and name of each employee listed in
        /// the given employee's ReportTo column. Example: ',3,7,' loses its first character to give
        /// '3,7,', then everything from its last comma to give '3,7', and splits into 3 and 7, each
        /// looked up by its own query. A NULL column reads as empty text and adds nothing, as do
        /// blank or '0' values. Because Hashtable keys must be unique, a repeated id in the list
        /// would make Add throw.
        /// </summary>
        private void LoadReportingManager(string ReportingEmployeeId, ClassObj.ESSEmployee objESSEmployee)
        {
            string tSQL = string.Empty;
            // The id is concatenated without quotes, so it must be numeric text. ESSEmployeeLogin
            // passes the Int16 EmployeeId.
            tSQL = " Select ReportTo from Employees where EmployeeId=" + ReportingEmployeeId;
            OleDbDataReader dr = eTime_ExecuteReader(tSQL);
            if (dr.Read())
            {
                string ReportTo = dr["ReportTo"].ToString();
                // Parsing expects a leading and a trailing comma: the first character and
                // everything from the last comma are removed before splitting.
                if (ReportTo.Trim() != "" && ReportTo != "0")
                {
                    ReportTo = ReportTo.Remove(0, 1);
                    ReportTo = ReportTo.Remove(ReportTo.LastIndexOf(','));
                    string[] MultipleReportTo = ReportTo.Split(',');
                    foreach (string ReportToId in MultipleReportTo)
                    {
                        tSQL = " Select * from Employees where EmployeeId=" + ReportToId;
                        // The reader from the previous query is closed before the variable takes a
                        // new one, beginning with the ReportTo lookup.
                        dr.Close();
                        dr = eTime_ExecuteReader(tSQL);
                        // A listed id with no Employees row is skipped without error.
                        if (dr.Read())
                            objESSEmployee.ReportingManagers.Add(Convert.ToInt16(dr["EmployeeId"]), Convert.ToString(dr["EmployeeName"]));                        
                    }
                }
            }
            // Closes whichever reader was opened last, on both the found and the not-found paths.
            dr.Close();
            dr.Dispose();
           
        }
        /// <summary>
        /// Upgrades 5.0 to 5.1 in one transaction. It creates SMSSettings with one default row,
        /// adds two flag columns to Shifts and sets them to 0, then records 5.1 in MasterSettings
        /// and in objMasterDetail. It returns empty when the database isn't at 5.0 or the upgrade
        /// commits, and the exception message after a rollback.
        /// </summary>
        private string OfficeSuite50to51(ref ClassObj.MasterDetail objMasterDetail)
        {
            string tSQL = string.Empty;
            string CurrentVersion = "";
            tSQL = "Select Version from MasterSettings";
            // The stored text is read on every call rather than taken from objMasterDetail, so an
            // upgrade made earlier in the same chain is seen here. Equals is exact and
            // case-sensitive, so any other text, even with an extra space, skips the step.
            CurrentVersion = eTime_ExecuteScalar(tSQL).ToString();
            if (CurrentVersion.Equals("Pelvalio Smart Office Suite 5.0"))
            {
                // Every statement below is given this transaction. When one throws, the rollback
                // leaves the version text at its old value, so the next login runs this step
                // again.
                OleDbTransaction objtransaction = objOleDbConnection.BeginTransaction();
                try
                {
                    // DatabaseType chooses the SQL dialect: the Access branch uses YesNo and Text
                    // column types, and the other branch uses int and varchar.
                    if (DatabaseGlobal.DatabaseType == "MS Access")
                        tSQL = "CREATE TABLE SMSSettings (IsSMSRequired YesNo,SMSText Text,IsFirstIn YesNo,FirstInCutOffTime Text,IsLastOut YesNo,LastOutCutOffTime Text,UserName Text,SMSPassword Text,SenderId Text)";
                    else
                        tSQL = "CREATE TABLE SMSSettings (IsSMSRequired int,SMSText varchar(255),IsFirstIn int,FirstInCutOffTime varchar(50),IsLastOut int,LastOutCutOffTime varchar(50),UserName varchar(50),SMSPassword varchar(50),SenderId varchar(50));";
                    eTime_ExecuteNonQueryWithTransaction(tSQL, objtransaction);
                    // Default SMS row. -1 is the Access value for Yes, and the int column of the
                    // other dialect stores it as plain -1.
                    tSQL = "insert into SMSSettings values(0,'This is a message text',-1,'11:00',0,'18:00','Pelvalio','Pelvalio','Pelvalio')";
                    eTime_ExecuteNonQueryWithTransaction(tSQL, objtransaction);
                    if (DatabaseGlobal.DatabaseType == "MS Access")
                        tSQL = "ALTER TABLE Shifts ADD IsPunchBeginDuration YesNo,IsPunchEndDuration YesNo";
                    else
                        tSQL = "ALTER TABLE Shifts ADD IsPunchBeginDuration int,IsPunchEndDuration int";
                    eTime_ExecuteNonQueryWithTransaction(tSQL, objtransaction);
                    // Every existing shift gets 0 in both new columns, so none is left NULL.
                    tSQL = "Update Shifts set IsPunchBeginDuration=0,IsPunchEndDuration=0";
                    eTime_ExecuteNonQueryWithTransaction(tSQL, objtransaction);
                    tSQL = "Update MasterSettings set Version='Pelvalio Smart Office Suite 5.1'";
                    eTime_ExecuteNonQueryWithTransaction(tSQL, objtransaction);
                    // Keeps the caller's copy in line with the text written to MasterSettings just
                    // above.
                    objMasterDetail.Version = "Pelvalio Smart Office Suite 5.1";
                    objtransaction.Commit();
                }
                catch (Exception Ex)
                {
                    objtransaction.Rollback();
                    // The error is returned as text rather than thrown, and the calling chain
                    // stops at the first non-empty result.
                    return Ex.Message;
                }
            }
            // The same empty result means both that the step did not apply and that it finished.
            return "";
        }
        /// <summary>
        /// Upgrades 5.1 to 5.2. It recreates UsersFP and adds DeviceCommands,
        /// ParallelDatabaseExportDetails, ShiftRoster and ShiftRosterShifts, adds columns to
        /// EmployeesBio, Devices, Employees and MasterSettings, seeds defaults and permission 84,
        /// and drops two DeviceLogs columns. The two dialect branches make largely the same changes
        /// in their own syntax.
        /// </summary>
        private string OfficeSuite51to52(ref ClassObj.MasterDetail objMasterDetail)
        {
            string tSQL = string.Empty;
            string CurrentVersion = "";
            tSQL = "Select Version from MasterSettings";
            CurrentVersion = eTime_ExecuteScalar(tSQL).ToString();
            if (CurrentVersion.Equals("Pelvalio Smart Office Suite 5.1"))
            {
                OleDbTransaction objtransaction = objOleDbConnection.BeginTransaction();
                try
                {
                    if (DatabaseGlobal.DatabaseType == "MS Access")
                    {
                        try // this is because Overlap Management after release.
                        {
                            // Errors in this block are ignored, so the rest of the step runs
                            // whatever happens to UsersFP here.
                            tSQL = "DROP TABLE UsersFP";
                            eTime_ExecuteNonQueryWithTransaction(tSQL, objtransaction);
                            tSQL = "CREATE TABLE UsersFP (UsersFPId AUTOINCREMENT Not Null Primary key,EmployeeCodeInDevice Text,BioVersion Text,FID Number,FingerPrint Memo)";
                            eTime_ExecuteNonQueryWithTransaction(tSQL, objtransaction);
                        }
                        catch (Exception ex) {}

                        tSQL = "ALTER TABLE EmployeesBio ADD DeviceId int";
                        eTime_ExecuteNonQueryWithTransaction(tSQL, objtransaction);

                        tSQL = "CREATE TABLE DeviceCommands (DeviceCommandId AUTOINCREMENT Not Null Primary key,Title Text,DeviceCommand Text,SerialNumber Text,Status Text,CreationDate Text,ExecutionDate Text)";
                        eTime_ExecuteNonQueryWithTransaction(tSQL, objtransaction);

                        tSQL = "CREATE TABLE ParallelDatabaseExportDetails (IsParallelDatabaseExport YesNo,DatabaseType  Text,Authentication Text,DatabaseServer Text,DatabaseName Text,UserName Text,DatabasePassword Text,ServiceName Text,PortNumber Text,FilePath Text,TableNameMappedField Text,EmployeeCodeMappedField Text,EmployeeCodeLength Text,IsEmployeeCodePrefix YesNo,EmployeeCodePrefixText Text,LogDateMappedField Text,LogDateFormat Text,PunchDirectionMappedField Text,PunchDirectionInName Text,PunchDirectionOutName Text,WorkCodeMappedField Text,DownloadDateMappedField Text,DownloadDateFormat Text,ReservedField1MappedField Text,ReservedField1MappedFieldValue Text,ReservedField2MappedField Text,ReservedField2MappedFieldValue Text,ReservedField3MappedField Text,ReservedField3MappedFieldValue Text)";
                        eTime_ExecuteNonQueryWithTransaction(tSQL, objtransaction);

                        // Only the first ten columns receive default values; the field-mapping
                        // columns are left NULL.
                        tSQL = "insert into ParallelDatabaseExportDetails(IsParallelDatabaseExport,DatabaseType,Authentication,DatabaseServer,DatabaseName,UserName,DatabasePassword,ServiceName,PortNumber,FilePath) values(0,'SQL Server','Windows Autentication','LocalHost','','pelvalio','pelvalio','XE','1521','')";
                        eTime_ExecuteNonQueryWithTransaction(tSQL, objtransaction);

                        tSQL = "ALTER TABLE Devices ADD IsRealTime YesNo,TransTimes Text,TransInterval Text,DeviceVendor Text";
                        eTime_ExecuteNonQueryWithTransaction(tSQL, objtransaction);

                        tSQL = "Update Devices set DeviceVendor ='Pelvalio'";
                        eTime_ExecuteNonQueryWithTransaction(tSQL, objtransaction);

                        // The Access branch writes Yes and No literals, where the other branch
                        // writes 1 and 0 to the same columns.
                        tSQL = "Update Companies Set CompanyIsVisible=Yes";
                        eTime_ExecuteNonQueryWithTransaction(tSQL, objtransaction);

                        // A positional insert: the three values must line up with the column order
                        // of Permissions.
                        tSQL = "insert into Permissions values(84,'ExportReport',84)";
                        eTime_ExecuteNonQueryWithTransaction(tSQL, objtransaction);
                        // Places the listed permissions, including the new 84, at the top level
                        // with ParentId 0.
                        tSQL = "update Permissions set ParentId=0 where PermissionId in(73,74,75,76,77,78,82,83,84)";
                        eTime_ExecuteNonQueryWithTransaction(tSQL, objtransaction);

                        // This branch resets AccessI without adding it first, so SystemUsers must
                        // already have that column.
                        tSQL = "Update SystemUsers Set AccessI=No";
                        eTime_ExecuteNonQueryWithTransaction(tSQL, objtransaction);

                        // The ShiftId columns are declared out of numeric order. Reads by column
                        // name are unaffected, but any positional read follows the order written
                        // here.
                        tSQL = "CREATE TABLE ShiftRoster(ShiftRotationMasterId AUTOINCREMENT NOT NULL Primary key,ShiftRotationMasterName Text,BeginDay DateTime,EndDay DateTime,SHIFTROTATIONTYPE Text,MondayShiftId int,TuesdayShiftId int,WednesdayShiftId int,ThursdayShiftId int,FridayShiftId int,SaturdayShiftId int,SundayShiftId int,ShiftId1 int,ShiftId2 int,ShiftId3 int,ShiftId4 int,ShiftId5 int,ShiftId6 int,ShiftId7 int,ShiftId8 int,ShiftId9 int,ShiftId10 int,ShiftId20 int,ShiftId19 int,ShiftId18 int,ShiftId17 int,ShiftId16 int,ShiftId15 int,ShiftId14 int,ShiftId13 int,ShiftId12 int,ShiftId11 int,ShiftId30 int,ShiftId29 int,ShiftId28 int,ShiftId27 int,ShiftId26 int,ShiftId25 int,ShiftId24 int,ShiftId23 int,ShiftId22 int,ShiftId21 int,ShiftId31 int,WeeklyOff1 int,WeeklyOff2 int,WeeklyOff1Day Text,WeeklyOff2Day Text,WeeklyOff2Occurrence Text)";
                        eTime_ExecuteNonQueryWithTransaction(tSQL, objtransaction);
                        tSQL = "CREATE TABLE ShiftRosterShifts (ShiftRosterShiftId  AUTOINCREMENT NOT NULL Primary key,ShiftRotationMasterId int,ShiftDate DateTime,ShiftId int)";
                        eTime_ExecuteNonQueryWithTransaction(tSQL, objtransaction);
                        tSQL = "ALTER TABLE Employees ADD ShiftRotationMasterId int";
                        eTime_ExecuteNonQueryWithTransaction(tSQL, objtransaction);
                        // Existing employees get roster 0 here, so the Int16 conversion in
                        // ESSEmployeeLogin never meets a NULL in this column.
                        tSQL = "Update Employees set ShiftRotationMasterId =0";
                        eTime_ExecuteNonQueryWithTransaction(tSQL, objtransaction);

                        try
                        {
                            // Any error from adding these columns is ignored, so the step
                            // continues either way.
                            tSQL = "ALTER TABLE MasterSettings ADD IsAutoBackUp YesNo,AutoBackuppath Text,BackupDays int,LastBackupDate DateTime";
                            eTime_ExecuteNonQueryWithTransaction(tSQL, objtransaction);
                        }
                        catch (Exception Ex)
                        { }

                        // Not guarded, unlike the MasterSettings change: if this drop fails, the
                        // whole step rolls back and the version stays at 5.1.
                        tSQL = "alter table DeviceLogs drop column LeaveStatus, LeaveTypeId";
                        eTime_ExecuteNonQueryWithTransaction(tSQL, objtransaction);
                    }
                    else
                    {
                        // Drops UsersFP only when it exists, so the CREATE that follows never
                        // meets an existing table.
                        tSQL = "IF OBJECT_ID('dbo.UsersFP', 'U') IS NOT NULL DROP TABLE dbo.UsersFP";
                        eTime_ExecuteNonQueryWithTransaction(tSQL, objtransaction);

                        tSQL = "CREATE TABLE UsersFP (UsersFPId  Int identity(1,1),EmployeeCodeInDevice varchar(255),BioVersion varchar(50),FID int,FingerPrint ntext,CONSTRAINT UsersFP_PK PRIMARY KEY (UsersFPId))";
                        eTime_ExecuteNonQueryWithTransaction(tSQL, objtransaction);

                        tSQL = "ALTER TABLE EmployeesBio ADD DeviceId int";
                        eTime_ExecuteNonQueryWithTransaction(tSQL, objtransaction);

                        tSQL = "CREATE TABLE DeviceCommands (DeviceCommandId  Int identity(1,1),Title varchar(255),DeviceCommand ntext,SerialNumber varchar(50),Status varchar(50),CreationDate varchar(50),ExecutionDate varchar(50),CONSTRAINT DeviceCommands_PK PRIMARY KEY (DeviceCommandId))";
                        eTime_ExecuteNonQueryWithTransaction(tSQL, objtransaction);

                        tSQL = "CREATE TABLE ParallelDatabaseExportDetails (IsParallelDatabaseExport int,DatabaseType  varchar(255),Authentication varchar(255),DatabaseServer varchar(255),DatabaseName varchar(255),UserName varchar(255),DatabasePassword varchar(255),ServiceName varchar(255),PortNumber varchar(255),FilePath varchar(255),TableNameMappedField varchar(255),EmployeeCodeMappedField varchar(255),EmployeeCodeLength varchar(255),IsEmployeeCodePrefix int,EmployeeCodePrefixText varchar(255),LogDateMappedField varchar(255),LogDateFormat varchar(255),PunchDirectionMappedField varchar(255),PunchDirectionInName varchar(255),PunchDirectionOutName varchar(255),WorkCodeMappedField varchar(255),DownloadDateMappedField varchar(255),DownloadDateFormat varchar(255),ReservedField1MappedField varchar(255),ReservedField1MappedFieldValue varchar(255),ReservedField2MappedField varchar(255),ReservedField2MappedFieldValue varchar(255),ReservedField3MappedField varchar(255),ReservedField3MappedFieldValue varchar(255))";
                        eTime_ExecuteNonQueryWithTransaction(tSQL, objtransaction);

                        tSQL = "insert into ParallelDatabaseExportDetails(IsParallelDatabaseExport,DatabaseType,Authentication,DatabaseServer,DatabaseName,UserName,DatabasePassword,ServiceName,PortNumber,FilePath) values(0,'SQL Server','Windows Autentication','LocalHost','','pelvalio','pelvalio','XE','1521','')";
                        eTime_ExecuteNonQueryWithTransaction(tSQL, objtransaction);

                        tSQL = "ALTER TABLE Devices ADD IsRealTime int,TransTimes varchar(255),TransInterval varchar(255),DeviceVendor varchar(255)";
                        eTime_ExecuteNonQueryWithTransaction(tSQL, objtransaction);

                        tSQL = "Update Devices set DeviceVendor ='Pelvalio'";
                        eTime_ExecuteNonQueryWithTransaction(tSQL, objtransaction);

                        // The ALTER runs only when sys.columns lists no column named AccessI. The
                        // next statement then sets AccessI to 0 for every user.
                        tSQL = "if not exists(select * from sys.columns where name = 'AccessI')ALTER TABLE SystemUsers ADD AccessI int";
                        eTime_ExecuteNonQueryWithTransaction(tSQL, objtransaction);

                        tSQL = "Update SystemUsers Set AccessI=0";
                        eTime_ExecuteNonQueryWithTransaction(tSQL, objtransaction);

                        tSQL = "Update Companies Set CompanyIsVisible=1";
                        eTime_ExecuteNonQueryWithTransaction(tSQL, objtransaction);

                        tSQL = "insert into Permissions values(84,'ExportReport',84)";
                        eTime_ExecuteNonQueryWithTransaction(tSQL, objtransaction);
                        tSQL = "update Permissions set ParentId=0 where PermissionId in(73,74,75,76,77,78,82,83,84)";
                        eTime_ExecuteNonQueryWithTransaction(tSQL, objtransaction);

                        tSQL = "CREATE TABLE ShiftRoster(ShiftRotationMasterId int IDENTITY(1,1) NOT NULL,ShiftRotationMasterName varchar(50) NULL,BeginDay datetime NULL,EndDay datetime NULL,SHIFTROTATIONTYPE varchar(50) NULL,MondayShiftId int NULL,TuesdayShiftId int NULL,WednesdayShiftId int NULL,ThursdayShiftId int NULL,FridayShiftId int NULL,SaturdayShiftId int NULL,SundayShiftId int NULL,ShiftId1 int NULL,ShiftId2 int NULL,ShiftId3 int NULL,ShiftId4 int NULL,ShiftId5 int NULL,ShiftId6 int NULL,ShiftId7 int NULL,ShiftId8 int NULL,ShiftId9 int NULL,ShiftId10 int NULL,ShiftId20 int NULL,ShiftId19 int NULL,ShiftId18 int NULL,ShiftId17 int NULL,ShiftId16 int NULL,ShiftId15 int NULL,ShiftId14 int NULL,ShiftId13 int NULL,ShiftId12 int NULL,ShiftId11 int NULL,ShiftId30 int NULL,ShiftId29 int NULL,ShiftId28 int NULL,ShiftId27 int NULL,ShiftId26 int NULL,ShiftId25 int NULL,ShiftId24 int NULL,ShiftId23 int NULL,ShiftId22 int NULL,ShiftId21 int NULL,ShiftId31 int NULL,WeeklyOff1 int NULL,WeeklyOff2 int NULL,WeeklyOff1Day varchar(50) NULL,WeeklyOff2Day varchar(50) NULL,WeeklyOff2Occurrence varchar(50) NULL,CONSTRAINT PK_ShiftRoster PRIMARY KEY (ShiftRotationMasterId))";
                        eTime_ExecuteNonQueryWithTransaction(tSQL, objtransaction);
                        tSQL = "CREATE TABLE ShiftRosterShifts (ShiftRosterShiftId  Int identity(1,1),ShiftRotationMasterId int,ShiftDate datetime,ShiftId int,CONSTRAINT ShiftRosterShifts_PK PRIMARY KEY (ShiftRosterShiftId))";
                        eTime_ExecuteNonQueryWithTransaction(tSQL, objtransaction);
                        tSQL = "ALTER TABLE Employees ADD ShiftRotationMasterId int";
                        eTime_ExecuteNonQueryWithTransaction(tSQL, objtransaction);
                        tSQL = "Update Employees set ShiftRotationMasterId =0";
                        eTime_ExecuteNonQueryWithTransaction(tSQL, objtransaction);

                        try
                        {
                            tSQL = "ALTER TABLE MasterSettings ADD IsAutoBackUp int,AutoBackuppath varchar(255),BackupDays int,LastBackupDate datetime";
                            eTime_ExecuteNonQueryWithTransaction(tSQL, objtransaction);
                        }
                        catch (Exception Ex)
                        { }

                        tSQL = "alter table DeviceLogs drop column LeaveStatus, LeaveTypeId";
                        eTime_ExecuteNonQueryWithTransaction(tSQL, objtransaction);
                    }
                    // Reached only when every unguarded statement in the chosen branch succeeded.
                    tSQL = "Update MasterSettings set Version='Pelvalio Smart Office Suite 5.2'";
                    eTime_ExecuteNonQueryWithTransaction(tSQL, objtransaction);
                    objMasterDetail.Version = "Pelvalio Smart Office Suite 5.2";
                    objtransaction.Commit();
                }
                catch (Exception Ex)
                {
                    objtransaction.Rollback();
                    return Ex.Message;
                }
            }
            return "";
        }

        /// <summary>
        /// Upgrades 5.2 to 5.3 by adding one flag column to DeviceSettings and recording the new
        /// version. No default is given, so existing DeviceSettings rows hold NULL in the new
        /// column.
        /// </summary>
        private string OfficeSuite52to53(ref ClassObj.MasterDetail objMasterDetail)
        {
            string tSQL = string.Empty;
            string CurrentVersion = "";
            tSQL = "Select Version from MasterSettings";
            CurrentVersion = eTime_ExecuteScalar(tSQL).ToString();
            if (CurrentVersion.Equals("Pelvalio Smart Office Suite 5.2"))
            {
                OleDbTransaction objtransaction = objOleDbConnection.BeginTransaction();
                try
                {
                    if (DatabaseGlobal.DatabaseType == "MS Access")
                    {
                        tSQL = "ALTER TABLE DeviceSettings ADD IsParallelDatabaseDownload YesNo";
                        eTime_ExecuteNonQueryWithTransaction(tSQL, objtransaction);
                    }
                    else
                    {
                        tSQL = "ALTER TABLE DeviceSettings ADD IsParallelDatabaseDownload int";
                        eTime_ExecuteNonQueryWithTransaction(tSQL, objtransaction);
                    }
                    tSQL = "Update MasterSettings set Version='Pelvalio Smart Office Suite 5.3'";
                    eTime_ExecuteNonQueryWithTransaction(tSQL, objtransaction);
                    objMasterDetail.Version = "Pelvalio Smart Office Suite 5.3";
                    objtransaction.Commit();
                }
                catch (Exception Ex)
                {
                    // Undoes the column addition and the version update together, so the next
                    // login retries this step.
                    objtransaction.Rollback();
                    return Ex.Message;
                }
            }
            return "";
        }

        //Doubles single quotes so a value can be placed inside an SQL text literal
        private static string EscapeSqlText(string value)
        {
            // Doubles each single quote so the value stays inside one quoted SQL literal; for
            // example, it's becomes it''s. Null comes back as null, which concatenates as empty
            // text.
            return value == null ? null : value.Replace("'", "''");
        }

    }
}
