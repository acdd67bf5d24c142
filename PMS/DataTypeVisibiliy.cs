/*
 * Lists every parameter from PmsData.GetParam in a read-only grid whose first two columns are
 * hidden. Double-clicking a row parses column 0 into a Module and passes it, with the column 1 id,
 * to a modal ParameterDatatypes dialog.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using PmsBLayer;

namespace PMS
{
    /// <summary>
    /// Every test and sign parameter with its data type and values; double-clicking one opens it
    /// to choose another data type.
    /// </summary>
    public class DataTypeVisibiliy : Form
    {
        private GroupBox gbHeader;
        private Label lblHeader;
        private DataGridView dGridParam;

        public DataTypeVisibiliy()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.gbHeader = new GroupBox();
            this.lblHeader = new Label();
            this.dGridParam = new DataGridView();
            this.gbHeader.SuspendLayout();
            ((ISupportInitialize)(this.dGridParam)).BeginInit();
            this.SuspendLayout();
            // 
            // gbHeader
            // 
            this.gbHeader.BackColor = Color.White;
            this.gbHeader.Controls.Add(this.lblHeader);
            this.gbHeader.Location = new Point(-3, -8);
            this.gbHeader.Name = "gbHeader";
            this.gbHeader.Size = new Size(700, 70);
            this.gbHeader.TabStop = false;
            // 
            // lblHeader
            // 
            this.lblHeader.AutoSize = true;
            this.lblHeader.Font = new Font("Microsoft Sans Serif", 15.75F, FontStyle.Bold);
            this.lblHeader.Location = new Point(15, 28);
            this.lblHeader.Name = "lblHeader";
            this.lblHeader.Text = "Parameter data types";
            // 
            // dGridParam
            // 
            this.dGridParam.AllowUserToAddRows = false;
            this.dGridParam.AllowUserToDeleteRows = false;
            this.dGridParam.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.dGridParam.Location = new Point(12, 72);
            this.dGridParam.Name = "dGridParam";
            this.dGridParam.ReadOnly = true;
            this.dGridParam.RowHeadersVisible = false;
            this.dGridParam.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dGridParam.Size = new Size(670, 380);
            this.dGridParam.TabIndex = 0;
            this.dGridParam.CellDoubleClick += new DataGridViewCellEventHandler(this.dGridParam_CellDoubleClick);
            // 
            // DataTypeVisibiliy
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(694, 464);
            this.Controls.Add(this.gbHeader);
            this.Controls.Add(this.dGridParam);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "DataTypeVisibiliy";
            this.Load += new EventHandler(this.DataTypeVisibiliy_Load);
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Choose data type";
            this.gbHeader.ResumeLayout(false);
            this.gbHeader.PerformLayout();
            ((ISupportInitialize)(this.dGridParam)).EndInit();
            this.ResumeLayout(false);
        }

        private void DataTypeVisibiliy_Load(object sender, EventArgs e)
        {
            // Bound once shown: Mono makes a grid's columns anew when the form is shown.
            loadGrid();
        }

        private void loadGrid()
        {
            // Columns 0 and 1 are the module (Test or Sign) and the parameter id.
            dGridParam.DataSource = PmsData.GetParam();
            dGridParam.Columns[0].Visible = false;
            dGridParam.Columns[1].Visible = false;
        }

        private void dGridParam_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // RowIndex is -1 for a double-click on the column header, so header clicks open
            // nothing.
            if (e.RowIndex != -1)
            {
                Module module = (Module)Enum.Parse(typeof(Module), dGridParam[0, e.RowIndex].Value.ToString());
                new ParameterDatatypes(module, dGridParam[1, e.RowIndex].Value.ToString()).ShowDialog();
                // The dialog is modal, so this rebind runs only after it closes and shows any data
                // type it changed.
                loadGrid();
            }
        }
    }
}
