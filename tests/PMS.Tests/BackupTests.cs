using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Win32;
using MySqlConnector;
using PmsBLayer;
using Xunit;

namespace PMS.Tests
{
    /// <summary>
    /// Each test puts back the backup file kept in the registry, which the program shares.
    /// </summary>
    public class BackupTests : IDisposable
    {
        /// <summary>
        /// Static, so every test in one run shares this value. Doctor names, user names and the
        /// file name built from it differ from those of other runs, so rows that earlier runs left
        /// in the database are not matched.
        /// </summary>
        private static string unique = DateTime.Now.Ticks.ToString();
        private string file = Path.Combine(Path.GetTempPath(), "pms-backup-" + unique + ".bak");
        /// <summary>
        /// Read each time xUnit constructs the class for a test, before the test changes it. It is
        /// null when no value is kept.
        /// </summary>
        private object kept = Registry.CurrentUser.CreateSubKey("Software\\PMSVersion").GetValue("PMS");

        public void Dispose()
        {
            // Registry SetValue rejects null, so a missing value is put back as the empty string.
            Registry.CurrentUser.CreateSubKey("Software\\PMSVersion").SetValue("PMS", kept ?? string.Empty);
            File.Delete(file);
        }

        /// <summary>
        /// Opens ManageBackup in the given mode, types the path, clicks OK and returns the texts of
        /// the message boxes shown. FormDriver answers those boxes, so they do not block the test.
        /// </summary>
        private static List<string> RunForm(Visibility visibility, string path)
        {
            return FormDriver.Run(() =>
            {
                ManageBackup form = new ManageBackup(visibility);
                form.Show();
                FormDriver.Get<TextBox>(form, "txtPath").Text = path;
                FormDriver.Get<Button>(form, "btnOk").PerformClick();
                form.Dispose();
            });
        }

        private static bool HasDoctor(string firstName)
        {
            foreach (DataRow row in PmsData.GetDoctors().Rows)
            {
                if (row["FirstName"].ToString() == firstName)
                {
                    return true;
                }
            }
            return false;
        }

        private static void Sql(string text)
        {
            using (MySqlConnection conn = new MySqlConnection(PmsConnection.getConnectionString()))
            {
                conn.Open();
                new MySqlCommand(text, conn).ExecuteNonQuery();
            }
        }

        /// <summary>
        /// The handlers are private. Each gets main as the sender and null as its event argument.
        /// </summary>
        private static void Invoke(Main main, string method)
        {
            typeof(Main).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(main, new object[] { main, null });
        }

        [Fact]
        public void BackupLocationKeepsTheFileAndBacksUpToIt()
        {
            // Inserted before the backup, so the written file must hold this doctor's quoted first
            // name.
            PmsData.InsertDoctor("Kept" + unique, "Backup", string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, "kept" + unique, "pw", "Normal");

            Assert.Equal(new[] { "The backup is written" }, RunForm(Visibility.ChangeBackup, file));

            // The path typed in the form becomes the kept value that getBackupPath reads back.
            Assert.Equal(file, PmsBackup.getBackupPath("PMS"));
            Assert.Contains("'Kept" + unique + "'", File.ReadAllText(file));
        }

        [Fact]
        public void RestoreBringsBackTheRowsOfTheBackup()
        {
            // The order matters. The backup is taken while Removed exists, then Added is inserted
            // and Removed deleted. The database now differs from the file both ways, and the
            // restore must undo both changes.
            PmsData.InsertDoctor("Removed" + unique, "Backup", string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, "removed" + unique, "pw", "Normal");
            RunForm(Visibility.ChangeBackup, file);
            PmsData.InsertDoctor("Added" + unique, "Backup", string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, "added" + unique, "pw", "Normal");
            Sql("DELETE FROM Doctor WHERE UserName = 'removed" + unique + "'");

            Assert.Equal(new[] { "The database is restored" }, RunForm(Visibility.Restore, file));

            Assert.False(HasDoctor("Added" + unique));
            Assert.True(HasDoctor("Removed" + unique));
        }

        [Fact]
        public void AFileThatIsNotABackupOrFailsHalfwayLeavesTheDatabaseAsItWas()
        {
            // The file lacks the "-- PMS backup" first line, so it is refused before its DELETE
            // runs.
            File.WriteAllText(file, "DELETE FROM Doctor;\n");
            PmsData.InsertDoctor("Stays" + unique, "Backup", string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, "stays" + unique, "pw", "Normal");

            Assert.Equal(new[] { file + " is not a backup file." }, RunForm(Visibility.Restore, file));
            Assert.True(HasDoctor("Stays" + unique));

            // The second line empties Doctor and the third fails. Because every line runs in one
            // transaction that is never committed, the delete does not stay. Only the count of
            // boxes is checked, since the error text comes from the database.
            File.WriteAllText(file, "-- PMS backup\nDELETE FROM `Doctor`;\nnot a statement\n");
            Assert.Single(RunForm(Visibility.Restore, file));
            Assert.True(HasDoctor("Stays" + unique));
        }

        [Fact]
        public void SignOutAndAnAdminClosingBackUpToTheKeptFile()
        {
            string user = "main" + unique;
            PmsData.InsertDoctor("Main" + unique, "Backup", string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, user, "pw", "Admin");
            // Both read the kept file as sign-out and closing do, also before any file was kept.
            Registry.CurrentUser.CreateSubKey("Software\\PMSVersion").DeleteValue("PMS", false);
            Assert.Equal(string.Empty, PmsBackup.RegistrySettings("PMS", string.Empty));
            PmsBackup.RegistrySettings("PMS", file);
            // The closing path is exercised as an Admin user.
            AccountData.GetInstance().Status = "Admin";
            bool signOutWrote = false;
            // Sign-out opens the log-in form, which lands here. The handler records whether
            // sign-out wrote the file, then deletes it so the check after closing sees a newly
            // written file. Finally it logs back in as the user inserted above.
            FormDriver.OnDialog = logIn =>
            {
                signOutWrote = File.Exists(file);
                File.Delete(file);
                FormDriver.Get<TextBox>(logIn, "txtUserName").Text = user;
                FormDriver.Get<TextBox>(logIn, "txtPassword").Text = "pw";
                FormDriver.Get<Button>(logIn, "btnLogIn").PerformClick();
            };
            FormDriver.Run(() =>
            {
                Main main = new Main();
                main.Show();
                Invoke(main, "logOutToolStripMenuItem_Click");
                Assert.False(File.Exists(file));
                Invoke(main, "Main_FormClosed");
            }, DialogResult.Yes, DialogResult.Yes);

            Assert.True(signOutWrote);
            // The file exists again after Main_FormClosed and starts with the backup marker.
            Assert.StartsWith("-- PMS backup", File.ReadAllText(file));
        }
    }
}
