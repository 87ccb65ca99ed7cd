/*
 * Binds the compiled MiscDetailDTL.rpt layout to a typed class, so calling code can reach its
 * sections and parameter fields by name instead of by position. The base ReportClass finds the
 * layout through the resource names below. Each property then indexes ReportDefinition.Sections or
 * DataDefinition.ParameterFields with a fixed number. Those numbers are the only link between a
 * name and the layout, so they must match the order of sections and parameters inside the .rpt. If
 * an item is added, removed or moved in the report, every later index points at a different item.
 */
namespace NORDABEX.UMS.Client.Reports
{
  
/// <summary>
/// Sixteen sections (indexes 0 to 15) and twenty-eight parameter fields (0 to 27) are exposed.
/// Nothing is cached, so each getter reads the live collection on every access.
/// </summary>
public class MiscDetailDTL : CrystalDecisions.CrystalReports.Engine.ReportClass
{
	public MiscDetailDTL() : base()
	{
	}

	/// <summary>
	/// The setters in this class ignore their value, so the resource names cannot be redirected at
	/// run time. ResourceName is the bare file name, and FullResourceName adds the namespace in
	/// front of it.
	/// </summary>
	public override string ResourceName 
	{
		get
		{
			return "MiscDetailDTL.rpt";
		}
		set
		{
			// do nothing
		}
	}

	/// <summary>
	/// Always true, and an assignment has no effect, matching the other overridden properties.
	/// </summary>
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
	/// Built as namespace plus file name: "NORDABEX.UMS.Client.Reports" + "." +
	/// "MiscDetailDTL.rpt". If the .rpt is renamed or moved to another namespace, this string and
	/// ResourceName must both be updated to the new name.
	/// </summary>
	public override string FullResourceName 
	{
		get
		{ 
			return "NORDABEX.UMS.Client.Reports.MiscDetailDTL.rpt";
		}
		set
		{
			// do nothing
		}
	}

	/// <summary>
	/// Section 0, the first in the layout. Browsable(false) and Hidden keep these accessors out of
	/// the property grid and out of designer-generated code, since they only read from the loaded
	/// definition.
	/// </summary>
	[System.ComponentModel.Browsable(false)]
	[System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
	public CrystalDecisions.CrystalReports.Engine.Section srhMeterList
	{
		get
		{
			return ReportDefinition.Sections[0];
		}
	}

	/// <summary>
	/// Index 1 sits between srhMeterList and srhLimit5, so the names do not follow one scheme. When
	/// matching a section in the designer, rely on the index, not the name.
	/// </summary>
	[System.ComponentModel.Browsable(false)]
	[System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
	public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection1
	{
		get
		{
			return ReportDefinition.Sections[1];
		}
	}

	/// <summary>
	/// Indexes 2 to 4 (srhLimit5, srhFilter, srhFilter1) are consecutive. Inserting a section
	/// before any of them in the .rpt shifts all three and every later accessor.
	/// </summary>
	[System.ComponentModel.Browsable(false)]
	[System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
	public CrystalDecisions.CrystalReports.Engine.Section srhLimit5
	{
		get
		{
			return ReportDefinition.Sections[2];
		}
	}

	[System.ComponentModel.Browsable(false)]
	[System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
	public CrystalDecisions.CrystalReports.Engine.Section srhFilter
	{
		get
		{
			return ReportDefinition.Sections[3];
		}
	}

	[System.ComponentModel.Browsable(false)]
	[System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
	public CrystalDecisions.CrystalReports.Engine.Section srhFilter1
	{
		get
		{
			return ReportDefinition.Sections[4];
		}
	}

	/// <summary>
	/// ReportHeaderSection9 to 11 occupy indexes 5 to 7 even though their numbers start at 9, so
	/// the number in a name says nothing about its position.
	/// </summary>
	[System.ComponentModel.Browsable(false)]
	[System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
	public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection9
	{
		get
		{
			return ReportDefinition.Sections[5];
		}
	}

	[System.ComponentModel.Browsable(false)]
	[System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
	public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection10
	{
		get
		{
			return ReportDefinition.Sections[6];
		}
	}

	[System.ComponentModel.Browsable(false)]
	[System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
	public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection11
	{
		get
		{
			return ReportDefinition.Sections[7];
		}
	}

	/// <summary>
	/// Index 8, placed after the header sections and before the first group header.
	/// </summary>
	[System.ComponentModel.Browsable(false)]
	[System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
	public CrystalDecisions.CrystalReports.Engine.Section TSection1
	{
		get
		{
			return ReportDefinition.Sections[8];
		}
	}

	/// <summary>
	/// The group headers open at 9 and 10, and their footers appear in reverse order at 12 and 13,
	/// with TSection3 at 11 between them. GroupFooterSection2 therefore comes before
	/// GroupFooterSection1.
	/// </summary>
	[System.ComponentModel.Browsable(false)]
	[System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
	public CrystalDecisions.CrystalReports.Engine.Section GroupHeaderSection1
	{
		get
		{
			return ReportDefinition.Sections[9];
		}
	}

	[System.ComponentModel.Browsable(false)]
	[System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
	public CrystalDecisions.CrystalReports.Engine.Section GroupHeaderSection2
	{
		get
		{
			return ReportDefinition.Sections[10];
		}
	}

	[System.ComponentModel.Browsable(false)]
	[System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
	public CrystalDecisions.CrystalReports.Engine.Section TSection3
	{
		get
		{
			return ReportDefinition.Sections[11];
		}
	}

	[System.ComponentModel.Browsable(false)]
	[System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
	public CrystalDecisions.CrystalReports.Engine.Section GroupFooterSection2
	{
		get
		{
			return ReportDefinition.Sections[12];
		}
	}

	[System.ComponentModel.Browsable(false)]
	[System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
	public CrystalDecisions.CrystalReports.Engine.Section GroupFooterSection1
	{
		get
		{
			return ReportDefinition.Sections[13];
		}
	}

	/// <summary>
	/// Index 14. TSection2 at 15 comes after it and is the last section exposed, so the layout must
	/// hold at least sixteen sections for every accessor here to resolve.
	/// </summary>
	[System.ComponentModel.Browsable(false)]
	[System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
	public CrystalDecisions.CrystalReports.Engine.Section ReportFooterSection1
	{
		get
		{
			return ReportDefinition.Sections[14];
		}
	}

	[System.ComponentModel.Browsable(false)]
	[System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
	public CrystalDecisions.CrystalReports.Engine.Section TSection2
	{
		get
		{
			return ReportDefinition.Sections[15];
		}
	}

	/// <summary>
	/// Parameter fields are also bound by position in DataDefinition.ParameterFields. The same
	/// parameter names appear in MissingServicesList at different indexes: prmSortCriteria is 0
	/// here but 1 there. An index therefore cannot be copied from one report class to the other.
	/// </summary>
	[System.ComponentModel.Browsable(false)]
	[System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
	public CrystalDecisions.Shared.IParameterField Parameter_prmSortCriteria
	{
		get
		{
			return DataDefinition.ParameterFields[0];
		}
	}

	/// <summary>
	/// Indexes 1 to 5 hold the prmLimit fields for customer, location, route, bill group and cycle.
	/// prmLimitCommunity shares the prefix but sits apart at 23.
	/// </summary>
	[System.ComponentModel.Browsable(false)]
	[System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
	public CrystalDecisions.Shared.IParameterField Parameter_prmLimitCustomer
	{
		get
		{
			return DataDefinition.ParameterFields[1];
		}
	}

	[System.ComponentModel.Browsable(false)]
	[System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
	public CrystalDecisions.Shared.IParameterField Parameter_prmLimitLocation
	{
		get
		{
			return DataDefinition.ParameterFields[2];
		}
	}

	[System.ComponentModel.Browsable(false)]
	[System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
	public CrystalDecisions.Shared.IParameterField Parameter_prmLimitRoute
	{
		get
		{
			return DataDefinition.ParameterFields[3];
		}
	}

	[System.ComponentModel.Browsable(false)]
	[System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
	public CrystalDecisions.Shared.IParameterField Parameter_prmLimitBillGroup
	{
		get
		{
			return DataDefinition.ParameterFields[4];
		}
	}

	[System.ComponentModel.Browsable(false)]
	[System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
	public CrystalDecisions.Shared.IParameterField Parameter_prmLimitCycle
	{
		get
		{
			return DataDefinition.ParameterFields[5];
		}
	}

	/// <summary>
	/// prmFilterServiceRoute and prmFilterRevenueClass are at 6 and 7, while prmFilterUDC, the
	/// third prmFilter field, is at 24.
	/// </summary>
	[System.ComponentModel.Browsable(false)]
	[System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
	public CrystalDecisions.Shared.IParameterField Parameter_prmFilterServiceRoute
	{
		get
		{
			return DataDefinition.ParameterFields[6];
		}
	}

	[System.ComponentModel.Browsable(false)]
	[System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
	public CrystalDecisions.Shared.IParameterField Parameter_prmFilterRevenueClass
	{
		get
		{
			return DataDefinition.ParameterFields[7];
		}
	}

	/// <summary>
	/// Indexes 8 to 15 form a run of meter-related fields: on and off at 8 and 9, size at 10, three
	/// remote-meter fields at 11 to 13 and two transmitter fields at 14 and 15.
	/// </summary>
	[System.ComponentModel.Browsable(false)]
	[System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
	public CrystalDecisions.Shared.IParameterField Parameter_prmMeterOn
	{
		get
		{
			return DataDefinition.ParameterFields[8];
		}
	}

	[System.ComponentModel.Browsable(false)]
	[System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
	public CrystalDecisions.Shared.IParameterField Parameter_prmMeterOff
	{
		get
		{
			return DataDefinition.ParameterFields[9];
		}
	}

	[System.ComponentModel.Browsable(false)]
	[System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
	public CrystalDecisions.Shared.IParameterField Parameter_prmMeterSize
	{
		get
		{
			return DataDefinition.ParameterFields[10];
		}
	}

	[System.ComponentModel.Browsable(false)]
	[System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
	public CrystalDecisions.Shared.IParameterField Parameter_prmRemoteMeters
	{
		get
		{
			return DataDefinition.ParameterFields[11];
		}
	}

	[System.ComponentModel.Browsable(false)]
	[System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
	public CrystalDecisions.Shared.IParameterField Parameter_prmNoRemoteMeters
	{
		get
		{
			return DataDefinition.ParameterFields[12];
		}
	}

	[System.ComponentModel.Browsable(false)]
	[System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
	public CrystalDecisions.Shared.IParameterField Parameter_prmAllMeters
	{
		get
		{
			return DataDefinition.ParameterFields[13];
		}
	}

	[System.ComponentModel.Browsable(false)]
	[System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
	public CrystalDecisions.Shared.IParameterField Parameter_prmTransmitter
	{
		get
		{
			return DataDefinition.ParameterFields[14];
		}
	}

	[System.ComponentModel.Browsable(false)]
	[System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
	public CrystalDecisions.Shared.IParameterField Parameter_prmNoTransmitter
	{
		get
		{
			return DataDefinition.ParameterFields[15];
		}
	}

	/// <summary>
	/// prmYes at 16 and prmNo at 17 are separate fields, each with its own values.
	/// </summary>
	[System.ComponentModel.Browsable(false)]
	[System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
	public CrystalDecisions.Shared.IParameterField Parameter_prmYes
	{
		get
		{
			return DataDefinition.ParameterFields[16];
		}
	}

	[System.ComponentModel.Browsable(false)]
	[System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
	public CrystalDecisions.Shared.IParameterField Parameter_prmNo
	{
		get
		{
			return DataDefinition.ParameterFields[17];
		}
	}

	/// <summary>
	/// prmFromDate and prmToDate are at 18 and 19. prmDateFilterType sits far from them as the last
	/// field at 27, so a change to date handling touches accessors at both ends of the list.
	/// </summary>
	[System.ComponentModel.Browsable(false)]
	[System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
	public CrystalDecisions.Shared.IParameterField Parameter_prmFromDate
	{
		get
		{
			return DataDefinition.ParameterFields[18];
		}
	}

	[System.ComponentModel.Browsable(false)]
	[System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
	public CrystalDecisions.Shared.IParameterField Parameter_prmToDate
	{
		get
		{
			return DataDefinition.ParameterFields[19];
		}
	}

	[System.ComponentModel.Browsable(false)]
	[System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
	public CrystalDecisions.Shared.IParameterField Parameter_prmUtilityStatus
	{
		get
		{
			return DataDefinition.ParameterFields[20];
		}
	}

	/// <summary>
	/// prmLocationUDC at 21 comes before prmCustomerUDC at 22 here. MissingServicesList reverses
	/// them, with prmCustomerUDC at 9 and prmLocationUDC at 10.
	/// </summary>
	[System.ComponentModel.Browsable(false)]
	[System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
	public CrystalDecisions.Shared.IParameterField Parameter_prmLocationUDC
	{
		get
		{
			return DataDefinition.ParameterFields[21];
		}
	}

	[System.ComponentModel.Browsable(false)]
	[System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
	public CrystalDecisions.Shared.IParameterField Parameter_prmCustomerUDC
	{
		get
		{
			return DataDefinition.ParameterFields[22];
		}
	}

	[System.ComponentModel.Browsable(false)]
	[System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
	public CrystalDecisions.Shared.IParameterField Parameter_prmLimitCommunity
	{
		get
		{
			return DataDefinition.ParameterFields[23];
		}
	}

	[System.ComponentModel.Browsable(false)]
	[System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
	public CrystalDecisions.Shared.IParameterField Parameter_prmFilterUDC
	{
		get
		{
			return DataDefinition.ParameterFields[24];
		}
	}

	[System.ComponentModel.Browsable(false)]
	[System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
	public CrystalDecisions.Shared.IParameterField Parameter_prmDisposition
	{
		get
		{
			return DataDefinition.ParameterFields[25];
		}
	}

	[System.ComponentModel.Browsable(false)]
	[System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
	public CrystalDecisions.Shared.IParameterField Parameter_prmInventoryModel
	{
		get
		{
			return DataDefinition.ParameterFields[26];
		}
	}

	/// <summary>
	/// Index 27 is the last parameter exposed, so the report must define at least twenty-eight
	/// parameter fields for every accessor to resolve.
	/// </summary>
	[System.ComponentModel.Browsable(false)]
	[System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
	public CrystalDecisions.Shared.IParameterField Parameter_prmDateFilterType
	{
		get
		{
			return DataDefinition.ParameterFields[27];
		}
	}

}

}
