/*
 * Saves, validates, deletes and loads shift rosters, each stored as a row in ShiftRoster plus
 * dated shift rows in ShiftRosterShifts. Saving first validates the name, then inserts or updates
 * the roster row, looks the roster id back up by name, clears its dated rows and re-inserts one
 * row per supplied date. Deleting refuses while any employee still references the roster, and
 * removes child rows before the parent. Every statement is built as SQL text and run through
 * helpers inherited from DatabaseGlobal. Names are quoted by doubling apostrophes, and ids are
 * forced through numeric conversion.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Collections;
using eTimeMate_Library.ClassObj;
using eTimeMate;

namespace eTimeMate_Library.Data_Access_Layler
{
    public class ShiftRosterManagement : DatabaseGlobal
    {
        /// <summary>
        /// The two ArrayLists are read in step by index, so they must be the same length. If the id
        /// list is shorter than the date list, the call throws partway through, after the earlier
        /// rows have already been written.
        /// </summary>
        public string AddorEditShiftRotationMaster(Hashtable objHashtable, string FilterExpression, ArrayList objShiftDateArrayList, ArrayList objShiftIdsArrayList)
        {
            string ErrorMessage;
            ErrorMessage = validateShiftRotationMaster(objHashtable);

            string sqlCommandString;
            if (ErrorMessage == "")
            {
                // An id above zero means update, using FilterExpression as the condition; zero or
                // a missing key means insert. The id key is removed in both branches so it is not
                // written as a column. Convert.ToInt16 throws for ids above 32767.
                if (Convert.ToInt16(objHashtable["ShiftRotationMasterId"]) > 0)
                {
                    objHashtable.Remove("ShiftRotationMasterId");
                    sqlCommandString = generateUpdateCommand("ShiftRoster", objHashtable, FilterExpression);
                    eTime_ExecuteNonQuery(sqlCommandString);
                }
                else
                {
                    objHashtable.Remove("ShiftRotationMasterId");
                    sqlCommandString = generateInsertCommand("ShiftRoster", objHashtable);
                    eTime_ExecuteNonQuery(sqlCommandString);
                }
                // The id is re-read by name because the insert path has no id to hand. This relies
                // on names being unique, which validateShiftRotationMaster checks.
                sqlCommandString = "select ShiftRotationMasterId from ShiftRoster where ShiftRotationMasterName='" + Convert.ToString(objHashtable["ShiftRotationMasterName"]).Replace("'", "''") + "'";
                string ShiftRotationMasterId = eTime_ExecuteScalar(sqlCommandString).ToString();
                
                // Existing dated rows are deleted and rewritten, so the lists replace the stored
                // schedule rather than adding to it. An empty list leaves the roster with no dated
                // rows.
                string sqlDeleteString = "Delete From ShiftRosterShifts where ShiftRotationMasterId=" + ShiftRotationMasterId;
                eTime_ExecuteNonQuery(sqlDeleteString);

                for (int count = 0; count < objShiftDateArrayList.Count; count++)
                {
                    // Each date is normalised to yyyy-MM-dd here and again inside
                    // AddShiftRosterShift.
                    AddShiftRosterShift(ShiftRotationMasterId, Convert.ToDateTime(objShiftDateArrayList[count]).ToString("yyyy-MM-dd"), objShiftIdsArrayList[count].ToString());
                }
                
               
                return "Shift Roster Saved Successfully.";
            }
            else
            {
                return ErrorMessage;
            }
        }
        /// <summary>
        /// Returns an empty string when the name is usable, or else the first message that applies.
        /// A name of exactly 50 characters passes; the blank test trims the name, but the length
        /// test counts the untrimmed text. The duplicate check excludes the roster's own id, so an
        /// update may keep its current name. A new roster with id 0 is compared against all rows.
        /// </summary>
        public string validateShiftRotationMaster(Hashtable objHashtable)
        {
            if (objHashtable["ShiftRotationMasterName"].ToString().Trim() == "")
            {

                return "Please enter the ShiftRoster Name.";
            }
            else if (objHashtable["ShiftRotationMasterName"].ToString().Length > 50)
            {

                return "Please enter the ShiftRoster Name with less than 50 characters.";
            }
            string sqlCommandString = "SELECT Count(*) from ShiftRoster where ShiftRotationMasterName='" + objHashtable["ShiftRotationMasterName"].ToString().Replace("'", "''") + "' and ShiftRotationMasterId<>" + Convert.ToInt64(objHashtable["ShiftRotationMasterId"]).ToString();
            int tempcount = Convert.ToInt16(eTime_ExecuteScalar(sqlCommandString));
            if (tempcount > 0)
                return "Shift Roster is already exists";
            return "";
        }
        /// <summary>
        /// Employees.ShiftRotationMasterId is checked first. Child rows in ShiftRosterShifts are
        /// then removed before the parent row, so no dated rows are left pointing at a missing
        /// roster.
        /// </summary>
        public string DeleteShiftRoster(Int32 ShiftRotationMasterId)
        {
            string sqlCommandString = "SELECT Count(*) from Employees where ShiftRotationMasterId=" + ShiftRotationMasterId.ToString();
            int totalrecords = 0;
            totalrecords = Convert.ToInt16(eTime_ExecuteScalar(sqlCommandString));
            if (totalrecords > 0)
                return "This Shift Roster is assigned to employees, you cannot delete.";

            string sqlDeleteString = "Delete From ShiftRosterShifts where ShiftRotationMasterId=" + ShiftRotationMasterId;
            eTime_ExecuteNonQuery(sqlDeleteString);

            sqlDeleteString = "Delete From ShiftRoster where ShiftRotationMasterId=" + ShiftRotationMasterId;
            eTime_ExecuteNonQuery(sqlDeleteString);

            return "Shift Roster Deleted Successfully.";
        }
        /// <summary>
        /// Both ids go through long.Parse, so only numeric text reaches the SQL, and a non-numeric
        /// value throws before anything runs. The date is wrapped in # delimiters, the date literal
        /// form of MS Access SQL.
        /// </summary>
        public void AddShiftRosterShift(string ShiftRotationMasterId, string ShiftDate, string ShiftId)
        {
            string sqlCommandString = "insert into ShiftRosterShifts(ShiftRotationMasterId,ShiftDate,ShiftId)values(" + long.Parse(ShiftRotationMasterId).ToString() + ",#" + Convert.ToDateTime(ShiftDate).ToString("yyyy-MM-dd") + "#," + long.Parse(ShiftId).ToString() + ")";
            eTime_ExecuteNonQuery(sqlCommandString);
        }
        /// <summary>
        /// Reads the row for the given id into a new ShiftRoster. The id must exist, because the
        /// reader is advanced once and columns are read straight away. Columns ShiftId1 to
        /// ShiftId27 and the weekday and weekly-off ids must be non-null.
        /// </summary>
        public ShiftRoster GetShiftRosterDetails(int ShiftRotationMasterId)
        {
            ShiftRoster objShiftRoster = new ShiftRoster();
            string sqlString = "select * from ShiftRoster where ShiftRotationMasterId=" + ShiftRotationMasterId.ToString();

            OleDbDataReader objDataReader = eTime_ExecuteReader(sqlString);
            objDataReader.Read();
            objShiftRoster.ShiftRotationMasterName = objDataReader["ShiftRotationMasterName"].ToString();
            objShiftRoster.BeginDay = objDataReader["BeginDay"].ToString();
            objShiftRoster.EndDay = objDataReader["EndDay"].ToString();
            objShiftRoster.SHIFTROTATIONTYPE = objDataReader["SHIFTROTATIONTYPE"].ToString();
            objShiftRoster.MondayShiftId = Convert.ToInt16(objDataReader["MondayShiftId"]);
            objShiftRoster.TuesdayShiftId = Convert.ToInt16(objDataReader["TuesdayShiftId"]);
            objShiftRoster.WednesdayShiftId = Convert.ToInt16(objDataReader["WednesdayShiftId"]);
            objShiftRoster.ThursdayShiftId = Convert.ToInt16(objDataReader["ThursdayShiftId"]);
            objShiftRoster.FridayShiftId = Convert.ToInt16(objDataReader["FridayShiftId"]);
            objShiftRoster.SaturdayShiftId = Convert.ToInt16(objDataReader["SaturdayShiftId"]);
            objShiftRoster.SundayShiftId = Convert.ToInt16(objDataReader["SundayShiftId"]);
            objShiftRoster.ShiftId1 = Convert.ToInt16(objDataReader["ShiftId1"]);
            objShiftRoster.ShiftId2 = Convert.ToInt16(objDataReader["ShiftId2"]);
            objShiftRoster.ShiftId3 = Convert.ToInt16(objDataReader["ShiftId3"]);
            objShiftRoster.ShiftId4 = Convert.ToInt16(objDataReader["ShiftId4"]);
            objShiftRoster.ShiftId5 = Convert.ToInt16(objDataReader["ShiftId5"]);
            objShiftRoster.ShiftId6 = Convert.ToInt16(objDataReader["ShiftId6"]);
            objShiftRoster.ShiftId7 = Convert.ToInt16(objDataReader["ShiftId7"]);
            objShiftRoster.ShiftId8 = Convert.ToInt16(objDataReader["ShiftId8"]);
            objShiftRoster.ShiftId9 = Convert.ToInt16(objDataReader["ShiftId9"]);
            objShiftRoster.ShiftId10 = Convert.ToInt16(objDataReader["ShiftId10"]);
            objShiftRoster.ShiftId11 = Convert.ToInt16(objDataReader["ShiftId11"]);
            objShiftRoster.ShiftId12 = Convert.ToInt16(objDataReader["ShiftId12"]);
            objShiftRoster.ShiftId13 = Convert.ToInt16(objDataReader["ShiftId13"]);
            objShiftRoster.ShiftId14 = Convert.ToInt16(objDataReader["ShiftId14"]);
            objShiftRoster.ShiftId15 = Convert.ToInt16(objDataReader["ShiftId15"]);
            objShiftRoster.ShiftId16 = Convert.ToInt16(objDataReader["ShiftId16"]);
            objShiftRoster.ShiftId17 = Convert.ToInt16(objDataReader["ShiftId17"]);
            objShiftRoster.ShiftId18 = Convert.ToInt16(objDataReader["ShiftId18"]);
            objShiftRoster.ShiftId19 = Convert.ToInt16(objDataReader["ShiftId19"]);
            objShiftRoster.ShiftId20 = Convert.ToInt16(objDataReader["ShiftId20"]);
            objShiftRoster.ShiftId21 = Convert.ToInt16(objDataReader["ShiftId21"]);
            objShiftRoster.ShiftId22 = Convert.ToInt16(objDataReader["ShiftId22"]);
            objShiftRoster.ShiftId23 = Convert.ToInt16(objDataReader["ShiftId23"]);
            objShiftRoster.ShiftId24 = Convert.ToInt16(objDataReader["ShiftId24"]);
            objShiftRoster.ShiftId25 = Convert.ToInt16(objDataReader["ShiftId25"]);
            objShiftRoster.ShiftId26 = Convert.ToInt16(objDataReader["ShiftId26"]);
            objShiftRoster.ShiftId27 = Convert.ToInt16(objDataReader["ShiftId27"]);
            // Only these four slots accept DBNull, which maps to 0. A null in any earlier slot
            // makes Convert.ToInt16 throw.
            if (objDataReader["ShiftId28"] != System.DBNull.Value)
                objShiftRoster.ShiftId28 = Convert.ToInt16(objDataReader["ShiftId28"]);
            else
                objShiftRoster.ShiftId28 = 0;
            if (objDataReader["ShiftId29"] != System.DBNull.Value)
                objShiftRoster.ShiftId29 = Convert.ToInt16(objDataReader["ShiftId29"]);
            else
                objShiftRoster.ShiftId29 = 0;
            if (objDataReader["ShiftId30"] != System.DBNull.Value)
                objShiftRoster.ShiftId30 = Convert.ToInt16(objDataReader["ShiftId30"]);
            else
                objShiftRoster.ShiftId30 = 0;
            if (objDataReader["ShiftId31"] != System.DBNull.Value)
                objShiftRoster.ShiftId31 = Convert.ToInt16(objDataReader["ShiftId31"]);
            else
                objShiftRoster.ShiftId31 = 0;


            objShiftRoster.WeeklyOff1 = Convert.ToInt16(objDataReader["WeeklyOff1"]);
            objShiftRoster.WeeklyOff2 = Convert.ToInt16(objDataReader["WeeklyOff2"]);
            objShiftRoster.WeeklyOff1Day = objDataReader["WeeklyOff1Day"].ToString();
            objShiftRoster.WeeklyOff2Day = objDataReader["WeeklyOff2Day"].ToString();
            objShiftRoster.WeeklyOff2Occurrence = objDataReader["WeeklyOff2Occurrence"].ToString();

            objDataReader.Close();
            return objShiftRoster;
        }
    }
}
