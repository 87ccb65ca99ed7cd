/*
 * Strongly typed Crystal Reports wrapper for the DeletedPaymentListDTL.rpt layout, derived from
 * ReportClass. It fixes the layout's resource names and exposes its eighteen sections and fifteen
 * parameter fields as named, read-only properties. Every accessor reads a fixed position in
 * ReportDefinition.Sections or DataDefinition.ParameterFields, so it stays correct only while
 * those positions match the layout. The section and parameter positions are the same as those in
 * DeletedPaymentListCND; only the resource names differ. CachedDeletedPaymentListDTL.CreateReport
 * creates instances of it and copies its own Site onto each one.
 */
using CrystalDecisions.Shared;
using CrystalDecisions.ReportSource;
using CrystalDecisions.CrystalReports.Engine;
using System.ComponentModel;


namespace NORDABEX.UMS.Client.Reports
{
/// <summary>
///	Summary description for DeletedPaymentListDTL.
/// </summary>
public class DeletedPaymentListDTL : ReportClass
{
	/// <summary>
	/// The constructor is empty, because the link to the layout comes entirely from the overridden
	/// members below.
	/// </summary>
	public DeletedPaymentListDTL()
	{
	}

	/// <summary>
	/// This is the short file name of the layout. Assignments are ignored, so the name stays fixed.
	/// </summary>
	public override string ResourceName
	{
        get { return "DeletedPaymentListDTL.rpt"; }
		set	{ /* NOTE : Cannot set ResourceName on a strongly typed report object*/}
	}

    /// <summary>
    /// This always returns true, and the setter discards any value.
    /// </summary>
    public override bool NewGenerator
    {
        get { return true; }
        set { /* NOTE : Cannot set NewGenerator on a strongly typed report object*/ }
    }

    /// <summary>
    /// This is the namespace plus "." plus ResourceName, giving
    /// NORDABEX.UMS.Client.Reports.DeletedPaymentListDTL.rpt. Renaming the .rpt file means updating
    /// both this string and ResourceName.
    /// </summary>
    public override string FullResourceName
    {
        get { return @"NORDABEX.UMS.Client.Reports.DeletedPaymentListDTL.rpt"; }
        set { /* NOTE : Cannot set FullResourceName on a strongly typed report object*/ }
    }
	/// <summary>
	/// The section accessors look up ReportDefinition.Sections by position. The attributes keep
	/// them out of the property grid and out of designer-generated code. Positions 0 to 7 are the
	/// eight report header sections.
	/// </summary>
	[Browsable(false)]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
 	public Section ReportHeaderSection1
	{
		get { return ReportDefinition.Sections[0]; }
	}

	[Browsable(false)]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	public Section ReportHeaderSection2
	{
		get { return ReportDefinition.Sections[1]; }
	}

	[Browsable(false)]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	public Section ReportHeaderSection3
	{
		get { return ReportDefinition.Sections[2]; }
	}

	[Browsable(false)]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	public Section ReportHeaderSection4
	{
		get { return ReportDefinition.Sections[3]; }
	}

	[Browsable(false)]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	public Section ReportHeaderSection5
	{
		get { return ReportDefinition.Sections[4]; }
	}

	[Browsable(false)]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	public Section ReportHeaderSection6
	{
		get { return ReportDefinition.Sections[5]; }
	}

	[Browsable(false)]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	public Section ReportHeaderSection7
	{
		get { return ReportDefinition.Sections[6]; }
	}

	[Browsable(false)]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	public Section ReportHeaderSection8
	{
		get { return ReportDefinition.Sections[7]; }
	}

	/// <summary>
	/// Position 8 is the page header, placed after all eight report headers.
	/// </summary>
	[Browsable(false)]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	public Section PageHeaderSection1
	{
		get { return ReportDefinition.Sections[8]; }
	}

	/// <summary>
	/// Positions 9 to 11 hold the group headers, numbered in the same order as their positions.
	/// </summary>
	[Browsable(false)]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	public Section GroupHeaderSection1
	{
		get { return ReportDefinition.Sections[9]; }
	}

	[Browsable(false)]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	public Section GroupHeaderSection2
	{
		get { return ReportDefinition.Sections[10]; }
	}

	[Browsable(false)]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	public Section GroupHeaderSection3
	{
		get { return ReportDefinition.Sections[11]; }
	}

	/// <summary>
	/// Position 12 is the detail section, which separates the headers from the footers.
	/// </summary>
	[Browsable(false)]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	public Section DetailSection1
	{
		get { return ReportDefinition.Sections[12]; }
	}

	/// <summary>
	/// The footers reverse the header order: group 3 closes first at 13 and group 1 closes last at
	/// 15.
	/// </summary>
	[Browsable(false)]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	public Section GroupFooterSection3
	{
		get { return ReportDefinition.Sections[13]; }
	}

	[Browsable(false)]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	public Section GroupFooterSection2
	{
		get { return ReportDefinition.Sections[14]; }
	}

	[Browsable(false)]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	public Section GroupFooterSection1
	{
		get { return ReportDefinition.Sections[15]; }
	}

	/// <summary>
	/// Position 16 is the report footer and position 17 the page footer, so the index order does
	/// not follow the naming.
	/// </summary>
	[Browsable(false)]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	public Section ReportFooterSection1
	{
		get { return ReportDefinition.Sections[16]; }
	}

	[Browsable(false)]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public Section PageFooterSection1
    {
        get { return ReportDefinition.Sections[17]; }
    }

    /// <summary>
    /// The parameters are read from DataDefinition.ParameterFields at positions 0 to 14, by
    /// position rather than by name. Reordering the parameters in the layout would make these
    /// properties return mismatched fields.
    /// </summary>
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public IParameterField Parameter_prmFromDate
    {
        // The date range occupies the first two positions: the start date at 0 and the end date at
        // 1.
        get { return DataDefinition.ParameterFields[0]; }
    }

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public IParameterField Parameter_prmToDate
    {
        get { return DataDefinition.ParameterFields[1]; }
    }

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public IParameterField Parameter_prmLimitCustomer
    {
        get { return DataDefinition.ParameterFields[2]; }
    }

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public IParameterField Parameter_prmLimitLocation
    {
        get { return DataDefinition.ParameterFields[3]; }
    }

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public IParameterField Parameter_prmLimitRoute
    {
        get { return DataDefinition.ParameterFields[4]; }
    }

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public IParameterField Parameter_prmLimitBillGroup
    {
        get { return DataDefinition.ParameterFields[5]; }
    }

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public IParameterField Parameter_prmLimitCycle
    {
        get { return DataDefinition.ParameterFields[6]; }
    }

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public IParameterField Parameter_prmFilterServiceRoute
    {
        get { return DataDefinition.ParameterFields[7]; }
    }

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public IParameterField Parameter_prmFilterRevenueClass
    {
        get { return DataDefinition.ParameterFields[8]; }
    }

    /// <summary>
    /// The sort criteria are at position 9, after the two filter parameters at 7 and 8.
    /// </summary>
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public IParameterField Parameter_prmSortCriteria
    {
        get { return DataDefinition.ParameterFields[9]; }
    }

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public IParameterField Parameter_prmCustomerUDC
    {
        get { return DataDefinition.ParameterFields[10]; }
    }

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public IParameterField Parameter_prmLocationUDC
    {
        get { return DataDefinition.ParameterFields[11]; }
    }

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public IParameterField Parameter_prmUtilityStatus
    {
        get { return DataDefinition.ParameterFields[12]; }
    }

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public IParameterField Parameter_prmLimitCommunity
    {
        get { return DataDefinition.ParameterFields[13]; }
    }

    /// <summary>
    /// Position 14 is the last one mapped, so an added parameter would need a new accessor at 15.
    /// </summary>
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public IParameterField Parameter_prmCompanyName
    {
        get { return DataDefinition.ParameterFields[14]; }
    }
}

}
