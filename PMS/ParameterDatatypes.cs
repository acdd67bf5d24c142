/*
 * Shows a dialog for changing the data type of one test or sign parameter. The constructor stores
 * the module and parameter id, fills the data-type combo, loads the grid of values for the
 * parameter, then loads its name and current type. The stored module picks the stored procedure or
 * update call at each step: Sign has its own, and the others use the test ones. Clicking Update
 * first runs a check procedure against patient records, then saves the chosen type and the edited
 * name and reloads the grid.
 */
using System;
using System.Data;
using System.Windows.Forms;
using PmsBLayer;

namespace PMS
{
    public class ParameterDatatypes: Form
    {
        private GroupBox groupBox1;
        private Label lblParam;
        private Button btnTestUpdate;
        private TextBox txtParameter;
        private GroupBox groupBox2;
        private Label label1;
        private ComboBox cmbDatatype;
        private DataGridView dGridDataType;
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Parameter id set once in the constructor and reused by the update check, the save call
        /// and the grid reload.
        /// </summary>
        private string Id =string.Empty;
        /// <summary>
        /// Module that decides which procedures and update method the form uses; only Module.Sign
        /// and Module.Test lead to a save.
        /// </summary>
        private Module moduleStat;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.cmbDatatype = new System.Windows.Forms.ComboBox();
            this.txtParameter = new System.Windows.Forms.TextBox();
            this.lblParam = new System.Windows.Forms.Label();
            this.btnTestUpdate = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.dGridDataType = new System.Windows.Forms.DataGridView();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dGridDataType)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.cmbDatatype);
            this.groupBox1.Controls.Add(this.txtParameter);
            this.groupBox1.Controls.Add(this.lblParam);
            this.groupBox1.Controls.Add(this.btnTestUpdate);
            this.groupBox1.Location = new System.Drawing.Point(2, 2);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(352, 81);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 48);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(59, 13);
            this.label1.TabIndex = 12;
            this.label1.Text = "Data type :";
            // 
            // cmbDatatype
            // 
            this.cmbDatatype.FormattingEnabled = true;
            this.cmbDatatype.Location = new System.Drawing.Point(71, 45);
            this.cmbDatatype.Name = "cmbDatatype";
            this.cmbDatatype.Size = new System.Drawing.Size(198, 21);
            this.cmbDatatype.TabIndex = 2;
            this.cmbDatatype.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.cmbDatatype_KeyPress);
            // 
            // txtParameter
            // 
            this.txtParameter.Location = new System.Drawing.Point(71, 15);
            this.txtParameter.Name = "txtParameter";
            this.txtParameter.Size = new System.Drawing.Size(199, 20);
            this.txtParameter.TabIndex = 1;
            // 
            // lblParam
            // 
            this.lblParam.AutoSize = true;
            this.lblParam.Location = new System.Drawing.Point(4, 18);
            this.lblParam.Name = "lblParam";
            this.lblParam.Size = new System.Drawing.Size(61, 13);
            this.lblParam.TabIndex = 1;
            this.lblParam.Text = "Parameter :";
            // 
            // btnTestUpdate
            // 
            this.btnTestUpdate.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnTestUpdate.Location = new System.Drawing.Point(279, 45);
            this.btnTestUpdate.Name = "btnTestUpdate";
            this.btnTestUpdate.Size = new System.Drawing.Size(67, 23);
            this.btnTestUpdate.TabIndex = 3;
            this.btnTestUpdate.Text = "Update";
            this.btnTestUpdate.UseVisualStyleBackColor = true;
            this.btnTestUpdate.Click += new System.EventHandler(this.btnTestUpdate_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.dGridDataType);
            this.groupBox2.Location = new System.Drawing.Point(3, 84);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(351, 217);
            this.groupBox2.TabIndex = 2;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Data type values";
            // 
            // dGridDataType
            // 
            this.dGridDataType.AllowUserToAddRows = false;
            this.dGridDataType.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dGridDataType.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dGridDataType.Location = new System.Drawing.Point(3, 16);
            this.dGridDataType.Name = "dGridDataType";
            this.dGridDataType.RowHeadersVisible = false;
            this.dGridDataType.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dGridDataType.Size = new System.Drawing.Size(345, 198);
            this.dGridDataType.TabIndex = 1;
            // 
            // ParameterDatatypes
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(357, 305);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "ParameterDatatypes";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Parameter data type";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dGridDataType)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        public ParameterDatatypes(Module module,string parameterId)
		{
            InitializeComponent();
            moduleStat = module;            

            Id = parameterId;
            // Order matters: the data-type list is bound before the parameter is loaded, so the
            // selected value set from the parameter row can match an item.
            loadAllDataTypes();
            loadDataGrid(module, parameterId);
            loadParameter(parameterId);
		}

        /// <summary>
        /// The name and the procedure default to the test variants and switch only for Module.Sign,
        /// so any other module reads test parameters.
        /// </summary>
        private void loadParameter(string parameterId)
        {
            string callProc = "TestParameterUsingParameterId";
            string nameColumn = "TestParameters";
            if (moduleStat == Module.Sign)
            {
                callProc = "SignParameterUsingParameterId";
                nameColumn = "SignParameters";
            }
            DataTable getParameter = PmsData.LoadByItem(callProc, parameterId);
            // An empty result leaves the text box unbound and the combo on "<Select>", so an
            // update then fails the id 0 check.
            if (getParameter.Rows.Count > 0)
            {

                // The text box is bound to the parameter table's column named by nameColumn, so the
                // shown name comes from the first row.
                this.txtParameter.DataBindings.Add("Text", getParameter, nameColumn);
                // Column index 3 of the parameter row is read as the data-type id; it must match a
                // DataTypeId value from the data-type list or nothing is selected.
                cmbDatatype.SelectedValue = getParameter.Rows[0].ItemArray[3].ToString();
            }
        }

        private void loadAllDataTypes()
        {
            // The "Please wait" item is only shown before the first binding; once DataSource is
            // set, Items can no longer be changed directly.
            if (cmbDatatype.DataSource == null)
            {
                cmbDatatype.Items.Add("Please wait");
                cmbDatatype.Text = "Please wait";
                cmbDatatype.Refresh();
            }
            // The placeholder row is appended as id 0 and text "<Select>", which assumes the
            // result's first two columns are the id and the display text.
            DataTable getAllData = PmsData.GetItems("AllDataType");
            // A placeholder row with id 0 is appended so the combo can start on "<Select>"; the
            // update handler rejects id 0 as no choice.
            getAllData.Rows.Add(0, "<Select>");
            cmbDatatype.DataSource = getAllData;
            cmbDatatype.DisplayMember = "DataType";
            cmbDatatype.ValueMember = "DataTypeId";
            // Starting on 0 selects the placeholder row, so a parameter with no stored type still
            // shows a clear prompt.
            cmbDatatype.SelectedValue = 0;
        }

        private void loadDataGrid(Module module, string parameterId)
        {
            string callProc = "TestParameterDataTypeValue";
            // Sign parameters read their values through their own procedure; every other module
            // uses the test procedure.
            if (moduleStat == Module.Sign)  { callProc = "SignParameterDataTypeValue"; }
            DataTable getDTypeData = PmsData.LoadByItem(callProc, parameterId);           
            dGridDataType.DataSource = getDTypeData;
            // Only the first column is widened, to nearly the 345-pixel grid width; any other
            // columns keep their default size.
            dGridDataType.Columns[0].Width = 340;
        }

        private void btnTestUpdate_Click(object sender, EventArgs e)
        {
            string callProc = "CheckPatientParameterId";
            if (moduleStat == Module.Sign) { callProc = "CheckPatientSignParameterId"; }
            // The update goes ahead only when this check returns true; otherwise the parameter is
            // reported as in use by patient records and nothing is saved.
            if (PmsData.IsNew(callProc, Id, string.Empty))
            {
                // A null selection falls through with no message.
                if (cmbDatatype.SelectedValue != null)
                {
                    // Both tests must pass: the "<Select>" row has id 0, so choosing it shows the
                    // EnterAll message and nothing is saved.
                    if (cmbDatatype.SelectedValue.ToString() != "0" && cmbDatatype.Text != string.Empty)
                    {
                        // These two checks are separate, so any module other than Test or Sign
                        // saves nothing and shows no message, though the grid is still reloaded.
                        if (moduleStat == Module.Test)
                        {
                            // The saved name is whatever is in the text box, so edits to the
                            // parameter's name are saved along with the new type.
                            PmsData.UpdateTestParameter(cmbDatatype.SelectedValue.ToString(), txtParameter.Text, Id);
                            MessageBox.Show(PMSMessage.UpdatedSuccessfully, PMSMessage.Title);
                        }

                        if (moduleStat == Module.Sign)
                        {
                            PmsData.UpdateSignParameter(cmbDatatype.SelectedValue.ToString(), txtParameter.Text, Id);
                            MessageBox.Show(PMSMessage.UpdatedSuccessfully, PMSMessage.Title);
                        }

                        // The values grid is reloaded so it shows the values of the newly saved
                        // data type.
                        loadDataGrid(moduleStat, Id);
                    }
                    else
                    {
                        MessageBox.Show(PMSMessage.EnterAll, PMSMessage.Title);
                    }
                }
            }
            else
            {
                // This branch is taken whenever the check procedure does not return true, whatever
                // is selected in the combo.
                MessageBox.Show("This parameter is restricted to change as it is in use by some of the patient’s records.", PMSMessage.Title);
            }
        }

        private void cmbDatatype_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Each typed key is passed with the combo to the shared helper, which gets the key
            // event so it can act on it.
            PmsData.AutoComplete(cmbDatatype, e,true);
        }
    }
}
