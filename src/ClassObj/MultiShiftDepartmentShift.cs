/*
 * Records, for one department and one shift date, up to nine shift ids in numbered slots, plus its
 * own row id and who last modified it. All members are plain get/set properties. The class does
 * not link the slots to the department or the date.
 */
namespace eTimeMate_Library.ClassObj
{
    public class MultiShiftDepartmentShift
    {
        private int _MultiShiftDepartmentShiftId;
        /// <summary>
        /// The nine slots are separate ints with no array behind them, so code that walks them must
        /// name each property. An unassigned slot reads 0, the int default.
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
		private int _DepartmentId;
        /// <summary>
        /// Shiftdate is kept as text and is neither parsed nor validated here.
        /// </summary>
        private string _Shiftdate;
		/// <summary>
		/// LastModifiedBy is free text, and nothing in this class fills it automatically.
		/// </summary>
		private string _LastModifiedBy;

        public int MultiShiftDepartmentShiftId
        {
            get { return _MultiShiftDepartmentShiftId; }
            set { _MultiShiftDepartmentShiftId = value; }
        }


        public int MultiShiftId1
        {
            get { return _MultiShiftId1; }
            set { _MultiShiftId1 = value; }
        }

        
        public int MultiShiftId2
        {
            get { return _MultiShiftId2; }
            set { _MultiShiftId2 = value; }
        }

        
        public int MultiShiftId3
        {
            get { return _MultiShiftId3; }
            set { _MultiShiftId3 = value; }
        }


        public int MultiShiftId4
        {
            get { return _MultiShiftId4; }
            set { _MultiShiftId4 = value; }
        }


        public int MultiShiftId5
        {
            get { return _MultiShiftId5; }
            set { _MultiShiftId5 = value; }
        }


        public int MultiShiftId6
        {
            get { return _MultiShiftId6; }
            set { _MultiShiftId6 = value; }
        }


        public int MultiShiftId7
        {
            get { return _MultiShiftId7; }
            set { _MultiShiftId7 = value; }
        }

        public int MultiShiftId8
        {
            get { return _MultiShiftId8; }
            set { _MultiShiftId8 = value; }
        }

        public int MultiShiftId9
        {
            get { return _MultiShiftId9; }
            set { _MultiShiftId9 = value; }
        }
		
		public int DepartmentId
        {
            get { return _DepartmentId; }
            set { _DepartmentId = value; }
        }

        public string Shiftdate
        {
            get { return _Shiftdate; }
            set { _Shiftdate = value; }
        }
	
		public string LastModifiedBy
        {
            get { return _LastModifiedBy; }
            set { _LastModifiedBy = value; }
        }
    }
}
