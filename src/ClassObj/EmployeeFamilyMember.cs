/*
 * Public-field record for one family member, tied to an employee by EmployeeId; flags are ints and
 * DateOfBirth is unparsed text.
 */
namespace eTimeMate_Library.ClassObj
{
    public class EmployeeFamilyMember
    {
        public int EmployeeFamilyMemberId;
        public int EmployeeId;
        public int IsNominated;
        public int IsDependent;
        public int IsCoveredUnderMediclaim;
        public string Name;

        public string DateOfBirth;
        public string Nationality;
        public string Gender;
        public string BloodGroup;
        public string Profession;
        public string Relationship;
        public string MedicalHistory;
    }
}
