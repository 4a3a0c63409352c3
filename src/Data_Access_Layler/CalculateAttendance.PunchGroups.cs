/*
 * Helpers for grouping attendance rows by employee and log date, then keeping one row from each
 * group.
 */
using System;
using System.Data;
using System.Linq;
using System.Data.SqlClient;
using System.Windows.Forms;
using System.Management;
using eTimeMate;
using System.Web;

namespace eTimeMate_Library.Data_Access_Layler
{
    public partial class CalculateAttendance : DatabaseGlobal
    {
        /// <summary>
        /// The anonymous key compares by value, so rows sharing EmployeeId and LogDate yield equal
        /// keys; Field&lt;int&gt; throws if either column is DBNull.
        /// </summary>
        private static object GetEmployeeDateKey(DataRow row) { return new { EmployeeId = row.Field<int>("EmployeeId"), LogDate = row.Field<DateTime>("LogDate") }; }
        /// <summary>
        /// Keeps the first row of the group in its existing order.
        /// </summary>
        private static DataRow FirstOfGroup(IGrouping<object, DataRow> g) { return g.First(); }
    }
}
