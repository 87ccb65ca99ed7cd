/*
 * Binds one Crystal Reports layout, embedded in the assembly as EnhancedARReportSMR.rpt, to a
 * typed ReportClass, and pairs it with a Component that creates instances of that report for a
 * report cache. The report class only names the resource and exposes the layout's 11 sections and
 * 20 parameter fields. Each accessor reads the base class's ReportDefinition or DataDefinition
 * collections at a fixed position, so the names are only as correct as the order of items in the
 * .rpt. A caller sets parameter values through these accessors on the report instance. The cached
 * class hands such a report to the viewer layer through CreateReport.
 */
namespace NORDABEX.UMS.Client.Reports
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using CrystalDecisions.CrystalReports.Engine;
    using CrystalDecisions.Shared;
    
    /// <summary>
    /// Summary description for EnhancedARReportSMR.
    /// </summary>
    public class EnhancedARReportSMR : ReportClass
    {
        /// <summary>
        /// The constructor does no work of its own; the layout is identified only through the
        /// resource name overrides below.
        /// </summary>
        public EnhancedARReportSMR()
        {
        }
        
        /// <summary>
        /// Returns the bare file name of the embedded layout. It has to keep matching the .rpt
        /// compiled into this assembly.
        /// </summary>
        public override string ResourceName
        {
            get
            {
                return "EnhancedARReportSMR.rpt";
            }
            // Assignments are silently discarded rather than rejected, so code that sets this
            // property neither changes the report nor gets an exception.
            set
            {
                // do nothing as the ResouceName is read only.
            }
        }
        
        /// <summary>
        /// Fixed at true for every instance; as with the other overrides, the setter drops any
        /// value given to it.
        /// </summary>
        public override bool NewGenerator
        {
            get
            {
                return true;
            }
            set
            {
                // do nothing as the NewGenerator is read only
            }
        }
        
        /// <summary>
        /// The manifest name is the namespace plus the file name: "NORDABEX.UMS.Client.Reports"
        /// followed by "." and "EnhancedARReportSMR.rpt". If the namespace or the file is renamed,
        /// this string and ResourceName have to change together.
        /// </summary>
        public override string FullResourceName
        {
            get
            {
                return "NORDABEX.UMS.Client.Reports.EnhancedARReportSMR.rpt";
            }
            set
            {
                // do nothing as the FullResouceName is read only
            }
        }
        
        /// <summary>
        /// Section accessors map names to positions in ReportDefinition.Sections. Positions 0 to 3
        /// are the four report headers and 4 is the page header. Positions 5, 6 and 7 are group
        /// header, detail and group footer, 8 and 9 are the report footers, and 10 is the page
        /// footer. The two attributes keep these properties out of the designer's property grid and
        /// out of generated serialization code.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportHeaderSection1
        {
            get
            {
                return ReportDefinition.Sections[0];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportHeaderSection2
        {
            get
            {
                return ReportDefinition.Sections[1];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportHeaderSection3
        {
            get
            {
                return ReportDefinition.Sections[2];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportHeaderSection4
        {
            get
            {
                return ReportDefinition.Sections[3];
            }
        }
        
        /// <summary>
        /// Index 4 follows directly after the four report headers at 0 to 3; adding a report header
        /// in the layout would shift this and every later accessor by one.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section PageHeaderSection1
        {
            get
            {
                return ReportDefinition.Sections[4];
            }
        }
        
        /// <summary>
        /// Positions 5 to 7 hold one group header, the detail band and its matching group footer,
        /// in that order.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section GroupHeaderSection1
        {
            get
            {
                return ReportDefinition.Sections[5];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section DetailSection1
        {
            get
            {
                return ReportDefinition.Sections[6];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section GroupFooterSection1
        {
            get
            {
                return ReportDefinition.Sections[7];
            }
        }
        
        /// <summary>
        /// The two report footers sit at 8 and 9, before the page footer rather than after it.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportFooterSection1
        {
            get
            {
                return ReportDefinition.Sections[8];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportFooterSection2
        {
            get
            {
                return ReportDefinition.Sections[9];
            }
        }
        
        /// <summary>
        /// Index 10 is the highest section index used here, so the layout must define at least 11
        /// sections for every accessor to resolve.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section PageFooterSection1
        {
            get
            {
                return ReportDefinition.Sections[10];
            }
        }
        
        /// <summary>
        /// Parameter accessors read DataDefinition.ParameterFields by position 0 to 19. The
        /// returned IParameterField belongs to this report instance, so values set through it apply
        /// to this instance only. A parameter reordered in the .rpt would make a name return a
        /// different field.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmLimitCustomer
        {
            get
            {
                return DataDefinition.ParameterFields[0];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmLimitLocation
        {
            get
            {
                return DataDefinition.ParameterFields[1];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmLimitRoute
        {
            get
            {
                return DataDefinition.ParameterFields[2];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmLimitBillGroup
        {
            get
            {
                return DataDefinition.ParameterFields[3];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmLimitCycle
        {
            get
            {
                return DataDefinition.ParameterFields[4];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmFilterServiceRoute
        {
            get
            {
                return DataDefinition.ParameterFields[5];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmFilterRevenueClass
        {
            get
            {
                return DataDefinition.ParameterFields[6];
            }
        }
        
        /// <summary>
        /// From and to dates occupy adjacent positions 7 and 8.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmFromDate
        {
            get
            {
                return DataDefinition.ParameterFields[7];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmToDate
        {
            get
            {
                return DataDefinition.ParameterFields[8];
            }
        }
        
        /// <summary>
        /// Index 9 is prmSortCriteria; prmSort is a separate field at 15.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmSortCriteria
        {
            get
            {
                return DataDefinition.ParameterFields[9];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmCustomerUDC
        {
            get
            {
                return DataDefinition.ParameterFields[10];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmLocationUDC
        {
            get
            {
                return DataDefinition.ParameterFields[11];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmUtilityStatus
        {
            get
            {
                return DataDefinition.ParameterFields[12];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmGroupItem
        {
            get
            {
                return DataDefinition.ParameterFields[13];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmAllCompany
        {
            get
            {
                return DataDefinition.ParameterFields[14];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmSort
        {
            get
            {
                return DataDefinition.ParameterFields[15];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmSession
        {
            get
            {
                return DataDefinition.ParameterFields[16];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmInclude
        {
            get
            {
                return DataDefinition.ParameterFields[17];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmLimitCommunity
        {
            get
            {
                return DataDefinition.ParameterFields[18];
            }
        }
        
        /// <summary>
        /// Index 19 is the last parameter, giving 20 fields in total, 0 through 19.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmCompany
        {
            get
            {
                return DataDefinition.ParameterFields[19];
            }
        }
    }
    
    
    /// <summary>
    /// Implements ICachedReport so a caching report source can create and cache this report. The
    /// bitmap is the "report.bmp" resource taken from the assembly that holds
    /// CrystalDecisions.Shared.ExportOptions.
    /// </summary>
    [ToolboxBitmap(typeof(CrystalDecisions.Shared.ExportOptions), "report.bmp")]
    public class CachedEnhancedARReportSMR : Component, CrystalDecisions.ReportSource.ICachedReport
    {
        public CachedEnhancedARReportSMR()
        {
        }
        
        /// <summary>
        /// Always true, so instances may be cached; the setter ignores assignments.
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
                // do nothing as this property is read only
            }
        }
        
        /// <summary>
        /// Always false; the setter ignores assignments.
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
                // do nothing as this property is read only
            }
        }
        
        /// <summary>
        /// Uses the library's default timeout constant instead of a value of its own; assignments
        /// are ignored.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual System.TimeSpan CacheTimeOut
        {
            get
            {
                return CrystalDecisions.ReportSource.CachedReportConstants.DEFAULT_TIMEOUT;
            }
            set
            {
                // do nothing as this property is read only
            }
        }
        
        /// <summary>
        /// Builds a new report on every call and copies this component's Site onto it, so the
        /// report sits in the same container as the component.
        /// </summary>
        public virtual ReportDocument CreateReport()
        {
            EnhancedARReportSMR rpt = new EnhancedARReportSMR();
            rpt.Site = this.Site;
            return rpt;
        }
        
        /// <summary>
        /// Returning null supplies no custom key, so this class adds nothing of its own to how
        /// requests are keyed in the cache.
        /// </summary>
        public virtual string GetCustomizedCacheKey(RequestContext request)
        {
            return null;
        }
    }
}
