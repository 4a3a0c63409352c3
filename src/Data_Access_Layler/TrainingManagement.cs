/*
 * Manages the Training table and the EmployeeTraining rows that assign employees to trainings,
 * through the DatabaseGlobal helpers. AddorEditTraining runs validateTraining first, and
 * validation reads TrainingId and DateSchedule from the same Hashtable, so the id must still be
 * present then; it is removed only afterwards, when choosing between update and insert.
 * AddorEditEmployeeTraining saves assignments without validation, and DeleteTraining removes a
 * training together with its assignments.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections;
using System.Data.OleDb;
using eTimeMate_Library.ClassObj;
using eTimeMate;
namespace eTimeMate_Library.Data_Access_Layler
{
    public class TrainingManagement:DatabaseGlobal
    {
        public string AddorEditTraining(Hashtable objHashtable,string FilterExpression)
        {
            string ReturnStr = validateTraining(objHashtable);
            string sql="";
            if (ReturnStr=="")
            {
                // Convert.ToInt16 makes a missing id 0, so the row is inserted; on update
                // FilterExpression selects the row.
                if (Convert.ToInt16(objHashtable["TrainingId"]) > 0)
                {
                    objHashtable.Remove("TrainingId");
                    sql = generateUpdateCommand("Training", objHashtable, FilterExpression);
                    eTime_ExecuteNonQuery(sql);
                    return "Training Saved Successfully.";
                }
                else
                {
                    objHashtable.Remove("TrainingId");
                    sql = generateInsertCommand("Training", objHashtable);
                    eTime_ExecuteNonQuery(sql);
                    return "Training Saved Successfully.";
                }
            }
            else
            {
                return ReturnStr;
            }
        }
        public string AddorEditEmployeeTraining(Hashtable objHashtable, string FilterExpression)
        {
            string sql = "";
            if (Convert.ToInt16(objHashtable["EmployeeTrainingId"]) > 0)
            {
                objHashtable.Remove("EmployeeTrainingId");
                sql = generateUpdateCommand("EmployeeTraining", objHashtable, FilterExpression);
                eTime_ExecuteNonQuery(sql);
                return "Training Assigned Successfully.";
            }
            else
            {
                objHashtable.Remove("EmployeeTrainingId");
                sql = generateInsertCommand("EmployeeTraining", objHashtable);
                eTime_ExecuteNonQuery(sql);
                return "Training Assigned Successfully.";
            }
        }
        /// <summary>
        /// Field checks run in order and return the first failure; for CourseName and TrainingTime,
        /// 50 trimmed characters pass and 51 fail. The database is queried for a duplicate only
        /// when every field check passes.
        /// </summary>
        public string validateTraining(Hashtable objHashtable)
        {
            if (objHashtable["CourseName"].ToString().Trim()=="")
            {
                return "Please enter the CourseName.";
            }
            else if (objHashtable["CourseName"].ToString().Trim().Length>50)
            {
                return "Please enter the CourseName name with less than 50 character.";
            }
            else if (objHashtable["TrainingTime"].ToString().Trim() == "")
            {
                return "Please enter the TrainingTimee.";
            }
            else if (objHashtable["TrainingTime"].ToString().Trim().Length > 50)
            {
                return "Please enter the TrainingTime with less than 50 character.";
            }
            else if (objHashtable["Location"].ToString().Trim() == "")
            {
                return "Please enter the Training Location.";
            }
            
            else
            {
                // Counts other trainings with the same CourseName on the same DateSchedule. Single
                // quotes in the name are doubled (It's becomes It''s), and any # is stripped from
                // the date before it is wrapped in # delimiters as a date literal. For a new
                // record TrainingId is 0, so the <> test excludes no existing row; when editing
                // TrainingId 7, row 7 itself is skipped, so saving it unchanged is not counted as
                // a duplicate.
                string SQLStr = "SELECT Count(*) from Training where CourseName='" + objHashtable["CourseName"].ToString().Replace("'", "''") + "' and TrainingId<>" + Convert.ToInt32(objHashtable["TrainingId"]).ToString()+" and DateSchedule=#"+objHashtable["DateSchedule"].ToString().Replace("#", "")+"#";
                int totalrec = Convert.ToInt16(eTime_ExecuteScalar(SQLStr));
                if (totalrec > 0)
                {
                    return "Training Name is already exists on the Schedule Date.";
                }
                else
                {
                    return "";
                }
            }
        }
        public string DeleteTraining(int TrainingId)
        {
            // Assignment rows are deleted before the training itself, so none are left pointing at
            // a removed TrainingId, and a relationship between the tables, if the database
            // enforces one, does not block the second delete.
            string delecteecommand = "Delete From EmployeeTraining where TrainingId=" + TrainingId.ToString();
            string sql = "Delete From Training where TrainingId=" + TrainingId.ToString();
            eTime_ExecuteNonQuery(delecteecommand);
            eTime_ExecuteNonQuery(sql);
            return "Training Deleted Successfully.";
        }
        public Training GetTrainingDetails(int TrainingId)
        {
            Training oentity = new Training();
            string SQLStrr = "select * from Training where TrainingId=" + TrainingId.ToString();
            OleDbDataReader dr1 = eTime_ExecuteReader(SQLStrr);
            // With no matching row the returned Training keeps its defaults; a null id column
            // makes Convert.ToInt16 throw.
            if (dr1.Read())
            {
                oentity.CourseName = (dr1["CourseName"]).ToString();
                oentity.DateSchedule = (dr1["DateSchedule"]).ToString();
                oentity.Status = (dr1["Status"]).ToString();
                oentity.TrainingTime =(dr1["TrainingTime"]).ToString();
                oentity.Location = (dr1["Location"]).ToString();
                oentity.Description = (dr1["Description"]).ToString();
                oentity.TrainingId = Convert.ToInt16(dr1["TrainingId"]);
                oentity.CompanyId = Convert.ToInt16(dr1["CompanyId"]);
                oentity.CoordinatorId = Convert.ToInt16(dr1["CoordinatorId"]);
            }
            dr1.Close();
            return oentity;
        }
    }
}
