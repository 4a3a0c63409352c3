/*
 * Stores the signature and the subject and body text used for attendance memos. It covers absence,
 * late or early arrival and missed punches, plus a half-day subject. Each property wraps a private
 * string field with no checks.
 */
namespace eTimeMate_Library.ClassObj
{
    public class MemoDetails
    {
        /// <summary>
        /// The signature is a single field, separate from the per-memo subject and text pairs.
        /// </summary>
        private string _MemoSignature;
        private string _MemoAbsentSubject;
        private string _MemoAbsentText;
        private string _MemoLateEarlySubject;
        private string _MemoLateEarlyText;
        private string _MemoMissedPunchSubject;
        private string _MemoMissedPunchText;
        private string _MemoHalfDayForLateEarlySubject;

        /// <summary>
        /// Null and empty values pass through unchanged, since no accessor validates its input.
        /// </summary>
        public string MemoSignature { get { return _MemoSignature; } set { _MemoSignature = value; } }
        public string MemoAbsentSubject { get { return _MemoAbsentSubject; } set { _MemoAbsentSubject = value; } }
        public string MemoAbsentText { get { return _MemoAbsentText; } set { _MemoAbsentText = value; } }
        public string MemoLateEarlySubject { get { return _MemoLateEarlySubject; } set { _MemoLateEarlySubject = value; } }
        public string MemoLateEarlyText { get { return _MemoLateEarlyText; } set { _MemoLateEarlyText = value; } }
        public string MemoMissedPunchSubject { get { return _MemoMissedPunchSubject; } set { _MemoMissedPunchSubject = value; } }
        public string MemoMissedPunchText { get { return _MemoMissedPunchText; } set { _MemoMissedPunchText = value; } }
        public string MemoHalfDayForLateEarlySubject { get { return _MemoHalfDayForLateEarlySubject; } set { _MemoHalfDayForLateEarlySubject = value; } }
    }
}
