/*
 * Holds one special-entry record in memory. It stores integer ids, a duration and an approval
 * flag, plus dates, begin and end times, and employee details, all kept as strings. Every member
 * is a private field exposed through a plain get/set property with no checks. Parsing, range
 * checks and keeping the fields consistent with each other are all left to the code that uses the
 * object.
 */
using System.Windows.Forms;

namespace eTimeMate_Library.ClassObj
{
    public class EmployeeSpecialEntry
    {
        /// <summary>
        /// EmployeeId identifies the employee, while EmployeeSpecialEntryId identifies this entry
        /// itself; the two are independent integers.
        /// </summary>
        private int _EmployeeId;
        private int _EmployeeSpecialEntryId;
        /// <summary>
        /// Duration is a bare integer with no unit or range enforced here, so zero and negative
        /// values are stored as given.
        /// </summary>
        private int _Duration;
        private int _IsApproved;

        /// <summary>
        /// The entry date and ToDate are free strings, so an end date earlier than the start date
        /// is not rejected.
        /// </summary>
        private string _SpecialEntryDate;
        private string _ToDate;
        /// <summary>
        /// BeginTime and EndTime are also strings, and nothing compares them with each other or
        /// with the dates.
        /// </summary>
        private string _BeginTime;
        private string _EndTime;
        private string _ApprovedBy;
        private string _Remarks;
        private string _LastModifiedBy;
        private string _EmployeeName;
        private string _EmployeeCode;
        /// <summary>
        /// The code as used in the device is stored apart from EmployeeCode, so the two may differ.
        /// </summary>
        private string _EmployeeCodeInDevice;
        private string _ApplicableSession;

        private string _LastModifiedDate;

        public int EmployeeId
        {
            get { return _EmployeeId; }
            set { _EmployeeId = value; }
        }

        public int EmployeeSpecialEntryId
        {
            get { return _EmployeeSpecialEntryId; }
            set { _EmployeeSpecialEntryId = value; }
        }

        public int Duration
        {
            get { return _Duration; }
            set { _Duration = value; }
        }

        public string ApplicableSession
        {
            get { return _ApplicableSession; }
            set { _ApplicableSession = value; }
        }
        public int IsApproved
        {
            get { return _IsApproved; }
            set { _IsApproved = value; }
        }

        public string SpecialEntryDate
        {
            get { return _SpecialEntryDate; }
            set { _SpecialEntryDate = value; }
        }

        public string ToDate
        {
            get { return _ToDate; }
            set { _ToDate = value; }
        }

        public string BeginTime
        {
            get { return _BeginTime; }
            set { _BeginTime = value; }
        }

        public string EmployeeName
        {
            get { return _EmployeeName; }
            set { _EmployeeName = value; }
        }

        public string EmployeeCode
        {
            get { return _EmployeeCode; }
            set { _EmployeeCode = value; }
        }

        public string EmployeeCodeInDevice
        {
            get { return _EmployeeCodeInDevice; }
            set { _EmployeeCodeInDevice = value; }
        }

        public string EndTime
        {
            get { return _EndTime; }
            set { _EndTime = value; }
        }
        public string ApprovedBy
        {
            get { return _ApprovedBy; }
            set { _ApprovedBy = value; }
        }

        public string LastModifiedDate
        {
            get { return _LastModifiedDate; }
            set { _LastModifiedDate = value; }
        }

        public string Remarks
        {
            get { return _Remarks; }
            set { _Remarks = value; }
        }

        public string LastModifiedBy
        {
            get { return _LastModifiedBy; }
            set { _LastModifiedBy = value; }
        }

    }
}
