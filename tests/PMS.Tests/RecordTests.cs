/*
 * Drives the session-record forms (Test, View, Medication, Note) and checks both their messages
 * and what PmsData reads back for the session. Each test gets a fresh class instance, so u, the
 * MRN built from it and the item names are new for every test. Session creates the patient and its
 * session. Item creates a test or sign with three parameters and leaves their ids in param for
 * later reads. Forms run inside FormDriver.Run, dialogs they open go to the FormDriver.OnDialog
 * callback set before the click, and private event handlers are raised through Call.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using PmsBLayer;
using PmsControls;
using Xunit;
using Module = PmsBLayer.Module;

namespace PMS.Tests
{
    /// <summary>
    /// The patient's records of a session: tests, test details with the graph, signs, medication,
    /// notes and plans.
    /// </summary>
    public class RecordTests
    {
        /// <summary>
        /// Eight hex digits taken from a GUID in "N" form, which is 32 hex digits with no hyphens.
        /// xUnit builds a new instance for each test, so every test has its own value.
        /// </summary>
        private readonly string u = Guid.NewGuid().ToString("N").Substring(0, 8);
        /// <summary>
        /// Ids of the Level, Remark and Result parameters of the last item made by Item, in the row
        /// order LoadByItem returns. Index 0 is read as Level and index 2 as Result.
        /// </summary>
        private string[] param;

        private static T Get<T>(object owner, string field)
        {
            return FormDriver.Get<T>(owner, field);
        }

        private static void Click(object form, string button)
        {
            Get<Button>(form, button).PerformClick();
        }

        /// <summary>
        /// Invokes a non-public instance handler by name; an exception thrown inside the handler
        /// arrives wrapped in a TargetInvocationException.
        /// </summary>
        private static void Call(object form, string method, params object[] args)
        {
            form.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, args);
        }

        private static string IdOf(DataTable table, string name)
        {
            // Returns the first column of the one row whose second column equals the name. Single
            // throws when the name is on no row or on several rows, and the u suffix keeps names
            // from repeating across tests.
            return table.Rows.Cast<DataRow>().Single(r => r[1].ToString() == name)[0].ToString();
        }

        private static string[] Column(DataTable table, string column)
        {
            // The column's values as strings, in row order, so results can be compared as arrays.
            return table.Rows.Cast<DataRow>().Select(r => r[column].ToString()).ToArray();
        }

        // A patient with one session: its id.
        private string Session()
        {
            string mrn = "R" + u;
            PmsData.InsertPatientProfile(mrn, "Rec", u, "01/January/1980", "", "", "", "", "", "", "", "", "", "Male", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "");
            PmsData.InsertSession(mrn, "01/March/2026", "01/March/2026", "", "");
            // The MRN is new, so the first row is this patient's only session.
            return PmsData.GetSessionByMrn(mrn).Rows[0][0].ToString();
        }

        // A test (sign) with parameters Level (numeric), Remark (text) and Result (a list: Pos, Neg);
        // their ids go in param, in that order.
        private string Item(Module module, string name)
        {
            // Creates the item in the module's list and reads its id back by name.
            PmsData.InsertItem(module, name);
            string id = IdOf(PmsData.GetItems(module.ToString()), name);
            // Each item gets a list data type of its own, holding Pos and Neg, so the Result
            // parameter's choices do not mix with other tests.
            PmsData.InsertItem(Module.DataType, "List " + name);
            string list = IdOf(PmsData.GetItems("AllDataType"), "List " + name);
            PmsData.InsertDataTypeValue(list, "Pos");
            PmsData.InsertDataTypeValue(list, "Neg");
            foreach (string[] p in new[] { new[] { "Level", "Numeric" }, new[] { "Remark", "Text" }, new[] { "Result", "List " + name } })
            {
                // Parameters go to module + "Parameter", such as TestParameter or SignParameter.
                // Numeric and Text use existing data types found by name, and the third parameter
                // uses the new list.
                PmsData.InsertSignAndTest(module + "Parameter", id, p[0], p[1] == "Numeric" || p[1] == "Text" ? IdOf(PmsData.GetItems("AllDataType"), p[1]) : list);
            }
            // The id column is named after the module: "TestParameterId" stays as it is for
            // Module.Test and becomes "SignParameterId" for Module.Sign.
            param = Column(PmsData.LoadByItem(module + "Parameter", id), "TestParameterId".Replace("Test", module.ToString()));
            return id;
        }

        // SignTestView's inputs, in the order they are saved: their kinds; fills them and adds.
        private static string[] Fill(Form view, string level, string remark, string result)
        {
            // Takes the panel's text boxes and combo boxes in control order, which the tests match
            // to Level, Remark and Result; other controls are skipped.
            List<Control> inputs = Get<CustomPanel>(view, "pmsPanel").Controls.Cast<Control>().Where(c => c is TextBox || c is ComboBox).ToList();
            inputs[0].Text = level;
            inputs[1].Text = remark;
            inputs[2].Text = result;
            Click(view, "btnAdd");
            // Returns the controls' type names, so a test can check which kind of input each data
            // type got.
            return inputs.Select(c => c.GetType().Name).ToArray();
        }

        private static void Record(string session, string test, DateTime date, params string[] values)
        {
            // The date is written as, for example, 01/March/2026, using the month name of the
            // current culture.
            string id = PmsData.InsertPatientTestInfo(session, string.Format("{0:dd/MMMM/yyyy}", date), test);
            for (int i = 0; i < values.Length; i++)
                PmsData.InsertSignAndTest("PatientTestParameter", id, PmsData.LoadByItem("TestParameter", test).Rows[i][0].ToString(), values[i]);
        }

        [Fact]
        public void TestValuesAreStoredByDataTypeAndNoValueIsRefused()
        {
            string session = Session(), test = Item(Module.Test, "Blood " + u);
            string[] kinds = null;
            List<string> texts = FormDriver.Run(() =>
            {
                Test form = new Test(Module.Test, session);
                form.Show();
                // The test's id is set as an int, the type of the combo's values.
                Get<ComboBox>(form, "cmbTest").SelectedValue = int.Parse(test);
                Get<DateTimePicker>(form, "dateTimeTest").Value = new DateTime(2026, 3, 2);
                // First dialog: nothing is entered and the list is left at <Select>, which is
                // refused with "Please enter values". The second dialog fills all three inputs and
                // is added.
                FormDriver.OnDialog = view => Fill(view, "", "", "<Select>");
                Click(form, "AddValues");
                FormDriver.OnDialog = view => kinds = Fill(view, "13.5", "clear", "Pos");
                Click(form, "AddValues");
            });

            Assert.Equal(new[] { "Please enter values", "Added Successfully" }, texts);
            // The numeric parameter gets a PMSNumericTextBox, the text parameter a TextBox and the
            // list parameter a ComboBox.
            Assert.Equal(new[] { "PMSNumericTextBox", "TextBox", "ComboBox" }, kinds);
            Assert.Equal(new[] { "13.5" }, Column(PmsData.LoadItemTwo("LoadParamValue", param[0], session), "Value"));
            // Result is stored as the chosen text, Pos.
            Assert.Equal(new[] { "Pos" }, Column(PmsData.LoadItemTwo("LoadParamValue", param[2], session), "Value"));
            // the test and its parameters are now in use by the patient's record
            Assert.Equal(1, PmsData.LoadByItem("TestMaster", test).Rows.Count);
            Assert.False(PmsData.IsNew("CheckPatientParameterId", param[1], string.Empty));
        }

        [Fact]
        public void TestDetailsHideEmptyColumnsAndOfferTheGraphOnlyForANumericColumnOfMoreThanTwoValues()
        {
            string session = Session(), test = Item(Module.Test, "Urea " + u);
            // Records on 1, 9 and 4 March with Level 5, 6 and 7.5. Remark is filled on two of
            // them, and Result on none.
            Record(session, test, new DateTime(2026, 3, 1), "5", "1", "");
            Record(session, test, new DateTime(2026, 3, 9), "6", "", "");
            Record(session, test, new DateTime(2026, 3, 4), "7.5", "2", "");
            string[] shown = null;
            List<bool> offered = new List<bool>();
            Form graph = null;
            FormDriver.Run(() =>
            {
                View form = new View(session, Module.TestDetail, test);
                form.Show();
                DataGridView grid = Get<DataGridView>(form, "gridView");
                ContextMenuStrip menu = Get<ContextMenuStrip>(form, "contMenuGraph");
                shown = grid.Columns.Cast<DataGridViewColumn>().Where(c => c.Visible).Select(c => c.HeaderText).ToArray();
                foreach (string column in new[] { "Date", "Remark", "Level" })
                {
                    // Tag is cleared first, so a non-null Tag afterwards means the right-click on
                    // this column set it.
                    menu.Tag = null;
                    // Row index -1 marks a header cell, which is clicked here with the right
                    // button.
                    Call(form, "gridView_ColumnHeaderMouseClick", grid, new DataGridViewCellMouseEventArgs(grid.Columns[column].Index, -1, 5, 5, new MouseEventArgs(MouseButtons.Right, 1, 5, 5, 0)));
                    offered.Add(menu.Tag != null);
                }
                FormDriver.OnDialog = g => { graph = g; g.Close(); };
                // The graph item opens a dialog that OnDialog captures and closes at once, so its
                // title and values can be read after the run.
                Call(form, "contMenuGraph_ItemClicked", menu, new ToolStripItemClickedEventArgs(menu.Items[0]));
            });

            // Result is empty on every record and is not among the shown columns.
            Assert.Equal(new[] { "Date", "Level", "Remark" }, shown);
            // Date is not numeric, and Remark holds only two numbers (1 and 2). Level has three
            // values, so it is the only column offered.
            Assert.Equal(new[] { false, false, true }, offered);
            Assert.Equal("Level", graph.Text);
            // The values follow the dates 1, 4 and 9 March rather than the insert order, giving 5,
            // 7.5, 6.
            Assert.Equal(new[] { 5, 7.5, 6 }, Get<List<double>>(graph, "values"));
        }

        [Fact]
        public void SignsAreRecordedOncePerDateEditedAndRemoved()
        {
            string session = Session(), sign = Item(Module.Sign, "Vitals " + u);
            string before = null;
            List<string> texts = FormDriver.Run(() =>
            {
                Test form = new Test(Module.Sign, session);
                form.Show();
                Get<ComboBox>(form, "cmbTest").SelectedValue = int.Parse(sign);
                Get<DateTimePicker>(form, "dateTimeTest").Value = new DateTime(2026, 3, 2);
                FormDriver.OnDialog = view => Fill(view, "80", "", "Neg");
                Click(form, "AddValues");
                // Adding the same sign on the same date again is refused with "The given signs are
                // already added".
                Click(form, "AddValues");
                // A list parameter added after the sign was recorded has no value in it.
                PmsData.InsertSignAndTest("SignParameter", sign, "Grade", IdOf(PmsData.GetItems("AllDataType"), "List Vitals " + u));
                DataGridView grid = Get<DataGridView>(form, "dGridParameters");
                FormDriver.OnDialog = view =>
                {
                    Control.ControlCollection inputs = Get<CustomPanel>(view, "pmsPanel").Controls;
                    // before records the loaded values: the numeric Level, then each combo, with
                    // the new Grade still at <Select>.
                    before = inputs.OfType<PMSNumericTextBox>().Single().NumericText + " " + string.Join(" ", inputs.OfType<ComboBox>().Select(c => c.Text));
                    // The edit moves the record to 5 March. Fill sets only Level, Remark and
                    // Result, so Grade stays empty.
                    Get<DateTimePicker>(view, "dateSign").Value = new DateTime(2026, 3, 5);
                    Fill(view, "90", "warm", "Neg");
                };
                // Double-clicking row 0 opens the edit dialog handled above.
                Call(form, "dGridParameters_CellDoubleClick", grid, new DataGridViewCellEventArgs(3, 0));
                // The summary lists only the parameters that have values, so Grade is absent.
                Assert.Equal("Vitals " + u + ": Level = 90, Remark = warm, Result = Neg", grid[4, 0].Value);
                Assert.Equal("Thursday, 05 March 2026", grid[3, 0].Value);
                Assert.Equal(new[] { "", "Date", "Sign" }, grid.Columns.Cast<DataGridViewColumn>().Where(c => c.Visible).Select(c => c.HeaderText));
                // Column1 is the tick-box column with the empty header; ticking it chooses the row
                // for btnRemove.
                grid.Rows[0].Cells["Column1"].Value = true;
                Click(form, "btnRemove");
                Assert.Equal(0, grid.Rows.Count);
            }, DialogResult.OK, DialogResult.OK, DialogResult.OK, DialogResult.Yes);

            // Four messages, matching the four answers given to Run; the last answer, Yes, is the
            // one given to the delete question.
            Assert.Equal(new[] { "Added Successfully", "The given signs are already added", "Updated Successfully", "Are you sure you want to delete ?" }, texts);
            Assert.Equal("80 Neg <Select>", before);
            // None of the session's sign values is left after the removal.
            Assert.Equal(0, PmsData.LoadByItem("LoadSignValues", session).Rows.Count);
        }

        [Fact]
        public void MedicationIsAddedListedByStatusAndEdited()
        {
            string session = Session(), name = "Drug " + u;
            PmsData.InsertItem(Module.Medication, name);
            string medication = IdOf(PmsData.GetItems("Medication"), name);
            AccountData.GetInstance().Id = "1";
            string frequency = null;
            List<string> texts = FormDriver.Run(() =>
            {
                Medication form = new Medication(session, Mode.New);
                form.Show();
                // Saving before anything is chosen gives "Please enter all fields".
                Click(form, "btnSave");
                Get<ComboBox>(form, "cmbMedication").SelectedValue = int.Parse(medication);
                Get<TextBox>(form, "txtDose").Text = "500 mg";
                Get<TextBox>(form, "txtFrequency").Text = "TID";
                Get<TextBox>(form, "txtRoute").Text = "Oral";
                Get<DateTimePicker>(form, "dateStart").Value = new DateTime(2026, 3, 2);
                Click(form, "btnSave");

                View view = new View(session, Module.Medication, null);
                view.Show();
                DataGridView grid = Get<DataGridView>(view, "gridView");
                // The grid is drawn once before the colour check, so any styling applied while
                // rows are painted has taken effect.
                grid.DrawToBitmap(new System.Drawing.Bitmap(800, 400), new System.Drawing.Rectangle(0, 0, 800, 400));
                // The row of an ACTIVE medication is light green.
                Assert.Equal(System.Drawing.Color.LightGreen, grid.Rows[0].DefaultCellStyle.BackColor);
                FormDriver.OnDialog = edit =>
                {
                    frequency = Get<TextBox>(edit, "txtFrequency").Text + " " + Get<ComboBox>(edit, "cmbStatus").Text + " " + Get<ComboBox>(edit, "cmbMedication").Text;
                    Get<TextBox>(edit, "txtFrequency").Text = "BID";
                    Get<ComboBox>(edit, "cmbStatus").Text = "STOPED";
                    // The stop date picker is ticked as well as set; the saved row then shows
                    // 10/03/2026.
                    Get<DateTimePicker>(edit, "dateStop").Checked = true;
                    Get<DateTimePicker>(edit, "dateStop").Value = new DateTime(2026, 3, 10);
                    Click(edit, "btnSave");
                };
                // Clicking a cell of row 0 opens the edit dialog, already filled with the saved
                // frequency, status and name.
                Call(view, "gridView_CellClick", grid, new DataGridViewCellEventArgs(2, 0));
            });

            Assert.Equal(new[] { "Please enter all fields", "Added Successfully", "Updated Successfully" }, texts);
            Assert.Equal("TID ACTIVE " + name, frequency);
            DataRow row = PmsData.LoadByItem("PatientMedication", session).Rows.Cast<DataRow>().Single();
            // The start and stop dates come back as day/month/year text.
            Assert.Equal(new object[] { "STOPED", name, "500 mg", "BID", "Oral", "02/03/2026", "10/03/2026" },
                new[] { "Status", "Medication", "Dose", "Frequency", "Route", "Start date", "Stop date" }.Select(c => row[c]));
            // the medication is now in use
            Assert.Equal(1, PmsData.LoadByItem("Medication", medication).Rows.Count);
        }

        [Fact]
        public void NotesAndPlansAreAddedListedApartAndEditedAndAnEmptyNoteIsRefused()
        {
            string session = Session();
            AccountData.GetInstance().Id = "1";
            string before = null;
            List<string> texts = FormDriver.Run(() =>
            {
                Note note = new Note(Entry.Note, session);
                note.Show();
                // Text made only of spaces counts as empty and is refused.
                Get<TextBox>(note, "txtNote").Text = "  ";
                Click(note, "btnSave");
                Get<TextBox>(note, "txtNote").Text = "Stable";
                Click(note, "btnSave");
                // A plan is a Note form built with Entry.Plan; it is stored apart from notes, as
                // the two lists below show.
                Note plan = new Note(Entry.Plan, session);
                plan.Show();
                Get<TextBox>(plan, "txtNote").Text = "Review in a week";
                Click(plan, "btnSave");

                View view = new View(session, Module.Note, null);
                view.Show();
                FormDriver.OnDialog = edit =>
                {
                    before = Get<TextBox>(edit, "txtNote").Text;
                    Get<TextBox>(edit, "txtNote").Text = "Stable, eating";
                    Click(edit, "btnSave");
                };
                // Clicking a cell of row 0 in the note list opens the edit dialog with the saved
                // text.
                Call(view, "gridView_CellClick", Get<DataGridView>(view, "gridView"), new DataGridViewCellEventArgs(3, 0));
            });

            Assert.Equal(new[] { "Please enter all fields", "Added Successfully", "Added Successfully", "Updated Successfully" }, texts);
            Assert.Equal("Stable", before);
            // Only the edited note is listed, so the edit updated the row instead of adding one,
            // and the plan is not among the notes.
            Assert.Equal(new[] { "Stable, eating" }, Column(PmsData.LoadByItem("NoteSessionId", session), "Note"));
            Assert.Equal(new[] { "Review in a week" }, Column(PmsData.LoadByItem("PlanSessionId", session), "Plan"));
        }
    }
}
