/*
 * Reads, saves and deletes rows of the CustomizeStatusCode table, each of which maps a main status
 * code to a custom code. All SQL is built as text, with every string value passed through
 * EscapeSql before being placed in quotes.
 */
using System;
using System.Data;
using eTimeMate_Library.ClassObj;
using System.Data.OleDb;
using eTimeMate;
using Microsoft.Win32;
using System.Management;
using System.Net.NetworkInformation;

namespace eTimeMate_Library.Data_Access_Layler
{
    public class CustomizeStatusCodeManagement : DatabaseGlobal
    {
        /// <summary>
        /// Returns every mapping row with just its two code columns, in whatever order the database
        /// supplies.
        /// </summary>
        public DataTable getCustomizeStatusCode()
        {
            DataTable Data = new DataTable();

            string sqlQuery = "SELECT MainStatusCode,CustomStatusCode FROM CustomizeStatusCode";

            eTime_FillDataTable(sqlQuery, "", Data);

            return Data;
        }

        /// <summary>
        /// Acts as an upsert. It counts the rows that already have this main code, updates them if
        /// there are any, and inserts one new row otherwise. A count of 2 or more updates all of
        /// those rows at once.
        /// </summary>
        public void UpdateStatusCode(string MainStatusCode, string CustomStatusCode)
        {
            string sqlQuery = "SELECT Count(*) FROM CustomizeStatusCode where MainStatusCode='" + EscapeSql(MainStatusCode) + "'";

            int CountStatus = Convert.ToInt16(base.eTime_ExecuteScalar(sqlQuery));

            if (CountStatus > 0)
            {
                sqlQuery = "Update CustomizeStatusCode set CustomStatusCode='" + EscapeSql(CustomStatusCode) + "' where MainStatusCode='" + EscapeSql(MainStatusCode) + "'";
            }
            else
            {
                sqlQuery = "insert into CustomizeStatusCode(CustomStatusCode,MainStatusCode) values('" + EscapeSql(CustomStatusCode) + "','" + EscapeSql(MainStatusCode) + "')";
            }
            eTime_ExecuteNonQuery(sqlQuery);
        }


        /// <summary>
        /// Removes every row whose main code matches; if no row matches, nothing changes.
        /// </summary>
        public void DeleteCustomizeStatusCode(string MainStatusCode)
        {
            string sqlQuery = "Delete FROM CustomizeStatusCode where MainStatusCode='" + EscapeSql(MainStatusCode) + "'";
            eTime_ExecuteNonQuery(sqlQuery);           
        }

        /// <summary>
        /// Turns null into an empty string and doubles single quotes, so that O'Neil is written as
        /// 'O''Neil' inside the SQL literal.
        /// </summary>
        private static string EscapeSql(string Value)
        {
            return Value == null ? "" : Value.Replace("'", "''");
        }
    }
}
