/*
 * Wraps the AverageChargeList Crystal report template for cached serving. CachedAverageChargeList
 * answers ICachedReport with constants: caching on, no shared logon, the shared default timeout
 * and a null custom key. Each CreateReport call makes a new AverageChargeList and hands it the
 * component's own Site. AverageChargeList names its embedded .rpt and exposes 18 sections and 14
 * parameter fields through accessors that index the live report definition by position, so every
 * index must follow the order saved in the template.
 */
namespace NORDABEX.UMS.Client.Reports
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using CrystalDecisions.CrystalReports.Engine;
    using CrystalDecisions.ReportSource;
    using CrystalDecisions.Shared;

    /// <summary>
    /// Uses the same ToolboxBitmap icon as the other wrappers: the "report.bmp" resource looked up
    /// in the assembly of ExportOptions.
    /// </summary>
    [ToolboxBitmap(typeof(CrystalDecisions.Shared.ExportOptions), "report.bmp")]
    public class CachedAverageChargeList : Component, ICachedReport
    {
        public CachedAverageChargeList()
        {
        }

        /// <summary>
        /// Constant true; assigned values are dropped, and the attributes keep the property out of
        /// the property grid and out of generated designer code.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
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
        /// Returns false on every read; the empty setter means no caller can change it on an
        /// instance.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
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
        /// Delegates to CachedReportConstants.DEFAULT_TIMEOUT, so this report's cache lifetime
        /// moves with that shared value and cannot be overridden here.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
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
        /// Makes a new report on every call; the component keeps no reference to it.
        /// </summary>
        public virtual ReportDocument CreateReport()
        {
            AverageChargeList rpt = new AverageChargeList();
            // Passing Site puts the report in the same container as this component; an unsited
            // component passes null.
            rpt.Site = this.Site;
            return rpt;
        }

        /// <summary>
        /// The request is never read, and returning null for every request leaves key building
        /// entirely to the default.
        /// </summary>
        public virtual string GetCustomizedCacheKey(RequestContext request)
        {
            // The default cache key is created by ReportDocument.BuildCacheKeyForRequest

            // NOTE: Be very cautious when defining cache keys because if the cache key is not unique
            // then a report of one set of data can be served to a client of a different set of data!
            return null; // null key means rely on ReportDocument.BuildCacheKeyForRequest(request)
        }

    }

    /// <summary>
    /// Typed view of AverageChargeList.rpt; each accessor reads ReportDefinition or DataDefinition
    /// afresh on every call and caches nothing.
    /// </summary>
    public class AverageChargeList : CrystalDecisions.CrystalReports.Engine.ReportClass
    {
		
        public AverageChargeList()
        {
        }
		
        public override string ResourceName
        {
            get
            {
                return "AverageChargeList.rpt";
            }
            set
            {
                // do nothing
            }
        }
		
        public override bool NewGenerator
        {
            get
            {
                return true;
            }
            set
            {
                // do nothing
            }
        }
		
        /// <summary>
        /// "NORDABEX.UMS.Client.Reports" + "." + "AverageChargeList.rpt" gives this string, which
        /// must equal the embedded resource name and must change whenever ResourceName does.
        /// </summary>
        public override string FullResourceName
        {
            get
            {
                return "NORDABEX.UMS.Client.Reports.AverageChargeList.rpt";
            }
            set
            {
                // do nothing
            }
        }

        /// <summary>
        /// srh is position 0. Every section index mirrors the template's stored order, so a section
        /// added or removed in the designer shifts every later index.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section srh
        {
            get
            {
                return this.ReportDefinition.Sections[0];
            }
        }

        /// <summary>
        /// Positions 1 to 10 carry ReportHeaderSection17, 1, 3, 9, 8, 7, 6, 16, 15 and 4, so the
        /// suffix is no guide to position.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection17
        {
            get
            {
                return this.ReportDefinition.Sections[1];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection1
        {
            get
            {
                return this.ReportDefinition.Sections[2];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection3
        {
            get
            {
                return this.ReportDefinition.Sections[3];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection9
        {
            get
            {
                return this.ReportDefinition.Sections[4];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection8
        {
            get
            {
                return this.ReportDefinition.Sections[5];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection7
        {
            get
            {
                return this.ReportDefinition.Sections[6];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection6
        {
            get
            {
                return this.ReportDefinition.Sections[7];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection16
        {
            get
            {
                return this.ReportDefinition.Sections[8];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection15
        {
            get
            {
                return this.ReportDefinition.Sections[9];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection4
        {
            get
            {
                return this.ReportDefinition.Sections[10];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section sph
        {
            get
            {
                return this.ReportDefinition.Sections[11];
            }
        }

        /// <summary>
        /// Position 12 is the group header; srd1 at 13 and DetailSection1 at 14 follow it, with
        /// GroupFooterSection1 at 15. A second group level in the template would insert sections
        /// here and renumber srf and spf.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupHeaderSection1
        {
            get
            {
                return this.ReportDefinition.Sections[12];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section srd1
        {
            get
            {
                return this.ReportDefinition.Sections[13];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section DetailSection1
        {
            get
            {
                return this.ReportDefinition.Sections[14];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupFooterSection1
        {
            get
            {
                return this.ReportDefinition.Sections[15];
            }
        }

        /// <summary>
        /// srf at 16 and spf at 17 close the list, and 17 is the highest section index this class
        /// reads.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section srf
        {
            get
            {
                return this.ReportDefinition.Sections[16];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section spf
        {
            get
            {
                return this.ReportDefinition.Sections[17];
            }
        }

        /// <summary>
        /// Position 0 of DataDefinition.ParameterFields; parameter accessors are positional just
        /// like the section accessors.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmLimitCustomer
        {
            get
            {
                return this.DataDefinition.ParameterFields[0];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmLimitLocation
        {
            get
            {
                return this.DataDefinition.ParameterFields[1];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmLimitRoute
        {
            get
            {
                return this.DataDefinition.ParameterFields[2];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmLimitBillGroup
        {
            get
            {
                return this.DataDefinition.ParameterFields[3];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmLimitCycle
        {
            get
            {
                return this.DataDefinition.ParameterFields[4];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmFilterServiceRoute
        {
            get
            {
                return this.DataDefinition.ParameterFields[5];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmFilterRevenueClass
        {
            get
            {
                return this.DataDefinition.ParameterFields[6];
            }
        }

        /// <summary>
        /// Here prmSortCriteria is at 7, with prmFromDate at 8 and prmToDate at 9, whereas
        /// AutoPaymentCustomers keeps the dates at 7 and 8 and prmSortCriteria at 9; each class's
        /// indices belong to its own template.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmSortCriteria
        {
            get
            {
                return this.DataDefinition.ParameterFields[7];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmFromDate
        {
            get
            {
                return this.DataDefinition.ParameterFields[8];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmToDate
        {
            get
            {
                return this.DataDefinition.ParameterFields[9];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmCustomerUDC
        {
            get
            {
                return this.DataDefinition.ParameterFields[10];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmLocationUDC
        {
            get
            {
                return this.DataDefinition.ParameterFields[11];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmUtilityStatus
        {
            get
            {
                return this.DataDefinition.ParameterFields[12];
            }
        }

        /// <summary>
        /// Last parameter, at 13. This report has no COMPANY, prmGroupItem or prmAutoPaymentType
        /// accessors, so it exposes 14 parameters against 17 in AutoPaymentCustomers.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmLimitCommunity
        {
            get
            {
                return this.DataDefinition.ParameterFields[13];
            }
        }
    }
}
