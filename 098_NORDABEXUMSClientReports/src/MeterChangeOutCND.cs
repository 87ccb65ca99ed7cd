/*
 * Binds the layout resource MeterChangeOutCND.rpt to a typed report class, which
 * CachedMeterChangeOutCND instantiates for the cache. ResourceName and FullResourceName fix the
 * layout and ignore assignments. The section and parameter properties read
 * ReportDefinition.Sections and DataDefinition.ParameterFields by position, so each index must
 * follow the order stored in the .rpt. The nine sections run report header, page header, two group
 * headers, detail, two group footers, report footer and page footer.
 */
namespace NORDABEX.UMS.Client.Reports
{
    using System.ComponentModel;
    using CrystalDecisions.CrystalReports.Engine;
    
    
    /// <summary>
    /// Summary description for MeterChangeOutCND.
    /// </summary>
    public class MeterChangeOutCND : CrystalDecisions.CrystalReports.Engine.ReportClass
    {
        
        /// <summary>
        /// Empty: the base ReportClass resolves the layout from the resource properties below.
        /// </summary>
        public MeterChangeOutCND()
        {
        }
        public override string ResourceName
        {
            get
            {
                // Any value assigned here is discarded, so this report always resolves to the same
                // layout file.
                return "MeterChangeOutCND.rpt";
            }
            set
            {
                // do nothing
            }
        }
        
        public override bool NewGenerator
        {
            get
            {
                // Fixed at true; the empty setter makes the override read-only in practice.
                return true;
            }
            set
            {
                // do nothing
            }
        }
        
        public override string FullResourceName
        {
            get
            {
                // Must equal the manifest name of the embedded layout; renaming the namespace or
                // moving the .rpt means updating this literal too.
                return "NORDABEX.UMS.Client.Reports.MeterChangeOutCND.rpt";
            }
            set
            {
                // do nothing
            }
        }
        #region Section Properties
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection1
        {
            get
            {
                // Indices 0 to 8 must match the section order in the .rpt; a layout with fewer
                // than nine sections makes the higher accessors fail.
                return this.ReportDefinition.Sections[0];
            }
        }
        
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section PageHeaderSection1
        {
            get
            {
                return this.ReportDefinition.Sections[1];
            }
        }
        
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupHeaderSection1
        {
            get
            {
                // GroupHeaderSection1 (2) precedes GroupHeaderSection2 (3), and the footers close
                // in reverse, GroupFooterSection2 at 5 then GroupFooterSection1 at 6. Group 1
                // therefore wraps group 2 around the detail at 4.
                return this.ReportDefinition.Sections[2];
            }
        }
        
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupHeaderSection2
        {
            get
            {
                return this.ReportDefinition.Sections[3];
            }
        }
        
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section DetailSection1
        {
            get
            {
                return this.ReportDefinition.Sections[4];
            }
        }
        
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupFooterSection2
        {
            get
            {
                return this.ReportDefinition.Sections[5];
            }
        }
        
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupFooterSection1
        {
            get
            {
                return this.ReportDefinition.Sections[6];
            }
        }
        
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportFooterSection3
        {
            get
            {
                // ReportFooterSection3 is the only report footer property, at 7; the page footer
                // follows it at 8, the last index.
                return this.ReportDefinition.Sections[7];
            }
        }
        
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section PageFooterSection1
        {
            get
            {
                return this.ReportDefinition.Sections[8];
            }
        }
        #endregion

        #region Parameter Fields
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmLimitCustomer
        {
            get
            {
                // This report's order puts the limit parameters first, at 0 to 4, with
                // prmLimitBillGroup before prmLimitCycle. MeterAgingDTL holds those two at 22 and
                // 21.
                return this.DataDefinition.ParameterFields[0];
            }
        }
        
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmLimitLocation
        {
            get
            {
                return this.DataDefinition.ParameterFields[1];
            }
        }
        
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmLimitRoute
        {
            get
            {
                return this.DataDefinition.ParameterFields[2];
            }
        }
        
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmLimitBillGroup
        {
            get
            {
                return this.DataDefinition.ParameterFields[3];
            }
        }
        
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmLimitCycle
        {
            get
            {
                return this.DataDefinition.ParameterFields[4];
            }
        }
        
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmFilterServiceRoute
        {
            get
            {
                // prmFilterServiceRoute and prmFilterRevenueClass are 5 and 6 here versus 0 and 14
                // in MeterAgingDTL, so each report's indices must be checked against its own .rpt.
                return this.DataDefinition.ParameterFields[5];
            }
        }
        
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmFilterRevenueClass
        {
            get
            {
                return this.DataDefinition.ParameterFields[6];
            }
        }
        
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmSortCriteria
        {
            get
            {
                return this.DataDefinition.ParameterFields[7];
            }
        }
        
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmFromDate
        {
            get
            {
                // prmFromDate (8) and prmToDate (9) are the from/to pair; MeterAgingDTL keeps them
                // at 2 and 3.
                return this.DataDefinition.ParameterFields[8];
            }
        }
        
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmToDate
        {
            get
            {
                return this.DataDefinition.ParameterFields[9];
            }
        }
        
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmCustomerUDC
        {
            get
            {
                // prmCustomerUDC, prmLocationUDC and prmUtilityStatus sit at 10 to 12 here and at
                // 15 to 17 in MeterAgingDTL, in the same relative order in both.
                return this.DataDefinition.ParameterFields[10];
            }
        }
        
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmLocationUDC
        {
            get
            {
                return this.DataDefinition.ParameterFields[11];
            }
        }
        
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmUtilityStatus
        {
            get
            {
                return this.DataDefinition.ParameterFields[12];
            }
        }
        
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmLimitCommunity
        {
            get
            {
                // prmLimitCommunity stands apart from the other limit parameters, last at 13, so
                // this layout needs at least fourteen parameter fields. Inserting one earlier in
                // the .rpt shifts this index.
                return this.DataDefinition.ParameterFields[13];
            }
        }
        #endregion
    }
}
