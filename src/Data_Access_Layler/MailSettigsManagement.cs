/*
 * Reads and writes settings tables through helpers inherited from DatabaseGlobal. The update
 * method builds a command text from a table name and a hashtable of column values, then executes
 * it. The two readers each run a select over a whole table and copy the first row's columns into a
 * settings object. Flag columns are converted to Int16 and the other columns to strings. Each
 * reader closes its data reader before returning the object.
 */
using System;
using System.Linq;
using eTimeMate_Library.Data_Access_Layler;
using eTimeMate;
using System.Data.OleDb;
using eTimeMate_Library.ClassObj;
namespace eTimeMate_Library.Data_Access_Layler
{
    /// <summary>
    /// This class is used for manipulate  MailSetting
    /// </summary>
    public class MailSettigsManagement:DatabaseGlobal
    {
        /// <summary>
        /// This method used for update the setting
        /// </summary>
        /// <param name="objHashtable">This object have the MailSetting Info</param>        
        /// <returns>It returns string if every thing is fine then return Save Successfully</returns>
        /// <remarks></remarks>
        public string UpdateMailSettings(System.Collections.Hashtable objHashtable, string TableName)
        {

            // An empty string goes in the argument slot where VacancyManagement passes its filter
            // expression. The fixed success message is returned whenever the execute call returns
            // without throwing.
            string CommandText = generateUpdateCommand(TableName, objHashtable, "");
            eTime_ExecuteNonQuery(CommandText);
            return "Details Updated Successfully.";
        }

        public DeviceSettings GetDeviceSettingsDetails()
        {
            
                        DeviceSettings objDeviceSettings = new DeviceSettings();

                        string CommandText = "select * from DeviceSettings";
                        OleDbDataReader dr;
                        dr = eTime_ExecuteReader(CommandText);
                        // Only the first row is used, and the method expects the table to hold at
                        // least one row.
                        dr.Read();
                        // Convert.ToInt16 throws InvalidCastException on a DBNull value, so these
                        // numeric columns need values in that row.
                        objDeviceSettings.IsAutoDownLoading = Convert.ToInt16(dr["IsAutoDownLoading"]);
                        objDeviceSettings.IsAutoClearLogs = Convert.ToInt16(dr["IsAutoClearLogs"]);
                        objDeviceSettings.IsDownLoadingFromBegining = Convert.ToInt16(dr["IsDownLoadingFromBegining"]);
                        objDeviceSettings.DownloadInterval = Convert.ToInt16(dr["DownloadInterval"]);
                        // ToString turns a DBNull column into an empty string instead of throwing.
                        objDeviceSettings.CheckedDeviceIds = dr["CheckedDeviceIds"].ToString();

                        dr.Close();
                        return objDeviceSettings;
                    

        }




        public MasterDetail GetMasterSettingsDetails()
        {

            MasterDetail objMasterDetail = new MasterDetail();

            string CommandText = "select * from MasterSettings";
            OleDbDataReader dr;
            dr = eTime_ExecuteReader(CommandText);
            dr.Read();
            objMasterDetail.IsDeviceCodeSame = Convert.ToInt16(dr["IsDeviceCodeSame"]);
            objMasterDetail.IsFixedShift = Convert.ToInt16(dr["IsFixedShift"]);
            // Text columns go through ToString, so a NULL time, key or version arrives as an empty
            // string. The Int16 flags read above still need non-null values.
            objMasterDetail.ShiftBeginTime = dr["ShiftBeginTime"].ToString();
            objMasterDetail.ShiftEndTime = dr["ShiftEndTime"].ToString();
            objMasterDetail.AttendanceYearStartOn = dr["AttendanceYearStartOn"].ToString();
            objMasterDetail.PunchBeginDuration = dr["PunchBeginDuration"].ToString();
            objMasterDetail.MinDiffBetweenTwoPunch = dr["MinDiffBetweenTwoPunch"].ToString();
            objMasterDetail.IsAutoShift = Convert.ToInt16(dr["IsAutoShift"]);
            objMasterDetail.LiecenceKey = dr["LiecenceKey"].ToString();
            objMasterDetail.Version = dr["Version"].ToString();

            dr.Close();
            return objMasterDetail;
        }
    }


}
