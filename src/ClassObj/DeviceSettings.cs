/*
 * Holds device download options as get/set properties over private fields, with no checks or links
 * between them; unset values stay zero or null.
 */
namespace eTimeMate_Library.ClassObj
{
    public class DeviceSettings
    {
        /// <summary>
        /// The Is... options are ints rather than bools, and nothing here limits them to particular
        /// values.
        /// </summary>
        private int _IsAutoDownLoading;
        private int _IsParallelDatabaseDownload;
        private int _IsAutoClearLogs;
        private int _IsDownLoadingFromBegining;
        /// <summary>
        /// No unit or bound is enforced for DownloadInterval; zero or negative values are stored as
        /// given.
        /// </summary>
        private int _DownloadInterval;
        /// <summary>
        /// The device ids are kept as one string; this class does not split or check it.
        /// </summary>
        private string _CheckedDeviceIds;
         
        public int IsAutoDownLoading
        {
            get { return _IsAutoDownLoading; }
            set { _IsAutoDownLoading = value; }
        }

        public int IsAutoClearLogs
        { 
        get {return _IsAutoClearLogs;}
        set { _IsAutoClearLogs = value; }
        }
        
        public int IsParallelDatabaseDownload
        {
        get {return _IsParallelDatabaseDownload;}
        set { _IsParallelDatabaseDownload = value; }
        }
        public int IsDownLoadingFromBegining
        { get { return _IsDownLoadingFromBegining; }
          set { _IsDownLoadingFromBegining = value; }
        }
        public int DownloadInterval
        {
            get { return _DownloadInterval; }
            set { _DownloadInterval = value; }
        }
        public string CheckedDeviceIds
        {

            get { return _CheckedDeviceIds; }
            set { _CheckedDeviceIds = value; }
        }

    }
}
