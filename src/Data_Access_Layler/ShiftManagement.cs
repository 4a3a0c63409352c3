/*
 * Validates, saves, soft-deletes and loads records in the Shifts table, with each shift passed in
 * as a Hashtable of column values. AddorEditShift runs validateShift first, then builds an INSERT
 * or UPDATE from the same Hashtable. validateShift checks the required fields and the break
 * windows, then queries the database for duplicate names and codes. DeleteShift refuses when
 * employee or department shift rows still reference the shift. GetShiftDetails maps one Shifts row
 * onto a Shift object.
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
    /// <summary>
    /// The query and command helpers called without qualification here are inherited from
    /// DatabaseGlobal.
    /// </summary>
    public class ShiftManagement:DatabaseGlobal
    {


        /// <summary>
        /// Returns either a validation message or a success text, so callers must compare against
        /// validateShift's messages to detect failure. FilterExpression is used only on the update
        /// path, to pick the row to change.
        /// </summary>
        public string AddorEditShift(System.Collections.Hashtable objHashtable, string FilterExpression)
        {
            // Validation must run before ShiftId is removed below, because the duplicate name and
            // code queries read ShiftId from the same Hashtable.
            String Msg = validateShift(objHashtable);
            string CommandText = "";
            if (Msg == "")
            {
                // A positive ShiftId means an existing shift to update, and zero or a negative
                // value means a new one; for example, ShiftId 5 takes the update branch.
                if (System.Convert.ToInt16(objHashtable["ShiftId"]) > 0)
                {
                    // ShiftId is removed on both paths, so the generated command never writes that
                    // column; an update relies on FilterExpression to find the row.
                    objHashtable.Remove("ShiftId");

                    CommandText = generateUpdateCommand("Shifts", objHashtable, FilterExpression);
                    eTime_ExecuteNonQuery(CommandText);
                    return "Shift Updated Successfully.";
                }
                else
                {                    
                    objHashtable.Remove("ShiftId");
                    CommandText = generateInsertCommand("Shifts", objHashtable);
                    eTime_ExecuteNonQuery(CommandText);
                    return "Shift Added Successfully.";
                }
            }

            else
            {
                return Msg;
            }
        }


        /// <summary>
        /// Returns the first failing rule's message, or an empty string when every check passes.
        /// Required fields are checked in the order name, code, begin time, end time, and only the
        /// first blank one is reported.
        /// </summary>
        public String validateShift(System.Collections.Hashtable objHashtable)
        {

            if (objHashtable["ShiftName"].ToString().Trim() == "")
            {
                return "Please enter the ShiftName.";
            }

            else if (objHashtable["ShiftCode"].ToString().Trim() == "")
            {
                return "Please enter the ShiftCode.";
            }
            else if (objHashtable["BeginTime"].ToString().Trim() == "")
            {
                return "Please enter the BeginTime.";
            }

            else if (objHashtable["EndTime"].ToString().Trim() == "")
            {
                return "Please enter the EndTime.";
            }
            else
            {
                DateTime ShiftBeginTime, ShiftEndTime;
                // Break rules apply only when the shift begins before it ends. For a shift where
                // BeginTime is not earlier than EndTime, such as 22:00 to 06:00, the break range
                // checks are skipped.
                if (objHashtable["Break1"].ToString() == "1")
                {
                    DateTime Break1BeginTime = System.Convert.ToDateTime(objHashtable["Break1BeginTime"].ToString());
                    DateTime Break1EndTime = System.Convert.ToDateTime(objHashtable["Break1EndTime"].ToString());
                    ShiftBeginTime = System.Convert.ToDateTime(objHashtable["BeginTime"].ToString());
                    ShiftEndTime = System.Convert.ToDateTime(objHashtable["EndTime"].ToString());
                    if (ShiftBeginTime < ShiftEndTime)
                    {
                        // The bounds are strict. With a 09:00–18:00 shift, a break starting at
                        // 09:00 or 18:00 fails, while a 13:00–13:30 break passes.
                        if (Break1BeginTime <= ShiftBeginTime || Break1BeginTime >= ShiftEndTime)
                        {
                            return "Break1 Begin Time should be between Shift Begin Time and Shift End Time";
                        }
                        if (Break1EndTime <= ShiftBeginTime || Break1EndTime >= ShiftEndTime)
                        {
                            return "Break1 End Time should be between Shift Begin Time and Shift End Time";
                        }
                        // A break whose end equals its begin passes, because only a begin later
                        // than the end is rejected.
                        if (Break1BeginTime > Break1EndTime)
                        {
                            return "Break1 End Time should be greater than Break1 Begin Time ";
                        }
                    }
                }
                if (objHashtable["Break2"].ToString() == "1")
                {
                    DateTime Break2BeginTime = System.Convert.ToDateTime(objHashtable["Break2BeginTime"].ToString());
                    DateTime Break2EndTime = System.Convert.ToDateTime(objHashtable["Break2EndTime"].ToString());
                    ShiftBeginTime = System.Convert.ToDateTime(objHashtable["BeginTime"].ToString());
                    ShiftEndTime = System.Convert.ToDateTime(objHashtable["EndTime"].ToString());
                    if (ShiftBeginTime < ShiftEndTime)
                    {
                        if (Break2BeginTime <= ShiftBeginTime || Break2BeginTime >= ShiftEndTime)
                        {
                            return "Break2 Begin Time should be between Shift Begin Time and Shift End Time";
                        }
                        if (Break2EndTime <= ShiftBeginTime || Break2EndTime >= ShiftEndTime)
                        {
                            return "Break2 End Time should be between Shift Begin Time and Shift End Time";
                        }
                        if (Break2BeginTime > Break2EndTime)
                        {
                            return "Break2 End Time should be greater than Break2 Begin Time ";
                        }
                    }
                }
                else
                {
                    // When Break2 is not "1", this branch runs only if the flag is "-1". It checks
                    // just the Break2 begin time against the shift range, and then the
                    // begin-before-end order.
                    if (System.Convert.ToDateTime(objHashtable["BeginTime"].ToString()) < System.Convert.ToDateTime(objHashtable["EndTime"].ToString()) && (System.Convert.ToDateTime(objHashtable["Break2BeginTime"].ToString()) <= System.Convert.ToDateTime(objHashtable["BeginTime"].ToString()) || System.Convert.ToDateTime(objHashtable["Break2BeginTime"].ToString()) >= System.Convert.ToDateTime(objHashtable["EndTime"].ToString())) && objHashtable["Break2"].ToString() == "-1")
                    {
                        return "Break2 Begin Time should be between Shift Begin Time and Shift End Time";
                    }
                    if (System.Convert.ToDateTime(objHashtable["BeginTime"].ToString()) < System.Convert.ToDateTime(objHashtable["EndTime"].ToString()) && System.Convert.ToDateTime(objHashtable["Break2BeginTime"].ToString()) > System.Convert.ToDateTime(objHashtable["Break2EndTime"].ToString()) && objHashtable["Break2"].ToString() == "-1")
                    {
                        return "Break2 End Time should be greater than Break2 Begin Time ";
                    }
                }
                // The duplicate check excludes the record's own ShiftId, so an edit that keeps its
                // name does not match itself. Doubling single quotes keeps a name like O'Neil from
                // ending the SQL literal early.
                String CommandText = "SELECT Count(*) from Shifts where ShiftName='" + objHashtable["ShiftName"].ToString().Replace("'", "''") + "' and ShiftId<>" + System.Convert.ToInt64(objHashtable["ShiftId"]).ToString();
                int rc;
                // The count is converted to Int16, so a count above 32767 would throw an overflow.
                rc = System.Convert.ToInt16(eTime_ExecuteScalar(CommandText));
                if (rc > 0)
                {
                    return "Shift Name is already exists";
                }
                // This applies the same self-excluding duplicate test to ShiftCode, after the name
                // test has passed.
                CommandText = "SELECT Count(*) from Shifts where ShiftCode='" + objHashtable["ShiftCode"].ToString().Replace("'", "''") + "' and ShiftId<>" + System.Convert.ToInt64(objHashtable["ShiftId"]).ToString();
                rc = System.Convert.ToInt16(eTime_ExecuteScalar(CommandText));
                if (rc > 0)
                {
                    return "Shift Code is already exists";
                }
                return "";
            }

        }


        /// <summary>
        /// This is a soft delete. The row stays in Shifts with RecordStatus set to 0, and only when
        /// no EmployeeShift or DepartmentShifts row references the shift.
        /// </summary>
        public string DeleteShift(int ShiftId)
        {
            string CommandText =  "SELECT Count(*) from EmployeeShift where ShiftId=" + ShiftId;
            string CommandText2 = "SELECT Count(*) from DepartmentShifts where ShiftId=" + ShiftId;
            string CommandText3 = "update Shifts set RecordStatus=0 where ShiftId=" + ShiftId;

            Int64 recordCount = 0;
            // Employee references are checked first, so a shift referenced by both tables reports
            // the employee message.
            recordCount = Convert.ToInt64(eTime_ExecuteScalar(CommandText));
            if (recordCount > 0)
            {
                return "Employee Shift exists for this shift, You can not delete";
            }
            else
            {
                recordCount = Convert.ToInt64(eTime_ExecuteScalar(CommandText2));
                if (recordCount > 0)
                {
                    return "Department Shift exists for this shift, You can not delete";
                }
                // The update runs only after both counts are zero.
                eTime_ExecuteNonQuery(CommandText3);
                return "Shift Deleted Successfully.";
            }
        }

        /// <summary>
        /// Reads the row for ShiftId and copies each column onto a new Shift. The reader is closed
        /// before the object is returned.
        /// </summary>
        public Shift GetShiftDetails(int ShiftId)
        {

            Shift objShift = new Shift();

            string CommandText = "select * from Shifts where ShiftId=" + ShiftId;
            OleDbDataReader dr;
            dr = eTime_ExecuteReader(CommandText);
            // Only the first row read is used. ShiftId is the lookup key, so one row is expected.
            dr.Read();
            objShift.ShiftId = Convert.ToInt16(dr["ShiftId"]);
            objShift.BeginTime = dr["BeginTime"].ToString();
            objShift.Break1BeginTime = dr["Break1BeginTime"].ToString();
            objShift.Break1EndTime = dr["Break1EndTime"].ToString();
            objShift.Break2BeginTime = dr["Break2BeginTime"].ToString();
            objShift.Break2EndTime = dr["Break2EndTime"].ToString();
            objShift.EndTime = dr["EndTime"].ToString();
            objShift.GraceTime = dr["GraceTime"].ToString();
            objShift.PartialDay = dr["PartialDay"].ToString();
            objShift.PartialDayBeginTime = dr["PartialDayBeginTime"].ToString();
            objShift.PartialDayEndTime = dr["PartialDayEndTime"].ToString();
            objShift.ShiftCode = dr["ShiftCode"].ToString();
            objShift.ShiftName = dr["ShiftName"].ToString();
            objShift.ShiftType = dr["ShiftType"].ToString();
            // These flags and durations are converted to Int16, so a database null in any of them
            // makes Convert throw.
            objShift.Break1 = Convert.ToInt16( dr["Break1"]);
            objShift.Break1Duration = Convert.ToInt16(dr["Break1Duration"]);
            objShift.Break2 = Convert.ToInt16(dr["Break2"]);
            objShift.Break2Duration = Convert.ToInt16(dr["Break2Duration"]);
            objShift.IsGraceTimeApplicable = Convert.ToInt16(dr["IsGraceTimeApplicable"]);
            objShift.IsPartialDayApplicable = Convert.ToInt16(dr["IsPartialDayApplicable"]);
            objShift.PunchBeginDuration = Convert.ToInt16(dr["PunchBeginDuration"]);
            objShift.PunchEndDuration = Convert.ToInt16(dr["PunchEndDuration"]);
            objShift.ShiftDuration = Convert.ToInt16(dr["ShiftDuration"]);
            objShift.PunchEndDuration = Convert.ToInt16(dr["PunchEndDuration"]);
            // These later columns may be null. The punch flags and IsMarkHalfDayTime default to 0,
            // and HalfDayDays defaults to an empty string.
            objShift.IsPunchBeginDuration = dr["IsPunchBeginDuration"] != DBNull.Value ? Convert.ToInt16(dr["IsPunchBeginDuration"]) : 0;
            objShift.IsPunchEndDuration = dr["IsPunchEndDuration"] != DBNull.Value ? Convert.ToInt16(dr["IsPunchEndDuration"]) : 0;
            objShift.HalfDayDays = dr["HalfDayDays"] == DBNull.Value ? "" : Convert.ToString(dr["HalfDayDays"]);
            objShift.IsMarkHalfDayTime = dr["IsMarkHalfDayTime"] != DBNull.Value ? Convert.ToInt16(dr["IsMarkHalfDayTime"]) : 0;
            // A null MarkHalfDayTime is filled with "11:00" rather than left empty.
            objShift.MarkHalfDayTime = dr["MarkHalfDayTime"] == DBNull.Value ? "11:00" : Convert.ToString(dr["MarkHalfDayTime"]);
            // Closing the reader here releases it before returning, since no using block wraps it.
            dr.Close();

            return objShift;
        }



    }
}
