/*
 * Writes message log rows and later updates their success flag, building SQL text and running it
 * through the helpers inherited from DatabaseGlobal.
 */
using System;
using System.Data.OleDb;
using eTimeMate;
using eTimeMate_Library.ClassObj;

namespace eTimeMate_Library.Data_Access_Layler
{
    public class MessageLogManagement : DatabaseGlobal
    {
        public void AddMessageLog(string EmployeeCode, string LogDate, string MessageText,string Status, int IsSuccess, string SMSLogMobileNumber)
        {
            // DownloadDate is the local time at the moment of the call, written as a yyyy-MM-dd
            // HH:mm:ss literal inside # delimiters. LogDate is inserted as quoted text, exactly as
            // passed in. String values are escaped; the IsSuccess integer is concatenated
            // directly.
            string sqlQuery = "Insert into MessageLogs(DownloadDate,EmployeeCode,LogDate,MessageText,Status,IsSuccess,SMSLogMobileNumber) values(#" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "#,'" + EscapeSql(EmployeeCode) + "','" + EscapeSql(LogDate) + "','" + EscapeSql(MessageText) + "','" + EscapeSql(Status) + "'," + IsSuccess + ",'" + EscapeSql(SMSLogMobileNumber) + "')";
            eTime_ExecuteNonQuery(sqlQuery);
        }
        
        public void UpdateMessageLog(string MessageLogId, int IsSuccess)
        {
            // MessageLogId is parsed with Convert.ToInt64 before the SQL is built. Non-numeric
            // text therefore throws FormatException, and no statement runs.
            string sqlQuery = "Update MessageLogs set IsSuccess=" + IsSuccess + " where MessageLogId=" + Convert.ToInt64(MessageLogId);
            eTime_ExecuteNonQuery(sqlQuery);
        }

        /// <summary>
        /// Null becomes an empty string, and each single quote is doubled so the value stays inside
        /// its SQL literal.
        /// </summary>
        private static string EscapeSql(string Value)
        {
            return Value == null ? "" : Value.Replace("'", "''");
        }
    }
}
