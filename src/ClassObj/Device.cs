/*
 * Holds one device record as private fields behind plain get/set properties, with no validation,
 * conversion or logic of its own. Most values are strings, including the address, port, baud rate,
 * timeout and stamps, so any text is accepted and the code that uses them does the parsing.
 * AttendanceLogManagement's query reads DeviceId, DeviceSName and DeviceLocation from the Devices
 * table for the in and out device of each log. It returns them in a DataTable rather than filling
 * this class.
 */
namespace eTimeMate_Library.ClassObj
{
    public class Device
    {

        /// <summary>
        /// The int fields default to 0 until set, so an unset DeviceId, CompanyId or MasterDeviceId
        /// reads as 0 rather than failing.
        /// </summary>
        private int _DeviceId;
        private string _DeviceFName;
        private string _DeviceSName;
        private string _DeviceDirection;
        private string _SerialNumber;
        private string _ConnectionType;
        private string _IpAddress;
        private int _CompanyId;
        /// <summary>
        /// BaudRate and ComPort sit beside IpAddress and ConnectionType. The class holds all of
        /// them at once, and nothing here clears the others when ConnectionType changes.
        /// </summary>
        private string _BaudRate;
        private string _ComPort;
        /// <summary>
        /// LastLogDownloadDate and LastPing are strings, not DateTime, so their format is whatever
        /// the setter supplies, and comparing them as times needs parsing first.
        /// </summary>
        private string _LastLogDownloadDate;
        private string _CommKey;
        private string _TransactionStamp;
        private string _LastPing;
        private string _DeviceType;
        private string _OpStamp;
        private string _DownLoadType;
        private string _Timezone;
        private string _DeviceLocation;
        private string _TimeOut;
        /// <summary>
        /// IsRealTime is an int rather than a bool, so any integer can be stored, and the property
        /// passes it through unchanged.
        /// </summary>
        private int _IsRealTime;
        private string _TransTimes;
        private string _TransInterval;
        private string _DeviceVendor;
        private string _TransFlag;
        private int _MasterDeviceId;
        private string _DeviceInfo;

        /// <summary>
        /// The properties appear in a different order from the fields, but each one reads and
        /// writes only its own matching field.
        /// </summary>
        public int DeviceId
        {
            get { return _DeviceId; }
            set { _DeviceId = value; }
        }

        public int MasterDeviceId
        {
            get { return _MasterDeviceId; }
            set { _MasterDeviceId = value; }
        }
        public int CompanyId
        {
            get { return _CompanyId; }
            set { _CompanyId = value; }
        }
        public string DeviceFName
        {
            get { return _DeviceFName; }
            set { _DeviceFName = value; }
        }
        public string DeviceSName
        {
            get { return _DeviceSName; }
            set { _DeviceSName = value; }
        }
        public string DeviceDirection
        {
            get { return _DeviceDirection; }
            set { _DeviceDirection = value; }
        }
        public string SerialNumber
        {
            get { return _SerialNumber; }
            set { _SerialNumber = value; }
        }
        public string ConnectionType
        {
            get { return _ConnectionType; }
            set { _ConnectionType = value; }
        }
        public string IpAddress
        {
            get { return _IpAddress; }
            set { _IpAddress = value; }
        }
       
        public string BaudRate
        {
            get { return _BaudRate; }
            set { _BaudRate = value; }
        }
        public string ComPort
        {
            get { return _ComPort; }
            set { _ComPort = value; }
        }
        public string LastLogDownloadDate
        {
            get { return _LastLogDownloadDate; }
            set { _LastLogDownloadDate = value; }
        }
        public string CommKey
        {
            get { return _CommKey; }
            set { _CommKey = value; }
        }
        public string TransactionStamp
        {
            get { return _TransactionStamp; }
            set { _TransactionStamp = value; }
        }
        public string LastPing
        {
            get { return _LastPing; }
            set { _LastPing = value; }
        }
        public string DeviceType
        {
            get { return _DeviceType; }
            set { _DeviceType = value; }
        }
        public string OpStamp
        {
            get { return _OpStamp; }
            set { _OpStamp = value; }
        }
        public string DownLoadType
        {
            get { return _DownLoadType; }
            set { _DownLoadType = value; }
        }
        public string Timezone
        {
            get { return _Timezone; }
            set { _Timezone = value; }
        }
        public string DeviceLocation
        {
            get { return _DeviceLocation; }
            set { _DeviceLocation = value; }
        }
        public string TimeOut
        {
            get { return _TimeOut; }
            set { _TimeOut = value; }
        }
        public int IsRealTime
        {
            get { return _IsRealTime; }
            set { _IsRealTime = value; }
        }
        public string TransTimes
        {
            get { return _TransTimes; }
            set { _TransTimes = value; }
        }
        public string TransInterval
        {
            get { return _TransInterval; }
            set { _TransInterval = value; }
        }
        public string DeviceVendor
        {
            get { return _DeviceVendor; }
            set { _DeviceVendor = value; }
        }
        public string DeviceInfo
        {
            get { return _DeviceInfo; }
            set { _DeviceInfo = value; }
        }
        public string TransFlag
        {
            get { return _TransFlag; }
            set { _TransFlag = value; }
        }
    }
}
