/*
 * Wraps one embedded Crystal Reports layout in a strongly typed ReportClass. ResourceName and
 * FullResourceName give the engine a fixed name for the .rpt file, and NewGenerator returns a
 * fixed flag; assignments to all three are discarded. Every other property reads the layout the
 * engine has loaded, either its 20 sections or its 24 parameter fields. Each of these looks the
 * item up by its position in that layout, not by its name, so the layout and the class have to be
 * kept in step. The cached wrapper's CreateReport builds an instance and gives it its own Site.
 */
namespace NORDABEX.UMS.Client.Reports {
    using CrystalDecisions.Shared;
    using CrystalDecisions.CrystalReports.Engine;
    using System.ComponentModel;
    
    
    /// <summary>
    /// Loading, data binding, printing and exporting all come from the ReportClass base. This class
    /// adds only the resource identity and the positional accessors, and it keeps no fields or
    /// state of its own.
    /// </summary>
    public class BillingEditListFormat2DTL : CrystalDecisions.CrystalReports.Engine.ReportClass
    {
        /// <summary>
        /// Does nothing beyond the base constructor. No section or parameter is touched here, so a
        /// mismatch between the layout and the indexes below only shows when one of those getters
        /// is actually called.
        /// </summary>
        public BillingEditListFormat2DTL()
        {
        }
        
        public override string ResourceName
        {
            // Returns the bare file name of the layout, with no namespace prefix, and ignores
            // anything assigned through the setter.
            get
            {
                // Must stay identical to the file-name part of FullResourceName. If the .rpt is
                // renamed, both strings have to be edited together.
                return "BillingEditListFormat2DTL.rpt";
            }
            // Left empty so the property can still be overridden while its name stays fixed; an
            // assigned value is dropped without an error.
            set
            {
            }
        }
        
        /// <summary> 
        /// Gets a value indicating whether the report source is a report document
        /// or a report designer.
        /// </summary>
        public override bool NewGenerator
        {
            get
            {
                // Returns true every time, whatever a caller has tried to assign, so every
                // instance of this class reports the same generator mode.
                return true;
            }
            // Discards the value, the same way the two resource-name setters do.
            set
            {
            }
        }
        
        /// <summary>
        /// The report's source resource file name, including the namespace.
        /// </summary>
        public override string FullResourceName
        {
            get
            {
                // Formed from this class's namespace, a dot and the file name, which is the dotted
                // form used to find an embedded resource in the assembly. Moving the class or the
                // .rpt to another namespace without editing this string breaks the lookup by this
                // name.
                return "NORDABEX.UMS.Client.Reports.BillingEditListFormat2DTL.rpt";
            }
            // Empty, like the other setters, so this string cannot be changed at run time.
            set
            {
            }
        }
        
        /// <summary>
        /// Gets the srh section.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section srh
        {
            get
            {
                // Sections are addressed only by position. Index 0 is whatever section comes first
                // in the loaded layout, and the property's name is never compared with it.
                // Inserting, removing or reordering sections in the designer changes what every
                // accessor from here on returns.
                return this.ReportDefinition.Sections[0];
            }
        }
        
        /// <summary>
        /// Gets the ReportHeaderSection18 section.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection18
        {
            get
            {
                // The report-header accessors at indexes 1 to 7 are not in the numeric order of
                // their names (18, 17, 23, 15, 6, 22, 1). Each name is tied to a position, so do
                // not sort or renumber them by the number in the name.
                return this.ReportDefinition.Sections[1];
            }
        }
        
        /// <summary>
        /// Gets the ReportHeaderSection17 section.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection17
        {
            get
            {
                // Each call performs a new lookup on ReportDefinition; this class never keeps a
                // Section object for later use.
                return this.ReportDefinition.Sections[2];
            }
        }
        
        /// <summary>
        /// Gets the ReportHeaderSection23 section.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection23
        {
            get
            {
                // Sits at index 3, right after ReportHeaderSection17, even though its name carries
                // the higher number 23.
                return this.ReportDefinition.Sections[3];
            }
        }
        
        /// <summary>
        /// Gets the ReportHeaderSection15 section.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection15
        {
            get
            {
                // Index 4. Setting any property on the returned section changes that position in
                // the loaded definition, whatever section happens to be there.
                return this.ReportDefinition.Sections[4];
            }
        }
        
        /// <summary>
        /// Gets the ReportHeaderSection6 section.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection6
        {
            get
            {
                // Index 5 holds the header whose name number is 6; nothing links a name number to
                // an index.
                return this.ReportDefinition.Sections[5];
            }
        }
        
        /// <summary>
        /// Gets the ReportHeaderSection22 section.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection22
        {
            get
            {
                // Index 6, still inside the contiguous run of report-header accessors.
                return this.ReportDefinition.Sections[6];
            }
        }
        
        /// <summary>
        /// Gets the ReportHeaderSection1 section.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection1
        {
            get
            {
                // ReportHeaderSection1 comes last of that run at index 7, though its name number
                // is the lowest.
                return this.ReportDefinition.Sections[7];
            }
        }
        
        /// <summary>
        /// Gets the sph section.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section sph
        {
            get
            {
                // Index 8 lies between the report headers (1 to 7) and the first group header (9).
                // No index is skipped anywhere from 0 to 19.
                return this.ReportDefinition.Sections[8];
            }
        }
        
        /// <summary>
        /// Gets the GroupHeaderSection1 section.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupHeaderSection1
        {
            get
            {
                // The group header accessors take indexes 9 to 12 in the name order 1, 2, 4, 3.
                // The group footer accessors at 14 to 16 run in the name order 3, 2, 1.
                return this.ReportDefinition.Sections[9];
            }
        }
        
        /// <summary>
        /// Gets the GroupHeaderSection2 section.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupHeaderSection2
        {
            get
            {
                // Index 10, the second of the four group header accessors.
                return this.ReportDefinition.Sections[10];
            }
        }
        
        /// <summary>
        /// Gets the GroupHeaderSection4 section.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupHeaderSection4
        {
            get
            {
                // Index 11 puts GroupHeaderSection4 ahead of GroupHeaderSection3. Code that walks
                // the groups by the number in the name would visit them in a different order than
                // the layout does.
                return this.ReportDefinition.Sections[11];
            }
        }
        
        /// <summary>
        /// Gets the GroupHeaderSection3 section.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupHeaderSection3
        {
            get
            {
                // GroupHeaderSection3 is the last group header, at index 12.
                return this.ReportDefinition.Sections[12];
            }
        }
        
        /// <summary>
        /// Gets the srd2 section.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section srd2
        {
            get
            {
                // srd2 at index 13 is the only section accessor between the group headers and the
                // group footers.
                return this.ReportDefinition.Sections[13];
            }
        }
        
        /// <summary>
        /// Gets the GroupFooterSection3 section.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupFooterSection3
        {
            get
            {
                // Index 14 opens the footer run with the footer whose name number is 3, the number
                // of the group header at 12.
                return this.ReportDefinition.Sections[14];
            }
        }
        
        /// <summary>
        /// Gets the GroupFooterSection2 section.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupFooterSection2
        {
            get
            {
                // Index 15 pairs by name with GroupHeaderSection2 at 10.
                return this.ReportDefinition.Sections[15];
            }
        }
        
        /// <summary>
        /// Gets the GroupFooterSection1 section.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupFooterSection1
        {
            get
            {
                // Index 16 pairs by name with GroupHeaderSection1 at 9. No footer accessor carries
                // the number 4.
                return this.ReportDefinition.Sections[16];
            }
        }
        
        /// <summary>
        /// Gets the ReportFooterSection1 section.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportFooterSection1
        {
            get
            {
                // The two report-footer accessors take indexes 17 and 18, and unlike the headers
                // they follow their name order.
                return this.ReportDefinition.Sections[17];
            }
        }
        
        /// <summary>
        /// Gets the ReportFooterSection2 section.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportFooterSection2
        {
            get
            {
                // Index 18, the second and last report-footer accessor.
                return this.ReportDefinition.Sections[18];
            }
        }
        
        /// <summary>
        /// Gets the spf section.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section spf
        {
            get
            {
                // Index 19 is the highest section index used here. If the layout had fewer than 20
                // sections, this accessor and the ones just before it would ask for positions the
                // collection lacks.
                return this.ReportDefinition.Sections[19];
            }
        }
        
        /// <summary>
        /// Gets the Parameter_prmLimitCustomer parameter field.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmLimitCustomer
        {
            get
            {
                // Parameter fields are also read by position, from DataDefinition.ParameterFields,
                // and the property name is never checked against the field's own name. Reordering
                // parameters in the report shifts every accessor from here down.
                return this.DataDefinition.ParameterFields[0];
            }
        }
        
        /// <summary>
        /// Gets the Parameter_prmLimitLocation parameter field.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmLimitLocation
        {
            get
            {
                // Index 1. The returned IParameterField belongs to the loaded definition and is
                // not a copy made by this class.
                return this.DataDefinition.ParameterFields[1];
            }
        }
        
        /// <summary>
        /// Gets the Parameter_prmLimitRoute parameter field.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmLimitRoute
        {
            get
            {
                // Index 2, the third of the five prmLimit accessors, which occupy indexes 0 to 4.
                return this.DataDefinition.ParameterFields[2];
            }
        }
        
        /// <summary>
        /// Gets the Parameter_prmLimitBillGroup parameter field.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmLimitBillGroup
        {
            get
            {
                // Index 3.
                return this.DataDefinition.ParameterFields[3];
            }
        }
        
        /// <summary>
        /// Gets the Parameter_prmLimitCycle parameter field.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmLimitCycle
        {
            get
            {
                // Index 4 closes the prmLimit run, and the two prmFilter accessors follow at 5 and
                // 6.
                return this.DataDefinition.ParameterFields[4];
            }
        }
        
        /// <summary>
        /// Gets the Parameter_prmFilterServiceRoute parameter field.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmFilterServiceRoute
        {
            get
            {
                // Index 5.
                return this.DataDefinition.ParameterFields[5];
            }
        }
        
        /// <summary>
        /// Gets the Parameter_prmFilterRevenueClass parameter field.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmFilterRevenueClass
        {
            get
            {
                // Index 6, the last of the prmFilter accessors.
                return this.DataDefinition.ParameterFields[6];
            }
        }
        
        /// <summary>
        /// Gets the Parameter_prmFromDate parameter field.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmFromDate
        {
            get
            {
                // prmFromDate and prmToDate sit next to each other at indexes 7 and 8. A date
                // range set through these two accessors depends on both indexes staying where they
                // are.
                return this.DataDefinition.ParameterFields[7];
            }
        }
        
        /// <summary>
        /// Gets the Parameter_prmToDate parameter field.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmToDate
        {
            get
            {
                // Index 8, directly after prmFromDate.
                return this.DataDefinition.ParameterFields[8];
            }
        }
        
        /// <summary>
        /// Gets the Parameter_prmSortCriteria parameter field.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmSortCriteria
        {
            get
            {
                // Index 9.
                return this.DataDefinition.ParameterFields[9];
            }
        }
        
        /// <summary>
        /// Gets the Parameter_prmHeadingUnposted parameter field.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmHeadingUnposted
        {
            get
            {
                // prmHeadingUnposted at index 10 comes before prmHeading at 11.
                return this.DataDefinition.ParameterFields[10];
            }
        }
        
        /// <summary>
        /// Gets the Parameter_prmHeading parameter field.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmHeading
        {
            get
            {
                // Index 11.
                return this.DataDefinition.ParameterFields[11];
            }
        }
        
        /// <summary>
        /// Gets the Parameter_prmYes parameter field.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmYes
        {
            get
            {
                // prmYes and prmNo take adjacent indexes 12 and 13; swapping them in the layout
                // would swap what these two accessors return.
                return this.DataDefinition.ParameterFields[12];
            }
        }
        
        /// <summary>
        /// Gets the Parameter_prmNo parameter field.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmNo
        {
            get
            {
                // Index 13.
                return this.DataDefinition.ParameterFields[13];
            }
        }
        
        /// <summary>
        /// Gets the Parameter_prmRegularBills parameter field.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmRegularBills
        {
            get
            {
                // Indexes 14 to 18 hold prmRegularBills, prmFinalBills, prmCreditBalance,
                // prmZeroBills and prmNoCurrentBill, in that order.
                return this.DataDefinition.ParameterFields[14];
            }
        }
        
        /// <summary>
        /// Gets the Parameter_prmFinalBills parameter field.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmFinalBills
        {
            get
            {
                // Index 15.
                return this.DataDefinition.ParameterFields[15];
            }
        }
        
        /// <summary>
        /// Gets the Parameter_prmCreditBalance parameter field.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmCreditBalance
        {
            get
            {
                // Index 16.
                return this.DataDefinition.ParameterFields[16];
            }
        }
        
        /// <summary>
        /// Gets the Parameter_prmZeroBills parameter field.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmZeroBills
        {
            get
            {
                // Index 17.
                return this.DataDefinition.ParameterFields[17];
            }
        }
        
        /// <summary>
        /// Gets the Parameter_prmNoCurrentBill parameter field.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmNoCurrentBill
        {
            get
            {
                // Index 18 ends that run of five.
                return this.DataDefinition.ParameterFields[18];
            }
        }
        
        /// <summary>
        /// Gets the Parameter_prmDetailed parameter field.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmDetailed
        {
            get
            {
                // Index 19.
                return this.DataDefinition.ParameterFields[19];
            }
        }
        
        /// <summary>
        /// Gets the Parameter_prmCustomerUDC parameter field.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmCustomerUDC
        {
            get
            {
                // prmCustomerUDC and prmLocationUDC share the pattern of the
                // prmLimitCustomer/prmLimitLocation pair at 0 and 1, but they sit at 20 and 21.
                return this.DataDefinition.ParameterFields[20];
            }
        }
        
        /// <summary>
        /// Gets the Parameter_prmLocationUDC parameter field.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmLocationUDC
        {
            get
            {
                // Index 21.
                return this.DataDefinition.ParameterFields[21];
            }
        }
        
        /// <summary>
        /// Gets the Parameter_prmUtilityStatus parameter field.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmUtilityStatus
        {
            get
            {
                // Index 22.
                return this.DataDefinition.ParameterFields[22];
            }
        }
        
        /// <summary>
        /// Gets the Parameter_prmEmailBills parameter field.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmEmailBills
        {
            get
            {
                // Index 23 is the last parameter accessor. The accessors cover 0 to 23 with none
                // skipped, so a parameter added to the layout gets no typed accessor here until
                // one is written for index 24.
                return this.DataDefinition.ParameterFields[23];
            }
        }
    }
}
