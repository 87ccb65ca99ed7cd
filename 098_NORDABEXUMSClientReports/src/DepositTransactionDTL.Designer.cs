using System.ComponentModel;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;


namespace NORDABEX.UMS.Client.Reports
{
	/// <summary>
	/// Summary description for DepositTransactionDTL.
	/// </summary>
	public class DepositTransactionDTL : ReportClass
	{
		public DepositTransactionDTL() : base()
		{
		}
		
		public override string ResourceName
		{
			get { return "DepositTransactionDTL.rpt"; }
			set {    }
		}
		
		public override bool NewGenerator
		{
			get { return true; }
			set {    }
		}
		


        public override string FullResourceName
        {
            get { return "NORDABEX.UMS.Client.Reports.DepositTransactionDTL.rpt"; }
            set {    }
        }
        
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Section srh
		{
			get { return ReportDefinition.Sections[0]; }
		}
		

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportHeaderSection3
		{
			get { return ReportDefinition.Sections[1]; }
		}
	    
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportHeaderSection9
		{
			get { return ReportDefinition.Sections[2]; }
		}
	    
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportHeaderSection8
		{
			get { return ReportDefinition.Sections[3]; }
		}
	    
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportHeaderSection7
		{
			get { return ReportDefinition.Sections[4]; }
		}
	    
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportHeaderSection21
		{
			get { return ReportDefinition.Sections[5]; }
		}
	    
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportHeaderSection23
		{
			get { return ReportDefinition.Sections[6]; }
		}
	    
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportHeaderSection22
		{
			get { return ReportDefinition.Sections[7]; }
		}
	    
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportHeaderSection4
		{
			get { return ReportDefinition.Sections[8]; }
		}
	    
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportHeaderSection10
		{
			get { return ReportDefinition.Sections[9]; }
		}
	    
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportHeaderSection2
		{
			get { return ReportDefinition.Sections[10]; }
		}
	    
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportHeaderSection1
		{
			get { return ReportDefinition.Sections[11]; }
		}
	    
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Section sph
		{
			get { return ReportDefinition.Sections[12]; }
		}
		

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Section sghLocationNo
		{
			get { return ReportDefinition.Sections[13]; }
		}
		

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section GroupHeaderSection1
		{
			get { return ReportDefinition.Sections[14]; }
		}
	    
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section GroupHeaderSection2
		{
			get { return ReportDefinition.Sections[15]; }
		}
	    
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Section srd
		{
			get { return ReportDefinition.Sections[16]; }
		}
		

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section GroupFooterSection2
		{
			get { return ReportDefinition.Sections[17]; }
		}
	    
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section GroupFooterSection1
		{
			get { return ReportDefinition.Sections[18]; }
		}
	    
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Section sfgLocationNo
		{
			get { return ReportDefinition.Sections[19]; }
		}
		

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Section srf
		{
			get { return ReportDefinition.Sections[20]; }
		}
		

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Section spf
		{
			get { return ReportDefinition.Sections[21]; }
		}
		

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_prmLocationDeposit
		{
			get { return DataDefinition.ParameterFields[0]; }
		}
		
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_prmAdjustments
		{
			get { return DataDefinition.ParameterFields[1]; }
		}
		
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_prmApplied
		{
			get { return DataDefinition.ParameterFields[2]; }
		}
		
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_prmCharges
		{
			get { return DataDefinition.ParameterFields[3]; }
		}
		
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_prmInterestApplied
		{
			get { return DataDefinition.ParameterFields[4]; }
		}
		
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_prmLimitCustomer
		{
			get { return DataDefinition.ParameterFields[5]; }
		}
		
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_prmLimitLocation
		{
			get { return DataDefinition.ParameterFields[6]; }
		}
		
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_prmLimitRoute
		{
			get { return DataDefinition.ParameterFields[7]; }
		}
		
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_prmLimitCycle
		{
			get { return DataDefinition.ParameterFields[8]; }
		}
		
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_prmLimitBillGroup
		{
			get { return DataDefinition.ParameterFields[9]; }
		}
		
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_prmFilterServiceRoute
		{
			get { return DataDefinition.ParameterFields[10]; }
		}
		
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_prmFilterRevenueClass
		{
			get { return DataDefinition.ParameterFields[11]; }
		}
		
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_prmFromDate
		{
			get { return DataDefinition.ParameterFields[12]; }
		}
		
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_prmToDate
		{
			get { return DataDefinition.ParameterFields[13]; }
		}
		
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_prmCustomerDeposit
		{
			get { return DataDefinition.ParameterFields[14]; }
		}
		
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_prmReportType
		{
			get { return DataDefinition.ParameterFields[15]; }
		}
		
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_prmSortCriteria
		{
			get { return DataDefinition.ParameterFields[16]; }
		}
		
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_prmPayments
		{
			get { return DataDefinition.ParameterFields[17]; }
		}
		
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_prmRefund
		{
			get { return DataDefinition.ParameterFields[18]; }
		}
		
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_prmReturnChecks
		{
			get { return DataDefinition.ParameterFields[19]; }
		}
		
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_prmCustomerUDC
		{
			get { return DataDefinition.ParameterFields[20]; }
		}
		
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_prmLocationUDC
		{
			get { return DataDefinition.ParameterFields[21]; }
		}
		
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_prmUtilityStatus
		{
			get { return DataDefinition.ParameterFields[22]; }
		}
		
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_prmYes
		{
			get { return DataDefinition.ParameterFields[23]; }
		}
		
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_prmNo
		{
			get { return DataDefinition.ParameterFields[24]; }
		}
		
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_prmTranType
		{
			get { return DataDefinition.ParameterFields[25]; }
		}
		
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_prmLimitCommunity
		{
			get { return DataDefinition.ParameterFields[26]; }
		}
		
	}
}
