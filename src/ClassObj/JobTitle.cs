/*
 * Holds one job title record as a plain data object: an integer id, a name and a description, each
 * kept in a private field behind a read-write property with no checks.
 */
namespace eTimeMate_Library.ClassObj
{
    public class JobTitle
    {
        private int _JobTitleId;
        private string _JobTitleName;
        private string _Description;

        public int JobTitleId
        {
            set { _JobTitleId = value; }
            get { return _JobTitleId; }
        }
        public string JobTitleName
        {
            set { _JobTitleName = value; }
            get { return _JobTitleName; }
        }
        public string Description
        {
            set { _Description = value; }
            get { return _Description; }
        }       
    }
}
