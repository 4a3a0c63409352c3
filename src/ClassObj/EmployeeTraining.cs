/*
 * Links one employee to one training by their ids, with a string Status and its own row id; a
 * plain get/set holder with no checks, the ids defaulting to 0 and Status to null until set.
 */
namespace eTimeMate_Library.ClassObj
{
    public class EmployeeTraining
    {
        private int _EmployeeTrainingId;
        public int EmployeeTrainingId
        {
            get { return _EmployeeTrainingId; }
            set { _EmployeeTrainingId = value; }
        }
        private int _TrainingId;
        public int TrainingId
        {
            get { return _TrainingId; }
            set { _TrainingId = value; }
        }

        private int _EmployeeId;
        public int EmployeeId
        {
            get { return _EmployeeId; }
            set { _EmployeeId = value; }
        }
        private string _Status;
        public string Status
        {
            get { return _Status; }
            set { _Status = value; }
        }
    }
}
