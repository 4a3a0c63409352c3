/*
 * Builds the database on first run, then drives the library from a console. It logs in as the
 * administrator, prints the login and database version, and adds one company and reads it back.
 * The database file and Schema.sql both sit beside the executable. The schema runs before any
 * login, and the login comes before the company work.
 */
using System;
using System.Collections;
using System.IO;
using eTimeMate;
using eTimeMate_Library;
using eTimeMate_Library.ClassObj;
using eTimeMate_Library.Data_Access_Layler;

namespace Example
{
    // The host's part: makes the blank database from Database/Schema.sql when the file is
    // missing, logs in as the administrator (which upgrades the database), then adds a company
    // and reads it back.
    class Program
    {
        static void Main()
        {
            string database = AppDomain.CurrentDomain.BaseDirectory + "torraNiaSmartOffice.mdb";
            if (!File.Exists(database))
            {
                // The empty file is written before any statement runs, so on the next start the
                // existence test fails even if a schema statement below throws part way.
                File.WriteAllBytes(database, new byte[0]);
                var companies = new CompanyManagement();
                // Only lines ending exactly in ';' run, so each statement must sit whole on one
                // line of Schema.sql. A statement spread over lines, or followed by a space or
                // comment after its ';', is skipped without notice.
                foreach (string line in File.ReadAllLines(AppDomain.CurrentDomain.BaseDirectory + "Schema.sql"))
                    if (line.EndsWith(";"))
                        companies.eTime_ExecuteNonQuery(line.TrimEnd(';'));
                Console.WriteLine("Created the blank database " + database);
            }

            var user = new SystemUser { LoginName = "admin", LoginPassword = CommonFunction.Encrypt("admin") };
            var master = new MasterDetail();
            string error = new LoginManagement().UserLogin(ref user, ref master);
            // UserLogin reports wrong credentials by setting user to null through the ref, and
            // other failures through a non-empty returned text; either one ends the run with exit
            // code 1.
            if (user == null || error != "")
            {
                Console.WriteLine("Login failed: " + (user == null ? "wrong user name or password" : error));
                Environment.Exit(1);
            }
            Console.WriteLine("Logged in as " + user.LoginName + " (" + user.RoleName + ")" + (master.IsTrialVersion ? ", trial until " + master.ExpiredDate.ToString("yyyy-MM-dd") : ""));
            Console.WriteLine("Database version: " + new SettingsManagement().GetMasterSettingsDetails().Version);

            var companyManagement = new CompanyManagement();
            // The current company count numbers the new company's names: with 2 companies it
            // becomes "Example Company 2", short name "EX2".
            string number = companyManagement.eTime_ExecuteScalar("select count(*) from Companies").ToString();
            var company = new Hashtable { { "CompanyId", 0 }, { "CompanyFName", "Example Company " + number }, { "CompanySName", "EX" + number }, { "CompanyAddress", "1 Main Street" }, { "CompanyeMail", "office@example.com" }, { "CompanyWebsite", "example.com" }, { "CompanyIsVisible", "True" }, { "RecordStatus", 1 } };
            Console.WriteLine(companyManagement.AddorEditCompany(company, ""));
            // The new company's id is taken as the highest CompanyId, which matches the row just
            // added only while ids grow with each insert and no other insert comes between.
            int companyId = Convert.ToInt32(companyManagement.eTime_ExecuteScalar("select max(CompanyId) from Companies"));
            Company added = companyManagement.GetCompanyDetails(companyId);
            Console.WriteLine("Company " + companyId + ": " + added.CompanyFName + " (" + added.CompanySName + ")");
        }
    }
}
