/*
 * A user control for one patient, keyed by the MRN it is given, lists that patient's sessions and,
 * once a session row is picked, lets the user edit it, work on clinical entries of the kind chosen
 * in cmbKind, and open the session's tool dialogs. The sessionId field, set only from the session
 * grid's selection, is the key shared by every entry action and tool button; with no row chosen
 * the entry and tool groups are disabled. The kinds table, indexed by cmbKind's position, decides
 * which inputs show, which list fills cmbItem and which module key PmsData gets for loading and
 * removing. Lists are bound in the Load handler, which picks the first kind and then loads the
 * sessions; each add, update or remove reloads the affected grid from PmsData.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using PmsBLayer;

namespace PMS
{
    /// <summary>
    /// The patient's tab: the sessions (add, change), and for the chosen session its clinical
    /// entries of one kind at a time (list, add, change, remove ticked rows) and the buttons that
    /// open its tests, signs, medication, notes, plans and the medical data report.
    /// </summary>
    public class PatientSession : UserControl
    {
        // Per clinical kind: the module key of its entries (LoadByItem, RemoveData), its master
        // list, the label of its text, and which of Done by, Body site, Indication, Complication
        // it has (a letter each, '-' for none).
        private static readonly string[,] kinds = {
            { "PatientSymptom", "Symptom", "", "----" },
            { "PatientMicrobiology", "Microbiology", "Result", "-B--" },
            { "PatientPathology", "Pathology", "Findings", "----" },
            { "PatientRadiology", "Radiology", "Findings", "-BI-" },
            { "PatientSurgery", "Surgery", "Operative notes", "D--C" },
            { "PatientInterventional", "InterventionalProcedure", "Operative notes", "D--C" },
            { "PatientEndoscopy", "Endoscopy", "Result", "D-IC" } };

        /// <summary>
        /// The patient's MRN, set once in the constructor and used for the title, the session list,
        /// the profile and the report.
        /// </summary>
        private string mrn;
        /// <summary>
        /// Id of the selected session row as text, or null when none is selected; loadEntries shows
        /// nothing while it is null.
        /// </summary>
        private string sessionId = null;
        /// <summary>
        /// The tab whose Title setTitle writes.
        /// </summary>
        private Crownwood.Magic.Controls.TabPage tab;
        private Button btnProfile;
        private GroupBox grpSession;
        private DataGridView dGridSession;
        private Label lblSessionDate;
        private DateTimePicker dtSessionDate;
        private Label lblDiagnosisDate;
        private DateTimePicker dtDiagnosisDate;
        private Label lblDiagnosisOne;
        private ComboBox cmbDiagnosisOne;
        private Label lblDiagnosisTwo;
        private ComboBox cmbDiagnosisTwo;
        private Button btnAddDiagnosis;
        private Button btnAddSession;
        private Button btnUpdateSession;
        private GroupBox grpTools;
        private Button btnAddMedication;
        private Button btnMedications;
        private Button btnAddNote;
        private Button btnNotes;
        private Button btnAddPlan;
        private Button btnPlans;
        private Button btnTests;
        private Button btnSigns;
        private ComboBox cmbTestDetail;
        private Button btnTestDetail;
        private Button btnReport;
        private GroupBox grpEntry;
        private Label lblKind;
        private ComboBox cmbKind;
        private DataGridView dGridEntry;
        private DataGridViewCheckBoxColumn clmnRemove;
        private Label lblItem;
        private ComboBox cmbItem;
        private Button btnAddItem;
        private Label lblDate;
        private DateTimePicker dtEntry;
        private Label lblDoneBy;
        private TextBox txtDoneBy;
        private Label lblBodySite;
        private TextBox txtBodySite;
        private Label lblIndication;
        private TextBox txtIndication;
        private Label lblComplication;
        private TextBox txtComplication;
        private Label lblText;
        private TextBox txtText;
        private Button btnAddEntry;
        private Button btnUpdateEntry;
        private Button btnRemoveEntry;

        /// <summary>
        /// InitializeComponent must run first so the controls exist, and tab must be assigned
        /// before setTitle writes to it.
        /// </summary>
        public PatientSession(string mrn, Mode mode, Crownwood.Magic.Controls.TabPage tab)
        {
            InitializeComponent();
            this.mrn = mrn;
            this.tab = tab;
            setTitle();
            PmsData.RecentFiles(mrn);
        }

        private void setTitle()
        {
            DataTable dt = PmsData.GetPatientById(mrn);
            // With FirstName "A", LastName "B" and MRN "42" the title is "A B (42)"; if no patient
            // row is found it is just the MRN.
            tab.Title = dt.Rows.Count > 0 ? dt.Rows[0]["FirstName"] + " " + dt.Rows[0]["LastName"] + " (" + mrn + ")" : mrn;
        }

        /// <summary>
        /// Builds the layout and wires the events; btnUpdateSession, grpTools and grpEntry start
        /// disabled until a session row is selected, and lblText stays blank until a kind is
        /// chosen.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnProfile = new Button();
            this.grpSession = new GroupBox();
            this.dGridSession = new DataGridView();
            this.lblSessionDate = new Label();
            this.dtSessionDate = new DateTimePicker();
            this.lblDiagnosisDate = new Label();
            this.dtDiagnosisDate = new DateTimePicker();
            this.lblDiagnosisOne = new Label();
            this.cmbDiagnosisOne = new ComboBox();
            this.lblDiagnosisTwo = new Label();
            this.cmbDiagnosisTwo = new ComboBox();
            this.btnAddDiagnosis = new Button();
            this.btnAddSession = new Button();
            this.btnUpdateSession = new Button();
            this.grpTools = new GroupBox();
            this.btnAddMedication = new Button();
            this.btnMedications = new Button();
            this.btnAddNote = new Button();
            this.btnNotes = new Button();
            this.btnAddPlan = new Button();
            this.btnPlans = new Button();
            this.btnTests = new Button();
            this.btnSigns = new Button();
            this.cmbTestDetail = new ComboBox();
            this.btnTestDetail = new Button();
            this.btnReport = new Button();
            this.grpEntry = new GroupBox();
            this.lblKind = new Label();
            this.cmbKind = new ComboBox();
            this.dGridEntry = new DataGridView();
            this.clmnRemove = new DataGridViewCheckBoxColumn();
            this.lblItem = new Label();
            this.cmbItem = new ComboBox();
            this.btnAddItem = new Button();
            this.lblDate = new Label();
            this.dtEntry = new DateTimePicker();
            this.lblDoneBy = new Label();
            this.txtDoneBy = new TextBox();
            this.lblBodySite = new Label();
            this.txtBodySite = new TextBox();
            this.lblIndication = new Label();
            this.txtIndication = new TextBox();
            this.lblComplication = new Label();
            this.txtComplication = new TextBox();
            this.lblText = new Label();
            this.txtText = new TextBox();
            this.btnAddEntry = new Button();
            this.btnUpdateEntry = new Button();
            this.btnRemoveEntry = new Button();
            this.grpSession.SuspendLayout();
            this.grpTools.SuspendLayout();
            this.grpEntry.SuspendLayout();
            ((ISupportInitialize)(this.dGridSession)).BeginInit();
            ((ISupportInitialize)(this.dGridEntry)).BeginInit();
            this.SuspendLayout();
            // 
            // btnProfile
            // 
            this.btnProfile.Location = new Point(5, 5);
            this.btnProfile.Name = "btnProfile";
            this.btnProfile.Size = new Size(110, 23);
            this.btnProfile.Text = "Patient profile";
            this.btnProfile.Click += new EventHandler(this.btnProfile_Click);
            // 
            // grpSession
            // 
            this.grpSession.Controls.Add(this.dGridSession);
            this.grpSession.Controls.Add(this.lblSessionDate);
            this.grpSession.Controls.Add(this.dtSessionDate);
            this.grpSession.Controls.Add(this.lblDiagnosisDate);
            this.grpSession.Controls.Add(this.dtDiagnosisDate);
            this.grpSession.Controls.Add(this.lblDiagnosisOne);
            this.grpSession.Controls.Add(this.cmbDiagnosisOne);
            this.grpSession.Controls.Add(this.lblDiagnosisTwo);
            this.grpSession.Controls.Add(this.cmbDiagnosisTwo);
            this.grpSession.Controls.Add(this.btnAddDiagnosis);
            this.grpSession.Controls.Add(this.btnAddSession);
            this.grpSession.Controls.Add(this.btnUpdateSession);
            this.grpSession.Location = new Point(5, 35);
            this.grpSession.Name = "grpSession";
            this.grpSession.Size = new Size(600, 235);
            this.grpSession.Text = "Sessions";
            // 
            // dGridSession
            // 
            this.dGridSession.AllowUserToAddRows = false;
            this.dGridSession.AllowUserToDeleteRows = false;
            this.dGridSession.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.dGridSession.DefaultCellStyle.Format = "d";
            this.dGridSession.Location = new Point(10, 20);
            this.dGridSession.MultiSelect = false;
            this.dGridSession.Name = "dGridSession";
            this.dGridSession.ReadOnly = true;
            this.dGridSession.RowHeadersVisible = false;
            this.dGridSession.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dGridSession.Size = new Size(580, 120);
            this.dGridSession.SelectionChanged += new EventHandler(this.dGridSession_SelectionChanged);
            // 
            // lblSessionDate
            // 
            this.lblSessionDate.AutoSize = true;
            this.lblSessionDate.Location = new Point(10, 153);
            this.lblSessionDate.Name = "lblSessionDate";
            this.lblSessionDate.Text = "Session date :";
            // 
            // dtSessionDate
            // 
            this.dtSessionDate.Format = DateTimePickerFormat.Short;
            this.dtSessionDate.Location = new Point(110, 150);
            this.dtSessionDate.Name = "dtSessionDate";
            this.dtSessionDate.Size = new Size(170, 20);
            // 
            // lblDiagnosisDate
            // 
            this.lblDiagnosisDate.AutoSize = true;
            this.lblDiagnosisDate.Location = new Point(300, 153);
            this.lblDiagnosisDate.Name = "lblDiagnosisDate";
            this.lblDiagnosisDate.Text = "Date of diagnosis :";
            // 
            // dtDiagnosisDate
            // 
            this.dtDiagnosisDate.Format = DateTimePickerFormat.Short;
            this.dtDiagnosisDate.Location = new Point(410, 150);
            this.dtDiagnosisDate.Name = "dtDiagnosisDate";
            this.dtDiagnosisDate.Size = new Size(175, 20);
            // 
            // lblDiagnosisOne
            // 
            this.lblDiagnosisOne.AutoSize = true;
            this.lblDiagnosisOne.Location = new Point(10, 181);
            this.lblDiagnosisOne.Name = "lblDiagnosisOne";
            this.lblDiagnosisOne.Text = "Diagnosis :";
            // 
            // cmbDiagnosisOne
            // 
            this.cmbDiagnosisOne.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbDiagnosisOne.Location = new Point(110, 178);
            this.cmbDiagnosisOne.Name = "cmbDiagnosisOne";
            this.cmbDiagnosisOne.Size = new Size(170, 21);
            // 
            // lblDiagnosisTwo
            // 
            this.lblDiagnosisTwo.AutoSize = true;
            this.lblDiagnosisTwo.Location = new Point(300, 181);
            this.lblDiagnosisTwo.Name = "lblDiagnosisTwo";
            this.lblDiagnosisTwo.Text = "Diagnosis two :";
            // 
            // cmbDiagnosisTwo
            // 
            this.cmbDiagnosisTwo.Location = new Point(410, 178);
            this.cmbDiagnosisTwo.Name = "cmbDiagnosisTwo";
            this.cmbDiagnosisTwo.Size = new Size(145, 21);
            // 
            // btnAddDiagnosis
            // 
            this.btnAddDiagnosis.Location = new Point(560, 177);
            this.btnAddDiagnosis.Name = "btnAddDiagnosis";
            this.btnAddDiagnosis.Size = new Size(25, 23);
            this.btnAddDiagnosis.Text = "+";
            this.btnAddDiagnosis.Click += new EventHandler(this.btnAddDiagnosis_Click);
            // 
            // btnAddSession
            // 
            this.btnAddSession.Location = new Point(430, 205);
            this.btnAddSession.Name = "btnAddSession";
            this.btnAddSession.Size = new Size(75, 23);
            this.btnAddSession.Text = "Add";
            this.btnAddSession.Click += new EventHandler(this.btnAddSession_Click);
            // 
            // btnUpdateSession
            // 
            this.btnUpdateSession.Enabled = false;
            this.btnUpdateSession.Location = new Point(510, 205);
            this.btnUpdateSession.Name = "btnUpdateSession";
            this.btnUpdateSession.Size = new Size(75, 23);
            this.btnUpdateSession.Text = "Update";
            this.btnUpdateSession.Click += new EventHandler(this.btnUpdateSession_Click);
            // 
            // grpTools
            // 
            this.grpTools.Controls.Add(this.btnAddMedication);
            this.grpTools.Controls.Add(this.btnMedications);
            this.grpTools.Controls.Add(this.btnAddNote);
            this.grpTools.Controls.Add(this.btnNotes);
            this.grpTools.Controls.Add(this.btnAddPlan);
            this.grpTools.Controls.Add(this.btnPlans);
            this.grpTools.Controls.Add(this.btnTests);
            this.grpTools.Controls.Add(this.btnSigns);
            this.grpTools.Controls.Add(this.cmbTestDetail);
            this.grpTools.Controls.Add(this.btnTestDetail);
            this.grpTools.Controls.Add(this.btnReport);
            this.grpTools.Enabled = false;
            this.grpTools.Location = new Point(615, 35);
            this.grpTools.Name = "grpTools";
            this.grpTools.Size = new Size(300, 235);
            this.grpTools.Text = "Session";
            // 
            // btnAddMedication
            // 
            this.btnAddMedication.Location = new Point(15, 20);
            this.btnAddMedication.Name = "btnAddMedication";
            this.btnAddMedication.Size = new Size(130, 25);
            this.btnAddMedication.Text = "Add medication";
            this.btnAddMedication.Click += new EventHandler(this.btnAddMedication_Click);
            // 
            // btnMedications
            // 
            this.btnMedications.Location = new Point(155, 20);
            this.btnMedications.Name = "btnMedications";
            this.btnMedications.Size = new Size(130, 25);
            this.btnMedications.Text = "Medications";
            this.btnMedications.Click += new EventHandler(this.btnMedications_Click);
            // 
            // btnAddNote
            // 
            this.btnAddNote.Location = new Point(15, 52);
            this.btnAddNote.Name = "btnAddNote";
            this.btnAddNote.Size = new Size(130, 25);
            this.btnAddNote.Text = "Add note";
            this.btnAddNote.Click += new EventHandler(this.btnAddNote_Click);
            // 
            // btnNotes
            // 
            this.btnNotes.Location = new Point(155, 52);
            this.btnNotes.Name = "btnNotes";
            this.btnNotes.Size = new Size(130, 25);
            this.btnNotes.Text = "Notes";
            this.btnNotes.Click += new EventHandler(this.btnNotes_Click);
            // 
            // btnAddPlan
            // 
            this.btnAddPlan.Location = new Point(15, 84);
            this.btnAddPlan.Name = "btnAddPlan";
            this.btnAddPlan.Size = new Size(130, 25);
            this.btnAddPlan.Text = "Add plan";
            this.btnAddPlan.Click += new EventHandler(this.btnAddPlan_Click);
            // 
            // btnPlans
            // 
            this.btnPlans.Location = new Point(155, 84);
            this.btnPlans.Name = "btnPlans";
            this.btnPlans.Size = new Size(130, 25);
            this.btnPlans.Text = "Plans";
            this.btnPlans.Click += new EventHandler(this.btnPlans_Click);
            // 
            // btnTests
            // 
            this.btnTests.Location = new Point(15, 116);
            this.btnTests.Name = "btnTests";
            this.btnTests.Size = new Size(130, 25);
            this.btnTests.Text = "Tests";
            this.btnTests.Click += new EventHandler(this.btnTests_Click);
            // 
            // btnSigns
            // 
            this.btnSigns.Location = new Point(155, 116);
            this.btnSigns.Name = "btnSigns";
            this.btnSigns.Size = new Size(130, 25);
            this.btnSigns.Text = "Signs";
            this.btnSigns.Click += new EventHandler(this.btnSigns_Click);
            // 
            // cmbTestDetail
            // 
            this.cmbTestDetail.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbTestDetail.Location = new Point(15, 150);
            this.cmbTestDetail.Name = "cmbTestDetail";
            this.cmbTestDetail.Size = new Size(130, 21);
            // 
            // btnTestDetail
            // 
            this.btnTestDetail.Location = new Point(155, 148);
            this.btnTestDetail.Name = "btnTestDetail";
            this.btnTestDetail.Size = new Size(130, 25);
            this.btnTestDetail.Text = "Test details";
            this.btnTestDetail.Click += new EventHandler(this.btnTestDetail_Click);
            // 
            // btnReport
            // 
            this.btnReport.Location = new Point(15, 190);
            this.btnReport.Name = "btnReport";
            this.btnReport.Size = new Size(270, 25);
            this.btnReport.Text = "Medical data report";
            this.btnReport.Click += new EventHandler(this.btnReport_Click);
            // 
            // grpEntry
            // 
            this.grpEntry.Controls.Add(this.lblKind);
            this.grpEntry.Controls.Add(this.cmbKind);
            this.grpEntry.Controls.Add(this.dGridEntry);
            this.grpEntry.Controls.Add(this.lblItem);
            this.grpEntry.Controls.Add(this.cmbItem);
            this.grpEntry.Controls.Add(this.btnAddItem);
            this.grpEntry.Controls.Add(this.lblDate);
            this.grpEntry.Controls.Add(this.dtEntry);
            this.grpEntry.Controls.Add(this.lblDoneBy);
            this.grpEntry.Controls.Add(this.txtDoneBy);
            this.grpEntry.Controls.Add(this.lblBodySite);
            this.grpEntry.Controls.Add(this.txtBodySite);
            this.grpEntry.Controls.Add(this.lblIndication);
            this.grpEntry.Controls.Add(this.txtIndication);
            this.grpEntry.Controls.Add(this.lblComplication);
            this.grpEntry.Controls.Add(this.txtComplication);
            this.grpEntry.Controls.Add(this.lblText);
            this.grpEntry.Controls.Add(this.txtText);
            this.grpEntry.Controls.Add(this.btnAddEntry);
            this.grpEntry.Controls.Add(this.btnUpdateEntry);
            this.grpEntry.Controls.Add(this.btnRemoveEntry);
            this.grpEntry.Enabled = false;
            this.grpEntry.Location = new Point(5, 275);
            this.grpEntry.Name = "grpEntry";
            this.grpEntry.Size = new Size(910, 320);
            this.grpEntry.Text = "Clinical entries";
            // 
            // lblKind
            // 
            this.lblKind.AutoSize = true;
            this.lblKind.Location = new Point(10, 23);
            this.lblKind.Name = "lblKind";
            this.lblKind.Text = "Kind :";
            // 
            // cmbKind
            // 
            this.cmbKind.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbKind.Items.AddRange(new object[] { "Symptoms", "Microbiology", "Pathology", "Radiology", "Surgery", "Interventional procedures", "Endoscopy" });
            this.cmbKind.Location = new Point(60, 20);
            this.cmbKind.Name = "cmbKind";
            this.cmbKind.Size = new Size(180, 21);
            this.cmbKind.SelectedIndexChanged += new EventHandler(this.cmbKind_SelectedIndexChanged);
            // 
            // dGridEntry
            // 
            this.dGridEntry.AllowUserToAddRows = false;
            this.dGridEntry.AllowUserToDeleteRows = false;
            this.dGridEntry.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.dGridEntry.Columns.Add(this.clmnRemove);
            this.dGridEntry.DefaultCellStyle.Format = "d";
            this.dGridEntry.Location = new Point(10, 48);
            this.dGridEntry.MultiSelect = false;
            this.dGridEntry.Name = "dGridEntry";
            this.dGridEntry.RowHeadersVisible = false;
            this.dGridEntry.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dGridEntry.Size = new Size(560, 262);
            this.dGridEntry.SelectionChanged += new EventHandler(this.dGridEntry_SelectionChanged);
            // 
            // clmnRemove
            // 
            this.clmnRemove.FillWeight = 15F;
            this.clmnRemove.HeaderText = "";
            this.clmnRemove.Name = "clmnRemove";
            // 
            // lblItem
            // 
            this.lblItem.AutoSize = true;
            this.lblItem.Location = new Point(585, 23);
            this.lblItem.Name = "lblItem";
            this.lblItem.Text = "Item :";
            // 
            // cmbItem
            // 
            this.cmbItem.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbItem.Location = new Point(680, 20);
            this.cmbItem.Name = "cmbItem";
            this.cmbItem.Size = new Size(185, 21);
            // 
            // btnAddItem
            // 
            this.btnAddItem.Location = new Point(870, 19);
            this.btnAddItem.Name = "btnAddItem";
            this.btnAddItem.Size = new Size(25, 23);
            this.btnAddItem.Text = "+";
            this.btnAddItem.Click += new EventHandler(this.btnAddItem_Click);
            // 
            // lblDate
            // 
            this.lblDate.AutoSize = true;
            this.lblDate.Location = new Point(585, 50);
            this.lblDate.Name = "lblDate";
            this.lblDate.Text = "Date :";
            // 
            // dtEntry
            // 
            this.dtEntry.Location = new Point(680, 47);
            this.dtEntry.Name = "dtEntry";
            this.dtEntry.Size = new Size(215, 20);
            // 
            // lblDoneBy
            // 
            this.lblDoneBy.AutoSize = true;
            this.lblDoneBy.Location = new Point(585, 77);
            this.lblDoneBy.Name = "lblDoneBy";
            this.lblDoneBy.Text = "Done by :";
            // 
            // txtDoneBy
            // 
            this.txtDoneBy.Location = new Point(680, 74);
            this.txtDoneBy.MaxLength = 200;
            this.txtDoneBy.Name = "txtDoneBy";
            this.txtDoneBy.Size = new Size(215, 20);
            this.txtDoneBy.Tag = "Done by";
            // 
            // lblBodySite
            // 
            this.lblBodySite.AutoSize = true;
            this.lblBodySite.Location = new Point(585, 104);
            this.lblBodySite.Name = "lblBodySite";
            this.lblBodySite.Text = "Body site :";
            // 
            // txtBodySite
            // 
            this.txtBodySite.Location = new Point(680, 101);
            this.txtBodySite.MaxLength = 4000;
            this.txtBodySite.Name = "txtBodySite";
            this.txtBodySite.Size = new Size(215, 20);
            this.txtBodySite.Tag = "Body site";
            // 
            // lblIndication
            // 
            this.lblIndication.AutoSize = true;
            this.lblIndication.Location = new Point(585, 131);
            this.lblIndication.Name = "lblIndication";
            this.lblIndication.Text = "Indication :";
            // 
            // txtIndication
            // 
            this.txtIndication.Location = new Point(680, 128);
            this.txtIndication.MaxLength = 4000;
            this.txtIndication.Name = "txtIndication";
            this.txtIndication.Size = new Size(215, 20);
            this.txtIndication.Tag = "Indication";
            // 
            // lblComplication
            // 
            this.lblComplication.AutoSize = true;
            this.lblComplication.Location = new Point(585, 158);
            this.lblComplication.Name = "lblComplication";
            this.lblComplication.Text = "Complication :";
            // 
            // txtComplication
            // 
            this.txtComplication.Location = new Point(680, 155);
            this.txtComplication.MaxLength = 4000;
            this.txtComplication.Name = "txtComplication";
            this.txtComplication.Size = new Size(215, 20);
            this.txtComplication.Tag = "Complication";
            // 
            // lblText
            // 
            this.lblText.AutoSize = true;
            this.lblText.Location = new Point(585, 185);
            this.lblText.Name = "lblText";
            // 
            // txtText
            // 
            this.txtText.Location = new Point(680, 182);
            this.txtText.MaxLength = 4000;
            this.txtText.Multiline = true;
            this.txtText.Name = "txtText";
            this.txtText.ScrollBars = ScrollBars.Vertical;
            this.txtText.Size = new Size(215, 90);
            // 
            // btnAddEntry
            // 
            this.btnAddEntry.Location = new Point(660, 283);
            this.btnAddEntry.Name = "btnAddEntry";
            this.btnAddEntry.Size = new Size(75, 23);
            this.btnAddEntry.Text = "Add";
            this.btnAddEntry.Click += new EventHandler(this.btnAddEntry_Click);
            // 
            // btnUpdateEntry
            // 
            this.btnUpdateEntry.Location = new Point(740, 283);
            this.btnUpdateEntry.Name = "btnUpdateEntry";
            this.btnUpdateEntry.Size = new Size(75, 23);
            this.btnUpdateEntry.Text = "Update";
            this.btnUpdateEntry.Click += new EventHandler(this.btnUpdateEntry_Click);
            // 
            // btnRemoveEntry
            // 
            this.btnRemoveEntry.Location = new Point(820, 283);
            this.btnRemoveEntry.Name = "btnRemoveEntry";
            this.btnRemoveEntry.Size = new Size(75, 23);
            this.btnRemoveEntry.Text = "Remove";
            this.btnRemoveEntry.Click += new EventHandler(this.btnRemoveEntry_Click);
            // 
            // PatientSession
            // 
            this.Controls.Add(this.btnProfile);
            this.Controls.Add(this.grpSession);
            this.Controls.Add(this.grpTools);
            this.Controls.Add(this.grpEntry);
            this.Name = "PatientSession";
            this.Size = new Size(920, 600);
            this.Load += new EventHandler(this.PatientSession_Load);
            this.grpSession.ResumeLayout(false);
            this.grpSession.PerformLayout();
            this.grpTools.ResumeLayout(false);
            this.grpEntry.ResumeLayout(false);
            this.grpEntry.PerformLayout();
            ((ISupportInitialize)(this.dGridSession)).EndInit();
            ((ISupportInitialize)(this.dGridEntry)).EndInit();
            this.ResumeLayout(false);
        }

        private void PatientSession_Load(object sender, EventArgs e)
        {
            // Bound once shown: Mono makes a grid's columns anew when the control is shown.
            loadDiagnoses();
            // DisplayMember and ValueMember are set before DataSource so the binding uses those
            // columns from the start.
            cmbTestDetail.DisplayMember = "Test";
            cmbTestDetail.ValueMember = "TestId";
            cmbTestDetail.DataSource = PmsData.GetItems("Test");
            // Raises cmbKind_SelectedIndexChanged, which shows the right inputs and fills cmbItem;
            // its loadEntries call returns early because sessionId is still null.
            cmbKind.SelectedIndex = 0;
            loadSessions();
        }

        private static string date(DateTimePicker picker)
        {
            // Two-digit day, the month's full name in the current culture and a four-digit year,
            // separated by slashes; every date sent to PmsData goes through here.
            return string.Format("{0:dd/MMMM/yyyy}", picker.Value);
        }

        private static void setDate(DateTimePicker picker, object value)
        {
            // Any value that is not a DateTime, such as DBNull for an empty cell, leaves the
            // picker showing its previous value.
            if (value is DateTime)
            {
                picker.Value = (DateTime)value;
            }
        }

        private void loadDiagnoses()
        {
            foreach (ComboBox cmb in new ComboBox[] { cmbDiagnosisOne, cmbDiagnosisTwo })
            {
                cmb.DisplayMember = "Diagnosis";
                cmb.ValueMember = "DiagnosisId";
                cmb.DataSource = PmsData.GetItems("Diagnosis");
                // Rebinding would otherwise leave the first diagnosis shown; -1 leaves both combos
                // with no choice.
                cmb.SelectedIndex = -1;
            }
        }

        /// <summary>
        /// Lists the sessions with none chosen: the session is the row the user selects.
        /// </summary>
        private void loadSessions()
        {
            // The table must have Id, DiagnosisIdOne and DiagnosisIdTwo columns: they are hidden
            // here but read by the selection handler.
            dGridSession.DataSource = PmsData.GetSessionByMrn(mrn);
            dGridSession.Columns["Id"].Visible = false;
            dGridSession.Columns["DiagnosisIdOne"].Visible = false;
            dGridSession.Columns["DiagnosisIdTwo"].Visible = false;
            dGridSession.ClearSelection();
            // Called directly so sessionId is reset to null, the groups are disabled and the entry
            // grid is cleared even if clearing raised no selection event.
            dGridSession_SelectionChanged(this, EventArgs.Empty);
        }

        private void dGridSession_SelectionChanged(object sender, EventArgs e)
        {
            // MultiSelect is off, so there is at most one selected row.
            DataGridViewRow row = dGridSession.SelectedRows.Count > 0 ? dGridSession.SelectedRows[0] : null;
            sessionId = row == null ? null : row.Cells["Id"].Value.ToString();
            grpEntry.Enabled = grpTools.Enabled = btnUpdateSession.Enabled = row != null;
            if (row != null)
            {
                setDate(dtSessionDate, row.Cells["Session date"].Value);
                setDate(dtDiagnosisDate, row.Cells["Date of diagnosis"].Value);
                // SelectedValue is the cell value, so the combo shows the session's first
                // diagnosis by its id.
                cmbDiagnosisOne.SelectedValue = row.Cells["DiagnosisIdOne"].Value;
                // Cleared first so a session with no second diagnosis shows none rather than the
                // previous row's choice.
                cmbDiagnosisTwo.SelectedIndex = -1;
                cmbDiagnosisTwo.SelectedValue = row.Cells["DiagnosisIdTwo"].Value;
            }
            // Reloads the entries for the new session, or empties the grid when no row is
            // selected.
            loadEntries();
        }

        // The second diagnosis may be left empty.
        private string diagnosisTwo()
        {
            // This combo allows typing, so clearing its text counts as no second diagnosis even
            // while SelectedValue is still set; none is sent as an empty string.
            return cmbDiagnosisTwo.SelectedValue == null || cmbDiagnosisTwo.Text == string.Empty ? string.Empty : cmbDiagnosisTwo.SelectedValue.ToString();
        }

        private void btnAddSession_Click(object sender, EventArgs e)
        {
            // The first diagnosis is required; both date pickers always hold a value.
            if (cmbDiagnosisOne.SelectedValue == null)
            {
                MessageBox.Show(PMSMessage.EnterAll, PMSMessage.Title);
                return;
            }
            // Only a positive count from InsertSession is treated as success; otherwise no message
            // is shown and the grid is left as it is.
            if (PmsData.InsertSession(mrn, date(dtSessionDate), date(dtDiagnosisDate), cmbDiagnosisOne.SelectedValue.ToString(), diagnosisTwo()) > 0)
            {
                MessageBox.Show(PMSMessage.AddedSuccessfully, PMSMessage.Title);
                // loadSessions clears the selection, so after adding no session is chosen.
                loadSessions();
            }
        }

        private void btnUpdateSession_Click(object sender, EventArgs e)
        {
            if (cmbDiagnosisOne.SelectedValue == null)
            {
                MessageBox.Show(PMSMessage.EnterAll, PMSMessage.Title);
                return;
            }
            // The update button is enabled only while a row is selected, so sessionId is set here.
            if (PmsData.UpdateSession(sessionId, mrn, date(dtSessionDate), date(dtDiagnosisDate), cmbDiagnosisOne.SelectedValue.ToString(), diagnosisTwo()) > 0)
            {
                MessageBox.Show(PMSMessage.UpdatedSuccessfully, PMSMessage.Title);
                loadSessions();
            }
        }

        private void btnAddDiagnosis_Click(object sender, EventArgs e)
        {
            // DBNull matches no item, so nothing chosen stays so.
            object one = cmbDiagnosisOne.SelectedValue ?? DBNull.Value, two = cmbDiagnosisTwo.SelectedValue ?? DBNull.Value;
            // The diagnosis lists are rebound after the dialog so a newly added diagnosis can be
            // chosen.
            new AddModule(Module.Diagnosis).ShowDialog();
            loadDiagnoses();
            cmbDiagnosisOne.SelectedValue = one;
            cmbDiagnosisTwo.SelectedValue = two;
        }

        private void btnProfile_Click(object sender, EventArgs e)
        {
            // The title is rebuilt afterwards since the name may have been changed in the profile.
            new Patient_Profile(mrn, Mode.Edit).ShowDialog();
            setTitle();
        }

        private void cmbKind_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The order of cmbKind's items matches the rows of kinds, so this index selects the
            // row.
            int kind = cmbKind.SelectedIndex;
            TextBox[] boxes = { txtDoneBy, txtBodySite, txtIndication, txtComplication };
            Label[] labels = { lblDoneBy, lblBodySite, lblIndication, lblComplication };
            for (int i = 0; i < boxes.Length; i++)
            {
                // Each letter position maps to one box; Radiology's "-BI-" shows only Body site
                // and Indication.
                boxes[i].Visible = labels[i].Visible = kinds[kind, 3][i] != '-';
            }
            // The text label doubles as the grid column name that dGridEntry_SelectionChanged
            // reads; Symptom's empty label hides the text box.
            txtText.Tag = kinds[kind, 2];
            lblText.Text = kinds[kind, 2] + " :";
            txtText.Visible = lblText.Visible = kinds[kind, 2] != string.Empty;
            // A symptom has nothing to change: it is removed and added again.
            btnUpdateEntry.Enabled = kind != 0;
            string list = kinds[kind, 1];
            // The old source is dropped before the member names change; Radiology, for example,
            // then binds with DisplayMember "Radiology" and ValueMember "RadiologyId".
            cmbItem.DataSource = null;
            cmbItem.DisplayMember = list;
            cmbItem.ValueMember = list + "Id";
            cmbItem.DataSource = PmsData.GetItems(list);
            loadEntries();
        }

        private void btnAddItem_Click(object sender, EventArgs e)
        {
            // Remembered so the same item is chosen again after the list is rebound.
            object chosen = cmbItem.SelectedValue ?? DBNull.Value;
            if (cmbKind.SelectedIndex == 0)
            {
                new New_Symptoms().ShowDialog();
            }
            else
            {
                // Enum.Parse needs the list name to be a Module member name, such as
                // InterventionalProcedure; a name that is not one throws ArgumentException.
                new AddModule((Module)Enum.Parse(typeof(Module), kinds[cmbKind.SelectedIndex, 1])).ShowDialog();
            }
            // Rebinds cmbItem so a newly added item is listed, and reloads the entries.
            cmbKind_SelectedIndexChanged(sender, e);
            cmbItem.SelectedValue = chosen;
        }

        private void loadEntries()
        {
            // With no session or no kind the grid is emptied rather than queried.
            if (sessionId == null || cmbKind.SelectedIndex < 0)
            {
                dGridEntry.DataSource = null;
                return;
            }
            // clmnRemove stays first: the row id is column 1 and the date column 3, as RemoveData reads them.
            dGridEntry.DataSource = PmsData.LoadByItem(kinds[cmbKind.SelectedIndex, 0], sessionId);
            dGridEntry.Columns[1].Visible = false;
            foreach (DataGridViewColumn column in dGridEntry.Columns)
            {
                // Only the tick column can be edited; data cells stay read-only.
                column.ReadOnly = column.Name != "clmnRemove";
            }
        }

        // The chosen row's date and fields go to the inputs, for Update; with no row they are emptied.
        private void dGridEntry_SelectionChanged(object sender, EventArgs e)
        {
            // The grid has no Date column when it has no source, so the row is null and every
            // input is emptied.
            DataGridViewRow row = dGridEntry.Columns.Contains("Date") ? dGridEntry.CurrentRow : null;
            if (row != null)
            {
                setDate(dtEntry, row.Cells["Date"].Value);
            }
            foreach (TextBox box in new TextBox[] { txtDoneBy, txtBodySite, txtIndication, txtComplication, txtText })
            {
                // Each box's Tag names its grid column; a box whose column the current kind lacks
                // is emptied, and a DBNull cell gives an empty string.
                box.Text = row != null && dGridEntry.Columns.Contains((string)box.Tag) ? row.Cells[(string)box.Tag].Value.ToString() : string.Empty;
            }
        }

        private void btnAddEntry_Click(object sender, EventArgs e)
        {
            if (cmbItem.SelectedValue == null)
            {
                MessageBox.Show("Please select " + cmbKind.Text.ToLower(), PMSMessage.Title);
                return;
            }
            string item = cmbItem.SelectedValue.ToString();
            string day = date(dtEntry);
            switch (cmbKind.SelectedIndex)
            {
                case 0:
                    // Only symptoms are checked for a duplicate of the same item, session and date
                    // before inserting.
                    if (!PmsData.IsNew("PatientSymptom", item, sessionId, day))
                    {
                        MessageBox.Show(cmbItem.Text + PMSMessage.IsAlreadyAvailable, PMSMessage.Title);
                        return;
                    }
                    PmsData.InsertPatientSymptom(sessionId, item, day);
                    break;
                case 1:
                    // Each insert takes its arguments in its own order, which must match its
                    // PmsData signature.
                    PmsData.InsertPatientMicrobiology(sessionId, item, txtText.Text, day, txtBodySite.Text);
                    break;
                case 2:
                    PmsData.InsertPatientPathology(item, sessionId, txtText.Text, day);
                    break;
                case 3:
                    PmsData.InsertPatientRadiology(sessionId, item, txtBodySite.Text, txtIndication.Text, txtText.Text, day);
                    break;
                case 4:
                    PmsData.InsertSurgery(sessionId, item, day, txtDoneBy.Text, txtText.Text, txtComplication.Text);
                    break;
                case 5:
                    PmsData.InsertInterventional(sessionId, item, day, txtDoneBy.Text, txtText.Text, txtComplication.Text);
                    break;
                case 6:
                    PmsData.InsertPatientEndoscopy(sessionId, day, item, txtDoneBy.Text, txtIndication.Text, txtComplication.Text, txtText.Text);
                    break;
            }
            // No result is checked; the grid is reloaded to show what was stored.
            loadEntries();
        }

        private void btnUpdateEntry_Click(object sender, EventArgs e)
        {
            if (dGridEntry.CurrentRow == null)
            {
                MessageBox.Show("Please select a row", PMSMessage.Title);
                return;
            }
            // Cells[1] is the hidden row id column, right after the tick column.
            string id = dGridEntry.CurrentRow.Cells[1].Value.ToString();
            string day = date(dtEntry);
            // There is no case for symptoms; their Update button is disabled.
            switch (cmbKind.SelectedIndex)
            {
                case 1:
                    // Microbiology and Pathology are edited in a dialog by row id, not from this
                    // tab's inputs.
                    new MicrobiologyEdit(Module.Microbiology, id).ShowDialog();
                    break;
                case 2:
                    new MicrobiologyEdit(Module.Pathology, id).ShowDialog();
                    break;
                case 3:
                    PmsData.UpdateRadiology(id, txtBodySite.Text, txtIndication.Text, txtText.Text, day);
                    break;
                case 4:
                    PmsData.UpdatePatientSurgery(id, day, txtDoneBy.Text, txtText.Text, txtComplication.Text);
                    break;
                case 5:
                    PmsData.UpdatePatientInterventional(id, day, txtDoneBy.Text, txtText.Text, txtComplication.Text);
                    break;
                case 6:
                    PmsData.UpdateEndoscopy(day, txtDoneBy.Text, txtIndication.Text, txtComplication.Text, txtText.Text, id);
                    break;
            }
            loadEntries();
        }

        private void btnRemoveEntry_Click(object sender, EventArgs e)
        {
            // Commits a tick still being edited so the tick is seen when rows are read.
            dGridEntry.EndEdit();
            // RemoveData is given the grid itself and reads the ticked rows from it.
            PmsData.RemoveData(dGridEntry, kinds[cmbKind.SelectedIndex, 0], sessionId);
            loadEntries();
        }

        private void btnAddMedication_Click(object sender, EventArgs e)
        {
            // Every tool button passes sessionId, which is set because grpTools is enabled only
            // while a session is selected.
            new Medication(sessionId, Mode.New).ShowDialog();
        }

        private void btnMedications_Click(object sender, EventArgs e)
        {
            new View(sessionId, Module.Medication, null).ShowDialog();
        }

        private void btnAddNote_Click(object sender, EventArgs e)
        {
            new Note(Entry.Note, sessionId).ShowDialog();
        }

        private void btnNotes_Click(object sender, EventArgs e)
        {
            new View(sessionId, Module.Note, null).ShowDialog();
        }

        private void btnAddPlan_Click(object sender, EventArgs e)
        {
            new Note(Entry.Plan, sessionId).ShowDialog();
        }

        private void btnPlans_Click(object sender, EventArgs e)
        {
            new View(sessionId, Module.Plan, null).ShowDialog();
        }

        private void btnTests_Click(object sender, EventArgs e)
        {
            new Test(Module.Test, sessionId).ShowDialog();
        }

        private void btnSigns_Click(object sender, EventArgs e)
        {
            new Test(Module.Sign, sessionId).ShowDialog();
        }

        private void btnTestDetail_Click(object sender, EventArgs e)
        {
            if (cmbTestDetail.SelectedValue == null)
            {
                MessageBox.Show("Please select test", PMSMessage.Title);
                return;
            }
            // Shows the session's details for the test chosen in cmbTestDetail, passed by its id.
            new View(sessionId, Module.TestDetail, cmbTestDetail.SelectedValue.ToString()).ShowDialog();
        }

        private void btnReport_Click(object sender, EventArgs e)
        {
            PmsReportService.Medical_Data report = new PmsReportService.Medical_Data();
            // The report is built for the whole patient by MRN, not just the selected session, and
            // is generated before it is shown.
            report.SetMRNTxt(mrn);
            report.generateReport();
            report.ShowDialog();
        }
    }
}
