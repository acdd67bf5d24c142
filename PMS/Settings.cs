/*
 * Lists the tests or signs of the module passed in, with a tick column before the data columns,
 * and shows beside them the parameters of the current row. Each add or remove writes through
 * PmsData and then rebinds the affected grid. Moving the selection reloads the parameters through
 * selectedId. The module's name builds every table key used here: plain for items, with
 * "Parameter" added for parameters and "Master" added for removal.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using PmsBLayer;

namespace PMS
{
    /// <summary>
    /// The tests (Module.Test) or signs (Module.Sign): adds and removes them, adds parameters to
    /// the chosen one, each with a data type, and opens a parameter to change its data type.
    /// </summary>
    public class Settings : Form
    {
        private GroupBox gbHeader;
        private Label lblHeader;
        private Label lblName;
        private TextBox txtName;
        private Button btnAdd;
        private DataGridView dGridItems;
        private DataGridViewCheckBoxColumn Column1;
        private Button btnRemove;
        private Label lblParameter;
        private TextBox txtParameter;
        private Label lblDataType;
        private ComboBox cmbDataType;
        private Button btnAddParameter;
        private DataGridView dGridParameters;
        private Label lblHint;

        /// <summary>
        /// Its name is the base of every table key passed to PmsData.
        /// </summary>
        private Module moduleStat;

        public Settings(Module module)
        {
            InitializeComponent();
            moduleStat = module;
            // For Module.Test the header reads "Tests", the label "Test :" and the title "Manage
            // tests".
            lblHeader.Text = module.ToString() + "s";
            lblName.Text = module.ToString() + " :";
            this.Text = "Manage " + module.ToString().ToLower() + "s";
            // The combo box shows DataType, and its SelectedValue, the DataTypeId, is what is
            // stored with a new parameter.
            cmbDataType.DataSource = PmsData.GetItems("AllDataType");
            cmbDataType.DisplayMember = "DataType";
            cmbDataType.ValueMember = "DataTypeId";
        }

        private void InitializeComponent()
        {
            this.gbHeader = new GroupBox();
            this.lblHeader = new Label();
            this.lblName = new Label();
            this.txtName = new TextBox();
            this.btnAdd = new Button();
            this.dGridItems = new DataGridView();
            this.Column1 = new DataGridViewCheckBoxColumn();
            this.btnRemove = new Button();
            this.lblParameter = new Label();
            this.txtParameter = new TextBox();
            this.lblDataType = new Label();
            this.cmbDataType = new ComboBox();
            this.btnAddParameter = new Button();
            this.dGridParameters = new DataGridView();
            this.lblHint = new Label();
            this.gbHeader.SuspendLayout();
            ((ISupportInitialize)(this.dGridItems)).BeginInit();
            ((ISupportInitialize)(this.dGridParameters)).BeginInit();
            this.SuspendLayout();
            // 
            // gbHeader
            // 
            this.gbHeader.BackColor = Color.White;
            this.gbHeader.Controls.Add(this.lblHeader);
            this.gbHeader.Location = new Point(-3, -8);
            this.gbHeader.Name = "gbHeader";
            this.gbHeader.Size = new Size(660, 70);
            this.gbHeader.TabStop = false;
            // 
            // lblHeader
            // 
            this.lblHeader.AutoSize = true;
            this.lblHeader.Font = new Font("Microsoft Sans Serif", 15.75F, FontStyle.Bold);
            this.lblHeader.Location = new Point(15, 28);
            this.lblHeader.Name = "lblHeader";
            // 
            // lblName
            // 
            this.lblName.AutoSize = true;
            this.lblName.Location = new Point(12, 77);
            this.lblName.Name = "lblName";
            // 
            // txtName
            // 
            this.txtName.Location = new Point(55, 74);
            this.txtName.Name = "txtName";
            this.txtName.Size = new Size(130, 20);
            this.txtName.TabIndex = 0;
            // 
            // btnAdd
            // 
            this.btnAdd.Location = new Point(192, 72);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new Size(70, 23);
            this.btnAdd.TabIndex = 1;
            this.btnAdd.Text = "Add";
            this.btnAdd.Click += new EventHandler(this.btnAdd_Click);
            // 
            // dGridItems
            // 
            this.dGridItems.AllowUserToAddRows = false;
            this.dGridItems.AllowUserToDeleteRows = false;
            this.dGridItems.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.dGridItems.Columns.Add(this.Column1);
            this.dGridItems.Location = new Point(12, 130);
            this.dGridItems.MultiSelect = false;
            this.dGridItems.Name = "dGridItems";
            this.dGridItems.RowHeadersVisible = false;
            this.dGridItems.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dGridItems.Size = new Size(250, 280);
            this.dGridItems.TabIndex = 2;
            this.dGridItems.SelectionChanged += new EventHandler(this.dGridItems_SelectionChanged);
            // 
            // Column1
            // 
            this.Column1.FillWeight = 15F;
            this.Column1.HeaderText = "";
            this.Column1.Name = "Column1";
            // 
            // btnRemove
            // 
            this.btnRemove.Location = new Point(192, 418);
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.Size = new Size(70, 23);
            this.btnRemove.TabIndex = 3;
            this.btnRemove.Text = "Remove";
            this.btnRemove.Click += new EventHandler(this.btnRemove_Click);
            // 
            // lblParameter
            // 
            this.lblParameter.AutoSize = true;
            this.lblParameter.Location = new Point(280, 77);
            this.lblParameter.Name = "lblParameter";
            this.lblParameter.Text = "Parameter :";
            // 
            // txtParameter
            // 
            this.txtParameter.Location = new Point(350, 74);
            this.txtParameter.Name = "txtParameter";
            this.txtParameter.Size = new Size(200, 20);
            this.txtParameter.TabIndex = 4;
            // 
            // lblDataType
            // 
            this.lblDataType.AutoSize = true;
            this.lblDataType.Location = new Point(280, 104);
            this.lblDataType.Name = "lblDataType";
            this.lblDataType.Text = "Data type :";
            // 
            // cmbDataType
            // 
            this.cmbDataType.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbDataType.Location = new Point(350, 101);
            this.cmbDataType.Name = "cmbDataType";
            this.cmbDataType.Size = new Size(200, 21);
            this.cmbDataType.TabIndex = 5;
            // 
            // btnAddParameter
            // 
            this.btnAddParameter.Location = new Point(560, 99);
            this.btnAddParameter.Name = "btnAddParameter";
            this.btnAddParameter.Size = new Size(70, 23);
            this.btnAddParameter.TabIndex = 6;
            this.btnAddParameter.Text = "Add";
            this.btnAddParameter.Click += new EventHandler(this.btnAddParameter_Click);
            // 
            // dGridParameters
            // 
            this.dGridParameters.AllowUserToAddRows = false;
            this.dGridParameters.AllowUserToDeleteRows = false;
            this.dGridParameters.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.dGridParameters.Location = new Point(280, 130);
            this.dGridParameters.Name = "dGridParameters";
            this.dGridParameters.ReadOnly = true;
            this.dGridParameters.RowHeadersVisible = false;
            this.dGridParameters.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dGridParameters.Size = new Size(350, 280);
            this.dGridParameters.TabIndex = 7;
            this.dGridParameters.CellDoubleClick += new DataGridViewCellEventHandler(this.dGridParameters_CellDoubleClick);
            // 
            // lblHint
            // 
            this.lblHint.AutoSize = true;
            this.lblHint.ForeColor = Color.Gray;
            this.lblHint.Location = new Point(280, 418);
            this.lblHint.Name = "lblHint";
            this.lblHint.Text = "Double-click a parameter to change its data type";
            // 
            // Settings
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(642, 450);
            this.Controls.Add(this.gbHeader);
            this.Controls.Add(this.lblName);
            this.Controls.Add(this.txtName);
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this.dGridItems);
            this.Controls.Add(this.btnRemove);
            this.Controls.Add(this.lblParameter);
            this.Controls.Add(this.txtParameter);
            this.Controls.Add(this.lblDataType);
            this.Controls.Add(this.cmbDataType);
            this.Controls.Add(this.btnAddParameter);
            this.Controls.Add(this.dGridParameters);
            this.Controls.Add(this.lblHint);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "Settings";
            this.Load += new EventHandler(this.Settings_Load);
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.gbHeader.ResumeLayout(false);
            this.gbHeader.PerformLayout();
            ((ISupportInitialize)(this.dGridItems)).EndInit();
            ((ISupportInitialize)(this.dGridParameters)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void Settings_Load(object sender, EventArgs e)
        {
            // Bound once shown: Mono makes a grid's columns anew when the form is shown.
            loadItems();
        }

        private void loadItems()
        {
            // Column1 (the tick) stays first: the id is column 1, the name column 2.
            dGridItems.DataSource = PmsData.GetItems(moduleStat.ToString());
            // Hiding the id and locking the name leaves the tick as the only editable cell.
            dGridItems.Columns[1].Visible = false;
            dGridItems.Columns[2].ReadOnly = true;
            // Rebinding moves the current row, so the parameters reload to match it.
            loadParameters();
        }

        /// <summary>
        /// The id of the test or sign of the current row, or empty.
        /// </summary>
        private string selectedId()
        {
            // Cells[1] is the hidden id column. With no rows there is no current row, so the
            // result is empty.
            return dGridItems.CurrentRow == null ? string.Empty : dGridItems.CurrentRow.Cells[1].Value.ToString();
        }

        private void loadParameters()
        {
            dGridParameters.DataSource = PmsData.LoadByItem(moduleStat.ToString() + "Parameter", selectedId());
            // Column 0 holds the parameter id that a double-click hands to ParameterDatatypes. It
            // is hidden only when the bound data has columns.
            if (dGridParameters.Columns.Count > 0)
            {
                dGridParameters.Columns[0].Visible = false;
            }
        }

        private void dGridItems_SelectionChanged(object sender, EventArgs e)
        {
            loadParameters();
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            string name = txtName.Text.Trim();
            if (name == string.Empty)
            {
                MessageBox.Show(PMSMessage.EnterAll, PMSMessage.Title);
                return;
            }
            if (!PmsData.IsNew(moduleStat.ToString(), name, string.Empty))
            {
                MessageBox.Show(name + PMSMessage.IsAlreadyAvailable, PMSMessage.Title);
                return;
            }
            PmsData.InsertItem(moduleStat, name);
            txtName.Text = string.Empty;
            loadItems();
        }

        private void btnRemove_Click(object sender, EventArgs e)
        {
            // Commits a pending tick in the check column, so the grid holds it before
            // RemoveModuleEntry reads it.
            dGridItems.EndEdit();
            // A test or sign goes with its parameters; "Sign" alone names a patient's sign.
            PmsData.RemoveModuleEntry(dGridItems, moduleStat.ToString() + "Master");
            loadItems();
        }

        private void btnAddParameter_Click(object sender, EventArgs e)
        {
            string id = selectedId();
            string parameter = txtParameter.Text.Trim();
            if (id == string.Empty)
            {
                MessageBox.Show("Please select " + moduleStat.ToString().ToLower(), PMSMessage.Title);
                return;
            }
            // SelectedValue is null when the data type list is empty.
            if (parameter == string.Empty || cmbDataType.SelectedValue == null)
            {
                MessageBox.Show(PMSMessage.EnterAll, PMSMessage.Title);
                return;
            }
            // The chosen item's id goes with the check, so the name is checked against that item.
            if (!PmsData.IsNew(moduleStat.ToString() + "Parameter", parameter, id))
            {
                MessageBox.Show(parameter + PMSMessage.IsAlreadyAvailable, PMSMessage.Title);
                return;
            }
            PmsData.InsertSignAndTest(moduleStat.ToString() + "Parameter", id, parameter, cmbDataType.SelectedValue.ToString());
            txtParameter.Text = string.Empty;
            loadParameters();
        }

        private void dGridParameters_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex != -1)
            {
                // The dialog is modal. The parameters reload after it closes, so a changed data
                // type shows at once.
                new ParameterDatatypes(moduleStat, dGridParameters[0, e.RowIndex].Value.ToString()).ShowDialog();
                loadParameters();
            }
        }
    }
}
