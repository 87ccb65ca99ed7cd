/*
 * Exposes one Crystal Reports layout, embedded in the assembly as a .rpt resource, as a strongly
 * typed class. All loading, data binding and rendering come from ReportClass. The class adds two
 * kinds of members: resource-name overrides that tell the base class which embedded layout to
 * open, and read-only properties that reach into that layout by fixed position. Section properties
 * index ReportDefinition.Sections from 0 to 21 and parameter properties index
 * DataDefinition.ParameterFields from 0 to 33, so each one depends on the .rpt keeping its
 * sections and parameters in exactly the order these indexes assume. The class keeps no state of
 * its own, and each getter indexes the base class's definitions again on every call.
 */
namespace NORDABEX.UMS.Client.Reports
{
    using CrystalDecisions.CrystalReports.Engine;
    using CrystalDecisions.Shared;
    using System.ComponentModel;
    
    
    /// <summary>
    /// Holds no fields; everything it returns comes from the ReportDefinition and DataDefinition
    /// that the base class builds from the embedded layout named by the overrides below.
    /// </summary>
    public class CollectionAgencyRegisterCND : ReportClass
    {
        
        /// <summary>
        /// The constructor adds nothing to the base constructor, so any work done when an instance
        /// is created belongs to ReportClass.
        /// </summary>
        public CollectionAgencyRegisterCND()
        {
        }
        
        /// <summary>
        /// ResourceName and FullResourceName describe the same layout: the first gives the bare
        /// file name and the second gives that name qualified with this namespace. Renaming the
        /// .rpt or moving the class to another namespace means changing both strings together.
        /// </summary>
        public override string ResourceName
        {
            get
            {
                return "CollectionAgencyRegisterCND.rpt";
            }
            // The setter exists only because the base property is overridden as a read/write pair.
            // Assignments raise no error and are discarded, so the getter's constant always wins.
            set
            {
                // Do nothing, this is read only on derived classes
            }
        }
        
        public override bool NewGenerator
        {
            get
            {
                // Fixed at true for every instance, and because the setter below discards writes,
                // no caller can switch this report to the other setting.
                return true;
            }
            set
            {
                // Do nothing, this is read only on derived classes
            }
        }
        
        public override string FullResourceName
        {
            get
            {
                // The verbatim string must equal the manifest name under which the .rpt is
                // embedded. Moving the file, or changing the namespace it is embedded under,
                // breaks the lookup unless this string changes with it.
                return @"NORDABEX.UMS.Client.Reports.CollectionAgencyRegisterCND.rpt";
            }
            set
            {
                // Do nothing, this is read only on derived classes
            }
        }
        
        /// <summary>
        /// Section properties start here. These two attributes hide each one from property grids
        /// and from designer code serialization. Each returns the section at a fixed index, so
        /// index 0 is whichever section the layout lists first, and nothing checks that the section
        /// found there is the kind the name suggests.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section srh
        {
            get
            {
                // Indexes 0 to 9 form one unbroken run ahead of sph at index 10. Their names run
                // srh, then ReportHeaderSection1, then ReportHeaderSection9 down to
                // ReportHeaderSection2, so the number in a name does not give its position.
                return this.ReportDefinition.Sections[0];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection1
        {
            get
            {
                // ReportHeaderSection1 sits at index 1, directly after srh. The numbered header
                // sections after it do not continue in name order.
                return this.ReportDefinition.Sections[1];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection9
        {
            get
            {
                // From ReportHeaderSection9 at index 2 down to ReportHeaderSection2 at index 9,
                // the name's number falls by one as the index rises by one, so name number plus
                // index is 11 for each of them. For example, ReportHeaderSection7 is at 4 because
                // 7 + 4 = 11.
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
        public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection6
        {
            get
            {
                return this.ReportDefinition.Sections[5];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection5
        {
            get
            {
                return this.ReportDefinition.Sections[6];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection4
        {
            get
            {
                return this.ReportDefinition.Sections[7];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection3
        {
            get
            {
                return this.ReportDefinition.Sections[8];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection2
        {
            get
            {
                return this.ReportDefinition.Sections[9];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section sph
        {
            get
            {
                // sph at index 10 separates the leading run from the grouped sections. Inserting a
                // section anywhere before it in the layout shifts this index and every later one
                // by one.
                return this.ReportDefinition.Sections[10];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section sghLocationNo
        {
            get
            {
                // sghLocationNo (11) and sgfLocationNo (19) bracket the grouped block, which is
                // nested symmetrically around srd2 at 15. The header at 11 + k pairs by position
                // with the footer at 19 - k; for example, with k = 2, GroupHeaderSection3 at 13
                // pairs with GroupFooterSection3 at 17.
                return this.ReportDefinition.Sections[11];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupHeaderSection1
        {
            get
            {
                // GroupHeaderSection1 at 12 mirrors GroupFooterSection1 at 18. As with the report
                // headers, these names are not in index order, since GroupHeaderSection3 (13)
                // comes before GroupHeaderSection2 (14).
                return this.ReportDefinition.Sections[12];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupHeaderSection3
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
        public CrystalDecisions.CrystalReports.Engine.Section srd2
        {
            get
            {
                // srd2 at index 15 is the only section between the group headers (11 to 14) and
                // the group footers (16 to 19).
                return this.ReportDefinition.Sections[15];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupFooterSection2
        {
            get
            {
                return this.ReportDefinition.Sections[16];
            }
        }
        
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
        public CrystalDecisions.CrystalReports.Engine.Section GroupFooterSection1
        {
            get
            {
                // GroupFooterSection1 at 18 closes the mirror begun by GroupHeaderSection1 at 12.
                // The sum 12 + 18 = 30 is the same as 11 + 19 and 15 + 15, which is the quick
                // check that a pairing still lines up after editing.
                return this.ReportDefinition.Sections[18];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section sgfLocationNo
        {
            get
            {
                return this.ReportDefinition.Sections[19];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportFooterSection1
        {
            get
            {
                // ReportFooterSection1 at 20 and spf at 21 are the last two positions. A layout
                // with fewer than 22 sections leaves these indexes pointing past the end of the
                // collection.
                return this.ReportDefinition.Sections[20];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section spf
        {
            get
            {
                return this.ReportDefinition.Sections[21];
            }
        }
        
        /// <summary>
        /// Parameter properties start here. Each indexes DataDefinition.ParameterFields by position
        /// and exposes the entry through the IParameterField interface rather than the collection's
        /// element type. Positions 0 to 33 must match the order in which the layout declares its
        /// parameters. Reordering or inserting a parameter in the .rpt makes these names return the
        /// wrong field with no compile-time sign.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmLimitCustomer
        {
            get
            {
                // Index 0 is the first declared parameter, and each following property adds one,
                // with no gaps, up to index 33.
                return ((CrystalDecisions.Shared.IParameterField)(this.DataDefinition.ParameterFields[0]));
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmLimitLocation
        {
            get
            {
                return ((CrystalDecisions.Shared.IParameterField)(this.DataDefinition.ParameterFields[1]));
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmLimitRoute
        {
            get
            {
                return ((CrystalDecisions.Shared.IParameterField)(this.DataDefinition.ParameterFields[2]));
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmLimitBillGroup
        {
            get
            {
                return ((CrystalDecisions.Shared.IParameterField)(this.DataDefinition.ParameterFields[3]));
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmLimitCycle
        {
            get
            {
                // prmLimitCustomer through prmLimitCycle occupy indexes 0 to 4.
                // prmFilterServiceRoute and prmFilterRevenueClass follow at 5 and 6.
                return ((CrystalDecisions.Shared.IParameterField)(this.DataDefinition.ParameterFields[4]));
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmFilterServiceRoute
        {
            get
            {
                return ((CrystalDecisions.Shared.IParameterField)(this.DataDefinition.ParameterFields[5]));
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmFilterRevenueClass
        {
            get
            {
                return ((CrystalDecisions.Shared.IParameterField)(this.DataDefinition.ParameterFields[6]));
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmFromDate
        {
            get
            {
                // prmFromDate (7) and prmToDate (8) are adjacent. These properties return only the
                // field objects, so nothing here checks that the from value comes before the to
                // value.
                return ((CrystalDecisions.Shared.IParameterField)(this.DataDefinition.ParameterFields[7]));
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmToDate
        {
            get
            {
                return ((CrystalDecisions.Shared.IParameterField)(this.DataDefinition.ParameterFields[8]));
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmSortCriteria
        {
            get
            {
                // prmSortCriteria at 9 is a separate field from the prefixed sort parameters at 29
                // to 33. Setting a value on one through these properties leaves the others
                // untouched.
                return ((CrystalDecisions.Shared.IParameterField)(this.DataDefinition.ParameterFields[9]));
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmUtilityStatus
        {
            get
            {
                return ((CrystalDecisions.Shared.IParameterField)(this.DataDefinition.ParameterFields[10]));
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmLocationUDC
        {
            get
            {
                return ((CrystalDecisions.Shared.IParameterField)(this.DataDefinition.ParameterFields[11]));
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmCustomerUDC
        {
            get
            {
                return ((CrystalDecisions.Shared.IParameterField)(this.DataDefinition.ParameterFields[12]));
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmChargesDueBefore
        {
            get
            {
                // Indexes 13 to 15 (prmChargesDueBefore, prmPosted and prmLimitCommunity) are the
                // last parameters without a prefix. Every property from index 16 onward carries
                // the PenaltyRegisterDTLrpt_ prefix.
                return ((CrystalDecisions.Shared.IParameterField)(this.DataDefinition.ParameterFields[13]));
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmPosted
        {
            get
            {
                return ((CrystalDecisions.Shared.IParameterField)(this.DataDefinition.ParameterFields[14]));
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmLimitCommunity
        {
            get
            {
                return ((CrystalDecisions.Shared.IParameterField)(this.DataDefinition.ParameterFields[15]));
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_PenaltyRegisterDTLrpt_prmLimitedto
        {
            get
            {
                // The PenaltyRegisterDTLrpt_ prefix is part of the property name only, and lookup
                // is still by index alone. The prefixed block spans 16 to 33, eighteen parameters.
                // prmLimitedto, prmCodeFilter and prmSortedBy at 16 to 18 come ahead of three
                // numbered sets of five.
                return ((CrystalDecisions.Shared.IParameterField)(this.DataDefinition.ParameterFields[16]));
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_PenaltyRegisterDTLrpt_prmCodeFilter
        {
            get
            {
                return ((CrystalDecisions.Shared.IParameterField)(this.DataDefinition.ParameterFields[17]));
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_PenaltyRegisterDTLrpt_prmSortedBy
        {
            get
            {
                return ((CrystalDecisions.Shared.IParameterField)(this.DataDefinition.ParameterFields[18]));
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_PenaltyRegisterDTLrpt_prmLimit1
        {
            get
            {
                // prmLimit1 to prmLimit5 sit at 19 to 23, so numbered limit n is at index 18 + n.
                // For example, prmLimit3 is at 21.
                return ((CrystalDecisions.Shared.IParameterField)(this.DataDefinition.ParameterFields[19]));
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_PenaltyRegisterDTLrpt_prmLimit2
        {
            get
            {
                return ((CrystalDecisions.Shared.IParameterField)(this.DataDefinition.ParameterFields[20]));
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_PenaltyRegisterDTLrpt_prmLimit3
        {
            get
            {
                return ((CrystalDecisions.Shared.IParameterField)(this.DataDefinition.ParameterFields[21]));
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_PenaltyRegisterDTLrpt_prmLimit4
        {
            get
            {
                return ((CrystalDecisions.Shared.IParameterField)(this.DataDefinition.ParameterFields[22]));
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_PenaltyRegisterDTLrpt_prmLimit5
        {
            get
            {
                return ((CrystalDecisions.Shared.IParameterField)(this.DataDefinition.ParameterFields[23]));
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_PenaltyRegisterDTLrpt_prmFilter1
        {
            get
            {
                // prmFilter1 to prmFilter5 sit at 24 to 28, so numbered filter n is at index 23 +
                // n. For example, prmFilter4 is at 27.
                return ((CrystalDecisions.Shared.IParameterField)(this.DataDefinition.ParameterFields[24]));
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_PenaltyRegisterDTLrpt_prmFilter2
        {
            get
            {
                return ((CrystalDecisions.Shared.IParameterField)(this.DataDefinition.ParameterFields[25]));
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_PenaltyRegisterDTLrpt_prmFilter3
        {
            get
            {
                return ((CrystalDecisions.Shared.IParameterField)(this.DataDefinition.ParameterFields[26]));
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_PenaltyRegisterDTLrpt_prmFilter4
        {
            get
            {
                return ((CrystalDecisions.Shared.IParameterField)(this.DataDefinition.ParameterFields[27]));
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_PenaltyRegisterDTLrpt_prmFilter5
        {
            get
            {
                return ((CrystalDecisions.Shared.IParameterField)(this.DataDefinition.ParameterFields[28]));
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_PenaltyRegisterDTLrpt_prmSort1
        {
            get
            {
                // prmSort1 to prmSort5 sit at 29 to 33, so numbered sort n is at index 28 + n. For
                // example, prmSort2 is at 30.
                return ((CrystalDecisions.Shared.IParameterField)(this.DataDefinition.ParameterFields[29]));
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_PenaltyRegisterDTLrpt_prmSort2
        {
            get
            {
                return ((CrystalDecisions.Shared.IParameterField)(this.DataDefinition.ParameterFields[30]));
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_PenaltyRegisterDTLrpt_prmSort3
        {
            get
            {
                return ((CrystalDecisions.Shared.IParameterField)(this.DataDefinition.ParameterFields[31]));
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_PenaltyRegisterDTLrpt_prmSort4
        {
            get
            {
                return ((CrystalDecisions.Shared.IParameterField)(this.DataDefinition.ParameterFields[32]));
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_PenaltyRegisterDTLrpt_prmSort5
        {
            get
            {
                // prmSort5 at 33 is the highest index used, so the layout must declare at least 34
                // parameters for every property here to resolve. Any parameter declared after it
                // can be reached only through DataDefinition.ParameterFields directly.
                return ((CrystalDecisions.Shared.IParameterField)(this.DataDefinition.ParameterFields[33]));
            }
        }
    }
}
