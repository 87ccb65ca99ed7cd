/*
 * Wraps an embedded Crystal Reports layout in a typed ReportClass and pairs it with a component
 * that supplies new instances of it for report caching. The report class names its .rpt through
 * two fixed resource-name strings. It exposes each report section and each parameter field as a
 * read-only property that looks the item up by its position in the base class's definitions. The
 * cached companion builds a new report on every CreateReport call, passes along its own site, and
 * reports fixed cache settings that cannot be changed.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using CrystalDecisions.Shared;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.ReportSource;

namespace NORDABEX.UMS.Client.Reports
{
    /// <summary>
    /// Typed view of one report. Every property below reads ReportDefinition or DataDefinition of
    /// the base class each time it is called; none stores its result, so each access repeats the
    /// lookup.
    /// </summary>
    public class ConvertServiceOpenCreditFailedList : ReportClass
    {
        /// <summary>
        /// Empty constructor; all setup is left to the base ReportClass constructor.
        /// </summary>
        public ConvertServiceOpenCreditFailedList()
        {
        }

        /// <summary>
        /// Short file name of the layout. The setter discards any value, so the getter returns this
        /// literal on every call.
        /// </summary>
        public override string ResourceName
        {
          get
          {
            return "ConvertServiceOpenCreditFailedList.rpt";
          }
          set
          {
          }
        }

        /// <summary>
        /// Fixed to true. As with the other overrides here, assignment compiles and runs but
        /// changes nothing.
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
        /// Namespace-qualified form of ResourceName: "NORDABEX.UMS.Client.Reports" plus "." plus
        /// "ConvertServiceOpenCreditFailedList.rpt". The prefix is written out literally rather
        /// than built from the type, so both strings must be changed together if the file or
        /// namespace is renamed.
        /// </summary>
        public override string FullResourceName
        {
          get
          {
            return "NORDABEX.UMS.Client.Reports.ConvertServiceOpenCreditFailedList.rpt";
          }
          set
          {
          }
        }

        /// <summary>
        /// Browsable(false) keeps this property out of the designer's property grid. The Hidden
        /// serialization setting stops the designer from writing it into serialized code. The same
        /// pair appears on every section and parameter property in this class.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section srh
        {
          get
          {
            // The section properties map names to positions 0 through 15 of
            // ReportDefinition.Sections. The binding is by index only, so reordering, adding or
            // removing a section in the .rpt shifts which section each name returns, and no error
            // is raised here.
            return this.ReportDefinition.Sections[0];
          }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection8
        {
          get
          {
            // The number in a section name is not its position: ReportHeaderSection8 is read from
            // position 1, while ReportHeaderSection1 is read from position 11.
            return this.ReportDefinition.Sections[1];
          }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection6
        {
          get
          {
            return this.ReportDefinition.Sections[2];
          }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection3
        {
          get
          {
            return this.ReportDefinition.Sections[3];
          }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection10
        {
          get
          {
            return this.ReportDefinition.Sections[4];
          }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection9
        {
          get
          {
            return this.ReportDefinition.Sections[5];
          }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection15
        {
          get
          {
            return this.ReportDefinition.Sections[6];
          }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection21
        {
          get
          {
            return this.ReportDefinition.Sections[7];
          }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection23
        {
          get
          {
            return this.ReportDefinition.Sections[8];
          }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection19
        {
          get
          {
            return this.ReportDefinition.Sections[9];
          }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection4
        {
          get
          {
            return this.ReportDefinition.Sections[10];
          }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection1
        {
          get
          {
            return this.ReportDefinition.Sections[11];
          }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section sph
        {
          get
          {
            // sph sits at position 12, directly after the eleven ReportHeaderSection properties at
            // positions 1 to 11.
            return this.ReportDefinition.Sections[12];
          }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section srd2
        {
          get
          {
            return this.ReportDefinition.Sections[13];
          }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportFooterSection1
        {
          get
          {
            // ReportFooterSection1 at 14 and spf at 15 are the last two positions. Across all
            // sixteen section properties, 15 is the highest index read.
            return this.ReportDefinition.Sections[14];
          }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section spf
        {
          get
          {
            return this.ReportDefinition.Sections[15];
          }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmReportType
        {
          get
          {
            // Parameter properties read DataDefinition.ParameterFields by position, 0 through 15,
            // not by name. If a parameter is moved within the .rpt, it will be returned under
            // another property's name.
            return this.DataDefinition.ParameterFields[0];
          }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmLimitCustomer
        {
          get
          {
            return this.DataDefinition.ParameterFields[1];
          }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmLimitLocation
        {
          get
          {
            return this.DataDefinition.ParameterFields[2];
          }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmLimitRoute
        {
          get
          {
            return this.DataDefinition.ParameterFields[3];
          }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmLimitBillGroup
        {
          get
          {
            return this.DataDefinition.ParameterFields[4];
          }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmLimitCycle
        {
          get
          {
            return this.DataDefinition.ParameterFields[5];
          }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmFilterServiceRoute
        {
          get
          {
            return this.DataDefinition.ParameterFields[6];
          }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmFilterRevenueClass
        {
          get
          {
            return this.DataDefinition.ParameterFields[7];
          }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmFromDate
        {
          get
          {
            // prmFromDate and prmToDate are at positions 8 and 9 here. CountStockSharesReport
            // reads fields with the same names from 0 and 1, so positions cannot be copied between
            // the two classes.
            return this.DataDefinition.ParameterFields[8];
          }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmToDate
        {
          get
          {
            return this.DataDefinition.ParameterFields[9];
          }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmSortCriteria
        {
          get
          {
            return this.DataDefinition.ParameterFields[10];
          }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmCustomerUDC
        {
          get
          {
            return this.DataDefinition.ParameterFields[11];
          }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmLocationUDC
        {
          get
          {
            return this.DataDefinition.ParameterFields[12];
          }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmUtilityStatus
        {
          get
          {
            return this.DataDefinition.ParameterFields[13];
          }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmGroupItem
        {
          get
          {
            return this.DataDefinition.ParameterFields[14];
          }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmLimitCommunity
        {
          get
          {
            // prmLimitCommunity is the last of sixteen parameter positions in this report;
            // CountStockSharesReport reads a field of that name from position 13.
            return this.DataDefinition.ParameterFields[15];
          }
        }
    }

    /// <summary>
    /// Component companion implementing ICachedReport for this report. The ToolboxBitmap attribute
    /// takes its icon from the "report.bmp" resource found relative to the ExportOptions type.
    /// </summary>
    [ToolboxBitmap(typeof(CrystalDecisions.Shared.ExportOptions), "report.bmp")]
    public class CachedConvertServiceOpenCreditFailedList : Component, ICachedReport
    {
        public CachedConvertServiceOpenCreditFailedList()
        {
        }

        /// <summary>
        /// Always returns true; the empty setter ignores assignment.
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
        /// Always returns false. Like the other settings here, it cannot be changed through its
        /// setter.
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
        /// Returns the shared CachedReportConstants.DEFAULT_TIMEOUT rather than a value of its own.
        /// A change to that constant therefore applies to every class that reads it, including the
        /// cached companion in CountStockSharesReport.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual TimeSpan CacheTimeOut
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
        /// Each call builds a separate ConvertServiceOpenCreditFailedList; this method neither
        /// keeps nor reuses an instance.
        /// </summary>
        public virtual ReportDocument CreateReport()
        {
          ConvertServiceOpenCreditFailedList reportDocument = new ConvertServiceOpenCreditFailedList();
          // Copies this component's Site reference onto the new report so both share one
          // container. When the component is not sited, Site is null and the report receives null.
          reportDocument.Site = this.Site;
          return reportDocument;
        }

        /// <summary>
        /// The request argument is never read, and the result is null for every request.
        /// </summary>
        public virtual string GetCustomizedCacheKey(RequestContext request)
        {
          string str = null;
          return str;
        }
    }
}
