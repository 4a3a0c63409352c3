/*
 * Carries one company's name, address, contact and visibility fields as plain get/set properties
 * over private fields. Nothing here checks or converts the values.
 */
namespace eTimeMate_Library.ClassObj
{
    public class Company
    {
        private int _CompanyId;
        private string _CompanyFName;
        private string _CompanySName;
        private string _CompanyAddress;
        /// <summary>
        /// Visibility is a string rather than a bool, so any text the caller assigns is kept as it
        /// is.
        /// </summary>
        private string _CompanyIsVisible;
        private string _CompanyeMail;
        private string _CompanyWebsite;
        public int CompanyId { get { return _CompanyId; } set { _CompanyId = value; } }
        public string CompanyFName { get { return _CompanyFName; } set { _CompanyFName = value; } }
        public string CompanySName { get { return _CompanySName; } set { _CompanySName = value; } }
        public string CompanyAddress { get { return _CompanyAddress; } set { _CompanyAddress = value; } }
        public string CompanyIsVisible { get { return _CompanyIsVisible; } set { _CompanyIsVisible = value; } }
        public string CompanyeMail { get { return _CompanyeMail; } set { _CompanyeMail = value; } }
        public string CompanyWebsite { get { return _CompanyWebsite; } set { _CompanyWebsite = value; } }
    }
}
