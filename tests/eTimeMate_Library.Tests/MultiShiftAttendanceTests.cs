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
        readonly int[] Organisation;
        readonly int Employee;
        readonly int Device;
        readonly DeviceManagement Devices = new DeviceManagement();

        // Monday 2024-03-04 to Sunday 2024-03-10 on two shifts a day, 06:00 to 10:00 and 14:00 to
        // 18:00, with the category's 5 minutes' grace and Sunday off.
        public MultiShiftAttendanceTests()
        {
            BlankDatabase.Create();
            Organisation = TestData.Organisation("Works");
            Hashtable employee = TestData.Employee("E001", "101", Organisation);
            employee["ShiftType"] = "Multiple Shifts in a Day";
            new EmployeeManagement().AddorEditEmployee(employee, "", "");
            Employee = TestData.LastId("Employees", "EmployeeId");
            var multiShifts = new MultiShiftManagement();
            multiShifts.AddorEditMultiShift(TestData.MultiShift("Morning", "MO", "06:00", "10:00"), "");
            multiShifts.AddorEditMultiShift(TestData.MultiShift("Evening", "EV", "14:00", "18:00"), "");
            int evening = TestData.LastId("MultiShifts", "MultiShiftId");
            new EmployeeMultiShiftManagement().AssignEmployeeMultiShift(new MultiShiftEmployeeShift { MultiShiftId1 = evening - 1, MultiShiftId2 = evening, MultiShiftId3 = 1, MultiShiftId4 = 1, MultiShiftId5 = 1, MultiShiftId6 = 1, MultiShiftId7 = 1, MultiShiftId8 = 1, MultiShiftId9 = 1, EmployeeIds = new ArrayList { Employee.ToString() }, Shiftdate = "2024-03-01", ToDate = "2024-03-31", LastModifiedBy = "admin" }, "");
            Device = TestData.AddDevice();
        }

        void Punch(string logDate, string direction)
        {
            Devices.AddDeviceLogs(DeviceTests.Log(Device, "101", logDate, direction));
        }

        DataRow[] Calculate()
        {
            var calculation = new CalculateAttendance_MultiShift("2024-03-04", "2024-03-10", Organisation[1].ToString(), Employee.ToString());
            calculation.CalculateEmployeeAttendance("2024-03-04", "2024-03-10", Employee.ToString());
            return TestData.Week("MultiShiftAttendanceLogs");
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
            TestData.HolidayAndLeave(Organisation[0], Employee);
            new EmployeeSpecialEntryManagement().AssignEmployeeSpecialEntry(new Hashtable { { "EmployeeId", Employee }, { "SpecialEntryDate", "2024-03-09" }, { "ToDate", "2024-03-09" }, { "BeginTime", "06:00" }, { "EndTime", "10:00" }, { "Duration", 240 }, { "Remarks", "Client visit" }, { "IsApproved", "1" }, { "ApprovedBy", "admin" }, { "LastModifiedBy", "admin" }, { "ApplicableSession", "All" }, { "ODApplicationStatus", "Approved" } }, "");

            DataRow[] days = Calculate();
            Assert.Equal(7, days.Length);
            // Both shifts worked in full.
            Shifts(days[0], "06:00", "10:00", 240, 0, "P", "14:00", "18:00", 240, 0, "P");
            // The evening shift missed: no punch, absent.
            Shifts(days[1], "06:00", "10:00", 240, 0, "P", "00:00", "00:00", 0, 0, "A");
            // 20 minutes late for the morning shift, which has no grace time.
            Shifts(days[2], "06:20", "10:00", 220, 20, "P", "14:00", "18:00", 240, 0, "P");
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
