/*
 * Builds a welcome panel with an MRN box, an Open button and a top-down list of links read once
 * from the current user's registry when the page is constructed. Both routes raise OpenSession
 * with a LinkLabel sender whose Tag holds the MRN text, so one handler serves typed and recent
 * entries.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Win32;
using PmsBLayer;

namespace PMS
{
    /// <summary>
    /// The Welcome tab: an MRN box to open a patient, and the recent patients that
    /// PmsData.RecentFiles keeps, newest first. Main opens the patient whose MRN is the Tag of the
    /// sender of OpenSession.
    /// </summary>
    public class WelcomePage : UserControl
    {
        private Crownwood.Magic.Controls.TabControl tabControl;
        private Label lblMrn;
        private TextBox txtMrn;
        private Button btnOpen;
        private GroupBox gbRecent;
        private FlowLayoutPanel pnlRecent;
        private string pathName = "AmbiTest";

        public event EventHandler OpenSession;

        public WelcomePage(Crownwood.Magic.Controls.TabControl tabControl)
        {
            InitializeComponent();
            this.tabControl = tabControl;
            loadRecent();
        }

        public Button OpenButton
        {
            get { return btnOpen; }
        }

        private void InitializeComponent()
        {
            this.lblMrn = new Label();
            this.txtMrn = new TextBox();
            this.btnOpen = new Button();
            this.gbRecent = new GroupBox();
            this.pnlRecent = new FlowLayoutPanel();
            this.gbRecent.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblMrn
            // 
            this.lblMrn.AutoSize = true;
            this.lblMrn.Location = new Point(20, 23);
            this.lblMrn.Name = "lblMrn";
            this.lblMrn.Text = "MRN :";
            // 
            // txtMrn
            // 
            this.txtMrn.Location = new Point(70, 20);
            this.txtMrn.MaxLength = 40;
            this.txtMrn.Name = "txtMrn";
            this.txtMrn.Size = new Size(170, 20);
            this.txtMrn.TabIndex = 0;
            // 
            // btnOpen
            // 
            this.btnOpen.Location = new Point(250, 18);
            this.btnOpen.Name = "btnOpen";
            this.btnOpen.Size = new Size(75, 23);
            this.btnOpen.TabIndex = 1;
            this.btnOpen.Text = "Open";
            this.btnOpen.Click += new EventHandler(this.btnOpen_Click);
            // 
            // gbRecent
            // 
            this.gbRecent.Controls.Add(this.pnlRecent);
            this.gbRecent.Location = new Point(20, 60);
            this.gbRecent.Name = "gbRecent";
            this.gbRecent.Size = new Size(305, 170);
            this.gbRecent.TabStop = false;
            this.gbRecent.Text = "Recent patients";
            // 
            // pnlRecent
            // 
            this.pnlRecent.Location = new Point(6, 19);
            this.pnlRecent.Size = new Size(293, 145);
            this.pnlRecent.FlowDirection = FlowDirection.TopDown;
            this.pnlRecent.Name = "pnlRecent";
            // 
            // WelcomePage
            // 
            this.Controls.Add(this.lblMrn);
            this.Controls.Add(this.txtMrn);
            this.Controls.Add(this.btnOpen);
            this.Controls.Add(this.gbRecent);
            this.Name = "WelcomePage";
            this.gbRecent.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Reads the values named pathName plus 5 down to 1, so if AmbiTest5 and AmbiTest2 exist,
        /// the link for 5 sits above the link for 2. Absent values are skipped, and a missing key
        /// leaves the panel empty.
        /// </summary>
        private void loadRecent()
        {
            RegistryKey key = Registry.CurrentUser.OpenSubKey("software\\Test1");
            if (key == null)
            {
                return;
            }
            for (int i = 5; i >= 1; i--)
            {
                object mrn = key.GetValue(pathName + i);
                if (mrn != null)
                {
                    LinkLabel link = new LinkLabel();
                    link.AutoSize = true;
                    link.Text = mrn.ToString();
                    link.Tag = mrn.ToString();
                    // Each pass declares its own link, so every delegate raises the event with the
                    // link that was clicked. With no subscriber, nothing happens.
                    link.LinkClicked += delegate { OpenSession?.Invoke(link, EventArgs.Empty); };
                    pnlRecent.Controls.Add(link);
                }
            }
            key.Close();
        }

        private void btnOpen_Click(object sender, EventArgs e)
        {
            if (PmsData.IsValidMRN(txtMrn.Text.Trim()))
            {
                // Opened as a recent patient's link is, through the same handler of Main.
                LinkLabel link = new LinkLabel();
                // The text is trimmed for both the check and the Tag, so spaces around the MRN
                // never reach the handler.
                link.Tag = txtMrn.Text.Trim();
                OpenSession?.Invoke(link, EventArgs.Empty);
            }
            else
            {
                MessageBox.Show("Please enter valid MRN", PMSMessage.Title);
            }
        }
    }
}
