/*
 * Resets the inherited OleDb connection reference to null and the connection string to empty.
 */
using System.Data.OleDb;
using eTimeMate;

namespace eTimeMate_Library.Data_Access_Layler
{
    public class DatabaseSettingsManagement : DatabaseGlobal
    {

        public void SaveDatabaseSettings()
        {
            objOleDbConnection = null;
            ConnectionString = "";
        }
    }
}
