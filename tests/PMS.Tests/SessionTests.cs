/*
 * Drives the patient session tab and the data filter against a live database through their Windows
 * Forms controls, which FormDriver.Get finds by field name. Each test first stores its own
 * patient, master items and sessions through PmsData, then runs the UI steps inside FormDriver.Run
 * and compares the returned list with the message texts it expects, in order. Last, it reads the
 * stored rows back through PmsData. Every record carries the suffix u, so lookups find this test's
 * rows and not those left by earlier runs.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Win32;
using PmsBLayer;
using Xunit;
using Module = PmsBLayer.Module;

namespace PMS.Tests
{
    /// <summary>
    /// xUnit builds a new instance for each test and calls Dispose after it, so each test gets a
    /// fresh suffix and its own snapshot of the recent-patient values.
    /// </summary>
    public class SessionTests : IDisposable
    {
        /// <summary>
        /// The first eight hex digits of a new GUID, e.g. 3f9a0c1e, appended to every name and MRN
        /// a test creates.
        /// </summary>
        private readonly string u = Guid.NewGuid().ToString("N").Substring(0, 8);

        // Opening a patient records it with the program's recent patients: they are put back after.
        private readonly object[] recent = Enumerable.Range(1, 5).Select(i => Registry.CurrentUser.CreateSubKey("software\\Test1").GetValue("AmbiTest" + i)).ToArray();

        /// <summary>
        /// Writes back the five values captured at construction. A value that was absent before is
        /// deleted instead, and passing false keeps DeleteValue quiet when the test never created
        /// it.
        /// </summary>
        public void Dispose()
        {
            RegistryKey key = Registry.CurrentUser.CreateSubKey("software\\Test1");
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

        private static T Get<T>(object owner, string name)
        {
            return FormDriver.Get<T>(owner, name);
        }

        private static void Click(object owner, string button)
        {
            Get<Button>(owner, button).PerformClick();
        }

        /// <summary>
        /// Returns column 0 of the single row whose column 1 starts with name, or null if there is
        /// none. SingleOrDefault throws if two rows share the prefix.
        /// </summary>
        private static string IdOf(DataTable table, string name)
        {
            DataRow row = table.Rows.Cast<DataRow>().SingleOrDefault(r => r[1].ToString().StartsWith(name));
            return row == null ? null : row[0].ToString();
        }

        /// <summary>
        /// Stores a female patient born 1 January 1980 under MRN "S" plus the suffix, with the
        /// given first name and the surname "Test"; every other field is empty.
        /// </summary>
        private string Patient(string first)
        {
            string mrn = "S" + u;
            PmsData.InsertPatientProfile(mrn, first, "Test", "01/January/1980", "", "", "", "", "", "", "", "", "", "Female", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "");
            return mrn;
        }

        /// <summary>
        /// Adds a master item named after the module and the suffix, e.g. "Diagnosis 3f9a0c1e", and
        /// returns the id read back from the module's list by that name.
        /// </summary>
        private string Item(Module module)
        {
            PmsData.InsertItem(module, module + " " + u);
            return IdOf(PmsData.GetItems(module.ToString()), module + " " + u);
        }

        /// <summary>
        /// Stores a session dated 10 March 2026 with diagnosis date 1 March 2026. Row 0 of the
        /// patient's sessions is this one, because each test's MRN is new.
        /// </summary>
        private static string Session(string mrn, string diagnosisId)
        {
            PmsData.InsertSession(mrn, "10/March/2026", "01/March/2026", diagnosisId, "");
            return PmsData.GetSessionByMrn(mrn).Rows[0]["Id"].ToString();
        }

        // The patient's tab, hosted in a shown form so that it loads, with its first session chosen.
        private static PatientSession Open(string mrn, Crownwood.Magic.Controls.TabPage tab, bool choose)
        {
            PatientSession session = new PatientSession(mrn, Mode.New, tab);
            Form host = new Form();
            host.Size = new System.Drawing.Size(950, 650);
            host.Controls.Add(session);
            host.Show();
            if (choose)
            {
                DataGridView grid = Get<DataGridView>(session, "dGridSession");
                grid.CurrentCell = grid.Rows[0].Cells["Session date"];
            }
            return session;
        }

        /// <summary>
        /// Leaves the kind combo as the tab opened it and adds the symptom picked by its numeric
        /// id.
        /// </summary>
        private static void AddSymptom(PatientSession session, string symptomId, DateTime day)
        {
            Get<ComboBox>(session, "cmbItem").SelectedValue = int.Parse(symptomId);
            Get<DateTimePicker>(session, "dtEntry").Value = day;
            Click(session, "btnAddEntry");
        }

        /// <summary>
        /// The duplicate message later names both entries, e.g. "Fever 3f9a0c1e (Cat 3f9a0c1e)".
        /// </summary>
        private string Symptom()
        {
            PmsData.InsertSymptomCategory("Cat " + u);
            PmsData.InsertSymptom(IdOf(PmsData.GetItems("SymptomCategory"), "Cat " + u), "Fever " + u);
            return IdOf(PmsData.GetItems("Symptom"), "Fever " + u);
        }

        [Fact]
        public void OpeningAPatientTitlesTheTabRecordsItAndAddsAndChangesSessions()
        {
            string mrn = Patient("Lena");
            string asthma = Item(Module.Diagnosis);
            PmsData.InsertItem(Module.Diagnosis, "Flu " + u);
            string flu = IdOf(PmsData.GetItems("Diagnosis"), "Flu " + u);
            Crownwood.Magic.Controls.TabPage tab = new Crownwood.Magic.Controls.TabPage();
            Form profile = null;
            // Catches the profile dialog opened by btnProfile and closes it at once so the run
            // goes on; its MRN box is checked after the run.
            FormDriver.OnDialog = d => { profile = d; d.Close(); };
            List<string> texts = FormDriver.Run(() =>
            {
                PatientSession session = Open(mrn, tab, false);
                // Pressed before any field is set, so the first message is the empty-fields
                // refusal.
                Click(session, "btnAddSession");
                Get<DateTimePicker>(session, "dtSessionDate").Value = new DateTime(2026, 3, 10);
                Get<DateTimePicker>(session, "dtDiagnosisDate").Value = new DateTime(2026, 2, 1);
                Get<ComboBox>(session, "cmbDiagnosisOne").SelectedValue = int.Parse(asthma);
                Click(session, "btnAddSession");
                // The session tools stay disabled after adding until a session row is made
                // current.
                Assert.False(Get<GroupBox>(session, "grpTools").Enabled);
                DataGridView grid = Get<DataGridView>(session, "dGridSession");
                grid.CurrentCell = grid.Rows[0].Cells["Session date"];
                Assert.True(Get<GroupBox>(session, "grpTools").Enabled);
                Get<ComboBox>(session, "cmbDiagnosisTwo").SelectedValue = int.Parse(flu);
                Click(session, "btnUpdateSession");
                Click(session, "btnProfile");
            });

            Assert.Equal(new[] { "Please enter all fields", "Added Successfully", "Updated Successfully" }, texts);
            Assert.Equal("Lena Test (" + mrn + ")", tab.Title);
            RegistryKey key = Registry.CurrentUser.OpenSubKey("software\\Test1");
            // Opening the tab recorded the MRN among the recent-patient registry values; Dispose
            // undoes this.
            Assert.Contains(mrn, key.GetValueNames().Select(n => key.GetValue(n)));
            DataRow row = PmsData.GetSessionByMrn(mrn).Rows.Cast<DataRow>().Single();
            Assert.Equal(new DateTime(2026, 3, 10), row["Session date"]);
            Assert.Equal(new DateTime(2026, 2, 1), row["Date of diagnosis"]);
            // Diagnosis one keeps the item chosen when adding; diagnosis two holds the value set
            // by the update.
            Assert.Equal(new[] { "Diagnosis " + u, "Flu " + u }, new[] { row["Diagnosis"], row["Diagnosis two"] });
            Assert.Equal(mrn, Get<TextBox>(profile, "txtMrn").Text);
            Assert.Equal(row["Id"].ToString(), PmsData.LoadByItem("GetSessionIdByMRN", mrn).Rows[0][0].ToString());
        }

        [Fact]
        public void EachClinicalKindIsAddedToTheChosenSessionAndChanged()
        {
            string mrn = Patient("Omar");
            string sessionId = Session(mrn, Item(Module.Diagnosis));
            // lists, items and texts line up by position. Kind index k picks lists[k - 1], and
            // texts names the column that txtText fills, e.g. index 4 is surgery with Operative
            // notes.
            Module[] lists = { Module.Microbiology, Module.Pathology, Module.Radiology, Module.Surgery, Module.InterventionalProcedure, Module.Endoscopy };
            string[] items = lists.Select(Item).ToArray();
            string[] texts = { "Result", "Findings", "Findings", "Operative notes", "Operative notes", "Result" };
            // MicrobiologyEdit changes microbiology and pathology; an empty result is refused.
            FormDriver.OnDialog = d =>
            {
                // This handler runs for both microbiology and pathology: an empty result is
                // refused, then the text is saved. So the pair of messages appears twice.
                Get<TextBox>(d, "textResult").Text = string.Empty;
                Click(d, "btnUpdate");
                Get<TextBox>(d, "textResult").Text = "changed";
                Click(d, "btnUpdate");
            };
            List<string> boxes = FormDriver.Run(() =>
            {
                PatientSession session = Open(mrn, new Crownwood.Magic.Controls.TabPage(), true);
                for (int k = 1; k <= 6; k++)
                {
                    Get<ComboBox>(session, "cmbKind").SelectedIndex = k;
                    Get<ComboBox>(session, "cmbItem").SelectedValue = int.Parse(items[k - 1]);
                    Get<DateTimePicker>(session, "dtEntry").Value = new DateTime(2026, 3, 11);
                    // All five boxes get "first" for every kind, so after the update only the
                    // kind's text column should differ.
                    foreach (string box in new[] { "txtDoneBy", "txtBodySite", "txtIndication", "txtComplication", "txtText" })
                    {
                        Get<TextBox>(session, box).Text = "first";
                    }
                    Click(session, "btnAddEntry");
                    Get<TextBox>(session, "txtText").Text = "changed";
                    Click(session, "btnUpdateEntry");
                }
            });

            // Only the two dialog kinds show messages; the other four updates succeed without one.
            Assert.Equal(new[] { "Please enter all fields", "Updated Successfully", "Please enter all fields", "Updated Successfully" }, boxes);
            string[] keys = { "PatientMicrobiology", "PatientPathology", "PatientRadiology", "PatientSurgery", "PatientInterventional", "PatientEndoscopy" };
            for (int k = 0; k < 6; k++)
            {
                // Exactly one stored row per kind. Column 1 is the item name, and from column 3
                // on, every column except the text column still holds "first".
                DataRow row = PmsData.LoadByItem(keys[k], sessionId).Rows.Cast<DataRow>().Single();
                Assert.Equal(lists[k] + " " + u, row[1]);
                Assert.Equal(new DateTime(2026, 3, 11), row["Date"]);
                Assert.Equal("changed", row[texts[k]]);
                Assert.All(row.Table.Columns.Cast<DataColumn>().Skip(3).Where(c => c.ColumnName != texts[k]), c => Assert.Equal("first", row[c]));
            }
        }

        [Fact]
        public void EntryWithoutItsItemIsRefused()
        {
            string mrn = Patient("Ida");
            string sessionId = Session(mrn, Item(Module.Diagnosis));
            List<string> texts = FormDriver.Run(() =>
            {
                PatientSession session = Open(mrn, new Crownwood.Magic.Controls.TabPage(), true);
                // Index 2 is pathology, as the refusal names it; SelectedIndex -1 leaves no item
                // to store.
                Get<ComboBox>(session, "cmbKind").SelectedIndex = 2;
                Get<ComboBox>(session, "cmbItem").SelectedIndex = -1;
                Click(session, "btnAddEntry");
            });

            Assert.Equal(new[] { "Please select pathology" }, texts);
            Assert.Equal(0, PmsData.LoadByItem("PatientPathology", sessionId).Rows.Count);
        }

        [Fact]
        public void SymptomIsRefusedOnADateItIsAlreadyRecordedAndTickedRowsAreRemoved()
        {
            string mrn = Patient("Sam");
            string sessionId = Session(mrn, Item(Module.Diagnosis));
            string fever = Symptom();
            // The answers given after the steps match the expected boxes: OK to the duplicate
            // notice, Yes to the delete question.
            List<string> texts = FormDriver.Run(() =>
            {
                PatientSession session = Open(mrn, new Crownwood.Magic.Controls.TabPage(), true);
                AddSymptom(session, fever, new DateTime(2026, 3, 12));
                // Same symptom on the same day is refused, so the grid ends with two rows, 12 and
                // 13 March; only the 12 March row is ticked.
                AddSymptom(session, fever, new DateTime(2026, 3, 12));
                AddSymptom(session, fever, new DateTime(2026, 3, 13));
                DataGridView grid = Get<DataGridView>(session, "dGridEntry");
                Assert.Equal(2, grid.Rows.Count);
                grid.Rows.Cast<DataGridViewRow>().Single(r => (DateTime)r.Cells["Date"].Value == new DateTime(2026, 3, 12)).Cells["clmnRemove"].Value = true;
                Click(session, "btnRemoveEntry");
            }, DialogResult.OK, DialogResult.Yes);

            Assert.Equal(new[] { "Fever " + u + " (Cat " + u + ") is already available", "Do you need to delete ?" }, texts);
            DataRow row = PmsData.LoadByItem("PatientSymptom", sessionId).Rows.Cast<DataRow>().Single();
            Assert.Equal(new DateTime(2026, 3, 13), row["Date"]);
        }

        [Theory]
        [InlineData(Module.Diagnosis)]
        [InlineData(Module.Surgery)]
        public void MasterItemThatASessionUsesIsKept(Module module)
        {
            string mrn = Patient("Ava");
            string diagnosis = Item(Module.Diagnosis);
            string sessionId = Session(mrn, diagnosis);
            // For Diagnosis, the item under test is the session's own diagnosis. For Surgery, a
            // separate item is tied to the session by a surgery entry.
            string id = module == Module.Diagnosis ? diagnosis : Item(module);
            if (module == Module.Surgery)
            {
                PmsData.InsertSurgery(sessionId, id, "12/March/2026", "", "", "");
            }
            List<string> texts = FormDriver.Run(() =>
            {
                AddModule form = new AddModule(module);
                form.Show();
                Get<DataGridView>(form, "dGridModule").Rows.Cast<DataGridViewRow>().Single(r => r.Cells[1].Value.ToString() == id).Cells["Column1"].Value = true;
                Click(form, "btnRemove");
            }, DialogResult.Yes);

            // Yes answers the confirmation, then comes the refusal naming the item, with a
            // trailing space.
            Assert.Equal(new[] { "Are you sure you want to delete ?", "'" + module + " " + u + "' cannot be deleted " }, texts);
            Assert.Equal(id, IdOf(PmsData.GetItems(module.ToString()), module + " " + u));
        }

        [Fact]
        public void DataFilterFindsSessionsAndEntriesByTheirFieldsAndDatesAndOpensThePatient()
        {
            // The first name is "Filter" plus the suffix, searched below in lower case, so the
            // name match ignores case.
            string mrn = Patient("Filter" + u);
            string sessionId = Session(mrn, Item(Module.Diagnosis));
            string fever = Symptom();
            PmsData.InsertPatientSymptom(sessionId, fever, "12/March/2026");
            PmsData.InsertPatientMedication(sessionId, Item(Module.Medication), "5 mg", "Daily", "Oral", "12/March/2026", "", "ACTIVE", "");
            DataFilters filter = null;
            int[] counts = new int[4];
            FormDriver.Run(() =>
            {
                filter = new DataFilters();
                filter.Show();
                ComboBox kind = Get<ComboBox>(filter, "cmbFilter");
                TextBox[] boxes = Get<TextBox[]>(filter, "boxes");
                DateTimePicker from = Get<DateTimePicker>(filter, "dtFrom");
                DataGridView grid = Get<DataGridView>(filter, "dGridResult");
                boxes[0].Text = "filter" + u;
                // Box 0 holds the patient name and box 2 the diagnosis name for the first filter
                // kind.
                boxes[2].Text = "Diagnosis " + u;
                Click(filter, "btnFind");
                counts[0] = grid.Rows.Count;
                // Kind 8 with the medication name in box 0 finds the one medication entry.
                kind.SelectedIndex = 8;
                boxes[0].Text = "Medication " + u;
                Click(filter, "btnFind");
                counts[1] = grid.Rows.Count;
                kind.SelectedIndex = 1;
                // "ever" plus the suffix, part of the symptom's name, finds it by partial match.
                boxes[0].Text = "ever " + u;
                // From 13 March leaves out the symptom dated 12 March (count 0); from 12 March
                // takes it in (count 1), so the lower bound is inclusive.
                from.Checked = true;
                from.Value = new DateTime(2026, 3, 13);
                Click(filter, "btnFind");
                counts[2] = grid.Rows.Count;
                from.Value = new DateTime(2026, 3, 12);
                Click(filter, "btnFind");
                counts[3] = grid.Rows.Count;
                // Double-clicking row 0 of the last result through the grid's protected handler
                // sets OpenSession to the MRN and hides the filter form.
                typeof(DataGridView).GetMethod("OnCellDoubleClick", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(grid, new object[] { new DataGridViewCellEventArgs(1, 0) });
            });

            Assert.Equal(new[] { 1, 1, 0, 1 }, counts);
            Assert.Equal(mrn, filter.OpenSession);
            Assert.False(filter.Visible);
        }
    }
}
