/*
 * Adds, edits, soft-deletes and reads holidays. Saving runs validateHoliday first and writes only
 * when it returns an empty string. Deletion blocks a restricted holiday that already has leave
 * entries on its date, and otherwise renames the row and marks it inactive. Duplicate checks and
 * date lookups consider only rows with RecordStatus=1, so soft-deleted holidays no longer count.
 * Every date is passed through DateLiteral before it goes into SQL.
 */
using eTimeMate;
using eTimeMate_Library.ClassObj;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Linq;

namespace eTimeMate_Library.Data_Access_Layler
{
    public class HolidayManagement : DatabaseGlobal
    {
        /// <summary>
        /// A HolidayId above 0 means update, using FilterExpression to pick the row. Any other
        /// value means insert. The HolidayId key is removed from the caller's hashtable in both
        /// branches, so the id is never written as a column, and the caller sees that entry gone
        /// afterwards. A validation message is returned without any write.
        /// </summary>
        public string AddorEditHoliday(Hashtable objHashtable, string FilterExpression)
        {
            string isValidate;
            string SqlCmd = "";

            isValidate = validateHoliday(objHashtable);
            if (isValidate == "")
            {
                // Convert.ToInt16 throws OverflowException for ids beyond the short range.
                if (Convert.ToInt16(objHashtable["HolidayId"]) > 0)
                {
                    objHashtable.Remove("HolidayId");
                    SqlCmd = generateUpdateCommand("Holidays", objHashtable, FilterExpression);
                    eTime_ExecuteNonQuery(SqlCmd);
                    return "Holiday Updated Successfully.";
                }
                else
                {
                    objHashtable.Remove("HolidayId");
                    SqlCmd = generateInsertCommand("Holidays", objHashtable);
                    eTime_ExecuteNonQuery(SqlCmd);
                    return "Holiday Added Successfully.";
                }
            }
            else
            {
                return isValidate;
            }

        }

        /// <summary>
        /// The checks run in order and stop at the first failure. First comes an empty or
        /// whitespace name, then the same active name on the same date for the company, then any
        /// active holiday on that date for the company or for CompanyId 0. The HolidayId&lt;&gt;
        /// clause leaves out the row being edited. An empty string means the holiday is valid.
        /// </summary>
        public string validateHoliday(Hashtable objHashtable)
        {
            // A missing HolidayName key makes ToString throw before any query runs.
            if (objHashtable["HolidayName"].ToString().Trim() == "")
            {
                return "Please enter the HolidayName.";
            }
            else
            {
                string SqlCmd;
                Int16 Count;

                // Single quotes in the name are doubled so the value stays inside its SQL string.
                // The ids pass through Convert.ToInt32, so only numbers reach the query.
                SqlCmd = "SELECT Count(*) from Holidays where HolidayName='" + objHashtable["HolidayName"].ToString().Replace("'", "''") + "' and CompanyId=" + Convert.ToInt32(objHashtable["CompanyId"]).ToString()+ " and HolidayId<>" + Convert.ToInt32(objHashtable["HolidayId"]).ToString() + " and HolidayDate=#" + DateLiteral(objHashtable["HolidayDate"].ToString()) + "# and RecordStatus=1";
                Count = Convert.ToInt16(eTime_ExecuteScalar(SqlCmd));
                if (Count > 0)
                {
                    return "Holiday Name is already exists for this company.";
                }
                else
                {
                    // Rows with CompanyId 0 match here for every company. A holiday stored with
                    // CompanyId 0 on a date therefore blocks any company from adding one on that
                    // date.
                    SqlCmd = "SELECT Count(*) from Holidays where HolidayDate=#" + DateLiteral(objHashtable["HolidayDate"].ToString()) + "# and (CompanyId=" + Convert.ToInt32(objHashtable["CompanyId"]).ToString() + " or CompanyId=0) and HolidayId<>" + Convert.ToInt32(objHashtable["HolidayId"]).ToString()+" and RecordStatus=1";
                    SqlCmd = FilterCommand(SqlCmd);
                    Count = Convert.ToInt16(eTime_ExecuteScalar(SqlCmd));
                    if (Count > 0)
                    {
                        return "Holiday is already exists on this date for this company.";
                    }
                    else
                    {
                        return "";
                    }
                }
            }
        }

        /// <summary>
        /// HolidayType must equal "Restricted" exactly for the leave check to run. The delete is
        /// soft: the name gets a "Del_" prefix and RecordStatus becomes 0. That drops the row from
        /// every RecordStatus=1 check, so the same name can be used again on that date.
        /// </summary>
        public string DeleteHoliday(int HolidayId, string HolidayType, string HolidayDate)
        {
            string SqlCmd;
            if (HolidayType == "Restricted")
            {
                // Any leave entry with LeaveTypeId 1 on this date blocks the delete, whichever
                // employee it belongs to.
                SqlCmd = "SELECT Count(*) from EmployeeLeaveEntries where LeaveTypeId=1 and LeaveDate=#" + DateLiteral(HolidayDate) + "#";

                Int16 i = 0;
                i = Convert.ToInt16(eTime_ExecuteScalar(SqlCmd));
                if (i > 0)
                {
                    return "Employee Restricted Holiday is exists for this Restricted Holiday, You cannot delete";
                }


            }
            SqlCmd = "Update Holidays set HolidayName='Del_'+HolidayName ,RecordStatus=0  where HolidayId=" + HolidayId.ToString();
            eTime_ExecuteNonQuery(SqlCmd);
            return "Holiday Deleted Successfully.";
        }


        /// <summary>
        /// When no row matches, the Holiday comes back with its default values instead of null. The
        /// id lookup does not filter on RecordStatus, so soft-deleted rows are returned too.
        /// </summary>
        public Holiday GetHolidayDetails(int HolidayId)
        {
            Holiday objHoliday = new Holiday();
            string SqlCmd = "select * from Holidays where HolidayId=" + HolidayId.ToString();
            OleDbDataReader dr;
            dr = eTime_ExecuteReader(SqlCmd);
            if (dr.Read())
            {
                objHoliday.Description = dr["Description"].ToString();
                objHoliday.HolidayDate = dr["HolidayDate"].ToString();
                objHoliday.HolidayType = dr["HolidayType"].ToString();
                objHoliday.HolidayId = Convert.ToInt16(dr["HolidayId"].ToString());
                objHoliday.HolidayName = dr["HolidayName"].ToString();
                objHoliday.CompanyId = Convert.ToInt16(dr["CompanyId"]);
            }
            dr.Close();
            return objHoliday;

        }
        /// <summary>
        /// Only the first active row on that date is used, whatever its company, and a default
        /// Holiday comes back when none exists.
        /// </summary>
        public Holiday GetHolidayDetailsByHolidayDate(string HolidayDate)
        {
            Holiday objHoliday = new Holiday();
            string SqlCmd = "select * from Holidays where HolidayDate=#" + DateLiteral(HolidayDate) + "# and RecordStatus=1";
            OleDbDataReader dr;
            dr = eTime_ExecuteReader(SqlCmd);
            if (dr.Read())
            {
                objHoliday.Description = dr["Description"].ToString();
                objHoliday.HolidayDate = dr["HolidayDate"].ToString();
                objHoliday.HolidayType = dr["HolidayType"].ToString();
                objHoliday.HolidayId = Convert.ToInt16(dr["HolidayId"].ToString());
                objHoliday.HolidayName = dr["HolidayName"].ToString();
                objHoliday.CompanyId = Convert.ToInt16(dr["CompanyId"]);
            }
            dr.Close();
            return objHoliday;

        }

        /// <summary>
        /// Does the same checks as the DepartmentShiftManagement version: null, '#' or unparseable
        /// text throws FormatException, and valid input is returned as invariant MM/dd/yyyy
        /// HH:mm:ss.
        /// </summary>
        private static string DateLiteral(string value)
        {
            DateTime parsed;
            if (value == null || value.IndexOf('#') >= 0 || !DateTime.TryParse(value, out parsed))
                throw new FormatException("Invalid date value: " + value);
            return parsed.ToString("MM/dd/yyyy HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture);
        }

    }
}
