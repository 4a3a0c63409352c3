/*
 * Carries one shift assignment between callers and EmployeeShiftManagement: a shift id, a date
 * range held as strings, and either one EmployeeId or a list in EmployeeIds. AssignEmployeeShift
 * walks EmployeeIds and overwrites EmployeeId on this same object for each entry, so one instance
 * serves every employee in turn.
 */
using System;
using System.Collections;

namespace eTimeMate_Library.ClassObj
{
    public class EmployeeShift
    {
        //Private Fields
        private int _EmployeeShiftId;
        private int _ShiftId;
        private int _EmployeeId;
        /// <summary>
        /// Shiftdate and ToDate are converted with Convert.ToDateTime during saving, so they must
        /// be text the current culture can parse.
        /// </summary>
        private String _Shiftdate;
        private String _ToDate;
        /// <summary>
        /// AssignEmployeeShift iterates this as strings, so it must not be null and any non-string
        /// entry fails the foreach cast.
        /// </summary>
        private ArrayList _EmployeeIds;
        private string _ShiftType;
        /// <summary>
        /// EmployeeName and EmployeeCode are filled by GetEmployeeShiftDetails from the joined
        /// Employees row; the insert does not write them.
        /// </summary>
        private string _EmployeeName;
        private string _EmployeeCode;
        private string _LastModifiedBy;
        public int EmployeeShiftId
        {
            get { return _EmployeeShiftId; }
            set { _EmployeeShiftId = value; }
        }
        public int ShiftId
        {
            get { return _ShiftId; }
            set { _ShiftId = value; }
        }
        public int EmployeeId
        {
            get { return _EmployeeId; }
            set { _EmployeeId = value; }
        }
        public ArrayList EmployeeIds
        {
            get
            {
                return _EmployeeIds;
            }
            set
            {
                _EmployeeIds = value;
            }

        }
        public String Shiftdate
        {
            get { return _Shiftdate; }
            set { _Shiftdate = value; }
        }
        public String ToDate
        {
            get { return _ToDate; }
            set { _ToDate = value; }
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
         public String ShiftType
        {
            get 
            {
                return _ShiftType;
            }
            set 
            {
                _ShiftType = value;
            }
        }
         public string LastModifiedBy
         {
             get { return _LastModifiedBy; }
             set { _LastModifiedBy = value; }
         }
    }
}
