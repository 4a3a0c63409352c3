/*
 * Exercises EmployeeManagement and the classes that meet it (departments, categories, companies,
 * family members, system users and logins) against a database rebuilt for each test. xUnit makes a
 * new instance of the class per test, so the constructor runs BlankDatabase.Create and builds one
 * organisation before every test, and each test then adds its own employees through TestData.
 * Asserts compare whole id lists and code lists, so they count on the database holding no
 * employees but the ones the test adds. Expected strings are the library's own user messages, and
 * raw SQL sent through eTime_ExecuteScalar and eTime_ExecuteNonQuery sets up or checks rows that
 * no public method returns.
 */
using System;
using System.Collections;
using eTimeMate_Library.ClassObj;
using eTimeMate_Library.Data_Access_Layler;
using Xunit;

namespace eTimeMate_Library.Tests
{
    public class EmployeeTests
    {
        /// <summary>
        /// Ids of the company, department and category that TestData.Organisation gives for the
        /// name "Works", read as [0], [1] and [2]; employees made through TestData go under them.
        /// </summary>
        readonly int[] Organisation;
        /// <summary>
        /// Besides the employee calls, this object runs the raw SQL that sets up and checks rows.
        /// </summary>
        readonly EmployeeManagement Employees = new EmployeeManagement();

        /// <summary>
        /// The database has to exist before the organisation rows can go into it, so the two calls
        /// run in this order.
        /// </summary>
        public EmployeeTests()
        {
            BlankDatabase.Create();
            Organisation = TestData.Organisation("Works");
        }

        [Fact]
        public void EmployeesAreAddedEditedReadAndDeleted()
        {
            int first = TestData.AddEmployee("E001", "101", Organisation);
            int second = TestData.AddEmployee("E002", "102", Organisation);
            Hashtable edit = TestData.Employee("E002", "202", Organisation);
            edit["EmployeeId"] = second;
            edit["EmployeeName"] = "Mary Smith";
            edit["DOJ"] = "2024-02-01";
            edit["DOC"] = "2024-03-01";
            // The edit moves E002 from device code 102 to 202; the condition names the row to
            // update, and the last argument is the device code the employee had before.
            Assert.Equal("Employee Updated Successfully.", Employees.AddorEditEmployee(edit, "EmployeeId=" + second, "102"));

            Employee read = Employees.GetEmployeeDetails(second);
            Assert.Equal("Mary Smith", read.EmployeeName);
            Assert.Equal("202", read.EmployeeCodeInDevice);
            Assert.Equal("2024-02-01", read.DOJ);
            // DOR is not set in this test, and it is expected to read back as 3000-01-01.
            Assert.Equal("3000-01-01", read.DOR);
            Assert.Equal("Leeds", read.Location);
            Assert.Equal(Organisation[2], read.CategoryId);
            // The change was written to the employee's history.
            Assert.Equal(1, Employees.eTime_ExecuteScalar("select count(*) from EmployeeHistory where EmployeeId=" + second));

            EmployeeAllDetails joined = Employees.GetEmployeeInnerJoinDetailsByEmployeeId(first);
            // Both short names come from the organisation made in the constructor.
            Assert.Equal("Works", joined.CompanySName);
            Assert.Equal("Works", joined.DepartmentSName);
            Assert.Equal(first.ToString(), Employees.GetEmployeeIdByEmployeeCode("E001"));
            // An unknown code gives an empty string, not null.
            Assert.Equal("", Employees.GetEmployeeIdByEmployeeCode("NONE"));
            Assert.Equal("E001@example.com", Employees.GetEmployeeeMailByEmployeeId(first.ToString()));
            Assert.Equal(new[] { "E001", "E002" }, Employees.GetDistinctEmployeeCodes());
            Assert.Equal(2, new CompanyManagement().getEmployeeCountCompanyWise(Organisation[0].ToString()));
            string ids = "", departments = "";
            Employees.GetEmployeeIdsDepartmentIds("DepartmentId=" + Organisation[1], ref ids, ref departments);
            // The ids come back as one comma-terminated string; for employee ids 1 and 2 it would
            // be "1,2,".
            Assert.Equal(first + "," + second + ",", ids);

            // As with the edit, the employee's device code goes in beside its id.
            Assert.Equal("Employee Deleted Successfully.", Employees.DeleteEmployee(first, "101"));
            // The deleted employee drops out of the distinct ids, but its row stays, with "Del_"
            // put before its code.
            Assert.Equal(new[] { second.ToString() }, Employees.GetDistinctEmployeeIds());
            Assert.Equal("Del_E001", Employees.GetEmployeeDetails(first).EmployeeCode);
            // An employee in a department or category keeps it from being deleted.
            Assert.Equal("Employee exists in this department, You can not delete", new DepartmentManagement().DeleteDepartment(Organisation[1]));
            Assert.Equal("Employee exists in this category, You can not delete", new CategoryManagement().DeleteCategory(Organisation[2]));
        }

        [Fact]
        public void EmployeeRulesGiveTheCodesMessages()
        {
            TestData.AddEmployee("E001", "101", Organisation);
            Hashtable employee = TestData.Employee("E001", "109", Organisation);
            // E001 is already stored, so the code clash is reported even though device code 109 is
            // unused; an empty condition means a new employee.
            Assert.Equal("Employee Code is already exists", Employees.AddorEditEmployee(employee, "", ""));
            employee = TestData.Employee("E009", "101", Organisation);
            // The reverse case: an unused code paired with the stored device code 101.
            Assert.Equal("Device Code is already exists", Employees.AddorEditEmployee(employee, "", ""));
            employee = TestData.Employee("E009", "109", Organisation);
            // This confirmation date falls before the joining date that TestData.Employee gives.
            employee["DOC"] = "2023-12-31";
            Assert.Equal("Date of Confirmation should be greater than or equal to Date of Joining.", Employees.AddorEditEmployee(employee, "", ""));
            employee = TestData.Employee("E009", "109", Organisation);
            employee["UIDNo"] = "12345678901234567";
            // 17 digits, one over the limit of 16.
            Assert.Equal("UID No Should not be more than 16 digit.", Employees.AddorEditEmployee(employee, "", ""));
            employee = TestData.Employee("", "109", Organisation);
            Assert.Equal("Please enter the Employee Code.", Employees.AddorEditEmployee(employee, "", ""));
        }

        [Fact]
        public void DeviceCodesRfidReportingManagerAndPasswords()
        {
            int manager = TestData.AddEmployee("M001", "900", Organisation);
            int clerk = TestData.AddEmployee("E001", "101", Organisation);
            Employees.eTime_ExecuteNonQuery("insert into EmployeesBio(EmployeeCodeInDevice,EmployeeName,Privilege,BioVersion,BioId,Bio,BioPassword,CardNumber,DeviceId) values('101','E','0','','-1','','','4455',1)");
            Employees.eTime_ExecuteNonQuery("insert into UsersFP(EmployeeCodeInDevice,BioVersion,FID,FingerPrint) values('101','10',1,'x')");
            // The change of device code from 101 to 111 is expected to carry over to the
            // EmployeesBio and UsersFP rows just inserted, so the card and fingerprint rows are
            // then found under 111.
            Employees.UpdateEmployeeDeviceCode("101", "111");
            Assert.Equal("4455", Employees.getRFID("111"));
            Assert.Equal(1, Employees.eTime_ExecuteScalar("select count(*) from UsersFP where EmployeeCodeInDevice='111'"));
            Assert.Equal("4455", Employees.GetEmployeeBioDetailsByEmployeeId("111").CardNumber);

            // ReportTo holds manager ids between commas, as ",5," for manager 5; the method runs
            // the statement it is given.
            Employees.UpdateEmployeeReportingManager("update Employees set ReportTo='," + manager + ",' where EmployeeId=" + clerk);
            Assert.Equal("," + manager + ",", Employees.GetEmployeeDetails(clerk).ReportTo);
            // This passes only if TestData gives the clerk the team Blue; the statement rewrites
            // that team to Red for every employee that has it.
            Employees.UpdateEmployeeDropDownValues("update Employees set Team='Red' where Team='Blue'");
            Assert.Equal("Red", Employees.GetEmployeeDetails(clerk).Team);

            // ChangePassword takes plain text and UpdateEmployeeePassword takes an already
            // encrypted value, yet both read back as plain text from GetEmployeeDetails.
            Employees.ChangePassword("s3cret", clerk.ToString());
            Assert.Equal("s3cret", Employees.GetEmployeeDetails(clerk).LoginPassword);
            // The login name is set by raw SQL first, because the e-mail lookup and the password
            // update below both go by it.
            Employees.eTime_ExecuteNonQuery("update Employees set LoginName='clerk' where EmployeeId=" + clerk);
            Assert.Equal("E001@example.com", Employees.GetEmployeeeMailByLogin("clerk"));
            Employees.UpdateEmployeeePassword("clerk", CommonFunction.Encrypt("other"));
            Assert.Equal("other", Employees.GetEmployeeDetails(clerk).LoginPassword);
        }

        [Fact]
        public void EmploymentStatusesAreAddedRenamedAndDeleted()
        {
            int id = TestData.AddEmployee("E001", "101", Organisation);
            // The second argument names the status being replaced: empty adds Probation, while
            // "Working" is renamed to Active.
            Employees.AddEmploymentStatus("Probation", "");
            Employees.AddEmploymentStatus("Active", "Working");
            // The employee added above now reads Active, so the rename reaches employees that held
            // the old name; this holds only if TestData gives them Working.
            Assert.Equal("Active", Employees.GetEmployeeDetails(id).Status);
            // A status still held by an employee is refused; one held by no one is deleted.
            Assert.Equal("Employee is already exists with that status, you cannot delete it.", Employees.DeleteEmploymentStatus("Active"));
            Assert.Equal("EmploymentStatus Deleted Successfully.", Employees.DeleteEmploymentStatus("Probation"));
            // The rename leaves exactly one Active row.
            Assert.Equal(1, Employees.eTime_ExecuteScalar("select count(*) from EmploymentStatus where Status='Active'"));
        }

        [Fact]
        public void ImportAndExport()
        {
            var imported = new Hashtable { { "EmployeeCode", "I001" }, { "EmployeeName", "Ian" }, { "EmployeeCodeInDevice", "301" }, { "Company", "Imported Co" }, { "Department", "Works" }, { "Category", "Works" }, { "Designation", "Fitter" }, { "EmployementType", "Permanent" }, { "Gender", "Male" }, { "DOJ", "2024-01-01" }, { "DOC", "2024-01-01" }, { "LoginName", "" }, { "LoginPassword", "" }, { "CardNumber", "7788" } };
            // The organisation is given by names, not ids, as an import file would give it.
            Employees.ImportEmployee(imported, "");
            int id = Convert.ToInt32(Employees.GetEmployeeIdByEmployeeCode("I001"));
            EmployeeAllDetails read = Employees.GetEmployeeInnerJoinDetailsByEmployeeId(id);
            // A company named in the file that does not exist is made; known ones are reused.
            Assert.Equal("Imported Co", read.CompanySName);
            // The department name resolves to the department made in the constructor rather than
            // to a new one.
            Assert.Equal(Organisation[1], read.DepartmentId);
            // The card number is stored against device code 301 and read back through it.
            Assert.Equal("7788", Employees.getRFID("301"));
            // A second import of the same code updates the employee.
            Employees.ImportEmployee(new Hashtable { { "EmployeeCode", "I001" }, { "EmployeeName", "Ian Brown" }, { "EmployeeCodeInDevice", "301" }, { "Company", "Imported Co" }, { "Department", "Works" }, { "Category", "Works" }, { "DOC", "2024-01-01" }, { "DOJ", "2024-01-01" }, { "CardNumber", "" } }, "");
            Assert.Equal("Ian Brown", Employees.GetEmployeeDetails(id).EmployeeName);

            // Other details are matched by employee code; true means a match was found and
            // written, and false (the "NONE" case) means no employee has that code.
            Assert.True(Employees.ImportEmployeeOtherDetails(new Hashtable { { "EmployeeCode", "I001" }, { "FatherName", "Ivor" }, { "BloodGroup", "O+" } }));
            // The _SpecialCharacter form takes a value with an apostrophe and a hash, and that
            // value reads back unchanged.
            Assert.True(Employees.ImportEmployeeOtherDetails_SpecialCharacter(new Hashtable { { "EmployeeCode", "I001" }, { "MotherName", "O'Hara #1" } }));
            Assert.False(Employees.ImportEmployeeOtherDetails(new Hashtable { { "EmployeeCode", "NONE" }, { "FatherName", "X" } }));
            Employee details = Employees.GetEmployeeDetails(id);
            Assert.Equal("Ivor", details.FatherName);
            Assert.Equal("O'Hara #1", details.MotherName);

            string export = Employees.ExportEmployeeDetails();
            // The export is CSV text: a header line, then one line per employee, each ending with
            // the platform newline; this row's last field is the card number.
            Assert.StartsWith("EmployeeCode,EmployeeName,DeviceCode,Company", export);
            Assert.Contains("I001,Ian Brown,301,Imported Co,Works,", export);
            Assert.EndsWith(",7788" + Environment.NewLine, export);
            // The header names each field a row writes.
            string[] lines = export.Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
            // Splitting on commas gives the field count only while no exported value holds a
            // comma, which this test data ensures.
            Assert.Equal(lines[0].Split(',').Length, lines[1].Split(',').Length);
            // The other-details row carries the code, then the father's and mother's names, in
            // that order.
            Assert.Contains("I001,Ivor,O'Hara #1,", Employees.ExportEmployeeOtherDetails());
        }

        [Fact]
        public void LookupsByShiftTypeAndDocuments()
        {
            int single = TestData.AddEmployee("E001", "101", Organisation);
            Hashtable multi = TestData.Employee("E002", "102", Organisation);
            multi["ShiftType"] = "Multiple Shifts in a Day";
            multi["ContactNo"] = "0800";
            Employees.AddorEditEmployee(multi, "", "");
            // AddorEditEmployee returns a message, not an id, so the id is taken as the last one
            // in Employees.
            int multiId = TestData.LastId("Employees", "EmployeeId");
            string ids = "", departments = "";
            // These lookups take SQL conditions; ids is set back to empty before each call so that
            // each assert sees only that call's list.
            Employees.GetEmployeeIdsDepartmentIds_MultiShift("", ref ids, ref departments);
            // With no condition, only the multiple-shift employee is listed.
            Assert.Equal(multiId + ",", ids);
            ids = "";
            Employees.GetEmployeeIdsDepartmentIds_ForAll("EmployeeCode='E001'", ref ids, ref departments);
            Assert.Equal(single + ",", ids);
            ids = "";
            Employees.GetEmployeeIdsDepartmentIds_EmployeeLeaveSummary("", ref ids, ref departments);
            // The leave-summary form with no condition lists both employees, the single-shift one
            // first; with ids 1 and 2 that would be "1,2,".
            Assert.Equal(single + "," + multiId + ",", ids);
            ids = "";
            Employees.GetEmployeeIds("ShiftType='Multiple Shifts in a Day'", ref ids);
            Assert.Equal(multiId + ",", ids);
            Assert.Equal("0800", Employees.GetEmployeeContactNumberByEmployeeCode("E002"));

            // AddEditDocument returns the new document's id as text, which the next query puts
            // straight into its condition.
            string document = Employees.AddEditDocument(new Hashtable { { "EmployeeId", single }, { "DocumentTitle", "Contract" }, { "UploadedDate", "2024-03-04 10:00:00" }, { "LastModifiedBy", "admin" } });
            Assert.Equal("Contract", Employees.eTime_ExecuteScalar("select DocumentTitle from EmployeeDocuments where EmployeeDocumentId=" + document));
            Employees.DeleteDocument(document);
            // Unlike an employee, a deleted document leaves no row behind.
            Assert.Equal(0, Employees.eTime_ExecuteScalar("select count(*) from EmployeeDocuments"));
        }

        [Fact]
        public void FamilyMembers()
        {
            int id = TestData.AddEmployee("E001", "101", Organisation);
            var family = new EmployeeFamilyMemberManagement();
            Hashtable member = new Hashtable { { "EmployeeFamilyMemberId", 0 }, { "EmployeeId", id }, { "Name", "Jo" }, { "IsNominated", 1 }, { "DateOfBirth", "2010-02-03" }, { "Nationality", "UK" }, { "Gender", "Female" }, { "BloodGroup", "A+" }, { "Profession", "Student" }, { "Relationship", "Daughter" }, { "IsDependent", 1 }, { "IsCoveredUnderMediclaim", 0 }, { "MedicalHistory", "" } };
            // Id 0 asks for a new member; the new id is then taken as the last one in the table.
            Assert.Equal("EmployeeFamilyMember Saved Successfully.", family.AddorEditEmployeeFamilyMember(member, ""));
            int memberId = TestData.LastId("EmployeeFamilyMember", "EmployeeFamilyMemberId");
            // The edit holds only the id and Profession, and Relationship still reads Daughter
            // afterwards, so fields left out keep their stored values.
            Assert.Equal("EmployeeFamilyMember Saved Successfully.", family.AddorEditEmployeeFamilyMember(new Hashtable { { "EmployeeFamilyMemberId", memberId }, { "Profession", "Nurse" } }, "EmployeeFamilyMemberId=" + memberId));
            EmployeeFamilyMember read = family.GetEmployeeFamilyMemberDetails(memberId);
            Assert.Equal("Nurse", read.Profession);
            Assert.Equal("Daughter", read.Relationship);
            Assert.Equal("EmployeeFamilyMember Deleted Successfully.", family.DeleteEmployeeFamilyMember(memberId));
        }

        [Fact]
        public void EmployeesLogInToSelfService()
        {
            int manager = TestData.AddEmployee("M001", "900", Organisation);
            int clerk = TestData.AddEmployee("E001", "101", Organisation);
            Employees.eTime_ExecuteNonQuery("update Employees set LoginName='clerk', ReportTo='," + manager + ",' where EmployeeId=" + clerk);
            Employees.ChangePassword("pw", clerk.ToString());
            var login = new LoginManagement();
            var employee = new ESSEmployee();
            // The login is given the encrypted form, which matches the plain password passed to
            // ChangePassword above.
            login.ESSEmployeeLogin("clerk", CommonFunction.Encrypt("pw"), ref employee);
            Assert.Equal(clerk, employee.EmployeeId);
            Assert.Equal("Works", employee.CompanySName);
            // ReportingManagers is keyed by the manager's id as a short and holds a display name;
            // the expected one is the manager's name as TestData makes it.
            Assert.Equal("Employee M001", employee.ReportingManagers[(short)manager]);
            var managerLogin = new ESSEmployee();
            // The manager's password is written straight into the table, already encrypted,
            // without going through ChangePassword.
            Employees.eTime_ExecuteNonQuery("update Employees set LoginName='boss', LoginPassword='" + CommonFunction.Encrypt("b") + "' where EmployeeId=" + manager);
            login.ESSEmployeeLogin("boss", CommonFunction.Encrypt("b"), ref managerLogin);
            // The manager sees the clerk, as an id string, as the only reporting employee.
            Assert.Equal(new ArrayList { clerk.ToString() }, managerLogin.ReportingEmployees);

            var wrong = new ESSEmployee();
            login.ESSEmployeeLogin("clerk", CommonFunction.Encrypt("nope"), ref wrong);
            // A wrong password sets the ref argument to null.
            Assert.Null(wrong);
        }

        [Fact]
        public void SystemUsersAreAddedEditedAndDeleted()
        {
            var users = new UserManagement();
            Hashtable user = new Hashtable { { "UserId", 0 }, { "LoginName", "clerk" }, { "LoginPassword", "pw" }, { "RoleName", "Clerk" }, { "IsAdmin", 0 }, { "RecordStatus", 1 } };
            // The last two lists are company ids and permission ids given as strings; they read
            // back as shorts.
            Assert.Equal("User Saved Successfully.", users.AddorEditUser(user, "", new ArrayList { Organisation[0].ToString() }, new ArrayList { "5", "6" }));
            int id = TestData.LastId("SystemUsers", "UserId");
            SystemUser read = users.GetSystemUserDetails(id);
            // The stored password reads back encrypted, unlike the employee passwords above; the
            // comparison relies on Encrypt giving the same text for the same input.
            Assert.Equal(CommonFunction.Encrypt("pw"), read.LoginPassword);
            Assert.Equal(new ArrayList { (short)5, (short)6 }, read.PermissionIds);

            // A blank password on edit keeps the stored one; the lists replace the old ones.
            Hashtable edit = new Hashtable { { "UserId", id }, { "LoginName", "clerk" }, { "LoginPassword", "" }, { "RoleName", "Senior" } };
            Assert.Equal("User Saved Successfully.", users.AddorEditUser(edit, "UserId=" + id, new ArrayList { "1" }, new ArrayList()));
            read = users.GetSystemUserDetails(id);
            Assert.Equal("Senior", read.RoleName);
            Assert.Equal(CommonFunction.Encrypt("pw"), read.LoginPassword);
            Assert.Equal(new ArrayList { (short)1 }, read.CompanyIds);
            // An empty permission list clears all the permissions.
            Assert.Empty(read.PermissionIds);

            // The name check ignores case, so "CLERK" clashes with the stored "clerk".
            Assert.Equal("The specified Login name is not valid, because user name cannot be blank or duplicate.", users.validateUser(new Hashtable { { "UserId", 0 }, { "LoginName", "CLERK" }, { "LoginPassword", "x" } }));
            // A password that is only a space counts as blank.
            Assert.Equal("The specified LoginPassword is not valid, because LoginPassword cannot be blank.", users.validateUser(new Hashtable { { "UserId", 0 }, { "LoginName", "new" }, { "LoginPassword", " " } }));

            // The new user logs in with its password, the SMS and task manager way too.
            var login = new SystemUser { LoginName = "clerk", LoginPassword = CommonFunction.Encrypt("pw") };
            var master = new MasterDetail();
            // An empty string means the login worked; this login also fills in the user's role and
            // the master details.
            Assert.Equal("", new LoginManagement().UserLoginForSMSAndTaskManager(ref login, ref master));
            Assert.Equal("Senior", login.RoleName);
            Assert.Equal("torraNia Smart Office Suite 6.8", master.Version);
            users.ChangePassword("new", id.ToString());
            login = new SystemUser { LoginName = "clerk", LoginPassword = CommonFunction.Encrypt("pw") };
            // After the password change the old password no longer logs in, and the ref user comes
            // back null.
            new LoginManagement().UserLoginForSMSAndTaskManager(ref login, ref master);
            Assert.Null(login);

            Assert.Equal("User Deleted Successfully.", users.DeleteUser(id));
            // Deleting the user also removes its company links.
            Assert.Equal(0, users.eTime_ExecuteScalar("select count(*) from UserCompanies where UserId=" + id));
        }
    }
}
