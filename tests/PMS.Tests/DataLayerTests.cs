/*
 * Runs against the live MySQL database through PmsData, PmsConnection and a direct MySqlConnector
 * reader. It checks a stored procedure round trip and the splitting of scripts at GO lines. It
 * also checks the update step, which runs each numbered script newer than the given database
 * version once. The update test writes script files into the application data folder and calls the
 * private DBUtility.IsNewDBVersion by reflection inside FormDriver, so its message boxes are
 * answered.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using MySqlConnector;
using PmsBLayer;
using Xunit;
using Module = PmsBLayer.Module;

namespace PMS.Tests
{
    public class DataLayerTests
    {
        [Fact]
        public void StoredProcedureCallReturnsTheRowsItWrote()
        {
            PmsData.InsertItem(Module.Version, "7");

            // One row holding the value just written is expected, whatever the table held before.
            using (DataTable dt = PmsData.GetItems("GetVersion"))
            {
                Assert.Equal(1, dt.Rows.Count);
                Assert.Equal("7", dt.Rows[0][0].ToString());
            }
        }

        [Fact]
        public void ScriptSplitsOnlyAtGoFollowedByCrLf()
        {
            // Only GO followed by CR LF splits, in either case. The text after the last GO is kept
            // as an empty final command. A script with LF-only line ends stays one command.
            string[] crlf = PmsConnection.ParseScriptToCommands("CREATE TABLE A (Id INT)\r\nGO\r\nCREATE TABLE B (Id INT)\r\ngo\r\n");
            string[] lf = PmsConnection.ParseScriptToCommands("CREATE TABLE A (Id INT)\nGO\nCREATE TABLE B (Id INT)\nGO\n");

            Assert.Equal(new[] { "CREATE TABLE A (Id INT)\r\n", "CREATE TABLE B (Id INT)\r\n", "" }, crlf);
            Assert.Single(lf);
        }

        /// <summary>
        /// Returns the first column of every row as text, with a null value giving the empty
        /// string.
        /// </summary>
        private static List<string> Column(string text)
        {
            List<string> values = new List<string>();
            using (MySqlConnection conn = new MySqlConnection(PmsConnection.getConnectionString()))
            {
                conn.Open();
                using (MySqlDataReader reader = new MySqlCommand(text, conn).ExecuteReader())
                {
                    while (reader.Read())
                    {
                        values.Add(reader[0].ToString());
                    }
                }
            }
            return values;
        }

        [Fact]
        public void StartRunsEachUpdateScriptNewerThanTheDatabaseOnceAndRecordsTheGoodOnes()
        {
            string folder = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\PMSData\Script";
            Directory.CreateDirectory(folder);
            foreach (int version in new[] { 1, 2, 3, 4 })
            {
                File.WriteAllText(folder + @"\PMSScript_" + version + ".sql", "CREATE TABLE IF NOT EXISTS ScriptRun (Version VARCHAR(20))\r\nGO\r\nINSERT INTO ScriptRun VALUES ('" + version + "')\r\n");
            }
            File.WriteAllText(folder + @"\PMSScript_5.sql", "not a statement\r\n");
            // Rows this run adds to Version have ids above this one. The table must already hold a
            // row, since MAX gives NULL and int.Parse fails on its empty text.
            int lastRow = Column("SELECT MAX(Id) FROM Version").Select(int.Parse).Single();

            try
            {
                // With "2" as the database version, scripts 1 and 2 are skipped and 3 and 4 run.
                // Script 5 fails, which gives the single message box.
                List<string> boxes = FormDriver.Run(() => typeof(DBUtility).GetMethod("IsNewDBVersion", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { "2" }));

                Assert.Single(boxes);
                Assert.Equal(new[] { "3", "4" }, Column("SELECT Version FROM ScriptRun ORDER BY Version"));
                Assert.Equal(new[] { "3", "4" }, Column("SELECT Version FROM Version WHERE Id > " + lastRow + " ORDER BY Version"));
                // The last good script is overwritten with the marker text, and the failing one is
                // left as it was.
                Assert.Equal("/**Updated**/", File.ReadAllText(folder + @"\PMSScript_4.sql"));
                Assert.Equal("not a statement\r\n", File.ReadAllText(folder + @"\PMSScript_5.sql"));
            }
            finally
            {
                // Only the script files are removed. The ScriptRun table and the added Version
                // rows stay in the database.
                foreach (int version in new[] { 1, 2, 3, 4, 5 })
                {
                    File.Delete(folder + @"\PMSScript_" + version + ".sql");
                }
            }
        }
    }
}
