/*
 * Binds an embedded Crystal Reports file to a typed report class and pairs it with a component
 * that hands that report to a cache-aware report source. ResidentRecurringEBill fixes the resource
 * names under which the layout is looked up. It then exposes fourteen report sections and
 * seventeen parameter fields as properties, each fetched by its position in the loaded definition.
 * CachedResidentRecurringEBill implements ICachedReport, so a report source can ask whether to
 * cache the report, for how long and under which key. Its CreateReport method returns a fresh
 * ResidentRecurringEBill that carries the component's site.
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
    /// This class adds only read-only metadata to ReportClass: the resource names are constants and
    /// every section or parameter property is a positional lookup. Any change to the order of
    /// sections or parameters inside the .rpt file must be mirrored in the indices below, or the
    /// properties will silently return other objects.
    /// </summary>
    public class ResidentRecurringEBill : ReportClass
    {
        /// <summary>
        /// Empty constructor; all setup is left to the ReportClass base.
        /// </summary>
        public ResidentRecurringEBill()
        {
        }

        /// <summary>
        /// Short file name of the embedded layout. The setter discards any assigned value, so this
        /// always reads the same constant.
        /// </summary>
        public override string ResourceName
        {
            get
            {
                return "ResidentRecurringEBill.rpt";
            }
            set
            {
            }
        }
        /// <summary>
        /// Always reports true; as with the other overrides here, assignments are ignored.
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
        /// Namespace-qualified form of ResourceName: NORDABEX.UMS.Client.Reports plus a dot plus
        /// ResidentRecurringEBill.rpt gives this string. It has to match the manifest name of the
        /// embedded report file for the layout to be found, so rename both together.
        /// </summary>
        public override string FullResourceName
        {
            get
            {
                return "NORDABEX.UMS.Client.Reports.ResidentRecurringEBill.rpt";
            }
            set
            {
            }
        }

        /// <summary>
        /// Browsable(false) hides this property from the designer's property grid, and the Hidden
        /// serialization setting stops the designer from writing it into generated code. The same
        /// pair guards every section and parameter accessor in this file. The getter reads
        /// ReportDefinition.Sections at a fixed index, here 0, the first section in the layout.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section srh
        {
            get
            {
                return ReportDefinition.Sections[0];
            }
        }
        /// <summary>
        /// Index 1. The numbers in the ReportHeaderSection names do not follow index order:
        /// ReportHeaderSection8 sits at 1, ReportHeaderSection10 at 2 and ReportHeaderSection9 at
        /// 3. Go by the index, not the name, when locating a section.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection8
        {
            get
            {
                return ReportDefinition.Sections[1];
            }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection10
        {
            get
            {
                return ReportDefinition.Sections[2];
            }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection9
        {
            get
            {
                return ReportDefinition.Sections[3];
            }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection15
        {
            get
            {
                return ReportDefinition.Sections[4];
            }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection21
        {
            get
            {
                return ReportDefinition.Sections[5];
            }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection23
        {
            get
            {
                return ReportDefinition.Sections[6];
            }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection19
        {
            get
            {
                return ReportDefinition.Sections[7];
            }
        }
        /// <summary>
        /// Index 8. ReportHeaderSection4 comes after ReportHeaderSection19 at 7 and before
        /// ReportHeaderSection1 at 9, again showing that the name suffix gives no position.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection4
        {
            get
            {
                return ReportDefinition.Sections[8];
            }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection1
        {
            get
            {
                return ReportDefinition.Sections[9];
            }
        }
        /// <summary>
        /// Index 10 follows the nine ReportHeaderSection entries at indices 1 to 9.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section sph
        {
            get
            {
                return ReportDefinition.Sections[10];
            }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section srd2
        {
            get
            {
                return ReportDefinition.Sections[11];
            }
        }
        /// <summary>
        /// Index 12. ReportFooterSection1 comes after srd2 at 11 and before spf, which at 13 is the
        /// last of the fourteen section accessors.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportFooterSection1
        {
            get
            {
                return ReportDefinition.Sections[12];
            }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section spf
        {
            get
            {
                return ReportDefinition.Sections[13];
            }
        }


        /// <summary>
        /// Parameter accessors return DataDefinition.ParameterFields by position, from 0 here up to
        /// 16 for prmLimitCommunity. Callers that read or set values through these properties
        /// depend on that order matching the parameter order stored in the report; otherwise a
        /// value lands on a different parameter.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmLimitCustomer
        {
            get
            {
                return DataDefinition.ParameterFields[0];
            }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmLimitLocation
        {
            get
            {
                return DataDefinition.ParameterFields[1];
            }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmLimitRoute
        {
            get
            {
                return DataDefinition.ParameterFields[2];
            }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmLimitBillGroup
        {
            get
            {
                return DataDefinition.ParameterFields[3];
            }
        }
        /// <summary>
        /// Index 4. The five prmLimit parameters run in a contiguous block from 0 to 4, and
        /// prmLimitCommunity, added apart from them, sits at the end at 16.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmLimitCycle
        {
            get
            {
                return DataDefinition.ParameterFields[4];
            }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmFilterServiceRoute
        {
            get
            {
                return DataDefinition.ParameterFields[5];
            }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmFilterRevenueClass
        {
            get
            {
                return DataDefinition.ParameterFields[6];
            }
        }
        /// <summary>
        /// prmFromDate and prmToDate sit next to each other at indices 7 and 8, so inserting a
        /// parameter between them in the report would shift both accessors.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmFromDate
        {
            get
            {
                return DataDefinition.ParameterFields[7];
            }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmToDate
        {
            get
            {
                return DataDefinition.ParameterFields[8];
            }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmSortCriteria
        {
            get
            {
                return DataDefinition.ParameterFields[9];
            }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmCustomerUDC
        {
            get
            {
                return DataDefinition.ParameterFields[10];
            }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmLocationUDC
        {
            get
            {
                return DataDefinition.ParameterFields[11];
            }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmUtilityStatus
        {
            get
            {
                return DataDefinition.ParameterFields[12];
            }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmGroupItem
        {
            get
            {
                return DataDefinition.ParameterFields[13];
            }
        }
        /// <summary>
        /// Index 14 is the only parameter here without the prm prefix; match it to the report by
        /// this exact name.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_COMPANY
        {
            get
            {
                return DataDefinition.ParameterFields[14];
            }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmCategory
        {
            get
            {
                return DataDefinition.ParameterFields[15];
            }
        }
        /// <summary>
        /// Index 16, the highest parameter index used, giving seventeen parameter accessors in all.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmLimitCommunity
        {
            get
            {
                return DataDefinition.ParameterFields[16];
            }
        }
    }
    /// <summary>
    /// Designer component that gives a report source the caching settings for this report and
    /// builds new instances on request. ToolboxBitmap takes the toolbox icon from the report.bmp
    /// resource in the assembly that defines ExportOptions.
    /// </summary>
    [ToolboxBitmap(typeof(ExportOptions), "report.bmp")]
    public class CachedResidentRecurringEBill : Component, ICachedReport
    {
        public CachedResidentRecurringEBill()
        {
        }

        /// <summary>
        /// Always true, so the report source may keep instances in its cache; the empty setter
        /// means assignments change nothing.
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
        /// Fixed at false; the empty setter means a caller cannot switch it on.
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
        /// The lifetime of a cached copy comes from the shared
        /// CachedReportConstants.DEFAULT_TIMEOUT, so this report expires on the same schedule as
        /// any other report using that constant. Setting this property has no effect.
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
        /// Builds a new ResidentRecurringEBill on each call rather than reusing one, so no two
        /// callers of this method share an instance.
        /// </summary>
        public virtual ReportDocument CreateReport()
        {
            ResidentRecurringEBill rpt = new ResidentRecurringEBill();
            // Copying Site places the new report in the same designer site as this component.
            // Outside a designer container Site is null, and null is passed on.
            rpt.Site = this.Site;
            return rpt;
        }

        /// <summary>
        /// Hands back no custom key, and the request argument is never read.
        /// </summary>
        public virtual string GetCustomizedCacheKey(RequestContext request)
        {
            // The default cache Key is sufficient in most cases.  
            return null; // Default behavior
        }
    }
}
