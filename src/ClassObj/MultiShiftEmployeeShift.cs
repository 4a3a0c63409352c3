/*
 * Holds one record that pairs employees with up to nine shift ids over a span between two dates,
 * along with display fields for the employee's name and code and for who last changed the record.
 * It keeps a single EmployeeId and also an ArrayList of employee ids, so one object can stand for
 * one employee or for several. Every property is a plain read-write wrapper over its private
 * field, with no validation or conversion. Callers must supply the date text in whatever format
 * the consuming code parses.
 */
using System.Collections;

namespace eTimeMate_Library.ClassObj
{
    public class MultiShiftEmployeeShift
    {
        private int _MultiShiftEmployeeShiftId;
        /// <summary>
        /// The nine shift id slots are separate int fields rather than a collection, and each
        /// defaults to 0 until it is set. An unset slot therefore cannot be told apart from a
        /// stored 0.
        /// </summary>
        private int _MultiShiftId1;
        private int _MultiShiftId2;
        private int _MultiShiftId3;
        private int _MultiShiftId4;
        private int _MultiShiftId5;
        private int _MultiShiftId6;
        private int _MultiShiftId7;
        private int _MultiShiftId8;
        private int _MultiShiftId9;
        private int _EmployeeId;
        /// <summary>
        /// Both dates are kept as strings rather than DateTime, so nothing here enforces their
        /// format or that Shiftdate comes before ToDate.
        /// </summary>
        private string _Shiftdate;
        private string _ToDate;
        /// <summary>
        /// Starts as null until assigned. Because it is an untyped ArrayList, elements of any type
        /// can be added, and readers must convert them back themselves.
        /// </summary>
        private ArrayList _EmployeeIds;
        private string _EmployeeName;
        private string _EmployeeCode;
        private string _LastModifiedBy;

        public int MultiShiftEmployeeShiftId
        {
            set { _MultiShiftEmployeeShiftId = value; }
            get { return _MultiShiftEmployeeShiftId; }
        }
        public int MultiShiftId1
        {
            set { _MultiShiftId1 = value; }
            get { return _MultiShiftId1; }
        }
        public int MultiShiftId2
        {
            set { _MultiShiftId2 = value; }
            get { return _MultiShiftId2; }
        }
        public int MultiShiftId3
        {
            set { _MultiShiftId3 = value; }
            get { return _MultiShiftId3; }
        }
        public int MultiShiftId4
        {
            set { _MultiShiftId4 = value; }
            get { return _MultiShiftId4; }
        }
        public int MultiShiftId5
        {
            set { _MultiShiftId5 = value; }
            get { return _MultiShiftId5; }
        }
        public int MultiShiftId6
        {
            set { _MultiShiftId6 = value; }
            get { return _MultiShiftId6; }
        }
        public int MultiShiftId7
        {
            set { _MultiShiftId7 = value; }
            get { return _MultiShiftId7; }
        }
        public int MultiShiftId8
        {
            set { _MultiShiftId8 = value; }
            get { return _MultiShiftId8; }
        }
        public int MultiShiftId9
        {
            set { _MultiShiftId9 = value; }
            get { return _MultiShiftId9; }
        }
        public int EmployeeId
        {
            set { _EmployeeId = value; }
            get { return _EmployeeId; }
        }
        public string Shiftdate
        {
            set { _Shiftdate = value; }
            get { return _Shiftdate; }
        }
        public string ToDate
        {
            set { _ToDate = value; }
            get { return _ToDate; }
        }
        public string EmployeeName
        {
            set { _EmployeeName = value; }
            get { return _EmployeeName; }
        }
        public string EmployeeCode
        {
            set { _EmployeeCode = value; }
            get { return _EmployeeCode; }
        }
        public string LastModifiedBy
        {
            set { _LastModifiedBy = value; }
            get { return _LastModifiedBy; }
        }
        public ArrayList EmployeeIds
        {
            set { _EmployeeIds = value; }
            get { return _EmployeeIds; }
        }
      
    }
}
