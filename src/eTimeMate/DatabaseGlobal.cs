/*
 * Provides the shared OLE DB data layer for MS Access, SQL Server and Oracle. It builds a
 * connection from DatabaseSettings.txt in the application base directory, keeps one static
 * connection, and reopens it whenever a call finds it null, closed or broken. Query texts are held
 * as constants, and callers may append a filter. Every eTime_ method except
 * eTime_ExecuteNonQueryWithOutFilter passes its text through FilterCommand, which rewrites
 * Access-style #date# literals, boolean literals and long IN lists for the active database.
 * Inserts and updates come from builders that quote values inline, or from parameterized executors
 * that bind values by position.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace eTimeMate
{
    /// <summary>
    /// Abstract, so the instance members (the eTime_ executors, FilterCommand and the protected
    /// builders) run only through a derived type. The static connection, DatabaseType and the query
    /// constants are shared by all derived instances and static callers alike.
    /// </summary>
    public abstract class DatabaseGlobal
    {
        /// <summary>
        /// Column names that generateInsertCommand and generateUpdateCommand wrap as #...# date
        /// literals under MS Access or Oracle. Array.IndexOf compares with exact case, so Shiftdate
        /// and ShiftDate each match only because both spellings are listed. A date column missing
        /// from this array is quoted as plain text instead.
        /// </summary>
        private string[] strDateTimeFields = { "LogDate", "HolidayDate", "DOJ", "DOR", "DOC", "DOB", "LastModifiedDate", "Shiftdate", "LeaveDate", "ToDate", "SpecialEntryDate", "BeginDay", "EndDay", "ShiftDate", "LastLogDownloadDate", "LogDate", "DownloadDate","UploadedDate"};
        public const string SQLDataAbseTypecode1 = "158";
        public const string SQLDataAbseTypecode2 = "975";
        public const string MSAccessDataAbseTypecode1 = "269";
        public const string MSAccessDataAbseTypecode2 = "864";
        public const string OracleDataAbseTypecode1 = "178";
        public const string OracleDataAbseTypecode2 = "876";
        public const string SQLDatabaseEndCode = "8405";
        public const string OracleDatabaseEndCode = "6281";
        /// <summary>
        /// The vw_ constants are complete SELECT texts handed to the eTime_ fill and read methods.
        /// A filter given with them is appended after the text: eTime_FillDataTable joins it with
        /// and when the text already contains a lowercase where, and otherwise adds where. Texts
        /// carrying RecordStatus=1 return only rows with that status value.
        /// </summary>
        public const string vw_SystemUsers = "Select * from systemUsers where RecordStatus=1";
        public const string vw_Permissions = "Select * from Permissions";
        public const string vw_Companies = "Select * from Companies where RecordStatus=1";
        public const string vw_Categories = "select * from Categories where RecordStatus=1";
        public const string vw_EmploymentStatus = "select * from EmploymentStatus";
        public const string vw_Departments = "SELECT DepartmentId,DepartmentFName, DepartmentSName, Description FROM Departments where RecordStatus=1";
        /// <summary>
        /// The right join returns every Categories row. A category with no
        /// LeaveAllotmentByCategoryId row still appears, with all allotment columns null.
        /// </summary>
        public const string vw_LeaveAllotmentByCategory = "SELECT Categories.CategoryId, CategorySName,LeaveTypeId, IsLeaveEncashment, LeaveEncashmentMinBalance, IsLossOfPay, AllotAfterDaysEmployment, IncreaseLeaveBy, EmploymentCompleted, YearlyLimit FROM LeaveAllotmentByCategoryId right JOIN Categories ON LeaveAllotmentByCategoryId.CategoryId = Categories.CategoryId";
        public const string vw_Customers = "SELECT * FROM Customers";
        /// <summary>
        /// Both joins are inner, so a project whose CustomerId or ProjectAdminId has no matching
        /// row is not returned.
        /// </summary>
        public const string vw_Projects = "SELECT ProjectId, ProjectName, Projects.Description, Customers.CustomerId, CustomerName, EmployeeId, EmployeeName FROM (Projects INNER JOIN Customers ON Projects.CustomerId = Customers.CustomerId) INNER JOIN Employees ON Projects.ProjectAdminId = Employees.EmployeeId";
        public const string vw_ShiftGroups = "SELECT ShiftGroupId,ShiftIds, ShiftGroupSName, ShiftGroupFName FROM ShiftGroups";
        public const string vw_JobTitle = "SELECT * FROM JobTitles";
        public const string vw_Vacancy = "SELECT VacancyId, VacancyName, IsActive, JobTitleName, EmployeeName, EmployeeCode FROM (Vacancies INNER JOIN JobTitles ON Vacancies.JobTitleId = JobTitles.JobTitleId) INNER JOIN Employees ON Vacancies.HiringManagerId = Employees.EmployeeId";
        /// <summary>
        /// Three inner joins chain each candidate to its vacancy, the vacancy to its job title and
        /// the vacancy's hiring manager to Employees. A candidate appears only when every link
        /// resolves.
        /// </summary>
        public const string vw_Candidate = "SELECT CandidateId, CandidateName, CandidateStatus,DateOfApplication, Vacancies.VacancyId, VacancyName, JobTitles.JobTitleId, JobTitleName, EmployeeName FROM ((Candidates INNER JOIN Vacancies ON Candidates.VacancyId = Vacancies.VacancyId) INNER JOIN JobTitles ON Vacancies.JobTitleId = JobTitles.JobTitleId) INNER JOIN Employees ON Vacancies.HiringManagerId = Employees.EmployeeId";
        public const string vw_EmployeeDocuments = "SELECT * FROM EmployeeDocuments";
        /// <summary>
        /// Inner joins to Categories, Companies and Departments leave out an employee lacking any
        /// one of those references, even with RecordStatus=1. The text already holds a lowercase
        /// where, so eTime_FillDataTable appends a filter with and, giving for example ... where
        /// Employees.RecordStatus=1 and Companies.CompanyId=2.
        /// </summary>
        public const string vw_Employees = "SELECT EmployeeId, EmployeeName, EmployeeCode, Designation, EmployeeCodeInDevice,StringCode,NumericCode, EmployementType,ReportTo, Status,Location,Grade,Team,Gender,DOJ,DOC,ContactNo, CategorySName, Categories.CategoryId, Companies.CompanyId, CompanySName,CompanyFName, Departments.DepartmentId, DepartmentSName FROM ((Employees INNER JOIN Categories ON Employees.CategoryId = Categories.CategoryId) INNER JOIN Companies ON Employees.CompanyId = Companies.CompanyId) INNER JOIN Departments ON Employees.DepartmentId = Departments.DepartmentId where Employees.RecordStatus=1";
        public const string vw_LeaveAllotmentEmployees = "SELECT * from Employees where RecordStatus=1 and Status Not in ('Resigned')";
        public const string vw_EmpAutoLeaveAllotHistory = "SELECT * from EmpAutoLeaveAllotHistory order by EmployeeId,AutoAllotedOn desc";
        /// <summary>
        /// Same join shape as vw_Employees, narrowed to employees whose ShiftType equals the exact
        /// text in the last condition.
        /// </summary>
        public const string vw_MultiShiftEmployees = "SELECT EmployeeId, EmployeeName,ContactNo, EmployeeCode, Designation, EmployeeCodeInDevice, EmployementType,ShiftGroupId, Status,Location,Grade,Team,Gender,DOJ,DOC, CategorySName, Categories.CategoryId, Companies.CompanyId, CompanySName,CompanyFName, Departments.DepartmentId, DepartmentSName FROM ((Employees INNER JOIN Categories ON Employees.CategoryId = Categories.CategoryId) INNER JOIN Companies ON Employees.CompanyId = Companies.CompanyId) INNER JOIN Departments ON Employees.DepartmentId = Departments.DepartmentId where Employees.RecordStatus=1 and ShiftType='Multiple Shifts in a Day'";
        public const string vw_EmployeeHistory = "SELECT EmployeeHistoryId, Employees.EmployeeId, EmployeeName, EmployeeCode, EmployeeDetails, UpdatedOn FROM EmployeeHistory INNER JOIN Employees ON EmployeeHistory.EmployeeId = Employees.EmployeeId";
        public const string vw_LeaveTypeHistory = "SELECT LeaveTypeHistoryId, LeaveTypes.LeaveTypeId, LeaveTypeName, LeaveTypeCode, LeaveTypeDetails, UpdatedOn FROM LeaveTypeHistory INNER JOIN LeaveTypes ON LeaveTypeHistory.LeaveTypeId = LeaveTypes.LeaveTypeId ";
        public const string vw_Employees_Report = "SELECT EmployeeId, EmployeeName, EmployeeCode,StringCode,NumericCode, Designation, EmployeeCodeInDevice, EmployementType,IsRecieveNotification, Status,Location,Grade,Team,Gender,ShiftRotationMasterId,ReportTo,ShiftType,Remarks,DOJ,DOC,DOR,LoginName,LoginPassword, CategorySName, Categories.CategoryId, Companies.CompanyId, CompanySName,CompanyFName, Departments.DepartmentId, DepartmentSName,FatherName,MotherName,ResidentialAddress,PermanentAddress,ContactNo,Email,DOB,PlaceOfBirth,Nomenee1,Nomenee2,BloodGroup,WorkPlace,ExtensionNo,OfficialPhone,OfficialMobile,PersonaleMailID FROM ((Employees INNER JOIN Categories ON Employees.CategoryId = Categories.CategoryId) INNER JOIN Companies ON Employees.CompanyId = Companies.CompanyId) INNER JOIN Departments ON Employees.DepartmentId = Departments.DepartmentId where Employees.RecordStatus=1";
        /// <summary>
        /// The LEFT JOIN keeps devices that have no matching company; their CompanySName and
        /// CompanyId come back null.
        /// </summary>
        public const string vw_Devices = "SELECT Devices.DeviceId, Devices.DeviceSName, Devices.DeviceDirection, Devices.SerialNumber, Devices.IpAddress, Devices.LastLogDownloadDate, Devices.ConnectionType, Devices.DeviceLocation, Devices.DeviceVendor, Devices.LastPing, Devices.TimeOut, Companies.CompanySName, Companies.CompanyId FROM Devices LEFT JOIN Companies ON Devices.CompanyId = Companies.CompanyId where DeviceId>5";
        public const string vw_SearchDeviceUsers = "SELECT DeviceFName, Devices.DeviceId, DeviceSName, DeviceDirection, SerialNumber, ConnectionType, IpAddress, BaudRate, ComPort, LastLogDownloadDate, CommKey, TransactionStamp, LastPing, DeviceType, OpStamp, DownLoadType, Timezone, DeviceLocation, TimeOut, IsRealTime, TransTimes, TransInterval, DeviceVendor, DeviceInfo, TransFlag, EmployeeCodeInDevice FROM Devices INNER JOIN EmployeesBio ON Devices.DeviceId = EmployeesBio.DeviceId";
        /// <summary>
        /// DeviceLogs is joined inner to Devices but left to Employees and the employee lookups. A
        /// log whose UserId matches no EmployeeCodeInDevice therefore still appears, with null
        /// employee columns. The RecordStatus is null branch keeps those rows, which the
        /// RecordStatus=1 test alone would drop.
        /// </summary>
        public const string vw_DeviceLogs = "SELECT DeviceLogs.DeviceLogId, DeviceLogs.DownloadDate, DeviceLogs.LogDate,DeviceLogs.IsApproved, DeviceLogs.AttDirection, DeviceLogs.VerificationMode, DeviceLogs.WorkCode, DeviceLogs.SMSFlag, Devices.DeviceId, Devices.DeviceSName,DeviceLocation, Employees.EmployeeId, Employees.EmployeeName, Employees.EmployeeCode,StringCode,NumericCode, Employees.EmployeeCodeInDevice, Employees.EmployementType, Employees.Designation, Employees.ContactNo, Employees.Status,Employees.RecordStatus, Companies.CompanyId, Companies.CompanyFName, Companies.CompanySName, Departments.DepartmentId, Departments.DepartmentFName, Departments.DepartmentSName, Categories.CategoryId, Categories.CategoryName, Categories.CategorySName FROM ((((DeviceLogs INNER JOIN Devices ON DeviceLogs.DeviceId = Devices.DeviceId) LEFT JOIN Employees ON DeviceLogs.UserId = Employees.EmployeeCodeInDevice) LEFT JOIN Companies ON Employees.CompanyId = Companies.CompanyId) LEFT JOIN Categories ON Employees.CategoryId = Categories.CategoryId) LEFT JOIN Departments ON Employees.DepartmentId = Departments.DepartmentId where Devices.DeviceId>4 and (Employees.RecordStatus=1 or Employees.RecordStatus is null)  ";
        public const string vw_WebDeviceLog = "SELECT DeviceLogId, DownloadDate, UserId, LogDate, Direction, AlternateAttDirection, AttDirection, StatusCode, WorkCode, DeviceSName,Devices.DeviceId,SerialNumber FROM DeviceLogs INNER JOIN Devices ON DeviceLogs.DeviceId = Devices.DeviceId where Devices.DeviceId>4  ";
        public const string vw_BackupWebDeviceLog = "SELECT  UserId, LogDate, AttDirection, WorkCode, DeviceSName FROM DeviceLogs INNER JOIN Devices ON DeviceLogs.DeviceId = Devices.DeviceId  ";
        public const string vw_CheckDeviceLogs= "SELECT * from DeviceLogs";
        public const string vw_DeviceCommands = "SELECT DeviceCommandId, Title, DeviceCommand, Status, CreationDate, ExecutionDate, DeviceSName FROM DeviceCommands INNER JOIN Devices ON DeviceCommands.SerialNumber = Devices.SerialNumber order by DeviceCommandId desc";
        public const string vw_DeviceCommand = "SELECT DeviceCommandId, Title, DeviceCommand, Status, CreationDate, ExecutionDate, DeviceId, Devices.SerialNumber, DeviceSName FROM DeviceCommands INNER JOIN Devices ON DeviceCommands.SerialNumber = Devices.SerialNumber";
        /// <summary>
        /// The employee joins are grouped in parentheses and then joined to DeviceLogs as one inner
        /// join. A log is exported only when its UserId matches an employee that also has a
        /// company, a department and a category row.
        /// </summary>
        public const string vw_ExportDeviceLogs = "SELECT   EmployeeCodeInDevice,LogDate, AttDirection, WorkCode,  DeviceSName  FROM (DeviceLogs INNER JOIN Devices ON DeviceLogs.DeviceId = Devices.DeviceId) INNER JOIN (((Employees INNER JOIN Companies ON Employees.CompanyId = Companies.CompanyId) INNER JOIN Departments ON Employees.DepartmentId = Departments.DepartmentId) INNER JOIN Categories ON Employees.CategoryId = Categories.CategoryId) ON DeviceLogs.UserId = Employees.EmployeeCodeInDevice where Devices.DeviceId>4";
        public const string vw_EmployeeFamilyMembers = "Select * from EmployeeFamilyMember";
        public const string vw_CanteenTimings = "SELECT CanteemTimingId, CanteenTimings.StatusId, CanteenTimingName, CanteenTimingShortName, BeginTime, EndTime, Canteen_Item.StatusCode, Canteen_Item.StatusName FROM CanteenTimings INNER JOIN Canteen_Item ON CanteenTimings.StatusId = Canteen_Item.StatusId";
        /// <summary>
        /// The RIGHT JOIN returns every active employee: one row per matching EmployeesBio entry,
        /// or a single row of null biometric columns when there is none.
        /// </summary>
        public const string vw_EmployeesBios = "SELECT EmployeeBioId, Privilege, BioVersion, BioId, Bio, BioPassword, CardNumber, Employees.EmployeeName, Employees.EmployeeCodeInDevice,EmployeeCode FROM EmployeesBio RIGHT JOIN Employees ON EmployeesBio.EmployeeCodeInDevice = Employees.EmployeeCodeInDevice where Employees.RecordStatus=1";
        /// <summary>
        /// Both tables have an EmployeeName column. The employee record's name is aliased NameInDB
        /// so it can be read next to the name stored with the biometric row.
        /// </summary>
        public const string vw_UserInDevice = "SELECT EmployeesBio.EmployeeCodeInDevice, EmployeesBio.EmployeeName, Privilege, BioVersion, BioId, Bio, BioPassword, CardNumber, Employees.EmployeeName as NameInDB FROM EmployeesBio INNER JOIN Employees ON EmployeesBio.EmployeeCodeInDevice = Employees.EmployeeCodeInDevice";
        public const string vw_EmployeesPushDeviceBios = "SELECT EmployeeBioId, Privilege, BioVersion, BioId, Bio, BioPassword, CardNumber,RFIDIssuedNoOfTimes,EmployeesBio.EmployeeName as EmployeeDeviceName,  Employees.EmployeeName,Employees.EmployeeCode,Employees.CompanyId,Employees.DepartmentId, Employees.EmployeeCodeInDevice FROM EmployeesBio RIGHT JOIN Employees ON EmployeesBio.EmployeeCodeInDevice = Employees.EmployeeCodeInDevice where RecordStatus=1";
        public const string vw_EmployeesPushUsersFP = "SELECT * from UsersFP";
        public const string vw_CanteenItem = "SELECT StatusId, Canteen_Item.StatusCode, StatusName, EmployeeContribution, EmployeerContribution, Description FROM Canteen_Item";
        public const string vw_EmployeesTimeSheet = "SELECT EmployeesTimeSheetId, StartDate, EndDate, Employees.EmployeeId, EmployeeName, EmployeeCode FROM EmployeesTimeSheet INNER JOIN Employees ON EmployeesTimeSheet.EmployeeId = Employees.EmployeeId";
        public const string vw_TimeSheetHours = "SELECT TimeSheetHoursId, EmployeesTimeSheetId, ProjectName, ActivityName, MondayHour, TuesdayHour, WednesdayHour, ThursdayHour, FridayHour, SaturdayHour, SundayHour FROM (TimeSheetHours INNER JOIN Projects ON TimeSheetHours.ProjectId = Projects.ProjectId) INNER JOIN ProjectActivity ON TimeSheetHours.ProjectActivityId = ProjectActivity.ProjectActivityId";
        public const string vw_Shift = "SELECT * FROM Shifts where ShiftId>4 and RecordStatus=1";
        public const string vw_MultiShift = "SELECT * FROM MultiShifts where  RecordStatus=1 and MultiShiftId>3";
        public const string vw_MultiShift_AttCalculation= "SELECT * FROM MultiShifts where  RecordStatus=1 and MultiShiftId>3";
        public const string vw_ShiftRoster = "SELECT * FROM ShiftRoster";
        public const string vw_LeaveType = "SELECT * FROM LeaveTypes where RecordStatus=1";
        /// <summary>
        /// The right join lists every leave type, including those with no balance row. In such rows
        /// EmployeeId, LeaveBalance and LeaveYear are null, so a filter on EmployeeId drops them.
        /// </summary>
        public const string vw_ESS_EmployeeLeaveSummary = "SELECT EmployeeId, LeaveTypeName, LeaveTypeCode, YearlyLimit, RecordStatus, LeaveTypes.LeaveTypeId, LeaveBalance, LeaveYear, LeaveLapse FROM EmployeesLeavesBalance Right JOIN LeaveTypes ON EmployeesLeavesBalance.LeaveTypeId = LeaveTypes.LeaveTypeId";
        /// <summary>
        /// The left outer join keeps holidays whose CompanyId matches no Companies row, with null
        /// CompanySName. The where clause tests only the holiday's own RecordStatus.
        /// </summary>
        public const string vw_Holidays = "SELECT HolidayId, HolidayName,HolidayType, CompanySName, HolidayDate, Description, Companies.CompanyId FROM Holidays  Left Outer  JOIN Companies ON Holidays.CompanyId = Companies.CompanyId where Holidays.RecordStatus=1";
        public const string vw_EmployeeCompOffBrokerDetails = "SELECT EmployeeCompOffBrokerId,EmployeeId, CompOffDate FROM EmployeeCompOffBroker";
        public const string vw_DepartmentShift = "SELECT DepartmentShiftId, DepartmentShifts.DepartmentId, DepartmentSName, ShiftDate, ShiftCode,BeginTime,EndTime,Break1,Break2,LastModifiedDate FROM (DepartmentShifts INNER JOIN Departments ON DepartmentShifts.DepartmentId = Departments.DepartmentId)  INNER JOIN Shifts ON DepartmentShifts.ShiftId = Shifts.ShiftId";
        /// <summary>
        /// MultiShifts is joined nine times, under the aliases MultiShifts through MultiShifts_8,
        /// one per MultiShiftId1..9 slot, each exposed as MultiShiftCodeN and MultiShiftIdN. All
        /// joins are inner, so a row is returned only when every one of the nine slot ids exists in
        /// MultiShifts and the department is active.
        /// </summary>
        public const string vw_DepartmentMultiShift = "SELECT MultiShiftDepartmentShiftId,MultiShiftDepartmentShift.DepartmentId,Shiftdate, MultiShifts.MultiShiftId as MultiShiftId1,MultiShifts.MultiShiftCode as MultiShiftCode1, MultiShifts_1.MultiShiftCode as MultiShiftCode2, MultiShifts_1.MultiShiftId as MultiShiftId2, MultiShifts_2.MultiShiftCode as MultiShiftCode3, MultiShifts_2.MultiShiftId as MultiShiftId3, MultiShifts_3.MultiShiftCode as MultiShiftCode4, MultiShifts_3.MultiShiftId as MultiShiftId4, MultiShifts_4.MultiShiftCode as MultiShiftCode5, MultiShifts_4.MultiShiftId as MultiShiftId5, MultiShifts_5.MultiShiftCode as MultiShiftCode6, MultiShifts_5.MultiShiftId as MultiShiftId6, MultiShifts_6.MultiShiftCode as MultiShiftCode7, MultiShifts_6.MultiShiftId as MultiShiftId7, MultiShifts_7.MultiShiftCode as MultiShiftCode8, MultiShifts_7.MultiShiftId as MultiShiftId8, MultiShifts_8.MultiShiftCode as MultiShiftCode9, MultiShifts_8.MultiShiftId as MultiShiftId9, Departments.DepartmentSName,Departments.RecordStatus FROM (((((((((MultiShiftDepartmentShift INNER JOIN MultiShifts ON MultiShiftDepartmentShift.MultiShiftId1 = MultiShifts.MultiShiftId) INNER JOIN MultiShifts AS MultiShifts_1 ON MultiShiftDepartmentShift.MultiShiftId2 = MultiShifts_1.MultiShiftId) INNER JOIN MultiShifts AS MultiShifts_2 ON MultiShiftDepartmentShift.MultiShiftId3 = MultiShifts_2.MultiShiftId) INNER JOIN MultiShifts AS MultiShifts_3 ON MultiShiftDepartmentShift.MultiShiftId4 = MultiShifts_3.MultiShiftId) INNER JOIN MultiShifts AS MultiShifts_4 ON MultiShiftDepartmentShift.MultiShiftId5 = MultiShifts_4.MultiShiftId) INNER JOIN MultiShifts AS MultiShifts_5 ON MultiShiftDepartmentShift.MultiShiftId6 = MultiShifts_5.MultiShiftId) INNER JOIN MultiShifts AS MultiShifts_6 ON MultiShiftDepartmentShift.MultiShiftId7 = MultiShifts_6.MultiShiftId) INNER JOIN MultiShifts AS MultiShifts_7 ON MultiShiftDepartmentShift.MultiShiftId8 = MultiShifts_7.MultiShiftId) INNER JOIN MultiShifts AS MultiShifts_8 ON MultiShiftDepartmentShift.MultiShiftId9 = MultiShifts_8.MultiShiftId) INNER JOIN Departments ON MultiShiftDepartmentShift.DepartmentId = Departments.DepartmentId where  Departments.RecordStatus=1";
        public const string vw_EmployeeShift = "SELECT EmployeeShiftId, Shifts.ShiftId, ShiftCode, Shiftdate,ToDate, EmployeeName, EmployeeCode, Employees.EmployeeId,Designation,Status,EmployementType,Location, Categories.CategoryId, CategorySName, Companies.CompanyId,CompanySName, Departments.DepartmentId, DepartmentSName FROM ((((EmployeeShift INNER JOIN Employees ON EmployeeShift.EmployeeId = Employees.EmployeeId) INNER JOIN Categories ON Employees.CategoryId = Categories.CategoryId) INNER JOIN Companies ON Employees.CompanyId = Companies.CompanyId) INNER JOIN Departments ON  (Employees.DepartmentId = Departments.DepartmentId)) INNER JOIN Shifts ON EmployeeShift.ShiftId = Shifts.ShiftId where  Employees.RecordStatus=1";
        /// <summary>
        /// Same nine-slot pattern as vw_DepartmentMultiShift, but keyed by employee and then joined
        /// to the employee's company, department and category. A row needs all nine slot ids
        /// present in MultiShifts and an active employee with all three lookups.
        /// </summary>
        public const string vw_MultiShiftEmployeeShift = "SELECT MultiShiftEmployeeShiftId,MultiShiftEmployeeShift.EmployeeId as EmployeeId,MultiShiftEmployeeShiftId,Shiftdate,ToDate, MultiShifts.MultiShiftCode AS MultiShiftCode1, MultiShifts.MultiShiftId as MultiShiftId1, MultiShifts_1.MultiShiftCode AS MultiShiftCode2, MultiShifts_1.MultiShiftId as MultiShiftId2, MultiShifts_2.MultiShiftCode AS MultiShiftCode3, MultiShifts_2.MultiShiftId as MultiShiftId3, MultiShifts_3.MultiShiftCode AS MultiShiftCode4, MultiShifts_3.MultiShiftId as MultiShiftId4, MultiShifts_4.MultiShiftCode AS MultiShiftCode5, MultiShifts_4.MultiShiftId as MultiShiftId5, MultiShifts_5.MultiShiftCode AS MultiShiftCode6, MultiShifts_5.MultiShiftId as MultiShiftId6, MultiShifts_6.MultiShiftCode AS MultiShiftCode7, MultiShifts_6.MultiShiftId as MultiShiftId7, MultiShifts_7.MultiShiftCode AS MultiShiftCode8, MultiShifts_7.MultiShiftId as MultiShiftId8, MultiShifts_8.MultiShiftCode AS MultiShiftCode9, MultiShifts_8.MultiShiftId as MultiShiftId9, Employees.EmployeeCode, Employees.EmployeeName, Employees.EmployeeId, Employees.Designation, Employees.EmployementType, Employees.Status,Employees.RecordStatus, Companies.CompanyId, Departments.DepartmentId, Categories.CategoryId FROM ((((((((((((MultiShiftEmployeeShift INNER JOIN MultiShifts ON MultiShiftEmployeeShift.MultiShiftId1 = MultiShifts.MultiShiftId) INNER JOIN MultiShifts AS MultiShifts_1 ON MultiShiftEmployeeShift.MultiShiftId2 = MultiShifts_1.MultiShiftId) INNER JOIN MultiShifts AS MultiShifts_2 ON MultiShiftEmployeeShift.MultiShiftId3 = MultiShifts_2.MultiShiftId) INNER JOIN MultiShifts AS MultiShifts_3 ON MultiShiftEmployeeShift.MultiShiftId4 = MultiShifts_3.MultiShiftId) INNER JOIN MultiShifts AS MultiShifts_4 ON MultiShiftEmployeeShift.MultiShiftId5 = MultiShifts_4.MultiShiftId) INNER JOIN MultiShifts AS MultiShifts_5 ON MultiShiftEmployeeShift.MultiShiftId6 = MultiShifts_5.MultiShiftId) INNER JOIN MultiShifts AS MultiShifts_6 ON MultiShiftEmployeeShift.MultiShiftId7 = MultiShifts_6.MultiShiftId) INNER JOIN MultiShifts AS MultiShifts_7 ON MultiShiftEmployeeShift.MultiShiftId8 = MultiShifts_7.MultiShiftId) INNER JOIN MultiShifts AS MultiShifts_8 ON MultiShiftEmployeeShift.MultiShiftId9 = MultiShifts_8.MultiShiftId) INNER JOIN Employees ON MultiShiftEmployeeShift.EmployeeId = Employees.EmployeeId) INNER JOIN Companies ON Employees.CompanyId = Companies.CompanyId) INNER JOIN Departments ON Employees.DepartmentId = Departments.DepartmentId) INNER JOIN Categories ON Employees.CategoryId = Categories.CategoryId where  Employees.RecordStatus=1";
        /// <summary>
        /// The LEFT JOIN on EmployeeCode keeps message log rows whose code matches no employee,
        /// with a null EmployeeName.
        /// </summary>
        public const string vw_MessageLogs = "SELECT MessageLogId, DownloadDate, LogDate, MessageText, MessageLogs.Status, EmployeeName, Employees.EmployeeCode,SMSLogMobileNumber FROM MessageLogs LEFT JOIN Employees ON MessageLogs.EmployeeCode = Employees.EmployeeCode";
        public const string vw_EmployeeLeaveCreditHistory = "SELECT EmployeeName, EmployeeCode, LeaveTypeName, LeaveTypeCode, CreditedDate,CreditedCycle, Credited, EmployeeLeaveCreditHistoryId FROM (EmployeeLeaveCreditHistory INNER JOIN Employees ON EmployeeLeaveCreditHistory.EmployeeId = Employees.EmployeeId) INNER JOIN LeaveTypes ON EmployeeLeaveCreditHistory.LeaveTypeId = LeaveTypes.LeaveTypeId";
        public const string vw_EmployeeNoPunchSMSDetails = "SELECT EmployeeId,LogDate,SMSFlag from EmployeeNoPunchSMSDetails";
        public const string vw_EmployeeLeaveEntry = "SELECT EmployeeLeaveEntryId, LeaveTypes.LeaveTypeId, LeaveTypeName, LeaveTypeCode, LeaveStatus,  LeaveDuration,LeaveDate,ToDate,IsApproved,ApprovedBy,LeaveApplicationStatus,EmployeeLeaveEntries.Remarks,LastModifiedDate,ApplicableSession,Reason, Employees.EmployeeId, EmployeeName,EmployeeCodeInDevice,StringCode,NumericCode, EmployeeCode, Designation, EmployementType, Status,Location,Email,CompanyFName,EmployeeLeaveEntries.Remarks, Categories.CategoryId, CategorySName, Companies.CompanyId, CompanySName, Departments.DepartmentId, DepartmentSName FROM ((((EmployeeLeaveEntries INNER JOIN Employees ON EmployeeLeaveEntries.EmployeeId = Employees.EmployeeId) INNER JOIN Categories ON Employees.CategoryId = Categories.CategoryId) INNER JOIN Companies ON Employees.CompanyId = Companies.CompanyId) INNER JOIN Departments ON Employees.DepartmentId = Departments.DepartmentId) INNER JOIN LeaveTypes ON EmployeeLeaveEntries.LeaveTypeId = LeaveTypes.LeaveTypeId where  Employees.RecordStatus=1";
        /// <summary>
        /// The inner join to AttendanceLogs matches on both the request date and the employee. A
        /// request appears only when an attendance row exists for that employee on its WOP_HPDate.
        /// </summary>
        public const string vw_EmployeeCompOffRequest = "SELECT EmployeeCompOffRequestId, Employees.EmployeeId,Email,EmployeeCompOffRequest.Remarks, WOP_HPDate, EmployeeName, EmployeeCode, IsApproved, ApprovedBy, EmployeeCompOffRequest.LastModifiedBy, CompOff FROM (EmployeeCompOffRequest INNER JOIN Employees ON EmployeeCompOffRequest.EmployeeId = Employees.EmployeeId) INNER JOIN AttendanceLogs ON (EmployeeCompOffRequest.WOP_HPDate = AttendanceLogs.AttendanceDate) AND (Employees.EmployeeId = AttendanceLogs.EmployeeId)  where  Employees.RecordStatus=1";
        public const string vw_SpecialEntry = "SELECT EmployeeSpecialEntryId, Duration, SpecialEntryDate,ToDate, BeginTime, EndTime, IsApproved, ApprovedBy,ODApplicationStatus,EmployeeSpecialEntries.Remarks,EmployeeSpecialEntries.LastModifiedBy,ApplicableSession, Employees.EmployeeId, EmployeeName, EmployeeCode,StringCode,NumericCode, Designation, EmployementType,EmployeeCodeInDevice, Status,Email, Categories.CategoryId, CategorySName, Companies.CompanyId, CompanySName,Location,CompanyFName,EmployeeSpecialEntries.Remarks, Departments.DepartmentId, DepartmentSName FROM (((EmployeeSpecialEntries INNER JOIN Employees ON EmployeeSpecialEntries.EmployeeId = Employees.EmployeeId) INNER JOIN Categories ON Employees.CategoryId = Categories.CategoryId) INNER JOIN Companies ON Employees.CompanyId = Companies.CompanyId) INNER JOIN Departments ON  (Employees.DepartmentId = Departments.DepartmentId) where  Employees.RecordStatus=1";
        public const string vw_Training = "SELECT TrainingId, CourseName, CompanySName, DateSchedule, EmployeeName, Training.Status, TrainingTime, Training.Location FROM (Training INNER JOIN Companies ON Training.CompanyId = Companies.CompanyId) INNER JOIN Employees ON Training.CoordinatorId = Employees.EmployeeId";
        public const string vw_EmployeeTraining = "SELECT EmployeeTrainingId, EmployeeName, EmployeeCode, CourseName,EmployeeTraining.Status FROM (EmployeeTraining INNER JOIN Training ON EmployeeTraining.TrainingId = Training.TrainingId) INNER JOIN Employees ON EmployeeTraining.EmployeeId = Employees.EmployeeId";

        /// <summary>
        /// The vw_AttCalculation_ texts feed the attendance calculation. Several have the same text
        /// as a general view, for example this one and vw_Companies, but they are separate
        /// constants, so changing one leaves the other as it is.
        /// </summary>
        public const string vw_AttCalculation_Companies = "Select * from Companies where RecordStatus=1";
        public const string vw_AttCalculation_Categories = "select * from Categories where RecordStatus=1";
        public const string vw_AttCalculation_Departments = "SELECT DepartmentId,DepartmentFName, DepartmentSName, Description FROM Departments  where RecordStatus=1";
        /// <summary>
        /// Returns each active employee together with the category-level rule columns (grace times,
        /// weekly offs, half-day and absent thresholds, overtime settings) in one row. Per-employee
        /// calculation can then read those rules without a separate category lookup.
        /// </summary>
        public const string vw_AttCalculation_EmployeeDetails = "SELECT Employees.EmployeeId, EmployeeName, EmployeeCode, Gender,ShiftGroupId, Designation, DOJ, DOR, DOC, EmployeeCodeInDevice, EmployementType, Status, EmployeeDevicePassword,Employees.RecordStatus,Categories.CategoryId,ShiftRotationMasterId, CategoryName, CategorySName, OTFormula, MinOT, IsMaxOT, MaxOT, IsConsiderFirstAndLastPunch, GraceTimeForLateComing, GracetimeForEarlyGoing, IsNeglectLastInPunch, IsWeeklyOff1, WeeklyOff1Day, IsWeeklyOff2, WeeklyOff2Day, WeeklyOff2days, IsConsiderEarlyComingPunch, IsConsiderLateGoingPunch, IsDeductBreakHourFromD, IsCHalfForLessD, CHalfForLessDMins, IsCAbsentDisLessThan, CAbsentDisLessThanMins, IsDeductBreakHourFromD, CHalfForLessDMins_P, IsCAbsentDisLessThan_P, CAbsentDisLessThanMins_P, IsPrefixMarkWOAndHAbsent, IsSuffixMarkWOAndHAbsent, IsMark, AbsentType, LateDay, IsMarkHalfDay_LateBy, MarkHalfDay_LateByMins, IsMarkHalfDay_EarlyGoing, MarkHalfDay_EarlyGoing, Companies.CompanyId, CompanyFName, CompanySName, Departments.DepartmentId, DepartmentFName, DepartmentSName  FROM ((Employees INNER JOIN Categories ON Employees.CategoryId = Categories.CategoryId) INNER JOIN Companies ON Employees.CompanyId = Companies.CompanyId) INNER JOIN Departments ON Employees.DepartmentId = Departments.DepartmentId where Employees.RecordStatus=1";
        /// <summary>
        /// One row per DepartmentShifts entry whose ShiftId exists in Shifts, carrying the shift's
        /// timing, break, punch-window and partial-day columns alongside the department and date.
        /// </summary>
        public const string vw_AttCalculation_DepartmentShiftDetails = "SELECT DepartmentId, ShiftDate, Shifts.ShiftId, ShiftName, ShiftCode, BeginTime, EndTime,IsMarkHalfDayTime,HalfDayDays,MarkHalfDayTime, Break1, Break2, Break1BeginTime, Break2BeginTime, Break1EndTime, Break2EndTime, ShiftDuration, Break1Duration, Break2Duration,RecordStatus, IsPunchBeginDuration,PunchBeginDuration, IsPunchEndDuration,PunchEndDuration, IsGraceTimeApplicable, GraceTime, IsPartialDayApplicable, PartialDay, PartialDayBeginTime, PartialDayEndTime FROM DepartmentShifts INNER JOIN Shifts ON DepartmentShifts.ShiftId = Shifts.ShiftId";
        public const string vw_AttCalculation_ShiftRotationMasterShiftDetails = "SELECT ShiftRotationMasterId,Break2EndTime, ShiftRosterShiftId, ShiftDate, ShiftRosterShifts.ShiftId, ShiftName, ShiftCode, BeginTime, EndTime,IsMarkHalfDayTime,HalfDayDays,MarkHalfDayTime, Break1, Break2, Break1BeginTime, Break2BeginTime, Break1EndTime, ShiftDuration, Break1Duration, Break2Duration, ShiftType, RecordStatus, PunchBeginDuration, PunchEndDuration, IsGraceTimeApplicable, GraceTime, IsPartialDayApplicable, PartialDay, PartialDayBeginTime, PartialDayEndTime, IsPunchBeginDuration, IsPunchEndDuration FROM ShiftRosterShifts INNER JOIN Shifts ON ShiftRosterShifts.ShiftId = Shifts.ShiftId";
        public const string vw_AttCalculation_EmployeeLeaveEntry = "SELECT * from EmployeeLeaveEntries ";
        public const string vw_AttCalculation_DeviceLogsDetails = "SELECT EmployeeId, LogDate, DeviceLogs.DeviceId, Duration,  DeviceLogs.Remarks, AttDirection, StatusCode, WorkCode, DeviceSName FROM (DeviceLogs INNER JOIN Employees ON DeviceLogs.UserId = Employees.EmployeeCodeInDevice) INNER JOIN Devices ON DeviceLogs.DeviceId = Devices.DeviceId";
        public const string vw_AttCalculation_DeviceDetails = "SELECT DeviceId, DeviceFName, DeviceSName, DeviceDirection, SerialNumber, ConnectionType, DeviceType, DeviceLocation FROM Devices";
        public const string vw_AttCalculation_HolidayDetails = "SELECT HolidayId, HolidayName,HolidayType, CompanyId, HolidayDate FROM Holidays where RecordStatus=1";
        public const string vw_AttCalculation_LeaveTypeDetails = "SELECT LeaveTypes.LeaveTypeId, LeaveTypes.LeaveTypeName, LeaveTypes.LeaveTypeCode FROM LeaveTypes where RecordStatus=1";
        public const string vw_AttCalculation_MasterSettingsDetails = "SELECT IsAlphaNumericEmployeeCode, IsFixedShift, ShiftBeginTime, ShiftEndTime, IsDeviceCodeSame,AttendanceYearStartOn, PunchBeginDuration, MinDiffBetweenTwoPunch, IsAutoShift FROM MasterSettings";
        public const string vw_AttCalculation_ShiftDetails = "Select * from Shifts where  ShiftId>4 and  RecordStatus=1";
        public const string vw_AttCalculation_EmployeeLeaveEntriesDetails = "select * from  EmployeeLeaveEntries";
        /// <summary>
        /// One row per EmployeeShift entry whose ShiftId exists in Shifts. It gives the
        /// assignment's Shiftdate to ToDate range with the shift's timing, break and rule columns.
        /// </summary>
        public const string vw_AttCalculation_EmployeeShift = "SELECT EmployeeId, Shiftdate,ToDate,  Shifts.ShiftId,IsMarkHalfDayTime,MarkHalfDayTime,HalfDayDays, ShiftName, ShiftCode, BeginTime, EndTime, Break1, Break2, Break1BeginTime, Break2BeginTime, Break1EndTime, Break2EndTime, ShiftDuration, Break1Duration, Break2Duration, RecordStatus, IsPunchBeginDuration,PunchBeginDuration, IsPunchEndDuration,PunchEndDuration, IsGraceTimeApplicable, GraceTime, IsPartialDayApplicable, PartialDay, PartialDayBeginTime, PartialDayEndTime FROM EmployeeShift INNER JOIN Shifts ON EmployeeShift.ShiftId = Shifts.ShiftId";
        public const string vw_AttCalculation_EmployeeSpecialEntries = "SELECT * FROM EmployeeSpecialEntries";
        /// <summary>
        /// Every join is inner, including the two Devices joins through InDeviceId and OutDeviceId
        /// and the Shifts join. An attendance row is returned only when its in device, out device
        /// and shift all exist. The second Devices instance is aliased Devices_1, which lets the in
        /// and out device columns come back as separate InDevice and OutDevice names.
        /// </summary>
        public const string vw_AttCalculation_AttendanceLogs = "SELECT AttendanceLogId, AttendanceDate,Employees.EmployeeId,EmployeeName, EmployeeCode,StringCode,NumericCode,Designation,EmployementType,Location,Grade,Team,CategorySName, InTime, OutTime,IsPartialDay, Duration, LateBy, EarlyBy,Email, IsOnLeave,LeaveTypeId, LeaveType, LeaveDuration, LeaveRemarks,LeaveStatus, IsonSpecialOff,IsOnRestrictedHoliday,IsOnCompOff, SpecialOffType, SpecialOffRemark,SpecialOffDuration, WeeklyOff, Holiday,CompOff, PunchRecords,ReportPunchRecords,CompOff, PunchDirections,PunchDevicesName,Present, Absent, AttendanceLogs.Status as AttStatus, StatusCode,DetailedStatusCode,DetailedStatus, P1Status, P2Status, P3Status, OverTime, OverTimeE, MissedOutPunch, MissedInPunch, AttendanceLogs.Remarks as AttRemarks,SMSFlag, Companies.CompanyId,CompanyFName, CompanySName, Departments.DepartmentId, DepartmentSName, Categories.CategoryId, CategorySName,IsDeductBreakHourFromD, Devices.DeviceId as InDeviceId, Devices.DeviceSName as InDeviceName,Devices.DeviceLocation as InDeviceLocation, Devices_1.DeviceId as OutDeviceId, Devices_1.DeviceSName as OutDeviceName,Devices_1.DeviceLocation as OutDeviceLocation, Shifts.ShiftId,ShiftName, ShiftCode,BeginTime,EndTime,PartialDayBeginTime,PartialDayEndTime,Break1,Break2,Break1BeginTime,Break2BeginTime,Break1EndTime,Break2EndTime, Gender, Designation, DOJ, DOR, DOC, EmployeeCodeInDevice, EmployementType, Employees.Status, DOB, Employees.RecordStatus, Location, Grade, Team FROM ((((((AttendanceLogs INNER JOIN Employees ON AttendanceLogs.EmployeeId = Employees.EmployeeId) INNER JOIN Categories ON Employees.CategoryId = Categories.CategoryId) INNER JOIN Companies ON Employees.CompanyId = Companies.CompanyId) INNER JOIN Departments ON Employees.DepartmentId = Departments.DepartmentId) INNER JOIN Devices ON AttendanceLogs.InDeviceId = Devices.DeviceId) INNER JOIN Devices Devices_1 ON AttendanceLogs.OutDeviceId = Devices_1.DeviceId) INNER JOIN Shifts ON AttendanceLogs.ShiftId = Shifts.ShiftId";
        /// <summary>
        /// vw_MultiShiftAttendanceLogs1 through 9 share one shape. Slot N's shift, in device and
        /// out device are joined through MultiShiftIdN, MultiShiftIdNInDeviceId and
        /// MultiShiftIdNOutDeviceId, with columns aliased by N, so each query returns a single slot
        /// per attendance row. The joins are inner, so a row appears for slot N only when that
        /// slot's shift and both its devices exist.
        /// </summary>
        public const string vw_MultiShiftAttendanceLogs1 = "SELECT MultiShiftAttendanceLogs.MultiShiftAttendanceLogsId, MultiShiftAttendanceLogs.AttendanceDate, Employees.EmployeeId, Employees.EmployeeName, Employees.EmployeeCode, Employees.Designation, Employees.EmployementType, Employees.Location, Employees.Grade, Employees.Team, Employees.Gender, Companies.CompanyId, Companies.CompanyFName, Companies.CompanySName, Departments.DepartmentId, Departments.DepartmentFName, Departments.DepartmentSName, MultiShifts.MultiShiftId AS MultiShiftId1, MultiShifts.MultiShiftName AS MultiShiftName1, MultiShifts.MultiShiftCode AS MultiShiftCode1, MultiShifts.MultiShiftBeginTime AS MultiShift1BeginTime, MultiShifts.MultiShiftEndTime AS MultiShift1EndTime, MultiShiftAttendanceLogs.MultiShift1PunchRecords, MultiShiftAttendanceLogs.MultiShiftId1InTime, Devices.DeviceId AS MultiShiftId1InDeviceId, Devices.DeviceSName AS MultiShiftId1InDeviceName, Devices_1.DeviceId AS MultiShiftId1OutDeviceId, Devices_1.DeviceSName AS MultiShiftId1OutDeviceName, MultiShiftAttendanceLogs.MultiShiftId1OutTime, MultiShiftAttendanceLogs.MultiShiftId1Duration, MultiShiftAttendanceLogs.MultiShiftId1LateBy, MultiShiftAttendanceLogs.MultiShiftId1EarlyBy, MultiShiftAttendanceLogs.MultiShift1Remarks, MultiShiftAttendanceLogs.MultiShift1StatusCode, MultiShiftAttendanceLogs.MultiShift1DetailedStatusCode, MultiShiftAttendanceLogs.MultiShift1Status, MultiShiftAttendanceLogs.MultiShift1DetailedStatus, MultiShiftAttendanceLogs.IsOnLeave, MultiShiftAttendanceLogs.LeaveTypeId, MultiShiftAttendanceLogs.LeaveType, MultiShiftAttendanceLogs.LeaveDuration, MultiShiftAttendanceLogs.LeaveStatus, MultiShiftAttendanceLogs.LeaveRemarks, MultiShiftAttendanceLogs.IsonSpecialOff, MultiShiftAttendanceLogs.SpecialOffType, MultiShiftAttendanceLogs.SpecialOffRemark, MultiShiftAttendanceLogs.SpecialOffDuration, MultiShiftAttendanceLogs.WeeklyOff, MultiShiftAttendanceLogs.Holiday, MultiShiftAttendanceLogs.PunchRecords, MultiShiftAttendanceLogs.PunchDirections, MultiShiftAttendanceLogs.PunchDevicesName, MultiShiftAttendanceLogs.IsOnRestrictedHoliday, MultiShiftAttendanceLogs.IsOnCompOff, MultiShiftAttendanceLogs.ReportPunchRecords FROM (((MultiShiftAttendanceLogs INNER JOIN (Departments INNER JOIN (Companies INNER JOIN Employees ON Companies.CompanyId = Employees.CompanyId) ON Departments.DepartmentId = Employees.DepartmentId) ON MultiShiftAttendanceLogs.EmployeeId = Employees.EmployeeId) INNER JOIN MultiShifts ON MultiShiftAttendanceLogs.MultiShiftId1 = MultiShifts.MultiShiftId) INNER JOIN Devices ON MultiShiftAttendanceLogs.MultiShiftId1InDeviceId = Devices.DeviceId) INNER JOIN Devices AS Devices_1 ON MultiShiftAttendanceLogs.MultiShiftId1OutDeviceId = Devices_1.DeviceId";
        public const string vw_MultiShiftAttendanceLogs2 = "SELECT MultiShiftAttendanceLogs.MultiShiftAttendanceLogsId, MultiShiftAttendanceLogs.AttendanceDate, Employees.EmployeeId, Employees.EmployeeName, Employees.EmployeeCode, Employees.Designation, Employees.EmployementType, Employees.Location, Employees.Grade, Employees.Team, Employees.Gender, Companies.CompanyId, Companies.CompanyFName, Companies.CompanySName, Departments.DepartmentId, Departments.DepartmentFName, Departments.DepartmentSName, MultiShifts.MultiShiftId AS MultiShiftId2, MultiShifts.MultiShiftName AS MultiShiftName2, MultiShifts.MultiShiftCode AS MultiShiftCode2, MultiShifts.MultiShiftBeginTime AS MultiShift2BeginTime, MultiShifts.MultiShiftEndTime AS MultiShift2EndTime, MultiShiftAttendanceLogs.MultiShift2PunchRecords, MultiShiftAttendanceLogs.MultiShiftId2InTime, Devices.DeviceId AS MultiShiftId2InDeviceId, Devices.DeviceSName AS MultiShiftId2InDeviceName, Devices_2.DeviceId AS MultiShiftId2OutDeviceId, Devices_2.DeviceSName AS MultiShiftId2OutDeviceName, MultiShiftAttendanceLogs.MultiShiftId2OutTime, MultiShiftAttendanceLogs.MultiShiftId2Duration, MultiShiftAttendanceLogs.MultiShiftId2LateBy, MultiShiftAttendanceLogs.MultiShiftId2EarlyBy, MultiShiftAttendanceLogs.MultiShift2Remarks, MultiShiftAttendanceLogs.MultiShift2StatusCode, MultiShiftAttendanceLogs.MultiShift2DetailedStatusCode, MultiShiftAttendanceLogs.MultiShift2Status, MultiShiftAttendanceLogs.MultiShift2DetailedStatus, MultiShiftAttendanceLogs.IsOnLeave, MultiShiftAttendanceLogs.LeaveTypeId, MultiShiftAttendanceLogs.LeaveType, MultiShiftAttendanceLogs.LeaveDuration, MultiShiftAttendanceLogs.LeaveStatus, MultiShiftAttendanceLogs.LeaveRemarks, MultiShiftAttendanceLogs.IsonSpecialOff, MultiShiftAttendanceLogs.SpecialOffType, MultiShiftAttendanceLogs.SpecialOffRemark, MultiShiftAttendanceLogs.SpecialOffDuration, MultiShiftAttendanceLogs.WeeklyOff, MultiShiftAttendanceLogs.Holiday, MultiShiftAttendanceLogs.PunchRecords, MultiShiftAttendanceLogs.PunchDirections, MultiShiftAttendanceLogs.PunchDevicesName, MultiShiftAttendanceLogs.IsOnRestrictedHoliday, MultiShiftAttendanceLogs.IsOnCompOff, MultiShiftAttendanceLogs.ReportPunchRecords FROM (((MultiShiftAttendanceLogs INNER JOIN (Departments INNER JOIN (Companies INNER JOIN Employees ON Companies.CompanyId = Employees.CompanyId) ON Departments.DepartmentId = Employees.DepartmentId) ON MultiShiftAttendanceLogs.EmployeeId = Employees.EmployeeId) INNER JOIN MultiShifts ON MultiShiftAttendanceLogs.MultiShiftId2 = MultiShifts.MultiShiftId) INNER JOIN Devices ON MultiShiftAttendanceLogs.MultiShiftId2InDeviceId = Devices.DeviceId) INNER JOIN Devices AS Devices_2 ON MultiShiftAttendanceLogs.MultiShiftId2OutDeviceId = Devices_2.DeviceId";
        public const string vw_MultiShiftAttendanceLogs3 = "SELECT MultiShiftAttendanceLogs.MultiShiftAttendanceLogsId, MultiShiftAttendanceLogs.AttendanceDate, Employees.EmployeeId, Employees.EmployeeName, Employees.EmployeeCode, Employees.Designation, Employees.EmployementType, Employees.Location, Employees.Grade, Employees.Team, Employees.Gender, Companies.CompanyId, Companies.CompanyFName, Companies.CompanySName, Departments.DepartmentId, Departments.DepartmentFName, Departments.DepartmentSName, MultiShifts.MultiShiftId AS MultiShiftId3, MultiShifts.MultiShiftName AS MultiShiftName3, MultiShifts.MultiShiftCode AS MultiShiftCode3, MultiShifts.MultiShiftBeginTime AS MultiShift3BeginTime, MultiShifts.MultiShiftEndTime AS MultiShift3EndTime, MultiShiftAttendanceLogs.MultiShift3PunchRecords, MultiShiftAttendanceLogs.MultiShiftId3InTime, Devices.DeviceId AS MultiShiftId3InDeviceId, Devices.DeviceSName AS MultiShiftId3InDeviceName, Devices_3.DeviceId AS MultiShiftId3OutDeviceId, Devices_3.DeviceSName AS MultiShiftId3OutDeviceName, MultiShiftAttendanceLogs.MultiShiftId3OutTime, MultiShiftAttendanceLogs.MultiShiftId3Duration, MultiShiftAttendanceLogs.MultiShiftId3LateBy, MultiShiftAttendanceLogs.MultiShiftId3EarlyBy, MultiShiftAttendanceLogs.MultiShift3Remarks, MultiShiftAttendanceLogs.MultiShift3StatusCode, MultiShiftAttendanceLogs.MultiShift3DetailedStatusCode, MultiShiftAttendanceLogs.MultiShift3Status, MultiShiftAttendanceLogs.MultiShift3DetailedStatus, MultiShiftAttendanceLogs.IsOnLeave, MultiShiftAttendanceLogs.LeaveTypeId, MultiShiftAttendanceLogs.LeaveType, MultiShiftAttendanceLogs.LeaveDuration, MultiShiftAttendanceLogs.LeaveStatus, MultiShiftAttendanceLogs.LeaveRemarks, MultiShiftAttendanceLogs.IsonSpecialOff, MultiShiftAttendanceLogs.SpecialOffType, MultiShiftAttendanceLogs.SpecialOffRemark, MultiShiftAttendanceLogs.SpecialOffDuration, MultiShiftAttendanceLogs.WeeklyOff, MultiShiftAttendanceLogs.Holiday, MultiShiftAttendanceLogs.PunchRecords, MultiShiftAttendanceLogs.PunchDirections, MultiShiftAttendanceLogs.PunchDevicesName, MultiShiftAttendanceLogs.IsOnRestrictedHoliday, MultiShiftAttendanceLogs.IsOnCompOff, MultiShiftAttendanceLogs.ReportPunchRecords FROM (((MultiShiftAttendanceLogs INNER JOIN (Departments INNER JOIN (Companies INNER JOIN Employees ON Companies.CompanyId = Employees.CompanyId) ON Departments.DepartmentId = Employees.DepartmentId) ON MultiShiftAttendanceLogs.EmployeeId = Employees.EmployeeId) INNER JOIN MultiShifts ON MultiShiftAttendanceLogs.MultiShiftId3 = MultiShifts.MultiShiftId) INNER JOIN Devices ON MultiShiftAttendanceLogs.MultiShiftId3InDeviceId = Devices.DeviceId) INNER JOIN Devices AS Devices_3 ON MultiShiftAttendanceLogs.MultiShiftId3OutDeviceId = Devices_3.DeviceId";
        public const string vw_MultiShiftAttendanceLogs4 = "SELECT MultiShiftAttendanceLogs.MultiShiftAttendanceLogsId, MultiShiftAttendanceLogs.AttendanceDate, Employees.EmployeeId, Employees.EmployeeName, Employees.EmployeeCode, Employees.Designation, Employees.EmployementType, Employees.Location, Employees.Grade, Employees.Team, Employees.Gender, Companies.CompanyId, Companies.CompanyFName, Companies.CompanySName, Departments.DepartmentId, Departments.DepartmentFName, Departments.DepartmentSName, MultiShifts.MultiShiftId AS MultiShiftId4, MultiShifts.MultiShiftName AS MultiShiftName4, MultiShifts.MultiShiftCode AS MultiShiftCode4, MultiShifts.MultiShiftBeginTime AS MultiShift4BeginTime, MultiShifts.MultiShiftEndTime AS MultiShift4EndTime, MultiShiftAttendanceLogs.MultiShift4PunchRecords, MultiShiftAttendanceLogs.MultiShiftId4InTime, Devices.DeviceId AS MultiShiftId4InDeviceId, Devices.DeviceSName AS MultiShiftId4InDeviceName, Devices_4.DeviceId AS MultiShiftId4OutDeviceId, Devices_4.DeviceSName AS MultiShiftId4OutDeviceName, MultiShiftAttendanceLogs.MultiShiftId4OutTime, MultiShiftAttendanceLogs.MultiShiftId4Duration, MultiShiftAttendanceLogs.MultiShiftId4LateBy, MultiShiftAttendanceLogs.MultiShiftId4EarlyBy, MultiShiftAttendanceLogs.MultiShift4Remarks, MultiShiftAttendanceLogs.MultiShift4StatusCode, MultiShiftAttendanceLogs.MultiShift4DetailedStatusCode, MultiShiftAttendanceLogs.MultiShift4Status, MultiShiftAttendanceLogs.MultiShift4DetailedStatus, MultiShiftAttendanceLogs.IsOnLeave, MultiShiftAttendanceLogs.LeaveTypeId, MultiShiftAttendanceLogs.LeaveType, MultiShiftAttendanceLogs.LeaveDuration, MultiShiftAttendanceLogs.LeaveStatus, MultiShiftAttendanceLogs.LeaveRemarks, MultiShiftAttendanceLogs.IsonSpecialOff, MultiShiftAttendanceLogs.SpecialOffType, MultiShiftAttendanceLogs.SpecialOffRemark, MultiShiftAttendanceLogs.SpecialOffDuration, MultiShiftAttendanceLogs.WeeklyOff, MultiShiftAttendanceLogs.Holiday, MultiShiftAttendanceLogs.PunchRecords, MultiShiftAttendanceLogs.PunchDirections, MultiShiftAttendanceLogs.PunchDevicesName, MultiShiftAttendanceLogs.IsOnRestrictedHoliday, MultiShiftAttendanceLogs.IsOnCompOff, MultiShiftAttendanceLogs.ReportPunchRecords FROM (((MultiShiftAttendanceLogs INNER JOIN (Departments INNER JOIN (Companies INNER JOIN Employees ON Companies.CompanyId = Employees.CompanyId) ON Departments.DepartmentId = Employees.DepartmentId) ON MultiShiftAttendanceLogs.EmployeeId = Employees.EmployeeId) INNER JOIN MultiShifts ON MultiShiftAttendanceLogs.MultiShiftId4 = MultiShifts.MultiShiftId) INNER JOIN Devices ON MultiShiftAttendanceLogs.MultiShiftId4InDeviceId = Devices.DeviceId) INNER JOIN Devices AS Devices_4 ON MultiShiftAttendanceLogs.MultiShiftId4OutDeviceId = Devices_4.DeviceId";
        public const string vw_MultiShiftAttendanceLogs5 = "SELECT MultiShiftAttendanceLogs.MultiShiftAttendanceLogsId, MultiShiftAttendanceLogs.AttendanceDate, Employees.EmployeeId, Employees.EmployeeName, Employees.EmployeeCode, Employees.Designation, Employees.EmployementType, Employees.Location, Employees.Grade, Employees.Team, Employees.Gender, Companies.CompanyId, Companies.CompanyFName, Companies.CompanySName, Departments.DepartmentId, Departments.DepartmentFName, Departments.DepartmentSName, MultiShifts.MultiShiftId AS MultiShiftId5, MultiShifts.MultiShiftName AS MultiShiftName5, MultiShifts.MultiShiftCode AS MultiShiftCode5, MultiShifts.MultiShiftBeginTime AS MultiShift5BeginTime, MultiShifts.MultiShiftEndTime AS MultiShift5EndTime, MultiShiftAttendanceLogs.MultiShift5PunchRecords, MultiShiftAttendanceLogs.MultiShiftId5InTime, Devices.DeviceId AS MultiShiftId5InDeviceId, Devices.DeviceSName AS MultiShiftId5InDeviceName, Devices_5.DeviceId AS MultiShiftId5OutDeviceId, Devices_5.DeviceSName AS MultiShiftId5OutDeviceName, MultiShiftAttendanceLogs.MultiShiftId5OutTime, MultiShiftAttendanceLogs.MultiShiftId5Duration, MultiShiftAttendanceLogs.MultiShiftId5LateBy, MultiShiftAttendanceLogs.MultiShiftId5EarlyBy, MultiShiftAttendanceLogs.MultiShift5Remarks, MultiShiftAttendanceLogs.MultiShift5StatusCode, MultiShiftAttendanceLogs.MultiShift5DetailedStatusCode, MultiShiftAttendanceLogs.MultiShift5Status, MultiShiftAttendanceLogs.MultiShift5DetailedStatus, MultiShiftAttendanceLogs.IsOnLeave, MultiShiftAttendanceLogs.LeaveTypeId, MultiShiftAttendanceLogs.LeaveType, MultiShiftAttendanceLogs.LeaveDuration, MultiShiftAttendanceLogs.LeaveStatus, MultiShiftAttendanceLogs.LeaveRemarks, MultiShiftAttendanceLogs.IsonSpecialOff, MultiShiftAttendanceLogs.SpecialOffType, MultiShiftAttendanceLogs.SpecialOffRemark, MultiShiftAttendanceLogs.SpecialOffDuration, MultiShiftAttendanceLogs.WeeklyOff, MultiShiftAttendanceLogs.Holiday, MultiShiftAttendanceLogs.PunchRecords, MultiShiftAttendanceLogs.PunchDirections, MultiShiftAttendanceLogs.PunchDevicesName, MultiShiftAttendanceLogs.IsOnRestrictedHoliday, MultiShiftAttendanceLogs.IsOnCompOff, MultiShiftAttendanceLogs.ReportPunchRecords FROM (((MultiShiftAttendanceLogs INNER JOIN (Departments INNER JOIN (Companies INNER JOIN Employees ON Companies.CompanyId = Employees.CompanyId) ON Departments.DepartmentId = Employees.DepartmentId) ON MultiShiftAttendanceLogs.EmployeeId = Employees.EmployeeId) INNER JOIN MultiShifts ON MultiShiftAttendanceLogs.MultiShiftId5 = MultiShifts.MultiShiftId) INNER JOIN Devices ON MultiShiftAttendanceLogs.MultiShiftId5InDeviceId = Devices.DeviceId) INNER JOIN Devices AS Devices_5 ON MultiShiftAttendanceLogs.MultiShiftId5OutDeviceId = Devices_5.DeviceId";
        public const string vw_MultiShiftAttendanceLogs6 = "SELECT MultiShiftAttendanceLogs.MultiShiftAttendanceLogsId, MultiShiftAttendanceLogs.AttendanceDate, Employees.EmployeeId, Employees.EmployeeName, Employees.EmployeeCode, Employees.Designation, Employees.EmployementType, Employees.Location, Employees.Grade, Employees.Team, Employees.Gender, Companies.CompanyId, Companies.CompanyFName, Companies.CompanySName, Departments.DepartmentId, Departments.DepartmentFName, Departments.DepartmentSName, MultiShifts.MultiShiftId AS MultiShiftId6, MultiShifts.MultiShiftName AS MultiShiftName6, MultiShifts.MultiShiftCode AS MultiShiftCode6, MultiShifts.MultiShiftBeginTime AS MultiShift6BeginTime, MultiShifts.MultiShiftEndTime AS MultiShift6EndTime, MultiShiftAttendanceLogs.MultiShift6PunchRecords, MultiShiftAttendanceLogs.MultiShiftId6InTime, Devices.DeviceId AS MultiShiftId6InDeviceId, Devices.DeviceSName AS MultiShiftId6InDeviceName, Devices_6.DeviceId AS MultiShiftId6OutDeviceId, Devices_6.DeviceSName AS MultiShiftId6OutDeviceName, MultiShiftAttendanceLogs.MultiShiftId6OutTime, MultiShiftAttendanceLogs.MultiShiftId6Duration, MultiShiftAttendanceLogs.MultiShiftId6LateBy, MultiShiftAttendanceLogs.MultiShiftId6EarlyBy, MultiShiftAttendanceLogs.MultiShift6Remarks, MultiShiftAttendanceLogs.MultiShift6StatusCode, MultiShiftAttendanceLogs.MultiShift6DetailedStatusCode, MultiShiftAttendanceLogs.MultiShift6Status, MultiShiftAttendanceLogs.MultiShift6DetailedStatus, MultiShiftAttendanceLogs.IsOnLeave, MultiShiftAttendanceLogs.LeaveTypeId, MultiShiftAttendanceLogs.LeaveType, MultiShiftAttendanceLogs.LeaveDuration, MultiShiftAttendanceLogs.LeaveStatus, MultiShiftAttendanceLogs.LeaveRemarks, MultiShiftAttendanceLogs.IsonSpecialOff, MultiShiftAttendanceLogs.SpecialOffType, MultiShiftAttendanceLogs.SpecialOffRemark, MultiShiftAttendanceLogs.SpecialOffDuration, MultiShiftAttendanceLogs.WeeklyOff, MultiShiftAttendanceLogs.Holiday, MultiShiftAttendanceLogs.PunchRecords, MultiShiftAttendanceLogs.PunchDirections, MultiShiftAttendanceLogs.PunchDevicesName, MultiShiftAttendanceLogs.IsOnRestrictedHoliday, MultiShiftAttendanceLogs.IsOnCompOff, MultiShiftAttendanceLogs.ReportPunchRecords FROM (((MultiShiftAttendanceLogs INNER JOIN (Departments INNER JOIN (Companies INNER JOIN Employees ON Companies.CompanyId = Employees.CompanyId) ON Departments.DepartmentId = Employees.DepartmentId) ON MultiShiftAttendanceLogs.EmployeeId = Employees.EmployeeId) INNER JOIN MultiShifts ON MultiShiftAttendanceLogs.MultiShiftId6 = MultiShifts.MultiShiftId) INNER JOIN Devices ON MultiShiftAttendanceLogs.MultiShiftId6InDeviceId = Devices.DeviceId) INNER JOIN Devices AS Devices_6 ON MultiShiftAttendanceLogs.MultiShiftId6OutDeviceId = Devices_6.DeviceId";
        public const string vw_MultiShiftAttendanceLogs7 = "SELECT MultiShiftAttendanceLogs.MultiShiftAttendanceLogsId, MultiShiftAttendanceLogs.AttendanceDate, Employees.EmployeeId, Employees.EmployeeName, Employees.EmployeeCode, Employees.Designation, Employees.EmployementType, Employees.Location, Employees.Grade, Employees.Team, Employees.Gender, Companies.CompanyId, Companies.CompanyFName, Companies.CompanySName, Departments.DepartmentId, Departments.DepartmentFName, Departments.DepartmentSName, MultiShifts.MultiShiftId AS MultiShiftId7, MultiShifts.MultiShiftName AS MultiShiftName7, MultiShifts.MultiShiftCode AS MultiShiftCode7, MultiShifts.MultiShiftBeginTime AS MultiShift7BeginTime, MultiShifts.MultiShiftEndTime AS MultiShift7EndTime, MultiShiftAttendanceLogs.MultiShift7PunchRecords, MultiShiftAttendanceLogs.MultiShiftId7InTime, Devices.DeviceId AS MultiShiftId7InDeviceId, Devices.DeviceSName AS MultiShiftId7InDeviceName, Devices_7.DeviceId AS MultiShiftId7OutDeviceId, Devices_7.DeviceSName AS MultiShiftId7OutDeviceName, MultiShiftAttendanceLogs.MultiShiftId7OutTime, MultiShiftAttendanceLogs.MultiShiftId7Duration, MultiShiftAttendanceLogs.MultiShiftId7LateBy, MultiShiftAttendanceLogs.MultiShiftId7EarlyBy, MultiShiftAttendanceLogs.MultiShift7Remarks, MultiShiftAttendanceLogs.MultiShift7StatusCode, MultiShiftAttendanceLogs.MultiShift7DetailedStatusCode, MultiShiftAttendanceLogs.MultiShift7Status, MultiShiftAttendanceLogs.MultiShift7DetailedStatus, MultiShiftAttendanceLogs.IsOnLeave, MultiShiftAttendanceLogs.LeaveTypeId, MultiShiftAttendanceLogs.LeaveType, MultiShiftAttendanceLogs.LeaveDuration, MultiShiftAttendanceLogs.LeaveStatus, MultiShiftAttendanceLogs.LeaveRemarks, MultiShiftAttendanceLogs.IsonSpecialOff, MultiShiftAttendanceLogs.SpecialOffType, MultiShiftAttendanceLogs.SpecialOffRemark, MultiShiftAttendanceLogs.SpecialOffDuration, MultiShiftAttendanceLogs.WeeklyOff, MultiShiftAttendanceLogs.Holiday, MultiShiftAttendanceLogs.PunchRecords, MultiShiftAttendanceLogs.PunchDirections, MultiShiftAttendanceLogs.PunchDevicesName, MultiShiftAttendanceLogs.IsOnRestrictedHoliday, MultiShiftAttendanceLogs.IsOnCompOff, MultiShiftAttendanceLogs.ReportPunchRecords FROM (((MultiShiftAttendanceLogs INNER JOIN (Departments INNER JOIN (Companies INNER JOIN Employees ON Companies.CompanyId = Employees.CompanyId) ON Departments.DepartmentId = Employees.DepartmentId) ON MultiShiftAttendanceLogs.EmployeeId = Employees.EmployeeId) INNER JOIN MultiShifts ON MultiShiftAttendanceLogs.MultiShiftId7 = MultiShifts.MultiShiftId) INNER JOIN Devices ON MultiShiftAttendanceLogs.MultiShiftId7InDeviceId = Devices.DeviceId) INNER JOIN Devices AS Devices_7 ON MultiShiftAttendanceLogs.MultiShiftId7OutDeviceId = Devices_7.DeviceId";
        public const string vw_MultiShiftAttendanceLogs8 = "SELECT MultiShiftAttendanceLogs.MultiShiftAttendanceLogsId, MultiShiftAttendanceLogs.AttendanceDate, Employees.EmployeeId, Employees.EmployeeName, Employees.EmployeeCode, Employees.Designation, Employees.EmployementType, Employees.Location, Employees.Grade, Employees.Team, Employees.Gender, Companies.CompanyId, Companies.CompanyFName, Companies.CompanySName, Departments.DepartmentId, Departments.DepartmentFName, Departments.DepartmentSName, MultiShifts.MultiShiftId AS MultiShiftId8, MultiShifts.MultiShiftName AS MultiShiftName8, MultiShifts.MultiShiftCode AS MultiShiftCode8, MultiShifts.MultiShiftBeginTime AS MultiShift8BeginTime, MultiShifts.MultiShiftEndTime AS MultiShift8EndTime, MultiShiftAttendanceLogs.MultiShift8PunchRecords, MultiShiftAttendanceLogs.MultiShiftId8InTime, Devices.DeviceId AS MultiShiftId8InDeviceId, Devices.DeviceSName AS MultiShiftId8InDeviceName, Devices_8.DeviceId AS MultiShiftId8OutDeviceId, Devices_8.DeviceSName AS MultiShiftId8OutDeviceName, MultiShiftAttendanceLogs.MultiShiftId8OutTime, MultiShiftAttendanceLogs.MultiShiftId8Duration, MultiShiftAttendanceLogs.MultiShiftId8LateBy, MultiShiftAttendanceLogs.MultiShiftId8EarlyBy, MultiShiftAttendanceLogs.MultiShift8Remarks, MultiShiftAttendanceLogs.MultiShift8StatusCode, MultiShiftAttendanceLogs.MultiShift8DetailedStatusCode, MultiShiftAttendanceLogs.MultiShift8Status, MultiShiftAttendanceLogs.MultiShift8DetailedStatus, MultiShiftAttendanceLogs.IsOnLeave, MultiShiftAttendanceLogs.LeaveTypeId, MultiShiftAttendanceLogs.LeaveType, MultiShiftAttendanceLogs.LeaveDuration, MultiShiftAttendanceLogs.LeaveStatus, MultiShiftAttendanceLogs.LeaveRemarks, MultiShiftAttendanceLogs.IsonSpecialOff, MultiShiftAttendanceLogs.SpecialOffType, MultiShiftAttendanceLogs.SpecialOffRemark, MultiShiftAttendanceLogs.SpecialOffDuration, MultiShiftAttendanceLogs.WeeklyOff, MultiShiftAttendanceLogs.Holiday, MultiShiftAttendanceLogs.PunchRecords, MultiShiftAttendanceLogs.PunchDirections, MultiShiftAttendanceLogs.PunchDevicesName, MultiShiftAttendanceLogs.IsOnRestrictedHoliday, MultiShiftAttendanceLogs.IsOnCompOff, MultiShiftAttendanceLogs.ReportPunchRecords FROM (((MultiShiftAttendanceLogs INNER JOIN (Departments INNER JOIN (Companies INNER JOIN Employees ON Companies.CompanyId = Employees.CompanyId) ON Departments.DepartmentId = Employees.DepartmentId) ON MultiShiftAttendanceLogs.EmployeeId = Employees.EmployeeId) INNER JOIN MultiShifts ON MultiShiftAttendanceLogs.MultiShiftId8 = MultiShifts.MultiShiftId) INNER JOIN Devices ON MultiShiftAttendanceLogs.MultiShiftId8InDeviceId = Devices.DeviceId) INNER JOIN Devices AS Devices_8 ON MultiShiftAttendanceLogs.MultiShiftId8OutDeviceId = Devices_8.DeviceId";
        public const string vw_MultiShiftAttendanceLogs9 = "SELECT MultiShiftAttendanceLogs.MultiShiftAttendanceLogsId, MultiShiftAttendanceLogs.AttendanceDate, Employees.EmployeeId, Employees.EmployeeName, Employees.EmployeeCode, Employees.Designation, Employees.EmployementType, Employees.Location, Employees.Grade, Employees.Team, Employees.Gender, Companies.CompanyId, Companies.CompanyFName, Companies.CompanySName, Departments.DepartmentId, Departments.DepartmentFName, Departments.DepartmentSName, MultiShifts.MultiShiftId AS MultiShiftId9, MultiShifts.MultiShiftName AS MultiShiftName9, MultiShifts.MultiShiftCode AS MultiShiftCode9, MultiShifts.MultiShiftBeginTime AS MultiShift9BeginTime, MultiShifts.MultiShiftEndTime AS MultiShift9EndTime, MultiShiftAttendanceLogs.MultiShift9PunchRecords, MultiShiftAttendanceLogs.MultiShiftId9InTime, Devices.DeviceId AS MultiShiftId9InDeviceId, Devices.DeviceSName AS MultiShiftId9InDeviceName, Devices_9.DeviceId AS MultiShiftId9OutDeviceId, Devices_9.DeviceSName AS MultiShiftId9OutDeviceName, MultiShiftAttendanceLogs.MultiShiftId9OutTime, MultiShiftAttendanceLogs.MultiShiftId9Duration, MultiShiftAttendanceLogs.MultiShiftId9LateBy, MultiShiftAttendanceLogs.MultiShiftId9EarlyBy, MultiShiftAttendanceLogs.MultiShift9Remarks, MultiShiftAttendanceLogs.MultiShift9StatusCode, MultiShiftAttendanceLogs.MultiShift9DetailedStatusCode, MultiShiftAttendanceLogs.MultiShift9Status, MultiShiftAttendanceLogs.MultiShift9DetailedStatus, MultiShiftAttendanceLogs.IsOnLeave, MultiShiftAttendanceLogs.LeaveTypeId, MultiShiftAttendanceLogs.LeaveType, MultiShiftAttendanceLogs.LeaveDuration, MultiShiftAttendanceLogs.LeaveStatus, MultiShiftAttendanceLogs.LeaveRemarks, MultiShiftAttendanceLogs.IsonSpecialOff, MultiShiftAttendanceLogs.SpecialOffType, MultiShiftAttendanceLogs.SpecialOffRemark, MultiShiftAttendanceLogs.SpecialOffDuration, MultiShiftAttendanceLogs.WeeklyOff, MultiShiftAttendanceLogs.Holiday, MultiShiftAttendanceLogs.PunchRecords, MultiShiftAttendanceLogs.PunchDirections, MultiShiftAttendanceLogs.PunchDevicesName, MultiShiftAttendanceLogs.IsOnRestrictedHoliday, MultiShiftAttendanceLogs.IsOnCompOff, MultiShiftAttendanceLogs.ReportPunchRecords FROM (((MultiShiftAttendanceLogs INNER JOIN (Departments INNER JOIN (Companies INNER JOIN Employees ON Companies.CompanyId = Employees.CompanyId) ON Departments.DepartmentId = Employees.DepartmentId) ON MultiShiftAttendanceLogs.EmployeeId = Employees.EmployeeId) INNER JOIN MultiShifts ON MultiShiftAttendanceLogs.MultiShiftId9 = MultiShifts.MultiShiftId) INNER JOIN Devices ON MultiShiftAttendanceLogs.MultiShiftId9InDeviceId = Devices.DeviceId) INNER JOIN Devices AS Devices_9 ON MultiShiftAttendanceLogs.MultiShiftId9OutDeviceId = Devices_9.DeviceId";

        public const string vw_MultiShiftAttendanceLogs_AttCalculation = "SELECT * from MultiShiftAttendanceLogs";
        
        /// <summary>
        /// The LI_ texts feed pick lists. Each aliases its key column to Id and its display column
        /// to Name; LI_Company_SystemUser adds CompanyIsVisible as a third column.
        /// </summary>
        public const string LI_Company = "SELECT CompanyId as Id, CompanySName as Name FROM Companies";
        public const string LI_Company_SystemUser = "SELECT CompanyId as Id, CompanySName as Name,CompanyIsVisible FROM Companies";
        public const string LI_Permission = "SELECT PermissionId as Id, Permission as Name FROM Permissions order by Permission";
        public const string LI_Department = "Select DepartmentId as Id, DepartmentSName as Name From Departments where RecordStatus=1 order by DepartmentSName";
        public const string LI_JobTitle = "Select JobTitleId as Id, JobTitleName as Name From JobTitles  order by JobTitleName";
        public const string LI_Vacancy = "Select VacancyId as Id, VacancyName as Name From Vacancies  order by VacancyName";
        public const string LI_Customer = "Select CustomerId as Id, CustomerName as Name From Customers  order by CustomerName";
        /// <summary>
        /// Three dialect variants of one restricted-holiday list, each appending the holiday date
        /// in parentheses to its name. SQL Server uses CONVERT, MS Access uses Format, and Oracle
        /// uses TO_CHAR with || concatenation. FilterCommand does not translate between these
        /// functions, so the variant must match DatabaseType.
        /// </summary>
        public const string LI_RestrcitedHoliday_SQLServer = "Select HolidayId as Id, HolidayName+'('+CONVERT(VARCHAR(11),HolidayDate,106)+')' as Name From Holidays where RecordStatus=1 and HolidayType='Restricted'  order by HolidayName";
        public const string LI_RestrcitedHoliday_MSAccess = "Select HolidayId as Id, HolidayName+'('+Format(HolidayDate,'dd-MMM-yyyy')+')' as Name From Holidays where RecordStatus=1 and HolidayType='Restricted'  order by HolidayName";
        public const string LI_RestrcitedHoliday_Oracle = "Select HolidayId as Id, HolidayName || '(' || TO_CHAR(HolidayDate, 'DD-MON-YYYY') || ')' Name From Holidays where RecordStatus=1 and HolidayType='Restricted'  order by HolidayName";        
        public const string LI_Category = "Select CategoryId as Id, CategorySName as Name From Categories where RecordStatus=1 order by CategorySName";
        public const string LI_ShiftGroup = "Select ShiftGroupId as Id, ShiftGroupSName as Name From ShiftGroups order by ShiftGroupSName";
        /// <summary>
        /// DISTINCT on a single employee column, returned as both Id and Name, yields one entry per
        /// distinct value. For example, a Designation shared by many employees is listed once.
        /// </summary>
        public const string LI_Designation = "SELECT distinct Employees.Designation as Id,  Employees.Designation as Name FROM Employees order by Designation";
        public const string LI_Location = "SELECT distinct Employees.Location as Id,  Employees.Location as Name FROM Employees order by Location";
        public const string LI_Grade = "SELECT distinct Employees.Grade as Id,  Employees.Grade as Name FROM Employees order by Grade";
        public const string LI_Team = "SELECT distinct Employees.Team as Id,  Employees.Team as Name FROM Employees order by Team";
        public const string LI_EmploymentType = "SELECT distinct Employees.EmployementType as Id,  Employees.EmployementType as Name FROM Employees order by EmployementType";
        public const string LI_DeviceLocation = "SELECT distinct DeviceLocation as Id,  DeviceLocation as Name FROM Devices order by DeviceLocation";
        public const string LI_Device = "SELECT Devices.DeviceId as Id, Devices.DeviceSName as Name FROM Devices";
        public const string LI_Device_withoutME = "SELECT Devices.DeviceId as Id, Devices.DeviceSName as Name FROM Devices";
        public const string LI_EmploymentStatus = "SELECT Status as Id, Status as Name FROM EmploymentStatus";
        public const string LI_CanteenItem = "SELECT StatusId as Id, StatusName as Name FROM Canteen_Item order by StatusName";
        public const string LI_Shift = "Select ShiftId as Id, ShiftCode as Name From shifts where ShiftId>4 and  RecordStatus=1 order by ShiftCode";
        public const string LI_MultiShift = "Select MultiShiftId as Id, MultiShiftCode as Name From MultiShifts where   RecordStatus=1 and MultiShiftId Not in(2,3) order by MultiShiftId";
        public const string LI_ShiftWithWeeklyOff = "Select ShiftId as Id, ShiftCode as Name From shifts where ShiftId not in(2,3,4) and  RecordStatus=1 order by ShiftCode";
        public const string LI_LeaveType = "Select LeaveTypeId as Id, LeaveTypeCode as Name From LeaveTypes where RecordStatus=1 and LeaveTypeId>2 order by LeaveTypeCode";
        /// <summary>
        /// Under Oracle, FilterCommand rewrites the +'-'+ concatenation here to || '-' ||.
        /// </summary>
        public const string LI_ExtendedLeaveType = "Select LeaveTypeId as Id, LeaveTypeName+'-'+LeaveTypeCode as Name From LeaveTypes where RecordStatus=1 and LeaveTypeId not in(2)  order by LeaveTypeCode";
        public const string LI_ESS_ExtendedLeaveType = "Select LeaveTypeId as Id, LeaveTypeName+'-'+LeaveTypeCode as Name From LeaveTypes where RecordStatus=1 and LeaveTypeId>1  order by LeaveTypeCode";
        public const string LI_LeaveTypeWithRHAndCOFF = "Select LeaveTypeId as Id, LeaveTypeCode as Name From LeaveTypes where RecordStatus=1 order by LeaveTypeCode";
        public const string LI_Employees = "Select EmployeeId as Id, EmployeeCode+':'+EmployeeName as Name From Employees where RecordStatus=1 order by EmployeeName";
        public const string LI_ShiftRoster = "Select ShiftRotationMasterId as Id, ShiftRotationMasterName as Name From ShiftRoster order by ShiftRotationMasterName";
        public const string LI_Employee = "Select EmployeeId as Id, EmployeeName+'-'+EmployeeCode as Name From Employees where RecordStatus=1 order by EmployeeName";
        public const string LI_EmployeeDeviceCode = "Select EmployeeId as Id, EmployeeName+'-'+EmployeeCodeInDevice as Name From Employees where RecordStatus=1 order by EmployeeName";
        public static string strLogedInUserCompanyIds = "";
        /// <summary>
        /// One connection shared by every instance and static caller. Each eTime_ method checks its
        /// state before use, and ConnctToDB replaces it with a newly opened object, so commands
        /// from all callers run on whatever object this field holds at that moment.
        /// </summary>
        public static OleDbConnection objOleDbConnection;
        /// <summary>
        /// Set from filearray[0] of DatabaseSettings.txt by ConnctToDB and GetConnectionstring.
        /// When building connections, any value other than MS Access or SQL Server is treated as
        /// Oracle. FilterCommand, however, rewrites text only when the value is exactly SQL Server
        /// or Oracle.
        /// </summary>
        public static string DatabaseType;
        /// <summary>
        /// A cache filled only by GetConnectionstring; once it is non-empty it is returned as is
        /// and the settings file is not read again. ConnctToDB builds its own local string and
        /// never sets this field.
        /// </summary>
        public static string ConnectionString;
        public static bool IsWebApplication;
        /// <summary>
        /// Runs once, before the type is first used, and opens the shared connection. Exceptions
        /// are written to Log.txt rather than thrown, so a failed connection does not stop the type
        /// from initializing. Each eTime_ method later retries through its own state check.
        /// </summary>
        static DatabaseGlobal()
        {
            try
            {
                if (objOleDbConnection == null || objOleDbConnection.State == System.Data.ConnectionState.Closed || objOleDbConnection.State == System.Data.ConnectionState.Broken)
                {
                    ConnctToDB();
                }
            }
            catch (Exception ex)
            {
                // The entry is the current local time, a dash and the exception message, appended
                // to Log.txt in the application base directory. File.AppendAllText creates the
                // file on its first write.
                File.AppendAllText(AppDomain.CurrentDomain.BaseDirectory + "Log.txt", DateTime.Now.ToString() + "-" + ex.Message);
            }
        }

        /// <summary>
        /// Returns the connection string for the configured database, building and caching it on
        /// the first call. The settings file's lines are read by index: 0 database type, 1 Access
        /// file path, 2 server, 3 catalog, 4 authentication type, 5 user name, 6 password, 7
        /// service name, 8 whether the Access file has a password, 9 that password. A missing file,
        /// or one with fewer than eight lines, throws to the caller, since nothing here catches
        /// those reads.
        /// </summary>
        public string GetConnectionstring()
        {
            // Null and empty both count as not yet built. An unrecognised SQL Server
            // authentication type leaves the field unset, so every such call reads the file again.
            if (ConnectionString == null || ConnectionString == "")
            {
                string filepath = AppDomain.CurrentDomain.BaseDirectory + "DatabaseSettings.txt";
                string[] filearray = File.ReadAllLines(filepath);
                string IsDatabasePasswordExist = "false";
                string OleDbPassword = "";
                DatabaseType = filearray[0];
                string FilePath = filearray[1];
                string ServerInfo = filearray[2];
                string DatabaseCatalog = filearray[3];
                string DBAuthenticationType = filearray[4];
                string DatabaseUserName = filearray[5];
                string DatabasePassword = filearray[6];
                string ServiceName = filearray[7];
                try
                {
                    // Entries 8 and 9 are optional. On a shorter file the index exception is
                    // swallowed and the defaults false and empty password remain. If entry 8
                    // exists but entry 9 does not, entry 8's value is kept and the password stays
                    // empty.
                    IsDatabasePasswordExist = filearray[8];
                    OleDbPassword = filearray[9];
                }
                catch (Exception) { }
                // An empty path entry falls back to the default .mdb file name in the application
                // base directory.
                if (FilePath == "")
                {
                    FilePath = AppDomain.CurrentDomain.BaseDirectory + "torraNiaSmartOffice.mdb";
                }

                // Only the exact text MS Access selects the Jet 4.0 provider. The Jet
                // OLEDB:Database Password property is added only when entry 8 parses as true.
                if (DatabaseType == "MS Access")
                {
                    // Convert.ToBoolean accepts true or false in any letter case. Any other text
                    // throws FormatException, which in this method reaches the caller.
                    if (!Convert.ToBoolean(IsDatabasePasswordExist))
                        ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + FilePath;
                    else
                        ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + FilePath + ";Jet OLEDB:Database Password=" + OleDbPassword;
                }
                else if (DatabaseType == "SQL Server")
                {
                    // Windows Authentication uses Integrated Security=SSPI. SQL Server
                    // Authentication embeds the user name and password from entries 5 and 6. Any
                    // other value leaves ConnectionString as it was.
                    switch (DBAuthenticationType)
                    {
                        case "Windows Authentication":
                            ConnectionString = "Provider=SQLOLEDB;Data Source=" + ServerInfo + ";Initial Catalog=" + DatabaseCatalog + ";Integrated Security=SSPI;";
                            break;

                        case "SQL Server Authentication":
                            ConnectionString = "Provider=SQLOLEDB;Data Source=" + ServerInfo + ";Initial Catalog=" + DatabaseCatalog + ";User ID=" + DatabaseUserName + ";Password=" + DatabasePassword + ";";
                            break;

                        default:
                            break;
                    }
                }
                else
                {
                    // Entry 2 must hold host:port. For example, dbhost:1521 gives HOST = dbhost
                    // and PORT = 1521. A value without a colon throws IndexOutOfRangeException at
                    // the Port split.
                    string HostName = ServerInfo.Split(':')[0].ToString();
                    string Port = ServerInfo.Split(':')[1].ToString();
                    // This method builds a descriptor for the MSDAORA.1 provider with SERVER =
                    // DEDICATED. ConnctToDB opens the shared connection with its own
                    // OraOLEDB.Oracle descriptor, so the string returned here is not the one that
                    // connection uses.
                    ConnectionString = "Provider=MSDAORA.1;Data Source=(DESCRIPTION = (ADDRESS_LIST = (ADDRESS = (PROTOCOL = TCP)(HOST = " + HostName + ")(PORT = " + Port + ")))(CONNECT_DATA = (SERVER = DEDICATED)(SERVICE_NAME = " + ServiceName + "))); User Id =" + DatabaseUserName + "; Password = " + DatabasePassword + ";";
                }
            }
            return ConnectionString;
        }

        /// <summary>
        /// Reads the settings file the same way as GetConnectionstring and sets DatabaseType, then
        /// creates a new OleDbConnection, stores it in the shared field and opens it. All steps sit
        /// in one try block: a missing or short file, a bad boolean, or an open failure is written
        /// to Log.txt and not thrown. Callers learn of a failure only when their next command runs
        /// on a connection that is closed or null.
        /// </summary>
        public static void ConnctToDB()
        {
            try
            {
                // This local variable has the same name as the static field, so this method never
                // updates the cached ConnectionString.
                string ConnectionString = string.Empty;
                string filepath = AppDomain.CurrentDomain.BaseDirectory + "DatabaseSettings.txt";
                // Same ten-entry layout as in GetConnectionstring. Entries 0 to 7 are required; a
                // shorter file ends this method in the catch block with a log entry.
                string[] filearray = File.ReadAllLines(filepath);
                string IsDatabasePasswordExist = "false";
                string OleDbPassword = "";
                DatabaseType = filearray[0];
                string FilePath = filearray[1];
                string ServerInfo = filearray[2];
                string DatabaseCatalog = filearray[3];
                string DBAuthenticationType = filearray[4];
                string DatabaseUserName = filearray[5];
                string DatabasePassword = filearray[6];
                string ServiceName = filearray[7];
                try
                {
                    IsDatabasePasswordExist = filearray[8];
                    OleDbPassword = filearray[9];
                }
                catch (Exception) { }

                if (FilePath == "")
                {
                    FilePath = AppDomain.CurrentDomain.BaseDirectory + "torraNiaSmartOffice.mdb";
                }

                if (DatabaseType == "MS Access")
                {
                    // Here, entry 8 text that is neither true nor false throws FormatException
                    // inside the try block. The error is logged and the shared connection is left
                    // unchanged.
                    if (!Convert.ToBoolean(IsDatabasePasswordExist))
                        ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + FilePath;
                    else
                        ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + FilePath + ";Jet OLEDB:Database Password=" + OleDbPassword;
                }
                else if (DatabaseType == "SQL Server")
                {
                    switch (DBAuthenticationType)
                    {
                        case "Windows Authentication":
                            ConnectionString = "Provider=SQLOLEDB;Data Source=" + ServerInfo + ";Initial Catalog=" + DatabaseCatalog + ";Integrated Security=SSPI;";
                            break;

                        case "SQL Server Authentication":
                            ConnectionString = "Provider=SQLOLEDB;Data Source=" + ServerInfo + ";Initial Catalog=" + DatabaseCatalog + ";User ID=" + DatabaseUserName + ";Password=" + DatabasePassword + ";";
                            break;

                        default:
                            break;
                    }
                }
                else
                {
                    string HostName = ServerInfo.Split(':')[0].ToString();
                    string Port = ServerInfo.Split(':')[1].ToString();
                    // Builds an OraOLEDB.Oracle descriptor from host, port, service name and
                    // credentials, with the same host:port requirement on entry 2 as
                    // GetConnectionstring.
                    ConnectionString = "Provider=OraOLEDB.Oracle;Data Source=(DESCRIPTION = (ADDRESS_LIST = (ADDRESS = (PROTOCOL = TCP)(HOST = " + HostName + ")(PORT = " + Port + ")))(CONNECT_DATA = (SERVICE_NAME = " + ServiceName + "))); User Id =" + DatabaseUserName + "; Password = " + DatabasePassword + ";";
                }

                // A new connection object replaces the shared one each time, whatever the old
                // one's state. If Open throws, the field already refers to the new, closed object,
                // so the next state check sees Closed and tries to connect again.
                objOleDbConnection = new OleDbConnection(ConnectionString);
                objOleDbConnection.Open();
            }
            catch (Exception ex)
            {
                // Failures are logged, not rethrown. DatabaseType keeps whatever value it had
                // reached, and objOleDbConnection keeps either its earlier object or the new
                // unopened one.
                File.AppendAllText(AppDomain.CurrentDomain.BaseDirectory + "Log.txt", DateTime.Now.ToString() + "-" + ex.Message);
            }
        }

        /// <summary>
        /// Same as ConnctToDB: it always builds and opens a fresh shared connection rather than
        /// reopening the existing object.
        /// </summary>
        public static void OpenConnection()
        {
            ConnctToDB();
        }

        /// <summary>
        /// Closes the shared connection without replacing it; the next eTime_ call finds it Closed
        /// and reconnects through ConnctToDB. Close is called directly on the field, so the
        /// connection must already have been created.
        /// </summary>
        public static void CloseConnection()
        {
            objOleDbConnection.Close();
        }

        /// <summary>
        /// Runs a query and returns a reader bound to the shared connection. The caller owns the
        /// reader and must close it; the command object is disposed before the reader is returned.
        /// </summary>
        public OleDbDataReader eTime_ExecuteReader(string cmdText)
        {
            // Reconnects only for null, Closed or Broken. Any other state, such as Open, uses the
            // connection as it is. The same check opens every eTime_ method.
            if (objOleDbConnection == null || objOleDbConnection.State == System.Data.ConnectionState.Closed || objOleDbConnection.State == System.Data.ConnectionState.Broken)
            {
                ConnctToDB();
            }
            // Dialect conversion runs on the complete text just before execution, so queries
            // passed here are written with Access-style #...# dates and true/false literals for
            // all three databases.
            cmdText = FilterCommand(cmdText);
            OleDbDataReader objOleDbDataReader;
            OleDbCommand _OleDbCommand = new OleDbCommand(cmdText, objOleDbConnection);
            // A CommandTimeout of 0 makes the command wait without limit instead of the default 30
            // seconds; every executor except the transactional reader sets it.
            _OleDbCommand.CommandTimeout = 0;
            objOleDbDataReader = _OleDbCommand.ExecuteReader();
            _OleDbCommand.Dispose();
            return objOleDbDataReader;
        }

        /// <summary>
        /// Executes a statement that returns no rows, after FilterCommand. The affected row count
        /// returned by ExecuteNonQuery is discarded.
        /// </summary>
        public void eTime_ExecuteNonQuery(string cmdText)
        {
            if (objOleDbConnection == null || objOleDbConnection.State == System.Data.ConnectionState.Closed || objOleDbConnection.State == System.Data.ConnectionState.Broken)
            {
                ConnctToDB();
            }
            cmdText = FilterCommand(cmdText);
            OleDbCommand _OleDbCommand = new OleDbCommand(cmdText, objOleDbConnection);
            _OleDbCommand.CommandTimeout = 0;
            _OleDbCommand.ExecuteNonQuery();
            _OleDbCommand.Dispose();
        }
        /// <summary>
        /// Same as eTime_ExecuteNonQuery but sends the text unchanged, skipping FilterCommand.
        /// #...# dates, true/false literals and IN lists reach the database exactly as written, so
        /// the caller must supply text already in the active dialect.
        /// </summary>
        public void eTime_ExecuteNonQueryWithOutFilter(string cmdText)
        {
            if (objOleDbConnection == null || objOleDbConnection.State == System.Data.ConnectionState.Closed || objOleDbConnection.State == System.Data.ConnectionState.Broken)
            {
                ConnctToDB();
            }
            OleDbCommand _OleDbCommand = new OleDbCommand(cmdText, objOleDbConnection);
            _OleDbCommand.CommandTimeout = 0;
            _OleDbCommand.ExecuteNonQuery();
            _OleDbCommand.Dispose();
        }
        /// <summary>
        /// Returns the first column of the first row. Per ExecuteScalar, the result is null when no
        /// row comes back and DBNull.Value when that column is null.
        /// </summary>
        public object eTime_ExecuteScalar(string cmdText)
        {
            if (objOleDbConnection == null || objOleDbConnection.State == System.Data.ConnectionState.Closed || objOleDbConnection.State == System.Data.ConnectionState.Broken)
            {
                ConnctToDB();
            }
            cmdText = FilterCommand(cmdText);
            object obj;
            OleDbCommand _OleDbCommand = new OleDbCommand(cmdText, objOleDbConnection);
            _OleDbCommand.CommandTimeout = 0;
            obj = _OleDbCommand.ExecuteScalar();
            _OleDbCommand.Dispose();
            return obj;
        }

        /// <summary>
        /// Fills the given DataSet with the query result. The adapter finds the shared connection
        /// already open and leaves it open after filling.
        /// </summary>
        public void eTime_FillDataset(string cmdText, string FilterExpression, DataSet objDataSet)
        {
            if (objOleDbConnection == null || objOleDbConnection.State == System.Data.ConnectionState.Closed || objOleDbConnection.State == System.Data.ConnectionState.Broken)
            {
                ConnctToDB();
            }
            // Unlike the DataTable fill methods, this always adds where, so the base text must not
            // already contain a WHERE clause. For example, vw_Customers with filter CustomerId=7
            // gives SELECT * FROM Customers where CustomerId=7.
            if (FilterExpression != "")
                cmdText = cmdText + " where " + FilterExpression;
            cmdText = FilterCommand(cmdText);
            OleDbCommand _OleDbCommand = new OleDbCommand(cmdText, objOleDbConnection);
            _OleDbCommand.CommandTimeout = 0;
            OleDbDataAdapter objOleDbDataAdapter = new OleDbDataAdapter(_OleDbCommand);
            // With no table mapping, Fill puts the rows in a table named Table inside the DataSet,
            // adding that table if it is absent.
            objOleDbDataAdapter.Fill(objDataSet);
        }
        /// <summary>
        /// Runs on the shared connection inside the caller's transaction. OleDb requires a
        /// command's transaction to belong to the command's connection, so the transaction must
        /// have been started on the current shared object; a reconnect by the state check would
        /// produce a different object.
        /// </summary>
        public void eTime_ExecuteNonQueryWithTransaction(string cmdText, OleDbTransaction objOleDbTransaction)
        {
            if (objOleDbConnection == null || objOleDbConnection.State == System.Data.ConnectionState.Closed || objOleDbConnection.State == System.Data.ConnectionState.Broken)
            {
                ConnctToDB();
            }
            cmdText = FilterCommand(cmdText);
            OleDbCommand _OleDbCommand = new OleDbCommand(cmdText, objOleDbConnection, objOleDbTransaction);
            _OleDbCommand.CommandTimeout = 0;
            _OleDbCommand.ExecuteNonQuery();
            _OleDbCommand.Dispose();
        }

        /// <summary>
        /// Scalar form of the transactional executor, with the same null and DBNull result rules as
        /// eTime_ExecuteScalar.
        /// </summary>
        public object eTime_ExecuteScalarWithTransaction(string cmdText, OleDbTransaction objOleDbTransaction)
        {
            if (objOleDbConnection == null || objOleDbConnection.State == System.Data.ConnectionState.Closed || objOleDbConnection.State == System.Data.ConnectionState.Broken)
            {
                ConnctToDB();
            }
            cmdText = FilterCommand(cmdText);
            object obj;
            OleDbCommand _OleDbCommand = new OleDbCommand(cmdText, objOleDbConnection, objOleDbTransaction);
            _OleDbCommand.CommandTimeout = 0;
            obj = _OleDbCommand.ExecuteScalar();
            _OleDbCommand.Dispose();
            return obj;
        }

        /// <summary>
        /// Transactional reader. Unlike the other executors it leaves CommandTimeout at the
        /// provider default of 30 seconds, and the caller must close the returned reader.
        /// </summary>
        public OleDbDataReader eTime_ExecuteReaderWithTransaction(string cmdText, OleDbTransaction objOleDbTransaction)
        {
            if (objOleDbConnection == null || objOleDbConnection.State == System.Data.ConnectionState.Closed || objOleDbConnection.State == System.Data.ConnectionState.Broken)
            {
                ConnctToDB();
            }
            cmdText = FilterCommand(cmdText);
            OleDbDataReader objOleDbDataReader;
            OleDbCommand _OleDbCommand = new OleDbCommand(cmdText, objOleDbConnection, objOleDbTransaction);
            objOleDbDataReader = _OleDbCommand.ExecuteReader();
            _OleDbCommand.Dispose();
            return objOleDbDataReader;
        }
        /// <summary>
        /// Transactional form of eTime_FillDataTable, with the same rule for appending the filter.
        /// </summary>
        public void eTime_FillDataTableWithTransaction(string cmdText, string FilterExpression, DataTable objDataTable, OleDbTransaction objOleDbTransaction)
        {
            if (objOleDbConnection == null || objOleDbConnection.State == System.Data.ConnectionState.Closed || objOleDbConnection.State == System.Data.ConnectionState.Broken)
            {
                ConnctToDB();
            }
            // The filter is joined with and when the base text contains the lowercase word where;
            // otherwise where is added. The test is a case-sensitive substring search over the
            // whole text, so an uppercase WHERE counts as absent.
            if (FilterExpression != "" && cmdText.Contains("where"))
                cmdText = cmdText + " and " + FilterExpression;
            else if (FilterExpression != "" && !cmdText.Contains("where"))
                cmdText = cmdText + " where " + FilterExpression;
            cmdText = FilterCommand(cmdText);
            OleDbCommand _OleDbCommand = new OleDbCommand(cmdText, objOleDbConnection, objOleDbTransaction);
            _OleDbCommand.CommandTimeout = 0;
            OleDbDataAdapter objOleDbDataAdapter = new OleDbDataAdapter(_OleDbCommand);
            objOleDbDataAdapter.Fill(objDataTable);
        }
        /// <summary>
        /// Fills the caller's DataTable. Rows are added to the table as it stands rather than
        /// replacing what it already holds.
        /// </summary>
        public void eTime_FillDataTable(string cmdText, string FilterExpression, DataTable objDataTable)
        {
            if (objOleDbConnection == null || objOleDbConnection.State == System.Data.ConnectionState.Closed || objOleDbConnection.State == System.Data.ConnectionState.Broken)
            {
                ConnctToDB();
            }
            // Example: vw_Departments with filter DepartmentId=3 gives ... FROM Departments where
            // RecordStatus=1 and DepartmentId=3. vw_Customers with CustomerId=7 gives SELECT *
            // FROM Customers where CustomerId=7.
            if (FilterExpression != "" && cmdText.Contains("where"))
                cmdText = cmdText + " and " + FilterExpression;
            else if (FilterExpression != "" && !cmdText.Contains("where"))
                cmdText = cmdText + " where " + FilterExpression;
            cmdText = FilterCommand(cmdText);
            OleDbCommand _OleDbCommand = new OleDbCommand(cmdText, objOleDbConnection);
            _OleDbCommand.CommandTimeout = 0;
            OleDbDataAdapter objOleDbDataAdapter = new OleDbDataAdapter(_OleDbCommand);
            objOleDbDataAdapter.Fill(objDataTable);
        }		

        /// <summary>
        /// Like eTime_FillDataTable, but it limits the row count by inserting a TOP clause into the
        /// text. MaxRecords 0 means no limit.
        /// </summary>
        public void eTime_FillDataTableWithMaxRecords(string cmdText, string FilterExpression, DataTable objDataTable, int MaxRecords)
        {
            if (objOleDbConnection == null || objOleDbConnection.State == System.Data.ConnectionState.Closed || objOleDbConnection.State == System.Data.ConnectionState.Broken)
            {
                ConnctToDB();
            }

            if (FilterExpression != "" && cmdText.Contains("where"))
                cmdText = cmdText + " and " + FilterExpression;
            else if (FilterExpression != "" && !cmdText.Contains("where"))
                cmdText = cmdText + " where " + FilterExpression;
            cmdText = FilterCommand(cmdText);

            // The limit is applied after FilterCommand: the whole text is lowercased and top N is
            // inserted after every select. With MaxRecords 50, SELECT * FROM Customers where
            // CustomerId=7 becomes select top 50 * from customers where customerid=7.
            if (MaxRecords != 0)
                cmdText = cmdText.ToLower().Replace("select", "select top " + MaxRecords.ToString());
            OleDbDataAdapter objOleDbDataAdapter = new OleDbDataAdapter(new OleDbCommand(cmdText, objOleDbConnection) { CommandTimeout = 0 });
            // Both branches fill the same way; the limit exists only in the command text built
            // above.
            if (MaxRecords != 0)
            {
                objOleDbDataAdapter.Fill(objDataTable);
            }
            else
                objOleDbDataAdapter.Fill(objDataTable);
        }

        /// <summary>
        /// Builds an INSERT text with inline literals from a map of column name to value. Values
        /// are quoted by FormatTextLiteral, except listed date columns under MS Access or Oracle,
        /// which get #...# from FormatDateLiteral. The text is only built here; it must still go
        /// through an executor that runs FilterCommand. An empty map leaves no comma to trim and
        /// throws ArgumentOutOfRangeException.
        /// </summary>
        protected string generateInsertCommand(string TableName, Hashtable objHashtable)
        {

            //Insert into TableName(field1,field2) values('Value1','Vlaue2');
            string cmdText = string.Empty;
            string field = string.Empty, value = string.Empty;
            field = "Insert into " + TableName + "(";
            bool IsDateTime;

            // Each column and its value are appended in the same pass, so they stay paired even
            // though Hashtable enumeration order is unspecified. Example: {Remarks: it's} on table
            // T gives Insert into T(Remarks) Values('it''s').
            foreach (DictionaryEntry entry in objHashtable)
            {
                field = field + entry.Key.ToString() + ",";
                IsDateTime = false;
                if (Array.IndexOf(strDateTimeFields, entry.Key.ToString()) >= 0)
                {
                    IsDateTime = true;
                }
                // Under SQL Server, date columns take the text branch and are sent as quoted
                // strings, so they carry no # for FilterCommand to rewrite.
                if ((DatabaseType == "MS Access" || DatabaseType == "Oracle") && IsDateTime)
                    value = value + FormatDateLiteral(entry.Value) + ",";
                else
                    value = value + FormatTextLiteral(entry.Value) + ",";
            }
            // Removing from the last comma cuts the trailing separator. For example, Insert into
            // T(A,B, becomes Insert into T(A,B) Values( and 'x','y', becomes 'x','y').
            field = field.Remove(field.LastIndexOf(",")) + ") Values(";
            value = value.Remove(value.LastIndexOf(",")) + ")";
            cmdText = field + value;

            return cmdText;

        }

        /// <summary>
        /// Turns any value into a quoted text literal. Convert.ToString gives empty text for null,
        /// and single quotes are doubled. Under SQL Server or Oracle, each # becomes a concatenated
        /// character code, so FilterCommand's later # rewrite cannot reach it. Example under SQL
        /// Server: A#1 gives 'A'+CHAR(35)+'1'; under MS Access it stays 'A#1'.
        /// </summary>
        private static string FormatTextLiteral(object value)
        {
            string text = Convert.ToString(value).Replace("'", "''");
            if (DatabaseType == "SQL Server")
                text = text.Replace("#", "'+CHAR(35)+'");
            else if (DatabaseType == "Oracle")
                text = text.Replace("#", "'||CHR(35)||'");
            return "'" + text + "'";
        }

        /// <summary>
        /// Wraps a date value as #text#, the form FilterCommand recognises. Text containing # or a
        /// single quote is rejected with FormatException so it cannot end the literal early.
        /// Convert.ToString renders a DateTime in the current culture's format. Under Oracle,
        /// FilterCommand applies the YYYY-MM-DD HH24:MI:SS mask, so the value should already be
        /// text in that layout.
        /// </summary>
        private static string FormatDateLiteral(object value)
        {
            string text = Convert.ToString(value);
            if (text.IndexOf('#') >= 0 || text.IndexOf('\'') >= 0)
                throw new FormatException("Invalid date value.");
            return "#" + text + "#";
        }

        /// <summary>
        /// Besides the conversions noted below, Oracle text also has empty literals turned into a
        /// space, two fixed + concatenations turned into ||, and the first EmployeeId and
        /// DepartmentId IN lists split into OR-joined groups. All rewrites are plain substring
        /// replacements over the whole command, quoted literals included, which is why
        /// FormatTextLiteral encodes # inside values.
        /// </summary>
        public string FilterCommand(string strSQL)
        {
            // Converts date literals written as #value# and boolean literals into the syntax of the current database
            //      SQL Server: 'value', Oracle: To_Date('value','YYYY-MM-DD HH24:MI:SS'), MS Access: unchanged

            if (DatabaseType == "SQL Server")
            {
                // Every # becomes a quote, so #A# becomes 'A', a string that SQL Server converts
                // to the column's date type.
                strSQL = strSQL.Replace("#", "'");

                // Only these exact spellings are converted: =true, =false, =True, =False, ,True,
                // ,False and the three in(...) forms. Other spacing, such as = true, or other
                // casing stays as written.
                strSQL = strSQL.Replace("=true", "=1");
                strSQL = strSQL.Replace("=false", "=0");
                strSQL = strSQL.Replace("=True", "=1");
                strSQL = strSQL.Replace("=False", "=0");

                strSQL = strSQL.Replace(",True", ",1");
                strSQL = strSQL.Replace(",False", ",0");

                strSQL = strSQL.Replace("in(true,false)", "in(1,0)");
                strSQL = strSQL.Replace("in(true)", "in(1)");
                strSQL = strSQL.Replace("in(false)", "in(0)");
            }
            else if (DatabaseType == "Oracle")
            {

                // Example: LogDate between #A# and #B# becomes LogDate  between To_Date('A',
                // 'YYYY-MM-DD HH24:MI:SS') and To_Date('B', 'YYYY-MM-DD HH24:MI:SS'). This line
                // opens the first To_Date, the next line closes it and opens the second, and the
                // final # rewrite closes that one.
                strSQL = strSQL.Replace("between #", " between To_Date('");
                strSQL = strSQL.Replace("# and #", "', 'YYYY-MM-DD HH24:MI:SS') and To_Date('");
                strSQL = strSQL.Replace("between #", ",To_Date('");
                strSQL = strSQL.Replace("# and", "', 'YYYY-MM-DD HH24:MI:SS') and ");
                // The ,#, (#, =# and = # prefixes open a To_Date for a date that follows a comma,
                // bracket or equals sign. For example, an insert tail 'x',#A#) becomes
                // 'x',To_Date('A', 'YYYY-MM-DD HH24:MI:SS')).
                strSQL = strSQL.Replace(",#", ",To_Date('");
                strSQL = strSQL.Replace("(#", "(To_Date('");
                strSQL = strSQL.Replace("=#", "=To_Date('");
                strSQL = strSQL.Replace("= #", "=To_Date('");
                // Runs last among the date rewrites and treats any remaining # as a closing mark.
                // Every opening form must therefore be replaced above, or its # would be closed
                // here instead.
                strSQL = strSQL.Replace("#", "', 'YYYY-MM-DD HH24:MI:SS')");
                // Each quoted literal, with doubled quotes counted as part of it, is matched in
                // turn. Only a literal that is exactly two quotes, the empty string, is replaced
                // with a single space. Oracle treats an empty string literal as NULL, so an empty
                // text value is stored as one space instead.
                strSQL = System.Text.RegularExpressions.Regex.Replace(strSQL, "'(?:[^']|'')*'", literal => literal.Value == "''" ? "' '" : literal.Value);
                // Same boolean conversions as under SQL Server, applied after the date rewrite.
                strSQL = strSQL.Replace("=true", "=1");
                strSQL = strSQL.Replace("=false", "=0");
                strSQL = strSQL.Replace("=True", "=1");
                strSQL = strSQL.Replace("=False", "=0");

                strSQL = strSQL.Replace(",True", ",1");
                strSQL = strSQL.Replace(",False", ",0");

                strSQL = strSQL.Replace("in(true,false)", "in(1,0)");
                strSQL = strSQL.Replace("in(true)", "in(1)");
                strSQL = strSQL.Replace("in(false)", "in(0)");

                // Oracle concatenates with ||, so the two fixed spellings 'Del_'+ and +'-'+ are
                // rewritten. For example, LeaveTypeName+'-'+LeaveTypeCode becomes LeaveTypeName ||
                // '-' || LeaveTypeCode.
                strSQL = strSQL.Replace("'Del_'+", "'Del_' || ");
                strSQL = strSQL.Replace("+'-'+", " || '-' || ");
                // Oracle rejects an IN list longer than 1000 expressions, so the first EmployeeId
                // IN list is split into four groups and rebuilt as an OR of four IN conditions.
                // The list runs from the first EmployeeId in( (or, failing that, EmployeeId in ()
                // to the next closing bracket, so it must hold plain comma-separated values with
                // no nested brackets.
                if (strSQL.Contains("EmployeeId in"))
                {

                    int Startpos;
                    Startpos = strSQL.IndexOf("EmployeeId in(");
                    if (Startpos < 0)
                        Startpos = strSQL.IndexOf("EmployeeId in (");
                    string strFilter = strSQL.Substring(Startpos);
                    // Example: for where Employees.EmployeeId in(5,9,12), strFilter starts at
                    // EmployeeId in(5,9,12) and the split at ) keeps EmployeeId in(5,9,12).
                    // Removing the prefix below leaves EmpIds = 5,9,12.
                    string EmpIds = strFilter.Split(')')[0];

                    EmpIds = EmpIds.Replace("EmployeeId in(", "").Replace("EmployeeId in (", "");
                    string[] EmployeeIdsArray = EmpIds.Split(',');
                    string EmployeeId1 = string.Empty, EmployeeId2 = string.Empty, EmployeeId3 = string.Empty, EmployeeId4 = string.Empty;
                    // Four loops copy consecutive slices of the array into four comma-terminated
                    // strings, starting at position 0 and ending at position 3200. Positions past
                    // the array length are skipped, so with three ids only EmployeeId1 is filled,
                    // as 5,9,12, and the other three stay empty.
                    for (int EmpCount = 0; EmpCount <= 800; EmpCount++)
                    {
                        if (EmployeeIdsArray.Length >= EmpCount + 1)
                        {
                            EmployeeId1 = EmployeeId1 + EmployeeIdsArray[EmpCount] + ",";
                        }
                    }
                    for (int EmpCount = 800; EmpCount <= 1600; EmpCount++)
                    {
                        if (EmployeeIdsArray.Length >= EmpCount + 1)
                        {
                            EmployeeId2 = EmployeeId2 + EmployeeIdsArray[EmpCount] + ",";
                        }
                    }
                    for (int EmpCount = 1600; EmpCount <= 2400; EmpCount++)
                    {
                        if (EmployeeIdsArray.Length >= EmpCount + 1)
                        {
                            EmployeeId3 = EmployeeId3 + EmployeeIdsArray[EmpCount] + ",";
                        }
                    }
                    for (int EmpCount = 2400; EmpCount <= 3200; EmpCount++)
                    {
                        if (EmployeeIdsArray.Length >= EmpCount + 1)
                        {
                            EmployeeId4 = EmployeeId4 + EmployeeIdsArray[EmpCount] + ",";
                        }
                    }


                    string InEmployeeIds = string.Empty;

                    // Picks the column prefix for the rebuilt conditions from the first matching
                    // form, in this order, and appends 0 so every group, even an empty one, is a
                    // non-empty list. In the example, EmployeeId1 becomes Employees.EmployeeId
                    // in(5,9,12,0) and EmployeeId2 to 4 become Employees.EmployeeId in(0).
                    if (strSQL.Contains("MultiShiftAttendanceLogs.EmployeeId in"))
                        EmployeeId1 = "MultiShiftAttendanceLogs.EmployeeId in(" + EmployeeId1 + "0)";
                    else if (strSQL.Contains("AttendanceLogs.EmployeeId in"))
                        EmployeeId1 = "AttendanceLogs.EmployeeId in(" + EmployeeId1 + "0)";
                    else if (strSQL.Contains("Employees.EmployeeId in"))
                        EmployeeId1 = "Employees.EmployeeId in(" + EmployeeId1 + "0)";
                    else if (strSQL.Contains("MultiShiftEmployeeShift.EmployeeId in"))
                        EmployeeId1 = "MultiShiftEmployeeShift.EmployeeId in(" + EmployeeId1 + "0)";
                    else if (strSQL.Contains("EmployeeId in"))
                        EmployeeId1 = "EmployeeId in(" + EmployeeId1 + "0)";

                    if (strSQL.Contains("MultiShiftAttendanceLogs.EmployeeId in"))
                        EmployeeId2 = "MultiShiftAttendanceLogs.EmployeeId in(" + EmployeeId2 + "0)";
                    else if (strSQL.Contains("AttendanceLogs.EmployeeId in"))
                        EmployeeId2 = "AttendanceLogs.EmployeeId in(" + EmployeeId2 + "0)";
                    else if (strSQL.Contains("Employees.EmployeeId in"))
                        EmployeeId2 = "Employees.EmployeeId in(" + EmployeeId2 + "0)";
                    else if (strSQL.Contains("MultiShiftEmployeeShift.EmployeeId in"))
                        EmployeeId2 = "MultiShiftEmployeeShift.EmployeeId in(" + EmployeeId2 + "0)";
                    else if (strSQL.Contains("EmployeeId in"))
                        EmployeeId2 = "EmployeeId in(" + EmployeeId2 + "0)";

                    if (strSQL.Contains("MultiShiftAttendanceLogs.EmployeeId in"))
                        EmployeeId3 = "MultiShiftAttendanceLogs.EmployeeId in(" + EmployeeId3 + "0)";
                    else if (strSQL.Contains("AttendanceLogs.EmployeeId in"))
                        EmployeeId3 = "AttendanceLogs.EmployeeId in(" + EmployeeId3 + "0)";
                    else if (strSQL.Contains("Employees.EmployeeId in"))
                        EmployeeId3 = "Employees.EmployeeId in(" + EmployeeId3 + "0)";
                    else if (strSQL.Contains("MultiShiftEmployeeShift.EmployeeId in"))
                        EmployeeId3 = "MultiShiftEmployeeShift.EmployeeId in(" + EmployeeId3 + "0)";
                    else if (strSQL.Contains("EmployeeId in"))
                        EmployeeId3 = "EmployeeId in(" + EmployeeId3 + "0)";

                    if (strSQL.Contains("MultiShiftAttendanceLogs.EmployeeId in"))
                        EmployeeId4 = "MultiShiftAttendanceLogs.EmployeeId in(" + EmployeeId4 + "0)";
                    else if (strSQL.Contains("AttendanceLogs.EmployeeId in"))
                        EmployeeId4 = "AttendanceLogs.EmployeeId in(" + EmployeeId4 + "0)";
                    else if (strSQL.Contains("Employees.EmployeeId in"))
                        EmployeeId4 = "Employees.EmployeeId in(" + EmployeeId4 + "0)";
                    else if (strSQL.Contains("MultiShiftEmployeeShift.EmployeeId in"))
                        EmployeeId4 = "MultiShiftEmployeeShift.EmployeeId in(" + EmployeeId4 + "0)";
                    else if (strSQL.Contains("EmployeeId in"))
                        EmployeeId4 = "EmployeeId in(" + EmployeeId4 + "0)";

                    // Example result: (Employees.EmployeeId in(5,9,12,0) or Employees.EmployeeId
                    // in(0) or Employees.EmployeeId in(0) or Employees.EmployeeId in(0)). The
                    // brackets make the OR act as one condition next to other and terms.
                    InEmployeeIds = "(" + EmployeeId1 + " or " + EmployeeId2 + " or " + EmployeeId3 + " or " + EmployeeId4 + ")";
                    // The original list is replaced in its qualified forms first and its bare form
                    // last. In the example, Employees.EmployeeId in(5,9,12) matches the third
                    // replacement; the bare replacement then finds nothing, because each inserted
                    // group ends in ,0). Every occurrence with the same id list is replaced, not
                    // only the first.
                    if (strSQL.IndexOf("EmployeeId in(") > 0)
                        strSQL = strSQL.Replace("MultiShiftAttendanceLogs.EmployeeId in(" + EmpIds + ")", InEmployeeIds).Replace("AttendanceLogs.EmployeeId in(" + EmpIds + ")", InEmployeeIds).Replace("Employees.EmployeeId in(" + EmpIds + ")", InEmployeeIds).Replace("MultiShiftEmployeeShift.EmployeeId in(" + EmpIds + ")", InEmployeeIds).Replace("EmployeeId in(" + EmpIds + ")", InEmployeeIds);
                    else if (strSQL.IndexOf("EmployeeId in (") > 0)
                        strSQL = strSQL.Replace("MultiShiftAttendanceLogs.EmployeeId in (" + EmpIds + ")", InEmployeeIds).Replace("AttendanceLogs.EmployeeId in (" + EmpIds + ")", InEmployeeIds).Replace("Employees.EmployeeId in (" + EmpIds + ")", InEmployeeIds).Replace("MultiShiftEmployeeShift.EmployeeId in (" + EmpIds + ")", InEmployeeIds).Replace("EmployeeId in (" + EmpIds + ")", InEmployeeIds);
                }
                // The same splitting is applied to the first DepartmentId IN list, using DeptIds
                // and the DepartmentId1 to 4 groups. It works on the text already rewritten for
                // EmployeeId.
                if (strSQL.Contains("DepartmentId in"))
                {

                    int Startpos;
                    Startpos = strSQL.IndexOf("DepartmentId in(");
                    if (Startpos < 0)
                        Startpos = strSQL.IndexOf("DepartmentId in (");
                    string strFilter = strSQL.Substring(Startpos);
                    string DeptIds = strFilter.Split(')')[0];

                    DeptIds = DeptIds.Replace("DepartmentId in(", "").Replace("DepartmentId in (", "");
                    string[] DepartmentIdsArray = DeptIds.Split(',');
                    string DepartmentId1 = string.Empty, DepartmentId2 = string.Empty, DepartmentId3 = string.Empty, DepartmentId4 = string.Empty;
                    for (int EmpCount = 0; EmpCount <= 800; EmpCount++)
                    {
                        if (DepartmentIdsArray.Length >= EmpCount + 1)
                        {
                            DepartmentId1 = DepartmentId1 + DepartmentIdsArray[EmpCount] + ",";
                        }
                    }
                    for (int EmpCount = 800; EmpCount <= 1600; EmpCount++)
                    {
                        if (DepartmentIdsArray.Length >= EmpCount + 1)
                        {
                            DepartmentId2 = DepartmentId2 + DepartmentIdsArray[EmpCount] + ",";
                        }
                    }
                    for (int EmpCount = 1600; EmpCount <= 2400; EmpCount++)
                    {
                        if (DepartmentIdsArray.Length >= EmpCount + 1)
                        {
                            DepartmentId3 = DepartmentId3 + DepartmentIdsArray[EmpCount] + ",";
                        }
                    }
                    for (int EmpCount = 2400; EmpCount <= 3200; EmpCount++)
                    {
                        if (DepartmentIdsArray.Length >= EmpCount + 1)
                        {
                            DepartmentId4 = DepartmentId4 + DepartmentIdsArray[EmpCount] + ",";
                        }
                    }
                    string InDepartmentIds = string.Empty;


                    // The prefix comes from the first matching form. For example, where
                    // Departments.DepartmentId in(3,4) gives DepartmentId1 =
                    // Departments.DepartmentId in(3,4,0), and the other groups become
                    // Departments.DepartmentId in(0).
                    if (strSQL.Contains("AttendanceLogs.DepartmentId in"))
                        DepartmentId1 = "AttendanceLogs.DepartmentId in(" + DepartmentId1 + "0)";
                    else if (strSQL.Contains("Departments.DepartmentId in"))
                        DepartmentId1 = "Departments.DepartmentId in(" + DepartmentId1 + "0)";
                    else if (strSQL.Contains("MultiShiftAttendanceLogs.DepartmentId in"))
                        DepartmentId1 = "MultiShiftAttendanceLogs.DepartmentId in(" + DepartmentId1 + "0)";
                    else if (strSQL.Contains("MultiShiftDepartmentShift.DepartmentId in"))
                        DepartmentId1 = "MultiShiftDepartmentShift.DepartmentId in(" + DepartmentId1 + "0)";
                    else if (strSQL.Contains("DepartmentId in"))
                        DepartmentId1 = "DepartmentId in(" + DepartmentId1 + "0)";

                    if (strSQL.Contains("AttendanceLogs.DepartmentId in"))
                        DepartmentId2 = "AttendanceLogs.DepartmentId in(" + DepartmentId2 + "0)";
                    else if (strSQL.Contains("Departments.DepartmentId in"))
                        DepartmentId2 = "Departments.DepartmentId in(" + DepartmentId2 + "0)";
                    else if (strSQL.Contains("MultiShiftAttendanceLogs.DepartmentId in"))
                        DepartmentId2 = "MultiShiftAttendanceLogs.DepartmentId in(" + DepartmentId2 + "0)";
                    else if (strSQL.Contains("MultiShiftDepartmentShift.DepartmentId in"))
                        DepartmentId2 = "MultiShiftDepartmentShift.DepartmentId in(" + DepartmentId2 + "0)";
                    else if (strSQL.Contains("DepartmentId in"))
                        DepartmentId2 = "DepartmentId in(" + DepartmentId2 + "0)";

                    if (strSQL.Contains("AttendanceLogs.DepartmentId in"))
                        DepartmentId3 = "AttendanceLogs.DepartmentId in(" + DepartmentId3 + "0)";
                    else if (strSQL.Contains("Departments.DepartmentId in"))
                        DepartmentId3 = "Departments.DepartmentId in(" + DepartmentId3 + "0)";
                    else if (strSQL.Contains("MultiShiftAttendanceLogs.DepartmentId in"))
                        DepartmentId3 = "MultiShiftAttendanceLogs.DepartmentId in(" + DepartmentId3 + "0)";
                    else if (strSQL.Contains("MultiShiftDepartmentShift.DepartmentId in"))
                        DepartmentId3 = "MultiShiftDepartmentShift.DepartmentId in(" + DepartmentId3 + "0)";
                    else if (strSQL.Contains("DepartmentId in"))
                        DepartmentId3 = "DepartmentId in(" + DepartmentId3 + "0)";

                    if (strSQL.Contains("AttendanceLogs.DepartmentId in"))
                        DepartmentId4 = "AttendanceLogs.DepartmentId in(" + DepartmentId4 + "0)";
                    else if (strSQL.Contains("Departments.DepartmentId in"))
                        DepartmentId4 = "Departments.DepartmentId in(" + DepartmentId4 + "0)";
                    else if (strSQL.Contains("MultiShiftAttendanceLogs.DepartmentId in"))
                        DepartmentId4 = "MultiShiftAttendanceLogs.DepartmentId in(" + DepartmentId4 + "0)";
                    else if (strSQL.Contains("MultiShiftDepartmentShift.DepartmentId in"))
                        DepartmentId4 = "MultiShiftDepartmentShift.DepartmentId in(" + DepartmentId4 + "0)";
                    else if (strSQL.Contains("DepartmentId in"))
                        DepartmentId4 = "DepartmentId in(" + DepartmentId4 + "0)";

                    // OR-joins the four department groups inside brackets, then replaces the
                    // original list in the same qualified-first order as the employee rewrite.
                    InDepartmentIds = "(" + DepartmentId1 + " or " + DepartmentId2 + " or " + DepartmentId3 + " or " + DepartmentId4 + ")";
                    if (strSQL.IndexOf("DepartmentId in(") > 0)
                        strSQL = strSQL.Replace("AttendanceLogs.DepartmentId in(" + DeptIds + ")", InDepartmentIds).Replace("Departments.DepartmentId in(" + DeptIds + ")", InDepartmentIds).Replace("MultiShiftAttendanceLogs.DepartmentId in(" + DeptIds + ")", InDepartmentIds).Replace("MultiShiftDepartmentShift.DepartmentId in(" + DeptIds + ")", InDepartmentIds).Replace("DepartmentId in(" + DeptIds + ")", InDepartmentIds);
                    else if (strSQL.IndexOf("DepartmentId in (") > 0)
                        strSQL = strSQL.Replace("AttendanceLogs.DepartmentId in (" + DeptIds + ")", InDepartmentIds).Replace("Departments.DepartmentId in (" + DeptIds + ")", InDepartmentIds).Replace("MultiShiftAttendanceLogs.DepartmentId in (" + DeptIds + ")", InDepartmentIds).Replace("MultiShiftDepartmentShift.DepartmentId in (" + DeptIds + ")", InDepartmentIds).Replace("DepartmentId in (" + DeptIds + ")", InDepartmentIds);

                }



            }
            return strSQL;
        }
        /// <summary>
        /// Builds an UPDATE text with inline literals. Each map entry becomes column=literal under
        /// the same date and text rules as generateInsertCommand, and a non-empty FilterExpression
        /// is added verbatim after Where. Example: {Status: Active} on Employees with filter
        /// EmployeeId=5 gives Update Employees Set Status='Active' Where EmployeeId=5. An empty map
        /// throws ArgumentOutOfRangeException at the comma trim; an empty filter adds no Where, so
        /// every row is updated.
        /// </summary>
        protected string generateUpdateCommand(string TableName, Hashtable objHashtable, string FilterExpression)
        {

            string cmdText = string.Empty;
            bool IsDateTime;

            foreach (DictionaryEntry entry in objHashtable)
            {
                IsDateTime = false;
                if (Array.IndexOf(strDateTimeFields, entry.Key.ToString()) >= 0)
                {
                    IsDateTime = true;
                }
                if ((DatabaseType == "MS Access" || DatabaseType == "Oracle") && IsDateTime)
                    cmdText = cmdText + entry.Key.ToString() + "=" + FormatDateLiteral(entry.Value) + ",";
                else
                    cmdText = cmdText + entry.Key.ToString() + "=" + FormatTextLiteral(entry.Value) + ",";

            }
            cmdText = "Update " + TableName + " Set " + cmdText;
            cmdText = cmdText.Remove(cmdText.LastIndexOf(","));
            if (FilterExpression != "")
            {
                cmdText = cmdText + " Where " + FilterExpression;
            }

            return cmdText;

        }

        protected void ExecuteInsertParametrizeCommand(string TableName, Hashtable objHashtable)
        {
            if (objOleDbConnection.State == System.Data.ConnectionState.Closed || objOleDbConnection.State == System.Data.ConnectionState.Broken)
            {
                ConnctToDB();
            }
            string cmdText = string.Empty, field = string.Empty, value = string.Empty;
            field = "Insert into " + TableName + "(";
            // Example: {A: 1, B: x} on T gives Insert into T(A,B) Values(@A,@B), with the columns
            // in whatever order the table enumerates.
            foreach (DictionaryEntry entry in objHashtable)
            {
                field = field + entry.Key.ToString() + ",";
                value = value + "@" + entry.Key.ToString() + ",";
            }
            field = field.Remove(field.LastIndexOf(",")) + ") Values(";
            value = value.Remove(value.LastIndexOf(",")) + ")";
            cmdText = field + value;

            OleDbCommand _OleDbCommand = new OleDbCommand(cmdText, objOleDbConnection);
            foreach (DictionaryEntry entry in objHashtable)
            {
                // A parameter carries the value itself: no quotes or # around it.
                _OleDbCommand.Parameters.AddWithValue("@" + entry.Key.ToString(), entry.Value);
            }
            // Runs outside any transaction and without FilterCommand; the bound values need no
            // literal formatting, and the affected row count is discarded.
            _OleDbCommand.ExecuteNonQuery();
        }

        /// <summary>
        /// Parameterized UPDATE: objHashtable supplies the SET columns and objFilterHashtable the
        /// equality conditions, joined with and. Both the text and the parameters list SET entries
        /// before filter entries, which is the order positional binding needs. At least one filter
        /// entry is required, so that a trailing and exists to be trimmed.
        /// </summary>
        protected void ExecuteUpdateParametrizeCommand(string TableName, Hashtable objHashtable, Hashtable objFilterHashtable)
        {
            if (objOleDbConnection.State == System.Data.ConnectionState.Closed || objOleDbConnection.State == System.Data.ConnectionState.Broken)
            {
                ConnctToDB();
            }

            string cmdText = string.Empty;
            foreach (DictionaryEntry entry in objHashtable)
            {
                // Example: {Status: s} gives Status=@Status, followed by a comma that is removed
                // below.
                cmdText = cmdText + entry.Key.ToString() + "=@" + entry.Key.ToString() + ",";
            }
            cmdText = "Update " + TableName + " Set " + cmdText;
            cmdText = cmdText.Remove(cmdText.LastIndexOf(","));
            foreach (DictionaryEntry entry in objFilterHashtable)
            {
                // Where is inserted only before the first condition, detected by the text already
                // containing Where with spaces around it, and each condition ends in and. Example:
                // filter {EmployeeId: e} yields Update Employees Set Status=@Status Where
                // EmployeeId=@EmployeeId and followed by a space.
                cmdText = cmdText + (cmdText.Contains(" Where ") ? "" : " Where ") + entry.Key.ToString() + "=@" + entry.Key.ToString() + " and ";
            }
            // Cuts the text at the last and, dropping the connector left after the final
            // condition; the text then ends in EmployeeId=@EmployeeId followed by a space.
            cmdText = cmdText.Remove(cmdText.LastIndexOf("and"));
            OleDbCommand _OleDbCommand = new OleDbCommand(cmdText, objOleDbConnection);
            foreach (DictionaryEntry entry in objHashtable)
            {
                // A parameter carries the value itself: no quotes or # around it.
                _OleDbCommand.Parameters.AddWithValue("@" + entry.Key.ToString(), entry.Value);
            }
            // Filter parameters are added after all SET parameters, matching the order in which
            // their placeholders appear in the text.
            foreach (DictionaryEntry entry in objFilterHashtable)
            {
                _OleDbCommand.Parameters.AddWithValue("@" + entry.Key.ToString(), entry.Value);
            }
            // Runs outside any transaction and without FilterCommand; the affected row count is
            // discarded.
            _OleDbCommand.ExecuteNonQuery();
        }
    }
}
