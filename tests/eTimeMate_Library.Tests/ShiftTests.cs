/*
 * xUnit tests for the shift, multi-shift, shift group, roster, department shift and employee shift
 * management classes, run against a real database. The constructor rebuilds a blank database and
 * an organisation before every fact. Add and edit calls take a Hashtable or model object plus a
 * filter string: an empty filter adds a row, and "IdColumn=n" updates row n. Most checks compare
 * the status message a call returns. Others count or read rows through CompanyManagement's raw
 * query methods, which use Access-style #yyyy-mm-dd# date literals.
 */
using System.Collections;
using eTimeMate_Library.ClassObj;
using eTimeMate_Library.Data_Access_Layler;
using Xunit;

namespace eTimeMate_Library.Tests
{
    public class ShiftTests
    {
        /// <summary>
        /// Ids returned by TestData.Organisation for the "Works" organisation. Element 1 is used as
        /// a DepartmentId below.
        /// </summary>
        readonly int[] Organisation;
        /// <summary>
        /// Used only to run raw SQL for setup updates and for counts that the management classes do
        /// not expose.
        /// </summary>
        readonly CompanyManagement Database = new CompanyManagement();

        /// <summary>
        /// xUnit builds a new instance for each fact, so this constructor runs before every test.
        /// Ids and counts such as "0 multi-shifts" therefore start from the blank database.
        /// </summary>
        public ShiftTests()
        {
            BlankDatabase.Create();
            Organisation = TestData.Organisation("Works");
        }

        [Fact]
        public void ShiftsAreAddedEditedReadAndDeleted()
        {
            var shifts = new ShiftManagement();
            // The empty filter selects the add path, which reports "Added".
            Assert.Equal("Shift Added Successfully.", shifts.AddorEditShift(TestData.Shift("General", "GS", "09:00", "18:00"), ""));
            Assert.Equal("Shift Added Successfully.", shifts.AddorEditShift(TestData.Shift("Night", "NT", "22:00", "06:00"), ""));
            // The id TestData.LastId returns here is taken as the Night shift's, because Night was
            // inserted last.
            int night = TestData.LastId("Shifts", "ShiftId");
            Hashtable edit = TestData.Shift("Late", "LT", "14:00", "22:00");
            edit["ShiftId"] = night;
            // The edit carries the id in both the table and the filter string. It renames Night to
            // Late and changes its code and times, so the reads below check the new values.
            Assert.Equal("Shift Updated Successfully.", shifts.AddorEditShift(edit, "ShiftId=" + night));
            Shift read = shifts.GetShiftDetails(night);
            Assert.Equal("LT", read.ShiftCode);
            Assert.Equal("14:00", read.BeginTime);
            Assert.Equal(540, read.ShiftDuration);

            // The name "General" clashes even though the code G2 is new.
            Assert.Equal("Shift Name is already exists", shifts.AddorEditShift(TestData.Shift("General", "G2", "09:00", "18:00"), ""));
            // Here the name "General 2" is new, but the code GS is taken.
            Assert.Equal("Shift Code is already exists", shifts.AddorEditShift(TestData.Shift("General 2", "GS", "09:00", "18:00"), ""));
            // An empty ShiftCode is rejected before any duplicate check.
            Assert.Equal("Please enter the ShiftCode.", shifts.AddorEditShift(TestData.Shift("X", "", "09:00", "18:00"), ""));
            Hashtable badBreak = TestData.Shift("Broken", "BR", "09:00", "18:00");
            badBreak["Break1"] = "1";
            badBreak["Break1BeginTime"] = "08:00";
            badBreak["Break1EndTime"] = "13:30";
            // Break1 starts at 08:00, before the 09:00 shift start, so the range check fails.
            Assert.Equal("Break1 Begin Time should be between Shift Begin Time and Shift End Time", shifts.AddorEditShift(badBreak, ""));
            // A shift with a break is checked for a taken name too.
            badBreak["Break1BeginTime"] = "13:00";
            // Moving the break to 13:00–13:30 lets the range check pass, so the taken name is what
            // gets reported.
            badBreak["ShiftName"] = "General";
            Assert.Equal("Shift Name is already exists", shifts.AddorEditShift(badBreak, ""));
            // With both breaks on, the second break is checked too.
            badBreak["Break2"] = "1";
            badBreak["Break2BeginTime"] = "19:00";
            badBreak["Break2EndTime"] = "19:30";
            // 19:00 is after the 18:00 shift end.
            Assert.Equal("Break2 Begin Time should be between Shift Begin Time and Shift End Time", shifts.AddorEditShift(badBreak, ""));
            badBreak["Break2BeginTime"] = "16:00";
            badBreak["Break2EndTime"] = "16:15";
            badBreak["ShiftName"] = "Broken";
            // Both breaks now lie inside 09:00–18:00, and the name Broken and code BR are unused,
            // so the shift is saved.
            Assert.Equal("Shift Added Successfully.", shifts.AddorEditShift(badBreak, ""));
            // A second break flagged -1 is checked the same way: inside the shift, in order.
            badBreak["ShiftName"] = "Broken 2";
            // A new name and code are needed because Broken and BR now exist.
            badBreak["ShiftCode"] = "B2";
            badBreak["Break2"] = "-1";
            badBreak["Break2BeginTime"] = "19:00";
            Assert.Equal("Break2 Begin Time should be between Shift Begin Time and Shift End Time", shifts.AddorEditShift(badBreak, ""));
            badBreak["Break2BeginTime"] = "16:00";
            Assert.Equal("Shift Added Successfully.", shifts.AddorEditShift(badBreak, ""));

            // Assigns the renamed night shift to a new employee for March, giving it a dependent
            // row.
            new EmployeeShiftManagement().AssignEmployeeShift(new EmployeeShift { ShiftId = night, EmployeeIds = new ArrayList { TestData.AddEmployee("E001", "101", Organisation).ToString() }, Shiftdate = "2024-03-01", ToDate = "2024-03-31", ShiftType = "Day", LastModifiedBy = "admin" }, "");
            // The shift is refused for deletion while an employee shift refers to it.
            Assert.Equal("Employee Shift exists for this shift, You can not delete", shifts.DeleteShift(night));
            // night - 1 is the General shift only if the two shifts got consecutive ids. General
            // has no assignments, so it can be deleted.
            Assert.Equal("Shift Deleted Successfully.", shifts.DeleteShift(night - 1));
        }

        [Fact]
        public void MultiShiftsAndShiftGroups()
        {
            var multiShifts = new MultiShiftManagement();
            // A fresh database has no multi-shifts.
            Assert.Equal(0, multiShifts.GetMultiShiftCount());
            Assert.Equal("MultiShift Added Successfully.", multiShifts.AddorEditMultiShift(TestData.MultiShift("Morning", "MO", "06:00", "10:00"), ""));
            Assert.Equal("MultiShift Added Successfully.", multiShifts.AddorEditMultiShift(TestData.MultiShift("Evening", "EV", "14:00", "18:00"), ""));
            int evening = TestData.LastId("MultiShifts", "MultiShiftId");
            Hashtable edit = TestData.MultiShift("Afternoon", "AF", "13:00", "17:00");
            edit["MultiShiftId"] = evening;
            // Evening is renamed to Afternoon, 13:00–17:00, through the filtered update path.
            Assert.Equal("MultiShift Updated Successfully.", multiShifts.AddorEditMultiShift(edit, "MultiShiftId=" + evening));
            MultiShifts read = multiShifts.GetMultiShiftDetails(evening);
            Assert.Equal("13:00", read.MultiShiftBeginTime);
            Assert.Equal(1, read.IsPunchBeginDuration);
            // Still two after the edit, so the update changed the row in place.
            Assert.Equal(2, multiShifts.GetMultiShiftCount());
            // The code MO is already used by Morning, even though the name Dawn is new.
            Assert.Equal("MultiShiftCode is already exists", multiShifts.AddorEditMultiShift(TestData.MultiShift("Dawn", "MO", "05:00", "09:00"), ""));
            // An end time of a single space is rejected as missing, the same as an empty one.
            Assert.Equal("Please enter the MultiEndTime.", multiShifts.AddorEditMultiShift(TestData.MultiShift("Dawn", "DW", "05:00", " "), ""));
            // Slot 1 holds the Afternoon multi-shift, and the other eight slots point at id 1.
            new EmployeeMultiShiftManagement().AssignEmployeeMultiShift(new MultiShiftEmployeeShift { MultiShiftId1 = evening, MultiShiftId2 = 1, MultiShiftId3 = 1, MultiShiftId4 = 1, MultiShiftId5 = 1, MultiShiftId6 = 1, MultiShiftId7 = 1, MultiShiftId8 = 1, MultiShiftId9 = 1, EmployeeIds = new ArrayList { TestData.AddEmployee("E001", "101", Organisation).ToString() }, Shiftdate = "2024-03-01", ToDate = "2024-03-31", LastModifiedBy = "admin" }, "");
            Assert.Equal("Employee Shift exists for this shift, You can not delete", multiShifts.DeleteMultiShift(evening));
            // evening - 1 is Morning, assuming consecutive ids. It has no employee assignment.
            Assert.Equal("Shift Deleted Successfully.", multiShifts.DeleteMultiShift(evening - 1));

            var groups = new ShiftGroupManagement();
            // A ShiftGroupId of 0 with an empty filter creates the group. ShiftIds is a
            // comma-separated list.
            Assert.Equal("ShiftGroup Saved Successfully.", groups.AddorEditShiftGroup(new Hashtable { { "ShiftGroupId", 0 }, { "ShiftGroupSName", "Rot" }, { "ShiftGroupFName", "Rotation" }, { "ShiftIds", "5,6" } }, ""));
            int group = TestData.LastId("ShiftGroups", "ShiftGroupId");
            // The same short name is allowed when editing the group itself. The full name and
            // shift list change.
            Assert.Equal("ShiftGroup Saved Successfully.", groups.AddorEditShiftGroup(new Hashtable { { "ShiftGroupId", group }, { "ShiftGroupSName", "Rot" }, { "ShiftGroupFName", "Rotating" }, { "ShiftIds", "5" } }, "ShiftGroupId=" + group));
            Assert.Equal("Rotating", groups.GetShiftGroupDetails(group).ShiftGroupFName);
            // The full name X is new, but the short name Rot clashes with the saved group, so the
            // check covers the short name.
            Assert.Equal("ShiftGroup Name is already exists", groups.AddorEditShiftGroup(new Hashtable { { "ShiftGroupId", 0 }, { "ShiftGroupSName", "Rot" }, { "ShiftGroupFName", "X" } }, ""));
            // There is no where clause, so every employee row gets the group.
            Database.eTime_ExecuteNonQuery("update Employees set ShiftGroupId=" + group);
            // Only one employee exists in this fact, the one added for the multi-shift assignment.
            Assert.Equal(1, groups.getEmployeeCountShiftGroupWise(group.ToString()));
            Assert.Equal("Employees exists in this ShiftGroup, You can not delete", groups.DeleteShiftGroup(group));
        }

        [Fact]
        public void ShiftRostersKeepTheirShiftsByDate()
        {
            var rosters = new ShiftRosterManagement();
            new ShiftManagement().AddorEditShift(TestData.Shift("General", "GS", "09:00", "18:00"), "");
            int general = TestData.LastId("Shifts", "ShiftId");
            // ShiftRotationMasterId 0 marks a new roster. Only the first weekly off is enabled, on
            // Sunday.
            Hashtable roster = new Hashtable { { "ShiftRotationMasterId", 0 }, { "ShiftRotationMasterName", "Weekly" }, { "BeginDay", "2024-03-04" }, { "EndDay", "2024-03-10" }, { "SHIFTROTATIONTYPE", "Weekly" }, { "WeeklyOff1", 1 }, { "WeeklyOff2", 0 }, { "WeeklyOff1Day", "Sunday" }, { "WeeklyOff2Day", "" }, { "WeeklyOff2Occurrence", "" } };
            foreach (string day in "Monday Tuesday Wednesday Thursday Friday Saturday Sunday".Split()) roster[day + "ShiftId"] = general;
            // Fills all 31 day slots: days 1–27 use General and days 28–31 hold 0.
            for (int i = 1; i <= 31; i++) roster["ShiftId" + i] = i <= 27 ? general : 0;
            // The last two arguments are parallel lists of dates and shift ids, paired by
            // position. 2024-03-04 goes with General and 2024-03-10 with id 1.
            Assert.Equal("Shift Roster Saved Successfully.", rosters.AddorEditShiftRotationMaster(roster, "", new ArrayList { "2024-03-04", "2024-03-10" }, new ArrayList { general, 1 }));
            int id = TestData.LastId("ShiftRoster", "ShiftRotationMasterId");
            Assert.Equal("Weekly", rosters.GetShiftRosterDetails(id).ShiftRotationMasterName);
            Assert.Equal(general, rosters.GetShiftRosterDetails(id).MondayShiftId);
            // Reading id 1 on 2024-03-10 confirms the dates and ids are stored pair by pair, not
            // all with one shift.
            Assert.Equal(1, Database.eTime_ExecuteScalar("select ShiftId from ShiftRosterShifts where ShiftRotationMasterId=" + id + " and ShiftDate=#2024-03-10#"));
            // Saving again replaces the roster's shifts.
            roster["ShiftRotationMasterId"] = id;
            // Resaving with the filter and a single date leaves only that one row, as the count
            // below checks.
            Assert.Equal("Shift Roster Saved Successfully.", rosters.AddorEditShiftRotationMaster(roster, "ShiftRotationMasterId=" + id, new ArrayList { "2024-03-05" }, new ArrayList { general }));
            Assert.Equal(1, Database.eTime_ExecuteScalar("select count(*) from ShiftRosterShifts where ShiftRotationMasterId=" + id));
            // The stored name is "Weekly", so "WEEKLY" shows the name check ignores case.
            Assert.Equal("Shift Roster is already exists", rosters.validateShiftRotationMaster(new Hashtable { { "ShiftRotationMasterId", 0 }, { "ShiftRotationMasterName", "WEEKLY" } }));
            Database.eTime_ExecuteNonQuery("update Employees set ShiftRotationMasterId=" + id + " where EmployeeId=" + TestData.AddEmployee("E001", "101", Organisation));
            // The roster is referenced through Employees.ShiftRotationMasterId by the employee
            // linked above.
            Assert.Equal("This Shift Roster is assigned to employees, you cannot delete.", rosters.DeleteShiftRoster(id));
            // Clearing the link on every employee lets the delete go through.
            Database.eTime_ExecuteNonQuery("update Employees set ShiftRotationMasterId=0");
            Assert.Equal("Shift Roster Deleted Successfully.", rosters.DeleteShiftRoster(id));
        }

        [Fact]
        public void DepartmentShiftsAreKeptOnePerDay()
        {
            new ShiftManagement().AddorEditShift(TestData.Shift("General", "GS", "09:00", "18:00"), "");
            int general = TestData.LastId("Shifts", "ShiftId");
            var departmentShifts = new DepartmentShiftManagement();
            // First assignment for the department on 2024-03-05, with shift id 1.
            departmentShifts.AssignDepartmentShift(new Hashtable { { "DepartmentId", Organisation[1] }, { "ShiftId", 1 }, { "Shiftdate", "2024-03-05" }, { "ShiftType", "Day" }, { "LastModifiedDate", "2024-03-01" } }, "");
            // Same department and date with General. The count of 1 below shows it replaces the
            // earlier row rather than adding a second.
            departmentShifts.AssignDepartmentShift(new Hashtable { { "DepartmentId", Organisation[1] }, { "ShiftId", general }, { "Shiftdate", "2024-03-05" }, { "ShiftType", "Day" }, { "LastModifiedDate", "2024-03-01" } }, "");
            int id = TestData.LastId("DepartmentShifts", "DepartmentShiftId");
            Assert.Equal(1, Database.eTime_ExecuteScalar("select count(*) from DepartmentShifts"));
            DepartmentShift read = departmentShifts.GetDepartmentShiftDetails(id);
            Assert.Equal(general, read.ShiftId);
            // ShiftDate comes back as a month/day/year string. StartsWith allows for any text
            // after the date.
            Assert.StartsWith("03/05/2024", read.ShiftDate);
            // The department is referenced by the department shift, so it cannot be deleted.
            Assert.Equal("Department shifts exists in this department, You can not delete", new DepartmentManagement().DeleteDepartment(Organisation[1]));
            // Shift deletion is also refused while a department shift uses the shift.
            Assert.Equal("Department Shift exists for this shift, You can not delete", new ShiftManagement().DeleteShift(general));
            departmentShifts.DeleteDepartmentShift(id);
            Assert.Equal(0, Database.eTime_ExecuteScalar("select count(*) from DepartmentShifts"));

            var multi = new DepartmentMultiShiftManagement();
            Hashtable day = new Hashtable { { "DepartmentId", Organisation[1] }, { "Shiftdate", "2024-03-05" }, { "LastModifiedBy", "admin" } };
            // Sets all nine multi-shift slots to id 1 for the day.
            for (int i = 1; i <= 9; i++) day["MultiShiftId" + i] = 1;
            multi.AssignDepartmentMultiShift(day, "");
            day["MultiShiftId1"] = 2;
            // Reassigning the same department and date with slot 1 changed to 2 replaces the row,
            // as the count and read below show.
            multi.AssignDepartmentMultiShift(day, "");
            int multiId = TestData.LastId("MultiShiftDepartmentShift", "MultiShiftDepartmentShiftId");
            Assert.Equal(1, Database.eTime_ExecuteScalar("select count(*) from MultiShiftDepartmentShift"));
            Assert.Equal(2, multi.GetDepartmentMultiShiftDetails(multiId).MultiShiftId1);
            multi.DeleteDepartmentMultiShift(multiId);
            Assert.Equal(0, Database.eTime_ExecuteScalar("select count(*) from MultiShiftDepartmentShift"));
        }

        /// <summary>
        /// Counts rows in the named table whose Shiftdate–ToDate range covers the day for the
        /// employee. The table name and values are joined straight into the SQL text.
        /// </summary>
        static int ShiftOn(string day, string table, string employeeId)
        {
            return System.Convert.ToInt32(new CompanyManagement().eTime_ExecuteScalar("select count(*) from " + table + " where EmployeeId=" + employeeId + " and Shiftdate<=#" + day + "# and ToDate>=#" + day + "#"));
        }

        [Fact]
        public void EmployeeShiftsOverARangeSplitWhatTheyOverlap()
        {
            new ShiftManagement().AddorEditShift(TestData.Shift("General", "GS", "09:00", "18:00"), "");
            int general = TestData.LastId("Shifts", "ShiftId");
            string employee = TestData.AddEmployee("E001", "101", Organisation).ToString();
            var employeeShifts = new EmployeeShiftManagement();
            employeeShifts.AssignEmployeeShift(new EmployeeShift { ShiftId = general, EmployeeIds = new ArrayList { employee }, Shiftdate = "2024-03-01", ToDate = "2024-03-31", ShiftType = "Day", LastModifiedBy = "admin" }, "");
            // The 15th is inside the March assignment, and April 1 is past its ToDate.
            Assert.Equal(1, ShiftOn("2024-03-15", "EmployeeShift", employee));
            Assert.Equal(0, ShiftOn("2024-04-01", "EmployeeShift", employee));
            // A week inside the month splits it into three rows.
            employeeShifts.AssignEmployeeShift(new EmployeeShift { ShiftId = 1, EmployeeIds = new ArrayList { employee }, Shiftdate = "2024-03-10", ToDate = "2024-03-16", ShiftType = "Day", LastModifiedBy = "admin" }, "");
            // The March row is cut around 10–16 March: the week gets shift 1, and the parts before
            // and after keep General.
            Assert.Equal(3, Database.eTime_ExecuteScalar("select count(*) from EmployeeShift"));
            Assert.Equal(1, Database.eTime_ExecuteScalar("select ShiftId from EmployeeShift where Shiftdate<=#2024-03-12# and ToDate>=#2024-03-12#"));
            // The 20th is after the week, so it still falls in a General row.
            Assert.Equal(general, Database.eTime_ExecuteScalar("select ShiftId from EmployeeShift where Shiftdate<=#2024-03-20# and ToDate>=#2024-03-20#"));
            // The row with the highest EmployeeShiftId is read and deleted. Removing any one of
            // the three rows leaves two.
            int week = TestData.LastId("EmployeeShift", "EmployeeShiftId");
            EmployeeShift read = employeeShifts.GetEmployeeShiftDetails(week);
            Assert.Equal("E001", read.EmployeeCode);
            employeeShifts.DeleteEmployeeShift(week);
            Assert.Equal(2, Database.eTime_ExecuteScalar("select count(*) from EmployeeShift"));

            var employeeMultiShifts = new EmployeeMultiShiftManagement();
            // A March multi-shift with slot 1 set to 4 and the other slots set to 1.
            var multiShift = new MultiShiftEmployeeShift { MultiShiftId1 = 4, MultiShiftId2 = 1, MultiShiftId3 = 1, MultiShiftId4 = 1, MultiShiftId5 = 1, MultiShiftId6 = 1, MultiShiftId7 = 1, MultiShiftId8 = 1, MultiShiftId9 = 1, EmployeeIds = new ArrayList { employee }, Shiftdate = "2024-03-01", ToDate = "2024-03-31", LastModifiedBy = "admin" };
            employeeMultiShifts.AssignEmployeeMultiShift(multiShift, "");
            // The same object is reused with a new range inside March and slot 1 changed to 2. It
            // is saved as a new assignment, not an edit.
            multiShift.Shiftdate = "2024-03-10";
            multiShift.ToDate = "2024-03-16";
            multiShift.MultiShiftId1 = 2;
            employeeMultiShifts.AssignEmployeeMultiShift(multiShift, "");
            // As with single shifts, the week splits the March row into three.
            Assert.Equal(3, Database.eTime_ExecuteScalar("select count(*) from MultiShiftEmployeeShift"));
            // Exactly one row covers the 12th, so the week did not stack on top of the March row.
            Assert.Equal(1, ShiftOn("2024-03-12", "MultiShiftEmployeeShift", employee));
            Assert.Equal(0, ShiftOn("2024-04-02", "MultiShiftEmployeeShift", employee));
            int multiWeek = TestData.LastId("MultiShiftEmployeeShift", "MultiShiftEmployeeShiftId");
            // The highest-id row carries slot 1 = 2, so it is the week's row.
            Assert.Equal(2, employeeMultiShifts.GetEmployeeMultiShiftDetails(multiWeek).MultiShiftId1);
            // An edit checks the loaded record for overlaps, which leaves its own row alone.
            employeeMultiShifts.CheckMultiShiftEmployeeShift(employeeMultiShifts.GetEmployeeMultiShiftDetails(multiWeek));
            Assert.Equal(3, Database.eTime_ExecuteScalar("select count(*) from MultiShiftEmployeeShift"));
            employeeMultiShifts.DeleteEmployeeMultiShift(multiWeek);
            // After deleting the week's row, no remaining piece covers the 12th, since the split
            // pieces do not overlap the week.
            Assert.Equal(0, ShiftOn("2024-03-12", "MultiShiftEmployeeShift", employee));
        }
    }
}
