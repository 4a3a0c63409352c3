/*
 * Time units from Second to Year, numbered 0 to 5.
 */
namespace eTimeMate_Library
{
    public enum DateInterval
    {
        Second,
        Minute,
        Hour,
        Day,
        Month,
        Year
     
    }
}
