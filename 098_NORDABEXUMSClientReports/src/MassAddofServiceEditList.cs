/*
 * Wraps the mass add of service edit list Crystal layout as a typed report, together with a cache
 * component that creates instances of it. MassAddofServiceEditList names its embedded .rpt and
 * returns twelve sections and thirteen parameter fields from the loaded definition, each chosen by
 * a fixed index. CachedMassAddofServiceEditList.CreateReport builds a new report on each call and
 * copies its own Site onto it. All overridden setters are empty, so resource names, generator flag
 * and cache settings stay at their constants whatever is assigned.
 */
namespace NORDABEX.UMS.Client.Reports
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using CrystalDecisions.CrystalReports.Engine;
    using CrystalDecisions.ReportSource;
    using CrystalDecisions.Shared;

    public class MassAddofServiceEditList : ReportClass
    {
        public MassAddofServiceEditList()
        {
        }

        public override string ResourceName
        {
            get
            {
                // The short name and FullResourceName must change together if the .rpt is renamed;
                // assignments through the empty setter are ignored.
                return "MassAddofServiceEditList.rpt";
            }
            set
            {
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
            }
        }

        public override string FullResourceName
        {
            get
            {
                return "NORDABEX.UMS.Client.Reports.MassAddofServiceEditList.rpt";
            }
            set
            {
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportHeaderSection1
        {
            get
            {
                // Indexes 0 through 7 belong to the eight ReportHeaderSection properties, but the
                // number in each name does not follow its index: index 1 is ReportHeaderSection11
                // and index 6 is ReportHeaderSection8. Use the index, not the name, to find a
                // section in the layout.
                return base.ReportDefinition.Sections[0];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportHeaderSection11
        {
            get
            {
                return base.ReportDefinition.Sections[1];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportHeaderSection15
        {
            get
            {
                return base.ReportDefinition.Sections[2];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportHeaderSection12
        {
            get
            {
                return base.ReportDefinition.Sections[3];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportHeaderSection19
        {
            get
            {
                return base.ReportDefinition.Sections[4];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportHeaderSection13
        {
            get
            {
                return base.ReportDefinition.Sections[5];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportHeaderSection8
        {
            get
            {
                return base.ReportDefinition.Sections[6];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportHeaderSection7
        {
            get
            {
                return base.ReportDefinition.Sections[7];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section PageHeaderSection1
        {
            get
            {
                // Index 8 comes straight after the eight header entries. Adding or removing a
                // header section in the .rpt therefore moves this index and every later one.
                return base.ReportDefinition.Sections[8];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section DetailSection1
        {
            get
            {
                // DetailSection1 is at 9 here but at 2 in MailingLabelsDTL, because this layout
                // has six more header entries ahead of it.
                return base.ReportDefinition.Sections[9];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportFooterSection1
        {
            get
            {
                return base.ReportDefinition.Sections[10];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section PageFooterSection1
        {
            get
            {
                // Index 11 is the last of the twelve positions used. As in MailingLabelsDTL,
                // PageFooterSection1 comes after ReportFooterSection1, which is at 10.
                return base.ReportDefinition.Sections[11];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmReportType
        {
            get
            {
                // Parameters are also looked up by position. prmReportType is at 0 here and in
                // MassChangeOfRateCodeFailedList, but the two reports order the rest differently,
                // so an index cannot be copied from one class to the other.
                return base.DataDefinition.ParameterFields[0];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmUtilityStatus
        {
            get
            {
                // prmUtilityStatus is index 1 here but 13 in MassChangeOfRateCodeFailedList.
                return base.DataDefinition.ParameterFields[1];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmLocationUDC
        {
            get
            {
                return base.DataDefinition.ParameterFields[2];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmCustomerUDC
        {
            get
            {
                // The two UDC parameters are at 2 and 3 here, in reverse order to
                // MassChangeOfRateCodeFailedList, where prmCustomerUDC is 11 and prmLocationUDC is
                // 12.
                return base.DataDefinition.ParameterFields[3];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmFilterRevenueClass
        {
            get
            {
                return base.DataDefinition.ParameterFields[4];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmFilterServiceRoute
        {
            get
            {
                // prmFilterRevenueClass (4) comes before prmFilterServiceRoute (5) here, while
                // MassChangeOfRateCodeFailedList puts the service route filter first, at 6.
                return base.DataDefinition.ParameterFields[5];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmLimitCycle
        {
            get
            {
                // prmLimitCycle is 6 here but 5 in MassChangeOfRateCodeFailedList.
                return base.DataDefinition.ParameterFields[6];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmLimitRoute
        {
            get
            {
                return base.DataDefinition.ParameterFields[7];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmSortCriteria
        {
            get
            {
                // prmSortCriteria is index 8 here and 10 in MassChangeOfRateCodeFailedList, where
                // index 8 holds prmFromDate instead.
                return base.DataDefinition.ParameterFields[8];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmLimitCustomer
        {
            get
            {
                // prmLimitCustomer is index 9 here but 1 in MassChangeOfRateCodeFailedList.
                return base.DataDefinition.ParameterFields[9];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmLimitLocation
        {
            get
            {
                return base.DataDefinition.ParameterFields[10];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmLimitCommunity
        {
            get
            {
                // prmLimitCommunity has no counterpart in MassChangeOfRateCodeFailedList, which
                // instead adds prmFromDate, prmToDate and prmGroupItem.
                return base.DataDefinition.ParameterFields[11];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmLimitBillGroup
        {
            get
            {
                // Index 12 is the highest parameter position used, so the loaded .rpt needs at
                // least thirteen parameter fields for every accessor here to resolve.
                return base.DataDefinition.ParameterFields[12];
            }
        }
    }

    [ToolboxBitmap(typeof(ExportOptions), "report.bmp")]
    public class CachedMassAddofServiceEditList : Component, ICachedReport
    {

        public CachedMassAddofServiceEditList()
        {
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool IsCacheable
        {
            get
            {
                // Caching is always reported as enabled, and the setter discards changes.
                return true;
            }
            set
            {
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool ShareDBLogonInfo
        {
            get
            {
                // Always false; assignments are ignored.
                return false;
            }
            set
            {
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual System.TimeSpan CacheTimeOut
        {
            get
            {
                // The timeout comes from the shared CachedReportConstants default, not from a
                // value for this report. Changing that constant affects every cached class in this
                // namespace that returns it.
                return CachedReportConstants.DEFAULT_TIMEOUT;
            }
            set
            {
            }
        }

        public virtual ReportDocument CreateReport()
        {
            // A new report is created on each call, and copying Site places it in the same
            // container as this component.
            MassAddofServiceEditList rpt = new MassAddofServiceEditList();
            rpt.Site = this.Site;
            return rpt;
        }

        public virtual string GetCustomizedCacheKey(RequestContext request)
        {
            // Null is returned for every request, and the request argument is not inspected.
            return null;
        }
    }
}
