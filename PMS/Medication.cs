/*
 * Adds or edits one patient medication through PmsData. The constructor binds the medication list
 * before reading the stored row, so the stored MedicationId can be selected. Both save paths send
 * dates as dd/MMMM/yyyy strings, and an unticked stop date is sent as an empty string.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using PmsBLayer;

namespace PMS
{
    /// <summary>
    /// A patient's medication. Mode.New adds one to the session id; Mode.Edit (from View) changes
    /// the frequency, status and dates of the patient medication id. The stop date counts only
    /// while its box is ticked.
    /// </summary>
    public class Medication : Form
    {
        private Label lblMedication;
        private ComboBox cmbMedication;
        private Button btnAddMedication;
        private Label lblDose;
        private TextBox txtDose;
        private Label lblFrequency;
        private TextBox txtFrequency;
        private Label lblRoute;
        private TextBox txtRoute;
        private Label lblStart;
        private DateTimePicker dateStart;
        private Label lblStop;
        private DateTimePicker dateStop;
        private Label lblStatus;
        private ComboBox cmbStatus;
        private Button btnSave;
        private Button btnClose;
        private ToolTip toolTip1;

        private string id;
        private Mode mode;

        public Medication(string id, Mode mode)
        {
            InitializeComponent();
            this.id = id;
            this.mode = mode;
            // Defaults the status to ACTIVE, the first item, and Edit mode overwrites it from the
            // stored DateStatus.
            cmbStatus.SelectedIndex = 0;
            loadMedications();
            if (mode == Mode.Edit)
            {
                this.Text = "Edit medication";
                btnSave.Text = "Update";
                // Medication, dose and route are locked in Edit mode because
                // UpdatePatientMedication takes none of them.
                cmbMedication.Enabled = txtDose.Enabled = txtRoute.Enabled = btnAddMedication.Enabled = false;
                DataTable dt = PmsData.LoadByItem("PatientMedicationId", id);
                if (dt.Rows.Count > 0)
                {
                    DataRow row = dt.Rows[0];
                    cmbMedication.SelectedValue = row["MedicationId"];
                    txtDose.Text = row["Dose"].ToString();
                    txtFrequency.Text = row["Frequency"].ToString();
                    txtRoute.Text = row["RouteOfAdministration"].ToString();
                    if (row["MedicationDate"] != DBNull.Value)
                        dateStart.Value = (DateTime)row["MedicationDate"];
                    if (row["MedicationStopDate"] != DBNull.Value)
                        dateStop.Value = (DateTime)row["MedicationStopDate"];
                    // Ticked only when a stop date is stored, which decides whether btnSave_Click
                    // sends it or sends an empty string.
                    dateStop.Checked = row["MedicationStopDate"] != DBNull.Value;
                    cmbStatus.Text = row["DateStatus"].ToString();
                }
            }
        }

        private void InitializeComponent()
        {
            this.lblMedication = new Label();
            this.cmbMedication = new ComboBox();
            this.btnAddMedication = new Button();
            this.lblDose = new Label();
            this.txtDose = new TextBox();
            this.lblFrequency = new Label();
            this.txtFrequency = new TextBox();
            this.lblRoute = new Label();
            this.txtRoute = new TextBox();
            this.lblStart = new Label();
            this.dateStart = new DateTimePicker();
            this.lblStop = new Label();
            this.dateStop = new DateTimePicker();
            this.lblStatus = new Label();
            this.cmbStatus = new ComboBox();
            this.btnSave = new Button();
            this.btnClose = new Button();
            this.toolTip1 = new ToolTip();
            this.SuspendLayout();
            // 
            // lblMedication
            // 
            this.lblMedication.AutoSize = true;
            this.lblMedication.Location = new Point(12, 18);
            this.lblMedication.Name = "lblMedication";
            this.lblMedication.Text = "Medication :";
            // 
            // lblDose
            // 
            this.lblDose.AutoSize = true;
            this.lblDose.Location = new Point(12, 46);
            this.lblDose.Name = "lblDose";
            this.lblDose.Text = "Dose :";
            // 
            // lblFrequency
            // 
            this.lblFrequency.AutoSize = true;
            this.lblFrequency.Location = new Point(12, 74);
            this.lblFrequency.Name = "lblFrequency";
            this.lblFrequency.Text = "Frequency :";
            // 
            // lblRoute
            // 
            this.lblRoute.AutoSize = true;
            this.lblRoute.Location = new Point(12, 102);
            this.lblRoute.Name = "lblRoute";
            this.lblRoute.Text = "Route :";
            // 
            // lblStart
            // 
            this.lblStart.AutoSize = true;
            this.lblStart.Location = new Point(12, 130);
            this.lblStart.Name = "lblStart";
            this.lblStart.Text = "Start date :";
            // 
            // lblStop
            // 
            this.lblStop.AutoSize = true;
            this.lblStop.Location = new Point(12, 158);
            this.lblStop.Name = "lblStop";
            this.lblStop.Text = "Stop date :";
            // 
            // lblStatus
            // 
            this.lblStatus.AutoSize = true;
            this.lblStatus.Location = new Point(12, 186);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Text = "Status :";
            // 
            // cmbMedication
            // 
            this.cmbMedication.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbMedication.Location = new Point(95, 15);
            this.cmbMedication.Name = "cmbMedication";
            this.cmbMedication.Size = new Size(200, 21);
            this.cmbMedication.TabIndex = 0;
            // 
            // btnAddMedication
            // 
            this.btnAddMedication.FlatStyle = FlatStyle.Flat;
            this.btnAddMedication.Image = global::PMS.Properties.Resources.add;
            this.btnAddMedication.Location = new Point(301, 13);
            this.btnAddMedication.Name = "btnAddMedication";
            this.btnAddMedication.Size = new Size(26, 25);
            this.btnAddMedication.TabIndex = 1;
            this.toolTip1.SetToolTip(this.btnAddMedication, "Add...");
            this.btnAddMedication.Click += new EventHandler(this.btnAddMedication_Click);
            // 
            // txtDose
            // 
            this.txtDose.Location = new Point(95, 43);
            this.txtDose.MaxLength = 100;
            this.txtDose.Name = "txtDose";
            this.txtDose.Size = new Size(200, 20);
            this.txtDose.TabIndex = 2;
            // 
            // txtFrequency
            // 
            this.txtFrequency.Location = new Point(95, 71);
            this.txtFrequency.MaxLength = 100;
            this.txtFrequency.Name = "txtFrequency";
            this.txtFrequency.Size = new Size(200, 20);
            this.txtFrequency.TabIndex = 3;
            // 
            // txtRoute
            // 
            this.txtRoute.Location = new Point(95, 99);
            this.txtRoute.MaxLength = 100;
            this.txtRoute.Name = "txtRoute";
            this.txtRoute.Size = new Size(200, 20);
            this.txtRoute.TabIndex = 4;
            // 
            // dateStart
            // 
            this.dateStart.Location = new Point(95, 127);
            this.dateStart.Name = "dateStart";
            this.dateStart.Size = new Size(200, 20);
            this.dateStart.TabIndex = 5;
            // 
            // dateStop
            // 
            this.dateStop.Location = new Point(95, 155);
            this.dateStop.Name = "dateStop";
            this.dateStop.ShowCheckBox = true;
            this.dateStop.Checked = false;
            this.dateStop.Size = new Size(200, 20);
            this.dateStop.TabIndex = 6;
            // 
            // cmbStatus
            // 
            this.cmbStatus.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbStatus.Items.AddRange(new object[] { "ACTIVE", "STOPED" });
            this.cmbStatus.Location = new Point(95, 183);
            this.cmbStatus.Name = "cmbStatus";
            this.cmbStatus.Size = new Size(200, 21);
            this.cmbStatus.TabIndex = 7;
            // 
            // btnSave
            // 
            this.btnSave.FlatStyle = FlatStyle.Flat;
            this.btnSave.Location = new Point(139, 220);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new Size(75, 23);
            this.btnSave.TabIndex = 8;
            this.btnSave.Text = "Add";
            this.btnSave.Click += new EventHandler(this.btnSave_Click);
            // 
            // btnClose
            // 
            this.btnClose.FlatStyle = FlatStyle.Flat;
            this.btnClose.Location = new Point(220, 220);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new Size(75, 23);
            this.btnClose.TabIndex = 9;
            this.btnClose.Text = "Close";
            this.btnClose.Click += new EventHandler(this.btnClose_Click);
            // 
            // Medication
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(340, 256);
            this.Controls.AddRange(new Control[] { lblMedication, lblDose, lblFrequency, lblRoute, lblStart, lblStop, lblStatus, cmbMedication, btnAddMedication, txtDose, txtFrequency, txtRoute,
                dateStart, dateStop, cmbStatus, btnSave, btnClose });
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "Medication";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Add medication";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void loadMedications()
        {
            DataTable medications = PmsData.GetItems(Module.Medication.ToString());
            // id 0 is "nothing chosen", as in Test's combo
            medications.Rows.Add(0, "<Select>");
            // Rows.Add fills columns by position, so the placeholder row above relies on the id
            // column coming first and the name second.
            cmbMedication.DataSource = medications;
            cmbMedication.DisplayMember = "Medication";
            cmbMedication.ValueMember = "MedicationId";
            // Starting at 0 shows <Select>, which btnSave_Click treats as no medication chosen in
            // New mode.
            cmbMedication.SelectedValue = 0;
        }

        private void btnAddMedication_Click(object sender, EventArgs e)
        {
            object chosen = cmbMedication.SelectedValue;
            new AddModule(Module.Medication).ShowDialog();
            loadMedications();
            // Rebinding resets the selection, so the earlier choice is put back after the reload.
            cmbMedication.SelectedValue = chosen;
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // The format writes a two-digit day, the full month name and a four-digit year,
            // separated by slashes.
            string start = string.Format("{0:dd/MMMM/yyyy}", dateStart.Value);
            string stop = dateStop.Checked ? string.Format("{0:dd/MMMM/yyyy}", dateStop.Value) : string.Empty;
            // Frequency is required in both modes, while medication and dose are required only in
            // New mode, since Edit cannot change them. The null check covers a list with no
            // selectable value.
            if (txtFrequency.Text.Trim() == string.Empty || (mode == Mode.New && (cmbMedication.SelectedValue == null
                || cmbMedication.SelectedValue.ToString() == "0" || txtDose.Text.Trim() == string.Empty)))
            {
                MessageBox.Show(PMSMessage.EnterAll, PMSMessage.Title);
                return;
            }
            if (mode == Mode.Edit)
            {
                PmsData.UpdatePatientMedication(id, txtFrequency.Text.Trim(), cmbStatus.Text, start, stop);
                MessageBox.Show(PMSMessage.UpdatedSuccessfully, PMSMessage.Title);
            }
            else
            {
                // The current account's Id is stored with the new row.
                PmsData.InsertPatientMedication(id, cmbMedication.SelectedValue.ToString(), txtDose.Text.Trim(), txtFrequency.Text.Trim(),
                    txtRoute.Text.Trim(), start, stop, cmbStatus.Text, AccountData.GetInstance().Id);
                MessageBox.Show(PMSMessage.AddedSuccessfully, PMSMessage.Title);
            }
            this.Close();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
