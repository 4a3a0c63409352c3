/*
 * Tests that attendance calculation turns device punches, shift assignments, holidays, leave and
 * weekly offs into one AttendanceLogs row per day, which the tests then read back. xUnit runs the
 * constructor before each test, so every test starts from a fresh database. That database holds an
 * organisation, an employee, a 09:00 to 18:00 shift assigned for March 2024 and a device. Punch
 * stores device logs, Calculate runs the calculation for the week and returns its rows, and Day
 * checks one row's fields at once. Punches must be stored before calculating.
 */
using System;
using System.Collections;
using System.Data;
using eTimeMate_Library.ClassObj;
using eTimeMate_Library.Data_Access_Layler;
using Xunit;

namespace eTimeMate_Library.Tests
{
    public class AttendanceTests
    {
        /// <summary>
        /// Index 0 goes to the holiday and leave set-up; index 1 is the calculation's organisation
        /// argument.
        /// </summary>
        readonly int[] Organisation;
        /// <summary>
        /// Punch logs under code "101", the code given to AddEmployee, so the logs belong to this
        /// employee.
        /// </summary>
        readonly int Employee;
        readonly int Device;
        readonly DeviceManagement Devices = new DeviceManagement();

        // A week from Monday 2024-03-04 to Sunday 2024-03-10, on a 09:00 to 18:00 shift, with the
        // category's 5 minutes' grace and Sunday off.
        public AttendanceTests()
        {
            BlankDatabase.Create();
            Organisation = TestData.Organisation("Works");
            Employee = TestData.AddEmployee("E001", "101", Organisation);
            new ShiftManagement().AddorEditShift(TestData.Shift("General", "GS", "09:00", "18:00"), "");
            // Read back as the newest Shifts id, so the assignment below refers to the shift just
            // added.
            int shift = TestData.LastId("Shifts", "ShiftId");
            new EmployeeShiftManagement().AssignEmployeeShift(new EmployeeShift { ShiftId = shift, EmployeeIds = new ArrayList { Employee.ToString() }, Shiftdate = "2024-03-01", ToDate = "2024-03-31", ShiftType = "Day", LastModifiedBy = "admin" }, "");
            Device = TestData.AddDevice();
        }

        void Punch(string logDate, string direction)
        {
            Devices.AddDeviceLogs(DeviceTests.Log(Device, "101", logDate, direction));
        }

        /// <summary>
        /// Calculates the week for this employee and returns its rows, indexed by the tests from
        /// Monday (0) to Sunday (6).
        /// </summary>
        DataRow[] Calculate()
        {
            var calculation = new CalculateAttendance("2024-03-04", "2024-03-10", Organisation[1].ToString(), Employee.ToString());
            calculation.CalculateEmployeeAttendance("2024-03-04", "2024-03-10", Employee.ToString());
            return TestData.Week("AttendanceLogs");
        }

        static void Day(DataRow day, string inTime, string outTime, int duration, int lateBy, int earlyBy, string statusCode)
        {
            // Comparing all fields as one array makes a failure show every field. Convert.ToInt32
            // keeps the check from depending on each column's numeric type.
            Assert.Equal(new object[] { inTime, outTime, duration, lateBy, earlyBy, statusCode },
                new object[] { day["InTime"], day["OutTime"], Convert.ToInt32(day["Duration"]), Convert.ToInt32(day["LateBy"]), Convert.ToInt32(day["EarlyBy"]), day["StatusCode"] });
        }

        [Fact]
        public void AWeekOfPunchesHolidaysLeaveAndTheWeeklyOff()
        {
            // 09:10 in and 18:05 out is stored as 09:10 to 18:00. That gives 530 minutes (8 h 50
            // m) and a lateness of 10 minutes.
            Punch("2024-03-04 09:10:00", "in");
            Punch("2024-03-04 18:05:00", "out");
            Punch("2024-03-05 08:50:00", "in");
            // The assertions expect a holiday on Thursday and CL leave on Friday from this call.
            TestData.HolidayAndLeave(Organisation[0], Employee);
            // 09:03 to 17:50 gives 527 minutes (8 h 47 m).
            Punch("2024-03-09 09:03:00", "in");
            Punch("2024-03-09 17:50:00", "out");

            DataRow[] days = Calculate();
            Assert.Equal(7, days.Length);
            // 10 minutes late, past the 5 minutes' grace; the punch after the shift's end counts
            // as the end, as the category does not consider late going.
            Day(days[0], "09:10", "18:00", 530, 10, 0, "P");
            Assert.Equal(1.0, days[0]["Present"]);
            // A single punch, before the shift began: the in is moved to the shift's begin, and
            // the category's rule for a single punch adds no out and marks the day absent.
            Day(days[1], "09:00", "00:00", 0, 0, 0, "A");
            // Wednesday has no punches, so both times stay 00:00.
            Day(days[2], "00:00", "00:00", 0, 0, 0, "A");
            Assert.Equal(1.0, days[2]["Absent"]);
            Assert.Equal(new object[] { "HO", true, 4 }, new[] { days[3]["StatusCode"], days[3]["Holiday"], days[3]["ShiftId"] });
            Assert.Equal(new object[] { "L(CL)", true, "CL" }, new[] { days[4]["StatusCode"], days[4]["IsOnLeave"], days[4]["LeaveType"] });
            // 3 minutes late is within the grace; leaving 10 minutes early is not.
            Day(days[5], "09:03", "17:50", 527, 0, 10, "P");
            Assert.Equal(new object[] { "WO", true, 1 }, new[] { days[6]["StatusCode"], days[6]["WeeklyOff"], days[6]["ShiftId"] });

            // A second calculation updates the same rows.
            object monday = days[0]["AttendanceLogId"];
            days = Calculate();
            Assert.Equal(7, days.Length);
            Assert.Equal(monday, days[0]["AttendanceLogId"]);

            var attendance = new AttendanceLogManagement();
            attendance.UpdateAttendanceLogRemarks("update AttendanceLogs set Remarks='Checked' where AttendanceLogId=" + monday);
            // The #yyyy-mm-dd# date literals are Jet syntax, which the OleDb layer runs against
            // SQLite when not on Windows.
            Assert.Equal(new[] { Employee.ToString() }, attendance.GetEmployeesIds("AttendanceDate=#2024-03-04#"));
            DataTable report = attendance.GetEmployees("AttendanceLogs.AttendanceDate between #2024-03-04# and #2024-03-10#");
            Assert.Equal(7, report.Rows.Count);
            // The report shows the Remarks column as AttRemarks, so the update above appears here.
            Assert.Equal("Checked", report.Select("AttendanceLogId=" + monday)[0]["AttRemarks"]);
            // The report takes the in punch's device name from the device that TestData.AddDevice
            // added.
            Assert.Equal("Front", report.Select("AttendanceLogId=" + monday)[0]["InDeviceName"]);
        }

        [Fact]
        public void ANightShiftOnTheMonthsLastDayEndsInTheNextMonthsTable()
        {
            new ShiftManagement().AddorEditShift(TestData.Shift("Night", "NT", "22:00", "06:00"), "");
            new EmployeeShiftManagement().AssignEmployeeShift(new EmployeeShift { ShiftId = TestData.LastId("Shifts", "ShiftId"), EmployeeIds = new ArrayList { Employee.ToString() }, Shiftdate = "2024-04-30", ToDate = "2024-04-30", ShiftType = "Night", LastModifiedBy = "admin" }, "");
            Punch("2024-04-30 22:00:00", "in");
            // This out punch falls on 1 May, the next month, yet the 30 April row must still get
            // 06:00 as its OutTime.
            Punch("2024-05-01 06:00:00", "out");
            var calculation = new CalculateAttendance("2024-04-30", "2024-04-30", Organisation[1].ToString(), Employee.ToString());
            calculation.CalculateEmployeeAttendance("2024-04-30", "2024-04-30", Employee.ToString());
            Assert.Equal("06:00", Devices.eTime_ExecuteScalar("select OutTime from AttendanceLogs where AttendanceDate=#2024-04-30#"));
            // The day just stored is calculated again in the same run: its row is kept.
            calculation.CalculateAttendanceByEmployeeId(Employee.ToString(), "2024-04-30");
            // A count of 1 shows that calculating the day again did not add a second row.
            Assert.Equal(1, Devices.eTime_ExecuteScalar("select count(*) from AttendanceLogs where AttendanceDate=#2024-04-30#"));
        }

        [Fact]
        public void ACalculationWithoutEmployeeIdsLeavesOutUnapprovedLeave()
        {
            // A balance of 10 for leave type "3" in 2024 makes the leave entry below possible.
            new EmployeeLeaveEntryManagement().ImportEmployeeLeaveBalance("E001", "3", 10, "2024");
            new EmployeeLeaveEntryManagement().AssignEmployeeLeaveEntry(LeaveTests.Leave(3, Employee, "2024-03-05", "2024-03-05", approved: 0), "");
            // The constructor gets empty organisation and employee ids. The employee is given only
            // to CalculateEmployeeAttendance.
            new CalculateAttendance("2024-03-04", "2024-03-10", "", "").CalculateEmployeeAttendance("2024-03-04", "2024-03-10", Employee.ToString());
            DataRow[] days = TestData.Week("AttendanceLogs");
            Assert.Equal(7, days.Length);
            // Tuesday stays absent instead of on leave, because the leave was entered with
            // approved: 0.
            Assert.Equal("A", days[1]["StatusCode"]);
        }
    }
}
