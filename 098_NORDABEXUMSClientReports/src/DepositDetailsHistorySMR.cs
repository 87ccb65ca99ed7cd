/*
 * Wraps the Crystal Reports report stored as the embedded resource DepositDetailsHistorySMR.rpt in
 * a typed class, and adds a companion component that builds fresh instances of it for report
 * caching. The typed class holds no state of its own: each property getter reads
 * ReportDefinition.Sections or DataDefinition.ParameterFields at a fixed index, so those positions
 * must match the order defined inside the .rpt file. The cached component keeps nothing between
 * calls; each CreateReport call builds a new report and copies only the component's Site into it.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using CrystalDecisions.Shared;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.ReportSource;

namespace NORDABEX.UMS.Client.Reports
{
  /// <summary>
  /// Typed view of the report: 28 sections (indices 0–27) and 28 parameter fields (indices 0–27),
  /// each reached through its own read-only property.
  /// </summary>
  public class DepositDetailsHistorySMR : ReportClass
  {
    public DepositDetailsHistorySMR() { }
    /// <summary>
    /// Short file name of the report resource; the empty setter discards any value assigned, so the
    /// name cannot be changed at run time.
    /// </summary>
    public override string ResourceName { get => "DepositDetailsHistorySMR.rpt"; set { } }
    /// <summary>
    /// Fixed to true; like the other overridden properties here, assignments have no effect.
    /// </summary>
    public override bool NewGenerator { get => true; set { } }
    /// <summary>
    /// Must equal the manifest resource name under which the .rpt file is embedded in this
    /// assembly, or the report cannot be located.
    /// </summary>
    public override string FullResourceName { get => "NORDABEX.UMS.Client.Reports.DepositDetailsHistorySMR.rpt"; set { } }
    /// <summary>
    /// Hidden from the property browser and from designer serialization, so this and every accessor
    /// below is never written into designer code; it returns the first section of the report
    /// definition.
    /// </summary>
    [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public Section srh { get { return ReportDefinition.Sections[0]; } }
    [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public Section ReportHeaderSection6 { get { return ReportDefinition.Sections[1]; } }
    [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public Section ReportHeaderSection17 { get { return ReportDefinition.Sections[2]; } }
    [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public Section ReportHeaderSection1 { get { return ReportDefinition.Sections[3]; } }
    [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public Section ReportHeaderSection11 { get { return ReportDefinition.Sections[4]; } }
    [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public Section ReportHeaderSection10 { get { return ReportDefinition.Sections[5]; } }
    [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public Section ReportHeaderSection2 { get { return ReportDefinition.Sections[6]; } }
    [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public Section ReportHeaderSection3 { get { return ReportDefinition.Sections[7]; } }
    [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public Section ReportHeaderSection5 { get { return ReportDefinition.Sections[8]; } }
    [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public Section ReportHeaderSection9 { get { return ReportDefinition.Sections[9]; } }
    [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public Section ReportHeaderSection4 { get { return ReportDefinition.Sections[10]; } }
    [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public Section sph { get { return ReportDefinition.Sections[11]; } }
    [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public Section PageHeaderSection1 { get { return ReportDefinition.Sections[12]; } }
    [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public Section GroupHeaderSection5 { get { return ReportDefinition.Sections[13]; } }
    [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public Section GroupHeaderSection6 { get { return ReportDefinition.Sections[14]; } }
    [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public Section GroupHeaderSection1 { get { return ReportDefinition.Sections[15]; } }
    [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public Section GroupHeaderSection4 { get { return ReportDefinition.Sections[16]; } }
    [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public Section GroupHeaderSection3 { get { return ReportDefinition.Sections[17]; } }
    [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public Section GroupHeaderSection2 { get { return ReportDefinition.Sections[18]; } }
    [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public Section srd1 { get { return ReportDefinition.Sections[19]; } }
    [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public Section GroupFooterSection2 { get { return ReportDefinition.Sections[20]; } }
    [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public Section GroupFooterSection3 { get { return ReportDefinition.Sections[21]; } }
    [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public Section GroupFooterSection4 { get { return ReportDefinition.Sections[22]; } }
    [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public Section GroupFooterSection1 { get { return ReportDefinition.Sections[23]; } }
    [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public Section GroupFooterSection6 { get { return ReportDefinition.Sections[24]; } }
    [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public Section GroupFooterSection5 { get { return ReportDefinition.Sections[25]; } }
    [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public Section srf { get { return ReportDefinition.Sections[26]; } }
    [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public Section spf { get { return ReportDefinition.Sections[27]; } }
    [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public IParameterField Parameter_prmLimitCustomer { get { return DataDefinition.ParameterFields[0]; } }
    [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public IParameterField Parameter_prmLimitLocation { get { return DataDefinition.ParameterFields[1]; } }
    [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public IParameterField Parameter_prmLimitRoute { get { return DataDefinition.ParameterFields[2]; } }
    [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public IParameterField Parameter_prmLimitBillGroup { get { return DataDefinition.ParameterFields[3]; } }
    [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public IParameterField Parameter_prmLimitCycle { get { return DataDefinition.ParameterFields[4]; } }
    [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public IParameterField Parameter_prmFilterServiceRoute { get { return DataDefinition.ParameterFields[5]; } }
    [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public IParameterField Parameter_prmFilterRevenueClass { get { return DataDefinition.ParameterFields[6]; } }
    [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public IParameterField Parameter_prmSortCriteria { get { return DataDefinition.ParameterFields[7]; } }
    /// <summary>
    /// The from and to dates sit at adjacent indices 8 and 9; nothing here checks that one precedes
    /// the other.
    /// </summary>
    [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public IParameterField Parameter_prmFromDate { get { return DataDefinition.ParameterFields[8]; } }
    [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public IParameterField Parameter_prmToDate { get { return DataDefinition.ParameterFields[9]; } }
    [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public IParameterField Parameter_prmCustomerUDC { get { return DataDefinition.ParameterFields[10]; } }
    [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public IParameterField Parameter_prmLocationUDC { get { return DataDefinition.ParameterFields[11]; } }
    [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public IParameterField Parameter_prmUtilityStatus { get { return DataDefinition.ParameterFields[12]; } }
    /// <summary>
    /// Indices 13–19 hold prmCustomer through prmRevenueClass, in the same order as the Limit and
    /// Filter parameters at 0–6.
    /// </summary>
    [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public IParameterField Parameter_prmCustomer { get { return DataDefinition.ParameterFields[13]; } }
    [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public IParameterField Parameter_prmLocation { get { return DataDefinition.ParameterFields[14]; } }
    [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public IParameterField Parameter_prmRoutes { get { return DataDefinition.ParameterFields[15]; } }
    [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public IParameterField Parameter_prmBillGroup { get { return DataDefinition.ParameterFields[16]; } }
    [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public IParameterField Parameter_prmCycle { get { return DataDefinition.ParameterFields[17]; } }
    [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public IParameterField Parameter_prmServicesRoutes { get { return DataDefinition.ParameterFields[18]; } }
    [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public IParameterField Parameter_prmRevenueClass { get { return DataDefinition.ParameterFields[19]; } }
    [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public IParameterField Parameter_prmDeposit { get { return DataDefinition.ParameterFields[20]; } }
    /// <summary>
    /// Indices 21–26 alternate between a short name and a long name (prmPYMT/prmPayment,
    /// prmCHG/prmCharge, prmADJ/prmAdjustment); each still takes its own slot, so inserting one
    /// parameter shifts every later index.
    /// </summary>
    [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public IParameterField Parameter_prmPYMT { get { return DataDefinition.ParameterFields[21]; } }
    [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public IParameterField Parameter_prmPayment { get { return DataDefinition.ParameterFields[22]; } }
    [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public IParameterField Parameter_prmCHG { get { return DataDefinition.ParameterFields[23]; } }
    [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public IParameterField Parameter_prmCharge { get { return DataDefinition.ParameterFields[24]; } }
    [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public IParameterField Parameter_prmADJ { get { return DataDefinition.ParameterFields[25]; } }
    [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public IParameterField Parameter_prmAdjustment { get { return DataDefinition.ParameterFields[26]; } }
    /// <summary>
    /// prmLimitCommunity is last at index 27 rather than grouped with the other Limit parameters at
    /// 0–4, so its accessor depends on the full parameter list, not on the Limit block.
    /// </summary>
    [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public IParameterField Parameter_prmLimitCommunity { get { return DataDefinition.ParameterFields[27]; } }
  }
  /// <summary>
  /// Component that builds instances of the report for caching; the ToolboxBitmap attribute takes
  /// its toolbox icon from the report.bmp resource next to the ExportOptions type.
  /// </summary>
  [ToolboxBitmap(typeof(ExportOptions), "report.bmp")]
  public class CachedDepositDetailsHistorySMR : Component, ICachedReport
  {
    public CachedDepositDetailsHistorySMR() { }
    /// <summary>
    /// Always reports the report as cacheable; the setter ignores assignments.
    /// </summary>
    [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public virtual bool IsCacheable { get => true; set { } }
    /// <summary>
    /// Fixed to false, so cached report instances do not share database logon information;
    /// assignments are ignored.
    /// </summary>
    [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public virtual bool ShareDBLogonInfo { get => false; set { } }
    /// <summary>
    /// Always returns the library's default timeout constant; a value assigned through the setter
    /// is discarded.
    /// </summary>
    [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public virtual TimeSpan CacheTimeOut { get => CachedReportConstants.DEFAULT_TIMEOUT; set { } }
    /// <summary>
    /// Builds a new report object on every call rather than returning a stored one.
    /// </summary>
    public virtual ReportDocument CreateReport()
    {
      DepositDetailsHistorySMR depositDetailsHistorySMR = new DepositDetailsHistorySMR();
      // Copies this component's Site so the new report belongs to the same container and design
      // context as the component that created it.
      depositDetailsHistorySMR.Site = base.Site;
      return depositDetailsHistorySMR;
    }
    /// <summary>
    /// Always returns null, so no custom cache key is ever supplied for any request.
    /// </summary>
    public virtual string GetCustomizedCacheKey(RequestContext request) => null;
  }
}
