/*
 * Sets up the local database when the DebugMode app setting is exactly "No". If the .mdf under the
 * user's application-data Pms folder is missing, a staged copy from pms_temp is copied into place.
 * If it already exists, the current schema version is read through PmsData.GetItems("GetVersion")
 * and passed to IsNewDBVersion. IsNewDBVersion runs each numbered PMSScript_ .sql file newer than
 * that version through PmsConnection.RunScript and records each successful script's version with
 * PmsData.InsertItem.
 */
namespace PmsBLayer
{
    using System;
    using SqlConnection = MySqlConnector.MySqlConnection;
    using SqlCommand = MySqlConnector.MySqlCommand;
    using SqlDataAdapter = MySqlConnector.MySqlDataAdapter;
    using SqlParameter = MySqlConnector.MySqlParameter;
    using SqlException = MySqlConnector.MySqlException;
    using SqlDbType = MySqlConnector.MySqlDbType;
    using System.Data;
    using System.Configuration;
    using System.Windows.Forms;
    using System.IO;
    using System.Security.Cryptography;

    public class DBUtility
    {
        #region Variables
        private SqlConnection sqlCon = new SqlConnection();
        private SqlCommand sqlCmd = new SqlCommand();
        #endregion

        #region Methods
        /// <summary>
        /// Returns true only when DebugMode is present and equals "No" with that exact casing; a
        /// missing or empty setting, or any other value such as "Yes" or "no", returns false, and
        /// CreateDB then does nothing.
        /// </summary>
        private static bool verifyDataBase()
        {
            if (!string.IsNullOrEmpty(ConfigurationSettings.AppSettings["DebugMode"]))
            {
                if (ConfigurationSettings.AppSettings["DebugMode"] == "No")
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Create database from the PMSDatabase.mdf file
        /// </summary>
        public static void CreateDB()
        {
            if (verifyDataBase())
            {
                // File.Copy below needs the Pms folder to exist already; it is not created here.
                string databaseFileName = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData) + @"\Pms\PMSDataBase.mdf";
                string sourceFileName = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData) + @"\pms_temp\PMSDatabase.mdf";

                //check whether the database file exists
                if (!File.Exists(databaseFileName))
                {
                    // if database file not available check for source file
                    if (File.Exists(sourceFileName))
                    {
                        // if source file available copy it to the database file
                        File.Copy(sourceFileName, databaseFileName);
                        // After a fresh copy the method returns without a version check, so
                        // upgrade scripts wait for the next call; if neither file exists nothing
                        // happens at all.
                        return;
                    }

                }
                else
                {
                    // if file is exists no need to restore
                    // but evertime check for dbversions
                    string dbVersion = string.Empty;
                    // Only the first column of the first row is used as the version; an empty
                    // table leaves dbVersion empty, which IsNewDBVersion treats as nothing to run.
                    using (DataTable dt = PmsData.GetItems("GetVersion"))
                    {
                        if (dt.Rows.Count > 0)
                        {
                            dbVersion = dt.Rows[0].ItemArray[0].ToString();
                        }
                    }
                    // The result is ignored, and IsNewDBVersion returns false on every path
                    // anyway.
                    IsNewDBVersion(dbVersion);
                }
            }
        }

        /// <summary>
        /// Scans PMSData\Script for upgrade files. Any exception is swallowed, which ends the scan
        /// with the remaining scripts unrun; causes include a non-numeric version, a missing
        /// folder, or a failure during a script run.
        /// </summary>
        private static bool IsNewDBVersion(string dbVersion)
        {
            string folderPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData) + @"\PMSData\Script";
            int intDBVersion = 0;
            if (!string.IsNullOrEmpty(dbVersion))
            {
                try
                {
                    // int.Parse throws on text such as "1.2", which lands in the catch below; a
                    // version of 0 skips every script.
                    intDBVersion = int.Parse(dbVersion);
                    if (intDBVersion != 0)
                    {
                        // intDBVersion is never raised as scripts run, so each file is compared
                        // with the starting version. Example: with a database at 5 and files
                        // PMSScript_4, PMSScript_6 and PMSScript_7, only 6 and 7 run, in the order
                        // GetFiles returns them.
                        string[] fileEntries = System.IO.Directory.GetFiles(folderPath, "*.sql");
                        foreach (string scriptPath in fileEntries)
                        {
                            if (scriptPath != null)
                            {

                                string file = System.IO.Path.GetFileName(scriptPath);

                                // Strips ".sql" wherever it occurs, so "PMSScript_7.sql" becomes
                                // "PMSScript_7".
                                string fileName = file.Replace(".sql", string.Empty);
                                // Contains allows the prefix anywhere in the name;
                                // "old_PMSScript_8" becomes "old_8" below, fails TryParse and is
                                // skipped.
                                if (fileName.Contains("PMSScript_"))
                                {
                                    string versions = fileName.Replace("PMSScript_", string.Empty);

                                    int newScriptversion = 0;
                                    // A non-numeric suffix such as "7a" is skipped silently.
                                    if (int.TryParse(versions, out newScriptversion))
                                    {
                                        // Every script newer than the database runs; its
                                        // version is recorded only when the script succeeded.
                                        if (intDBVersion < newScriptversion)
                                        {
                                            if (PmsConnection.RunScript(scriptPath))
                                            {
                                                PmsData.InsertItem(Module.Version, newScriptversion.ToString());
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception) { }
            }
            return false;
        }
        #endregion
    }
}
