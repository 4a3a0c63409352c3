/*
 * Holds the settings for a user-defined text export: nine column slots, each with a source field,
 * header, format and prefix text, plus file-level options such as separator, extension, file name
 * format and header display. All members are public fields with no logic, so the code that fills
 * or reads this object has to set and check every value itself.
 */
namespace eTimeMate_Library.ClassObj
{
    public class CustomizeFormatSettingsReport
    {
        /// <summary>
        /// IsEtimeTrackLiteFormat, ShowHeader, IsPrefix and CreateFileLastDownload are plain ints
        /// rather than bools, and this class enforces no range on them.
        /// </summary>
        public int IsEtimeTrackLiteFormat;
         public string DataField1;
        public string DataField2;
        public string DataField3;
        public string DataField4;
        public string DataField5;
        public string DataField6;
        public string DataField7;
        public string DataField8;
        public string DataField9;
        
        public string DataField1Header;
        public string DataField2Header;
        public string DataField3Header;
        public string DataField4Header;
        public string DataField5Header;
        public string DataField6Header;
        public string DataField7Header;
        public string DataField8Header;
        public string DataField9Header;
        
        public string DataField1Format;
        public string DataField2Format;
        public string DataField3Format;
        public string DataField4Format;
        public string DataField5Format;
        public string DataField6Format;
        public string DataField7Format;
        public string DataField8Format;
        public string DataField9Format;
        
        public string DataField1PrefixText;
        public string DataField2PrefixText;
        public string DataField3PrefixText;
        public string DataField4PrefixText;
        public string DataField5PrefixText;
        public string DataField6PrefixText;
        public string DataField7PrefixText;
        public string DataField8PrefixText;
        public string DataField9PrefixText;
        
        public string InText;
        public string OutText;
        public string BreakInText;
        public string BreakOutText;
        public int ShowHeader;
        public string FileNameFormat;
        public int IsPrefix;
        public string PrefixText;
        public string FileExtension;
        public string FieldSeparator;
        public int CreateFileLastDownload;
        /// <summary>
        /// LastLogDownloadDate is a string, so no date parsing or format check happens here.
        /// </summary>
        public string LastLogDownloadDate;
    }
}
