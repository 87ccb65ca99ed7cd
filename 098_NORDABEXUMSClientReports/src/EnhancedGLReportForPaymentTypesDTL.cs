/*
 * Provides the typed accessor layer for the DTL report class. The resource-name overrides identify
 * the embedded .rpt, and each section and parameter property returns the entry at a hard-coded
 * position in ReportDefinition.Sections or DataDefinition.ParameterFields. No state is kept, and
 * each getter reads the loaded definition afresh. The parameter list matches the CND class entry
 * for entry, while the section list is much shorter. As a result, only parameter-handling code can
 * be shared position for position between the two.
 */
using System.ComponentModel;
using CrystalDecisions.Shared;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.ReportSource;
using System.Security.Cryptography;
using System.Resources;

namespace NORDABEX.UMS.Client.Reports {
	public class EnhancedGLReportForPaymentTypesDTL : ReportClass {
		public EnhancedGLReportForPaymentTypesDTL() {
		}
		
		/// <summary>
		/// Names the DTL .rpt. It and FullResourceName differ from the CND report class only in the
		/// file part, and both setters discard assignments.
		/// </summary>
		public override string ResourceName {
			get { return "EnhancedGLReportForPaymentTypesDTL.rpt"; }
			set {}
		}
		
		public override bool NewGenerator {
			get { return true; }
			set {}
		}
		
		public override string FullResourceName {
			// This must equal the manifest resource name of the embedded file. Moving, renaming or
			// re-namespacing the .rpt means changing this string and ResourceName together.
			get { return "NORDABEX.UMS.Client.Reports.EnhancedGLReportForPaymentTypesDTL.rpt"; }
			set {}
		}
		
		#region Section Accessor
		
		/// <summary>
		/// Layout by index: report headers 0 to 3, page header 4, group headers 5 and 6, details 7
		/// and 8, group footers 9 and 10, report footers 11 and 12, and page footer 13. That gives
		/// 14 sections against 29 in the CND report, so same-named accessors in the two classes
		/// mostly point at different positions.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection1
		{
			get { return this.ReportDefinition.Sections[0]; }
		}
		
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection2
		{
			get { return this.ReportDefinition.Sections[1]; }
		}
		
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection3
		{
			get { return this.ReportDefinition.Sections[2]; }
		}
		
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection4
		{
			get { return this.ReportDefinition.Sections[3]; }
		}
		
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section PageHeaderSection1
		{
			get { return this.ReportDefinition.Sections[4]; }
		}
		
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section GroupHeaderSection3
		{
			// GroupHeaderSection3 is index 5 and GroupHeaderSection2 is index 6. The footers
			// reverse that order, with GroupFooterSection2 at 9 before GroupFooterSection3 at 10.
			get { return this.ReportDefinition.Sections[5]; }
		}
		
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section GroupHeaderSection2
		{
			get { return this.ReportDefinition.Sections[6]; }
		}
		
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section DetailSection1
		{
			// Compared with the CND class, DetailSection1 is index 7 here but 14 there. Code
			// shared between the two reports therefore cannot reuse raw section indexes.
			get { return this.ReportDefinition.Sections[7]; }
		}
		
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section DetailSection2
		{
			get { return this.ReportDefinition.Sections[8]; }
		}
		
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section GroupFooterSection2
		{
			get { return this.ReportDefinition.Sections[9]; }
		}
		
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section GroupFooterSection3
		{
			get { return this.ReportDefinition.Sections[10]; }
		}
		
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section ReportFooterSection1
		{
			// Report footers at 11 and 12 follow directly after the two group footers and before
			// the page footer.
			get { return this.ReportDefinition.Sections[11]; }
		}
		
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section ReportFooterSection2
		{
			get { return this.ReportDefinition.Sections[12]; }
		}
		
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section PageFooterSection1
		{
			// Index 13 is the highest section used, so the definition needs at least 14 sections
			// for all accessors to resolve.
			get { return this.ReportDefinition.Sections[13]; }
		}
		
		#endregion
		
		#region Parameter Fields Accessor
		
		/// <summary>
		/// The 19 parameter accessors, at indexes 0 to 18, carry the same names at the same
		/// positions as in the CND class. A caller filling parameters can treat both reports alike
		/// only while both .rpt files keep that order.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.Shared.IParameterField Parameter_prmLimitCustomer
		{
			get {	return this.DataDefinition.ParameterFields[0]; }
		}
		
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.Shared.IParameterField Parameter_prmLimitLocation
		{
			get {	return this.DataDefinition.ParameterFields[1]; }
		}
		
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.Shared.IParameterField Parameter_prmLimitRoute
		{
			get {	return this.DataDefinition.ParameterFields[2]; }
		}
		
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.Shared.IParameterField Parameter_prmLimitBillGroup
		{
			get {	return this.DataDefinition.ParameterFields[3]; }
		}
		
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.Shared.IParameterField Parameter_prmLimitCycle
		{
			get {	return this.DataDefinition.ParameterFields[4]; }
		}
		
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.Shared.IParameterField Parameter_prmFilterServiceRoute
		{
			get {	return this.DataDefinition.ParameterFields[5]; }
		}
		
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.Shared.IParameterField Parameter_prmFilterRevenueClass
		{
			get {	return this.DataDefinition.ParameterFields[6]; }
		}
		
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.Shared.IParameterField Parameter_prmFromDate
		{
			// The from and to dates sit at 7 and 8, as in the CND report. No value is set or
			// checked on them here.
			get {	return this.DataDefinition.ParameterFields[7]; }
		}
		
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.Shared.IParameterField Parameter_prmToDate
		{
			get {	return this.DataDefinition.ParameterFields[8]; }
		}
		
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.Shared.IParameterField Parameter_prmSortCriteria
		{
			get {	return this.DataDefinition.ParameterFields[9]; }
		}
		
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.Shared.IParameterField Parameter_prmCustomerUDC
		{
			get {	return this.DataDefinition.ParameterFields[10]; }
		}
		
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.Shared.IParameterField Parameter_prmLocationUDC
		{
			get {	return this.DataDefinition.ParameterFields[11]; }
		}
		
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.Shared.IParameterField Parameter_prmUtilityStatus
		{
			get {	return this.DataDefinition.ParameterFields[12]; }
		}
		
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.Shared.IParameterField Parameter_prmGroupItem
		{
			get {	return this.DataDefinition.ParameterFields[13]; }
		}
		
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.Shared.IParameterField Parameter_prmAllCompany
		{
			get {	return this.DataDefinition.ParameterFields[14]; }
		}
		
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.Shared.IParameterField Parameter_prmSort
		{
			get {	return this.DataDefinition.ParameterFields[15]; }
		}
		
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.Shared.IParameterField Parameter_prmSession
		{
			get {	return this.DataDefinition.ParameterFields[16]; }
		}
		
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.Shared.IParameterField Parameter_prmInclude
		{
			get {	return this.DataDefinition.ParameterFields[17]; }
		}
		
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.Shared.IParameterField Parameter_prmLimitCommunity
		{
			// The last parameter index is 18. Adding or reordering parameters in the .rpt shifts
			// these positions, and every accessor from the changed point onward must be
			// renumbered.
			get {	return this.DataDefinition.ParameterFields[18]; }
		}

		#endregion
	}
}
