/*
 * Checks a license key against an activation code derived from the current environment.
 * GetActivationcode builds an identity string that depends on DatabaseType: server and database
 * names for SQL Server or Oracle, or machine name plus OS serial for MS Access. It sums that
 * string's UTF-8 bytes, doubles the sum for web applications, pads it, splices in inherited type
 * codes and prefixes a fixed string. ValidateLicenseKey rebuilds a code from the key's fifth
 * dash-separated part and compares the two exactly.
 */
using System;
using System.Text;
using System.Management;
using eTimeMate;

namespace eTimeMate_Library.Data_Access_Layler
{
    public class LicenseManagement : DatabaseGlobal
    {
        public bool ValidateLicenseKey(string LicenseKey)
        {
            bool flag = false;
            // The fifth segment is parsed as a decimal long and rewritten as lowercase hex with
            // two leading zeros. A key with fewer than five segments, or a non-numeric fifth
            // segment, throws rather than returning false.
            string suppliedActivationCode = "00" + Convert.ToString(Convert.ToInt64(LicenseKey.Split('-')[4]), 16);
            string valueComputed = GetActivationcode();
            if (suppliedActivationCode.Equals(valueComputed))
                flag = true;
            return flag;
        }
        public string GetActivationcode()
        {
            string expConst = "";
            if (DatabaseType.Equals("SQL Server"))
            {
                if (objOleDbConnection != null)
                {
                    string severanme = eTime_ExecuteScalar("select @@ServerName").ToString();
                    expConst = severanme + ":" + objOleDbConnection.Database;
                }
            }
            else if (DatabaseType.Equals("MS Access"))
            {
                expConst = Environment.MachineName + "-" + GetOSSerialNumber();
            }
            else if (DatabaseType.Equals("Oracle"))
            {
                string userserver = eTime_ExecuteScalar("SELECT SYS_CONTEXT ('USERENV', 'SERVER_HOST') FROM DUAL").ToString();
                string databasename = eTime_ExecuteScalar("select sys_context('userenv','db_name') from dual").ToString();
                expConst = userserver + ":" + databasename;
            }

            // Example: an identity string of "AB" gives bytes 65 and 66, a sum of 131, which
            // becomes 262 for a web application.
            long activatecount = 0;
            byte[] encbuff = Encoding.UTF8.GetBytes(expConst.ToCharArray());
            for (int fcount = 0; fcount < encbuff.Length; fcount++)
                activatecount += encbuff[fcount];

            if (IsWebApplication)
            {
                activatecount = activatecount * 2;
            }

            // PadLeft only widens sums shorter than four digits, so 262 becomes 0262. The Insert
            // positions below count from the start of this padded text.
            string packedval = activatecount.ToString().PadLeft(4, '0');
            if (DatabaseType.Equals("SQL Server"))
            {
                packedval = packedval.Insert(2, SQLDataAbseTypecode1);
                packedval = packedval.Insert(5, SQLDataAbseTypecode2);

            }
            else if (DatabaseType.Equals("MS Access"))
            {
                packedval = packedval.Insert(2, MSAccessDataAbseTypecode1);
                packedval = packedval.Insert(6, MSAccessDataAbseTypecode2);
            }
            else if (DatabaseType.Equals("Oracle"))
            {
                packedval = packedval.Insert(2, OracleDataAbseTypecode1);
                packedval = packedval.Insert(5, OracleDataAbseTypecode2);
            }

            if (DatabaseType.Equals("SQL Server") && IsWebApplication)
            {
                packedval = packedval + SQLDatabaseEndCode;
            }
            else if (DatabaseType.Equals("Oracle") && IsWebApplication)
            {
                packedval = packedval + OracleDatabaseEndCode;
            }

            return "0011" + packedval;
        }
        /// <summary>
        /// Queries WMI for the operating system's SerialNumber and returns the first value that is
        /// not an empty string. It returns the last value read, or an empty string, when no
        /// instance qualifies.
        /// </summary>
        public string GetOSSerialNumber()
        {
            string  serial = "";

            string qualfiedString = "Select SerialNumber from  Win32_operatingSystem ";

            ManagementObjectSearcher objico = new ManagementObjectSearcher(qualfiedString);
            ManagementObjectCollection objColl = objico.Get();
            foreach (ManagementObject obj in objColl)
            {
                serial = (string)obj["SerialNumber"];
                if (serial != "")
                {
                    return serial;
                }
            }
            return serial;
        }

    }
}
