/*
 * Binds an embedded Crystal Reports file to the typed ReturnCheckNoticeDTL class and pairs it with
 * a component that hands that report to a cache-aware report source. The report class fixes the
 * resource names used to find the layout. It exposes thirteen sections and one parameter, each
 * fetched by position from the loaded definition. CachedReturnCheckNoticeDTL answers the
 * ICachedReport questions with fixed values and, through CreateReport, returns a new report that
 * carries the component's site.
 */
using System.ComponentModel;
using System.Drawing;
using System.Runtime.Serialization.Formatters;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.ReportSource;
using CrystalDecisions.Shared;
namespace NORDABEX.UMS.Client.Reports
{
    /// <summary>
    /// The section properties follow the layout's nesting. Group headers sit at indices 2 to 5 and
    /// the detail section at 6. Group footers follow at 7 to 10 in the reverse of header order:
    /// headers 3, 2, 1, 6 are closed by footers 6, 1, 2, 3.
    /// </summary>
    public class ReturnCheckNoticeDTL : ReportClass
    {
        public ReturnCheckNoticeDTL()
        {
        }

        /// <summary>
        /// Fixed file name of the embedded layout; the setter drops any value assigned.
        /// </summary>
        public override string ResourceName
        {
            get
            {
                return "ReturnCheckNoticeDTL.rpt";
            }
            set
            {
            }
        }
        /// <summary>
        /// Always true; assignments are ignored.
        /// </summary>
        public override bool NewGenerator
        {
            get
            {
                return true;
            }
            set
            {
            }
        }
        /// <summary>
        /// Equals the namespace, a dot and ResourceName. Keep both in step if the report file is
        /// renamed, or the embedded layout will not be found.
        /// </summary>
        public override string FullResourceName
        {
            get
            {
                return "NORDABEX.UMS.Client.Reports.ReturnCheckNoticeDTL.rpt";
            }
            set
            {
            }
        }

        /// <summary>
        /// Hidden from the property grid and from designer serialization, like every accessor here.
        /// It returns the section at position 0.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section TSection3
        {
            get
            {
                return ReportDefinition.Sections[0];
            }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section PageHeaderSection6
        {
            get
            {
                return ReportDefinition.Sections[1];
            }
        }
        /// <summary>
        /// Index 2. It holds the outermost group header, and its footer, GroupFooterSection3, is
        /// the last footer at 10.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupHeaderSection3
        {
            get
            {
                return ReportDefinition.Sections[2];
            }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupHeaderSection2
        {
            get
            {
                return ReportDefinition.Sections[3];
            }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupHeaderSection1
        {
            get
            {
                return ReportDefinition.Sections[4];
            }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupHeaderSection6
        {
            get
            {
                return ReportDefinition.Sections[5];
            }
        }
        /// <summary>
        /// Index 6 sits midway, with the four group headers before it and the four group footers
        /// after it.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section DetailSection1
        {
            get
            {
                return ReportDefinition.Sections[6];
            }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupFooterSection6
        {
            get
            {
                return ReportDefinition.Sections[7];
            }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupFooterSection1
        {
            get
            {
                return ReportDefinition.Sections[8];
            }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupFooterSection2
        {
            get
            {
                return ReportDefinition.Sections[9];
            }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupFooterSection3
        {
            get
            {
                return ReportDefinition.Sections[10];
            }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportFooterSection1
        {
            get
            {
                return ReportDefinition.Sections[11];
            }
        }
        /// <summary>
        /// Index 12, the last of the thirteen sections, placed after the report footer at 11.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section PageFooterSection1
        {
            get
            {
                return ReportDefinition.Sections[12];
            }
        }


        /// <summary>
        /// The only parameter field, read at position 0. If parameters were added to the report
        /// ahead of it, this accessor would return a different one.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmDisconnectDate
        {
            get
            {
                return DataDefinition.ParameterFields[0];
            }
        }
    }
    /// <summary>
    /// Component through which a report source learns how to cache this report and obtains new
    /// copies of it. The toolbox icon comes from report.bmp in the ExportOptions assembly.
    /// </summary>
    [ToolboxBitmap(typeof(ExportOptions), "report.bmp")]
    public class CachedReturnCheckNoticeDTL : Component, ICachedReport
    {
        public CachedReturnCheckNoticeDTL()
        {
        }

        /// <summary>
        /// Always cacheable; assignments have no effect.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool IsCacheable
        {
            get
            {
                return true;
            }
            set
            {
            }
        }
        /// <summary>
        /// Fixed at false regardless of what is assigned.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool ShareDBLogonInfo
        {
            get
            {
                return false;
            }
            set
            {
            }
        }
        /// <summary>
        /// Uses the shared default timeout constant, so it changes whenever that constant does.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual System.TimeSpan CacheTimeOut
        {
            get
            {
                return CachedReportConstants.DEFAULT_TIMEOUT;
            }
            set
            {
            }
        }

        /// <summary>
        /// Each call constructs a separate ReturnCheckNoticeDTL and passes this component's Site to
        /// it, which is null when the component is not sited.
        /// </summary>
        public virtual ReportDocument CreateReport()
        {
            ReturnCheckNoticeDTL rpt = new ReturnCheckNoticeDTL();
            rpt.Site = this.Site;
            return rpt;
        }

        /// <summary>
        /// No custom key is built, and request is not read.
        /// </summary>
        public virtual string GetCustomizedCacheKey(RequestContext request)
        {
            // The default cache Key is sufficient in most cases.  
            return null; // Default behavior
        }
    }
}
