/*
 * Plots numeric test values against their dates on a custom-painted form. The constructor sorts
 * the table by TestDate and keeps only rows whose Values parse as double, filling two parallel
 * lists. OnPaint scales both lists into a margin-bounded rectangle on every repaint, and OnResize
 * forces that repaint.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace PMS
{
    /// <summary>
    /// Draws a test parameter's Values against their TestDate (View's test details): a line through
    /// the points in date order, each point labelled with its value and date.
    /// </summary>
    public class Graph : Form
    {
        /// <summary>
        /// Parallel with values: index i of both lists is one plotted point, in ascending date
        /// order.
        /// </summary>
        private List<DateTime> dates = new List<DateTime>();
        private List<double> values = new List<double>();

        public Graph(DataTable table, string title)
        {
            InitializeComponent();
            this.Text = title;
            DataView view = new DataView(table);
            view.Sort = "TestDate";
            foreach (DataRowView row in view)
            {
                double value;
                // A non-numeric value is dropped together with its date, so both lists keep the
                // same length.
                if (double.TryParse(row["Values"].ToString(), out value))
                {
                    dates.Add((DateTime)row["TestDate"]);
                    values.Add(value);
                }
            }
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // Graph
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.ClientSize = new Size(640, 400);
            this.DoubleBuffered = true;
            this.Name = "Graph";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Graph";
            this.ResumeLayout(false);
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            // The plot area is derived from ClientSize, so the whole form is repainted when the
            // size changes.
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // With no numeric rows, only the background is drawn.
            if (values.Count == 0)
                return;
            Graphics g = e.Graphics;
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            // Margins are 60 left, 40 top, 40 right and 60 bottom. For example, 640x400 gives a
            // 540x300 area from (60,40) to (600,340).
            Rectangle area = new Rectangle(60, 40, ClientSize.Width - 100, ClientSize.Height - 100);
            // The value axis always reaches 0. If every value is 0, min equals max, and max is
            // raised to 1 so the scaling below never divides by zero.
            double min = Math.Min(0, values.Min()), max = values.Max();
            if (max == min)
                max = min + 1;
            // Time is scaled in ticks from the first date. The span is at least 1 tick, so
            // identical dates do not divide by zero and all sit at the left edge.
            double first = dates[0].Ticks, span = Math.Max(dates[dates.Count - 1].Ticks - first, 1);

            using (Font font = new Font("Microsoft Sans Serif", 8.25F))
            using (Font bold = new Font("Microsoft Sans Serif", 10F, FontStyle.Bold))
            using (Pen axis = new Pen(Color.Black))
            using (Pen grid = new Pen(Color.LightGray))
            using (Pen line = new Pen(Color.SteelBlue, 2))
            {
                g.DrawString(Text, bold, Brushes.Black, area.Left, 12);
                // five value lines from min to max, labelled on the left
                for (int i = 0; i <= 4; i++)
                {
                    // Integer math: with an area height of 300, the lines fall at y 340, 265, 190,
                    // 115 and 40.
                    int y = area.Bottom - area.Height * i / 4;
                    g.DrawLine(grid, area.Left, y, area.Right, y);
                    string label = (min + (max - min) * i / 4).ToString("0.##");
                    // Each label is right-aligned 5 px left of the axis by subtracting its
                    // measured width.
                    g.DrawString(label, font, Brushes.Black, area.Left - 5 - g.MeasureString(label, font).Width, y - 7);
                }
                g.DrawLine(axis, area.Left, area.Top, area.Left, area.Bottom);
                g.DrawLine(axis, area.Left, area.Bottom, area.Right, area.Bottom);

                PointF[] points = new PointF[values.Count];
                for (int i = 0; i < values.Count; i++)
                {
                    // A single point is centred. Otherwise x is linear in time, so a date halfway
                    // between the first and last lands at area.Left + area.Width/2.
                    float x = dates.Count == 1 ? area.Left + area.Width / 2 : (float)(area.Left + (dates[i].Ticks - first) / span * area.Width);
                    // Screen y grows downward, so the scaled value is subtracted from the bottom.
                    // For example, range 0..10, height 300 and value 5 give y = 340 - 150 = 190.
                    float y = (float)(area.Bottom - (values[i] - min) / (max - min) * area.Height);
                    points[i] = new PointF(x, y);
                }
                // DrawLines needs at least two points.
                if (points.Length > 1)
                    g.DrawLines(line, points);
                for (int i = 0; i < points.Length; i++)
                {
                    g.FillEllipse(Brushes.SteelBlue, points[i].X - 4, points[i].Y - 4, 8, 8);
                    g.DrawString(values[i].ToString("0.##"), font, Brushes.Black, points[i].X + 4, points[i].Y - 16);
                    string date = dates[i].ToString("dd/MM/yyyy");
                    // Date labels alternate between two rows 14 px apart, so neighbouring dates
                    // overlap less.
                    g.DrawString(date, font, Brushes.Black, points[i].X - g.MeasureString(date, font).Width / 2, area.Bottom + 6 + 14 * (i % 2));
                }
            }
        }
    }
}
