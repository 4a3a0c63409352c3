/*
 * Adds, edits, soft-deletes and reads company rows through SQL text run by helpers inherited from
 * DatabaseGlobal. Saving goes through validation first and returns a message string rather than
 * throwing for failed checks. That string is either the first failed check or a success message.
 * Deletion marks a row instead of removing it, and the name-uniqueness check ignores marked rows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using eTimeMate;
using System.Collections;
using eTimeMate_Library.ClassObj;
using System.Data.OleDb;

namespace eTimeMate_Library.Data_Access_Layler
{
    public class CompanyManagement : DatabaseGlobal
    {
        #region Company
        public string AddorEditCompany(Hashtable objHashtable, string FilterExpression)
        {
            // A non-empty result is a validation message; it is returned unchanged and nothing is
            // written.
            string ValidateString = validateCompany(objHashtable);

            string strSQL = "";
            if (ValidateString == "")
            {
                // A CompanyId above 0 selects an update of the row matched by the caller's
                // FilterExpression; 0 or below inserts a new row.
                if (Convert.ToInt16(objHashtable["CompanyId"]) > 0)
                {
                    // The id is removed before the command is built so it is not written as a
                    // column value. This also changes the caller's hashtable.
                    objHashtable.Remove("CompanyId");
                    strSQL = generateUpdateCommand("Companies", objHashtable, FilterExpression);
                    eTime_ExecuteNonQuery(strSQL);
                    return "Company Saved Successfully.";
                }
                else
                {
                    objHashtable.Remove("CompanyId");
                    strSQL = generateInsertCommand("Companies", objHashtable);
                    eTime_ExecuteNonQuery(strSQL);
                    return "Company Saved Successfully.";
                }
            }
            else
            {
                return ValidateString;
            }
        }
        public string validateCompany(Hashtable objHashtable)
        {
            // Checks run in order and the first failure wins. The hashtable must hold
            // CompanySName, CompanyFName and CompanyeMail, since a missing key gives null and
            // ToString then throws.
            if (objHashtable["CompanySName"].ToString().Trim() == "")
            {
                return "Please enter the Company Short name.";
            }
            else if (objHashtable["CompanySName"].ToString().Trim().Length > 50)
            {
                return "Please enter the Company Short name with less than 50 character.";
            }
            else if (objHashtable["CompanyFName"].ToString().Trim() == "")
            {
                return "Please enter the Company full name.";
            }
            else if (objHashtable["CompanyFName"].ToString().Trim().Length > 50)
            {
                return "Please enter the Company full name with less than 50 character.";
            }
            else if (objHashtable["CompanyeMail"].ToString().Trim() == "")
            {
                return "Please enter the Company eMail.";
            }
            else
            {
                // Single quotes are doubled, so A'B is sent as 'A''B'. Excluding the company's own
                // id lets an edit keep its name. Only RecordStatus=1 rows count, so a deleted
                // company's name does not block reuse.
                string strSQL = "SELECT Count(*) from Companies where CompanySName='" + objHashtable["CompanySName"].ToString().Replace("'", "''") + "' and CompanyId<>" + Convert.ToInt32(objHashtable["CompanyId"]).ToString() +" and RecordStatus=1";
                int Count = Convert.ToInt16(eTime_ExecuteScalar(strSQL));
                if (Count > 0)
                {
                    return "Company Name is already exists";
                }
                else
                {
                    return "";
                }

            }
        }
        public string DeleteCompany(int CompanyId)
        {
            string strSQL, strSQL2;
            strSQL = "SELECT Count(*) from UserCompanies where CompanyId=" + CompanyId.ToString();
            // Deletion keeps the row: the short name gains a Del_ prefix, so Main becomes
            // Del_Main, and RecordStatus becomes 0.
            strSQL2 = "Update Companies set CompanySName='Del_'+CompanySName,RecordStatus=0 where CompanyId=" + CompanyId.ToString();

            int cnt = 0;
            cnt = Convert.ToInt16(eTime_ExecuteScalar(strSQL));

            // Any UserCompanies row for the company blocks deletion, and nothing is changed.
            if (cnt > 0)
            {
                return "System user exists in this Company, You can not delete";
            }
            else
            {
                eTime_ExecuteNonQuery(strSQL2);
                return "Company Deleted Successfully.";
            }
            
        }
        public Company GetCompanyDetails(int CompanyId)
        {
            Company objCompany = new Company();
            OleDbDataReader dr;
            string strSQL = "select * from Companies where CompanyId=" + CompanyId.ToString();
            dr = eTime_ExecuteReader(strSQL);
            // Only the first returned row is copied into the Company object.
            dr.Read();

            objCompany.CompanyAddress = dr["CompanyAddress"].ToString();
            objCompany.CompanyeMail = dr["CompanyeMail"].ToString();
            objCompany.CompanyFName = dr["CompanyFName"].ToString();
            objCompany.CompanyIsVisible = dr["CompanyIsVisible"].ToString();
            objCompany.CompanySName = dr["CompanySName"].ToString();
            objCompany.CompanyWebsite = dr["CompanyWebsite"].ToString();
            objCompany.CompanyId = Convert.ToInt16(dr["CompanyId"]);
            dr.Close();
            return objCompany;
        }
       
        public int getEmployeeCountCompanyWise(string CompanyId)
        {
            // The id string is converted to Int32 first, so non-numeric text throws before any
            // query runs. Only employees with RecordStatus=1 and Status 'Working' are counted.
            string strSQL = "select count(*) from Employees where CompanyId=" + Convert.ToInt32(CompanyId).ToString() + " and RecordStatus=1 and Status='Working'";
            int cnt = Convert.ToInt16(eTime_ExecuteScalar(strSQL));

            return cnt;
        }


        #endregion
    }
}
