namespace eTimeMate_Library.ClassObj
{
    /// <summary>
    /// The Excel attendance report's layout: a customised report's fields and file settings, with
    /// two more fields.
    /// </summary>
    public class ExcelAttendanceLogs_Report : CustomizeReport
    {
        public string Field32;
        public string Field33;
    }
}
