/*
 * Adds or edits one dated note or plan. The constructor picks the mode from Entry: the title is
 * set from plan versus note, and the edit modes prefill the date and text from the row found by
 * id. Saving requires non-empty text, formats the date as text, then inserts or updates with the
 * signed-in account's id and closes the form.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using PmsBLayer;

namespace PMS
{
    /// <summary>
    /// A note or a plan by the signed-in doctor. Entry.Note and Entry.Plan add one to the session
    /// id; Entry.Edit_Note and Entry.Edit_Plan (from View) change the row with that id.
    /// </summary>
    public class Note : Form
    {
        private Label lblDate;
        private DateTimePicker dateNote;
        private TextBox txtNote;
        private Button btnSave;
        private Button btnClose;

        private Entry entry;
        private string id;

        public Note(Entry entry, string id)
        {
            InitializeComponent();
            this.entry = entry;
            this.id = id;
            // True for both Plan and Edit_Plan, so the title matches whether adding or editing.
            bool plan = entry == Entry.Plan || entry == Entry.Edit_Plan;
            this.Text = plan ? "Plan" : "Note";
            if (entry == Entry.Edit_Note || entry == Entry.Edit_Plan)
            {
                btnSave.Text = "Update";
                DataTable dt = PmsData.LoadByItem("NoteId", id);
                // With no matching row the fields keep their defaults, but the button still reads
                // Update.
                if (dt.Rows.Count > 0)
                {
                    // A null date leaves the picker on its current value instead of failing the
                    // cast.
                    if (dt.Rows[0]["NoteDate"] != DBNull.Value)
                        dateNote.Value = (DateTime)dt.Rows[0]["NoteDate"];
                    txtNote.Text = dt.Rows[0]["Note"].ToString();
                }
            }
        }

        private void InitializeComponent()
        {
            this.lblDate = new Label();
            this.dateNote = new DateTimePicker();
            this.txtNote = new TextBox();
            this.btnSave = new Button();
            this.btnClose = new Button();
            this.SuspendLayout();
            // 
            // lblDate
            // 
            this.lblDate.AutoSize = true;
            this.lblDate.Location = new Point(12, 15);
            this.lblDate.Name = "lblDate";
            this.lblDate.Text = "Date :";
            // 
            // dateNote
            // 
            this.dateNote.Location = new Point(60, 12);
            this.dateNote.Name = "dateNote";
            this.dateNote.Size = new Size(200, 20);
            this.dateNote.TabIndex = 0;
            // 
            // txtNote
            // 
            this.txtNote.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.txtNote.Location = new Point(12, 42);
            this.txtNote.MaxLength = 4000;
            this.txtNote.Multiline = true;
            this.txtNote.Name = "txtNote";
            this.txtNote.ScrollBars = ScrollBars.Vertical;
            this.txtNote.Size = new Size(400, 200);
            this.txtNote.TabIndex = 1;
            // 
            // btnSave
            // 
            this.btnSave.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnSave.FlatStyle = FlatStyle.Flat;
            this.btnSave.Location = new Point(256, 252);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new Size(75, 23);
            this.btnSave.TabIndex = 2;
            this.btnSave.Text = "Add";
            this.btnSave.Click += new EventHandler(this.btnSave_Click);
            // 
            // btnClose
            // 
            this.btnClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnClose.FlatStyle = FlatStyle.Flat;
            this.btnClose.Location = new Point(337, 252);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new Size(75, 23);
            this.btnClose.TabIndex = 3;
            this.btnClose.Text = "Close";
            this.btnClose.Click += new EventHandler(this.btnClose_Click);
            // 
            // Note
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(424, 287);
            this.Controls.Add(this.lblDate);
            this.Controls.Add(this.dateNote);
            this.Controls.Add(this.txtNote);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnClose);
            this.Name = "Note";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Note";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            if (txtNote.Text.Trim() == string.Empty)
            {
                MessageBox.Show(PMSMessage.EnterAll, PMSMessage.Title);
                return;
            }
            // Two-digit day, full month name and four-digit year, separated by slashes. The month
            // name follows the current culture because no format provider is given.
            string date = string.Format("{0:dd/MMMM/yyyy}", dateNote.Value);
            if (entry == Entry.Note || entry == Entry.Plan)
            {
                // entry.ToString() passes the enum member's name, "Note" or "Plan".
                PmsData.InsertEntry(entry.ToString(), id, date, AccountData.GetInstance().Id, txtNote.Text.Trim());
                MessageBox.Show(PMSMessage.AddedSuccessfully, PMSMessage.Title);
            }
            else
            {
                // Here id is the existing row's id, and entry is Edit_Note or Edit_Plan.
                PmsData.UpdateEntry(entry.ToString(), id, date, AccountData.GetInstance().Id, txtNote.Text.Trim());
                MessageBox.Show(PMSMessage.UpdatedSuccessfully, PMSMessage.Title);
            }
            this.Close();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
