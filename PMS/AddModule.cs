using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using PmsBLayer;

namespace PMS
{
    /// <summary>
    /// One master list (Diagnosis, Microbiology, Specialization, ...): lists it, adds a name not
    /// there yet and removes the ticked rows that no record uses.
    /// </summary>
    public class AddModule : Form
    {
        private GroupBox gbHeader;
        private Label lblHeader;
        private Label lblName;
        private TextBox txtName;
        private Button btnAdd;
        private DataGridView dGridModule;
        private DataGridViewCheckBoxColumn Column1;
        private Button btnRemove;

        private Module moduleStat;

        public AddModule(Module module)
        {
            InitializeComponent();
            moduleStat = module;
            lblHeader.Text = module.ToString();
            this.Text = "Manage " + module.ToString();
        }

        private void InitializeComponent()
        {
            this.gbHeader = new GroupBox();
            this.lblHeader = new Label();
            this.lblName = new Label();
            this.txtName = new TextBox();
            this.btnAdd = new Button();
            this.dGridModule = new DataGridView();
            this.Column1 = new DataGridViewCheckBoxColumn();
            this.btnRemove = new Button();
            this.gbHeader.SuspendLayout();
            ((ISupportInitialize)(this.dGridModule)).BeginInit();
            this.SuspendLayout();
            // 
            // gbHeader
            // 
            this.gbHeader.BackColor = Color.White;
            this.gbHeader.Controls.Add(this.lblHeader);
            this.gbHeader.Location = new Point(-3, -8);
            this.gbHeader.Name = "gbHeader";
            this.gbHeader.Size = new Size(400, 70);
            this.gbHeader.TabStop = false;
            // 
            // lblHeader
            // 
            this.lblHeader.AutoSize = true;
            this.lblHeader.Font = new Font("Microsoft Sans Serif", 15.75F, FontStyle.Bold);
            this.lblHeader.Location = new Point(15, 28);
            this.lblHeader.Name = "lblHeader";
            // 
            // lblName
            // 
            this.lblName.AutoSize = true;
            this.lblName.Location = new Point(12, 77);
            this.lblName.Name = "lblName";
            this.lblName.Text = "Name :";
            // 
            // txtName
            // 
            this.txtName.Location = new Point(60, 74);
            this.txtName.Name = "txtName";
            this.txtName.Size = new Size(230, 20);
            this.txtName.TabIndex = 0;
            // 
            // btnAdd
            // 
            this.btnAdd.Location = new Point(300, 72);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new Size(75, 23);
            this.btnAdd.TabIndex = 1;
            this.btnAdd.Text = "Add";
            this.btnAdd.Click += new EventHandler(this.btnAdd_Click);
            // 
            // dGridModule
            // 
            this.dGridModule.AllowUserToAddRows = false;
            this.dGridModule.AllowUserToDeleteRows = false;
            this.dGridModule.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.dGridModule.Columns.Add(this.Column1);
            this.dGridModule.Location = new Point(12, 104);
            this.dGridModule.Name = "dGridModule";
            this.dGridModule.RowHeadersVisible = false;
            this.dGridModule.Size = new Size(363, 300);
            this.dGridModule.TabIndex = 2;
            // 
            // Column1
            // 
            this.Column1.FillWeight = 10F;
            this.Column1.HeaderText = "";
            this.Column1.Name = "Column1";
            // 
            // btnRemove
            // 
            this.btnRemove.Location = new Point(300, 412);
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.Size = new Size(75, 23);
            this.btnRemove.TabIndex = 3;
            this.btnRemove.Text = "Remove";
            this.btnRemove.Click += new EventHandler(this.btnRemove_Click);
            // 
            // AddModule
            // 
            this.AcceptButton = this.btnAdd;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(387, 445);
            this.Controls.Add(this.gbHeader);
            this.Controls.Add(this.lblName);
            this.Controls.Add(this.txtName);
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this.dGridModule);
            this.Controls.Add(this.btnRemove);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "AddModule";
            this.Load += new EventHandler(this.AddModule_Load);
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.gbHeader.ResumeLayout(false);
            this.gbHeader.PerformLayout();
            ((ISupportInitialize)(this.dGridModule)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void AddModule_Load(object sender, EventArgs e)
        {
            // Bound once shown: Mono makes a grid's columns anew when the form is shown.
            loadGrid();
        }

        private void loadGrid()
        {
            // Column1 (the tick) stays first, so the id is column 1 and the name column 2, as
            // RemoveModuleEntry reads them.
            dGridModule.DataSource = PmsData.GetItems(moduleStat.ToString());
            dGridModule.Columns[1].Visible = false;
            dGridModule.Columns[2].ReadOnly = true;
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            string name = txtName.Text.Trim();
            if (name == string.Empty)
            {
                MessageBox.Show(PMSMessage.EnterAll, PMSMessage.Title);
                return;
            }
            if (!PmsData.IsNew(moduleStat.ToString(), name, string.Empty))
            {
                MessageBox.Show(name + PMSMessage.IsAlreadyAvailable, PMSMessage.Title);
                return;
            }
            PmsData.InsertItem(moduleStat, name);
            txtName.Text = string.Empty;
            loadGrid();
        }

        private void btnRemove_Click(object sender, EventArgs e)
        {
            dGridModule.EndEdit();
            PmsData.RemoveModuleEntry(dGridModule, moduleStat.ToString());
            loadGrid();
        }
    }
}
