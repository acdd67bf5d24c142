/*
 * Takes a backup file path, prefilled from PmsBackup.getBackupPath("PMS"), and either restores
 * from it or backs up to it, depending on the Visibility passed in. Restore mode relabels the form
 * and browses with an open dialog. Any other mode browses with a save dialog, stores the path with
 * RegistrySettings and then runs PmsBackup.Backup.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using PmsBLayer;

namespace PMS
{
    /// <summary>
    /// ChangeBackup: chooses the backup file, keeps it in the registry and backs up to it now.
    /// Restore: chooses a backup file and brings the database back to it.
    /// </summary>
    public class ManageBackup : Form
    {
        private Label lblPath;
        private TextBox txtPath;
        private Button btnBrowse;
        private Button btnOk;
        private Button btnClose;

        private Visibility visibility;

        public ManageBackup(Visibility visibility)
        {
            InitializeComponent();
            this.visibility = visibility;
            this.txtPath.Text = PmsBackup.getBackupPath("PMS");
            if (visibility == Visibility.Restore)
            {
                this.Text = "Restore database";
                this.btnOk.Text = "Restore";
            }
        }

        private void InitializeComponent()
        {
            this.lblPath = new Label();
            this.txtPath = new TextBox();
            this.btnBrowse = new Button();
            this.btnOk = new Button();
            this.btnClose = new Button();
            this.SuspendLayout();
            // 
            // lblPath
            // 
            this.lblPath.AutoSize = true;
            this.lblPath.Location = new Point(20, 23);
            this.lblPath.Name = "lblPath";
            this.lblPath.Text = "Backup file :";
            // 
            // txtPath
            // 
            this.txtPath.Location = new Point(100, 20);
            this.txtPath.Name = "txtPath";
            this.txtPath.Size = new Size(260, 20);
            this.txtPath.TabIndex = 0;
            // 
            // btnBrowse
            // 
            this.btnBrowse.Location = new Point(366, 19);
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Size = new Size(30, 22);
            this.btnBrowse.TabIndex = 1;
            this.btnBrowse.Text = "...";
            this.btnBrowse.Click += new EventHandler(this.btnBrowse_Click);
            // 
            // btnOk
            // 
            this.btnOk.Location = new Point(240, 55);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new Size(75, 23);
            this.btnOk.TabIndex = 2;
            this.btnOk.Text = "Backup";
            this.btnOk.Click += new EventHandler(this.btnOk_Click);
            // 
            // btnClose
            // 
            this.btnClose.DialogResult = DialogResult.Cancel;
            this.btnClose.Location = new Point(321, 55);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new Size(75, 23);
            this.btnClose.TabIndex = 3;
            this.btnClose.Text = "Close";
            // 
            // ManageBackup
            // 
            this.AcceptButton = this.btnOk;
            this.CancelButton = this.btnClose;
            this.ClientSize = new Size(416, 95);
            this.Controls.Add(this.lblPath);
            this.Controls.Add(this.txtPath);
            this.Controls.Add(this.btnBrowse);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnClose);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "ManageBackup";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Backup location";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            // OpenFileDialog picks an existing file to restore from, while SaveFileDialog names
            // the file to write.
            FileDialog dialog = visibility == Visibility.Restore ? (FileDialog)new OpenFileDialog() : new SaveFileDialog();
            dialog.FileName = txtPath.Text;
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                txtPath.Text = dialog.FileName;
            }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // A blank path stops both modes before any registry or database call.
            if (txtPath.Text.Trim() == string.Empty)
            {
                MessageBox.Show(PMSMessage.EnterAll, PMSMessage.Title);
                return;
            }
            if (visibility == Visibility.Restore)
            {
                // When Restore returns false, nothing is shown here and the form stays open.
                if (PmsBackup.Restore(txtPath.Text.Trim()))
                {
                    MessageBox.Show("The database is restored", PMSMessage.Title);
                    this.Close();
                }
                return;
            }
            // The path is stored before the backup runs, so it is kept even when Backup returns
            // false.
            PmsBackup.RegistrySettings("PMS", txtPath.Text.Trim());
            if (PmsBackup.Backup(txtPath.Text.Trim()))
            {
                MessageBox.Show("The backup is written", PMSMessage.Title);
                this.Close();
            }
            else
            {
                MessageBox.Show("The backup was not written", PMSMessage.Title);
            }
        }
    }
}
