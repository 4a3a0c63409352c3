/*
 * Manages leave types through query helpers inherited from DatabaseGlobal, taking field values as
 * a Hashtable keyed by column name. AddorEditLeaveType validates, then inserts a new row or, for
 * an existing id, records the submitted values in LeaveTypeHistory, clears current-year balances,
 * credit history and all auto-allotment history for the type, and updates the row. Deletion is
 * soft: the name gets a Del_ prefix and RecordStatus becomes 0, and the code lookup, lists and
 * duplicate checks only consider rows with RecordStatus=1.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data.OleDb;
using eTimeMate_Library.ClassObj;
using System.Collections;
using System.Globalization;
using eTimeMate;

namespace eTimeMate_Library.Data_Access_Layler
{
    public class LeaveTypeManagement : eTimeMate.DatabaseGlobal
    {
        /// <summary>
        /// Returns a user-facing message: the validation text when validation fails, otherwise a
        /// success text. The Hashtable is changed in place before it reaches the command
        /// generators: LeaveTypeEffFromUpdated and LeaveTypeId are removed and, on insert,
        /// LastLeaveCreditedOn is added.
        /// </summary>
        public string AddorEditLeaveType(Hashtable objHashtable, string FilterExpression)
        {
            string ValidateMessage = validateLeaveType(objHashtable);
            string SqlQuery = "";
            
            if (ValidateMessage == "")
            {
                // The id passes through Int64 before use in SQL; a missing key becomes 0 through
                // Convert.
                string SLeaveTypeId = Convert.ToInt64(objHashtable["LeaveTypeId"]).ToString();
                string AllotmentType = objHashtable["AllotmentType"].ToString();
                // LeaveTypeEffFromUpdated is read and then removed so it is not handed to the
                // command generators; its date becomes LastLeaveCreditedOn.
                DateTime LeaveCreditedDate=Convert.ToDateTime( objHashtable["LeaveTypeEffFromUpdated"]);
                objHashtable.Remove("LeaveTypeEffFromUpdated");
                DateTime dtLastLastLeaveCreditedOn = LeaveCreditedDate;
                // A positive id means edit; zero or a missing key means insert.
                if (Convert.ToInt16(objHashtable["LeaveTypeId"]) > 0)
                {
                    // The history text holds the submitted values, one "Name -value" line per
                    // field; every listed key must be present, since ToString on a missing entry
                    // throws.
                    StringBuilder LeaveHistory = new StringBuilder();
                    LeaveHistory.AppendLine("LeaveTypeName -" + objHashtable["LeaveTypeName"].ToString());
                    LeaveHistory.AppendLine("LeaveTypeCode -" + objHashtable["LeaveTypeCode"].ToString());
                    LeaveHistory.AppendLine("CarryForwardLimit -" + objHashtable["CarryForwardLimit"].ToString());
                    LeaveHistory.AppendLine("YearlyLimit -" + objHashtable["YearlyLimit"].ToString());
                    LeaveHistory.AppendLine("AllotOnMonthDay -" + objHashtable["AllotOnMonthDay"].ToString());
                    LeaveHistory.AppendLine("AllotmentType -" + objHashtable["AllotmentType"].ToString());
                    LeaveHistory.AppendLine("AllotFrom -" + objHashtable["AllotFrom"].ToString());
                    LeaveHistory.AppendLine("AllotAfterDaysEmployment -" + objHashtable["AllotAfterDaysEmployment"].ToString());
                    LeaveHistory.AppendLine("IncreaseLeaveBy -" + objHashtable["IncreaseLeaveBy"].ToString());
                    LeaveHistory.AppendLine("EmploymentCompleted -" + objHashtable["EmploymentCompleted"].ToString());
                    LeaveHistory.AppendLine("AvailFrom -" + objHashtable["AvailFrom"].ToString());
                    LeaveHistory.AppendLine("AvailAfterDaysEmployment -" + objHashtable["AvailAfterDaysEmployment"].ToString());
                    LeaveHistory.AppendLine("LeaveTypeEffFrom -" + objHashtable["LeaveTypeEffFrom"].ToString());
                    // Single quotes in the history text are doubled, and the timestamp is written
                    // between # date delimiters.
                    SqlQuery = "Insert into LeaveTypeHistory(LeaveTypeId,LeaveTypeDetails,UpdatedOn) values("+SLeaveTypeId+",'"+LeaveHistory.ToString().Replace("'", "''")+"',#"+DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")+"#)";
                    eTime_ExecuteNonQuery(SqlQuery);
                    objHashtable.Remove("LeaveTypeId");
                    // Auto-allotment history is cleared for every year, while balances are cleared
                    // only for the current LeaveYear and credit history only from 1 January of the
                    // current year.
                    SqlQuery = "Delete from EmpAutoLeaveAllotHistory where LeaveTypeId=" + SLeaveTypeId;
                    eTime_ExecuteNonQuery(SqlQuery);
                    SqlQuery = "Delete from EmployeesLeavesBalance where LeaveTypeId=" + SLeaveTypeId+" and LeaveYear="+DateTime.Now.Year;
                    eTime_ExecuteNonQuery(SqlQuery);
                    SqlQuery = "Delete from EmployeeLeaveCreditHistory where LeaveTypeId=" + SLeaveTypeId+" and CreditedDate>=#"+DateTime.Now.Year+"-01-01#" ;
                    eTime_ExecuteNonQuery(SqlQuery);
                    // LeaveTypeId was removed above, so the generated UPDATE does not set it;
                    // FilterExpression is passed to generateUpdateCommand unchanged.
                    SqlQuery = generateUpdateCommand("LeaveTypes", objHashtable, FilterExpression);
                    eTime_ExecuteNonQuery(SqlQuery);
                    // LastLeaveCreditedOn is set by a separate statement after the generated
                    // update.
                    SqlQuery = "Update LeaveTypes set LastLeaveCreditedOn=#" + dtLastLastLeaveCreditedOn.ToString("yyyy-MM-dd") + "# where LeaveTypeId=" + SLeaveTypeId;
                    eTime_ExecuteNonQuery(SqlQuery);
                    return "LeaveType Updated Successfully.";
                }
                else
                {
                    objHashtable.Remove("LeaveTypeId");
                    // On insert the date goes in as a column value instead; Add throws if the
                    // caller already supplied LastLeaveCreditedOn.
                    objHashtable.Add("LastLeaveCreditedOn", dtLastLastLeaveCreditedOn.ToString("yyyy-MM-dd"));
                    SqlQuery = generateInsertCommand("LeaveTypes", objHashtable);
                    eTime_ExecuteNonQuery(SqlQuery);
                     SqlQuery = "Select LeaveTypeId from LeaveTypes where LeaveTypeCode='" + objHashtable["LeaveTypeCode"].ToString().Replace("'", "''")+"'";
                        SLeaveTypeId = eTime_ExecuteScalar(SqlQuery).ToString();
                    return "LeaveType Added Successfully.";
                }

            }
            else
            {

                return ValidateMessage;
            }
        }
        public void AdjustYearlyLimit(string YearlyLimitDiff,string LeaveTypeId)
        {
            string SqlQuery = "Update   EmployeesLeavesBalance set LeaveBalance=LeaveBalance+" + Convert.ToDouble(YearlyLimitDiff).ToString() + " where LeaveTypeId=" + Convert.ToInt64(LeaveTypeId).ToString();
            eTime_ExecuteNonQuery(SqlQuery);
        }
        
        /// <summary>
        /// Returns the first problem as a message, or an empty string when name, code,
        /// carry-forward and yearly limit are non-blank after Trim and neither name nor code
        /// belongs to another active type. Excluding the type's own id lets an unchanged type be
        /// saved again; a missing key throws on ToString.
        /// </summary>
        public string validateLeaveType(Hashtable objHashtable)
        {
            if (objHashtable["LeaveTypeName"].ToString().Trim() == "")
            {
                return "Please enter the LeaveType Name.";
            }
            else if (objHashtable["LeaveTypeCode"].ToString().Trim() == "")
            {
                return "Please enter the LeaveType Code.";
            }
            else if (objHashtable["CarryForwardLimit"].ToString().Trim() == "")
            {
                return "Please enter the CarryForwardLimit.";
            }
            else if (objHashtable["YearlyLimit"].ToString().Trim() == "")
            {
                return "Please enter the YearlyLimit.";
            }
            else
            {
                // Only active rows are compared, so a soft-deleted type does not block reuse of
                // its name or code.
                string SqlQuery = "SELECT Count(*) from LeaveTypes where LeaveTypeName='" + objHashtable["LeaveTypeName"].ToString().Replace("'", "''") + "' and LeaveTypeId<>" + Convert.ToInt64(objHashtable["LeaveTypeId"]).ToString() + " and RecordStatus=1";
                int Count=Convert.ToInt16(eTime_ExecuteScalar(SqlQuery));
                if (Count > 0)
                {
                    return "Leave Type Name is already exists";
                }
                else
                {
                   SqlQuery = "SELECT Count(*) from LeaveTypes where LeaveTypeCode='" + objHashtable["LeaveTypeCode"].ToString().Replace("'", "''") + "' and LeaveTypeId<>" + Convert.ToInt64(objHashtable["LeaveTypeId"]).ToString() + " and RecordStatus=1";
                     Count=Convert.ToInt16(eTime_ExecuteScalar(SqlQuery));
                     if (Count > 0)
                     {
                         return "Leave Type Code is already exists";
                     }
                     else
                     {
                         return "";
                     }
                }
            }
        }
        /// <summary>
        /// Refuses while any EmployeeLeaveEntries row uses the type; otherwise the row is kept but
        /// renamed and deactivated, so Sick becomes Del_Sick. A second call on the same id adds the
        /// prefix again.
        /// </summary>
        public string DeleteLeaveType(int LeaveTypeId)
        {
            string SqlQuery = "SELECT Count(*) from EmployeeLeaveEntries where LeaveTypeId=" + LeaveTypeId.ToString();
            string SqlQuery1 = "Update LeaveTypes set LeaveTypeName='Del_'+LeaveTypeName, RecordStatus=0 where LeaveTypeId=" + LeaveTypeId.ToString();
            int count = 0;
            count = Convert.ToInt16(eTime_ExecuteScalar(SqlQuery));
            if (count > 0)
            {
                return "Employee leave entry exists for this LeaveType, You can not delete";
            }
            else
            {
                eTime_ExecuteNonQuery(SqlQuery1);
                return "Leave Type Deleted Successfully.";
            }
        }
        /// <summary>
        /// Reads one row by id, active or soft-deleted; the id must exist, since fields are read
        /// after a single Read. Null columns get defaults: AllotFrom and AvailFrom "0", the day
        /// counts 0, AllotOnMonthDay "1", AllotmentType "Yearly". The flags, CarryForwardLimit and
        /// LastLeaveCreditedOn are converted directly and throw on null.
        /// </summary>
        public LeaveType GetLeaveTypeDetails(int LeaveTypeId)
        {
            LeaveType objLeaveType = new LeaveType();
            string SqlQuery = "select * from LeaveTypes where LeaveTypeId=" + LeaveTypeId.ToString();
            OleDbDataReader drLeaveType = eTime_ExecuteReader(SqlQuery);
            drLeaveType.Read();
            objLeaveType.Description = drLeaveType["Description"].ToString();
            objLeaveType.Gender = drLeaveType["Gender"].ToString();
            objLeaveType.LeaveTypeCode = drLeaveType["LeaveTypeCode"].ToString(); 
            objLeaveType.LeaveTypeName = drLeaveType["LeaveTypeName"].ToString();
            objLeaveType.YearlyLimit = drLeaveType["YearlyLimit"].ToString();                              
            objLeaveType.CarryForwardLimit =Convert.ToInt16( drLeaveType["CarryForwardLimit"]);
            objLeaveType.IsAllowNegativeBalance =Convert.ToInt16(drLeaveType["IsAllowNegativeBalance"]);

            objLeaveType.AllotFrom = drLeaveType["AllotFrom"] == DBNull.Value? "0" : drLeaveType["AllotFrom"].ToString();
            objLeaveType.AvailFrom = drLeaveType["AvailFrom"] == DBNull.Value ? "0" : drLeaveType["AvailFrom"].ToString();
            objLeaveType.AllotAfterDaysEmployment =(drLeaveType["AllotAfterDaysEmployment"]!=DBNull.Value ? Convert.ToInt16( drLeaveType["AllotAfterDaysEmployment"]):0);
            objLeaveType.EmploymentCompleted = (drLeaveType["EmploymentCompleted"] != DBNull.Value ? Convert.ToInt16(drLeaveType["EmploymentCompleted"]) : 0);
            objLeaveType.AvailAfterDaysEmployment = (drLeaveType["AvailAfterDaysEmployment"] != DBNull.Value ?Convert.ToInt16( drLeaveType["AvailAfterDaysEmployment"]):0);
            objLeaveType.IncreaseLeaveBy = drLeaveType["IncreaseLeaveBy"] == DBNull.Value ? 0 : Convert.ToDouble(drLeaveType["IncreaseLeaveBy"]);
            objLeaveType.AllotOnMonthDay = drLeaveType["AllotOnMonthDay"] == DBNull.Value ? "1" : drLeaveType["AllotOnMonthDay"].ToString();
            objLeaveType.AllotmentType = drLeaveType["AllotmentType"] == DBNull.Value ? "Yearly" : drLeaveType["AllotmentType"].ToString();
            objLeaveType.LeaveEncashmentMinBalance = drLeaveType["LeaveEncashmentMinBalance"] == DBNull.Value ? 0 : Convert.ToDouble(drLeaveType["LeaveEncashmentMinBalance"]);
            objLeaveType.IsLeaveEncashment = Convert.ToInt16(drLeaveType["IsLeaveEncashment"]);
            objLeaveType.IsLossOfPay= Convert.ToInt16(drLeaveType["IsLossOfPay"]);
            objLeaveType.LastLeaveCreditedOn = Convert.ToDateTime(drLeaveType["LastLeaveCreditedOn"]);
            objLeaveType.LeaveTypeEffFrom = drLeaveType["LeaveTypeEffFrom"].ToString();
            
            drLeaveType.Close();
            return objLeaveType;
        }
        /// <summary>
        /// Returns the id of the first active type with the code, or an empty string when none
        /// matches; a null code becomes an empty literal.
        /// </summary>
        public string GetLeaveTypeIdByLeaveTypeCode(string LeaveTypeCode)
        {
            string SqlQuery = "select * from LeaveTypes where LeaveTypeCode='" + (LeaveTypeCode == null ? null : LeaveTypeCode.Replace("'", "''")) + "' and RecordStatus=1";
            OleDbDataReader drLeaveType = eTime_ExecuteReader(SqlQuery);
            string LeaveTypeId = "";
            if (drLeaveType.Read())
                LeaveTypeId = drLeaveType["LeaveTypeId"].ToString();
            drLeaveType.Close();
            return LeaveTypeId;
        }
        /// <summary>
        /// Returns the ids of active leave types as strings, in reader order.
        /// </summary>
        public List<string> GetLeaveTypes()
        {
            List<string> LeaveTypeIdList = new List<string>();
            string SqlQuery = string.Empty;
            SqlQuery = "select LeaveTypeId,LeaveTypeCode from LeaveTypes where RecordStatus=1";
            OleDbDataReader drLeaveType = eTime_ExecuteReader(SqlQuery);
            while (drLeaveType.Read())
            {
                LeaveTypeIdList.Add(drLeaveType["LeaveTypeId"].ToString());
            }
            drLeaveType.Close();
            return LeaveTypeIdList;
        }
        
        /// <summary>
        /// Same rows as GetLeaveTypes, each returned as id$code, for example "3$CL".
        /// </summary>
        public List<string> GetLeaveTypeswithLeaveTypecodes()
        {
            List<string> LeaveTypeIdList = new List<string>();
            string SqlQuery = string.Empty;
            SqlQuery = "select LeaveTypeId,LeaveTypeCode from LeaveTypes where RecordStatus=1";
            OleDbDataReader drLeaveType = eTime_ExecuteReader(SqlQuery);
            while (drLeaveType.Read())
            {
                LeaveTypeIdList.Add(drLeaveType["LeaveTypeId"].ToString() + "$" + drLeaveType["LeaveTypeCode"].ToString());
            }
            drLeaveType.Close();
            return LeaveTypeIdList;
        }
        public void UpdateLeaveAllotmentByCateGory(List<LeaveType> objLeaveTypeList,string LeaveTypeId)
        {
            // Passing the id through Int64 lets only a plain integer into the SQL text;
            // non-numeric input throws FormatException before any delete runs.
            LeaveTypeId = Convert.ToInt64(LeaveTypeId).ToString();
            string SqlQuery = "Delete from EmpAutoLeaveAllotHistory where LeaveTypeId=" + LeaveTypeId;
            eTime_ExecuteNonQuery(SqlQuery);
            SqlQuery = "Delete from EmployeesLeavesBalance where LeaveTypeId=" + LeaveTypeId + " and LeaveYear=" + DateTime.Now.Year;
            eTime_ExecuteNonQuery(SqlQuery);
            SqlQuery = "Delete from EmployeeLeaveCreditHistory where LeaveTypeId=" + LeaveTypeId + " and CreditedDate>=#" + DateTime.Now.Year + "-01-01#";
            eTime_ExecuteNonQuery(SqlQuery);
            SqlQuery = "Delete from LeaveAllotmentByCategoryId where LeaveTypeId=" + LeaveTypeId;
            eTime_ExecuteNonQuery(SqlQuery);
            foreach (LeaveType objLeaveType in objLeaveTypeList)
            {
                // Fractional numbers are written with the invariant culture so the SQL always
                // uses a decimal point.
                SqlQuery = "Insert into LeaveAllotmentByCategoryId(CategoryId,LeaveTypeId,IsLeaveEncashment,LeaveEncashmentMinBalance,IsLossOfPay,IncreaseLeaveBy,EmploymentCompleted,YearlyLimit)values(" + objLeaveType.CategoryId + "," + LeaveTypeId + "," + objLeaveType.IsLeaveEncashment + "," + objLeaveType.LeaveEncashmentMinBalance.ToString(CultureInfo.InvariantCulture) + "," + objLeaveType.IsLossOfPay + "," + objLeaveType.IncreaseLeaveBy.ToString(CultureInfo.InvariantCulture) + "," + objLeaveType.EmploymentCompleted + "," + Convert.ToDouble(objLeaveType.YearlyLimit).ToString(CultureInfo.InvariantCulture) + ")";
                eTime_ExecuteNonQuery(SqlQuery);

            }


        }


    }

}
