/*
 * A dialog for picking a sign, test or other item and a date, then opening SignTestView to enter
 * its values. In Sign mode it also lists the session's sign values in a grid. From that grid, rows
 * can be edited by double-clicking or deleted in bulk through their check boxes. The combo box is
 * filled from PmsData under the module's name, and the dialogs opened here may change that data.
 * IsUpdate becomes true when any of those dialogs reports a change and then stays true, so the
 * caller can tell after closing whether to refresh.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using PmsBLayer;
using PMS.Properties;

namespace PMS
{
    public class Test : Form
    {
        private IContainer components = null;
        private GroupBox groupBox2;
        private ComboBox cmbTest;
        private Label lblTest;
        private Button btnAddTest;
        private DateTimePicker dateTimeTest;
        private Label label10;
        private Button AddValues;
        private Button btnClose;
        private GroupBox groupBox4;
        private GroupBox groupBox1;
        private DataGridView dGridParameters;
        private Button btnRemove;
        private DataGridViewCheckBoxColumn Column1;
        private ToolTip toolTip1;
        private Module moduleStat;
        /// <summary>
        /// Reused argument list for SignTestView, cleared before each use: for a new entry it holds
        /// session then date; for an edit it holds grid columns 1 and 3.
        /// </summary>
        private List<string> testData = null;
        private string session = string.Empty;
        /// <summary>
        /// Sticky change flag: every assignment ORs in the new result, so one reported change is
        /// never lost.
        /// </summary>
        private bool update = false;

        public Test(Module module, string sessionId)
        {
            InitializeComponent();
            moduleStat = module;
            session = sessionId;
            this.Text = module.ToString();
            lblTest.Text = module.ToString() + " :";
            // Only Sign mode grows the form from its 132-pixel client height to show the grid and
            // wires remove and double-click; other modes show just the picker and buttons.
            if (moduleStat == Module.Sign)
            {
                this.Size = new System.Drawing.Size(427, 601);
                btnRemove.Visible = true;
                // On Load: Mono binds a grid again when its handle is made, dropping column settings.
                this.Load += delegate { loadAllSignValue(); };
                btnRemove.Click += new EventHandler(btnRemove_Click);
                dGridParameters.CellDoubleClick += new DataGridViewCellEventHandler(dGridParameters_CellDoubleClick);
                dGridParameters.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
            }
            testData = new List<string>();
            loadTestCombo();
        }

        public bool IsUpdate
        {
            get { return update; }
            set { update = value; }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.dateTimeTest = new System.Windows.Forms.DateTimePicker();
            this.label10 = new System.Windows.Forms.Label();
            this.btnAddTest = new System.Windows.Forms.Button();
            this.lblTest = new System.Windows.Forms.Label();
            this.cmbTest = new System.Windows.Forms.ComboBox();
            this.AddValues = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.btnRemove = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.dGridParameters = new System.Windows.Forms.DataGridView();
            this.Column1 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.groupBox2.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dGridParameters)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.dateTimeTest);
            this.groupBox2.Controls.Add(this.label10);
            this.groupBox2.Controls.Add(this.btnAddTest);
            this.groupBox2.Controls.Add(this.lblTest);
            this.groupBox2.Controls.Add(this.cmbTest);
            this.groupBox2.Location = new System.Drawing.Point(3, -1);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(416, 86);
            this.groupBox2.TabIndex = 0;
            this.groupBox2.TabStop = false;
            // 
            // dateTimeTest
            // 
            this.dateTimeTest.Location = new System.Drawing.Point(84, 48);
            this.dateTimeTest.Name = "dateTimeTest";
            this.dateTimeTest.Size = new System.Drawing.Size(228, 20);
            this.dateTimeTest.TabIndex = 2;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(33, 52);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(36, 13);
            this.label10.TabIndex = 0;
            this.label10.Text = "Date :";
            // 
            // btnAddTest
            // 
            this.btnAddTest.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAddTest.Image = global::PMS.Properties.Resources.add;
            this.btnAddTest.Location = new System.Drawing.Point(319, 15);
            this.btnAddTest.Name = "btnAddTest";
            this.btnAddTest.Size = new System.Drawing.Size(26, 25);
            this.btnAddTest.TabIndex = 0;
            this.toolTip1.SetToolTip(this.btnAddTest, "Add...");
            this.btnAddTest.UseVisualStyleBackColor = true;
            this.btnAddTest.Click += new System.EventHandler(this.btnAddTest_Click);
            // 
            // lblTest
            // 
            this.lblTest.AutoSize = true;
            this.lblTest.Location = new System.Drawing.Point(35, 19);
            this.lblTest.Name = "lblTest";
            this.lblTest.Size = new System.Drawing.Size(34, 13);
            this.lblTest.TabIndex = 0;
            this.lblTest.Text = "Test :";
            // 
            // cmbTest
            // 
            this.cmbTest.FormattingEnabled = true;
            this.cmbTest.Location = new System.Drawing.Point(84, 16);
            this.cmbTest.Name = "cmbTest";
            this.cmbTest.Size = new System.Drawing.Size(228, 21);
            this.cmbTest.TabIndex = 1;
            this.cmbTest.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.cmbTest_KeyPress);
            // 
            // AddValues
            // 
            this.AddValues.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.AddValues.Location = new System.Drawing.Point(242, 13);
            this.AddValues.Name = "AddValues";
            this.AddValues.Size = new System.Drawing.Size(75, 23);
            this.AddValues.TabIndex = 1;
            this.AddValues.Text = "Add...";
            this.AddValues.UseVisualStyleBackColor = true;
            this.AddValues.Click += new System.EventHandler(this.AddValues_Click);
            // 
            // btnClose
            // 
            this.btnClose.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnClose.Location = new System.Drawing.Point(327, 13);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 2;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.btnRemove);
            this.groupBox4.Controls.Add(this.btnClose);
            this.groupBox4.Controls.Add(this.AddValues);
            this.groupBox4.Location = new System.Drawing.Point(3, 85);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(416, 42);
            this.groupBox4.TabIndex = 1;
            this.groupBox4.TabStop = false;
            // 
            // btnRemove
            // 
            this.btnRemove.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRemove.Location = new System.Drawing.Point(12, 13);
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.Size = new System.Drawing.Size(75, 23);
            this.btnRemove.TabIndex = 3;
            this.btnRemove.Text = "Remove";
            this.btnRemove.UseVisualStyleBackColor = true;
            this.btnRemove.Visible = false;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.dGridParameters);
            this.groupBox1.Location = new System.Drawing.Point(3, 129);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(416, 445);
            this.groupBox1.TabIndex = 24;
            this.groupBox1.TabStop = false;
            // 
            // dGridParameters
            // 
            this.dGridParameters.AllowUserToAddRows = false;
            this.dGridParameters.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dGridParameters.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column1});
            this.dGridParameters.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dGridParameters.Location = new System.Drawing.Point(3, 16);
            this.dGridParameters.Name = "dGridParameters";
            this.dGridParameters.RowHeadersVisible = false;
            this.dGridParameters.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dGridParameters.Size = new System.Drawing.Size(410, 426);
            this.dGridParameters.TabIndex = 1;
            // 
            // Column1
            // 
            this.Column1.HeaderText = "";
            this.Column1.Name = "Column1";
            this.Column1.Width = 25;
            // 
            // Test
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(424, 132);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.groupBox2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "Test";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Test";
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dGridParameters)).EndInit();
            this.ResumeLayout(false);
        }

        private void dGridParameters_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Row index -1 is the header row, which has no data to edit.
            if (e.RowIndex != -1)
            {
                testData.Clear();
                if (dGridParameters[2, e.RowIndex].Value.ToString() != null)
                {
                    testData.Add(dGridParameters[1, e.RowIndex].Value.ToString());
                    testData.Add(dGridParameters[3, e.RowIndex].Value.ToString());
                    // Column 2 is passed as the item id and column 4 as its display text, matching
                    // the layout that loadAllSignValue binds.
                    SignTestView view = new SignTestView(Module.SignUpdate, dGridParameters[2, e.RowIndex].Value.ToString(), testData, dGridParameters[4, e.RowIndex].Value.ToString());
                    view.ShowDialog();
                    IsUpdate = view.IsUpdate || IsUpdate;
                    loadAllSignValue();
                }
            }
        }

        private void btnRemove_Click(object sender, EventArgs e)
        {
            if (dGridParameters.Rows != null && dGridParameters.Rows.Count > 0)
            {
                Dictionary<string, string> signIdAndSign = new Dictionary<string, string>();
                // Unticked check-box cells can hold null, which is skipped here. Ticked rows are
                // keyed by column 1, so two ticked rows sharing that value make Dictionary.Add
                // throw.
                foreach (DataGridViewRow row in dGridParameters.Rows)
                {
                    DataGridViewCheckBoxCell cell = (DataGridViewCheckBoxCell)row.Cells["Column1"];
                    if (cell.Value != null)
                    {
                        if ((bool)cell.Value)
                        {
                            if (row.Cells[1].Value != null)
                            {
                                signIdAndSign.Add(row.Cells[1].Value.ToString(), row.Cells[4].Value.ToString());
                            }
                        }
                    }
                }
                // The prompt appears even when nothing is ticked; the loop then deletes nothing.
                if (DialogResult.Yes == MessageBox.Show("Are you sure you want to delete ?", PMSMessage.Title, MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    foreach (KeyValuePair<string, string> kvPair in signIdAndSign)
                    {
                        PmsData.DeleteEntryById("Sign", string.Empty, kvPair.Key);
                        IsUpdate = true;
                        // The grid is rebound after each deletion, so it reflects the rows removed
                        // so far.
                        loadAllSignValue();
                    }
                }
            }
        }

        private void dGridParameters_CellClick(object sender, DataGridViewCellEventArgs e)
        {
        }

        private void loadTestCombo()
        {
            // The placeholder is shown only on the first load, and Refresh paints it before the
            // blocking data call.
            if (cmbTest.DataSource == null)
            {
                cmbTest.Items.Add("Please Wait");
                cmbTest.Text = "Please Wait";
                cmbTest.Refresh();
            }
            DataTable tests = PmsData.GetItems(moduleStat.ToString());
            // Appends a row with id 0 and text "<Select>", so selecting value 0 shows the prompt.
            // AddValues treats "0" as no choice. The row assumes the table's first column is the
            // id and its second the display text.
            tests.Rows.Add(0, "<Select>");

            cmbTest.DataSource = tests;
            // Column names follow the module; for example, Sign gives display column "Sign" and
            // value column "SignId".
            cmbTest.DisplayMember = moduleStat.ToString();
            cmbTest.ValueMember = moduleStat.ToString() + "Id";
            cmbTest.SelectedValue = 0;

        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
        }

        private void btnAddTest_Click(object sender, EventArgs e)
        {
            // The selection is saved because Settings may edit the list and loadTestCombo resets
            // it to "<Select>".
            object chosen = cmbTest.SelectedValue;
            Settings settings = new Settings(moduleStat);
            settings.ShowDialog();
            loadTestCombo();
            cmbTest.SelectedValue = chosen;
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
        }

        private void AddValues_Click(object sender, EventArgs e)
        {
            // Day, full month name and four-digit year, in the current culture; the same string is
            // used for the duplicate check and passed on to SignTestView.
            string date = string.Format("{0:dd/MMMM/yyyy}", dateTimeTest.Value);
            // Rejects no selection, the "<Select>" row (value "0") and blank combo text.
            if (cmbTest.SelectedValue != null && !string.IsNullOrEmpty(cmbTest.SelectedValue.ToString()) && cmbTest.SelectedValue.ToString() != "0" && cmbTest.Text != string.Empty)
            {
                // Only Sign and Patient check for an existing entry, keyed by item id, session and
                // date.
                if (moduleStat == Module.Sign || moduleStat == Module.Patient)
                {

                    string table = "PatientSign";
                    string message = "signs ";
                    if (moduleStat == Module.Patient)
                    {
                        table = "PatientTest";
                        message = "tests ";
                    }
                    if (!PmsData.IsNew(table, cmbTest.SelectedValue.ToString(), session, date))
                    {
                        MessageBox.Show("The given " + message +"are already added", PMSMessage.Title);
                        return;
                    }
                }
                testData.Clear();
                testData.Add(session);
                testData.Add(date);
                string testId = cmbTest.SelectedValue.ToString();
                SignTestView view = new SignTestView(moduleStat, testId, testData, cmbTest.Text);
                view.ShowDialog();
                IsUpdate = IsUpdate || view.IsUpdate;
                // Only Test and Sign rebind the grid after the view closes.
                if (moduleStat == Module.Test || moduleStat == Module.Sign)
                    loadAllSignValue();
                testData.Clear();
            }
            else
            {
                string message = "Please select test";
                if (moduleStat == Module.Sign)
                {
                    message = "Please select sign";
                }
                MessageBox.Show(message, "Error");
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void loadAllSignValue()
        {
            // Column 0 is the design-time check-box column, so the bound columns start at index 1.
            // Columns 1 and 2 are hidden because they carry the keys read by the remove and edit
            // handlers. The result must have at least four columns so that index 4 exists.
            dGridParameters.DataSource = PmsData.LoadByItem("LoadSignValues", session);
            dGridParameters.Columns[1].Visible = false;
            dGridParameters.Columns[2].Visible = false;
            dGridParameters.Columns[4].Width = 320;
        }

        private void cmbTest_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Passes each keystroke to PmsData.AutoComplete along with the combo box itself.
            PmsData.AutoComplete((ComboBox)sender, e, true);
        }
    }
}
