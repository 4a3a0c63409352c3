/*
 * Adds, edits, deletes and reads job title rows by building SQL text for helpers inherited from
 * DatabaseGlobal, using the same validate-then-save pattern as company handling. Save and delete
 * return a message string instead of throwing for failed checks. Unlike companies, a job title is
 * removed outright.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using eTimeMate;
using System.Collections;
using eTimeMate_Library.ClassObj;
using System.Data.OleDb;
using System.Windows.Forms;

namespace eTimeMate_Library.Data_Access_Layler
{
    public class JobTitleManagement:DatabaseGlobal
    {
        public string AddorEditJobTitle(Hashtable objHashtable, string FilterExpression)
        {
            string ValidateString = validateJobTitle(objHashtable);

            string strSQL = "";

            if (ValidateString == "")
            {
                // A JobTitleId above 0 updates the row matched by FilterExpression; otherwise a
                // row is inserted. Each path returns its own success message.
                if (Convert.ToInt16(objHashtable["JobTitleId"]) > 0)
                {
                    // Removing the id keeps it out of the generated column list, and this also
                    // alters the caller's hashtable.
                    objHashtable.Remove("JobTitleId");
                    strSQL = generateUpdateCommand("JobTitles", objHashtable, FilterExpression);
                    eTime_ExecuteNonQuery(strSQL);
                    return "JobTitle Updated Successfully.";
                }
                else
                {
                    objHashtable.Remove("JobTitleId");
                    strSQL = generateInsertCommand("JobTitles", objHashtable);
                    eTime_ExecuteNonQuery(strSQL);
                    return "JobTitle Added Successfully.";
                }
            }
            else
            {
                return ValidateString;
            }
        }
        public string validateJobTitle(Hashtable objHashtable)
        {
            // JobTitleName must be present in the hashtable, or ToString on the null value throws.
            // A trimmed length of 50 passes.
            if (objHashtable["JobTitleName"].ToString().Trim() == "")
            {
                return "Please enter the JobTitle name.";
            }
            else if (objHashtable["JobTitleName"].ToString().Trim().Length > 50)
            {
                return "Please enter the JobTitle name with less than 50 character.";
            }
            else
            {
                // There is no RecordStatus filter here, so every existing row with the same name
                // counts. The title's own id is excluded so that an unchanged edit passes.
                string strSQL = "SELECT Count(*) from JobTitles where JobTitleName='" + objHashtable["JobTitleName"].ToString().Replace("'", "''") + "' and JobTitleId<>" + Convert.ToInt32(objHashtable["JobTitleId"]).ToString();
                int Count = Convert.ToInt16(eTime_ExecuteScalar(strSQL));
                if (Count > 0)
                {
                    return "JobTitle Name is already exists";
                }
                return "";
            }
        }
        public string DeleteJobTitle(int JobTitleId)
        {
            string strSQL, strSQL1;

            strSQL = "SELECT Count(*) from Vacancies where JobTitleId=" + JobTitleId.ToString();
            // This is a hard delete, and it runs only when no Vacancies row refers to the title.
            strSQL1 = "Delete from JobTitles where JobTitleId=" + JobTitleId.ToString();

            int  cnt = 0;
            cnt = Convert.ToInt16(eTime_ExecuteScalar(strSQL));

            if (cnt > 0)
            {
                return "Vacancies exists in this JobTitle, You can not delete";
            }
            else
            {
                eTime_ExecuteNonQuery(strSQL1);
                return "JobTitle Deleted Successfully.";
            }

        }
        public JobTitle GetJobTitleDetails(int JobTitleId)
        {
            JobTitle objJobTitle = new JobTitle();
            OleDbDataReader dr;
            string strSQL = "select * from JobTitles where JobTitleId=" + JobTitleId.ToString();
            dr = eTime_ExecuteReader(strSQL);
            dr.Read();

            // Only the name and description are copied; the returned object's other members stay
            // as the constructor leaves them.
            objJobTitle.JobTitleName = dr["JobTitleName"].ToString();
            objJobTitle.Description = dr["Description"].ToString();

            dr.Close();
            return objJobTitle;
        }

    }
}
