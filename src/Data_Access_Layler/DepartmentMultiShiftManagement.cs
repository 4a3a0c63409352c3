/*
 * Maintains the MultiShiftDepartmentShift table through SQL strings run by the inherited
 * eTime_ExecuteNonQuery and eTime_ExecuteReader helpers. An assignment deletes any row for the
 * same department and date and then inserts one built from the hashtable, so repeated assignments
 * replace rather than pile up.
 */
#region "ReferNameSpaces"

using System;
using System.Data.Common;
using System.Data.OleDb;
using System.Collections;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Linq;
using System.Web.UI.HtmlControls;
using System.Windows.Forms;
using eTimeMate;
using eTimeMate_Library;
using eTimeMate_Library.Data_Access_Layler;
using eTimeMate_Library.ClassObj;

#endregion

namespace eTimeMate_Library.Data_Access_Layler
{
    public class DepartmentMultiShiftManagement : DatabaseGlobal
    {
        //Multi Shift Department
        public void AssignDepartmentMultiShift(Hashtable objHashtable,String FilterExpression)
        {
            string sConstr = "";
            int departmentId;
            // A DepartmentId that does not parse as an integer becomes 0, so the delete then
            // targets department 0.
            int.TryParse(objHashtable["DepartmentId"].ToString(), out departmentId);
            // Any '#' in the date is stripped before the value is wrapped in '#' marks, the
            // date-literal delimiter in Access/Jet SQL over OleDb.
            sConstr = "Delete from MultiShiftDepartmentShift where Shiftdate=#" + objHashtable["Shiftdate"].ToString().Replace("#", "") + "# and DepartmentId=" + departmentId.ToString() + "";
            eTime_ExecuteNonQuery(sConstr);
            
              // Runs after the delete, so the department and date are left with only the newly
              // inserted row.
              sConstr = generateInsertCommand("MultiShiftDepartmentShift", objHashtable);
             eTime_ExecuteNonQuery(sConstr);

        }

        public void DeleteDepartmentMultiShift(int MultiShiftDepartmentShiftId)
        {
            string sConstr = "";
            sConstr = "Delete from MultiShiftDepartmentShift where MultiShiftDepartmentShiftId=" + MultiShiftDepartmentShiftId.ToString() + "";
            eTime_ExecuteNonQuery(sConstr);
        }


        public MultiShiftDepartmentShift GetDepartmentMultiShiftDetails(int MultiShiftDepartmentShiftId)
        {
            MultiShiftDepartmentShift objTable = new MultiShiftDepartmentShift();
            string sConstr = "select * from MultiShiftDepartmentShift where MultiShiftDepartmentShiftId=" + MultiShiftDepartmentShiftId.ToString() + "";
            OleDbDataReader dbRead = eTime_ExecuteReader(sConstr);
            // Expects the id to match a row, because the column reads below run whether or not
            // Read found one.
            dbRead.Read();

            // Each value passes through its string form into Int16, so a null column or a number
            // outside -32768 to 32767 throws.
            objTable.MultiShiftId1=Convert.ToInt16(dbRead["MultiShiftId1"].ToString());
            objTable.MultiShiftId2=Convert.ToInt16(dbRead["MultiShiftId2"].ToString());
            objTable.MultiShiftId3=Convert.ToInt16(dbRead["MultiShiftId3"].ToString());
            objTable.MultiShiftId4=Convert.ToInt16(dbRead["MultiShiftId4"].ToString());
            objTable.MultiShiftId5=Convert.ToInt16(dbRead["MultiShiftId5"].ToString());
            objTable.MultiShiftId6=Convert.ToInt16(dbRead["MultiShiftId6"].ToString());
            objTable.MultiShiftId7=Convert.ToInt16(dbRead["MultiShiftId7"].ToString());
            objTable.MultiShiftId8=Convert.ToInt16(dbRead["MultiShiftId8"].ToString());
            objTable.MultiShiftId9=Convert.ToInt16(dbRead["MultiShiftId9"].ToString());
             objTable.DepartmentId=Convert.ToInt16(dbRead["DepartmentId"].ToString());
             objTable.Shiftdate=dbRead["Shiftdate"].ToString();

            dbRead.Close();
            return objTable;

        }



       
    }
}
