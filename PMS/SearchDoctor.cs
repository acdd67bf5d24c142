/*
 * A search screen for doctors that rebinds a grid from PmsData.FindDoctor whenever a filter
 * changes. The filters are the name text, the specialization combo and the NameType field, which
 * the radio buttons set to pick the first- or last-name column. The combo gets an extra "<All>"
 * row whose Id 0 means no specialization filter. Because the handlers change each other's
 * controls, one user action can run more than one query. When an admin clicks a row, the doctor's
 * profile opens in edit mode, and the list is reloaded unfiltered afterwards.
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
    /// Desk screen for finding doctors by name and specialty; admins open a doctor's profile from
    /// the list.
    /// </summary>
    public class SearchDoctor : Form
    {
        private GroupBox gbHeader;
        private Label label1;
        private GroupBox groupBox1;
        private GroupBox groupBox2;
        private ComboBox cbSpecialization;
        private Label lblSpecialization;
        private TextBox txtName;
        private DataGridView dGridDoctor;
        private RadioButton rbLastName;
        private RadioButton rbFirstName;
        private Label lblName;
        private IContainer components = null;

        /// <summary>
        /// This is the first argument of every FindDoctor call. The radio handlers switch it
        /// between "FirstName" and "LastName", and the default matches rbFirstName starting
        /// checked.
        /// </summary>
        string NameType = "FirstName";
        
        public SearchDoctor()
        {
            
            // Controls must exist before the loaders below bind data to them.
            InitializeComponent();
            // Selecting the "<All>" entry here raises SelectedValueChanged, which already runs one
            // search before loadDoctorGrid.
            loadSpecialization();
            // On Load: Mono binds a grid again when its handle is made, dropping column settings.
            this.Load += delegate { loadDoctorGrid(); };
        }

        /// <summary>
        /// Disposes the designer container only on an explicit Dispose, not from a finalizer.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Wires the TextChanged, SelectedValueChanged, CheckedChanged and CellClick handlers that
        /// drive every search. rbFirstName starts checked, which matches the NameType default.
        /// </summary>
        private void InitializeComponent()
        {
            this.gbHeader = new GroupBox();
            this.label1 = new Label();
            this.groupBox1 = new GroupBox();
            this.rbLastName = new RadioButton();
            this.rbFirstName = new RadioButton();
            this.cbSpecialization = new ComboBox();
            this.lblSpecialization = new Label();
            this.txtName = new TextBox();
            this.lblName = new Label();
            this.groupBox2 = new GroupBox();
            this.dGridDoctor = new DataGridView();
            this.gbHeader.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((ISupportInitialize)(this.dGridDoctor)).BeginInit();
            this.SuspendLayout();
            // 
            // gbHeader
            // 
            this.gbHeader.BackColor = Color.White;
            this.gbHeader.Controls.Add(this.label1);
            this.gbHeader.FlatStyle = FlatStyle.System;
            this.gbHeader.Location = new Point(-3, -8);
            this.gbHeader.Name = "gbHeader";
            this.gbHeader.Size = new Size(1059, 77);
            this.gbHeader.TabIndex = 12;
            this.gbHeader.TabStop = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new Font("Microsoft Sans Serif", 15.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new Point(15, 30);
            this.label1.Name = "label1";
            this.label1.Size = new Size(93, 25);
            this.label1.TabIndex = 0;
            this.label1.Text = "Doctors";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.rbLastName);
            this.groupBox1.Controls.Add(this.rbFirstName);
            this.groupBox1.Controls.Add(this.cbSpecialization);
            this.groupBox1.Controls.Add(this.lblSpecialization);
            this.groupBox1.Controls.Add(this.txtName);
            this.groupBox1.Controls.Add(this.lblName);
            this.groupBox1.Location = new Point(6, 70);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(743, 74);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Search";
            // 
            // rbLastName
            // 
            this.rbLastName.AutoSize = true;
            this.rbLastName.Location = new Point(447, 14);
            this.rbLastName.Name = "rbLastName";
            this.rbLastName.Size = new Size(76, 17);
            this.rbLastName.TabIndex = 3;
            this.rbLastName.Text = "Last Name";
            this.rbLastName.UseVisualStyleBackColor = true;
            this.rbLastName.CheckedChanged += new EventHandler(this.rbLastName_CheckedChanged);
            // 
            // rbFirstName
            // 
            this.rbFirstName.AutoSize = true;
            this.rbFirstName.Checked = true;
            this.rbFirstName.Location = new Point(366, 13);
            this.rbFirstName.Name = "rbFirstName";
            this.rbFirstName.Size = new Size(75, 17);
            this.rbFirstName.TabIndex = 2;
            this.rbFirstName.TabStop = true;
            this.rbFirstName.Text = "First Name";
            this.rbFirstName.UseVisualStyleBackColor = true;
            this.rbFirstName.CheckedChanged += new EventHandler(this.rbFirstName_CheckedChanged);
            // 
            // cbSpecialization
            // 
            this.cbSpecialization.FormattingEnabled = true;
            this.cbSpecialization.Location = new Point(118, 39);
            this.cbSpecialization.Name = "cbSpecialization";
            this.cbSpecialization.Size = new Size(211, 21);
            this.cbSpecialization.TabIndex = 4;
            this.cbSpecialization.KeyPress += new KeyPressEventHandler(this.cbSpecialization_KeyPress);
            this.cbSpecialization.SelectedValueChanged += new EventHandler(this.cbSpecialization_SelectedValueChanged);
            // 
            // lblSpecialization
            // 
            this.lblSpecialization.AutoSize = true;
            this.lblSpecialization.Location = new Point(15, 42);
            this.lblSpecialization.Name = "lblSpecialization";
            this.lblSpecialization.Size = new Size(78, 13);
            this.lblSpecialization.TabIndex = 0;
            this.lblSpecialization.Text = "Specialization :";
            // 
            // txtName
            // 
            this.txtName.Location = new Point(118, 13);
            this.txtName.Name = "txtName";
            this.txtName.Size = new Size(211, 20);
            this.txtName.TabIndex = 1;
            this.txtName.TextChanged += new EventHandler(this.txtName_TextChanged);
            // 
            // lblName
            // 
            this.lblName.AutoSize = true;
            this.lblName.Location = new Point(15, 16);
            this.lblName.Name = "lblName";
            this.lblName.Size = new Size(63, 13);
            this.lblName.TabIndex = 0;
            this.lblName.Text = "First Name :";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.dGridDoctor);
            this.groupBox2.Location = new Point(6, 150);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new Size(743, 394);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Search";
            // 
            // dGridDoctor
            // 
            this.dGridDoctor.AllowUserToAddRows = false;
            this.dGridDoctor.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dGridDoctor.Dock = DockStyle.Fill;
            this.dGridDoctor.Location = new Point(3, 16);
            this.dGridDoctor.Name = "dGridDoctor";
            this.dGridDoctor.ReadOnly = true;
            this.dGridDoctor.RowHeadersVisible = false;
            this.dGridDoctor.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dGridDoctor.Size = new Size(737, 375);
            this.dGridDoctor.TabIndex = 2;
            this.dGridDoctor.CellClick += new DataGridViewCellEventHandler(this.dGridDoctor_CellClick_1);
            // 
            // SearchDoctor
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(755, 548);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.gbHeader);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "SearchDoctor";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Find Doctor";
            this.Load += new EventHandler(this.SearchDoctor_Load);
            this.gbHeader.ResumeLayout(false);
            this.gbHeader.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            ((ISupportInitialize)(this.dGridDoctor)).EndInit();
            this.ResumeLayout(false);
        }

        private void loadDoctorGrid()
        {
            // If the box held text, clearing it raises txtName_TextChanged, which runs a search
            // using the combo's filter. The unfiltered bind below then replaces that result.
            txtName.Text = string.Empty;
            string specialization = string.Empty;
            // Reloads with an empty name and no specialization filter, whatever the combo
            // currently shows.
            DataTable tblSearch = PmsData.FindDoctor(NameType, txtName.Text, specialization);

            dGridDoctor.DataSource = tblSearch;
            // Column 0 holds the doctor id that the cell click passes to DoctorProfile, so it is
            // hidden rather than removed. FindDoctor must return at least eight columns for index
            // 7.
            dGridDoctor.Columns[0].Visible = false;
            dGridDoctor.Columns[7].Width = 150;
            
            // This is a grid property, so it stays in effect when the other handlers rebind
            // DataSource.
            dGridDoctor.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;

            
        }
        /// <summary>
        /// Any failure in the query or the binding goes to a message box. The combo is then left as
        /// it was, possibly still showing "Please Wait".
        /// </summary>
        private void loadSpecialization()
        {
            try
            {
                // The placeholder appears only before the first binding. Refresh repaints it
                // because the query below blocks the UI thread.
                if (cbSpecialization.DataSource == null)
                {
                    cbSpecialization.Items.Add("Please Wait");
                    cbSpecialization.Text = "Please Wait";
                    cbSpecialization.Refresh();
                }

                DataTable dt = PmsData.GetSpecializations();
                // With no rows, the combo stays unbound and still shows "Please Wait".
                if (dt.Rows.Count > 0)
                {
                    // Values go in by position, so the table's first column must be Id and its
                    // second Specialization. Id 0 is the "no filter" marker the handlers test for.
                    dt.Rows.Add(new object[] { 0, "<All>" });
                    cbSpecialization.DataSource = dt;
                    cbSpecialization.DisplayMember = "Specialization";
                    cbSpecialization.ValueMember = "Id";
                    // Value 0 selects the appended "<All>" row, which is the table's last row.
                    cbSpecialization.SelectedValue = 0;
                }
               
            }
            catch(Exception er)
            {
                MessageBox.Show(er.Message);
            }
        }

        private void dGridDoctor_CellClick(object sender, DataGridViewCellEventArgs e)
        {

        }

        /// <summary>
        /// A real specialization (non-zero Id, non-empty text) clears the name and filters by that
        /// Id alone. For example, picking Id 3 gives FindDoctor(NameType, "", "3"). Picking
        /// "&lt;All&gt;" keeps the typed name, so with "Sm" typed it gives FindDoctor(NameType,
        /// "Sm", "").
        /// </summary>
        private void cbSpecialization_SelectedValueChanged(object sender, EventArgs e)
        {
            string specialization = string.Empty;
            // SelectedValue is null or empty while the binding is being set up.
            if (cbSpecialization.SelectedValue != null)
            {
                if (cbSpecialization.SelectedValue.ToString() != string.Empty)
                {
                    if ((cbSpecialization.SelectedValue.ToString() != "0") && (cbSpecialization.Text != string.Empty))
                    {
                        // If the box held text, clearing it raises txtName_TextChanged, which runs
                        // its own search before the one below.
                        txtName.Text = string.Empty;
                        specialization = cbSpecialization.SelectedValue.ToString();
                    }
               
                    DataTable tblSearch = PmsData.FindDoctor(NameType, txtName.Text, specialization);

                    dGridDoctor.DataSource = tblSearch;
                    dGridDoctor.Columns[0].Visible = false;
                    dGridDoctor.Columns[7].Width = 150;
                }
            }
            
           
        }

        private void button2_Click(object sender, EventArgs e)
        {

            SaveFileDialog saveFileDialog1 = new SaveFileDialog();

            saveFileDialog1.InitialDirectory = Environment.SpecialFolder.Personal.ToString();
            saveFileDialog1.Filter = "Excel (*.xls)|*.XLS";
            saveFileDialog1.FilterIndex = 1;
            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
            }
        }

        private void button1_Click(object sender, EventArgs e)
        {
           
        }

        private void SearchDoctor_Load(object sender, EventArgs e)
        {

        }

        private void rbLastName_CheckedChanged(object sender, EventArgs e)
        {
            // Switching radios raises this event on both buttons; only the newly checked one acts.
            if (rbLastName.Checked)
            {
                // The text is cleared before NameType changes, so the search this triggers still
                // uses the old column.
                txtName.Text = string.Empty; lblName.Text = "Last Name :";
                NameType = "LastName";
            }
        }

        private void rbFirstName_CheckedChanged(object sender, EventArgs e)
        {
            if (rbFirstName.Checked)
            {
                txtName.Text = string.Empty; lblName.Text = "First Name";
                NameType = "FirstName";
            }
        }


        /// <summary>
        /// Unlike the combo handler, this keeps the chosen specialization. Typing "A" with Id 2
        /// selected gives FindDoctor(NameType, "A", "2"), and null or Id 0 searches all
        /// specializations.
        /// </summary>
        private void txtName_TextChanged(object sender, EventArgs e)
        {
            string specialization = string.Empty;
            if (cbSpecialization.SelectedValue != null && cbSpecialization.SelectedValue.ToString() != "0")
            {
                specialization = cbSpecialization.SelectedValue.ToString();
            }
                      

            DataTable tblSearch = PmsData.FindDoctor(NameType, txtName.Text, specialization);

            dGridDoctor.DataSource = tblSearch;
            dGridDoctor.Columns[0].Visible = false;
            dGridDoctor.Columns[7].Width = 150;
            // Clears the selection so that no row looks picked after the rebind.
            dGridDoctor.ClearSelection();
        }

        /// <summary>
        /// Only users whose AccountData Status is "Admin" get a response. Clicks on column 0 are
        /// ignored, and the id read from that hidden column is passed to DoctorProfile.
        /// </summary>
        private void dGridDoctor_CellClick_1(object sender, DataGridViewCellEventArgs e)
        {
            // A RowIndex of -1 is the header row.
            if (e.ColumnIndex != 0 && e.RowIndex != -1)
            {
                if (AccountData.GetInstance().Status == "Admin")
                {
                    if (dGridDoctor[0, e.RowIndex].Value.ToString() != null)
                    {
                        // ShowDialog blocks until the profile closes, so the reload sees any
                        // edits.
                        using (DoctorProfile profile = new DoctorProfile(dGridDoctor[0, e.RowIndex].Value.ToString(), Mode.Edit))
                        {
                            profile.ShowDialog();
                        }
                        // The reload clears the name box and drops the specialization filter, even
                        // though the combo still shows its earlier choice.
                        loadDoctorGrid();
                    }
                }
            }
        }

        private void cbSpecialization_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Every key press in the combo is passed to PmsData.AutoComplete together with the
            // combo itself.
            PmsData.AutoComplete(cbSpecialization, e, true);
        }
    }
}
