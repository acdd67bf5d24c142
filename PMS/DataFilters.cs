using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using PmsBLayer;

namespace PMS
{
    /// <summary>
    /// Finds patients by their sessions or by one kind of clinical entry: the fields of the kind
    /// (a part of the text matches, an empty field matches all) and a date range (a bound counts
    /// when ticked). A double-clicked row's MRN is handed back through OpenSession.
    /// </summary>
    public class DataFilters : Form
    {
        public string OpenSession = string.Empty;

        // The fields of each kind of cmbFilter, in the order of its PmsData call.
        private static readonly string[][] fields = {
            new[] { "First name", "Last name", "Diagnosis", "Diagnosis two", "Doctor", "Location" },
            new[] { "Symptom" },
            new[] { "Microbiology", "Body site", "Result" },
            new[] { "Pathology", "Findings" },
            new[] { "Radiology", "Body site", "Indication", "Findings" },
            new[] { "Surgery", "Done by", "Complication", "Operative notes" },
            new[] { "Procedure", "Done by", "Complication", "Operative notes" },
            new[] { "Endoscopy", "Done by", "Indication", "Complication", "Result" },
            new[] { "Medication", "Doctor" } };

        private GroupBox groupBox1;
        private Label lblFilter;
        private ComboBox cmbFilter;
        private Label[] labels;
        private TextBox[] boxes;
        private Label lblFrom;
        private DateTimePicker dtFrom;
        private Label lblTo;
        private DateTimePicker dtTo;
        private Button btnFind;
        private DataGridView dGridResult;

        public DataFilters()
        {
            InitializeComponent();
            cmbFilter.SelectedIndex = 0;
        }

        private void InitializeComponent()
        {
            this.groupBox1 = new GroupBox();
            this.lblFilter = new Label();
            this.cmbFilter = new ComboBox();
            this.labels = new Label[6];
            this.boxes = new TextBox[6];
            this.lblFrom = new Label();
            this.dtFrom = new DateTimePicker();
            this.lblTo = new Label();
            this.dtTo = new DateTimePicker();
            this.btnFind = new Button();
            this.dGridResult = new DataGridView();
            this.groupBox1.SuspendLayout();
            ((ISupportInitialize)(this.dGridResult)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.lblFilter);
            this.groupBox1.Controls.Add(this.cmbFilter);
            this.groupBox1.Controls.Add(this.lblFrom);
            this.groupBox1.Controls.Add(this.dtFrom);
            this.groupBox1.Controls.Add(this.lblTo);
            this.groupBox1.Controls.Add(this.dtTo);
            this.groupBox1.Controls.Add(this.btnFind);
            this.groupBox1.Location = new Point(10, 5);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(880, 135);
            this.groupBox1.TabStop = false;
            // 
            // lblFilter
            // 
            this.lblFilter.AutoSize = true;
            this.lblFilter.Location = new Point(10, 20);
            this.lblFilter.Name = "lblFilter";
            this.lblFilter.Text = "Find by :";
            // 
            // cmbFilter
            // 
            this.cmbFilter.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbFilter.Items.AddRange(new object[] { "Sessions", "Symptoms", "Microbiology", "Pathology", "Radiology", "Surgery", "Interventional procedures", "Endoscopy", "Medication" });
            this.cmbFilter.Location = new Point(110, 17);
            this.cmbFilter.Name = "cmbFilter";
            this.cmbFilter.Size = new Size(180, 21);
            this.cmbFilter.SelectedIndexChanged += new EventHandler(this.cmbFilter_SelectedIndexChanged);
            // 
            // labels, boxes: the fields of the kind, three a row
            // 
            for (int i = 0; i < 6; i++)
            {
                this.labels[i] = new Label();
                this.labels[i].AutoSize = true;
                this.labels[i].Location = new Point(10 + (i % 3) * 290, 50 + (i / 3) * 27);
                this.labels[i].Name = "lblField" + i;
                this.boxes[i] = new TextBox();
                this.boxes[i].Location = new Point(110 + (i % 3) * 290, 47 + (i / 3) * 27);
                this.boxes[i].Name = "txtField" + i;
                this.boxes[i].Size = new Size(180, 20);
                this.groupBox1.Controls.Add(this.labels[i]);
                this.groupBox1.Controls.Add(this.boxes[i]);
            }
            // 
            // lblFrom
            // 
            this.lblFrom.AutoSize = true;
            this.lblFrom.Location = new Point(10, 107);
            this.lblFrom.Name = "lblFrom";
            this.lblFrom.Text = "From :";
            // 
            // dtFrom
            // 
            this.dtFrom.Location = new Point(110, 104);
            this.dtFrom.Name = "dtFrom";
            this.dtFrom.ShowCheckBox = true;
            this.dtFrom.Checked = false;
            this.dtFrom.Size = new Size(180, 20);
            // 
            // lblTo
            // 
            this.lblTo.AutoSize = true;
            this.lblTo.Location = new Point(300, 107);
            this.lblTo.Name = "lblTo";
            this.lblTo.Text = "To :";
            // 
            // dtTo
            // 
            this.dtTo.Location = new Point(400, 104);
            this.dtTo.Name = "dtTo";
            this.dtTo.ShowCheckBox = true;
            this.dtTo.Checked = false;
            this.dtTo.Size = new Size(180, 20);
            // 
            // btnFind
            // 
            this.btnFind.Location = new Point(795, 102);
            this.btnFind.Name = "btnFind";
            this.btnFind.Size = new Size(75, 23);
            this.btnFind.Text = "Find";
            this.btnFind.Click += new EventHandler(this.btnFind_Click);
            // 
            // dGridResult
            // 
            this.dGridResult.AllowUserToAddRows = false;
            this.dGridResult.AllowUserToDeleteRows = false;
            this.dGridResult.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.dGridResult.DefaultCellStyle.Format = "d";
            this.dGridResult.Location = new Point(10, 150);
            this.dGridResult.Name = "dGridResult";
            this.dGridResult.ReadOnly = true;
            this.dGridResult.RowHeadersVisible = false;
            this.dGridResult.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dGridResult.Size = new Size(880, 380);
            this.dGridResult.CellDoubleClick += new DataGridViewCellEventHandler(this.dGridResult_CellDoubleClick);
            // 
            // DataFilters
            // 
            this.AcceptButton = this.btnFind;
            this.ClientSize = new Size(900, 540);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.dGridResult);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "DataFilters";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Data Filter";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((ISupportInitialize)(this.dGridResult)).EndInit();
            this.ResumeLayout(false);
        }

        private void cmbFilter_SelectedIndexChanged(object sender, EventArgs e)
        {
            string[] names = fields[cmbFilter.SelectedIndex];
            for (int i = 0; i < 6; i++)
            {
                labels[i].Visible = boxes[i].Visible = i < names.Length;
                labels[i].Text = i < names.Length ? names[i] + " :" : string.Empty;
                boxes[i].Text = string.Empty;
            }
            // Sessions have no date range.
            dtFrom.Enabled = dtTo.Enabled = cmbFilter.SelectedIndex != 0;
            dGridResult.DataSource = null;
        }

        private static string bound(DateTimePicker picker)
        {
            return picker.Checked ? string.Format("{0:dd/MMMM/yyyy}", picker.Value) : string.Empty;
        }

        private void btnFind_Click(object sender, EventArgs e)
        {
            string[] t = Array.ConvertAll(boxes, box => box.Text.Trim());
            string from = bound(dtFrom);
            string to = bound(dtTo);
            DataTable table = null;
            switch (cmbFilter.SelectedIndex)
            {
                case 0: table = PmsData.FindPatientSession(t[0], t[1], t[2], t[3], t[4], t[5]); break;
                case 1: table = PmsData.FilterSymptom(t[0], from, to); break;
                case 2: table = PmsData.FilterMicrobiology(t[0], t[1], t[2], from, to); break;
                case 3: table = PmsData.FilterPathology(t[0], t[1], from, to); break;
                case 4: table = PmsData.FilterRadiology(t[0], t[1], t[2], t[3], from, to); break;
                case 5: table = PmsData.FilterSurgery(t[0], t[1], t[2], t[3], from, to); break;
                case 6: table = PmsData.FilterIntervention(t[0], t[1], t[2], t[3], from, to); break;
                case 7: table = PmsData.FilterEndoscopy(t[0], t[1], t[2], t[3], t[4], from, to); break;
                case 8: table = PmsData.FilterMedication(t[0], t[1], from, to); break;
            }
            dGridResult.DataSource = table;
        }

        private void dGridResult_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // A RowIndex of -1 is the header row. Column 0 is the MRN.
            if (e.RowIndex != -1)
            {
                OpenSession = dGridResult[0, e.RowIndex].Value.ToString();
                this.Close();
            }
        }
    }
}
