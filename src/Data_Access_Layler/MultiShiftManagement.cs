/*
 * Saves, validates, soft-deletes and reads multi-shift records in the MultiShifts table by
 * building SQL text and running it through the inherited eTime_ExecuteScalar,
 * eTime_ExecuteNonQuery and eTime_ExecuteReader helpers. AddorEditMultiShift calls
 * validateMultiShift first and writes only when it returns an empty string, choosing update or
 * insert from the MultiShiftId in the Hashtable. Deletion is refused while employee or department
 * multi-shift rows refer to the id. Otherwise it sets RecordStatus to 0, and the duplicate checks
 * then ignore that row. Validation and delete outcomes are reported as message strings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections;
using eTimeMate_Library.ClassObj;
namespace eTimeMate_Library.Data_Access_Layler
{
    public class MultiShiftManagement : eTimeMate.DatabaseGlobal
    {
        /// <summary>
        /// FilterExpression is passed to generateUpdateCommand only in the update branch and is
        /// ignored on insert, so the caller supplies the condition that selects the row to change.
        /// </summary>
        public string AddorEditMultiShift(Hashtable objHashtable, string FilterExpression)
        {
          
            string Result = validateMultiShift(objHashtable);
            string sqlStatement = "";
            if (Result == "")
            {
                // A MultiShiftId above 0 means edit. A value of 0, or a missing key
                // (Convert.ToInt16 of null gives 0), means add. Ids above 32767 overflow Int16 and
                // throw.
                if (Convert.ToInt16(objHashtable["MultiShiftId"]) > 0)
                {
                    // The id is removed before the statement is built, so it is not among the
                    // entries handed to the command builder. This changes the caller's Hashtable,
                    // which no longer holds MultiShiftId afterwards.
                    objHashtable.Remove("MultiShiftId");
                    sqlStatement = generateUpdateCommand("MultiShifts", objHashtable, FilterExpression);

                    eTime_ExecuteNonQuery(sqlStatement);
                    return "MultiShift Updated Successfully.";
                }
                else
                {
                    objHashtable.Remove("MultiShiftId");
                    sqlStatement = generateInsertCommand("MultiShifts", objHashtable);
                    eTime_ExecuteNonQuery(sqlStatement);
                    return "MultiShift Added Successfully.";
                }
            }
            return Result;
        }
        /// <summary>
        /// Checks run in order and stop at the first problem, returning its message; an empty
        /// string means the record is valid. All four required keys must be present, because a
        /// missing key gives null and ToString then throws.
        /// </summary>
        public string validateMultiShift(Hashtable objHashtable)
        {
            if (objHashtable["MultiShiftName"].ToString().Trim() == "")
            {
                return "Please enter the MultiShiftName.";
            }
            if (objHashtable["MultiShiftCode"].ToString().Trim() == "")
            {
                return "Please enter the MultiShiftCode.";
            }
            if (objHashtable["MultiShiftBeginTime"].ToString().Trim() == "")
            {
                return "Please enter the MultiBeginTime.";
            }
            if (objHashtable["MultiShiftEndTime"].ToString().Trim() == "")
            {
                return "Please enter the MultiEndTime.";
            }



            string sqlStatement = "";
            int Count;

            // Counts other active rows with the same name. The row being edited is excluded by its
            // id, soft-deleted rows (RecordStatus 0) are not counted, and single quotes are
            // doubled so a name containing an apostrophe stays one SQL literal.
            sqlStatement = "SELECT Count(*) from MultiShifts where MultiShiftName='" + objHashtable["MultiShiftName"].ToString().Replace("'", "''") + "' and MultiShiftId<>" + Convert.ToInt32(objHashtable["MultiShiftId"]).ToString() + " and RecordStatus=1";

            Count = Convert.ToInt16(eTime_ExecuteScalar(sqlStatement));

            if (Count > 0)
            {
                return "MultiShiftName is already exists";
            }
            // Same rule as the name check, applied to the code. It runs only after the name has
            // passed.
            sqlStatement = "SELECT Count(*) from MultiShifts where MultiShiftCode='" + objHashtable["MultiShiftCode"].ToString().Replace("'", "''") + "' and MultiShiftId<>" + Convert.ToInt32(objHashtable["MultiShiftId"]).ToString() + " and RecordStatus=1";

            Count = Convert.ToInt16(eTime_ExecuteScalar(sqlStatement));

            if (Count > 0)
            {
                return "MultiShiftCode is already exists";
            }
            
          
            
            return "";
        }
        /// <summary>
        /// Both usage checks must pass before the soft delete. The employee table is checked first,
        /// then the department table, each across the slot columns MultiShiftId1 to MultiShiftId9.
        /// </summary>
        public string DeleteMultiShift(int MultiShiftId)
        {
            string sqlStatement, sqlStatement2, sqlStatementUpdate;
            int count;
            sqlStatement = "SELECT Count(*) from MultiShiftEmployeeShift where (MultiShiftId1="+MultiShiftId.ToString()+" or MultiShiftId1="+MultiShiftId.ToString()+" or MultiShiftId2="+MultiShiftId.ToString()+" or MultiShiftId3="+MultiShiftId.ToString()+" or MultiShiftId4="+MultiShiftId.ToString()+" or MultiShiftId5="+MultiShiftId.ToString()+" or MultiShiftId6="+MultiShiftId.ToString()+" or MultiShiftId7="+MultiShiftId.ToString()+" or MultiShiftId8="+MultiShiftId.ToString()+" or MultiShiftId9="+MultiShiftId.ToString()+")";

            sqlStatement2 = "SELECT Count(*) from MultiShiftDepartmentShift where (MultiShiftId1="+MultiShiftId.ToString()+" or MultiShiftId1="+MultiShiftId.ToString()+" or MultiShiftId2="+MultiShiftId.ToString()+" or MultiShiftId3="+MultiShiftId.ToString()+" or MultiShiftId4="+MultiShiftId.ToString()+" or MultiShiftId5="+MultiShiftId.ToString()+" or MultiShiftId6="+MultiShiftId.ToString()+" or MultiShiftId7="+MultiShiftId.ToString()+" or MultiShiftId8="+MultiShiftId.ToString()+" or MultiShiftId9="+MultiShiftId.ToString()+")";


            // Soft delete: the row stays in place and RecordStatus becomes 0, so it drops out of
            // the duplicate checks in validateMultiShift.
            sqlStatementUpdate = "update MultiShifts set RecordStatus=0 where MultiShiftId=" + MultiShiftId.ToString();

            count = 0;
            count = Convert.ToInt16(eTime_ExecuteScalar(sqlStatement));
            if (count > 0)
            {
                return "Employee Shift exists for this shift, You can not delete";
            }
            count = Convert.ToInt16(eTime_ExecuteScalar(sqlStatement2));
            if (count > 0)
            {
                return "Department Shift exists for this shift, You can not delete";
            }
            else
            {
                eTime_ExecuteNonQuery(sqlStatementUpdate);
                return "Shift Deleted Successfully.";
            }
        }
        /// <summary>
        /// The id must match a row, because the result of Read is not checked and an unknown id
        /// makes the first field access throw. IsPunchBeginDuration and IsPunchEndDuration map
        /// DBNull to 0. Every other numeric column is assumed to be non-null, and Convert.ToInt16
        /// throws on values past 32767.
        /// </summary>
        public MultiShifts GetMultiShiftDetails(int MultiShiftId)
        {
            MultiShifts objMultiShifts =new  MultiShifts();
            string sqlStatement="select * from MultiShifts where MultiShiftId="+MultiShiftId.ToString();

            System.Data.OleDb.OleDbDataReader objOleDbDataReader = eTime_ExecuteReader(sqlStatement);
            objOleDbDataReader.Read();
            objMultiShifts.MultiShiftId = Convert.ToInt16(objOleDbDataReader["MultiShiftId"]);
            objMultiShifts.MultiShiftBeginTime = objOleDbDataReader["MultiShiftBeginTime"].ToString();
            objMultiShifts.MultiShiftEndTime =objOleDbDataReader["MultiShiftEndTime"].ToString();
            objMultiShifts.GraceTime = objOleDbDataReader["GraceTime"].ToString();
            objMultiShifts.MultiShiftCode = objOleDbDataReader["MultiShiftCode"].ToString();
            objMultiShifts.MultiShiftName = objOleDbDataReader["MultiShiftName"].ToString();
            objMultiShifts.IsGraceTimeApplicable = Convert.ToInt16(objOleDbDataReader["IsGraceTimeApplicable"]);
            objMultiShifts.PunchBeginDuration = Convert.ToInt16(objOleDbDataReader["PunchBeginDuration"]);
            objMultiShifts.PunchEndDuration = Convert.ToInt16(objOleDbDataReader["PunchEndDuration"]);
            objMultiShifts.MultiShiftDuration = Convert.ToInt16(objOleDbDataReader["MultiShiftDuration"]);
            objMultiShifts.IsPunchBeginDuration = objOleDbDataReader["IsPunchBeginDuration"] == DBNull.Value ? 0 : Convert.ToInt16(objOleDbDataReader["IsPunchBeginDuration"]);
            objMultiShifts.IsPunchEndDuration = objOleDbDataReader["IsPunchEndDuration"] == DBNull.Value ? 0 : Convert.ToInt16(objOleDbDataReader["IsPunchEndDuration"]);
            objOleDbDataReader.Close();
            return objMultiShifts;
        }
        public int GetMultiShiftCount()
        {
            int objCount=0;
            // Counts rows with MultiShiftId greater than 3. There is no RecordStatus filter, so
            // soft-deleted rows are included.
            string sqlStatement="select count(*) from MultiShifts where MultiShiftId>3";
            objCount = Convert.ToInt16(eTime_ExecuteScalar(sqlStatement));
            return objCount;
        }
	
    }
}
