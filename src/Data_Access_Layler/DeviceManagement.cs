/*
 * Manages attendance devices and their punch logs through OleDb on SQL Server, MS Access or
 * Oracle, as chosen by the inherited DatabaseType. Device rows are validated, added, edited, read
 * and deleted. Punches go into month-wise tables named DeviceLogs_{month}_{year}, after a check
 * that no punch with the same UserId and LogDate is already stored. When the driver reports such a
 * table missing, it is created with that database's DDL and the insert is repeated. In the log and
 * biometric store paths, a device user with no active employee row first gets a placeholder
 * employee and leave setup. Push devices also get queued commands, and each successful result is
 * copied back into EmployeesBio or UsersFP.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using eTimeMate;
using System.Data;
using System.Data.OleDb;
using eTimeMate_Library.ClassObj;


namespace eTimeMate_Library.Data_Access_Layler
{
    /// <summary>
    /// Takes its plain-SQL helpers (eTime_ExecuteNonQuery, eTime_ExecuteScalar,
    /// eTime_ExecuteReader, eTime_FillDataTable, generateInsertCommand, generateUpdateCommand,
    /// FilterCommand), DatabaseType and objOleDbConnection from DatabaseGlobal. The class declares
    /// no fields of its own, so each call works only from its arguments and the database. The
    /// private parameterized helpers at the bottom open a fresh connection from GetConnectionstring
    /// on every call instead of using objOleDbConnection.
    /// </summary>
    public class DeviceManagement : DatabaseGlobal
    {
        /// <summary>
        /// Returns a user-facing message: the validateDevice text when validation fails, otherwise
        /// an update or add confirmation. Hashtable keys must be Devices column names. The caller's
        /// hashtable is modified, because DeviceId is removed before the command is built.
        /// </summary>
        public string AddorEditDevice(Hashtable objHashtable, string oldDeviceDirection, string FilterExpression)
        {
            string strerror = validateDevice(objHashtable);
            if (strerror == "")
            {
                // A positive DeviceId means edit and anything else means add. A missing key gives
                // Convert.ToInt16(null) = 0 and so is treated as a new device. Values above 32767
                // throw OverflowException.
                if (Convert.ToInt16(objHashtable["DeviceId"]) > 0)
                {
                    string device = objHashtable["DeviceId"].ToString();
                    // Existing punches are re-labelled only when the direction text really
                    // changed. The legacy table is rewritten first and then the recent month
                    // tables, all before the device row is updated. An exception from the
                    // legacy-table update therefore stops the method before the device row
                    // changes.
                    if (oldDeviceDirection != objHashtable["DeviceDirection"].ToString())
                    {
                        UpdateLogDirectionByChangingDeviceDirection(objHashtable["DeviceId"].ToString(), objHashtable["DeviceDirection"].ToString());
                        UpdateLogDirectionByChangingDeviceDirectionforMonthWiseTable(objHashtable["DeviceId"].ToString(), objHashtable["DeviceDirection"].ToString());
                    }
                    // The key is taken out so generateUpdateCommand does not emit it as a SET
                    // column. The row to change is picked only by FilterExpression, which the
                    // caller must build to match the same DeviceId.
                    objHashtable.Remove("DeviceId");
                    string strQry = generateUpdateCommand("Devices", objHashtable, FilterExpression); eTime_ExecuteNonQuery(strQry);
                    return "Device Updated Successfully.";
                }
                else
                {
                    // Removing DeviceId keeps the key out of the INSERT column list, so the
                    // database supplies it.
                    objHashtable.Remove("DeviceId");

                    string strQry = generateInsertCommand("Devices", objHashtable); eTime_ExecuteNonQuery(strQry);
                    return "Device Added Successfully.";
                }
            }
            else
            {
                return strerror;
            }
        }
        /// <summary>
        /// Runs the caller's complete SQL text unchanged through the shared non-query helper;
        /// nothing here inspects the statement.
        /// </summary>
        public void UpdateDevicePushDetails(string StrSQL)
        {

            eTime_ExecuteNonQuery(StrSQL);

        }
        /// <summary>
        /// Update device last log download date
        /// </summary>
        /// <param name="DeviceId"></param>
        /// <param name="LastLogDownloadDate"></param>
        public void UpdateDeviceLastLogDownloadDate(string DeviceId, string LastLogDownloadDate)
        {

            // LastLogDownloadDate goes between # delimiters and DeviceId goes in as a bare number,
            // so both must already be in a form the database reads. This statement does not pass
            // through FilterCommand, unlike the log-insert paths that also set this column.
            string query = "update Devices set LastLogDownloadDate=#" + LastLogDownloadDate + "# where DeviceId=" + DeviceId;
            eTime_ExecuteNonQuery(query);

        }

        /// <summary>
        /// Returns the first failing rule's message, or "" when every check passes. The checks run
        /// in this order: short name, full name, serial number, IP address for non-USB connections,
        /// short-name length, then short-name uniqueness. Any exception inside is caught and the
        /// method returns "", which AddorEditDevice treats as valid. Examples are a missing key
        /// whose null value is dereferenced, or a failing count query.
        /// </summary>
        public string validateDevice(Hashtable objHashtable)
        {
            try
            {
                // Trim means a name made only of spaces counts as empty.
                if (objHashtable["DeviceSName"].ToString().Trim() == "")
                {
                    return "Please enter the DeviceSName.";
                }
                if (objHashtable["DeviceFName"].ToString().Trim() == "")
                {
                    return "Please enter the DeviceFName.";
                }
                if (objHashtable["SerialNumber"].ToString().Trim() == "")
                {
                    return "Please enter the Device SerialNumber.";
                }


                // The comparison is exact and case-sensitive, so only the value "USB" lets the IP
                // address be blank.
                if (objHashtable["ConnectionType"].ToString() != "USB")
                {
                    if (objHashtable["IpAddress"].ToString().Trim() == "")
                    {
                        return "Please enter the IP Address.";
                    }
                }

                // The length is measured after Trim, so 50 characters pass and 51 are rejected.
                if (objHashtable["DeviceSName"].ToString().Trim().Length > 50)
                {
                    return "Please enter the DeviceSName with less than 50 character.";
                }
                // Doubling single quotes keeps a name such as A'B inside the SQL literal. The
                // DeviceId<> clause leaves out the row being edited. Editing device 5 named "Gate"
                // while device 7 is also "Gate" counts 1 and fails. A new device with DeviceId 0
                // is compared against every row. DeviceId is spliced raw, so it must be numeric.
                string strQry = "SELECT Count(*) from Devices where DeviceSName='" + objHashtable["DeviceSName"].ToString().Replace("'", "''") + "' and DeviceId<>" + objHashtable["DeviceId"].ToString();
                // Convert.ToInt16 on the count throws above 32767, and the catch below swallows
                // that exception like any other.
                int cnt = Convert.ToInt16(eTime_ExecuteScalar(strQry)); if (cnt > 0) { return "Device Name is already exists"; }


            }
            catch (Exception) { }

            // Reached both after all checks pass and after any swallowed exception.
            return "";
        }
        /// <summary>
        /// Refuses deletion while the legacy DeviceLogs table still holds rows for the device. The
        /// month-wise DeviceLogs_{month}_{year} tables are not counted, so a device with logs only
        /// there is deleted.
        /// </summary>
        public string DeleteDevice(int DeviceId)
        {
            string strQry = "SELECT Count(*) from DeviceLogs where DeviceId=" + DeviceId.ToString();
            string del = "Delete from Devices  where DeviceId=" + DeviceId.ToString(); int cnt = 0;

            // If the count query throws, cnt stays 0 and the delete below goes ahead.
            try
            {
                cnt = Convert.ToInt16(eTime_ExecuteScalar(strQry));
            }
            catch (Exception)
            {

            }
            if (cnt > 0)
            {
                return "Device Logs exists for this device, You can not delete";
            }
            else
            {
                eTime_ExecuteNonQuery(del);
                return "Device Deleted Successfully.";
            }
        }
        /// <summary>
        /// Counts Devices rows for the serial number through a positional parameter; any count
        /// above zero returns true.
        /// </summary>
        public Boolean IsPushDeviceExists(string SerialNumber)
        {

            string strQry = "SELECT Count(*) from Devices where SerialNumber=?";
            int cnt = 0; cnt = Convert.ToInt16(ExecuteParameterizedScalar(strQry, SerialNumber));
            if (cnt > 0)
            {
                return true;
            }
            else return false;

        }
        /// <summary>
        /// Reads only the fields a push exchange uses: ids, stamps, direction, device info and
        /// master id. When no row matches, Read returns false and the new Device comes back with
        /// its default values rather than null.
        /// </summary>
        public Device GetPushDeviceDetails(string SerialNumber)
        {
            Device objdev = new Device(); string strQry = "SELECT * from Devices where SerialNumber=?";
            // The reader was opened with CommandBehavior.CloseConnection. The dr.Close below
            // therefore also closes the connection that ExecuteParameterizedReader opened.
            OleDbDataReader dr = ExecuteParameterizedReader(strQry, SerialNumber);

            if (dr.Read())
            {
                objdev.DeviceId = Convert.ToInt16(dr["DeviceId"]);
                // A NULL OpStamp, TransactionStamp or DeviceInfo becomes the text "0" here.
                // LastLogDownloadDate and DeviceDirection fall back to "" through DBNull.ToString.
                objdev.OpStamp =dr["OpStamp"] == DBNull.Value ? "0" : dr["OpStamp"].ToString();
                objdev.TransactionStamp  = dr["TransactionStamp"] == DBNull.Value ? "0" : dr["TransactionStamp"].ToString();
                objdev.LastLogDownloadDate = dr["LastLogDownloadDate"].ToString();
                objdev.DeviceDirection = dr["DeviceDirection"].ToString();
                objdev.DeviceInfo = dr["DeviceInfo"] == DBNull.Value ? "0" : dr["DeviceInfo"].ToString();
                objdev.MasterDeviceId = dr["MasterDeviceId"] != DBNull.Value ? Convert.ToInt16(dr["MasterDeviceId"]) : 0;
            }
            dr.Close(); return objdev;
        }
        /// <summary>
        /// ExecuteScalar returns null when no row matches the serial number, and the ToString call
        /// then throws NullReferenceException. A NULL column instead returns DBNull, which becomes
        /// "".
        /// </summary>
        public string GetPushDeviceDirection(string SerialNumber)
        {
            string strQry = "SELECT DeviceDirection from Devices where SerialNumber=?";
            string value = ExecuteParameterizedScalar(strQry, SerialNumber).ToString();
            return value;
        }
        /// <summary>
        /// Looks in the legacy DeviceLogs table by DeviceLogId, which is spliced in as raw text.
        /// With no match, the returned object keeps its defaults.
        /// </summary>
        public DeviceLogs GetDeviceLogsDetails(string DeviceLogId)
        {
            DeviceLogs objdev = new DeviceLogs(); string strQry = "SELECT * from DeviceLogs where DeviceLogId=" + DeviceLogId;
            OleDbDataReader dr = eTime_ExecuteReader(strQry);

            if (dr.Read())
            {
                objdev.DeviceId = Convert.ToInt16(dr["DeviceId"]);
                objdev.AttDirection = dr["AttDirection"].ToString();
                objdev.DownloadDate = dr["DownloadDate"].ToString();
                objdev.LogDate = dr["LogDate"].ToString();
                objdev.UserId = dr["UserId"].ToString();
                objdev.WorkCode = dr["WorkCode"].ToString();
            }
            dr.Close(); return objdev;
        }
        /// <summary>
        /// Looks up one punch by user and timestamp in the month-wise table. The table name comes
        /// from the LogDate's month and year with no zero padding, so month 3 of year YYYY gives
        /// DeviceLogs_3_YYYY. LogDate is parsed with the current culture only to build the name;
        /// the # literal gets the text exactly as passed.
        /// </summary>
        public DeviceLogs GetDeviceLogsDetails(string UserId, string LogDate)
        {
            DeviceLogs objdev = new DeviceLogs(); string table = "DeviceLogs_" + Convert.ToDateTime(LogDate).Month + "_" + Convert.ToDateTime(LogDate).Year;
            string strQry = "SELECT * from " + table + " where UserId='" + UserId + "' and LogDate=#" + LogDate + "#";
            OleDbDataReader dr = eTime_ExecuteReader(strQry);

            if (dr.Read())
            {
                objdev.DeviceId = Convert.ToInt16(dr["DeviceId"]);
                objdev.AttDirection = dr["AttDirection"].ToString();
                objdev.DownloadDate = dr["DownloadDate"].ToString();
                objdev.LogDate = dr["LogDate"].ToString();
                objdev.UserId = dr["UserId"].ToString();
                objdev.WorkCode = dr["WorkCode"].ToString();
            }
            dr.Close(); return objdev;
        }
        /// <summary>
        /// Expects the device to exist: the result of dr.Read is ignored, and with no matching row
        /// the first column read throws InvalidOperationException. String columns that are NULL
        /// come back as "" through DBNull.ToString.
        /// </summary>
        public Device GetDeviceDetails(int DeviceId)
        {

            Device objdev = new Device();
            string strQry = "select * from Devices where DeviceId=" + DeviceId.ToString();
            OleDbDataReader dr = eTime_ExecuteReader(strQry);
            dr.Read();
            objdev.BaudRate = dr["BaudRate"].ToString();
            objdev.CommKey = dr["CommKey"].ToString();
            objdev.ComPort = dr["ComPort"].ToString();
            objdev.ConnectionType = dr["ConnectionType"].ToString();
            objdev.DeviceDirection = dr["DeviceDirection"].ToString();
            objdev.DeviceFName = dr["DeviceFName"].ToString();
            objdev.LastLogDownloadDate = dr["LastLogDownloadDate"].ToString();
            objdev.DeviceId = Convert.ToInt16(dr["DeviceId"]);
            objdev.DeviceLocation = dr["DeviceLocation"].ToString();
            objdev.DeviceSName = dr["DeviceSName"].ToString();
            objdev.DeviceType = dr["DeviceType"].ToString();
            objdev.DownLoadType = dr["DownLoadType"].ToString();
            objdev.IpAddress = dr["IpAddress"].ToString();
            objdev.DeviceVendor = dr["DeviceVendor"].ToString();
            objdev.OpStamp = dr["OpStamp"].ToString();
            objdev.SerialNumber = dr["SerialNumber"].ToString();
            objdev.TimeOut = dr["TimeOut"].ToString();
            objdev.Timezone = dr["Timezone"].ToString();
            objdev.TransactionStamp = dr["TransactionStamp"].ToString();
            // Numeric flags that are NULL default to 0 instead of reaching Convert.ToInt16, which
            // would throw.
            objdev.IsRealTime = dr["IsRealTime"] != DBNull.Value ? Convert.ToInt16(dr["IsRealTime"]) : 0;
            objdev.CompanyId = dr["CompanyId"] != DBNull.Value ? Convert.ToInt16(dr["CompanyId"]) : 0;
            objdev.MasterDeviceId = dr["MasterDeviceId"] != DBNull.Value ? Convert.ToInt16(dr["MasterDeviceId"]) : 0;
            //Push SDK
            objdev.TransInterval = dr["TransInterval"] == DBNull.Value ? "0" : dr["TransInterval"].ToString();
            // The push schedule fields have their own NULL defaults: "0" for TransInterval, "" for
            // TransTimes and the fixed text on the next line for TransFlag.
            objdev.TransTimes = dr["TransTimes"] == DBNull.Value ? "" : dr["TransTimes"].ToString();
            objdev.TransFlag = dr["TransFlag"] == DBNull.Value ? "0000000000" : dr["TransFlag"].ToString();
            dr.Close(); return objdev;
        }
        /// <summary>
        /// Same mapping as GetDeviceDetails, but the row is found by serial number through a
        /// parameter. It does not read CompanyId or MasterDeviceId. A NULL TransTimes,
        /// TransInterval or TransFlag comes back as "" instead of the defaults GetDeviceDetails
        /// applies. An unknown serial number throws on the first column read.
        /// </summary>
        public Device GetDeviceDetailsbySerialNumber(string SerialNumber)
        {
            Device objdev = new Device();
            string strQry = "select * from Devices where SerialNumber=?";
            OleDbDataReader dr = ExecuteParameterizedReader(strQry, SerialNumber);
            dr.Read();
            objdev.BaudRate = dr["BaudRate"].ToString();
            objdev.CommKey = dr["CommKey"].ToString();
            objdev.ComPort = dr["ComPort"].ToString();
            objdev.ConnectionType = dr["ConnectionType"].ToString();
            objdev.DeviceDirection = dr["DeviceDirection"].ToString();
            objdev.DeviceFName = dr["DeviceFName"].ToString();
            objdev.LastLogDownloadDate = dr["LastLogDownloadDate"].ToString();
            objdev.DeviceId = Convert.ToInt16(dr["DeviceId"]);
            objdev.DeviceLocation = dr["DeviceLocation"].ToString();
            objdev.DeviceSName = dr["DeviceSName"].ToString();
            objdev.DeviceType = dr["DeviceType"].ToString();
            objdev.DownLoadType = dr["DownLoadType"].ToString();
            objdev.IpAddress = dr["IpAddress"].ToString();
            objdev.DeviceVendor = dr["DeviceVendor"].ToString();
            objdev.OpStamp = dr["OpStamp"].ToString();
            objdev.SerialNumber = dr["SerialNumber"].ToString();
            objdev.TimeOut = dr["TimeOut"].ToString();
            objdev.Timezone = dr["Timezone"].ToString();
            objdev.TransactionStamp = dr["TransactionStamp"].ToString();
            //Push SDK
            objdev.TransTimes = dr["TransTimes"].ToString();
            objdev.TransInterval = dr["TransInterval"].ToString();
            objdev.IsRealTime = dr["IsRealTime"] != DBNull.Value ? Convert.ToInt16(dr["IsRealTime"]) : 0;
            objdev.TransFlag = dr["TransFlag"].ToString();

            dr.Close(); return objdev;
        }
        /// <summary>
        /// Stores one punch; the hashtable keys become columns of the month-wise table, and UserId,
        /// LogDate and DeviceId are also read directly. First it makes sure an active employee
        /// exists for the UserId and works out the month table. It skips the punch if that table
        /// already holds the same UserId and LogDate; otherwise it inserts the punch and moves the
        /// device's LastLogDownloadDate. If the month table does not exist yet, it is created for
        /// the current DatabaseType and the insert is repeated.
        /// </summary>
        public void AddDeviceLogs(Hashtable objHashtable)
        {
            try
            {

                String sqry = string.Empty;
                String table = "";

                // Only employees with RecordStatus=1 count, so a code that belongs only to
                // inactive employees gets a new employee row.
                string strQry = "Select count(*) from Employees where EmployeeCodeInDevice=? and RecordStatus=1";
                int cnt = 0; cnt = Convert.ToInt16(ExecuteParameterizedScalar(strQry, Convert.ToString(objHashtable["UserId"])));
                if (cnt == 0)
                {
                    // CommonFunction.BreakStringIntoStringandNumber fills StringCode and
                    // NumericCode from the UserId, and the new row stores both. NumericCode keeps
                    // "0" if the helper does not assign it.
                    string StringCode = string.Empty; string NumericCode = "0"; CommonFunction.BreakStringIntoStringandNumber(objHashtable["UserId"].ToString(), ref StringCode, ref NumericCode);
                    // The new employee gets fixed placeholder values for everything the device
                    // cannot supply. The next call fills the five ? markers by position: the
                    // UserId three times (EmployeeCodeInDevice, EmployeeName, EmployeeCode), then
                    // StringCode and NumericCode. The # date literals pass through FilterCommand,
                    // like the other # statements in this class.
                    strQry = "Insert into Employees(Nomenee2,DepartmentId,CompanyId,CategoryId,Status,MotherName,DOC,Nomenee1,Grade,EmployeeCodeInDevice,DOR,DOJ,Gender,ResidentialAddress,BloodGroup,FatherName,EmployeeName,Email,Designation,DOB,Team,EmployeeCode,EmployementType,PermanentAddress,ShiftRotationMasterId,ReportTo,IsRecieveNotification,LoginName,LoginPassword,ShiftType,RecordStatus,StringCode,NumericCode) Values('',1,1,1,'Working','',#1900-01-01#,'','',?,#3000-01-01#,#1900-01-01#,'Male','','','',?,'','" + string.Empty + "',#1900-01-01#,'',?,'Permanent','',0,0,-1,'','','Single Shift in a Day','1',?,?)";
                    ExecuteParameterizedNonQuery(FilterCommand(strQry), objHashtable["UserId"].ToString(), objHashtable["UserId"].ToString(), objHashtable["UserId"].ToString(), StringCode, NumericCode);
                    // The row is read back by EmployeeCode, which was just set to the UserId, to
                    // get the generated EmployeeId plus CategoryId, Gender, DOJ and DOC for the
                    // leave setup. If several employees share that code, the first row read is
                    // used.
                    strQry = "Select CategoryId,EmployeeId,Gender,DOJ,DOC from Employees where EmployeeCode=?";
                    OleDbDataReader dr = ExecuteParameterizedReader(strQry, Convert.ToString(objHashtable["UserId"])); dr.Read();
                    AddEmployeeLeaveSummary(dr["CategoryId"].ToString(), dr["EmployeeId"].ToString(), dr["Gender"].ToString(), dr["DOJ"].ToString(), dr["DOC"].ToString());
                    dr.Close(); dr.Dispose();
                }

                // LogDate is parsed with the current culture, and its month and year, unpadded,
                // name the table.
                table = "DeviceLogs_" + Convert.ToDateTime(objHashtable["LogDate"]).Month + "_" + Convert.ToDateTime(objHashtable["LogDate"]).Year;
                // Reformatting to yyyy-MM-dd HH:mm:ss gives the duplicate check and the
                // LastLogDownloadDate update one layout, whatever format LogDate arrived in.
                string logDate = Convert.ToDateTime(objHashtable["LogDate"]).ToString("yyyy-MM-dd HH:mm:ss");

                try
                {
                    // Duplicates are judged by UserId and LogDate only, not DeviceId. The same
                    // person punching at the same second on two devices is therefore stored once.
                    strQry = "Select count(*) from " + table + " where UserId=? and LogDate=#" + logDate + "#"; sqry = FilterCommand(strQry);
                    int Punch = 0; Punch = Convert.ToInt16(ExecuteParameterizedScalar(sqry, objHashtable["UserId"].ToString()));
                    if (Punch == 0)
                    {
                        // LastLogDownloadDate is set to this punch's own time, not to the larger
                        // of the old and new values. Inserting an older punch after a newer one
                        // therefore moves it back.
                        string StrInsQry = generateInsertCommand(table, objHashtable); eTime_ExecuteNonQuery(StrInsQry);
                        string updateDeviceLastLogDownloadDateStrSQL = "Update Devices set LastLogDownloadDate=#" + logDate + "# where DeviceId=?"; ExecuteParameterizedNonQuery(FilterCommand(updateDeviceLastLogDownloadDateStrSQL), objHashtable["DeviceId"].ToString());
                    }
                }
                catch (Exception e)
                {
                    // A missing month table is recognised only by the driver's error text together
                    // with the DatabaseType setting. On SQL Server the table gets an identity key,
                    // a lookup index and a unique (UserId, LogDate) index with IGNORE_DUP_KEY =
                    // ON. That option makes later duplicate inserts be dropped with a warning
                    // instead of failing.
                    if (e.Message.Contains("Invalid object name '" + "DeviceLogs_" + "") && DatabaseType == "SQL Server")
                    {
                        string strSQLCreate = "CREATE TABLE " + table + "(DeviceLogId int IDENTITY(1,1) NOT NULL,\tDownloadDate datetime NOT NULL,DeviceId int NOT NULL,UserId varchar(50) NOT NULL,LogDate datetime NOT NULL,Direction varchar(10) NOT NULL,AttDirection varchar(10) NOT NULL,AlternateAttDirection varchar(10) NULL,StatusCode varchar(10) NULL,WorkCode varchar(10) NULL,Duration int NULL,Remarks varchar(500) NULL,SMSFlag int NULL,VerificationMode varchar(50) NULL,IsApproved int NULL)"; eTime_ExecuteNonQuery(strSQLCreate);
                        strSQLCreate = "CREATE NONCLUSTERED INDEX IX_LogDate_UserId_DeviceId_" + table + " ON " + table + " (LogDate ASC,UserId ASC,DeviceId ASC)"; eTime_ExecuteNonQuery(strSQLCreate);
                        strSQLCreate = "CREATE UNIQUE NONCLUSTERED INDEX IX_UserIdLogDate_" + table + " ON " + table + " (UserId ASC,LogDate ASC)WITH (PAD_INDEX  = OFF, STATISTICS_NORECOMPUTE  = OFF, SORT_IN_TEMPDB = OFF, IGNORE_DUP_KEY = ON, DROP_EXISTING = OFF, ONLINE = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON)"; eTime_ExecuteNonQuery(strSQLCreate);

                        // The punch is inserted into the newly created table without repeating the
                        // duplicate count, then the device's LastLogDownloadDate is moved as in
                        // the normal path.
                        string StrInsQry = generateInsertCommand(table, objHashtable); eTime_ExecuteNonQuery(StrInsQry);
                        string updateDeviceLastLogDownloadDateStrSQL = "Update Devices set LastLogDownloadDate=#" + logDate + "# where DeviceId=?"; ExecuteParameterizedNonQuery(FilterCommand(updateDeviceLastLogDownloadDateStrSQL), objHashtable["DeviceId"].ToString());

                    }
                    else if (e.Message.Contains("cannot find the input table or query 'DeviceLogs_") && DatabaseType == "MS Access")
                    {
                        // On MS Access the key is AUTOINCREMENT. The unique (UserId, LogDate)
                        // index makes a duplicate insert fail with an error rather than be
                        // ignored.
                        string strSQLCreate = "CREATE TABLE " + table + " (DeviceLogId AUTOINCREMENT Not Null, DownloadDate Datetime, DeviceId Number, UserId Text(50) Not Null,LogDate Datetime Not Null,Direction Text(100),AlternateAttDirection Text(255),AttDirection Text(50),StatusCode Text(50),WorkCode Text(50),Duration Number,Remarks Text(255),SMSFlag YesNo,VerificationMode Text(50),IsApproved Number,Constraint " + table + "_PK Primary Key (DeviceLogId))"; eTime_ExecuteNonQuery(strSQLCreate);
                        strSQLCreate = "CREATE UNIQUE INDEX UIX_UserIdLogDate ON " + table + " (UserId ASC, LogDate ASC)"; eTime_ExecuteNonQuery(strSQLCreate);

                        string StrInsQry = generateInsertCommand(table, objHashtable); eTime_ExecuteNonQuery(StrInsQry);
                        string updateDeviceLastLogDownloadDateStrSQL = "Update Devices set LastLogDownloadDate=#" + logDate + "# where DeviceId=?"; ExecuteParameterizedNonQuery(FilterCommand(updateDeviceLastLogDownloadDateStrSQL), objHashtable["DeviceId"].ToString());

                    }
                    else if (e.Message.ToLower().Contains("does not exist") && DatabaseType == "Oracle")
                    {
                        // The Oracle branch runs its DDL on the shared objOleDbConnection
                        // directly, so it first reopens that connection if it is closed or broken.
                        if (objOleDbConnection.State == ConnectionState.Broken || objOleDbConnection.State == ConnectionState.Closed)
                        {
                            objOleDbConnection.Open();
                        }

                        // Upper-casing keeps every name built from table below in the case Oracle
                        // gives unquoted identifiers.
                        table = table.ToUpper();
                        string strTable = "CREATE TABLE " + table + "(DEVICELOGID \t NUMBER(10,0) NOT NULL ENABLE,\tDOWNLOADDATE DATE NOT NULL ENABLE,DEVICEID NUMBER(10,0) NOT NULL ENABLE,USERID VARCHAR2(50) NOT NULL ENABLE,LOGDATE DATE NOT NULL ENABLE,DIRECTION VARCHAR2(10) NOT NULL ENABLE,ATTDIRECTION VARCHAR2(10) NOT NULL ENABLE,ALTERNATEATTDIRECTION VARCHAR2(20) NOT NULL ENABLE,STATUSCODE VARCHAR2(10) NULL,WORKCODE VARCHAR2(10) NULL,DURATION NUMBER(10,0)  NULL,REMARKS VARCHAR2(500) NULL,SMSFLAG NUMBER(10,0)  NULL,VERIFICATIONMODE VARCHAR2(50) NULL,ISAPPROVED NUMBER(10,0)  NULL,CONSTRAINT " + table + "_PK PRIMARY KEY(DEVICELOGID))";
                        OleDbCommand objOleDbCommand = new OleDbCommand(strTable, objOleDbConnection);
                        objOleDbCommand.ExecuteNonQuery();

                        // The table has no identity column, so this trigger fills DEVICELOGID with
                        // MAX+1 from the same table whenever an insert leaves it NULL. The ALTER
                        // that follows switches the trigger on.
                        strTable = "CREATE OR REPLACE TRIGGER  TGR_" + table + "  BEFORE insert on " + table + " for each row  WHEN (new.DEVICELOGID IS NULL) begin SELECT (SELECT NVL(MAX(DEVICELOGID),0)+1  FROM " + table + ") INTO :new.DEVICELOGID FROM   dual; end;";
                        objOleDbCommand = new OleDbCommand(strTable, objOleDbConnection);
                        objOleDbCommand.ExecuteNonQuery();

                        strTable = "ALTER TRIGGER TGR_" + table + " ENABLE";
                        objOleDbCommand = new OleDbCommand(strTable, objOleDbConnection);
                        objOleDbCommand.ExecuteNonQuery();

                        // This unique index gives Oracle the same one-punch-per-user-per-second
                        // rule as the other databases.
                        strTable = "create unique index UIDX_" + table + " ON " + table + "(USERID,LOGDATE)";
                        objOleDbCommand = new OleDbCommand(strTable, objOleDbConnection);
                        objOleDbCommand.ExecuteNonQuery();

                        string StrInsQry = generateInsertCommand(table, objHashtable); eTime_ExecuteNonQuery(StrInsQry);
                        string updateDeviceLastLogDownloadDateStrSQL = "Update Devices set LastLogDownloadDate=#" + logDate + "# where DeviceId=?"; ExecuteParameterizedNonQuery(FilterCommand(updateDeviceLastLogDownloadDateStrSQL), objHashtable["DeviceId"].ToString());

                    }
                    else
                    {
                        // Any other failure is rethrown as a plain Exception that keeps only the
                        // message. This includes a missing table under a DatabaseType not matched
                        // above.
                        throw new Exception(e.Message);
                    }
                }
            }
            catch (Exception e)
            {
                // The outer catch re-wraps every failure from the employee setup and the log
                // insert the same way, so callers see only the message text.
                throw new Exception(e.Message);

            }
        }
        /// <summary>
        /// Stores a punch using the same month-table, duplicate-check and table-creation steps as
        /// AddDeviceLogs. It does not create missing employees and does not touch
        /// Devices.LastLogDownloadDate. Failures outside the recognised missing-table cases are
        /// rethrown with the message only.
        /// </summary>
        public void AddESSDeviceLogs(Hashtable objHashtable)
        {
            String sqry = string.Empty;
            int punchCount = 0;
            String table = "";
            try
            {
                table = "DeviceLogs_" + Convert.ToDateTime(objHashtable["LogDate"]).Month + "_" + Convert.ToDateTime(objHashtable["LogDate"]).Year;
                // The count puts the normalized yyyy-MM-dd HH:mm:ss form of LogDate in the #
                // literal and binds UserId as a parameter.
                string strQry = "Select count(*) from " + table + " where UserId=? and LogDate=#" + Convert.ToDateTime(objHashtable["LogDate"]).ToString("yyyy-MM-dd HH:mm:ss") + "#"; sqry = FilterCommand(strQry);
                punchCount = Convert.ToInt16(ExecuteParameterizedScalar(sqry, objHashtable["UserId"].ToString()));
                if (punchCount == 0)
                {
                    string StrInsQry = generateInsertCommand(table, objHashtable); eTime_ExecuteNonQuery(StrInsQry);
                }
            }
            catch (Exception e)
            {
                // On SQL Server the same table layout and indexes as in AddDeviceLogs are created,
                // then the pending punch is inserted.
                if (e.Message.Contains("Invalid object name '" + "DeviceLogs_" + "") && DatabaseType == "SQL Server")
                {
                    string strSQLCreate = "CREATE TABLE " + table + "(DeviceLogId int IDENTITY(1,1) NOT NULL,\tDownloadDate datetime NOT NULL,DeviceId int NOT NULL,UserId varchar(50) NOT NULL,LogDate datetime NOT NULL,Direction varchar(10) NOT NULL,AttDirection varchar(10) NOT NULL,AlternateAttDirection varchar(10) NULL,StatusCode varchar(10) NULL,WorkCode varchar(10) NULL,Duration int NULL,Remarks varchar(500) NULL,SMSFlag int NULL,VerificationMode varchar(50) NULL,IsApproved int NULL)"; eTime_ExecuteNonQuery(strSQLCreate);
                    strSQLCreate = "CREATE NONCLUSTERED INDEX IX_LogDate_UserId_DeviceId_" + table + " ON " + table + " (LogDate ASC,UserId ASC,DeviceId ASC)"; eTime_ExecuteNonQuery(strSQLCreate);
                    strSQLCreate = "CREATE UNIQUE NONCLUSTERED INDEX IX_UserIdLogDate_" + table + " ON " + table + " (UserId ASC,LogDate ASC)WITH (PAD_INDEX  = OFF, STATISTICS_NORECOMPUTE  = OFF, SORT_IN_TEMPDB = OFF, IGNORE_DUP_KEY = ON, DROP_EXISTING = OFF, ONLINE = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON)"; eTime_ExecuteNonQuery(strSQLCreate);

                    string StrInsQry = generateInsertCommand(table, objHashtable); eTime_ExecuteNonQuery(StrInsQry);

                }
                else if (e.Message.Contains("cannot find the input table or query 'DeviceLogs_") && DatabaseType == "MS Access")
                {
                    // Same MS Access table and unique index as in AddDeviceLogs, followed by the
                    // insert.
                    string strSQLCreate = "CREATE TABLE " + table + " (DeviceLogId AUTOINCREMENT Not Null, DownloadDate Datetime, DeviceId Number, UserId Text(50) Not Null,LogDate Datetime Not Null,Direction Text(100),AlternateAttDirection Text(255),AttDirection Text(50),StatusCode Text(50),WorkCode Text(50),Duration Number,Remarks Text(255),SMSFlag YesNo,VerificationMode Text(50),IsApproved Number,Constraint " + table + "_PK Primary Key (DeviceLogId))"; eTime_ExecuteNonQuery(strSQLCreate);
                    strSQLCreate = "CREATE UNIQUE INDEX UIX_UserIdLogDate ON " + table + " (UserId ASC, LogDate ASC)"; eTime_ExecuteNonQuery(strSQLCreate);
                    string StrInsQry = generateInsertCommand(table, objHashtable); eTime_ExecuteNonQuery(StrInsQry);
                }
                else if (e.Message.ToLower().Contains("does not exist") && DatabaseType == "Oracle")
                {
                    // Same Oracle table, trigger and unique index as in AddDeviceLogs, built on
                    // the shared connection.
                    if (objOleDbConnection.State == ConnectionState.Broken || objOleDbConnection.State == ConnectionState.Closed)
                    {
                        objOleDbConnection.Open();
                    }

                    table = table.ToUpper();
                    string strTable = "CREATE TABLE " + table + "(DEVICELOGID \t NUMBER(10,0) NOT NULL ENABLE,\tDOWNLOADDATE DATE NOT NULL ENABLE,DEVICEID NUMBER(10,0) NOT NULL ENABLE,USERID VARCHAR2(50) NOT NULL ENABLE,LOGDATE DATE NOT NULL ENABLE,DIRECTION VARCHAR2(10) NOT NULL ENABLE,ATTDIRECTION VARCHAR2(10) NOT NULL ENABLE,ALTERNATEATTDIRECTION VARCHAR2(20) NOT NULL ENABLE,STATUSCODE VARCHAR2(10) NULL,WORKCODE VARCHAR2(10) NULL,DURATION NUMBER(10,0)  NULL,REMARKS VARCHAR2(500) NULL,SMSFLAG NUMBER(10,0)  NULL,VERIFICATIONMODE VARCHAR2(50) NULL,ISAPPROVED NUMBER(10,0)  NULL,CONSTRAINT " + table + "_PK PRIMARY KEY(DEVICELOGID))";
                    OleDbCommand objOleDbCommand = new OleDbCommand(strTable, objOleDbConnection);
                    objOleDbCommand.ExecuteNonQuery();

                    strTable = "CREATE OR REPLACE TRIGGER  TGR_" + table + "  BEFORE insert on " + table + " for each row  WHEN (new.DEVICELOGID IS NULL) begin SELECT (SELECT NVL(MAX(DEVICELOGID),0)+1  FROM " + table + ") INTO :new.DEVICELOGID FROM   dual; end;";
                    objOleDbCommand = new OleDbCommand(strTable, objOleDbConnection);
                    objOleDbCommand.ExecuteNonQuery();

                    strTable = "ALTER TRIGGER TGR_" + table + " ENABLE";
                    objOleDbCommand = new OleDbCommand(strTable, objOleDbConnection);
                    objOleDbCommand.ExecuteNonQuery();

                    strTable = "create unique index UIDX_" + table + " ON " + table + "(USERID,LOGDATE)";
                    objOleDbCommand = new OleDbCommand(strTable, objOleDbConnection);
                    objOleDbCommand.ExecuteNonQuery(); 
                    string StrInsQry = generateInsertCommand(table, objHashtable); eTime_ExecuteNonQuery(StrInsQry);
                }
                else
                {
                    throw new Exception(e.Message);
                }
            }
        }
        /// <summary>
        /// Sets the approval flag on one punch in its month table. LogDate is parsed only to pick
        /// the table; the # literal gets the original text, so it must match the stored timestamp
        /// in a form the database reads. UserId and IsApproved are spliced in raw.
        /// </summary>
        public void UpdateESSDeviceLogs(string UserId, string LogDate, string IsApproved)
        {
            string sqry = string.Empty;
            String table = "";

            table = "DeviceLogs_" + Convert.ToDateTime(LogDate).Month + "_" + Convert.ToDateTime(LogDate).Year;
            sqry = "Update " + table + " set IsApproved=" + IsApproved + " where UserId='" + UserId + "' and LogDate=#" + LogDate + "#";
            eTime_ExecuteNonQuery(sqry);

        }
        /// <summary>
        /// Updates the legacy DeviceLogs table: the hashtable keys become SET columns and
        /// FilterExpression is the WHERE clause.
        /// </summary>
        public string UpdateDeviceLogs(Hashtable objHashtable, string FilterExpression)
        {
            string strQry = generateUpdateCommand("DeviceLogs", objHashtable, FilterExpression); eTime_ExecuteNonQuery(strQry);
            return "Device Logs Updated Successfully.";
        }
        /// <summary>
        /// Moves an edited punch. It deletes the old punch from the month table of OldLogDateTime,
        /// then inserts the hashtable's row into the month table of NewLogDateTime, which may be a
        /// different table. The delete matches on EmployeeCodeInDevice and the old timestamp to the
        /// second.
        /// </summary>
        public string UpdateDeviceLogs(Hashtable objHashtable, string EmployeeCodeInDevice, string NewLogDateTime, string OldLogDateTime)
        {
            String table = ""; string query = "";
            try
            {
                // The old punch is deleted first. Only after that delete succeeds is table
                // reassigned to the new month's name for the insert.
                table = "DeviceLogs_" + Convert.ToDateTime(OldLogDateTime).Month.ToString() + "_" + Convert.ToDateTime(OldLogDateTime).Year.ToString(); query = "Delete from " + table + " where UserId='" + EmployeeCodeInDevice + "' and LogDate=#" + Convert.ToDateTime(OldLogDateTime).ToString("yyyy-MM-dd HH:mm:ss") + "#"; eTime_ExecuteNonQuery(query);

                table = "DeviceLogs_" + Convert.ToDateTime(NewLogDateTime).Month.ToString() + "_" + Convert.ToDateTime(NewLogDateTime).Year.ToString(); query = generateInsertCommand(table, objHashtable); eTime_ExecuteNonQuery(query);
            }

            catch (Exception e)
            {
                // The recovery creates the table whose name table holds at the moment the
                // exception was raised, then runs the insert into it.
                if (e.Message.Contains("Invalid object name '" + "DeviceLogs_" + "") && DatabaseType == "SQL Server")
                {
                    string strSQLCreate = "CREATE TABLE " + table + "(DeviceLogId int IDENTITY(1,1) NOT NULL,\tDownloadDate datetime NOT NULL,DeviceId int NOT NULL,UserId varchar(50) NOT NULL,LogDate datetime NOT NULL,Direction varchar(10) NOT NULL,AttDirection varchar(10) NOT NULL,AlternateAttDirection varchar(10) NULL,StatusCode varchar(10) NULL,WorkCode varchar(10) NULL,Duration int NULL,Remarks varchar(500) NULL,SMSFlag int NULL,VerificationMode varchar(50) NULL,IsApproved int NULL)"; eTime_ExecuteNonQuery(strSQLCreate);
                    strSQLCreate = "CREATE NONCLUSTERED INDEX IX_LogDate_UserId_DeviceId_" + table + " ON " + table + " (LogDate ASC,UserId ASC,DeviceId ASC)"; eTime_ExecuteNonQuery(strSQLCreate);
                    strSQLCreate = "CREATE UNIQUE NONCLUSTERED INDEX IX_UserIdLogDate_" + table + " ON " + table + " (UserId ASC,LogDate ASC)WITH (PAD_INDEX  = OFF, STATISTICS_NORECOMPUTE  = OFF, SORT_IN_TEMPDB = OFF, IGNORE_DUP_KEY = ON, DROP_EXISTING = OFF, ONLINE = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON)"; eTime_ExecuteNonQuery(strSQLCreate);

                    string StrInsQry = generateInsertCommand(table, objHashtable); eTime_ExecuteNonQuery(StrInsQry);

                }
                else if (e.Message.Contains("cannot find the input table or query 'DeviceLogs_") && DatabaseType == "MS Access")
                {
                    string strSQLCreate = "CREATE TABLE " + table + " (DeviceLogId AUTOINCREMENT Not Null, DownloadDate Datetime, DeviceId Number, UserId Text(50) Not Null,LogDate Datetime Not Null,Direction Text(100),AlternateAttDirection Text(255),AttDirection Text(50),StatusCode Text(50),WorkCode Text(50),Duration Number,Remarks Text(255),SMSFlag YesNo,VerificationMode Text(50),IsApproved Number,Constraint " + table + "_PK Primary Key (DeviceLogId))"; eTime_ExecuteNonQuery(strSQLCreate);
                    strSQLCreate = "CREATE UNIQUE INDEX UIX_UserIdLogDate ON " + table + " (UserId ASC, LogDate ASC)"; eTime_ExecuteNonQuery(strSQLCreate);
                    string StrInsQry = generateInsertCommand(table, objHashtable); eTime_ExecuteNonQuery(StrInsQry);
                }
                else if (e.Message.ToLower().Contains("does not exist") && DatabaseType == "Oracle")
                {
                    if (objOleDbConnection.State == ConnectionState.Broken || objOleDbConnection.State == ConnectionState.Closed)
                    {
                        objOleDbConnection.Open();
                    }

                    table = table.ToUpper();
                    string strTable = "CREATE TABLE " + table + "(DEVICELOGID \t NUMBER(10,0) NOT NULL ENABLE,\tDOWNLOADDATE DATE NOT NULL ENABLE,DEVICEID NUMBER(10,0) NOT NULL ENABLE,USERID VARCHAR2(50) NOT NULL ENABLE,LOGDATE DATE NOT NULL ENABLE,DIRECTION VARCHAR2(10) NOT NULL ENABLE,ATTDIRECTION VARCHAR2(10) NOT NULL ENABLE,ALTERNATEATTDIRECTION VARCHAR2(20) NOT NULL ENABLE,STATUSCODE VARCHAR2(10) NULL,WORKCODE VARCHAR2(10) NULL,DURATION NUMBER(10,0)  NULL,REMARKS VARCHAR2(500) NULL,SMSFLAG NUMBER(10,0)  NULL,VERIFICATIONMODE VARCHAR2(50) NULL,ISAPPROVED NUMBER(10,0)  NULL,CONSTRAINT " + table + "_PK PRIMARY KEY(DEVICELOGID))";
                    OleDbCommand objOleDbCommand = new OleDbCommand(strTable, objOleDbConnection);
                    objOleDbCommand.ExecuteNonQuery();

                    strTable = "CREATE OR REPLACE TRIGGER  TGR_" + table + "  BEFORE insert on " + table + " for each row  WHEN (new.DEVICELOGID IS NULL) begin SELECT (SELECT NVL(MAX(DEVICELOGID),0)+1  FROM " + table + ") INTO :new.DEVICELOGID FROM   dual; end;";
                    objOleDbCommand = new OleDbCommand(strTable, objOleDbConnection);
                    objOleDbCommand.ExecuteNonQuery();

                    strTable = "ALTER TRIGGER TGR_" + table + " ENABLE";
                    objOleDbCommand = new OleDbCommand(strTable, objOleDbConnection);
                    objOleDbCommand.ExecuteNonQuery();

                    strTable = "create unique index UIDX_" + table + " ON " + table + "(USERID,LOGDATE)";
                    objOleDbCommand = new OleDbCommand(strTable, objOleDbConnection);
                    objOleDbCommand.ExecuteNonQuery();
                    string StrInsQry = generateInsertCommand(table, objHashtable); eTime_ExecuteNonQuery(StrInsQry);
                }
                else
                {
                    throw new Exception(e.Message);
                }
            }

            // Reached both after a normal move and after any handled missing-table case.
            return "Device Logs Updated Successfully.";


        }

        /// <summary>
        /// Sets the SMS flag on a punch in both the legacy DeviceLogs table and its month table. An
        /// error in the legacy update reaches the caller. An error in the month-table update, such
        /// as a missing table, is swallowed.
        /// </summary>
        public void UpdateDeviceLogSMSFlag(string EmployeeCodeInDevice, string LogDateTime, string SMSFlag)
        {
            // Normalizing first makes both WHERE clauses compare the same text, precise to the
            // second.
            LogDateTime = Convert.ToDateTime(LogDateTime).ToString("yyyy-MM-dd HH:mm:ss");
            string query = "Update DeviceLogs set SMSFlag=" + SMSFlag + " where UserId='" + EmployeeCodeInDevice + "' and LogDate=#" + LogDateTime + "#"; eTime_ExecuteNonQuery(query);
            try { string table = "DeviceLogs_" + Convert.ToDateTime(LogDateTime).Month.ToString() + "_" + Convert.ToDateTime(LogDateTime).Year.ToString(); query = "Update " + table + " set SMSFlag=" + SMSFlag + " where UserId='" + EmployeeCodeInDevice + "' and LogDate=#" + Convert.ToDateTime(LogDateTime).ToString("yyyy-MM-dd HH:mm:ss") + "#"; eTime_ExecuteNonQuery(query); }
            catch (Exception) { }
        }
        /// <summary>
        /// AttendanceLogId and SMSFlag are spliced in raw, so both must be numeric text.
        /// </summary>
        public void UpdateAttendanceLogSMSFlag(string AttendanceLogId, string SMSFlag)
        {
            string query = "Update AttendanceLogs set SMSFlag=" + SMSFlag + " where AttendanceLogId=" + AttendanceLogId;
            eTime_ExecuteNonQuery(query);
        }
        /// <summary>
        /// Delete-then-insert keeps at most one row per employee and LogDate through this method.
        /// The delete uses a # date literal while the insert stores LogDate as quoted text, so the
        /// same LogDate string has to work in both forms.
        /// </summary>
        public void InsertEmployeeNoPunchSMSDetails(string EmployeeId, string LogDate, string SMSFlag)
        {
            string query = "Delete From EmployeeNoPunchSMSDetails where EmployeeId=" + EmployeeId + " and LogDate =#" + LogDate + "#";
            eTime_ExecuteNonQuery(query);
            query = "insert into EmployeeNoPunchSMSDetails(EmployeeId,LogDate,SMSFlag) values(" + EmployeeId + ",'" + LogDate + "'," + SMSFlag + ")";
            eTime_ExecuteNonQuery(query);
        }
        /// <summary>
        /// Bulk import for a push device. objSQLStringBuilder holds one punch per line,
        /// comma-separated: DeviceId, DownloadDate, UserId, LogDate, Direction, AttDirection,
        /// WorkCode, StatusCode, VerificationMode. Each line goes to the month table of its
        /// LogDate, unless that UserId and LogDate are already stored there. A missing month table
        /// is created first. Afterwards the Devices row gets the given LastLogDownloadDate and
        /// TransactionStamp.
        /// </summary>
        public bool AddPushDeviceLogs(StringBuilder objSQLStringBuilder, string LastLogDownloadDate, string DeviceId, string TransactionStamp)
        {
            string strconnection = GetConnectionstring();

            string llddtime = LastLogDownloadDate;
            // The time part arrives with hyphens. Only the first two space-separated pieces are
            // kept, and the second has '-' turned into ':', so "<date> 10-30-00" becomes "<date>
            // 10:30:00". A value with no space throws IndexOutOfRangeException here.
            LastLogDownloadDate = llddtime.Split(' ')[0] + " " + LastLogDownloadDate.Split(' ')[1].Replace("-", ":");

            OleDbConnection conn = null; OleDbCommand cmd = null; string query = "";
            // Jet binds a date as a plain parameter; Oracle converts its text with To_Date.
            string toDate = DatabaseType == "MS Access" ? "?" : "To_Date(?, 'YYYY-MM-DD HH24:MI:SS')";
            // The whole batch is split on '\n', so CRLF input leaves a trailing '\r' on each row.
            // That is why rows equal to "\r" or "" are skipped and the Access and Oracle inserts
            // strip '\r' from the last field.
            string iHeard = objSQLStringBuilder.ToString();
            string[] ihHeard = iHeard.Split('\n');
            string[] arrayData;
            for (int index = 0; index < ihHeard.Length; index++)
            {
                string row = ihHeard[index];
                if (!row.Equals("\r") && !row.Equals(""))
                {
                    // Each row needs at least nine comma-separated fields, and no field may
                    // contain a comma.
                    arrayData = row.Split(',');
                    // Field 3, LogDate, picks the table: month 11 of year YYYY goes to
                    // DeviceLogs_11_YYYY.
                    string table = "DeviceLogs_" + Convert.ToDateTime(arrayData[3]).Month + "_" + Convert.ToDateTime(arrayData[3]).Year;
                    query = "";
                    if (DatabaseType == "SQL Server")
                    {
                        #region SQL Server query and connection

                        // The first two values fill the UserId and LogDate markers of the
                        // existence check. The other nine fill the VALUES list in column order,
                        // and IsApproved is fixed at 1.
                        object[] logValues = new object[] { arrayData[2], arrayData[3], arrayData[0], arrayData[1], arrayData[2], arrayData[3], arrayData[4], arrayData[5], arrayData[6], arrayData[7], arrayData[8] };
                        try
                        {
                            // The existence check and the insert run as one T-SQL batch, so each
                            // row needs only one round trip.
                            query = "if not exists(select 1 from " + table + " where UserId=? and LogDate=?) begin INSERT INTO " + table + " (DeviceId, DownloadDate,UserId,LogDate,Direction,AttDirection,WorkCode,StatusCode,VerificationMode,IsApproved)";
                            query += " values( ?,?,?,?,?,?,?,?,?,1 ); end";
                            // A new connection is opened for each row and closed at the end of
                            // that row's pass.
                            conn = new OleDbConnection(strconnection); conn.Open(); cmd = CreateParameterizedCommand(conn, query, logValues); cmd.ExecuteNonQuery();


                        }
                        catch (Exception e)
                        {
                            // The table is created on the row's open connection, then the same
                            // batch is run again with the same values.
                            if (e.Message.Contains("Invalid object name '" + "DeviceLogs_" + "") && DatabaseType == "SQL Server")
                            {
                                String strSQLCreate = "CREATE TABLE " + table + "(DeviceLogId int IDENTITY(1,1) NOT NULL,\tDownloadDate datetime NOT NULL,DeviceId int NOT NULL,UserId varchar(50) NOT NULL,LogDate datetime NOT NULL,Direction varchar(10) NOT NULL,AttDirection varchar(10) NOT NULL,AlternateAttDirection varchar(10) NULL,StatusCode varchar(10) NULL,WorkCode varchar(10) NULL,Duration int NULL,Remarks varchar(500) NULL,SMSFlag int NULL,VerificationMode varchar(50) NULL,IsApproved int NULL)"; cmd = new OleDbCommand(strSQLCreate, conn); cmd.ExecuteNonQuery();
                                strSQLCreate = "CREATE NONCLUSTERED INDEX IX_LogDate_UserId_DeviceId_" + table + " ON " + table + " (LogDate ASC,UserId ASC,DeviceId ASC)"; cmd = new OleDbCommand(strSQLCreate, conn); cmd.ExecuteNonQuery();
                                strSQLCreate = "CREATE UNIQUE NONCLUSTERED INDEX IX_UserIdLogDate_" + table + " ON " + table + " (UserId ASC,LogDate ASC)WITH (PAD_INDEX  = OFF, STATISTICS_NORECOMPUTE  = OFF, SORT_IN_TEMPDB = OFF, IGNORE_DUP_KEY = ON, DROP_EXISTING = OFF, ONLINE = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON)"; cmd = new OleDbCommand(strSQLCreate, conn); cmd.ExecuteNonQuery();
                                cmd = CreateParameterizedCommand(conn, query, logValues); cmd.ExecuteNonQuery();
                            }
                            else
                            {
                                throw new Exception(e.Message);
                            }
                        }

                        #endregion
                    }
                    else
                    {
                        #region Connections and Queries for MS Access and Oracle

                        try
                        {
                            #region Check for existing log

                            // Access and Oracle run a separate count and then an insert. toDate
                            // makes Oracle convert the text with To_Date, while Access binds it
                            // directly.
                            query = "select count(*) from " + table + " where userid=? and logdate=" + toDate; conn = new OleDbConnection(strconnection); conn.Open(); cmd = CreateParameterizedCommand(conn, query, arrayData[2], arrayData[3]);
                            Int64 cnt = Convert.ToInt64(cmd.ExecuteScalar());
                            if (cnt == 0)
                            {
                                query = "INSERT INTO " + table + " (DeviceId, DownloadDate,UserId,LogDate,Direction,AttDirection,alternateattdirection,WorkCode,StatusCode,VerificationMode,IsApproved)";
                                // alternateattdirection gets a single space because the Oracle
                                // column is NOT NULL and Oracle stores an empty string as NULL.
                                query += " values( ?," + toDate + ",?," + toDate + ",?,?,' ',?,?,?,1 )";
                                cmd = CreateParameterizedCommand(conn, query, arrayData[0], arrayData[1], arrayData[2], arrayData[3], arrayData[4], arrayData[5], arrayData[6], arrayData[7], arrayData[8].Replace("\r", "")); cmd.ExecuteNonQuery();
                            }
                            #endregion
                        }
                        catch (Exception e)
                        {
                            // The Access table matches AddDeviceLogs. The retry insert binds dates
                            // directly, as toDate does for Access, and skips the count.
                            if (e.Message.Contains("cannot find the input table or query 'DeviceLogs_") && DatabaseType == "MS Access")
                            {
                                cmd = new OleDbCommand("CREATE TABLE " + table + " (DeviceLogId AUTOINCREMENT Not Null, DownloadDate Datetime, DeviceId Number, UserId Text(50) Not Null,LogDate Datetime Not Null,Direction Text(100),AlternateAttDirection Text(255),AttDirection Text(50),StatusCode Text(50),WorkCode Text(50),Duration Number,Remarks Text(255),SMSFlag YesNo,VerificationMode Text(50),IsApproved Number,Constraint " + table + "_PK Primary Key (DeviceLogId))", conn); cmd.ExecuteNonQuery();
                                cmd = new OleDbCommand("CREATE UNIQUE INDEX UIX_UserIdLogDate ON " + table + " (UserId ASC, LogDate ASC)", conn); cmd.ExecuteNonQuery();
                                query = "INSERT INTO " + table + " (DeviceId, DownloadDate,UserId,LogDate,Direction,AttDirection,alternateattdirection,WorkCode,StatusCode,VerificationMode,IsApproved)";
                                query += " values( ?,?,?,?,?,?,' ',?,?,?,1 )";
                                cmd = CreateParameterizedCommand(conn, query, arrayData[0], arrayData[1], arrayData[2], arrayData[3], arrayData[4], arrayData[5], arrayData[6], arrayData[7], arrayData[8].Replace("\r", "")); cmd.ExecuteNonQuery();
                            }
                            else if (e.Message.Contains("does not exist") && DatabaseType == "Oracle")
                            {
                                // The Oracle branch reuses the row's connection and reopens it if
                                // needed. After the DDL it repeats the To_Date count and inserts
                                // only when no punch exists yet.
                                if (conn.State == ConnectionState.Broken || conn.State == ConnectionState.Closed)
                                {
                                    conn.Open();
                                }

                                table = table.ToUpper();
                                string strTable = "CREATE TABLE " + table + "(DEVICELOGID \t NUMBER(10,0) NOT NULL ENABLE,\tDOWNLOADDATE DATE NOT NULL ENABLE,DEVICEID NUMBER(10,0) NOT NULL ENABLE,USERID VARCHAR2(50) NOT NULL ENABLE,LOGDATE DATE NOT NULL ENABLE,DIRECTION VARCHAR2(10) NOT NULL ENABLE,ATTDIRECTION VARCHAR2(10) NOT NULL ENABLE,ALTERNATEATTDIRECTION VARCHAR2(20) NOT NULL ENABLE,STATUSCODE VARCHAR2(10) NULL,WORKCODE VARCHAR2(10) NULL,DURATION NUMBER(10,0)  NULL,REMARKS VARCHAR2(500) NULL,SMSFLAG NUMBER(10,0)  NULL,VERIFICATIONMODE VARCHAR2(50) NULL,ISAPPROVED NUMBER(10,0)  NULL,CONSTRAINT " + table + "_PK PRIMARY KEY(DEVICELOGID))";
                                cmd = new OleDbCommand(strTable, conn);
                                cmd.ExecuteNonQuery();

                                strTable = "CREATE OR REPLACE TRIGGER  TGR_" + table + "  BEFORE insert on " + table + " for each row  WHEN (new.DEVICELOGID IS NULL) begin SELECT (SELECT NVL(MAX(DEVICELOGID),0)+1  FROM " + table + ") INTO :new.DEVICELOGID FROM   dual; end;";
                                cmd = new OleDbCommand(strTable, conn);
                                cmd.ExecuteNonQuery();

                                strTable = "ALTER TRIGGER TGR_" + table + " ENABLE";
                                cmd = new OleDbCommand(strTable, conn);
                                cmd.ExecuteNonQuery();

                                strTable = "create unique index UIDX_" + table + " ON " + table + "(USERID,LOGDATE)";
                                cmd = new OleDbCommand(strTable, conn);
                                cmd.ExecuteNonQuery();

                                query = "select count(*) from " + table + " where userid=? and logdate=To_Date(?, 'YYYY-MM-DD HH24:MI:SS')";
                                cmd = CreateParameterizedCommand(conn, query, arrayData[2], arrayData[3]);
                                Int64 cnt = Convert.ToInt64(cmd.ExecuteScalar());
                                if (cnt == 0)
                                {
                                    query = "INSERT INTO " + table + " (DeviceId, DownloadDate,UserId,LogDate,Direction,AttDirection,alternateattdirection,WorkCode,StatusCode,VerificationMode,IsApproved)";
                                    query += " values( ?,To_Date(?, 'YYYY-MM-DD HH24:MI:SS'),?,To_Date(?, 'YYYY-MM-DD HH24:MI:SS'),?,?,' ',?,?,?,1 )";
                                    cmd = CreateParameterizedCommand(conn, query, arrayData[0], arrayData[1], arrayData[2], arrayData[3], arrayData[4], arrayData[5], arrayData[6], arrayData[7], arrayData[8].Replace("\r", "")); cmd.ExecuteNonQuery();
                                }
                            }
                            else
                            {
                                throw new Exception(e.Message);
                            }
                        }

                        #endregion
                    }

                }
                // The row's command and connection are released before the next row. After the
                // loop, conn and cmd still refer to the last closed objects.
                cmd.Dispose();
                conn.Close();
            }

            // The last row's connection object is reopened to run the Devices update.
            if (conn.State == ConnectionState.Broken || conn.State == ConnectionState.Closed)
            {
                conn.Open();
            }
            // SQL Server binds the time text directly, while Access and Oracle go through toDate.
            // TransactionStamp and DeviceId are bound as text in every case.
            if (DatabaseType == "SQL Server")
            {
                query = "Update Devices set LastLogDownloadDate=?,TransactionStamp=? where DeviceId=?"; cmd = CreateParameterizedCommand(conn, query, LastLogDownloadDate, TransactionStamp, DeviceId); cmd.ExecuteNonQuery();
            }
            else
            {
                query = "Update Devices set LastLogDownloadDate=" + toDate + ",TransactionStamp=? where DeviceId=?"; cmd = CreateParameterizedCommand(conn, query, LastLogDownloadDate, TransactionStamp, DeviceId); cmd.ExecuteNonQuery();
            }
            cmd.Dispose();
            conn.Close();
            // The only return value is true; failures surface as exceptions.
            return true;
        }
        /// <summary>
        /// Returns the DeviceId as text. ExecuteScalar gives null when no row has that name, and
        /// ToString then throws NullReferenceException.
        /// </summary>
        public string GetDeviceIdByDeviceSName(string DeviceSName)
        {
            string sqry = string.Empty;

            sqry = "select DeviceId from Devices where DeviceSName='" + DeviceSName + "'";
            sqry = eTime_ExecuteScalar(sqry).ToString();

            return sqry;
        }
        /// <summary>
        /// Removes a punch from both the legacy DeviceLogs table and the month table for LogDate.
        /// Unlike UpdateDeviceLogSMSFlag, this method does not catch a missing month table. The
        /// exception reaches the caller after the legacy row is already deleted.
        /// </summary>
        public void DeleteDeviceLogs(string UserId, DateTime LogDate)
        {
            String sqry = string.Empty;
            sqry = "Delete from DeviceLogs where UserId='" + UserId + "' and LogDate=#" + LogDate.ToString("yyyy-MM-dd HH:mm:ss") + "#"; eTime_ExecuteNonQuery(sqry);
            string table = "DeviceLogs_" + LogDate.Month + "_" + LogDate.Year; sqry = "Delete from " + table + " where UserId='" + UserId + "' and LogDate=#" + LogDate.ToString("yyyy-MM-dd HH:mm:ss") + "#"; eTime_ExecuteNonQuery(sqry);

        }
        /// <summary>
        /// Both values are positional parameters, with TransactionStamp first to match the first ?.
        /// </summary>
        public void UpdatePushDeviceTransactionStamp(string SerialNumber, string TransactionStamp)
        {
            string query = "update Devices set TransactionStamp=? where SerialNumber=?"; ExecuteParameterizedNonQuery(query, TransactionStamp, SerialNumber);
        }
        /// <summary>
        /// IpAddress and DeviceId are spliced in raw.
        /// </summary>
        public void UpdateDeviceIPAddress(string DeviceId, string IpAddress)
        {
            string query = "update Devices set IpAddress='" + IpAddress + "' where DeviceId=" + DeviceId;
            eTime_ExecuteNonQuery(query);
        }
        public void UpdatePushDeviceOPStamp(string SerialNumber, string OPStamp)
        {
            string query = "update Devices set OpStamp=? where SerialNumber=?"; ExecuteParameterizedNonQuery(query, OPStamp, SerialNumber);
        }
        /// <summary>
        /// FilterExpression is the whole WHERE clause. An empty string leaves "where " with nothing
        /// after it, and the statement fails.
        /// </summary>
        public void DeleteDeviceLogs(string FilterExpression)
        {
            string query = "Delete from DeviceLogs where " + FilterExpression; eTime_ExecuteNonQuery(query);
        }
        /// <summary>
        /// Stores a biometric record sent by a device, in three steps. First it drops the
        /// placeholder row with BioId=-1 that AddEmployeeBioPasswordandCardDetails and
        /// AddEmployeeCardDetails create. Then it makes sure an active employee exists for the
        /// code. Finally it replaces any EmployeesBio row with the same code, BioVersion and BioId
        /// with the hashtable's row.
        /// </summary>
        public void AddEmployeeBio(Hashtable objHashtable)
        {
            string query = "Delete from EmployeesBio where EmployeeCodeInDevice=? and BioId=-1";
            ExecuteParameterizedNonQuery(query, objHashtable["EmployeeCodeInDevice"].ToString());
            string strQry = "Select count(*) from Employees where EmployeeCodeInDevice=? and RecordStatus=1";
            int cnt = 0; cnt = Convert.ToInt16(ExecuteParameterizedScalar(strQry, objHashtable["EmployeeCodeInDevice"].ToString()));
            if (cnt == 0)
            {
                // An empty name is replaced by the code in the hashtable itself, so both the new
                // employee and the EmployeesBio insert below carry the code as the name.
                if (objHashtable["EmployeeName"].ToString().Trim() == "") objHashtable["EmployeeName"] = objHashtable["EmployeeCodeInDevice"];
                string StringCode = string.Empty; string NumericCode = "0"; CommonFunction.BreakStringIntoStringandNumber(objHashtable["EmployeeCodeInDevice"].ToString(), ref StringCode, ref NumericCode);
                // Same placeholder employee insert as in AddDeviceLogs, except that EmployeeName
                // comes from the hashtable rather than the code.
                strQry = "Insert into Employees(Nomenee2,DepartmentId,CompanyId,CategoryId,Status,MotherName,DOC,Nomenee1,Grade,EmployeeCodeInDevice,DOR,DOJ,Gender,ResidentialAddress,BloodGroup,FatherName,EmployeeName,Email,Designation,DOB,Team,EmployeeCode,EmployementType,PermanentAddress,ShiftRotationMasterId,ReportTo,IsRecieveNotification,LoginName,LoginPassword,ShiftType,RecordStatus,StringCode,NumericCode) Values('',1,1,1,'Working','',#1900-01-01#,'','',?,#3000-01-01#,#1900-01-01#,'Male','','','',?,'','" + string.Empty + "',#1900-01-01#,'',?,'Permanent','',0,0,-1,'','','Single Shift in a Day','1',?,?)";
                ExecuteParameterizedNonQuery(FilterCommand(strQry), objHashtable["EmployeeCodeInDevice"].ToString(), objHashtable["EmployeeName"].ToString(), objHashtable["EmployeeCodeInDevice"].ToString(), StringCode, NumericCode);
                strQry = "Select EmployeeId,CategoryId,Gender from Employees where EmployeeCode=?";
               OleDbDataReader dr = ExecuteParameterizedReader(strQry, objHashtable["EmployeeCodeInDevice"].ToString()); dr.Read();
                // The leave setup gets fixed literal dates for both DOJ and DOC instead of values
                // read from the new row.
                AddEmployeeLeaveSummary(dr["CategoryId"].ToString(), dr["EmployeeId"].ToString(), dr["Gender"].ToString(),"1900-01-01","1900-01-01"); dr.Close(); dr.Dispose();
            }
            // Delete-then-insert works as an upsert keyed on code, BioVersion and BioId.
            query = "Delete from EmployeesBio where EmployeeCodeInDevice=? and BioVersion=? and BioId=?";
            ExecuteParameterizedNonQuery(query, objHashtable["EmployeeCodeInDevice"].ToString(), objHashtable["BioVersion"].ToString(), objHashtable["BioId"].ToString());
            strQry = generateInsertCommand("EmployeesBio", objHashtable);
            eTime_ExecuteNonQuery(strQry);
        }
        /// <summary>
        /// Once Employee fingerprint via sensor save in to database
        /// </summary>
        /// <param name="EmployeeCodeInDevice"></param>
        /// <param name="BioVersion"></param>
        /// <param name="BioId"></param>
        /// <param name="Bio"></param>
        public void AddEmployeeFingerPrintFromSensor(string EmployeeCodeInDevice, string BioVersion, string BioId, string Bio)
        {
            // Upserts one template keyed on code, BioVersion and BioId. A new row uses the code as
            // EmployeeName, with Privilege 0 and DeviceId 0. The update writes back the same
            // BioVersion and BioId it matched on, so in effect only Bio changes. BioId is unquoted
            // in the WHERE clauses, so it must be numeric.
            string query = "";
            query = "Select count(*) from EmployeesBio  where EmployeeCodeInDevice='" + EmployeeCodeInDevice + "' and BioVersion='" + BioVersion + "' and BioId=" + BioId;
            int cnt = 0;
            cnt = Convert.ToInt16(eTime_ExecuteScalar(query));
            if (cnt == 0)
            {
                query = "Insert Into EmployeesBio(EmployeeCodeInDevice,EmployeeName,Privilege,BioVersion,BioId,Bio,BioPassword,CardNumber,DeviceId) Values('" + EmployeeCodeInDevice + "','" + EmployeeCodeInDevice + "',0,'" + BioVersion + "','" + BioId + "','" + Bio + "','','',0)";
                eTime_ExecuteNonQuery(query);
            }
            else
            {
                query = "Update EmployeesBio set BioVersion='" + BioVersion + "',BioId=" + BioId + ",Bio='" + Bio + "' where EmployeeCodeInDevice='" + EmployeeCodeInDevice + "' and BioVersion='" + BioVersion + "' and BioId=" + BioId;
                eTime_ExecuteNonQuery(query);
            }

        }
        /// <summary>
        /// Once Employee BioProfile Password & Card save into database
        /// </summary>
        /// <param name="EmployeeCodeInDevice"></param>
        /// <param name="BioPassword"></param>
        /// <param name="RFIDCard"></param>
        public void AddEmployeeBioPasswordandCardDetails(string EmployeeCodeInDevice, string BioPassword, string RFIDCard, string RFIDIssuedNoOfTimes)
        {
            // Keyed on the code alone. When any EmployeesBio row exists for the code, the update
            // changes the password, card and issue count on every row for that code, across
            // versions and devices. Otherwise a placeholder row with BioId -1 is inserted, and
            // AddEmployeeBio later removes it.
            string query = "";

            query = "Select count(*) from EmployeesBio  where EmployeeCodeInDevice='" + EmployeeCodeInDevice + "'";
            int cnt = 0; cnt = Convert.ToInt16(eTime_ExecuteScalar(query));
            if (cnt == 0)
            {
                query = "Insert Into EmployeesBio(EmployeeCodeInDevice,EmployeeName,Privilege,BioVersion,BioId,Bio,BioPassword,CardNumber,DeviceId,RFIDIssuedNoOfTimes) Values('" + EmployeeCodeInDevice + "','','0','9','-1','','" + BioPassword + "','" + RFIDCard + "','0','" + RFIDIssuedNoOfTimes + "')";
                eTime_ExecuteNonQuery(query);
            }
            else
            {
                query = "Update EmployeesBio set BioPassword='" + BioPassword + "',CardNumber='" + RFIDCard + "',RFIDIssuedNoOfTimes='" + RFIDIssuedNoOfTimes + "' where EmployeeCodeInDevice='" + EmployeeCodeInDevice + "'";
                eTime_ExecuteNonQuery(query);
            }
        }
        /// <summary>
        /// Once Employee BioProfile only Card save into database
        /// </summary>
        /// <param name="EmployeeCodeInDevice"></param>
        /// <param name="RFIDCard"></param>
        public void AddEmployeeCardDetails(string EmployeeCodeInDevice, string RFIDCard)
        {
            // Card-only counterpart of AddEmployeeBioPasswordandCardDetails. It is keyed the same
            // way by code and inserts the same kind of placeholder row when none exists. The
            // update changes CardNumber on every row for that code.
            string query = "";

            query = "Select count(*) from EmployeesBio  where EmployeeCodeInDevice='" + EmployeeCodeInDevice + "'";
            int cnt = 0; cnt = Convert.ToInt16(eTime_ExecuteScalar(query));
            if (cnt == 0)
            {
                query = "Insert Into EmployeesBio(EmployeeCodeInDevice,EmployeeName,Privilege,BioVersion,BioId,Bio,BioPassword,CardNumber,DeviceId) Values('" + EmployeeCodeInDevice + "','','0','9','-1','','','" + RFIDCard + "','0')";
                eTime_ExecuteNonQuery(query);
            }
            else
            {
                query = "Update EmployeesBio set CardNumber='" + RFIDCard + "' where EmployeeCodeInDevice='" + EmployeeCodeInDevice + "'";
                eTime_ExecuteNonQuery(query);
            }
        }
        /// <summary>
        /// Push counterpart of AddEmployeeBio. It creates a missing active employee without
        /// StringCode and NumericCode, then replaces the EmployeesBio row for this code and
        /// DeviceId with the hashtable's row. A blank EmployeeName is replaced by the code only in
        /// the employee row; the hashtable keeps its original value.
        /// </summary>
        public void AddPushEmployeeBioBasicInformation(Hashtable objHashtable)
        {
            string strQry = "Select count(*) from Employees where EmployeeCodeInDevice=? and RecordStatus=1";
            int cnt = 0; cnt = Convert.ToInt16(ExecuteParameterizedScalar(strQry, Convert.ToString(objHashtable["EmployeeCodeInDevice"])));
            if (cnt == 0)
            {
                long EmployeeId = 0;
                string EmployeeName = objHashtable["EmployeeName"].ToString().Trim();
                if (EmployeeName == "")
                {
                    EmployeeName = objHashtable["EmployeeCodeInDevice"].ToString();

                }
                // Three ? markers, filled in this order: code, name, code.
                strQry = "Insert into Employees(Nomenee2,DepartmentId,CompanyId,CategoryId,Status,MotherName,DOC,Nomenee1,Grade,EmployeeCodeInDevice,DOR,DOJ,Gender,ResidentialAddress,BloodGroup,FatherName,EmployeeName,Email,Designation,DOB,Team,EmployeeCode,EmployementType,PermanentAddress,ShiftRotationMasterId,ReportTo,IsRecieveNotification,LoginName,LoginPassword,ShiftType,RecordStatus) Values('',1,1,1,'Working','',#1900-01-01#,'','',?,#3000-01-01#,#1900-01-01#,'Male','','','',?,'','" + string.Empty + "',#1900-01-01#,'',?,'Permanent','',0,0,-1,'','','Single Shift in a Day','1')";
                ExecuteParameterizedNonQuery(FilterCommand(strQry), objHashtable["EmployeeCodeInDevice"].ToString(), EmployeeName, objHashtable["EmployeeCodeInDevice"].ToString());
                strQry = "Select EmployeeId,CategoryId,Gender from Employees where EmployeeCode=?";
                OleDbDataReader dr = ExecuteParameterizedReader(strQry, Convert.ToString(objHashtable["EmployeeCodeInDevice"])); dr.Read();
                EmployeeId = Convert.ToInt64(dr["EmployeeId"]);
                AddEmployeeLeaveSummary(dr["CategoryId"].ToString(), dr["EmployeeId"].ToString(), dr["Gender"].ToString(),"1900-01-01","1900-01-01"); dr.Close(); dr.Dispose();
            }
            string query = "Delete from EmployeesBio where EmployeeCodeInDevice=? and DeviceId=?";
            ExecuteParameterizedNonQuery(query, objHashtable["EmployeeCodeInDevice"].ToString(), objHashtable["DeviceId"].ToString());
            string StrInsQry = generateInsertCommand("EmployeesBio", objHashtable);
            eTime_ExecuteNonQuery(StrInsQry);
        }
        /// <summary>
        /// Seeds leave data for a newly created employee, and returns at once if
        /// EmployeesLeavesBalance already has rows for that employee. For each leave type whose
        /// Gender is 'All' or matches, it writes an EmpAutoLeaveAllotHistory row dated one period
        /// before the next credit. Yearly types counted from joining may instead be credited for
        /// the year right away. It ends by asking EmployeeLeaveEntryManagement to update the
        /// balance from DOJ and DOC.
        /// </summary>
        private void AddEmployeeLeaveSummary(string CategoryId, string EmployeeId, string Gender,string DOJ,string DOC)
        {
            string query = "Select count(*) from EmployeesLeavesBalance where EmployeeId=" + EmployeeId; object cnt = eTime_ExecuteScalar(query);
            // A null scalar is treated like a zero count.
            if (cnt != null && Convert.ToDouble(cnt) > 0)
            {
                return;
            }
            // dt holds the per-category allotments from vw_LeaveAllotmentByCategory, which is
            // declared outside this class. It is searched in memory below.
            System.Data.DataTable dt = new System.Data.DataTable(); eTime_FillDataTable(vw_LeaveAllotmentByCategory, "", dt);
            query = "Select * from LeaveTypes where Gender='All' or Gender='" + Gender + "'";
            using (OleDbDataReader dr = eTime_ExecuteReader(query))
            {
                while (dr.Read())
                {
                    // Any other AllotFrom keeps a date before 1901, which the credit run takes as the leave type's last credit.
                    DateTime DTAllot = Convert.ToDateTime("1900-01-01");
                    // JoiningDate and ConfirmationDate take the employee's DOJ or DOC, so those
                    // strings must parse with the current culture.
                    if (dr["AllotFrom"].ToString() == "JoiningDate")
                    {
                        DTAllot = Convert.ToDateTime(DOJ);
                    }
                    else if (dr["AllotFrom"].ToString() == "ConfirmationDate")
                    {
                        DTAllot = Convert.ToDateTime(DOC);
                    }
                    // A start date in an earlier year moves to January of the current year and
                    // keeps its day. January has 31 days, so every day number fits. A DOJ on day
                    // 17 of an earlier year becomes January 17 of this year.
                    if (Convert.ToDateTime(DTAllot) < Convert.ToDateTime(DateTime.Now.Year + "-01-01"))
                    {
                        if (dr["AllotFrom"].ToString() == "JoiningDate")
                        {
                            DTAllot = Convert.ToDateTime(DateTime.Now.Year + "-01-" + Convert.ToDateTime(DOJ).ToString("dd"));
                        }
                        else if (dr["AllotFrom"].ToString() == "ConfirmationDate")
                        {
                            DTAllot = Convert.ToDateTime(DateTime.Now.Year + "-01-" + Convert.ToDateTime(DOC).ToString("dd"));
                        }
                    }
                    // The date is pushed back by one period: January 17 becomes December 17 of the
                    // previous year with Monthly, and October 17 with Quarterly.
                    if (dr["AllotmentType"].ToString() == "Monthly")
                        DTAllot = DTAllot.AddMonths(-1);
                    else if (dr["AllotmentType"].ToString() == "Quarterly")
                        DTAllot = DTAllot.AddMonths(-3);
                    else if (dr["AllotmentType"].ToString() == "Half Yearly")
                        DTAllot = DTAllot.AddMonths(-6);
                    else if (dr["AllotmentType"].ToString() == "Yearly")
                        DTAllot = DTAllot.AddMonths(-12);

                    // The category-specific allotment for this leave type, or null when the
                    // employee's category has none.
                    DataRow dr1 = dt.Select("CategoryId=" + CategoryId + " and LeaveTypeId=" + dr["LeaveTypeId"].ToString()).FirstOrDefault();
                    // Non-yearly types get only the history row here.
                    if (dr["AllotmentType"].ToString() != "Yearly")
                    {
                        query = "Insert into   EmpAutoLeaveAllotHistory (EmployeeId,LeaveTypeId,AutoAllotedOn)values('" + EmployeeId + "','" + dr["LeaveTypeId"].ToString() + "',#" + DTAllot.ToString("yyyy-MM-dd") + "#)"; eTime_ExecuteNonQuery(query);
                    }
                    else
                    {
                        // Yearly types not counted from joining get a history row dated one year
                        // before LeaveTypeEffFrom.
                        if (dr["AllotFrom"].ToString() != "JoiningDate")
                        {
                            query = "Insert into   EmpAutoLeaveAllotHistory (EmployeeId,LeaveTypeId,AutoAllotedOn)values('" + EmployeeId + "','" + dr["LeaveTypeId"].ToString() + "',#" + Convert.ToDateTime(dr["LeaveTypeEffFrom"]).AddYears(-1).ToString("yyyy-MM-dd") + "#)"; eTime_ExecuteNonQuery(query);
                        }
                        else
                        {
                            // Yearly types counted from joining are credited now once today
                            // reaches this year's month-day of LastLeaveCreditedOn. YearlyLimit
                            // comes from the category allotment when one exists, otherwise from
                            // the leave type. The credit is dated this year on LeaveTypeEffFrom's
                            // month-day.
                            if (DateTime.Now.Date >= Convert.ToDateTime(DateTime.Now.Year + "-" + Convert.ToDateTime(dr["LastLeaveCreditedOn"]).ToString("MM-dd")))
                            {
                                EmployeeLeaveEntryManagement objELEM = new EmployeeLeaveEntryManagement();
                                if (dr1 == null)
                                {
                                    objELEM.CreditEmployeeLeaveBalanceByEmployeeId(EmployeeId, dr["LeaveTypeId"].ToString(), Convert.ToDouble(dr["YearlyLimit"]), DateTime.Now.Year.ToString(), DateTime.Now.Year + "-" + Convert.ToDateTime(dr["LeaveTypeEffFrom"]).ToString("MM-dd"));
                                }
                                else
                                {
                                    objELEM.CreditEmployeeLeaveBalanceByEmployeeId(EmployeeId, dr1["LeaveTypeId"].ToString(), Convert.ToDouble(dr1["YearlyLimit"]), DateTime.Now.Year.ToString(), DateTime.Now.Year + "-" + Convert.ToDateTime(dr["LeaveTypeEffFrom"]).ToString("MM-dd"));
                                }
                                
                            }
                        }
                    }
                }
                dr.Close();
            }
            EmployeeLeaveEntryManagement objELEM1 = new EmployeeLeaveEntryManagement();
            // DOJ and DOC must parse as dates here even when no leave type used them.
            objELEM1.UpdateEmployeeLeaveBalanceByEmployeeId(EmployeeId,Convert.ToDateTime(DOJ),Convert.ToDateTime(DOC),Gender);
        }
        /// <summary>
        /// Replaces any UsersFP row with the same code, BioVersion and FID with the hashtable's
        /// row.
        /// </summary>
        public void AddPushEmployeeBioFingerPrintInformation(Hashtable objHashtable)
        {
            string query = "Delete from UsersFP where EmployeeCodeInDevice=? and BioVersion=? and FID=?";
            ExecuteParameterizedNonQuery(query, objHashtable["EmployeeCodeInDevice"].ToString(), objHashtable["BioVersion"].ToString(), objHashtable["FID"].ToString());
            string StrInsQry = generateInsertCommand("UsersFP", objHashtable);
            eTime_ExecuteNonQuery(StrInsQry);
        }
        /// <summary>
        /// Deletes all UsersFP rows for the code with no device filter. The EmployeesBio row is
        /// deleted only for the given DeviceId, which is compared as quoted text.
        /// </summary>
        public void DeleteEmployeeBioUserFpsByEmployeeCodeInDevice(string EmployeeCodeInDevice, string DeviceId)
        {
            string query = "Delete from UsersFP where EmployeeCodeInDevice='" + EmployeeCodeInDevice + "'"; eTime_ExecuteNonQuery(query);
            query = "Delete from EmployeesBio where EmployeeCodeInDevice='" + EmployeeCodeInDevice + "' and DeviceId='" + DeviceId + "'";
            eTime_ExecuteNonQuery(query);
        }
        /// <summary>
        /// Re-labels AttDirection in the month-wise tables from ten months before to two months
        /// after the current month. Each table is tried on its own, and any error, such as a table
        /// that does not exist, is swallowed so the loop moves on. Direction texts other than the
        /// four handled leave the rows unchanged.
        /// </summary>
        public void UpdateLogDirectionByChangingDeviceDirectionforMonthWiseTable(string DeviceId, string DeviceDirection)
        {
            string query = string.Empty;
            // Both ends carry the current time of day, and the loop steps one calendar month at a
            // time, covering thirteen tables.
            DateTime Fromlogdate = System.DateTime.Now.AddMonths(-10), Tologdate = System.DateTime.Now.AddMonths(2);
            string table = "";
            for (; Fromlogdate <= Tologdate; Fromlogdate = Fromlogdate.AddMonths(1))
            {


                table = "DeviceLogs_" + Fromlogdate.Month + "_" + Fromlogdate.Year;
                try
                {
                    // "In Device" and "Out Device" force 'in' or 'out'. The alternate text blanks
                    // the field, and the system text copies the raw Direction column back.
                    if (DeviceDirection.Equals("In Device"))
                    {
                        query = "Update " + table + " set AttDirection='in'  where DeviceId=" + DeviceId;
                        eTime_ExecuteNonQuery(query);
                    }
                    else if (DeviceDirection.Equals("Out Device"))
                    {
                        query = "Update " + table + " set AttDirection='out'  where DeviceId=" + DeviceId;
                        eTime_ExecuteNonQuery(query);
                    }
                    else if (DeviceDirection.Equals("Alternate In\\Out Device"))
                    {
                        query = "Update " + table + " set AttDirection=''  where DeviceId=" + DeviceId;
                        eTime_ExecuteNonQuery(query);
                    }
                    else if (DeviceDirection.Equals("System Direction(In\\Out Device)"))
                    {
                        query = "Update " + table + " set AttDirection=Direction  where DeviceId=" + DeviceId;
                        eTime_ExecuteNonQuery(query);
                    }
                }
                catch (Exception) { }
            }
        }

        /// <summary>
        /// Same mapping applied only to the legacy DeviceLogs table, with no error handling.
        /// </summary>
        public void UpdateLogDirectionByChangingDeviceDirection(string DeviceId, string DeviceDirection)
        {
            string query = string.Empty;
            if (DeviceDirection.Equals("In Device"))
            {
                query = "Update DeviceLogs set AttDirection='in'  where DeviceId=" + DeviceId;
                eTime_ExecuteNonQuery(query);
            }
            else if (DeviceDirection.Equals("Out Device"))
            {
                query = "Update DeviceLogs set AttDirection='out'  where DeviceId=" + DeviceId;
                eTime_ExecuteNonQuery(query);
            }
            else if (DeviceDirection.Equals("Alternate In\\Out Device"))
            {
                query = "Update DeviceLogs set AttDirection=''  where DeviceId=" + DeviceId;
                eTime_ExecuteNonQuery(query);
            }
            else if (DeviceDirection.Equals("System Direction(In\\Out Device)"))
            {
                query = "Update DeviceLogs set AttDirection=Direction  where DeviceId=" + DeviceId;
                eTime_ExecuteNonQuery(query);
            }
        }
        //When Push device direction change then update the device logs
        public void UpdatePushLogDirectionByChangingDeviceDirection(string DeviceId, string DeviceDirection)
        {
            string query = string.Empty;
            if (DeviceDirection.Equals("In Device"))
            {
                query = "Update DeviceLogs set AttDirection='in'  where DeviceId=" + DeviceId;
                eTime_ExecuteNonQuery(query);
            }
            else if (DeviceDirection.Equals("Out Device"))
            {
                query = "Update DeviceLogs set AttDirection='out'  where DeviceId=" + DeviceId;
                eTime_ExecuteNonQuery(query);
            }
            if (DeviceDirection.Equals("Alternate In\\Out Device"))
            {
                query = "Update DeviceLogs set AttDirection=AlternateAttDirection  where DeviceId=" + DeviceId;
                eTime_ExecuteNonQuery(query);
            }
        }
        /// <summary>
        /// Set Alternate AttDirection value into DeviceLogs table for every day punches
        /// </summary>
        /// <param name="DeviceId"></param>
        /// <param name="DeviceDirection"></param>
        public void SetAlternateAttDirection(string DeviceId, string DeviceDirection, DateTime FromLogDate, DateTime ToLogDate)
        {
            string query = string.Empty;

            List<string> IdList = new List<string>();

            // Each end date is covered from 00:00 to 23:59, and rows are ordered by LogDate.
            string strsql = "Select * from DeviceLogs where DeviceId=" + DeviceId + " and LogDate between #" + FromLogDate.ToString("yyyy-MM-dd") + " 00:00 # and #" + ToLogDate.ToString("yyyy-MM-dd") + " 23:59# order by LogDate";
            DataTable dt = new DataTable();
            eTime_FillDataTable(strsql, "", dt);

            DataTable dtUsers;
            try
            {
                // Distinct users. If the table has no UserId column, ToTable throws and the
                // EmployeeCode column is used instead.
                dtUsers = dt.DefaultView.ToTable(true, "UserId");
            }
            catch (Exception)
            {
                dtUsers = dt.DefaultView.ToTable(true, "EmployeeCode");
            }

            string OutIdlist = "";
            string Inidlist = "";
            // The parameter serves as the loop variable. DateTime is a value type, so the caller's
            // value does not change.
            for (; FromLogDate <= ToLogDate; FromLogDate = FromLogDate.AddDays(1))
            {
                foreach (DataRow user in dtUsers.Rows)
                {
                    DataRow[] dr;
                    try
                    {
                        // This user's rows for this day, with the same UserId-or-EmployeeCode
                        // fallback. Positions are counted in the order Select returns the rows.
                        dr = dt.Select("LogDate >= '" + Convert.ToDateTime(FromLogDate.ToString("yyyy-MM-dd") + " 00:00") + "' and LogDate <='" + FromLogDate.ToString("yyyy-MM-dd") + " 23:59' and UserId='" + user["UserId"] + "'");
                    }
                    catch (Exception)
                    {
                        dr = dt.Select("LogDate >= '" + Convert.ToDateTime(FromLogDate.ToString("yyyy-MM-dd") + " 00:00") + "' and LogDate <='" + FromLogDate.ToString("yyyy-MM-dd") + " 23:59' and EmployeeCode='" + user["EmployeeCode"] + "'");
                    }
                    // Numbering restarts at 1 for each user on each day, so the first punch of
                    // every day is labelled 'in'.
                    int i = 1;
                    foreach (DataRow i1 in dr)
                    {
                        if (i % 2 == 0)
                        {
                            Inidlist += i1["DeviceLogId"].ToString() + ",";
                        }
                        else
                        {
                            OutIdlist += i1["DeviceLogId"].ToString() + ",";
                        }
                        i = i + 1;
                    }
                }
            }

            // The id lists build up across all days and users, and each is written with a single
            // UPDATE.
            if (OutIdlist != "")
            {
                // Drops the trailing comma, turning "12,15," into "12,15" for the IN list.
                OutIdlist = OutIdlist.Remove(OutIdlist.LastIndexOf(","));
                query = "Update DeviceLogs set AlternateAttDirection='in'  where DeviceLogId in (" + OutIdlist + ")";
                eTime_ExecuteNonQuery(query);
            }
            if (Inidlist != "")
            {
                Inidlist = Inidlist.Remove(Inidlist.LastIndexOf(","));
                query = "Update DeviceLogs set AlternateAttDirection='out'  where DeviceLogId in (" + Inidlist + ")";
                eTime_ExecuteNonQuery(query);
            }
            // For other directions only AlternateAttDirection changes; AttDirection stays as it
            // was.
            if (DeviceDirection.Equals("Alternate In\\Out Device"))
            {
                if (OutIdlist != "")
                {
                    query = "Update DeviceLogs set AttDirection='in'  where DeviceLogId in (" + OutIdlist + ")";
                    eTime_ExecuteNonQuery(query);
                }
                if (Inidlist != "")
                {
                    query = "Update DeviceLogs set AttDirection='out'  where DeviceLogId in (" + Inidlist + ")";
                    eTime_ExecuteNonQuery(query);
                }
            }
        }

        /// <summary>
        /// Inserts a DeviceCommands row built from the hashtable keys; FilterExpression is not
        /// used.
        /// </summary>
        public string AddDeviceCommand(Hashtable objHashtable, string FilterExpression)
        {
            String strQry = "";

            strQry = generateInsertCommand("DeviceCommands", objHashtable);
            eTime_ExecuteNonQuery(strQry);

            return "Device Command Added Successfully.";
        }

        /// <summary>
        /// Queues a command, with every value, including both dates, spliced in as quoted text.
        /// </summary>
        public string InsertDeviceCommand(string Title, string DeviceCommand, string SerialNumber, string Status, string CreationDate, string ExecutionDate)
        {


            string query = "";

            query = "insert into DeviceCommands(Title,DeviceCommand,SerialNumber,Status,CreationDate,ExecutionDate)values('" + Title + "','" + DeviceCommand + "','" + SerialNumber + "','" + Status + "','" + CreationDate + "','" + ExecutionDate + "')";
            eTime_ExecuteNonQuery(query);

            return "Device Command Added Successfully.";
        }

        public string DeleteDeviceCommand(int DeviceCommandId)
        {
            string query = "Delete from DeviceCommands where DeviceCommandId=" + DeviceCommandId.ToString();
            eTime_ExecuteNonQuery(query);
            return "Device Command Deleted Successfully.";
        }

        /// <summary>
        /// LastPing takes the server's local time, and the # literal passes through FilterCommand.
        /// </summary>
        public void UpdateDeviceLastPing(string SerialNumber)
        {
            string query = "Update Devices  set LastPing=#" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "# where SerialNumber=?";
            ExecuteParameterizedNonQuery(FilterCommand(query), SerialNumber);
        }

        /// <summary>
        /// Like UpdateDeviceLastPing, but it also stores DeviceInfo. The ? markers bind DeviceInfo,
        /// then SerialNumber.
        /// </summary>
        public void UpdateDeviceLastPingAndDeviceInfo(string SerialNumber, string DeviceInfo)
        {
            string query = "Update Devices  set LastPing=#" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "#,DeviceInfo=? where SerialNumber=?";
            ExecuteParameterizedNonQuery(FilterCommand(query), DeviceInfo, SerialNumber);
        }

        /// <summary>
        /// Sets the same columns as UpdateDeviceLastPingAndDeviceInfo. The difference is that the
        /// time goes in as quoted text and the statement does not pass through FilterCommand.
        /// </summary>
        public void UpdateDeviceInfoAndLastPing(string SerialNumber, string DeviceInfo)
        {
            string query = "Update Devices  set LastPing='" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "',DeviceInfo=? where SerialNumber=?";
            ExecuteParameterizedNonQuery(query, DeviceInfo, SerialNumber);
        }

        /// <summary>
        /// Records a command's result. On "Success" the command text is read again and copied into
        /// EmployeesBio or UsersFP for this device. Any error during that copy is swallowed, after
        /// the status has already been saved.
        /// </summary>
        public void UpdateDeviceCommandStatus(string DeviceCommandId, string Status, string SerialNumber)
        {
            string query = "Update DeviceCommands  set Status=?, ExecutionDate='" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "' where DeviceCommandId=?";
            ExecuteParameterizedNonQuery(query, Status, DeviceCommandId);
            try
            {
                if (Status == "Success")
                {
                    //update the command in EmployeesBio
                    query = "select DeviceCommand from  DeviceCommands where DeviceCommandId=?";
                    // ExecuteScalar returns null for an unknown command or device. The ToString
                    // call then throws, and the catch below swallows it.
                    string Command = ExecuteParameterizedScalar(query, DeviceCommandId).ToString();

                    query = "select DeviceId from  Devices where SerialNumber=?";
                    string DeviceId = ExecuteParameterizedScalar(query, SerialNumber).ToString();

                    // A USERINFO command is a prefix followed by tab-separated fields, in order:
                    // PIN=, Name=, Pri=, Passwd=, and Card= last. From PIN=7, Name=N, Pri=0,
                    // Passwd=p, Card=c the stored row is code 7, name N, privilege 0, password p,
                    // card c. Pri and Passwd are read by position, so fields in another order land
                    // in the wrong columns.
                    if (Command.Contains("DATA UPDATE USERINFO"))
                    {
                        Command = Command.Replace("DATA UPDATE USERINFO ", "");
                        string Privilege = ""; string Password = ""; string RFIDCard = "";
                        string[] split = Command.Split('\t');
                        if (Command.Contains("Pri="))
                            Privilege = split[2].Replace("Pri=", "");
                        if (Command.Contains("Passwd="))
                            Password = split[3].Replace("Passwd=", "");
                        if (Command.Contains("Card="))
                            RFIDCard = split[split.Length - 1].Replace("Card=", "");
                        // The device's existing row for this PIN is replaced rather than added to.
                        query = "Delete from EmployeesBio where EmployeeCodeInDevice=? and DeviceId=?";
                        ExecuteParameterizedNonQuery(query, split[0].Replace("PIN=", ""), DeviceId);
                        query = "insert into EmployeesBio(EmployeeCodeInDevice,EmployeeName,Privilege,BioVersion,BioId,Bio,BioPassword,CardNumber,DeviceId) values(?,?,?,'9','1','  ',?,?,?)";
                        ExecuteParameterizedNonQuery(query, split[0].Replace("PIN=", ""), split[1].Replace("Name=", ""), Privilege, Password, RFIDCard, DeviceId);
                    }
                    else if (Command.Contains("DATA UPDATE FINGERTMP"))
                    {
                        // FINGERTMP fields are PIN=, FID= and TMP=, in that order. The delete of
                        // any earlier template for the same PIN and FID is not limited by device.
                        Command = Command.Replace("DATA UPDATE FINGERTMP ", "");
                        string[] split = Command.Split('\t');

                        query = "Delete from UsersFP where EmployeeCodeInDevice=? and FID=?";
                        ExecuteParameterizedNonQuery(query, split[0].Replace("PIN=", ""), split[1].Replace("FID=", ""));
                        query = "insert into UsersFP(EmployeeCodeInDevice,BioVersion,FID,FingerPrint) values(?,'9',?,?)";
                        ExecuteParameterizedNonQuery(query, split[0].Replace("PIN=", ""), split[1].Replace("FID=", ""), split[2].Replace("TMP=", ""));
                    }
                    else if (Command.Contains("Data DELETE USERINFO"))
                    {
                        // This prefix is matched case-sensitively, in mixed case. Everything left
                        // after "PIN=" is taken as the code.
                        Command = Command.Replace("Data DELETE USERINFO ", "");
                        string EmployeeCodeInDevice = Command.Replace("PIN=", "");
                        query = "Delete from EmployeesBio where EmployeeCodeInDevice=? and DeviceId=?";
                        ExecuteParameterizedNonQuery(query, EmployeeCodeInDevice, DeviceId);
                    }
                }
            }
            catch (Exception) { }
        }
        /// <summary>
        /// Returns up to 200 pending commands for the serial number, one per line as
        /// "C:&lt;id&gt;:&lt;command&gt;\n", or "" when none is pending. Their status is not
        /// changed here; they stay Pending until UpdateDeviceCommandStatus records a result.
        /// </summary>
        public string GetDeviceCommand(string SerialNumber)
        {
            StringBuilder sbuilder = new StringBuilder();
            string sqry = "";
            {
                // Oracle limits the rows with ROWNUM; the other databases use TOP.
                if (DatabaseType == "Oracle")
                {
                    sqry = "select  DeviceCommandId,DeviceCommand from DeviceCommands where SerialNumber = ? and Status = 'Pending' and  ROWNUM <= 200 ";
                }
                else
                    sqry = "select top 200 DeviceCommandId,DeviceCommand from DeviceCommands where SerialNumber = ? and Status = 'Pending' ";
            }

            DataTable dt = new DataTable(); FillParameterizedDataTable(sqry, dt, SerialNumber);
            foreach (DataRow dr in dt.Rows)
            {
                sbuilder.Append("C:" + dr["DeviceCommandId"] + ":" + dr["DeviceCommand"] + "\n");
            }
            return sbuilder.ToString();
        }
        /// <summary>
        /// OleDb binds ? markers by position and ignores the parameter name, so values must come in
        /// the order the markers appear. A null value is sent as DBNull.Value. The command is
        /// returned without being run or disposed.
        /// </summary>
        private OleDbCommand CreateParameterizedCommand(OleDbConnection conn, string query, params object[] values)
        {
            OleDbCommand cmd = new OleDbCommand(query, conn);
            foreach (object value in values)
            {
                cmd.Parameters.AddWithValue("?", value ?? DBNull.Value);
            }
            return cmd;
        }
        /// <summary>
        /// Each call opens and disposes its own connection. It returns null when the query yields
        /// no rows.
        /// </summary>
        private object ExecuteParameterizedScalar(string query, params object[] values)
        {
            using (OleDbConnection conn = new OleDbConnection(GetConnectionstring()))
            {
                conn.Open();
                using (OleDbCommand cmd = CreateParameterizedCommand(conn, query, values))
                {
                    return cmd.ExecuteScalar();
                }
            }
        }
        private void ExecuteParameterizedNonQuery(string query, params object[] values)
        {
            using (OleDbConnection conn = new OleDbConnection(GetConnectionstring()))
            {
                conn.Open();
                using (OleDbCommand cmd = CreateParameterizedCommand(conn, query, values))
                {
                    cmd.ExecuteNonQuery();
                }
            }
        }
        /// <summary>
        /// The connection belongs to the reader through CommandBehavior.CloseConnection, so the
        /// caller must close the reader to release it.
        /// </summary>
        private OleDbDataReader ExecuteParameterizedReader(string query, params object[] values)
        {
            OleDbConnection conn = new OleDbConnection(GetConnectionstring());
            conn.Open();
            OleDbCommand cmd = CreateParameterizedCommand(conn, query, values);
            return cmd.ExecuteReader(CommandBehavior.CloseConnection);
        }
        /// <summary>
        /// da.Fill appends rows to dt, and the connection is opened and disposed inside this
        /// method.
        /// </summary>
        private void FillParameterizedDataTable(string query, DataTable dt, params object[] values)
        {
            using (OleDbConnection conn = new OleDbConnection(GetConnectionstring()))
            {
                conn.Open();
                using (OleDbCommand cmd = CreateParameterizedCommand(conn, query, values))
                using (OleDbDataAdapter da = new OleDbDataAdapter(cmd))
                {
                    da.Fill(dt);
                }
            }
        }
    }
}
