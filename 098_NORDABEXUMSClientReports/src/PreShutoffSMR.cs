using System.ComponentModel;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.ReportSource;
using CrystalDecisions.Shared;

namespace NORDABEX.UMS.Client.Reports {
	#region Report Class
	///<summary>
	/// Summary description for PreShutoffSMR.
	///</summary>
	public class PreShutoffSMR : ReportClass
	{
		public PreShutoffSMR()
		{
		}

		/// <summary>
		/// The engine loads the layout by this name; the setter ignores assignments so the name
		/// stays fixed to the embedded .rpt file.
		/// </summary>
		public override string ResourceName
		{
			get
			{
				return "PreShutoffSMR.rpt";
			}
			set
			{
				// do nothing
			}
		}

        /// <summary>
        /// Fixed to true; assignments are ignored.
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
		/// Must match the assembly's default namespace plus folder and file name of the embedded
		/// resource, or loading the report fails at run time.
		/// </summary>
		public override string FullResourceName
		{
			get
			{
				return "NORDABEX.UMS.Client.Reports.PreShutoffSMR.rpt";
			}
			set
			{
				// do nothing
			}
		}

	#region Report Sections

    /// <summary>
    /// Gets the ReportHeader Section.
    /// </summary>
    [Browsable(false)]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	public CrystalDecisions.CrystalReports.Engine.Section srh
	{
		// Every section getter reads by position, so the indexes follow the order of sections in
		// the .rpt file. Adding, removing or moving a section in the designer shifts every later
		// index here.
		get { return ReportDefinition.Sections[0]; }
	}

    /// <summary>
    /// Gets the ReportHeaderSection3 Section.
    /// </summary>
    [Browsable(false)]
	[DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
	public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection3
	{
		get { return ReportDefinition.Sections[1]; }
	}

    /// <summary>
    /// Gets the ReportHeaderSection9 Section.
    /// </summary>
    [Browsable(false)]
	[DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
	public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection9
	{
		get { return ReportDefinition.Sections[2]; }
	}

    /// <summary>
    /// Gets the ReportHeaderSection8 Section.
    /// </summary>
    [Browsable(false)]
	[DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
	public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection8
	{
		get { return ReportDefinition.Sections[3]; }
	}

    /// <summary>
    /// Gets the ReportHeaderSection7 Section.
    /// </summary>
    [Browsable(false)]
	[DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
	public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection7
	{
		get { return ReportDefinition.Sections[4]; }
	}

    /// <summary>
    /// Gets the ReportHeaderSection15 Section.
    /// </summary>
    [Browsable(false)]
	[DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
	public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection15
	{
		get { return ReportDefinition.Sections[5]; }
	}

    /// <summary>
    /// Gets the ReportHeaderSection16 Section.
    /// </summary>
    [Browsable(false)]
	[DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
	public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection16
	{
		get { return ReportDefinition.Sections[6]; }
	}

    /// <summary>
    /// Gets the ReportHeaderSection17 Section.
    /// </summary>
    [Browsable(false)]
	[DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
	public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection17
	{
		get { return ReportDefinition.Sections[7]; }
	}

    /// <summary>
    /// Gets the ReportHeaderSection2 Section.
    /// </summary>
    [Browsable(false)]
	[DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
	public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection2
	{
		get { return ReportDefinition.Sections[8]; }
	}

    /// <summary>
    /// Gets the ReportHeaderSection1 Section.
    /// </summary>
    [Browsable(false)]
	[DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
	public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection1
	{
		get { return ReportDefinition.Sections[9]; }
	}

    /// <summary>
    /// Gets the ReportHeaderSection4 Section.
    /// </summary>
    [Browsable(false)]
	[DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
	public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection4
	{
		get { return ReportDefinition.Sections[10]; }
	}

    /// <summary>
    /// Gets the PageHeader Section. Typically contains the static column headings.
    /// </summary>
    [Browsable(false)]
	[DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
	public CrystalDecisions.CrystalReports.Engine.Section sph
	{
		// Index 11 sits after the eleven report header sections at 0 through 10; a new header
		// section moves this and everything below it.
		get { return ReportDefinition.Sections[11]; }
	}

    /// <summary>
    /// Gets the sghLocationNo Group Header Section. Contains group-related summaries and text objects.
    /// </summary>
    [Browsable(false)]
    [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
    public CrystalDecisions.CrystalReports.Engine.Section sghLocationNo
    {
      // Group headers run outermost first (12 to 15) and their footers come back in reverse order
      // (17 to 20), so sghLocationNo pairs with sgfLocationNo at 20.
      get { return ReportDefinition.Sections[12]; }
    }

    /// <summary>
    /// Gets the GroupHeaderSection1 Section. Contains group-related summaries and text objects.
    /// </summary>
    [Browsable(false)]
    [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
    public CrystalDecisions.CrystalReports.Engine.Section GroupHeaderSection1
    {
      get { return ReportDefinition.Sections[13]; }
    }

    /// <summary>
    /// Gets the GroupHeaderSection2 Section. Contains group-related summaries and text objects.
    /// </summary>
    [Browsable(false)]
    [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
    public CrystalDecisions.CrystalReports.Engine.Section GroupHeaderSection2
    {
      get { return ReportDefinition.Sections[14]; }
    }

    /// <summary>
    /// Gets the GroupHeaderSection3 Section. Contains group-related summaries and text objects.
    /// </summary>
    [Browsable(false)]
    [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
    public CrystalDecisions.CrystalReports.Engine.Section GroupHeaderSection3
    {
      get { return ReportDefinition.Sections[15]; }
    }

	/// <summary>
    /// Gets the Details Section. Typically contains the actual data fields of the report.
    /// </summary>
	[Browsable(false)]
	[DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
	public CrystalDecisions.CrystalReports.Engine.Section srd2
	{
		// The details section sits between the innermost group header at 15 and the innermost
		// group footer at 17.
		get { return ReportDefinition.Sections[16]; }
	}

	/// <summary>
	/// Gets the GroupFooterSection3 Section. Contains group-related summaries and text objects.
    /// </summary>
    [Browsable(false)]
    [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
    public CrystalDecisions.CrystalReports.Engine.Section GroupFooterSection3
    {
      get { return ReportDefinition.Sections[17]; }
    }

    /// <summary>
    /// Gets the GroupFooterSection2 Section. Contains group-related summaries and text objects.
    /// </summary>
    [Browsable(false)]
    [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
    public CrystalDecisions.CrystalReports.Engine.Section GroupFooterSection2
    {
      get { return ReportDefinition.Sections[18]; }
    }

    /// <summary>
    /// Gets the GroupFooterSection1 Section. Contains group-related summaries and text objects.
    /// </summary>
    [Browsable(false)]
    [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
    public CrystalDecisions.CrystalReports.Engine.Section GroupFooterSection1
    {
      get { return ReportDefinition.Sections[19]; }
    }

    /// <summary>
    /// Gets the sgfLocationNo Group Footer Section. Contains group-related summaries and text objects.
    /// </summary>
    [Browsable(false)]
    [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
    public CrystalDecisions.CrystalReports.Engine.Section sgfLocationNo
    {
      get { return ReportDefinition.Sections[20]; }
    }

    /// <summary>
    /// Gets the ReportFooterSection1 Section.
    /// </summary>
    [Browsable(false)]
	[DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
	public CrystalDecisions.CrystalReports.Engine.Section ReportFooterSection1
	{
		// The report footer at 21 comes before the page footer at 22, matching the order the
		// designer stores them.
		get { return ReportDefinition.Sections[21]; }
	}

    /// <summary>
    /// Gets the PageFooter Section. Typically has page numbers or page footer text objects.
    /// </summary>
	[Browsable(false)]
	[DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
	public CrystalDecisions.CrystalReports.Engine.Section spf
	{
		get { return ReportDefinition.Sections[22]; }
	}

		#endregion

		#region Report Parameters 
	/// <summary>
	/// Gets the prmLimitCustomer parameter field.
	/// </summary>
	[Browsable(false)]
	[DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
	public CrystalDecisions.Shared.IParameterField Parameter_prmLimitCustomer
	{
		// Parameter getters also read by position. Indexes 0 to 15 belong to the main report and
		// 16 to 25 to the subreport, so a parameter added to the main report shifts every
		// subreport index.
		get { return DataDefinition.ParameterFields[0]; }
	}

	/// <summary>
	/// Gets the prmLimitLocation parameter field.
	/// </summary>
	[Browsable(false)]
	[DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
	public CrystalDecisions.Shared.IParameterField Parameter_prmLimitLocation
	{
		get { return DataDefinition.ParameterFields[1]; }
	}

	/// <summary>
	/// Gets the prmLimitRoute parameter field.
	/// </summary>
	[Browsable(false)]
	[DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
	public CrystalDecisions.Shared.IParameterField Parameter_prmLimitRoute
	{
		get { return DataDefinition.ParameterFields[2]; }
	}

	/// <summary>
	/// Gets the prmLimitBillGroup parameter field.
	/// </summary>
	[Browsable(false)]
	[DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
	public CrystalDecisions.Shared.IParameterField Parameter_prmLimitBillGroup
	{
		get { return DataDefinition.ParameterFields[3]; }
	}

	/// <summary>
	/// Gets the prmLimitCycle parameter field.
	/// </summary>
	[Browsable(false)]
	[DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
	public CrystalDecisions.Shared.IParameterField Parameter_prmLimitCycle
	{
		get { return DataDefinition.ParameterFields[4]; }
	}

	/// <summary>
	/// Gets the prmFilterServiceRoute parameter field.
	/// </summary>
	[Browsable(false)]
	[DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
	public CrystalDecisions.Shared.IParameterField Parameter_prmFilterServiceRoute
	{
		get { return DataDefinition.ParameterFields[5]; }
	}

	/// <summary>
	/// Gets the prmFilterRevenueClass parameter field.
	/// </summary>
	[Browsable(false)]
	[DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
	public CrystalDecisions.Shared.IParameterField Parameter_prmFilterRevenueClass
	{
		get { return DataDefinition.ParameterFields[6]; }
	}

	/// <summary>
	/// Gets the prmFromDate parameter field.
	/// </summary>
	[Browsable(false)]
	[DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
	public CrystalDecisions.Shared.IParameterField Parameter_prmFromDate
	{
		get { return DataDefinition.ParameterFields[7]; }
	}

	/// <summary>
	/// Gets the prmToDate parameter field.
	/// </summary>
	[Browsable(false)]
	[DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
	public CrystalDecisions.Shared.IParameterField Parameter_prmToDate
	{
		get { return DataDefinition.ParameterFields[8]; }
	}

	/// <summary>
	/// Gets the prmSortCriteria parameter field.
	/// </summary>
	[Browsable(false)]
	[DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
	public CrystalDecisions.Shared.IParameterField Parameter_prmSortCriteria
	{
		// Sort criteria sits at 9 here but at 25 for the subreport; the two are separate fields
		// and each needs its own value.
		get { return DataDefinition.ParameterFields[9]; }
	}

	/// <summary>
	/// Gets the prmCustomerUDC parameter field.
	/// </summary>
	[Browsable(false)]
	[DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
	public CrystalDecisions.Shared.IParameterField Parameter_prmCustomerUDC
	{
		get { return DataDefinition.ParameterFields[10]; }
	}

	/// <summary>
	/// Gets the prmLocationUDC parameter field.
	/// </summary>
	[Browsable(false)]
	[DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
	public CrystalDecisions.Shared.IParameterField Parameter_prmLocationUDC
	{
		get { return DataDefinition.ParameterFields[11]; }
	}

    /// <summary>
    /// Gets the prmUtilityStatus parameter field.
    /// </summary>
    [Browsable(false)]
    [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
    public CrystalDecisions.Shared.IParameterField Parameter_prmUtilityStatus
    {
      // Utility status, charges due before, posted and community (12 to 15) have no subreport
      // counterpart, so the subreport is not limited by them.
      get { return DataDefinition.ParameterFields[12]; }
    }

	/// <summary>
	/// Gets the prmChargesDueBefore parameter field.
	/// </summary>
	[Browsable(false)]
	[DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
	public CrystalDecisions.Shared.IParameterField Parameter_prmChargesDueBefore
	{
		get { return DataDefinition.ParameterFields[13]; }
	}

	/// <summary>
	/// Gets the prmPosted parameter field.
	/// </summary>
	[Browsable(false)]
	[DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
	public CrystalDecisions.Shared.IParameterField Parameter_prmPosted
	{
		get { return DataDefinition.ParameterFields[14]; }
	}

	/// <summary>
	/// Gets the prmLimitCommunity parameter field.
	/// </summary>
	[Browsable(false)]
	[DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
	public CrystalDecisions.Shared.IParameterField Parameter_prmLimitCommunity
	{
		get { return DataDefinition.ParameterFields[15]; }
	}

	/// <summary>
	/// Gets the subreport's prmLimitCustomer parameter field.
	/// </summary>
	[Browsable(false)]
	[DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
	public CrystalDecisions.Shared.IParameterField Parameter_PenaltyRegisterCND1rpt_prmLimitCustomer
	{
		// Index 16 is the first subreport parameter; the subreport fields repeat main fields 0
		// through 9 in the same order, offset by 16.
		get { return DataDefinition.ParameterFields[16]; }
	}

	/// <summary>
	/// Gets the subreport's prmLimitLocation parameter field.
	/// </summary>
	[Browsable(false)]
	[DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
	public CrystalDecisions.Shared.IParameterField Parameter_PenaltyRegisterCND1rpt_prmLimitLocation
	{
		get { return DataDefinition.ParameterFields[17]; }
	}

	/// <summary>
	/// Gets the subreport's prmLimitRoute parameter field.
	/// </summary>
	[Browsable(false)]
	[DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
	public CrystalDecisions.Shared.IParameterField Parameter_PenaltyRegisterCND1rpt_prmLimitRoute
	{
		get { return DataDefinition.ParameterFields[18]; }
	}

	/// <summary>
	/// Gets the subreport's prmLimitBillGroup parameter field.
	/// </summary>
	[Browsable(false)]
	[DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
	public CrystalDecisions.Shared.IParameterField Parameter_PenaltyRegisterCND1rpt_prmLimitBillGroup
	{
		get { return DataDefinition.ParameterFields[19]; }
	}

	/// <summary>
	/// Gets the subreport's prmLimitCycle parameter field.
	/// </summary>
	[Browsable(false)]
	[DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
	public CrystalDecisions.Shared.IParameterField Parameter_PenaltyRegisterCND1rpt_prmLimitCycle
	{
		get { return DataDefinition.ParameterFields[20]; }
	}

	/// <summary>
	/// Gets the subreport's prmFilterServceRoute parameter field.
	/// </summary>
	[Browsable(false)]
	[DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
	public CrystalDecisions.Shared.IParameterField Parameter_PenaltyRegisterCND1rpt_prmFilterServceRoute
	{
		// The subreport's name for this field is spelled differently from the main report's
		// prmFilterServiceRoute; look it up by this spelling.
		get { return DataDefinition.ParameterFields[21]; }
	}

	/// <summary>
	/// Gets the subreport's prmFilterRevenueClass parameter field.
	/// </summary>
	[Browsable(false)]
	[DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
	public CrystalDecisions.Shared.IParameterField Parameter_PenaltyRegisterCND1rpt_prmFilterRevenueClass
	{
		get { return DataDefinition.ParameterFields[22]; }
	}

	/// <summary>
	/// Gets the subreport's prmFromDate parameter field.
	/// </summary>
	[Browsable(false)]
	[DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
	public CrystalDecisions.Shared.IParameterField Parameter_PenaltyRegisterCND1rpt_prmFromDate
	{
		get { return DataDefinition.ParameterFields[23]; }
	}

	/// <summary>
	/// Gets the subreport's prmToDate parameter field.
	/// </summary>
	[Browsable(false)]
	[DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
	public CrystalDecisions.Shared.IParameterField Parameter_PenaltyRegisterCND1rpt_prmToDate
	{
		get { return DataDefinition.ParameterFields[24]; }
	}

	/// <summary>
	/// Gets the subreport's prmSortCriteria parameter field.
	/// </summary>
	[Browsable(false)]
	[DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
	public CrystalDecisions.Shared.IParameterField Parameter_PenaltyRegisterCND1rpt_prmSortCriteria
	{
		// Last parameter; the collection holds 26 fields, so an index past 25 is out of range.
		get { return DataDefinition.ParameterFields[25]; }
	}

		#endregion
	}
	#endregion
}
