/*
 * Keeps employee leave entries and yearly leave balances in an OLE DB database, building each
 * command as concatenated SQL text with Jet/Access-style #date# literals and running it through
 * the eTime_ helpers. Assigning leave loops over the selected employees, checks or creates the
 * balance row for the leave's year, trims or removes overlapping entries through
 * CheckEmployeeLeaveEntry, inserts the entry and debits the balance when approved. Read methods
 * total day counts from CommonFunction.GetLeaveDays or credit history. The two credit routines
 * work out each employee's next credit cycle date per leave type and credit it through
 * CreditEmployeeLeaveBalanceByEmployeeId, which updates balance, credit history and auto-allot
 * history together.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Linq;
using eTimeMate;
using eTimeMate_Library.ClassObj;
using System.Collections;
using System.Windows.Forms;

namespace eTimeMate_Library.Data_Access_Layler
{
    /// <summary>
    /// Holds no fields of its own; every method reads and writes the database directly, so results
    /// depend on the rows present at the time of the call and on the order in which callers invoke
    /// these methods. Balance rows in EmployeesLeavesBalance are addressed throughout by the triple
    /// EmployeeId, LeaveTypeId and LeaveYear.
    /// </summary>
    public class EmployeeLeaveEntryManagement : DatabaseGlobal
    {
        /// <summary>
        /// Doubles every single quote so a text value can sit inside a '...' SQL literal, turning
        /// O'Neil into O''Neil; Convert.ToString turns null into an empty string. Only the
        /// free-text fields are passed through it, while ids, dates and flags are concatenated as
        /// they are.
        /// </summary>
        private static string EscapeSql(object value)
        {
            return Convert.ToString(value).Replace("'", "''");
        }

        /// <summary>
        /// Applies one leave entry to every id in EmployeeIds and returns one result line per
        /// employee. EmployeeCodes must line up with EmployeeIds by position, because the message
        /// for the n-th id reads EmployeeCodes[n]. The entry object is reused and its EmployeeId is
        /// overwritten on each pass, so after the call it holds the last employee's id.
        /// </summary>
        public string AssignEmployeeLeaveEntry(EmployeeLeaveEntry objEmployeeLeaveEntry, string FilterExpression)
        {
            string strCmd = "";
            string Result = "";
            // The balance year comes from LeaveDate only, so an entry that runs into the next year
            // is checked against, and debited from, the balance of the year it starts in.
            string year = Convert.ToDateTime(objEmployeeLeaveEntry.LeaveDate).Year.ToString();
            double leaveStatus = Convert.ToDouble(objEmployeeLeaveEntry.LeaveStatus);
            strCmd = "select IsAllowNegativeBalance from LeaveTypes where LeaveTypeId=" + objEmployeeLeaveEntry.LeaveTypeId.ToString() + "";
            // Read once per call for the leave type. When no LeaveTypes row matches, the scalar is
            // null and Convert.ToBoolean gives false, so the normal balance check applies.
            bool AllowNegativeBalance = Convert.ToBoolean(eTime_ExecuteScalar(strCmd));
            // Position in EmployeeCodes; it has to move forward on every path, including the skip
            // below, or later messages name the wrong employee.
            int k = 0;
            foreach (string EmployeeId in objEmployeeLeaveEntry.EmployeeIds)
            {
                // Convert.ToInt16 throws OverflowException for ids above 32767.
                objEmployeeLeaveEntry.EmployeeId = Convert.ToInt16(EmployeeId);
                strCmd = "select count(*) from EmployeesLeavesBalance where EmployeeId = " + objEmployeeLeaveEntry.EmployeeId.ToString() + " and LeaveTypeId = " + objEmployeeLeaveEntry.LeaveTypeId.ToString() + " and LeaveYear=" + year;
                int Cnt = Convert.ToInt16(eTime_ExecuteScalar(strCmd));
                // Employees with no balance row for this leave type and year are reported and
                // skipped: no overlap clean-up, no insert and no debit happen for them.
                if (Cnt == 0)
                {
                    Result = Result + "No Leave Balance for Employee-" + objEmployeeLeaveEntry.EmployeeCodes[k].ToString() + "" + Environment.NewLine;
                    k = k + 1;
                    continue;
                }
                // Runs before the balance is read because it can delete or trim this employee's
                // overlapping entries and credit their approved days back, so the balance read
                // next already includes those refunds.
                CheckEmployeeLeaveEntry(objEmployeeLeaveEntry);
                strCmd = "select LeaveBalance from EmployeesLeavesBalance where LeaveTypeId=" + objEmployeeLeaveEntry.LeaveTypeId + " and EmployeeId=" + EmployeeId + " and LeaveYear=" + year;
                double balance = Convert.ToDouble(eTime_ExecuteScalar(strCmd));
                // Day count the new entry consumes; the same helper computes refunds in
                // CheckEmployeeLeaveEntry and DeleteEmployeeLeaveEntry, so a debit and its later
                // refund are computed the same way.
                double totaldays = CommonFunction.GetLeaveDays(objEmployeeLeaveEntry.LeaveDate, objEmployeeLeaveEntry.ToDate, objEmployeeLeaveEntry.LeaveStatus);  
                // A balance of 3 covers a 2.5-day entry, a balance of 2 does not, and a balance of
                // 0 rejects even a 0-day entry because the balance must be above zero. When the
                // leave type allows a negative balance the entry is accepted regardless, and the
                // debit can take the balance below zero.
                if ((balance > 0 && balance >= totaldays) || AllowNegativeBalance)
                {
                    // Every value goes in as a quoted literal; only the free-text fields pass
                    // through EscapeSql.
                    strCmd = "Insert into EmployeeLeaveEntries(LeaveTypeId,LeaveStatus,LeaveDuration,EmployeeId,LeaveDate,ToDate,IsApproved,ApprovedBy,Remarks,LastModifiedBy,Reason,ContactNumber,ApplicableSession,LastModifiedDate,LeaveApplicationStatus)values('" + objEmployeeLeaveEntry.LeaveTypeId + "','" + objEmployeeLeaveEntry.LeaveStatus + "','" + objEmployeeLeaveEntry.LeaveDuration + "','" + objEmployeeLeaveEntry.EmployeeId.ToString() + "','" + objEmployeeLeaveEntry.LeaveDate + "','" + objEmployeeLeaveEntry.ToDate + "','" + objEmployeeLeaveEntry.IsApproved + "','" + EscapeSql(objEmployeeLeaveEntry.ApprovedBy) + "','" + EscapeSql(objEmployeeLeaveEntry.Remarks) + "','" + EscapeSql(objEmployeeLeaveEntry.LastModifiedBy) + "','" + EscapeSql(objEmployeeLeaveEntry.Reason) + "','" + EscapeSql(objEmployeeLeaveEntry.ContactNumber) + "','" + objEmployeeLeaveEntry.ApplicableSession + "','" + objEmployeeLeaveEntry.LastModifiedDate + "','" + objEmployeeLeaveEntry.LeaveApplicationStatus + "')";
                    eTime_ExecuteNonQuery(strCmd);
                    // Only approved entries debit the balance, matching the refund rules elsewhere
                    // in this class, which give days back only for approved entries.
                    if (Convert.ToBoolean(objEmployeeLeaveEntry.IsApproved))
                    {
                        // Subtracts from the stored value inside the statement rather than writing
                        // back the figure read above, so the update applies to whatever the row
                        // holds when it runs.
                        strCmd = "update   EmployeesLeavesBalance set LeaveBalance=LeaveBalance-" + totaldays + " where LeaveTypeId=" + objEmployeeLeaveEntry.LeaveTypeId.ToString() + " and EmployeeId=" + EmployeeId + " and LeaveYear=" + year;
                        eTime_ExecuteNonQuery(strCmd);
                    }
                    Result = Result + "Leave Assigned Successfully for Employee-" + objEmployeeLeaveEntry.EmployeeCodes[k].ToString() + "" + Environment.NewLine;
                }
                else
                {
                    Result = Result + "No more leaves are available for this leave type for Employee-" + objEmployeeLeaveEntry.EmployeeCodes[k].ToString() + "" + Environment.NewLine;
                }
                k = k + 1;
            }
            // Empty when EmployeeIds is empty.
            return Result;
        }

        /// <summary>
        /// Same flow as AssignEmployeeLeaveEntry with these differences: a missing balance row is
        /// created from the leave type's YearlyLimit instead of skipping the employee, and the
        /// inserted entry leaves out LastModifiedDate and LeaveApplicationStatus, takes Reason from
        /// Remarks and stores an empty ContactNumber.
        /// </summary>
        public string AssignEmployeeLeaveEntryForMigration(EmployeeLeaveEntry objEmployeeLeaveEntry, string FilterExpression)
        {
            string strCmd = "";
            string Result = "";
            string year = Convert.ToDateTime(objEmployeeLeaveEntry.LeaveDate).Year.ToString();
            double leaveStatus = Convert.ToDouble(objEmployeeLeaveEntry.LeaveStatus);
            strCmd = "select IsAllowNegativeBalance from LeaveTypes where LeaveTypeId=" + objEmployeeLeaveEntry.LeaveTypeId.ToString() + "";
            bool AllowNegativeBalance = Convert.ToBoolean(eTime_ExecuteScalar(strCmd));
            int k = 0;
            foreach (string EmployeeId in objEmployeeLeaveEntry.EmployeeIds)
            {
                objEmployeeLeaveEntry.EmployeeId = Convert.ToInt16(EmployeeId);
                strCmd = "select count(*) from EmployeesLeavesBalance where EmployeeId = " + objEmployeeLeaveEntry.EmployeeId.ToString() + " and LeaveTypeId = " + objEmployeeLeaveEntry.LeaveTypeId.ToString() + " and LeaveYear=" + year;
                int Cnt = Convert.ToInt16(eTime_ExecuteScalar(strCmd));
                // The new row starts at the leave type's YearlyLimit for the year of LeaveDate,
                // and the balance check below then runs against that value. If the leave type row
                // is missing, Convert.ToString of the null scalar gives an empty string and that
                // is what gets inserted.
                if (Cnt == 0)
                {
                    string YearlyLimit = "";
                    strCmd = "select YearlyLimit from LeaveTypes where LeaveTypeId=" + objEmployeeLeaveEntry.LeaveTypeId.ToString() + "";
                    YearlyLimit = Convert.ToString(eTime_ExecuteScalar(strCmd));
                    strCmd = "Insert into   EmployeesLeavesBalance (EmployeeId,LeaveTypeId,LeaveBalance,LeaveYear)values('" + objEmployeeLeaveEntry.EmployeeId.ToString() + "','" + objEmployeeLeaveEntry.LeaveTypeId.ToString() + "','" + YearlyLimit + "'," + year + ")";
                    eTime_ExecuteNonQuery(strCmd);
                }
                // Clears or trims overlapping entries before the balance is read, as in
                // AssignEmployeeLeaveEntry.
                CheckEmployeeLeaveEntry(objEmployeeLeaveEntry);
                strCmd = "select LeaveBalance from EmployeesLeavesBalance where LeaveTypeId=" + objEmployeeLeaveEntry.LeaveTypeId + " and EmployeeId=" + EmployeeId + " and LeaveYear=" + year;
                double balance = Convert.ToDouble(eTime_ExecuteScalar(strCmd));
                double totaldays = CommonFunction.GetLeaveDays(objEmployeeLeaveEntry.LeaveDate, objEmployeeLeaveEntry.ToDate, objEmployeeLeaveEntry.LeaveStatus);
                // Same acceptance rule as in AssignEmployeeLeaveEntry: a positive balance at least
                // as large as the day count, or a leave type that allows a negative balance.
                if ((balance > 0 && balance >= totaldays) || AllowNegativeBalance)
                {
                    // Remarks fills both the Remarks and the Reason column here, and ContactNumber
                    // is written as an empty string.
                    strCmd = "Insert into EmployeeLeaveEntries(LeaveTypeId,LeaveStatus,LeaveDuration,EmployeeId,LeaveDate,ToDate,IsApproved,ApprovedBy,Remarks,LastModifiedBy,Reason,ContactNumber,ApplicableSession)values('" + objEmployeeLeaveEntry.LeaveTypeId + "','" + objEmployeeLeaveEntry.LeaveStatus + "','" + objEmployeeLeaveEntry.LeaveDuration + "','" + objEmployeeLeaveEntry.EmployeeId.ToString() + "','" + objEmployeeLeaveEntry.LeaveDate + "','" + objEmployeeLeaveEntry.ToDate + "','" + objEmployeeLeaveEntry.IsApproved + "','" + EscapeSql(objEmployeeLeaveEntry.ApprovedBy) + "','" + EscapeSql(objEmployeeLeaveEntry.Remarks) + "','" + EscapeSql(objEmployeeLeaveEntry.LastModifiedBy) + "','" + EscapeSql(objEmployeeLeaveEntry.Remarks) + "','','" + objEmployeeLeaveEntry.ApplicableSession + "')";
                    eTime_ExecuteNonQuery(strCmd);
                    if (Convert.ToBoolean(objEmployeeLeaveEntry.IsApproved))
                    {
                        strCmd = "update   EmployeesLeavesBalance set LeaveBalance=LeaveBalance-" + totaldays + " where LeaveTypeId=" + objEmployeeLeaveEntry.LeaveTypeId.ToString() + " and EmployeeId=" + EmployeeId + " and LeaveYear=" + year;
                        eTime_ExecuteNonQuery(strCmd);
                    }
                    Result = Result + "Leave Assigned Successfully for Employee-" + objEmployeeLeaveEntry.EmployeeCodes[k].ToString() + "" + Environment.NewLine;
                    // k advances inside each branch; there is no skip path in this variant, so
                    // every employee produces exactly one line.
                    k = k + 1;
                }
                else
                {
                    Result = Result + "No more leaves are available for this leave type for Employee-" + objEmployeeLeaveEntry.EmployeeCodes[k].ToString() + "" + Environment.NewLine;
                    k = k + 1;
                }
            }
            return Result;
        }

        /// <summary>
        /// Makes room for the entry's date range by removing or reshaping this employee's other
        /// entries in four passes over the range LeaveDate to ToDate. Each pass excludes the
        /// entry's own EmployeeLeaveEntryId, so editing an existing entry does not match itself.
        /// The passes run in order and each reads rows after the previous one changed them: an
        /// entry with exactly the same range matches all four queries, and deleting it in the first
        /// pass keeps later passes from trimming or splitting it.
        /// </summary>
        public void CheckEmployeeLeaveEntry(EmployeeLeaveEntry objEmployeeLeaveEntry)
        {
            string commandText;
            OleDbDataReader _eTime_ExecuteReader;
            // Pass one: entries lying wholly inside the new range.
            commandText = "select * from EmployeeLeaveEntries where LeaveDate>=#" + objEmployeeLeaveEntry.LeaveDate + "# and ToDate<=#" + objEmployeeLeaveEntry.ToDate + "# and EmployeeId=" + objEmployeeLeaveEntry.EmployeeId + " and EmployeeLeaveEntryId<>" + objEmployeeLeaveEntry.EmployeeLeaveEntryId + "";
            _eTime_ExecuteReader = eTime_ExecuteReader(commandText);
            while (_eTime_ExecuteReader.Read())
            {
                bool IsApproved = Convert.ToBoolean(_eTime_ExecuteReader["IsApproved"]);
                // Approved entries give their full day count back to the balance of the year they
                // start in; unapproved ones hold no balance, so they are deleted without a refund.
                if (IsApproved)
                {
                    double totaldays = CommonFunction.GetLeaveDays(_eTime_ExecuteReader["LeaveDate"].ToString(), _eTime_ExecuteReader["ToDate"].ToString(), _eTime_ExecuteReader["LeaveStatus"].ToString());
                    string UpdateStr = "update   EmployeesLeavesBalance set LeaveBalance=LeaveBalance+" + totaldays + " where LeaveTypeId=" + _eTime_ExecuteReader["LeaveTypeId"].ToString() + " and EmployeeId=" + _eTime_ExecuteReader["EmployeeId"].ToString() + " and LeaveYear=" + Convert.ToDateTime(_eTime_ExecuteReader["LeaveDate"]).Year + "";
                    eTime_ExecuteNonQuery(UpdateStr);
                }
                // Deleted whatever its approval state.
                commandText = "Delete From EmployeeLeaveEntries Where EmployeeLeaveEntryId=" + _eTime_ExecuteReader["EmployeeLeaveEntryId"] + "";
                eTime_ExecuteNonQuery(commandText);
            }
            _eTime_ExecuteReader.Close();

            // Pass two: entries starting on or before the new LeaveDate and ending inside the new
            // range, so they overlap its start.
            commandText = "select * from EmployeeLeaveEntries where ToDate>=#" + objEmployeeLeaveEntry.LeaveDate + "# and LeaveDate<=#" + objEmployeeLeaveEntry.LeaveDate + "# and ToDate<=#" + objEmployeeLeaveEntry.ToDate + "# and EmployeeId=" + objEmployeeLeaveEntry.EmployeeId + " and EmployeeLeaveEntryId<>" + objEmployeeLeaveEntry.EmployeeLeaveEntryId + ""; 
            _eTime_ExecuteReader = eTime_ExecuteReader(commandText);
            while (_eTime_ExecuteReader.Read())
            {
                // Cuts the entry to end the day before the new LeaveDate and gives it the new
                // entry's approval flag; an entry from the 1st to the 10th, meeting a new one from
                // the 5th to the 12th, becomes the 1st to the 4th. IsApproved is placed unquoted
                // into the statement.
                commandText = "Update EmployeeLeaveEntries set ToDate='" + Convert.ToDateTime(objEmployeeLeaveEntry.LeaveDate).AddDays(-1).ToString("yyyy-MM-dd") + "' , IsApproved=" + objEmployeeLeaveEntry.IsApproved + " Where EmployeeLeaveEntryId=" + _eTime_ExecuteReader["EmployeeLeaveEntryId"] + "";
                eTime_ExecuteNonQuery(commandText);

                // Adjusts the balance only when the approval flag flips: unapproved to approved
                // debits, and approved to unapproved credits, the day count from the old start to
                // the new LeaveDate. When both flags agree this pass changes no balance.
                if (!Convert.ToBoolean(_eTime_ExecuteReader["IsApproved"]) && Convert.ToBoolean(objEmployeeLeaveEntry.IsApproved))
                {
                    double totaldays = CommonFunction.GetLeaveDays(_eTime_ExecuteReader["LeaveDate"].ToString(), objEmployeeLeaveEntry.LeaveDate, _eTime_ExecuteReader["LeaveStatus"].ToString());
                    string UpdateStr = "update   EmployeesLeavesBalance set LeaveBalance=LeaveBalance-" + totaldays + " where LeaveTypeId=" + _eTime_ExecuteReader["LeaveTypeId"].ToString() + " and EmployeeId=" + _eTime_ExecuteReader["EmployeeId"].ToString() + " and LeaveYear=" + Convert.ToDateTime(_eTime_ExecuteReader["LeaveDate"]).Year + "";
                    eTime_ExecuteNonQuery(UpdateStr);
                }
                else if (Convert.ToBoolean(_eTime_ExecuteReader["IsApproved"]) && !Convert.ToBoolean(objEmployeeLeaveEntry.IsApproved))
                {
                    double totaldays = CommonFunction.GetLeaveDays(_eTime_ExecuteReader["LeaveDate"].ToString(), objEmployeeLeaveEntry.LeaveDate, _eTime_ExecuteReader["LeaveStatus"].ToString());
                    string UpdateStr = "update   EmployeesLeavesBalance set LeaveBalance=LeaveBalance+" + totaldays + " where LeaveTypeId=" + _eTime_ExecuteReader["LeaveTypeId"].ToString() + " and EmployeeId=" + _eTime_ExecuteReader["EmployeeId"].ToString() + " and LeaveYear=" + Convert.ToDateTime(_eTime_ExecuteReader["LeaveDate"]).Year + "";
                    eTime_ExecuteNonQuery(UpdateStr);
                }
            }
            _eTime_ExecuteReader.Close();

            // Pass three: entries starting inside the new range. Entries ending inside it were
            // removed in pass one, so these end after the new ToDate.
            commandText = "select * from EmployeeLeaveEntries where LeaveDate>=#" + objEmployeeLeaveEntry.LeaveDate + "# and LeaveDate<=#" + objEmployeeLeaveEntry.ToDate + "# and EmployeeId=" + objEmployeeLeaveEntry.EmployeeId + " and EmployeeLeaveEntryId<>" + objEmployeeLeaveEntry.EmployeeLeaveEntryId + ""; 
            _eTime_ExecuteReader = eTime_ExecuteReader(commandText);
            while (_eTime_ExecuteReader.Read())
            {
                // Moves the start to the day after the new ToDate; an entry from the 10th to the
                // 20th, meeting a new one from the 5th to the 12th, becomes the 13th to the 20th.
                commandText = "Update EmployeeLeaveEntries set LeaveDate='" + Convert.ToDateTime(objEmployeeLeaveEntry.ToDate).AddDays(1).ToString("yyyy-MM-dd") + "' Where EmployeeLeaveEntryId=" + _eTime_ExecuteReader["EmployeeLeaveEntryId"] + "";
                eTime_ExecuteNonQuery(commandText);

                // Approved entries get back the overlapped days, counted from their original
                // LeaveDate as read to the new ToDate, credited to the year of that original
                // start.
                if (Convert.ToBoolean(_eTime_ExecuteReader["IsApproved"]))
                {
                    double totaldays = CommonFunction.GetLeaveDays(_eTime_ExecuteReader["LeaveDate"].ToString(), objEmployeeLeaveEntry.ToDate, _eTime_ExecuteReader["LeaveStatus"].ToString());
                    string UpdateStr = "update   EmployeesLeavesBalance set LeaveBalance=LeaveBalance+" + totaldays + " where LeaveTypeId=" + _eTime_ExecuteReader["LeaveTypeId"].ToString() + " and EmployeeId=" + _eTime_ExecuteReader["EmployeeId"].ToString() + " and LeaveYear=" + Convert.ToDateTime(_eTime_ExecuteReader["LeaveDate"]).Year + "";
                    eTime_ExecuteNonQuery(UpdateStr);
                }
            }
            _eTime_ExecuteReader.Close();

            // Pass four: entries that cover the whole new range. Each is split into a head before
            // the new range and a tail after it.
            commandText = "select * from EmployeeLeaveEntries where LeaveDate<=#" + objEmployeeLeaveEntry.LeaveDate + "# and ToDate>=#" + objEmployeeLeaveEntry.ToDate + "# and EmployeeId=" + objEmployeeLeaveEntry.EmployeeId + " and EmployeeLeaveEntryId<>" + objEmployeeLeaveEntry.EmployeeLeaveEntryId + "";
            _eTime_ExecuteReader = eTime_ExecuteReader(commandText);
            while (_eTime_ExecuteReader.Read())
            {
                // The tail keeps the old end date, leave type, status, duration, approval,
                // approver and application status, while Remarks, LastModifiedBy and
                // ApplicableSession come from the new entry. For an old entry from the 1st to the
                // 20th and a new one from the 5th to the 12th, the tail runs from the 13th to the
                // 20th.
                string toDatestr = Convert.ToDateTime(_eTime_ExecuteReader["ToDate"]).ToString("yyyy-MM-dd");
                // Approval goes into the tail row as the text 1 or 0.
                string IsApprovedStr = Convert.ToBoolean(_eTime_ExecuteReader["IsApproved"]) ? "1" : "0";
                commandText = "Insert into EmployeeLeaveEntries(LeaveTypeId,LeaveStatus,LeaveDuration,EmployeeId,LeaveDate,ToDate,IsApproved,ApprovedBy,Remarks,LastModifiedBy,ApplicableSession,LeaveApplicationStatus)values('" + _eTime_ExecuteReader["LeaveTypeId"] + "','" + _eTime_ExecuteReader["LeaveStatus"] + "','" + _eTime_ExecuteReader["LeaveDuration"] + "','" + objEmployeeLeaveEntry.EmployeeId.ToString() + "',#" + Convert.ToDateTime(objEmployeeLeaveEntry.ToDate).AddDays(1).ToString("yyyy-MM-dd") + "#,#" + toDatestr + "#,'" + IsApprovedStr + "','" + EscapeSql(_eTime_ExecuteReader["ApprovedBy"]) + "','" + EscapeSql(objEmployeeLeaveEntry.Remarks) + "','" + EscapeSql(objEmployeeLeaveEntry.LastModifiedBy) + "','" + objEmployeeLeaveEntry.ApplicableSession + "','" + _eTime_ExecuteReader["LeaveApplicationStatus"].ToString() + "')";
                eTime_ExecuteNonQuery(commandText);

                // Built now but run only after the balance adjustment below; it cuts the old entry
                // to end the day before the new LeaveDate, the 4th in the example above, leaving
                // the head.
                commandText = "Update EmployeeLeaveEntries set ToDate='" + Convert.ToDateTime(objEmployeeLeaveEntry.LeaveDate).AddDays(-1).ToString("yyyy-MM-dd") + "' where EmployeeLeaveEntryId=" + _eTime_ExecuteReader["EmployeeLeaveEntryId"] + "";

                // When the old entry is approved, the days of the new range are credited back
                // whether or not the new entry is approved; an unapproved old entry changes no
                // balance. The count uses the old entry's LeaveStatus and the year of its start.
                if (Convert.ToBoolean(_eTime_ExecuteReader["IsApproved"]) && Convert.ToBoolean(objEmployeeLeaveEntry.IsApproved))
                {
                    double totaldays = CommonFunction.GetLeaveDays(objEmployeeLeaveEntry.LeaveDate, objEmployeeLeaveEntry.ToDate, _eTime_ExecuteReader["LeaveStatus"].ToString());
                    string UpdateStr = "update   EmployeesLeavesBalance set LeaveBalance=LeaveBalance+" + totaldays + " where LeaveTypeId=" + _eTime_ExecuteReader["LeaveTypeId"].ToString() + " and EmployeeId=" + _eTime_ExecuteReader["EmployeeId"].ToString() + " and LeaveYear=" + Convert.ToDateTime(_eTime_ExecuteReader["LeaveDate"]).Year + "";
                    eTime_ExecuteNonQuery(UpdateStr);
                }
                else if (Convert.ToBoolean(_eTime_ExecuteReader["IsApproved"]) && !Convert.ToBoolean(objEmployeeLeaveEntry.IsApproved))
                {
                    double totaldays = CommonFunction.GetLeaveDays(objEmployeeLeaveEntry.LeaveDate, objEmployeeLeaveEntry.ToDate, _eTime_ExecuteReader["LeaveStatus"].ToString());
                    string UpdateStr = "update   EmployeesLeavesBalance set LeaveBalance=LeaveBalance+" + totaldays + " where LeaveTypeId=" + _eTime_ExecuteReader["LeaveTypeId"].ToString() + " and EmployeeId=" + _eTime_ExecuteReader["EmployeeId"].ToString() + " and LeaveYear=" + Convert.ToDateTime(_eTime_ExecuteReader["LeaveDate"]).Year + "";
                    eTime_ExecuteNonQuery(UpdateStr);

                }
                eTime_ExecuteNonQuery(commandText);
            }
            _eTime_ExecuteReader.Close();
        }

        /// <summary>
        /// Stores a comp-off request given as a key-to-column hashtable and keeps the balance in
        /// step, replacing any request for the same employee and WOP_HPDate. It ensures a balance
        /// row, takes back the credit of the stored request when that one was approved, credits the
        /// new one when approved, then deletes the old row and inserts the new one. The hashtable
        /// is changed in place, and the returned string is always empty.
        /// </summary>
        public string AssignEmployeeCompOffRequest(Hashtable objHashtable, string FilterExpression)
        {
            string strCmd = "";
            string Result = "";

            // The balance year comes from the comp-off work date.
            string year = Convert.ToDateTime(objHashtable["WOP_HPDate"]).Year.ToString();


            double totaldays = 0;
            
            // LeaveStatus itself is the day count here, not a date range; a value of 0.5 credits
            // half a day.
            totaldays = Convert.ToDouble(objHashtable["LeaveStatus"]);
            strCmd = "select count(*) from EmployeesLeavesBalance where EmployeeId = " + objHashtable["EmployeeId"].ToString() + " and LeaveTypeId = " + objHashtable["LeaveTypeId"].ToString() + " and LeaveYear=" + year + "";
            int Cnt = Convert.ToInt16(eTime_ExecuteScalar(strCmd));
            // A missing balance row is first created at the leave type's YearlyLimit so the
            // updates below have a row to change.
            if (Cnt == 0)
            {
                string YearlyLimit = "";
                strCmd = "select YearlyLimit from LeaveTypes where LeaveTypeId=" + objHashtable["LeaveTypeId"].ToString() + "";
                YearlyLimit = Convert.ToString(eTime_ExecuteScalar(strCmd));
                strCmd = "Insert into   EmployeesLeavesBalance (EmployeeId,LeaveTypeId,LeaveBalance,LeaveYear)values('" + objHashtable["EmployeeId"].ToString() + "','" + objHashtable["LeaveTypeId"].ToString() + "','" + YearlyLimit + "'," + year + ")";
                eTime_ExecuteNonQuery(strCmd);
            }

            //Reverts the balance in case of updation
            strCmd = "Select IsApproved from EmployeeCompOffRequest where WOP_HPDate=#" + objHashtable["WOP_HPDate"].ToString() + "# and EmployeeId=" + objHashtable["EmployeeId"].ToString();
            // No stored request gives a null scalar, which Convert.ToBoolean turns into false, so
            // nothing is taken back.
            bool IsApproved = Convert.ToBoolean(eTime_ExecuteScalar(strCmd));
            if (IsApproved)
            {
                // The take-back subtracts the new request's day count under the new leave type, so
                // it cancels the earlier credit only when those values are unchanged. With a
                // stored approved 1-day request and a new approved 1-day request, minus 1 then
                // plus 1 leaves the balance as it was.
                strCmd = "update   EmployeesLeavesBalance set LeaveBalance=LeaveBalance-" + totaldays + " where LeaveTypeId=" + objHashtable["LeaveTypeId"].ToString() + " and EmployeeId=" + objHashtable["EmployeeId"].ToString()+" and LeaveYear="+year;
                eTime_ExecuteNonQuery(strCmd);
            }
            //update the balance if approved
            if (Convert.ToBoolean(objHashtable["IsApproved"]))
            {
                strCmd = "update   EmployeesLeavesBalance set LeaveBalance=LeaveBalance+" + totaldays + " where LeaveTypeId=" + objHashtable["LeaveTypeId"].ToString() + " and EmployeeId=" + objHashtable["EmployeeId"].ToString() + " and LeaveYear=" + year;
                eTime_ExecuteNonQuery(strCmd);
            }
            // Delete followed by insert leaves one row per employee and WOP_HPDate.
            strCmd = "Delete from EmployeeCompOffRequest where WOP_HPDate=#" + objHashtable["WOP_HPDate"].ToString() + "# and EmployeeId=" + objHashtable["EmployeeId"].ToString();
            eTime_ExecuteNonQuery(strCmd);

            // These keys are dropped so generateInsertCommand does not write them into
            // EmployeeCompOffRequest; the caller's hashtable loses them too.
            objHashtable.Remove("LeaveStatus");
            objHashtable.Remove("LeaveDuration");
            objHashtable.Remove("LeaveTypeId");
            strCmd = generateInsertCommand("EmployeeCompOffRequest", objHashtable);
            eTime_ExecuteNonQuery(strCmd);

            return Result;
        }

        /// <summary>
        /// Replaces any broker row for the employee and date with a fresh one, leaving exactly one
        /// row for the pair. CompOffDate is placed between # marks as given, so it has to be a date
        /// text the database can parse.
        /// </summary>
        public void InsertEmployeeCompOffBroker(string EmployeeId,string CompOffDate)
        {
            string strCmd = "";

            strCmd = "Delete * from EmployeeCompOffBroker where EmployeeId=" + EmployeeId +" and CompOffDate=#"+CompOffDate+"#";
            eTime_ExecuteNonQuery(strCmd);

            strCmd = "Insert Into EmployeeCompOffBroker(EmployeeId,CompOffDate) values(" + EmployeeId + ",#" + CompOffDate + "#)";
            eTime_ExecuteNonQuery(strCmd);

        }

        /// <summary>
        /// Removes one leave entry and, when it was approved, gives its day count back to the
        /// balance of the year it starts in. If no entry has that id nothing is refunded and the
        /// delete affects no row. The reader is closed only after the delete has run.
        /// </summary>
        public void DeleteEmployeeLeaveEntry(long LeaveEntryId)
        {
            string strCmd = "";
            strCmd = "select * from EmployeeLeaveEntries where EmployeeLeaveEntryId=" + LeaveEntryId.ToString() + "";
            OleDbDataReader objDatareader = eTime_ExecuteReader(strCmd);
            if (objDatareader.Read())
            {
                bool IsApproved = Convert.ToBoolean(objDatareader["IsApproved"]);
                double LeaveStatus = Convert.ToDouble(objDatareader["LeaveStatus"]);
                string LeaveTypeId = objDatareader["LeaveTypeId"].ToString();
                string FromDate = objDatareader["LeaveDate"].ToString();
                string ToDate = objDatareader["ToDate"].ToString();
                double total = CommonFunction.GetLeaveDays(FromDate, ToDate, LeaveStatus.ToString());
                if (IsApproved)
                {
                    strCmd = "update   EmployeesLeavesBalance set LeaveBalance=LeaveBalance+" + total + " where LeaveTypeId=" + LeaveTypeId + " and EmployeeId=" + objDatareader["EmployeeId"].ToString() + " and LeaveYear=" + Convert.ToDateTime(objDatareader["LeaveDate"]).Year + "";
                    eTime_ExecuteNonQuery(strCmd);
                }
            }
            strCmd = "Delete from EmployeeLeaveEntries where EmployeeLeaveEntryId=" + LeaveEntryId.ToString();
            eTime_ExecuteNonQuery(strCmd);
            objDatareader.Close();
        }

        /// <summary>
        /// Sums the day counts of approved entries that start or end inside the given year. Each
        /// entry counts in full, so one running from late December into early January adds all its
        /// days to both years.
        /// </summary>
        public double GetEmployeeLeaveEntryCountByYear(string EmployeeId, string LeaveTypeId, string year)
        {
            string strCmd = "";
            double count = 0;
            strCmd = "SELECT LeaveDate,ToDate,LeaveStatus FROM EmployeeLeaveEntries WHERE ((LeaveDate between #" + year + "-01-01# and #" + year + "-12-31#) or (ToDate between #" + year + "-01-01# and #" + year + "-12-31#) ) and EmployeeId=" + EmployeeId + " and LeaveTypeId=" + LeaveTypeId + " and IsApproved=true";
            OleDbDataReader dr = eTime_ExecuteReader(strCmd);
            while (dr.Read())
            {
                count = count + CommonFunction.GetLeaveDays(dr["LeaveDate"].ToString(), dr["ToDate"].ToString(), dr["LeaveStatus"].ToString());
            }
            dr.Close();
            return count;
        }

        /// <summary>
        /// Counts entries of any approval state, chosen by start date only; an entry starting in
        /// the previous December is left out even if most of it falls in this year.
        /// </summary>
        public double GetEmployeeAppliedLeaveCountByYear(string EmployeeId, string LeaveTypeId, string year)
        {
            string strCmd = "";
            double count = 0;
            strCmd = "SELECT * FROM EmployeeLeaveEntries WHERE LeaveDate between #" + year + "-01-01# and #" + year + "-12-31# and EmployeeId=" + EmployeeId + " and LeaveTypeId=" + LeaveTypeId;
            OleDbDataReader dr = eTime_ExecuteReader(strCmd);
            while (dr.Read())
            {
                count = count + CommonFunction.GetLeaveDays(dr["LeaveDate"].ToString(), dr["ToDate"].ToString(), dr["LeaveStatus"].ToString());
            }
            dr.Close();
            return count;
        }

        /// <summary>
        /// Counts approved leave starting from 1 January up to today's month and day within the
        /// given year. For an earlier year the end point keeps today's month and day, so a call
        /// made on 15 June covers 1 January to 15 June of that year. Month and day are not
        /// zero-padded.
        /// </summary>
        public double GetEmployeeAvailedLeaveCountByYear(string EmployeeId, string LeaveTypeId, string year)
        {
            string strCmd = "";
            double count = 0;
            strCmd = "SELECT * FROM EmployeeLeaveEntries WHERE LeaveDate between #" + year + "-01-01# and #" + year + "-" + DateTime.Now.Month.ToString() + "-" + DateTime.Now.Day.ToString() + "# and EmployeeId=" + EmployeeId + " and LeaveTypeId=" + LeaveTypeId + " and IsApproved=true";
            OleDbDataReader dr = eTime_ExecuteReader(strCmd);
            while (dr.Read())
            {
                count = count + CommonFunction.GetLeaveDays(dr["LeaveDate"].ToString(), dr["ToDate"].ToString(), dr["LeaveStatus"].ToString());
            }
            dr.Close();
            return count;
        }

        /// <summary>
        /// Adds up credit history rows up to the end of today's month and day in the given year;
        /// 23:59:59 keeps rows stamped later today, since history rows carry a time. Deduction rows
        /// are stored with negative Credited values, so the result is a net figure.
        /// </summary>
        public double GetEmployeeLeaveCreditedByYear(string EmployeeId, string LeaveTypeId,string year)
        {
            string strCmd = "";
            double count = 0;
            strCmd = "SELECT Credited FROM EmployeeLeaveCreditHistory WHERE CreditedDate between #" + year + "-01-01# and #" + year + "-" + DateTime.Now.Month.ToString() + "-" + DateTime.Now.Day.ToString() + " 23:59:59# and EmployeeId=" + EmployeeId + " and LeaveTypeId=" + LeaveTypeId;
            OleDbDataReader dr = eTime_ExecuteReader(strCmd);
            while (dr.Read())
            {
                count = count + Convert.ToDouble(dr["Credited"]);
            }
            dr.Close();
            return count;
        }

        /// <summary>
        /// Loads one entry joined with its employee's name and code. The entry must exist: the
        /// result of Read is not checked, and reading a column with no current row throws.
        /// IsApproved becomes 1 or 0, and a null Reason or ContactNumber becomes an empty string.
        /// </summary>
        public EmployeeLeaveEntry GetEmployeeLeaveEntryDetails(long EmployeeLeaveEntryId)
        {
            EmployeeLeaveEntry person = new EmployeeLeaveEntry();
            string strCmd = "select EmployeeLeaveEntries.*,EmployeeName, EmployeeCode from EmployeeLeaveEntries INNER JOIN Employees ON EmployeeLeaveEntries.EmployeeId = Employees.EmployeeId where EmployeeLeaveEntryId=" + EmployeeLeaveEntryId.ToString() + "";
            OleDbDataReader objDatareader = eTime_ExecuteReader(strCmd);
            objDatareader.Read();
            person.ApprovedBy = objDatareader["ApprovedBy"].ToString();
            person.EmployeeId = (Convert.ToInt16(objDatareader["EmployeeId"].ToString())); 
            person.LeaveTypeId = (Convert.ToInt16(objDatareader["LeaveTypeId"].ToString()));
            person.IsApproved = Convert.ToInt16((objDatareader["IsApproved"]));
            person.LastModifiedBy = objDatareader["LastModifiedBy"].ToString();
            person.LeaveDate = objDatareader["LeaveDate"].ToString();
            person.ToDate = objDatareader["ToDate"].ToString();
            person.LeaveStatus = objDatareader["LeaveStatus"].ToString();
            person.LeaveTypeId = (Convert.ToInt16(objDatareader["LeaveTypeId"].ToString()));
            person.Remarks = objDatareader["Remarks"].ToString();
            person.Reason = objDatareader["Reason"] == DBNull.Value ? "" : objDatareader["Reason"].ToString();
            person.ContactNumber = objDatareader["ContactNumber"] == DBNull.Value ? "" : objDatareader["ContactNumber"].ToString();
            person.EmployeeCode = objDatareader["EmployeeCode"].ToString();
            person.EmployeeName = objDatareader["EmployeeName"].ToString();
            person.ApplicableSession = objDatareader["ApplicableSession"].ToString();
            objDatareader.Close();
            return person;
        }

        /// <summary>
        /// Returns the stored balance as text for an active employee found by code, or 0 when no
        /// row matches the leave type and year.
        /// </summary>
        public string getemployeeLeaveBalanceByLeaveTypeId(string EmployeeCode, string LeaveTypeId, string Year)
        {
            string Result = "0";
            string strCmd = "SELECT LeaveTypeId, LeaveBalance, EmployeeLeaveBalanceId, Employees.EmployeeId, EmployeeCode, EmployeeName FROM EmployeesLeavesBalance INNER JOIN Employees ON EmployeesLeavesBalance.EmployeeId = Employees.EmployeeId where LeaveTypeId=" + LeaveTypeId + " and EmployeeCode='" + EscapeSql(EmployeeCode) + "' and LeaveYear=" + Year + " and RecordStatus=1 ";
            OleDbDataReader dr = eTime_ExecuteReader(strCmd);
            if (dr.Read())
                Result = Convert.ToString(dr["LeaveBalance"]);
            dr.Close();
            return Result;
        }

        /// <summary>
        /// Returns the number of balance rows for the employee, type and year, not the balance
        /// itself; the credit routines compare it with 0 to see whether a row exists yet.
        /// </summary>
        public double getemployeeLeaveBalanceByLeaveTypeIdEmployeeId(string EmployeeId, string LeaveTypeId,string Year)
        {
            string strCmd = "SELECT count(*) FROM EmployeesLeavesBalance where LeaveTypeId=" + LeaveTypeId + " and EmployeeId=" + EmployeeId + " and LeaveYear=" + Year;
            object value = eTime_ExecuteScalar(strCmd);
            if (value == null || value == DBNull.Value) 
                return 0;
            else
               return Convert.ToDouble(value);
        }

        /// <summary>
        /// Counts Applied leave entries that have started by today for a comma-separated list of
        /// employee ids. A non-empty FilterExpression is appended after and as raw SQL.
        /// </summary>
        public Int64 GetReportingEmployeesAppliedLeaveCount(string EmployeeIds, string FilterExpression)
        {
            string strCmd = "SELECT count(*) from EmployeeLeaveEntries where EmployeeId in(" + EmployeeIds + ") and LeaveDate<=#" + DateTime.Now.ToString("yyyy-MM-dd") + "# and LeaveApplicationStatus='Applied'";
            if (FilterExpression != "")
            {
                strCmd = strCmd + " and " + FilterExpression;
            }
            object retval=0;
            retval = eTime_ExecuteScalar(strCmd);
            if (retval == null || retval == DBNull.Value) return 0;
            else return Convert.ToInt64(retval);
        }

        /// <summary>
        /// Same count for Applied special entries, using SpecialEntryDate and ODApplicationStatus.
        /// </summary>
        public Int64 GetReportingEmployeesAppliedODCount(string EmployeeIds)
        {
            string strCmd = "SELECT count(*) from EmployeeSpecialEntries where EmployeeId in(" + EmployeeIds + ") and SpecialEntryDate<=#" + DateTime.Now.ToString("yyyy-MM-dd") + "# and ODApplicationStatus='Applied'";
            object retval = 0;
            retval = eTime_ExecuteScalar(strCmd);
            if (retval == null || retval == DBNull.Value) return 0;
            else return Convert.ToInt64(retval);
        }

        /// <summary>
        /// Like getemployeeLeaveBalanceByLeaveTypeId but returns LeaveLapse, reading a null column
        /// as 0.
        /// </summary>
        public string getemployeeLeaveLapseByLeaveTypeId(string EmployeeCode, string LeaveTypeId, string Year)
        {
            string Result = "0";
            string strCmd = "SELECT LeaveTypeId, LeaveLapse, EmployeeLeaveBalanceId, Employees.EmployeeId, EmployeeCode, EmployeeName FROM EmployeesLeavesBalance INNER JOIN Employees ON EmployeesLeavesBalance.EmployeeId = Employees.EmployeeId where LeaveTypeId=" + LeaveTypeId + " and EmployeeCode='" + EscapeSql(EmployeeCode) + "' and LeaveYear=" + Year + " and RecordStatus=1 ";
            OleDbDataReader dr = eTime_ExecuteReader(strCmd);
            if (dr.Read())
                Result = dr["LeaveLapse"] == DBNull.Value ? "0" : Convert.ToString(dr["LeaveLapse"]);
            dr.Close();
            return Result;
        }                

        /// <summary>
        /// Adds an imported amount to an employee's balance for the year, creating the row at that
        /// amount with zero lapse when missing, and always writes one credit history row stamped
        /// now with the fixed cycle date 1900-01-01. The employee code must exist: a missing code
        /// makes the scalar null and ToString throws.
        /// </summary>
        public void ImportEmployeeLeaveBalance(string EmployeeCode, string LeaveTypeId, double LeaveBalance, string Year)
        {
            string Result = "";
            string strCmd = "SELECT EmployeeId from Employees where EmployeeCode='" + EscapeSql(EmployeeCode) + "'";
            Result = eTime_ExecuteScalar(strCmd).ToString();

            int CntEmpLeaveBal;
            strCmd = "select count(*) from EmployeesLeavesBalance where EmployeeId = " + Result + " and LeaveTypeId=" + LeaveTypeId + " and LeaveYear=" + Year + "";
            CntEmpLeaveBal = Convert.ToInt16(eTime_ExecuteScalar(strCmd));

            if (CntEmpLeaveBal == 0)
            {
                strCmd = "Insert into   EmployeesLeavesBalance (EmployeeId,LeaveTypeId,LeaveBalance,LeaveYear,LeaveLapse)values('" + Result + "','" + LeaveTypeId + "','" + LeaveBalance + "'," + Year + ",0)";
                eTime_ExecuteNonQuery(strCmd);

                strCmd = "Insert into   EmployeeLeaveCreditHistory (EmployeeId,LeaveTypeId,CreditedDate,CreditedCycle,Credited)values('" + Result + "','" + LeaveTypeId + "',#" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "#,#1900-01-01#," + LeaveBalance + ")";
                eTime_ExecuteNonQuery(strCmd);
            }
            else
            {
                // Adds to the existing value rather than replacing it, so importing 5 onto a
                // balance of 3 gives 8.
                strCmd = "Update EmployeesLeavesBalance set LeaveBalance=LeaveBalance+" + LeaveBalance + " where LeaveTypeId=" + LeaveTypeId + " and EmployeeId=" + Result + " and LeaveYear=" + Year + "";
                eTime_ExecuteNonQuery(strCmd);

                strCmd = "Insert into   EmployeeLeaveCreditHistory (EmployeeId,LeaveTypeId,CreditedDate,CreditedCycle,Credited)values('" + Result + "','" + LeaveTypeId + "',#" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "#,#1900-01-01#," + LeaveBalance + ")";
                eTime_ExecuteNonQuery(strCmd);
            }
        }

        /// <summary>
        /// Credits an amount for one employee, leave type and year: the balance row is created at
        /// the amount or increased by it, a credit history row records the amount with
        /// AutoAllotedOn as its cycle, and EmpAutoLeaveAllotHistory is set to AutoAllotedOn. The
        /// credit routines read that history as the employee's last credit, which is what stops a
        /// later run from crediting the same cycle again. AutoAllotedOn must be date text; callers
        /// pass year-month-day.
        /// </summary>
        public void CreditEmployeeLeaveBalanceByEmployeeId(string EmployeeId, string LeaveTypeId, double LeaveBalance, string Year, string AutoAllotedOn)
        {
            string strCmd = "";

            int CntEmpLeaveBal;
            strCmd = "select count(*) from EmployeesLeavesBalance where EmployeeId = " + EmployeeId + " and LeaveTypeId=" + LeaveTypeId + " and LeaveYear=" + Year + "";
            CntEmpLeaveBal = Convert.ToInt16(eTime_ExecuteScalar(strCmd));

            if (CntEmpLeaveBal == 0)
            {
                strCmd = "Insert into   EmployeesLeavesBalance (EmployeeId,LeaveTypeId,LeaveBalance,LeaveYear,LeaveLapse)values('" + EmployeeId + "','" + LeaveTypeId + "','" + LeaveBalance + "'," + Year + ",0)";
                eTime_ExecuteNonQuery(strCmd);
            }
            else
            {
                strCmd = "Update EmployeesLeavesBalance set LeaveBalance=LeaveBalance+" + LeaveBalance + " where LeaveTypeId=" + LeaveTypeId + " and EmployeeId=" + EmployeeId + " and LeaveYear=" + Year + "";
                eTime_ExecuteNonQuery(strCmd);
            }

            strCmd = "Insert into   EmployeeLeaveCreditHistory (EmployeeId,LeaveTypeId,CreditedDate,CreditedCycle,Credited)values('" + EmployeeId + "','" + LeaveTypeId + "',#" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "#,#" + AutoAllotedOn + "#," + LeaveBalance + ")";
            eTime_ExecuteNonQuery(strCmd);

            //inserting into EmpAutoLeaveAllotHistory

            strCmd = "select count(*) from EmpAutoLeaveAllotHistory where EmployeeId = " + EmployeeId + " and LeaveTypeId=" + LeaveTypeId + "";
            int CntEmpAutoLeaveAllot = Convert.ToInt16(eTime_ExecuteScalar(strCmd));

            if (CntEmpAutoLeaveAllot == 0)
            {
                strCmd = "Insert into   EmpAutoLeaveAllotHistory (EmployeeId,LeaveTypeId,AutoAllotedOn)values('" + EmployeeId + "','" + LeaveTypeId + "',#" + AutoAllotedOn + "#)";
                eTime_ExecuteNonQuery(strCmd);
            }
            else
            {
                strCmd = "Update  EmpAutoLeaveAllotHistory set AutoAllotedOn=#" + AutoAllotedOn + "# where EmployeeId=" + EmployeeId + " and LeaveTypeId=" + LeaveTypeId + "";
                eTime_ExecuteNonQuery(strCmd);
            }
        }
        
        /// <summary>
        /// Overwrites the balance with an absolute value for the employee found by code; no row is
        /// created when one is missing and no history is written. The code must exist, as in
        /// ImportEmployeeLeaveBalance.
        /// </summary>
        public void UpdateEmployeeLeaveBalance(string EmployeeCode, string LeaveTypeId, double LeaveBalance, string Year)
        {
            string Result = "";
            string strCmd = "SELECT EmployeeId from Employees where EmployeeCode='" + EscapeSql(EmployeeCode) + "'";
            Result = eTime_ExecuteScalar(strCmd).ToString();
            strCmd = "Update EmployeesLeavesBalance set LeaveBalance=" + LeaveBalance + " where LeaveTypeId=" + LeaveTypeId + " and EmployeeId=" + Result + " and LeaveYear=" + Year + "";
            eTime_ExecuteNonQuery(strCmd);
        }

        /// <summary>
        /// Sets every employee's balance for the type and year to one value and clears
        /// IsLeaveCarryForwarded, which DeductEmployeeLeaveBalance sets when it records a lapse.
        /// </summary>
        public void UpdateLeaveBalanceByLeaveTypeId(string LeaveTypeId, double LeaveBalance, string Year)
        {
            string strCmd = "";
            strCmd = "Update EmployeesLeavesBalance set LeaveBalance=" + LeaveBalance + ",IsLeaveCarryForwarded=0 where LeaveTypeId=" + LeaveTypeId + " and LeaveYear=" + Year + "";
            eTime_ExecuteNonQuery(strCmd);
        }

        /// <summary>
        /// Both id arguments are comma-separated lists placed inside in (...).
        /// </summary>
        public void UpdateEmployeeLeaveBalanceByEmployeeIds(string EmployeeIds, string LeaveTypeIds, double LeaveBalance, string Year)
        {
            string strCmd = "";
            strCmd = "Update EmployeesLeavesBalance set LeaveBalance=" + LeaveBalance + " where LeaveTypeId in (" + LeaveTypeIds + ") and EmployeeId in (" + EmployeeIds + ") and LeaveYear=" + Year + "";
            eTime_ExecuteNonQuery(strCmd);
        }

        /// <summary>
        /// Records a lapse for the employee found by code: the balance drops by LeaveLapse, the
        /// LeaveLapse column stores that amount and IsLeaveCarryForwarded becomes 1, with a
        /// negative history row. If the balance row is missing it is first created at LeaveBalance
        /// and a negative history row of that amount is written. A balance of 10 with a lapse of 3
        /// ends at 7, with LeaveLapse 3 and a history entry of -3.
        /// </summary>
        public void DeductEmployeeLeaveBalance(string EmployeeCode, string LeaveTypeId, string LeaveBalance, double LeaveLapse, string Year)
        {
            string Result = "";
            string strCmd = "SELECT EmployeeId from Employees where EmployeeCode='" + EscapeSql(EmployeeCode) + "'";
            Result = eTime_ExecuteScalar(strCmd).ToString();

            int CntEmpLeaveBal;
            strCmd = "select count(*) from EmployeesLeavesBalance where EmployeeId = " + Result + " and LeaveTypeId=" + LeaveTypeId + " and LeaveYear=" + Year + "";
            CntEmpLeaveBal = Convert.ToInt16(eTime_ExecuteScalar(strCmd));

            if (CntEmpLeaveBal == 0)
            {
                strCmd = "Insert into   EmployeesLeavesBalance (EmployeeId,LeaveTypeId,LeaveBalance,LeaveYear,LeaveLapse)values('" + Result + "','" + LeaveTypeId + "','" + LeaveBalance + "'," + Year + ",0)";
                eTime_ExecuteNonQuery(strCmd);

                strCmd = "Insert into   EmployeeLeaveCreditHistory (EmployeeId,LeaveTypeId,CreditedDate,CreditedCycle,Credited)values('" + Result + "','" + LeaveTypeId + "',#" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "#,#" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "#,-" + LeaveBalance + ")";
                eTime_ExecuteNonQuery(strCmd);
            }

            strCmd = "Update EmployeesLeavesBalance set LeaveBalance=LeaveBalance-" + LeaveLapse + ",LeaveLapse=" + LeaveLapse + ",IsLeaveCarryForwarded=1 where LeaveTypeId=" + LeaveTypeId + " and EmployeeId=" + Result + " and LeaveYear=" + Year + "";
            eTime_ExecuteNonQuery(strCmd);

            strCmd = "Insert into   EmployeeLeaveCreditHistory (EmployeeId,LeaveTypeId,CreditedDate,CreditedCycle,Credited)values('" + Result + "','" + LeaveTypeId + "',#" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "#,#" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "#,-" + LeaveLapse + ")";
            eTime_ExecuteNonQuery(strCmd);
        }

        /// <summary>
        /// Deducts an amount for one employee: an existing balance drops by it, a missing row
        /// starts at its negative, and a negative history row is written either way, so deducting 4
        /// with no row gives a balance of -4. The credit routines use it to take back leave availed
        /// before an employee's first automatic credit.
        /// </summary>
        public void DeductEmployeeLeaveBalance(string EmployeeId, string LeaveTypeId, string LeaveBalance, string Year)
        {
            string strCmd = "";

            int CntEmpLeaveBal;
            strCmd = "select count(*) from EmployeesLeavesBalance where EmployeeId = " + EmployeeId + " and LeaveTypeId=" + LeaveTypeId + " and LeaveYear=" + Year + "";
            CntEmpLeaveBal = Convert.ToInt16(eTime_ExecuteScalar(strCmd));

            if (CntEmpLeaveBal == 0)
            {
                strCmd = "Insert into   EmployeesLeavesBalance (EmployeeId,LeaveTypeId,LeaveBalance,LeaveYear,LeaveLapse)values('" + EmployeeId + "','" + LeaveTypeId + "','-" + LeaveBalance + "'," + Year + ",0)";
                eTime_ExecuteNonQuery(strCmd);
            }
            else
            {
                strCmd = "Update EmployeesLeavesBalance set LeaveBalance=LeaveBalance-" + LeaveBalance + " where LeaveTypeId=" + LeaveTypeId + " and EmployeeId=" + EmployeeId + " and LeaveYear=" + Year + "";
                eTime_ExecuteNonQuery(strCmd);
            }

            strCmd = "Insert into   EmployeeLeaveCreditHistory (EmployeeId,LeaveTypeId,CreditedDate,CreditedCycle,Credited)values('" + EmployeeId + "','" + LeaveTypeId + "',#" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "#,#" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "#,-" + LeaveBalance + ")";
            eTime_ExecuteNonQuery(strCmd);
        }

        /// <summary>
        /// Batch credit run over every active leave type and every employee in
        /// vw_LeaveAllotmentEmployees. For each pair it finds the last credit date, skips the pair
        /// when a full period has not passed or the employee is not eligible, then credits each
        /// cycle date due up to today. The lookup tables are loaded once at the start and not
        /// reloaded during the run.
        /// </summary>
        public void CreditEmployeeLeaveBalance()
        {
            string strCmd;
            strCmd = "Select * from LeaveTypes where RecordStatus=1";
            DataTable dtLeaveTypes = new DataTable();
            eTime_FillDataTable(strCmd, "", dtLeaveTypes);

            DataTable dt = new DataTable();
            eTime_FillDataTable(vw_LeaveAllotmentEmployees, "", dt);
            DataTable dtEmpAutoLeaveAllotHistory = new DataTable();
            eTime_FillDataTable(vw_EmpAutoLeaveAllotHistory, "", dtEmpAutoLeaveAllotHistory);

            DataTable dtLeaveAllotmentByCategory_Temp = new DataTable();
            eTime_FillDataTable(vw_LeaveAllotmentByCategory, "", dtLeaveAllotmentByCategory_Temp);

            foreach (DataRow drLeaveTypes in dtLeaveTypes.Rows)
            {
                // Convert.ToInt16 limits leave type ids to 32767.
                int LeaveTypeId = Convert.ToInt16(drLeaveTypes["LeaveTypeId"]);
                string AllotFrom = drLeaveTypes["AllotFrom"].ToString();

                foreach (DataRow dr in dt.Rows)
                {
                    double deductleaveCount = 0;
                    bool deductleave = false;
                    string CategoryId = dr["CategoryId"].ToString();
                    //LeaveAllotmentByCategory
                    DataRow drLeaveAllotmentByCategory = dtLeaveAllotmentByCategory_Temp.Select("CategoryId=" + CategoryId + " and LeaveTypeId=" + LeaveTypeId).FirstOrDefault();
                    // Default last credit is the leave type's shared LastLeaveCreditedOn; the
                    // employee's own history replaces it below when present.
                    DateTime LastCreditedOn = Convert.ToDateTime(drLeaveTypes["LastLeaveCreditedOn"]);

                    //EmpAutoLeaveAllotHistory
                    DataRow drEmpAutoLeaveAllotHistory = dtEmpAutoLeaveAllotHistory.Select("EmployeeId=" + dr["EmployeeId"].ToString() + " and LeaveTypeId=" + drLeaveTypes["LeaveTypeId"].ToString(),"AutoAllotedOn desc").FirstOrDefault();
                    if (drEmpAutoLeaveAllotHistory != null)
                    {
                        // An employee already credited continues from their own last credit date.
                        LastCreditedOn = Convert.ToDateTime(drEmpAutoLeaveAllotHistory["AutoAllotedOn"]);
                    }
                    else
                    {
                        // First automatic credit for this pair: approved days already taken this
                        // year are kept to be deducted after the credits, at the end of this
                        // iteration if it is reached.
                        deductleaveCount = GetEmployeeAvailedLeaveCountByYear(dr["EmployeeId"].ToString(), LeaveTypeId.ToString(), DateTime.Now.Year.ToString());
                        if (deductleaveCount > 0) deductleave = true;

                        // Any other AllotFrom keeps a date before 1901, which falls back below to the leave type's last credit.
                        DateTime LeaveCreditCycleDate = Convert.ToDateTime("1900-01-01");
                        if (drLeaveTypes["AllotFrom"].ToString() == "JoiningDate")
                        {
                            LeaveCreditCycleDate = Convert.ToDateTime(dr["DOJ"]);
                        }
                        else if (drLeaveTypes["AllotFrom"].ToString() == "ConfirmationDate")
                        {
                            LeaveCreditCycleDate = Convert.ToDateTime(dr["DOC"]);
                        }

                        // An anchor date in an earlier year moves to January of the current year
                        // with the same day of the month; January has 31 days, so any day parses.
                        // A joining date of 15 July in an earlier year gives 15 January this year.
                        if (Convert.ToDateTime(LeaveCreditCycleDate) < Convert.ToDateTime(DateTime.Now.Year + "-01-01"))
                        {
                            if (drLeaveTypes["AllotFrom"].ToString() == "JoiningDate")
                            {
                                LeaveCreditCycleDate = Convert.ToDateTime(DateTime.Now.Year + "-01-" + Convert.ToDateTime(dr["DOJ"]).ToString("dd"));
                            }
                            else if (drLeaveTypes["AllotFrom"].ToString() == "ConfirmationDate")
                            {
                                LeaveCreditCycleDate = Convert.ToDateTime(DateTime.Now.Year + "-01-" + Convert.ToDateTime(dr["DOC"]).ToString("dd"));
                            }
                        }

                        // Sets the last credit one period before the anchor so that adding the
                        // period further down lands on the anchor itself as the first cycle date.
                        // Monthly with an anchor of 15 January gives 15 December, and then 15
                        // January again as the first cycle. Yearly instead counts back twelve
                        // months from LeaveTypeEffFrom.
                        if (drLeaveTypes["AllotmentType"].ToString() == "Monthly")
                            LastCreditedOn = Convert.ToDateTime(LeaveCreditCycleDate).AddMonths(-1);
                        else if (drLeaveTypes["AllotmentType"].ToString() == "Quarterly")
                            LastCreditedOn = Convert.ToDateTime(LeaveCreditCycleDate).AddMonths(-3);
                        else if (drLeaveTypes["AllotmentType"].ToString() == "Half Yearly")
                            LastCreditedOn = Convert.ToDateTime(LeaveCreditCycleDate).AddMonths(-6);
                        else if (drLeaveTypes["AllotmentType"].ToString() == "Yearly")
                        {
                            LastCreditedOn = Convert.ToDateTime(drLeaveTypes["LeaveTypeEffFrom"]);
                            LastCreditedOn = LastCreditedOn.AddMonths(-12);
                        }
                    }

                    // Catches the 1900 anchor and any history date before 1901, falling back to
                    // the leave type's LastLeaveCreditedOn.
                    if (LastCreditedOn < Convert.ToDateTime("1901-01-01"))
                    {
                        LastCreditedOn = Convert.ToDateTime(drLeaveTypes["LastLeaveCreditedOn"]);
                    }

                    // to restrict monthly allocation before the month end
                    if (drLeaveTypes["AllotmentType"].ToString() == "Monthly" && LastCreditedOn.Date.AddMonths(1) > DateTime.Now.Date)
                    {
                        continue;
                    }
                    // to restrict quaterly allocation before the quater end
                    else if (drLeaveTypes["AllotmentType"].ToString() == "Quarterly" && LastCreditedOn.Date.AddMonths(3) > DateTime.Now.Date)
                    {
                        continue;
                    }
                    // to restrict half yearly allocation before the half yearly end
                    else if (drLeaveTypes["AllotmentType"].ToString() == "Half Yearly" && LastCreditedOn.Date.AddMonths(6) > DateTime.Now.Date)
                    {
                        continue;
                    }
                    // to restrict yearly allocation before the yearly end
                    else if (drLeaveTypes["AllotmentType"].ToString() == "Yearly" && LastCreditedOn.Date.AddMonths(12) > DateTime.Now.Date)
                    {
                        continue;
                    }

                    // AllotFrom1 is the earliest date a cycle may be credited for this employee:
                    // the joining date by default, the confirmation date, or the joining date plus
                    // AllotAfterDaysEmployment days.
                    DateTime AllotFrom1 = Convert.ToDateTime(dr["DOJ"]);
                    // Only leave types for the employee's gender, or for All, apply.
                    if (dr["Gender"].ToString() != drLeaveTypes["Gender"].ToString() && drLeaveTypes["Gender"].ToString() != "All")
                    {
                        continue;
                    }

                    if (AllotFrom == "ConfirmationDate")
                    {
                        AllotFrom1 = Convert.ToDateTime(dr["DOC"]);
                        // Not yet confirmed, so nothing is credited for this type.
                        if (Convert.ToDateTime(dr["DOC"]).Date > DateTime.Now.Date)
                        {
                            continue;
                        }
                    }
                    else if (AllotFrom == "AfterEmploymentCompleted")
                    {
                        AllotFrom1 = Convert.ToDateTime(dr["DOJ"]).AddDays(Convert.ToInt16(drLeaveTypes["AllotAfterDaysEmployment"]));
                        // Days from joining to today; employees below the required number of days
                        // are skipped.
                        int _Day = CommonFunction.DateDiff_int(DateInterval.Day, dr["DOJ"].ToString(), DateTime.Now.ToString("yyyy-MM-dd"));
                        if (_Day < Convert.ToInt16(drLeaveTypes["AllotAfterDaysEmployment"]))
                        {
                            continue;
                        }
                    } //else - AllotFrom = JoiningDate

                    // Moves one period on from the last credit to the first cycle date still to be
                    // credited.
                    if (drLeaveTypes["AllotmentType"].ToString() == "Monthly")
                        LastCreditedOn = LastCreditedOn.AddMonths(1);
                    else if (drLeaveTypes["AllotmentType"].ToString() == "Quarterly")
                        LastCreditedOn = LastCreditedOn.AddMonths(3);
                    else if (drLeaveTypes["AllotmentType"].ToString() == "Half Yearly")
                        LastCreditedOn = LastCreditedOn.AddMonths(6);
                    else if (drLeaveTypes["AllotmentType"].ToString() == "Yearly")
                        LastCreditedOn = LastCreditedOn.AddMonths(12);


                    DateTime AutoLeaveCreditCycleDate = LastCreditedOn;
                    double YearlyLimit = 0;

                    //Rule: to credit leave once in a year mentioned in LeaveType master for Yearly option
                    if (drLeaveTypes["AllotmentType"].ToString() == "Yearly" && DateTime.Now.Date >= AutoLeaveCreditCycleDate)
                    {
                        //Rule: to check whether leave to be credited from Join/confirmation date or from date in synch with leave type effective date
                        if (Convert.ToDateTime(drLeaveTypes["LeaveTypeEffFrom"]).Date >= AutoLeaveCreditCycleDate)
                        {
                            // The credit is YearlyLimit, plus IncreaseLeaveBy when the employee
                            // had served EmploymentCompleted months by the cycle date. With a
                            // limit of 12, an increase of 2 after 24 months and three years of
                            // service, 14 is credited.
                            if (drLeaveAllotmentByCategory == null)
                            {
                                YearlyLimit = Convert.ToDouble(drLeaveTypes["YearlyLimit"]);
                                if (Convert.ToDateTime(dr["DOJ"]).AddMonths(Convert.ToInt16(drLeaveTypes["EmploymentCompleted"])).Date <= AutoLeaveCreditCycleDate)
                                {
                                    YearlyLimit = YearlyLimit + Convert.ToDouble(drLeaveTypes["IncreaseLeaveBy"]);
                                }
                            }
                            else
                            {
                                YearlyLimit = Convert.ToDouble(drLeaveAllotmentByCategory["YearlyLimit"]);
                                if (Convert.ToDateTime(dr["DOJ"]).AddMonths(Convert.ToInt16(drLeaveAllotmentByCategory["EmploymentCompleted"])).Date <= AutoLeaveCreditCycleDate)
                                {
                                    YearlyLimit = YearlyLimit + Convert.ToDouble(drLeaveAllotmentByCategory["IncreaseLeaveBy"]);
                                }
                            }

                            // The cycle date is rewritten into the current year, keeping its month
                            // and day, and passed on as AutoAllotedOn.
                            CreditEmployeeLeaveBalanceByEmployeeId(dr["EmployeeId"].ToString(), LeaveTypeId.ToString(), YearlyLimit, DateTime.Now.Year.ToString(), DateTime.Now.Year + "-" + AutoLeaveCreditCycleDate.ToString("MM-dd"));

                            // LastLeaveCreditedOn is shared by all employees of the leave type, so
                            // it follows whichever employee was credited last; employees with
                            // their own history row do not use it.
                            strCmd = "Update LeaveTypes set LastLeaveCreditedOn=#" + DateTime.Now.Year + "-" + AutoLeaveCreditCycleDate.ToString("MM-dd") + "# where LeaveTypeId=" + LeaveTypeId + "";
                            eTime_ExecuteNonQuery(strCmd);
                        }
                    }

                    // Quarterly and half-yearly types only: once the type is in effect and the
                    // employee is eligible, an employee with no balance row this year gets one
                    // full YearlyLimit credit at once.
                    if (drLeaveTypes["AllotmentType"].ToString() != "Yearly" && drLeaveTypes["AllotmentType"].ToString() != "Monthly" && DateTime.Now.Date >= Convert.ToDateTime(drLeaveTypes["LeaveTypeEffFrom"]).Date && DateTime.Now.Date>=AllotFrom1)
                    {
                        string EmployeeId=dr["EmployeeId"].ToString();
                        string leaveTypeId = LeaveTypeId.ToString();
                        double value = getemployeeLeaveBalanceByLeaveTypeIdEmployeeId(EmployeeId, leaveTypeId, DateTime.Now.Year.ToString());
                        if (value == 0)
                        {
                            if (drLeaveAllotmentByCategory == null)
                            {
                                YearlyLimit = Convert.ToDouble(drLeaveTypes["YearlyLimit"]);
                                if (Convert.ToDateTime(dr["DOJ"]).AddMonths(Convert.ToInt16(drLeaveTypes["EmploymentCompleted"])).Date <= AutoLeaveCreditCycleDate)
                                {
                                    YearlyLimit = YearlyLimit + Convert.ToDouble(drLeaveTypes["IncreaseLeaveBy"]);
                                }
                            }
                            else
                            {
                                YearlyLimit = Convert.ToDouble(drLeaveAllotmentByCategory["YearlyLimit"]);
                                if (Convert.ToDateTime(dr["DOJ"]).AddMonths(Convert.ToInt16(drLeaveAllotmentByCategory["EmploymentCompleted"])).Date <= AutoLeaveCreditCycleDate)
                                {
                                    YearlyLimit = YearlyLimit + Convert.ToDouble(drLeaveAllotmentByCategory["IncreaseLeaveBy"]);
                                }
                            }

                            // The credit date is the later of the employee's anchor and
                            // LeaveTypeEffFrom: joining on 1 March with the type effective from 1
                            // April gives 1 April. DateTime.MinValue is replaced on both branches.
                            DateTime ImportDate = DateTime.MinValue;
                            if (drLeaveTypes["AllotFrom"].ToString() == "ConfirmationDate")
                            {
                                ImportDate = Convert.ToDateTime(dr["DOC"]);

                                if (Convert.ToDateTime(drLeaveTypes["LeaveTypeEffFrom"]).Date > ImportDate)
                                {
                                    ImportDate = Convert.ToDateTime(drLeaveTypes["LeaveTypeEffFrom"]);
                                }
                            }
                            else
                            {
                                ImportDate = Convert.ToDateTime(dr["DOJ"]);
                                if (Convert.ToDateTime(drLeaveTypes["LeaveTypeEffFrom"]).Date > ImportDate)
                                {
                                    ImportDate = Convert.ToDateTime(drLeaveTypes["LeaveTypeEffFrom"]);
                                }
                            }
                            CreditEmployeeLeaveBalanceByEmployeeId(EmployeeId, leaveTypeId, YearlyLimit, DateTime.Now.Year.ToString(), DateTime.Now.Year + "-" + ImportDate.ToString("MM-dd"));

                            //ImportDate expects as Leave credited on date
                            //LeaveTypeEffFrom expects as Leave credited cycle date

                            strCmd = "Update LeaveTypes set LastLeaveCreditedOn=#" + DateTime.Now.Year + "-" + ImportDate.ToString("MM-dd") + "# where LeaveTypeId=" + LeaveTypeId + "";
                            eTime_ExecuteNonQuery(strCmd);

                            // The catch-up loop below then starts one period after that credit
                            // date; 1 April with a quarterly type gives 1 July.
                            if (drLeaveTypes["AllotmentType"].ToString() == "Quarterly")
                                AutoLeaveCreditCycleDate = ImportDate.AddMonths(3);
                            else if (drLeaveTypes["AllotmentType"].ToString() == "Half Yearly")
                                AutoLeaveCreditCycleDate = ImportDate.AddMonths(6);
                        }
                    }

                    // Catch-up for monthly, quarterly and half-yearly types: each cycle date up to
                    // today gets a credit of the full YearlyLimit value when it is on or after
                    // AllotFrom1 and LeaveTypeEffFrom, and the date then moves on by one period. A
                    // monthly type with a limit of 1.5 and three cycle dates due credits 4.5 in
                    // three history rows.
                    while (drLeaveTypes["AllotmentType"].ToString() != "Yearly" && DateTime.Now.Date >= AutoLeaveCreditCycleDate)
                    {
                        // Cycle dates before eligibility or before the type took effect are
                        // stepped over without a credit.
                        if (AllotFrom1 <= AutoLeaveCreditCycleDate && Convert.ToDateTime(drLeaveTypes["LeaveTypeEffFrom"]).Date <= AutoLeaveCreditCycleDate)
                        {
                            if (drLeaveAllotmentByCategory == null)
                            {
                                YearlyLimit = Convert.ToDouble(drLeaveTypes["YearlyLimit"]);
                                if (Convert.ToDateTime(dr["DOJ"]).AddMonths(Convert.ToInt16(drLeaveTypes["EmploymentCompleted"])).Date <= AutoLeaveCreditCycleDate)
                                {
                                    YearlyLimit = YearlyLimit + Convert.ToDouble(drLeaveTypes["IncreaseLeaveBy"]);
                                }
                            }
                            else
                            {
                                YearlyLimit = Convert.ToDouble(drLeaveAllotmentByCategory["YearlyLimit"]);
                                if (Convert.ToDateTime(dr["DOJ"]).AddMonths(Convert.ToInt16(drLeaveAllotmentByCategory["EmploymentCompleted"])).Date <= AutoLeaveCreditCycleDate)
                                {
                                    YearlyLimit = YearlyLimit + Convert.ToDouble(drLeaveAllotmentByCategory["IncreaseLeaveBy"]);
                                }
                            }

                            CreditEmployeeLeaveBalanceByEmployeeId(dr["EmployeeId"].ToString(), LeaveTypeId.ToString(), YearlyLimit, DateTime.Now.Year.ToString(), DateTime.Now.Year + "-" + AutoLeaveCreditCycleDate.ToString("MM-dd"));

                            strCmd = "Update LeaveTypes set LastLeaveCreditedOn=#" + DateTime.Now.Year + "-" + AutoLeaveCreditCycleDate.ToString("MM-dd") + "# where LeaveTypeId=" + LeaveTypeId + "";
                            eTime_ExecuteNonQuery(strCmd);
                        }
                        if (drLeaveTypes["AllotmentType"].ToString() == "Monthly")
                            AutoLeaveCreditCycleDate = AutoLeaveCreditCycleDate.AddMonths(1);
                        else if (drLeaveTypes["AllotmentType"].ToString() == "Quarterly")
                            AutoLeaveCreditCycleDate = AutoLeaveCreditCycleDate.AddMonths(3);
                        else if (drLeaveTypes["AllotmentType"].ToString() == "Half Yearly")
                            AutoLeaveCreditCycleDate = AutoLeaveCreditCycleDate.AddMonths(6);
                    }

                    // Takes back the days availed before the first automatic credit; with 3 days
                    // availed and 4.5 credited, this pair's balance changes by 1.5 in the run.
                    if (deductleave)
                    {
                        DeductEmployeeLeaveBalance(dr["EmployeeId"].ToString(), LeaveTypeId.ToString(), deductleaveCount.ToString(), DateTime.Now.Year.ToString());
                    }
                }
            }
            dtLeaveTypes.Dispose();
            dt.Dispose();
            dtEmpAutoLeaveAllotHistory.Dispose();
        }


        /// <summary>
        /// Runs the same credit calculation as CreditEmployeeLeaveBalance for one employee whose
        /// joining date, confirmation date and gender are passed in rather than read from the view.
        /// It differs in computing the availed-leave deduction after the credits, applying it only
        /// when the employee has no auto-allot history for the type, and looking up the category
        /// row after the eligibility checks.
        /// </summary>
        public void UpdateEmployeeLeaveBalanceByEmployeeId(string EmployeeId,DateTime DOJ, DateTime DOC, string Gender)
        {
            string strCmd;
            strCmd = "Select * from LeaveTypes where RecordStatus=1";
            DataTable dtLeaveTypes = new DataTable();
            eTime_FillDataTable(strCmd, "", dtLeaveTypes);

            DataTable dtLeaveAllotmentEmployees = new DataTable();
            eTime_FillDataTable(vw_LeaveAllotmentEmployees, "", dtLeaveAllotmentEmployees);
            // The employee must be in vw_LeaveAllotmentEmployees; otherwise indexing [0] throws
            // IndexOutOfRangeException.
            string CategoryId = dtLeaveAllotmentEmployees.Select("EmployeeId=" + EmployeeId)[0]["CategoryId"].ToString();
                    
            DataTable dtEmpAutoLeaveAllotHistory = new DataTable();
            eTime_FillDataTable(vw_EmpAutoLeaveAllotHistory, "", dtEmpAutoLeaveAllotHistory);

            DataTable dtLeaveAllotmentByCategory_Temp = new DataTable();
            eTime_FillDataTable(vw_LeaveAllotmentByCategory, "", dtLeaveAllotmentByCategory_Temp);

            foreach (DataRow drLeaveTypes in dtLeaveTypes.Rows)
            {
                int LeaveTypeId = Convert.ToInt16(drLeaveTypes["LeaveTypeId"]);
                string AllotFrom = drLeaveTypes["AllotFrom"].ToString();
                // Default last credit; replaced by the employee's own history when present.
                DateTime LastCreditedOn = Convert.ToDateTime(drLeaveTypes["LastLeaveCreditedOn"]);

                DataRow drEmpAutoLeaveAllotHistory = dtEmpAutoLeaveAllotHistory.Select("EmployeeId=" + EmployeeId + " and LeaveTypeId=" + drLeaveTypes["LeaveTypeId"].ToString(), "AutoAllotedOn desc").FirstOrDefault();
                if (drEmpAutoLeaveAllotHistory != null)
                {
                    LastCreditedOn = Convert.ToDateTime(drEmpAutoLeaveAllotHistory["AutoAllotedOn"]);
                }
                else
                {
                    // Any other AllotFrom keeps a date before 1901, which falls back below to the leave type's last credit.
                    DateTime LeaveCreditCycleDate = Convert.ToDateTime("1900-01-01");
                    if (drLeaveTypes["AllotFrom"].ToString() == "JoiningDate")
                    {
                        LeaveCreditCycleDate = Convert.ToDateTime(DOJ);
                    }
                    else if (drLeaveTypes["AllotFrom"].ToString() == "ConfirmationDate")
                    {
                        LeaveCreditCycleDate = Convert.ToDateTime(DOC);
                    }

                    // Same January move of an earlier-year anchor as in
                    // CreditEmployeeLeaveBalance, keeping the day of the month.
                    if (Convert.ToDateTime(LeaveCreditCycleDate) < Convert.ToDateTime(DateTime.Now.Year + "-01-01"))
                    {
                        if (drLeaveTypes["AllotFrom"].ToString() == "JoiningDate")
                        {
                            LeaveCreditCycleDate = Convert.ToDateTime(DateTime.Now.Year + "-01-" + Convert.ToDateTime(DOJ).ToString("dd"));
                        }
                        else if (drLeaveTypes["AllotFrom"].ToString() == "ConfirmationDate")
                        {
                            LeaveCreditCycleDate = Convert.ToDateTime(DateTime.Now.Year + "-01-" + Convert.ToDateTime(DOC).ToString("dd"));
                        }
                    }

                    // One period back from the anchor, so the first cycle date becomes the anchor
                    // itself.
                    if (drLeaveTypes["AllotmentType"].ToString() == "Monthly")
                        LastCreditedOn = Convert.ToDateTime(LeaveCreditCycleDate).AddMonths(-1);
                    else if (drLeaveTypes["AllotmentType"].ToString() == "Quarterly")
                        LastCreditedOn = Convert.ToDateTime(LeaveCreditCycleDate).AddMonths(-3);
                    else if (drLeaveTypes["AllotmentType"].ToString() == "Half Yearly")
                        LastCreditedOn = Convert.ToDateTime(LeaveCreditCycleDate).AddMonths(-6);
                    else if (drLeaveTypes["AllotmentType"].ToString() == "Yearly")
                    {
                        LastCreditedOn = Convert.ToDateTime(drLeaveTypes["LeaveTypeEffFrom"]);
                        LastCreditedOn = LastCreditedOn.AddMonths(-12);
                    }
                }

                // Falls back to the leave type's LastLeaveCreditedOn for the 1900 anchor and other
                // dates before 1901.
                if (LastCreditedOn < Convert.ToDateTime("1901-01-01"))
                {
                    LastCreditedOn = Convert.ToDateTime(drLeaveTypes["LastLeaveCreditedOn"]);
                }

                // to restrict monthly allocation before the month end
                if (drLeaveTypes["AllotmentType"].ToString() == "Monthly" && LastCreditedOn.Date.AddMonths(1) > DateTime.Now.Date)
                {
                    continue;
                }
                // to restrict quaterly allocation before the quater end
                else if (drLeaveTypes["AllotmentType"].ToString() == "Quarterly" && LastCreditedOn.Date.AddMonths(3) > DateTime.Now.Date)
                {
                    continue;
                }
                // to restrict half yearly allocation before the half yearly end
                else if (drLeaveTypes["AllotmentType"].ToString() == "Half Yearly" && LastCreditedOn.Date.AddMonths(6) > DateTime.Now.Date)
                {
                    continue;
                }
                // to restrict yearly allocation before the yearly end
                else if (drLeaveTypes["AllotmentType"].ToString() == "Yearly" && LastCreditedOn.Date.AddMonths(12) > DateTime.Now.Date)
                {
                    continue;
                }

                // Earliest creditable date: DOJ, DOC, or DOJ plus AllotAfterDaysEmployment days,
                // set by the AllotFrom branches below.
                DateTime AllotFrom1 = DOJ;
                // The gender passed in must equal the leave type's, unless the type is for All.
                if (Gender != drLeaveTypes["Gender"].ToString() && drLeaveTypes["Gender"].ToString() != "All")
                {
                    continue;
                }

                if (AllotFrom == "ConfirmationDate")
                {
                    AllotFrom1 = DOC;
                    if (DOC.Date > DateTime.Now.Date)
                    {
                        continue;
                    }
                }
                else if (AllotFrom == "AfterEmploymentCompleted")
                {
                    AllotFrom1 = DOJ.AddDays(Convert.ToInt16(drLeaveTypes["AllotAfterDaysEmployment"]));
                    int _Day = CommonFunction.DateDiff_int(DateInterval.Day, DOJ.ToString("yyyy-MM-dd"), DateTime.Now.ToString("yyyy-MM-dd"));
                    if (_Day < Convert.ToInt16(drLeaveTypes["AllotAfterDaysEmployment"]))
                    {
                        continue;
                    }
                } //else - AllotFrom = JoiningDate

                // Next due cycle date.
                if (drLeaveTypes["AllotmentType"].ToString() == "Monthly")
                    LastCreditedOn = LastCreditedOn.AddMonths(1);
                else if (drLeaveTypes["AllotmentType"].ToString() == "Quarterly")
                    LastCreditedOn = LastCreditedOn.AddMonths(3);
                else if (drLeaveTypes["AllotmentType"].ToString() == "Half Yearly")
                    LastCreditedOn = LastCreditedOn.AddMonths(6);
                else if (drLeaveTypes["AllotmentType"].ToString() == "Yearly")
                    LastCreditedOn = LastCreditedOn.AddMonths(12);


                DateTime AutoLeaveCreditCycleDate = LastCreditedOn;
                double YearlyLimit = 0;
                // Category override row for this employee's category and the leave type, used
                // instead of the leave type's limits when found.
                DataRow drLeaveAllotmentByCategory = dtLeaveAllotmentByCategory_Temp.Select("CategoryId=" + CategoryId + " and LeaveTypeId=" + LeaveTypeId).FirstOrDefault();

                //Rule: to credit leave once in a year mentioned in LeaveType master for Yearly option
                if (drLeaveTypes["AllotmentType"].ToString() == "Yearly" && DateTime.Now.Date >= AutoLeaveCreditCycleDate)
                {
                    //Rule: to check whether leave to be credited from Join/confirmation date or from date in synch with leave type effective date
                    if (Convert.ToDateTime(drLeaveTypes["LeaveTypeEffFrom"]).Date >= AutoLeaveCreditCycleDate)
                    {
                        if (drLeaveAllotmentByCategory == null)
                        {
                            YearlyLimit = Convert.ToDouble(drLeaveTypes["YearlyLimit"]);
                            if (Convert.ToDateTime(DOJ).AddMonths(Convert.ToInt16(drLeaveTypes["EmploymentCompleted"])).Date <= AutoLeaveCreditCycleDate)
                            {
                                YearlyLimit = YearlyLimit + Convert.ToDouble(drLeaveTypes["IncreaseLeaveBy"]);
                            }
                        }
                        else
                        {
                            YearlyLimit = Convert.ToDouble(drLeaveAllotmentByCategory["YearlyLimit"]);
                            if (Convert.ToDateTime(DOJ).AddMonths(Convert.ToInt16(drLeaveAllotmentByCategory["EmploymentCompleted"])).Date <= AutoLeaveCreditCycleDate)
                            {
                                YearlyLimit = YearlyLimit + Convert.ToDouble(drLeaveAllotmentByCategory["IncreaseLeaveBy"]);
                            }
                        }

                        CreditEmployeeLeaveBalanceByEmployeeId(EmployeeId, LeaveTypeId.ToString(), YearlyLimit, DateTime.Now.Year.ToString(), DateTime.Now.Year + "-" + AutoLeaveCreditCycleDate.ToString("MM-dd"));

                        strCmd = "Update LeaveTypes set LastLeaveCreditedOn=#" + DateTime.Now.Year + "-" + AutoLeaveCreditCycleDate.ToString("MM-dd") + "# where LeaveTypeId=" + LeaveTypeId + "";
                        eTime_ExecuteNonQuery(strCmd);
                    }
                }

                // Quarterly and half-yearly: a full YearlyLimit credit at once when the employee
                // has no balance row for the current year, dated at the later of the anchor and
                // LeaveTypeEffFrom, after which cycles resume one period later.
                if (drLeaveTypes["AllotmentType"].ToString() != "Yearly" && drLeaveTypes["AllotmentType"].ToString() != "Monthly" && DateTime.Now.Date >= Convert.ToDateTime(drLeaveTypes["LeaveTypeEffFrom"]).Date && DateTime.Now.Date >= AllotFrom1)
                {
                    string leaveTypeId = LeaveTypeId.ToString();
                    double value = getemployeeLeaveBalanceByLeaveTypeIdEmployeeId(EmployeeId, leaveTypeId, DateTime.Now.Year.ToString());
                    if (value == 0)
                    {                        

                        if (drLeaveAllotmentByCategory == null)
                        {
                            YearlyLimit = Convert.ToDouble(drLeaveTypes["YearlyLimit"]);
                            if (Convert.ToDateTime(DOJ).AddMonths(Convert.ToInt16(drLeaveTypes["EmploymentCompleted"])).Date <= AutoLeaveCreditCycleDate)
                            {
                                YearlyLimit = YearlyLimit + Convert.ToDouble(drLeaveTypes["IncreaseLeaveBy"]);
                            }
                        }
                        else
                        {
                            YearlyLimit = Convert.ToDouble(drLeaveAllotmentByCategory["YearlyLimit"]);
                            if (Convert.ToDateTime(DOJ).AddMonths(Convert.ToInt16(drLeaveAllotmentByCategory["EmploymentCompleted"])).Date <= AutoLeaveCreditCycleDate)
                            {
                                YearlyLimit = YearlyLimit + Convert.ToDouble(drLeaveAllotmentByCategory["IncreaseLeaveBy"]);
                            }
                        }

                        DateTime ImportDate = DateTime.MinValue;
                        if (drLeaveTypes["AllotFrom"].ToString() == "ConfirmationDate")
                        {
                            ImportDate = Convert.ToDateTime(DOC);

                            if (Convert.ToDateTime(drLeaveTypes["LeaveTypeEffFrom"]).Date > ImportDate)
                            {
                                ImportDate = Convert.ToDateTime(drLeaveTypes["LeaveTypeEffFrom"]);
                            }
                        }
                        else
                        {
                            ImportDate = Convert.ToDateTime(DOJ);
                            if (Convert.ToDateTime(drLeaveTypes["LeaveTypeEffFrom"]).Date > ImportDate)
                            {
                                ImportDate = Convert.ToDateTime(drLeaveTypes["LeaveTypeEffFrom"]);
                            }
                        }
                        CreditEmployeeLeaveBalanceByEmployeeId(EmployeeId, leaveTypeId, YearlyLimit, DateTime.Now.Year.ToString(), DateTime.Now.Year + "-" + ImportDate.ToString("MM-dd"));

                        //ImportDate expects as Leave credited on date
                        //LeaveTypeEffFrom expects as Leave credited cycle date

                        strCmd = "Update LeaveTypes set LastLeaveCreditedOn=#" + DateTime.Now.Year + "-" + ImportDate.ToString("MM-dd") + "# where LeaveTypeId=" + LeaveTypeId + "";
                        eTime_ExecuteNonQuery(strCmd);

                        if (drLeaveTypes["AllotmentType"].ToString() == "Quarterly")
                            AutoLeaveCreditCycleDate = ImportDate.AddMonths(3);
                        else if (drLeaveTypes["AllotmentType"].ToString() == "Half Yearly")
                            AutoLeaveCreditCycleDate = ImportDate.AddMonths(6);
                    }
                }

                // Credits each due monthly, quarterly or half-yearly cycle date up to today that
                // is on or after eligibility and the effective date, stepping one period each
                // pass.
                while (drLeaveTypes["AllotmentType"].ToString() != "Yearly" && DateTime.Now.Date >= AutoLeaveCreditCycleDate)
                {
                    if (AllotFrom1 <= AutoLeaveCreditCycleDate && Convert.ToDateTime(drLeaveTypes["LeaveTypeEffFrom"]).Date <= AutoLeaveCreditCycleDate)
                    {
                        if (drLeaveAllotmentByCategory == null)
                        {
                            YearlyLimit = Convert.ToDouble(drLeaveTypes["YearlyLimit"]);
                            if (Convert.ToDateTime(DOJ).AddMonths(Convert.ToInt16(drLeaveTypes["EmploymentCompleted"])).Date <= AutoLeaveCreditCycleDate)
                            {
                                YearlyLimit = YearlyLimit + Convert.ToDouble(drLeaveTypes["IncreaseLeaveBy"]);
                            }
                        }
                        else
                        {
                            YearlyLimit = Convert.ToDouble(drLeaveAllotmentByCategory["YearlyLimit"]);
                            if (Convert.ToDateTime(DOJ).AddMonths(Convert.ToInt16(drLeaveAllotmentByCategory["EmploymentCompleted"])).Date <= AutoLeaveCreditCycleDate)
                            {
                                YearlyLimit = YearlyLimit + Convert.ToDouble(drLeaveAllotmentByCategory["IncreaseLeaveBy"]);
                            }
                        }

                        CreditEmployeeLeaveBalanceByEmployeeId(EmployeeId, LeaveTypeId.ToString(), YearlyLimit, DateTime.Now.Year.ToString(), DateTime.Now.Year + "-" + AutoLeaveCreditCycleDate.ToString("MM-dd"));

                        strCmd = "Update LeaveTypes set LastLeaveCreditedOn=#" + DateTime.Now.Year + "-" + AutoLeaveCreditCycleDate.ToString("MM-dd") + "# where LeaveTypeId=" + LeaveTypeId + "";
                        eTime_ExecuteNonQuery(strCmd);
                    }
                    if (drLeaveTypes["AllotmentType"].ToString() == "Monthly")
                        AutoLeaveCreditCycleDate = AutoLeaveCreditCycleDate.AddMonths(1);
                    else if (drLeaveTypes["AllotmentType"].ToString() == "Quarterly")
                        AutoLeaveCreditCycleDate = AutoLeaveCreditCycleDate.AddMonths(3);
                    else if (drLeaveTypes["AllotmentType"].ToString() == "Half Yearly")
                        AutoLeaveCreditCycleDate = AutoLeaveCreditCycleDate.AddMonths(6);
                }

                // Availed days are computed for every type reached here but deducted only when the
                // employee had no auto-allot history row when the tables were loaded, which is the
                // first automatic credit for that type.
                double deductleaveCount = 0;
                deductleaveCount = GetEmployeeAvailedLeaveCountByYear(EmployeeId, LeaveTypeId.ToString(), DateTime.Now.Year.ToString());
                if (deductleaveCount > 0 && drEmpAutoLeaveAllotHistory == null)
                {
                    DeductEmployeeLeaveBalance(EmployeeId, LeaveTypeId.ToString(), deductleaveCount.ToString(), DateTime.Now.Year.ToString());
                }
            }
            dtLeaveTypes.Dispose();
            dtLeaveAllotmentEmployees.Dispose();
            dtEmpAutoLeaveAllotHistory.Dispose();
        }
    }
}
