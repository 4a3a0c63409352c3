/*
 * Checks the grid and view layer against a freshly built database. One test reads entity names
 * straight from the library's source, from the case labels of each grid and view method, runs each
 * name through its method, and gathers every failure into one assert message. The others check the
 * rows grids and views return, and how DatabaseGlobal rewrites command text for the database type
 * in use, restoring that static setting afterwards.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using eTimeMate;
using eTimeMate_Library.Data_Access_Layler;
using Xunit;

namespace eTimeMate_Library.Tests
{
    public class GridTests
    {
        /// <summary>
        /// xUnit makes a new instance per test, so every test starts on a rebuilt database.
        /// </summary>
        public GridTests() { BlankDatabase.Create(); }

        // The entity names that the switch of one method of the library's source knows.
        static List<string> EntityNames(string file, string method)
        {
            // The path climbs from the test output directory to the library's Data_Access_Layler
            // folder, so the source must sit there beside the build.
            string source = File.ReadAllText(AppDomain.CurrentDomain.BaseDirectory + "../../../../../src/Data_Access_Layler/" + file);
            // The text runs from the first occurrence of the signature to the first eTime_Fill
            // after it, taken as the end of the switch; if either is missing, IndexOf gives -1 and
            // Substring throws.
            source = source.Substring(source.IndexOf(method));
            source = source.Substring(0, source.IndexOf("eTime_Fill"));
            // Only labels made of word characters match, so case "Company": yields Company;
            // Distinct drops repeats.
            return Regex.Matches(source, "case \"(\\w+)\":").Cast<Match>().Select(m => m.Groups[1].Value).Distinct().ToList();
        }

        [Fact]
        public void EveryGridAndViewRunsOnTheUpgradedDatabase()
        {
            var grids = new DataGridManagement();
            var failures = new List<string>();
            // Each key is both the signature searched for in the source and the start of the
            // failure message; the two getDataGridRecords overloads are told apart by their return
            // type.
            var runs = new Dictionary<string, Action<string>>
            {
                { "public DataTable getDataGridRecords(", entity => grids.getDataGridRecords(entity, "") },
                { "public DataTable getDataGridRecordsWithMaxRecords(", entity => grids.getDataGridRecordsWithMaxRecords(entity, "", 10) },
                { "public void getDataGridRecords(", entity => { DataTable table = new DataTable(); grids.getDataGridRecords(entity, "", ref table); } },
            };
            foreach (var run in runs)
                foreach (string entity in EntityNames("DataGridManagement.cs", run.Key))
                {
                    // Failures are collected rather than thrown, so one run lists every broken
                    // entity.
                    try { run.Value(entity); }
                    catch (Exception ex) { failures.Add(run.Key + entity + ": " + ex.Message); }
                }
            foreach (string entity in EntityNames("DataViewManagement.cs", "GetDataView("))
            {
                try { new DataViewManagement().GetDataView(entity, ""); }
                catch (Exception ex) { failures.Add("view " + entity + ": " + ex.Message); }
            }
            // The message joins all failures, one per line.
            Assert.True(failures.Count == 0, string.Join("\n", failures));
        }

        [Fact]
        public void GridsAndViewsReturnTheRowsAJobWrote()
        {
            new CompanyManagement().AddorEditCompany(TestData.Company("ACME"), "");
            var grids = new DataGridManagement();
            // The schema's Default company comes first, then ACME.
            Assert.Equal(new[] { "Default", "ACME" }, grids.getDataGridRecords("Company", "").Rows.Cast<DataRow>().Select(r => r["CompanySName"]));
            Assert.Single(grids.getDataGridRecordsWithMaxRecords("Company", "CompanySName='ACME'", 5).Rows);
            // A maximum of 1 returns one row even with no filter.
            Assert.Single(grids.getDataGridRecordsWithMaxRecords("Company", "", 1).Rows);
            DataTable table = new DataTable();
            grids.getDataGridRecords("Company", "CompanyId=1", ref table);
            Assert.Equal("Default", table.Rows[0]["CompanySName"]);
            // The view counts the same two companies.
            Assert.Equal(2, new DataViewManagement().GetDataView("Company", "").Count);

            // The device commands' grid, newest first, with a filter.
            var devices = new DeviceManagement();
            devices.AddorEditDevice(DeviceTests.Device("Push", "PSN"), "", "");
            foreach (string title in new[] { "Reboot", "Info", "Clear" })
                devices.InsertDeviceCommand(title, title.ToUpper(), "PSN", title == "Info" ? "Success" : "Pending", "2024-02-01", "");
            // Info is not pending, and the two pending commands come newest first, so Clear comes
            // before Reboot.
            Assert.Equal(new[] { "Clear", "Reboot" }, grids.getDataGridRecordsWithMaxRecords("DeviceCommand", "Status='Pending'", 10).Rows.Cast<DataRow>().Select(r => r["Title"]));
        }

        /// <summary>
        /// Subclass that exposes the parametrised update helper to the test.
        /// </summary>
        class Database : DatabaseGlobal
        {
            public void Update(string table, Hashtable values, Hashtable filter) { ExecuteUpdateParametrizeCommand(table, values, filter); }
        }

        [Fact]
        public void CommandsAreWrittenForTheDatabaseInUse()
        {
            var database = new Database();
            // A parametrised update with two filters.
            database.Update("Companies", new Hashtable { { "CompanyFName", "Default Works" } }, new Hashtable { { "CompanyId", 1 }, { "RecordStatus", 1 } });
            Assert.Equal("Default Works", database.eTime_ExecuteScalar("select CompanyFName from Companies where CompanyId=1"));

            // Saved because DatabaseType is static and shared by every test.
            string databaseType = DatabaseGlobal.DatabaseType;
            // Under Oracle, FilterCommand turns an empty '' into a single space and splits an
            // in-list on MultiShiftAttendanceLogs.EmployeeId into four ORed in-lists, the first
            // holding the ids plus 0 and the rest in(0).
            DatabaseGlobal.DatabaseType = "Oracle";
            try
            {
                // A quote inside a text stays doubled; only an empty text becomes a space.
                Assert.Equal("update Employees set MotherName='O''Hara', FatherName=' ' where EmployeeId=1", database.FilterCommand("update Employees set MotherName='O''Hara', FatherName='' where EmployeeId=1"));
                // A list of employees on the multi-shift table keeps that table's name.
                Assert.Equal("select * from MultiShiftAttendanceLogs where (MultiShiftAttendanceLogs.EmployeeId in(1,2,0) or MultiShiftAttendanceLogs.EmployeeId in(0) or MultiShiftAttendanceLogs.EmployeeId in(0) or MultiShiftAttendanceLogs.EmployeeId in(0))",
                    database.FilterCommand("select * from MultiShiftAttendanceLogs where MultiShiftAttendanceLogs.EmployeeId in(1,2)"));
            }
            finally
            {
                // Restored even when an assert fails, so later tests get Access command text
                // again.
                DatabaseGlobal.DatabaseType = databaseType;
            }
        }
    }
}
