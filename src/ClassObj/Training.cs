/*
 * Holds one training record in memory: integer ids for the training, company and coordinator, plus
 * string fields for course name, schedule, time, location, status and description. Each is a plain
 * get/set property over a private field with no validation.
 */
using System.Windows.Forms;

namespace eTimeMate_Library.ClassObj
{
    public class Training
    {
        private int _TrainingId;
        private string _CourseName;
        private int _CompanyId;
        private int _CoordinatorId;
        /// <summary>
        /// The schedule date and TrainingTime are separate strings. Combining or parsing them into
        /// a real date and time is up to the caller.
        /// </summary>
        private string _DateSchedule;
        private string _Status;
        private string _TrainingTime;
        private string _Location;
        private string _Description;

        public int TrainingId
        {
            get { return _TrainingId; }
            set { _TrainingId = value; }
        }

        public string CourseName
        {
            get { return _CourseName; }
            set { _CourseName = value; }
        }

        public int CompanyId
        {
            get { return _CompanyId; }
            set { _CompanyId = value; }
        }

        public int CoordinatorId
        {
            get { return _CoordinatorId; }
            set { _CoordinatorId = value; }
        }

        public string DateSchedule
        {
            get { return _DateSchedule; }
            set { _DateSchedule = value; }
        }

        public string Status
        {
            get { return _Status; }
            set { _Status = value; }
        }

        public string TrainingTime
        {
            get { return _TrainingTime; }
            set { _TrainingTime = value; }
        }
        public string Location
        {
            get { return _Location; }
            set { _Location = value; }
        }

        public string Description
        {
            get { return _Description; }
            set { _Description = value; }
        }
    }
}
