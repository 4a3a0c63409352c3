/*
 * Describes one company holiday as six get/set properties over private fields, with no logic.
 */
using System;

namespace eTimeMate_Library.ClassObj
{
    public class Holiday
    {
        private Int32 _HolidayId;
        private Int32 _CompanyId;
        private String _HolidayName;
        private String _HolidayDate;
        private String _HolidayType;
        private String _Description;

        public Int32 HolidayId
        {
            get { return _HolidayId; }
            set { _HolidayId = value; }
        }
        /// <summary>
        /// Links the holiday to a company by integer id, which stays 0 until set.
        /// </summary>
        public Int32 CompanyId
        {
            get { return _CompanyId; }
            set { _CompanyId = value; }
        }
        public String HolidayName
        {
            get { return _HolidayName; }
            set { _HolidayName = value; }
        }
        public String HolidayType
        {
            get { return _HolidayType; }
            set { _HolidayType = value; }
        }
        /// <summary>
        /// The date is a plain string, so its format and validity depend on whoever sets it;
        /// nothing parses it here.
        /// </summary>
        public String HolidayDate
        {
            get { return _HolidayDate; }
            set { _HolidayDate = value; }
        }
        public String Description
        {
            get { return _Description; }
            set { _Description = value; }
        }

    }
}
