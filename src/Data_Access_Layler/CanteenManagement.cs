/*
 * Maintains canteen items (Canteen_Item) and canteen timings (CanteenTimings) through the
 * inherited DatabaseGlobal helpers. Each add-or-edit call validates first, then strips the id key
 * from the caller's Hashtable. It then builds an update when the id is positive or an insert
 * otherwise. Saves and deletes report their outcome as a message string. An item cannot be deleted
 * while timings reference its StatusId, and the Get methods copy one row into an object.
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
    public class CanteenManagement : DatabaseGlobal
    {
        /// <summary>
        /// Validation runs before the id key is removed, because validateCanteenItem reads StatusId
        /// to leave the edited row out of its name-clash count. An empty validator result means
        /// success. Any other text is returned as is, and nothing is written.
        /// </summary>
        public string AddorEditCanteenItem(Hashtable objHashtable, string FilterExpression)
        {
            string validationMsg = validateCanteenItem(objHashtable);
            string updateCmd = "";
            if (validationMsg == "")
            {
                // Convert.ToInt16 reads a missing (null) entry as 0, so a missing, zero or
                // negative StatusId takes the insert path. A value beyond the Int16 range throws
                // OverflowException.
                if (Convert.ToInt16(objHashtable["StatusId"]) > 0)
                {
                    // Hashtable.Remove alters the caller's table, so StatusId is gone from it
                    // afterwards. FilterExpression is passed through unchanged and is the only row
                    // selector given to generateUpdateCommand.
                    objHashtable.Remove("StatusId");
                    updateCmd = generateUpdateCommand("Canteen_Item", objHashtable, FilterExpression);
                    eTime_ExecuteNonQuery(updateCmd);
                    return ("Canteen Item Updated Successfully.");
                }
                else
                {
                    objHashtable.Remove("StatusId");
                    updateCmd = generateInsertCommand("Canteen_Item", objHashtable);
                    eTime_ExecuteNonQuery(updateCmd);
                    return ("Canteen Item  Added Successfully.");
                }
            }
            else
            {
                return (validationMsg);
            }
        }

        /// <summary>
        /// The key is spelled CanteemTimingId, as in the table. As in the item path, it is removed
        /// first so it is not among the written columns.
        /// </summary>
        public string AddorEditCanteenTiming(Hashtable objHashtable, string FilterExpression)
        {
            string validationMsg = validateCanteenTimings(objHashtable);
            string updateCmd = "";
            if (validationMsg == "")
            {
                if (Convert.ToInt16(objHashtable["CanteemTimingId"]) > 0)
                {
                    objHashtable.Remove("CanteemTimingId");
                    updateCmd = generateUpdateCommand("CanteenTimings", objHashtable, FilterExpression);
                    eTime_ExecuteNonQuery(updateCmd);
                    return ("Canteen Timing Updated Successfully.");
                }
                else
                {
                    objHashtable.Remove("CanteemTimingId");
                    updateCmd = generateInsertCommand("CanteenTimings", objHashtable);
                    eTime_ExecuteNonQuery(updateCmd);
                    return ("Canteen Timing  Added Successfully.");
                }
            }
            else
            {
                return (validationMsg);
            }
        }

        /// <summary>
        /// Checks run in order, and the first failure's message is returned; an empty string means
        /// the item passed. StatusCode, StatusName and StatusId must be present, since a missing
        /// key gives null and ToString throws. Duplicates are checked on StatusName only.
        /// </summary>
        public string validateCanteenItem(Hashtable objHashtable)
        {
            if (objHashtable["StatusCode"].ToString().Trim() == "")
            {
                return ("Please enter the StatusCode.");
            }
            else if (objHashtable["StatusName"].ToString().Trim() == "")
            {
                return ("Please enter the StatusName.");
            }
            else
            {
                // Excluding the row's own id lets an edit keep its name: editing item 5 named Tea
                // counts only other rows named Tea, while a new item sends 0. Quotes are doubled,
                // so Chef's Tea is sent as 'Chef''s Tea'.
                string selectCmd = "SELECT Count(*) from Canteen_Item where StatusName='" + objHashtable["StatusName"].ToString().Replace("'", "''") + "' and StatusId<>" + Convert.ToInt32(objHashtable["StatusId"]).ToString();
                int remarkCount = Convert.ToInt16(eTime_ExecuteScalar(selectCmd));
                if (remarkCount > 0)
                {
                    return ("Category Item is already exists");
                }
            }
            return ("");
        }
        /// <summary>
        /// Requires the name, short name, begin time and end time, in that order, and returns the
        /// message for the first one missing. BeginTime is not compared with EndTime. Uniqueness is
        /// checked on CanteenTimingShortName, excluding the row's own CanteemTimingId.
        /// </summary>
        public string validateCanteenTimings(Hashtable objHashtable)
        {
            if (objHashtable["CanteenTimingName"].ToString().Trim() == "")
            {
                return ("Please enter the CanteenTimingName.");
            }
            else if (objHashtable["CanteenTimingShortName"].ToString().Trim() == "")
            {
                return ("Please enter the CanteenTimingShortName.");
            }
            else if (objHashtable["BeginTime"].ToString().Trim() == "")
            {
                return ("Please enter the BeginTime.");
            }
            else if (objHashtable["EndTime"].ToString().Trim() == "")
            {
                return ("Please enter the EndTime.");
            }
            else
            {
                string selectCmd = "SELECT Count(*) from CanteenTimings where CanteenTimingShortName='" + objHashtable["CanteenTimingShortName"].ToString().Replace("'", "''") + "' and CanteemTimingId<>" + Convert.ToInt32(objHashtable["CanteemTimingId"]).ToString();
                int remarkCount = Convert.ToInt16(eTime_ExecuteScalar(selectCmd));
                if (remarkCount > 0)
                {
                    return ("Canteen Timing Name is already exists");
                }
            }
            return ("");
        }

        /// <summary>
        /// Refuses while any CanteenTimings row carries this StatusId, so its timings must be
        /// deleted first. Otherwise the item row is deleted outright.
        /// </summary>
        public string DeleteCanteenItem(int StatusId)
        {
            string checkSalPro = "SELECT Count(*) from CanteenTimings where StatusId=" + StatusId.ToString();
            string delCmd = "Delete from Canteen_Item where StatusId=" + StatusId.ToString();
            int count = 0;
            count = Convert.ToInt16(eTime_ExecuteScalar(checkSalPro));
            if (count > 0)
            {
                return ("Canteen Timing exists in this Canteen Item, You can not delete.");
            }
            else
            {
                eTime_ExecuteNonQuery(delCmd);
                return ("Canteen Item Deleted Successfully.");
            }
        }

        /// <summary>
        /// No dependency check is made. The success text is returned without inspecting the outcome
        /// of eTime_ExecuteNonQuery, so it also appears when no row matched.
        /// </summary>
        public string DeleteCanteenTiming(int CanteemTimingId)
        {
            string delCmd = "Delete from CanteenTimings where CanteemTimingId=" + CanteemTimingId.ToString();
            eTime_ExecuteNonQuery(delCmd);
            return ("Canteen Timing Deleted Successfully.");
        }
        

        /// <summary>
        /// Only the first row is read. A NULL contribution reads as 0.
        /// </summary>
        public CanteenItem GetCanteenItemDetails(int StatusId)
        {
            // StatusId and FullName are never assigned here, so the returned object keeps 0 and
            // null for them.
            CanteenItem objCT = new CanteenItem();
            string selectCmd = "select * from Canteen_Item where StatusId=" + StatusId.ToString();
            OleDbDataReader objReader = eTime_ExecuteReader(selectCmd);
            // The id must match a row: the result of Read is not checked, and reading a column
            // with no current row throws InvalidOperationException.
            objReader.Read();
            objCT.Description = objReader["Description"].ToString();
            objCT.EmployeeContribution = objReader["EmployeeContribution"] != DBNull.Value ? Convert.ToInt16(objReader["EmployeeContribution"].ToString()) : 0;
            objCT.EmployeerContribution = objReader["EmployeerContribution"] != DBNull.Value ? Convert.ToInt16(objReader["EmployeerContribution"].ToString()) : 0;
            objCT.StatusCode = objReader["StatusCode"].ToString();            
             
            objCT.StatusName = objReader["StatusName"].ToString();
            objReader.Close();
            return objCT;
        }

        public CaanteenTiming GetCanteenTimingDetails(int CanteemTimingId)
        {
            CaanteenTiming objCTM = new CaanteenTiming();
            string selectCmd = "select * from CanteenTimings where CanteemTimingId=" + CanteemTimingId.ToString();
            OleDbDataReader objReader = eTime_ExecuteReader(selectCmd);
            objReader.Read();
            // StatusId has no DBNull guard, so it must be numeric and within Int16 range. The
            // string columns read NULL as empty through DBNull.ToString.
            objCTM.StatusId =  Convert.ToInt16(objReader["StatusId"].ToString());
            objCTM.BeginTime = objReader["BeginTime"].ToString();
            objCTM.EndTime = objReader["EndTime"].ToString();            
            objCTM.CanteenTimingShortName = objReader["CanteenTimingShortName"].ToString();
            objCTM.CanteenTimingName = objReader["CanteenTimingName"].ToString();
            objReader.Close();
            return objCTM;
        }
         
    }
}
