/*
 * Drives the patient forms (Patient_Profile, Search_Profile, PatientList, Main with its welcome
 * page) and ExcelWriter the way a user would. It then checks what they showed and what PmsData
 * reads back from the database. Each test creates its own patients through AddPatient, with Tag in
 * their first names, so searches and lookups hit only this run's rows. Form work runs inside
 * FormDriver.Run, whose returned messages are compared as a whole list, so both their count and
 * their order matter. Controls are reached by field name through Get, and handlers with no public
 * trigger are invoked by reflection.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Linq;
using PmsBLayer;
using Xunit;

namespace PMS.Tests
{
    /// <summary>
    /// Patients: the profile (new, by MRN, edit), the search by name, the patient list, opening a
    /// patient by MRN in Main, and the Excel export, each read back from the database.
    /// </summary>
    public class PatientTests
    {
        /// <summary>
        /// Set once when the class is first used, so every test in a run shares it. Substring(8)
        /// drops the first eight digits of the tick count and keeps the faster-changing rest: for
        /// example, ticks 638123456789012345 give "P6789012345".
        /// </summary>
        static readonly string Tag = "P" + DateTime.Now.Ticks.ToString().Substring(8);

        /// <summary>
        /// Reads a member of a form or control by its field name, such as "txtMrn", through
        /// FormDriver, so tests can reach controls by the names they have inside the form.
        /// </summary>
        static T Get<T>(object owner, string name)
        {
            return FormDriver.Get<T>(owner, name);
        }

        /// <summary>
        /// Inserts a patient directly through PmsData with the next generated MRN, the given names
        /// and status, and fixed values that other tests check later: date of birth 05/March/1990,
        /// gender Male and blood group O+. The insert must report exactly 1, and the MRN is
        /// returned so the caller can find the patient.
        /// </summary>
        static string AddPatient(string firstName, string lastName, string status = "Out Patient")
        {
            // The MRN is read before the insert, so the row is stored under the same value this
            // method returns.
            string mrn = PmsData.GenerateMRN().Rows[0][0].ToString();
            Assert.Equal(1, PmsData.InsertPatientProfile(mrn, firstName, lastName, "05/March/1990", "", "", "Single", "0", "0700000001", "", "",
                "", "", "Male", "O+", "", "", "", "", "", "", "", "", "", "", "", status, "Town", ""));
            return mrn;
        }

        static void Select(ComboBox combo, string text)
        {
            // FindStringExact gives -1 when no item matches the text exactly, and SelectedIndex -1
            // leaves nothing chosen. The assert below therefore stops the test, rather than
            // letting a form save with an empty choice.
            combo.SelectedIndex = combo.FindStringExact(text);
            Assert.NotEqual(-1, combo.SelectedIndex);
        }

        static void DoubleClickRow(DataGridView grid, string mrn)
        {
            // Single fails the test if no row, or more than one row, shows this MRN in its first
            // cell.
            int row = grid.Rows.Cast<DataGridViewRow>().Single(r => r.Cells[0].Value.ToString() == mrn).Index;
            // OnCellDoubleClick is protected, so it is invoked by reflection on column 1 of the
            // found row; this raises the grid's CellDoubleClick handlers as a user's double-click
            // would.
            typeof(DataGridView).GetMethod("OnCellDoubleClick", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(grid, new object[] { new DataGridViewCellEventArgs(1, row) });
        }

        [Fact]
        public void NewPatientIsSavedWithItsFieldsAndOpenedOnYes()
        {
            string mrn = null, openSession = null, age = null;
            // The country is stored by id, so Kenya's id is looked up first and then compared with
            // the saved Country column below.
            string kenya = PmsData.GetAllCountries().Select("Country = 'Kenya'")[0]["CountryId"].ToString();
            var messages = FormDriver.Run(() =>
            {
                using (Patient_Profile form = new Patient_Profile(string.Empty, Mode.New))
                {
                    form.Show();
                    mrn = Get<TextBox>(form, "txtMrn").Text;
                    // A new profile already shows the MRN that GenerateMRN gives at this moment,
                    // before anything is saved.
                    Assert.Equal(PmsData.GenerateMRN().Rows[0][0].ToString(), mrn);
                    Get<TextBox>(form, "txtFirstName").Text = "Nia" + Tag;
                    Get<TextBox>(form, "txtLastName").Text = "Achieng";
                    // Setting the birth date fills txtAge, which is read on the next line and
                    // later compared with PmsData.CalculateAge for the same date.
                    Get<DateTimePicker>(form, "dtpDob").Value = new DateTime(1984, 11, 2);
                    age = Get<TextBox>(form, "txtAge").Text;
                    Select(Get<ComboBox>(form, "cmbGender"), "Female");
                    Select(Get<ComboBox>(form, "cmbOccupation"), "Teacher");
                    Select(Get<ComboBox>(form, "cmbCountry"), "Kenya");
                    Select(Get<ComboBox>(form, "cmbStatus"), "In Patient");
                    Get<TextBox>(form, "txtEmail").Text = "nia@example.org";
                    Get<TextBox>(form, "txtEemail").Text = "otieno@example.org";
                    Get<TextBox>(form, "txtWard").Text = "B2";
                    Get<Button>(form, "btnSave").PerformClick();
                    // OpenSession is read before the using block disposes the form. The Yes passed
                    // to Run answers the "Open the patient now?" question, and the test expects
                    // that answer to leave the new MRN here.
                    openSession = form.OpenSession;
                }
            }, DialogResult.Yes);

            // Exactly one message, so the save raised no validation error before it asked.
            Assert.Equal(new[] { "Added Successfully. Open the patient " + mrn + " now?" }, messages);
            Assert.Equal(mrn, openSession);
            Assert.Equal(PmsData.CalculateAge(new DateTime(1984, 11, 2)).ToString(), age);
            DataRow row = PmsData.GetPatientById(mrn).Rows[0];
            Assert.Equal("Nia" + Tag, row["FirstName"]);
            Assert.Equal(new DateTime(1984, 11, 2), row["DOB"]);
            Assert.Equal("Female", row["Gender"]);
            // Compared as strings because the stored Country is the id, not the name.
            Assert.Equal(kenya, row["Country"].ToString());
            // The second e-mail field is saved to its own column, Eemail.
            Assert.Equal("otieno@example.org", row["Eemail"]);
            Assert.Equal("B2", row["Ward"]);
            Assert.Equal("In Patient", row["Status"]);
        }

        [Fact]
        public void NewPatientRefusesAnEmptyRequiredFieldAndABadEmail()
        {
            string mrn = null;
            var messages = FormDriver.Run(() =>
            {
                using (Patient_Profile form = new Patient_Profile(string.Empty, Mode.New))
                {
                    form.Show();
                    mrn = Get<TextBox>(form, "txtMrn").Text;
                    Get<TextBox>(form, "txtFirstName").Text = "Omar" + Tag;
                    Get<TextBox>(form, "txtLastName").Text = "Farah";
                    // First save: only the names are filled, and the form answers with
                    // PMSMessage.EnterAll.
                    Get<Button>(form, "btnSave").PerformClick();
                    Select(Get<ComboBox>(form, "cmbGender"), "Male");
                    // With gender now chosen, "omar@example" is still refused as an e-mail.
                    Get<TextBox>(form, "txtEmail").Text = "omar@example";
                    Get<Button>(form, "btnSave").PerformClick();
                    Get<TextBox>(form, "txtEmail").Text = "omar@example.org";
                    // Once the first e-mail is valid, the second field is checked too, and an
                    // address with no @ gives the same message.
                    Get<TextBox>(form, "txtEemail").Text = "farah.example.org";
                    Get<Button>(form, "btnSave").PerformClick();
                    // All three saves failed, so the form is still open and, as checked below, no
                    // row exists for its MRN.
                    Assert.True(form.Visible);
                }
            });

            Assert.Equal(new[] { PMSMessage.EnterAll, "Please enter a valid e-mail", "Please enter a valid e-mail" }, messages);
            Assert.Equal(0, PmsData.GetPatientById(mrn).Rows.Count);
        }

        [Fact]
        public void ByMrnLoadsAndSavesTheProfileAndTellsAnUnknownMrn()
        {
            string mrn = AddPatient("Lena" + Tag, "Berg");
            bool saveBeforeFind = true;
            string loadedName = null, editName = null;
            var messages = FormDriver.Run(() =>
            {
                // Search mode starts with an empty MRN and, as saveBeforeFind records, with Save
                // disabled.
                using (Patient_Profile form = new Patient_Profile(string.Empty, Mode.Search))
                {
                    form.Show();
                    saveBeforeFind = Get<Button>(form, "btnSave").Enabled;
                    Get<TextBox>(form, "txtMrn").Text = "no-such-mrn";
                    // An unknown MRN gives "Please enter valid MRN", and Save stays disabled.
                    Get<Button>(form, "btnFind").PerformClick();
                    Assert.False(Get<Button>(form, "btnSave").Enabled);
                    Get<TextBox>(form, "txtMrn").Text = mrn;
                    // Finding a real MRN loads its profile; the changed mobile number is then
                    // saved as an update, so the message is UpdatedSuccessfully.
                    Get<Button>(form, "btnFind").PerformClick();
                    loadedName = Get<TextBox>(form, "txtFirstName").Text;
                    Get<TextBox>(form, "txtMobile").Text = "0799999999";
                    Get<Button>(form, "btnSave").PerformClick();
                }
                // Edit mode loads the profile from the MRN it is given, with no Find step.
                // editName captures the first name, the gender from AddPatient and the mobile
                // number saved just above.
                using (Patient_Profile form = new Patient_Profile(mrn, Mode.Edit))
                {
                    form.Show();
                    editName = Get<TextBox>(form, "txtFirstName").Text + " " + Get<ComboBox>(form, "cmbGender").Text + " " + Get<TextBox>(form, "txtMobile").Text;
                    // The "+" list closed unchanged keeps the occupation chosen before it.
                    Select(Get<ComboBox>(form, "cmbOccupation"), "Teacher");
                    // The dialog opened by btnAddOccupation is closed untouched; the save after it
                    // must keep Teacher, as the OccupationId check shows.
                    FormDriver.OnDialog = dialog => dialog.Close();
                    Get<Button>(form, "btnAddOccupation").PerformClick();
                    Get<Button>(form, "btnSave").PerformClick();
                }
            });

            Assert.False(saveBeforeFind);
            // One update message per form, and no message for the successful find.
            Assert.Equal(new[] { "Please enter valid MRN", PMSMessage.UpdatedSuccessfully, PMSMessage.UpdatedSuccessfully }, messages);
            Assert.Equal("Lena" + Tag, loadedName);
            DataRow row = PmsData.GetPatientById(mrn).Rows[0];
            Assert.Equal(PmsData.GetItems("Occupation").Select("Occupation = 'Teacher'")[0]["OccupationId"].ToString(), row["OccupationId"].ToString());
            Assert.Equal("0799999999", row["Mobile"]);
            // Date of birth and blood group come from AddPatient and survive both saves unchanged.
            Assert.Equal(new DateTime(1990, 3, 5), row["DOB"]);
            Assert.Equal("O+", row["BloodGroup"]);
            Assert.Equal("Lena" + Tag + " Male 0799999999", editName);
        }

        [Fact]
        public void ByListFindsPatientsByNameAndHandsBackTheChosenRow()
        {
            string mrn = AddPatient("Ivo" + Tag, "Kessler");
            // The second patient's last name carries Tag but the first's does not. Searching
            // "Kessler" + Tag therefore matches only her, and searching "Ivo" + Tag matches only
            // him.
            AddPatient("Ida" + Tag, "Kessler" + Tag);
            int byFirst = 0, byLast = 0;
            string openSession = null;
            FormDriver.Run(() =>
            {
                using (Search_Profile form = new Search_Profile())
                {
                    form.Show();
                    DataGridView grid = Get<DataGridView>(form, "dGridPatient");
                    // The grid filters as txtName changes, so its rows are counted without any
                    // button being clicked.
                    Get<TextBox>(form, "txtName").Text = "Kessler" + Tag;
                    byLast = grid.Rows.Count;
                    Get<TextBox>(form, "txtName").Text = "Ivo" + Tag;
                    byFirst = grid.Rows.Count;
                    // The row must still be in the grid after the "Ivo" filter; the form then
                    // hands its MRN back through OpenSession.
                    DoubleClickRow(grid, mrn);
                    openSession = form.OpenSession;
                }
            });

            Assert.Equal(1, byLast);
            Assert.Equal(1, byFirst);
            Assert.Equal(mrn, openSession);
        }

        [Fact]
        public void PatientListShowsEveryPatientAndHandsBackTheChosenRow()
        {
            string mrn = AddPatient("Ana" + Tag, "Silva");
            int rows = 0;
            string openSession = null;
            FormDriver.Run(() =>
            {
                using (PatientList form = new PatientList())
                {
                    form.Show();
                    DataGridView grid = Get<DataGridView>(form, "dGridPatient");
                    rows = grid.Rows.Count;
                    DoubleClickRow(grid, mrn);
                    openSession = form.OpenSession;
                }
            });

            // Compared with every patient in the database, so rows left by earlier runs count too.
            Assert.Equal(PmsData.GetAllPatient().Rows.Count, rows);
            Assert.Equal(mrn, openSession);
        }

        [Fact]
        public void MainOpensAPatientByMrnOnceAndFreesItWhenTheTabCloses()
        {
            string mrn = AddPatient("Tom" + Tag, "Reyes"), other = AddPatient("Tim" + Tag, "Reyes");
            // GetInstance returns one shared instance, which is filled in before Main is built.
            // Its OpenMRN list gains an MRN when Main opens a tab for it and loses it when that
            // tab closes, as the asserts show.
            AccountData account = AccountData.GetInstance();
            account.Id = "1";
            account.FirstName = "Test";
            account.LastName = "Doctor";
            account.Status = "Normal";
            var messages = FormDriver.Run(() =>
            {
                using (Main main = new Main())
                {
                    main.Show();
                    var tabs = Get<Crownwood.Magic.Controls.TabControl>(main, "tabControl1");
                    ToolStripTextBox box = Get<ToolStripTextBox>(main, "txtMrn");
                    ToolStripButton open = Get<ToolStripButton>(main, "toolbtnMrn");
                    box.Text = "no-such-mrn";
                    open.PerformClick();
                    // One page is open from the start. An unknown MRN adds no page and gives the
                    // only message of this test.
                    Assert.Equal(1, tabs.TabPages.Count);
                    box.Text = mrn;
                    open.PerformClick();
                    Assert.Equal(2, tabs.TabPages.Count);
                    Assert.Contains(mrn, account.OpenMRN);
                    // With another tab selected, asking for the same MRN again adds no tab; it
                    // selects the existing one, whose Tag holds the MRN.
                    tabs.SelectedTab = tabs.TabPages[0];
                    open.PerformClick();
                    Assert.Equal(2, tabs.TabPages.Count);
                    Assert.Equal(mrn, tabs.SelectedTab.Tag);

                    // The close handler is private, so it is invoked by reflection. The counts and
                    // OpenMRN checks show that each call closes the tab selected at that moment.
                    Action close = () => main.GetType().GetMethod("tabControl1_ClosePressed", BindingFlags.Instance | BindingFlags.NonPublic)
                        .Invoke(main, new object[] { tabs, EventArgs.Empty });
                    close();
                    Assert.Equal(1, tabs.TabPages.Count);
                    Assert.DoesNotContain(mrn, account.OpenMRN);

                    WelcomePage welcome = Get<WelcomePage>(main, "welcomePage");
                    Get<TextBox>(welcome, "txtMrn").Text = mrn;
                    // The welcome page's own MRN box and Open button also open a tab, so with the
                    // toolbar opening one for other, there are three pages.
                    welcome.OpenButton.PerformClick();
                    box.Text = other;
                    open.PerformClick();
                    Assert.Equal(3, tabs.TabPages.Count);
                    // Closing the middle tab shows the tab selected in its place at once.
                    tabs.SelectedTab = tabs.TabPages[1];
                    close();
                    Assert.True(tabs.SelectedTab.Visible);
                    // Closes the other patient's tab, which the final check that other is not in
                    // OpenMRN confirms.
                    close();
                    // An MRN left in the list without its tab opens nothing.
                    account.OpenMRN.Add(mrn);
                    box.Text = mrn;
                    open.PerformClick();
                    Assert.Equal(1, tabs.TabPages.Count);
                    // Removed again so that the list ends without it, as checked after the form is
                    // gone.
                    account.OpenMRN.Remove(mrn);
                }
            });

            // Only the unknown-MRN message appears; reopening, closing and the stale entry show
            // none.
            Assert.Equal(new[] { "Please enter valid MRN" }, messages);
            Assert.DoesNotContain(mrn, account.OpenMRN);
            Assert.DoesNotContain(other, account.OpenMRN);
        }

        [Fact]
        public void ExportWritesAWorkbookWithOneRowPerInPatient()
        {
            string mrn = AddPatient("Eva" + Tag, "Novak", "In Patient");
            string outMrn = AddPatient("Otto" + Tag, "Novak");
            DataSet data = new DataSet();
            // The AllInPatient table is what gets exported, so the Otto row, saved as Out Patient,
            // must not reach the file.
            data.Tables.Add(PmsData.GetItems("AllInPatient"));
            // Tag in the file name keeps runs from sharing a file in the temp folder.
            string file = Path.Combine(Path.GetTempPath(), "pms-export-" + Tag + ".xls");
            FormDriver.Run(() => ExcelWriter.Export(data, file));

            // The .xls file is read as XML in the SpreadsheetML namespace, and each Row becomes
            // the list of its Cell values.
            XNamespace ss = "urn:schemas-microsoft-com:office:spreadsheet";
            var rows = XDocument.Load(file).Descendants(ss + "Row")
                .Select(r => r.Elements(ss + "Cell").Select(c => c.Value).ToList()).ToList();
            // Deleted before the asserts so that a failing check does not leave the file behind.
            File.Delete(file);
            // One header row plus one row per in-patient in the whole database; for example, 4
            // in-patients give 5 rows.
            Assert.Equal(PmsData.GetAllPatient().Select("Status = 'In Patient'").Length + 1, rows.Count);
            Assert.DoesNotContain(rows, r => r[0] == outMrn);
            Assert.Equal(new[] { "MRN", "First Name", "Last Name" }, rows[0].Take(3));
            var patient = rows.Single(r => r[0] == mrn);
            Assert.Equal("Eva" + Tag, patient[1]);
            // The column is found by its header. The birth date given as 05/March/1990 is written
            // as day/month/year.
            Assert.Equal("05/03/1990", patient[rows[0].IndexOf("Date of Birth")]);
        }
    }
}
