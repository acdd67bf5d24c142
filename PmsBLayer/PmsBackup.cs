/*
 * Backs up and restores the application database and keeps settings in the current user's registry
 * under Software\PMSVersion. Backup removes any old file and delegates to
 * PmsData.BackupAndRestore. Restore uses an SMO Restore on PmsConnection's connection string to
 * replace the database that connection names. RegistrySettings can write and read a value, while
 * getBackupPath only reads one.
 */
namespace PmsBLayer
{
    using System.Data;
    using SqlConnection = MySqlConnector.MySqlConnection;
    using SqlCommand = MySqlConnector.MySqlCommand;
    using SqlDataAdapter = MySqlConnector.MySqlDataAdapter;
    using SqlParameter = MySqlConnector.MySqlParameter;
    using SqlException = MySqlConnector.MySqlException;
    using SqlDbType = MySqlConnector.MySqlDbType;
    using Microsoft.SqlServer.Management.Smo;
    using Microsoft.SqlServer.Management.Common;
    using System.Windows.Forms;

    public class PmsBackup
    {
        #region properties

        #endregion

        #region Methods

        public static bool Backup( string fileName)
        {
            bool flgStatus = false;
            try
            {

                // The old file is removed first so the backup writes a fresh file.
                if (System.IO.File.Exists(fileName))
                    System.IO.File.Delete(fileName);

                int intStatus = PmsData.BackupAndRestore("Backup", fileName, string.Empty);
                // Only a result of exactly -1 counts as success; any other value, or an exception,
                // yields false.
                if (intStatus == -1) flgStatus = true;
                return flgStatus;
            }
            catch (System.Exception)
            {
                flgStatus = false;
                return flgStatus;
            }
        }
        public static bool Restore( string fileName)
        {
            bool flgStatus = false;
            string connectionstr = PmsConnection.getConnectionString();
            using (SqlConnection sqlCon = new SqlConnection(connectionstr))
            {
                sqlCon.Open();
                // The database name is captured before switching to master, so the restore targets
                // the original database while this connection no longer holds it open.
                string databaseName = sqlCon.Database;
                sqlCon.ChangeDatabase("master");
                ServerConnection srvCon = new ServerConnection(sqlCon);
                Server sqlSrv = new Server(srvCon);
                BackupDeviceItem bkpDevItem = new BackupDeviceItem(fileName, DeviceType.File);
                Restore sqlRes = new Restore();
                sqlRes.Devices.Add(bkpDevItem);
                // NoRecovery = false leaves the database usable after the restore, and
                // ReplaceDatabase lets it overwrite the existing database.
                sqlRes.NoRecovery = false;
                sqlRes.ReplaceDatabase = true;
                sqlRes.Database = databaseName;
                try
                {
                    sqlRes.SqlRestore(sqlSrv);
                    flgStatus = true;
                }
                catch (System.Exception ex)
                {
                    // Restore failures are shown and returned as false; errors from Open or the
                    // setup lines above the try are not caught here and reach the caller.
                    System.Windows.Forms.MessageBox.Show(ex.Message);
                    flgStatus = false;
                }
                return flgStatus;
            }
        }
        #endregion

        #region Events

        #endregion


        /// <summary>
        /// When PMSVersion is absent, the key is created, Value is written even if empty, and that
        /// value is read back. When it exists, a non-empty Value is written and then read. An empty
        /// Value only reads, returning "" if valueName is unset. So passing string.Empty makes this
        /// a pure read.
        /// </summary>
        public static string RegistrySettings(string valueName,string Value)
        {

            {
            
                string result = string.Empty;
                Microsoft.Win32.RegistryKey regKey_Software = Microsoft.Win32.Registry.CurrentUser.OpenSubKey("Software", true);
                // This key is opened read-only, so writes below reopen it through CreateSubKey,
                // which returns the existing key with write access.
                Microsoft.Win32.RegistryKey regAppKey = regKey_Software.OpenSubKey("PMSVersion");
                if (regAppKey == null)
                {

                    regAppKey = regKey_Software.CreateSubKey("PMSVersion");
                    regAppKey.SetValue(valueName, Value);
                    if (regAppKey != null)
                    {
                        result = regAppKey.GetValue(valueName).ToString();
                        return result;
                    }
                }
                else
                {
                    if (Value != string.Empty)
                    {
                        regAppKey = regKey_Software.CreateSubKey("PMSVersion");
                        regAppKey.SetValue(valueName, Value);
                    }
                    result = regAppKey.GetValue(valueName, string.Empty).ToString();

                    return result;
                }
               

                return result;

            }

        }

        /// <summary>
        /// Returns "" when the PMSVersion key or the named value is absent, and never writes.
        /// </summary>
        public static string getBackupPath(string valueName)
        {
            string value = string.Empty;

            Microsoft.Win32.RegistryKey regKey_Software = Microsoft.Win32.Registry.CurrentUser.OpenSubKey("Software", true);
            Microsoft.Win32.RegistryKey regAppKey = regKey_Software.OpenSubKey("PMSVersion");
            if (regAppKey == null || regAppKey.GetValue(valueName) == null)
            {
                return string.Empty;
            }
            else
                return regAppKey.GetValue(valueName).ToString();
        }
    }
}
