/*
 * Gives typed, designer-hidden access to one embedded Crystal report definition. The resource-name
 * overrides tell the ReportClass base which embedded .rpt resource it represents, and every
 * section and parameter property indexes into the loaded definition's collections by position. No
 * fields are stored, and each getter reads ReportDefinition.Sections or
 * DataDefinition.ParameterFields on every call. The hard-coded indexes stay correct only while the
 * embedded .rpt keeps the same section and parameter order, so editing the report layout means
 * re-checking every index here. The cached wrapper in this document constructs this class and
 * gives it the wrapper's Site.
 */
using System.ComponentModel;
using CrystalDecisions.Shared;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.ReportSource;
using System.Security.Cryptography;
using System.Resources;

namespace NORDABEX.UMS.Client.Reports {
	public class EnhancedGLReportForPaymentTypesCND : ReportClass {
		public EnhancedGLReportForPaymentTypesCND() {
		}
		
		/// <summary>
		/// Short file name of the embedded report. The empty setter discards assignments, so the
		/// name is fixed for this class.
		/// </summary>
		public override string ResourceName {
			get { return "EnhancedGLReportForPaymentTypesCND.rpt"; }
			set {}
		}
		
		/// <summary>
		/// Fixed at true, because the setter ignores any assigned value, the same way the
		/// resource-name setters do.
		/// </summary>
		public override bool NewGenerator {
			get { return true; }
			set {}
		}
		
		/// <summary>
		/// This has to equal the assembly's manifest resource name for the .rpt file. Renaming or
		/// moving the file, or changing the namespace, means updating this string and ResourceName
		/// together.
		/// </summary>
		public override string FullResourceName {
			get { return "NORDABEX.UMS.Client.Reports.EnhancedGLReportForPaymentTypesCND.rpt"; }
			set {}
		}
		
		#region Section Accessor
		
		/// <summary>
		/// Layout by index: report headers 0 to 3, page header 4, group headers 5 to 13, details 14
		/// and 15, group footers 16 to 25, report footers 26 and 27, and page footer 28. Every
		/// accessor below is a fixed index into that list. Each is marked non-browsable and hidden
		/// from designer serialization, so the designer neither shows nor persists it.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection1
		{
			// Each call goes back to ReportDefinition, so it returns the section in the currently
			// loaded definition. Nothing is cached in the accessor.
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
		public CrystalDecisions.CrystalReports.Engine.Section GroupHeaderSection9
		{
			// Position, not name, decides which section comes back. GroupHeaderSection9 sits at
			// index 5, ahead of GroupHeaderSection1 at 6, so the suffix numbers here do not give
			// the order of the groups.
			get { return this.ReportDefinition.Sections[5]; }
		}
		
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section GroupHeaderSection1
		{
			get { return this.ReportDefinition.Sections[6]; }
		}
		
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section GroupHeaderSection2
		{
			get { return this.ReportDefinition.Sections[7]; }
		}
		
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section GroupHeaderSection3
		{
			get { return this.ReportDefinition.Sections[8]; }
		}
		
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section GroupHeaderSection4
		{
			get { return this.ReportDefinition.Sections[9]; }
		}
		
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section GroupHeaderSection5
		{
			get { return this.ReportDefinition.Sections[10]; }
		}
		
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section GroupHeaderSection6
		{
			get { return this.ReportDefinition.Sections[11]; }
		}
		
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section GroupHeaderSection7
		{
			get { return this.ReportDefinition.Sections[12]; }
		}
		
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section GroupHeaderSection8
		{
			get { return this.ReportDefinition.Sections[13]; }
		}
		
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section DetailSection1
		{
			// The two detail sections occupy indexes 14 and 15, between the last group header at
			// 13 and the first group footer at 16.
			get { return this.ReportDefinition.Sections[14]; }
		}
		
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section DetailSection2
		{
			get { return this.ReportDefinition.Sections[15]; }
		}
		
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section GroupFooterSection8
		{
			// Footer suffixes run 8, 9, 7, 6, 5, 4, 3, 2, 1, 10 over indexes 16 to 25. For
			// example, GroupFooterSection10 is index 25, the last footer, even though
			// GroupFooterSection1 sits just before it at 24.
			get { return this.ReportDefinition.Sections[16]; }
		}
		
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section GroupFooterSection9
		{
			get { return this.ReportDefinition.Sections[17]; }
		}
		
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section GroupFooterSection7
		{
			get { return this.ReportDefinition.Sections[18]; }
		}
		
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section GroupFooterSection6
		{
			get { return this.ReportDefinition.Sections[19]; }
		}
		
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section GroupFooterSection5
		{
			get { return this.ReportDefinition.Sections[20]; }
		}
		
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section GroupFooterSection4
		{
			get { return this.ReportDefinition.Sections[21]; }
		}
		
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section GroupFooterSection3
		{
			get { return this.ReportDefinition.Sections[22]; }
		}
		
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section GroupFooterSection2
		{
			get { return this.ReportDefinition.Sections[23]; }
		}
		
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section GroupFooterSection1
		{
			get { return this.ReportDefinition.Sections[24]; }
		}
		
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section GroupFooterSection10
		{
			get { return this.ReportDefinition.Sections[25]; }
		}
		
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section ReportFooterSection1
		{
			// Report footers take indexes 26 and 27, directly after all ten group footers.
			get { return this.ReportDefinition.Sections[26]; }
		}
		
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section ReportFooterSection2
		{
			get { return this.ReportDefinition.Sections[27]; }
		}
		
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section PageFooterSection1
		{
			// Index 28 is the highest one used, so the loaded definition needs at least 29
			// sections for every accessor here to resolve.
			get { return this.ReportDefinition.Sections[28]; }
		}
		
		#endregion
		
		#region Parameter Fields Accessor
		
		/// <summary>
		/// Parameter accessors index DataDefinition.ParameterFields by position from 0 to 18, so
		/// the .rpt must keep these 19 parameters in this order. A property name that matches a
		/// report parameter's name does not make the lookup name-based.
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
			// prmFromDate at 7 and prmToDate at 8 are separate fields. This class sets no value on
			// either and does not compare them.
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
			// There are two sort-related parameters, prmSortCriteria at 9 and prmSort at 15. They
			// are distinct fields, so picking the wrong property reads a different parameter.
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
			// prmLimitCommunity comes last at index 18, apart from the other prmLimit parameters
			// at 0 to 4. A parameter inserted earlier in the report would shift this index and
			// every index after the insertion point.
			get {	return this.DataDefinition.ParameterFields[18]; }
		}

		#endregion
	}
}
