/*
 * Wraps the Crystal Reports layout embedded as MedicationReport.rpt in a typed report class and
 * pairs it with a component that hands out new instances of it. MedicationReport fixes its
 * resource names and exposes the layout's nine sections by position. CachedMedicationReport
 * reports fixed caching settings and builds a fresh MedicationReport on each CreateReport call,
 * passing on its own component site.
 */
using System;
using System.Drawing;
using CrystalDecisions.Shared;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.ReportSource;
using System.ComponentModel;
using CrystalDecisions.Windows.Forms;

namespace PmsReportService
{
    /// <summary>
    /// Every section property below reads ReportDefinition, so what they return depends on the
    /// layout loaded from the resource named here.
    /// </summary>
    public class MedicationReport : ReportClass
    {
        public MedicationReport() {}

        /// <summary>
        /// The setter discards any value, so the report always resolves to the same file name.
        /// </summary>
        public override string ResourceName
        {
            get
            {
                return "MedicationReport.rpt";
            }
            set
            {
                // do nothing
            }
        }

        public override bool NewGenerator
        {
            get { return true; }
            set { }
        }
        /// <summary>
        /// Namespace-qualified name of the embedded .rpt; it has to equal the name the file is
        /// embedded under, and assignments are ignored.
        /// </summary>
        public override string FullResourceName
        {
            get { return "PmsReportService.MedicationReport.rpt"; }
            set { }
        }



        /// <summary>
        /// Sections are returned by position, not by name, so reordering or removing sections in
        /// the .rpt shifts what each property returns; note the names are out of order, e.g.
        /// DetailSection4 is index 3 while DetailSection1 is index 4.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section1
        {
            get
            {
                return ReportDefinition.Sections[0];
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public CrystalDecisions.CrystalReports.Engine.Section Section2
        {
            get
            {
                return ReportDefinition.Sections[1];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section3
        {
            get
            {
                return ReportDefinition.Sections[2];
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public CrystalDecisions.CrystalReports.Engine.Section DetailSection4
        {
            get
            {
                return ReportDefinition.Sections[3];
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public CrystalDecisions.CrystalReports.Engine.Section DetailSection1
        {
            get
            {
                return ReportDefinition.Sections[4];
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public CrystalDecisions.CrystalReports.Engine.Section DetailSection2
        {
            get
            {
                return ReportDefinition.Sections[5];
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public CrystalDecisions.CrystalReports.Engine.Section DetailSection3
        {
            get
            {
                return ReportDefinition.Sections[6];
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public CrystalDecisions.CrystalReports.Engine.Section Section4
        {
            get
            {
                return ReportDefinition.Sections[7];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section5
        {
            get
            {
                return ReportDefinition.Sections[8];
            }
        }
    }

    /// <summary>
    /// Report source for caching whose settings are all fixed; every setter drops the assigned
    /// value.
    /// </summary>
    [ToolboxBitmap(typeof(ExportOptions), "report.bmp")]
    public class CachedMedicationReport : Component, ICachedReport
    {
        public CachedMedicationReport() {}

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public virtual bool IsCacheable
        {
            get { return true; }
            set { }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public virtual bool ShareDBLogonInfo
        {
            get { return false; }
            set { }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public virtual TimeSpan CacheTimeOut
        {
            // The timeout is the shared CachedReportConstants.DEFAULT_TIMEOUT, not a per-report
            // value.
            get { return CachedReportConstants.DEFAULT_TIMEOUT; }
            set { }
        }


        /// <summary>
        /// Builds a new MedicationReport on each call, so callers never share an instance; copying
        /// Site gives the report the same container context as this component.
        /// </summary>
        public virtual ReportDocument CreateReport()
        {
            MedicationReport rpt = new MedicationReport();
            rpt.Site = this.Site;
            return rpt;
        }


        /// <summary>
        /// Ignores the request and always returns null, so no request-specific key is supplied
        /// here.
        /// </summary>
        public virtual string GetCustomizedCacheKey(RequestContext request)
        {
            String key = null;
            return key;
        }
    }
}
