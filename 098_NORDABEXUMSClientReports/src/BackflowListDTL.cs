/*
 * Exposes the embedded BackflowListDTL.rpt as a typed Crystal Reports document, so callers can
 * reach its sections and parameter fields by property name instead of by number. The class
 * inherits ReportClass and overrides the resource-name properties so the base class can locate the
 * .rpt in this assembly's manifest. Every section property reads ReportDefinition.Sections and
 * every parameter property reads DataDefinition.ParameterFields at a fixed position. These names
 * therefore stay correct only while the .rpt keeps its sections and parameters in the same order.
 * Nothing is cached, so each get goes back to the report definition.
 */
namespace NORDABEX.UMS.Client.Reports
{
    #region Report Classes

    using System.ComponentModel;
    using CrystalDecisions.CrystalReports.Engine;
    using CrystalDecisions.Shared;

    /// <summary>
    /// Holds no state of its own: layout, data definition and parameters all come through the
    /// inherited ReportClass from the resource named by FullResourceName.
    /// </summary>
    public class BackflowListDTL : ReportClass
    {
        /// <summary>
        /// Empty constructor, so all set-up is whatever the ReportClass base constructor does.
        /// </summary>
        public BackflowListDTL()
        {
        }

        /// <summary>
        /// Short file name of the report, the same as the last segment of FullResourceName; keep
        /// the two in step if the .rpt is renamed.
        /// </summary>
        public override string ResourceName
        {
            get
            {
                return "BackflowListDTL.rpt";
            }
            // The setter discards the value instead of throwing, so an assignment from code or a
            // designer succeeds silently and the getter still returns the fixed name.
            set
            {
                /* Cannot set value to a read-only property */
            }
        }

        /// <summary>
        /// Always returns true; the empty setter means an assignment has no effect, the same as for
        /// the two name properties.
        /// </summary>
        public override bool NewGenerator
        {
            get
            {
                return true;
            }
            set
            {
                /* Cannot set value to a read-only property */
            }
        }

        /// <summary>
        /// Manifest resource name used to find the embedded .rpt: the namespace followed by the
        /// file name. If the namespace or the embedded file name changes, this string must change
        /// with it, or it no longer matches the resource.
        /// </summary>
        public override string FullResourceName
        {
            get
            {
                return "NORDABEX.UMS.Client.Reports.BackflowListDTL.rpt";
            }
            set
            {
                /* Cannot set value to a read-only property */
            }
        }

        /// <summary>
        /// Browsable(false) keeps this property out of the designer's property grid, and Hidden
        /// stops the designer from writing it into serialized code. The same pair is on every
        /// accessor below. Position 0 is the first entry in the report definition's section
        /// collection.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section srhMeterList
        {
            // Reads the collection on every call. If a section is added, removed or moved in the
            // .rpt, this index silently refers to a different section.
            get { return this.ReportDefinition.Sections[0]; }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection1
        {
            // Numbers in the property names do not follow the positions. ReportHeaderSection1 is
            // at 1, ReportHeaderSection9, 10 and 11 are at 5, 6 and 7, and ReportHeaderSection2 is
            // at 12. Go by the index, not the name, when matching a property to the layout.
            get { return this.ReportDefinition.Sections[1]; }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section srhLimit5
        {
            get { return this.ReportDefinition.Sections[2]; }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section srhFilter
        {
            // The srhFilter sections are not adjacent: srhFilter is at 3, srhFilter1 at 4 and
            // srhFilter3 at 8, with other header sections between them.
            get { return this.ReportDefinition.Sections[3]; }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section srhFilter1
        {
            get { return this.ReportDefinition.Sections[4]; }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection9
        {
            get { return this.ReportDefinition.Sections[5]; }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection10
        {
            get { return this.ReportDefinition.Sections[6]; }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection11
        {
            get { return this.ReportDefinition.Sections[7]; }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section srhFilter3
        {
            get { return this.ReportDefinition.Sections[8]; }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection7
        {
            get { return this.ReportDefinition.Sections[9]; }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection4
        {
            get { return this.ReportDefinition.Sections[10]; }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection3
        {
            get { return this.ReportDefinition.Sections[11]; }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection2
        {
            get { return this.ReportDefinition.Sections[12]; }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section srhSort4
        {
            // srhSort4 at 13 is the last of the srh-named sections; from 14 on, the sections are
            // the TSection, group and footer entries.
            get { return this.ReportDefinition.Sections[13]; }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section TSection1
        {
            get { return this.ReportDefinition.Sections[14]; }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupHeaderSection4
        {
            // GroupHeaderSection4 at 15 comes before GroupHeaderSection1 at 17, while
            // GroupFooterSection1 at 19 comes before GroupFooterSection4 at 21. Headers and
            // footers are mirrored around the sections between them, which is the order nested
            // groups take in the layout.
            get { return this.ReportDefinition.Sections[15]; }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section TSection19
        {
            get { return this.ReportDefinition.Sections[16]; }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupHeaderSection1
        {
            get { return this.ReportDefinition.Sections[17]; }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section TSection3
        {
            get { return this.ReportDefinition.Sections[18]; }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupFooterSection1
        {
            get { return this.ReportDefinition.Sections[19]; }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section TSection20
        {
            get { return this.ReportDefinition.Sections[20]; }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupFooterSection4
        {
            get { return this.ReportDefinition.Sections[21]; }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportFooterSection1
        {
            // ReportFooterSection1 at 22 and TSection2 at 23 are the last two section accessors.
            // With 24 sections exposed, 23 is the highest position used here.
            get { return this.ReportDefinition.Sections[22]; }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section TSection2
        {
            get { return this.ReportDefinition.Sections[23]; }
        }

        /// <summary>
        /// Parameter accessors start here and cover positions 0 to 43 of
        /// DataDefinition.ParameterFields. Each one returns the field at its position, so the order
        /// below must match the order of the parameters in the .rpt.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmSortCriteria
        {
            get { return this.DataDefinition.ParameterFields[0]; }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmLimitCustomer
        {
            // Positions 1 to 5 hold the prmLimit fields for customer, location, route, bill group
            // and cycle. prmLimitCommunity is not with them; it is at 23.
            get { return this.DataDefinition.ParameterFields[1]; }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmLimitLocation
        {
            get { return this.DataDefinition.ParameterFields[2]; }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmLimitRoute
        {
            get { return this.DataDefinition.ParameterFields[3]; }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmLimitBillGroup
        {
            get { return this.DataDefinition.ParameterFields[4]; }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmLimitCycle
        {
            get { return this.DataDefinition.ParameterFields[5]; }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmFilterServiceRoute
        {
            // The two prmFilter fields at 6 and 7 sit between the prmLimit block and the prmMeter
            // fields at 8 to 10.
            get { return this.DataDefinition.ParameterFields[6]; }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmFilterRevenueClass
        {
            get { return this.DataDefinition.ParameterFields[7]; }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmMeterOn
        {
            get { return this.DataDefinition.ParameterFields[8]; }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmMeterOff
        {
            get { return this.DataDefinition.ParameterFields[9]; }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmMeterSize
        {
            get { return this.DataDefinition.ParameterFields[10]; }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmRemoteMeters
        {
            get { return this.DataDefinition.ParameterFields[11]; }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmAllAssemblyTypes
        {
            get { return this.DataDefinition.ParameterFields[12]; }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmAllBackflows
        {
            // The assembly-type and backflow fields are grouped at 12 to 15: prmAllAssemblyTypes,
            // prmAllBackflows, prmBackflowSize and prmAssemblyType.
            get { return this.DataDefinition.ParameterFields[13]; }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmBackflowSize
        {
            get { return this.DataDefinition.ParameterFields[14]; }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmAssemblyType
        {
            get { return this.DataDefinition.ParameterFields[15]; }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmYes
        {
            // prmYes at 16 and prmNo at 17 are adjacent, so swapping their indexes would silently
            // exchange the two fields.
            get { return this.DataDefinition.ParameterFields[16]; }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmNo
        {
            get { return this.DataDefinition.ParameterFields[17]; }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmFromDate
        {
            // prmFromDate at 18 and prmToDate at 19 form a pair. prmDateFilterType is a separate
            // field further on, at 24.
            get { return this.DataDefinition.ParameterFields[18]; }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmToDate
        {
            get { return this.DataDefinition.ParameterFields[19]; }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmUtilityStatus
        {
            // Positions 20 to 24 follow the date pair and end the block of names without a prefix.
            // The next position, 25, begins the prefixed block.
            get { return this.DataDefinition.ParameterFields[20]; }
        }
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmLocationUDC
        {
            get { return this.DataDefinition.ParameterFields[21]; }
        }
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmCustomerUDC
        {
            get { return this.DataDefinition.ParameterFields[22]; }
        }
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmLimitCommunity
        {
            get { return this.DataDefinition.ParameterFields[23]; }
        }
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmDateFilterType
        {
            get { return this.DataDefinition.ParameterFields[24]; }
        }
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_MeterListDTLrpt_prmSortCriteria
        {
            // From 25 to 43 every name carries the MeterListDTLrpt_ prefix. Some base names repeat
            // earlier ones, such as prmSortCriteria at 0 and 25 and prmMeterOn at 8 and 36. Only
            // the prefix and the index tell these apart, so using the wrong member of a pair sets
            // a different parameter.
            get { return this.DataDefinition.ParameterFields[25]; }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_MeterListDTLrpt_prmReportTitle
        {
            // prmReportTitle at 26 has no counterpart in the unprefixed block; it exists only
            // under the prefix.
            get { return this.DataDefinition.ParameterFields[26]; }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_MeterListDTLrpt_prmCustomer
        {
            get { return this.DataDefinition.ParameterFields[27]; }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_MeterListDTLrpt_prmLocation
        {
            get { return this.DataDefinition.ParameterFields[28]; }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_MeterListDTLrpt_prmRoutes
        {
            get { return this.DataDefinition.ParameterFields[29]; }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_MeterListDTLrpt_prmBillGroup
        {
            get { return this.DataDefinition.ParameterFields[30]; }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_MeterListDTLrpt_prmCycle
        {
            get { return this.DataDefinition.ParameterFields[31]; }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_MeterListDTLrpt_prmServicesRoutes
        {
            get { return this.DataDefinition.ParameterFields[32]; }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_MeterListDTLrpt_prmRevenueClass
        {
            get { return this.DataDefinition.ParameterFields[33]; }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_MeterListDTLrpt_prmFrom
        {
            // The prefixed date pair is named prmFrom at 34 and prmTo at 35, not prmFromDate and
            // prmToDate as at 18 and 19. A search for one spelling will not find the other.
            get { return this.DataDefinition.ParameterFields[34]; }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_MeterListDTLrpt_prmTo
        {
            get { return this.DataDefinition.ParameterFields[35]; }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_MeterListDTLrpt_prmMeterOn
        {
            get { return this.DataDefinition.ParameterFields[36]; }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_MeterListDTLrpt_prmMeterOff
        {
            get { return this.DataDefinition.ParameterFields[37]; }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_MeterListDTLrpt_prmMeterSize
        {
            get { return this.DataDefinition.ParameterFields[38]; }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_MeterListDTLrpt_prmRemoteMeters
        {
            // Positions 39 to 41 split into remote, no-remote and all-meters fields. The
            // unprefixed block has only prmRemoteMeters, at 11.
            get { return this.DataDefinition.ParameterFields[39]; }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_MeterListDTLrpt_prmNoRemoteMeters
        {
            get { return this.DataDefinition.ParameterFields[40]; }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_MeterListDTLrpt_prmAllMeters
        {
            get { return this.DataDefinition.ParameterFields[41]; }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_MeterListDTLrpt_prmTransmitter
        {
            get { return this.DataDefinition.ParameterFields[42]; }
        }

        /// <summary>
        /// prmNoTransmitter at 43 is the last parameter accessor, giving 44 in all. A parameter
        /// added to the .rpt has no named accessor until one is added here at the next free
        /// position.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_MeterListDTLrpt_prmNoTransmitter
        {
            get { return this.DataDefinition.ParameterFields[43]; }
        }

    }
    #endregion
}
