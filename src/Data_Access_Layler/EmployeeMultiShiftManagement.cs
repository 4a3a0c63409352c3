/*
 * Stores each employee's multi-shift assignments as date-ranged rows in MultiShiftEmployeeShift,
 * each holding nine shift ids. Assigning a range to a list of employees first clears each
 * employee's other rows from that range by deleting, trimming or splitting them. It then inserts
 * the new row. Details are read back by id through a join to Employees, and rows can be deleted by
 * id. Every statement is built as SQL text, using two helpers that format dates and escape quotes.
 */
using System;
using eTimeMate;
using eTimeMate_Library.ClassObj;
using System.Linq;
using System.Windows.Forms;
using System.Web;
using System.Data.OleDb;
using System.Globalization;

namespace eTimeMate_Library.Data_Access_Layler
{
    /// <summary>
    /// Runs every statement through the eTime_ExecuteReader and eTime_ExecuteNonQuery members it
    /// inherits.
    /// </summary>
    public class EmployeeMultiShiftManagement : DatabaseGlobal
    {
        /// <summary>
        /// Writes one row per id in EmployeeIds, all with the same nine shift ids, dates and
        /// LastModifiedBy.
        /// </summary>
        public void AssignEmployeeMultiShift(MultiShiftEmployeeShift objEmployeeShift, String FilterExpression)
        {
            String strValues, strSql;
            foreach (String strEmp in objEmployeeShift.EmployeeIds)
            {
                // The shared object is reused for every employee, so after the loop EmployeeId
                // holds the last id in the list. Any id that is not numeric or does not fit in
                // Int16 throws here.
                objEmployeeShift.EmployeeId = Convert.ToInt16(strEmp);
                // The overlap cleanup must run before the insert. Run afterwards, its first pass
                // would find the new row inside the range and delete it, because only the object's
                // own MultiShiftEmployeeShiftId is excluded.
                CheckMultiShiftEmployeeShift(objEmployeeShift);

                // The shift ids are joined unquoted, as numbers, in the same order as the column
                // list below.
                strValues = objEmployeeShift.MultiShiftId1 + "," + objEmployeeShift.MultiShiftId2 + "," + objEmployeeShift.MultiShiftId3 + "," + objEmployeeShift.MultiShiftId4 + "," + objEmployeeShift.MultiShiftId5 + "," + objEmployeeShift.MultiShiftId6 + "," + objEmployeeShift.MultiShiftId7 + "," + objEmployeeShift.MultiShiftId8 + "," + objEmployeeShift.MultiShiftId9;
                strSql = "Insert into MultiShiftEmployeeShift(MultiShiftId1,MultiShiftId2,MultiShiftId3,MultiShiftId4,MultiShiftId5,MultiShiftId6,MultiShiftId7,MultiShiftId8,MultiShiftId9,EmployeeId,Shiftdate,ToDate,LastModifiedBy) values(" + strValues + ",'" + objEmployeeShift.EmployeeId + "','" + SqlText(objEmployeeShift.Shiftdate) + "','" + SqlText(objEmployeeShift.ToDate) + "','" + SqlText(objEmployeeShift.LastModifiedBy) + "')";
                eTime_ExecuteNonQuery(strSql);
            }
        }
        /// <summary>
        /// Makes room for the range Shiftdate..ToDate among the employee's other rows in four
        /// passes. Their order matters: each pass changes rows so that the later passes no longer
        /// match them. Example with new range 10–20 Jan: a 12–15 row is deleted, a 1–12 row ends on
        /// 9 Jan, a 15–25 row starts on 21 Jan, and a 1–31 row is split into 1–9 and 21–31.
        /// </summary>
        public void CheckMultiShiftEmployeeShift(MultiShiftEmployeeShift objEmployeeShift)
        {
            String strSql, strValues, strCurrDate;
            OleDbDataReader drShift;
            // Rows lying wholly inside the new range are deleted. The MultiShiftEmployeeShiftId
            // filter keeps the record being edited from matching itself. The # delimiters mark the
            // invariant text from SqlDate as a date literal.
            strSql = "select MultiShiftEmployeeShiftId from MultiShiftEmployeeShift where Shiftdate>=#" + SqlDate(objEmployeeShift.Shiftdate) + "# and ToDate<=#" + SqlDate(objEmployeeShift.ToDate) + "# and EmployeeId=" + objEmployeeShift.EmployeeId + " and MultiShiftEmployeeShiftId<>" + objEmployeeShift.MultiShiftEmployeeShiftId;
            drShift = eTime_ExecuteReader(strSql);
            while (drShift.Read())
            {
                strSql = "Delete From MultiShiftEmployeeShift Where MultiShiftEmployeeShiftId=" + drShift["MultiShiftEmployeeShiftId"];
                eTime_ExecuteNonQuery(strSql);
            }
            drShift.Close();

            // Rows that start on or before Shiftdate and end inside the range keep their start and
            // now end the day before Shiftdate.
            strSql = "select MultiShiftEmployeeShiftId from MultiShiftEmployeeShift where ToDate>=#" + SqlDate(objEmployeeShift.Shiftdate) + "# and Shiftdate<=#" + SqlDate(objEmployeeShift.Shiftdate) + "# and ToDate<=#" + SqlDate(objEmployeeShift.ToDate) + "# and EmployeeId=" + objEmployeeShift.EmployeeId + " and MultiShiftEmployeeShiftId<>" + objEmployeeShift.MultiShiftEmployeeShiftId;
            drShift = eTime_ExecuteReader(strSql);
            while (drShift.Read())
            {
                strSql = "Update MultiShiftEmployeeShift set ToDate='" + Convert.ToDateTime(objEmployeeShift.Shiftdate).AddDays(-1).ToString("yyyy-MM-dd") + "' Where MultiShiftEmployeeShiftId=" + drShift["MultiShiftEmployeeShiftId"];
                eTime_ExecuteNonQuery(strSql);
            }
            drShift.Close();

            // Rows that start inside the range now start the day after ToDate. Rows that also
            // ended inside it were already deleted by the first pass.
            strSql = "select MultiShiftEmployeeShiftId from MultiShiftEmployeeShift where Shiftdate>=#" + SqlDate(objEmployeeShift.Shiftdate) + "# and Shiftdate<=#" + SqlDate(objEmployeeShift.ToDate) + "# and EmployeeId=" + objEmployeeShift.EmployeeId + " and MultiShiftEmployeeShiftId<>" + objEmployeeShift.MultiShiftEmployeeShiftId;
            drShift = eTime_ExecuteReader(strSql);
            while (drShift.Read())
            {
                strSql = "Update MultiShiftEmployeeShift set Shiftdate='" + Convert.ToDateTime(objEmployeeShift.ToDate).AddDays(1).ToString("yyyy-MM-dd") + "' Where MultiShiftEmployeeShiftId=" + drShift["MultiShiftEmployeeShiftId"];
                eTime_ExecuteNonQuery(strSql);
            }
            drShift.Close();

            // Rows still covering the whole range are split into a part before it and a part after
            // it. A row that starts exactly on Shiftdate was already moved by the third pass, so
            // it no longer matches here.
            strSql = "select MultiShiftEmployeeShiftId,ToDate,MultiShiftId1,MultiShiftId2,MultiShiftId3,MultiShiftId4,MultiShiftId5,MultiShiftId6,MultiShiftId7,MultiShiftId8,MultiShiftId9 from MultiShiftEmployeeShift where Shiftdate<=#" + SqlDate(objEmployeeShift.Shiftdate) + "# and ToDate>=#" + SqlDate(objEmployeeShift.ToDate) + "# and EmployeeId=" + objEmployeeShift.EmployeeId + " and MultiShiftEmployeeShiftId<>" + objEmployeeShift.MultiShiftEmployeeShiftId;
            drShift = eTime_ExecuteReader(strSql);
            while (drShift.Read())
            {
                strCurrDate = Convert.ToDateTime(drShift["ToDate"]).ToString("yyyy-MM-dd");

                strValues = drShift["MultiShiftId1"] + "," + drShift["MultiShiftId2"] + "," + drShift["MultiShiftId3"] + "," + drShift["MultiShiftId4"] + "," + drShift["MultiShiftId5"] + "," + drShift["MultiShiftId6"] + "," + drShift["MultiShiftId7"] + "," + drShift["MultiShiftId8"] + "," + drShift["MultiShiftId9"];
                // The part after the range keeps the old row's nine shift ids and end date. It
                // takes EmployeeId and LastModifiedBy from the new assignment.
                strSql = "Insert into MultiShiftEmployeeShift(MultiShiftId1,MultiShiftId2,MultiShiftId3,MultiShiftId4,MultiShiftId5,MultiShiftId6,MultiShiftId7,MultiShiftId8,MultiShiftId9,EmployeeId,Shiftdate,ToDate,LastModifiedBy) values(" + strValues + ",'" + objEmployeeShift.EmployeeId + "','" + Convert.ToDateTime(objEmployeeShift.ToDate).AddDays(1).ToString("yyyy-MM-dd") + "','" + strCurrDate + "','" + SqlText(objEmployeeShift.LastModifiedBy) + "')";
                eTime_ExecuteNonQuery(strSql);

                // The original row becomes the part before the range.
                strSql = "Update MultiShiftEmployeeShift set ToDate='" + Convert.ToDateTime(objEmployeeShift.Shiftdate).AddDays(-1).ToString("yyyy-MM-dd") + "' where MultiShiftEmployeeShiftId=" + drShift["MultiShiftEmployeeShiftId"];
                eTime_ExecuteNonQuery(strSql);
            }
            drShift.Close();
        }
        public void DeleteEmployeeMultiShift(Int64 MultiShiftEmployeeShiftId)
        {
            String strSql = "";
            strSql = "Delete from MultiShiftEmployeeShift where MultiShiftEmployeeShiftId=" + MultiShiftEmployeeShiftId;
            eTime_ExecuteNonQuery(strSql);
        }
        /// <summary>
        /// Expects the id to exist and to have a matching Employees row, because of the inner join.
        /// The reader is advanced once and its columns are used directly. Each shift id column must
        /// convert to Int16.
        /// </summary>
        public MultiShiftEmployeeShift GetEmployeeMultiShiftDetails(Int64 MultiShiftEmployeeShiftId)
        {
            MultiShiftEmployeeShift objShiftEmpAssign = new MultiShiftEmployeeShift();
            String strSQL = "SELECT MultiShiftEmployeeShiftId, MultiShiftId1, MultiShiftId2, MultiShiftId3, MultiShiftId4, MultiShiftId5, MultiShiftId6, MultiShiftId7, MultiShiftId8, MultiShiftId9, Shiftdate,ToDate, MultiShiftEmployeeShift.EmployeeId,EmployeeName, EmployeeCode FROM MultiShiftEmployeeShift INNER JOIN Employees ON MultiShiftEmployeeShift.EmployeeId = Employees.EmployeeId where MultiShiftEmployeeShiftId=" + MultiShiftEmployeeShiftId;
            OleDbDataReader dr = eTime_ExecuteReader(strSQL);
            dr.Read();
            objShiftEmpAssign.MultiShiftEmployeeShiftId = Convert.ToInt32(dr["MultiShiftEmployeeShiftId"].ToString());
            objShiftEmpAssign.MultiShiftId1 = Convert.ToInt16(dr["MultiShiftId1"].ToString());
            objShiftEmpAssign.MultiShiftId2 = Convert.ToInt16(dr["MultiShiftId2"].ToString());
            objShiftEmpAssign.MultiShiftId3 = Convert.ToInt16(dr["MultiShiftId3"].ToString());
            objShiftEmpAssign.MultiShiftId4 = Convert.ToInt16(dr["MultiShiftId4"].ToString());
            objShiftEmpAssign.MultiShiftId5 = Convert.ToInt16(dr["MultiShiftId5"].ToString());
            objShiftEmpAssign.MultiShiftId6 = Convert.ToInt16(dr["MultiShiftId6"].ToString());
            objShiftEmpAssign.MultiShiftId7 = Convert.ToInt16(dr["MultiShiftId7"].ToString());
            objShiftEmpAssign.MultiShiftId8 = Convert.ToInt16(dr["MultiShiftId8"].ToString());
            objShiftEmpAssign.MultiShiftId9 = Convert.ToInt16(dr["MultiShiftId9"].ToString());
            objShiftEmpAssign.EmployeeId = Convert.ToInt16(dr["EmployeeId"].ToString());
            // The dates come back as DateTime text in the current culture. SqlDate can parse this
            // text back when the same object is saved.
            objShiftEmpAssign.Shiftdate = dr["Shiftdate"].ToString();
            objShiftEmpAssign.ToDate = dr["ToDate"].ToString();
            objShiftEmpAssign.EmployeeCode = dr["EmployeeCode"].ToString();
            objShiftEmpAssign.EmployeeName = dr["EmployeeName"].ToString();
            dr.Close();
            return objShiftEmpAssign;
        }
        /// <summary>
        /// Gives the invariant "yyyy-MM-dd HH:mm:ss" text that the queries place between #
        /// delimiters. The input is parsed with the current culture.
        /// </summary>
        private static String SqlDate(String strValue)
        {
            return Convert.ToDateTime(strValue).ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
        }
        private static String SqlText(String strValue)
        {
            // Doubles each single quote so the value stays inside its quoted SQL literal. A null
            // value stays null and becomes an empty literal when concatenated.
            return strValue == null ? null : strValue.Replace("'", "''");
        }
    }
}
