/*
 * Main window of the doctor application. It keeps a fixed Welcome tab and one tab for each open
 * patient session, and its menus, toolbar and tray menu open modal dialogs for patients, doctors,
 * settings, backups, reports and medical calculators. Open sessions are tracked in the shared
 * AccountData singleton's OpenMRN list: openPatientSessionTab appends to it and
 * tabControl1_ClosePressed removes from it, so the list order must match the tab order. Several
 * dialogs hand back an MRN through their OpenSession property, and that MRN goes through
 * openPatientSessionTab. The account Status in AccountData decides which doctor and settings items
 * are enabled, and it is applied again after a tray sign-out.
 */
namespace PMS
{
    using System;
    using System.Collections;
    using System.Data;
    using System.Diagnostics;
    using System.Drawing;
    using System.IO;
    using System.Media;
    using System.Windows.Forms;
    using PmsBLayer;
    using PmsControls;
    using Microsoft.Win32;
    /// <summary>
    /// Most fields are controls created and wired in InitializeComponent; the constructor adds the
    /// Welcome tab, the close handling and the account rights on top of that.
    /// </summary>
    public class Main : Form
    {
        /// <summary>
        /// Holds the Welcome tab followed by the patient session tabs, in the order they were
        /// opened.
        /// </summary>
        private Crownwood.Magic.Controls.TabControl tabControl1;
        private Crownwood.Magic.Controls.TabPage tabPage1;
        private ToolStrip toolStrip1;
        private StatusStrip statusStrip1;
        private ToolStripButton btnChangePassword;
        private Queue que;
        /// <summary>
        /// Kept as a field so the constructor can subscribe to its OpenSession event and use its
        /// open button as the form's accept button.
        /// </summary>
        private WelcomePage welcomePage;

        private ToolStripButton toolBtnNewPatient;
        private ToolStripButton toolBtnNewDoctor;
        private ToolStripMenuItem patientToolStripMenuItem;
        private ToolStripMenuItem patientProfileToolStripMenuItem;
        private ToolStripMenuItem searchSessionToolStripMenuItem;
        private ToolStripMenuItem signOutToolStripMenuItem;
        private ToolStripMenuItem doctorToolStripMenuItem;
        private ToolStripMenuItem mnuItemAddDoctor;
        private ToolStripMenuItem searchToolStripMenuItem;
        private ToolStripMenuItem settingsToolStripMenuItem;
        private ToolStripMenuItem addSignsToolStripMenuItem;
        private ToolStripMenuItem testsToolStripMenuItem;
        private ToolStripMenuItem symptomsToolStripMenuItem;
        private ToolStripMenuItem diagnosisToolStripMenuItem;
        private ToolStripMenuItem changePasswordToolStripMenuItem;
        private ToolStripMenuItem listsToolStripMenuItem;
        private ToolStripMenuItem patientToolStripMenuItem1;
        private ToolStripMenuItem helpToolStripMenuItem;
        private ToolStripMenuItem manualToolStripMenuItem;
        private ToolStripMenuItem aboutPMSToolStripMenuItem;
        private MenuStrip mnuStripPms;
        private ToolStripMenuItem listToolStripMenuItem;
        private ToolStripMenuItem individualsToolStripMenuItem;
        private ToolStripMenuItem toolStripMenuItem2;
        private ToolStripMenuItem toolStripMenuItem3;
        private ToolStripMenuItem backupLocationToolStripMenuItem;
        private ToolStripMenuItem restoreDatabaseToolStripMenuItem;
        private ToolStripMenuItem toolStripMenuItem4;
        private ToolStripMenuItem anionGapToolStripMenuItem;
        private ToolStripMenuItem bMIBSAToolStripMenuItem;
        private ToolStripMenuItem creatinineClearanceToolStripMenuItem;
        private ToolStripMenuItem fractionalExcretionOfSodiumToolStripMenuItem;
        private ToolStripMenuItem aPACHEIIScoreToolStripMenuItem;
        private ToolStripMenuItem childPughScoreToolStripMenuItem;
        private ToolStripMenuItem reportToolStripMenuItem1;
        /// <summary>
        /// Free text box for an MRN, limited to 40 characters by InitializeComponent and checked by
        /// toolbtnMrn_Click before any tab opens.
        /// </summary>
        private ToolStripTextBox txtMrn;
        private ToolStripButton toolbtnMrn;
        private ToolStripSeparator toolStripSeparator2;
        /// <summary>
        /// Drop-down list of calculator names; users cannot type into it, so its text is always one
        /// of the listed items once an index is selected.
        /// </summary>
        private ToolStripComboBox cmbCalculator;
        private ToolStripButton toolBtnMedicalCalculator;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripStatusLabel toolStripStatusLabel1;
        private ToolStripDropDownButton toolStripButton1;
        private ToolStripMenuItem profileSearchToolStripMenuItem;
        private ToolStripMenuItem patientListToolStripMenuItem;
        private ToolStripMenuItem findDoctorsToolStripMenuItem;
        private ToolStripMenuItem exportExcelToolStripMenuItem;
        private ToolStripMenuItem addNewDataTypeToolStripMenuItem;
        private ToolStripMenuItem changeDatatypeToolStripMenuItem;
        private ToolStripMenuItem mELDScoreToolStripMenuItem;
        private ToolStripMenuItem ransonsCriteriaForPancreatitisMoralityToolStripMenuItem;
        private ToolStripMenuItem glomerularFiltrationRateEstimationToolStripMenuItem;
        private ToolStripMenuItem aaOxygenGradientToolStripMenuItem;
        /// <summary>
        /// Tray icon, made visible in InitializeComponent, whose context menu offers the manual,
        /// the about box and the tray sign-out.
        /// </summary>
        private NotifyIcon notifyPMS;
        private ContextMenuStrip notifyMenu;
        private ToolStripMenuItem logOutToolStripMenuItem;
        private ToolStripMenuItem manualToolStripMenuItem1;
        private ToolStripMenuItem aboutDoctorPMSToolStripMenuItem;
        private ToolStripMenuItem medicalDataToolStripMenuItem;
        private ToolStripMenuItem dataFilterToolStripMenuItem;
        /// <summary>
        /// Owns the tray icon and its context menu, so disposing it in Dispose also removes the
        /// icon from the tray.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private string pathName = "AmbiTest";
        /// <summary>
        /// Initializes a new instance of the <see cref="Main"/> class.
        /// </summary>
        public Main()
        {
            // Every control field is null until this call returns, so all later setup in the
            // constructor depends on it running first.
            InitializeComponent();
            // The welcome text is built from AccountData's first and last name, so those must be
            // set before the form is constructed.
            string welcome = "Welcome Dr. " + PmsBLayer.AccountData.GetInstance().FirstName + " " +
            PmsBLayer.AccountData.GetInstance().LastName + " to Doctor PMS";
            // The balloon is shown through the tray icon, which the designer code makes visible
            // before this line runs.
            notifyPMS.ShowBalloonTip(2000, "Doctor PMS", welcome, ToolTipIcon.Info);
            // Tabs are drawn on top in multi-document style with a close button; that button
            // raises ClosePressed, which is subscribed further down.
            this.tabControl1.PositionTop = true;
            this.tabControl1.Appearance = Crownwood.Magic.Controls.TabControl.VisualAppearance.MultiDocument;
            this.tabControl1.ShowClose = true;

            // The close handler protects this tab by comparing titles with the same literal, so
            // both strings must change together.
            string title = "Welcome";

            Crownwood.Magic.Controls.TabPage tabpage = new Crownwood.Magic.Controls.TabPage(title);

            // The Welcome page is given the tab control itself, not just a callback, so it can
            // work with the tabs directly.
            this.welcomePage = new WelcomePage(tabControl1);
            // Recent-visitor links on the Welcome page raise this event with the LinkLabel as
            // sender and the MRN in its Tag.
            this.welcomePage.OpenSession += new EventHandler(this.recentVisitorOpenSession);
            this.welcomePage.Dock = DockStyle.Fill;
            tabpage.Controls.Add(this.welcomePage);
            tabpage.Dock = DockStyle.Fill;

            // Pressing Enter anywhere on the form triggers the Welcome page's open button.
            this.AcceptButton = this.welcomePage.OpenButton;

            // Added before any patient tab, so patient tabs always come after it.
            this.tabControl1.TabPages.Add(tabpage);

            this.tabControl1.ClosePressed += new EventHandler(this.tabControl1_ClosePressed);

            // Preselects the first calculator so the toolbar button always has a selected entry.
            // This line must run after InitializeComponent, which fills the list.
            this.cmbCalculator.SelectedIndex = 0;

            // Runs once at start-up and again after each tray sign-out, so the rights always
            // follow the account that is currently signed in.
            this.ApplyAccountStatus();
        }

        /// <summary>
        /// Accounts with "Normal" status cannot add doctors or open the Settings menu. Only the
        /// exact strings "Normal" and "Admin" are acted on. Any other status gets the designer
        /// defaults, where everything is enabled, so a doctor who signs in after a sign out gets
        /// the rights of a fresh start.
        /// </summary>
        private void ApplyAccountStatus()
        {
            // The chained assignment sets all three items to true before the status tests run. For
            // example, after a Normal sign-in disabled them, a later Admin sign-in turns them back
            // on here.
            this.mnuItemAddDoctor.Enabled = this.toolBtnNewDoctor.Enabled = this.settingsToolStripMenuItem.Enabled = true;
            if (PmsBLayer.AccountData.GetInstance().Status == "Normal")
            {
                this.mnuItemAddDoctor.Enabled = false;
                this.toolBtnNewDoctor.Enabled = false;
                this.settingsToolStripMenuItem.Enabled = false;
            }
            // The item is already true at this point, so an Admin ends up with the same three
            // enabled items as any other status that is not Normal.
            if (PmsBLayer.AccountData.GetInstance().Status == "Admin")
            {
                this.mnuItemAddDoctor.Enabled = true;
            }
        }

        /// <summary>
        /// Only the selected tab is closed, because ClosePressed carries no tab argument. The
        /// Welcome tab, matched by its title, is never closed.
        /// </summary>
        private void tabControl1_ClosePressed(object sender, EventArgs e)
        {
            // With no pages, SelectedTab would have nothing to point at, so the count test comes
            // before any use of it.
            if (this.tabControl1.TabPages.Count > 0)
            {
                if (this.tabControl1.SelectedTab.Title != "Welcome")
                {
                    // The MRN is read before the page is removed, while SelectedTab still points
                    // at the page being closed.
                    string mrn = (string)this.tabControl1.SelectedTab.Tag;
                    this.tabControl1.TabPages.Remove(this.tabControl1.SelectedTab);

                    // Tabs with no MRN tag have nothing to release from OpenMRN. The Contains
                    // check keeps Remove from running on an MRN that was never added.
                    if (!string.IsNullOrEmpty(mrn))
                    {
                        if (PmsBLayer.AccountData.GetInstance().OpenMRN.Contains(mrn))
                        {
                            PmsBLayer.AccountData.GetInstance().OpenMRN.Remove(mrn);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Reads the MRN from the clicked menu item's Tag. The sender must be a ToolStripMenuItem
        /// with a non-null Tag, or the call throws.
        /// </summary>
        private void toolStripRecent_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem item = sender as ToolStripMenuItem;
            this.openRecentSession(item.Tag.ToString());
        }

        /// <summary>
        /// Raised by the Welcome page; the sender is the LinkLabel whose Tag carries the MRN of the
        /// recent visitor.
        /// </summary>
        private void recentVisitorOpenSession(object sender, EventArgs e)
        {
            LinkLabel link = sender as LinkLabel;
            this.openRecentSession(link.Tag.ToString());
        }
        /// <summary>
        /// Every recent-session route opens in Mode.New, the same mode used by the search dialogs.
        /// </summary>
        private void openRecentSession(string mrn)
        {
            this.openPatientSessionTab(mrn, Mode.New);
        }
        private void changePasswordToolStripMenuItem_Click(object sender, EventArgs e)
        {
            new Change_Password().ShowDialog();
        }
        /// <summary>
        /// Releasing the components container takes down the tray icon and its menu along with the
        /// form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The form only asks about a backup when an Admin closes it. Application.Exit runs for
        /// every account, so closing this form always ends the program.
        /// </summary>
        private void Main_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (PmsBLayer.AccountData.GetInstance().Status == "Admin")
            {

            
            // Whichever answer is given, the method goes on to exit; only a Yes adds the backup
            // step first.
            DialogResult dr = MessageBox.Show("Do you want to backup the file before closing?", "File Backup",
                                   MessageBoxButtons.YesNo);
            if (dr == DialogResult.Yes)
            {
                // The backup target is the file stored under the "PMS" registry setting. Passing
                // an empty string only reads the setting.
                string backupPath = PmsBLayer.PmsBackup.RegistrySettings("PMS",string.Empty);
                PmsBLayer.PmsBackup.Backup(backupPath);
            }
            }
            // Ends the message loop for the whole program, not just this form.
            Application.Exit();
        }
        /// <summary>
        /// Wired to the Add Doctor menu item; an empty id with Mode.New opens a blank doctor
        /// profile.
        /// </summary>
        private void newToolStripMenuItem_Click(object sender, EventArgs e)
        {
            new DoctorProfile(string.Empty,Mode.New).ShowDialog();
        }
        private void searchProfileToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Clicking the Find Patient parent item does nothing by itself; its By List and By MRN
        /// sub-items open the dialogs.
        /// </summary>
        private void searchSessionToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Same dialog as the toolbar Find Doctors entry.
        /// </summary>
        private void searchToolStripMenuItem_Click(object sender, EventArgs e)
        {
            new SearchDoctor().ShowDialog();
        }
        private void symptomsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            new New_Symptoms().ShowDialog();
        }
        /// <summary>
        /// The New Patient dialog reports, through OpenSession, an MRN to open. An empty string
        /// means no session was requested.
        /// </summary>
        private void patientProfileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // An empty id with Mode.New gives a blank patient form; the dialog is modal, so
            // OpenSession is read only after it closes.
            Patient_Profile profile = new Patient_Profile(string.Empty, Mode.New);
            profile.ShowDialog();
            // Only string.Empty is filtered here; a null OpenSession passes this test and is then
            // ignored by openPatientSessionTab.
            if (profile.OpenSession != string.Empty)
            {
                this.openPatientSessionTab(profile.OpenSession, Mode.New);
            }
        }

        /// <summary>
        /// Either creates a new session tab and records its MRN, or brings an already open
        /// session's tab forward. The shared OpenMRN list is the only record of which MRNs have
        /// tabs.
        /// </summary>
        private void openPatientSessionTab(string mrn, Mode mode)
        {
            // A null MRN does nothing. An empty string is not filtered here, so callers check
            // OpenSession against string.Empty before they call.
            if (mrn != null)
            {
                // An MRN already in OpenMRN gets no second tab. Its existing tab is brought
                // forward instead, so each patient has at most one open session.
                if (!PmsBLayer.AccountData.GetInstance().OpenMRN.Contains(mrn))
                {
                    Crownwood.Magic.Controls.TabPage tab = new Crownwood.Magic.Controls.TabPage();
                    // The session control receives its own tab page as well as the MRN and mode.
                    PatientSession control = new PatientSession(mrn, mode, tab);
                    control.Dock = DockStyle.Fill;
                    tab.Controls.Add(control);
                    tabControl1.TabPages.Add(tab);
                    // The new tab is selected at once, so the user lands on the session that was
                    // just opened.
                    tabControl1.SelectedTab = tab;
                    // The tag stores the MRN so the close handler can find which OpenMRN entry to
                    // drop when this tab is closed.
                    tab.Tag = mrn;
                    // The MRN is added only after the tab has been added to the control. This
                    // keeps the list and the tab collection in the same order.
                    PmsBLayer.AccountData.GetInstance().OpenMRN.Add(mrn);
                }
                else
                {
                    // The tab is found by position, not by tag: a patient tab's index is taken to
                    // be its index in OpenMRN plus one, with the slot before the first patient tab
                    // belonging to the Welcome page. Tabs and OpenMRN entries must be added and
                    // removed together, in the same order, for this to pick the right tab.
                    int tabindex = PmsBLayer.AccountData.GetInstance().OpenMRN.IndexOf(mrn);
                    // This bound check keeps a stale OpenMRN entry from indexing past the last tab
                    // page. A list index of 2, for example, needs at least 4 pages.
                    if (tabControl1.TabPages.Count > tabindex + 1)
                    {
                        // Example: with the Welcome tab and OpenMRN holding A then B, asking for B
                        // again gives index 1, the count of 3 is greater than 2, and the tab at
                        // position 2 is selected. If A is closed first, B moves to list index 0
                        // and tab position 1, so the pairing still holds.
                        tabControl1.TabPages[tabindex + 1].Selected = true;
                    }
                }
            }
        }

        /// <summary>
        /// The List &gt; Patient entry can open a session tab. The toolbar Patient List entry shows
        /// the same dialog but ignores OpenSession.
        /// </summary>
        private void patientToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            PatientList patient = new PatientList();
            patient.ShowDialog();
            if (patient.OpenSession != string.Empty)
            {
                this.openPatientSessionTab(patient.OpenSession, Mode.New);
            }
        }
        /// <summary>
        /// Signing out from the Patient menu restarts the whole application. All open session tabs
        /// and OpenMRN state are lost.
        /// </summary>
        private void signOutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Application.Restart closes the open forms, so this form's FormClosed handler still
            // runs, and an Admin is asked about a backup during the restart.
            DialogResult result=MessageBox.Show("Are sure you want to sign out", PMSMessage.Title, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if(result==DialogResult.Yes)
            Application.Restart();
        }

        /// <summary>
        /// Opens the same search dialog as the toolbar Profile Search entry and handles its result
        /// the same way.
        /// </summary>
        private void listToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Search_Profile profile = new Search_Profile();
            profile.ShowDialog();
            if (profile.OpenSession != string.Empty)
            {
                this.openPatientSessionTab(profile.OpenSession, Mode.New);
            }
        }

        /// <summary>
        /// The By MRN entry opens the patient form in Search mode; its OpenSession is not read, so
        /// no session tab opens from here.
        /// </summary>
        private void individualsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Patient_Profile profile = new Patient_Profile(string.Empty, Mode.Search);
            profile.ShowDialog();
        }

        /// <summary>
        /// The Settings dialog is reused for tests and signs, chosen by the Module value passed in.
        /// </summary>
        private void testsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            new Settings(Module.Test).ShowDialog();
        }
        private void diagnosisToolStripMenuItem_Click(object sender, EventArgs e)
        {

            // AddModule is likewise shared by diagnosis and microbiology, selected by its Module
            // argument.
            new AddModule(Module.Diagnosis).ShowDialog();
        }
        private void toolStripMenuItem2_Click(object sender, EventArgs e)
        {

            new AddModule(Module.Microbiology).ShowDialog();
        }

        /// <summary>
        /// The Manage data type parent does nothing when clicked; its two sub-items open the data
        /// type dialogs.
        /// </summary>
        private void toolStripMenuItem3_Click(object sender, EventArgs e)
        {

        }
        private void addSignsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            new Settings(Module.Sign).ShowDialog();
        }
        private void backupLocationToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // One ManageBackup dialog serves both the backup location and restore entries, and the
            // Visibility value picks which part is shown.
            new ManageBackup(Visibility.ChangeBackup).ShowDialog();
        }
        private void restoreDatabaseToolStripMenuItem_Click(object sender, EventArgs e)
        {
            new ManageBackup(Visibility.Restore).ShowDialog();
        }
        private void anionGapToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Each calculator menu entry passes one fixed MedCalculator value; the toolbar switch
            // maps its combo text to the same values.
            new MedicalCalculator(MedCalculator.AnionGap).ShowDialog();
        }

        private void bMIBSAToolStripMenuItem_Click(object sender, EventArgs e)
        {
            new MedicalCalculator(MedCalculator.Bmi).ShowDialog();
        }

        private void creatinineClearanceToolStripMenuItem_Click(object sender, EventArgs e)
        {
            new MedicalCalculator(MedCalculator.CreatinineClearance).ShowDialog();
        }

        private void fractionalExcretionOfSodiumToolStripMenuItem_Click(object sender, EventArgs e)
        {
            new MedicalCalculator(MedCalculator.FractionalExcretionOfSodium).ShowDialog();
        }

        private void aPACHEIIScoreToolStripMenuItem_Click(object sender, EventArgs e)
        {
            new MedicalCalculator(MedCalculator.ApacheScore).ShowDialog();
        }

        private void childPughScoreToolStripMenuItem_Click(object sender, EventArgs e)
        {
            new MedicalCalculator(MedCalculator.ChildPughScore).ShowDialog();
        }

        private void reportToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            // Show, not ShowDialog: the report window is modeless, so the main window stays usable
            // while it is open.
            new PmsReportService.MainReport().Show();
        }

        /// <summary>
        /// Opens a session tab straight from the toolbar MRN box. Only text that PmsData accepts as
        /// an MRN is passed on.
        /// </summary>
        private void toolbtnMrn_Click(object sender, EventArgs e)
        {
            // The text is used as typed once PmsData accepts it; nothing is trimmed or changed
            // before the tab opens.
            if (PmsData.IsValidMRN(txtMrn.Text))
            {
                this.openPatientSessionTab(txtMrn.Text, Mode.New);
            }
            else
                MessageBox.Show("Please enter valid MRN", PMSMessage.Title);
        }

        /// <summary>
        /// Maps the selected combo text to a calculator. Example: the item "Bmi" opens
        /// MedCalculator.Bmi, even though the matching menu entry is labelled "BMI And BSA"; only
        /// the combo text counts here. Text that matches no case opens nothing.
        /// </summary>
        private void toolBtnMedicalCalculator_Click(object sender, EventArgs e)
        {
            // The strings in these cases must match the cmbCalculator items exactly, including
            // case and apostrophes. If a label is renamed in one place and not the other, that
            // entry silently opens nothing.
            switch (cmbCalculator.Text)
            {
                case "Anion gap":
                    new MedicalCalculator(MedCalculator.AnionGap).ShowDialog();
                    break;
                case "Apache score":
                    new MedicalCalculator(MedCalculator.ApacheScore).ShowDialog();
                    break;
                case "Bmi":
                    new MedicalCalculator(MedCalculator.Bmi).ShowDialog();
                    break;
                case "Creatinine clearance":
                    new MedicalCalculator(MedCalculator.CreatinineClearance).ShowDialog();
                    break;
                case "Fractional excretion of sodium":
                    new MedicalCalculator(MedCalculator.FractionalExcretionOfSodium).ShowDialog();
                    break;
                case "Child-pugh score":
                    new MedicalCalculator(MedCalculator.ChildPughScore).ShowDialog();
                    break;
                case "MELD score":
                    new MedicalCalculator(MedCalculator.MELD).ShowDialog();
                    break;
                case "Ranson's Criteria for Pancreatitis Morality":
                    new MedicalCalculator(MedCalculator.RansonsCriteria).ShowDialog();
                    break;
                case "Glomerular Filtration Rate Estimation":
                    new MedicalCalculator(MedCalculator.GlomerularFiltration).ShowDialog();
                    break;
                case "A-a Oxygen Gradient":
                    new MedicalCalculator(MedCalculator.A_aOxygenGradient).ShowDialog();
                    break;
            }
        }

        /// <summary>
        /// Toolbar counterpart of the Change password item in the Settings menu.
        /// </summary>
        private void btnChangePassword_Click(object sender, EventArgs e)
        {
            new Change_Password().ShowDialog();
        }

        /// <summary>
        /// Toolbar counterpart of Add Doctor; ApplyAccountStatus disables both for Normal accounts.
        /// </summary>
        private void toolBtnNewDoctor_Click(object sender, EventArgs e)
        {
            new DoctorProfile(string.Empty,Mode.New).ShowDialog();
        }

        /// <summary>
        /// Same flow as the New Patient menu item, including opening a session when the dialog
        /// returns an MRN.
        /// </summary>
        private void toolBtnNewPatient_Click(object sender, EventArgs e)
        {
            Patient_Profile profile = new Patient_Profile(string.Empty, Mode.New);
            profile.ShowDialog();
            if (profile.OpenSession != string.Empty)
            {
                this.openPatientSessionTab(profile.OpenSession, Mode.New);
            }
        }

        /// <summary>
        /// Same flow as the By List menu item.
        /// </summary>
        private void profileSearchToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Search_Profile profile = new Search_Profile();
            profile.ShowDialog();
            if (profile.OpenSession != string.Empty)
            {
                this.openPatientSessionTab(profile.OpenSession, Mode.New);
            }
        }

        /// <summary>
        /// Opens the same patient list as List &gt; Patient, but without reading its OpenSession.
        /// </summary>
        private void patientListToolStripMenuItem_Click(object sender, EventArgs e)
        {
            new PatientList().ShowDialog();
        }

        private void findDoctorsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            new SearchDoctor().ShowDialog();
        }

        private void aboutPMSToolStripMenuItem_Click(object sender, EventArgs e)
        {
            new AboutPMS().ShowDialog();
        }

        /// <summary>
        /// Opens Help.chm from the program folder when it exists. If the file is absent, nothing is
        /// shown.
        /// </summary>
        private void manualToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Help.chm is looked for next to the executable; Process.Start opens it with the
            // program registered for that file type.
            string sPath = Application.StartupPath;
            if (File.Exists(sPath + "//Help.chm"))
                Process.Start(sPath + "//Help.chm");
        }

        /// <summary>
        /// Exports the "AllInPatient" item set from PmsData. The table is loaded before the save
        /// dialog opens, so it is fetched even when the user cancels.
        /// </summary>
        private void exportExcelToolStripMenuItem_Click(object sender, EventArgs e)
        {

            // ExcelWriter.Export takes a whole DataSet, so the single table is wrapped in one.
            DataSet dataSet = new DataSet();
            dataSet.Tables.Add(PmsData.GetItems("AllInPatient"));

            SaveFileDialog sfd = new SaveFileDialog();
            // Only the .xls extension is offered. The file written is whatever ExcelWriter.Export
            // produces for that name.
            sfd.Filter = "Excel Files (*.xls)|*.XLS";
            // Cancelling the dialog writes nothing; the loaded table is simply dropped.
            if (sfd.ShowDialog() == DialogResult.OK)
            { 
                ExcelWriter.Export(dataSet, sfd.FileName);
            }
        }

        private void tabControl1_SelectionChanged(object sender, EventArgs e)
        {
            
        }

        /// <summary>
        /// Add new data type and Choose datatype use two separate dialogs.
        /// </summary>
        private void addNewDataTypeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            new DataType().ShowDialog();
        }

        private void changeDatatypeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            new DataTypeVisibiliy().ShowDialog();
        }

        private void mELDScoreToolStripMenuItem_Click(object sender, EventArgs e)
        {
            new MedicalCalculator(MedCalculator.MELD).ShowDialog();
        }

        /// <summary>
        /// The Med Calculator parent does nothing when clicked; each of its sub-items opens one
        /// calculator.
        /// </summary>
        private void toolStripMenuItem4_Click(object sender, EventArgs e)
        {

        }

        private void ransonsCriteriaForPancreatitisMoralityToolStripMenuItem_Click(object sender, EventArgs e)
        {
            new MedicalCalculator(MedCalculator.RansonsCriteria).ShowDialog();
        }

        private void glomerularFiltrationRateEstimationToolStripMenuItem_Click(object sender, EventArgs e)
        {
            new MedicalCalculator(MedCalculator.GlomerularFiltration).ShowDialog();
        }

        private void aaOxygenGradientToolStripMenuItem_Click(object sender, EventArgs e)
        {
            new MedicalCalculator(MedCalculator.A_aOxygenGradient).ShowDialog();
        }

        /// <summary>
        /// Signing out from the tray menu always backs up to the registry-stored backup file before
        /// the login dialog opens. It does not ask first, unlike closing the form.
        /// </summary>
        private void logOutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DialogResult result = MessageBox.Show("Are sure you want to sign out", PMSMessage.Title, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (result == DialogResult.Yes)
            {
                // The backup runs as soon as Yes is chosen, before the window is hidden or the
                // login dialog opens.
                string backupPath = PmsBLayer.PmsBackup.RegistrySettings("PMS", string.Empty);
                PmsBLayer.PmsBackup.Backup(backupPath);
                PmsBLayer.PmsBackup.RegistrySettings("PMS", string.Empty);
                // The main window is hidden, not closed. This keeps FormClosed, with its
                // Application.Exit, from firing while the login dialog is showing.
                this.Hide();
                // The login dialog receives the backup path read above and Mode.Edit; because it
                // is modal, the status is applied again only after it closes.
                new PmsLogIn(backupPath, Mode.Edit).ShowDialog();
                // Rights are worked out again for whichever account signed in, which may differ
                // from the one that signed out.
                this.ApplyAccountStatus();
            }
        }

        /// <summary>
        /// Tray-menu copy of Help &gt; About PMS.
        /// </summary>
        private void aboutDoctorPMSToolStripMenuItem_Click(object sender, EventArgs e)
        {
            new AboutPMS().ShowDialog();
        }

        /// <summary>
        /// Tray-menu copy of Help &gt; Manual, with the same check that the file exists.
        /// </summary>
        private void manualToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            string sPath = Application.StartupPath;
            if (File.Exists(sPath + "//Help.chm"))
                Process.Start(sPath + "//Help.chm");
        }

        private void newCalculatorToolStripMenuItem_Click(object sender, EventArgs e)
        {
            
        }

        private void newCalculatorToolStripMenuItem_Click_1(object sender, EventArgs e)
        {
             MessageBox.Show("New Calculator");
        }

        /// <summary>
        /// The medical data window comes from the report service and is shown modally.
        /// </summary>
        private void medicalDataToolStripMenuItem_Click(object sender, EventArgs e)
        {
            PmsReportService.Medical_Data data = new PmsReportService.Medical_Data();
            data.ShowDialog();
        }

        /// <summary>
        /// The data filter dialog can hand back an MRN to open, in the same way the patient search
        /// dialogs do.
        /// </summary>
        private void dataFilterToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // DataFilters is modal; its OpenSession is read only after it closes and goes through
            // the same single-tab-per-MRN path.
            DataFilters filter = new DataFilters();
            filter.ShowDialog();
            if (filter.OpenSession != string.Empty)
            {
                this.openPatientSessionTab(filter.OpenSession, Mode.New);
            }
        }

        /// <summary>
        /// Creates every control, fills the menus, toolbar and tray menu, and subscribes the click
        /// handlers, with layout suspended until everything is in place. The calculator list built
        /// here puts "Anion gap" at index 0, which the constructor preselects. FormClosed is also
        /// wired here, so closing the window always reaches Main_FormClosed.
        /// </summary>
        private void InitializeComponent()
        {

            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Main));
            this.tabControl1 = new Crownwood.Magic.Controls.TabControl();
            this.tabPage1 = new Crownwood.Magic.Controls.TabPage();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.btnChangePassword = new System.Windows.Forms.ToolStripButton();
            this.toolBtnNewPatient = new System.Windows.Forms.ToolStripButton();
            this.toolBtnNewDoctor = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.cmbCalculator = new System.Windows.Forms.ToolStripComboBox();
            this.toolBtnMedicalCalculator = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButton1 = new System.Windows.Forms.ToolStripDropDownButton();
            this.profileSearchToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.patientListToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.findDoctorsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.txtMrn = new System.Windows.Forms.ToolStripTextBox();
            this.toolbtnMrn = new System.Windows.Forms.ToolStripButton();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.patientToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.patientProfileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.searchSessionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.listToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.individualsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.signOutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.doctorToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuItemAddDoctor = new System.Windows.Forms.ToolStripMenuItem();
            this.searchToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.settingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripMenuItem();
            this.addNewDataTypeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.changeDatatypeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.testsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.addSignsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.symptomsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.diagnosisToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.changePasswordToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.backupLocationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.restoreDatabaseToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.listsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.patientToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.reportToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.medicalDataToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exportExcelToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.dataFilterToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.manualToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutPMSToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuStripPms = new System.Windows.Forms.MenuStrip();
            this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripMenuItem();
            this.anionGapToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.bMIBSAToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.creatinineClearanceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fractionalExcretionOfSodiumToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aPACHEIIScoreToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.childPughScoreToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mELDScoreToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ransonsCriteriaForPancreatitisMoralityToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.glomerularFiltrationRateEstimationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aaOxygenGradientToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.notifyPMS = new System.Windows.Forms.NotifyIcon(this.components);
            this.notifyMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.manualToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutDoctorPMSToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.logOutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tabControl1.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.mnuStripPms.SuspendLayout();
            this.notifyMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.HideTabsMode = Crownwood.Magic.Controls.TabControl.HideTabsModes.ShowAlways;
            this.tabControl1.Location = new System.Drawing.Point(0, 57);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.Size = new System.Drawing.Size(1224, 633);
            this.tabControl1.TabIndex = 1;
            this.tabControl1.SelectionChanged += new System.EventHandler(this.tabControl1_SelectionChanged);
            // 
            // tabPage1
            // 
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Selected = false;
            this.tabPage1.Size = new System.Drawing.Size(1189, 639);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "tabPage1";
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnChangePassword,
            this.toolBtnNewPatient,
            this.toolBtnNewDoctor,
            this.toolStripSeparator2,
            this.cmbCalculator,
            this.toolBtnMedicalCalculator,
            this.toolStripSeparator4,
            this.toolStripButton1,
            this.txtMrn,
            this.toolbtnMrn});
            this.toolStrip1.Location = new System.Drawing.Point(0, 24);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(1224, 33);
            this.toolStrip1.TabIndex = 1;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // btnChangePassword
            // 
            this.btnChangePassword.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnChangePassword.Image = ((System.Drawing.Image)(resources.GetObject("btnChangePassword.Image")));
            this.btnChangePassword.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnChangePassword.Name = "btnChangePassword";
            this.btnChangePassword.Padding = new System.Windows.Forms.Padding(5);
            this.btnChangePassword.Size = new System.Drawing.Size(30, 30);
            this.btnChangePassword.Text = "Change Password";
            this.btnChangePassword.Click += new System.EventHandler(this.btnChangePassword_Click);
            // 
            // toolBtnNewPatient
            // 
            this.toolBtnNewPatient.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolBtnNewPatient.Image = ((System.Drawing.Image)(resources.GetObject("toolBtnNewPatient.Image")));
            this.toolBtnNewPatient.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolBtnNewPatient.Name = "toolBtnNewPatient";
            this.toolBtnNewPatient.Padding = new System.Windows.Forms.Padding(5);
            this.toolBtnNewPatient.Size = new System.Drawing.Size(30, 30);
            this.toolBtnNewPatient.Text = "Add new patient";
            this.toolBtnNewPatient.Click += new System.EventHandler(this.toolBtnNewPatient_Click);
            // 
            // toolBtnNewDoctor
            // 
            this.toolBtnNewDoctor.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolBtnNewDoctor.Image = ((System.Drawing.Image)(resources.GetObject("toolBtnNewDoctor.Image")));
            this.toolBtnNewDoctor.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolBtnNewDoctor.Name = "toolBtnNewDoctor";
            this.toolBtnNewDoctor.Padding = new System.Windows.Forms.Padding(5);
            this.toolBtnNewDoctor.Size = new System.Drawing.Size(30, 30);
            this.toolBtnNewDoctor.Text = "Add new doctor";
            this.toolBtnNewDoctor.Click += new System.EventHandler(this.toolBtnNewDoctor_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 33);
            // 
            // cmbCalculator
            // 
            this.cmbCalculator.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCalculator.Items.AddRange(new object[] {
            "Anion gap",
            "Bmi",
            "Creatinine clearance",
            "Fractional excretion of sodium",
            "Apache score",
            "Child-pugh score",
            "MELD score",
            "Ranson\'s Criteria for Pancreatitis Morality",
            "Glomerular Filtration Rate Estimation",
            "A-a Oxygen Gradient"});
            this.cmbCalculator.Name = "cmbCalculator";
            this.cmbCalculator.Size = new System.Drawing.Size(170, 33);
            // 
            // toolBtnMedicalCalculator
            // 
            this.toolBtnMedicalCalculator.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolBtnMedicalCalculator.Image = ((System.Drawing.Image)(resources.GetObject("toolBtnMedicalCalculator.Image")));
            this.toolBtnMedicalCalculator.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolBtnMedicalCalculator.Name = "toolBtnMedicalCalculator";
            this.toolBtnMedicalCalculator.Padding = new System.Windows.Forms.Padding(5);
            this.toolBtnMedicalCalculator.Size = new System.Drawing.Size(30, 30);
            this.toolBtnMedicalCalculator.Text = "Select Medical Calculator";
            this.toolBtnMedicalCalculator.Click += new System.EventHandler(this.toolBtnMedicalCalculator_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 33);
            // 
            // toolStripButton1
            // 
            this.toolStripButton1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.profileSearchToolStripMenuItem,
            this.patientListToolStripMenuItem,
            this.findDoctorsToolStripMenuItem});
            this.toolStripButton1.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton1.Image")));
            this.toolStripButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton1.Name = "toolStripButton1";
            this.toolStripButton1.Padding = new System.Windows.Forms.Padding(5);
            this.toolStripButton1.Size = new System.Drawing.Size(39, 30);
            this.toolStripButton1.Text = "Find Patients & Doctors";
            // 
            // profileSearchToolStripMenuItem
            // 
            this.profileSearchToolStripMenuItem.Name = "profileSearchToolStripMenuItem";
            this.profileSearchToolStripMenuItem.Size = new System.Drawing.Size(146, 22);
            this.profileSearchToolStripMenuItem.Text = "Profile Search";
            this.profileSearchToolStripMenuItem.Click += new System.EventHandler(this.profileSearchToolStripMenuItem_Click);
            // 
            // patientListToolStripMenuItem
            // 
            this.patientListToolStripMenuItem.Name = "patientListToolStripMenuItem";
            this.patientListToolStripMenuItem.Size = new System.Drawing.Size(146, 22);
            this.patientListToolStripMenuItem.Text = "Patient List";
            this.patientListToolStripMenuItem.Click += new System.EventHandler(this.patientListToolStripMenuItem_Click);
            // 
            // findDoctorsToolStripMenuItem
            // 
            this.findDoctorsToolStripMenuItem.Name = "findDoctorsToolStripMenuItem";
            this.findDoctorsToolStripMenuItem.Size = new System.Drawing.Size(146, 22);
            this.findDoctorsToolStripMenuItem.Text = "Find Doctors";
            this.findDoctorsToolStripMenuItem.Click += new System.EventHandler(this.findDoctorsToolStripMenuItem_Click);
            // 
            // txtMrn
            // 
            this.txtMrn.MaxLength = 40;
            this.txtMrn.Name = "txtMrn";
            this.txtMrn.Padding = new System.Windows.Forms.Padding(5);
            this.txtMrn.TextBox.MinimumSize = new System.Drawing.Size(100, 0);
            // 
            // toolbtnMrn
            // 
            this.toolbtnMrn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolbtnMrn.Image = ((System.Drawing.Image)(resources.GetObject("toolbtnMrn.Image")));
            this.toolbtnMrn.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolbtnMrn.Name = "toolbtnMrn";
            this.toolbtnMrn.Padding = new System.Windows.Forms.Padding(5);
            this.toolbtnMrn.Size = new System.Drawing.Size(30, 30);
            this.toolbtnMrn.Text = "Enter MRN";
            this.toolbtnMrn.Click += new System.EventHandler(this.toolbtnMrn_Click);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel1});
            this.statusStrip1.Location = new System.Drawing.Point(0, 690);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(1224, 22);
            this.statusStrip1.TabIndex = 4;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.ForeColor = System.Drawing.Color.Gray;
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(178, 17);
            this.toolStripStatusLabel1.Text = "Powered by Dallerix.com";
            // 
            // patientToolStripMenuItem
            // 
            this.patientToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.patientProfileToolStripMenuItem,
            this.searchSessionToolStripMenuItem,
            this.signOutToolStripMenuItem});
            this.patientToolStripMenuItem.Name = "patientToolStripMenuItem";
            this.patientToolStripMenuItem.Size = new System.Drawing.Size(56, 20);
            this.patientToolStripMenuItem.Text = "&Patient";
            // 
            // patientProfileToolStripMenuItem
            // 
            this.patientProfileToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("patientProfileToolStripMenuItem.Image")));
            this.patientProfileToolStripMenuItem.Name = "patientProfileToolStripMenuItem";
            this.patientProfileToolStripMenuItem.Size = new System.Drawing.Size(138, 22);
            this.patientProfileToolStripMenuItem.Text = "New Patient";
            this.patientProfileToolStripMenuItem.Click += new System.EventHandler(this.patientProfileToolStripMenuItem_Click);
            // 
            // searchSessionToolStripMenuItem
            // 
            this.searchSessionToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.listToolStripMenuItem,
            this.individualsToolStripMenuItem});
            this.searchSessionToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("searchSessionToolStripMenuItem.Image")));
            this.searchSessionToolStripMenuItem.Name = "searchSessionToolStripMenuItem";
            this.searchSessionToolStripMenuItem.Size = new System.Drawing.Size(138, 22);
            this.searchSessionToolStripMenuItem.Text = "Find Patient";
            this.searchSessionToolStripMenuItem.Click += new System.EventHandler(this.searchSessionToolStripMenuItem_Click);
            // 
            // listToolStripMenuItem
            // 
            this.listToolStripMenuItem.Name = "listToolStripMenuItem";
            this.listToolStripMenuItem.Size = new System.Drawing.Size(117, 22);
            this.listToolStripMenuItem.Text = "By List";
            this.listToolStripMenuItem.Click += new System.EventHandler(this.listToolStripMenuItem_Click);
            // 
            // individualsToolStripMenuItem
            // 
            this.individualsToolStripMenuItem.Name = "individualsToolStripMenuItem";
            this.individualsToolStripMenuItem.Size = new System.Drawing.Size(117, 22);
            this.individualsToolStripMenuItem.Text = "By MRN";
            this.individualsToolStripMenuItem.Click += new System.EventHandler(this.individualsToolStripMenuItem_Click);
            // 
            // signOutToolStripMenuItem
            // 
            this.signOutToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("signOutToolStripMenuItem.Image")));
            this.signOutToolStripMenuItem.Name = "signOutToolStripMenuItem";
            this.signOutToolStripMenuItem.Size = new System.Drawing.Size(138, 22);
            this.signOutToolStripMenuItem.Text = "&Sign out";
            this.signOutToolStripMenuItem.Click += new System.EventHandler(this.signOutToolStripMenuItem_Click);
            // 
            // doctorToolStripMenuItem
            // 
            this.doctorToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuItemAddDoctor,
            this.searchToolStripMenuItem});
            this.doctorToolStripMenuItem.Name = "doctorToolStripMenuItem";
            this.doctorToolStripMenuItem.Size = new System.Drawing.Size(55, 20);
            this.doctorToolStripMenuItem.Text = "&Doctor";
            // 
            // mnuItemAddDoctor
            // 
            this.mnuItemAddDoctor.Image = ((System.Drawing.Image)(resources.GetObject("mnuItemAddDoctor.Image")));
            this.mnuItemAddDoctor.Name = "mnuItemAddDoctor";
            this.mnuItemAddDoctor.Size = new System.Drawing.Size(136, 22);
            this.mnuItemAddDoctor.Text = "Add Doctor";
            this.mnuItemAddDoctor.Click += new System.EventHandler(this.newToolStripMenuItem_Click);
            // 
            // searchToolStripMenuItem
            // 
            this.searchToolStripMenuItem.Name = "searchToolStripMenuItem";
            this.searchToolStripMenuItem.Size = new System.Drawing.Size(136, 22);
            this.searchToolStripMenuItem.Text = "Find Doctor";
            this.searchToolStripMenuItem.Click += new System.EventHandler(this.searchToolStripMenuItem_Click);
            // 
            // settingsToolStripMenuItem
            // 
            this.settingsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem3,
            this.testsToolStripMenuItem,
            this.addSignsToolStripMenuItem,
            this.symptomsToolStripMenuItem,
            this.toolStripMenuItem2,
            this.diagnosisToolStripMenuItem,
            this.changePasswordToolStripMenuItem,
            this.backupLocationToolStripMenuItem,
            this.restoreDatabaseToolStripMenuItem});
            this.settingsToolStripMenuItem.Name = "settingsToolStripMenuItem";
            this.settingsToolStripMenuItem.Size = new System.Drawing.Size(61, 20);
            this.settingsToolStripMenuItem.Text = "&Settings";
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.addNewDataTypeToolStripMenuItem,
            this.changeDatatypeToolStripMenuItem});
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Size = new System.Drawing.Size(184, 22);
            this.toolStripMenuItem3.Text = "Manage data type";
            this.toolStripMenuItem3.Click += new System.EventHandler(this.toolStripMenuItem3_Click);
            // 
            // addNewDataTypeToolStripMenuItem
            // 
            this.addNewDataTypeToolStripMenuItem.Name = "addNewDataTypeToolStripMenuItem";
            this.addNewDataTypeToolStripMenuItem.Size = new System.Drawing.Size(173, 22);
            this.addNewDataTypeToolStripMenuItem.Text = "Add new data type";
            this.addNewDataTypeToolStripMenuItem.Click += new System.EventHandler(this.addNewDataTypeToolStripMenuItem_Click);
            // 
            // changeDatatypeToolStripMenuItem
            // 
            this.changeDatatypeToolStripMenuItem.Name = "changeDatatypeToolStripMenuItem";
            this.changeDatatypeToolStripMenuItem.Size = new System.Drawing.Size(173, 22);
            this.changeDatatypeToolStripMenuItem.Text = "Choose datatype";
            this.changeDatatypeToolStripMenuItem.Click += new System.EventHandler(this.changeDatatypeToolStripMenuItem_Click);
            // 
            // testsToolStripMenuItem
            // 
            this.testsToolStripMenuItem.Name = "testsToolStripMenuItem";
            this.testsToolStripMenuItem.Size = new System.Drawing.Size(184, 22);
            this.testsToolStripMenuItem.Text = "Manage tests";
            this.testsToolStripMenuItem.Click += new System.EventHandler(this.testsToolStripMenuItem_Click);
            // 
            // addSignsToolStripMenuItem
            // 
            this.addSignsToolStripMenuItem.Name = "addSignsToolStripMenuItem";
            this.addSignsToolStripMenuItem.Size = new System.Drawing.Size(184, 22);
            this.addSignsToolStripMenuItem.Text = "Manage signs";
            this.addSignsToolStripMenuItem.Click += new System.EventHandler(this.addSignsToolStripMenuItem_Click);
            // 
            // symptomsToolStripMenuItem
            // 
            this.symptomsToolStripMenuItem.Name = "symptomsToolStripMenuItem";
            this.symptomsToolStripMenuItem.Size = new System.Drawing.Size(184, 22);
            this.symptomsToolStripMenuItem.Text = "Manage symptoms";
            this.symptomsToolStripMenuItem.Click += new System.EventHandler(this.symptomsToolStripMenuItem_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(184, 22);
            this.toolStripMenuItem2.Text = "Manage microbilogy";
            this.toolStripMenuItem2.Click += new System.EventHandler(this.toolStripMenuItem2_Click);
            // 
            // diagnosisToolStripMenuItem
            // 
            this.diagnosisToolStripMenuItem.Name = "diagnosisToolStripMenuItem";
            this.diagnosisToolStripMenuItem.Size = new System.Drawing.Size(184, 22);
            this.diagnosisToolStripMenuItem.Text = "Manage diagnosis";
            this.diagnosisToolStripMenuItem.Click += new System.EventHandler(this.diagnosisToolStripMenuItem_Click);
            // 
            // changePasswordToolStripMenuItem
            // 
            this.changePasswordToolStripMenuItem.Name = "changePasswordToolStripMenuItem";
            this.changePasswordToolStripMenuItem.Size = new System.Drawing.Size(184, 22);
            this.changePasswordToolStripMenuItem.Text = "Change password";
            this.changePasswordToolStripMenuItem.Click += new System.EventHandler(this.changePasswordToolStripMenuItem_Click);
            // 
            // backupLocationToolStripMenuItem
            // 
            this.backupLocationToolStripMenuItem.Name = "backupLocationToolStripMenuItem";
            this.backupLocationToolStripMenuItem.Size = new System.Drawing.Size(184, 22);
            this.backupLocationToolStripMenuItem.Text = "Backup location";
            this.backupLocationToolStripMenuItem.Click += new System.EventHandler(this.backupLocationToolStripMenuItem_Click);
            // 
            // restoreDatabaseToolStripMenuItem
            // 
            this.restoreDatabaseToolStripMenuItem.Name = "restoreDatabaseToolStripMenuItem";
            this.restoreDatabaseToolStripMenuItem.Size = new System.Drawing.Size(184, 22);
            this.restoreDatabaseToolStripMenuItem.Text = "Restore database";
            this.restoreDatabaseToolStripMenuItem.Click += new System.EventHandler(this.restoreDatabaseToolStripMenuItem_Click);
            // 
            // listsToolStripMenuItem
            // 
            this.listsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.patientToolStripMenuItem1,
            this.reportToolStripMenuItem1,
            this.medicalDataToolStripMenuItem,
            this.exportExcelToolStripMenuItem,
            this.dataFilterToolStripMenuItem});
            this.listsToolStripMenuItem.Name = "listsToolStripMenuItem";
            this.listsToolStripMenuItem.Size = new System.Drawing.Size(37, 20);
            this.listsToolStripMenuItem.Text = "&List";
            // 
            // patientToolStripMenuItem1
            // 
            this.patientToolStripMenuItem1.Name = "patientToolStripMenuItem1";
            this.patientToolStripMenuItem1.Size = new System.Drawing.Size(142, 22);
            this.patientToolStripMenuItem1.Text = "Patient";
            this.patientToolStripMenuItem1.Click += new System.EventHandler(this.patientToolStripMenuItem1_Click);
            // 
            // reportToolStripMenuItem1
            // 
            this.reportToolStripMenuItem1.Name = "reportToolStripMenuItem1";
            this.reportToolStripMenuItem1.Size = new System.Drawing.Size(142, 22);
            this.reportToolStripMenuItem1.Text = "Report";
            this.reportToolStripMenuItem1.Click += new System.EventHandler(this.reportToolStripMenuItem1_Click);
            // 
            // medicalDataToolStripMenuItem
            // 
            this.medicalDataToolStripMenuItem.Name = "medicalDataToolStripMenuItem";
            this.medicalDataToolStripMenuItem.Size = new System.Drawing.Size(142, 22);
            this.medicalDataToolStripMenuItem.Text = "Medical data";
            this.medicalDataToolStripMenuItem.Click += new System.EventHandler(this.medicalDataToolStripMenuItem_Click);
            // 
            // exportExcelToolStripMenuItem
            // 
            this.exportExcelToolStripMenuItem.Name = "exportExcelToolStripMenuItem";
            this.exportExcelToolStripMenuItem.Size = new System.Drawing.Size(142, 22);
            this.exportExcelToolStripMenuItem.Text = "Export Excel";
            this.exportExcelToolStripMenuItem.Click += new System.EventHandler(this.exportExcelToolStripMenuItem_Click);
            // 
            // dataFilterToolStripMenuItem
            // 
            this.dataFilterToolStripMenuItem.Name = "dataFilterToolStripMenuItem";
            this.dataFilterToolStripMenuItem.Size = new System.Drawing.Size(142, 22);
            this.dataFilterToolStripMenuItem.Text = "Data Filiter";
            this.dataFilterToolStripMenuItem.Click += new System.EventHandler(this.dataFilterToolStripMenuItem_Click);
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.manualToolStripMenuItem,
            this.aboutPMSToolStripMenuItem});
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Size = new System.Drawing.Size(44, 20);
            this.helpToolStripMenuItem.Text = "&Help";
            // 
            // manualToolStripMenuItem
            // 
            this.manualToolStripMenuItem.Name = "manualToolStripMenuItem";
            this.manualToolStripMenuItem.Size = new System.Drawing.Size(134, 22);
            this.manualToolStripMenuItem.Text = "Manual";
            this.manualToolStripMenuItem.Click += new System.EventHandler(this.manualToolStripMenuItem_Click);
            // 
            // aboutPMSToolStripMenuItem
            // 
            this.aboutPMSToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("aboutPMSToolStripMenuItem.Image")));
            this.aboutPMSToolStripMenuItem.Name = "aboutPMSToolStripMenuItem";
            this.aboutPMSToolStripMenuItem.Size = new System.Drawing.Size(134, 22);
            this.aboutPMSToolStripMenuItem.Text = "About PMS";
            this.aboutPMSToolStripMenuItem.Click += new System.EventHandler(this.aboutPMSToolStripMenuItem_Click);
            // 
            // mnuStripPms
            // 
            this.mnuStripPms.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.patientToolStripMenuItem,
            this.doctorToolStripMenuItem,
            this.toolStripMenuItem4,
            this.settingsToolStripMenuItem,
            this.listsToolStripMenuItem,
            this.helpToolStripMenuItem});
            this.mnuStripPms.Location = new System.Drawing.Point(0, 0);
            this.mnuStripPms.Name = "mnuStripPms";
            this.mnuStripPms.Size = new System.Drawing.Size(1224, 24);
            this.mnuStripPms.TabIndex = 0;
            this.mnuStripPms.Text = "menuStrip1";
            // 
            // toolStripMenuItem4
            // 
            this.toolStripMenuItem4.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.anionGapToolStripMenuItem,
            this.bMIBSAToolStripMenuItem,
            this.creatinineClearanceToolStripMenuItem,
            this.fractionalExcretionOfSodiumToolStripMenuItem,
            this.aPACHEIIScoreToolStripMenuItem,
            this.childPughScoreToolStripMenuItem,
            this.mELDScoreToolStripMenuItem,
            this.ransonsCriteriaForPancreatitisMoralityToolStripMenuItem,
            this.glomerularFiltrationRateEstimationToolStripMenuItem,
            this.aaOxygenGradientToolStripMenuItem});
            this.toolStripMenuItem4.Name = "toolStripMenuItem4";
            this.toolStripMenuItem4.Size = new System.Drawing.Size(100, 20);
            this.toolStripMenuItem4.Text = "Med Calculator";
            this.toolStripMenuItem4.Click += new System.EventHandler(this.toolStripMenuItem4_Click);
            // 
            // anionGapToolStripMenuItem
            // 
            this.anionGapToolStripMenuItem.Name = "anionGapToolStripMenuItem";
            this.anionGapToolStripMenuItem.Size = new System.Drawing.Size(291, 22);
            this.anionGapToolStripMenuItem.Text = "Anion gap";
            this.anionGapToolStripMenuItem.Click += new System.EventHandler(this.anionGapToolStripMenuItem_Click);
            // 
            // bMIBSAToolStripMenuItem
            // 
            this.bMIBSAToolStripMenuItem.Name = "bMIBSAToolStripMenuItem";
            this.bMIBSAToolStripMenuItem.Size = new System.Drawing.Size(291, 22);
            this.bMIBSAToolStripMenuItem.Text = "BMI And BSA";
            this.bMIBSAToolStripMenuItem.Click += new System.EventHandler(this.bMIBSAToolStripMenuItem_Click);
            // 
            // creatinineClearanceToolStripMenuItem
            // 
            this.creatinineClearanceToolStripMenuItem.Name = "creatinineClearanceToolStripMenuItem";
            this.creatinineClearanceToolStripMenuItem.Size = new System.Drawing.Size(291, 22);
            this.creatinineClearanceToolStripMenuItem.Text = "Creatinine clearance";
            this.creatinineClearanceToolStripMenuItem.Click += new System.EventHandler(this.creatinineClearanceToolStripMenuItem_Click);
            // 
            // fractionalExcretionOfSodiumToolStripMenuItem
            // 
            this.fractionalExcretionOfSodiumToolStripMenuItem.Name = "fractionalExcretionOfSodiumToolStripMenuItem";
            this.fractionalExcretionOfSodiumToolStripMenuItem.Size = new System.Drawing.Size(291, 22);
            this.fractionalExcretionOfSodiumToolStripMenuItem.Text = "Fractional excretion of sodium";
            this.fractionalExcretionOfSodiumToolStripMenuItem.Click += new System.EventHandler(this.fractionalExcretionOfSodiumToolStripMenuItem_Click);
            // 
            // aPACHEIIScoreToolStripMenuItem
            // 
            this.aPACHEIIScoreToolStripMenuItem.Name = "aPACHEIIScoreToolStripMenuItem";
            this.aPACHEIIScoreToolStripMenuItem.Size = new System.Drawing.Size(291, 22);
            this.aPACHEIIScoreToolStripMenuItem.Text = "APACHE II score";
            this.aPACHEIIScoreToolStripMenuItem.Click += new System.EventHandler(this.aPACHEIIScoreToolStripMenuItem_Click);
            // 
            // childPughScoreToolStripMenuItem
            // 
            this.childPughScoreToolStripMenuItem.Name = "childPughScoreToolStripMenuItem";
            this.childPughScoreToolStripMenuItem.Size = new System.Drawing.Size(291, 22);
            this.childPughScoreToolStripMenuItem.Text = "Child-Pugh score";
            this.childPughScoreToolStripMenuItem.Click += new System.EventHandler(this.childPughScoreToolStripMenuItem_Click);
            // 
            // mELDScoreToolStripMenuItem
            // 
            this.mELDScoreToolStripMenuItem.Name = "mELDScoreToolStripMenuItem";
            this.mELDScoreToolStripMenuItem.Size = new System.Drawing.Size(291, 22);
            this.mELDScoreToolStripMenuItem.Text = "MELD score";
            this.mELDScoreToolStripMenuItem.Click += new System.EventHandler(this.mELDScoreToolStripMenuItem_Click);
            // 
            // ransonsCriteriaForPancreatitisMoralityToolStripMenuItem
            // 
            this.ransonsCriteriaForPancreatitisMoralityToolStripMenuItem.Name = "ransonsCriteriaForPancreatitisMoralityToolStripMenuItem";
            this.ransonsCriteriaForPancreatitisMoralityToolStripMenuItem.Size = new System.Drawing.Size(291, 22);
            this.ransonsCriteriaForPancreatitisMoralityToolStripMenuItem.Text = "Ranson\'s Criteria for Pancreatitis Morality";
            this.ransonsCriteriaForPancreatitisMoralityToolStripMenuItem.Click += new System.EventHandler(this.ransonsCriteriaForPancreatitisMoralityToolStripMenuItem_Click);
            // 
            // glomerularFiltrationRateEstimationToolStripMenuItem
            // 
            this.glomerularFiltrationRateEstimationToolStripMenuItem.Name = "glomerularFiltrationRateEstimationToolStripMenuItem";
            this.glomerularFiltrationRateEstimationToolStripMenuItem.Size = new System.Drawing.Size(291, 22);
            this.glomerularFiltrationRateEstimationToolStripMenuItem.Text = "Glomerular Filtration Rate Estimation";
            this.glomerularFiltrationRateEstimationToolStripMenuItem.Click += new System.EventHandler(this.glomerularFiltrationRateEstimationToolStripMenuItem_Click);
            // 
            // aaOxygenGradientToolStripMenuItem
            // 
            this.aaOxygenGradientToolStripMenuItem.Name = "aaOxygenGradientToolStripMenuItem";
            this.aaOxygenGradientToolStripMenuItem.Size = new System.Drawing.Size(291, 22);
            this.aaOxygenGradientToolStripMenuItem.Text = "A-a Oxygen Gradient";
            this.aaOxygenGradientToolStripMenuItem.Click += new System.EventHandler(this.aaOxygenGradientToolStripMenuItem_Click);
            // 
            // notifyPMS
            // 
            this.notifyPMS.BalloonTipTitle = "Doctor PMS";
            this.notifyPMS.ContextMenuStrip = this.notifyMenu;
            this.notifyPMS.Icon = ((System.Drawing.Icon)(resources.GetObject("notifyPMS.Icon")));
            this.notifyPMS.Text = "Dr PMS";
            this.notifyPMS.Visible = true;
            // 
            // notifyMenu
            // 
            this.notifyMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.manualToolStripMenuItem1,
            this.aboutDoctorPMSToolStripMenuItem,
            this.logOutToolStripMenuItem});
            this.notifyMenu.Name = "notifyMenu";
            this.notifyMenu.Size = new System.Drawing.Size(174, 70);
            this.notifyMenu.Text = "Log out";
            // 
            // manualToolStripMenuItem1
            // 
            this.manualToolStripMenuItem1.Name = "manualToolStripMenuItem1";
            this.manualToolStripMenuItem1.Size = new System.Drawing.Size(173, 22);
            this.manualToolStripMenuItem1.Text = "Manual";
            this.manualToolStripMenuItem1.Click += new System.EventHandler(this.manualToolStripMenuItem1_Click);
            // 
            // aboutDoctorPMSToolStripMenuItem
            // 
            this.aboutDoctorPMSToolStripMenuItem.Name = "aboutDoctorPMSToolStripMenuItem";
            this.aboutDoctorPMSToolStripMenuItem.Size = new System.Drawing.Size(173, 22);
            this.aboutDoctorPMSToolStripMenuItem.Text = "About Doctor PMS";
            this.aboutDoctorPMSToolStripMenuItem.Click += new System.EventHandler(this.aboutDoctorPMSToolStripMenuItem_Click);
            // 
            // logOutToolStripMenuItem
            // 
            this.logOutToolStripMenuItem.Name = "logOutToolStripMenuItem";
            this.logOutToolStripMenuItem.Size = new System.Drawing.Size(173, 22);
            this.logOutToolStripMenuItem.Text = "Sign out";
            this.logOutToolStripMenuItem.Click += new System.EventHandler(this.logOutToolStripMenuItem_Click);
            // 
            // Main
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1224, 712);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.mnuStripPms);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.mnuStripPms;
            this.MinimumSize = new System.Drawing.Size(1232, 726);
            this.Name = "Main";
            this.Text = "Doctor PMS";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Main_FormClosed);
            this.tabControl1.ResumeLayout(false);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.mnuStripPms.ResumeLayout(false);
            this.mnuStripPms.PerformLayout();
            this.notifyMenu.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
