/*
 * Exercises the leave part of the library against a freshly built database: leave types, yearly
 * credits, leave entries taken from the balance, balance rules, migrated entries, comp-off
 * requests and special entries. xUnit builds a new instance for each test, so the constructor runs
 * before every one and each test starts with employee E001 (device code 101) already credited.
 * Most tests call EmployeeLeaveEntryManagement, then read the result back through Balance or
 * through a raw eTime_ExecuteScalar query on the tables the call writes.
 */
using System;
using System.Collections;
using eTimeMate_Library.ClassObj;
using eTimeMate_Library.Data_Access_Layler;
using Xunit;

namespace eTimeMate_Library.Tests
{
    public class LeaveTests
    {
        /// <summary>
        /// Organisation ids made for "Works"; here it is indexed only at 2, as the category whose
        /// allotment is changed.
        /// </summary>
        readonly int[] Organisation;
        /// <summary>
        /// Shared by every call in a test; a new one comes with each test instance.
        /// </summary>
        readonly EmployeeLeaveEntryManagement Leaves = new EmployeeLeaveEntryManagement();
        // The library keeps balances by calendar year and credits the current one.
        static readonly string Year = DateTime.Now.Year.ToString();
        /// <summary>
        /// Id of E001; Balance looks the employee up by the code "E001", so it reads this
        /// employee's balance.
        /// </summary>
        readonly int Employee;

        /// <summary>
        /// Order matters: the blank database before the organisation, and the organisation before
        /// the employee placed in it.
        /// </summary>
        public LeaveTests()
        {
            BlankDatabase.Create();
            Organisation = TestData.Organisation("Works");
            Employee = TestData.AddEmployee("E001", "101", Organisation);
        }

        /// <summary>
        /// Builds an entry for one employee from one yyyy-MM-dd date to another. The status is the
        /// part of each day: "1.00" is a full day and ".50" a half. With approved 1 the entry is
        /// Approved and comes off the balance. With 0 it stays Applied, counted as applied but not
        /// taken. The code stays E001 whatever id is passed. It is public so the multi-shift tests
        /// can place leave.
        /// </summary>
        public static EmployeeLeaveEntry Leave(int leaveTypeId, int employeeId, string from, string to, string status = "1.00", int approved = 1)
        {
            return new EmployeeLeaveEntry { LeaveTypeId = leaveTypeId, EmployeeIds = new ArrayList { employeeId.ToString() }, EmployeeCodes = new ArrayList { "E001" }, LeaveDate = from, ToDate = to, LeaveStatus = status, LeaveDuration = 1, IsApproved = approved, ApprovedBy = "admin", Remarks = "Family", Reason = "Visit", LastModifiedBy = "admin", ContactNumber = "0700", ApplicableSession = "All", LastModifiedDate = from, LeaveApplicationStatus = approved == 1 ? "Approved" : "Applied" };
        }

        /// <summary>
        /// Converted to double so half days such as 6.5 compare exactly.
        /// </summary>
        double Balance(int leaveTypeId)
        {
            return Convert.ToDouble(Leaves.getemployeeLeaveBalanceByLeaveTypeId("E001", leaveTypeId.ToString(), Year));
        }

        /// <summary>
        /// A leave-type record for AddorEditLeaveType. Id 0 asks for an add, allotment is yearly
        /// from the joining date, and the type takes effect on 1 January of the current year. An
        /// empty yearlyLimit is what validateLeaveType refuses.
        /// </summary>
        static Hashtable LeaveType(string name, string code, string yearlyLimit, string allowNegative)
        {
            return new Hashtable { { "LeaveTypeId", 0 }, { "LeaveTypeName", name }, { "LeaveTypeCode", code }, { "CarryForwardLimit", "0" }, { "Gender", "All" }, { "YearlyLimit", yearlyLimit }, { "Description", "" }, { "IsAllowNegativeBalance", allowNegative }, { "RecordStatus", 1 },
                { "AllotOnMonthDay", "1" }, { "AllotmentType", "Yearly" }, { "AllotFrom", "JoiningDate" }, { "AllotAfterDaysEmployment", 0 }, { "IncreaseLeaveBy", 0 }, { "EmploymentCompleted", 0 }, { "AvailFrom", "JoiningDate" }, { "AvailAfterDaysEmployment", 0 },
                { "LeaveTypeEffFrom", Year + "-01-01" }, { "LeaveTypeEffFromUpdated", Year + "-01-01" }, { "IsLeaveEncashment", "False" }, { "LeaveEncashmentMinBalance", 0 }, { "IsLossOfPay", "False" }, { "GraceDaysForConfirmation", 0 }, { "GraceDaysEmploymentCompleted", 0 } };
        }

        [Fact]
        public void LeaveTypesAreAddedEditedAndDeleted()
        {
            var leaveTypes = new LeaveTypeManagement();
            // An empty condition string adds; the new id is then found by code.
            Assert.Equal("LeaveType Added Successfully.", leaveTypes.AddorEditLeaveType(LeaveType("Study Leave", "STL", "4", "False"), ""));
            int study = Convert.ToInt32(leaveTypes.GetLeaveTypeIdByLeaveTypeCode("STL"));
            Hashtable edit = LeaveType("Study Leave", "STL", "6", "True");
            edit["LeaveTypeId"] = study;
            // An edit carries the id both in the record and in the condition "LeaveTypeId=<id>".
            Assert.Equal("LeaveType Updated Successfully.", leaveTypes.AddorEditLeaveType(edit, "LeaveTypeId=" + study));
            LeaveType read = leaveTypes.GetLeaveTypeDetails(study);
            Assert.Equal("6", read.YearlyLimit);
            Assert.Equal("Yearly", read.AllotmentType);
            Assert.Equal(1, leaveTypes.eTime_ExecuteScalar("select count(*) from LeaveTypeHistory where LeaveTypeId=" + study));
            // Each entry of the combined list joins id and code with "$".
            Assert.Contains(study + "$STL", leaveTypes.GetLeaveTypeswithLeaveTypecodes());
            // Six types: the blank database's five plus this one, as the count of 5 after the
            // delete confirms.
            Assert.Equal(6, leaveTypes.GetLeaveTypes().Count);
            Assert.Equal("Leave Type Code is already exists", leaveTypes.AddorEditLeaveType(LeaveType("Other", "STL", "1", "False"), ""));
            Assert.Equal("Please enter the YearlyLimit.", leaveTypes.validateLeaveType(LeaveType("Other", "OT", "", "False")));

            // 6 imported plus an adjustment of 2 gives the 8 asserted.
            Leaves.ImportEmployeeLeaveBalance("E001", study.ToString(), 6, Year);
            leaveTypes.AdjustYearlyLimit("2", study.ToString());
            Assert.Equal(8, Balance(study));
            // After the category at Organisation[2] is allotted 3, the balance reads 0 and the
            // category row holds 3 as a number.
            leaveTypes.UpdateLeaveAllotmentByCateGory(new System.Collections.Generic.List<LeaveType> { new LeaveType { CategoryId = Organisation[2], IsLeaveEncashment = 0, LeaveEncashmentMinBalance = 0, IsLossOfPay = 0, IncreaseLeaveBy = 0, EmploymentCompleted = 0, YearlyLimit = "3" } }, study.ToString());
            Assert.Equal(0, Balance(study));
            Assert.Equal(3.0, leaveTypes.eTime_ExecuteScalar("select YearlyLimit from LeaveAllotmentByCategoryId where LeaveTypeId=" + study));

            Assert.Equal("Leave Type Deleted Successfully.", leaveTypes.DeleteLeaveType(study));
            Assert.Equal(5, leaveTypes.GetLeaveTypes().Count);
            // The code of a deleted type can be used again, and then names the new type.
            Assert.Equal("LeaveType Added Successfully.", leaveTypes.AddorEditLeaveType(LeaveType("Study Leave", "STL", "4", "False"), ""));
            // The reused code resolves to the newest id, not to the deleted type.
            Assert.Equal(TestData.LastId("LeaveTypes", "LeaveTypeId").ToString(), leaveTypes.GetLeaveTypeIdByLeaveTypeCode("STL"));
        }

        [Fact]
        public void ANewEmployeeIsCreditedEachLeaveTypesYearlyLimit()
        {
            // Casual leave (3) has a yearly limit of 10.
            Assert.Equal(10, Balance(3));
            Assert.Equal(10.0, Leaves.eTime_ExecuteScalar("select Credited from EmployeeLeaveCreditHistory where LeaveTypeId=3 and EmployeeId=" + Employee));
            // Credits are counted to the end of today, so today's are among them.
            Leaves.ImportEmployeeLeaveBalance("E001", "3", 2.5, Year);
            // 10 from the credit on creation plus the 2.5 imported today: 12.5.
            Assert.Equal(12.5, Leaves.GetEmployeeLeaveCreditedByYear(Employee.ToString(), "3", Year));
            Assert.Equal(1, Leaves.getemployeeLeaveBalanceByLeaveTypeIdEmployeeId(Employee.ToString(), "3", Year));
        }

        [Fact]
        public void LeavesAreTakenFromTheBalanceAndCounted()
        {
            // Three full days, 8 to 10 January; the message names the code and ends with a line
            // break.
            string result = Leaves.AssignEmployeeLeaveEntry(Leave(3, Employee, Year + "-01-08", Year + "-01-10"), "");
            Assert.Equal("Leave Assigned Successfully for Employee-E001" + Environment.NewLine, result);
            Leaves.AssignEmployeeLeaveEntry(Leave(3, Employee, Year + "-01-15", Year + "-01-15", ".50"), "");
            // Left Applied (approved 0), so its 2 days are not taken from the balance.
            Leaves.AssignEmployeeLeaveEntry(Leave(3, Employee, Year + "-01-20", Year + "-01-21", "1.00", 0), "");
            // 10 - 3 - 0.5 = 6.5.
            Assert.Equal(6.5, Balance(3));
            Assert.Equal(3.5, Leaves.GetEmployeeLeaveEntryCountByYear(Employee.ToString(), "3", Year));
            // Applied counts every entry: 3 + 0.5 + 2 = 5.5.
            Assert.Equal(5.5, Leaves.GetEmployeeAppliedLeaveCountByYear(Employee.ToString(), "3", Year));
            Assert.Equal(3.5, Leaves.GetEmployeeAvailedLeaveCountByYear(Employee.ToString(), "3", Year));
            // The single entry still waiting for approval is 20 to 21 January.
            Assert.Equal(1, Leaves.GetReportingEmployeesAppliedLeaveCount(Employee.ToString(), ""));

            // A leave over days already taken replaces them, giving their days back first.
            Leaves.AssignEmployeeLeaveEntry(Leave(3, Employee, Year + "-01-07", Year + "-01-11"), "");
            // 7 to 11 January covers 8 to 10, so those 3 days come back and 5 go: 6.5 + 3 - 5 =
            // 4.5.
            Assert.Equal(4.5, Balance(3));
            long id = TestData.LastId("EmployeeLeaveEntries", "EmployeeLeaveEntryId");
            EmployeeLeaveEntry read = Leaves.GetEmployeeLeaveEntryDetails(id);
            Assert.Equal("Visit", read.Reason);
            Assert.Equal(Convert.ToDateTime(Year + "-01-11"), Convert.ToDateTime(read.ToDate));
            Leaves.DeleteEmployeeLeaveEntry(id);
            // Deleting returns its 5 days: 4.5 + 5 = 9.5.
            Assert.Equal(9.5, Balance(3));
            // The year's last day counts.
            Leaves.AssignEmployeeLeaveEntry(Leave(3, Employee, Year + "-12-31", Year + "-12-31"), "");
            // Taken: the half day plus 31 December, 1.5. Applied: 0.5 + 2 + 1 = 3.5.
            Assert.Equal(1.5, Leaves.GetEmployeeLeaveEntryCountByYear(Employee.ToString(), "3", Year));
            Assert.Equal(3.5, Leaves.GetEmployeeAppliedLeaveCountByYear(Employee.ToString(), "3", Year));
        }

        [Fact]
        public void TheBalanceRulesOfEachLeaveType()
        {
            var leaveTypes = new LeaveTypeManagement();
            // Limit 2, no negative balance, credited 2 from 1 January.
            leaveTypes.AddorEditLeaveType(LeaveType("Study Leave", "STL", "2", "False"), "");
            string study = leaveTypes.GetLeaveTypeIdByLeaveTypeCode("STL");
            Leaves.CreditEmployeeLeaveBalanceByEmployeeId(Employee.ToString(), study, 2, Year, Year + "-01-01");
            // Beyond the balance of a type that allows no negative balance: refused.
            Assert.Equal("No more leaves are available for this leave type for Employee-E001" + Environment.NewLine, Leaves.AssignEmployeeLeaveEntry(Leave(Convert.ToInt32(study), Employee, Year + "-02-01", Year + "-02-03"), ""));
            // The refused three days leave the 2 untouched.
            Assert.Equal(2, Balance(Convert.ToInt32(study)));
            // A type that allows it goes below zero.
            Leaves.AssignEmployeeLeaveEntry(Leave(3, Employee, Year + "-02-01", Year + "-02-12"), "");
            // Casual leave's 10 less the 12 days from 1 to 12 February.
            Assert.Equal(-2, Balance(3));
            // No balance row for the year at all: no leave.
            Assert.Equal("No Leave Balance for Employee-E001" + Environment.NewLine, Leaves.AssignEmployeeLeaveEntry(Leave(3, Employee, "2001-02-01", "2001-02-01"), ""));

            // Takes 1 from -2.
            Leaves.DeductEmployeeLeaveBalance(Employee.ToString(), "3", "1", Year);
            Assert.Equal(-3, Balance(3));
            // Sets the balance to 4 rather than adding to it.
            Leaves.UpdateEmployeeLeaveBalance("E001", "3", 4, Year);
            Assert.Equal(4, Balance(3));
            // A comma-separated type list sets 7 for types 3 and 4 alike.
            Leaves.UpdateEmployeeLeaveBalanceByEmployeeIds(Employee.ToString(), "3,4", 7, Year);
            Assert.Equal(7, Balance(4));
            // This overload takes 2 from 7, leaving 5, and records the 2 as lapsed, read back as
            // the string "2".
            Leaves.DeductEmployeeLeaveBalance("E001", "4", "0", 2, Year);
            Assert.Equal(5, Balance(4));
            Assert.Equal("2", Leaves.getemployeeLeaveLapseByLeaveTypeId("E001", "4", Year));
            // Sets 9 for type 4 with no employee given.
            Leaves.UpdateLeaveBalanceByLeaveTypeId("4", 9, Year);
            Assert.Equal(9, Balance(4));
        }

        [Fact]
        public void YearlyLeaveIsCreditedOnceAYear()
        {
            // The employee was already credited this year, so the run leaves 10 and a single
            // history row.
            Leaves.CreditEmployeeLeaveBalance();
            Assert.Equal(10, Balance(3));
            Assert.Equal(1, Leaves.eTime_ExecuteScalar("select count(*) from EmployeeLeaveCreditHistory where LeaveTypeId=3"));

            // A year on, the employee's own credit run deducts the leave availed only once.
            Leaves.AssignEmployeeLeaveEntry(Leave(3, Employee, Year + "-01-02", Year + "-01-03"), "");
            // The #...# date literal moves the last automatic allotment to 1 January of last year,
            // so the employee's credit looks a year old.
            Leaves.eTime_ExecuteNonQuery("update EmpAutoLeaveAllotHistory set AutoAllotedOn=#" + (DateTime.Now.Year - 1) + "-01-01#");
            Leaves.UpdateEmployeeLeaveBalanceByEmployeeId(Employee.ToString(), new DateTime(2024, 1, 1), new DateTime(2024, 1, 1), "Male");
            // 10 credited, less the 2 days of 2 and 3 January.
            Assert.Equal(8, Balance(3));

            // A monthly type allotted after days of employment is credited, to all and to a new employee.
            Hashtable monthly = LeaveType("Service Leave", "SVL", "1", "False");
            // Only the allotment fields differ from the yearly defaults.
            monthly["AllotmentType"] = "Monthly";
            monthly["AllotFrom"] = "AfterEmploymentCompleted";
            new LeaveTypeManagement().AddorEditLeaveType(monthly, "");
            // Nothing is asserted: the run and adding E002 under the monthly type only have to
            // finish without an exception.
            Leaves.CreditEmployeeLeaveBalance();
            TestData.AddEmployee("E002", "102", Organisation);
        }

        [Fact]
        public void MigratedLeavesMakeTheYearsBalanceAndAreStored()
        {
            // With no balance for the year the first leave makes it, at the yearly limit, and is stored.
            Assert.Equal("Leave Assigned Successfully for Employee-E001" + Environment.NewLine, Leaves.AssignEmployeeLeaveEntryForMigration(Leave(3, Employee, "2001-02-01", "2001-02-02"), ""));
            // 2001 has no balance row. The first migrated entry makes one at the yearly limit of
            // 10 and takes its 2 days, leaving "8" as a string.
            Assert.Equal("8", Leaves.getemployeeLeaveBalanceByLeaveTypeId("E001", "3", "2001"));
            Assert.Equal("Leave Assigned Successfully for Employee-E001" + Environment.NewLine, Leaves.AssignEmployeeLeaveEntryForMigration(Leave(3, Employee, "2001-03-01", "2001-03-02"), ""));
            // The second entry's 2 days come off the same row.
            Assert.Equal("6", Leaves.getemployeeLeaveBalanceByLeaveTypeId("E001", "3", "2001"));
            Assert.Equal(2, Leaves.eTime_ExecuteScalar("select count(*) from EmployeeLeaveEntries where EmployeeId=" + Employee));
        }

        [Fact]
        public void CompOffRequestsCreditTheCompOffBalance()
        {
            // Worked 3 March for leave type 2: approved, one full day.
            var request = new Hashtable { { "EmployeeId", Employee }, { "LeaveTypeId", 2 }, { "WOP_HPDate", Year + "-03-03" }, { "LeaveStatus", "1" }, { "LeaveDuration", "1" }, { "IsApproved", 1 }, { "Remarks", "Worked Sunday" } };
            Leaves.AssignEmployeeCompOffRequest(request, "");
            Assert.Equal(1, Balance(2));
            // Approving the same day again replaces the request rather than crediting twice.
            request = new Hashtable { { "EmployeeId", Employee }, { "LeaveTypeId", 2 }, { "WOP_HPDate", Year + "-03-03" }, { "LeaveStatus", "1" }, { "LeaveDuration", "1" }, { "IsApproved", 1 }, { "Remarks", "Worked Sunday" } };
            Leaves.AssignEmployeeCompOffRequest(request, "");
            Assert.Equal(1, Balance(2));
            Assert.Equal(1, Leaves.eTime_ExecuteScalar("select count(*) from EmployeeCompOffRequest"));
            // Two inserts for the same employee and date leave one row.
            Leaves.InsertEmployeeCompOffBroker(Employee.ToString(), Year + "-03-03");
            Leaves.InsertEmployeeCompOffBroker(Employee.ToString(), Year + "-03-03");
            Assert.Equal(1, Leaves.eTime_ExecuteScalar("select count(*) from EmployeeCompOffBroker"));
        }

        [Fact]
        public void SpecialEntriesPunchOnDeviceTwo()
        {
            var entries = new EmployeeSpecialEntryManagement();
            // Approved, over 5 and 6 February 2024, from 10:00 to 12:00.
            var entry = new Hashtable { { "EmployeeId", Employee }, { "SpecialEntryDate", "2024-02-05" }, { "ToDate", "2024-02-06" }, { "BeginTime", "10:00" }, { "EndTime", "12:00" }, { "Duration", 120 }, { "Remarks", "Client visit" }, { "IsApproved", "1" }, { "ApprovedBy", "admin" }, { "LastModifiedBy", "admin" }, { "ApplicableSession", "All" }, { "ODApplicationStatus", "Approved" } };
            entries.AssignEmployeeSpecialEntry(entry, "");
            // Each day gets a begin and an end punch on device 2 under device code 101: 2 × 2 = 4
            // rows.
            Assert.Equal(4, entries.eTime_ExecuteScalar("select count(*) from DeviceLogs where DeviceId=2 and UserId='101'"));
            long id = TestData.LastId("EmployeeSpecialEntries", "EmployeeSpecialEntryId");
            EmployeeSpecialEntry read = entries.GetEmployeeSpecialEntryDetails(id);
            Assert.Equal(120, read.Duration);
            Assert.Equal("101", read.EmployeeCodeInDevice);
            // An approved entry leaves none pending.
            Assert.Equal(0, Leaves.GetReportingEmployeesAppliedODCount(Employee.ToString()));
            // The delete takes the same dates, times and device code as the assignment, and
            // removes the punches along with the entry.
            entries.DeleteEmployeeSpecialEntry(id, "2024-02-05", "2024-02-06", "10:00", "12:00", "101");
            Assert.Equal(0, entries.eTime_ExecuteScalar("select count(*) from DeviceLogs"));
            Assert.Equal(0, entries.eTime_ExecuteScalar("select count(*) from EmployeeSpecialEntries"));
        }
    }
}
