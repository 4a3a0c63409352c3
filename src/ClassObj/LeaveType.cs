/*
 * Holds one leave type's rules as private fields behind plain get/set properties. No setter
 * validates or converts, so limits, flags and dates are stored exactly as given. The System import
 * is needed for the DateTime field. Several yes/no settings are ints, the numeric limits mix int,
 * double and string, and allotment timing is kept as strings, so callers must agree on the values
 * each field may hold.
 */
using System;

namespace eTimeMate_Library.ClassObj
{
    public class LeaveType
    {
        private int _LeaveTypeId;
        private int _CategoryId;
        /// <summary>
        /// CarryForwardLimit is an int while YearlyLimit is a string, so the yearly value must be
        /// parsed before any arithmetic with the carry-forward limit.
        /// </summary>
        private int _CarryForwardLimit;
        /// <summary>
        /// IsAllowNegativeBalance, IsLeaveEncashment and IsLossOfPay are ints, not bools, so any
        /// integer is stored, not only 0 and 1.
        /// </summary>
        private int _IsAllowNegativeBalance;
        private int _RecordStatus;
        private string _LeaveTypeName;
        private string _LeaveTypeCode;
        private string _Gender;
        private string _YearlyLimit;
        private string _Description;
        /// <summary>
        /// AllotFrom, AvailFrom, AllotOnMonthDay, AllotmentType and LeaveTypeEffFrom are strings,
        /// so whether they hold dates, day numbers or codes is decided outside this class.
        /// </summary>
        private string _AllotFrom;
        private string _AvailFrom;
        private int _AllotAfterDaysEmployment;
        private int _EmploymentCompleted;
        private int _AvailAfterDaysEmployment;
        /// <summary>
        /// IncreaseLeaveBy and LeaveEncashmentMinBalance are doubles, so fractional amounts such as
        /// 0.5 can be stored.
        /// </summary>
        private double _IncreaseLeaveBy;
        private string _AllotOnMonthDay;
        private string _AllotmentType;
        private int _IsLeaveEncashment;
        private double _LeaveEncashmentMinBalance;
        private int _IsLossOfPay;
        private string _LeaveTypeEffFrom;
        /// <summary>
        /// DateTime is a value type, so until it is set this field reads as DateTime.MinValue
        /// rather than null. A caller cannot tell an unset value from that minimum.
        /// </summary>
        private DateTime _LastLeaveCreditedOn;
        /// <summary>
        /// The grace-day and day-count ints default to 0, which a caller cannot tell apart from an
        /// explicit zero.
        /// </summary>
        private int _GraceDaysForConfirmation;
        private int _GraceDaysEmploymentCompleted;

        public string LeaveTypeName
        {
            get { return _LeaveTypeName; }
            set { _LeaveTypeName = value; }
        }
        public string LeaveTypeCode
        {
            get { return _LeaveTypeCode; }
            set { _LeaveTypeCode = value; }
        }
        public string Gender
        {
            get { return _Gender; }
            set { _Gender = value; }
        }
        public string YearlyLimit
        {
            get { return _YearlyLimit; }
            set { _YearlyLimit = value; }
        }
        /// <summary>
        /// This is the only DateTime in the class; every other date-like value is a string.
        /// </summary>
        public DateTime LastLeaveCreditedOn
        {
            get { return _LastLeaveCreditedOn; }
            set { _LastLeaveCreditedOn = value; }
        }
        public string Description
        {
            get { return _Description; }
            set { _Description = value; }
        }
        public int LeaveTypeId
        {
            get { return _LeaveTypeId; }
            set { _LeaveTypeId = value; }
        }
        public int CategoryId
        {
            get { return _CategoryId; }
            set { _CategoryId = value; }
        }
        public int CarryForwardLimit
        {
            get { return _CarryForwardLimit; }
            set { _CarryForwardLimit = value; }
        }
        public int IsAllowNegativeBalance
        {
            get { return _IsAllowNegativeBalance; }
            set { _IsAllowNegativeBalance = value; }
        }
        public int RecordStatus
        {
            get { return _RecordStatus; }
            set { _RecordStatus = value; }
        }
        public string AllotOnMonthDay
        {
            get { return _AllotOnMonthDay; }
            set { _AllotOnMonthDay = value; }
        }
        public string AllotmentType
        {
            get { return _AllotmentType; }
            set { _AllotmentType = value; }
        }
        public string AllotFrom
        {
            get { return _AllotFrom; }
            set { _AllotFrom = value; }
        }
        public string AvailFrom
        {
            get { return _AvailFrom; }
            set { _AvailFrom = value; }
        }
        public string LeaveTypeEffFrom
        {
            get { return _LeaveTypeEffFrom; }
            set { _LeaveTypeEffFrom = value; }
        }
        public int AllotAfterDaysEmployment
        {
            get { return _AllotAfterDaysEmployment; }
            set { _AllotAfterDaysEmployment = value; }
        }
        public int IsLeaveEncashment
        {
            get { return _IsLeaveEncashment; }
            set { _IsLeaveEncashment = value; }
        }
        public double LeaveEncashmentMinBalance
        {
            get { return _LeaveEncashmentMinBalance; }
            set { _LeaveEncashmentMinBalance = value; }
        }
        public int IsLossOfPay
        {
            get { return _IsLossOfPay; }
            set { _IsLossOfPay = value; }
        }
        public int EmploymentCompleted
        {
            get { return _EmploymentCompleted; }
            set { _EmploymentCompleted = value; }
        }
        public int AvailAfterDaysEmployment
        {
            get { return _AvailAfterDaysEmployment; }
            set { _AvailAfterDaysEmployment = value; }
        }
        public int GraceDaysForConfirmation
        {
            get { return _GraceDaysForConfirmation; }
            set { _GraceDaysForConfirmation = value; }
        }
        public int GraceDaysEmploymentCompleted
        {
            get { return _GraceDaysEmploymentCompleted; }
            set { _GraceDaysEmploymentCompleted = value; }
        }

        public double IncreaseLeaveBy
        {
            get { return _IncreaseLeaveBy; }
            set { _IncreaseLeaveBy = value; }
        }


    }
}
