/*
 * Gives each test a freshly built database: closes any open shared connection, empties the .mdb
 * file, runs Schema.sql through the library, then logs in as admin. The login's MasterDetail stays
 * in the static Master, so a test must call Create before it touches the database.
 */
using System;
using System.IO;
using eTimeMate;
using eTimeMate_Library.ClassObj;
using eTimeMate_Library.Data_Access_Layler;

namespace eTimeMate_Library.Tests
{
    /// <summary>
    /// Does the host's part, as the example does: a new blank database from Schema.sql, then the
    /// administrator's login, which upgrades it to 6.8.
    /// </summary>
    static class BlankDatabase
    {
        public static MasterDetail Master;

        public static SystemUser Create()
        {
            if (DatabaseGlobal.objOleDbConnection != null) DatabaseGlobal.CloseConnection();
            string file = AppDomain.CurrentDomain.BaseDirectory + "torraNiaSmartOffice.mdb";
            File.WriteAllBytes(file, new byte[0]);
            var companies = new CompanyManagement();
            // Only lines ending in a semicolon run, with the semicolon stripped, so each statement
            // must sit on one line.
            foreach (string line in File.ReadAllLines(AppDomain.CurrentDomain.BaseDirectory + "Schema.sql"))
                if (line.EndsWith(";"))
                    companies.eTime_ExecuteNonQuery(line.TrimEnd(';'));
            var user = new SystemUser { LoginName = "admin", LoginPassword = CommonFunction.Encrypt("admin") };
            Master = new MasterDetail();
            // UserLogin returns an empty string on success; any other text is thrown, so the test
            // fails at setup.
            string error = new LoginManagement().UserLogin(ref user, ref Master);
            if (error != "") throw new InvalidOperationException(error);
            return user;
        }
    }
}
