/*
 * Public-field settings record with an id, twelve field slots and file output options. It carries
 * no logic, so callers set and read every value.
 */
namespace eTimeMate_Library.ClassObj
{
    public class ExcelDeviceLogs_Report
    {
        public int ExcelDeviceCustomizeReportId;
        public string Field1;
        public string Field2;
        public string Field3;
        public string Field4;
        public string Field5;
        public string Field6;
        public string Field7;
        public string Field8;
        public string Field9;
        public string Field10;
        public string Field11;
        public string Field12;
        public string FileNameFormat;
        public bool IsPrefixText;
        public string PrefixText;
        public string FileExtension;
        /// <summary>
        /// This is a string, so the separator may be several characters long or empty.
        /// </summary>
        public string FieldSeparator;
    }
}
