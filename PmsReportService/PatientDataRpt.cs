/*
 * Wraps the Crystal Reports layout embedded as PatientDataReport.rpt in a typed report class and
 * pairs it with a component that supplies new instances of it. PatientDataReport pins its resource
 * names and exposes the layout's fifteen sections by their index in ReportDefinition.Sections.
 * CachedPatientDataReport answers caching questions with constant values and creates a separate
 * PatientDataReport for every CreateReport call, handing it this component's Site.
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
    /// All section accessors here depend on ReportDefinition, which reflects whatever layout the
    /// resource named below contains.
    /// </summary>
    public class PatientDataReport : ReportClass
    {
        public PatientDataReport() {}

        /// <summary>
        /// Writes are swallowed, so this file name cannot be changed at run time.
        /// </summary>
        public override string ResourceName
        {
            get
            {
                return "PatientDataReport.rpt";
            }
            set
            {
                // do nothing
            }
        }

        /// <summary>
        /// Always reports true; assignments have no effect.
        /// </summary>
        public override bool NewGenerator
        {
            get { return true; }
            set { }
        }
        /// <summary>
        /// Must match the embedded resource's full manifest name, namespace included; like the
        /// other overrides, it ignores assignments.
        /// </summary>
        public override string FullResourceName
        {
            get { return "PmsReportService.PatientDataReport.rpt"; }
            set { }
        }



        /// <summary>
        /// Indices 0 to 14 map positionally onto the layout's sections; a layout with a different
        /// section count or order makes these accessors return different sections than their names
        /// suggest.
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

        /// <summary>
        /// Despite its number, DetailSection5 is index 2 and comes before Section3 at index 3; the
        /// detail numbers run 5, 9, 2, 4, 6, 1, 3, 7, 8 across indices 2, 4 to 11.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section DetailSection5
        {
            get
            {
                return ReportDefinition.Sections[2];
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public CrystalDecisions.CrystalReports.Engine.Section Section3
        {
            get
            {
                return ReportDefinition.Sections[3];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section DetailSection9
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

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section DetailSection4
        {
            get
            {
                return ReportDefinition.Sections[6];
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public CrystalDecisions.CrystalReports.Engine.Section DetailSection6
        {
            get
            {
                return ReportDefinition.Sections[7];
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public CrystalDecisions.CrystalReports.Engine.Section DetailSection1
        {
            get
            {
                return ReportDefinition.Sections[8];
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public CrystalDecisions.CrystalReports.Engine.Section DetailSection3
        {
            get
            {
                return ReportDefinition.Sections[9];
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public CrystalDecisions.CrystalReports.Engine.Section DetailSection7
        {
            get
            {
                return ReportDefinition.Sections[10];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section DetailSection8
        {
            get
            {
                return ReportDefinition.Sections[11];
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public CrystalDecisions.CrystalReports.Engine.Section Section4
        {
            get
            {
                return ReportDefinition.Sections[12];
            }
        }

        /// <summary>
        /// ReportFooterSection1 is index 13, so it precedes Section5, the last section at index 14.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportFooterSection1
        {
            get
            {
                return ReportDefinition.Sections[13];
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public CrystalDecisions.CrystalReports.Engine.Section Section5
        {
            get
            {
                return ReportDefinition.Sections[14];
            }
        }
    }

    /// <summary>
    /// Caching wrapper whose properties return constants regardless of what is assigned.
    /// </summary>
    [ToolboxBitmap(typeof(ExportOptions), "report.bmp")]
    public class CachedPatientDataReport : Component, ICachedReport
    {
        public CachedPatientDataReport() {}

        /// <summary>
        /// Always true; a caller setting it to false sees no change.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public virtual bool IsCacheable
        {
            get { return true; }
            set { }
        }

        /// <summary>
        /// Always false, and the setter drops any value.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public virtual bool ShareDBLogonInfo
        {
            get { return false; }
            set { }
        }

        /// <summary>
        /// Returns the shared default from CachedReportConstants, identical to the one
        /// MedicationReport's wrapper uses.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public virtual TimeSpan CacheTimeOut
        {
            get { return CachedReportConstants.DEFAULT_TIMEOUT; }
            set { }
        }


        /// <summary>
        /// A new PatientDataReport per call keeps callers from sharing report state; it inherits
        /// this component's Site.
        /// </summary>
        public virtual ReportDocument CreateReport()
        {
            PatientDataReport rpt = new PatientDataReport();
            rpt.Site = this.Site;
            return rpt;
        }


        /// <summary>
        /// The request is never read and the result is always null, so no extra key comes from
        /// here.
        /// </summary>
        public virtual string GetCustomizedCacheKey(RequestContext request)
        {
            String key = null;
            return key;
        }
    }
}
