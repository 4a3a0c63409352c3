/*
 * Exercises the library's device layer against a freshly built Access database: device records,
 * push-device stamps and commands, punches and the month tables they go to, fingerprints and
 * cards, SMS flags, and the separate push-service connection. xUnit makes a new instance for each
 * test, so the constructor rebuilds the database and an organisation before every test and no test
 * sees another's rows. Device and Log build the hashtables the library's add and edit methods
 * read. Most checks read rows back with eTime_ExecuteScalar, whose boxed result must match the
 * expected value's type: int for counts, double for IsApproved, bool for SMSFlag.
 */
using System;
using System.Collections;
using System.Data;
using System.Linq;
using eTimeMate;
using eTimeMate_Library.ClassObj;
using eTimeMate_Library.Data_Access_Layler;
using Xunit;

namespace eTimeMate_Library.Tests
{
    /// <summary>
    /// On the blank database the first device added gets id 6, and several asserts depend on that
    /// numbering.
    /// </summary>
    public class DeviceTests
    {
        /// <summary>
        /// The int array TestData.Organisation returns for "Works", handed to TestData.AddEmployee
        /// whenever a test needs an employee.
        /// </summary>
        readonly int[] Organisation;
        readonly DeviceManagement Devices = new DeviceManagement();

        /// <summary>
        /// Runs before each test: BlankDatabase.Create closes the shared connection and rebuilds
        /// the schema, then the organisation is added on top.
        /// </summary>
        public DeviceTests()
        {
            BlankDatabase.Create();
            Organisation = TestData.Organisation("Works");
        }

        /// <summary>
        /// Builds the full hashtable that AddorEditDevice and validateDevice read. DeviceId 0 with
        /// an empty filter makes an add, while an edit sets DeviceId and passes a where clause.
        /// Both names come from the one argument, so two devices built with the same name clash in
        /// validateDevice even when their serials differ.
        /// </summary>
        public static Hashtable Device(string name, string serial, string direction = "In Device")
        {
            return new Hashtable { { "DeviceId", 0 }, { "DeviceFName", name + " door" }, { "DeviceSName", name }, { "DeviceDirection", direction }, { "SerialNumber", serial }, { "ConnectionType", "Tcp/IP" }, { "IpAddress", "127.0.0.1" },
                { "BaudRate", "" }, { "ComPort", "" }, { "CommKey", "0" }, { "DeviceType", "Attendance" }, { "DownLoadType", "All" }, { "Timezone", "" }, { "DeviceLocation", "Gate" }, { "TimeOut", "30" },
                { "IsRealTime", "False" }, { "TransTimes", "" }, { "TransInterval", "" }, { "DeviceVendor", "Pelvalio" }, { "CompanyId", 1 }, { "MasterDeviceId", 0 }, { "LastLogDownloadDate", "2024-01-01 00:00" } };
        }

        /// <summary>
        /// Builds one punch: DownloadDate equals LogDate, Direction equals AttDirection, and
        /// IsApproved is 1; logDate is passed as "yyyy-MM-dd HH:mm:ss" text.
        /// </summary>
        public static Hashtable Log(int deviceId, string userId, string logDate, string direction)
        {
            return new Hashtable { { "DownloadDate", logDate }, { "DeviceId", deviceId }, { "UserId", userId }, { "LogDate", logDate }, { "Direction", direction }, { "AttDirection", direction }, { "WorkCode", "0" }, { "StatusCode", "" }, { "VerificationMode", "FP" }, { "IsApproved", 1 } };
        }

        [Fact]
        public void DevicesAreAddedEditedReadAndDeleted()
        {
            // Adds return a fixed message rather than an id, so ids are read back afterwards with
            // TestData.LastId.
            Assert.Equal("Device Added Successfully.", Devices.AddorEditDevice(Device("Front", "SN1"), "", ""));
            Assert.Equal("Device Added Successfully.", Devices.AddorEditDevice(Device("Back", "SN2"), "", ""));
            int back = TestData.LastId("Devices", "DeviceId");
            // Front took id 6 and Back id 7 on the fresh database.
            Assert.Equal(7, back);
            Hashtable edit = Device("Rear", "SN2", "Out Device");
            edit["DeviceId"] = back;
            // The second argument is the direction the device had before this edit, and the third
            // is the where clause picking the row to update.
            Assert.Equal("Device Updated Successfully.", Devices.AddorEditDevice(edit, "In Device", "DeviceId=" + back));
            Device read = Devices.GetDeviceDetails(back);
            Assert.Equal("Rear", read.DeviceSName);
            Assert.Equal("Out Device", read.DeviceDirection);
            // Lookups by serial and by short name both see the edited values;
            // GetDeviceIdByDeviceSName returns the id as a string.
            Assert.Equal("Rear", Devices.GetDeviceDetailsbySerialNumber("SN2").DeviceSName);
            Assert.Equal(back.ToString(), Devices.GetDeviceIdByDeviceSName("Rear"));

            // An empty serial is rejected before the name is checked.
            Assert.Equal("Please enter the Device SerialNumber.", Devices.validateDevice(Device("Side", "")));
            // "Front" is already taken, and a new serial does not get it past the name check.
            Assert.Equal("Device Name is already exists", Devices.validateDevice(Device("Front", "SN3")));
            Hashtable usb = Device("Usb", "SN4");
            usb["ConnectionType"] = "USB";
            usb["IpAddress"] = "";
            // validateDevice returns an empty string when the device passes; a USB connection
            // needs no IP address.
            Assert.Equal("", Devices.validateDevice(usb));
            usb["ConnectionType"] = "Tcp/IP";
            // The same device over Tcp/IP must have one.
            Assert.Equal("Please enter the IP Address.", Devices.validateDevice(usb));

            Devices.UpdateDeviceIPAddress(back.ToString(), "127.0.0.2");
            // The date goes in as text and is compared after Convert.ToDateTime, so its stored
            // format does not matter.
            Devices.UpdateDeviceLastLogDownloadDate(back.ToString(), "2024-02-03 10:11:12");
            read = Devices.GetDeviceDetails(back);
            Assert.Equal("127.0.0.2", read.IpAddress);
            Assert.Equal(new DateTime(2024, 2, 3, 10, 11, 12), Convert.ToDateTime(read.LastLogDownloadDate));

            // A punch is written straight into the main DeviceLogs table for Rear, id 7.
            Devices.eTime_ExecuteNonQuery("insert into DeviceLogs(DownloadDate,DeviceId,UserId,LogDate,Direction,AttDirection) values(#2024-02-01 09:00#," + back + ",'101',#2024-02-01 09:00#,'in','in')");
            // DeleteDevice refuses a device with punches by returning a message, not by throwing.
            Assert.Equal("Device Logs exists for this device, You can not delete", Devices.DeleteDevice(back));
            // back - 1 is Front, id 6, which has no punches.
            Assert.Equal("Device Deleted Successfully.", Devices.DeleteDevice(back - 1));
            // The five reserved devices do not count towards the licence.
            var master = new MasterDetail();
            // CheckLicenseKey fills its counts into the MasterDetail passed by reference.
            new LoginManagement().CheckLicenseKey(ref master);
            // With Front deleted, Rear is the one device counted.
            Assert.Equal(1, master.TotalDeviceCount);
            // A name with an apostrophe is found taken too.
            Assert.Equal("Device Added Successfully.", Devices.AddorEditDevice(Device("O'HARE DOCK", "SN5"), "", ""));
            Assert.Equal("Device Name is already exists", Devices.validateDevice(Device("O'HARE DOCK", "SN6")));
        }

        [Fact]
        public void PushDevicesAndTheirCommands()
        {
            // Push devices are then addressed by the serial PSN rather than by id.
            Devices.AddorEditDevice(Device("Push", "PSN"), "", "");
            int push = TestData.LastId("Devices", "DeviceId");
            // IsPushDeviceExists looks the device up by serial and gives false for an unknown one.
            Assert.True(Devices.IsPushDeviceExists("PSN"));
            Assert.False(Devices.IsPushDeviceExists("NONE"));
            Assert.Equal("In Device", Devices.GetPushDeviceDirection("PSN"));
            // Both stamps are stored as text and are read back below through GetPushDeviceDetails.
            Devices.UpdatePushDeviceTransactionStamp("PSN", "777");
            Devices.UpdatePushDeviceOPStamp("PSN", "888");
            Devices.UpdateDeviceLastPingAndDeviceInfo("PSN", "fw 1.0");
            // UpdateDevicePushDetails runs the whole statement it is given; TransFlag is then read
            // back by id.
            Devices.UpdateDevicePushDetails("update Devices set TransFlag='1111' where SerialNumber='PSN'");
            Device read = Devices.GetPushDeviceDetails("PSN");
            Assert.Equal(push, read.DeviceId);
            Assert.Equal("777", read.TransactionStamp);
            Assert.Equal("888", read.OpStamp);
            Assert.Equal("fw 1.0", read.DeviceInfo);
            Assert.Equal("1111", Devices.GetDeviceDetails(push).TransFlag);

            // The arguments are title, command, serial, status, creation date and execution date,
            // the same values AddDeviceCommand takes from its hashtable.
            Devices.InsertDeviceCommand("Reboot", "REBOOT", "PSN", "Pending", "2024-02-01", "");
            Devices.AddDeviceCommand(new Hashtable { { "Title", "Info" }, { "DeviceCommand", "INFO" }, { "SerialNumber", "PSN" }, { "Status", "Pending" }, { "CreationDate", "2024-02-01" }, { "ExecutionDate", "" } }, "");
            // Info was added last, so Reboot has id info - 1.
            int info = TestData.LastId("DeviceCommands", "DeviceCommandId");
            // GetDeviceCommand gives one "C:id:command" line ending in \n for each pending command
            // of the serial, in id order; with Reboot as 1 and Info as 2 it is
            // "C:1:REBOOT\nC:2:INFO\n".
            Assert.Equal("C:" + (info - 1) + ":REBOOT\nC:" + info + ":INFO\n", Devices.GetDeviceCommand("PSN"));
            Devices.UpdateDeviceCommandStatus(info.ToString(), "Success", "PSN");
            // Marking Info as Success drops it from the list.
            Assert.Equal("C:" + (info - 1) + ":REBOOT\n", Devices.GetDeviceCommand("PSN"));
            Assert.Equal("Device Command Deleted Successfully.", Devices.DeleteDeviceCommand(info - 1));
            // With no command left the result is an empty string.
            Assert.Equal("", Devices.GetDeviceCommand("PSN"));
        }

        [Fact]
        public void DeviceLogsGoToTheirMonthsTable()
        {
            Devices.AddorEditDevice(Device("Front", "SN1"), "", "");
            int front = TestData.LastId("Devices", "DeviceId");
            // The employee's device code is 101, so punches by user 101 are its own; the returned
            // id filters the grid further down.
            int employee = TestData.AddEmployee("E001", "101", Organisation);
            // Each punch goes to a table named DeviceLogs_month_year, with no leading zero on the
            // month, and not to the main DeviceLogs.
            Devices.AddDeviceLogs(Log(front, "101", "2024-02-05 09:10:00", "in"));
            Devices.AddDeviceLogs(Log(front, "101", "2024-02-05 18:05:00", "out"));
            // The same punch again is left out.
            Devices.AddDeviceLogs(Log(front, "101", "2024-02-05 18:05:00", "out"));
            Devices.AddDeviceLogs(Log(front, "101", "2024-03-01 09:00:00", "in"));
            // February's table holds the 09:10 and 18:05 punches; the repeated 18:05 was not
            // stored a second time.
            Assert.Equal(2, Devices.eTime_ExecuteScalar("select count(*) from DeviceLogs_2_2024"));
            Assert.Equal(1, Devices.eTime_ExecuteScalar("select count(*) from DeviceLogs_3_2024"));
            // The device's LastLogDownloadDate moves from the value it was created with to the 1
            // March 09:00 punch. An empty value is mapped to DateTime.MinValue so the assert
            // fails, rather than Convert.ToDateTime throwing.
            Assert.Equal(new DateTime(2024, 3, 1, 9, 0, 0), Devices.GetDeviceDetails(front).LastLogDownloadDate == "" ? DateTime.MinValue : Convert.ToDateTime(Devices.GetDeviceDetails(front).LastLogDownloadDate));
            // A punch of a code no employee has makes an employee with that code.
            Devices.AddDeviceLogs(Log(front, "555", "2024-02-06 09:00:00", "in"));
            // The new employee is found by code 555 and carries 555 as its device code.
            Assert.Equal("555", new EmployeeManagement().GetEmployeeDetails(Convert.ToInt32(new EmployeeManagement().GetEmployeeIdByEmployeeCode("555"))).EmployeeCodeInDevice);

            // Reads are by user and exact punch time, and they find the row in its month table.
            DeviceLogs read = Devices.GetDeviceLogsDetails("101", "2024-02-05 18:05:00");
            Assert.Equal("out", read.AttDirection);

            Devices.AddESSDeviceLogs(Log(front, "101", "2024-02-07 09:00:00", "in"));
            // The third argument is written to IsApproved of the self-service punch, which went
            // into February's table like any other.
            Devices.UpdateESSDeviceLogs("101", "2024-02-07 09:00:00", "0");
            // IsApproved reads back as a double, hence 0.0.
            Assert.Equal(0.0, Devices.eTime_ExecuteScalar("select IsApproved from DeviceLogs_2_2024 where LogDate=#2024-02-07 09:00#"));

            // Moving a punch to another month moves it to that month's table.
            Devices.UpdateDeviceLogs(Log(front, "101", "2024-04-02 09:15:00", "in"), "101", "2024-04-02 09:15:00", "2024-02-07 09:00:00");
            // After the hashtable, UpdateDeviceLogs takes the user, the new time and the old time;
            // the 7 February punch now sits only in April's table.
            Assert.Equal(1, Devices.eTime_ExecuteScalar("select count(*) from DeviceLogs_4_2024"));
            Assert.Equal(0, Devices.eTime_ExecuteScalar("select count(*) from DeviceLogs_2_2024 where LogDate=#2024-02-07 09:00#"));

            // The delete is by user and exact time as a DateTime, and it reaches April's table.
            Devices.DeleteDeviceLogs("101", new DateTime(2024, 4, 2, 9, 15, 0));
            Assert.Equal(0, Devices.eTime_ExecuteScalar("select count(*) from DeviceLogs_4_2024"));

            // Grids read the month tables between two dates.
            DataTable grid = new DataGridManagement().getDataGridRecords("DeviceLog", "Employees.EmployeeId=" + employee, "2024-02-01", "2024-03-31");
            // Between 1 February and 31 March employee 101 has three punches left: 09:10 and 18:05
            // on 5 February and 09:00 on 1 March. The 555 punch belongs to another employee, and
            // the 7 February punch was moved to April and deleted.
            Assert.Equal(3, grid.Rows.Count);
            // So do the export and the web grid, once each.
            Assert.Equal(3, new DataGridManagement().getDataGridRecords("ExportDeviceLogs", "UserId='101'", "2024-02-01", "2024-03-31").Rows.Count);
            Assert.Equal(3, new DataGridManagement().getDataGridRecords("WebDeviceLog", "UserId='101'", "2024-02-01", "2024-03-31").Rows.Count);
            // A self-service punch in a month with no table yet makes that month's table.
            Devices.AddESSDeviceLogs(Log(front, "101", "2024-06-03 09:00:00", "in"));
            // The June table made by the self-service add is read by the grid like any other month
            // table.
            Assert.Equal(1, new DataGridManagement().getDataGridRecords("DeviceLog", "Employees.EmployeeId=" + employee, "2024-06-01", "2024-06-30").Rows.Count);
            // Moving a punch onto a time that already has one fails, and says so.
            Devices.AddESSDeviceLogs(Log(front, "101", "2024-06-03 18:00:00", "out"));
            // The 18:00 punch is moved onto 09:00, which already holds one, so the call throws;
            // any exception type is accepted.
            Assert.ThrowsAny<Exception>(() => Devices.UpdateDeviceLogs(Log(front, "101", "2024-06-03 09:00:00", "in"), "101", "2024-06-03 09:00:00", "2024-06-03 18:00:00"));
            // A device stored without a real-time flag reads as not real-time.
            Hashtable plain = Device("Plain", "SN5");
            // Even with the key gone AddorEditDevice still adds the device, and IsRealTime reads
            // back as the integer 0.
            plain.Remove("IsRealTime");
            Devices.AddorEditDevice(plain, "", "");
            Assert.Equal(0, Devices.GetDeviceDetailsbySerialNumber("SN5").IsRealTime);
        }

        [Fact]
        public void PushDeviceLogsGoToTheirMonthsTable()
        {
            Devices.AddorEditDevice(Device("Push", "PSN"), "", "");
            int push = TestData.LastId("Devices", "DeviceId");
            // This April punch is stored first so that the batch below sends it again.
            Devices.AddDeviceLogs(Log(push, "101", "2024-04-30 18:00:00", "out"));
            // The push batch is plain text: one comma-separated line per punch ending in \r\n,
            // starting with device id, download time, user and punch time.
            var logs = new System.Text.StringBuilder();
            foreach (string logDate in new[] { "2024-04-30 18:00:00", "2024-05-01 09:00:00", "2024-05-01 18:00:00" })
                logs.Append(push + ",2024-05-02 08:00:00,101," + logDate + ",in,in,0,0,FP\r\n");
            // The download time has dashes in its time part and still reads back as 08:00 below;
            // "999" becomes the device's TransactionStamp, and true means the batch was accepted.
            Assert.True(Devices.AddPushDeviceLogs(logs, "2024-05-02 08-00-00", push.ToString(), "999"));
            // The punch already stored is left out; May's table is made for the others.
            Assert.Equal(1, Devices.eTime_ExecuteScalar("select count(*) from DeviceLogs_4_2024"));
            // Both May punches fall at or after 09:00 on 1 May, so the filter counts two.
            Assert.Equal(2, Devices.eTime_ExecuteScalar("select count(*) from DeviceLogs_5_2024 where LogDate>=#2024-05-01 09:00#"));
            Device read = Devices.GetDeviceDetails(push);
            // Compared as one array so a failure shows both values together.
            Assert.Equal(new object[] { new DateTime(2024, 5, 2, 8, 0, 0), "999" }, new object[] { Convert.ToDateTime(read.LastLogDownloadDate), read.TransactionStamp });
        }

        [Fact]
        public void MainDeviceLogsAreReadUpdatedAndDeleted()
        {
            // Written straight into the main DeviceLogs table, which the overloads taking a where
            // clause or an id work on.
            Devices.eTime_ExecuteNonQuery("insert into DeviceLogs(DownloadDate,DeviceId,UserId,LogDate,Direction,AttDirection,WorkCode) values(#2024-02-01 09:00#,6,'101',#2024-02-01 09:00#,'in','in','0')");
            int id = TestData.LastId("DeviceLogs", "DeviceLogId");
            // This overload takes the new values and a where clause rather than user and times.
            Assert.Equal("Device Logs Updated Successfully.", Devices.UpdateDeviceLogs(new Hashtable { { "AttDirection", "out" }, { "LogDate", "2024-02-01 09:30" } }, "DeviceLogId=" + id));
            DeviceLogs read = Devices.GetDeviceLogsDetails(id.ToString());
            Assert.Equal("out", read.AttDirection);
            Assert.Equal(new DateTime(2024, 2, 1, 9, 30, 0), Convert.ToDateTime(read.LogDate));
            // Setting device 6 to In Device rewrites its punches' AttDirection to in, undoing the
            // out set above.
            Devices.UpdatePushLogDirectionByChangingDeviceDirection("6", "In Device");
            Assert.Equal("in", Devices.GetDeviceLogsDetails(id.ToString()).AttDirection);
            Devices.DeleteDeviceLogs("DeviceLogId=" + id);
            // The where-clause overload of DeleteDeviceLogs removes the row and leaves the table
            // empty.
            Assert.Equal(0, Devices.eTime_ExecuteScalar("select count(*) from DeviceLogs"));
        }

        [Fact]
        public void FingerPrintsCardsAndPasswordsOfDeviceUsers()
        {
            // A device user no employee has becomes an employee.
            Devices.AddEmployeeBio(new Hashtable { { "EmployeeCodeInDevice", "201" }, { "EmployeeName", "" }, { "Privilege", "0" }, { "BioVersion", "10" }, { "BioId", "1" }, { "Bio", "FP1" }, { "BioPassword", "" }, { "CardNumber", "" }, { "DeviceId", "6" } });
            // With an empty name sent, the new employee is named after its device code.
            Assert.Equal("201", new EmployeeManagement().GetEmployeeDetails(Convert.ToInt32(new EmployeeManagement().GetEmployeeIdByEmployeeCode("201"))).EmployeeName);
            // A name the device sends with a quote in it is stored as sent.
            Devices.AddEmployeeBio(new Hashtable { { "EmployeeCodeInDevice", "203" }, { "EmployeeName", "D'Souza" }, { "Privilege", "0" }, { "BioVersion", "10" }, { "BioId", "1" }, { "Bio", "FP3" }, { "BioPassword", "" }, { "CardNumber", "" }, { "DeviceId", "6" } });
            Assert.Equal("D'Souza", Devices.eTime_ExecuteScalar("select EmployeeName from Employees where EmployeeCodeInDevice='203'"));
            // The arguments are device code, bio version, bio id and template; the same bio id is
            // then sent again with a new template.
            Devices.AddEmployeeFingerPrintFromSensor("201", "10", "2", "FP2");
            Devices.AddEmployeeFingerPrintFromSensor("201", "10", "2", "FP2b");
            // The later template for bio id 2 is the one kept.
            Assert.Equal("FP2b", Devices.eTime_ExecuteScalar("select Bio from EmployeesBio where EmployeeCodeInDevice='201' and BioId='2'"));
            // The fourth argument is what RFIDIssuedNoOfTimes reads back below.
            Devices.AddEmployeeBioPasswordandCardDetails("201", "1234", "5566", "2");
            Devices.AddEmployeeCardDetails("202", "7788");
            EmployeeBioDetails bio = new EmployeeManagement().GetEmployeeBioDetailsByEmployeeId("201");
            // IsFP1 and IsFP2 are true because bio ids 1 and 2 were both stored for 201.
            Assert.Equal(new object[] { "1234", "5566", 2, true, true }, new object[] { bio.Password, bio.CardNumber, bio.RFIDIssuedNoOfTimes, bio.IsFP1, bio.IsFP2 });
            // getRFID by code 202 returns the card set through AddEmployeeCardDetails.
            Assert.Equal("7788", new EmployeeManagement().getRFID("202"));

            // The push path saves a user's basic details first, then fingerprints keyed by FID.
            Devices.AddPushEmployeeBioBasicInformation(new Hashtable { { "EmployeeCodeInDevice", "301" }, { "EmployeeName", "Pat" }, { "Privilege", "0" }, { "BioPassword", "" }, { "CardNumber", "9" }, { "DeviceId", "7" } });
            Devices.AddPushEmployeeBioFingerPrintInformation(new Hashtable { { "EmployeeCodeInDevice", "301" }, { "BioVersion", "10" }, { "FID", "0" }, { "FingerPrint", "TMP" } });
            // The same FID again replaces the earlier template.
            Devices.AddPushEmployeeBioFingerPrintInformation(new Hashtable { { "EmployeeCodeInDevice", "301" }, { "BioVersion", "10" }, { "FID", "0" }, { "FingerPrint", "TMP2" } });
            Assert.Equal("Pat", Devices.eTime_ExecuteScalar("select EmployeeName from Employees where EmployeeCodeInDevice='301'"));
            Assert.Equal("TMP2", Devices.eTime_ExecuteScalar("select FingerPrint from UsersFP where EmployeeCodeInDevice='301'"));
            // The delete takes the device code and the device id, and removes both the bio row and
            // the fingerprints.
            Devices.DeleteEmployeeBioUserFpsByEmployeeCodeInDevice("301", "7");
            Assert.Equal(0, Devices.eTime_ExecuteScalar("select count(*) from EmployeesBio where EmployeeCodeInDevice='301'"));
            Assert.Equal(0, Devices.eTime_ExecuteScalar("select count(*) from UsersFP"));
        }

        [Fact]
        public void PingsRecordWhenADeviceWasLastSeen()
        {
            Devices.AddorEditDevice(Device("Push", "PSN"), "", "");
            // LastPing is set from the clock, so it is checked to fall within a minute of now.
            Devices.UpdateDeviceLastPing("PSN");
            Assert.True(DateTime.Now - Convert.ToDateTime(Devices.eTime_ExecuteScalar("select LastPing from Devices where SerialNumber='PSN'")) < TimeSpan.FromMinutes(1));
            // Sets the device info and the ping in one call; the info is read back through
            // GetPushDeviceDetails.
            Devices.UpdateDeviceInfoAndLastPing("PSN", "fw 2.0");
            Assert.Equal("fw 2.0", Devices.GetPushDeviceDetails("PSN").DeviceInfo);
        }

        [Fact]
        public void SmsFlagsAndNoPunchDetails()
        {
            Devices.eTime_ExecuteNonQuery("insert into DeviceLogs(DownloadDate,DeviceId,UserId,LogDate,Direction,AttDirection) values(#2024-02-01 09:00#,6,'101',#2024-02-01 09:00#,'in','in')");
            // The flag is found by user and exact time in the main table, and reads back as a
            // bool.
            Devices.UpdateDeviceLogSMSFlag("101", "2024-02-01 09:00:00", "1");
            Assert.Equal(true, Devices.eTime_ExecuteScalar("select SMSFlag from DeviceLogs where UserId='101'"));
            Devices.eTime_ExecuteNonQuery("insert into AttendanceLogs(AttendanceDate,EmployeeId,StatusCode) values(#2024-02-01#,1,'P')");
            // The attendance log's flag is set by its id.
            Devices.UpdateAttendanceLogSMSFlag(TestData.LastId("AttendanceLogs", "AttendanceLogId").ToString(), "1");
            // Counted as non-zero rather than compared, so any stored true value passes.
            Assert.Equal(1, Devices.eTime_ExecuteScalar("select count(*) from AttendanceLogs where SMSFlag<>0"));
            Devices.InsertEmployeeNoPunchSMSDetails("1", "2024-02-01", "0");
            Devices.InsertEmployeeNoPunchSMSDetails("1", "2024-02-01", "1");
            // Two calls for the same employee and day leave one row, whatever flag the second one
            // carries.
            Assert.Equal(1, Devices.eTime_ExecuteScalar("select count(*) from EmployeeNoPunchSMSDetails where EmployeeId=1"));
        }

        [Fact]
        public void ChangingADevicesDirectionRewritesItsPunches()
        {
            // The backslash in the alternate direction's name is escaped in the C# literal.
            Devices.AddorEditDevice(Device("Front", "SN1", "Alternate In\\Out Device"), "", "");
            int front = TestData.LastId("Devices", "DeviceId");
            foreach (string time in new[] { "09:00", "13:00", "14:00", "18:00" })
                Devices.eTime_ExecuteNonQuery("insert into DeviceLogs(DownloadDate,DeviceId,UserId,LogDate,Direction,AttDirection) values(#2024-02-01 " + time + "#," + front + ",'101',#2024-02-01 " + time + "#,'in','')");
            // All four punches start with an empty AttDirection; over the one day they are set in
            // time order to in, out, in, out.
            Devices.SetAlternateAttDirection(front.ToString(), "Alternate In\\Out Device", new DateTime(2024, 2, 1), new DateTime(2024, 2, 1));
            DataTable logs = new DataTable();
            Devices.eTime_FillDataTable("select AttDirection from DeviceLogs order by LogDate", "", logs);
            Assert.Equal(new[] { "in", "out", "in", "out" }, new[] { logs.Rows[0][0], logs.Rows[1][0], logs.Rows[2][0], logs.Rows[3][0] });
            Hashtable edit = Device("Front", "SN1", "Out Device");
            edit["DeviceId"] = front;
            // Passing Alternate as the old direction and Out Device as the new one rewrites every
            // punch of the device to out.
            Devices.AddorEditDevice(edit, "Alternate In\\Out Device", "DeviceId=" + front);
            Assert.Equal(4, Devices.eTime_ExecuteScalar("select count(*) from DeviceLogs where AttDirection='out'"));
        }

        [Fact]
        public void TheMonthlyArchiveMovesDeviceLogsIntoMonthTables()
        {
            Devices.AddorEditDevice(Device("Front", "SN1"), "", "");
            int front = TestData.LastId("Devices", "DeviceId");
            int employee = TestData.AddEmployee("E001", "101", Organisation);
            // Four punches in the main table: one in December, two in January, and the last second
            // of 29 February in a leap year.
            foreach (string date in new[] { "2023-12-30 09:00", "2024-01-15 09:00", "2024-01-16 09:00", "2024-02-29 23:59:59" })
                Devices.eTime_ExecuteNonQuery("insert into DeviceLogs(DownloadDate,DeviceId,UserId,LogDate,Direction,AttDirection,IsApproved) values(#" + date + "#," + front + ",'101',#" + date + "#,'in','in',1)");
            // Moves every row out of DeviceLogs into its month's table, making each table as
            // needed.
            new MigrationManagement().TransferLogstoMonthWiseTable();
            Assert.Equal(0, Devices.eTime_ExecuteScalar("select count(*) from DeviceLogs"));
            Assert.Equal(1, Devices.eTime_ExecuteScalar("select count(*) from DeviceLogs_12_2023"));
            Assert.Equal(2, Devices.eTime_ExecuteScalar("select count(*) from DeviceLogs_1_2024"));
            // 23:59:59 on the leap day stays in February's table.
            Assert.Equal(1, Devices.eTime_ExecuteScalar("select count(*) from DeviceLogs_2_2024"));
            // A device log read that looks in the month tables finds them.
            Assert.Equal("in", Devices.GetDeviceLogsDetails("101", "2024-01-16 09:00:00").AttDirection);
            DataTable grid = new DataGridManagement().getDataGridRecords("DeviceLog", "Employees.EmployeeId=" + employee, "2023-12-01", "2024-02-29");
            // 1 December to 29 February returns all four rows, so the end date takes in 23:59:59
            // of its last day.
            Assert.Equal(4, grid.Rows.Count);
            // With nothing left in DeviceLogs a second run moves nothing.
            new MigrationManagement().TransferLogstoMonthWiseTable();
            // January still holds two rows, so nothing was copied twice.
            Assert.Equal(2, Devices.eTime_ExecuteScalar("select count(*) from DeviceLogs_1_2024"));
            // A later log for a month already moved joins that month's table.
            Devices.eTime_ExecuteNonQuery("insert into DeviceLogs(DownloadDate,DeviceId,UserId,LogDate,Direction,AttDirection,IsApproved) values(#2024-01-20 09:00#," + front + ",'101',#2024-01-20 09:00#,'in','in',1)");
            new MigrationManagement().TransferLogstoMonthWiseTable();
            Assert.Equal(0, Devices.eTime_ExecuteScalar("select count(*) from DeviceLogs"));
            // The late January log is appended to January's existing table, which now holds three.
            Assert.Equal(3, Devices.eTime_ExecuteScalar("select count(*) from DeviceLogs_1_2024"));
        }

        /// <summary>
        /// Subclass that exposes the push base class's insert, update and command-text helpers as
        /// public methods for the test.
        /// </summary>
        class PushDeviceDatabase : DatabaseGlobal_PushDevice
        {
            public void Insert(string table, Hashtable values) { ExecuteInsertParametrizeCommand(table, values); }
            public void Update(string table, Hashtable values, Hashtable filter) { ExecuteUpdateParametrizeCommand(table, values, filter); }
            /// <summary>
            /// Builds the update text and passes it through FilterCommand without running it.
            /// </summary>
            public string UpdateText(string table, Hashtable values, string filter) { return FilterCommand(generateUpdateCommand(table, values, filter)); }
        }

        [Fact]
        public void ThePushDeviceServiceHasItsOwnConnection()
        {
            Devices.AddorEditDevice(Device("Push", "PSN"), "", "");
            var push = new PushDeviceDatabase();
            try
            {
                // DatabaseType is a static field of the push class and reads "MS Access" on the
                // blank database.
                Assert.Equal("MS Access", DatabaseGlobal_PushDevice.DatabaseType);
                // The push connection sees the device added through DeviceManagement, id 6.
                Assert.Equal(6, push.eTime_ExecuteScalar("select DeviceId from Devices where SerialNumber='PSN'"));
                push.eTime_ExecuteNonQuery("update Devices set DeviceLocation='Yard' where SerialNumber='PSN'");
                DataTable table = new DataTable();
                // The filter is passed apart from the statement and added as its where clause.
                push.eTime_FillDataTable("select * from Devices", "DeviceId>5", table);
                Assert.Equal("Yard", table.Rows[0]["DeviceLocation"]);
                // The main connection sees the change made through the push one.
                Assert.Equal("Yard", Devices.GetDeviceDetails(6).DeviceLocation);
                // A filter joins a view that has its own where clause.
                DataSet set = new DataSet();
                // vw_Devices is a static field of the push class holding the view's text.
                push.eTime_FillDataset(DatabaseGlobal_PushDevice.vw_Devices, "SerialNumber='PSN'", set);
                Assert.Equal("Yard", set.Tables[0].Rows[0]["DeviceLocation"]);
                // Each device user's bio row carries that user's own fingerprints.
                foreach (string code in new[] { "301", "302" })
                {
                    Devices.AddPushEmployeeBioBasicInformation(new Hashtable { { "EmployeeCodeInDevice", code }, { "EmployeeName", "User " + code }, { "Privilege", "0" }, { "BioPassword", "" }, { "CardNumber", "" }, { "DeviceId", "6" } });
                    Devices.AddPushEmployeeBioFingerPrintInformation(new Hashtable { { "EmployeeCodeInDevice", code }, { "BioVersion", "10" }, { "FID", "0" }, { "FingerPrint", "FP" + code } });
                }
                table = new DataTable();
                push.eTime_FillDataTable(DatabaseGlobal_PushDevice.vw_EmployeesPushDeviceBios, "", table);
                // Rows are sorted by code with DataTable.Select, so the check does not depend on
                // the view's row order.
                Assert.Equal(new[] { "301 FP301", "302 FP302" }, table.Select("", "EmployeeCodeInDevice").Select(row => row["EmployeeCodeInDevice"] + " " + row["FingerPrint"]).ToArray());
                // On SQL Server a # in a value stays a #, not a quote.
                DatabaseGlobal_PushDevice.DatabaseType = "SQL Server";
                // With SQL Server set, a # inside a quoted value becomes '+CHAR(35)+', so 'Bay #2'
                // comes out as 'Bay '+CHAR(35)+'2'.
                Assert.Equal("Update Devices Set DeviceLocation='Bay '+CHAR(35)+'2' Where DeviceId=6", push.UpdateText("Devices", new Hashtable { { "DeviceLocation", "Bay #2" } }, "DeviceId=6"));
                // The type is static and shared, so it is set back to MS Access before the
                // parametrised commands run.
                DatabaseGlobal_PushDevice.DatabaseType = "MS Access";
                // Its parametrised commands store each value as it is given.
                push.Insert("DeviceLogs", new Hashtable { { "DownloadDate", "2024-02-01 09:00:00" }, { "DeviceId", 6 }, { "UserId", "Asha Iyer" }, { "LogDate", "2024-02-01 09:00:00" }, { "Direction", "in" }, { "AttDirection", "in" } });
                // The filter hashtable names both the user and the device of the row to update.
                push.Update("DeviceLogs", new Hashtable { { "AttDirection", "out" } }, new Hashtable { { "UserId", "Asha Iyer" }, { "DeviceId", 6 } });
                table = new DataTable();
                push.eTime_FillDataTable("select UserId, AttDirection, LogDate from DeviceLogs", "", table);
                // The dates were given as text and come back as DateTime from the date column.
                Assert.Equal(new object[] { "Asha Iyer", "out", new DateTime(2024, 2, 1, 9, 0, 0) }, table.Rows[0].ItemArray);
            }
            finally
            {
                // A failed step must not leave the push service's connection open for the next test.
                push.CloseConnection();
            }
        }
    }
}
