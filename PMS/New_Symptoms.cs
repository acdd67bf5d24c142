/*
 * Manages symptom categories in the left grid and the symptoms of the selected category in the
 * right grid. On load the categories are bound, then the symptoms for the current category row,
 * whose id comes from the hidden column 1. Moving the selection in the category grid reloads the
 * symptoms. The Add buttons trim the text, reject empty or duplicate names through PmsData.IsNew,
 * insert, clear the box and reload. The Remove buttons commit the pending tick, hand the grid and
 * table name to PmsData.RemoveModuleEntry, then reload.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using PmsBLayer;

namespace PMS
{
    /// <summary>
    /// The symptom categories and the symptoms of the chosen category: adds and removes both.
    /// </summary>
    public class New_Symptoms : Form
    {
        private GroupBox gbHeader;
        private Label lblHeader;
        private Label lblCategory;
        private TextBox txtCategory;
        private Button btnAddCategory;
        private DataGridView dGridCategory;
        /// <summary>
        /// Tick column of the category grid. The symptom grid's tick column is given the same
        /// "Column1" name.
        /// </summary>
        private DataGridViewCheckBoxColumn Column1;
        private Button btnRemoveCategory;
        private Label lblSymptom;
        private TextBox txtSymptom;
        private Button btnAddSymptom;
        private DataGridView dGridSymptom;
        private DataGridViewCheckBoxColumn clmnSymptomTick;
        private Button btnRemoveSymptom;

        public New_Symptoms()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.gbHeader = new GroupBox();
            this.lblHeader = new Label();
            this.lblCategory = new Label();
            this.txtCategory = new TextBox();
            this.btnAddCategory = new Button();
            this.dGridCategory = new DataGridView();
            this.Column1 = new DataGridViewCheckBoxColumn();
            this.btnRemoveCategory = new Button();
            this.lblSymptom = new Label();
            this.txtSymptom = new TextBox();
            this.btnAddSymptom = new Button();
            this.dGridSymptom = new DataGridView();
            this.clmnSymptomTick = new DataGridViewCheckBoxColumn();
            this.btnRemoveSymptom = new Button();
            this.gbHeader.SuspendLayout();
            ((ISupportInitialize)(this.dGridCategory)).BeginInit();
            ((ISupportInitialize)(this.dGridSymptom)).BeginInit();
            this.SuspendLayout();
            // 
            // gbHeader
            // 
            this.gbHeader.BackColor = Color.White;
            this.gbHeader.Controls.Add(this.lblHeader);
            this.gbHeader.Location = new Point(-3, -8);
            this.gbHeader.Name = "gbHeader";
            this.gbHeader.Size = new Size(620, 70);
            this.gbHeader.TabStop = false;
            // 
            // lblHeader
            // 
            this.lblHeader.AutoSize = true;
            this.lblHeader.Font = new Font("Microsoft Sans Serif", 15.75F, FontStyle.Bold);
            this.lblHeader.Location = new Point(15, 28);
            this.lblHeader.Name = "lblHeader";
            this.lblHeader.Text = "Symptoms";
            // 
            // lblCategory
            // 
            this.lblCategory.AutoSize = true;
            this.lblCategory.Location = new Point(12, 77);
            this.lblCategory.Name = "lblCategory";
            this.lblCategory.Text = "Category :";
            // 
            // txtCategory
            // 
            this.txtCategory.Location = new Point(75, 74);
            this.txtCategory.Name = "txtCategory";
            this.txtCategory.Size = new Size(135, 20);
            this.txtCategory.TabIndex = 0;
            // 
            // btnAddCategory
            // 
            this.btnAddCategory.Location = new Point(218, 72);
            this.btnAddCategory.Name = "btnAddCategory";
            this.btnAddCategory.Size = new Size(70, 23);
            this.btnAddCategory.TabIndex = 1;
            this.btnAddCategory.Text = "Add";
            this.btnAddCategory.Click += new EventHandler(this.btnAddCategory_Click);
            // 
            // dGridCategory
            // 
            this.dGridCategory.AllowUserToAddRows = false;
            this.dGridCategory.AllowUserToDeleteRows = false;
            this.dGridCategory.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.dGridCategory.Columns.Add(this.Column1);
            this.dGridCategory.Location = new Point(12, 104);
            this.dGridCategory.MultiSelect = false;
            this.dGridCategory.Name = "dGridCategory";
            this.dGridCategory.RowHeadersVisible = false;
            this.dGridCategory.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dGridCategory.Size = new Size(276, 300);
            this.dGridCategory.TabIndex = 2;
            this.dGridCategory.SelectionChanged += new EventHandler(this.dGridCategory_SelectionChanged);
            // 
            // Column1
            // 
            this.Column1.FillWeight = 15F;
            this.Column1.HeaderText = "";
            this.Column1.Name = "Column1";
            // 
            // btnRemoveCategory
            // 
            this.btnRemoveCategory.Location = new Point(218, 412);
            this.btnRemoveCategory.Name = "btnRemoveCategory";
            this.btnRemoveCategory.Size = new Size(70, 23);
            this.btnRemoveCategory.TabIndex = 3;
            this.btnRemoveCategory.Text = "Remove";
            this.btnRemoveCategory.Click += new EventHandler(this.btnRemoveCategory_Click);
            // 
            // lblSymptom
            // 
            this.lblSymptom.AutoSize = true;
            this.lblSymptom.Location = new Point(305, 77);
            this.lblSymptom.Name = "lblSymptom";
            this.lblSymptom.Text = "Symptom :";
            // 
            // txtSymptom
            // 
            this.txtSymptom.Location = new Point(368, 74);
            this.txtSymptom.Name = "txtSymptom";
            this.txtSymptom.Size = new Size(150, 20);
            this.txtSymptom.TabIndex = 4;
            // 
            // btnAddSymptom
            // 
            this.btnAddSymptom.Location = new Point(526, 72);
            this.btnAddSymptom.Name = "btnAddSymptom";
            this.btnAddSymptom.Size = new Size(70, 23);
            this.btnAddSymptom.TabIndex = 5;
            this.btnAddSymptom.Text = "Add";
            this.btnAddSymptom.Click += new EventHandler(this.btnAddSymptom_Click);
            // 
            // dGridSymptom
            // 
            this.dGridSymptom.AllowUserToAddRows = false;
            this.dGridSymptom.AllowUserToDeleteRows = false;
            this.dGridSymptom.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.dGridSymptom.Columns.Add(this.clmnSymptomTick);
            this.dGridSymptom.Location = new Point(305, 104);
            this.dGridSymptom.Name = "dGridSymptom";
            this.dGridSymptom.RowHeadersVisible = false;
            this.dGridSymptom.Size = new Size(291, 300);
            this.dGridSymptom.TabIndex = 6;
            // 
            // clmnSymptomTick
            // 
            this.clmnSymptomTick.FillWeight = 15F;
            this.clmnSymptomTick.HeaderText = "";
            // RemoveModuleEntry reads the tick column by this name.
            this.clmnSymptomTick.Name = "Column1";
            // 
            // btnRemoveSymptom
            // 
            this.btnRemoveSymptom.Location = new Point(526, 412);
            this.btnRemoveSymptom.Name = "btnRemoveSymptom";
            this.btnRemoveSymptom.Size = new Size(70, 23);
            this.btnRemoveSymptom.TabIndex = 7;
            this.btnRemoveSymptom.Text = "Remove";
            this.btnRemoveSymptom.Click += new EventHandler(this.btnRemoveSymptom_Click);
            // 
            // New_Symptoms
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(608, 445);
            this.Controls.Add(this.gbHeader);
            this.Controls.Add(this.lblCategory);
            this.Controls.Add(this.txtCategory);
            this.Controls.Add(this.btnAddCategory);
            this.Controls.Add(this.dGridCategory);
            this.Controls.Add(this.btnRemoveCategory);
            this.Controls.Add(this.lblSymptom);
            this.Controls.Add(this.txtSymptom);
            this.Controls.Add(this.btnAddSymptom);
            this.Controls.Add(this.dGridSymptom);
            this.Controls.Add(this.btnRemoveSymptom);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "New_Symptoms";
            this.Load += new EventHandler(this.New_Symptoms_Load);
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Manage symptoms";
            this.gbHeader.ResumeLayout(false);
            this.gbHeader.PerformLayout();
            ((ISupportInitialize)(this.dGridCategory)).EndInit();
            ((ISupportInitialize)(this.dGridSymptom)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void New_Symptoms_Load(object sender, EventArgs e)
        {
            // Bound once shown: Mono makes a grid's columns anew when the form is shown.
            loadCategories();
        }

        private void loadCategories()
        {
            // The tick column stays first in both grids: the id is column 1, the name column 2.
            dGridCategory.DataSource = PmsData.GetItems("SymptomCategory");
            // Hides the id while keeping it readable through categoryId(). Making the name
            // read-only leaves the tick as the only editable cell.
            dGridCategory.Columns[1].Visible = false;
            dGridCategory.Columns[2].ReadOnly = true;
            // Rebinding can change the current category row, so the symptom grid is refreshed to
            // match it.
            loadSymptoms();
        }

        /// <summary>
        /// The id of the category of the current row, or empty.
        /// </summary>
        private string categoryId()
        {
            // CurrentRow is null when the grid has no rows, so an empty category table yields an
            // empty id rather than an exception.
            return dGridCategory.CurrentRow == null ? string.Empty : dGridCategory.CurrentRow.Cells[1].Value.ToString();
        }

        private void loadSymptoms()
        {
            // A category's symptoms are also what keeps it from being removed.
            dGridSymptom.DataSource = PmsData.LoadByItem("SymptomCategory", categoryId());
            dGridSymptom.Columns[1].Visible = false;
            dGridSymptom.Columns[2].ReadOnly = true;
        }

        private void dGridCategory_SelectionChanged(object sender, EventArgs e)
        {
            // Runs on every change of current category row, so the right grid always shows the
            // symptoms of the highlighted category.
            loadSymptoms();
        }

        private void btnAddCategory_Click(object sender, EventArgs e)
        {
            string category = txtCategory.Text.Trim();
            if (category == string.Empty)
            {
                MessageBox.Show(PMSMessage.EnterAll, PMSMessage.Title);
                return;
            }
            // Categories are checked with an empty third argument; symptoms pass the current
            // category id there instead.
            if (!PmsData.IsNew("SymptomCategory", category, string.Empty))
            {
                MessageBox.Show(category + PMSMessage.IsAlreadyAvailable, PMSMessage.Title);
                return;
            }
            PmsData.InsertSymptomCategory(category);
            txtCategory.Text = string.Empty;
            loadCategories();
        }

        private void btnAddSymptom_Click(object sender, EventArgs e)
        {
            string symptom = txtSymptom.Text.Trim();
            // The category is checked before the text, so with nothing selected the user sees this
            // message even if the symptom box is also empty.
            if (categoryId() == string.Empty)
            {
                MessageBox.Show("Please select category", PMSMessage.Title);
                return;
            }
            if (symptom == string.Empty)
            {
                MessageBox.Show(PMSMessage.EnterAll, PMSMessage.Title);
                return;
            }
            if (!PmsData.IsNew("Symptom", symptom, categoryId()))
            {
                MessageBox.Show(symptom + PMSMessage.IsAlreadyAvailable, PMSMessage.Title);
                return;
            }
            PmsData.InsertSymptom(categoryId(), symptom);
            txtSymptom.Text = string.Empty;
            loadSymptoms();
        }

        private void btnRemoveCategory_Click(object sender, EventArgs e)
        {
            // Commits a checkbox still being edited; without this, a tick just clicked may not be
            // in the cell value yet when RemoveModuleEntry reads it.
            dGridCategory.EndEdit();
            PmsData.RemoveModuleEntry(dGridCategory, "SymptomCategory");
            // Reloads categories, and through them the symptoms, so rows removed elsewhere
            // disappear from both grids.
            loadCategories();
        }

        private void btnRemoveSymptom_Click(object sender, EventArgs e)
        {
            dGridSymptom.EndEdit();
            PmsData.RemoveModuleEntry(dGridSymptom, "Symptom");
            loadSymptoms();
        }
    }
}
