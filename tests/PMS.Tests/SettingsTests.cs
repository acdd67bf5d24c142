/*
 * Drives the settings forms against the live database: master lists, symptom categories with their
 * symptoms, data types with their values, and the parameters of tests and signs. Each test names
 * its records with the suffix u and works the form inside FormDriver.Run, passing answers for the
 * expected message boxes. It then checks the stored result through PmsData. Grid rows are found by
 * the text in column 2, either to tick their Column1 box for removal or to make them current.
 * Nothing here is put back after a test.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using PmsBLayer;
using Xunit;
using Module = PmsBLayer.Module;

namespace PMS.Tests
{
    public class SettingsTests
    {
        /// <summary>
        /// New for each test, e.g. "Dx 3f9a0c1e".
        /// </summary>
        private readonly string u = Guid.NewGuid().ToString("N").Substring(0, 8);

        private static T Get<T>(object form, string name)
        {
            return FormDriver.Get<T>(form, name);
        }

        private static void Click(object form, string button)
        {
            Get<Button>(form, button).PerformClick();
        }

        private static void Type(object form, string box, string text)
        {
            Get<TextBox>(form, box).Text = text;
        }

        // Ticks the row of the grid whose column 2 holds name.
        private static void Tick(object form, string grid, string name)
        {
            Get<DataGridView>(form, grid).Rows.Cast<DataGridViewRow>().Single(r => r.Cells[2].Value.ToString() == name).Cells["Column1"].Value = true;
        }

        // Makes the row of the grid whose column 2 holds name the current one.
        private static void Choose(object form, string grid, string name)
        {
            DataGridView g = Get<DataGridView>(form, grid);
            g.CurrentCell = g.Rows.Cast<DataGridViewRow>().Single(r => r.Cells[2].Value.ToString() == name).Cells[2];
        }

        /// <summary>
        /// Exact match on column 1, unlike the prefix match in SessionTests. Null when absent,
        /// which the tests use to show a removal.
        /// </summary>
        private static string IdOf(DataTable table, string name)
        {
            DataRow row = table.Rows.Cast<DataRow>().SingleOrDefault(r => r[1].ToString() == name);
            return row == null ? null : row[0].ToString();
        }

        /// <summary>
        /// New data types and the built-in kinds are both looked up by name in the AllDataType
        /// list.
        /// </summary>
        private static string DataTypeId(string name)
        {
            return IdOf(PmsData.GetItems("AllDataType"), name);
        }

        [Fact]
        public void MasterListAddsRefusesDuplicateAndEmptyNamesAndRemovesTickedRows()
        {
            string name = "Dx " + u;
            List<string> texts = FormDriver.Run(() =>
            {
                AddModule form = new AddModule(Module.Diagnosis);
                form.Show();
                Type(form, "txtName", name);
                Click(form, "btnAdd");
                // The same name in upper case is refused, so the duplicate check ignores case; the
                // message quotes the name as typed.
                Type(form, "txtName", name.ToUpper());
                Click(form, "btnAdd");
                // A name of blanks counts as empty.
                Type(form, "txtName", "  ");
                Click(form, "btnAdd");
                // Checked inside the run, before removal, so the null after the run shows the
                // delete took effect.
                Assert.NotNull(IdOf(PmsData.GetItems("Diagnosis"), name));
                Tick(form, "dGridModule", name);
                Click(form, "btnRemove");
            }, DialogResult.OK, DialogResult.OK, DialogResult.Yes);

            Assert.Equal(new[] { name.ToUpper() + " is already available", "Please enter all fields", "Are you sure you want to delete ?" }, texts);
            Assert.Null(IdOf(PmsData.GetItems("Diagnosis"), name));
        }

        [Fact]
        public void MasterItemInUseIsKeptAndNamed()
        {
            string name = "Spec " + u;
            List<string> texts = FormDriver.Run(() =>
            {
                AddModule form = new AddModule(Module.Specialization);
                form.Show();
                Type(form, "txtName", name);
                Click(form, "btnAdd");
                // A doctor with this specialization puts the item in use.
                PmsData.InsertDoctor("Ann", "Lee", "", IdOf(PmsData.GetItems("Specialization"), name), "", "", "", "doc" + u, "pw", "Normal");
                Tick(form, "dGridModule", name);
                Click(form, "btnRemove");
            }, DialogResult.Yes);

            Assert.Equal(new[] { "Are you sure you want to delete ?", "'" + name + "' cannot be deleted " }, texts);
            Assert.NotNull(IdOf(PmsData.GetItems("Specialization"), name));
        }

        [Fact]
        public void SymptomsAreAddedToTheirCategoryAndACategoryWithSymptomsIsKept()
        {
            string category = "Cat " + u;
            // Answers in order: OK to the duplicate, Yes to the first category delete, OK to its
            // refusal, then Yes to the symptom and category deletes.
            List<string> texts = FormDriver.Run(() =>
            {
                New_Symptoms form = new New_Symptoms();
                form.Show();
                Type(form, "txtCategory", category);
                Click(form, "btnAddCategory");
                Choose(form, "dGridCategory", category);
                Type(form, "txtSymptom", "Cough");
                Click(form, "btnAddSymptom");
                Type(form, "txtSymptom", "Cough");
                Click(form, "btnAddSymptom");
                // Only one Cough row after two adds; the second gave the already-available notice.
                Assert.Equal(new[] { "Cough" }, Get<DataGridView>(form, "dGridSymptom").Rows.Cast<DataGridViewRow>().Select(r => r.Cells[2].Value.ToString()));
                // The category is refused while it has a symptom and goes only after the symptom
                // is removed.
                Tick(form, "dGridCategory", category);
                Click(form, "btnRemoveCategory");
                Choose(form, "dGridCategory", category);
                Tick(form, "dGridSymptom", "Cough");
                Click(form, "btnRemoveSymptom");
                Choose(form, "dGridCategory", category);
                Tick(form, "dGridCategory", category);
                Click(form, "btnRemoveCategory");
            }, DialogResult.OK, DialogResult.Yes, DialogResult.OK, DialogResult.Yes, DialogResult.Yes);

            Assert.Equal(new[] { "Cough is already available", "Are you sure you want to delete ?", "'" + category + "' cannot be deleted ",
                "Are you sure you want to delete ?", "Are you sure you want to delete ?" }, texts);
            Assert.Null(IdOf(PmsData.GetItems("SymptomCategory"), category));
        }

        [Fact]
        public void DataTypeIsAddedWithItsValuesBesideTheInputKinds()
        {
            string name = "Colour " + u;
            FormDriver.Run(() =>
            {
                DataType form = new DataType();
                form.Show();
                Type(form, "txtDataType", name);
                Click(form, "btnAddDataType");
                Type(form, "txtValue", "Red");
                Click(form, "btnAddValue");
                Type(form, "txtValue", "Green");
                Click(form, "btnAddValue");
            });

            DataTable values = PmsData.LoadByItem("DataTypeValue", DataTypeId(name));
            // Values come back from the Values column in the order they were added.
            Assert.Equal(new[] { "Red", "Green" }, values.Rows.Cast<DataRow>().Select(r => r["Values"].ToString()));
            // The four input kinds sit in the same data type list as the new one.
            Assert.All(new[] { "String", "Text", "Numeric", "Integer" }, kind => Assert.NotNull(DataTypeId(kind)));
        }

        [Theory]
        [InlineData(Module.Test)]
        [InlineData(Module.Sign)]
        public void TestOrSignGetsParametersWhoseDataTypeChangesAndIsRemovedWithThem(Module module)
        {
            string name = module + " " + u;
            string id = null, parameterId = null;
            List<string> texts = FormDriver.Run(() =>
            {
                Settings form = new Settings(module);
                form.Show();
                Type(form, "txtName", name);
                Click(form, "btnAdd");
                Choose(form, "dGridItems", name);
                // id and parameterId are set inside the run and read after it.
                id = IdOf(PmsData.GetItems(module.ToString()), name);
                Type(form, "txtParameter", "Rate");
                Get<ComboBox>(form, "cmbDataType").SelectedValue = DataTypeId("Numeric");
                Click(form, "btnAddParameter");
                // The same parameter name for the same item is refused.
                Type(form, "txtParameter", "Rate");
                Click(form, "btnAddParameter");
                // Column 0 of the item's first parameter row is the parameter id.
                parameterId = PmsData.LoadByItem(module + "ParameterWithDataType", id).Rows[0][0].ToString();

                // The editor opens on that id and shows its name and current data type.
                ParameterDatatypes edit = new ParameterDatatypes(module, parameterId);

                edit.Show();
                Assert.Equal("Rate", Get<TextBox>(edit, "txtParameter").Text);
                Assert.Equal(DataTypeId("Numeric"), Get<ComboBox>(edit, "cmbDatatype").SelectedValue);
                Get<ComboBox>(edit, "cmbDatatype").SelectedValue = DataTypeId("Text");
                Click(edit, "btnTestUpdate");

                // Removing the item also removes its parameters, as the empty list after the run
                // shows.
                Tick(form, "dGridItems", name);
                Click(form, "btnRemove");
            }, DialogResult.OK, DialogResult.OK, DialogResult.Yes);

            Assert.Equal(new[] { "Rate is already available", "Updated Successfully", "Are you sure you want to delete ?" }, texts);
            Assert.Null(IdOf(PmsData.GetItems(module.ToString()), name));
            Assert.Equal(0, PmsData.LoadByItem(module + "ParameterWithDataType", id).Rows.Count);
        }

        [Fact]
        public void ParameterWithPatientValuesKeepsItsDataType()
        {
            string test = "Lipids " + u;
            PmsData.InsertItem(Module.Test, test);
            string id = IdOf(PmsData.GetItems("Test"), test);
            PmsData.InsertSignAndTest("TestParameter", id, "LDL", DataTypeId("Numeric"));
            string parameterId = PmsData.LoadByItem("TestParameterWithDataType", id).Rows[0][0].ToString();
            // A stored patient value of 3.1 for the parameter puts it in use.
            PmsData.InsertSignAndTest("PatientTestParameter", "0", parameterId, "3.1");
            List<string> texts = FormDriver.Run(() =>
            {
                ParameterDatatypes edit = new ParameterDatatypes(Module.Test, parameterId);
                edit.Show();
                Get<ComboBox>(edit, "cmbDatatype").SelectedValue = DataTypeId("Text");
                Click(edit, "btnTestUpdate");
            });

            Assert.Equal(new[] { "This parameter is restricted to change as it is in use by some of the patient’s records." }, texts);
            // Column 2 of the parameter row still holds the Numeric id.
            Assert.Equal(DataTypeId("Numeric"), PmsData.LoadByItem("TestParameterWithDataType", id).Rows[0][2].ToString());
        }

        [Fact]
        public void ChooseDataTypeListsParametersWithValuesAndOpensOne()
        {
            string test = "Urine " + u, kind = "Shade " + u;
            PmsData.InsertItem(Module.Test, test);
            PmsData.InsertItem(Module.DataType, kind);
            PmsData.InsertDataTypeValue(DataTypeId(kind), "Pale");
            PmsData.InsertDataTypeValue(DataTypeId(kind), "Dark");
            // One parameter named Colour on the test, typed with a data type that has two values.
            PmsData.InsertSignAndTest("TestParameter", IdOf(PmsData.GetItems("Test"), test), "Colour", DataTypeId(kind));
            string opened = null;
            FormDriver.Run(() =>
            {
                DataTypeVisibiliy form = new DataTypeVisibiliy();
                form.Show();
                DataGridViewRow row = Get<DataGridView>(form, "dGridParam").Rows.Cast<DataGridViewRow>().Single(r => r.Cells[2].Value.ToString() == test);
                // Columns 3 to 5 hold the parameter, its data type and the values joined with a
                // comma and space.
                Assert.Equal(new[] { "Colour", kind, "Pale, Dark" }, new[] { 3, 4, 5 }.Select(i => row.Cells[i].Value.ToString()));
                // The timer ticks on the UI thread every 50 ms while the handler runs. If the
                // handler shows the editor modally, Invoke returns only after a tick has read the
                // editor's parameter name and closed it.
                Timer timer = new Timer { Interval = 50 };
                timer.Tick += delegate
                {
                    foreach (ParameterDatatypes edit in Application.OpenForms.OfType<ParameterDatatypes>().ToList())
                    {
                        opened = Get<TextBox>(edit, "txtParameter").Text;
                        edit.Close();
                    }
                };
                timer.Start();
                // Calls the private double-click handler directly, with a null sender, on column 3
                // of the test's row.
                form.GetType().GetMethod("dGridParam_CellDoubleClick", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(form, new object[] { null, new DataGridViewCellEventArgs(3, row.Index) });
                timer.Stop();
            });

            Assert.Equal("Colour", opened);
        }
    }
}
