/*
 * Checks logging in on a database that each test rebuilds for itself with BlankDatabase.Create. It
 * covers the administrator that call returns, a repeated login, a wrong password, and the trial
 * licence state when no key is stored.
 */
using eTimeMate_Library.ClassObj;
using eTimeMate_Library.Data_Access_Layler;
using Xunit;

namespace eTimeMate_Library.Tests
{
    public class LoginTests
    {
        [Fact]
        public void LoginUpgradesTheBlankDatabaseToTheLastVersion()
        {
            SystemUser admin = BlankDatabase.Create();
            Assert.Equal(1, admin.IsAdmin);
            Assert.Contains((short)1, admin.CompanyIds.ToArray());
            // A change in the number of permissions the admin gets changes this expected 83.
            Assert.Equal(83, admin.PermissionIds.Count);
            Assert.Equal("Pelvalio Smart Office Suite 6.8", new SettingsManagement().GetMasterSettingsDetails().Version);

            // A second login finds nothing left to upgrade.
            var again = new SystemUser { LoginName = "admin", LoginPassword = CommonFunction.Encrypt("admin") };
            var master = new MasterDetail();
            // An empty string means the login succeeded; a failed login instead sets the ref user
            // to null, as the next test checks.
            Assert.Equal("", new LoginManagement().UserLogin(ref again, ref master));
            Assert.Equal("torraNia Smart Office Suite 6.8", master.Version);
        }

        [Fact]
        public void WrongPasswordGivesNoUser()
        {
            BlankDatabase.Create();
            var user = new SystemUser { LoginName = "admin", LoginPassword = "wrong" };
            var master = new MasterDetail();
            new LoginManagement().UserLogin(ref user, ref master);
            Assert.Null(user);
        }

        [Fact]
        public void WithoutAKeyTheLibraryRunsAsATrialAndRefusesAWrongKey()
        {
            BlankDatabase.Create();
            MasterDetail master = BlankDatabase.Master;
            Assert.True(master.IsTrialVersion);
            Assert.False(master.IsValidLicenseKey);
            Assert.True(master.IsValidEmployeeCount);
            Assert.True(master.IsValidDeviceCount);
            // The trial ends seven days after today; only the date part is compared.
            Assert.Equal(System.DateTime.Today.AddDays(7), master.ExpiredDate.Date);
            Assert.False(new LicenseManagement().ValidateLicenseKey("0001-0050-11001000101-10101-26"));
        }
    }
}
