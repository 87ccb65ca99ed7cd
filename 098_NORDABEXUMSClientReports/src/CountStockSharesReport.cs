/*
 * Wraps a second embedded Crystal Reports layout as a typed ReportClass, with a component
 * companion that hands out new instances for caching. Two fixed strings name the embedded .rpt.
 * Eight section properties and twenty-two parameter properties each fetch their item by position
 * from the base class's definitions. The companion creates a fresh report on each request, shares
 * its site with it, and returns constant cache settings whose setters ignore assignment.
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
    /// Typed view of this report. Its properties hold no fields of their own and look up the base
    /// class's ReportDefinition or DataDefinition on every read.
    /// </summary>
    public class CountStockSharesReport : ReportClass
    {
        /// <summary>
        /// Empty constructor; initialisation comes only from the base ReportClass constructor.
        /// </summary>
        public CountStockSharesReport()
        {
        }

        /// <summary>
        /// Short file name of the layout. Writes are discarded, so reads always return this
        /// literal.
        /// </summary>
        public override string ResourceName
        {
          get
          {
            return "CountStockSharesReport.rpt";
          }
          set
          {
          }
        }

        /// <summary>
        /// Fixed to true; assigning another value has no effect on what the getter returns.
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
        /// Built by hand as "NORDABEX.UMS.Client.Reports" plus "." plus
        /// "CountStockSharesReport.rpt". It must be kept in step with ResourceName and the
        /// namespace, since nothing derives one from the other.
        /// </summary>
        public override string FullResourceName
        {
          get
          {
            return "NORDABEX.UMS.Client.Reports.CountStockSharesReport.rpt";
          }
          set
          {
          }
        }

        /// <summary>
        /// Hidden from the property grid and from designer serialization, as is every section and
        /// parameter property here.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection1
        {
          get
          {
            // Sections are bound by index 0 through 7 of ReportDefinition.Sections. Changing
            // section order in the .rpt would silently make these names return different sections.
            return this.ReportDefinition.Sections[0];
          }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection2
        {
          get
          {
            return this.ReportDefinition.Sections[1];
          }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection3
        {
          get
          {
            return this.ReportDefinition.Sections[2];
          }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section PageHeaderSection1
        {
          get
          {
            // PageHeaderSection1 is read from position 3, after the three report header sections
            // at 0 to 2.
            return this.ReportDefinition.Sections[3];
          }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section DetailSection1
        {
          get
          {
            // DetailSection1 at position 4 is the only section property here named as a detail
            // section.
            return this.ReportDefinition.Sections[4];
          }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportFooterSection1
        {
          get
          {
            return this.ReportDefinition.Sections[5];
          }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportFooterSection2
        {
          get
          {
            return this.ReportDefinition.Sections[6];
          }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section PageFooterSection1
        {
          get
          {
            // PageFooterSection1 is read from position 7, the last of eight, after both report
            // footer sections at 5 and 6. The position order does not match a grouping of headers
            // and footers by kind.
            return this.ReportDefinition.Sections[7];
          }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmFromDate
        {
          get
          {
            // Parameter properties read DataDefinition.ParameterFields by index 0 through 21, not
            // by parameter name. The date range comes first in this report, at 0 and 1, while
            // ConvertServiceOpenCreditFailedList reads the same-named fields from 8 and 9.
            return this.DataDefinition.ParameterFields[0];
          }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmToDate
        {
          get
          {
            return this.DataDefinition.ParameterFields[1];
          }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmLimitCustomer
        {
          get
          {
            return this.DataDefinition.ParameterFields[2];
          }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmLimitLocation
        {
          get
          {
            return this.DataDefinition.ParameterFields[3];
          }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmLimitRoute
        {
          get
          {
            return this.DataDefinition.ParameterFields[4];
          }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmLimitBillGroup
        {
          get
          {
            return this.DataDefinition.ParameterFields[5];
          }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmLimitCycle
        {
          get
          {
            return this.DataDefinition.ParameterFields[6];
          }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmFilterServiceRoute
        {
          get
          {
            return this.DataDefinition.ParameterFields[7];
          }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmFilterRevenueClass
        {
          get
          {
            return this.DataDefinition.ParameterFields[8];
          }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmSortCriteria
        {
          get
          {
            return this.DataDefinition.ParameterFields[9];
          }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmCustomerUDC
        {
          get
          {
            return this.DataDefinition.ParameterFields[10];
          }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmLocationUDC
        {
          get
          {
            return this.DataDefinition.ParameterFields[11];
          }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmUtilityStatus
        {
          get
          {
            return this.DataDefinition.ParameterFields[12];
          }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmLimitCommunity
        {
          get
          {
            // prmLimitCommunity is at position 13 here but 15 in
            // ConvertServiceOpenCreditFailedList. A helper that sets parameters by index for both
            // reports would reach different fields.
            return this.DataDefinition.ParameterFields[13];
          }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmCompanyName
        {
          get
          {
            // Positions 14 to 21 hold parameters that have no property in
            // ConvertServiceOpenCreditFailedList, which has sixteen parameter properties against
            // twenty-two here.
            return this.DataDefinition.ParameterFields[14];
          }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmCertificateStatus
        {
          get
          {
            return this.DataDefinition.ParameterFields[15];
          }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmStockClassification
        {
          get
          {
            return this.DataDefinition.ParameterFields[16];
          }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmNonServiceCertificates
        {
          get
          {
            return this.DataDefinition.ParameterFields[17];
          }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmSortOrder
        {
          get
          {
            // prmSortOrder at 18 and prmSortBy at 19 are separate fields from prmSortCriteria at
            // position 9; each is reached only by its own index.
            return this.DataDefinition.ParameterFields[18];
          }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmSortBy
        {
          get
          {
            return this.DataDefinition.ParameterFields[19];
          }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmProxiesVoted
        {
          get
          {
            return this.DataDefinition.ParameterFields[20];
          }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmSharesVoted
        {
          get
          {
            // prmSharesVoted at 21 is the highest parameter index read by this class.
            return this.DataDefinition.ParameterFields[21];
          }
        }
    }

    /// <summary>
    /// ICachedReport companion for CountStockSharesReport. Its toolbox icon comes from the
    /// "report.bmp" resource resolved against the ExportOptions type.
    /// </summary>
    [ToolboxBitmap(typeof(CrystalDecisions.Shared.ExportOptions), "report.bmp")]
    public class CachedCountStockSharesReport : Component, ICachedReport
    {
        public CachedCountStockSharesReport()
        {
        }

        /// <summary>
        /// Returns true on every read; the setter does nothing.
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
        /// Returns false on every read, and assignment leaves it false.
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
        /// Uses the shared DEFAULT_TIMEOUT constant, the same value the
        /// ConvertServiceOpenCreditFailedList companion returns.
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
        /// Creates a new CountStockSharesReport on every call, so callers never receive an instance
        /// that an earlier call returned.
        /// </summary>
        public virtual ReportDocument CreateReport()
        {
          CountStockSharesReport reportDocument = new CountStockSharesReport();
          // Passes this component's Site to the report. That is null whenever the component has
          // not been placed in a container.
          reportDocument.Site = this.Site;
          return reportDocument;
        }

        /// <summary>
        /// Ignores the request and returns null in every case.
        /// </summary>
        public virtual string GetCustomizedCacheKey(RequestContext request)
        {
          string str = null;
          return str;
        }
    }
}
