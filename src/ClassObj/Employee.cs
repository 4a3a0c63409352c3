namespace eTimeMate_Library.ClassObj
{
    /// <summary>
    /// An employee's own record as EmployeeManagement.GetEmployeeDetails reads it: the ESS
    /// employee's fields and the identity numbers.
    /// </summary>
    public class Employee : ESSEmployee
    {
        public string UIDNo;
        public string PANNo;
        public string VoterIdNo;
    }
}
