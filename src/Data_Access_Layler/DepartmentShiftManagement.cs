/*
 * Manages department shift rows. Assigning a shift replaces any row for the same date and
 * department, delete first and then insert. A single row can also be deleted by id or read back
 * into a DepartmentShift. Dates are passed through DateLiteral before they go into the #...# SQL
 * date literal.
 */
using System;
using System.Collections;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.OleDb;
using eTimeMate;
using eTimeMate_Library.ClassObj;

namespace eTimeMate_Library.Data_Access_Layler
{
    public class DepartmentShiftManagement : DatabaseGlobal
    {
        /// <summary>
        /// The date goes through DateLiteral before anything runs. A bad date throws
        /// FormatException before the delete, so no rows are lost. The delete must come before the
        /// insert, or the new row would be removed too. A missing DepartmentId converts to 0.
        /// </summary>
        public void AssignDepartmentShift(Hashtable objHashtable, string FilterExpression)
        {
            string SqlCmd = "";
            SqlCmd = "Delete from DepartmentShifts where Shiftdate=#"+ DateLiteral(objHashtable["Shiftdate"].ToString()) +"# and DepartmentId="+ Convert.ToInt32(objHashtable["DepartmentId"]).ToString(); 
            eTime_ExecuteNonQuery(SqlCmd);
            SqlCmd = generateInsertCommand("DepartmentShifts", objHashtable);
            eTime_ExecuteNonQuery(SqlCmd);
        }

        /// <summary>
        /// This is a hard delete by primary key, so nothing is kept for recovery.
        /// </summary>
        public void DeleteDepartmentShift(int DepartmentShiftId)
        {
            string SqlCmd = "";
            SqlCmd = "Delete from DepartmentShifts where DepartmentShiftId=" + DepartmentShiftId.ToString();
            eTime_ExecuteNonQuery(SqlCmd);
        }

        /// <summary>
        /// The id must match an existing row: only the first row is read, and its values are copied
        /// straight in. ShiftId and DepartmentId go through Convert.ToInt16, so values beyond the
        /// short range throw OverflowException.
        /// </summary>
        public DepartmentShift GetDepartmentShiftDetails(int DepartmentShiftId)
        {
            DepartmentShift objDepartmentShift = new DepartmentShift();
            string SqlCmd = "select * from DepartmentShifts where DepartmentShiftId=" + DepartmentShiftId.ToString();
            OleDbDataReader dr;
            dr = eTime_ExecuteReader(SqlCmd);
            dr.Read();
            objDepartmentShift.ShiftId = Convert.ToInt16(dr["ShiftId"].ToString());
            objDepartmentShift.DepartmentId = Convert.ToInt16(dr["DepartmentId"].ToString());
            objDepartmentShift.ShiftDate = dr["Shiftdate"].ToString();
            objDepartmentShift.ShiftType = dr["ShiftType"].ToString();
            objDepartmentShift.LastModifiedDate = dr["LastModifiedDate"].ToString();
            dr.Close();
            return objDepartmentShift;

        }

        /// <summary>
        /// Null, any '#' character and text that does not parse under the current culture all throw
        /// FormatException. Rejecting '#' stops the value from closing the surrounding SQL date
        /// literal early. Accepted values are rewritten in invariant MM/dd/yyyy HH:mm:ss form.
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
