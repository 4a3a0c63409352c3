/*
 * Describes one shift as a flat set of get/set properties. These cover its identity (id, name,
 * code, type), begin and end times, two breaks, punch windows, grace time, partial-day settings
 * and half-day marking. Setters only store the value, so no property is derived from another and
 * no time or range is checked. Any consistency between related members is left to the code that
 * fills the object.
 */
namespace eTimeMate_Library.ClassObj
{
    public class Shift
    {
        private int _ShiftId;
        /// <summary>
        /// Break1 and Break2 are ints kept apart from the Break1Duration and Break2Duration ints
        /// and from the break begin and end time strings. Setting one never updates the others.
        /// </summary>
        private int _Break1;
        private int _Break2;
        private int _ShiftDuration;
        private int _Break1Duration;
        private int _Break2Duration;
        private int _RecordStatus;
        private int _PunchBeginDuration;
        private int _PunchEndDuration;
        /// <summary>
        /// The Is… switches are ints, not bools, so any integer is accepted. The class does not
        /// restrict them to 0 or 1.
        /// </summary>
        private int _IsGraceTimeApplicable;
        private int _IsPartialDayApplicable;
        /// <summary>
        /// IsPunchBeginDuration, IsPunchEndDuration and IsMarkHalfDayTime are stored independently
        /// of PunchBeginDuration, PunchEndDuration and MarkHalfDayTime. Neither setter of a pair
        /// touches the other.
        /// </summary>
        private int _IsPunchBeginDuration;
        private int _IsPunchEndDuration;
        private int _IsMarkHalfDayTime;

        private string _ShiftName;
        private string _ShiftCode;
        /// <summary>
        /// All clock times, including break and partial-day bounds, are strings, so comparing or
        /// ordering them needs parsing by the caller. An EndTime earlier than BeginTime is not
        /// rejected.
        /// </summary>
        private string _BeginTime;
        private string _EndTime;
        private string _Break1BeginTime;
        private string _Break2BeginTime;
        private string _Break1EndTime;
        private string _Break2EndTime;
        private string _ShiftType;
        /// <summary>
        /// GraceTime and PartialDay are strings, while their IsGraceTimeApplicable and
        /// IsPartialDayApplicable switches are ints.
        /// </summary>
        private string _GraceTime;
        private string _PartialDay;
        private string _PartialDayBeginTime;
        private string _PartialDayEndTime;
        private string _HalfDaydays;
        private string _MarkHalfDayTime;

        /// <summary>
        /// ShiftId, like several Is… properties below, lists its setter before its getter. The
        /// order has no effect on behaviour.
        /// </summary>
        public int ShiftId
        {
            set
            {
                _ShiftId = value;
            }
            get { return _ShiftId; }
        }

        public int Break1
        {
            get { return _Break1; }
            set { _Break1 = value; }
        }

        public int IsMarkHalfDayTime
        {
            set
            {
                _IsMarkHalfDayTime = value;
            }
            get { return _IsMarkHalfDayTime; }
        }
        public int IsPunchBeginDuration
        {
            set
            {
                _IsPunchBeginDuration = value;
            }
            get { return _IsPunchBeginDuration; }
        }

        public int IsPunchEndDuration
        {
            set
            {
                _IsPunchEndDuration = value;
            }
            get { return _IsPunchEndDuration; }
        }

        public int Break2
        {
            get { return _Break2; }
            set { _Break2 = value; }
        }

        public int ShiftDuration
        {
            get { return _ShiftDuration; }
            set { _ShiftDuration = value; }
        }

        public int Break1Duration
        {
            get { return _Break1Duration; }
            set { _Break1Duration = value; }
        }

        public int Break2Duration
        {
            get { return _Break2Duration; }
            set { _Break2Duration = value; }
        }

        public int PunchBeginDuration
        {
            get { return _PunchBeginDuration; }
            set { _PunchBeginDuration = value; }
        }

        public int PunchEndDuration
        {
            get { return _PunchEndDuration; }
            set { _PunchEndDuration = value; }
        }

        public int IsGraceTimeApplicable
        {
            get { return _IsGraceTimeApplicable; }
            set { _IsGraceTimeApplicable = value; }
        }

        public int IsPartialDayApplicable
        {
            get { return _IsPartialDayApplicable; }
            set { _IsPartialDayApplicable = value; }
        }

        public string ShiftName
        {
            get { return _ShiftName; }
            set { _ShiftName = value; }
        }

        public string ShiftCode
        {
            get { return _ShiftCode; }
            set { _ShiftCode = value; }
        }

        public string BeginTime
        {
            get { return _BeginTime; }
            set { _BeginTime = value; }
        }

        public string EndTime
        {
            get { return _EndTime; }
            set { _EndTime = value; }
        }

        public string Break1BeginTime
        {
            get { return _Break1BeginTime; }
            set { _Break1BeginTime = value; }
        }

        public string Break2BeginTime
        {
            get { return _Break2BeginTime; }
            set { _Break2BeginTime = value; }
        }

        public string Break1EndTime
        {
            get { return _Break1EndTime; }
            set { _Break1EndTime = value; }
        }

        public string Break2EndTime
        {
            get { return _Break2EndTime; }
            set { _Break2EndTime = value; }
        }

        public string ShiftType
        {
            get { return _ShiftType; }
            set { _ShiftType = value; }
        }

        public string GraceTime
        {
            get { return _GraceTime; }
            set { _GraceTime = value; }
        }

        public string PartialDay
        {
            get { return _PartialDay; }
            set { _PartialDay = value; }
        }

        public string PartialDayBeginTime
        {
            get { return _PartialDayBeginTime; }
            set { _PartialDayBeginTime = value; }
        }

        public string PartialDayEndTime
        {
            get { return _PartialDayEndTime; }
            set { _PartialDayEndTime = value; }
        }

        /// <summary>
        /// HalfDayDays is backed by _HalfDaydays, whose casing differs, so search for both
        /// spellings when tracing this value.
        /// </summary>
        public string HalfDayDays
        {
            get { return _HalfDaydays; }
            set { _HalfDaydays = value; }
        }

        public string MarkHalfDayTime
        {
            get { return _MarkHalfDayTime; }
            set { _MarkHalfDayTime = value; }
        }
    }
}
