/*
 * Saves, deletes and loads rows of the EmployeeFamilyMember table through the DatabaseGlobal
 * helpers. Saving takes column values in a Hashtable with no validation step: the
 * EmployeeFamilyMemberId entry chooses update (above 0) or insert and is removed before the
 * command is built, and FilterExpression selects the row on update. Insert and update return the
 * same message, so a caller cannot tell them apart from the result.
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
    public class EmployeeFamilyMemberManagement : DatabaseGlobal
    {
        public string AddorEditEmployeeFamilyMember(Hashtable objHashtable, string FilterExpression)
        {
            string sql = "";
            if (Convert.ToInt16(objHashtable["EmployeeFamilyMemberId"]) > 0)
            {
                objHashtable.Remove("EmployeeFamilyMemberId");
                sql = generateUpdateCommand("EmployeeFamilyMember", objHashtable, FilterExpression);
                eTime_ExecuteNonQuery(sql);
                return "EmployeeFamilyMember Saved Successfully.";
            }
            else
            {
                objHashtable.Remove("EmployeeFamilyMemberId");
                sql = generateInsertCommand("EmployeeFamilyMember", objHashtable);
                eTime_ExecuteNonQuery(sql);
                return "EmployeeFamilyMember Saved Successfully.";
            }
        }
        /// <summary>
        /// Removes only the family member row; the message is returned whether or not a row
        /// matched.
        /// </summary>
        public string DeleteEmployeeFamilyMember(int EmployeeFamilyMemberId)
        {
            string sql = "Delete from EmployeeFamilyMember where EmployeeFamilyMemberId=" + EmployeeFamilyMemberId.ToString();
            eTime_ExecuteNonQuery(sql);
            return "EmployeeFamilyMember Deleted Successfully.";
        }
        /// <summary>
        /// The id must match an existing row, since the columns are read straight after Read
        /// without testing its result.
        /// </summary>
        public EmployeeFamilyMember GetEmployeeFamilyMemberDetails(int EmployeeFamilyMemberId)
        {
            EmployeeFamilyMember oentity = new EmployeeFamilyMember();
            string SQLStrr = "select * from EmployeeFamilyMember where EmployeeFamilyMemberId=" + EmployeeFamilyMemberId.ToString();
            OleDbDataReader dr1 = eTime_ExecuteReader(SQLStrr);
            dr1.Read();
            // The two ids are parsed from their text form and the three flags are converted
            // directly; either way a null in these columns throws, while null text columns become
            // empty strings.
            oentity.EmployeeFamilyMemberId = Convert.ToInt16(dr1["EmployeeFamilyMemberId"].ToString());
            oentity.EmployeeId = Convert.ToInt16(dr1["EmployeeId"].ToString());
            oentity.Name = dr1["Name"].ToString();
            oentity.IsNominated = Convert.ToInt16(dr1["IsNominated"]);
            oentity.DateOfBirth = dr1["DateOfBirth"].ToString();
            oentity.Nationality = dr1["Nationality"].ToString();
            oentity.Gender = dr1["Gender"].ToString();
            oentity.BloodGroup = dr1["BloodGroup"].ToString();
            oentity.Profession = dr1["Profession"].ToString();
            oentity.Relationship = dr1["Relationship"].ToString();
            oentity.IsDependent = Convert.ToInt16(dr1["IsDependent"]);
            oentity.IsCoveredUnderMediclaim = Convert.ToInt16(dr1["IsCoveredUnderMediclaim"]);
            oentity.MedicalHistory = dr1["MedicalHistory"].ToString();
            dr1.Close();
            return oentity;
        }

    }
}
