/*
 * Saves, deletes and loads rows of the Candidates table through the SQL helpers inherited from
 * DatabaseGlobal. Saving takes column values in a Hashtable keyed by column name:
 * validateCandidate runs first, and only an empty result lets the record reach the database. The
 * CandidateId entry then decides between update and insert and is removed, so the helpers build
 * the command from the remaining columns only. Every method returns a message string for display
 * rather than a status code.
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
    public class CandidateManagement:DatabaseGlobal
    {
        public string AddorEditCandidate(Hashtable objHashtable,string FilterExpression)
        {
            string ReturnStr = validateCandidate(objHashtable);
            string sql="";
            if (ReturnStr=="")
            {
                // Convert.ToInt16 turns a missing or null id into 0, so the record is inserted; an
                // id above 32767 throws OverflowException instead.
                if (Convert.ToInt16(objHashtable["CandidateId"]) > 0)
                {
                    // On update the row is chosen by FilterExpression, not by the removed id, so
                    // the caller must pass a filter that matches the same CandidateId.
                    objHashtable.Remove("CandidateId");
                    sql = generateUpdateCommand("Candidates", objHashtable, FilterExpression);
                    eTime_ExecuteNonQuery(sql);
                    return "Candidate Updated Successfully.";
                }
                else
                {
                    objHashtable.Remove("CandidateId");
                    sql = generateInsertCommand("Candidates", objHashtable);
                    eTime_ExecuteNonQuery(sql);
                    return "Candidate Added Successfully.";
                }
            }
            else
            {
                return ReturnStr;
            }
        }
        /// <summary>
        /// Checks run in a fixed order and return the first failure; an empty string means valid.
        /// Every key checked here must be present, because a missing key yields null and ToString
        /// then throws. A name of exactly 50 characters after trimming passes; 51 fails.
        /// </summary>
        public string validateCandidate(Hashtable objHashtable)
        {
            if (objHashtable["CandidateName"].ToString().Trim()=="")
	        {
                return "Please enter the Candidate name.";
	        }
            else if(objHashtable["CandidateName"].ToString().Trim().Length>50)
	        {
                return "Please enter the Candidate name with less than 50 character.";
	        }
            else if (objHashtable["Address"].ToString().Trim() == "")
            {
                return "Please enter the Address.";
            }
            else if (objHashtable["City"].ToString().Trim() == "")
            {
                return "Please enter the City.";
            }
            else if (objHashtable["State"].ToString().Trim() == "")
            {
                return "Please enter the State.";
            }
            else if (objHashtable["MobileNumber"].ToString().Trim() == "")
            {
                return "Please enter the MobileNumber.";
            }
            else if (objHashtable["eMail"].ToString().Trim() == "")
            {
                return "Please enter the eMail.";
            }
            else if (objHashtable["DateOfApplication"].ToString().Trim() == "")
            {
                return "Please enter the DateOfApplication.";
            }
            return "";
        }
        public string DeleteCandidate(int CandidateId)
        {
            // The success message is returned whether or not any row matched the id.
            string delecteecommand = "Delete from Candidates where CandidateId=" + CandidateId.ToString();
            eTime_ExecuteNonQuery(delecteecommand);
            return "Candidate Deleted Successfully.";
        }
        public Candidate GetCandidateDetails(int CandidateId)
        {
            Candidate oentity = new Candidate();
            string SQLStrr = "select * from Candidates where CandidateId=" + CandidateId.ToString();
            OleDbDataReader dr1 = eTime_ExecuteReader(SQLStrr);
            // If no row matches, the entity keeps its defaults (null strings, 0 ids) and no error
            // is raised; a null text column reads as an empty string, but a null VacancyId or
            // CandidateId makes Convert.ToInt16 throw.
            if (dr1.Read())
            {
                oentity.Address = (dr1["Address"]).ToString();
                oentity.CandidateName = (dr1["CandidateName"]).ToString();
                oentity.CandidateStatus = (dr1["CandidateStatus"]).ToString();
                oentity.City = (dr1["City"]).ToString();
                oentity.Comment = (dr1["Comment"]).ToString();
                oentity.Country = (dr1["Country"]).ToString();
                oentity.DateOfApplication = (dr1["DateOfApplication"]).ToString();
                oentity.eMail = (dr1["eMail"]).ToString();
                oentity.Keywords = (dr1["Keywords"]).ToString();
                oentity.MaritialStatus = (dr1["MaritialStatus"]).ToString();
                oentity.MobileNumber = (dr1["MobileNumber"]).ToString();
                oentity.State = (dr1["State"]).ToString();
                oentity.ZipCode = (dr1["ZipCode"]).ToString();
                oentity.VacancyId = Convert.ToInt16(dr1["VacancyId"]);
                oentity.CandidateId = Convert.ToInt16(dr1["CandidateId"]);
            }
            dr1.Close();
            return oentity;
        }


    }
}
