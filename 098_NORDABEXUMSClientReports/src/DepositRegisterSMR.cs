/*
 * Wraps an embedded Crystal Reports definition for a deposit register as a typed report class,
 * plus a component that builds it for a report cache. DepositRegisterSMR tells its ReportClass
 * base which embedded .rpt resource holds the report. It then exposes 23 sections and 25 parameter
 * fields as named properties that read the loaded definition by position. CachedDepositRegisterSMR
 * implements ICachedReport, answering a cache host's questions about cacheability, timeout and
 * logon sharing with constants, and hands out a fresh DepositRegisterSMR from CreateReport.
 * Neither class stores state of its own; every value is a constant or comes from the base report
 * object.
 */
using System;
using CrystalDecisions.ReportSource;
using System.Drawing;
using System.ComponentModel;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;

namespace NORDABEX.UMS.Client.Reports {
/// <summary>
/// Layout, data and formulas live in the embedded .rpt; this class only says where to find it and
/// adds index-based shortcuts into its sections and parameters.
/// </summary>
public class DepositRegisterSMR : 
ReportClass {
/// <summary>
/// Does no work itself; the report is located through the resource-name properties below, so those
/// strings must match the embedded file.
/// </summary>
public DepositRegisterSMR() {
}
/// <summary>
/// Short file name of the embedded report; the setter discards its value, so assigning a different
/// name changes nothing.
/// </summary>
public override string ResourceName {
get {
return "DepositRegisterSMR.rpt";
}
set {
}
}
/// <summary>
/// Always reports true, and the empty setter ignores any attempt to change it.
/// </summary>
public override bool NewGenerator {
get {
return true;
}
set {
}
}

/// <summary>
/// Must equal the manifest name under which the .rpt is embedded, which is the namespace prefix
/// followed by the file name; moving the file to another namespace or folder without updating this
/// string breaks the lookup.
/// </summary>
public override string FullResourceName {
get {
return "NORDABEX.UMS.Client.Reports.DepositRegisterSMR.rpt";
}
set {
}
}

/// <summary>
/// These two attributes, repeated on every accessor below, keep the property out of the Properties
/// window and stop the designer from writing it into serialized code. Each section accessor reads
/// ReportDefinition.Sections by fixed position, so adding, removing or reordering sections in the
/// .rpt shifts which section each name returns.
/// </summary>
[Browsable(false)]
[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
public CrystalDecisions.CrystalReports.Engine.Section srhReportHeader {
get {
return this.ReportDefinition.Sections[0];
}
}

[Browsable(false)]
[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection3 {
get {
return this.ReportDefinition.Sections[1];
}
}

[Browsable(false)]
[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection5 {
get {
return this.ReportDefinition.Sections[2];
}
}

[Browsable(false)]
[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
public CrystalDecisions.CrystalReports.Engine.Section srhLimit5 {
get {
// Only the position counts: the property name is never compared with the section's own name in the
// report.
return this.ReportDefinition.Sections[3];
}
}

[Browsable(false)]
[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
public CrystalDecisions.CrystalReports.Engine.Section srhFilter {
get {
return this.ReportDefinition.Sections[4];
}
}

[Browsable(false)]
[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
public CrystalDecisions.CrystalReports.Engine.Section srhFilter1 {
get {
return this.ReportDefinition.Sections[5];
}
}

[Browsable(false)]
[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection6 {
get {
return this.ReportDefinition.Sections[6];
}
}

[Browsable(false)]
[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection8 {
get {
return this.ReportDefinition.Sections[7];
}
}

[Browsable(false)]
[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection7 {
get {
return this.ReportDefinition.Sections[8];
}
}

[Browsable(false)]
[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
public CrystalDecisions.CrystalReports.Engine.Section srhFilter2 {
get {
return this.ReportDefinition.Sections[9];
}
}

[Browsable(false)]
[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection4 {
get {
return this.ReportDefinition.Sections[10];
}
}

[Browsable(false)]
[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection1 {
get {
return this.ReportDefinition.Sections[11];
}
}

[Browsable(false)]
[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection9 {
get {
return this.ReportDefinition.Sections[12];
}
}

[Browsable(false)]
[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection2 {
get {
return this.ReportDefinition.Sections[13];
}
}

[Browsable(false)]
[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
public CrystalDecisions.CrystalReports.Engine.Section srhSort1 {
get {
return this.ReportDefinition.Sections[14];
}
}

[Browsable(false)]
[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
public CrystalDecisions.CrystalReports.Engine.Section TSection1 {
get {
// Index 15; the T-prefixed names are not in index order (TSection3 is 18, TSection2 is 22), so
// look up the index rather than the suffix.
return this.ReportDefinition.Sections[15];
}
}

[Browsable(false)]
[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
public CrystalDecisions.CrystalReports.Engine.Section PageHeaderSection1 {
get {
return this.ReportDefinition.Sections[16];
}
}

[Browsable(false)]
[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
public CrystalDecisions.CrystalReports.Engine.Section GroupHeaderSection1 {
get {
// Index 17 follows the page header at 16; group header and group footer (19) sit on either side of
// TSection3 at 18.
return this.ReportDefinition.Sections[17];
}
}

[Browsable(false)]
[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
public CrystalDecisions.CrystalReports.Engine.Section TSection3 {
get {
return this.ReportDefinition.Sections[18];
}
}

[Browsable(false)]
[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
public CrystalDecisions.CrystalReports.Engine.Section GroupFooterSection1 {
get {
return this.ReportDefinition.Sections[19];
}
}

[Browsable(false)]
[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
public CrystalDecisions.CrystalReports.Engine.Section TSection5 {
get {
return this.ReportDefinition.Sections[20];
}
}

[Browsable(false)]
[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
public CrystalDecisions.CrystalReports.Engine.Section TSection6 {
get {
return this.ReportDefinition.Sections[21];
}
}

[Browsable(false)]
[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
public CrystalDecisions.CrystalReports.Engine.Section TSection2 {
get {
// Highest section index used is 22, so the report is expected to contain at least 23 sections.
return this.ReportDefinition.Sections[22];
}
}

/// <summary>
/// Parameter accessors index DataDefinition.ParameterFields by position, starting with prmSort at
/// 0; callers use the returned field to read or set that parameter, and reordering parameters in
/// the .rpt remaps every name below.
/// </summary>
[Browsable(false)]
[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
public CrystalDecisions.Shared.IParameterField Parameter_prmSort {
get {
return this.DataDefinition.ParameterFields[0];
}
}

[Browsable(false)]
[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
public CrystalDecisions.Shared.IParameterField Parameter_prmReportTitle {
get {
return this.DataDefinition.ParameterFields[1];
}
}

[Browsable(false)]
[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
public CrystalDecisions.Shared.IParameterField Parameter_prmCustomer {
get {
return this.DataDefinition.ParameterFields[2];
}
}


[Browsable(false)]
[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
public CrystalDecisions.Shared.IParameterField Parameter_prmLocation {
get {
return this.DataDefinition.ParameterFields[3];
}
}


[Browsable(false)]
[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
public CrystalDecisions.Shared.IParameterField Parameter_prmRoutes {
get {
return this.DataDefinition.ParameterFields[4];
}
}


[Browsable(false)]
[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
public CrystalDecisions.Shared.IParameterField Parameter_prmBillGroup {
get {
return this.DataDefinition.ParameterFields[5];
}
}


[Browsable(false)]
[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
public CrystalDecisions.Shared.IParameterField Parameter_prmCycle {
get {
return this.DataDefinition.ParameterFields[6];
}
}


[Browsable(false)]
[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
public CrystalDecisions.Shared.IParameterField Parameter_prmFilterServiceRoute {
get {
// Index 7; the filter parameters from 2 to 8 follow the order of the names here, not any grouping
// enforced by code.
return this.DataDefinition.ParameterFields[7];
}
}


[Browsable(false)]
[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
public CrystalDecisions.Shared.IParameterField Parameter_prmRevenueClass {
get {
return this.DataDefinition.ParameterFields[8];
}
}


[Browsable(false)]
[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
public CrystalDecisions.Shared.IParameterField Parameter_prmCustomerDeposit {
get {
return this.DataDefinition.ParameterFields[9];
}
}


[Browsable(false)]
[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
public CrystalDecisions.Shared.IParameterField Parameter_prmLocationDeposits {
get {
return this.DataDefinition.ParameterFields[10];
}
}


[Browsable(false)]
[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
public CrystalDecisions.Shared.IParameterField Parameter_prmNoTransactions {
get {
return this.DataDefinition.ParameterFields[11];
}
}


[Browsable(false)]
[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
public CrystalDecisions.Shared.IParameterField Parameter_prmCustomerUDC {
get {
return this.DataDefinition.ParameterFields[12];
}
}


[Browsable(false)]
[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
public CrystalDecisions.Shared.IParameterField Parameter_prmLocationUDC {
get {
return this.DataDefinition.ParameterFields[13];
}
}


[Browsable(false)]
[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
public CrystalDecisions.Shared.IParameterField Parameter_prmUtilityStatus {
get {
return this.DataDefinition.ParameterFields[14];
}
}


[Browsable(false)]
[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
public CrystalDecisions.Shared.IParameterField Parameter_prmDate {
get {
// Index 15; the type of value this parameter takes is defined in the .rpt, not here.
return this.DataDefinition.ParameterFields[15];
}
}

[Browsable(false)]
[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
public CrystalDecisions.Shared.IParameterField Parameter_prmYes {
get {
// prmYes (16) and prmNo (17) are separate fields with consecutive indices; swapping them in the
// report would silently swap these accessors.
return this.DataDefinition.ParameterFields[16];
}
}

[Browsable(false)]
[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
public CrystalDecisions.Shared.IParameterField Parameter_prmNo {
get {
return this.DataDefinition.ParameterFields[17];
}
}


[Browsable(false)]
[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
public CrystalDecisions.Shared.IParameterField Parameter_prmSortCriteria {
get {
// prmSortCriteria at 18 is a different field from prmSort at 0; both are reached only by index.
return this.DataDefinition.ParameterFields[18];
}
}

[Browsable(false)]
[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
public CrystalDecisions.Shared.IParameterField Parameter_prmLimitCommunity {
// The six prmLimit parameters occupy the contiguous indices 19 to 24.
get {
return this.DataDefinition.ParameterFields[19];
}
}

[Browsable(false)]
[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
public CrystalDecisions.Shared.IParameterField Parameter_prmLimitCustomer {
get {
return this.DataDefinition.ParameterFields[20];
}
}

[Browsable(false)]
[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
public CrystalDecisions.Shared.IParameterField Parameter_prmLimitLocation {
get {
return this.DataDefinition.ParameterFields[21];
}
}

[Browsable(false)]
[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
public CrystalDecisions.Shared.IParameterField Parameter_prmLimitRoute {
get {
return this.DataDefinition.ParameterFields[22];
}
}

[Browsable(false)]
[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
public CrystalDecisions.Shared.IParameterField Parameter_prmLimitCycle {
get {
return this.DataDefinition.ParameterFields[23];
}
}

[Browsable(false)]
[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
public CrystalDecisions.Shared.IParameterField Parameter_prmLimitBillGroup {
get {
// Last parameter index is 24, so the report must define at least 25 parameter fields for every
// accessor to resolve.
return this.DataDefinition.ParameterFields[24];
}
}
}

/// <summary>
/// Toolbox icon is the "report.bmp" resource looked up in the assembly that defines ExportOptions.
/// </summary>
[ToolboxBitmap(typeof(CrystalDecisions.Shared.ExportOptions), "report.bmp")]
public class CachedDepositRegisterSMR : Component, ICachedReport {
/// <summary>
/// No setup needed because the component holds no fields.
/// </summary>
public CachedDepositRegisterSMR() {
}
[Browsable(false)]
[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
public virtual bool IsCacheable {
// Always true; assignments are discarded, so turning caching off for this report requires
// overriding the property.
get {
return true;
}
set {
}
}
[Browsable(false)]
[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
public virtual bool ShareDBLogonInfo {
// Always false, and the empty setter ignores assignments.
get {
return false;
}
set {
}
}
[Browsable(false)]
[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
public virtual TimeSpan CacheTimeOut {
// Returns the library's shared default timeout; a per-report timeout needs an override because the
// setter keeps nothing.
get {
return CachedReportConstants.DEFAULT_TIMEOUT;
}
set {
}
}
/// <summary>
/// Builds a new report object on each call rather than reusing one, and copies this component's
/// Site so the report joins the same container.
/// </summary>
public virtual ReportDocument CreateReport() {
DepositRegisterSMR rpt = new DepositRegisterSMR();
rpt.Site = this.Site;
return rpt;
}
/// <summary>
/// Returns null for every request; the request argument is not read.
/// </summary>
public virtual string GetCustomizedCacheKey(RequestContext request) {
string key = null;
return key;
}
}
}
