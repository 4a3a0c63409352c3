/*
 * Writes shift assignments to the EmployeeShift table through query helpers inherited from
 * DatabaseGlobal. AssignEmployeeShift loops over the chosen employees, calls CheckEmployeeShift to
 * delete, trim, move or split that employee's existing rows that overlap the new range, then
 * inserts the new row. Dates go into SQL as fixed-format text and text values have single quotes
 * doubled. The other methods delete one row by id or load one row joined to its employee.
 */
using System;
using System.Data.OleDb;
using eTimeMate;
using eTimeMate_Library.ClassObj;


namespace eTimeMate_Library.Data_Access_Layler
{
    public class EmployeeShiftManagement : eTimeMate.DatabaseGlobal
    {
        /// <summary>
        /// EmployeeId is set before CheckEmployeeShift because every cleanup query filters on it,
        /// and the insert comes after the cleanup so those queries never see the new row.
        /// </summary>
        public void AssignEmployeeShift(EmployeeShift objEmployeeShift,string FilterExpression)
        {
            String SqlQuery;
                
                foreach (string str in objEmployeeShift.EmployeeIds)
                {                    
                    objEmployeeShift.EmployeeId =Convert.ToInt16(str);
                    CheckEmployeeShift(objEmployeeShift);
                    SqlQuery = "Insert into EmployeeShift(ShiftId,EmployeeId,Shiftdate,ToDate,ShiftType,LastModifiedBy) values(" + objEmployeeShift.ShiftId + ",'" + objEmployeeShift.EmployeeId.ToString() + "','" + DateLiteral(objEmployeeShift.Shiftdate) + "','" + DateLiteral(objEmployeeShift.ToDate) + "','"+EscapeText(objEmployeeShift.ShiftType)+"','" + EscapeText(objEmployeeShift.LastModifiedBy) +"')";
                    eTime_ExecuteNonQuery(SqlQuery);

                }
            
        }
        /// <summary>
        /// Doubles single quotes for a quoted SQL literal; null stays null, which string
        /// concatenation turns into an empty literal.
        /// </summary>
        private static string EscapeText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
        /// <summary>
        /// Parses with the current culture and rewrites in yyyy-MM-dd HH:mm:ss form; unparseable
        /// text throws FormatException and null gives DateTime.MinValue.
        /// </summary>
        private static string DateLiteral(string value)
        {
            return Convert.ToDateTime(value).ToString("yyyy-MM-dd HH:mm:ss");
        }
        /// <summary>
        /// Runs four passes over the employee's other rows, skipping the one with
        /// objEmployeeShift.EmployeeShiftId. Order matters: rows wholly inside From..To are deleted
        /// first, so the later passes only see rows that stick out on one or both sides.
        /// </summary>
        public void CheckEmployeeShift(EmployeeShift objEmployeeShift)
        {
            string FromDateLiteral = DateLiteral(objEmployeeShift.Shiftdate);
            string ToDateLiteral = DateLiteral(objEmployeeShift.ToDate);

            String SqlQuery = "select EmployeeShiftId from EmployeeShift where Shiftdate>=#" + FromDateLiteral + "# and ToDate<=#" + ToDateLiteral + "# and EmployeeId=" + objEmployeeShift.EmployeeId + " and EmployeeShiftId<>" + objEmployeeShift.EmployeeShiftId;
            OleDbDataReader odrReader = eTime_ExecuteReader(SqlQuery);
            // Example: a new 10–20 Jan range deletes an existing 12–18 Jan row.
            while (odrReader.Read())
            {
              
                 SqlQuery = "Delete From EmployeeShift Where EmployeeShiftId=" + odrReader["EmployeeShiftId"];// Delete Fully Matches Query
                 eTime_ExecuteNonQuery(SqlQuery);                    
                
            }
            odrReader.Close();
            //Reduce RangeOfDates
            SqlQuery = "select EmployeeShiftId from EmployeeShift where ToDate>=#" + FromDateLiteral + "# and Shiftdate<=#" + FromDateLiteral + "# and ToDate<=#" + ToDateLiteral + "# and EmployeeId=" + objEmployeeShift.EmployeeId + " and EmployeeShiftId<>" + objEmployeeShift.EmployeeShiftId;
            odrReader = eTime_ExecuteReader(SqlQuery);
            while (odrReader.Read())
            { 
                SqlQuery = "Update EmployeeShift set ToDate='" + Convert.ToDateTime(objEmployeeShift.Shiftdate).AddDays(-1).ToString("yyyy-MM-dd") + "' Where EmployeeShiftId=" + odrReader["EmployeeShiftId"];
                eTime_ExecuteNonQuery(SqlQuery);       
            }
            odrReader.Close();

             // Rows starting inside the range now only run past To, so their start moves to the
             // day after To; existing 15–31 Jan with new 10–20 Jan becomes 21–31 Jan.
             SqlQuery = "select EmployeeShiftId from EmployeeShift where Shiftdate>=#" + FromDateLiteral + "# and Shiftdate<=#" + ToDateLiteral + "# and EmployeeId=" + objEmployeeShift.EmployeeId + " and EmployeeShiftId<>" + objEmployeeShift.EmployeeShiftId;
            odrReader = eTime_ExecuteReader(SqlQuery);
            while (odrReader.Read())
            {
                 SqlQuery = "Update EmployeeShift set Shiftdate='" + Convert.ToDateTime(objEmployeeShift.ToDate).AddDays(1).ToString("yyyy-MM-dd") + "' Where EmployeeShiftId=" + odrReader["EmployeeShiftId"];
                eTime_ExecuteNonQuery(SqlQuery);                
            }
            odrReader.Close();

           // Rows enclosing the whole range are split: a copy keeps the old shift and type from
           // To+1 to the old ToDate, then the original ends at From−1. Existing 1–31 Jan with new
           // 10–20 Jan leaves 1–9 Jan and 21–31 Jan.
           SqlQuery=" select EmployeeShiftId,ToDate,ShiftId,ShiftType from EmployeeShift where Shiftdate<=#" + FromDateLiteral + "# and ToDate>=#" + ToDateLiteral + "# and EmployeeId=" + objEmployeeShift.EmployeeId + " and EmployeeShiftId<>" + objEmployeeShift.EmployeeShiftId;
           odrReader = eTime_ExecuteReader(SqlQuery);
           while (odrReader.Read())
           {
               // The old end date is captured before the update below overwrites it.
               string s=Convert.ToDateTime(odrReader["ToDate"]).ToString("yyyy-MM-dd");             

               SqlQuery = "Insert into EmployeeShift(ShiftId,EmployeeId,Shiftdate,ToDate,ShiftType,LastModifiedBy) values('" + odrReader["ShiftId"] + "','" + objEmployeeShift.EmployeeId.ToString() + "','" + Convert.ToDateTime(objEmployeeShift.ToDate).AddDays(1).ToString("yyyy-MM-dd") + "','" + s + "','" + EscapeText(odrReader["ShiftType"].ToString()) + "','" + EscapeText(objEmployeeShift.LastModifiedBy) + "')";
               eTime_ExecuteNonQuery(SqlQuery); 
               SqlQuery = "Update EmployeeShift set ToDate='" + Convert.ToDateTime(objEmployeeShift.Shiftdate).AddDays(-1).ToString("yyyy-MM-dd") + "' where EmployeeShiftId=" + odrReader["EmployeeShiftId"];
               eTime_ExecuteNonQuery(SqlQuery);
              
           }
           odrReader.Close();

        }
        /// <summary>
        /// Removes one row by id with no overlap handling; an unknown id deletes nothing.
        /// </summary>
        public void DeleteEmployeeShift(long EmployeeShiftId)
        {
            string SqlQuery = "";
            SqlQuery = "Delete from EmployeeShift where EmployeeShiftId=" + EmployeeShiftId.ToString();
            eTime_ExecuteNonQuery(SqlQuery);
        }
        /// <summary>
        /// The id must match a row, since fields are read right after a single Read. Ids are
        /// converted to Int16, and ShiftType and LastModifiedBy are left unset.
        /// </summary>
        public EmployeeShift GetEmployeeShiftDetails(long EmployeeShiftId)
        {
            EmployeeShift objEmployeeShift = new EmployeeShift();
            string SqlQuery = "SELECT EmployeeShiftId, ShiftId, Shiftdate,ToDate, EmployeeShift.EmployeeId,EmployeeName, EmployeeCode FROM EmployeeShift INNER JOIN Employees ON EmployeeShift.EmployeeId = Employees.EmployeeId where EmployeeShiftId=" + EmployeeShiftId.ToString();

            OleDbDataReader drEmployeeShift = eTime_ExecuteReader(SqlQuery);
            drEmployeeShift.Read();
            objEmployeeShift.ShiftId =Convert.ToInt16(drEmployeeShift["ShiftId"].ToString());
            objEmployeeShift.EmployeeId = Convert.ToInt16(drEmployeeShift["EmployeeId"].ToString());
            objEmployeeShift.Shiftdate = drEmployeeShift["Shiftdate"].ToString();
            objEmployeeShift.ToDate=drEmployeeShift["ToDate"].ToString();
            objEmployeeShift.EmployeeCode = drEmployeeShift["EmployeeCode"].ToString();
            objEmployeeShift.EmployeeName = drEmployeeShift["EmployeeName"].ToString();
            drEmployeeShift.Close();
            return objEmployeeShift;
        }

    }
}
