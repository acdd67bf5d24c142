// Stand-in for the Crystal Reports engine and viewer (not served, and a renderer is not rebuilt):
// a report keeps the table handed to each subreport, and the viewer lists each subreport's name
// and rows in a grid. Only the members PmsReportService calls are here.
namespace CrystalDecisions.Shared
{
    public class ExportOptions
    {
    }
}

namespace CrystalDecisions.ReportSource
{
    using System;
    using CrystalDecisions.CrystalReports.Engine;

    public class RequestContext
    {
    }

    public static class CachedReportConstants
    {
        public static readonly TimeSpan DEFAULT_TIMEOUT = TimeSpan.FromHours(6);
    }

    public interface ICachedReport
    {
        bool IsCacheable { get; set; }
        bool ShareDBLogonInfo { get; set; }
        TimeSpan CacheTimeOut { get; set; }
        ReportDocument CreateReport();
        string GetCustomizedCacheKey(RequestContext request);
    }
}

namespace CrystalDecisions.CrystalReports.Engine
{
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;

    public class Section
    {
    }

    public class Sections
    {
        private readonly List<Section> sections = new List<Section>();

        public Section this[int index]
        {
            get
            {
                while (sections.Count <= index)
                {
                    sections.Add(new Section());
                }
                return sections[index];
            }
        }
    }

    public class ReportDefinition
    {
        private readonly Sections sections = new Sections();

        public Sections Sections
        {
            get { return sections; }
        }
    }

    public class ReportDocument : Component
    {
        private readonly ReportDefinition reportDefinition = new ReportDefinition();

        public ReportDocument()
        {
            Subreports = new Dictionary<string, ReportDocument>();
        }

        public virtual string ResourceName { get; set; }

        public virtual string FullResourceName { get; set; }

        public virtual bool NewGenerator { get; set; }

        public ReportDefinition ReportDefinition
        {
            get { return reportDefinition; }
        }

        public string Name { get; private set; }

        public DataTable DataSource { get; private set; }

        public Dictionary<string, ReportDocument> Subreports { get; private set; }

        public ReportDocument OpenSubreport(string subreportName)
        {
            ReportDocument subreport;
            if (!Subreports.TryGetValue(subreportName, out subreport))
            {
                subreport = new ReportDocument();
                subreport.Name = subreportName;
                Subreports.Add(subreportName, subreport);
            }
            return subreport;
        }

        public void SetDataSource(DataTable dataTable)
        {
            DataSource = dataTable;
        }
    }

    public class ReportClass : ReportDocument
    {
    }
}

namespace CrystalDecisions.Windows.Forms
{
    using System.Collections.Generic;
    using System.Data;
    using System.Windows.Forms;
    using CrystalDecisions.CrystalReports.Engine;

    public enum ToolPanelViewType
    {
        None,
        GroupTree,
        ParameterPanel
    }

    public class CrystalReportViewer : UserControl
    {
        private readonly DataGridView grid = new DataGridView();
        private object reportSource;

        public CrystalReportViewer()
        {
            grid.Dock = DockStyle.Fill;
            grid.ReadOnly = true;
            grid.AllowUserToAddRows = false;
            grid.Columns.Add("Report", "Report");
            grid.Columns.Add("Data", "Data");
            grid.Columns[0].Width = 200;
            grid.Columns[1].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            Controls.Add(grid);
        }

        public int ActiveViewIndex { get; set; }

        public bool EnableDrillDown { get; set; }

        /// <summary>
        /// This value is only stored. The grid lists every row whatever formula is set, unlike the
        /// Crystal viewer, which uses the selection formula to choose the records shown.
        /// </summary>
        public string SelectionFormula { get; set; }

        public bool ShowLogo { get; set; }

        public ToolPanelViewType ToolPanelView { get; set; }

        public string ViewTimeSelectionFormula { get; set; }

        /// <summary>
        /// Lists the report's own table, then each subreport: its name with its column names, then
        /// one line per row of its table.
        /// </summary>
        public object ReportSource
        {
            get { return reportSource; }
            set
            {
                reportSource = value;
                grid.Rows.Clear();
                ReportDocument report = value as ReportDocument;
                if (report != null)
                {
                    List<ReportDocument> parts = new List<ReportDocument>();
                    parts.Add(report);
                    parts.AddRange(report.Subreports.Values);
                    foreach (ReportDocument part in parts)
                    {
                        if (part.DataSource == null)
                        {
                            continue;
                        }
                        List<string> columns = new List<string>();
                        foreach (DataColumn column in part.DataSource.Columns)
                        {
                            columns.Add(column.ColumnName);
                        }
                        grid.Rows.Add(part.Name ?? part.ResourceName, string.Join(" | ", columns));
                        foreach (DataRow row in part.DataSource.Rows)
                        {
                            grid.Rows.Add(string.Empty, string.Join(" | ", row.ItemArray));
                        }
                    }
                }
            }
        }
    }
}
