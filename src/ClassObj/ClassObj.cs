/*
 * Plain data holders for attendance settings: a category's overtime, grace-time, weekly-off and
 * marking rules, the SMS gateway settings and message texts, the SMS exclusion flags, and shift
 * groups. None of the classes has behavior. Flags are held as ints, and most times, minutes and
 * day lists are held as strings, so any parsing and range checking happens in the code that reads
 * them. Category exposes public fields, while the other three classes wrap private fields in
 * properties that get and set without checks.
 */
namespace eTimeMate_Library.ClassObj
{
    /// <summary>
    /// Most settings come as an int flag next to a string value, such as IsMaxOT with MaxOT or
    /// IsMarkHalfDay_LateBy with MarkHalfDay_LateByMins. Nothing here parses the strings, so an
    /// empty or non-numeric value is stored as given and only fails when a consumer converts it.
    /// </summary>
    public class Category
    {
        public int CategoryId;
        public string CategoryName;
        public string CategorySName;
        public string OTFormula;
        public string MinOT;
        public int IsMaxOT;
        public string MaxOT;        
        public int IsConsiderFirstAndLastPunch;
        public string GraceTimeForLateComing;
        public string GracetimeForEarlyGoing;
        public int  IsNeglectLastInPunch;
        public int  IsWeeklyOff1;
        public string WeeklyOff1Day;        
        public int IsWeeklyOff2;
        public string WeeklyOff2Day;
        /// <summary>
        /// Kept separately from WeeklyOff2Day. Both are free strings with no format enforced here.
        /// </summary>
        public string WeeklyOff2days;               
        public int IsConsiderEarlyComingPunch;
        public int IsConsiderLateGoingPunch;
        public int  IsDeductBreakHourFromD;
        public int IsCHalfForLessD;
        public string CHalfForLessDMins;
        public int IsCAbsentDisLessThan;
        public string CAbsentDisLessThanMins;
        /// <summary>
        /// The four _P members repeat the names of the four members above them with a suffix added.
        /// They are independent fields, so setting one group leaves the other unchanged.
        /// </summary>
        public int ISCHALFFORLESSD_P;
        public string CHalfForLessDMins_P;
        public int IsCAbsentDisLessThan_P;
        public string CAbsentDisLessThanMins_P;
        public int IsPrefixMarkWOAndHAbsent;
        public int IsSuffixMarkWOAndHAbsent;
        public int IsBothMarkWOAndHAbsent;
        public int IsMark;
        public string AbsentType;
        public string ForSinglePunch;
        public string LateDay;
        public int IsMarkHalfDay_LateBy;
        public string MarkHalfDay_LateByMins;
        public int IsMarkHalfDay_EarlyGoing;
        public string MarkHalfDay_EarlyGoing;
        public int ConsiderWP_HPInOT;
        public int IsCalculateHalfCompOff;
        public string CalculateHalfCompOffMins;
        public int IsCalculateNoCompOff;
        public string CalculateNoCompOffMins;
    }

    /// <summary>
    /// Properties pass values straight to their backing fields with no validation. IsSMSRequired is
    /// an int rather than a bool, so any integer is accepted and the reader decides what counts as
    /// on.
    /// </summary>
    public class SMSSettings
    {
        private int _Id;
        public int Id
        {
            get { return _Id; }
            set { _Id = value; }
        }

        private int _IsSMSRequired;
        public int IsSMSRequired
        {
            get { return _IsSMSRequired; }
            set { _IsSMSRequired = value; }
        }
        private string _UserName;
        public string UserName
        {
            get { return _UserName; }
            set { _UserName = value; }
        }
        private string _SMSURL;
        public string SMSURL
        {
            get { return _SMSURL; }
            set { _SMSURL = value; }
        }
        private string _SMSPassword;
        public string SMSPassword
        {
            get { return _SMSPassword; }
            set { _SMSPassword = value; }
        }
        private string _SenderId;
        public string SenderId
        {
            get { return _SenderId; }
            set { _SenderId = value; }
        }
        private string _FirstInText;
        public string FirstInText
        {
            get { return _FirstInText; }
            set { _FirstInText = value; }
        }
        private string _LastOutText;
        public string LastOutText
        {
            get { return _LastOutText; }
            set { _LastOutText = value; }
        }
        private string _AllInOutText;
        public string AllInOutText
        {
            get { return _AllInOutText; }
            set { _AllInOutText = value; }
        }
        private string _NoPunchesText;
        public string NoPunchesText
        {
            get { return _NoPunchesText; }
            set { _NoPunchesText = value; }
        }
        private string _PresentText;
        public string PresentText
        {
            get { return _PresentText; }
            set { _PresentText = value; }
        }
        private string _AbsentText;
        public string AbsentText
        {
            get { return _AbsentText; }
            set { _AbsentText = value; }
        }
        private string _SuccessStatusValue;
        public string SuccessStatusValue
        {
            get { return _SuccessStatusValue; }
            set { _SuccessStatusValue = value; }
        }
        
            

    }

    /// <summary>
    /// Holds six int flags, one for each message kind named in SMSSettings (first in, last out, all
    /// in-out, no punch, present, absent), plus ExcludeDays as an unparsed string.
    /// </summary>
    public class ExcludeSMSDays
    {
        private int _IsFirstIn;
        public int IsFirstIn
        {
            get { return _IsFirstIn; }
            set { _IsFirstIn = value; }
        }
        private int _IsLastOut;
        public int IsLastOut
        {
            get { return _IsLastOut; }
            set { _IsLastOut = value; }
        }
        private int _IsAllInOut;
        public int IsAllInOut
        {
            get { return _IsAllInOut; }
            set { _IsAllInOut = value; }
        }
        private int _IsNoPunch;
        public int IsNoPunch
        {
            get { return _IsNoPunch; }
            set { _IsNoPunch = value; }
        }
        private int _IsPresent;
        public int IsPresent
        {
            get { return _IsPresent; }
            set { _IsPresent = value; }
        }
        private int _IsAbsent;
        public int IsAbsent
        {
            get { return _IsAbsent; }
            set { _IsAbsent = value; }
        }
        private string _ExcludeDays;
        public string ExcludeDays
        {
            get { return _ExcludeDays; }
            set { _ExcludeDays = value; }
        }
    }

    public class ShiftGroup
    {
        private int _ShiftGroupId;
        public int ShiftGroupId
        {
            get { return _ShiftGroupId; }
            set { _ShiftGroupId = value; }
        }
        /// <summary>
        /// Stored as one string rather than a list, so any ids it holds must be split by the code
        /// that reads it.
        /// </summary>
        private string _ShiftIds;
        public string ShiftIds
        {
            get { return _ShiftIds; }
            set { _ShiftIds = value; }
        }
        private string _ShiftGroupSName;
        public string ShiftGroupSName
        {
            get { return _ShiftGroupSName; }
            set { _ShiftGroupSName = value; }
        }
        private string _ShiftGroupFName;
        public string ShiftGroupFName
        {
            get { return _ShiftGroupFName; }
            set { _ShiftGroupFName = value; }
        }
    }

    
}
