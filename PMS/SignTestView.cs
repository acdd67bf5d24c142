/*
 * Builds a form whose input fields are generated at run time from the data-type records of a test
 * or sign. It then saves the entered values as a new patient test, a new patient sign, or an
 * update to an existing patient sign, depending on the module passed in. The constructor reads the
 * session and date from the caller and preloads stored values when updating, and only then builds
 * the fields, so those values are ready as each field is created. On the add click, the parameter
 * list is queried again and the panel's inputs are read in the order they were added. Values and
 * parameter ids are paired by position before each one is written through PmsData, and two flags
 * record whether anything was added or updated.
 */
using PmsBLayer;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace PMS
{
    public class SignTestView : Form
    {
        private System.ComponentModel.IContainer components = null;
        private Button btnCancel;
        private Button btnAdd;
        private GroupBox groupBox1;
        /// <summary>
        /// Parameter ids collected on each add click, keyed 0, 1, 2 and so on in the order the
        /// parameter query returns them; the dictionary is rebuilt on every click.
        /// </summary>
        private Dictionary<int, string> parameterIds = null;
        /// <summary>
        /// Values read from the panel's inputs, keyed by the same running index as parameterIds, so
        /// entry i is saved against parameter i.
        /// </summary>
        private Dictionary<int, string> enteredValues = null;
        /// <summary>
        /// Number of parameter ids collected; it bounds both the save loop and checkDictionary.
        /// </summary>
        private int count = 0;
        /// <summary>
        /// Running key for enteredValues, advanced once for each input control read from the panel.
        /// </summary>
        private int paramCount = 0;
        private string idTest = string.Empty;
        /// <summary>
        /// First item of the caller's test data. Inserts use it as the session; when updating it is
        /// the patient sign id, both for loading stored values and for the record that gets
        /// updated.
        /// </summary>
        private string session = string.Empty;
        /// <summary>
        /// Second item of the caller's test data; passed to the insert calls and shown in the date
        /// picker when updating.
        /// </summary>
        private string testDate = string.Empty;
        /// <summary>
        /// Id of the record the parameter values are attached to: the id returned by the insert
        /// call, or the session itself when updating.
        /// </summary>
        private string patientTestId = string.Empty;
        private bool update = false;
        private bool add = false;
        private CustomPanel pmsPanel;
        private Label lblDate;
        private DateTimePicker dateSign;
        /// <summary>
        /// Stored values of an existing patient sign keyed by parameter id; filled only in
        /// SignUpdate mode, before the fields are built.
        /// </summary>
        private Dictionary<string, string> paramValues;
        private PmsBLayer.Module moduleStat;

        /// <summary>
        /// testData, when given, must hold at least two items. It is used only when both of the
        /// first two are non-empty; otherwise session and testDate stay empty and a later save
        /// stops with "Invalid Session".
        /// </summary>
        public SignTestView(PmsBLayer.Module module, string testId, List<string> testData, string title)
        {
            InitializeComponent();
            this.Text = "Add " + title.ToLower();
            moduleStat = module;
            if (testData != null)
            {
                if (!string.IsNullOrEmpty(testData[0]) && !string.IsNullOrEmpty(testData[1]))
                {
                    session = testData[0];
                    testDate = testData[1];
                }
            }
            idTest = testId;
            // For editing patient signs
            if (module == Module.SignUpdate)
            {
                lblDate.Visible = true;
                dateSign.Visible = true;
                dateSign.Text = testDate;
                btnAdd.Text = "Update";
                // Stored values must be loaded before loadTestControls runs, because each field
                // reads paramValues as it is created.
                loadParameterValues(session);
            }
            loadTestControls(testId);
        }

        /// <summary>
        /// Each row gives a parameter id in its first column and the stored value in its second.
        /// Rows with an empty id are skipped, and a repeated id makes Dictionary.Add throw. An
        /// empty result leaves the dictionary empty, so every field starts blank.
        /// </summary>
        private void loadParameterValues(string patientSignId)
        {
            paramValues = new Dictionary<string, string>();
            DataTable dt = PmsData.LoadByItem("LoadParameterValues", patientSignId);
            if (dt.Rows.Count > 0)
            {
                foreach (DataRow dr in dt.Rows)
                {
                    if (!string.IsNullOrEmpty(dr.ItemArray[0].ToString()))
                    {
                        paramValues.Add(dr.ItemArray[0].ToString(), dr.ItemArray[1].ToString());
                    }
                }
            }
        }

        #region Properties
        /// <summary>
        /// This flag to notify other instances that this instance has updated record
        /// </summary>
        public bool IsUpdate
        {
            // Set true only by btnAdd_Click after an update write, and reset at the start of each
            // click.
            get { return update; }
            set { update = value; }
        }

        /// <summary>
        /// This flag to notify other instances that this instance has added record
        /// </summary>
        public bool IsAdded
        {
            // Set true only by btnAdd_Click after an insert write, and reset at the start of each
            // click.
            get { return add; }
            set { add = value; }
        }
        #endregion

        /// <summary>
        /// Releases the designer component container before the base form cleanup.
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
        /// Lays out the fixed part of the form: the two buttons and a scrolling panel whose top row
        /// holds the date label and picker, hidden until SignUpdate shows them. Generated fields
        /// are later added to this same panel, below that row.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnAdd = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.pmsPanel = new PMS.CustomPanel();
            this.dateSign = new System.Windows.Forms.DateTimePicker();
            this.lblDate = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            this.pmsPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancel.Location = new System.Drawing.Point(408, 529);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Close";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnAdd
            // 
            this.btnAdd.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btnAdd.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAdd.Location = new System.Drawing.Point(320, 529);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(75, 23);
            this.btnAdd.TabIndex = 0;
            this.btnAdd.Text = "Add";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.pmsPanel);
            this.groupBox1.Location = new System.Drawing.Point(3, 7);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(484, 514);
            this.groupBox1.TabIndex = 22;
            this.groupBox1.TabStop = false;
            // 
            // pmsPanel
            // 
            this.pmsPanel.AutoScroll = true;
            this.pmsPanel.Controls.Add(this.dateSign);
            this.pmsPanel.Controls.Add(this.lblDate);
            this.pmsPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pmsPanel.Location = new System.Drawing.Point(3, 16);
            this.pmsPanel.Name = "pmsPanel";
            this.pmsPanel.Size = new System.Drawing.Size(478, 495);
            this.pmsPanel.TabIndex = 0;
            // 
            // dateSign
            // 
            this.dateSign.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dateSign.Location = new System.Drawing.Point(245, 3);
            this.dateSign.Name = "dateSign";
            this.dateSign.Size = new System.Drawing.Size(163, 20);
            this.dateSign.TabIndex = 1;
            this.dateSign.Visible = false;
            // 
            // lblDate
            // 
            this.lblDate.AutoSize = true;
            this.lblDate.Location = new System.Drawing.Point(10, 7);
            this.lblDate.Name = "lblDate";
            this.lblDate.Size = new System.Drawing.Size(36, 13);
            this.lblDate.TabIndex = 0;
            this.lblDate.Text = "Date :";
            this.lblDate.Visible = false;
            // 
            // SignTestView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(494, 560);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnAdd);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.Name = "SignTestView";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Add";
            this.groupBox1.ResumeLayout(false);
            this.pmsPanel.ResumeLayout(false);
            this.pmsPanel.PerformLayout();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Load controls by id
        /// </summary>
        /// <param name="id">id of a test data</param>
        private void loadTestControls(string id)
        {
            // Running y offsets for inputs and labels; each new control sits 26 pixels below the
            // one before. The first input lands at 27 and its label at 30, just under the date
            // row, and the 3-pixel lead lines the label text up with the input.
            int textPoint = 1;
            int labelPoint = 4;
            // Test procedures are the default; the sign modes switch to the sign equivalents
            // below.
            string procDataType = "CheckTestDataTypeTest";
            string procParamDataType = "TestParameterWithDataType";

            if (!string.IsNullOrEmpty(id))
            {
                if (moduleStat == Module.Sign || moduleStat == Module.SignUpdate)
                {
                    procDataType = "CheckTestDataTypeSign";
                    procParamDataType = "SignParameterWithDataType";
                }

                // The first column of the first row either holds "NoDataType" or a data type id.
                // "NoDataType" means the item has several parameters, each with its own data type.
                // Otherwise it is the item's single data type id, with the label text in the
                // second column.
                DataTable checkData = PmsData.LoadByItem(procDataType, id);
                if (checkData.Rows.Count > 0)
                {
                    if (checkData.Rows[0].ItemArray[0].ToString() == "NoDataType")
                    {
                        // Each parameter row is read as an id in the first column (the key into
                        // paramValues), a display name in the second, and a data type id in the
                        // third.
                        DataTable paramDataType = PmsData.LoadByItem(procParamDataType, id);
                        if (paramDataType.Rows.Count > 0)
                        {
                            foreach (DataRow dr in paramDataType.Rows)
                            {
                                // The data type row carries its id in the first column and its
                                // kind name in the second.
                                DataTable data = PmsData.LoadByItem("FindDataType", dr.ItemArray[2].ToString());

                                if (data.Rows != null)
                                {
                                    if (data.Rows.Count > 0)
                                    {
                                        // Kind names are matched exactly and case-sensitively; a
                                        // kind other than the four handled here gets no text
                                        // input, only a combo if the type has listed values.
                                        if (data.Rows[0].ItemArray[1].ToString() == "String" || data.Rows[0].ItemArray[1].ToString() == "Text")
                                        {
                                            TextBox txt = new TextBox();
                                            txt.AutoSize = true;
                                            txt.MaxLength = 30;
                                            txt.Location = new System.Drawing.Point(245, textPoint + 26);
                                            txt.Name = "check" + dr.ItemArray[2].ToString();
                                            txt.Size = new System.Drawing.Size(163, 20);
                                            txt.TabIndex = 1;
                                            txt.Text = "";
                                            // For editing patient signs
                                            if (moduleStat == Module.SignUpdate)
                                            {
                                                string value;
                                                // TryGetValue leaves value null for a parameter with
                                                // no stored value, and a TextBox shows null text as
                                                // empty.
                                                paramValues.TryGetValue(dr.ItemArray[0].ToString(), out value);
                                                txt.Text = value;
                                            }

                                            txt.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Right;
                                            pmsPanel.Controls.Add(txt);

                                            Label lbl = new Label();
                                            lbl.AutoSize = true;
                                            lbl.Location = new System.Drawing.Point(10, labelPoint + 26);
                                            lbl.Name = "label" + dr.ItemArray[1].ToString();
                                            lbl.Size = new System.Drawing.Size(35, 13);
                                            lbl.TabIndex = 2;
                                            lbl.Text = dr.ItemArray[1].ToString() + " :";
                                            pmsPanel.Controls.Add(lbl);

                                            // Both offsets move together, so each later control
                                            // starts on a fresh row.
                                            textPoint += 26;
                                            labelPoint += 26;
                                        }

                                        // Numeric and Integer kinds use the numeric box, whose
                                        // NumericText is what btnAdd_Click reads back; its Tag
                                        // keeps the data type id.
                                        if (data.Rows[0].ItemArray[1].ToString() == "Numeric" || data.Rows[0].ItemArray[1].ToString() == "Integer")
                                        {
                                            PmsControls.PMSNumericTextBox txt = new PmsControls.PMSNumericTextBox();
                                            txt.AutoSize = true;
                                            txt.MaxLength = 30;
                                            txt.Location = new System.Drawing.Point(245, textPoint + 26);
                                            txt.Name = "txtNumeric";
                                            txt.Tag = dr.ItemArray[2].ToString();
                                            txt.TabIndex = 1;
                                            txt.NumericText = "";
                                            // For editing patient signs
                                            if (moduleStat == Module.SignUpdate)
                                            {
                                                string value;
                                                paramValues.TryGetValue(dr.ItemArray[0].ToString(), out value);
                                                txt.NumericText = value;
                                            }

                                            txt.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Right;
                                            pmsPanel.Controls.Add(txt);

                                            Label lbl = new Label();
                                            lbl.AutoSize = true;
                                            lbl.Location = new System.Drawing.Point(10, labelPoint + 26);
                                            lbl.Name = "label" + dr.ItemArray[1].ToString();
                                            lbl.Size = new System.Drawing.Size(35, 13);
                                            lbl.TabIndex = 2;
                                            lbl.Text = dr.ItemArray[1].ToString() + " :";
                                            pmsPanel.Controls.Add(lbl);

                                            textPoint += 26;
                                            labelPoint += 26;
                                        }

                                        // This lookup runs for every kind. A data type with listed
                                        // values therefore also gets a combo box one row lower,
                                        // and that combo is read back as an input when saving.
                                        DataTable dataType = PmsData.LoadByItem("DataTypeValue", data.Rows[0].ItemArray[0].ToString());
                                        if (dataType.Rows != null)
                                        {
                                            if (dataType.Rows.Count > 0)
                                            {
                                                ComboBox cmb = new ComboBox();
                                                cmb.AutoSize = true;
                                                cmb.Location = new System.Drawing.Point(245, textPoint + 26);
                                                cmb.Name = "check" + dr.ItemArray[1].ToString();
                                                cmb.Tag = dr.ItemArray[2].ToString();
                                                cmb.Size = new System.Drawing.Size(163, 20);
                                                cmb.TabIndex = 1;
                                                cmb.Text = "";
                                                cmb.DropDownStyle = ComboBoxStyle.DropDownList;
                                                cmb.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Right;
                                                // The combo is added to the panel before binding, so
                                                // it gets the panel's BindingContext, and the bound
                                                // items and SelectedValue take effect at once.
                                                pmsPanel.Controls.Add(cmb);

                                                // The placeholder row is appended after the real
                                                // values, so it shows last. Setting SelectedValue to
                                                // 0 below selects it, which relies on no real value
                                                // having id 0; btnAdd_Click treats a selected value
                                                // of 0 as no entry.
                                                dataType.Rows.Add(new object[] { 0, 0, "<Select>" });

                                                cmb.DataSource = dataType;
                                                cmb.DisplayMember = "Values";
                                                cmb.ValueMember = "DataTypeValueId";
                                                // The placeholder must be selected before the stored
                                                // text is applied, so a value that is not in the
                                                // list, or no stored value, stays on "<Select>".
                                                cmb.SelectedValue = 0;

                                                // For editing patient signs
                                                if (moduleStat == Module.SignUpdate)
                                                {
                                                    string value;
                                                    paramValues.TryGetValue(dr.ItemArray[0].ToString(), out value);
                                                    cmb.Text = value ?? string.Empty;
                                                }

                                                Label lbl = new Label();
                                                lbl.AutoSize = true;
                                                lbl.Location = new System.Drawing.Point(10, labelPoint + 26);
                                                lbl.Name = "label" + dr.ItemArray[1].ToString();
                                                lbl.Size = new System.Drawing.Size(35, 13);
                                                lbl.TabIndex = 2;
                                                lbl.Text = dr.ItemArray[1].ToString() + " :";
                                                pmsPanel.Controls.Add(lbl);

                                                textPoint += 26;
                                                labelPoint += 26;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        // Single-type layout: one label from the second column of the first row,
                        // then one input chosen as in the per-parameter branch. Nothing is
                        // prefilled here, even when updating.
                        string dataTypeId = checkData.Rows[0].ItemArray[0].ToString();
                        if (!string.IsNullOrEmpty(dataTypeId))
                        {
                            Label lbl = new Label();
                            lbl.AutoSize = true;
                            lbl.Location = new System.Drawing.Point(10, labelPoint + 26);
                            lbl.Name = "label" + checkData.Rows[0].ItemArray[0].ToString();
                            lbl.Size = new System.Drawing.Size(35, 13);
                            lbl.TabIndex = 2;
                            lbl.Text = checkData.Rows[0].ItemArray[1].ToString() + " :";
                            pmsPanel.Controls.Add(lbl);

                            DataTable data = PmsData.LoadByItem("FindDataType", dataTypeId);
                            if (data.Rows != null)
                            {
                                if (data.Rows.Count > 0)
                                {
                                    if (data.Rows[0].ItemArray[1].ToString() == "String" || data.Rows[0].ItemArray[1].ToString() == "Text")
                                    {
                                        TextBox txt = new TextBox();
                                        txt.AutoSize = true;
                                        txt.MaxLength = 30;
                                        txt.Location = new System.Drawing.Point(245, textPoint + 26);
                                        // These controls get fixed names; saving finds inputs only
                                        // by their type name, so the names play no part.
                                        txt.Name = "txt";
                                        txt.Size = new System.Drawing.Size(163, 20);
                                        txt.TabIndex = 1;
                                        txt.Text = "";
                                        txt.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Right;
                                        pmsPanel.Controls.Add(txt);
                                        textPoint += 26;
                                        labelPoint += 26;
                                    }

                                    if (data.Rows[0].ItemArray[1].ToString() == "Numeric" || data.Rows[0].ItemArray[1].ToString() == "Integer")
                                    {
                                        PmsControls.PMSNumericTextBox txt = new PmsControls.PMSNumericTextBox();
                                        txt.AutoSize = true;
                                        txt.MaxLength = 30;
                                        txt.Location = new System.Drawing.Point(245, textPoint + 26);
                                        txt.Name = "txtNumeric";
                                        txt.TabIndex = 1;
                                        txt.NumericText = "";
                                        txt.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Right;
                                        pmsPanel.Controls.Add(txt);
                                        textPoint += 26;
                                        labelPoint += 26;
                                    }

                                    DataTable dataType = PmsData.LoadByItem("DataTypeValue", data.Rows[0].ItemArray[0].ToString());
                                    if (dataType.Rows != null)
                                    {
                                        if (dataType.Rows.Count > 0)
                                        {
                                            ComboBox cmb = new ComboBox();
                                            cmb.AutoSize = true;
                                            cmb.Location = new System.Drawing.Point(245, textPoint + 26);
                                            cmb.Name = "check";
                                            cmb.Size = new System.Drawing.Size(163, 20);
                                            cmb.TabIndex = 1;
                                            cmb.Text = "";
                                            cmb.DropDownStyle = ComboBoxStyle.DropDownList;
                                            cmb.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Right;
                                            pmsPanel.Controls.Add(cmb);
                                            // Same placeholder handling as in the per-parameter
                                            // branch: appended last, then selected through value
                                            // 0.
                                            dataType.Rows.Add(new object[] { 0, 0, "<Select>" });

                                            cmb.DataSource = dataType;
                                            cmb.DisplayMember = "Values";
                                            cmb.ValueMember = "DataTypeValueId";
                                            cmb.SelectedValue = 0;
                                            textPoint += 26;
                                            labelPoint += 26;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Get textbox values from control panel when click on add button
        /// </summary>
        /// <param name="sender">Add button sender</param>
        /// <param name="e">Add button click</param>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            // Flags and counters are reset, so a second click starts from zero and the caller
            // never sees a result left from an earlier click.
            IsAdded = false;
            IsUpdate = false;
            count = 0;
            paramCount = 0;
            parameterIds = new Dictionary<int, string>();
            if (idTest != null)
            {
                if (parameterIds != null)
                {
                    // For Test, Sign and SignUpdate the procedure pair matches the one
                    // loadTestControls used, so the parameter rows come back in the order the
                    // fields were built.
                    string procDataType = "CheckTestDataTypeTest";
                    string procParamDataType = "TestParameterWithDataType";
                    if (moduleStat == Module.Sign || moduleStat == Module.Sport || moduleStat == Module.SignUpdate)
                    {
                        procDataType = "CheckTestDataTypeSign";
                        procParamDataType = "SignParameterWithDataType";
                    }
                    DataTable checkData = PmsData.LoadByItem(procDataType, idTest);
                    if (checkData.Rows.Count > 0)
                    {
                        // Only the per-parameter layout yields parameter ids; for a single-type
                        // item count stays 0.
                        if (checkData.Rows[0].ItemArray[0].ToString() == "NoDataType")
                        {
                            DataTable paramDataType = PmsData.LoadByItem(procParamDataType, idTest);
                            if (paramDataType.Rows.Count > 0)
                            {
                                foreach (DataRow dr in paramDataType.Rows)
                                {
                                    // One empty parameter id aborts the whole save before anything
                                    // is written.
                                    if (!string.IsNullOrEmpty(dr.ItemArray[0].ToString()))
                                    {
                                        parameterIds.Add(count, dr.ItemArray[0].ToString());
                                        count++;
                                    }
                                    else
                                    {
                                        MessageBox.Show("Problems in saving ", PMSMessage.Title);
                                        parameterIds.Clear();
                                        return;
                                    }
                                }
                            }
                        }
                    }
                }
            }

            enteredValues = new Dictionary<int, string>();

            // Panel controls are walked in the order they were added, which is the order the
            // fields were built. Labels and the date picker match none of the type names below and
            // are skipped.
            foreach (Control cntrl in pmsPanel.Controls)
            {
                // GetType().Name must match exactly, so a subclass of these controls would not be
                // read.
                if (cntrl.GetType().Name == "TextBox")
                {
                    TextBox tb = cntrl as TextBox;
                    tb.MaxLength = 30;
                    enteredValues.Add(paramCount, tb.Text);
                    paramCount++;
                }

                if (cntrl.GetType().Name == "PMSNumericTextBox")
                {
                    PmsControls.PMSNumericTextBox tb = cntrl as PmsControls.PMSNumericTextBox;
                    tb.MaxLength = 30;
                    enteredValues.Add(paramCount, tb.NumericText);
                    paramCount++;
                }

                if (cntrl.GetType().Name == "ComboBox")
                {
                    ComboBox cmb = cntrl as ComboBox;
                    // A selected value of 0 is the placeholder row and is stored as an empty
                    // string.
                    if (cmb.SelectedValue.ToString() != "0")
                    {
                        enteredValues.Add(paramCount, cmb.Text);
                    }
                    else
                    {
                        enteredValues.Add(paramCount, string.Empty);
                    }
                    paramCount++;
                }
            }

            // At least one non-empty value among the first count entries is required; otherwise
            // the form closes without writing anything.
            if (!checkDictionary())
            {
                MessageBox.Show("Please enter values", PMSMessage.Title);
                this.Close();
            }
            else
            {
                // All three identifiers must be non-empty; otherwise nothing is written and the
                // form stays open.
                if (session != string.Empty && testDate != string.Empty && idTest != string.Empty)
                {
                    // if test
                    if (moduleStat == Module.Test)
                    {
                        patientTestId = PmsData.InsertPatientTestInfo(session, testDate, idTest);
                    }

                    // if sign
                    if (moduleStat == Module.Sign)
                    {
                        patientTestId = PmsData.InsertPatientSignInfo(session, testDate, idTest);
                    }

                    // For editing patient signs
                    if (moduleStat == Module.SignUpdate)
                    {
                        // Updates the sign's own record with the date chosen in the picker;
                        // session serves as the patient sign id.
                        PmsData.UpdatePatientSign("Sign", session, string.Empty, dateSign.Text, string.Empty);
                        patientTestId = session;
                    }                    
                }
                else
                {
                    MessageBox.Show("Invalid Session", PMSMessage.Title);
                    return;
                }

                // enteredValues[i] and parameterIds[i] are paired by position. This relies on the
                // panel holding exactly one input per parameter row, in row order.
                for (int i = 0; i < count; i++)
                {
                    // If the insert returned an empty id, no parameter is written and neither flag
                    // is set.
                    if (patientTestId != string.Empty)
                    {
                        string table = "PatientTestParameter";

                        if (moduleStat == Module.SignUpdate || moduleStat == Module.Sign)
                        {
                            table = "PatientSignParameter";
                            
                        }

                        // For editing patient signs
                        if (moduleStat == Module.SignUpdate)
                        {
                            // Writes one value per parameter to the existing sign, keyed by
                            // session and parameter id. Empty values are written too, since the
                            // earlier check needs only one non-empty entry.
                            PmsData.UpdatePatientSign("Parameter", session, enteredValues[i], string.Empty, parameterIds[i]);
                            IsUpdate = true;
                        }

                        // if test and sign
                        if (moduleStat == Module.Sign || moduleStat == Module.Test)
                        {
                            // Inserts one row per parameter into the chosen table, linked to the
                            // new record's id.
                            PmsData.InsertSignAndTest(table, patientTestId, parameterIds[i], enteredValues[i]);
                            IsAdded = true;
                        }
                    }
                }

                // Each flag is true only if at least one parameter was written during this click.
                if (IsAdded)
                    MessageBox.Show(PMSMessage.AddedSuccessfully, PMSMessage.Title);

                if (IsUpdate)
                    MessageBox.Show(PMSMessage.UpdatedSuccessfully, PMSMessage.Title);

                this.Close();
            }
        }

        /// <summary>
        /// Check value is there in specified key and value
        /// to avoid null insert to db
        /// </summary>
        /// <returns></returns>
        private bool checkDictionary()
        {
            // Looks only at keys 0 to count-1, the positions that will be saved, so with count 0
            // it returns false. For example, values {"", "37"} with count 2 return true at i = 1.
            for (int i = 0; i < count; i++)
            {
                if (enteredValues[i] != string.Empty)
                {
                    return true;
                }
            }

            return false;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Closes without saving; IsAdded and IsUpdate keep whatever the last add click set,
            // and both are false if none was made.
            this.Close();
        }
    }
}
