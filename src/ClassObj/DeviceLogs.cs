/*
 * Carries one device log entry as plain properties with no logic of its own: log and device ids,
 * the user id, the download and log dates, the direction, the attendance direction and a work
 * code.
 */
namespace eTimeMate_Library.ClassObj
{
    public class DeviceLogs
    {
        private int _DeviceLogId;
        private int _DeviceId;
        /// <summary>
        /// Both dates are held as strings, not DateTime, so any format or parsing rule lives with
        /// the code that fills or reads this object. UserId is likewise text, while the two ids are
        /// ints.
        /// </summary>
        private string _DownloadDate;
        private string _UserId;
        private string _LogDate;
        private string _Direction;
        private string _AttDirection;
        private string _WorkCode;

        public int DeviceLogId
        {
            get { return _DeviceLogId; }
            set { _DeviceLogId = value; }
        }

        public int DeviceId
        {
            get { return _DeviceId; }
            set { _DeviceId = value; }
        }

        public string DownloadDate
        {
            get { return _DownloadDate; }
            set { _DownloadDate = value; }
        }

        public string UserId
        {
            get { return _UserId; }
            set { _UserId = value; }
        }

        public string LogDate
        {
            get { return _LogDate; }
            set { _LogDate = value; }
        }

        public string Direction
        {
            get { return _Direction; }
            set { _Direction = value; }
        }

        public string AttDirection
        {
            get { return _AttDirection; }
            set { _AttDirection = value; }
        }

        public string WorkCode
        {
            get { return _WorkCode; }
            set { _WorkCode = value; }
        }
    }
}
