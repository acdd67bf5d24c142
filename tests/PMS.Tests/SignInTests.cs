/*
 * Drives sign-in, doctor accounts, password change, the main window, the welcome page, the about
 * box and mail sending against the live database. Doctors are stored through PmsData or the forms
 * and found again by user name. The signed-in account lives in the AccountData singleton, which
 * every test shares and several set directly. Registry values the program writes are saved before
 * a test and written back after. The mail test runs a small SMTP responder on a loopback socket
 * and checks what reached it.
 */
using System;
using System.Data;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using MySqlConnector;
using PmsBLayer;
using Xunit;

namespace PMS.Tests
{
    public class SignInTests
    {
        /// <summary>
        /// Ticks taken when the class loads, shared by every test in the run. Each test adds its
        /// own prefix, e.g. "first", so user names differ between tests and between runs.
        /// </summary>
        private static string unique = DateTime.Now.Ticks.ToString();

        private static void Fill(Form form, string field, string text)
        {
            FormDriver.Get<Control>(form, field).Text = text;
        }

        private static void Click(Form form, string button)
        {
            FormDriver.Get<Button>(form, button).PerformClick();
        }

        private static void FillDoctor(Form form, string first, string last, string email, string user, string password)
        {
            Fill(form, "txtFirstName", first);
            Fill(form, "txtLastName", last);
            Fill(form, "txtEmail", email);
            Fill(form, "txtUserName", user);
            Fill(form, "txtPassword", password);
        }

        /// <summary>
        /// Lists doctors through FindDoctor with an empty search, then loads each by id and
        /// compares its user name, one query per doctor. Returns null when none matches.
        /// </summary>
        private static string DoctorId(string user)
        {
            foreach (DataRow row in PmsData.FindDoctor("FirstName", string.Empty, string.Empty).Rows)
            {
                if (PmsData.GetDoctorById(row[0].ToString()).Rows[0]["UserName"].ToString() == user)
                {
                    return row[0].ToString();
                }
            }
            return null;
        }

        /// <summary>
        /// Runs one sign-in on a fresh form and reports whether it closed with OK. DialogResult is
        /// read before Dispose; the messages shown come back through boxes.
        /// </summary>
        private static bool SignIn(string user, string password, Mode mode, out System.Collections.Generic.List<string> boxes)
        {
            bool ok = false;
            boxes = FormDriver.Run(() =>
            {
                PmsLogIn logIn = new PmsLogIn(string.Empty, mode);
                logIn.Show();
                Fill(logIn, "txtUserName", user);
                Fill(logIn, "txtPassword", password);
                Click(logIn, "btnLogIn");
                ok = logIn.DialogResult == DialogResult.OK;
                logIn.Dispose();
            });
            return ok;
        }

        [Fact]
        public void FirstRunCreatesTheAdminWhoThenSignsIn()
        {
            // Emptying the Doctor table directly makes this a first run, so the sign-in asks for
            // the first account through a dialog.
            using (MySqlConnection conn = new MySqlConnection(PmsConnection.getConnectionString()))
            {
                conn.Open();
                new MySqlCommand("DELETE FROM Doctor", conn).ExecuteNonQuery();
            }
            string user = "first" + unique;
            // Fills that dialog with an empty e-mail and saves; the new account uses the same user
            // name and password as the sign-in.
            FormDriver.OnDialog = dialog =>
            {
                FillDoctor(dialog, "Nadia", "Karam", string.Empty, user, "pw1");
                Click(dialog, "btnSave");
            };
            System.Collections.Generic.List<string> boxes;
            Assert.True(SignIn(user, "pw1", Mode.New, out boxes));

            // The only message is the added notice; the sign-in then succeeds without a refusal.
            Assert.Equal(new[] { PMSMessage.AddedSuccessfully }, boxes);
            // The first account is made Admin and becomes the signed-in one.
            Assert.Equal("Admin", AccountData.GetInstance().Status);
            Assert.Equal("Nadia", AccountData.GetInstance().FirstName);
            Assert.Equal(DoctorId(user), AccountData.GetInstance().Id);
        }

        [Fact]
        public void WrongPasswordOrEmptyFieldIsRefused()
        {
            System.Collections.Generic.List<string> boxes;
            // An unknown user gives the invalid message; an empty password gives the empty-fields
            // message.
            Assert.False(SignIn("nobody" + unique, "bad", Mode.New, out boxes));
            Assert.Equal(new[] { "Invalid user name or password" }, boxes);
            Assert.False(SignIn("nobody" + unique, string.Empty, Mode.New, out boxes));
            Assert.Equal(new[] { PMSMessage.EnterAll }, boxes);
        }

        [Fact]
        public void AddDoctorChecksTheFieldsThenSavesAndFindDoctorEditsIt()
        {
            string user = "omar" + unique;
            System.Collections.Generic.List<string> boxes = FormDriver.Run(() =>
            {
                DoctorProfile profile = new DoctorProfile(string.Empty, Mode.New);
                profile.Show();
                // Three saves: empty last name, then an e-mail without a top-level domain, then
                // valid data, each with its own message.
                FillDoctor(profile, "Omar", string.Empty, "omar@north.org", user, "pw2");
                Click(profile, "btnSave");
                FillDoctor(profile, "Omar", "Saleh", "omar@north", user, "pw2");
                Click(profile, "btnSave");
                FillDoctor(profile, "Omar", "Saleh", "omar@north.org", user, "pw2");
                Click(profile, "btnSave");
            });
            Assert.Equal(new[] { PMSMessage.EnterAll, "Please enter a valid e-mail", PMSMessage.AddedSuccessfully }, boxes);
            string id = DoctorId(user);
            // Doctors added from this form get Normal status.
            Assert.Equal("Normal", PmsData.GetDoctorById(id).Rows[0]["Status"].ToString());

            // Admin status is set before the search. The dialog opened from the grid must show the
            // saved last name, and it saves a new mobile.
            AccountData.GetInstance().Status = "Admin";
            FormDriver.OnDialog = dialog =>
            {
                Assert.Equal("Saleh", FormDriver.Get<TextBox>(dialog, "txtLastName").Text);
                Fill(dialog, "txtMobile", "0559876543");
                Click(dialog, "btnSave");
            };
            boxes = FormDriver.Run(() =>
            {
                SearchDoctor search = new SearchDoctor();
                search.Show();
                FormDriver.Get<RadioButton>(search, "rbLastName").Checked = true;
                // Last-name search on the prefix "Sal"; the loop walks rows until column 0 holds
                // the new doctor's id.
                Fill(search, "txtName", "Sal");
                DataGridView grid = FormDriver.Get<DataGridView>(search, "dGridDoctor");
                int row = 0;
                while (grid[0, row].Value.ToString() != id)
                {
                    row++;
                }
                // Calls the grid's protected click handler on column 1 of that row, which opens
                // the dialog handled above.
                grid.GetType().GetMethod("OnCellClick", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                    .Invoke(grid, new object[] { new DataGridViewCellEventArgs(1, row) });
                search.Dispose();
            });
            Assert.Equal(new[] { PMSMessage.UpdatedSuccessfully }, boxes);
            Assert.Equal("0559876543", PmsData.GetDoctorById(id).Rows[0]["Mobile"].ToString());
        }

        [Fact]
        public void ChangePasswordNeedsTheCurrentOne()
        {
            string user = "pw" + unique;
            PmsData.InsertDoctor("Lina", "Aziz", string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, user, "old", "Normal");
            // The form changes the password of the account whose Id is set here.
            AccountData.GetInstance().Id = DoctorId(user);
            System.Collections.Generic.List<string> boxes = FormDriver.Run(() =>
            {
                Change_Password change = new Change_Password();
                change.Show();
                Fill(change, "txtCurrent", "wrong");
                Fill(change, "txtNew", "new");
                Click(change, "btnSave");
                // The second save keeps "new" from the first attempt and only corrects the current
                // password.
                Fill(change, "txtCurrent", "old");
                Click(change, "btnSave");
            });
            Assert.Equal(new[] { "The current password is wrong", PMSMessage.UpdatedSuccessfully }, boxes);
            // CheckPassword returns a row only for the matching password: one for the new, none
            // for the old.
            Assert.Equal(1, PmsData.CheckPassword("new", user).Rows.Count);
            Assert.Equal(0, PmsData.CheckPassword("old", user).Rows.Count);
        }

        [Fact]
        public void MainAppliesTheStatusAndSignInAfterTraySignOutShowsItWithTheNewRights()
        {
            string user = "back" + unique;
            PmsData.InsertDoctor("Sami", "Nour", string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, user, "pw3", "Admin");
            // Normal status keeps the admin items disabled before the form shows.
            AccountData.GetInstance().Status = "Normal";
            // The sign out backs up to the file kept in the registry: a file of the test's own, then put back.
            Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.CurrentUser.CreateSubKey("Software\\PMSVersion");
            object kept = key.GetValue("PMS");
            string file = Path.Combine(Path.GetTempPath(), "pms-signout-" + unique + ".bak");
            // kept is written back after the test; a value that was absent comes back as an empty
            // string.
            key.SetValue("PMS", file);
            // After sign-out, the login dialog signs in as the Admin doctor stored above.
            FormDriver.OnDialog = logIn =>
            {
                Fill(logIn, "txtUserName", user);
                Fill(logIn, "txtPassword", "pw3");
                Click(logIn, "btnLogIn");
            };
            FormDriver.Run(() =>
            {
                Main main = new Main();
                string[] items = { "mnuItemAddDoctor", "toolBtnNewDoctor", "settingsToolStripMenuItem" };
                Assert.All(items, item => Assert.False(FormDriver.Get<ToolStripItem>(main, item).Enabled));
                main.Show();
                // The Yes passed to Run answers the sign-out question. The main form stays
                // visible, and its admin items follow the new Admin status.
                FormDriver.Get<ToolStripMenuItem>(main, "logOutToolStripMenuItem").PerformClick();
                Assert.True(main.Visible);
                Assert.All(items, item => Assert.True(FormDriver.Get<ToolStripItem>(main, item).Enabled));
                main.Dispose();
            }, DialogResult.Yes);
            key.SetValue("PMS", kept ?? string.Empty);
            // File.Delete does nothing if the backup was never written.
            File.Delete(file);
        }

        [Fact]
        public void WelcomeTabListsRecentPatientsAndOpensThemInTabs()
        {
            string mrn = "W" + unique;
            // The recent patients are the program's own registry values: they are put back after.
            Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.CurrentUser.CreateSubKey("software\\Test1");
            object[] recent = new object[5];
            for (int i = 0; i < 5; i++)
            {
                recent[i] = key.GetValue("AmbiTest" + (i + 1));
            }
            // Records the MRN as a recent patient, so the welcome page shows a link tagged with
            // it.
            PmsData.RecentFiles(mrn);
            AccountData.GetInstance().Status = "Normal";
            FormDriver.Run(() =>
            {
                Main main = new Main();
                Crownwood.Magic.Controls.TabControl tabs = FormDriver.Get<Crownwood.Magic.Controls.TabControl>(main, "tabControl1");
                WelcomePage welcome = FormDriver.Get<WelcomePage>(main, "welcomePage");
                LinkLabel link = null;
                // Keeps the last control in the recent panel whose Tag equals the MRN.
                foreach (Control control in FormDriver.Get<Control>(welcome, "pnlRecent").Controls)
                {
                    if ((string)control.Tag == mrn)
                    {
                        link = (LinkLabel)control;
                    }
                }
                // Calls the link's protected click handler directly.
                link.GetType().GetMethod("OnLinkClicked", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                    .Invoke(link, new object[] { new LinkLabelLinkClickedEventArgs(link.Links[0]) });
                // The welcome tab plus one tab for the patient, selected and tagged with the MRN.
                Assert.Equal(2, tabs.TabPages.Count);
                Assert.Equal(mrn, tabs.SelectedTab.Tag);
                Assert.Contains(mrn, AccountData.GetInstance().OpenMRN);
                main.Dispose();
            });
            // OpenMRN lives in the shared singleton, so the opened MRN is cleared for later tests.
            AccountData.GetInstance().OpenMRN.Clear();
            key = Microsoft.Win32.Registry.CurrentUser.CreateSubKey("software\\Test1");
            for (int i = 0; i < 5; i++)
            {
                if (recent[i] == null)
                {
                    key.DeleteValue("AmbiTest" + (i + 1), false);
                }
                else
                {
                    key.SetValue("AmbiTest" + (i + 1), recent[i]);
                }
            }
        }

        [Fact]
        public void AboutShowsTheProgramsNameAndVersion()
        {
            FormDriver.Run(() =>
            {
                AboutPMS about = new AboutPMS();
                Assert.Equal("Doctor PMS", FormDriver.Get<Label>(about, "lblName").Text);
                Assert.Equal("Version 1.0.0", FormDriver.Get<Label>(about, "lblVersion").Text);
                about.Dispose();
            });
        }

        [Fact]
        public void SendMailHandsTheMessageToTheSmtpServer()
        {
            // scripts/test.sh points the mail host that PMSMessage names at this machine.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 25);
            // Listens on port 25 of the loopback address for one client; the thread greets with
            // 220 and keeps every line it reads in received.
            listener.Start();
            string received = string.Empty;
            Thread server = new Thread(() =>
            {
                using (TcpClient client = listener.AcceptTcpClient())
                using (StreamReader reader = new StreamReader(client.GetStream()))
                using (StreamWriter writer = new StreamWriter(client.GetStream()))
                {
                    writer.AutoFlush = true;
                    writer.Write("220 localhost\r\n");
                    string line;
                    bool data = false;
                    while ((line = reader.ReadLine()) != null)
                    {
                        received += line + "\n";
                        // Inside the message body, each line is kept but gets no reply until a
                        // line holding only a dot, which is answered with 250.
                        if (data)
                        {
                            if (line == ".") { data = false; writer.Write("250 OK\r\n"); }
                            continue;
                        }
                        // The first four characters, upper-cased, pick the reply. "RCPT TO:<...>"
                        // gives RCPT and 250; DATA gives 354 and starts the body; QUIT gives 221
                        // and ends the loop.
                        string command = line.Length >= 4 ? line.Substring(0, 4).ToUpperInvariant() : line;
                        if (command == "DATA") { data = true; writer.Write("354 Go on\r\n"); }
                        else if (command == "QUIT") { writer.Write("221 Bye\r\n"); break; }
                        else writer.Write("250 OK\r\n");
                    }
                }
            });
            server.Start();

            string result = PMSMessage.SendMail("patient@clinic.org", "Your password is pw");

            // Waits up to ten seconds for the exchange to end, then stops listening; received is
            // read only after this.
            server.Join(10000);
            listener.Stop();
            // The text SendMail returns for a completed send.
            Assert.Equal("Mail Send", result);
            Assert.Contains("RCPT TO:<patient@clinic.org>", received);
            Assert.Contains("Your password is pw", received);
        }
    }
}
