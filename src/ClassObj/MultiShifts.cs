/*
 * Describes one shift definition as a plain data object. It holds an id, name and code, begin and
 * end times kept as strings, an integer duration, and punch-window and grace-time settings. Each
 * property simply reads or writes its private field, with no validation or conversion.
 */
namespace eTimeMate_Library.ClassObj
{
    public class MultiShifts
    {
        private int _MultiShiftId;
        private string _MultiShiftName;
        private string _MultiShiftCode;
        private string _MultiShiftBeginTime;
        private string _MultiShiftEndTime;
        private int _MultiShiftDuration;
        /// <summary>
        /// No property exposes this field, so nothing outside the class can set or read it.
        /// </summary>
        private int _RecordStatus;//not used
        private int _PunchBeginDuration;
        private int _PunchEndDuration;
        /// <summary>
        /// The Is... fields are ints rather than bools, so callers decide which values mean on or
        /// off. GraceTime is a string while the punch durations are ints, so their units and
        /// formats are not fixed here.
        /// </summary>
        private int _IsGraceTimeApplicable;
        private string _GraceTime;
        private int _IsPunchBeginDuration;
        private int _IsPunchEndDuration;


        public int MultiShiftId
        {
            set { _MultiShiftId = value; }
            get { return _MultiShiftId; }
        }
        public string MultiShiftName
        {
            set { _MultiShiftName = value; }
            get { return _MultiShiftName; }
        }
        public string MultiShiftCode
        {
            set { _MultiShiftCode = value; }
            get { return _MultiShiftCode; }
        }
        public string MultiShiftBeginTime
        {
            set { _MultiShiftBeginTime = value; }
            get { return _MultiShiftBeginTime; }
        }
        public string MultiShiftEndTime
        {
            set { _MultiShiftEndTime = value; }
            get { return _MultiShiftEndTime; }
        }
        public int MultiShiftDuration
        {
            set { _MultiShiftDuration = value; }
            get { return _MultiShiftDuration; }
        }

        /// <summary>
        /// Each punch window has a separate flag and value property, and nothing ties
        /// PunchBeginDuration to IsPunchBeginDuration. Callers must keep each pair consistent
        /// themselves.
        /// </summary>
        public int IsPunchBeginDuration
        {
            set { _IsPunchBeginDuration = value; }
            get { return _IsPunchBeginDuration; }
        }
        public int IsPunchEndDuration
        {
            set { _IsPunchEndDuration = value; }
            get { return _IsPunchEndDuration; }
        }
        public int PunchBeginDuration
        {
            set { _PunchBeginDuration = value; }
            get { return _PunchBeginDuration; }
        }
        public int PunchEndDuration
        {
            set { _PunchEndDuration = value; }
            get { return _PunchEndDuration; }
        }
        public int IsGraceTimeApplicable
        {
            set { _IsGraceTimeApplicable = value; }
            get { return _IsGraceTimeApplicable; }
        }
        public string GraceTime
        {
            set { _GraceTime = value; }
            get { return _GraceTime; }
        }
            
    }
}
