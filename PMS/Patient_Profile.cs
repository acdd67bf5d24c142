/*
 * Shows, creates and edits one patient record in a fixed-size form. The constructor builds the
 * controls and binds the occupation, country, location and doctor lists from PmsData. It then
 * branches on mode: New fills the MRN from GenerateMRN, Search unlocks the MRN box and waits for
 * Find, and Edit loads the record at once. loadPatient copies one row of GetPatientById into the
 * controls. btnSave_Click validates the controls, reads them back and calls InsertPatientProfile
 * for New or UpdatePatientProfile otherwise, keyed by the mrn field.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using PmsBLayer;
using PmsControls;

namespace PMS
{
    /// <summary>
    /// A patient's profile: a new patient (Mode.New, MRN from GenerateMRN), one found by the MRN
    /// typed in (Mode.Search) or one given by MRN (Mode.Edit). OpenSession is the MRN to open after
    /// a new patient is saved, string.Empty when the user does not ask for it.
    /// </summary>
    public class Patient_Profile : Form
    {
        public string OpenSession = string.Empty;

        private GroupBox gbHeader;
        private Label lblHeader;
        private Label lblMrn;
        private TextBox txtMrn;
        private Label lblFirstName;
        private TextBox txtFirstName;
        private Label lblLastName;
        private TextBox txtLastName;
        private Label lblDob;
        private DateTimePicker dtpDob;
        private Label lblAge;
        private TextBox txtAge;
        private Label lblGender;
        private ComboBox cmbGender;
        private Label lblNationalId;
        private TextBox txtNationalId;
        private Label lblOccupation;
        private ComboBox cmbOccupation;
        private Label lblMartialStatus;
        private ComboBox cmbMartialStatus;
        private Label lblChildren;
        private PMSNumericTextBox txtChildren;
        private Label lblBloodGroup;
        private ComboBox cmbBloodGroup;
        private Label lblHeight;
        private PMSNumericTextBox txtHeight;
        private Label lblWeight;
        private PMSNumericTextBox txtWeight;
        private Label lblMobile;
        private TextBox txtMobile;
        private Label lblTelephone;
        private TextBox txtTelephone;
        private Label lblEmail;
        private TextBox txtEmail;
        private Label lblAddress;
        private TextBox txtAddress;
        private Label lblCity;
        private TextBox txtCity;
        private Label lblCountry;
        private ComboBox cmbCountry;
        private Label lblDoctor;
        private ComboBox cmbDoctor;
        private Label lblLocation;
        private ComboBox cmbLocation;
        private Label lblWard;
        private TextBox txtWard;
        private Label lblStatus;
        private ComboBox cmbStatus;
        private Label lblDateOfAdd;
        private DateTimePicker dtpDateOfAdd;
        private Label lblEname;
        private TextBox txtEname;
        private Label lblErelationship;
        private TextBox txtErelationship;
        private Label lblEmobile;
        private TextBox txtEmobile;
        private Label lblEtelephone;
        private TextBox txtEtelephone;
        private Label lblEemail;
        private TextBox txtEemail;
        private Label lblObservation;
        private TextBox txtObservation;
        private Button btnFind;
        private Button btnAddOccupation;
        private Button btnSave;
        private Button btnClose;

        /// <summary>
        /// Key passed to GetPatientById and UpdatePatientProfile; in Search mode each Find replaces
        /// it, so an update goes to the last MRN looked up, not to whatever the MRN box now shows.
        /// </summary>
        private string mrn;
        /// <summary>
        /// Set once in the constructor; it picks the header, which controls are unlocked and
        /// whether Save inserts or updates.
        /// </summary>
        private Mode mode;

        public Patient_Profile(string mrn, Mode mode)
        {
            // Controls must exist before the bindings and mode setup below touch them.
            InitializeComponent();
            this.mrn = mrn;
            this.mode = mode;
            loadOccupation();
            cmbCountry.DataSource = PmsData.GetAllCountries();
            cmbCountry.DisplayMember = "Country";
            cmbCountry.ValueMember = "CountryId";
            // The lists are bound before loadPatient runs so that the ids in a loaded row can
            // select their items.
            cmbLocation.DataSource = PmsData.GetAllLocation();
            cmbLocation.DisplayMember = "Location";
            cmbLocation.ValueMember = "LocationId";
            cmbDoctor.DataSource = PmsData.GetAllDoctorsNames();
            cmbDoctor.DisplayMember = "Name";
            cmbDoctor.ValueMember = "Id";
            // Fills the age box for the picker's starting value, since the handler otherwise runs
            // only on later changes.
            dtpDob_ValueChanged(this, EventArgs.Empty);
            if (mode == Mode.New)
            {
                // The first cell of the first row is the new MRN; with no rows the box stays
                // empty.
                DataTable dt = PmsData.GenerateMRN();
                if (dt.Rows.Count > 0)
                {
                    txtMrn.Text = dt.Rows[0][0].ToString();
                }
            }
            if (mode == Mode.Search)
            {
                // The MRN is typed in and loaded with Find (or Enter); nothing is saved before.
                lblHeader.Text = "Find Patient";
                // The box starts read-only and Find starts hidden, so Search mode has to unlock
                // both.
                txtMrn.ReadOnly = false;
                btnFind.Visible = true;
                // Save stays off until a Find loads a patient, so an update in this mode always
                // has a looked-up MRN.
                btnSave.Enabled = false;
                this.AcceptButton = btnFind;
            }
            if (mode == Mode.Edit)
            {
                lblHeader.Text = "Edit Patient";
                // When no row is found, loadPatient returns false and the controls keep their
                // defaults.
                loadPatient();
            }
        }

        /// <summary>
        /// Lays the fields out in three columns with Observation spanning below them. Close is both
        /// the form's CancelButton and a DialogResult.Cancel button, so Esc presses it.
        /// </summary>
        private void InitializeComponent()
        {
            this.gbHeader = new GroupBox();
            this.lblHeader = new Label();
            this.lblMrn = new Label();
            this.txtMrn = new TextBox();
            this.lblFirstName = new Label();
            this.txtFirstName = new TextBox();
            this.lblLastName = new Label();
            this.txtLastName = new TextBox();
            this.lblDob = new Label();
            this.dtpDob = new DateTimePicker();
            this.lblAge = new Label();
            this.txtAge = new TextBox();
            this.lblGender = new Label();
            this.cmbGender = new ComboBox();
            this.lblNationalId = new Label();
            this.txtNationalId = new TextBox();
            this.lblOccupation = new Label();
            this.cmbOccupation = new ComboBox();
            this.lblMartialStatus = new Label();
            this.cmbMartialStatus = new ComboBox();
            this.lblChildren = new Label();
            this.txtChildren = new PMSNumericTextBox();
            this.lblBloodGroup = new Label();
            this.cmbBloodGroup = new ComboBox();
            this.lblHeight = new Label();
            this.txtHeight = new PMSNumericTextBox();
            this.lblWeight = new Label();
            this.txtWeight = new PMSNumericTextBox();
            this.lblMobile = new Label();
            this.txtMobile = new TextBox();
            this.lblTelephone = new Label();
            this.txtTelephone = new TextBox();
            this.lblEmail = new Label();
            this.txtEmail = new TextBox();
            this.lblAddress = new Label();
            this.txtAddress = new TextBox();
            this.lblCity = new Label();
            this.txtCity = new TextBox();
            this.lblCountry = new Label();
            this.cmbCountry = new ComboBox();
            this.lblDoctor = new Label();
            this.cmbDoctor = new ComboBox();
            this.lblLocation = new Label();
            this.cmbLocation = new ComboBox();
            this.lblWard = new Label();
            this.txtWard = new TextBox();
            this.lblStatus = new Label();
            this.cmbStatus = new ComboBox();
            this.lblDateOfAdd = new Label();
            this.dtpDateOfAdd = new DateTimePicker();
            this.lblEname = new Label();
            this.txtEname = new TextBox();
            this.lblErelationship = new Label();
            this.txtErelationship = new TextBox();
            this.lblEmobile = new Label();
            this.txtEmobile = new TextBox();
            this.lblEtelephone = new Label();
            this.txtEtelephone = new TextBox();
            this.lblEemail = new Label();
            this.txtEemail = new TextBox();
            this.lblObservation = new Label();
            this.txtObservation = new TextBox();
            this.btnFind = new Button();
            this.btnAddOccupation = new Button();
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
            this.gbHeader.Size = new Size(920, 77);
            this.gbHeader.TabStop = false;
            // 
            // lblHeader
            // 
            this.lblHeader.AutoSize = true;
            this.lblHeader.Font = new Font("Microsoft Sans Serif", 15.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblHeader.Location = new Point(15, 30);
            this.lblHeader.Name = "lblHeader";
            this.lblHeader.Text = "New Patient";
            // 
            // lblMrn
            // 
            this.lblMrn.AutoSize = true;
            this.lblMrn.Location = new Point(15, 93);
            this.lblMrn.Name = "lblMrn";
            this.lblMrn.Text = "MRN :";
            // 
            // txtMrn
            // 
            this.txtMrn.Location = new Point(125, 90);
            this.txtMrn.Name = "txtMrn";
            this.txtMrn.Size = new Size(110, 20);
            this.txtMrn.TabIndex = 0;
            this.txtMrn.ReadOnly = true;
            this.txtMrn.MaxLength = 40;
            // 
            // lblFirstName
            // 
            this.lblFirstName.AutoSize = true;
            this.lblFirstName.Location = new Point(15, 121);
            this.lblFirstName.Name = "lblFirstName";
            this.lblFirstName.Text = "First Name :";
            // 
            // txtFirstName
            // 
            this.txtFirstName.Location = new Point(125, 118);
            this.txtFirstName.Name = "txtFirstName";
            this.txtFirstName.Size = new Size(170, 20);
            this.txtFirstName.TabIndex = 1;
            // 
            // lblLastName
            // 
            this.lblLastName.AutoSize = true;
            this.lblLastName.Location = new Point(15, 149);
            this.lblLastName.Name = "lblLastName";
            this.lblLastName.Text = "Last Name :";
            // 
            // txtLastName
            // 
            this.txtLastName.Location = new Point(125, 146);
            this.txtLastName.Name = "txtLastName";
            this.txtLastName.Size = new Size(170, 20);
            this.txtLastName.TabIndex = 2;
            // 
            // lblDob
            // 
            this.lblDob.AutoSize = true;
            this.lblDob.Location = new Point(15, 177);
            this.lblDob.Name = "lblDob";
            this.lblDob.Text = "Date of Birth :";
            // 
            // dtpDob
            // 
            this.dtpDob.Location = new Point(125, 174);
            this.dtpDob.Name = "dtpDob";
            this.dtpDob.Size = new Size(170, 20);
            this.dtpDob.TabIndex = 3;
            this.dtpDob.Format = DateTimePickerFormat.Custom;
            this.dtpDob.CustomFormat = "dd/MMMM/yyyy";
            this.dtpDob.ValueChanged += new EventHandler(this.dtpDob_ValueChanged);
            // 
            // lblAge
            // 
            this.lblAge.AutoSize = true;
            this.lblAge.Location = new Point(15, 205);
            this.lblAge.Name = "lblAge";
            this.lblAge.Text = "Age :";
            // 
            // txtAge
            // 
            this.txtAge.Location = new Point(125, 202);
            this.txtAge.Name = "txtAge";
            this.txtAge.Size = new Size(170, 20);
            this.txtAge.ReadOnly = true;
            this.txtAge.TabStop = false;
            // 
            // lblGender
            // 
            this.lblGender.AutoSize = true;
            this.lblGender.Location = new Point(15, 233);
            this.lblGender.Name = "lblGender";
            this.lblGender.Text = "Gender :";
            // 
            // cmbGender
            // 
            this.cmbGender.Location = new Point(125, 230);
            this.cmbGender.Name = "cmbGender";
            this.cmbGender.Size = new Size(170, 20);
            this.cmbGender.TabIndex = 4;
            this.cmbGender.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbGender.Items.AddRange(new object[] { "Male", "Female" });
            // 
            // lblNationalId
            // 
            this.lblNationalId.AutoSize = true;
            this.lblNationalId.Location = new Point(15, 261);
            this.lblNationalId.Name = "lblNationalId";
            this.lblNationalId.Text = "National Id :";
            // 
            // txtNationalId
            // 
            this.txtNationalId.Location = new Point(125, 258);
            this.txtNationalId.Name = "txtNationalId";
            this.txtNationalId.Size = new Size(170, 20);
            this.txtNationalId.TabIndex = 5;
            // 
            // lblOccupation
            // 
            this.lblOccupation.AutoSize = true;
            this.lblOccupation.Location = new Point(15, 289);
            this.lblOccupation.Name = "lblOccupation";
            this.lblOccupation.Text = "Occupation :";
            // 
            // cmbOccupation
            // 
            this.cmbOccupation.Location = new Point(125, 286);
            this.cmbOccupation.Name = "cmbOccupation";
            this.cmbOccupation.Size = new Size(140, 20);
            this.cmbOccupation.TabIndex = 6;
            this.cmbOccupation.DropDownStyle = ComboBoxStyle.DropDownList;
            // 
            // lblMartialStatus
            // 
            this.lblMartialStatus.AutoSize = true;
            this.lblMartialStatus.Location = new Point(15, 317);
            this.lblMartialStatus.Name = "lblMartialStatus";
            this.lblMartialStatus.Text = "Marital Status :";
            // 
            // cmbMartialStatus
            // 
            this.cmbMartialStatus.Location = new Point(125, 314);
            this.cmbMartialStatus.Name = "cmbMartialStatus";
            this.cmbMartialStatus.Size = new Size(170, 20);
            this.cmbMartialStatus.TabIndex = 7;
            this.cmbMartialStatus.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbMartialStatus.Items.AddRange(new object[] { "Single", "Married", "Divorced", "Widowed" });
            // 
            // lblChildren
            // 
            this.lblChildren.AutoSize = true;
            this.lblChildren.Location = new Point(15, 345);
            this.lblChildren.Name = "lblChildren";
            this.lblChildren.Text = "Children :";
            // 
            // txtChildren
            // 
            this.txtChildren.Location = new Point(125, 342);
            this.txtChildren.Name = "txtChildren";
            this.txtChildren.Size = new Size(170, 20);
            this.txtChildren.TabIndex = 8;
            this.txtChildren.MaxLength = 2;
            // 
            // lblBloodGroup
            // 
            this.lblBloodGroup.AutoSize = true;
            this.lblBloodGroup.Location = new Point(315, 93);
            this.lblBloodGroup.Name = "lblBloodGroup";
            this.lblBloodGroup.Text = "Blood Group :";
            // 
            // cmbBloodGroup
            // 
            this.cmbBloodGroup.Location = new Point(425, 90);
            this.cmbBloodGroup.Name = "cmbBloodGroup";
            this.cmbBloodGroup.Size = new Size(170, 20);
            this.cmbBloodGroup.TabIndex = 9;
            this.cmbBloodGroup.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbBloodGroup.Items.AddRange(new object[] { "A+", "A-", "B+", "B-", "AB+", "AB-", "O+", "O-" });
            // 
            // lblHeight
            // 
            this.lblHeight.AutoSize = true;
            this.lblHeight.Location = new Point(315, 121);
            this.lblHeight.Name = "lblHeight";
            this.lblHeight.Text = "Height (cm) :";
            // 
            // txtHeight
            // 
            this.txtHeight.Location = new Point(425, 118);
            this.txtHeight.Name = "txtHeight";
            this.txtHeight.Size = new Size(170, 20);
            this.txtHeight.TabIndex = 10;
            this.txtHeight.MaxLength = 6;
            // 
            // lblWeight
            // 
            this.lblWeight.AutoSize = true;
            this.lblWeight.Location = new Point(315, 149);
            this.lblWeight.Name = "lblWeight";
            this.lblWeight.Text = "Weight (kg) :";
            // 
            // txtWeight
            // 
            this.txtWeight.Location = new Point(425, 146);
            this.txtWeight.Name = "txtWeight";
            this.txtWeight.Size = new Size(170, 20);
            this.txtWeight.TabIndex = 11;
            this.txtWeight.MaxLength = 6;
            // 
            // lblMobile
            // 
            this.lblMobile.AutoSize = true;
            this.lblMobile.Location = new Point(315, 177);
            this.lblMobile.Name = "lblMobile";
            this.lblMobile.Text = "Mobile :";
            // 
            // txtMobile
            // 
            this.txtMobile.Location = new Point(425, 174);
            this.txtMobile.Name = "txtMobile";
            this.txtMobile.Size = new Size(170, 20);
            this.txtMobile.TabIndex = 12;
            // 
            // lblTelephone
            // 
            this.lblTelephone.AutoSize = true;
            this.lblTelephone.Location = new Point(315, 205);
            this.lblTelephone.Name = "lblTelephone";
            this.lblTelephone.Text = "Telephone :";
            // 
            // txtTelephone
            // 
            this.txtTelephone.Location = new Point(425, 202);
            this.txtTelephone.Name = "txtTelephone";
            this.txtTelephone.Size = new Size(170, 20);
            this.txtTelephone.TabIndex = 13;
            // 
            // lblEmail
            // 
            this.lblEmail.AutoSize = true;
            this.lblEmail.Location = new Point(315, 233);
            this.lblEmail.Name = "lblEmail";
            this.lblEmail.Text = "E-mail :";
            // 
            // txtEmail
            // 
            this.txtEmail.Location = new Point(425, 230);
            this.txtEmail.Name = "txtEmail";
            this.txtEmail.Size = new Size(170, 20);
            this.txtEmail.TabIndex = 14;
            // 
            // lblAddress
            // 
            this.lblAddress.AutoSize = true;
            this.lblAddress.Location = new Point(315, 261);
            this.lblAddress.Name = "lblAddress";
            this.lblAddress.Text = "Address :";
            // 
            // txtAddress
            // 
            this.txtAddress.Location = new Point(425, 258);
            this.txtAddress.Name = "txtAddress";
            this.txtAddress.Size = new Size(170, 48);
            this.txtAddress.TabIndex = 15;
            this.txtAddress.Multiline = true;
            // 
            // lblCity
            // 
            this.lblCity.AutoSize = true;
            this.lblCity.Location = new Point(315, 317);
            this.lblCity.Name = "lblCity";
            this.lblCity.Text = "City :";
            // 
            // txtCity
            // 
            this.txtCity.Location = new Point(425, 314);
            this.txtCity.Name = "txtCity";
            this.txtCity.Size = new Size(170, 20);
            this.txtCity.TabIndex = 16;
            // 
            // lblCountry
            // 
            this.lblCountry.AutoSize = true;
            this.lblCountry.Location = new Point(315, 345);
            this.lblCountry.Name = "lblCountry";
            this.lblCountry.Text = "Country :";
            // 
            // cmbCountry
            // 
            this.cmbCountry.Location = new Point(425, 342);
            this.cmbCountry.Name = "cmbCountry";
            this.cmbCountry.Size = new Size(170, 20);
            this.cmbCountry.TabIndex = 17;
            this.cmbCountry.DropDownStyle = ComboBoxStyle.DropDownList;
            // 
            // lblDoctor
            // 
            this.lblDoctor.AutoSize = true;
            this.lblDoctor.Location = new Point(615, 93);
            this.lblDoctor.Name = "lblDoctor";
            this.lblDoctor.Text = "Doctor :";
            // 
            // cmbDoctor
            // 
            this.cmbDoctor.Location = new Point(735, 90);
            this.cmbDoctor.Name = "cmbDoctor";
            this.cmbDoctor.Size = new Size(160, 20);
            this.cmbDoctor.TabIndex = 18;
            this.cmbDoctor.DropDownStyle = ComboBoxStyle.DropDownList;
            // 
            // lblLocation
            // 
            this.lblLocation.AutoSize = true;
            this.lblLocation.Location = new Point(615, 121);
            this.lblLocation.Name = "lblLocation";
            this.lblLocation.Text = "Location :";
            // 
            // cmbLocation
            // 
            this.cmbLocation.Location = new Point(735, 118);
            this.cmbLocation.Name = "cmbLocation";
            this.cmbLocation.Size = new Size(160, 20);
            this.cmbLocation.TabIndex = 19;
            this.cmbLocation.DropDownStyle = ComboBoxStyle.DropDownList;
            // 
            // lblWard
            // 
            this.lblWard.AutoSize = true;
            this.lblWard.Location = new Point(615, 149);
            this.lblWard.Name = "lblWard";
            this.lblWard.Text = "Ward :";
            // 
            // txtWard
            // 
            this.txtWard.Location = new Point(735, 146);
            this.txtWard.Name = "txtWard";
            this.txtWard.Size = new Size(160, 20);
            this.txtWard.TabIndex = 20;
            // 
            // lblStatus
            // 
            this.lblStatus.AutoSize = true;
            this.lblStatus.Location = new Point(615, 177);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Text = "Status :";
            // 
            // cmbStatus
            // 
            this.cmbStatus.Location = new Point(735, 174);
            this.cmbStatus.Name = "cmbStatus";
            this.cmbStatus.Size = new Size(160, 20);
            this.cmbStatus.TabIndex = 21;
            this.cmbStatus.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbStatus.Items.AddRange(new object[] { "In Patient", "Out Patient" });
            // 
            // lblDateOfAdd
            // 
            this.lblDateOfAdd.AutoSize = true;
            this.lblDateOfAdd.Location = new Point(615, 205);
            this.lblDateOfAdd.Name = "lblDateOfAdd";
            this.lblDateOfAdd.Text = "Date of Add :";
            // 
            // dtpDateOfAdd
            // 
            this.dtpDateOfAdd.Location = new Point(735, 202);
            this.dtpDateOfAdd.Name = "dtpDateOfAdd";
            this.dtpDateOfAdd.Size = new Size(160, 20);
            this.dtpDateOfAdd.TabIndex = 22;
            this.dtpDateOfAdd.Format = DateTimePickerFormat.Custom;
            this.dtpDateOfAdd.CustomFormat = "dd/MMMM/yyyy";
            // 
            // lblEname
            // 
            this.lblEname.AutoSize = true;
            this.lblEname.Location = new Point(615, 233);
            this.lblEname.Name = "lblEname";
            this.lblEname.Text = "Emergency Contact :";
            // 
            // txtEname
            // 
            this.txtEname.Location = new Point(735, 230);
            this.txtEname.Name = "txtEname";
            this.txtEname.Size = new Size(160, 20);
            this.txtEname.TabIndex = 23;
            // 
            // lblErelationship
            // 
            this.lblErelationship.AutoSize = true;
            this.lblErelationship.Location = new Point(615, 261);
            this.lblErelationship.Name = "lblErelationship";
            this.lblErelationship.Text = "Relationship :";
            // 
            // txtErelationship
            // 
            this.txtErelationship.Location = new Point(735, 258);
            this.txtErelationship.Name = "txtErelationship";
            this.txtErelationship.Size = new Size(160, 20);
            this.txtErelationship.TabIndex = 24;
            // 
            // lblEmobile
            // 
            this.lblEmobile.AutoSize = true;
            this.lblEmobile.Location = new Point(615, 289);
            this.lblEmobile.Name = "lblEmobile";
            this.lblEmobile.Text = "Contact Mobile :";
            // 
            // txtEmobile
            // 
            this.txtEmobile.Location = new Point(735, 286);
            this.txtEmobile.Name = "txtEmobile";
            this.txtEmobile.Size = new Size(160, 20);
            this.txtEmobile.TabIndex = 25;
            // 
            // lblEtelephone
            // 
            this.lblEtelephone.AutoSize = true;
            this.lblEtelephone.Location = new Point(615, 317);
            this.lblEtelephone.Name = "lblEtelephone";
            this.lblEtelephone.Text = "Contact Telephone :";
            // 
            // txtEtelephone
            // 
            this.txtEtelephone.Location = new Point(735, 314);
            this.txtEtelephone.Name = "txtEtelephone";
            this.txtEtelephone.Size = new Size(160, 20);
            this.txtEtelephone.TabIndex = 26;
            // 
            // lblEemail
            // 
            this.lblEemail.AutoSize = true;
            this.lblEemail.Location = new Point(615, 345);
            this.lblEemail.Name = "lblEemail";
            this.lblEemail.Text = "Contact E-mail :";
            // 
            // txtEemail
            // 
            this.txtEemail.Location = new Point(735, 342);
            this.txtEemail.Name = "txtEemail";
            this.txtEemail.Size = new Size(160, 20);
            this.txtEemail.TabIndex = 27;
            // 
            // lblObservation
            // 
            this.lblObservation.AutoSize = true;
            this.lblObservation.Location = new Point(15, 373);
            this.lblObservation.Name = "lblObservation";
            this.lblObservation.Text = "Observation :";
            // 
            // txtObservation
            // 
            this.txtObservation.Location = new Point(125, 370);
            this.txtObservation.Name = "txtObservation";
            this.txtObservation.Size = new Size(770, 40);
            this.txtObservation.TabIndex = 28;
            this.txtObservation.Multiline = true;
            // 
            // btnFind
            // 
            this.btnFind.Location = new Point(240, 89);
            this.btnFind.Name = "btnFind";
            this.btnFind.Size = new Size(55, 22);
            this.btnFind.Text = "Find";
            this.btnFind.Visible = false;
            this.btnFind.Click += new EventHandler(this.btnFind_Click);
            // 
            // btnAddOccupation
            // 
            this.btnAddOccupation.Location = new Point(270, 285);
            this.btnAddOccupation.Name = "btnAddOccupation";
            this.btnAddOccupation.Size = new Size(25, 22);
            this.btnAddOccupation.Text = "+";
            this.btnAddOccupation.Click += new EventHandler(this.btnAddOccupation_Click);
            // 
            // btnSave
            // 
            this.btnSave.Location = new Point(730, 420);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new Size(75, 23);
            this.btnSave.TabIndex = 29;
            this.btnSave.Text = "Save";
            this.btnSave.Click += new EventHandler(this.btnSave_Click);
            // 
            // btnClose
            // 
            this.btnClose.DialogResult = DialogResult.Cancel;
            this.btnClose.Location = new Point(810, 420);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new Size(75, 23);
            this.btnClose.TabIndex = 30;
            this.btnClose.Text = "Close";
            // 
            // Patient_Profile
            // 
            this.CancelButton = this.btnClose;
            this.ClientSize = new Size(905, 455);
            this.Controls.Add(this.gbHeader);
            this.Controls.Add(this.lblMrn);
            this.Controls.Add(this.txtMrn);
            this.Controls.Add(this.lblFirstName);
            this.Controls.Add(this.txtFirstName);
            this.Controls.Add(this.lblLastName);
            this.Controls.Add(this.txtLastName);
            this.Controls.Add(this.lblDob);
            this.Controls.Add(this.dtpDob);
            this.Controls.Add(this.lblAge);
            this.Controls.Add(this.txtAge);
            this.Controls.Add(this.lblGender);
            this.Controls.Add(this.cmbGender);
            this.Controls.Add(this.lblNationalId);
            this.Controls.Add(this.txtNationalId);
            this.Controls.Add(this.lblOccupation);
            this.Controls.Add(this.cmbOccupation);
            this.Controls.Add(this.lblMartialStatus);
            this.Controls.Add(this.cmbMartialStatus);
            this.Controls.Add(this.lblChildren);
            this.Controls.Add(this.txtChildren);
            this.Controls.Add(this.lblBloodGroup);
            this.Controls.Add(this.cmbBloodGroup);
            this.Controls.Add(this.lblHeight);
            this.Controls.Add(this.txtHeight);
            this.Controls.Add(this.lblWeight);
            this.Controls.Add(this.txtWeight);
            this.Controls.Add(this.lblMobile);
            this.Controls.Add(this.txtMobile);
            this.Controls.Add(this.lblTelephone);
            this.Controls.Add(this.txtTelephone);
            this.Controls.Add(this.lblEmail);
            this.Controls.Add(this.txtEmail);
            this.Controls.Add(this.lblAddress);
            this.Controls.Add(this.txtAddress);
            this.Controls.Add(this.lblCity);
            this.Controls.Add(this.txtCity);
            this.Controls.Add(this.lblCountry);
            this.Controls.Add(this.cmbCountry);
            this.Controls.Add(this.lblDoctor);
            this.Controls.Add(this.cmbDoctor);
            this.Controls.Add(this.lblLocation);
            this.Controls.Add(this.cmbLocation);
            this.Controls.Add(this.lblWard);
            this.Controls.Add(this.txtWard);
            this.Controls.Add(this.lblStatus);
            this.Controls.Add(this.cmbStatus);
            this.Controls.Add(this.lblDateOfAdd);
            this.Controls.Add(this.dtpDateOfAdd);
            this.Controls.Add(this.lblEname);
            this.Controls.Add(this.txtEname);
            this.Controls.Add(this.lblErelationship);
            this.Controls.Add(this.txtErelationship);
            this.Controls.Add(this.lblEmobile);
            this.Controls.Add(this.txtEmobile);
            this.Controls.Add(this.lblEtelephone);
            this.Controls.Add(this.txtEtelephone);
            this.Controls.Add(this.lblEemail);
            this.Controls.Add(this.txtEemail);
            this.Controls.Add(this.lblObservation);
            this.Controls.Add(this.txtObservation);
            this.Controls.Add(this.btnFind);
            this.Controls.Add(this.btnAddOccupation);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnClose);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "Patient_Profile";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Patient Profile";
            this.gbHeader.ResumeLayout(false);
            this.gbHeader.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void loadOccupation()
        {
            // Rebinding replaces the list and its selection, which is why btnAddOccupation_Click
            // saves and restores the chosen id around this call.
            cmbOccupation.DataSource = PmsData.GetItems(Module.Occupation.ToString());
            cmbOccupation.DisplayMember = "Occupation";
            cmbOccupation.ValueMember = "OccupationId";
        }

        /// <summary>
        /// Fills the form with the profile of the MRN; false when there is no such patient.
        /// </summary>
        private bool loadPatient()
        {
            // Reads the mrn field, not the MRN box, so callers set mrn first.
            DataTable dt = PmsData.GetPatientById(mrn);
            if (dt.Rows.Count == 0)
            {
                return false;
            }
            DataRow row = dt.Rows[0];
            txtMrn.Text = row["MRN"].ToString();
            txtFirstName.Text = row["FirstName"].ToString();
            txtLastName.Text = row["LastName"].ToString();
            // A null DOB leaves the picker as it was; setting Value fires dtpDob_ValueChanged,
            // which refreshes the age.
            if (row["DOB"] != DBNull.Value)
            {
                dtpDob.Value = Convert.ToDateTime(row["DOB"]);
            }
            // Text columns select by item text in the fixed lists; the id columns further down
            // select by the ValueMember of the bound lists.
            cmbGender.SelectedItem = row["Gender"].ToString();
            txtNationalId.Text = row["NationalId"].ToString();
            cmbOccupation.SelectedValue = row["OccupationId"];
            cmbMartialStatus.SelectedItem = row["MartialStatus"].ToString();
            txtChildren.NumericText = row["Children"].ToString();
            cmbBloodGroup.SelectedItem = row["BloodGroup"].ToString();
            txtHeight.NumericText = row["Height"].ToString();
            txtWeight.NumericText = row["Weight"].ToString();
            txtMobile.Text = row["Mobile"].ToString();
            txtTelephone.Text = row["Telephone"].ToString();
            txtEmail.Text = row["Email"].ToString();
            txtAddress.Text = row["Address"].ToString();
            txtCity.Text = row["City"].ToString();
            cmbCountry.SelectedValue = row["Country"];
            cmbDoctor.SelectedValue = row["DoctorId"];
            cmbLocation.SelectedValue = row["Location"];
            txtWard.Text = row["Ward"].ToString();
            cmbStatus.SelectedItem = row["Status"].ToString();
            if (row["DateOfAdd"] != DBNull.Value)
            {
                dtpDateOfAdd.Value = Convert.ToDateTime(row["DateOfAdd"]);
            }
            txtEname.Text = row["Ename"].ToString();
            txtErelationship.Text = row["Erelationship"].ToString();
            txtEmobile.Text = row["Emobile"].ToString();
            txtEtelephone.Text = row["Etelephone"].ToString();
            txtEemail.Text = row["Eemail"].ToString();
            txtObservation.Text = row["Observation"].ToString();
            return true;
        }

        private static string selected(ComboBox cmb)
        {
            // Gives the chosen item's ValueMember as text, or an empty string when nothing is
            // chosen, e.g. no country picked sends "".
            return cmb.SelectedValue == null ? string.Empty : cmb.SelectedValue.ToString();
        }

        private void dtpDob_ValueChanged(object sender, EventArgs e)
        {
            // The age box is read-only, so this handler is its only source.
            txtAge.Text = PmsData.CalculateAge(dtpDob.Value).ToString();
        }

        private void btnFind_Click(object sender, EventArgs e)
        {
            // Trimmed so " 1001 " and "1001" look up the same patient; the field keeps this value
            // for a later update.
            mrn = txtMrn.Text.Trim();
            // Save is enabled exactly when a row was found, so a failed Find after a good one
            // disables it again.
            btnSave.Enabled = loadPatient();
            if (!btnSave.Enabled)
            {
                MessageBox.Show("Please enter valid MRN", PMSMessage.Title);
            }
        }

        private void btnAddOccupation_Click(object sender, EventArgs e)
        {
            // DBNull matches no item, so nothing chosen stays so.
            object chosen = cmbOccupation.SelectedValue ?? DBNull.Value;
            // The dialog is modal, so the reload below runs after it closes and picks up any
            // occupation just added.
            new AddModule(Module.Occupation).ShowDialog();
            loadOccupation();
            // Puts back the earlier choice by id, as the rebinding changed the selection.
            cmbOccupation.SelectedValue = chosen;
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // First name, last name and gender are required; gender's Text is empty while no item
            // is chosen in its drop-down list.
            if (txtFirstName.Text.Trim() == string.Empty || txtLastName.Text.Trim() == string.Empty || cmbGender.Text == string.Empty)
            {
                MessageBox.Show(PMSMessage.EnterAll, PMSMessage.Title);
                return;
            }
            // Either e-mail may be left blank; only a non-empty one must pass PmsData.isEmail.
            if ((txtEmail.Text.Trim() != string.Empty && !PmsData.isEmail(txtEmail.Text.Trim())) ||
                (txtEemail.Text.Trim() != string.Empty && !PmsData.isEmail(txtEemail.Text.Trim())))
            {
                MessageBox.Show("Please enter a valid e-mail", PMSMessage.Title);
                return;
            }
            // Dates go as text, e.g. 5 March 2001 becomes "05/March/2001", with the month name
            // from the current culture.
            string dob = string.Format("{0:dd/MMMM/yyyy}", dtpDob.Value);
            string dateOfAdd = string.Format("{0:dd/MMMM/yyyy}", dtpDateOfAdd.Value);
            if (mode == Mode.New)
            {
                // A result above zero counts as saved; otherwise the form stays open with no
                // message.
                if (PmsData.InsertPatientProfile(txtMrn.Text, txtFirstName.Text.Trim(), txtLastName.Text.Trim(), dob, txtNationalId.Text.Trim(),
                    selected(cmbOccupation), cmbMartialStatus.Text, txtChildren.NumericText, txtMobile.Text.Trim(), txtTelephone.Text.Trim(),
                    txtEmail.Text.Trim(), selected(cmbCountry), txtAddress.Text.Trim(), cmbGender.Text, cmbBloodGroup.Text, txtHeight.NumericText,
                    txtWeight.NumericText, txtEname.Text.Trim(), txtErelationship.Text.Trim(), txtEmobile.Text.Trim(), txtEtelephone.Text.Trim(),
                    txtObservation.Text.Trim(), txtEemail.Text.Trim(), selected(cmbLocation), selected(cmbDoctor), txtWard.Text.Trim(),
                    cmbStatus.Text, txtCity.Text.Trim(), dateOfAdd) > 0)
                {
                    if (MessageBox.Show(PMSMessage.AddedSuccessfully + ". Open the patient " + txtMrn.Text + " now?", PMSMessage.Title,
                        MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        // Left empty when the user answers No, so the caller can tell whether to
                        // open the new patient.
                        OpenSession = txtMrn.Text;
                    }
                    this.Close();
                }
            }
            else
            {
                // Edit and Search both update here, keyed by the mrn field rather than the MRN
                // box.
                if (PmsData.UpdatePatientProfile(mrn, txtFirstName.Text.Trim(), txtLastName.Text.Trim(), dob, txtNationalId.Text.Trim(),
                    selected(cmbOccupation), cmbMartialStatus.Text, txtChildren.NumericText, txtMobile.Text.Trim(), txtTelephone.Text.Trim(),
                    txtEmail.Text.Trim(), selected(cmbCountry), txtAddress.Text.Trim(), cmbGender.Text, cmbBloodGroup.Text, txtHeight.NumericText,
                    txtWeight.NumericText, txtEname.Text.Trim(), txtErelationship.Text.Trim(), txtEmobile.Text.Trim(), txtEtelephone.Text.Trim(),
                    txtObservation.Text.Trim(), txtEemail.Text.Trim(), selected(cmbLocation), selected(cmbDoctor), txtWard.Text.Trim(),
                    cmbStatus.Text, txtCity.Text.Trim(), dateOfAdd) > 0)
                {
                    MessageBox.Show(PMSMessage.UpdatedSuccessfully, PMSMessage.Title);
                    this.Close();
                }
            }
        }
    }
}
