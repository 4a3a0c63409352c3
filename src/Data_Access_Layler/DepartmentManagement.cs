/*
 * Maintains Departments rows through the inherited DatabaseGlobal helpers. Each save validates,
 * then inserts or updates from a Hashtable, and saves and deletes are answered by a message
 * string. Deletion is soft: it is refused while department shifts or employees reference the id.
 * Otherwise it renames the row and sets RecordStatus to 0, which keeps the row out of
 * GetDistinctDepartmentIds.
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
    public class DepartmentManagement: DatabaseGlobal
    {
        public string AddorEditDepartment(Hashtable objHashtable, string FilterExpression)
        {
            string validationMsg = validateDepartment(objHashtable);
            string updateCmd = "";
            if (validationMsg == "")
            {
                // Same order as the other managers: validation reads DepartmentId first, then a
                // missing, zero or negative id inserts. Remove strips the key from the caller's
                // table too.
                if (Convert.ToInt16(objHashtable["DepartmentId"]) > 0)
                {
                    objHashtable.Remove("DepartmentId");
                    updateCmd = generateUpdateCommand("Departments", objHashtable, FilterExpression);
                    eTime_ExecuteNonQuery(updateCmd);
                    return ("Department Updated Successfully.");
                }
                else
                {
                    objHashtable.Remove("DepartmentId");
                    updateCmd = generateInsertCommand("Departments", objHashtable);
                    eTime_ExecuteNonQuery(updateCmd);
                    return ("Department Added Successfully.");
                }
            }
            else
            {
                return (validationMsg);
            }
        }

        /// <summary>
        /// Tests run in order: short name required, full name required, short name no longer than
        /// 50 after trimming (50 passes, 51 fails), then no other row with that short name. The
        /// clash count ignores RecordStatus, so soft-deleted rows still count.
        /// </summary>
        public string validateDepartment(Hashtable objHashtable)
        {
            if (objHashtable["DepartmentSName"].ToString().Trim()=="")
            {
                return ("Please enter the Department name.");
            }
            else if (objHashtable["DepartmentFName"].ToString().Trim() == "")
            {
                return ("Please enter the Department Full Name.");
            }
            else  if (objHashtable["DepartmentSName"].ToString().Trim().Length>50)
            {
                return("Please enter the Department name with less than 50 character.");
            }
            else
            {
                string selectCmd = "SELECT Count(*) from Departments where DepartmentSName='" + objHashtable["DepartmentSName"].ToString().Replace("'", "''") + "' and DepartmentId<>" + Convert.ToInt32(objHashtable["DepartmentId"]).ToString();
                int remarkCount = Convert.ToInt16(eTime_ExecuteScalar(selectCmd));
                if (remarkCount > 0)
                {
                    return ("Department Name is already exists");
                }
            }
            return ("");
        }

        public string DeleteDepartment(int DepartmentId)
        {
            string shiftCount = "SELECT Count(*) from DepartmentShifts where DepartmentId=" + DepartmentId.ToString();
            string empCount = "SELECT Count(*) from Employees where DepartmentId=" + DepartmentId.ToString();
            // Soft delete: Sales becomes Del_Sales with RecordStatus 0. Because validateDepartment
            // counts names regardless of RecordStatus, the prefix is what lets a new department
            // reuse the old name.
            string delCmd = "Update Departments set DepartmentSName='Del_'+DepartmentSName, RecordStatus=0 where DepartmentId=" + DepartmentId.ToString();
            int count = 0;
            // Shifts are checked before employees, and the first count above zero returns its
            // message. The employee query runs only when no shift rows exist.
            count = Convert.ToInt16(eTime_ExecuteScalar(shiftCount));
            if (count > 0)
            {
                return ("Department shifts exists in this department, You can not delete");
            }
            else
            {
                count = Convert.ToInt16(eTime_ExecuteScalar(empCount));
                if (count > 0)
                {
                    return ("Employee exists in this department, You can not delete");
                }
                else
                {
                    eTime_ExecuteNonQuery(delCmd);
                    return ("Department Deleted Successfully.");
                }
            }
        }

        public Department GetDepartmentDetails(int DepartmentId)
        {
            Department objDepartment = new Department();
            string selectCmd = "select * from Departments where DepartmentId=" + DepartmentId.ToString();
            OleDbDataReader objReader = eTime_ExecuteReader(selectCmd);
            // The id must match a row, as the result of Read is not checked. Soft-deleted rows are
            // returned too, since this query does not filter on RecordStatus.
            objReader.Read();
            objDepartment.DepartmentFName = objReader["DepartmentFName"].ToString();
            objDepartment.DepartmentSName = objReader["DepartmentSName"].ToString();
            objDepartment.Description = objReader["Description"].ToString();
            objReader.Close();
            return objDepartment;
        }

        /// <summary>
        /// Returns, as strings, the ids of rows with RecordStatus 1, so soft-deleted departments
        /// are left out. The query has no ORDER BY, so the ids come in whatever order the database
        /// gives.
        /// </summary>
        public System.Collections.Generic.IList<string> GetDistinctDepartmentIds()
        {
            System.Collections.Generic.IList<string> dep = new System.Collections.Generic.List<string>();
            string Cmd = string.Empty;
            Cmd = "select DepartmentId from Departments where RecordStatus=1";
            OleDbDataReader objReader = eTime_ExecuteReader(Cmd);
            while (objReader.Read())
            {
                dep.Add(objReader["DepartmentId"].ToString());
            }
            objReader.Close();
            return dep;
        }
    }
}
