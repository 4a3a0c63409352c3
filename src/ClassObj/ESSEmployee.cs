/*
 * Holds one employee's record as plain get/set properties, each backed by its own private field,
 * with no validation, conversion or side effects. Identifiers for company, department, category,
 * shift group and shift rotation are integers. Short names, dates, codes and contact details are
 * strings, stored and returned unchanged. Two collection properties carry related people: an
 * ArrayList of reporting employees and a Hashtable of reporting managers. Nothing runs on
 * construction, so every numeric field starts at 0 and every string and collection starts at null
 * until a caller sets it.
 */
using System;
using System.Collections;


namespace eTimeMate_Library.ClassObj
{
        public class ESSEmployee
        {
            /// <summary>
            /// Integer keys default to 0 until assigned, and the class never checks that they match
            /// existing records.
            /// </summary>
            private Int32 _EmployeeId;
            private Int32 _CompanyId;
            /// <summary>
            /// The short names are stored separately from the matching id fields, so a caller who
            /// changes an id must also update its name to keep the two consistent.
            /// </summary>
            private string _CompanySName;
            private Int32 _DepartmentId;
            private string _DepartmentSName;
            private Int32 _CategoryId;
            private string _CategorySName;
            /// <summary>
            /// Declared as int while the property exposes Int32; both name the same 32-bit type, so
            /// nothing is converted between them.
            /// </summary>
            private int _ShiftGroupId;
            private int _ShiftRotationMasterId;
            /// <summary>
            /// Held as a string, unlike the integer id fields above, so whatever form the caller
            /// stores comes back exactly as given.
            /// </summary>
            private string _ReportTo;
            private String _EmployeeName;
            private String _EmployeeCode;
            /// <summary>
            /// StringCode and NumericCode are independent of EmployeeCode; the class never builds
            /// one from the others, so callers must keep them in step themselves.
            /// </summary>
            private String _StringCode;
            private String _NumericCode;
            private String _Gender;
            private String _Designation;
            private String _EmployeeCodeInDevice;
            private String _EmployeeRFIDNumber;
            private String _EmployementType;
            private String _Status;
            private String _EmployeeDevicePassword;
            private String _EmployeeDeviceGroup;
            private String _FatherName;
            private String _MotherName;
            private String _ResidentialAddress;
            private String _PermanentAddress;
            private String _ContactNo;
            private String _Email;
            /// <summary>
            /// Date fields are strings, not DateTime, so no parsing or format check happens here,
            /// and an empty or malformed value is kept as is.
            /// </summary>
            private String _DOB;
            private String _DOJ;
            private String _DOR;
            private String _DOC;
            private String _PlaceOfBirth;
            private String _Nomenee1;
            private String _Nomenee2;
            private string _ShiftType;
            private String _Remarks;
            private String _Location;
            private string _BloodGroup;
            private String _WorkPlace;
            private String _ExtensionNo;
            private string _LoginName;
            private string _LoginPassword;
            private string _Grade;
            private string _Team;
            /// <summary>
            /// An Int32 rather than a bool, so any integer can be stored; the class attaches no
            /// meaning to particular values.
            /// </summary>
            private Int32 _IsRecieveNotification;
            private string _HolidayGroup;
            
            private string _LastModifiedBy;
            private string _OfficialPhone;
            private string _OfficialMobile;
            private string _PersonaleMailID;
            /// <summary>
            /// The setters keep the given reference rather than a copy, so later changes the caller
            /// makes to that ArrayList or Hashtable show through these properties.
            /// </summary>
            private ArrayList _ReportingEmployees;
            private Hashtable _ReportingManagers;



           
        /// <summary>
        /// Getter and setter pass straight through to the backing field; each property below
        /// follows the same pattern.
        /// </summary>
        public Int32 EmployeeId
        {
            get { return _EmployeeId; }
            set { _EmployeeId = value; }
         }

        public Int32 CompanyId
        {
            get { return _CompanyId; }
            set { _CompanyId = value; }
         }

        public Int32 DepartmentId
        {
            get { return _DepartmentId; }
            set { _DepartmentId = value; }
        }

        public Int32 CategoryId
        {
            get { return _CategoryId; }
            set { _CategoryId = value; }
        }

        public Int32 ShiftGroupId
        {
            get { return _ShiftGroupId; }
            set { _ShiftGroupId = value; }
        }

        public Int32 ShiftRotationMasterId
        {
            get { return _ShiftRotationMasterId; }
            set { _ShiftRotationMasterId = value; }
        }

        public string ReportTo
        {
            get { return _ReportTo; }
            set { _ReportTo = value; }
        }

        /// <summary>
        /// The property type String and the field type string are the same type, so the value
        /// passes through unchanged.
        /// </summary>
        public String CompanySName
        {
            get { return _CompanySName; }
            set { _CompanySName = value; }
        }

        public String DepartmentSName
        {
            get { return _DepartmentSName; }
            set { _DepartmentSName = value; }
        }

        public String CategorySName
        {
            get { return _CategorySName; }
            set { _CategorySName = value; }
        }

        public String EmployeeName
        {
            get { return _EmployeeName; }
            set { _EmployeeName = value; }
        }

        public String EmployeeCode
        {
            get { return _EmployeeCode; }
            set { _EmployeeCode = value; }
        }

        public String StringCode
        {
            get { return _StringCode; }
            set { _StringCode = value; }
        }

        public String NumericCode
        {
            get { return _NumericCode; }
            set { _NumericCode = value; }
        }

        public String Gender
        {
            get { return _Gender; }
            set { _Gender = value; }
        }

        public String Designation
        {
            get { return _Designation; }
            set { _Designation = value; }
         }

        public String ShiftType
        {
            get { return _ShiftType; }
            set { _ShiftType = value; }
        }

        public String EmployeeCodeInDevice
        {
            get { return _EmployeeCodeInDevice; }
            set { _EmployeeCodeInDevice = value; }
        }

        public String EmployeeRFIDNumber
        {
            get { return _EmployeeRFIDNumber; }
            set { _EmployeeRFIDNumber = value; }
        }

        public String EmployementType
        {
            get { return _EmployementType; }
            set { _EmployementType = value; }
        }

        public String Status
        {
            get { return _Status; }
            set { _Status = value; }
        }

        public String EmployeeDevicePassword
        {
            get { return _EmployeeDevicePassword; }
            set { _EmployeeDevicePassword = value; }
        }

        public String EmployeeDeviceGroup
        {
            get { return _EmployeeDeviceGroup; }
            set { _EmployeeDeviceGroup = value; }
        }

        public String FatherName
        {
            get { return _FatherName; }
            set { _FatherName = value; }
        }

        public String MotherName
        {
            get { return _MotherName; }
            set { _MotherName = value; }
        }

        public String ResidentialAddress
        {
            get { return _ResidentialAddress; }
            set { _ResidentialAddress = value; }
        }

        public String PermanentAddress
        {
            get { return _PermanentAddress; }
            set { _PermanentAddress = value; }
        }

        public String ContactNo
        {
            get { return _ContactNo; }
            set { _ContactNo = value; }
        }

        public String Email
        {
            get { return _Email; }
            set { _Email = value; }
        }

        /// <summary>
        /// Returns the raw stored string, so any caller that compares or sorts these dates has to
        /// parse them first.
        /// </summary>
        public String DOB
        {
            get { return _DOB; }
            set { _DOB = value; }
        }

        public String DOJ
        {
            get { return _DOJ; }
            set { _DOJ = value; }
        }

        public String DOR
        {
            get { return _DOR; }
            set { _DOR = value; }
        }

        public String DOC
        {
            get { return _DOC; }
            set { _DOC = value; }
        }

        public String PlaceOfBirth
        {
            get { return _PlaceOfBirth; }
            set { _PlaceOfBirth = value; }
        }

        public String Nomenee1
        {
            get { return _Nomenee1; }
            set { _Nomenee1 = value; }
        }

        public String Nomenee2
        {
            get { return _Nomenee2; }
            set { _Nomenee2 = value; }
        }

        public String Remarks
        {
            get { return _Remarks; }
            set { _Remarks = value; }
        }

        public String Location
        {
            get { return _Location; }
            set { _Location = value; }
        }

        public String BloodGroup
        {
            get { return _BloodGroup; }
            set { _BloodGroup = value; }
        }

        public String WorkPlace
        {
            get { return _WorkPlace; }
            set { _WorkPlace = value; }
        }

        public String ExtensionNo
        {
            get { return _ExtensionNo; }
            set { _ExtensionNo = value; }
        }

        public string LoginName
        {
            get { return _LoginName; }
            set { _LoginName = value; }
        }

        public string LoginPassword
        {
            get { return _LoginPassword; }
            set { _LoginPassword = value; }
        }

        public string Grade
        {
            get { return _Grade; }
            set { _Grade = value; }
        }

        public string Team
        {
            get { return _Team; }
            set { _Team = value; }
        }
        /// <summary>
        /// Returns the stored integer unchanged; callers decide which values count as receiving
        /// notifications.
        /// </summary>
        public Int32 IsRecieveNotification
        {
            get { return _IsRecieveNotification; }
            set { _IsRecieveNotification = value; }
        }

        public string HolidayGroup
        {
            get { return _HolidayGroup; }
            set { _HolidayGroup = value; }
        }

        public string LastModifiedBy
        {
            get { return _LastModifiedBy; }
            set { _LastModifiedBy = value; }
        }
        public string OfficialPhone
        {
            get { return _OfficialPhone; }
            set { _OfficialPhone = value; }
        }
        public string OfficialMobile
        {
            get { return _OfficialMobile; }
            set { _OfficialMobile = value; }
        }
        public string PersonaleMailID
        {
            get { return _PersonaleMailID; }
            set { _PersonaleMailID = value; }
        }

        /// <summary>
        /// Returns null unless a list has been assigned, so callers must check before iterating or
        /// adding.
        /// </summary>
        public ArrayList ReportingEmployees
        {
            get { return _ReportingEmployees; }
            set { _ReportingEmployees = value; }
        }

        /// <summary>
        /// Null until assigned, and the class puts no rule on the keys or value types the table
        /// holds.
        /// </summary>
        public Hashtable ReportingManagers
        {
            get { return _ReportingManagers; }
            set { _ReportingManagers = value; }
        }

        
    }
}
