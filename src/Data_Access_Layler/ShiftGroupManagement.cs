/*
 * Manages shift groups through query helpers inherited from DatabaseGlobal, with input passed as a
 * Hashtable keyed by column name. AddorEditShiftGroup runs validateShiftGroup, removes
 * ShiftGroupId, and generates an UPDATE for a positive id or an INSERT otherwise. Deletion removes
 * the row outright but is refused while active employees belong to the group, and the other
 * methods load one group or count its working employees.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Collections;
using eTimeMate_Library.ClassObj;
using eTimeMate;



namespace eTimeMate_Library.Data_Access_Layler
{
    public class ShiftGroupManagement : eTimeMate.DatabaseGlobal
    {
        /// <summary>
        /// Returns the validation message when it is not empty, otherwise the same success text for
        /// add and edit. ShiftGroupId is removed before either command is generated, so it is never
        /// written as a column value; FilterExpression goes to generateUpdateCommand unchanged.
        /// </summary>
        public string AddorEditShiftGroup(Hashtable objHashtable, string FilterExpression)
        {
            string ValidateMessage = validateShiftGroup(objHashtable);
            string SqlQuery = "";
            
            if (ValidateMessage == "")
            {
                // Zero, a negative id or a missing key, which Convert turns into 0, all take the
                // insert path.
                if (Convert.ToInt16(objHashtable["ShiftGroupId"]) > 0)
                {
                    objHashtable.Remove("ShiftGroupId");
                    SqlQuery = generateUpdateCommand("ShiftGroups", objHashtable, FilterExpression);
                    eTime_ExecuteNonQuery(SqlQuery);
                    return "ShiftGroup Saved Successfully.";
                }
                else
                {
                    objHashtable.Remove("ShiftGroupId");
                    SqlQuery = generateInsertCommand("ShiftGroups", objHashtable);
                    eTime_ExecuteNonQuery(SqlQuery);
                    return "ShiftGroup Saved Successfully.";
                }

            }
            else
            {

                return ValidateMessage;
            }
        }
        /// <summary>
        /// Checks the short and full names for blanks after Trim and for more than 50 characters,
        /// then rejects a short name used by another group. A 51-character trimmed short name fails
        /// the length check. The group's own id is excluded so an edit can keep its name, and this
        /// duplicate check has no RecordStatus filter.
        /// </summary>
        public string validateShiftGroup(Hashtable objHashtable)
        {
            if (objHashtable["ShiftGroupSName"].ToString().Trim() == "")
            {
                return "Please enter the ShiftGroup Short name.";
            }
            else if (objHashtable["ShiftGroupSName"].ToString().Trim().Length > 50)
            {
                return "Please enter the ShiftGroup Short name with less than 50 character.";
            }
            else if (objHashtable["ShiftGroupFName"].ToString().Trim() == "")
            {
                return "Please enter the ShiftGroup full name.";
            }
            else if (objHashtable["ShiftGroupFName"].ToString().Trim().Length > 50)
            {
                return "Please enter the ShiftGroup full name with less than 50 character.";
            }
            else
            {
                string SqlQuery = "SELECT Count(*) from ShiftGroups where ShiftGroupSName='" + objHashtable["ShiftGroupSName"].ToString().Replace("'", "''") + "' and ShiftGroupId<>" + Convert.ToInt64(objHashtable["ShiftGroupId"]).ToString();
                int Count=Convert.ToInt16(eTime_ExecuteScalar(SqlQuery));
                if (Count > 0)
                {
                    return "ShiftGroup Name is already exists";
                }
                else
                {
                    return "";
                }
            }
        }
        /// <summary>
        /// Refuses while any Employees row with RecordStatus=1 has this ShiftGroupId; employees
        /// with other RecordStatus values do not block it. Otherwise the row is deleted, not just
        /// flagged.
        /// </summary>
        public string DeleteShiftGroup(int ShiftGroupId)
        {
            string SqlQuery = "SELECT Count(*) from Employees where ShiftGroupId=" + ShiftGroupId.ToString()+" and RecordStatus=1";
            string SqlQuery1 = "Delete from ShiftGroups where ShiftGroupId=" + ShiftGroupId.ToString();
            int count = 0;
            count = Convert.ToInt16(eTime_ExecuteScalar(SqlQuery));
            if (count > 0)
            {
                return "Employees exists in this ShiftGroup, You can not delete";
            }
            else
            {
                eTime_ExecuteNonQuery(SqlQuery1);
                return "ShiftGroup Deleted Successfully.";
            }
        }
        /// <summary>
        /// The id must exist, since fields are read right after a single Read; ShiftIds is kept as
        /// the stored string.
        /// </summary>
        public ShiftGroup GetShiftGroupDetails(int ShiftGroupId)
        {
            ShiftGroup objShiftGroup = new ShiftGroup();
            string SqlQuery = "select * from ShiftGroups where ShiftGroupId=" + ShiftGroupId.ToString();
            OleDbDataReader drShiftGroup = eTime_ExecuteReader(SqlQuery);
            drShiftGroup.Read();
            objShiftGroup.ShiftGroupId = Convert.ToInt16(drShiftGroup["ShiftGroupID"]);
            objShiftGroup.ShiftIds = drShiftGroup["ShiftIds"].ToString();
            objShiftGroup.ShiftGroupSName = drShiftGroup["ShiftGroupSName"].ToString();
            objShiftGroup.ShiftGroupFName = drShiftGroup["ShiftGroupFName"].ToString();
            drShiftGroup.Close();
            return objShiftGroup;

        }
        /// <summary>
        /// Counts only employees that are active and have Status 'Working', a narrower set than the
        /// delete check counts. Non-numeric id text throws FormatException in the Int64 conversion.
        /// </summary>
        public int getEmployeeCountShiftGroupWise(string ShiftGroupId)
        {
            string SqlQuery = "select count(*) from Employees where ShiftGroupId=" + Convert.ToInt64(ShiftGroupId).ToString() + " and RecordStatus=1 and Status='Working'";
            int count = Convert.ToInt16(eTime_ExecuteScalar(SqlQuery));
            return count;
        }

    }

}
