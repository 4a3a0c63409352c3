/*
 * Stores, validates, imports, exports and reads employee records, and keeps the rows linked to an
 * employee in step: device-code rows in EmployeesBio and UsersFP, EmployeeHistory snapshots, and
 * leave allotment history and balances. AddorEditEmployee runs validateEmployee first. It then
 * either updates the employee (logging a history row and rebuilding leave data through
 * UpdateEmployeeLeaveSummary) or inserts the employee and seeds leave data through
 * AddEmployeeLeaveSummary. ImportEmployee turns company, department and category names into ids,
 * creating any lookup rows that are missing, before it inserts or updates. Every statement is a
 * SQL string, with text values passed through EscapeSqlText and run by the inherited eTime_
 * helpers. Deletion only sets RecordStatus to 0, so most reads filter on RecordStatus=1.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.OleDb;
using System.Web;
using System.Security.Cryptography;
using eTimeMate_Library.ClassObj;
using System.Management;

namespace eTimeMate_Library.Data_Access_Layler
{
    /// <summary>
    /// Declares no fields, so instances carry no state between calls. Each method builds its own
    /// SQL and runs it through the eTime_ helpers of eTimeMate.DatabaseGlobal, so callers can
    /// create a new instance for every operation.
    /// </summary>
    public class EmployeeManagement : eTimeMate.DatabaseGlobal
    {
        /// <summary>
        /// objHashtable maps Employees column names to new values and is changed in place:
        /// EmployeeId is removed on both paths. EmployeeId &gt; 0 selects the update path, which
        /// uses FilterExpression to pick the row and PreviousEmployeeCodeInDevice to re-point bio
        /// rows. Any other EmployeeId, including a missing key, which Convert.ToInt16(null) turns
        /// into 0, selects the insert path. The result is a user-facing message, either the
        /// validation text or a success text, never an exception code.
        /// </summary>
        public string AddorEditEmployee(Hashtable objHashtable, string FilterExpression, string PreviousEmployeeCodeInDevice)
        {
            // A non-empty result is the first failed rule's message and is returned unchanged at
            // the end, so nothing is written when validation fails.
            string strValidate = validateEmployee(objHashtable);
            string strSQL = "";

            if (strValidate == "")
            {
                if (Convert.ToInt16(objHashtable["EmployeeId"]) > 0)
                {

                    // Doj, Doc and Cat hold the stored values from before the update, with dates
                    // in yyyy-MM-dd form, so the code can compare them with the new values after
                    // the row is overwritten.
                    string Doj = "", Doc = "", Cat = "";
                    StringBuilder EmployeeDeatils = new StringBuilder();
                    string EmployeeId = objHashtable["EmployeeId"].ToString();
                    // The current row is read before generateUpdateCommand runs; once the update
                    // has run, the old DOJ, DOC and CategoryId could no longer be recovered.
                    strSQL = "Select * from Employees where EmployeeId=" + EmployeeId;
                    OleDbDataReader dr = eTime_ExecuteReader(strSQL);
                    // The history text is built only when the row exists, and it records the
                    // incoming values from objHashtable, one "Name -value" line per field with
                    // dates as dd-MMM-yyyy. The stored row supplies only the three values captured
                    // for the comparison.
                    if (dr.Read())
                    {
                        EmployeeDeatils.AppendLine("EmployeeName -" + objHashtable["EmployeeName"].ToString());
                        EmployeeDeatils.AppendLine("EmployeeCode -" + objHashtable["EmployeeCode"].ToString());
                        EmployeeDeatils.AppendLine("CompanyId -" + objHashtable["CompanyId"].ToString());
                        EmployeeDeatils.AppendLine("DepartmentId -" + objHashtable["DepartmentId"].ToString());
                        EmployeeDeatils.AppendLine("Designation -" + objHashtable["Designation"].ToString());
                        EmployeeDeatils.AppendLine("CategoryId -" + objHashtable["CategoryId"].ToString());
                        EmployeeDeatils.AppendLine("DOJ -" + Convert.ToDateTime(objHashtable["DOJ"]).ToString("dd-MMM-yyyy"));
                        // The stored DOJ is kept in ISO form because the test at 62 compares it as
                        // a string with objHashtable["DOJ"].ToString(). Only a caller that passes
                        // yyyy-MM-dd text can produce a match; any other format always counts as a
                        // change.
                        Doj = Convert.ToDateTime(dr["DOJ"]).ToString("yyyy-MM-dd");
                        Cat = dr["CategoryId"].ToString();
                        EmployeeDeatils.AppendLine("DOR -" + Convert.ToDateTime(objHashtable["DOR"]).ToString("dd-MMM-yyyy"));
                        EmployeeDeatils.AppendLine("DOC -" + Convert.ToDateTime(objHashtable["DOC"]).ToString("dd-MMM-yyyy"));
                        Doc = Convert.ToDateTime(dr["DOC"]).ToString("yyyy-MM-dd");
                        EmployeeDeatils.AppendLine("EmployementType -" + objHashtable["EmployementType"].ToString());
                        EmployeeDeatils.AppendLine("Status -" + objHashtable["Status"].ToString());
                        EmployeeDeatils.AppendLine("Grade -" + objHashtable["Grade"].ToString());
                        EmployeeDeatils.AppendLine("Team -" + objHashtable["Team"].ToString());

                        // Quotes in the snapshot are doubled by EscapeSqlText. UpdatedOn is the
                        // local time written between # delimiters, the date literal form of the
                        // Access SQL dialect these statements use.
                        strSQL = "Insert into EmployeeHistory(EmployeeId,EmployeeDetails,UpdatedOn) values(" + dr["EmployeeId"].ToString() + ",'" + EscapeSqlText(EmployeeDeatils.ToString()) + "',#" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "#)";
                        eTime_ExecuteNonQuery(strSQL);
                    }
                    // The reader is closed before the next command runs, so no open reader is left
                    // on the connection when the update and bio statements execute.
                    dr.Close(); dr.Dispose();
                    // EmployeeId is taken out before the table reaches generateUpdateCommand, so
                    // it is not among the column pairs; only FilterExpression decides which row
                    // changes.
                    objHashtable.Remove("EmployeeId");
                    strSQL = generateUpdateCommand("Employees", objHashtable, FilterExpression);
                    eTime_ExecuteNonQuery(strSQL);
                    // Moves the biometric rows from the old device code to the new one. When the
                    // code did not change, the statement writes the same value back. Unlike
                    // UpdateEmployeeDeviceCode, only EmployeesBio is touched here.
                    string strBio = "Update EmployeesBio set EmployeeCodeInDevice='" + EscapeSqlText(objHashtable["EmployeeCodeInDevice"].ToString()) + "' where EmployeeCodeInDevice='" + EscapeSqlText(PreviousEmployeeCodeInDevice) + "'";
                    eTime_ExecuteNonQuery(strBio);

                    // The else-if chain runs the leave rebuild at most once: a DOJ change wins
                    // over a DOC change, which wins over a category change. The new DOJ, DOC,
                    // category and the Gender key are always taken from objHashtable, so a caller
                    // must supply all four.
                    if (Doj != objHashtable["DOJ"].ToString())
                    {
                        UpdateEmployeeLeaveSummary(objHashtable["CategoryId"].ToString(), EmployeeId.ToString(), objHashtable["Gender"].ToString(), Doj, Convert.ToDateTime(objHashtable["DOJ"]), Convert.ToDateTime(objHashtable["DOC"]));
                    }
                    else if (Doc != objHashtable["DOC"].ToString())
                    {
                        UpdateEmployeeLeaveSummary(objHashtable["CategoryId"].ToString(), EmployeeId.ToString(), objHashtable["Gender"].ToString(), Doc, Convert.ToDateTime(objHashtable["DOJ"]), Convert.ToDateTime(objHashtable["DOC"]));
                    }
                    else if (Cat != objHashtable["CategoryId"].ToString())
                    {
                        UpdateEmployeeLeaveSummary(objHashtable["CategoryId"].ToString(), EmployeeId.ToString(), objHashtable["Gender"].ToString(), Doc, Convert.ToDateTime(objHashtable["DOJ"]), Convert.ToDateTime(objHashtable["DOC"]));
                    }
                    // The update path reports success after the history, update and bio
                    // statements, whether or not a leave rebuild ran.
                    return "Employee Updated Successfully.";
                }
                else
                {
                    objHashtable.Remove("EmployeeId");
                    // Insert path: every remaining key in objHashtable becomes a column of the new
                    // Employees row.
                    strSQL = generateInsertCommand("Employees", objHashtable);
                    eTime_ExecuteNonQuery(strSQL);
                    // The new row is found again by EmployeeCode to learn its generated
                    // EmployeeId. validateEmployee has already rejected codes used by active rows,
                    // and DeleteEmployee prefixes removed codes with Del_, so this lookup targets
                    // the row just inserted.
                    strSQL = "Select EmployeeId,Gender,DOJ,DOC from Employees where EmployeeCode='" + EscapeSqlText(Convert.ToString(objHashtable["EmployeeCode"])) + "'";
                    OleDbDataReader dr = eTime_ExecuteReader(strSQL);
                    dr.Read();
                    // DOJ and DOC are passed as the stored values' ToString text;
                    // AddEmployeeLeaveSummary parses them back with Convert.ToDateTime, so both
                    // columns must hold dates.
                    AddEmployeeLeaveSummary(objHashtable["CategoryId"].ToString(), dr["EmployeeId"].ToString(), dr["Gender"].ToString(), dr["DOJ"].ToString(), dr["DOC"].ToString());
                    dr.Close(); dr.Dispose();

                    return "Employee Added Successfully.";
                }
            }
            else
            {
                return strValidate;
            }
        }

        /// <summary>
        /// Renames a device code in both EmployeesBio and UsersFP, in that order. Every row with
        /// OldDeviceCode in either table moves; the Employees row itself is not changed here.
        /// </summary>
        public void UpdateEmployeeDeviceCode(string OldDeviceCode, string NewDeviceCode)
        {
            string strSQL;
            strSQL = "Update EmployeesBio set EmployeeCodeInDevice='" + EscapeSqlText(NewDeviceCode) + "' where EmployeeCodeInDevice='" + EscapeSqlText(OldDeviceCode) + "'";
            eTime_ExecuteNonQuery(strSQL);

            strSQL = "Update UsersFP set EmployeeCodeInDevice='" + EscapeSqlText(NewDeviceCode) + "' where EmployeeCodeInDevice='" + EscapeSqlText(OldDeviceCode) + "'";
            eTime_ExecuteNonQuery(strSQL);
        }
        /// <summary>
        /// Renames a status or adds a new one. The old lookup row is deleted, employees holding
        /// OldStatus are moved to Status, and Status is inserted. When OldStatus matches nothing,
        /// only the insert has an effect. When both names are equal, the row is deleted and
        /// re-added and employees keep the same value.
        /// </summary>
        public void AddEmploymentStatus(string Status, string OldStatus)
        {
            string strSQL;
            strSQL = "Delete from EmploymentStatus where Status='" + EscapeSqlText(OldStatus) + "'";
            eTime_ExecuteNonQuery(strSQL);
            strSQL = "Update Employees set Status='" + EscapeSqlText(Status) + "' where Status='" + EscapeSqlText(OldStatus) + "'";
            eTime_ExecuteNonQuery(strSQL);
            strSQL = "Insert into EmploymentStatus(Status)values('" + EscapeSqlText(Status) + "')";
            eTime_ExecuteNonQuery(strSQL);
        }
        /// <summary>
        /// Refuses to delete a status while any Employees row holds it. The count has no
        /// RecordStatus filter, so soft-deleted employees also block the delete.
        /// </summary>
        public string DeleteEmploymentStatus(string Status)
        {
            string strSQL;
            strSQL = "Select Count(*) from Employees where Status='" + EscapeSqlText(Status) + "'";
            long cnt = Convert.ToInt64(eTime_ExecuteScalar(strSQL));
            if (cnt > 0)
            {
                return "Employee is already exists with that status, you cannot delete it.";
            }
            else
            {
                strSQL = "Delete from EmploymentStatus where Status='" + EscapeSqlText(Status) + "'";
                eTime_ExecuteNonQuery(strSQL);
                return "EmploymentStatus Deleted Successfully.";
            }
        }
        /// <summary>
        /// Seeds leave tracking for a new employee. For each leave type that applies to the gender,
        /// it either records the last auto-allotment date or credits a yearly balance at once, then
        /// hands over to UpdateEmployeeLeaveBalanceByEmployeeId. DOJ and DOC arrive as text and
        /// must parse with Convert.ToDateTime.
        /// </summary>
        void AddEmployeeLeaveSummary(string CategoryId, string EmployeeId, string Gender, string DOJ, string DOC)
        {
            string strSQL = "Select count(*) from EmployeesLeavesBalance where EmployeeId=" + EmployeeId;
            object oi = eTime_ExecuteScalar(strSQL);
            // If any balance row already exists, the employee is treated as seeded and nothing is
            // written, so calling this twice does not duplicate history or credits. A null scalar
            // falls through to seeding.
            if (oi != null && Convert.ToDouble(oi) > 0)
            {
                return;
            }
            DataTable dtLeaveAllotmentByCategory = new DataTable();
            // The whole vw_LeaveAllotmentByCategory source is loaded once, with an empty filter,
            // and searched in memory for each leave type at 176, so the database is not queried
            // per leave type.
            eTime_FillDataTable(vw_LeaveAllotmentByCategory, "", dtLeaveAllotmentByCategory);
            // Leave types marked 'All' plus those for the employee's own gender; the gender text
            // is escaped because it comes from the caller.
            strSQL = "Select * from LeaveTypes where Gender='All' or Gender='" + EscapeSqlText(Gender) + "'";
            using (OleDbDataReader dr = eTime_ExecuteReader(strSQL))
            {
                while (dr.Read())
                {
                    // Any other AllotFrom keeps a date before 1901, which the credit run takes as the leave type's last credit.
                    DateTime LeaveFrom = Convert.ToDateTime("1900-01-01");
                    if (dr["AllotFrom"].ToString() == "JoiningDate")
                    {
                        LeaveFrom = Convert.ToDateTime(DOJ);
                    }
                    else if (dr["AllotFrom"].ToString() == "ConfirmationDate")
                    {
                        LeaveFrom = Convert.ToDateTime(DOC);
                    }
                    // A start date before January 1 of the current year is moved into this
                    // January, keeping the day of month. Example: joining on the 15th of any
                    // earlier month and year gives January 15 of this year. The 1900 default for
                    // other AllotFrom values matches neither branch and stays as it is.
                    if (Convert.ToDateTime(LeaveFrom) < Convert.ToDateTime(DateTime.Now.Year + "-01-01"))
                    {
                        if (dr["AllotFrom"].ToString() == "JoiningDate")
                        {
                            LeaveFrom = Convert.ToDateTime(DateTime.Now.Year + "-01-" + Convert.ToDateTime(DOJ).ToString("dd"));
                        }
                        else if (dr["AllotFrom"].ToString() == "ConfirmationDate")
                        {
                            LeaveFrom = Convert.ToDateTime(DateTime.Now.Year + "-01-" + Convert.ToDateTime(DOC).ToString("dd"));
                        }
                    }
                    // LeaveFrom is moved back by one period: Monthly 1, Quarterly 3, Half Yearly 6
                    // and Yearly 12 months; any other type leaves it unchanged. Example: Monthly
                    // with LeaveFrom on January 15 of this year records December 15 of last year
                    // as AutoAllotedOn.
                    if (dr["AllotmentType"].ToString() == "Monthly")
                        LeaveFrom = LeaveFrom.AddMonths(-1);
                    else if (dr["AllotmentType"].ToString() == "Quarterly")
                        LeaveFrom = LeaveFrom.AddMonths(-3);
                    else if (dr["AllotmentType"].ToString() == "Half Yearly")
                        LeaveFrom = LeaveFrom.AddMonths(-6);
                    else if (dr["AllotmentType"].ToString() == "Yearly")
                        LeaveFrom = LeaveFrom.AddMonths(-12);

                    // Per-category override for this leave type, or null when the category has
                    // none. CategoryId is placed unquoted in the DataTable filter, so it must be
                    // numeric text. When several rows match, FirstOrDefault keeps the first one.
                    DataRow dtRelaxPattern = dtLeaveAllotmentByCategory.Select("CategoryId=" + CategoryId + " and LeaveTypeId=" + dr["LeaveTypeId"].ToString()).FirstOrDefault();
                    // Every type except Yearly gets one history row dated LeaveFrom and no balance
                    // credit here.
                    if (dr["AllotmentType"].ToString() != "Yearly")
                    {
                        strSQL = "Insert into   EmpAutoLeaveAllotHistory (EmployeeId,LeaveTypeId,AutoAllotedOn)values('" + EmployeeId + "','" + dr["LeaveTypeId"].ToString() + "',#" + LeaveFrom.ToString("yyyy-MM-dd") + "#)";
                        eTime_ExecuteNonQuery(strSQL);
                    }
                    else
                    {
                        // Yearly types counted from the confirmation date, or from neither date,
                        // record an auto-allotment exactly one year before LeaveTypeEffFrom.
                        if (dr["AllotFrom"].ToString() != "JoiningDate")
                        {
                            strSQL = "Insert into   EmpAutoLeaveAllotHistory (EmployeeId,LeaveTypeId,AutoAllotedOn)values('" + EmployeeId + "','" + dr["LeaveTypeId"].ToString() + "',#" + Convert.ToDateTime(dr["LeaveTypeEffFrom"]).AddYears(-1).ToString("yyyy-MM-dd") + "#)";
                            eTime_ExecuteNonQuery(strSQL);
                        }
                        else
                        {
                            // Yearly types counted from the joining date are credited now only if
                            // today is on or after this year's month-day of LastLeaveCreditedOn.
                            // Example: a month-day of 04-01 credits from April 1 onward and not
                            // earlier in the year.
                            if (DateTime.Now.Date >= Convert.ToDateTime(DateTime.Now.Year + "-" + Convert.ToDateTime(dr["LastLeaveCreditedOn"]).ToString("MM-dd")))
                            {
                                EmployeeLeaveEntryManagement objLeaveEntry = new EmployeeLeaveEntryManagement();
                                // The credit amount is the leave type's YearlyLimit unless the
                                // category override exists, in which case the override's
                                // YearlyLimit is used. The year is passed as text and the
                                // effective date is this year's month-day of LeaveTypeEffFrom.
                                if (dtRelaxPattern == null)
                                    objLeaveEntry.CreditEmployeeLeaveBalanceByEmployeeId(EmployeeId, dr["LeaveTypeId"].ToString(), Convert.ToDouble(dr["YearlyLimit"]), DateTime.Now.Year.ToString(), DateTime.Now.Year + "-" + Convert.ToDateTime(dr["LeaveTypeEffFrom"]).ToString("MM-dd"));
                                else
                                    objLeaveEntry.CreditEmployeeLeaveBalanceByEmployeeId(EmployeeId, dtRelaxPattern["LeaveTypeId"].ToString(), Convert.ToDouble(dtRelaxPattern["YearlyLimit"]), DateTime.Now.Year.ToString(), DateTime.Now.Year + "-" + Convert.ToDateTime(dr["LeaveTypeEffFrom"]).ToString("MM-dd"));
                            }
                        }
                    }
                }
                // Closes the reader explicitly before the using block disposes it, so the
                // following balance update does not run with this reader open.
                dr.Close();
            }
            EmployeeLeaveEntryManagement objLeaveEntry_all = new EmployeeLeaveEntryManagement();
            // Runs after every leave type has been processed, with the parsed joining and
            // confirmation dates and the gender, so the balance pass sees the history rows written
            // above.
            objLeaveEntry_all.UpdateEmployeeLeaveBalanceByEmployeeId(EmployeeId, Convert.ToDateTime(DOJ), Convert.ToDateTime(DOC), Gender);
        }

        /// <summary>
        /// Rebuilds the same leave data as AddEmployeeLeaveSummary after a DOJ, DOC or category
        /// change, using the new dates. There is no "already seeded" guard: for each applicable
        /// leave type, the current year's balance and all history for that type are deleted and
        /// then written again.
        /// </summary>
        void UpdateEmployeeLeaveSummary(string CategoryId, string EmployeeId, string Gender, string OldDOJ_DOC, DateTime NewDOJ, DateTime NewDOC)
        {
            DataTable dtLeaveAllotmentByCategory = new DataTable();
            // As in AddEmployeeLeaveSummary, the override table is loaded once and searched per
            // leave type.
            eTime_FillDataTable(vw_LeaveAllotmentByCategory, "", dtLeaveAllotmentByCategory);

            string strSQL = "Select * from LeaveTypes where Gender='All' or Gender='" + EscapeSqlText(Gender) + "'";
            using (OleDbDataReader dr = eTime_ExecuteReader(strSQL))
            {
                while (dr.Read())
                {
                    // Any other AllotFrom keeps a date before 1901, which the credit run takes as the leave type's last credit.
                    DateTime LeaveFrom = Convert.ToDateTime("1900-01-01");
                    if (dr["AllotFrom"].ToString() == "JoiningDate")
                    {
                        // The new dates are used directly, since the caller has already parsed
                        // them, instead of being converted from text.
                        LeaveFrom = NewDOJ;
                    }
                    else if (dr["AllotFrom"].ToString() == "ConfirmationDate")
                    {
                        LeaveFrom = NewDOC;
                    }

                    if (Convert.ToDateTime(LeaveFrom) < Convert.ToDateTime(DateTime.Now.Year + "-01-01"))
                    {
                        if (dr["AllotFrom"].ToString() == "JoiningDate")
                        {
                            LeaveFrom = Convert.ToDateTime(DateTime.Now.Year + "-01-" + Convert.ToDateTime(NewDOJ).ToString("dd"));
                        }
                        else if (dr["AllotFrom"].ToString() == "ConfirmationDate")
                        {
                            LeaveFrom = Convert.ToDateTime(DateTime.Now.Year + "-01-" + Convert.ToDateTime(NewDOC).ToString("dd"));
                        }
                    }
                    if (dr["AllotmentType"].ToString() == "Monthly")
                        LeaveFrom = LeaveFrom.AddMonths(-1);
                    else if (dr["AllotmentType"].ToString() == "Quarterly")
                        LeaveFrom = LeaveFrom.AddMonths(-3);
                    else if (dr["AllotmentType"].ToString() == "Half Yearly")
                        LeaveFrom = LeaveFrom.AddMonths(-6);
                    else if (dr["AllotmentType"].ToString() == "Yearly")
                        LeaveFrom = LeaveFrom.AddMonths(-12);


                    // Only this year's balance row for the type is removed, so balances of earlier
                    // years survive the rebuild; the history delete at 252 has no date filter and
                    // removes every row for the type.
                    strSQL = "Delete from EmployeesLeavesBalance where EmployeeId=" + EmployeeId + " and LeaveTypeId=" + dr["LeaveTypeId"].ToString() + " and LeaveYear=" + DateTime.Now.Year;
                    eTime_ExecuteNonQuery(strSQL);
                    strSQL = "Delete from   EmpAutoLeaveAllotHistory where EmployeeId=" + EmployeeId + " and LeaveTypeId=" + dr["LeaveTypeId"].ToString();
                    eTime_ExecuteNonQuery(strSQL);
                    // Same override lookup and branch rules as 176–200, applied after the deletes
                    // so the new rows replace rather than add to the old ones.
                    DataRow dtRelaxPattern = dtLeaveAllotmentByCategory.Select("CategoryId=" + CategoryId + " and LeaveTypeId=" + dr["LeaveTypeId"].ToString()).FirstOrDefault();
                    if (dr["AllotmentType"].ToString() != "Yearly")
                    {
                        strSQL = "Insert into   EmpAutoLeaveAllotHistory (EmployeeId,LeaveTypeId,AutoAllotedOn)values('" + EmployeeId + "','" + dr["LeaveTypeId"].ToString() + "',#" + LeaveFrom.ToString("yyyy-MM-dd") + "#)";
                        eTime_ExecuteNonQuery(strSQL);
                    }
                    else
                    {
                        if (dr["AllotFrom"].ToString() != "JoiningDate")
                        {
                            strSQL = "Insert into   EmpAutoLeaveAllotHistory (EmployeeId,LeaveTypeId,AutoAllotedOn)values('" + EmployeeId + "','" + dr["LeaveTypeId"].ToString() + "',#" + Convert.ToDateTime(dr["LeaveTypeEffFrom"]).AddYears(-1).ToString("yyyy-MM-dd") + "#)";
                            eTime_ExecuteNonQuery(strSQL);
                        }
                        else
                        {
                            if (DateTime.Now.Date >= Convert.ToDateTime(DateTime.Now.Year + "-" + Convert.ToDateTime(dr["LastLeaveCreditedOn"]).ToString("MM-dd")))
                            {
                                EmployeeLeaveEntryManagement objLeaveEntry = new EmployeeLeaveEntryManagement();
                                if (dtRelaxPattern == null)
                                    objLeaveEntry.CreditEmployeeLeaveBalanceByEmployeeId(EmployeeId, dr["LeaveTypeId"].ToString(), Convert.ToDouble(dr["YearlyLimit"]), DateTime.Now.Year.ToString(), DateTime.Now.Year + "-" + Convert.ToDateTime(dr["LeaveTypeEffFrom"]).ToString("MM-dd"));
                                else
                                    objLeaveEntry.CreditEmployeeLeaveBalanceByEmployeeId(EmployeeId, dtRelaxPattern["LeaveTypeId"].ToString(), Convert.ToDouble(dtRelaxPattern["YearlyLimit"]), DateTime.Now.Year.ToString(), DateTime.Now.Year + "-" + Convert.ToDateTime(dr["LeaveTypeEffFrom"]).ToString("MM-dd"));
                            }
                        }
                    }
                }
                dr.Close();
            }
            EmployeeLeaveEntryManagement objLeaveEntry_all = new EmployeeLeaveEntryManagement();
            // The final balance pass receives the new dates, so balances are recalculated against
            // the changed joining or confirmation date.
            objLeaveEntry_all.UpdateEmployeeLeaveBalanceByEmployeeId(EmployeeId, NewDOJ, NewDOC, Gender);
        }

        /// <summary>
        /// Runs a complete SQL statement built by the caller, unchanged; any escaping of values is
        /// the caller's job.
        /// </summary>
        public void UpdateEmployeeDropDownValues(string StrSQL)
        {
            eTime_ExecuteNonQuery(StrSQL);
        }
        /// <summary>
        /// Same as UpdateEmployeeDropDownValues: the caller supplies the finished statement and
        /// this only executes it.
        /// </summary>
        public void UpdateEmployeeReportingManager(string StrSQL)
        {
            eTime_ExecuteNonQuery(StrSQL);
        }
        /// <summary>
        /// Imports one row keyed by EmployeeCode and does nothing if the code is blank.
        /// objHashtable carries Company, Department and Category as names. Each name is turned into
        /// an id, with a new lookup row created when none matches. A new employee is then inserted
        /// with fixed defaults and leave seeding, or an existing one is updated. Last, CardNumber
        /// is written to EmployeesBio.
        /// </summary>
        public void ImportEmployee(Hashtable objHashtable, string FilterExpression)
        {
            if (objHashtable["EmployeeCode"].ToString().Trim() != "")
            {
                string strSQL = "";
                // These initial ids are always replaced by the lookups below; only their types
                // matter.
                object EmployeeId = 0;
                object CompanyId = 1;
                object DepartmentId = 1;
                object CategoryId = 1;

                // DOJ and DOC are copied as raw text before the table is changed; the same text
                // goes into the insert and into AddEmployeeLeaveSummary.
                string Doc = objHashtable["DOC"].ToString();
                string Doj = objHashtable["DOJ"].ToString();

                // CardNumber is taken out so it is not among the Employees columns given to
                // generateUpdateCommand; it is applied to EmployeesBio at the end.
                string CardNumber = objHashtable["CardNumber"].ToString();
                objHashtable.Remove("CardNumber");
                strSQL = "Select CompanyId from Companies where CompanySName='" + EscapeSqlText(Convert.ToString(objHashtable["Company"])) + "'";
                // ExecuteScalar yields null when no company has this short name, which becomes 0
                // and triggers the insert below. The new company gets the import text as both its
                // full and short name, and its id is read back by the same short name.
                CompanyId = eTime_ExecuteScalar(strSQL);
                if (CompanyId == null)
                    CompanyId = 0;
                if (Convert.ToInt16(CompanyId) == 0)
                {
                    strSQL = "Insert into Companies(CompanyAddress,CompanyeMail,CompanyFName,CompanyWebsite,CompanySName,RecordStatus) Values('','','" + EscapeSqlText(objHashtable["Company"].ToString()) + "','','" + EscapeSqlText(objHashtable["Company"].ToString()) + "',1)";
                    eTime_ExecuteNonQuery(strSQL);
                    CompanyId = Convert.ToInt16(eTime_ExecuteScalar("Select CompanyId from Companies where CompanySName='" + EscapeSqlText(Convert.ToString(objHashtable["Company"])) + "'"));
                }
                // The name key is replaced by an id key. Hashtable.Add throws if CompanyId is
                // already present, so the import table must carry names only. The same holds for
                // DepartmentId and CategoryId below.
                objHashtable.Remove("Company");
                objHashtable.Add("CompanyId", CompanyId);

                strSQL = "Select DepartmentId from Departments where DepartmentSName='" + EscapeSqlText(Convert.ToString(objHashtable["Department"])) + "'";
                DepartmentId = eTime_ExecuteScalar(strSQL);
                if (DepartmentId == null)
                    DepartmentId = 0;
                if (Convert.ToInt16(DepartmentId) == 0)
                {
                    // A missing department is created with the import text as both full and short
                    // name and an empty description, then its id is read back.
                    strSQL = "Insert into Departments(Description,DepartmentFName,DepartmentSName,RecordStatus) Values('','" + EscapeSqlText(objHashtable["Department"].ToString()) + "','" + EscapeSqlText(objHashtable["Department"].ToString()) + "',1)";
                    eTime_ExecuteNonQuery(strSQL);
                    DepartmentId = Convert.ToInt16(eTime_ExecuteScalar("Select DepartmentId from Departments where DepartmentSName='" + EscapeSqlText(Convert.ToString(objHashtable["Department"])) + "'"));
                }
                objHashtable.Remove("Department");
                objHashtable.Add("DepartmentId", DepartmentId);

                strSQL = "Select CategoryId from Categories where CategorySName='" + EscapeSqlText(Convert.ToString(objHashtable["Category"])) + "'";
                CategoryId = eTime_ExecuteScalar(strSQL);
                if (CategoryId == null)
                    CategoryId = 0;
                if (Convert.ToInt16(CategoryId) == 0)
                {
                    // A missing category is created with one fixed set of rule values for every
                    // column, and its id is read back by short name; those rules can be edited
                    // later like any other category.
                    strSQL = "Insert Into Categories(CategoryName,CategorySName,OTFormula,MinOT,IsMaxOT,MaxOT,IsConsiderFirstAndLastPunch,GraceTimeForLateComing,GracetimeForEarlyGoing,IsNeglectLastInPunch,IsWeeklyOff1,WeeklyOff1Day,IsWeeklyOff2,WeeklyOff2Day,WeeklyOff2days,IsConsiderEarlyComingPunch,IsConsiderLateGoingPunch,IsDeductBreakHourFromD,IsCHalfForLessD,CHalfForLessDMins,IsCAbsentDisLessThan,CAbsentDisLessThanMins,IsCHalfForLessD_P,CHalfForLessDMins_P,IsCAbsentDisLessThan_P,CAbsentDisLessThanMins_P,IsPrefixMarkWOAndHAbsent,IsSuffixMarkWOAndHAbsent,IsBothMarkWOAndHAbsent,IsMark,AbsentType,LateDay,IsMarkHalfDay_LateBy,MarkHalfDay_LateByMins,IsMarkHalfDay_EarlyGoing,MarkHalfDay_EarlyGoing,RecordStatus,ForSinglePunch,ConsiderWP_HPInOT) values('" + EscapeSqlText(objHashtable["Category"].ToString()) + "','" + EscapeSqlText(objHashtable["Category"].ToString()) + "','Total Duration - Shift Hours','10',False,'20',False,'10','20',False,False,'Saturday',False,'Sunday','1,2,3,4,5,',False,False,False,False,'0',False,'0',False,'0',False,'0',False,False,False,False,'Half Day','3',False,'0',False,'0','1','In punch + 1 mins',False)";
                    eTime_ExecuteNonQuery(strSQL);
                    CategoryId = Convert.ToInt16(eTime_ExecuteScalar("Select CategoryId from Categories where CategorySName='" + EscapeSqlText(Convert.ToString(objHashtable["Category"])) + "'"));
                }
                objHashtable.Remove("Category");
                objHashtable.Add("CategoryId", CategoryId);

                strSQL = "Select EmployeeId from Employees where EmployeeCode='" + EscapeSqlText(Convert.ToString(objHashtable["EmployeeCode"])) + "'";
                if (objHashtable["EmployeeCode"].ToString()=="1")
                {
                    Console.WriteLine("ss");
                }
                // The existing-employee lookup has no RecordStatus filter, so a soft-deleted
                // employee would match only under its Del_-prefixed code.
                EmployeeId = eTime_ExecuteScalar(strSQL);
                if (EmployeeId == null)
                    EmployeeId = 0;
                if (Convert.ToInt16(EmployeeId) == 0)
                {
                    // The two parts returned by reference are written to StringCode and
                    // NumericCode, in that order. Letters starts as "0", so NumericCode gets "0"
                    // if the call leaves it unchanged.
                    string Numbers = string.Empty; string Letters = "0";
                    CommonFunction.BreakStringIntoStringandNumber(objHashtable["EmployeeCode"].ToString(), ref Numbers, ref Letters);
                    // Only the imported columns carry data. Status is 'Working', DOR and DOB take
                    // fixed dates, ShiftType is 'Single Shift in a Day' and RecordStatus is 1; the
                    // other text columns are empty.
                    strSQL = "Insert into Employees(Nomenee2,DepartmentId,CompanyId,CategoryId,Status,MotherName,DOC,Nomenee1,Grade,Location,EmployeeCodeInDevice,DOR,DOJ,Gender,ResidentialAddress,BloodGroup,FatherName,ContactNo,EmployeeName,Email,Designation,DOB,Team,EmployeeCode,EmployementType,PermanentAddress,ShiftRotationMasterId,ReportTo,IsRecieveNotification,LoginName,LoginPassword,ShiftType,RecordStatus,StringCode,NumericCode) Values('',"
                         + DepartmentId + "," + CompanyId + "," + CategoryId + ",'Working','','" + EscapeSqlText(Doc) + "','','','','"
                         + EscapeSqlText(objHashtable["EmployeeCodeInDevice"].ToString()) + "','3000-01-01','" + EscapeSqlText(Doj) + "','" + EscapeSqlText(objHashtable["Gender"].ToString()) + "','','','','','" + EscapeSqlText(objHashtable["EmployeeName"].ToString()) + "','','"
                         + EscapeSqlText(objHashtable["Designation"].ToString()) + "',#1900-01-01#,'','" +
                        EscapeSqlText(objHashtable["EmployeeCode"].ToString()) + "','" + EscapeSqlText(objHashtable["EmployementType"].ToString()) + "','',0,0,-1,'" + EscapeSqlText(objHashtable["LoginName"].ToString()) + "','" + EscapeSqlText(objHashtable["LoginPassword"].ToString()) + "','Single Shift in a Day','1','" +
                        EscapeSqlText(Numbers) + "','" + EscapeSqlText(Letters) + "')";
                    eTime_ExecuteNonQuery(strSQL);
                    strSQL = "Select EmployeeId,Gender from Employees where EmployeeCode='" + EscapeSqlText(Convert.ToString(objHashtable["EmployeeCode"])) + "'";
                    OleDbDataReader dr = eTime_ExecuteReader(strSQL);
                    dr.Read();
                    // Leave seeding uses the resolved CategoryId, the stored Gender and the raw
                    // DOJ and DOC text captured at 304.
                    AddEmployeeLeaveSummary(CategoryId.ToString(), dr["EmployeeId"].ToString(), dr["Gender"].ToString(), Doj, Doc);
                    dr.Close(); dr.Dispose();
                }
                else
                {
                    // Existing employee: the caller's FilterExpression is overwritten with the
                    // looked-up id, and every remaining key, now holding ids instead of names, is
                    // written. No leave rebuild runs on this path.
                    strSQL = "";
                    objHashtable.Remove("EmployeeId");
                    FilterExpression = " EmployeeId=" + EmployeeId;
                    strSQL = generateUpdateCommand("Employees", objHashtable, FilterExpression);
                    eTime_ExecuteNonQuery(strSQL);
                }
                // Blank or "0" card numbers are skipped. Otherwise every bio row for the device
                // code gets the card number; when none exists, a single row is created with empty
                // bio data, the card number and DeviceId '1'.
                if (CardNumber != "" && CardNumber != "0")
                {
                    string strBio = "Select Count(*) from EmployeesBio where EmployeeCodeInDevice='" + EscapeSqlText(objHashtable["EmployeeCodeInDevice"].ToString()) + "'";
                    object obj = eTime_ExecuteScalar(strBio);
                    if (obj != null && Convert.ToInt16(obj) > 0)
                    {
                        strBio = "Update EmployeesBio set CardNumber='" + EscapeSqlText(CardNumber) + "' where EmployeeCodeInDevice='" + EscapeSqlText(objHashtable["EmployeeCodeInDevice"].ToString()) + "'";
                        eTime_ExecuteNonQuery(strBio);
                    }
                    else
                    {
                        strBio = "Insert into EmployeesBio(EmployeeCodeInDevice,EmployeeName,Privilege,BioVersion,BioId,Bio,BioPassword,CardNumber,DeviceId) values('" + EscapeSqlText(Convert.ToString(objHashtable["EmployeeCodeInDevice"])) + "','','0','','0','','','" + EscapeSqlText(CardNumber) + "','1')";
                        eTime_ExecuteNonQuery(strBio);
                    }

                }
            }
        }

        /// <summary>
        /// Updates an existing employee, found by EmployeeCode among all rows, with every key in
        /// objHashtable; EmployeeCode stays in the table, so it is written back unchanged. Returns
        /// false without writing when no employee has the code.
        /// </summary>
        public bool ImportEmployeeOtherDetails(Hashtable objHashtable)
        {
            object EmployeeId = 0;

            string strSQL = "Select EmployeeId from Employees where EmployeeCode='" + EscapeSqlText(Convert.ToString(objHashtable["EmployeeCode"])) + "'";

            EmployeeId = eTime_ExecuteScalar(strSQL);
            if (EmployeeId != null)
            {
                string filterExpression = " EmployeeId=" + EmployeeId.ToString();
                string tmpSQL = generateUpdateCommand("Employees", objHashtable, filterExpression);
                eTime_ExecuteNonQuery(tmpSQL);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Same lookup and true/false result as ImportEmployeeOtherDetails, but the values and a
        /// one-entry EmployeeId filter go to ExecuteUpdateParametrizeCommand instead of to a SQL
        /// string built here.
        /// </summary>
        public bool ImportEmployeeOtherDetails_SpecialCharacter(Hashtable objHashtable)
        {
            object EmployeeId = 0;

            string strSQL = "Select EmployeeId from Employees where EmployeeCode='" + EscapeSqlText(Convert.ToString(objHashtable["EmployeeCode"])) + "'";

            EmployeeId = eTime_ExecuteScalar(strSQL);
            if (EmployeeId != null)
            {
                Hashtable htFilter = new Hashtable();
                htFilter.Add("EmployeeId", EmployeeId.ToString());
                ExecuteUpdateParametrizeCommand("Employees", objHashtable, htFilter);
                return true;
            }
            return false;
        }
        /// <summary>
        /// Builds CSV text: a 15-column header, then one line per row of vw_Employees, with values
        /// in header order. Values are appended as they are, and DOJ and DOC use the default
        /// DateTime text of the current culture.
        /// </summary>
        public string ExportEmployeeDetails()
        {
            string str = string.Empty;
            DataTable dt = new DataTable();
            eTime_FillDataTable(vw_Employees, "", dt);
            StringBuilder sb = new StringBuilder();
            string str1 = "EmployeeCode,EmployeeName,DeviceCode,Company,Department,Location,Designation,Grade,Team,Category,EmploymentType,Gender,DOJ,DOC,RFID";
            sb.AppendLine(str1);
            foreach (DataRow dr in dt.Rows)
            {
                str = "";
                str = str + dr["EmployeeCode"].ToString() + ",";
                str = str + dr["EmployeeName"].ToString() + ",";
                str = str + dr["EmployeeCodeInDevice"].ToString() + ",";
                str = str + dr["CompanySName"].ToString() + ",";
                str = str + dr["DepartmentSName"].ToString() + ",";
                str = str + dr["Location"].ToString() + ",";
                str = str + dr["Designation"].ToString() + ",";
                str = str + dr["Grade"].ToString() + ",";
                str = str + dr["Team"].ToString() + ",";
                str = str + dr["CategorySName"].ToString() + ",";
                str = str + dr["EmployementType"].ToString() + ",";
                str = str + dr["Gender"].ToString() + ",";
                str = str + dr["DOJ"].ToString() + ",";
                str = str + dr["DOC"].ToString() + ",";
                // RFID comes from a separate query per employee through getRFID, so an export of n
                // employees runs n+1 queries.
                str += getRFID(dr["EmployeeCodeInDevice"].ToString());
                sb.AppendLine(str);
            }
            return sb.ToString();
        }

        /// <summary>
        /// Returns the card number of the first matching bio row, trimmed. A missing row or a null
        /// column comes back as an empty string, because Convert.ToString gives "" for null and
        /// DBNull.
        /// </summary>
        public string getRFID(string EmployeeCodeInDevice)
        {
            string strSQL;
            strSQL = "Select CardNumber from EmployeesBio where EmployeeCodeInDevice='" + EscapeSqlText(EmployeeCodeInDevice) + "'";
            string str = "";
            str = Convert.ToString(eTime_ExecuteScalar(strSQL));
            return str.Trim();

        }
        /// <summary>
        /// The password is stored encrypted through CommonFunction.Encrypt, which
        /// GetEmployeeDetails reverses with Decrypt. EmployeeId goes through Convert.ToInt64, so
        /// non-numeric text throws before any SQL runs.
        /// </summary>
        public void ChangePassword(string NewPassword, string EmployeeId)
        {
            string strPassword = CommonFunction.Encrypt(NewPassword);
            string strSQL = "update Employees set LoginPassword='" + EscapeSqlText(strPassword) + "' where EmployeeId=" + Convert.ToInt64(EmployeeId);
            eTime_ExecuteNonQuery(strSQL);
        }


        /// <summary>
        /// Exports 13 personal columns for active employees only, each line ended with "\n". The
        /// header names the nominee fields Nominee1 and Nominee2, while the data comes from the
        /// Nomenee1 and Nomenee2 columns.
        /// </summary>
        public string ExportEmployeeOtherDetails()
        {
            DataTable dt = new DataTable();
            eTime_FillDataTable("select * from Employees where RecordStatus=1", "", dt);
            string str = "EmployeeCode,FatherName,MotherName,ResidentialAddress,PermanentAddress,ContactNo,Email,DOB,PlaceOfBirth,Nominee1,Nominee2,Remarks,BloodGroup\n";
            string tmp;
            foreach (DataRow dr in dt.Rows)
            {
                tmp = "";
                tmp = tmp + dr["EmployeeCode"].ToString() + ",";
                tmp = tmp + dr["FatherName"].ToString() + ",";
                tmp = tmp + dr["MotherName"].ToString() + ",";
                tmp = tmp + dr["ResidentialAddress"].ToString() + ",";
                tmp = tmp + dr["PermanentAddress"].ToString() + ",";
                tmp = tmp + dr["ContactNo"].ToString() + ",";
                tmp = tmp + dr["Email"].ToString() + ",";
                tmp = tmp + dr["DOB"].ToString() + ",";
                tmp = tmp + dr["PlaceOfBirth"].ToString() + ",";
                tmp = tmp + dr["Nomenee1"].ToString() + ",";
                tmp = tmp + dr["Nomenee2"].ToString() + ",";
                tmp = tmp + dr["Remarks"].ToString() + ",";
                tmp += dr["BloodGroup"].ToString();
                str = str + tmp + "\n";
            }
            return str;

        }


        /// <summary>
        /// Returns the first failed rule's message, or "" when all pass. The rules are checked in
        /// order, so a blank name is reported before a duplicate code. The table must contain
        /// EmployeeName, EmployeeCode, EmployeeCodeInDevice, UIDNo, DOJ, DOC and LoginName, because
        /// a missing key yields null and ToString throws.
        /// </summary>
        public string validateEmployee(Hashtable objHashtable)
        {
            if (objHashtable["EmployeeName"].ToString().Trim() == "")
            {
                return "Please enter the Employee Name.";
            }
            else if (objHashtable["EmployeeCode"].ToString().Trim() == "")
            {
                return "Please enter the Employee Code.";
            }
            else if (objHashtable["EmployeeCodeInDevice"].ToString().Trim() == "")
            {
                return "Please enter the EmployeeCodeInDevice.";
            }
            else if (objHashtable["EmployeeName"].ToString().Trim().Length > 50)
            {
                return "Please enter the EmployeeName with less than 50 character.";
            }
            else if (objHashtable["UIDNo"].ToString().Trim().Length > 16)
            {
                return "UID No Should not be more than 16 digit.";
            }
            else if (Convert.ToDateTime(objHashtable["DOJ"]).Date > Convert.ToDateTime(objHashtable["DOC"]).Date)
            {
                return "Date of Confirmation should be greater than or equal to Date of Joining.";
            }
            else
            {
                string strSQL = "";
                Int16 count = 0;

                // Rows with the same EmployeeId are excluded so that an edit does not clash with
                // its own row. On insert, EmployeeId is 0 or missing (Convert.ToInt64(null) is 0),
                // so every active row counts. Soft-deleted rows are ignored.
                strSQL = "SELECT Count(*) from Employees where EmployeeCode='" + EscapeSqlText(objHashtable["EmployeeCode"].ToString()) + "' and EmployeeId<>" + Convert.ToInt64(objHashtable["EmployeeId"]) + " and RecordStatus=1";
                count = Convert.ToInt16(eTime_ExecuteScalar(strSQL));
                if (count > 0)
                {
                    return "Employee Code is already exists";
                }

                strSQL = "SELECT Count(*) from Employees where EmployeeCodeInDevice='" + EscapeSqlText(objHashtable["EmployeeCodeInDevice"].ToString()) + "' and EmployeeId<>" + Convert.ToInt64(objHashtable["EmployeeId"]) + " and RecordStatus=1";
                count = Convert.ToInt16(eTime_ExecuteScalar(strSQL));
                if (count > 0)
                {
                    return "Device Code is already exists";
                }
                // LoginName is checked only when it is not blank, so any number of employees may
                // have no login.
                if (objHashtable["LoginName"].ToString().Trim() != "")
                {
                    strSQL = "SELECT Count(*) from Employees where LoginName='" + EscapeSqlText(objHashtable["LoginName"].ToString()) + "' and EmployeeId<>" + Convert.ToInt64(objHashtable["EmployeeId"]) + " and RecordStatus=1";
                    count = Convert.ToInt16(eTime_ExecuteScalar(strSQL));
                    if (count > 0)
                    {
                        return "Login Name is already exists";
                    }
                }
                return "";
            }
        }
        /// <summary>
        /// Soft delete: the Employees row is kept with RecordStatus 0 and its code prefixed, for
        /// example E01 becomes Del_E01, which frees the original code for validateEmployee and
        /// imports. Bio rows for the device code are removed outright, after the Employees update.
        /// </summary>
        public string DeleteEmployee(int EmployeeId, string EmployeeCodeInDevice)
        {
            string strBio;
            strBio = "Delete from EmployeesBio where EmployeeCodeInDevice='" + EscapeSqlText(EmployeeCodeInDevice) + "'";
            string strSQL;
            strSQL = "Update Employees set EmployeeCode='Del_'+EmployeeCode ,RecordStatus=0 where EmployeeId=" + EmployeeId.ToString();
            eTime_ExecuteNonQuery(strSQL);
            eTime_ExecuteNonQuery(strBio);
            return "Employee Deleted Successfully.";
        }


        /// <summary>
        /// Maps one Employees row onto an Employee object. DOB, DOC, DOJ and DOR must be non-null,
        /// since Convert.ToDateTime throws on DBNull. Nullable ids default to 0, ReportTo to ",0,"
        /// and ShiftType to "Single Shift in a Day".
        /// </summary>
        public Employee GetEmployeeDetails(int EmployeeId)
        {
            Employee objEmployeeDetail = new Employee();
            string strSQL = string.Empty;
            strSQL = "select * from Employees where EmployeeId=" + EmployeeId.ToString();
            OleDbDataReader dr = eTime_ExecuteReader(strSQL);
            dr.Read();
            objEmployeeDetail.BloodGroup = dr["BloodGroup"].ToString();
            objEmployeeDetail.CategoryId = Convert.ToInt16(dr["CategoryId"]);
            objEmployeeDetail.CompanyId = Convert.ToInt16(dr["CompanyId"]);
            objEmployeeDetail.ShiftRotationMasterId = dr["ShiftRotationMasterId"] != DBNull.Value ? Convert.ToInt16(dr["ShiftRotationMasterId"]) : 0;
            objEmployeeDetail.ContactNo = dr["ContactNo"].ToString();
            objEmployeeDetail.DepartmentId = Convert.ToInt16(dr["DepartmentId"]);
            objEmployeeDetail.IsRecieveNotification = dr["IsRecieveNotification"] != DBNull.Value ? Convert.ToInt16(dr["IsRecieveNotification"]) : 0;
            objEmployeeDetail.ReportTo = dr["ReportTo"] == DBNull.Value ? ",0," : Convert.ToString(dr["ReportTo"]);
            objEmployeeDetail.Designation = dr["Designation"].ToString();
            objEmployeeDetail.DOB = Convert.ToDateTime(dr["DOB"]).ToString("yyyy-MM-dd");
            objEmployeeDetail.DOC = Convert.ToDateTime(dr["DOC"]).ToString("yyyy-MM-dd");
            objEmployeeDetail.DOJ = Convert.ToDateTime(dr["DOJ"]).ToString("yyyy-MM-dd");
            objEmployeeDetail.DOR = Convert.ToDateTime(dr["DOR"]).ToString("yyyy-MM-dd");
            objEmployeeDetail.Email = dr["Email"].ToString();
            objEmployeeDetail.EmployeeCode = dr["EmployeeCode"].ToString();
            objEmployeeDetail.LoginName = dr["LoginName"].ToString();
            // The stored password is decrypted with CommonFunction.Decrypt, the reverse of
            // ChangePassword's Encrypt; an empty column stays empty instead of being passed to
            // Decrypt.
            objEmployeeDetail.LoginPassword = dr["LoginPassword"].ToString() != "" ? CommonFunction.Decrypt(dr["LoginPassword"].ToString()) : "";
            objEmployeeDetail.EmployeeCodeInDevice = dr["EmployeeCodeInDevice"].ToString();
            objEmployeeDetail.EmployeeDeviceGroup = dr["EmployeeDeviceGroup"].ToString();
            objEmployeeDetail.EmployeeDevicePassword = dr["EmployeeDevicePassword"].ToString();
            objEmployeeDetail.EmployeeId = Convert.ToInt16(dr["EmployeeId"]);
            objEmployeeDetail.EmployeeName = dr["EmployeeName"].ToString();
            objEmployeeDetail.EmployeeRFIDNumber = dr["EmployeeRFIDNumber"].ToString();
            objEmployeeDetail.EmployementType = dr["EmployementType"].ToString();
            objEmployeeDetail.FatherName = dr["FatherName"].ToString();
            objEmployeeDetail.Gender = dr["Gender"].ToString();
            objEmployeeDetail.MotherName = dr["MotherName"].ToString();
            objEmployeeDetail.Nomenee1 = dr["Nomenee1"].ToString();
            objEmployeeDetail.Nomenee2 = dr["Nomenee2"].ToString();
            objEmployeeDetail.PermanentAddress = dr["PermanentAddress"].ToString();
            objEmployeeDetail.PlaceOfBirth = dr["PlaceOfBirth"].ToString();
            objEmployeeDetail.Remarks = dr["Remarks"].ToString();
            objEmployeeDetail.ResidentialAddress = dr["ResidentialAddress"].ToString();
            objEmployeeDetail.Status = dr["Status"].ToString();
            objEmployeeDetail.Team = dr["Team"].ToString();
            objEmployeeDetail.Grade = dr["Grade"].ToString();
            objEmployeeDetail.Location = dr["Location"].ToString();
            objEmployeeDetail.WorkPlace = dr["WorkPlace"].ToString();
            objEmployeeDetail.ShiftType = dr["ShiftType"] == DBNull.Value ? "Single Shift in a Day" : dr["ShiftType"].ToString();
            objEmployeeDetail.OfficialPhone = dr["OfficialPhone"] == DBNull.Value ? "" : dr["OfficialPhone"].ToString();
            objEmployeeDetail.ExtensionNo = dr["ExtensionNo"] == DBNull.Value ? "" : dr["ExtensionNo"].ToString();
            objEmployeeDetail.OfficialMobile = dr["OfficialMobile"] == DBNull.Value ? "" : dr["OfficialMobile"].ToString();
            objEmployeeDetail.PersonaleMailID = dr["PersonaleMailID"] == DBNull.Value ? "" : dr["PersonaleMailID"].ToString();
            objEmployeeDetail.ShiftGroupId = dr["ShiftGroupId"] != DBNull.Value ? Convert.ToInt16(dr["ShiftGroupId"]) : 0;
            objEmployeeDetail.UIDNo = dr["UIDNo"] == DBNull.Value ? "" : dr["UIDNo"].ToString();
            objEmployeeDetail.PANNo = dr["PANNo"] == DBNull.Value ? "" : dr["PANNo"].ToString();
            objEmployeeDetail.VoterIdNo = dr["VoterIdNo"] == DBNull.Value ? "" : dr["VoterIdNo"].ToString();
            dr.Close();
            return objEmployeeDetail;
        }
        /// <summary>
        /// Takes a device code, despite the method name. Password, CardNumber and
        /// RFIDIssuedNoOfTimes end with the values of the last row read. Each row whose BioId is
        /// not "-1" sets the next IsFP flag in read order, up to IsFP10. Example: rows with BioId
        /// 0, -1 and 5 set IsFP1 and IsFP2.
        /// </summary>
        public EmployeeBioDetails GetEmployeeBioDetailsByEmployeeId(string EmployeeCodeInDevice)
        {
            EmployeeBioDetails objEmployeeDetail = new EmployeeBioDetails();
            string strSQL = string.Empty;
            strSQL = "select * from EmployeesBio where EmployeeCodeInDevice='" + EscapeSqlText(EmployeeCodeInDevice) + "'";
            OleDbDataReader dr = eTime_ExecuteReader(strSQL);
            int FPCnt = 0;
            while (dr.Read())
            {
                objEmployeeDetail.Password = dr["BioPassword"].ToString();
                objEmployeeDetail.CardNumber = dr["CardNumber"].ToString();
                // A null issue count is reported as 1.
                objEmployeeDetail.RFIDIssuedNoOfTimes = dr["RFIDIssuedNoOfTimes"] != DBNull.Value ? Convert.ToInt16(dr["RFIDIssuedNoOfTimes"]) : 1;
                if (dr["BioId"].ToString() != "-1")
                {
                    FPCnt++;
                    if (FPCnt == 1)
                    {
                        objEmployeeDetail.IsFP1 = true;
                    }
                    else if (FPCnt == 2)
                    {
                        objEmployeeDetail.IsFP2 = true;
                    }
                    else if (FPCnt == 3)
                    {
                        objEmployeeDetail.IsFP3 = true;
                    }
                    else if (FPCnt == 4)
                    {
                        objEmployeeDetail.IsFP4 = true;
                    }
                    else if (FPCnt == 5)
                    {
                        objEmployeeDetail.IsFP5 = true;
                    }
                    else if (FPCnt == 6)
                    {
                        objEmployeeDetail.IsFP6 = true;
                    }
                    else if (FPCnt == 7)
                    {
                        objEmployeeDetail.IsFP7 = true;
                    }
                    else if (FPCnt == 8)
                    {
                        objEmployeeDetail.IsFP8 = true;
                    }
                    else if (FPCnt == 9)
                    {
                        objEmployeeDetail.IsFP9 = true;
                    }
                    else if (FPCnt == 10)
                    {
                        objEmployeeDetail.IsFP10 = true;
                    }
                }
            }
            dr.Close();
            return objEmployeeDetail;
        }

        /// <summary>
        /// Reads an active employee joined to its category, company and department. If the employee
        /// is inactive or any joined row is missing, the query returns no row, and reading a column
        /// then throws, so callers must pass an id that satisfies the joins.
        /// </summary>
        public EmployeeAllDetails GetEmployeeInnerJoinDetailsByEmployeeId(int EmployeeId)
        {
            EmployeeAllDetails objEmployeeDetail = new EmployeeAllDetails();
            string strSQL = string.Empty;
            strSQL = "select * from (SELECT EmployeeId, EmployeeName, EmployeeCode, Designation, EmployeeCodeInDevice,StringCode,NumericCode, EmployementType,ReportTo, Status,Location,Grade,Team,Gender,DOJ,DOC,ContactNo, CategorySName, Categories.CategoryId, Companies.CompanyId, CompanySName,CompanyFName, Departments.DepartmentId, DepartmentSName FROM ((Employees INNER JOIN Categories ON Employees.CategoryId = Categories.CategoryId) INNER JOIN Companies ON Employees.CompanyId = Companies.CompanyId) INNER JOIN Departments ON Employees.DepartmentId = Departments.DepartmentId where Employees.RecordStatus=1) a where EmployeeId=" + EmployeeId.ToString();
            OleDbDataReader dr = eTime_ExecuteReader(strSQL);
            dr.Read();
            objEmployeeDetail.CategoryId = Convert.ToInt16(dr["CategoryId"]);
            objEmployeeDetail.CompanyId = Convert.ToInt16(dr["CompanyId"]);
            objEmployeeDetail.DepartmentId = Convert.ToInt16(dr["DepartmentId"]);
            objEmployeeDetail.Designation = dr["Designation"].ToString();
            objEmployeeDetail.EmployeeCode = dr["EmployeeCode"].ToString();
            objEmployeeDetail.EmployeeCodeInDevice = dr["EmployeeCodeInDevice"].ToString();
            objEmployeeDetail.EmployeeId = Convert.ToInt16(dr["EmployeeId"]);
            objEmployeeDetail.EmployeeName = dr["EmployeeName"].ToString();
            objEmployeeDetail.EmployementType = dr["EmployementType"].ToString();
            objEmployeeDetail.Gender = dr["Gender"].ToString();
            objEmployeeDetail.Status = dr["Status"].ToString();
            objEmployeeDetail.Team = dr["Team"].ToString();
            objEmployeeDetail.Grade = dr["Grade"].ToString();
            objEmployeeDetail.CategorySName = dr["CategorySName"].ToString();
            objEmployeeDetail.CompanyFName = dr["CompanyFName"].ToString();
            objEmployeeDetail.CompanySName = dr["CompanySName"].ToString();
            objEmployeeDetail.DepartmentSName = dr["DepartmentSName"].ToString();
            dr.Close();
            return objEmployeeDetail;

        }
        /// <summary>
        /// Appends each matching active EmployeeId plus a comma to the caller's string; the string
        /// is not reset, so starting from "" with ids 3 and 7 yields "3,7,". filterExpression is a
        /// raw SQL condition ANDed into the query.
        /// </summary>
        public void GetEmployeeIds(string filterExpression, ref string EmployeeIds)
        {
            string strSQL = string.Empty;
            if (filterExpression != "")
            {
                strSQL = "select EmployeeId,DepartmentId from Employees where RecordStatus=1 and " + filterExpression;
            }
            else
            {
                strSQL = "select EmployeeId,DepartmentId from Employees where RecordStatus=1";
            }
            using (OleDbDataReader dr = eTime_ExecuteReader(strSQL))
            {
                while (dr.Read())
                {
                    EmployeeIds = EmployeeIds + dr["EmployeeId"].ToString() + ",";
                }
                dr.Close();
            }
        }

        /// <summary>
        /// Returns "" when no active employee has the code, because Convert.ToString(null) is an
        /// empty string.
        /// </summary>
        public string GetEmployeeIdByEmployeeCode(string EmployeeCode)
        {
            string strSQL = string.Empty;
            string EmpId = "";
            strSQL = "select EmployeeId from Employees where RecordStatus=1 and EmployeeCode='" + EscapeSqlText(EmployeeCode) + "'";
            EmpId = Convert.ToString(eTime_ExecuteScalar(strSQL));
            return EmpId;
        }

        /// <summary>
        /// Looks up by login among active rows only; no match returns "".
        /// </summary>
        public string GetEmployeeeMailByLogin(string LoginName)
        {
            string strSQL = string.Empty;
            string EmpId = "";
            strSQL = "select Email from Employees where RecordStatus=1 and LoginName='" + EscapeSqlText(LoginName) + "'";
            object obj = eTime_ExecuteScalar(strSQL);
            if (obj != null)
            {
                EmpId = obj.ToString();
            }
            return EmpId;
        }
        /// <summary>
        /// Stores Password exactly as given, with no encryption here, unlike ChangePassword. Every
        /// active row with this login is updated; validateEmployee keeps active logins unique.
        /// </summary>
        public void UpdateEmployeeePassword(string LoginName, string Password)
        {
            string strSQL = "Update Employees set LoginPassword='" + EscapeSqlText(Password) + "' where RecordStatus=1 and LoginName='" + EscapeSqlText(LoginName) + "'";
            eTime_ExecuteNonQuery(strSQL);
        }
        /// <summary>
        /// Returns "" when no active employee has the code.
        /// </summary>
        public string GetEmployeeContactNumberByEmployeeCode(string EmployeeCode)
        {
            string strSQL = string.Empty;
            string MobNo = "";
            strSQL = "select ContactNo from Employees where RecordStatus=1 and EmployeeCode='" + EscapeSqlText(EmployeeCode) + "'";
            MobNo = Convert.ToString(eTime_ExecuteScalar(strSQL));
            return MobNo;
        }
        /// <summary>
        /// Ids of active employees as strings, in the order the reader returns them.
        /// </summary>
        public List<string> GetDistinctEmployeeIds()
        {
            List<string> lstEmployeeIds = new List<string>();
            string strSQL = string.Empty;
            strSQL = "select EmployeeId from Employees where RecordStatus=1";
            using (OleDbDataReader dr = eTime_ExecuteReader(strSQL))
            {
                while (dr.Read())
                {
                    lstEmployeeIds.Add(dr["EmployeeId"].ToString());
                }
                dr.Close();
            }
            return lstEmployeeIds;
        }

        /// <summary>
        /// Codes of active employees, in reader order; the list variable reuses the name
        /// lstEmployeeIds.
        /// </summary>
        public List<string> GetDistinctEmployeeCodes()
        {
            List<string> lstEmployeeIds = new List<string>();
            string strSQL = string.Empty;
            strSQL = "select EmployeeCode from Employees where RecordStatus=1";
            using (OleDbDataReader dr = eTime_ExecuteReader(strSQL))
            {
                while (dr.Read())
                {
                    lstEmployeeIds.Add(dr["EmployeeCode"].ToString());
                }
                dr.Close();
            }
            return lstEmployeeIds;
        }


        /// <summary>
        /// Limited to active single-shift employees. EmployeeIds and DepartmentIds grow in step, so
        /// the n-th department belongs to the n-th employee, and departments repeat once per
        /// employee.
        /// </summary>
        public void GetEmployeeIdsDepartmentIds(string filterExpression, ref string EmployeeIds, ref string DepartmentIds)
        {
            string strSQL = string.Empty;
            if (filterExpression != "")
            {
                strSQL = "select EmployeeId,DepartmentId from Employees where RecordStatus=1 and ShiftType ='Single Shift in a Day' and " + filterExpression;
            }
            else
            {
                strSQL = "select EmployeeId,DepartmentId from Employees where RecordStatus=1 and ShiftType ='Single Shift in a Day'";
            }
            using (OleDbDataReader dr = eTime_ExecuteReader(strSQL))
            {
                while (dr.Read())
                {
                    EmployeeIds = EmployeeIds + dr["EmployeeId"].ToString() + ",";
                    DepartmentIds = DepartmentIds + dr["DepartmentId"].ToString() + ",";
                }
                dr.Close();
            }
        }

        /// <summary>
        /// Same as GetEmployeeIdsDepartmentIds without the shift filter: every active employee
        /// matching filterExpression is appended.
        /// </summary>
        public void GetEmployeeIdsDepartmentIds_ForAll(string filterExpression, ref string EmployeeIds, ref string DepartmentIds)
        {
            string strSQL = string.Empty;
            if (filterExpression != "")
            {
                strSQL = "select EmployeeId,DepartmentId from Employees where RecordStatus=1  and " + filterExpression;
            }
            else
            {
                strSQL = "select EmployeeId,DepartmentId from Employees where RecordStatus=1";
            }
            using (OleDbDataReader dr = eTime_ExecuteReader(strSQL))
            {
                while (dr.Read())
                {
                    EmployeeIds = EmployeeIds + dr["EmployeeId"].ToString() + ",";
                    DepartmentIds = DepartmentIds + dr["DepartmentId"].ToString() + ",";
                }
                dr.Close();
            }
        }

        /// <summary>
        /// Builds the same query and paired lists as the _ForAll variant.
        /// </summary>
        public void GetEmployeeIdsDepartmentIds_EmployeeLeaveSummary(string filterExpression, ref string EmployeeIds, ref string DepartmentIds)
        {
            string strSQL = string.Empty;
            if (filterExpression != "")
            {
                strSQL = "select EmployeeId,DepartmentId from Employees where RecordStatus=1 and " + filterExpression;
            }
            else
            {
                strSQL = "select EmployeeId,DepartmentId from Employees where RecordStatus=1";
            }
            using (OleDbDataReader dr = eTime_ExecuteReader(strSQL))
            {
                while (dr.Read())
                {
                    EmployeeIds = EmployeeIds + dr["EmployeeId"].ToString() + ",";
                    DepartmentIds = DepartmentIds + dr["DepartmentId"].ToString() + ",";
                }
                dr.Close();
            }
        }

        /// <summary>
        /// Limited to active multi-shift employees, with the same paired, comma-terminated output
        /// as the other variants.
        /// </summary>
        public void GetEmployeeIdsDepartmentIds_MultiShift(string filterExpression, ref string EmployeeIds, ref string DepartmentIds)
        {
            string strSQL = string.Empty;
            if (filterExpression != "")
            {
                strSQL = "select EmployeeId,DepartmentId from Employees where RecordStatus=1 and ShiftType ='Multiple Shifts in a Day' and " + filterExpression;
            }
            else
            {
                strSQL = "select EmployeeId,DepartmentId from Employees where RecordStatus=1 and ShiftType ='Multiple Shifts in a Day'";
            }
            using (OleDbDataReader dr = eTime_ExecuteReader(strSQL))
            {
                while (dr.Read())
                {
                    EmployeeIds = EmployeeIds + dr["EmployeeId"].ToString() + ",";
                    DepartmentIds = DepartmentIds + dr["DepartmentId"].ToString() + ",";
                }
                dr.Close();
            }
        }
        /// <summary>
        /// No RecordStatus filter, so soft-deleted employees also return an address; non-numeric
        /// ids throw in Convert.ToInt64 before any query runs.
        /// </summary>
        public string GetEmployeeeMailByEmployeeId(string EmployeeId)
        {
            string strSQL = string.Empty;
            string Email = "";
            strSQL = "select Email from Employees where EmployeeId=" + Convert.ToInt64(EmployeeId);
            Email = Convert.ToString(eTime_ExecuteScalar(strSQL));
            return Email;
        }
        /// <summary>
        /// Always inserts, then finds the new id by matching UploadedDate as a # date literal. The
        /// UploadedDate value must be date text the database accepts and should be unique, since
        /// ExecuteScalar returns the first matching row's id.
        /// </summary>
        public string AddEditDocument(Hashtable objHashtable)
        {
            string strSQL = generateInsertCommand("EmployeeDocuments", objHashtable);
            eTime_ExecuteNonQuery(strSQL);
            strSQL = "select EmployeeDocumentId from EmployeeDocuments where UploadedDate=#" + objHashtable["UploadedDate"].ToString() + "#;";
            return eTime_ExecuteScalar(strSQL).ToString();
        }

        public void DeleteDocument(string EmployeeDocumentId)
        {
            // The id is converted to Int64 first, so non-numeric input throws before the delete
            // runs.
            string strSQL = "Delete from EmployeeDocuments where EmployeeDocumentId=" + Convert.ToInt64(EmployeeDocumentId);
            eTime_ExecuteNonQuery(strSQL);
        }

        /// <summary>
        /// Doubles each single quote so the value stays inside one '...' literal, for example
        /// O'Brien becomes O''Brien. null stays null, and concatenating null gives an empty literal
        /// ''.
        /// </summary>
        private static string EscapeSqlText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
