/*
 * Gives the compiled MissingServicesList.rpt layout a typed wrapper. The base ReportClass finds
 * the layout through the resource names below, and each property returns one section or parameter
 * field by fixed position. The positions must track the order inside the .rpt, because moving or
 * adding an item there shifts every later accessor onto a different item.
 * CachedMissingServicesList.CreateReport builds a new instance of this class on each call.
 */
namespace NORDABEX.UMS.Client.Reports
{
  
/// <summary>
/// Nine sections (0 to 8) and sixteen parameter fields (0 to 15) are exposed. The getters read the
/// live collections each time and store nothing.
/// </summary>
public class MissingServicesList : CrystalDecisions.CrystalReports.Engine.ReportClass
{
	public MissingServicesList() : base()
	{
	}

	/// <summary>
	/// Assignments to the resource names are ignored, so they stay fixed for every instance.
	/// </summary>
	public override string ResourceName 
	{
		get
		{
			return "MissingServicesList.rpt";
		}
		set
		{
			// do nothing
		}
	}

	/// <summary>
	/// Always true, and assignments are dropped.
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
	/// Equals "NORDABEX.UMS.Client.Reports" + "." + ResourceName, so a rename of the .rpt must
	/// update both strings.
	/// </summary>
	public override string FullResourceName 
	{
		get
		{ 
			return "NORDABEX.UMS.Client.Reports.MissingServicesList.rpt";
		}
		set
		{
			// do nothing
		}
	}

	/// <summary>
	/// Section 0. Like every accessor here, it is hidden from the property grid and from designer
	/// serialization because it only reads the loaded definition.
	/// </summary>
	[System.ComponentModel.Browsable(false)]
	[System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
	public CrystalDecisions.CrystalReports.Engine.Section Section1
	{
		get
		{
			return ReportDefinition.Sections[0];
		}
	}

	/// <summary>
	/// Indexes 1 to 4 are report headers, but their names run 1, 2, 4, 3. ReportHeaderSection4 is
	/// at 3 and ReportHeaderSection3 is at 4, so match sections by index, not by the number in the
	/// name.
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

	[System.ComponentModel.Browsable(false)]
	[System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
	public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection2
	{
		get
		{
			return ReportDefinition.Sections[2];
		}
	}

	[System.ComponentModel.Browsable(false)]
	[System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
	public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection4
	{
		get
		{
			return ReportDefinition.Sections[3];
		}
	}

	[System.ComponentModel.Browsable(false)]
	[System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
	public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection3
	{
		get
		{
			return ReportDefinition.Sections[4];
		}
	}

	/// <summary>
	/// Section2 to Section5 fill indexes 5 to 8. Section5 at 8 is the last, so the layout needs at
	/// least nine sections for all accessors to resolve.
	/// </summary>
	[System.ComponentModel.Browsable(false)]
	[System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
	public CrystalDecisions.CrystalReports.Engine.Section Section2
	{
		get
		{
			return ReportDefinition.Sections[5];
		}
	}

	[System.ComponentModel.Browsable(false)]
	[System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
	public CrystalDecisions.CrystalReports.Engine.Section Section3
	{
		get
		{
			return ReportDefinition.Sections[6];
		}
	}

	[System.ComponentModel.Browsable(false)]
	[System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
	public CrystalDecisions.CrystalReports.Engine.Section Section4
	{
		get
		{
			return ReportDefinition.Sections[7];
		}
	}

	[System.ComponentModel.Browsable(false)]
	[System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
	public CrystalDecisions.CrystalReports.Engine.Section Section5
	{
		get
		{
			return ReportDefinition.Sections[8];
		}
	}

	/// <summary>
	/// prmCompanyName at index 0 has no counterpart in MiscDetailDTL. It pushes the shared run from
	/// prmSortCriteria to prmFilterRevenueClass one place later than there: prmSortCriteria is 1
	/// here and 0 in MiscDetailDTL.
	/// </summary>
	[System.ComponentModel.Browsable(false)]
	[System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
	public CrystalDecisions.Shared.IParameterField Parameter_prmCompanyName
	{
		get
		{
			return DataDefinition.ParameterFields[0];
		}
	}

	[System.ComponentModel.Browsable(false)]
	[System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
	public CrystalDecisions.Shared.IParameterField Parameter_prmSortCriteria
	{
		get
		{
			return DataDefinition.ParameterFields[1];
		}
	}

	[System.ComponentModel.Browsable(false)]
	[System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
	public CrystalDecisions.Shared.IParameterField Parameter_prmLimitCustomer
	{
		// The five prmLimit fields for customer, location, route, bill group and cycle run from 2
		// to 6, and prmLimitCommunity is separate at 12.
		get
		{
			return DataDefinition.ParameterFields[2];
		}
	}

	[System.ComponentModel.Browsable(false)]
	[System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
	public CrystalDecisions.Shared.IParameterField Parameter_prmLimitLocation
	{
		get
		{
			return DataDefinition.ParameterFields[3];
		}
	}

	[System.ComponentModel.Browsable(false)]
	[System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
	public CrystalDecisions.Shared.IParameterField Parameter_prmLimitRoute
	{
		get
		{
			return DataDefinition.ParameterFields[4];
		}
	}

	[System.ComponentModel.Browsable(false)]
	[System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
	public CrystalDecisions.Shared.IParameterField Parameter_prmLimitBillGroup
	{
		get
		{
			return DataDefinition.ParameterFields[5];
		}
	}

	[System.ComponentModel.Browsable(false)]
	[System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
	public CrystalDecisions.Shared.IParameterField Parameter_prmLimitCycle
	{
		get
		{
			return DataDefinition.ParameterFields[6];
		}
	}

	/// <summary>
	/// prmFilterServiceRoute and prmFilterRevenueClass follow at 7 and 8. No prmFilterUDC accessor
	/// is exposed here.
	/// </summary>
	[System.ComponentModel.Browsable(false)]
	[System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
	public CrystalDecisions.Shared.IParameterField Parameter_prmFilterServiceRoute
	{
		get
		{
			return DataDefinition.ParameterFields[7];
		}
	}

	[System.ComponentModel.Browsable(false)]
	[System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
	public CrystalDecisions.Shared.IParameterField Parameter_prmFilterRevenueClass
	{
		get
		{
			return DataDefinition.ParameterFields[8];
		}
	}

	/// <summary>
	/// prmCustomerUDC at 9 precedes prmLocationUDC at 10, the reverse of their order in
	/// MiscDetailDTL (22 and 21).
	/// </summary>
	[System.ComponentModel.Browsable(false)]
	[System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
	public CrystalDecisions.Shared.IParameterField Parameter_prmCustomerUDC
	{
		get
		{
			return DataDefinition.ParameterFields[9];
		}
	}

	[System.ComponentModel.Browsable(false)]
	[System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
	public CrystalDecisions.Shared.IParameterField Parameter_prmLocationUDC
	{
		get
		{
			return DataDefinition.ParameterFields[10];
		}
	}

	/// <summary>
	/// prmUtilityStatus is 11 here and 20 in MiscDetailDTL. prmLimitCommunity follows at 12 here
	/// but at 23 there.
	/// </summary>
	[System.ComponentModel.Browsable(false)]
	[System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
	public CrystalDecisions.Shared.IParameterField Parameter_prmUtilityStatus
	{
		get
		{
			return DataDefinition.ParameterFields[11];
		}
	}

	[System.ComponentModel.Browsable(false)]
	[System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
	public CrystalDecisions.Shared.IParameterField Parameter_prmLimitCommunity
	{
		get
		{
			return DataDefinition.ParameterFields[12];
		}
	}

	/// <summary>
	/// prmIncludeCurrent, prmIncludeWaiting and prmServices (13 to 15) appear only in this report
	/// class. prmServices at 15 is the last, so the report needs at least sixteen parameter fields.
	/// </summary>
	[System.ComponentModel.Browsable(false)]
	[System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
	public CrystalDecisions.Shared.IParameterField Parameter_prmIncludeCurrent
	{
		get
		{
			return DataDefinition.ParameterFields[13];
		}
	}

	[System.ComponentModel.Browsable(false)]
	[System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
	public CrystalDecisions.Shared.IParameterField Parameter_prmIncludeWaiting
	{
		get
		{
			return DataDefinition.ParameterFields[14];
		}
	}

	[System.ComponentModel.Browsable(false)]
	[System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
	public CrystalDecisions.Shared.IParameterField Parameter_prmServices
	{
		get
		{
			return DataDefinition.ParameterFields[15];
		}
	}

}

}
