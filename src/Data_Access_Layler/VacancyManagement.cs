/*
 * Adds, updates, deletes and loads rows of the Vacancies table, building SQL command texts as
 * strings and running them through the inherited DatabaseGlobal helpers. AddorEditVacancy first
 * runs validateVacancy on the incoming hashtable and writes only when it returns an empty string.
 * It then chooses between update and insert by VacancyId. Deletion is refused while any Candidates
 * row refers to the vacancy. The write methods report their outcome as a message string, while
 * GetVacancyDetails returns a Vacancy object.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using eTimeMate_Library.Data_Access_Layler;
using eTimeMate;
using System.Data.OleDb;
using eTimeMate_Library.ClassObj;
namespace eTimeMate_Library.Data_Access_Layler
{
    public class VacancyManagement:DatabaseGlobal
    {


        public string AddorEditVacancy(System.Collections.Hashtable objHashtable, string FilterExpression)
        {
            // Validation must run before VacancyId is removed below, because the duplicate-name
            // query reads that key. If the key were gone, the id would convert to 0 and an edited
            // vacancy would match its own stored name.
            String Msg = validateVacancy(objHashtable);
            string CommandText = "";
            if (Msg == "")
            {
                // A positive id selects the update branch with the caller's filter, while 0 or a
                // negative id inserts. For example, VacancyId 7 updates and VacancyId 0 adds.
                if (System.Convert.ToInt16(objHashtable["VacancyId"]) > 0)
                {
                    // The id is removed in both branches so it is not among the columns handed to
                    // the command generators.
                    objHashtable.Remove("VacancyId");

                    CommandText = generateUpdateCommand("Vacancies", objHashtable, FilterExpression);
                    eTime_ExecuteNonQuery(CommandText);
                    return "Vacancy Updated Successfully.";
                }
                else
                {
                    objHashtable.Remove("VacancyId");
                    CommandText = generateInsertCommand("Vacancies", objHashtable);
                    eTime_ExecuteNonQuery(CommandText);
                    return "Vacancy Added Successfully.";
                }
            }

            else
            {
                return Msg;
            }
        }


        public String validateVacancy(System.Collections.Hashtable objHashtable)
        {

            // Checks run in order and the first failing check's message is returned. A name of
            // only spaces trims to empty and stops here. A 51-character name fails the next check,
            // while a 50-character name passes it.
            if (objHashtable["VacancyName"].ToString().Trim() == "")
            {
                return "Please enter the Vacancy name.";
            }
            else if ((objHashtable["VacancyName"].ToString().Trim().Length > 50))
            {
                return "Please enter the Vacancy name with less than 50 character.";
            }
            else if (objHashtable["NumberOfPosition"].ToString().Trim() == "")
            {
                return "Please enter the NumberOfPosition.";
            }
            else if (CommonFunction.IsValidNumeric(objHashtable["NumberOfPosition"].ToString()) == false)
            {
                return "Please enter the NumberOfPosition as numric value.";
            }
            else
            {
                
                // Single quotes in the name are doubled so that a name containing an apostrophe
                // stays inside the SQL string literal. Excluding the vacancy's own id lets an edit
                // keep its unchanged name, while for an add with id 0, every row with the same
                // name counts.
                String CommandText = "SELECT Count(*) from Vacancies where VacancyName='" + objHashtable["VacancyName"].ToString().Replace("'", "''") + "' and VacancyId<>" + System.Convert.ToInt64(objHashtable["VacancyId"]).ToString();
                int rc;
                rc = System.Convert.ToInt16(eTime_ExecuteScalar(CommandText));
                if (rc > 0)
                {
                    return "Vacancy Name is already exists";
                }

                return "";
            }

        }


        public string DeleteVacancy(int VacancyId)
        {
            // Both commands are built up front, but the delete runs only when no Candidates row
            // references the id. For example, with 2 such rows the method returns the refusal
            // message and deletes nothing.
            string CommandText = "SELECT Count(*) from Candidates where VacancyId=" + VacancyId;
            string CommandText2 = "Delete from Vacancies where VacancyId=" + VacancyId;

            int recordCount = 0;
            recordCount = System.Convert.ToInt16(eTime_ExecuteScalar(CommandText));
            if (recordCount > 0)
            {
                return "Candidates exists in this Vacancy, You can not delete";
            }
            else
            {
                eTime_ExecuteNonQuery(CommandText2);
                return "Vacancy Deleted Successfully.";
            }
        }

        public Vacancy GetVacancyDetails(int VacancyId)
        {

            Vacancy objVacancy = new Vacancy();

            string CommandText = "select * from Vacancies where VacancyId=" + VacancyId;
            OleDbDataReader dr;
            dr = eTime_ExecuteReader(CommandText);
            // When no row matches, the object is returned as constructed, with none of these
            // properties assigned. The reader is closed in either case.
            if (dr.Read())
            {
                 objVacancy.Description = dr["Description"].ToString();
                  objVacancy.HiringManagerId = Convert.ToInt16(dr["HiringManagerId"]);
                  objVacancy.IsActive = Convert.ToInt16(dr["IsActive"]);
                  objVacancy.JobTitleId = Convert.ToInt16(dr["JobTitleId"]);
                  objVacancy.NumberOfPosition = Convert.ToInt16(dr["NumberOfPosition"]);
                  objVacancy.VacancyId = Convert.ToInt16(dr["VacancyId"]);
                  objVacancy.VacancyName = dr["VacancyName"].ToString();
            }
            dr.Close();

            return objVacancy;
        }



    }
}
