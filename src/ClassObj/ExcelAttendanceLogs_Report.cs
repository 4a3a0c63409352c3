namespace eTimeMate_Library.ClassObj
{
    public class ExcelAttendanceLogs_Report
    {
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
        public string Field13;
        public string Field14;
        public string Field15;
        public string Field16;
        public string Field17;
        public string Field18;
        public string Field19;
        public string Field20;
        public string Field21;
        public string Field22;
        public string Field23;
        public string Field24;
        public string Field25;
        public string Field26;
        public string Field27;
        public string Field28;
        public string Field29;
        public string Field30;
        public string Field31;
        public string Field32;
        public string Field33;
        public string FileNameFormat;
        public bool IsPrefixText;
        public string PrefixText;
        public string FileExtension;
    }
}
