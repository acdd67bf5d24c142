/*
 * Shows a sign-in dialog that checks a user name and password against the database, copies the
 * matching doctor's row into the shared AccountData instance and closes with OK. On load, an empty
 * doctor table first opens the doctor profile dialog. The mode given to the constructor decides
 * what follows. In Edit mode a good sign-in shows the open Main forms again, and any other close
 * ends the application.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using PmsBLayer;

namespace PMS
{
    /// <summary>
    /// Signs a doctor in. At the start (Mode.New) the program's main window opens after a good
    /// sign-in; after "Sign out" (Mode.Edit) the hidden main window is shown again, and a cancel
    /// ends the program.
    /// </summary>
    public class PmsLogIn : Form
    {
        private GroupBox gbHeader;
        private Label lblHeader;
        private Label lblUserName;
        private Label lblPassword;
        private TextBox txtUserName;
        private TextBox txtPassword;
        private Button btnLogIn;
        private Button btnCancel;

        /// <summary>
        /// Written back through PmsBackup only when non-empty; Program passes the value read under
        /// the "PMS" key.
        /// </summary>
        private string backupPath;
        private Mode mode;

        public PmsLogIn(string backupPath, Mode mode)
        {
            InitializeComponent();
            this.backupPath = backupPath;
            this.mode = mode;
        }

        private void InitializeComponent()
        {
            this.gbHeader = new GroupBox();
            this.lblHeader = new Label();
            this.lblUserName = new Label();
            this.lblPassword = new Label();
            this.txtUserName = new TextBox();
            this.txtPassword = new TextBox();
            this.btnLogIn = new Button();
            this.btnCancel = new Button();
            this.gbHeader.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbHeader
            // 
            this.gbHeader.BackColor = Color.White;
            this.gbHeader.Controls.Add(this.lblHeader);
            this.gbHeader.Location = new Point(-3, -8);
            this.gbHeader.Name = "gbHeader";
            this.gbHeader.Size = new Size(340, 77);
            this.gbHeader.TabStop = false;
            // 
            // lblHeader
            // 
            this.lblHeader.AutoSize = true;
            this.lblHeader.Font = new Font("Microsoft Sans Serif", 15.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblHeader.Location = new Point(15, 30);
            this.lblHeader.Name = "lblHeader";
            this.lblHeader.Text = "Doctor PMS Sign in";
            // 
            // lblUserName
            // 
            this.lblUserName.AutoSize = true;
            this.lblUserName.Location = new Point(20, 92);
            this.lblUserName.Name = "lblUserName";
            this.lblUserName.Text = "User Name :";
            // 
            // txtUserName
            // 
            this.txtUserName.Location = new Point(110, 89);
            this.txtUserName.Name = "txtUserName";
            this.txtUserName.Size = new Size(190, 20);
            this.txtUserName.TabIndex = 0;
            // 
            // lblPassword
            // 
            this.lblPassword.AutoSize = true;
            this.lblPassword.Location = new Point(20, 122);
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.Text = "Password :";
            // 
            // txtPassword
            // 
            this.txtPassword.Location = new Point(110, 119);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.PasswordChar = '*';
            this.txtPassword.Size = new Size(190, 20);
            this.txtPassword.TabIndex = 1;
            // 
            // btnLogIn
            // 
            this.btnLogIn.Location = new Point(144, 155);
            this.btnLogIn.Name = "btnLogIn";
            this.btnLogIn.Size = new Size(75, 23);
            this.btnLogIn.TabIndex = 2;
            this.btnLogIn.Text = "Sign in";
            this.btnLogIn.Click += new EventHandler(this.btnLogIn_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(225, 155);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 23);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "Cancel";
            // 
            // PmsLogIn
            // 
            this.AcceptButton = this.btnLogIn;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(330, 195);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnLogIn);
            this.Controls.Add(this.txtPassword);
            this.Controls.Add(this.lblPassword);
            this.Controls.Add(this.txtUserName);
            this.Controls.Add(this.lblUserName);
            this.Controls.Add(this.gbHeader);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "PmsLogIn";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Doctor PMS";
            this.Load += new EventHandler(this.PmsLogIn_Load);
            this.FormClosed += new FormClosedEventHandler(this.PmsLogIn_FormClosed);
            this.gbHeader.ResumeLayout(false);
            this.gbHeader.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// With no doctor in the database yet, the first doctor is created first, as Admin.
        /// </summary>
        private void PmsLogIn_Load(object sender, EventArgs e)
        {
            if (PmsData.GetDoctors().Rows.Count == 0)
            {
                new DoctorProfile(string.Empty, Mode.FirstAdmiUser).ShowDialog();
            }
        }

        private void btnLogIn_Click(object sender, EventArgs e)
        {
            // The user name is trimmed but the password is not, so spaces in a password count as
            // typed.
            if (txtUserName.Text.Trim() == string.Empty || txtPassword.Text == string.Empty)
            {
                MessageBox.Show(PMSMessage.EnterAll, PMSMessage.Title);
                return;
            }
            DataTable dt = PmsData.CheckPassword(txtPassword.Text, txtUserName.Text.Trim());
            // No row means no match; only the password is cleared, so the user name stays for
            // another try.
            if (dt.Rows.Count == 0)
            {
                MessageBox.Show("Invalid user name or password", PMSMessage.Title);
                txtPassword.Clear();
                return;
            }
            // Only the first matching row is used. A DBNull field becomes an empty string through
            // ToString.
            AccountData account = AccountData.GetInstance();
            account.Id = dt.Rows[0]["Id"].ToString();
            account.FirstName = dt.Rows[0]["FirstName"].ToString();
            account.LastName = dt.Rows[0]["LastName"].ToString();
            account.Status = dt.Rows[0]["Status"].ToString();
            // The backup file chosen before signing out stays the backup file.
            if (!string.IsNullOrEmpty(backupPath))
            {
                PmsBackup.RegistrySettings("PMS", backupPath);
            }
            if (mode == Mode.Edit)
            {
                foreach (Form form in Application.OpenForms)
                {
                    if (form is Main)
                    {
                        form.Show();
                    }
                }
            }
            // FormClosed reads this OK to tell a sign-in from a cancel, and Program's ShowDialog
            // reads it before running Main.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void PmsLogIn_FormClosed(object sender, FormClosedEventArgs e)
        {
            // After a sign out the main window is hidden, so leaving here ends the program.
            if (mode == Mode.Edit && this.DialogResult != DialogResult.OK)
            {
                Application.Exit();
            }
        }
    }
}
