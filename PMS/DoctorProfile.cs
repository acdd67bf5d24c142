/*
 * Collects a doctor's details in one dialog and writes them through PmsData: UpdateDoctorById in
 * Edit mode, InsertDoctor in every other mode. The constructor binds the specialization list
 * before any mode-specific step, because loadDoctor selects a specialization by value and needs
 * the list bound first. Status starts at Normal, and FirstAdmiUser mode fixes it to Admin and
 * locks it. Saving checks the required fields and the e-mail, writes once, then closes the form.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using PmsBLayer;

namespace PMS
{
    /// <summary>
    /// Adds a doctor (Mode.New; Mode.FirstAdmiUser for the first doctor, who is Admin) or edits
    /// one by id (Mode.Edit).
    /// </summary>
    public class DoctorProfile : Form
    {
        private GroupBox gbHeader;
        private Label lblHeader;
        private Label lblFirstName;
        private TextBox txtFirstName;
        private Label lblLastName;
        private TextBox txtLastName;
        private Label lblInstitution;
        private TextBox txtInstitution;
        private Label lblSpecialization;
        private ComboBox cmbSpecialization;
        private Label lblMobile;
        private TextBox txtMobile;
        private Label lblTelephone;
        private TextBox txtTelephone;
        private Label lblEmail;
        private TextBox txtEmail;
        private Label lblUserName;
        private TextBox txtUserName;
        private Label lblPassword;
        private TextBox txtPassword;
        private Label lblStatus;
        private ComboBox cmbStatus;
        private Button btnAddSpecialization;
        private Button btnSave;
        private Button btnClose;

        /// <summary>
        /// Doctor id read by loadDoctor and UpdateDoctorById, so it matters only in Edit mode.
        /// </summary>
        private string id;
        private Mode mode;

        public DoctorProfile(string id, Mode mode)
        {
            InitializeComponent();
            this.id = id;
            this.mode = mode;
            loadSpecialization();
            // Set before the mode checks so FirstAdmiUser and Edit can override it.
            cmbStatus.SelectedItem = "Normal";
            if (mode == Mode.FirstAdmiUser)
            {
                lblHeader.Text = "First doctor (Admin)";
                cmbStatus.SelectedItem = "Admin";
                cmbStatus.Enabled = false;
            }
            if (mode == Mode.Edit)
            {
                lblHeader.Text = "Edit Doctor";
                loadDoctor();
            }
        }

        private void InitializeComponent()
        {
            this.gbHeader = new GroupBox();
            this.lblHeader = new Label();
            this.lblFirstName = new Label();
            this.txtFirstName = new TextBox();
            this.lblLastName = new Label();
            this.txtLastName = new TextBox();
            this.lblInstitution = new Label();
            this.txtInstitution = new TextBox();
            this.lblSpecialization = new Label();
            this.cmbSpecialization = new ComboBox();
            this.lblMobile = new Label();
            this.txtMobile = new TextBox();
            this.lblTelephone = new Label();
            this.txtTelephone = new TextBox();
            this.lblEmail = new Label();
            this.txtEmail = new TextBox();
            this.lblUserName = new Label();
            this.txtUserName = new TextBox();
            this.lblPassword = new Label();
            this.txtPassword = new TextBox();
            this.lblStatus = new Label();
            this.cmbStatus = new ComboBox();
            this.btnAddSpecialization = new Button();
            this.btnSave = new Button();
            this.btnClose = new Button();
            this.gbHeader.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbHeader
            // 
            this.gbHeader.BackColor = Color.White;
            this.gbHeader.Controls.Add(this.lblHeader);
            this.gbHeader.Location = new Point(-3, -8);
            this.gbHeader.Name = "gbHeader";
            this.gbHeader.Size = new Size(400, 77);
            this.gbHeader.TabStop = false;
            // 
            // lblHeader
            // 
            this.lblHeader.AutoSize = true;
            this.lblHeader.Font = new Font("Microsoft Sans Serif", 15.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblHeader.Location = new Point(15, 30);
            this.lblHeader.Name = "lblHeader";
            this.lblHeader.Text = "Add Doctor";
            // 
            // lblFirstName
            // 
            this.lblFirstName.AutoSize = true;
            this.lblFirstName.Location = new Point(20, 93);
            this.lblFirstName.Name = "lblFirstName";
            this.lblFirstName.Text = "First Name :";
            // 
            // txtFirstName
            // 
            this.txtFirstName.Location = new Point(130, 90);
            this.txtFirstName.Name = "txtFirstName";
            this.txtFirstName.Size = new Size(200, 20);
            this.txtFirstName.TabIndex = 0;
            // 
            // lblLastName
            // 
            this.lblLastName.AutoSize = true;
            this.lblLastName.Location = new Point(20, 121);
            this.lblLastName.Name = "lblLastName";
            this.lblLastName.Text = "Last Name :";
            // 
            // txtLastName
            // 
            this.txtLastName.Location = new Point(130, 118);
            this.txtLastName.Name = "txtLastName";
            this.txtLastName.Size = new Size(200, 20);
            this.txtLastName.TabIndex = 1;
            // 
            // lblInstitution
            // 
            this.lblInstitution.AutoSize = true;
            this.lblInstitution.Location = new Point(20, 149);
            this.lblInstitution.Name = "lblInstitution";
            this.lblInstitution.Text = "Institution :";
            // 
            // txtInstitution
            // 
            this.txtInstitution.Location = new Point(130, 146);
            this.txtInstitution.Name = "txtInstitution";
            this.txtInstitution.Size = new Size(200, 20);
            this.txtInstitution.TabIndex = 2;
            // 
            // lblSpecialization
            // 
            this.lblSpecialization.AutoSize = true;
            this.lblSpecialization.Location = new Point(20, 177);
            this.lblSpecialization.Name = "lblSpecialization";
            this.lblSpecialization.Text = "Specialization :";
            // 
            // cmbSpecialization
            // 
            this.cmbSpecialization.Location = new Point(130, 174);
            this.cmbSpecialization.Name = "cmbSpecialization";
            this.cmbSpecialization.Size = new Size(200, 20);
            this.cmbSpecialization.TabIndex = 3;
            this.cmbSpecialization.DropDownStyle = ComboBoxStyle.DropDownList;
            // 
            // lblMobile
            // 
            this.lblMobile.AutoSize = true;
            this.lblMobile.Location = new Point(20, 205);
            this.lblMobile.Name = "lblMobile";
            this.lblMobile.Text = "Mobile :";
            // 
            // txtMobile
            // 
            this.txtMobile.Location = new Point(130, 202);
            this.txtMobile.Name = "txtMobile";
            this.txtMobile.Size = new Size(200, 20);
            this.txtMobile.TabIndex = 4;
            // 
            // lblTelephone
            // 
            this.lblTelephone.AutoSize = true;
            this.lblTelephone.Location = new Point(20, 233);
            this.lblTelephone.Name = "lblTelephone";
            this.lblTelephone.Text = "Telephone :";
            // 
            // txtTelephone
            // 
            this.txtTelephone.Location = new Point(130, 230);
            this.txtTelephone.Name = "txtTelephone";
            this.txtTelephone.Size = new Size(200, 20);
            this.txtTelephone.TabIndex = 5;
            // 
            // lblEmail
            // 
            this.lblEmail.AutoSize = true;
            this.lblEmail.Location = new Point(20, 261);
            this.lblEmail.Name = "lblEmail";
            this.lblEmail.Text = "E-mail :";
            // 
            // txtEmail
            // 
            this.txtEmail.Location = new Point(130, 258);
            this.txtEmail.Name = "txtEmail";
            this.txtEmail.Size = new Size(200, 20);
            this.txtEmail.TabIndex = 6;
            // 
            // lblUserName
            // 
            this.lblUserName.AutoSize = true;
            this.lblUserName.Location = new Point(20, 289);
            this.lblUserName.Name = "lblUserName";
            this.lblUserName.Text = "User Name :";
            // 
            // txtUserName
            // 
            this.txtUserName.Location = new Point(130, 286);
            this.txtUserName.Name = "txtUserName";
            this.txtUserName.Size = new Size(200, 20);
            this.txtUserName.TabIndex = 7;
            // 
            // lblPassword
            // 
            this.lblPassword.AutoSize = true;
            this.lblPassword.Location = new Point(20, 317);
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.Text = "Password :";
            // 
            // txtPassword
            // 
            this.txtPassword.Location = new Point(130, 314);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.Size = new Size(200, 20);
            this.txtPassword.TabIndex = 8;
            this.txtPassword.PasswordChar = '*';
            // 
            // lblStatus
            // 
            this.lblStatus.AutoSize = true;
            this.lblStatus.Location = new Point(20, 345);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Text = "Status :";
            // 
            // cmbStatus
            // 
            this.cmbStatus.Location = new Point(130, 342);
            this.cmbStatus.Name = "cmbStatus";
            this.cmbStatus.Size = new Size(200, 20);
            this.cmbStatus.TabIndex = 9;
            this.cmbStatus.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbStatus.Items.AddRange(new object[] { "Admin", "Normal" });
            // 
            // btnAddSpecialization
            // 
            this.btnAddSpecialization.Location = new Point(336, 173);
            this.btnAddSpecialization.Name = "btnAddSpecialization";
            this.btnAddSpecialization.Size = new Size(30, 23);
            this.btnAddSpecialization.Text = "+";
            this.btnAddSpecialization.Click += new EventHandler(this.btnAddSpecialization_Click);
            // 
            // btnSave
            // 
            this.btnSave.Location = new Point(174, 380);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new Size(75, 23);
            this.btnSave.TabIndex = 10;
            this.btnSave.Text = "Save";
            this.btnSave.Click += new EventHandler(this.btnSave_Click);
            // 
            // btnClose
            // 
            this.btnClose.DialogResult = DialogResult.Cancel;
            this.btnClose.Location = new Point(255, 380);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new Size(75, 23);
            this.btnClose.TabIndex = 11;
            this.btnClose.Text = "Close";
            // 
            // DoctorProfile
            // 
            this.CancelButton = this.btnClose;
            this.ClientSize = new Size(390, 420);
            this.Controls.Add(this.gbHeader);
            this.Controls.Add(this.lblFirstName);
            this.Controls.Add(this.txtFirstName);
            this.Controls.Add(this.lblLastName);
            this.Controls.Add(this.txtLastName);
            this.Controls.Add(this.lblInstitution);
            this.Controls.Add(this.txtInstitution);
            this.Controls.Add(this.lblSpecialization);
            this.Controls.Add(this.cmbSpecialization);
            this.Controls.Add(this.lblMobile);
            this.Controls.Add(this.txtMobile);
            this.Controls.Add(this.lblTelephone);
            this.Controls.Add(this.txtTelephone);
            this.Controls.Add(this.lblEmail);
            this.Controls.Add(this.txtEmail);
            this.Controls.Add(this.lblUserName);
            this.Controls.Add(this.txtUserName);
            this.Controls.Add(this.lblPassword);
            this.Controls.Add(this.txtPassword);
            this.Controls.Add(this.lblStatus);
            this.Controls.Add(this.cmbStatus);
            this.Controls.Add(this.btnAddSpecialization);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnClose);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "DoctorProfile";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Doctor Profile";
            this.gbHeader.ResumeLayout(false);
            this.gbHeader.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void loadSpecialization()
        {
            cmbSpecialization.DataSource = PmsData.GetSpecializations();
            cmbSpecialization.DisplayMember = "Specialization";
            cmbSpecialization.ValueMember = "Id";
        }

        private void loadDoctor()
        {
            DataTable dt = PmsData.GetDoctorById(id);
            // When the id matches no row, every field stays blank and the status stays Normal.
            if (dt.Rows.Count > 0)
            {
                DataRow row = dt.Rows[0];
                txtFirstName.Text = row["FirstName"].ToString();
                txtLastName.Text = row["LastName"].ToString();
                txtInstitution.Text = row["Institution"].ToString();
                // Matches against the Id ValueMember bound in loadSpecialization.
                cmbSpecialization.SelectedValue = row["SpecializationId"];
                txtMobile.Text = row["Mobile"].ToString();
                txtTelephone.Text = row["Telephone"].ToString();
                txtEmail.Text = row["Email"].ToString();
                txtUserName.Text = row["UserName"].ToString();
                // The stored password fills the masked box, so saving without retyping sends it
                // back unchanged.
                txtPassword.Text = row["Password"].ToString();
                cmbStatus.SelectedItem = row["Status"].ToString();
            }
        }

        private void btnAddSpecialization_Click(object sender, EventArgs e)
        {
            // DBNull matches no item, so nothing chosen stays so.
            object chosen = cmbSpecialization.SelectedValue ?? DBNull.Value;
            // AddModule is modal, so the list reloads only after the new specialization has been
            // entered.
            new AddModule(Module.Specialization).ShowDialog();
            loadSpecialization();
            // Rebinding resets the selection, so the earlier choice is put back after the reload.
            cmbSpecialization.SelectedValue = chosen;
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // Names and user name are trimmed before the blank check, but the password is compared
            // untrimmed and saved as typed. Institution, phones, e-mail and specialization may be
            // left empty.
            if (txtFirstName.Text.Trim() == string.Empty || txtLastName.Text.Trim() == string.Empty ||
                txtUserName.Text.Trim() == string.Empty || txtPassword.Text == string.Empty)
            {
                MessageBox.Show(PMSMessage.EnterAll, PMSMessage.Title);
                return;
            }
            // E-mail is optional: only a non-blank value goes through PmsData.isEmail.
            if (txtEmail.Text.Trim() != string.Empty && !PmsData.isEmail(txtEmail.Text.Trim()))
            {
                MessageBox.Show("Please enter a valid e-mail", PMSMessage.Title);
                return;
            }
            // With nothing selected, for example when the list is empty, the specialization is
            // sent as an empty string.
            string specializationId = cmbSpecialization.SelectedValue == null ? string.Empty : cmbSpecialization.SelectedValue.ToString();
            // FirstAdmiUser takes the insert branch, as New does, and cmbStatus.Text carries the
            // locked Admin status.
            if (mode == Mode.Edit)
            {
                PmsData.UpdateDoctorById(txtFirstName.Text.Trim(), txtLastName.Text.Trim(), txtInstitution.Text.Trim(), specializationId,
                    txtMobile.Text.Trim(), txtTelephone.Text.Trim(), txtEmail.Text.Trim(), txtUserName.Text.Trim(), txtPassword.Text, cmbStatus.Text, id);
                MessageBox.Show(PMSMessage.UpdatedSuccessfully, PMSMessage.Title);
            }
            else
            {
                PmsData.InsertDoctor(txtFirstName.Text.Trim(), txtLastName.Text.Trim(), txtInstitution.Text.Trim(), specializationId,
                    txtMobile.Text.Trim(), txtTelephone.Text.Trim(), txtEmail.Text.Trim(), txtUserName.Text.Trim(), txtPassword.Text, cmbStatus.Text);
                MessageBox.Show(PMSMessage.AddedSuccessfully, PMSMessage.Title);
            }
            // Reached only after a write, because each validation failure returns earlier and
            // keeps the form open.
            this.Close();
        }
    }
}
