/*
 * Carries one employee's full record as a single object: int ids for company, department,
 * category, shift group and shift roster, and string fields for codes, personal and contact data,
 * login and notification settings, plus the names of the related company, department and category.
 * Each property is a plain get/set over its own private field, with no validation, conversion or
 * change tracking, so the object returns exactly what the code that fills it wrote.
 */
namespace eTimeMate_Library.ClassObj
{
    public class EmployeeAllDetails
    {
        /// <summary>
        /// Ints default to 0 on a new object, so an EmployeeId that was never set cannot be told
        /// apart from one set to 0.
        /// </summary>
        private int _EmployeeId;
        public int EmployeeId
        {
            get { return _EmployeeId; }
            set { _EmployeeId = value; }
        }
        /// <summary>
        /// CompanyId, DepartmentId, CategoryId, ShiftGroupId and ShiftRosterId are bare ints;
        /// nothing here checks that they refer to existing rows or agree with the CompanySName,
        /// DepartmentSName or CategorySName strings further down.
        /// </summary>
        private int _CompanyId;
        public int CompanyId
        {
            get { return _CompanyId; }
            set { _CompanyId = value; }
        }
        private int _DepartmentId;
        public int DepartmentId
        {
            get { return _DepartmentId; }
            set { _DepartmentId = value; }
        }
        private int _CategoryId;
        public int CategoryId
        {
            get { return _CategoryId; }
            set { _CategoryId = value; }
        }
        private int _ShiftGroupId;
        public int ShiftGroupId
        {
            get { return _ShiftGroupId; }
            set { _ShiftGroupId = value; }
        }
        private int _ShiftRosterId;
        public int ShiftRosterId
        {
            get { return _ShiftRosterId; }
            set { _ShiftRosterId = value; }
        }
        /// <summary>
        /// Strings default to null, not empty, until set; callers that concatenate or trim them
        /// must allow for that.
        /// </summary>
        private string _EmployeeName;
        public string EmployeeName
        {
            get { return _EmployeeName; }
            set { _EmployeeName = value; }
        }
        /// <summary>
        /// EmployeeCode, StringCode and NumericCode are three independent strings; setting one
        /// neither updates nor derives the others.
        /// </summary>
        private string _EmployeeCode;
        public string EmployeeCode
        {
            get { return _EmployeeCode; }
            set { _EmployeeCode = value; }
        }
        private string _StringCode;
        public string StringCode
        {
            get { return _StringCode; }
            set { _StringCode = value; }
        }
        /// <summary>
        /// NumericCode is a string, so leading zeros and non-digit input are kept as given.
        /// </summary>
        private string _NumericCode;
        public string NumericCode
        {
            get { return _NumericCode; }
            set { _NumericCode = value; }
        }
        private string _Gender;
        public string Gender
        {
            get { return _Gender; }
            set { _Gender = value; }
        }
        private string _Designation;
        public string Designation
        {
            get { return _Designation; }
            set { _Designation = value; }
        }
        /// <summary>
        /// The device-side code and the RFID number are stored apart from EmployeeCode and are not
        /// checked against it.
        /// </summary>
        private string _EmployeeCodeInDevice;
        public string EmployeeCodeInDevice
        {
            get { return _EmployeeCodeInDevice; }
            set { _EmployeeCodeInDevice = value; }
        }
        private string _EmployeeRFIDNumber;
        public string EmployeeRFIDNumber
        {
            get { return _EmployeeRFIDNumber; }
            set { _EmployeeRFIDNumber = value; }
        }
        private string _EmployementType;
        public string EmployementType
        {
            get { return _EmployementType; }
            set { _EmployementType = value; }
        }
        /// <summary>
        /// Status is free text; this class defines no set of allowed values.
        /// </summary>
        private string _Status;
        public string Status
        {
            get { return _Status; }
            set { _Status = value; }
        }
        private string _EmployeeDevicePassword;
        public string EmployeeDevicePassword
        {
            get { return _EmployeeDevicePassword; }
            set { _EmployeeDevicePassword = value; }
        }
        private string _EmployeeDeviceGroup;
        public string EmployeeDeviceGroup
        {
            get { return _EmployeeDeviceGroup; }
            set { _EmployeeDeviceGroup = value; }
        }
        private string _FatherName;
        public string FatherName
        {
            get { return _FatherName; }
            set { _FatherName = value; }
        }
        private string _MotherName;
        public string MotherName
        {
            get { return _MotherName; }
            set { _MotherName = value; }
        }
        private string _ResidentialAddress;
        public string ResidentialAddress
        {
            get { return _ResidentialAddress; }
            set { _ResidentialAddress = value; }
        }
        private string _PermanentAddress;
        public string PermanentAddress
        {
            get { return _PermanentAddress; }
            set { _PermanentAddress = value; }
        }
        private string _ContactNo;
        public string ContactNo
        {
            get { return _ContactNo; }
            set { _ContactNo = value; }
        }
        private string _Email;
        public string Email
        {
            get { return _Email; }
            set { _Email = value; }
        }
        /// <summary>
        /// DOB, DOJ, DOR and DOC are strings rather than DateTime, so no parsing, format or order
        /// between them is enforced here; a value written in one culture's format comes back
        /// unchanged.
        /// </summary>
        private string _DOB;
        public string DOB
        {
            get { return _DOB; }
            set { _DOB = value; }
        }
        private string _DOJ;
        public string DOJ
        {
            get { return _DOJ; }
            set { _DOJ = value; }
        }
        private string _DOR;
        public string DOR
        {
            get { return _DOR; }
            set { _DOR = value; }
        }
        private string _DOC;
        public string DOC
        {
            get { return _DOC; }
            set { _DOC = value; }
        }
        private string _PlaceOfBirth;
        public string PlaceOfBirth
        {
            get { return _PlaceOfBirth; }
            set { _PlaceOfBirth = value; }
        }
        /// <summary>
        /// Nomenee1 and Nomenee2 are two fixed slots; this object has no place for a third.
        /// </summary>
        private string _Nomenee1;
        public string Nomenee1
        {
            get { return _Nomenee1; }
            set { _Nomenee1 = value; }
        }
        private string _Nomenee2;
        public string Nomenee2
        {
            get { return _Nomenee2; }
            set { _Nomenee2 = value; }
        }
        private string _Remarks;
        public string Remarks
        {
            get { return _Remarks; }
            set { _Remarks = value; }
        }
        private string _Location;
        public string Location
        {
            get { return _Location; }
            set { _Location = value; }
        }
        private string _BloodGroup;
        public string BloodGroup
        {
            get { return _BloodGroup; }
            set { _BloodGroup = value; }
        }
        private string _WorkPlace;
        public string WorkPlace
        {
            get { return _WorkPlace; }
            set { _WorkPlace = value; }
        }
        private string _ExtensionNo;
        public string ExtensionNo
        {
            get { return _ExtensionNo; }
            set { _ExtensionNo = value; }
        }
        /// <summary>
        /// LoginName and LoginPassword are held as ordinary strings with the rest of the record,
        /// set and returned unchanged.
        /// </summary>
        private string _LoginName;
        public string LoginName
        {
            get { return _LoginName; }
            set { _LoginName = value; }
        }
        private string _LoginPassword;
        public string LoginPassword
        {
            get { return _LoginPassword; }
            set { _LoginPassword = value; }
        }
        private string _Grade;
        public string Grade
        {
            get { return _Grade; }
            set { _Grade = value; }
        }
        private string _Team;
        public string Team
        {
            get { return _Team; }
            set { _Team = value; }
        }
        /// <summary>
        /// IsRecieveNotification is a string, not a bool, so how true and false are written is left
        /// to the code that fills it.
        /// </summary>
        private string _IsRecieveNotification;
        public string IsRecieveNotification
        {
            get { return _IsRecieveNotification; }
            set { _IsRecieveNotification = value; }
        }
        private string _HolidayGroup;
        public string HolidayGroup
        {
            get { return _HolidayGroup; }
            set { _HolidayGroup = value; }
        }
        /// <summary>
        /// DepartmentSName, CompanySName, CompanyFName and CategorySName are separate copies of
        /// related data; they are not refreshed when the matching id property changes.
        /// </summary>
        private string _DepartmentSName;
        public string DepartmentSName
        {
            get { return _DepartmentSName; }
            set { _DepartmentSName = value; }
        }
        /// <summary>
        /// LastModifiedBy is only what a caller writes; no setter here stamps it automatically.
        /// </summary>
        private string _LastModifiedBy;
        public string LastModifiedBy
        {
            get { return _LastModifiedBy; }
            set { _LastModifiedBy = value; }
        }
        private string _CompanySName;

        public string CompanySName
        {
            get { return _CompanySName; }
            set { _CompanySName = value; }
        }
         /// <summary>
         /// CompanyFName is kept beside CompanySName as its own value; neither is derived from the
         /// other.
         /// </summary>
         private string _CompanyFName;

        public string CompanyFName
        {
            get { return _CompanyFName; }
            set { _CompanyFName = value; }
        }
        private string _CategorySName;

        public string CategorySName
        {
            get { return _CategorySName; }
            set { _CategorySName = value; }
        }
    }
}
