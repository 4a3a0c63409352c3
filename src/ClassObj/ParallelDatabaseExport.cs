/*
 * Describes a second database into which log records are exported in parallel: connection settings
 * first, then, for each log value, the name of the target column it maps to and, for dates and
 * times, the format to write it in. These are public fields only, with no logic; whatever code
 * performs the export reads them and must convert and check them itself.
 */
namespace eTimeMate_Library.ClassObj
{
    public class ParallelDatabaseExport
    {
        /// <summary>
        /// IsParallelDatabaseExport and the Is...Unique flags are ints, not bools; nothing here
        /// limits them to 0 or 1.
        /// </summary>
        public int IsParallelDatabaseExport;
        public string DatabaseType;
        public string Authentication;
        public string DatabaseServer;
        public string DatabaseName;
        public string UserName;
        public string DatabasePassword;
        public string ServiceName;
        public string PortNumber;
        public string FilePath;
        public string TableNameMappedField;
        public string EmployeeCodeMappedField;
        /// <summary>
        /// EmployeeCodeLength and EmpCodePrefixLength are strings while DeviceIdPrefixLength is an
        /// int, so each one needs its own conversion where it is used.
        /// </summary>
        public string EmployeeCodeLength;
        public int IsEmployeeCodePrefix;
        public string EmployeeCodePrefixText;
        public string LogDateMappedField;
        public string LogDateFormat;
        public string PunchDirectionMappedField;
        public string PunchDirectionInName;
        public string PunchDirectionOutName;
        public string WorkCodeMappedField;
        public string DownloadDateMappedField;
        public string DownloadDateFormat;
        /// <summary>
        /// Each ReservedField pair holds a target column name and the value to write into that
        /// column.
        /// </summary>
        public string ReservedField1MappedField;
        public string ReservedField1MappedFieldValue;
        public string ReservedField2MappedField;
        public string ReservedField2MappedFieldValue;
        public string ReservedField3MappedField;
        public string ReservedField3MappedFieldValue;
        public string LogTimeMappedField;
        public string LogTimeFormat;
        public string LogDateTimeMappedField;
        public string LogDateTimeFormat;
        public string RFIDMappedField;
        public string DeviceNameMappedField;
        public string DeviceIdMappedField;
        public int DeviceIdPrefixLength;
        public string DeviceIdPrefixText;
        public string EmpCodeFieldName;
        public int IsEmpCodePrefixText;
        public string EmpCodePrefixLength;
        public string EmpCodePrefixText;
        public string RFIDNoWithIssueNoMappedField;
        public string RFIDIssueNoMappedField;
        public int IsEmpDeviceCodeUnique;
        public int IsEmpCodeUnique;
        public int IsLogDateUnique;
        public int IsLogTimeUnique;
        public int IsLogDateTimeUnique;
        public int IsRFIDUnique;
    }
}
