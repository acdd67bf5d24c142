using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using PmsBLayer;

namespace PMS
{
    /// <summary>
    /// Changes the signed-in doctor's password once the current one is given.
    /// </summary>
    public class Change_Password : Form
    {
        private Label lblCurrent;
        private Label lblNew;
        private TextBox txtCurrent;
        private TextBox txtNew;
        private Button btnSave;
        private Button btnClose;

        public Change_Password()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.lblCurrent = new Label();
            this.lblNew = new Label();
            this.txtCurrent = new TextBox();
            this.txtNew = new TextBox();
            this.btnSave = new Button();
            this.btnClose = new Button();
            this.SuspendLayout();
            // 
            // lblCurrent
            // 
            this.lblCurrent.AutoSize = true;
            this.lblCurrent.Location = new Point(20, 23);
            this.lblCurrent.Name = "lblCurrent";
            this.lblCurrent.Text = "Current password :";
            // 
            // txtCurrent
            // 
            this.txtCurrent.Location = new Point(130, 20);
            this.txtCurrent.Name = "txtCurrent";
            this.txtCurrent.PasswordChar = '*';
            this.txtCurrent.Size = new Size(170, 20);
            this.txtCurrent.TabIndex = 0;
            // 
            // lblNew
            // 
            this.lblNew.AutoSize = true;
            this.lblNew.Location = new Point(20, 53);
            this.lblNew.Name = "lblNew";
            this.lblNew.Text = "New password :";
            // 
            // txtNew
            // 
            this.txtNew.Location = new Point(130, 50);
            this.txtNew.Name = "txtNew";
            this.txtNew.PasswordChar = '*';
            this.txtNew.Size = new Size(170, 20);
            this.txtNew.TabIndex = 1;
            // 
            // btnSave
            // 
            this.btnSave.Location = new Point(144, 85);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new Size(75, 23);
            this.btnSave.TabIndex = 2;
            this.btnSave.Text = "Save";
            this.btnSave.Click += new EventHandler(this.btnSave_Click);
            // 
            // btnClose
            // 
            this.btnClose.DialogResult = DialogResult.Cancel;
            this.btnClose.Location = new Point(225, 85);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new Size(75, 23);
            this.btnClose.TabIndex = 3;
            this.btnClose.Text = "Close";
            // 
            // Change_Password
            // 
            this.AcceptButton = this.btnSave;
            this.CancelButton = this.btnClose;
            this.ClientSize = new Size(320, 125);
            this.Controls.Add(this.lblCurrent);
            this.Controls.Add(this.txtCurrent);
            this.Controls.Add(this.lblNew);
            this.Controls.Add(this.txtNew);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnClose);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "Change_Password";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Change Password";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            if (txtCurrent.Text == string.Empty || txtNew.Text == string.Empty)
            {
                MessageBox.Show(PMSMessage.EnterAll, PMSMessage.Title);
                return;
            }
            string id = AccountData.GetInstance().Id;
            DataTable doctor = PmsData.GetDoctorById(id);
            if (doctor.Rows.Count == 0 || PmsData.CheckPassword(txtCurrent.Text, doctor.Rows[0]["UserName"].ToString()).Rows.Count == 0)
            {
                MessageBox.Show("The current password is wrong", PMSMessage.Title);
                return;
            }
            PmsData.UpdatePassword(id, txtNew.Text);
            MessageBox.Show(PMSMessage.UpdatedSuccessfully, PMSMessage.Title);
            this.Close();
        }
    }
}
