/*
 * Holds one employee's biometric enrolment flags, card number, password and a count of issues as
 * public fields with no logic.
 */
namespace eTimeMate_Library.ClassObj
{
    public class EmployeeBioDetails
    {
        public int EmployeeId;
        /// <summary>
        /// The ten flags IsFP1 to IsFP10 are independent booleans and all start false.
        /// </summary>
        public bool IsFP1;
        public bool IsFP2;
        public bool IsFP3;
        public bool IsFP4;
        public bool IsFP5;
        public bool IsFP6;
        public bool IsFP7;
        public bool IsFP8;
        public bool IsFP9;
        public bool IsFP10;
        public string CardNumber;
        public string Password;
        public int RFIDIssuedNoOfTimes;
    }
}
