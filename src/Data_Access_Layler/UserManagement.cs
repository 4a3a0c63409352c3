/*
 * Validates, saves, loads and deletes user accounts in the SystemUsers table along with their
 * UserCompanies and UserPermissions link rows, building SQL text and running it through the
 * inherited eTime_ helpers. AddorEditUser calls validateUser first and writes only when it returns
 * an empty string. It then clears the link rows, saves the user row and re-adds links, so the
 * caller's company and permission lists replace the old ones. Passwords pass through
 * CommonFunction.Encrypt before they are stored, and GetSystemUserDetails reads the same three
 * tables back into a SystemUser.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.OleDb;
using eTimeMate;
using eTimeMate_Library.ClassObj;


namespace eTimeMate_Library.Data_Access_Layler
{
    public class UserManagement : DatabaseGlobal
    {
        /// <summary>
        /// UserId 0 means a new user, while a positive id edits that row, with FilterExpression as
        /// the update's filter. Example: a new user with two company ids gets one insert into
        /// SystemUsers, then two UserCompanies inserts under the id read back by LoginName.
        /// </summary>
        public string AddorEditUser(Hashtable objHashtable, string FilterExpression, ArrayList CompanyIds, ArrayList PermissionIds)
        {
            int UserId = Convert.ToInt16(objHashtable["UserId"]);
            string strMessage = validateUser(objHashtable);
            string strSQL = "";
            if (strMessage == "")
            {
                // The link rows are wiped before the user row is saved, so the loops below rebuild
                // them from CompanyIds and PermissionIds alone; for a new user these deletes
                // target UserId 0.
                string strDeleteSQL = "Delete from UserCompanies where UserId=" + UserId.ToString() + "";
                string strDeleteSQL2 = "Delete from UserPermissions where UserId=" + UserId.ToString() + "";
                eTime_ExecuteNonQuery(strDeleteSQL);
                eTime_ExecuteNonQuery(strDeleteSQL2);
                // A blank password is not encrypted, so an edit can drop it below and keep the
                // stored password.
                if (objHashtable["LoginPassword"].ToString() != "")
                    objHashtable["LoginPassword"] = CommonFunction.Encrypt(objHashtable["LoginPassword"].ToString());
                if (Convert.ToInt16(objHashtable["UserId"]) > 0)
                {
                    // UserId is removed so it is not written as a column; FilterExpression picks
                    // the row instead.
                    objHashtable.Remove("UserId");
                    if (objHashtable["LoginPassword"].ToString() == "")
                        objHashtable.Remove("LoginPassword");
                    
                    strSQL = generateUpdateCommand("SystemUsers", objHashtable, FilterExpression);
                    eTime_ExecuteNonQuery(strSQL);
                }
                else
                {
                    objHashtable.Remove("UserId");
                    strSQL = generateInsertCommand("SystemUsers", objHashtable);
                    eTime_ExecuteNonQuery(strSQL);
                }
                // A new row's id is not known after the insert, so it is fetched by LoginName,
                // which validateUser has checked is not held by another user.
                if (UserId == 0)
                {
                    var sql = "SELECT UserId from SystemUsers where LoginName='" + objHashtable["LoginName"].ToString().Replace("'", "''") + "'";
                    UserId = Convert.ToInt16(eTime_ExecuteScalar(sql));
                }
         
                string SqlQuery = string.Empty;
                foreach (string CompanyId in CompanyIds)
                {
                    SqlQuery = "Insert into UserCompanies(UserId,CompanyId) values(" + UserId.ToString() + "," + Convert.ToInt32(CompanyId).ToString() + ")";
                    eTime_ExecuteNonQuery(SqlQuery);
                }

                foreach (string PermissionId in PermissionIds)
                {
                    SqlQuery = "Insert into UserPermissions(UserId,PermissionId) values(" + UserId.ToString() + "," + Convert.ToInt16(PermissionId) + ")";
                    eTime_ExecuteNonQuery(SqlQuery);
                }

                return "User Saved Successfully.";
            }
            else
            {
                return strMessage;
            }
        }

        public void ChangePassword(string NewPassword,string UserId)
        {
            string Password = CommonFunction.Encrypt(NewPassword);
            // The encrypted text has its single quotes doubled so it stays inside the SQL literal.
            string strSQL = "update SystemUsers set LoginPassword='" + Password.Replace("'", "''") + "' where UserId=" + Convert.ToInt32(UserId).ToString() + "";
            eTime_ExecuteNonQuery(strSQL);
        }

        /// <summary>
        /// Returns an empty string when the user may be saved, otherwise the first failing message.
        /// Checks run in order: blank name, blank password on a new user, a trimmed name over 50
        /// characters (50 passes, 51 fails), then a name already held by another UserId.
        /// </summary>
        public string  validateUser(Hashtable objHashtable)
        {
            if (objHashtable["LoginName"].ToString().Trim() == "")
            {
                return "The specified Login name is not valid, because user name cannot be blank or duplicate.";
            }
            else if (objHashtable["UserId"].ToString() == "0" && objHashtable["LoginPassword"].ToString().Trim() == "")
            {
                return "The specified LoginPassword is not valid, because LoginPassword cannot be blank.";
            }
            else if (objHashtable["LoginName"].ToString().Trim().Length > 50)
            {
                return "Please enter the LoginName with less than 50 character.";
            }
         

            string SqlQuery = "";
            int YearsCount = 0;
            // Excluding the user's own id lets an edit keep its current name; single quotes are
            // doubled so the name stays inside the SQL literal.
            SqlQuery = "SELECT Count(*) from SystemUsers where LoginName='" + objHashtable["LoginName"].ToString().Replace("'", "''") + "' and UserId<>" + Convert.ToInt32(objHashtable["UserId"]).ToString() + "";
            YearsCount = Convert.ToInt16(eTime_ExecuteScalar(SqlQuery));

            if (YearsCount > 0)
            {
                return "The specified Login name is not valid, because user name cannot be blank or duplicate.";
            }

            return "";
        }

        /// <summary>
        /// Link rows are deleted first and the SystemUsers row last, and the success message is
        /// returned whether or not any row matched.
        /// </summary>
        public string DeleteUser(int UserId)
        {
            string strDeleteSQL = "Delete from UserCompanies where UserId=" + UserId.ToString();
            string strDeleteSQL2 = "Delete from UserPermissions where UserId=" + UserId.ToString() ;
            string strDeleteSQL1 = "Delete from SystemUsers where UserId=" + UserId.ToString() + "";
            eTime_ExecuteNonQuery(strDeleteSQL);
            eTime_ExecuteNonQuery(strDeleteSQL2);
            eTime_ExecuteNonQuery(strDeleteSQL1);
            return "User Deleted Successfully.";
        }

        /// <summary>
        /// Each reader is closed before the next query opens one, so the three reads run one after
        /// another. Company and permission ids are converted to Int16 and added to ArrayLists in
        /// the order the reader returns them.
        /// </summary>
        public SystemUser GetSystemUserDetails(int SystemUserId)
        {

            SystemUser objSystemUser=new SystemUser();
            string strSQL = string.Empty;
            strSQL = "select * from SystemUsers where UserId=" + SystemUserId.ToString() + "";
            OleDbDataReader dr = eTime_ExecuteReader(strSQL);
            dr.Read();
            objSystemUser.IsAdmin =Convert.ToInt16(dr["IsAdmin"]);
            objSystemUser.LoginName = dr["LoginName"].ToString();
            objSystemUser.LoginPassword = dr["LoginPassword"].ToString();
            objSystemUser.RoleName = dr["RoleName"].ToString();
            dr.Close();
            objSystemUser.CompanyIds=new ArrayList();
            strSQL = "select * from UserCompanies where UserId=" + SystemUserId.ToString() + "";
            dr = eTime_ExecuteReader(strSQL);
            while (dr.Read())
            {
                objSystemUser.CompanyIds.Add(Convert.ToInt16(dr["CompanyId"]));
            }
            dr.Close();
            objSystemUser.PermissionIds = new ArrayList();
            strSQL = "select * from UserPermissions where UserId=" + SystemUserId.ToString() + "";
            dr = eTime_ExecuteReader(strSQL);
            while (dr.Read())
            {
                objSystemUser.PermissionIds.Add(Convert.ToInt16(dr["PermissionId"]));
            }
            dr.Close();
            return objSystemUser;
        }
    }
}
