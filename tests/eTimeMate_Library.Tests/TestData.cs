/*
 * Builds the hashtables, keyed by column name, that the library's AddorEdit methods take, and adds
 * rows through those same management classes so that tests seed a company, department, category,
 * employee, device, holiday and leave in one way. Every id key in the tables built here starts at
 * 0, and the new row's id is read back afterwards with LastId, the largest value in the key
 * column. Week reads one table's rows for a fixed attendance week in date order.
 */
using System;
using System.Collections;
using eTimeMate_Library.Data_Access_Layler;

namespace eTimeMate_Library.Tests
{
    /// <summary>Rows made through the library's own classes, for the tests that need them.</summary>
    static class TestData
    {
        public static int LastId(string table, string key)
        {
            // Table and key names are joined straight into the SQL, and the largest key is taken
            // as the newest row, so this holds only while keys grow with each insert.
            return Convert.ToInt32(new CompanyManagement().eTime_ExecuteScalar("select max(" + key + ") from " + table));
        }

        public static Hashtable Company(string shortName)
        {
            return new Hashtable { { "CompanyId", 0 }, { "CompanyFName", shortName + " Limited" }, { "CompanySName", shortName }, { "CompanyAddress", "1 Main Street" }, { "CompanyeMail", "office@example.com" }, { "CompanyWebsite", "example.com" }, { "CompanyIsVisible", "True" }, { "RecordStatus", 1 } };
        }

        public static Hashtable Department(string shortName)
        {
            return new Hashtable { { "DepartmentId", 0 }, { "DepartmentSName", shortName }, { "DepartmentFName", shortName + " Department" }, { "Description", "" }, { "RecordStatus", 1 } };
        }

        // A category with grace times of 5 minutes and Sunday as its weekly off.
        public static Hashtable Category(string shortName)
        {
            // Flags are given as the text "True" or "False" and counts as ints; only the first
            // weekly off is switched on, so WeeklyOff2Day is set but not in use.
            var category = new Hashtable { { "CategoryId", 0 }, { "CategoryName", shortName + " Category" }, { "CategorySName", shortName }, { "OTFormula", "Out Punch - Shift End Time" }, { "AbsentType", "Absent" }, { "ForSinglePunch", "No System Entry (S.E) +Absent" }, { "WeeklyOff1Day", "Sunday" }, { "WeeklyOff2Day", "Saturday" }, { "WeeklyOff2days", "" }, { "RecordStatus", 1 } };
            // Split() with no arguments splits on white space, so each name in the string becomes
            // a key set to "False".
            foreach (string flag in "IsMaxOT IsConsiderFirstAndLastPunch IsNeglectLastInPunch IsWeeklyOff2 IsConsiderEarlyComingPunch IsConsiderLateGoingPunch IsDeductBreakHourFromD IsCHalfForLessD IsCAbsentDisLessThan IsCHalfForLessD_P IsCAbsentDisLessThan_P IsPrefixMarkWOAndHAbsent IsSuffixMarkWOAndHAbsent IsBothMarkWOAndHAbsent IsMark IsMarkHalfDay_LateBy IsMarkHalfDay_EarlyGoing ConsiderWP_HPInOT IsCalculateHalfCompOff IsCalculateNoCompOff".Split())
                category[flag] = "False";
            category["IsWeeklyOff1"] = "True";
            // Every count and minute field starts at 0 before the two grace times are set.
            foreach (string number in "MinOT MaxOT CHalfForLessDMins CAbsentDisLessThanMins CHalfForLessDMins_P CAbsentDisLessThanMins_P LateDay MarkHalfDay_LateByMins MarkHalfDay_EarlyGoing CalculateHalfCompOffMins CalculateNoCompOffMins".Split())
                category[number] = 0;
            category["GraceTimeForLateComing"] = 5;
            category["GracetimeForEarlyGoing"] = 5;
            return category;
        }

        public static Hashtable Employee(string code, string deviceCode, int[] organisation)
        {
            // organisation holds the company, department and category ids in that order, as
            // Organisation returns them; ReportTo has a comma on each side of its id list.
            return new Hashtable { { "EmployeeId", 0 }, { "EmployeeName", "Employee " + code }, { "EmployeeCode", code }, { "StringCode", "E" }, { "NumericCode", 0 }, { "EmployeeCodeInDevice", deviceCode }, { "EmployeeRFIDNumber", "" },
                { "CompanyId", organisation[0] }, { "DepartmentId", organisation[1] }, { "CategoryId", organisation[2] }, { "ShiftGroupId", 0 }, { "ShiftRotationMasterId", 0 }, { "ReportTo", ",0," }, { "IsRecieveNotification", 0 },
                { "Designation", "Clerk" }, { "EmployementType", "Permanent" }, { "Status", "Working" }, { "Gender", "Male" }, { "Location", "Leeds" }, { "Grade", "A" }, { "Team", "Blue" }, { "WorkPlace", "" },
                { "DOJ", "2024-01-01" }, { "DOC", "2024-01-01" }, { "DOR", "3000-01-01" }, { "DOB", "1990-05-06" }, { "LoginName", "" }, { "LoginPassword", "" }, { "ShiftType", "Single Shift in a Day" },
                { "UIDNo", "" }, { "PANNo", "" }, { "VoterIdNo", "" }, { "ContactNo", "0700" }, { "Email", code + "@example.com" }, { "RecordStatus", 1 } };
        }

        /// <summary>An employee added through EmployeeManagement; returns its id.</summary>
        public static int AddEmployee(string code, string deviceCode, int[] organisation)
        {
            string message = new EmployeeManagement().AddorEditEmployee(Employee(code, deviceCode, organisation), "", "");
            // AddorEditEmployee reports failure only through its message, so any other text is
            // thrown here, stopping the test at setup instead of at a later assert.
            if (message != "Employee Added Successfully.") throw new InvalidOperationException(message);
            return LastId("Employees", "EmployeeId");
        }

        public static Hashtable Shift(string name, string code, string begin, string end)
        {
            // Breaks, partial day, grace and half-day options are switched off with "0" flags and
            // zero times; only name, code, begin and end vary.
            return new Hashtable { { "ShiftId", 0 }, { "ShiftName", name }, { "ShiftCode", code }, { "ShiftType", "Day" }, { "BeginTime", begin }, { "EndTime", end }, { "ShiftDuration", 540 },
                { "Break1", "0" }, { "Break1BeginTime", "00:00" }, { "Break1EndTime", "00:00" }, { "Break1Duration", 0 }, { "Break2", "0" }, { "Break2BeginTime", "00:00" }, { "Break2EndTime", "00:00" }, { "Break2Duration", 0 },
                { "IsPartialDayApplicable", "0" }, { "PartialDay", "None" }, { "PartialDayBeginTime", "00:00" }, { "PartialDayEndTime", "00:00" }, { "PunchBeginDuration", 240 }, { "PunchEndDuration", 240 },
                { "IsGraceTimeApplicable", "0" }, { "GraceTime", 0 }, { "IsPunchBeginDuration", "0" }, { "IsPunchEndDuration", "0" }, { "IsMarkHalfDayTime", "0" }, { "MarkHalfDayTime", "00:00" }, { "HalfDayDays", "" }, { "RecordStatus", 1 } };
        }

        public static Hashtable MultiShift(string name, string code, string begin, string end)
        {
            // The punch window flags here are "-1", where Shift uses "0".
            return new Hashtable { { "MultiShiftId", 0 }, { "MultiShiftName", name }, { "MultiShiftCode", code }, { "MultiShiftBeginTime", begin }, { "MultiShiftEndTime", end }, { "MultiShiftDuration", 240 }, { "RecordStatus", 1 },
                { "PunchBeginDuration", 60 }, { "PunchEndDuration", 60 }, { "IsGraceTimeApplicable", "0" }, { "GraceTime", "0" }, { "IsPunchBeginDuration", "-1" }, { "IsPunchEndDuration", "-1" } };
        }

        // The attendance weeks, Monday 2024-03-04 to Sunday 2024-03-10: a punching device, a
        // company holiday on Thursday and a day of casual leave (type 3) on Friday.
        public static int AddDevice()
        {
            // The device hashtable comes from DeviceTests.Device; its id is read back as the
            // largest DeviceId.
            new DeviceManagement().AddorEditDevice(DeviceTests.Device("Front", "SN1", "System Direction(In\\Out Device)"), "", "");
            return LastId("Devices", "DeviceId");
        }

        public static void HolidayAndLeave(int companyId, int employeeId)
        {
            // The leave balance is imported for the employee code E001, so this suits an employee
            // added with that code; the balance of 10 for leave type 3 is imported before the
            // one-day leave is assigned.
            new HolidayManagement().AddorEditHoliday(RecruitmentAndFacilitiesTests.Holiday("Founders", "2024-03-07", companyId), "");
            new EmployeeLeaveEntryManagement().ImportEmployeeLeaveBalance("E001", "3", 10, "2024");
            new EmployeeLeaveEntryManagement().AssignEmployeeLeaveEntry(LeaveTests.Leave(3, employeeId, "2024-03-08", "2024-03-08"), "");
        }

        public static System.Data.DataRow[] Week(string table)
        {
            var rows = new System.Data.DataTable();
            // The week is fixed in the query, with dates in # delimiters as OleDb SQL takes them.
            new CompanyManagement().eTime_FillDataTable("select * from " + table + " where AttendanceDate between #2024-03-04# and #2024-03-10# order by AttendanceDate", "", rows);
            // Select() with no filter returns every row as an array.
            return rows.Select();
        }

        /// <summary>A company, department and category, each added through its own class.</summary>
        public static int[] Organisation(string name)
        {
            // Each row is added before the ids are read, so the three LastId calls return the rows
            // just made, in the order Employee expects: company, department, category.
            new CompanyManagement().AddorEditCompany(Company(name), "");
            new DepartmentManagement().AddorEditDepartment(Department(name), "");
            new CategoryManagement().AddorEditCategory(Category(name), "");
            return new[] { LastId("Companies", "CompanyId"), LastId("Departments", "DepartmentId"), LastId("Categories", "CategoryId") };
        }
    }
}
