// Stand-in for Crownwood.Magic.Controls.TabControl (a tab control library that no registry
// serves), built on the Windows Forms TabControl with only the members PMS calls.
namespace Crownwood.Magic.Controls
{
    using System;
    using System.Windows.Forms;

    public class TabControl : UserControl
    {
        public enum VisualAppearance { MultiDocument, MultiForm, MultiBox }
        public enum HideTabsModes { ShowAlways, HideAlways, HideUsingLogic, HideWithoutMouse }

        private readonly System.Windows.Forms.TabControl tabs = new System.Windows.Forms.TabControl();
        private readonly Button btnClose = new Button();

        public event EventHandler ClosePressed;
        public event EventHandler SelectionChanged;

        public TabControl()
        {
            TabPages = new TabPageCollection(tabs);
            tabs.Dock = DockStyle.Fill;
            tabs.SelectedIndexChanged += delegate { SelectionChanged?.Invoke(this, EventArgs.Empty); };
            btnClose.Text = "x";
            btnClose.Size = new System.Drawing.Size(20, 20);
            btnClose.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnClose.Visible = false;
            btnClose.Click += delegate { ClosePressed?.Invoke(this, EventArgs.Empty); };
            Controls.Add(btnClose);
            Controls.Add(tabs);
        }

        public TabPageCollection TabPages { get; private set; }

        /// <summary>
        /// Appearance and HideTabsMode are only stored in this stub and change nothing on screen,
        /// unlike the Crownwood control, which draws and hides its tabs by them.
        /// </summary>
        public VisualAppearance Appearance { get; set; }

        public HideTabsModes HideTabsMode { get; set; }

        public bool PositionTop
        {
            get { return tabs.Alignment == TabAlignment.Top; }
            set { tabs.Alignment = value ? TabAlignment.Top : TabAlignment.Bottom; }
        }

        public bool ShowClose
        {
            get { return btnClose.Visible; }
            set
            {
                btnClose.Location = new System.Drawing.Point(Width - btnClose.Width - 2, 0);
                btnClose.Visible = value;
                btnClose.BringToFront();
            }
        }

        public TabPage SelectedTab
        {
            get { return tabs.SelectedTab as TabPage; }
            set { tabs.SelectedTab = value; }
        }

        public class TabPageCollection
        {
            private readonly System.Windows.Forms.TabControl tabs;

            internal TabPageCollection(System.Windows.Forms.TabControl tabs)
            {
                this.tabs = tabs;
            }

            public int Count
            {
                get { return tabs.TabPages.Count; }
            }

            public TabPage this[int index]
            {
                get { return (TabPage)tabs.TabPages[index]; }
            }

            public void Add(TabPage page)
            {
                tabs.TabPages.Add(page);
            }

            public void Remove(TabPage page)
            {
                tabs.TabPages.Remove(page);
                // Mono leaves hidden the page that is selected in the removed page's place.
                if (tabs.SelectedTab != null)
                {
                    tabs.SelectedTab.Show();
                }
            }
        }
    }

    public class TabPage : System.Windows.Forms.TabPage
    {
        public TabPage()
        {
        }

        public TabPage(string title)
        {
            Title = title;
        }

        public string Title
        {
            get { return Text; }
            set { Text = value; }
        }

        public bool Selected
        {
            get { return Parent is System.Windows.Forms.TabControl && ((System.Windows.Forms.TabControl)Parent).SelectedTab == this; }
            set
            {
                if (value && Parent is System.Windows.Forms.TabControl)
                {
                    ((System.Windows.Forms.TabControl)Parent).SelectedTab = this;
                }
            }
        }
    }
}
