/*
 * Internal data holder that pairs an employee id with a bio id, a bio type and a bio version, each
 * behind a plain get/set property. Because it is internal, it is visible only inside this
 * assembly. The setters store values unchanged and perform no checks.
 */
using System.Windows.Forms;

namespace eTimeMate_Library.ClassObj
{
    internal class EmployeeBio
    {
        private int _EmployeeBioId;
        private int _EmployeeId;
        private int _BioId;
        private string _BioType;
        private string _BioVersion;
        private string _Bio;

        public int EmployeeBioId
        {
            get { return _EmployeeBioId; }
            set { _EmployeeBioId = value; }
        }

        public int EmployeeId
        {
            get { return _EmployeeId; }
            set { _EmployeeId = value; }
        }

        public int BioId
        {
            get { return _BioId; }
            set { _BioId = value; }
        }

        public string BioType
        {
            get { return _BioType; }
            set { _BioType = value; }
        }

        public string BioVersion
        {
            get { return _BioVersion; }
            set { _BioVersion = value; }
        }



    }
}
