/*
 * Exercises the library's settings, status code, message log, list-filling, helper and mail code
 * against a database prepared by BlankDatabase.Create. Most tests write through one management
 * class and read back through another, so a passing assert shows that both sides use the same
 * table and column. The Windows Forms and web list tests fill real controls and inspect their
 * bound items. The mail test sends to a local SMTP server, taking its port from SMTP_PORT and its
 * mail directory from SMTP_MAILDIR, and then polls that directory for each message.
 */
using System;
using System.Collections;
using System.Data;
using System.IO;
using System.Linq;
using System.Threading;
using eTimeMate;
using eTimeMate_Library.ClassObj;
using eTimeMate_Library.Data_Access_Layler;
using Xunit;

namespace eTimeMate_Library.Tests
{
    public class SettingsTests
    {
        /// <summary>
        /// Runs before every test, because xUnit constructs a new instance for each [Fact]; the
        /// counts and ids asserted below assume the state that BlankDatabase.Create leaves, not
        /// rows added by another test.
        /// </summary>
        public SettingsTests() { BlankDatabase.Create(); }

        [Fact]
        public void SettingsAreUpdatedAndReadBack()
        {
            var settings = new SettingsManagement();
            // UpdateSettings takes column-value pairs and a table name and returns a message
            // string rather than a bool, so success is checked by comparing the exact text.
            Assert.Equal("Details Updated Successfully.", settings.UpdateSettings(new Hashtable { { "ShiftBeginTime", "08:30" }, { "ShiftEndTime", "17:30" }, { "RestrictedHolidayLimit", 3 }, { "MinDiffBetweenTwoPunch", 3 } }, "MasterSettings"));
            MasterDetail master = settings.GetMasterSettingsDetails();
            Assert.Equal("08:30", master.ShiftBeginTime);
            Assert.Equal(3, master.RestrictedHolidayLimit);
            // The photo folder is not written here; its expected value is the application base
            // directory plus the folder name, so this assert depends on where the test runner
            // loads the assembly from.
            Assert.Equal(AppDomain.CurrentDomain.BaseDirectory + "Employee Photos", master.EmployeePhotoRepository);
            // The fixed shift (2) follows the master times, and restricted holidays (leave type 1) the limit.
            Assert.Equal("08:30", new ShiftManagement().GetShiftDetails(2).BeginTime);
            // YearlyLimit and MinDiffBetweenTwoPunch come back as strings although ints were
            // written, so "3" is expected, while MasterDetail returns RestrictedHolidayLimit as an
            // int.
            Assert.Equal("3", new LeaveTypeManagement().GetLeaveTypeDetails(1).YearlyLimit);
            // MailSettigsManagement has its own reader for the master settings; asserting through
            // it checks that this reader also sees the row just updated.
            Assert.Equal("3", new MailSettigsManagement().GetMasterSettingsDetails().MinDiffBetweenTwoPunch);

            // UpdateSettingsScaler writes one column by name; the flag is written as the text
            // "True" and read back as a bool.
            settings.UpdateSettingsScaler("MasterSettings", "IsUsePushDataCollectorService", "True");
            Assert.True(settings.IsUsePushDataCollectorService());
            // Device settings live in their own table: the interval is passed as an int and the
            // device ids as a comma-separated string, and each is read back through a different
            // class.
            settings.UpdateSettings(new Hashtable { { "DownloadInterval", 15 }, { "CheckedDeviceIds", "6,7" } }, "DeviceSettings");
            Assert.Equal("6,7", settings.GetDeviceSettingsDetails().CheckedDeviceIds);
            Assert.Equal(15, new MailSettigsManagement().GetDeviceSettingsDetails().DownloadInterval);

            // SMS settings go through a separate update method; the AppStatus stored here is what
            // GetBlockAppStatus returns.
            Assert.Equal("Details Updated Successfully.", settings.UpdateSMSSettings(new Hashtable { { "SMSURL", "http://127.0.0.1/sms" }, { "AppStatus", "1" } }, "SMSSettings"));
            Assert.Equal("http://127.0.0.1/sms", settings.GetSMSSettingsDetails().SMSURL);
            Assert.Equal("1", settings.GetBlockAppStatus());

            // The password is stored as CommonFunction.Encrypt output, yet GetMailSettingsDetails
            // returns "pw", so that reader hands back the decrypted text.
            Assert.Equal("Details Updated Successfully.", new MailSettigsManagement().UpdateMailSettings(new Hashtable { { "email", "hr@example.com" }, { "SMTPHost", "127.0.0.1" }, { "Port", "2525" }, { "EnableSSL", "False" }, { "SMTPUserName", "hr" }, { "SMTPPassword", CommonFunction.Encrypt("pw") } }, "MailDetails"));
            Maildetail mail = settings.GetMailSettingsDetails();
            Assert.Equal("hr@example.com", mail.email);
            Assert.Equal("pw", mail.SMTPPassword);

            // Each of the other settings the upgrade made reads back.
            Assert.Equal(0, settings.GetExcludeSMSDaysDetails().IsAbsent);
            Assert.NotNull(settings.GetCustomizeFormatSettingsReportDetails().DataField1);
            Assert.Equal("0", settings.GetParallelDatabaseExportDetails().IsParallelDatabaseExport.ToString());
            Assert.NotNull(settings.GetMemoSettingsDetails());
            Assert.False(settings.GetWebSMSSettings().IsPresent);
            Assert.NotNull(settings.GetCustomizeReportSettingsDetails().Field1);
            // Report column settings are stored as visibility, field name and caption joined with
            // $; StartsWith is used for device logs because more may follow the caption.
            Assert.Equal("True$AttendanceDate$Attendance Date", settings.GetAttendanceCustomizeReportSettingsDetails().Field2);
            Assert.StartsWith("True$DownloadDate$Download Date", settings.GetDeviceLogsCustomizeReportSettingsDetails().Field2);
        }

        [Fact]
        public void StatusCodesMessageLogsAndTheDatabaseSettings()
        {
            var codes = new CustomizeStatusCodeManagement();
            // The count is taken first so the later asserts hold whatever number of codes the
            // blank database seeds.
            int seeded = codes.getCustomizeStatusCode().Rows.Count;
            codes.UpdateStatusCode("XP", "PR");
            // Updating XP a second time replaces its value instead of adding a row, so three
            // updates over two codes add two rows.
            codes.UpdateStatusCode("XP", "PRS");
            codes.UpdateStatusCode("XA", "AB");
            Assert.Equal(seeded + 2, codes.getCustomizeStatusCode().Rows.Count);
            // Clearing the cached table makes GetCustomizeStatusCode reload it and see the codes
            // written above; the lookup matches "xp" to XP, and a code with no entry comes back
            // unchanged.
            CommonFunction.objCustomizeStatusCodeDataTable = null;
            Assert.Equal("PRS", CommonFunction.GetCustomizeStatusCode("xp"));
            Assert.Equal("NONE", CommonFunction.GetCustomizeStatusCode("NONE"));
            // Removing XA leaves the count one above the seed, for XP alone.
            codes.DeleteCustomizeStatusCode("XA");
            Assert.Equal(seeded + 1, codes.getCustomizeStatusCode().Rows.Count);

            var messages = new MessageLogManagement();
            // The log is added with IsSuccess 0; LastId takes the largest key, which is this row
            // because nothing else writes the table in between.
            messages.AddMessageLog("E001", "2024-03-04 09:10", "In at 09:10", "Sent", 0, "0700");
            int id = TestData.LastId("MessageLogs", "MessageLogId");
            messages.UpdateMessageLog(id.ToString(), 1);
            DataTable logs = new DataGridManagement().getDataGridRecords("MessageLogs", "MessageLogId=" + id);
            Assert.Equal("In at 09:10", logs.Rows[0]["MessageText"]);
            // Assert.Equal compares objects here, so the scalar must be the double 1.0, not an
            // int.
            Assert.Equal(1.0, messages.eTime_ExecuteScalar("select IsSuccess from MessageLogs where MessageLogId=" + id));

            // After the settings are saved the next call connects again.
            new DatabaseSettingsManagement().SaveDatabaseSettings();
            // The static DatabaseGlobal.objOleDbConnection is null after saving, and the version
            // query that follows still succeeds, so eTime_ExecuteScalar opens a connection when it
            // finds none.
            Assert.Null(DatabaseGlobal.objOleDbConnection);
            Assert.Equal("Pelvalio Smart Office Suite 6.8", messages.eTime_ExecuteScalar("select Version from MasterSettings"));
        }

        [Fact]
        public void CommonFunctions()
        {
            string letters = "", numbers = "";
            // The code is split into its leading letters and trailing digits, with the hyphen
            // dropped; leading zeros survive because the digit part is a string.
            CommonFunction.BreakStringIntoStringandNumber("EMP-0042", ref letters, ref numbers);
            Assert.Equal(new[] { "EMP", "0042" }, new[] { letters, numbers });
            // GetLeaveDays counts the span inclusively and scales it by the day factor: three days
            // at 1.00 give 3, at .50 give 1.5, and an empty factor gives 0 rather than an
            // exception.
            Assert.Equal(3, CommonFunction.GetLeaveDays("2024-03-01", "2024-03-03", "1.00"));
            Assert.Equal(1.5, CommonFunction.GetLeaveDays("2024-03-01", "2024-03-03", ".50"));
            Assert.Equal(0, CommonFunction.GetLeaveDays("2024-03-01", "2024-03-03", ""));
            // A leap day is accepted only in a leap year.
            Assert.True(CommonFunction.IsValidDateTime("2024-02-29"));
            Assert.False(CommonFunction.IsValidDateTime("2023-02-29"));
            // Only some patterns are accepted: dd-MMM-yyyy passes and yyyy/MM/dd is rejected.
            Assert.True(CommonFunction.IsValidDateTimeFormat("dd-MMM-yyyy"));
            Assert.False(CommonFunction.IsValidDateTimeFormat("yyyy/MM/dd"));
            Assert.True(CommonFunction.IsValidNumeric("123"));
            Assert.False(CommonFunction.IsValidNumeric("12a"));

            // These are the web overloads: the month list holds twelve items with the current
            // month selected as two digits, and the year list holds 21 entries.
            var month = new System.Web.UI.WebControls.DropDownList();
            CommonFunction.LoadMonth(ref month);
            Assert.Equal(12, month.Items.Count);
            Assert.Equal(DateTime.Now.Month.ToString("00"), month.SelectedValue);
            var year = new System.Web.UI.WebControls.DropDownList();
            CommonFunction.LoadYear(ref year);
            Assert.Equal(21, year.Items.Count);
        }

        [Fact]
        public void WindowsFormsListsAndPermissions()
        {
            // The controls sit on a shown form, which gives them a binding context, so their Items
            // reflect the data the list methods bind.
            using (var form = new System.Windows.Forms.Form())
            {
                var combo = new System.Windows.Forms.ComboBox();
                var list = new System.Windows.Forms.ListBox();
                var months = new System.Windows.Forms.ComboBox();
                var years = new System.Windows.Forms.ComboBox();
                form.Controls.AddRange(new System.Windows.Forms.Control[] { combo, list, months, years });
                form.Show();
                var lists = new ListManagement();
                new CompanyManagement().AddorEditCompany(TestData.Company("ACME"), "");
                // With the All flag true an All row comes first; the expected order then puts ACME
                // ahead of the seeded Default.
                lists.GetItems_ComboBox("Company", combo, "", true);
                Assert.Equal(new[] { "All", "ACME", "Default" }, combo.Items.Cast<DataRowView>().Select(r => r["Name"].ToString()));
                // The fifth argument puts a None row in place of All, so the count stays three:
                // None and the two companies.
                lists.GetItems_ComboBox("Company", combo, "", false, true);
                Assert.Equal("None", ((DataRowView)combo.Items[0])["Name"]);
                Assert.Equal(3, combo.Items.Count);
                // A blank database lists no shifts, and with the flag false no All row is added,
                // so the combo ends empty.
                lists.GetItems_ComboBox("Shift", combo, "", false);
                Assert.Empty(combo.Items);
                // The third argument is a SQL condition on the listed table's own columns.
                lists.GetItems_ComboBox("Department", combo, "DepartmentSName like 'D%'", false);
                Assert.Equal(new[] { "Default" }, combo.Items.Cast<DataRowView>().Select(r => r["Name"].ToString()));
                // A filter and the user's company limit together.
                lists.GetItems_ComboBox("Company", combo, "CompanySName like 'A%'", false, false, TestData.LastId("Companies", "CompanyId").ToString());
                // The last argument is the id of the company just added; together with the name
                // filter only ACME remains.
                Assert.Equal(new[] { "ACME" }, combo.Items.Cast<DataRowView>().Select(r => r["Name"].ToString()));
                // The ListBox variant takes only the All flag.
                lists.GetItems_ListBox("Department", list, true);
                Assert.Equal(new[] { "All", "Default" }, list.Items.Cast<DataRowView>().Select(r => r["Name"].ToString()));

                CommonFunction.LoadMonth(ref months);
                Assert.Equal(12, months.Items.Count);
                CommonFunction.LoadYear(ref years);
                // After loading, the WinForms year combo shows the current year as its text.
                Assert.Equal(DateTime.Now.Year.ToString(), years.Text);

                var add = new System.Windows.Forms.ToolStripButton();
                var edit = new System.Windows.Forms.ToolStripButton();
                var delete = new System.Windows.Forms.ToolStripButton();
                // CheckUserPermission sets the buttons from a list of permission names; a list
                // holding only an empty string disables all three.
                new CommonFunction().CheckUserPermission(new ArrayList { "ViewCompany" }, ref add, ref edit, ref delete);
                Assert.True(add.Enabled);
                new CommonFunction().CheckUserPermission(new ArrayList { "" }, ref add, ref edit, ref delete);
                Assert.False(add.Enabled || edit.Enabled || delete.Enabled);
            }
        }

        [Fact]
        public void WebListsAndDataTables()
        {
            var lists = new ListManagement();
            // The restricted holiday is added for company 1, so the company filter further down
            // still finds it.
            new HolidayManagement().AddorEditHoliday(new Hashtable { { "HolidayId", 0 }, { "CompanyId", 1 }, { "HolidayName", "Harvest" }, { "HolidayDate", "2024-09-16" }, { "HolidayType", "Restricted" }, { "Description", "" }, { "RecordStatus", 1 } }, "");
            var dropDown = new System.Web.UI.WebControls.DropDownList();
            lists.GetItems_ComboBox("RestrcitedHoliday", dropDown, "", true);
            // Each item's text is the holiday name followed by its date in dd-MMM-yyyy, in
            // brackets.
            Assert.Equal(new[] { "All", "Harvest(16-Sep-2024)" }, dropDown.Items.Cast<System.Web.UI.WebControls.ListItem>().Select(i => i.Text));
            lists.GetItems_ComboBox("RestrcitedHoliday", dropDown, "CompanyId=1", false);
            Assert.Equal("Harvest(16-Sep-2024)", dropDown.Items[0].Text);
            lists.GetItems_ComboBox("Department", dropDown, "DepartmentId=1", false);
            Assert.Equal("Default", dropDown.Items[0].Text);
            var listBox = new System.Web.UI.WebControls.ListBox();
            lists.GetItems_ListBox("Category", listBox, false);
            Assert.Equal("Default", listBox.Items[0].Text);
            // Web ListBox items carry the name as Text and the id as Value.
            Assert.Equal("1", listBox.Items[0].Value);

            // Designations are listed from employee rows, so an employee with designation Clerk is
            // added first.
            TestData.AddEmployee("E001", "101", new[] { 1, 1, 1 });
            DataTable designations = lists.GetItems_ListBox_DataTable("Designation", true);
            // In the DataTable version the All row comes last, unlike the control lists, where it
            // comes first.
            Assert.Equal(new[] { "Clerk", "All" }, designations.Rows.Cast<DataRow>().Select(r => r["Name"].ToString()));
            // Employee names are shown as the name, a hyphen and the code.
            Assert.Equal("Employee E001-E001", lists.GetItems_ListBox_Employees().Rows[0]["Name"]);
        }

        /// <summary>
        /// Checks the maildir's new folder up to 50 times, 100 ms apart, for a file whose text
        /// contains the subject header, and returns that file's text, or null after about five
        /// seconds; the sleep sits in the loop increment, so the first check runs at once.
        /// </summary>
        static string Received(string subject)
        {
            string inbox = Path.Combine(Environment.GetEnvironmentVariable("SMTP_MAILDIR"), "new");
            for (int i = 0; i < 50; i++, Thread.Sleep(100))
                if (Directory.Exists(inbox))
                    foreach (string file in Directory.GetFiles(inbox))
                        if (File.ReadAllText(file).Contains("Subject: " + subject)) return File.ReadAllText(file);
            return null;
        }

        [Fact]
        public void MailReachesTheSmtpServer()
        {
            int port = Convert.ToInt32(Environment.GetEnvironmentVariable("SMTP_PORT"));
            // A fresh GUID in every subject keeps messages left in the maildir by earlier runs
            // from matching.
            string stamp = Guid.NewGuid().ToString("N");
            // SendMail takes the port as a string and returns a bool; the other three senders take
            // an int port and return a message string.
            Assert.True(CommonFunction.SendMail("hr@example.com", "127.0.0.1", port.ToString(), false, "", "", "staff@example.com", "Plain " + stamp, "Hello"));
            Assert.Equal("Test Mail Sent Successfully.", CommonFunction.SendmailString("hr@example.com", "127.0.0.1", port, false, "hr", "pw", "staff@example.com", "Html " + stamp, "<b>Hi</b>"));
            Assert.Equal("Test Mail Sent Successfully.", CommonFunction.SendmailString_Async("hr@example.com", "127.0.0.1", port, false, "hr", "pw", "staff@example.com", "Async " + stamp, "Hi", false, true));
            // The attachment is an in-memory stream; the received message is expected to contain
            // its file name.
            Assert.Equal("Test Mail Sent Successfully.", CommonFunction.SendmailWithAttachment("hr@example.com", "127.0.0.1", port, false, "hr", "pw", "staff@example.com", "Report " + stamp, "See attached", new MemoryStream(System.Text.Encoding.ASCII.GetBytes("a,b")), "report.csv"));
            Assert.Contains("Hello", Received("Plain " + stamp));
            Assert.Contains("text/html", Received("Html " + stamp));
            Assert.NotNull(Received("Async " + stamp));
            Assert.Contains("report.csv", Received("Report " + stamp));
            // No server there: false, not an exception.
            Assert.False(CommonFunction.SendMail("hr@example.com", "127.0.0.1", "1", false, "", "", "staff@example.com", "Lost", "x"));
        }
    }
}
