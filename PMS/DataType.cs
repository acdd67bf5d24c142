using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using PmsBLayer;

namespace PMS
{
    /// <summary>
    /// Adds a data type, and values to a data type that is a list of values.
    /// </summary>
    public class DataType : Form
    {
        private GroupBox gbHeader;
        private Label lblHeader;
        private Label lblDataType;
        private TextBox txtDataType;
        private Button btnAddDataType;
        private Label lblList;
        private ComboBox cmbDataType;
        private Label lblValue;
        private TextBox txtValue;
        private Button btnAddValue;
        private DataGridView dGridValues;

        public DataType()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.gbHeader = new GroupBox();
            this.lblHeader = new Label();
            this.lblDataType = new Label();
            this.txtDataType = new TextBox();
            this.btnAddDataType = new Button();
            this.lblList = new Label();
            this.cmbDataType = new ComboBox();
            this.lblValue = new Label();
            this.txtValue = new TextBox();
            this.btnAddValue = new Button();
            this.dGridValues = new DataGridView();
            this.gbHeader.SuspendLayout();
            ((ISupportInitialize)(this.dGridValues)).BeginInit();
            this.SuspendLayout();
            // 
            // gbHeader
            // 
            this.gbHeader.BackColor = Color.White;
            this.gbHeader.Controls.Add(this.lblHeader);
            this.gbHeader.Location = new Point(-3, -8);
            this.gbHeader.Name = "gbHeader";
            this.gbHeader.Size = new Size(400, 70);
            this.gbHeader.TabStop = false;
            // 
            // lblHeader
            // 
            this.lblHeader.AutoSize = true;
            this.lblHeader.Font = new Font("Microsoft Sans Serif", 15.75F, FontStyle.Bold);
            this.lblHeader.Location = new Point(15, 28);
            this.lblHeader.Name = "lblHeader";
            this.lblHeader.Text = "Data types";
            // 
            // lblDataType
            // 
            this.lblDataType.AutoSize = true;
            this.lblDataType.Location = new Point(12, 77);
            this.lblDataType.Name = "lblDataType";
            this.lblDataType.Text = "New data type :";
            // 
            // txtDataType
            // 
            this.txtDataType.Location = new Point(105, 74);
            this.txtDataType.Name = "txtDataType";
            this.txtDataType.Size = new Size(190, 20);
            this.txtDataType.TabIndex = 0;
            // 
            // btnAddDataType
            // 
            this.btnAddDataType.Location = new Point(305, 72);
            this.btnAddDataType.Name = "btnAddDataType";
            this.btnAddDataType.Size = new Size(70, 23);
            this.btnAddDataType.TabIndex = 1;
            this.btnAddDataType.Text = "Add";
            this.btnAddDataType.Click += new EventHandler(this.btnAddDataType_Click);
            // 
            // lblList
            // 
            this.lblList.AutoSize = true;
            this.lblList.Location = new Point(12, 114);
            this.lblList.Name = "lblList";
            this.lblList.Text = "Data type :";
            // 
            // cmbDataType
            // 
            this.cmbDataType.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbDataType.Location = new Point(105, 111);
            this.cmbDataType.Name = "cmbDataType";
            this.cmbDataType.Size = new Size(190, 21);
            this.cmbDataType.TabIndex = 2;
            this.cmbDataType.SelectedIndexChanged += new EventHandler(this.cmbDataType_SelectedIndexChanged);
            // 
            // lblValue
            // 
            this.lblValue.AutoSize = true;
            this.lblValue.Location = new Point(12, 141);
            this.lblValue.Name = "lblValue";
            this.lblValue.Text = "Value :";
            // 
            // txtValue
            // 
            this.txtValue.Location = new Point(105, 138);
            this.txtValue.Name = "txtValue";
            this.txtValue.Size = new Size(190, 20);
            this.txtValue.TabIndex = 3;
            // 
            // btnAddValue
            // 
            this.btnAddValue.Location = new Point(305, 136);
            this.btnAddValue.Name = "btnAddValue";
            this.btnAddValue.Size = new Size(70, 23);
            this.btnAddValue.TabIndex = 4;
            this.btnAddValue.Text = "Add";
            this.btnAddValue.Click += new EventHandler(this.btnAddValue_Click);
            // 
            // dGridValues
            // 
            this.dGridValues.AllowUserToAddRows = false;
            this.dGridValues.AllowUserToDeleteRows = false;
            this.dGridValues.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.dGridValues.Location = new Point(12, 168);
            this.dGridValues.Name = "dGridValues";
            this.dGridValues.ReadOnly = true;
            this.dGridValues.RowHeadersVisible = false;
            this.dGridValues.Size = new Size(363, 220);
            this.dGridValues.TabIndex = 5;
            // 
            // DataType
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(387, 400);
            this.Controls.Add(this.gbHeader);
            this.Controls.Add(this.lblDataType);
            this.Controls.Add(this.txtDataType);
            this.Controls.Add(this.btnAddDataType);
            this.Controls.Add(this.lblList);
            this.Controls.Add(this.cmbDataType);
            this.Controls.Add(this.lblValue);
            this.Controls.Add(this.txtValue);
            this.Controls.Add(this.btnAddValue);
            this.Controls.Add(this.dGridValues);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "DataType";
            this.Load += new EventHandler(this.DataType_Load);
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Add new data type";
            this.gbHeader.ResumeLayout(false);
            this.gbHeader.PerformLayout();
            ((ISupportInitialize)(this.dGridValues)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void DataType_Load(object sender, EventArgs e)
        {
            // Bound once shown: Mono makes a grid's columns anew when the form is shown.
            loadDataTypes();
        }

        private void loadDataTypes()
        {
            // Only the list data types take values: SignTestView lays out one input for a String,
            // Text, Numeric or Integer parameter and would add a list to it as a second one.
            DataView lists = PmsData.GetItems("AllDataType").DefaultView;
            lists.RowFilter = "DataType NOT IN ('String', 'Text', 'Numeric', 'Integer')";
            cmbDataType.DataSource = lists;
            cmbDataType.DisplayMember = "DataType";
            cmbDataType.ValueMember = "DataTypeId";
            loadValues();
        }

        private void loadValues()
        {
            string id = cmbDataType.SelectedValue == null ? string.Empty : cmbDataType.SelectedValue.ToString();
            dGridValues.DataSource = PmsData.LoadByItem("DataTypeValue", id);
            dGridValues.Columns[0].Visible = false;
            dGridValues.Columns[1].Visible = false;
        }

        private void cmbDataType_SelectedIndexChanged(object sender, EventArgs e)
        {
            loadValues();
        }

        private void btnAddDataType_Click(object sender, EventArgs e)
        {
            string name = txtDataType.Text.Trim();
            if (name == string.Empty)
            {
                MessageBox.Show(PMSMessage.EnterAll, PMSMessage.Title);
                return;
            }
            if (!PmsData.IsNew("DataType", name, string.Empty))
            {
                MessageBox.Show(name + PMSMessage.IsAlreadyAvailable, PMSMessage.Title);
                return;
            }
            PmsData.InsertItem(Module.DataType, name);
            txtDataType.Text = string.Empty;
            loadDataTypes();
            cmbDataType.SelectedIndex = cmbDataType.FindStringExact(name);
        }

        private void btnAddValue_Click(object sender, EventArgs e)
        {
            if (cmbDataType.SelectedValue == null || txtValue.Text.Trim() == string.Empty)
            {
                MessageBox.Show(PMSMessage.EnterAll, PMSMessage.Title);
                return;
            }
            PmsData.InsertDataTypeValue(cmbDataType.SelectedValue.ToString(), txtValue.Text.Trim());
            txtValue.Text = string.Empty;
            loadValues();
        }
    }
}
