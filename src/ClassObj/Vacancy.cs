/*
 * Carries one vacancy as plain read-write properties: its id, name, description and number of
 * positions, and the ids of a job title and hiring manager. No setter checks its value, so numbers
 * stay 0 and texts null until set.
 */
namespace eTimeMate_Library.ClassObj
{
    public class Vacancy
    {
        private int _VacancyId;
        private string _VacancyName;
        private int _JobTitleId;
        private int _HiringManagerId;
        private int _NumberOfPosition;
        private int _IsActive;
        private string _Description;

        public int VacancyId { get { return _VacancyId; } set { _VacancyId = value; } }
        public string VacancyName { get { return _VacancyName; } set { _VacancyName = value; } }
        public int JobTitleId { get { return _JobTitleId; } set { _JobTitleId = value; } }
        public int HiringManagerId { get { return _HiringManagerId; } set { _HiringManagerId = value; } }
        public int NumberOfPosition { get { return _NumberOfPosition; } set { _NumberOfPosition = value; } }
        public int IsActive { get { return _IsActive; } set { _IsActive = value; } }
        public string Description { get { return _Description; } set { _Description = value; } }
    }
}
