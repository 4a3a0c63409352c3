/*
 * Validates and saves project rows, and reads or deletes one project by id, by building SQL text
 * and passing it to the inherited execute helpers. AddorEditProject calls validateProject first
 * and writes only when it gets back an empty string. The ProjectId entry in the hashtable chooses
 * between update and insert, and it is removed before the command is generated, so the caller's
 * hashtable is changed by the call. Validation failures come back as message strings, not
 * exceptions.
 */
using System;
using eTimeMate;
using System.Collections;


namespace eTimeMate_Library.Data_Access_Layler
{
    public class ProjectManagement : DatabaseGlobal
    {
        /// <summary>
        /// Used for Insert OR Update Deatails
        /// </summary>
        /// <param name="objHashtable"></param>
        /// <param name="FilterExpression"></param>
        /// <returns>Return Success Message</returns>
        public string AddorEditProject(Hashtable objHashtable, string FilterExpression)
        {
            string strValidate = validateProject(objHashtable);
            String SQLQuery = "";
            if (strValidate == "")
            {
                // Convert.ToInt16 turns a missing or null ProjectId into 0, so such input takes
                // the insert branch. For example, ProjectId 7 updates and ProjectId 0 inserts.
                if (Convert.ToInt16(objHashtable["ProjectId"]) > 0)
                {
                    // The key is removed so it is not among the columns written. Which row is
                    // touched is left to the FilterExpression passed in by the caller.
                    objHashtable.Remove("ProjectId");
                    SQLQuery = generateUpdateCommand("Projects", objHashtable, FilterExpression);
                    eTime_ExecuteNonQuery(SQLQuery);
                    return "Project Updated Successfully.";

                }
                else
                {
                    // Removed here as well, so the insert does not supply a ProjectId value.
                    objHashtable.Remove("ProjectId");
                    SQLQuery = generateInsertCommand("Projects", objHashtable);
                    eTime_ExecuteNonQuery(SQLQuery);
                    return "Project Added Successfully.";
                }
            }
            else
            {
                return strValidate;
            }

        }

        /// <summary>
        /// Returns an empty string when the trimmed name is non-blank, at most 50 characters, and
        /// not used by another project of the same customer. Otherwise it returns the first failing
        /// message. ProjectName must be present, because calling ToString on a missing entry
        /// throws.
        /// </summary>
        public string validateProject(Hashtable objHashtable)
        {
            if (objHashtable["ProjectName"].ToString().Trim() == "")
            {
                return "Please enter the Project name.";
            }
            else
            {
                if (objHashtable["ProjectName"].ToString().Trim().Length > 50)
                {
                    return "Please enter the Project name with less than 50 character.";
                }
                else
                {
                    // The ProjectId<> term leaves out the project being edited, so re-saving a
                    // project under its own name passes. A new project arrives with id 0. Single
                    // quotes in the name are doubled so they stay inside the SQL literal; for
                    // example, O'Neil becomes O''Neil.
                    String SQLQuery = "SELECT Count(*) from Projects where ProjectName='" + objHashtable["ProjectName"].ToString().Replace("'", "''") + "' and ProjectId<>" + Convert.ToInt32(objHashtable["ProjectId"]).ToString() + " and CustomerId=" + Convert.ToInt32(objHashtable["CustomerId"]).ToString();

                    int strCount = Convert.ToInt16(eTime_ExecuteScalar(SQLQuery));
                    if (strCount > 0)
                    {
                        return "Project Name is already exists for this Customer";
                    }
                }
            }
            return "";
        }


        public string DeleteProject(int ProjectId)
        {
            String SQLQuery = "Delete From Projects where ProjectId=" + ProjectId.ToString();
            eTime_ExecuteNonQuery(SQLQuery);
            return "Project Deleted Successfully.";

        }



        /// <summary>
        /// Copies only the name, description, customer and admin columns of the first row read. The
        /// returned object's id is not set here.
        /// </summary>
        public eTimeMate_Library.ClassObj.Project GetProjectDetails(int ProjectId)
        {
            var objPJ = new eTimeMate_Library.ClassObj.Project();
            String SQLQuery = "select * from Projects where ProjectId=" + ProjectId.ToString();

            System.Data.OleDb.OleDbDataReader dr = eTime_ExecuteReader(SQLQuery);
            dr.Read();
            objPJ.ProjectName = dr["ProjectName"].ToString();
            objPJ.Description = dr["Description"].ToString();
            objPJ.CustomerId = Convert.ToInt16(dr["CustomerId"]);
            objPJ.ProjectAdminId = Convert.ToInt16(dr["ProjectAdminId"]);
            dr.Close();
            return objPJ;

        }



    }
}
