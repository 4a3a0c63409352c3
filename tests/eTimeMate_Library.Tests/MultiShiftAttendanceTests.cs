/*
 * Checks attendance for employees who work several shifts a day in nine shift slots. The
 * constructor makes a Morning shift (06:00 to 10:00), an Evening shift (14:00 to 18:00), employee
 * E001 on those two slots, and a device. Each test adds punches, holidays, leave or special
 * entries, runs CalculateAttendance_MultiShift over 4 to 10 March 2024, and reads that week's
 * MultiShiftAttendanceLogs rows. Shifts then checks the first two slots' times, minutes and codes
 * in one assertion.
 */
using System;
using System.Collections;
using System.Data;
using eTimeMate_Library.ClassObj;
using eTimeMate_Library.Data_Access_Layler;
using Xunit;

namespace eTimeMate_Library.Tests
{
    public class MultiShiftAttendanceTests
    {
        /// <summary>
        /// Index 0 goes to HolidayAndLeave, index 1 to the calculator and index 2 is the category
        /// id the tests edit.
        /// </summary>
        readonly int[] Organisation;
        readonly int Employee;
        /// <summary>
        /// Morning is taken as Evening - 1, the id added just before it.
        /// </summary>
        readonly int Evening;
        /// <summary>
        /// The device every punch is logged on.
        /// </summary>
        readonly int Device;
        readonly DeviceManagement Devices = new DeviceManagement();

        // Monday 2024-03-04 to Sunday 2024-03-10 on two shifts a day, 06:00 to 10:00 and 14:00 to
        // 18:00, with the category's 5 minutes' grace and Sunday off.
        public MultiShiftAttendanceTests()
        {
            // Shifts must exist before the employee whose slots name them.
            BlankDatabase.Create();
            Organisation = TestData.Organisation("Works");
            var multiShifts = new MultiShiftManagement();
            multiShifts.AddorEditMultiShift(TestData.MultiShift("Morning", "MO", "06:00", "10:00"), "");
            multiShifts.AddorEditMultiShift(TestData.MultiShift("Evening", "EV", "14:00", "18:00"), "");
            Evening = TestData.LastId("MultiShifts", "MultiShiftId");
            Employee = AddEmployee("E001", "101", Evening - 1, Evening);
            Device = TestData.AddDevice();
        }

        // A multi-shift employee of the department, on the given shifts from 2024-03-01 to 03-31.
        int AddEmployee(string code, string deviceCode, params int[] shifts)
        {
            // The standard employee record with the shift type switched before saving; its id is
            // then the newest Employees row.
            Hashtable employee = TestData.Employee(code, deviceCode, Organisation);
            employee["ShiftType"] = "Multiple Shifts in a Day";
            new EmployeeManagement().AddorEditEmployee(employee, "", "");
            int id = TestData.LastId("Employees", "EmployeeId");
            Assign(id, shifts);
            return id;
        }

        static void Assign(int employee, params int[] shifts)
        {
            // All nine slots are filled: the given shifts in order, then 1 for the rest. For
            // example, Assign(id, 5, 6) gives 5, 6, 1, 1, 1, 1, 1, 1, 1. Passing 1 explicitly
            // leaves a slot between two shifts empty.
            int[] slots = new int[9];
            for (int slot = 0; slot < 9; slot++)
                slots[slot] = slot < shifts.Length ? shifts[slot] : 1;
            // The schedule spans all of March 2024, covering the test week and 31 March.
            new EmployeeMultiShiftManagement().AssignEmployeeMultiShift(new MultiShiftEmployeeShift { MultiShiftId1 = slots[0], MultiShiftId2 = slots[1], MultiShiftId3 = slots[2], MultiShiftId4 = slots[3], MultiShiftId5 = slots[4], MultiShiftId6 = slots[5], MultiShiftId7 = slots[6], MultiShiftId8 = slots[7], MultiShiftId9 = slots[8], EmployeeIds = new ArrayList { employee.ToString() }, Shiftdate = "2024-03-01", ToDate = "2024-03-31", LastModifiedBy = "admin" }, "");
        }

        void Punch(string logDate, string direction, string deviceCode = "101")
        {
            // The device code defaults to 101, which is E001.
            Devices.AddDeviceLogs(DeviceTests.Log(Device, deviceCode, logDate, direction));
        }

        DataRow[] Calculate()
        {
            // The range and employee are given both to the constructor, with the index-1
            // organisation id, and again to CalculateEmployeeAttendance.
            var calculation = new CalculateAttendance_MultiShift("2024-03-04", "2024-03-10", Organisation[1].ToString(), Employee.ToString());
            calculation.CalculateEmployeeAttendance("2024-03-04", "2024-03-10", Employee.ToString());
            return Week(Employee);
        }

        static DataRow[] Week(int employee)
        {
            // The tests index the result from Monday 4 March at 0 to Sunday 10 March at 6.
            return Array.FindAll(TestData.Week("MultiShiftAttendanceLogs"), row => Convert.ToInt32(row["EmployeeId"]) == employee);
        }

        [Fact]
        public void AWeekOnTwoShiftsADay()
        {
            Punch("2024-03-04 06:00:00", "in");
            Punch("2024-03-04 10:00:00", "out");
            Punch("2024-03-04 14:00:00", "in");
            Punch("2024-03-04 18:00:00", "out");
            Punch("2024-03-05 06:00:00", "in");
            Punch("2024-03-05 10:00:00", "out");
            Punch("2024-03-06 06:20:00", "in");
            Punch("2024-03-06 10:00:00", "out");
            Punch("2024-03-06 14:00:00", "in");
            Punch("2024-03-06 18:00:00", "out");
            // The assertions expect Thursday (index 3) to be a holiday and Friday (index 4) casual
            // leave after this.
            TestData.HolidayAndLeave(Organisation[0], Employee);
            // Saturday's morning shift on duty, 240 minutes.
            new EmployeeSpecialEntryManagement().AssignEmployeeSpecialEntry(new Hashtable { { "EmployeeId", Employee }, { "SpecialEntryDate", "2024-03-09" }, { "ToDate", "2024-03-09" }, { "BeginTime", "06:00" }, { "EndTime", "10:00" }, { "Duration", 240 }, { "Remarks", "Client visit" }, { "IsApproved", "1" }, { "ApprovedBy", "admin" }, { "LastModifiedBy", "admin" }, { "ApplicableSession", "All" }, { "ODApplicationStatus", "Approved" } }, "");

            DataRow[] days = Calculate();
            Assert.Equal(7, days.Length);
            // Both shifts worked in full.
            Shifts(days[0], "06:00", "10:00", 240, 0, "P", "14:00", "18:00", 240, 0, "P");
            // The evening shift missed: no punch, absent.
            Shifts(days[1], "06:00", "10:00", 240, 0, "P", "00:00", "00:00", 0, 0, "A");
            // 20 minutes late for the morning shift, which has no grace time.
            Shifts(days[2], "06:20", "10:00", 220, 20, "P", "14:00", "18:00", 240, 0, "P");
            // The holiday marks both shifts HO, and the leave marks both L(CL).
            Assert.Equal(new object[] { "1", "HO", "HO" }, new[] { days[3]["Holiday"], days[3]["MultiShift1StatusCode"], days[3]["MultiShift2StatusCode"] });
            Assert.Equal(new object[] { "1", "CL", "L(CL)", "L(CL)" }, new[] { days[4]["IsOnLeave"], days[4]["LeaveType"], days[4]["MultiShift1StatusCode"], days[4]["MultiShift2StatusCode"] });
            // On duty for the morning shift: the special entry's punches on device 2 count.
            Assert.Equal(new object[] { "1", "240", "Client visit" }, new[] { days[5]["IsonSpecialOff"], days[5]["SpecialOffDuration"], days[5]["SpecialOffRemark"] });
            Shifts(days[5], "06:00", "10:00", 240, 0, "P", "00:00", "00:00", 0, 0, "A");
            Assert.Equal(new object[] { "1", "WO", "WO" }, new[] { days[6]["WeeklyOff"], days[6]["MultiShift1StatusCode"], days[6]["MultiShift2StatusCode"] });
            // Slots 3 to 9 hold the schedule's No Shift (1), with no punch.
            Assert.Equal(new object[] { 1.0, "00:00", "A" }, new[] { days[0]["MultiShiftId3"], days[0]["MultiShiftId3InTime"], days[0]["MultiShift3StatusCode"] });

            // A second calculation updates the same rows.
            object monday = days[0]["MultiShiftAttendanceLogsId"];
            days = Calculate();
            Assert.Equal(7, days.Length);
            Assert.Equal(monday, days[0]["MultiShiftAttendanceLogsId"]);
        }

        [Fact]
        public void HalfDayLateIsMarkedOnEachShiftsOwnLateness()
        {
            Hashtable category = TestData.Category("Works");
            category["CategoryId"] = Organisation[2];
            category["IsMarkHalfDay_LateBy"] = "True";
            category["MarkHalfDay_LateByMins"] = 10;
            category["ForSinglePunch"] = "No System Entry (S.E) +Present";
            new CategoryManagement().AddorEditCategory(category, "CategoryId=" + Organisation[2]);
            Punch("2024-03-04 06:20:00", "in");
            Punch("2024-03-04 10:00:00", "out");
            Punch("2024-03-04 14:00:00", "in");
            Punch("2024-03-04 18:00:00", "out");
            Punch("2024-03-05 06:00:00", "in");
            Punch("2024-03-05 10:00:00", "out");
            Punch("2024-03-05 14:25:00", "in");
            Punch("2024-03-05 18:00:00", "out");
            Punch("2024-03-06 14:20:00", "in");

            DataRow[] days = Calculate();
            // Monday morning in at 06:20 is 20 minutes late, past the 10, so that shift is ½P and
            // worked 240 - 20 = 220.
            Shifts(days[0], "06:20", "10:00", 220, 20, "½P", "14:00", "18:00", 240, 0, "P");
            // Tuesday evening in at 14:25: 25 late, 215 worked, ½P.
            Shifts(days[1], "06:00", "10:00", 240, 0, "P", "14:25", "18:00", 215, 25, "½P");
            // A lone punch under the category's Present rule keeps its late minutes.
            Shifts(days[2], "00:00", "00:00", 0, 0, "A", "14:20", "00:00", 0, 20, "P");
        }

        [Fact]
        public void ALeaveBegunBeforeTheRangeAndTwoCompaniesHolidaysOnOneDate()
        {
            TestData.HolidayAndLeave(Organisation[0], Employee);
            // Starts 1 March, before the range; its Monday and Tuesday inside it are still leave.
            new EmployeeLeaveEntryManagement().AssignEmployeeLeaveEntry(LeaveTests.Leave(3, Employee, "2024-03-01", "2024-03-05"), "");
            new CompanyManagement().AddorEditCompany(TestData.Company("Other"), "");
            // A second company with its own holiday on Thursday 7 March, the date index 3 shows as
            // HO.
            new HolidayManagement().AddorEditHoliday(RecruitmentAndFacilitiesTests.Holiday("Founders", "2024-03-07", TestData.LastId("Companies", "CompanyId")), "");

            DataRow[] days = Calculate();
            // Monday and Tuesday are leave, Wednesday is absent with no punch, Thursday has one
            // HO, and Friday is leave.
            Assert.Equal(new object[] { "L(CL)", "L(CL)", "A", "HO", "L(CL)" }, new[] { days[0]["MultiShift1StatusCode"], days[1]["MultiShift1StatusCode"], days[2]["MultiShift1StatusCode"], days[3]["MultiShift1StatusCode"], days[4]["MultiShift1StatusCode"] });

            // Work on the holiday in slots 5 and 9 is present on the holiday.
            int worker = AddEmployee("E004", "104", 1, 1, 1, 1, Evening - 1, 1, 1, 1, Evening);
            foreach (string punch in new[] { "06:00 in", "10:00 out", "14:00 in", "18:00 out" })
                Punch("2024-03-07 " + punch.Split(' ')[0] + ":00", punch.Split(' ')[1], "104");
            new CalculateAttendance_MultiShift("2024-03-04", "2024-03-10", Organisation[1].ToString(), worker.ToString()).CalculateEmployeeAttendance("2024-03-04", "2024-03-10", worker.ToString());
            DataRow holiday = Week(worker)[3];
            Assert.Equal(new object[] { "HOP", "HOP" }, new[] { holiday["MultiShift5StatusCode"], holiday["MultiShift9StatusCode"] });

            // Too little work on a restricted holiday: ALD goes on the detailed code, as for leave.
            Hashtable category = TestData.Category("Works");
            category["CategoryId"] = Organisation[2];
            category["IsCAbsentDisLessThan"] = "True";
            category["CAbsentDisLessThanMins"] = 120;
            new CategoryManagement().AddorEditCategory(category, "CategoryId=" + Organisation[2]);
            // Morning in slot 1, Evening in slot 4.
            int restricted = AddEmployee("E005", "105", Evening - 1, 1, 1, Evening);
            // A type-1 balance of 5 for 2024 lets the type-1 leave on Wednesday 6 March be
            // assigned.
            new EmployeeLeaveEntryManagement().ImportEmployeeLeaveBalance("E005", "1", 5, "2024");
            new EmployeeLeaveEntryManagement().AssignEmployeeLeaveEntry(LeaveTests.Leave(1, restricted, "2024-03-06", "2024-03-06"), "");
            // 30 minutes per shift, under the 120 set on the category.
            foreach (string punch in new[] { "06:00 in", "06:30 out", "14:00 in", "14:30 out" })
                Punch("2024-03-06 " + punch.Split(' ')[0] + ":00", punch.Split(' ')[1], "105");
            new CalculateAttendance_MultiShift("2024-03-04", "2024-03-10", Organisation[1].ToString(), restricted.ToString()).CalculateEmployeeAttendance("2024-03-04", "2024-03-10", restricted.ToString());
            DataRow day = Week(restricted)[2];
            // Index 2 is Wednesday; both worked slots show the same pair.
            Assert.Equal(new object[] { "ALD(RHO)", "(RHO)", "ALD(RHO)", "(RHO)" }, new[] { day["MultiShift1DetailedStatusCode"], day["MultiShift1StatusCode"], day["MultiShift4DetailedStatusCode"], day["MultiShift4StatusCode"] });
        }

        [Fact]
        public void NothingCarriesOverFromANightShiftEmployeeOrAnEarlierCalculation()
        {
            var multiShifts = new MultiShiftManagement();
            // Night crosses midnight. The three ids are consecutive, so late - 2 is Night and late
            // - 1 is Day.
            multiShifts.AddorEditMultiShift(TestData.MultiShift("Night", "NI", "22:00", "02:00"), "");
            multiShifts.AddorEditMultiShift(TestData.MultiShift("Day", "DA", "07:00", "11:00"), "");
            multiShifts.AddorEditMultiShift(TestData.MultiShift("Late", "LA", "20:00", "23:00"), "");
            int late = TestData.LastId("MultiShifts", "MultiShiftId");
            int night = AddEmployee("E002", "102", late - 2);
            int day = AddEmployee("E003", "103", late - 1);
            Punch("2024-03-04 22:00:00", "in", "102");
            Punch("2024-03-05 02:00:00", "out", "102");
            Punch("2024-03-04 07:00:00", "in", "103");
            Punch("2024-03-04 11:00:00", "out", "103");
            // One calculator for both employees; the night worker is calculated first.
            var calculation = new CalculateAttendance_MultiShift("2024-03-04", "2024-03-10", Organisation[1].ToString(), night + "," + day);
            calculation.CalculateEmployeeAttendance("2024-03-04", "2024-03-10", night.ToString());
            calculation.CalculateEmployeeAttendance("2024-03-04", "2024-03-10", day.ToString());
            DataRow[] days = Week(day);
            // The day worker's Monday: 07:00 to 11:00, 240 minutes, present.
            Assert.Equal(new object[] { "07:00", "11:00", 240, "P" }, new[] { days[0]["MultiShiftId1InTime"], days[0]["MultiShiftId1OutTime"], Convert.ToInt32(days[0]["MultiShiftId1Duration"]), days[0]["MultiShift1StatusCode"] });

            // A night shift on the month's last day ends with a punch in the next month's table.
            Punch("2024-03-31 22:00:00", "in", "102");
            Punch("2024-04-01 02:00:00", "out", "102");
            // A one-day range of 31 March.
            new CalculateAttendance_MultiShift("2024-03-31", "2024-03-31", Organisation[1].ToString(), night.ToString()).CalculateEmployeeAttendance("2024-03-31", "2024-03-31", night.ToString());
            Assert.Equal("02:00", Devices.eTime_ExecuteScalar("select MultiShiftId1OutTime from MultiShiftAttendanceLogs where AttendanceDate=#2024-03-31# and EmployeeId=" + night));

            // A recalculation stores slot 3's out punch that came after the first calculation.
            Assign(Employee, Evening - 1, Evening, late);
            Punch("2024-03-04 20:00:00", "in");
            // This first run sees only the 20:00 in punch.
            Calculate();
            Punch("2024-03-04 23:00:00", "out");
            DataRow monday = Calculate()[0];
            // With the out at 23:00: 180 minutes and no early leaving, as it matches the shift
            // end.
            Assert.Equal(new object[] { "20:00", "23:00", 180, 0 }, new[] { monday["MultiShiftId3InTime"], monday["MultiShiftId3OutTime"], Convert.ToInt32(monday["MultiShiftId3Duration"]), Convert.ToInt32(monday["MultiShiftId3EarlyBy"]) });
        }

        /// <summary>
        /// Five fields for each of shifts 1 and 2 (in, out, duration, late minutes, status code) at
        /// positions 0 to 4 and 5 to 9. Duration and lateness become int to equal the int literals
        /// passed in. Assert.Equal compares the arrays element by element.
        /// </summary>
        static void Shifts(DataRow day, params object[] expected)
        {
            var actual = new object[10];
            for (int shift = 1; shift <= 2; shift++)
            {
                int at = (shift - 1) * 5;
                actual[at] = day["MultiShiftId" + shift + "InTime"];
                actual[at + 1] = day["MultiShiftId" + shift + "OutTime"];
                actual[at + 2] = Convert.ToInt32(day["MultiShiftId" + shift + "Duration"]);
                actual[at + 3] = Convert.ToInt32(day["MultiShiftId" + shift + "LateBy"]);
                actual[at + 4] = day["MultiShift" + shift + "StatusCode"];
            }
            Assert.Equal(expected, actual);
        }
    }
}
