/*
 * Holds one leave entry in memory: ids, a date range kept as strings, approval and status values,
 * and employee display details. It can also carry two untyped lists of employee ids and codes.
 * Every member is a private field behind a plain get/set property with no validation. The object
 * therefore accepts any combination of values, and all consistency between its fields is up to the
 * code that fills it.
 */
using System.Collections;
using System.Windows.Forms;
using System.Data.OleDb;

namespace eTimeMate_Library.ClassObj
{
    public class EmployeeLeaveEntry
    {
        private int _EmployeeLeaveEntryId;
        private int _LeaveTypeId;
        private int _EmployeeId;

        /// <summary>
        /// LeaveDate and ToDate are plain strings, so nothing here parses them or checks that
        /// ToDate falls on or after LeaveDate.
        /// </summary>
        private string _LeaveDate;
        private string _ToDate;
       
        /// <summary>
        /// Stored as an int rather than a bool, so any integer is accepted, not only 0 and 1.
        /// </summary>
        private int _IsApproved;
        private string _LeaveStatus;
        /// <summary>
        /// An integer count whose unit is not fixed by this class; callers must agree on it.
        /// </summary>
        private int _LeaveDuration;

        /// <summary>
        /// Both lists are untyped ArrayLists: elements come back as object and must be cast when
        /// read. They stay null until assigned, because no constructor creates them.
        /// </summary>
        private ArrayList _EmployeeIds;
        private ArrayList _EmployeeCodes;
        private string _ApprovedBy;
        private string _Remarks;
        private string _Reason;
        private string _LastModifiedBy;

        /// <summary>
        /// Name, code and contact number are kept beside EmployeeId as separate strings, and
        /// nothing here keeps them in step with that id.
        /// </summary>
        private string _EmployeeName;
        private string _EmployeeCode;
        private string _ContactNumber;
        private string _ApplicableSession;

        private string _LastModifiedDate;
        private string _LeaveApplicationStatus;         

        public int EmployeeLeaveEntryId
        {
            get { return _EmployeeLeaveEntryId; }
            set { _EmployeeLeaveEntryId = value; }
        }

        public int LeaveTypeId
        {
            get { return _LeaveTypeId; }
            set { _LeaveTypeId = value; }
        }

        public int EmployeeId
        {
            get { return _EmployeeId; }
            set { _EmployeeId = value; }
        }

        public ArrayList EmployeeIds
        {
            get { return _EmployeeIds; }
            set { _EmployeeIds = value; }
        }
        public ArrayList EmployeeCodes
        {
            get { return _EmployeeCodes; }
            set { _EmployeeCodes = value; }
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

        public int LeaveDuration
        {
            get { return _LeaveDuration; }
            set { _LeaveDuration = value; }
        }


        public string LeaveDate
        {
            get { return _LeaveDate; }
            set { _LeaveDate = value; }
        }
     

        public string ToDate
        {
            get { return _ToDate; }
            set { _ToDate = value; }
        }

        public string LastModifiedDate
        {
            get { return _LastModifiedDate; }
            set { _LastModifiedDate = value; }
        }
      
        public int IsApproved
        {
            get { return _IsApproved; }
            set { _IsApproved = value; }
        }

        public string LeaveStatus
        {
            get { return _LeaveStatus; }
            set { _LeaveStatus = value; }
        }

        public string ApprovedBy
        {
            get { return _ApprovedBy; }
            set { _ApprovedBy = value; }
        }


        public string Remarks
        {
            get { return _Remarks; }
            set { _Remarks = value; }
        }

        public string Reason
        {
            get { return _Reason; }
            set { _Reason = value; }
        }


        public string LastModifiedBy
        {
            get { return _LastModifiedBy; }
            set { _LastModifiedBy = value; }
        }

        public string ContactNumber
        {
            get { return _ContactNumber; }
            set { _ContactNumber = value; }
        }

        public string ApplicableSession
        {
            get { return _ApplicableSession; }
            set { _ApplicableSession = value; }
        }

        public string LeaveApplicationStatus
        {
            get { return _LeaveApplicationStatus; }
            set { _LeaveApplicationStatus = value; }
        }

        
    }
}
