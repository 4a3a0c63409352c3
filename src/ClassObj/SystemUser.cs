/*
 * Models a logged-in user's identity, role, admin level and the company and permission ids they
 * hold. Most members are plain field wrappers. The exception is strCompanyIds, which rebuilds a
 * comma-separated id list from CompanyIds on every read, for non-admin users only.
 */
using System;
using System.Collections.Generic;

using System.Collections;


using System.Data.OleDb;
using eTimeMate;


namespace eTimeMate_Library.ClassObj
{
    public class SystemUser
    {
        private int _UserId;
        private int _IsAdmin;
        private int _AccessI;
        /// <summary>
        /// Starts as an empty string and is overwritten on each read of strCompanyIds, so it only
        /// reflects the latest call.
        /// </summary>
        private string _strCompanyIds = "";

        private string _LoginName;
        private string _LoginPassword;
        private string _RoleName;
        private ArrayList _CompanyIds;
        private ArrayList _PermissionIds;
        private string _strLogedInUserCompanyIds;

        #region __Properties__ 
        public int UserId { get { return _UserId; } set { _UserId = value; } }
        public int IsAdmin { get { return _IsAdmin; } set { _IsAdmin = value; } }
        public int AccessI { get { return _AccessI; } set { _AccessI = value; } }
        public string LoginName { get { return _LoginName; } set { _LoginName = value; } }
        public string strLogedInUserCompanyIds { get { return _strLogedInUserCompanyIds; } set { _strLogedInUserCompanyIds = value; } }
        public string LoginPassword { get { return _LoginPassword; }set { _LoginPassword = value; } }
        public string RoleName { get { return _RoleName; } set { _RoleName = value; } }
        public ArrayList CompanyIds { get { return _CompanyIds; } set { _CompanyIds = value; } }
        
        /// <summary>
        /// Reading this builds the list afresh. For example, CompanyIds holding 3 and 7 gives
        /// "3,7," and then "3,7" once the last comma is cut.
        /// </summary>
        public string strCompanyIds 
        { 
            get 
            { _strCompanyIds = "";
            // Convert.ToBoolean treats any nonzero IsAdmin as true. Admins therefore get an empty
            // string, and CompanyIds is not touched for them.
            if (!Convert.ToBoolean(IsAdmin)) 
                {
                // For non-admins, CompanyIds must be set before this is read, because foreach over
                // a null list throws.
                foreach (var CompanyId in CompanyIds)
                    {
                        _strCompanyIds = _strCompanyIds + CompanyId.ToString() + ",";
                    }
                    // With an empty list the string stays "". LastIndexOf then returns -1 and
                    // nothing is removed.
                    if (_strCompanyIds.LastIndexOf(",") > 0)
                        _strCompanyIds = _strCompanyIds.Remove(_strCompanyIds.LastIndexOf(","));
                }
                return _strCompanyIds; 
            } 
        

        }
        public ArrayList PermissionIds { get { return _PermissionIds; } set { _PermissionIds = value; } }

        #endregion
        
       
    }
}
