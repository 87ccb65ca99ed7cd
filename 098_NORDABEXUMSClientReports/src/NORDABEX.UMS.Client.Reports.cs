/*
 * Exposes two Crystal Reports documents embedded in this assembly as typed classes, each paired
 * with a component that the report engine's cache can use to create them. Each report class
 * derives from ReportClass, names its embedded .rpt resource, and gives fixed-position shortcuts
 * into the section and parameter-field collections loaded from that resource. Each Cached wrapper
 * implements ICachedReport with constant cache settings and builds a new report instance in
 * CreateReport, handing over its own Site. Besides what the base classes hold, the only tie
 * between this code and each .rpt layout is the hard-coded positions in the accessors.
 */
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.ReportSource;
using CrystalDecisions.Shared;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Resources;
using System.Xml.Serialization;
using System.Security.Permissions;

namespace NORDABEX.UMS.Client.Reports
{
    /// <summary>
    /// Typed wrapper over the AgedReceivablesSMR.rpt resource; every accessor below reads from
    /// ReportDefinition or DataDefinition, so they only return useful objects once the base class
    /// has loaded the report.
    /// </summary>
    public class AgedReceivablesSMR : ReportClass
    {
        /// <summary>
        /// Empty constructor: the report contents come from the resource named by ResourceName and
        /// FullResourceName, not from anything set here.
        /// </summary>
        public AgedReceivablesSMR() { }
        /// <summary>
        /// The three overrides below return constants and their setters do nothing, so assigning to
        /// them is silently ignored and the resource this class loads cannot be redirected at run
        /// time.
        /// </summary>
        public override string ResourceName
        {
            get { return "AgedReceivablesSMR.rpt"; }
            set { }
        }
        
        /// <summary>
        /// Always reports true; like the other overrides, writing to it has no effect.
        /// </summary>
        public override bool NewGenerator
        {
         	get { return true; }
         	set { }
        }
        
        /// <summary>
        /// Namespace-qualified form of ResourceName, matching the manifest resource name of the
        /// embedded .rpt; renaming the namespace or the .rpt file without changing this string
        /// leaves the class pointing at a resource that does not exist.
        /// </summary>
        public override string FullResourceName
        {
            get { return "NORDABEX.UMS.Client.Reports.AgedReceivablesSMR.rpt"; }
            set { }
        }

        /// <summary>
        /// Browsable(false) keeps this accessor out of the designer property grid, and Hidden stops
        /// the designer from writing it into serialized code; every accessor in both report classes
        /// carries the same pair.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section srhAgedReceivables { get { return ReportDefinition.Sections[0]; } }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportHeaderSection10 { get { return ReportDefinition.Sections[1]; } }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportHeaderSection9 { get { return ReportDefinition.Sections[2]; } }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportHeaderSection12 { get { return ReportDefinition.Sections[3]; } }
        
        /// <summary>
        /// Sections are picked by position, not by name, so positions 0 to 16 must match the
        /// section order stored in the .rpt; if a section is added or removed there, these getters
        /// return a different section or an index past the end.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section TSection1 { get { return ReportDefinition.Sections[4]; } }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section TSection6 { get { return ReportDefinition.Sections[5]; } }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section TSection8 { get { return ReportDefinition.Sections[6]; } }
        
        /// <summary>
        /// The group header here at position 7 pairs with the group footer at position 11; the
        /// sections between them sit inside this group in the stored order.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section sghUtilityStatus { get { return ReportDefinition.Sections[7]; } }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section GroupHeaderSection1 { get { return ReportDefinition.Sections[8]; } }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section TSection3 { get { return ReportDefinition.Sections[9]; } }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section GroupFooterSection1 { get { return ReportDefinition.Sections[10]; } }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section sgfUtilityStatus { get { return ReportDefinition.Sections[11]; } }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section TSection9 { get { return ReportDefinition.Sections[12]; } }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section TSection7 { get { return ReportDefinition.Sections[13]; } }
        
        /// <summary>
        /// The last three accessors cover positions 14 to 16, the final sections in this report's
        /// stored order.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportFooterSection1 { get { return ReportDefinition.Sections[14]; } }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportFooterSection3 { get { return ReportDefinition.Sections[15]; } }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section TSection2 { get { return ReportDefinition.Sections[16]; } }
        
        /// <summary>
        /// Parameter fields are also taken by position in DataDefinition.ParameterFields; for
        /// example prmLimitCycle is position 0 here but position 4 in AMSCallStatusListDTL, so the
        /// index cannot be copied from one report class to another.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmLimitCycle { get { return DataDefinition.ParameterFields[0]; } }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmLimitBillGroup { get { return DataDefinition.ParameterFields[1]; } }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmLimitRoute { get { return DataDefinition.ParameterFields[2]; } }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmLimitLocation { get { return DataDefinition.ParameterFields[3]; } }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmLimitCustomer { get { return DataDefinition.ParameterFields[4]; } }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmFilterRevenueClass { get { return DataDefinition.ParameterFields[5]; } }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmFilterServiceRoute { get { return DataDefinition.ParameterFields[6]; } }
        
        /// <summary>
        /// A caller sets a value through the returned IParameterField; the getter itself only looks
        /// up the field and does not cache it.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmSortCriteria { get { return DataDefinition.ParameterFields[7]; } }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmDate { get { return DataDefinition.ParameterFields[8]; } }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmAgingPeriod { get { return DataDefinition.ParameterFields[9]; } }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmNegativeBalances { get { return DataDefinition.ParameterFields[10]; } }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmPositiveBalances { get { return DataDefinition.ParameterFields[11]; } }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmZeroBalances { get { return DataDefinition.ParameterFields[12]; } }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmCurrentCustomers { get { return DataDefinition.ParameterFields[13]; } }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmTaxDetails { get { return DataDefinition.ParameterFields[14]; } }
        
        /// <summary>
        /// prmYes and prmNo occupy positions 15 and 16 here, while the subreport copies of the same
        /// names further down use positions 27 and 28.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmYes { get { return DataDefinition.ParameterFields[15]; } }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmNo { get { return DataDefinition.ParameterFields[16]; } }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmFinalCustomers { get { return DataDefinition.ParameterFields[17]; } }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmZeroTo { get { return DataDefinition.ParameterFields[18]; } }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmTax { get { return DataDefinition.ParameterFields[19]; } }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmWaitingCustomer { get { return DataDefinition.ParameterFields[20]; } }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmUtilityStatus { get { return DataDefinition.ParameterFields[21]; } }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmCustomerUDC { get { return DataDefinition.ParameterFields[22]; } }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmLocationUDC { get { return DataDefinition.ParameterFields[23]; } }
        
        /// <summary>
        /// Positions 25 and 26 of ParameterFields have no accessor in this class; a caller who
        /// needs them must index the collection directly.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmLimitCommunity { get { return DataDefinition.ParameterFields[24]; } }
        
        /// <summary>
        /// The prefix on this name ties it to a parameter of the same name in a subreport, so it is
        /// a separate field from Parameter_prmYes at position 15 and must be set on its own.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_AgedReceivablesDTLrpt_Pm_prmYes { get { return DataDefinition.ParameterFields[27]; } }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_AgedReceivablesDTLrpt_Pm_prmNo { get { return DataDefinition.ParameterFields[28]; } }
    }
    
    /// <summary>
    /// The toolbox icon is read from the resource report.bmp in the assembly that defines
    /// ExportOptions.
    /// </summary>
    [ToolboxBitmap(typeof(ExportOptions), "report.bmp")]
    public class CachedAgedReceivablesSMR : Component, ICachedReport
    {
        /// <summary>
        /// Holds no fields; every value the cache asks for is a constant or a freshly built report.
        /// </summary>
        public CachedAgedReceivablesSMR()
        { }
        
        /// <summary>
        /// Always true, so the cache is allowed to keep and reuse reports produced by CreateReport;
        /// the setter discards any value.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool IsCacheable
        {
            get { return true; }
            set { }
        }
        
        /// <summary>
        /// Always false, so database logon details are not shared between cached copies of this
        /// report.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool ShareDBLogonInfo
        {
            get { return false; }
            set { }
        }

        /// <summary>
        /// Takes its timeout from CachedReportConstants.DEFAULT_TIMEOUT rather than a per-report
        /// value; setting it has no effect.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual TimeSpan CacheTimeOut
        {
            get { return CachedReportConstants.DEFAULT_TIMEOUT; }
            set { }
        }

        /// <summary>
        /// Returns a new AgedReceivablesSMR on every call, so any parameter values or logon details
        /// must be applied to the returned document by the caller.
        /// </summary>
        public virtual ReportDocument CreateReport()
        {
            AgedReceivablesSMR rpt = new AgedReceivablesSMR();
            // Copying the Site places the new report in the same design-time container as this
            // component; when the component is not sited, Site is null and the report is left
            // unsited too.
            rpt.Site = this.Site;
            return rpt;
        }

        /// <summary>
        /// Returning null supplies no custom cache key, so the request argument is never read and
        /// the cache gets no request-specific key from this class.
        /// </summary>
        public virtual string GetCustomizedCacheKey(RequestContext request)
        {
            return null;
        }
    }
    
    /// <summary>
    /// Typed wrapper over the AMSCallStatusListDTL.rpt resource, built the same way as
    /// AgedReceivablesSMR but with its own section and parameter layout.
    /// </summary>
    public class AMSCallStatusListDTL : ReportClass
    {
        public AMSCallStatusListDTL() { }
        /// <summary>
        /// As in the other report class, these overrides return fixed strings or true, and their
        /// empty setters ignore assignments.
        /// </summary>
        public override string ResourceName
        {
            get { return "AMSCallStatusListDTL.rpt"; }
            set { }
        }
        
        public override bool NewGenerator
        {
         	get { return true; }
         	set { }
        }
        
        /// <summary>
        /// Must match the manifest name of the embedded .rpt exactly, including the namespace
        /// prefix.
        /// </summary>
        public override string FullResourceName
        {
            get { return "NORDABEX.UMS.Client.Reports.AMSCallStatusListDTL.rpt"; }
            set { }
        }

        /// <summary>
        /// This report has eighteen sections, positions 0 to 17; the report header sections come
        /// first, in an order that does not follow the numbers in their names.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportHeaderSection1 { get { return ReportDefinition.Sections[0]; } }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportHeaderSection11 { get { return ReportDefinition.Sections[1]; } }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportHeaderSection14 { get { return ReportDefinition.Sections[2]; } }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportHeaderSection2 { get { return ReportDefinition.Sections[3]; } }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportHeaderSection10 { get { return ReportDefinition.Sections[4]; } }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportHeaderSection12 { get { return ReportDefinition.Sections[5]; } }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportHeaderSection7 { get { return ReportDefinition.Sections[6]; } }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportHeaderSection18 { get { return ReportDefinition.Sections[7]; } }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportHeaderSection20 { get { return ReportDefinition.Sections[8]; } }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportHeaderSection19 { get { return ReportDefinition.Sections[9]; } }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportHeaderSection17 { get { return ReportDefinition.Sections[10]; } }
        
        /// <summary>
        /// The page header comes after all eleven report header sections, at position 11.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section PageHeaderSection1 { get { return ReportDefinition.Sections[11]; } }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section GroupHeaderSection2 { get { return ReportDefinition.Sections[12]; } }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section GroupHeaderSection3 { get { return ReportDefinition.Sections[13]; } }
        
        /// <summary>
        /// The detail section sits between the two group headers at 12 and 13 and the single group
        /// footer at 15, so only one group footer accessor exists here.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section DetailSection1 { get { return ReportDefinition.Sections[14]; } }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section GroupFooterSection2 { get { return ReportDefinition.Sections[15]; } }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportFooterSection1 { get { return ReportDefinition.Sections[16]; } }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section PageFooterSection1 { get { return ReportDefinition.Sections[17]; } }
        
        /// <summary>
        /// Parameters run from position 0 to 17 with no gaps; the limit parameters appear in the
        /// reverse order from AgedReceivablesSMR.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmLimitCustomer { get { return DataDefinition.ParameterFields[0]; } }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmLimitLocation { get { return DataDefinition.ParameterFields[1]; } }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmLimitRoute { get { return DataDefinition.ParameterFields[2]; } }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmLimitBillGroup { get { return DataDefinition.ParameterFields[3]; } }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmLimitCycle { get { return DataDefinition.ParameterFields[4]; } }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmFilterServiceRoute { get { return DataDefinition.ParameterFields[5]; } }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmFilterRevenueClass { get { return DataDefinition.ParameterFields[6]; } }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmSortCriteria { get { return DataDefinition.ParameterFields[7]; } }
        
        /// <summary>
        /// prmReportType exists only in this report; AgedReceivablesSMR has no parameter of that
        /// name.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmReportType { get { return DataDefinition.ParameterFields[8]; } }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmCustomerUDC { get { return DataDefinition.ParameterFields[9]; } }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmLocationUDC { get { return DataDefinition.ParameterFields[10]; } }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmUtilityStatus { get { return DataDefinition.ParameterFields[11]; } }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmNew { get { return DataDefinition.ParameterFields[12]; } }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmYes { get { return DataDefinition.ParameterFields[13]; } }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmNo { get { return DataDefinition.ParameterFields[14]; } }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmLimitCommunity { get { return DataDefinition.ParameterFields[15]; } }
        
        /// <summary>
        /// The last two positions hold the from and to dates; AgedReceivablesSMR uses a single
        /// prmDate instead.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmFromDate { get { return DataDefinition.ParameterFields[16]; } }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmToDate { get { return DataDefinition.ParameterFields[17]; } }
    }
    
    /// <summary>
    /// Cache wrapper for AMSCallStatusListDTL; its settings are the same constants as
    /// CachedAgedReceivablesSMR, and only the report type created differs.
    /// </summary>
    [ToolboxBitmap(typeof(ExportOptions), "report.bmp")]
    public class CachedAMSCallStatusListDTL : Component, ICachedReport
    {
        public CachedAMSCallStatusListDTL()
        { }
        
        /// <summary>
        /// Always true and not changeable, so the cache may reuse documents built by CreateReport.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool IsCacheable
        {
            get { return true; }
            set { }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool ShareDBLogonInfo
        {
            get { return false; }
            set { }
        }

        /// <summary>
        /// Shares DEFAULT_TIMEOUT with the other cached report, so changing that constant changes
        /// both.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual TimeSpan CacheTimeOut
        {
            get { return CachedReportConstants.DEFAULT_TIMEOUT; }
            set { }
        }

        /// <summary>
        /// Builds a new document each time; nothing from an earlier call is carried over.
        /// </summary>
        public virtual ReportDocument CreateReport()
        {
            AMSCallStatusListDTL rpt = new AMSCallStatusListDTL();
            // Passes this component's Site so the created report belongs to the same container, or
            // to none when unsited.
            rpt.Site = this.Site;
            return rpt;
        }

        /// <summary>
        /// Returns null for every request, so no key is derived from the request.
        /// </summary>
        public virtual string GetCustomizedCacheKey(RequestContext request)
        {
            return null;
        }
    }
}
