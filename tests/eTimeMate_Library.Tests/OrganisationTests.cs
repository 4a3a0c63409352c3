/*
 * Covers company, department and category upkeep through their management classes, on a database
 * the constructor rebuilds before each test. Each test adds rows from TestData's hashtables, finds
 * the newest id with TestData.LastId, edits and deletes by that id, and checks the library's user
 * messages word for word. The blank database already holds company 1, which belongs to the
 * administrator, and department 1, which the id checks count on.
 */
using System.Collections;
using eTimeMate_Library.ClassObj;
using eTimeMate_Library.Data_Access_Layler;
using Xunit;

namespace eTimeMate_Library.Tests
{
    public class OrganisationTests
    {
        public OrganisationTests() { BlankDatabase.Create(); }

        [Fact]
        public void CompaniesAreAddedEditedReadAndDeleted()
        {
            var companies = new CompanyManagement();
            Assert.Equal("Company Saved Successfully.", companies.AddorEditCompany(TestData.Company("ACME"), ""));
            Assert.Equal("Company Saved Successfully.", companies.AddorEditCompany(TestData.Company("Globex"), ""));
            // The second company was added last, so the last id in Companies is its id.
            int globex = TestData.LastId("Companies", "CompanyId");
            Hashtable edit = TestData.Company("Initech");
            edit["CompanyId"] = globex;
            // The edit passes a full TestData hashtable carrying the id, plus a condition naming
            // the row; the message is the same "Saved" one given for an add.
            Assert.Equal("Company Saved Successfully.", companies.AddorEditCompany(edit, "CompanyId=" + globex));
            Company read = companies.GetCompanyDetails(globex);
            Assert.Equal("Initech", read.CompanySName);
            // The full name is expected to be the short name followed by " Limited", as
            // TestData.Company fills it.
            Assert.Equal("Initech Limited", read.CompanyFName);
            Assert.Equal("True", read.CompanyIsVisible);
            Assert.Equal("Company Deleted Successfully.", companies.DeleteCompany(globex));
            // A deleted company keeps its row, with "Del_" put before its short name, and it
            // counts no employees.
            Assert.Equal("Del_Initech", companies.GetCompanyDetails(globex).CompanySName);
            Assert.Equal(0, companies.getEmployeeCountCompanyWise(globex.ToString()));
        }

        [Fact]
        public void CompanyRulesGiveTheCodesMessages()
        {
            var companies = new CompanyManagement();
            Hashtable empty = TestData.Company("");
            Assert.Equal("Please enter the Company Short name.", companies.AddorEditCompany(empty, ""));
            Hashtable noMail = TestData.Company("Hooli");
            // A mail that is only a space counts as missing.
            noMail["CompanyeMail"] = " ";
            Assert.Equal("Please enter the Company eMail.", companies.AddorEditCompany(noMail, ""));
            // The name is stored here so that the same name in capitals clashes with it below.
            companies.AddorEditCompany(TestData.Company("Hooli"), "");
            // Jet compares text without regard to case.
            Assert.Equal("Company Name is already exists", companies.AddorEditCompany(TestData.Company("HOOLI"), ""));
            // Company 1 belongs to the administrator.
            Assert.Equal("System user exists in this Company, You can not delete", companies.DeleteCompany(1));
        }

        [Fact]
        public void DepartmentsAreAddedEditedReadAndDeleted()
        {
            var departments = new DepartmentManagement();
            // Departments answer "Added" and "Updated", not the "Saved" that companies give.
            Assert.Equal("Department Added Successfully.", departments.AddorEditDepartment(TestData.Department("Sales"), ""));
            Assert.Equal("Department Added Successfully.", departments.AddorEditDepartment(TestData.Department("Stores"), ""));
            // Stores was added last, so its id is the newest, and Sales holds the id just before
            // it.
            int stores = TestData.LastId("Departments", "DepartmentId");
            Hashtable edit = TestData.Department("Shipping");
            edit["DepartmentId"] = stores;
            Assert.Equal("Department Updated Successfully.", departments.AddorEditDepartment(edit, "DepartmentId=" + stores));
            Assert.Equal("Shipping Department", departments.GetDepartmentDetails(stores).DepartmentFName);
            // Ids come back as strings in ascending order, with the blank database's department 1
            // first; if Stores is 3, the list is "1", "2", "3".
            Assert.Equal(new[] { "1", (stores - 1).ToString(), stores.ToString() }, departments.GetDistinctDepartmentIds());
            Assert.Equal("Department Deleted Successfully.", departments.DeleteDepartment(stores));
            Assert.DoesNotContain(stores.ToString(), departments.GetDistinctDepartmentIds());
            // Sales is still stored, so adding it again clashes.
            Assert.Equal("Department Name is already exists", departments.AddorEditDepartment(TestData.Department("Sales"), ""));
            // A hashtable holding only the two names is enough to reach the full-name check.
            Assert.Equal("Please enter the Department Full Name.", departments.AddorEditDepartment(new Hashtable { { "DepartmentSName", "X" }, { "DepartmentFName", "" } }, ""));
        }

        [Fact]
        public void CategoriesCarryTheAttendanceRules()
        {
            var categories = new CategoryManagement();
            Assert.Equal("Category Added Successfully.", categories.AddorEditCategory(TestData.Category("Staff"), ""));
            int staff = TestData.LastId("Categories", "CategoryId");
            Hashtable edit = TestData.Category("Workers");
            edit["CategoryId"] = staff;
            // The grace time goes in as the number 10 and reads back as the string "10".
            edit["GraceTimeForLateComing"] = 10;
            edit["IsWeeklyOff2"] = "True";
            edit["WeeklyOff2days"] = "2,4";
            Assert.Equal("Category Updated Successfully.", categories.AddorEditCategory(edit, "CategoryId=" + staff));
            Category read = categories.GetCategoryDetails(staff);
            Assert.Equal("Workers", read.CategorySName);
            Assert.Equal("10", read.GraceTimeForLateComing);
            // IsWeeklyOff2 was given as the text "True" and reads back as 1; IsWeeklyOff1 is left
            // as TestData.Category sets it.
            Assert.Equal(1, read.IsWeeklyOff1);
            Assert.Equal(1, read.IsWeeklyOff2);
            Assert.Equal("2,4", read.WeeklyOff2days);
            // The renamed category now holds this name, so a new category with the same name
            // clashes.
            Assert.Equal("Category Name is already exists", categories.AddorEditCategory(TestData.Category("Workers"), ""));
            Assert.Equal("Category Deleted Successfully.", categories.DeleteCategory(staff));
            // Once the category is deleted its name is free again, so the same add now succeeds.
            Assert.Equal("Category Added Successfully.", categories.AddorEditCategory(TestData.Category("Workers"), ""));
        }
    }
}
