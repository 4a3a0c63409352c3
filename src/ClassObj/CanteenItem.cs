/*
 * Holds one canteen item record as plain get/set properties with no checks or logic.
 * CanteenManagement.GetCanteenItemDetails fills its code, name, description and both contribution
 * amounts from a Canteen_Item row.
 */
namespace eTimeMate_Library.ClassObj
{
    public class CanteenItem
    {
        private int _StatusId;
        private string _StatusCode;
        private string _StatusName;
        private string _FullName;
        private int _EmployeeContribution;
        private int _EmployeerContribution;
        private string _Description;

        public int StatusId
        {
            get { return _StatusId; }
            set { _StatusId = value; }
        }

        public string StatusCode
        {
            get { return _StatusCode; }
            set { _StatusCode = value; }
        }

        public string StatusName
        {
            get { return _StatusName; }
            set { _StatusName = value; }
        }

        public string FullName
        {
            get { return _FullName; }
            set { _FullName = value; }
        }

        public int EmployeeContribution
        {
            get { return _EmployeeContribution; }
            set { _EmployeeContribution = value; }
        }

        /// <summary>
        /// Keeps the EmployeerContribution spelling of the Canteen_Item column that
        /// GetCanteenItemDetails copies into it. A NULL in that column arrives here as 0.
        /// </summary>
        public int EmployeerContribution
        {
            get { return _EmployeerContribution; }
            set { _EmployeerContribution = value; }
        }

        public string Description
        {
            get { return _Description; }
            set { _Description = value; }
        }
    }
}
