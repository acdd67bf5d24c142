/*
 * Shows one patient session's medications, plans, notes or test results in a read-only grid,
 * chosen by the Module passed to the constructor. The constructor sets the title and leaves
 * loading to the Load event, where showGrid fetches rows through PmsData and formats columns by
 * position. For test details, loadTestGrid turns per-parameter values into one row per test.
 * There, a right-click on a numeric column header builds a date/value table and offers a graph.
 * Clicking a cell of a plan, note or medication row opens its editor as a dialog and then reloads
 * the grid.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using PmsBLayer;
using MagicLibrary;

namespace PMS
{
    public class View : Form
    {
        /// <summary>
        /// Decides which data set showGrid loads and which click and paint behaviour applies; it is
        /// set once in the constructor.
        /// </summary>
        private Module moduleState;
        /// <summary>
        /// Holds the medication table last bound; only the Medication branch of showGrid writes it.
        /// </summary>
        private DataTable grdData;
        /// <summary>
        /// Session id passed to every PmsData load; Plan and Note skip loading when it is null or
        /// empty, and loadTestGrid does nothing when it is null.
        /// </summary>
        private string id;
        /// <summary>
        /// Menu shown on a header right-click; its Tag carries the graph data to
        /// contMenuGraph_ItemClicked.
        /// </summary>
        private ContextMenuStrip contMenuGraph;
        private ToolStripMenuItem toolStripMenuItem1;
        private DataGridView gridView;
        /// <summary>
        /// Owns the context menu, so Dispose releases it along with the container.
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// Sets the title from the module; a module matching none of the four checks keeps the
        /// designer title "View". Only TestDetail subscribes the header click, so graphs are never
        /// offered for other modules. testId is captured by the Load delegate and is only read for
        /// TestDetail.
        /// </summary>
        public View(string sessionId, Module module, string testId)
        {
            InitializeComponent();
            
            this.moduleState = module;
            this.id = sessionId;
            
            if (module==Module.Medication)
            {
                this.Text = "Medication";
            }
            if (module== Module.Plan)
            {
                this.Text = "Plan";
            }
            if (module == Module.Note)
            {
                this.Text = "Note";
            }
            if (module==Module.TestDetail)
            {
                this.Text = "Test details";
                gridView.ColumnHeaderMouseClick += new DataGridViewCellMouseEventHandler(gridView_ColumnHeaderMouseClick);
            }
            // On Load: Mono binds a grid again when its handle is made, dropping column settings.
            this.Load += delegate { showGrid(testId); };
        }

        /// <summary>
        /// On a right-click, builds the column's date/value table and shows the menu only when
        /// every non-empty value parses as a number and there are at least three points. Example:
        /// values 4.2, 5.0 and 6.1 give three rows and the menu; 4.2 and 5.0 give two rows and
        /// nothing is shown.
        /// </summary>
        private void gridView_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            Boolean valid=false;
            if (e.Button == MouseButtons.Right)
            {
                using (DataTable dataGraph = GraphDataTable(e.ColumnIndex,out valid))
                {
                    if (valid)
                    {
                        if (dataGraph.Rows.Count > 2)
                        {
                            List<object> gArray = new List<object>();
                            DataGridView grid = sender as DataGridView;
                            // Converts the screen cursor position into grid coordinates so the
                            // menu opens at the cursor.
                            Point location = grid.PointToClient(Control.MousePosition);
                            string fName = gridView.Columns[e.ColumnIndex].HeaderText;
                            gArray.Add(dataGraph);
                            gArray.Add(fName);
                            // Table and header text are stored as a two-item list, which
                            // contMenuGraph_ItemClicked checks by count.
                            contMenuGraph.Tag = gArray;
                            contMenuGraph.Show(gridView, location.X, location.Y);
                        }
                    }
                }
            }

        }

        /// <summary>
        /// Copies grid column 0 as TestDate and the chosen column as Values, skipping null and
        /// empty cells; valid ends false if any kept value fails Double.TryParse. A column holding
        /// 3.5, empty and 4 gives two rows with valid true; 3.5 and "n/a" gives valid false.
        /// </summary>
        private DataTable GraphDataTable(int columnIndex,out Boolean valid)
        {
            valid = true;
            DataTable dataGraph = new DataTable();
            DataColumn dGraph = new DataColumn();

            dGraph.DataType = typeof(System.DateTime);
            dGraph.ColumnName = "TestDate";
            dataGraph.Columns.Add(dGraph);

            dGraph = new DataColumn();

            dGraph.DataType = typeof(string);
            dGraph.ColumnName = "Values";
            dataGraph.Columns.Add(dGraph);


            foreach (DataGridViewRow row in gridView.Rows)
            {
                if (row.Cells[columnIndex].Value != null)
                {
                    if (row.Cells.Count > 0)
                    {
                        DataRow dRow = dataGraph.NewRow();
                        dRow["TestDate"] = row.Cells[0].Value.ToString();
                        if(row.Cells[columnIndex].Value.ToString() != string.Empty)
                        {
                            // Non-short-circuit AND: once false, valid stays false, while every
                            // remaining value is still parsed and copied.
                            valid = valid & Double.TryParse(row.Cells[columnIndex].Value.ToString(), out _);
                            dRow["Values"] = row.Cells[columnIndex].Value.ToString();
                            dataGraph.Rows.Add(dRow);
                        }
                    }
                }
            }
            return dataGraph;
        }

        /// <summary>
        /// Binds the grid for the current module. Columns are hidden and sized by index, so they
        /// depend on the column order each PmsData query returns. Called from Load and again after
        /// an edit dialog closes.
        /// </summary>
        private void showGrid(string testId)
        {
            if(moduleState==Module.Medication )
            {
                // Column 0 stays bound but hidden because gridView_CellClick reads it as the
                // record id, and hidden column 1 is read by gridView_RowPrePaint for the row
                // colour.
                grdData = PmsData.LoadByItem("PatientMedication", id);
                gridView.DataSource = grdData;

                gridView.Columns[0].Visible = false;
                gridView.Columns[1].Visible = false;
                gridView.Columns[5].Visible = false;
                gridView.Columns[8].Visible = false;

                gridView.Columns[2].Width = 150;

                gridView.Columns[6].DefaultCellStyle.WrapMode = DataGridViewTriState.True;
                gridView.Columns[7].DefaultCellStyle.WrapMode = DataGridViewTriState.True;
                gridView.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
                gridView.AutoResizeColumns();
                gridView.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
                gridView.ClearSelection();
            }

            if (moduleState == Module.TestDetail)
            {
                // Without a test id the TestDetail grid stays empty.
                if (testId != null)
                {
                    loadTestGrid(testId);
                }
                
            }

            if (moduleState == Module.Plan)
            {
                try
                {
                    if (id != null)
                    {
                        if (id != string.Empty)
                        {
                            DataTable dataPlan = PmsData.LoadByItem("PlanSessionId", id);
                            gridView.DataSource = dataPlan;

                            gridView.Columns[0].Visible = false;
                            gridView.Columns[3].DefaultCellStyle.ForeColor = Color.Blue;
                            gridView.Columns[1].Width = 70;
                            gridView.Columns[2].Width = 120;
                            gridView.Columns[3].Width = 300;
                            gridView.Columns[3].DefaultCellStyle.WrapMode = DataGridViewTriState.True;
                            gridView.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
                            gridView.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
                            gridView.ClearSelection();
                        }
                    }
                }
                catch (Exception Ex)
                {
                    // A failure while loading or formatting is shown in a message box instead of
                    // leaving the Load or click handler as an exception.
                    MessageBox.Show(Ex.Message, PMSMessage.Title);
                }
            }
            
            if(moduleState == Module.Note)
            {
                try
                {
                    if (id != null)
                    {
                        if (id != string.Empty)
                        {
                            gridView.DataSource = PmsData.LoadByItem("NoteSessionId", id);

                            gridView.Columns[0].Visible = false;
                            gridView.Columns[3].DefaultCellStyle.ForeColor = Color.Blue;
                            gridView.Columns[1].Width = 70;
                            gridView.Columns[2].Width = 120;
                            gridView.Columns[3].Width = 300;
                            gridView.Columns[3].DefaultCellStyle.WrapMode = DataGridViewTriState.True;

                            gridView.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
                            gridView.ClearSelection();
                            gridView.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
                            gridView.ClearSelection();
                        }
                    }
                }
                catch (Exception Ex)
                {
                    MessageBox.Show(Ex.Message, PMSMessage.Title);
                }
             
            }
        }

        /// <summary>
        /// Turns test results into a table with one column per parameter of testId and one row per
        /// TestId value. The first parameter that returns values creates the rows and fills Date,
        /// PatientParamId and TestId from its items 2, 0 and 3. Each value then goes into the row
        /// whose TestId equals its item 3. Example: parameter A returns tests T1 and T2, B returns
        /// T2 only, so row T1 has B empty; a B value for a test A did not return is dropped.
        /// </summary>
        private void loadTestGrid(string testId)
        {
            if (id != null)
            {
                DataTable gridResult = new DataTable();

                bool firstRow = false;
                bool firstInsert = false;

                DataTable tableTest = PmsData.LoadByItem("TestParameter", testId);
                if (tableTest.Rows != null)
                {
                    DataColumn dc = new DataColumn();
                    dc.DataType = typeof(System.DateTime);
                    dc.ColumnName = "Date";
                    dc.Caption = "Date";
                    gridResult.Columns.Add(dc);

                    DataColumn dcp = new DataColumn();
                    dcp.DataType = typeof(string);
                    dcp.ColumnName = "PatientParamId";
                    dcp.Caption = "PatientParamId";
                    gridResult.Columns.Add(dcp);

                    DataColumn dct = new DataColumn();
                    dct.DataType = typeof(string);
                    dct.ColumnName = "TestId";
                    dct.Caption = "TestId";
                    gridResult.Columns.Add(dct);

                    foreach (DataRow dr in tableTest.Rows)
                    {
                        if (dr != null)
                        {
                            // Item 1 of each parameter row names its grid column and item 0 keys
                            // its value lookup; two parameters with the same name would add a
                            // duplicate column name, which DataTable rejects.
                            string param = dr.ItemArray[1].ToString();

                            DataColumn dcV = new DataColumn();
                            dcV.DataType = typeof(string);
                            dcV.ColumnName = param;
                            dcV.Caption = param;
                            gridResult.Columns.Add(dcV);

                            DataTable table = PmsData.LoadItemTwo("LoadParamValue", dr.ItemArray[0].ToString(), id);
                            // Rows are created once, sized to the first non-empty value table;
                            // later parameters never add rows.
                            if (!firstRow)
                            {
                                for (int r = 1; r <= table.Rows.Count; r++)
                                {
                                    DataRow dR1 = gridResult.NewRow();
                                    gridResult.Rows.Add(dR1);
                                    firstRow = true;
                                }
                            }

                            int i = 0;
                            foreach (DataRow drS in table.Rows)
                            {
                                if (i < table.Rows.Count)
                                {
                                    if (!firstInsert)
                                    {
                                        gridResult.Rows[i]["PatientParamId"] = drS.ItemArray[0].ToString();
                                        gridResult.Rows[i]["Date"] = drS.ItemArray[2].ToString();
                                        gridResult.Rows[i]["TestId"] = drS.ItemArray[3].ToString();
                                    }


                                    if (firstRow)
                                    {
                                        int rowNum = getRowPosition(gridResult, drS.ItemArray[3].ToString());
                                        if (rowNum != -1)
                                        {
                                            gridResult.Rows[rowNum][param] = drS.ItemArray[1].ToString();
                                        }
                                        i++;
                                    }
                                }
                                // Once a table's rows are all read, firstInsert turns on so later
                                // parameters no longer overwrite the key columns, and i restarts
                                // at zero.
                                if (i >= table.Rows.Count)
                                {
                                    firstInsert = true;
                                    i = 0;
                                }
                            }
                        }
                    }
                }

                DataView view = gridResult.DefaultView;
                // Newest test first.
                view.Sort = "Date desc";
                this.gridView.DataSource = view;

                // Hides PatientParamId and TestId, leaving Date and the parameter columns visible.
                gridView.Columns[1].Visible = false;
                gridView.Columns[2].Visible = false;
                gridView.ClearSelection();
                
                ExtensionGridView.RemoveEmptyColumns(gridView);
                foreach(DataGridViewColumn column in gridView.Columns)
                {
                    // Header clicks therefore never re-sort the rows, so they stay in the
                    // Date-descending order that GraphDataTable copies.
                    column.SortMode = DataGridViewColumnSortMode.NotSortable;
                }
                
                // With no rows, the Date column is hidden too.
                if (gridResult.Rows.Count==0)
                {
                    gridView.Columns[0].Visible = false;
                }
            }
        }
        /// <summary>
        /// Returns the index of the first row whose TestId text equals testId, or -1. It scans
        /// linearly, so a duplicate TestId always resolves to its earliest row.
        /// </summary>
        private int getRowPosition(DataTable tableTest, string testId)
        {
            int rowIndex = 0;
            foreach (DataRow dr in tableTest.Rows)
            {
                if (tableTest.Rows[rowIndex]["TestId"].ToString() == testId)
                {
                    return rowIndex;
                }
                rowIndex++;
            }
            return -1;
        }

        /// <summary>
        /// Opens the Graph dialog with the table and header text stored in the menu Tag. The match
        /// is on the item text, so renaming the menu item stops graphs from opening.
        /// </summary>
        private void contMenuGraph_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            if (e.ClickedItem.Text== "Generate graph")
            {
                ContextMenuStrip contMenu = sender as ContextMenuStrip;
                List<object> gArray = contMenu.Tag as List<object>;

                if (gArray.Count == 2) 
                {
                    DataTable graphTable = gArray[0] as DataTable;
                    Graph graphForm = new Graph(graphTable, gArray[1].ToString());
                    graphForm.ShowDialog();
                    graphForm.Dispose();
                }
            }
        }

        /// <summary>
        /// Plan and Note rows open the Note editor in edit mode, and Medication rows open the
        /// Medication editor, each keyed by the hidden column 0 value. Clicks on column 0 or on a
        /// header (row -1) are ignored. The grid reloads after the dialog closes so edits show.
        /// </summary>
        private void gridView_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if(moduleState==Module.Plan || moduleState == Module.Note)
            {
                Entry entry = Entry.Edit_Plan;
                if(moduleState == Module.Note)
                {
                    entry = Entry.Edit_Note;
                }

                if (e.ColumnIndex != 0 && e.RowIndex != -1)
                {
                    if(gridView[0, e.RowIndex].Value.ToString()!=null)
                    {
                        using (Note note = new Note(entry, gridView[0, e.RowIndex].Value.ToString()))
                        {
                            note.ShowDialog();
                        }
                        // The argument is only read for TestDetail, so the value passed here does
                        // not change what loads.
                        showGrid(id);
                    }
                }
            }

            if (moduleState == Module.Medication)
            {
                if (e.ColumnIndex != 0 && e.RowIndex != -1)
                {
                    if (gridView[0, e.RowIndex].Value.ToString() != null)
                    {
                        using (Medication medication = new Medication(gridView[0, e.RowIndex].Value.ToString(), Mode.Edit))
                        {
                            medication.ShowDialog();
                        }
                        showGrid(string.Empty);
                    }
                }
            }
        }

        /// <summary>
        /// Colours medication rows by the status text in cell 1: "STOPED" gives pink and "ACTIVE"
        /// gives green; other values keep the default style.
        /// </summary>
        private void gridView_RowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e)
        {
            if(moduleState==Module.Medication)
            {
                DataGridView dv = sender as DataGridView;
                if (dv.Rows[e.RowIndex].Cells[1].Value.ToString() == "STOPED")
                {
                    dv.Rows[e.RowIndex].DefaultCellStyle.BackColor = Color.HotPink;
                }

                if (dv.Rows[e.RowIndex].Cells[1].Value.ToString() == "ACTIVE")
                {
                    dv.Rows[e.RowIndex].DefaultCellStyle.BackColor = Color.LightGreen;
                }
            }
            
        }

        /// <summary>
        /// Subscribed in InitializeComponent before the constructor adds its Load delegate, so this
        /// runs before showGrid binds data; showGrid clears the selection again afterwards.
        /// </summary>
        private void View_Load(object sender, EventArgs e)
        {
            gridView.ClearSelection();
        }

        /// <summary>
        /// Disposing the container also releases the context menu created with it.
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
        /// Sets up a read-only, full-row-select grid that fills the form, with no user adding or
        /// deleting of rows and hidden row headers. Also builds the one-item graph menu and wires
        /// it to contMenuGraph_ItemClicked.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            this.contMenuGraph = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.gridView = new System.Windows.Forms.DataGridView();
            this.contMenuGraph.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridView)).BeginInit();
            this.SuspendLayout();
            // 
            // contMenuGraph
            // 
            this.contMenuGraph.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem1});
            this.contMenuGraph.Name = "contMenuGraph";
            this.contMenuGraph.Size = new System.Drawing.Size(156, 26);
            this.contMenuGraph.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.contMenuGraph_ItemClicked);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(155, 22);
            this.toolStripMenuItem1.Text = "Generate graph";
            // 
            // gridView
            // 
            this.gridView.AllowUserToAddRows = false;
            this.gridView.AllowUserToDeleteRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.gridView.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.gridView.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.SunkenHorizontal;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.gridView.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.gridView.DefaultCellStyle = dataGridViewCellStyle3;
            this.gridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridView.Location = new System.Drawing.Point(0, 0);
            this.gridView.Name = "gridView";
            this.gridView.ReadOnly = true;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle4.NullValue = "Show...";
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.gridView.RowHeadersDefaultCellStyle = dataGridViewCellStyle4;
            this.gridView.RowHeadersVisible = false;
            this.gridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gridView.Size = new System.Drawing.Size(819, 461);
            this.gridView.TabIndex = 3;
            this.gridView.RowPrePaint += new System.Windows.Forms.DataGridViewRowPrePaintEventHandler(this.gridView_RowPrePaint);
            this.gridView.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridView_CellClick);
            // 
            // View
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(819, 461);
            this.Controls.Add(this.gridView);
            this.Name = "View";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "View";
            this.Load += new System.EventHandler(this.View_Load);
            this.contMenuGraph.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridView)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
