/*
 * Holds one department record in memory: an integer id, two name strings and a description. Each
 * value sits in a private field behind a plain get/set property. Nothing is checked or converted,
 * so any value, including null, is stored and returned exactly as given.
 */
using System.Windows.Forms;
using eTimeMate;

namespace eTimeMate_Library.ClassObj
{
    public class Department
    {
        private int _DepartmentId;
        private string _DepartmentFName;
        private string _DepartmentSName;
        private string _Description;
        public int DepartmentId
        {
            get { return _DepartmentId; }
            set { _DepartmentId = value; }
        }

        public string DepartmentFName
        {
            get { return _DepartmentFName; }
            set { _DepartmentFName = value; }
        }

        public string DepartmentSName
        {
            get { return _DepartmentSName; }
            set { _DepartmentSName = value; }
        }

        public string Description
        {
            get { return _Description; }
            set { _Description = value; }
        }
    }
}
