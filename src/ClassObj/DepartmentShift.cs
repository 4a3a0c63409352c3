/*
 * Holds one department-to-shift record as plain get/set properties over private fields, with no
 * validation. The three ids are integers. ShiftDate, ShiftType and LastModifiedDate are kept as
 * strings, so any date formatting or parsing is left to the code that fills or reads the object.
 */
using System.Windows.Forms;
using eTimeMate;

namespace eTimeMate_Library.ClassObj
{
    public class DepartmentShift
    {
        private int _DepartmentShiftId;
        private int _DepartmentId;
        private int _ShiftId;

        private string _ShiftDate;
        private string _ShiftType;

        private string _LastModifiedDate;

        public int DepartmentShiftId
        {
            get { return _DepartmentShiftId; }
            set { _DepartmentShiftId = value; }
        }

        public int DepartmentId
        {
            get { return _DepartmentId; }
            set { _DepartmentId = value; }
        }

        public int ShiftId
        {
            get { return _ShiftId; }
            set { _ShiftId = value; }
        }


        public string ShiftDate
        {
            get { return _ShiftDate; }
            set { _ShiftDate = value; }
        }

        public string ShiftType
        {
            get { return _ShiftType; }
            set { _ShiftType = value; }
        }



        public string LastModifiedDate
        {
            get { return _LastModifiedDate; }
            set { _LastModifiedDate = value; }
        }



    }
}
