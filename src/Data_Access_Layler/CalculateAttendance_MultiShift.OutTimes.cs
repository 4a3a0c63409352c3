/*
 * Resets each of nine shift slots' out time to "00:00" whenever it is identical to that slot's in
 * time. The attendance record passed in is changed in place.
 */
using System.Data.OleDb;
using eTimeMate_Library.ClassObj;


using eTimeMate;

namespace eTimeMate_Library.Data_Access_Layler
{
    public partial class CalculateAttendance_MultiShift : DatabaseGlobal
    {
        /// <summary>
        /// Slots 1 to 9 are checked one by one and independently. For example, a slot whose in and
        /// out are both "08:30" ends with out "00:00" while its in time stays "08:30". Nothing is
        /// returned, so the caller sees the change through the same object. The test is an exact ==
        /// match. A slot whose out time is already "00:00" and whose in time is also "00:00" is
        /// left the same.
        /// </summary>
        void ClearOutTimesEqualToInTimes(MultiShiftAttendanceLogs objMultiShiftAttendanceLogs)
        {
            if (objMultiShiftAttendanceLogs.MultiShiftId1InTime == objMultiShiftAttendanceLogs.MultiShiftId1OutTime)
                objMultiShiftAttendanceLogs.MultiShiftId1OutTime = "00:00";

            if (objMultiShiftAttendanceLogs.MultiShiftId2InTime == objMultiShiftAttendanceLogs.MultiShiftId2OutTime)
                objMultiShiftAttendanceLogs.MultiShiftId2OutTime = "00:00";

            if (objMultiShiftAttendanceLogs.MultiShiftId3InTime == objMultiShiftAttendanceLogs.MultiShiftId3OutTime)
                objMultiShiftAttendanceLogs.MultiShiftId3OutTime = "00:00";

            if (objMultiShiftAttendanceLogs.MultiShiftId4InTime == objMultiShiftAttendanceLogs.MultiShiftId4OutTime)
                objMultiShiftAttendanceLogs.MultiShiftId4OutTime = "00:00";

            if (objMultiShiftAttendanceLogs.MultiShiftId5InTime == objMultiShiftAttendanceLogs.MultiShiftId5OutTime)
                objMultiShiftAttendanceLogs.MultiShiftId5OutTime = "00:00";

            if (objMultiShiftAttendanceLogs.MultiShiftId6InTime == objMultiShiftAttendanceLogs.MultiShiftId6OutTime)
                objMultiShiftAttendanceLogs.MultiShiftId6OutTime = "00:00";

            if (objMultiShiftAttendanceLogs.MultiShiftId7InTime == objMultiShiftAttendanceLogs.MultiShiftId7OutTime)
                objMultiShiftAttendanceLogs.MultiShiftId7OutTime = "00:00";

            if (objMultiShiftAttendanceLogs.MultiShiftId8InTime == objMultiShiftAttendanceLogs.MultiShiftId8OutTime)
                objMultiShiftAttendanceLogs.MultiShiftId8OutTime = "00:00";

            if (objMultiShiftAttendanceLogs.MultiShiftId9InTime == objMultiShiftAttendanceLogs.MultiShiftId9OutTime)
                objMultiShiftAttendanceLogs.MultiShiftId9OutTime = "00:00";
        }
    }
}
