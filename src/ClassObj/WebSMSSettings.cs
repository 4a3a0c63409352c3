/*
 * Holds the on/off switches, current status, schedule time and last-run text for three SMS jobs:
 * all in/out, present and absent. All of them are public fields.
 */
using System;

namespace eTimeMate_Library.ClassObj
{
    public class WebSMSSettings
    {
        public Boolean IsAllInOut;
        public Boolean IsPresent;
        public Boolean IsAbsent;

        public string AllInOutStatus;
        public string AllInOutLastRun;

        public string PresentScheduleTime;
        public string PresentCurrentStatus;
        public string PresentLastRun;
        
        public string AbsentScheduleTime;
        public string AbsentCurrentStatus;
        public string AbsenttLastRun;
    }
}
