/*
 * Gives typed access to the PreShutoffDTL.rpt report embedded in this assembly. The ReportClass
 * base works from the layout named by the resource properties, and every other property looks up a
 * fixed index in ReportDefinition.Sections or DataDefinition.ParameterFields. Sections use indices
 * 0 to 22 and parameter fields use 0 to 25. These hold only while the .rpt keeps the same section
 * and parameter order. If the layout is edited without updating these getters, a property can
 * return the wrong section or field, or fail on an index that no longer exists.
 */
namespace NORDABEX.UMS.Client.Reports
{
    using System.ComponentModel;
    using CrystalDecisions.Shared;
    using CrystalDecisions.CrystalReports.Engine;
    
    /// <summary>
    /// The resource and generator properties are overridden as constants. Their setters are empty,
    /// so values assigned to them are discarded.
    /// </summary>
    public class PreShutoffDTL : ReportClass
    {
        
        public PreShutoffDTL()
        {
        }

        #region Properties
        /// <summary>
        /// Short file name of the layout. FullResourceName repeats it after the namespace, so
        /// renaming the .rpt means changing both strings.
        /// </summary>
        public override string ResourceName
        {
            get
            {
                return "PreShutoffDTL.rpt";                
            }
            set
            {
            }
        }
        /// <summary>
        /// Reads as true every time; whatever the flag changes is decided by the base class, not by
        /// this code.
        /// </summary>
        public override bool NewGenerator
        {
            get
            {
                return true;
            }
            set
            {
            }
        }
        /// <summary>
        /// Manifest name of the embedded report: the namespace NORDABEX.UMS.Client.Reports, a dot,
        /// then PreShutoffDTL.rpt. If the project's namespace or the resource's location changes,
        /// the manifest name changes too, and this literal must be updated to keep pointing at the
        /// resource.
        /// </summary>
        public override string FullResourceName
        {
            get
            {
                return @"NORDABEX.UMS.Client.Reports.PreShutoffDTL.rpt";
            }
            set
            {
            }
        }
        
        /// <summary>
        /// The Browsable and DesignerSerializationVisibility attributes on this and every accessor
        /// below keep it out of the designer's property grid and out of designer-generated code.
        /// Index 0 is the first section stored in the report file. The getter looks up the
        /// collection on every access and stores nothing itself.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section srh
        {
            get
            {
                return this.ReportDefinition.Sections[0];
            }
        }
        
        /// <summary>
        /// Indices 1 to 10 hold ten sections named ReportHeaderSection plus a number. The numbers
        /// run 3, 9, 8, 7, 15, 16, 17, 2, 1, 4, so a name's number says nothing about its position;
        /// only the index decides which section is returned.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection3
        {
            get
            {
                return this.ReportDefinition.Sections[1];
            }
        }
        
        /// <summary>
        /// Index 2 holds ReportHeaderSection9, while index 3 holds ReportHeaderSection8.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection9
        {
            get
            {
                return this.ReportDefinition.Sections[2];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection8
        {
            get
            {
                return this.ReportDefinition.Sections[3];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection7
        {
            get
            {
                return this.ReportDefinition.Sections[4];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection15
        {
            get
            {
                return this.ReportDefinition.Sections[5];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection16
        {
            get
            {
                return this.ReportDefinition.Sections[6];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection17
        {
            get
            {
                return this.ReportDefinition.Sections[7];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection2
        {
            get
            {
                return this.ReportDefinition.Sections[8];
            }
        }
        
        /// <summary>
        /// ReportHeaderSection1 sits at index 9, not at 1.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection1
        {
            get
            {
                return this.ReportDefinition.Sections[9];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection4
        {
            get
            {
                return this.ReportDefinition.Sections[10];
            }
        }
        
        /// <summary>
        /// sph is at index 11, directly after the last of the ten ReportHeaderSection entries and
        /// before the group sections.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section sph
        {
            get
            {
                return this.ReportDefinition.Sections[11];
            }
        }
        
        /// <summary>
        /// sghLocationNo at 12 opens a run of four header sections, 12 to 15. srd2 follows at 16,
        /// then four footer sections at 17 to 20. The footer names run in reverse order of the
        /// headers: GroupHeaderSection3 at 15 matches GroupFooterSection3 at 17, and sghLocationNo
        /// at 12 matches sgfLocationNo at 20. The two runs mirror each other around index 16.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section sghLocationNo
        {
            get
            {
                return this.ReportDefinition.Sections[12];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupHeaderSection1
        {
            get
            {
                return this.ReportDefinition.Sections[13];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupHeaderSection2
        {
            get
            {
                return this.ReportDefinition.Sections[14];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupHeaderSection3
        {
            get
            {
                return this.ReportDefinition.Sections[15];
            }
        }
        
        /// <summary>
        /// srd2 at index 16 is the only section between the header run and the footer run.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section srd2
        {
            get
            {
                return this.ReportDefinition.Sections[16];
            }
        }
        
        /// <summary>
        /// First footer after srd2; its name matches GroupHeaderSection3 at 15, the header just
        /// before srd2.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupFooterSection3
        {
            get
            {
                return this.ReportDefinition.Sections[17];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupFooterSection2
        {
            get
            {
                return this.ReportDefinition.Sections[18];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupFooterSection1
        {
            get
            {
                return this.ReportDefinition.Sections[19];
            }
        }
        
        /// <summary>
        /// Index 20 closes the mirrored block. Inserting a section in the .rpt before this point
        /// shifts this index and every later one, including ReportFooterSection1 at 21 and spf at
        /// 22.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section sgfLocationNo
        {
            get
            {
                return this.ReportDefinition.Sections[20];
            }
        }
        
        /// <summary>
        /// ReportFooterSection1 at 21 comes right after the last footer of the group block.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportFooterSection1
        {
            get
            {
                return this.ReportDefinition.Sections[21];
            }
        }
        
        /// <summary>
        /// Index 22 is the highest section index used here, so the layout must contain at least 23
        /// sections for every section accessor to work.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section spf
        {
            get
            {
                return this.ReportDefinition.Sections[22];
            }
        }
        
        /// <summary>
        /// Parameter indices follow the order of parameter fields in the report's data definition.
        /// Like the section getters, this one looks up the collection on every access and holds no
        /// value of its own.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmLimitCustomer
        {
            get
            {
                return this.DataDefinition.ParameterFields[0];
            }
        }
        
        /// <summary>
        /// Indices 0 to 6 hold the five prmLimit parameters (Customer, Location, Route, BillGroup,
        /// Cycle) and then two prmFilter ones. prmLimitCommunity is not in this run; it sits much
        /// later, at 15.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmLimitLocation
        {
            get
            {
                return this.DataDefinition.ParameterFields[1];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmLimitRoute
        {
            get
            {
                return this.DataDefinition.ParameterFields[2];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmLimitBillGroup
        {
            get
            {
                return this.DataDefinition.ParameterFields[3];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmLimitCycle
        {
            get
            {
                return this.DataDefinition.ParameterFields[4];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmFilterServiceRoute
        {
            get
            {
                return this.DataDefinition.ParameterFields[5];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmFilterRevenueClass
        {
            get
            {
                return this.DataDefinition.ParameterFields[6];
            }
        }
        
        /// <summary>
        /// prmFromDate at 7 and prmToDate at 8 are separate entries; nothing here links the two.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmFromDate
        {
            get
            {
                return this.DataDefinition.ParameterFields[7];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmToDate
        {
            get
            {
                return this.DataDefinition.ParameterFields[8];
            }
        }
        
        /// <summary>
        /// prmSortCriteria at 9 is the last parameter with a prefixed counterpart later in the
        /// list, at index 25.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmSortCriteria
        {
            get
            {
                return this.DataDefinition.ParameterFields[9];
            }
        }
        
        /// <summary>
        /// Indices 10 to 15 hold parameters with no prefixed counterpart: the two UDC parameters,
        /// prmUtilityStatus, prmChargesDueBefore, prmPosted and prmLimitCommunity.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmCustomerUDC
        {
            get
            {
                return this.DataDefinition.ParameterFields[10];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmLocationUDC
        {
            get
            {
                return this.DataDefinition.ParameterFields[11];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmUtilityStatus
        {
            get
            {
                return this.DataDefinition.ParameterFields[12];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmChargesDueBefore
        {
            get
            {
                return this.DataDefinition.ParameterFields[13];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmPosted
        {
            get
            {
                return this.DataDefinition.ParameterFields[14];
            }
        }
        
        /// <summary>
        /// prmLimitCommunity at 15 is the last unprefixed parameter; the prefixed run begins at the
        /// next index.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmLimitCommunity
        {
            get
            {
                return this.DataDefinition.ParameterFields[15];
            }
        }
        
        /// <summary>
        /// Indices 16 to 25 repeat the names from indices 0 to 9, in the same order, under the
        /// prefix PenaltyRegisterCND1rpt_. Each one's index is therefore its unprefixed
        /// counterpart's index plus 16: prmLimitCustomer goes from 0 to 16, prmFromDate from 7 to
        /// 23, and prmSortCriteria from 9 to 25. They are separate entries in ParameterFields, so
        /// this accessor and Parameter_prmLimitCustomer return different fields.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_PenaltyRegisterCND1rpt_prmLimitCustomer
        {
            get
            {
                return this.DataDefinition.ParameterFields[16];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_PenaltyRegisterCND1rpt_prmLimitLocation
        {
            get
            {
                return this.DataDefinition.ParameterFields[17];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_PenaltyRegisterCND1rpt_prmLimitRoute
        {
            get
            {
                return this.DataDefinition.ParameterFields[18];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_PenaltyRegisterCND1rpt_prmLimitBillGroup
        {
            get
            {
                return this.DataDefinition.ParameterFields[19];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_PenaltyRegisterCND1rpt_prmLimitCycle
        {
            get
            {
                return this.DataDefinition.ParameterFields[20];
            }
        }
        
        /// <summary>
        /// This name reads prmFilterServceRoute, while index 5 reads prmFilterServiceRoute. Code
        /// that pairs the two sets by name must allow for that difference. The index still follows
        /// the plus-16 rule: 5 + 16 = 21.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_PenaltyRegisterCND1rpt_prmFilterServceRoute
        {
            get
            {
                return this.DataDefinition.ParameterFields[21];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_PenaltyRegisterCND1rpt_prmFilterRevenueClass
        {
            get
            {
                return this.DataDefinition.ParameterFields[22];
            }
        }
        
        /// <summary>
        /// Counterpart of prmFromDate: 7 + 16 = 23. The matching ToDate is at 24.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_PenaltyRegisterCND1rpt_prmFromDate
        {
            get
            {
                return this.DataDefinition.ParameterFields[23];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_PenaltyRegisterCND1rpt_prmToDate
        {
            get
            {
                return this.DataDefinition.ParameterFields[24];
            }
        }
        
        /// <summary>
        /// Index 25 is the highest parameter index used, so the report must define at least 26
        /// parameter fields for every accessor here to work.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_PenaltyRegisterCND1rpt_prmSortCriteria
        {
            get
            {
                return this.DataDefinition.ParameterFields[25];
            }
        }
        #endregion
    }
}
