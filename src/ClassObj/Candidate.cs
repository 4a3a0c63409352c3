/*
 * Holds one job applicant's details as plain properties. Each property reads and writes its own
 * private field, and nothing here validates, converts or links the values to other objects.
 */
namespace eTimeMate_Library.ClassObj
{
    public class Candidate
    {
        #region __PRIVATE MEMBERS__
        /// <summary>
        /// Both ids are plain ints, so they read as 0 until a caller assigns them.
        /// </summary>
        private int _CandidateId;
        private int _VacancyId;
        private string _CandidateStatus;
        private string _CandidateName;
        private string _Address;
        private string _City;
        private string _State;
        private string _ZipCode;
        private string _Country;
        private string _MobileNumber;
        private string _eMail;
        private string _Keywords;
        private string _Comment;
        /// <summary>
        /// The application date is kept as a string. No parsing happens here, so its format is
        /// whatever the caller stores.
        /// </summary>
        private string _DateOfApplication;
        private string _MaritialStatus;
        #endregion

        #region __Properties__

        /// <summary>
        /// These accessors pass values straight through, so null or empty strings are stored and
        /// returned unchanged.
        /// </summary>
        public int CandidateId { get { return _CandidateId; } set { _CandidateId = value; } }
        public int VacancyId { get { return _VacancyId; } set { _VacancyId = value; } }
        public string CandidateStatus { get { return _CandidateStatus; } set { _CandidateStatus = value; } }
        public string CandidateName { get { return _CandidateName; } set { _CandidateName = value; } }
        public string Address { get { return _Address; } set { _Address = value; } }
        public string City { get { return _City; } set { _City = value; } }
        public string ZipCode { get { return _ZipCode; } set { _ZipCode = value; } }
        public string State { get { return _State; } set { _State = value; } }
        public string Country { get { return _Country; } set { _Country = value; } }
        public string MobileNumber { get { return _MobileNumber; } set { _MobileNumber = value; } }
        public string eMail { get { return _eMail; } set { _eMail = value; } }
        public string Keywords { get { return _Keywords; } set { _Keywords = value; } }
        public string Comment { get { return _Comment; } set { _Comment = value; } }
        public string DateOfApplication { get { return _DateOfApplication; } set { _DateOfApplication = value; } }
        public string MaritialStatus { get { return _MaritialStatus; } set { _MaritialStatus = value; } }

        #endregion

    }
}
