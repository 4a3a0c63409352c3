/*
 * Moves a database whose MasterSettings version string reads 6.6 up to 6.7, and does nothing at
 * any other version. One transaction on the shared connection runs a schema and data script, with
 * one variant for MS Access and one for any other database type. The script rewrites the string
 * and numeric parts of each employee code, adds columns and fills them, and on Access removes
 * duplicate device logs. It then stamps the new version and commits. For Access only, it adds a
 * unique index outside the transaction. It returns an empty string on success or skip, and the
 * exception message on failure.
 */
using System;
using System.Data;
using System.Linq;
using System.Management;
using eTimeMate_Library;
using eTimeMate;


namespace eTimeMate_Library.Data_Access_Layler
{
    public partial class LoginManagement : DatabaseGlobal
    {
        private string OfficeSuite66to67(ref eTimeMate_Library.ClassObj.MasterDetail objMasterDetail)
        {
            string sSql = string.Empty;
            string sVersion = "";
            sSql = "Select Version from MasterSettings";
            sVersion = eTime_ExecuteScalar(sSql).ToString();
            // The match is exact, so a database at any other version skips the whole block and
            // gets an empty string.
            if (sVersion.Equals("Pelvalio Smart Office Suite 6.6"))
            {
                System.Data.OleDb.OleDbTransaction transaction;
                bool committed = false;
                
                // Every statement up to the commit passes this transaction, so a failure anywhere
                // rolls back the whole upgrade, version stamp included.
                transaction = DatabaseGlobal.objOleDbConnection.BeginTransaction();
                try
                {
                    // Only Access widens ContactNo; other database types leave that column's size
                    // unchanged.
                    if (DatabaseGlobal.DatabaseType == "MS Access")
                    {
                        sSql = "ALTER TABLE Employees alter column ContactNo Text(200)";
                        this.eTime_ExecuteNonQueryWithTransaction(sSql, transaction);
                    }
                    DataTable dtEmployees = new DataTable();
                    this.eTime_FillDataTableWithTransaction("Select EmployeeId,EmployeeCode from Employees", "", dtEmployees, transaction);
                    foreach(DataRow drEmployee in dtEmployees.Rows)
                    {
                        // The ref values start as an empty string and "0", so an employee code the
                        // helper leaves unassigned is stored with those defaults.
                        string sStringCode="";
                        string sNumericCode = "0";
                        CommonFunction.BreakStringIntoStringandNumber(drEmployee["EmployeeCode"].ToString(), ref sStringCode, ref sNumericCode);
                        // Single quotes are doubled so that codes containing an apostrophe stay
                        // valid SQL literals. EmployeeId is inserted without quotes, so it is used
                        // as a numeric key.
                        string sUpdateSql = "Update Employees set StringCode='" + (sStringCode ?? "").Replace("'", "''") + "',NumericCode='" + (sNumericCode ?? "").Replace("'", "''") + "' where EmployeeId=" + drEmployee["EmployeeId"].ToString();
                        this.eTime_ExecuteNonQueryWithTransaction(sUpdateSql, transaction);
                    }
                
                    //Create New Column in the table
                    if (DatabaseGlobal.DatabaseType == "MS Access")
                    {
                        // Each column added here is followed by an update that sets it on every
                        // existing row, so older rows hold empty text or '0' instead of NULL.
                        sSql = "ALTER TABLE SMSSettings Add AppStatus Text(50)";
                        this.eTime_ExecuteNonQueryWithTransaction(sSql, transaction);

                        sSql = "ALTER TABLE MessageLogs Add SMSLogMobileNumber Text(50)";
                        this.eTime_ExecuteNonQueryWithTransaction(sSql, transaction);

                        sSql = "update MessageLogs set SMSLogMobileNumber =''";
                        this.eTime_ExecuteNonQueryWithTransaction(sSql, transaction);

                        sSql = "Update SMSSettings set AppStatus='0'";
                        this.eTime_ExecuteNonQueryWithTransaction(sSql, transaction);

                        sSql = "ALTER TABLE ParallelDatabaseExportDetails ADD  RFIDNoWithIssueNoMappedField Text(50),RFIDIssueNoMappedField Text(50)";
                        this.eTime_ExecuteNonQueryWithTransaction(sSql, transaction);

                        sSql = "Update ParallelDatabaseExportDetails set RFIDNoWithIssueNoMappedField='',RFIDIssueNoMappedField=''";
                        this.eTime_ExecuteNonQueryWithTransaction(sSql, transaction);

                        // A row comes back only for a UserId and LogDate pair that appears more
                        // than once, and each row's value is at least 2, so any result above zero
                        // means duplicates exist.
                        sSql = "SELECT count(*) FROM DeviceLogs group by UserId, LogDate having count(*)>1";
                        long duplicateCount = Convert.ToInt64(this.eTime_ExecuteScalarWithTransaction(sSql, transaction));
                        if (duplicateCount > 0)
                        {
                            // Keeps only the highest DeviceLogId per UserId and LogDate. For
                            // example, ids 5, 7 and 9 sharing one pair lose 5 and 7. This must run
                            // before the unique index on those columns is created after the
                            // commit.
                            sSql = "DELETE FROM DeviceLogs WHERE DeviceLogId NOT IN (SELECT MAX(DeviceLogId) FROM DeviceLogs GROUP BY UserId,LogDate)";
                            this.eTime_ExecuteNonQueryWithTransaction(sSql, transaction);
                            
                        }


                        // There is no WHERE clause, so every row of CustomizeFormatSettings is
                        // reset to this fixed export layout.
                        sSql = "Update CustomizeFormatSettings set IsEtimeTrackLiteFormat=1,DataField1='EmployeeCode',DataField2='LogDate',DataField3='Direction',DataField4='None',DataField5='None',DataField6='None',DataField7='None',DataField8='None',DataField9='None',DataField1Header='EmployeeCode',DataField2Header='LogDate',DataField3Header='Direction',DataField4Header='None',DataField5Header='None',DataField6Header='None',DataField7Header='None',DataField8Header='',DataField9Header='None',DataField1Format='0',DataField2Format='dd-MM-yyyy HH:mm:ss',DataField3Format='in',DataField4Format='0',DataField5Format='0',DataField6Format='0',DataField7Format='0',DataField8Format='0',DataField9Format='0',InText='in',OutText='out',FieldSeparator='Comma'";
                        this.eTime_ExecuteNonQueryWithTransaction(sSql, transaction);

                        // A NULL ToDate is set to the row's start date, so each such entry becomes
                        // a range of one day.
                        sSql = "Update EmployeeShift set ToDate=Shiftdate where ToDate is null";
                        this.eTime_ExecuteNonQueryWithTransaction(sSql, transaction);

                        sSql = "Update EmployeeSpecialEntries set ToDate=SpecialEntryDate where ToDate is null";
                        this.eTime_ExecuteNonQueryWithTransaction(sSql, transaction);

                        sSql = "Update EmployeeLeaveEntries set ToDate=LeaveDate where ToDate is null";
                        this.eTime_ExecuteNonQueryWithTransaction(sSql, transaction);
                    }
                    else
                    {
                        // Non-Access databases get varchar columns and, unlike Access, also the
                        // employee-code prefix columns below.
                        sSql = "ALTER TABLE SMSSettings Add AppStatus varchar(50)";
                        this.eTime_ExecuteNonQueryWithTransaction(sSql, transaction);

                        sSql = "Update SMSSettings set AppStatus='0'";
                        this.eTime_ExecuteNonQueryWithTransaction(sSql, transaction);

                        sSql = "ALTER TABLE MessageLogs Add SMSLogMobileNumber varchar(50)";
                        this.eTime_ExecuteNonQueryWithTransaction(sSql, transaction);

                        sSql = "update MessageLogs set SMSLogMobileNumber =''";
                        this.eTime_ExecuteNonQueryWithTransaction(sSql, transaction);

                        sSql = "ALTER TABLE ParallelDatabaseExportDetails ADD  RFIDNoWithIssueNoMappedField varchar(50),RFIDIssueNoMappedField varchar(50)";
                        this.eTime_ExecuteNonQueryWithTransaction(sSql, transaction);

                        sSql = "Update ParallelDatabaseExportDetails set RFIDNoWithIssueNoMappedField='',RFIDIssueNoMappedField=''";
                        this.eTime_ExecuteNonQueryWithTransaction(sSql, transaction);

                        sSql = "ALTER TABLE ParallelDatabaseExportDetails ADD  EmpCodeFieldName varchar(50),IsEmpCodePrefixText int ,EmpCodePrefixLength int, EmpCodePrefixText varchar(1)";
                        this.eTime_ExecuteNonQueryWithTransaction(sSql, transaction);

                        // New prefix settings start switched off (IsEmpCodePrefixText=0), with a
                        // length of 1 and empty text.
                        sSql = "Update ParallelDatabaseExportDetails set EmpCodeFieldName='',IsEmpCodePrefixText=0,EmpCodePrefixLength=1, EmpCodePrefixText=''";
                        this.eTime_ExecuteNonQueryWithTransaction(sSql, transaction);

                        sSql = "Update EmployeeShift set ToDate=Shiftdate where ToDate is null";
                        this.eTime_ExecuteNonQueryWithTransaction(sSql, transaction);

                        sSql = "Update EmployeeSpecialEntries set ToDate=SpecialEntryDate where ToDate is null";
                        this.eTime_ExecuteNonQueryWithTransaction(sSql, transaction);

                        sSql = "Update EmployeeLeaveEntries set ToDate=LeaveDate where ToDate is null";
                        this.eTime_ExecuteNonQueryWithTransaction(sSql, transaction);

                    }

                    
                    //Set new Version status
                    sSql = "Update MasterSettings set Version='Pelvalio Smart Office Suite 6.7'";
                    this.eTime_ExecuteNonQueryWithTransaction(sSql, transaction);
                    // The caller's object is updated through the ref parameter, so it reflects the
                    // new version without a reload.
                    objMasterDetail.Version = "Pelvalio Smart Office Suite 6.7";

                    transaction.Commit();
                    // This flag marks the transaction as finished, so a failure in the index step
                    // below does not call Rollback on a committed transaction.
                    committed = true;

                    if (DatabaseGlobal.DatabaseType == "MS Access")
                    {
                        sSql = "CREATE UNIQUE INDEX UIX_UserIdLogDate ON DeviceLogs (UserId ASC, LogDate ASC)";
                        // This runs without the transaction, after the commit. If it fails, the
                        // 6.7 data is already saved but the error message is still returned.
                        this.eTime_ExecuteNonQuery(sSql);
                    }
                    
                }
                catch (Exception e)
                {
                    // Rollback is reached only when the failure came before or during the commit.
                    if (!committed)
                    {
                        transaction.Rollback();
                    }
                    // Errors are returned as text rather than thrown, so callers must treat a
                    // non-empty result as failure.
                    return e.Message;
                }
            }
            // An empty string means either a completed upgrade or a version that did not match.
            return "";
        }
    }
}
