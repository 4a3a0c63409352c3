/*
 * A plain public-field record of a shift rotation. It holds the rotation's id, name, begin and end
 * day and type, one shift id per weekday, and the numbered ids ShiftId1 to ShiftId31. It also
 * holds two weekly-off values with their day names and an occurrence text. Within each group of
 * ten, the numbered fields are declared in descending order, but this does not affect access by
 * name. Every field starts at its type default: 0 for ints, null for strings.
 */
namespace eTimeMate_Library.ClassObj
{
    public class ShiftRoster
    {
        public int ShiftRotationMasterId;
        public string ShiftRotationMasterName;
        public string BeginDay;
        public string EndDay;
        public string SHIFTROTATIONTYPE;
        public int MondayShiftId;
        public int TuesdayShiftId;
        public int WednesdayShiftId;
        public int ThursdayShiftId;
        public int FridayShiftId;
        public int SaturdayShiftId;
        public int SundayShiftId;
        public int ShiftId1;
        public int ShiftId2;
        public int ShiftId3;
        public int ShiftId4;
        public int ShiftId5;
        public int ShiftId6;
        public int ShiftId7;
        public int ShiftId8;
        public int ShiftId9;
        public int ShiftId10;
        public int ShiftId20;
        public int ShiftId19;
        public int ShiftId18;
        public int ShiftId17;
        public int ShiftId16;
        public int ShiftId15;
        public int ShiftId14;
        public int ShiftId13;
        public int ShiftId12;
        public int ShiftId11;
        public int ShiftId30;
        public int ShiftId29;
        public int ShiftId28;
        public int ShiftId27;
        public int ShiftId26;
        public int ShiftId25;
        public int ShiftId24;
        public int ShiftId23;
        public int ShiftId22;
        public int ShiftId21;
        public int ShiftId31;
        public int WeeklyOff1;
        public int WeeklyOff2;
        public string WeeklyOff1Day;
        public string WeeklyOff2Day;
        public string WeeklyOff2Occurrence;

    }
}
