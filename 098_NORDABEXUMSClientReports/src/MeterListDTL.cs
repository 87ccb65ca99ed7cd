/*
 * Binds the embedded layout MeterListDTL.rpt to a strongly typed ReportClass and exposes its
 * sections and parameter fields as properties. The layout is named by the resource-name overrides.
 * Every section or parameter property looks up its item by a fixed position in
 * ReportDefinition.Sections or DataDefinition.ParameterFields, so the class holds no state of its
 * own. The properties stay correct only while the order of items in the .rpt matches these
 * indexes; adding, removing or reordering a section or parameter in the layout silently shifts
 * what each property returns.
 */
namespace NORDABEX.UMS.Client.Reports
{
    #region using

    using System.ComponentModel;

    using CrystalDecisions.CrystalReports.Engine;
    using CrystalDecisions.ReportSource;
    using CrystalDecisions.Shared;
    #endregion

    /// <summary>
    /// Summary description for MeterListDTL.
    /// </summary>
    public class MeterListDTL : CrystalDecisions.CrystalReports.Engine.ReportClass
    {
        /// <summary>
        /// Adds no setup of its own; all behaviour comes from the base ReportClass and the
        /// overridden properties below.
        /// </summary>
        public MeterListDTL()
        {
        }

        /// <summary>
        /// Short file name of the layout; the setter ignores assignments, so the name cannot be
        /// redirected at run time.
        /// </summary>
        public override string ResourceName
        {
            get
            {
                return "MeterListDTL.rpt";
            }
            set
            {
                // do nothing
            }
        }

        /// <summary>
        /// Fixed to true; an assignment has no effect, as with the resource names.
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
        /// Formed as namespace plus file name, NORDABEX.UMS.Client.Reports + MeterListDTL.rpt; if
        /// the .rpt or the namespace moves, this string must change with it or the resource name
        /// will not match.
        /// </summary>
        public override string FullResourceName
        {
            get
            {
                return "NORDABEX.UMS.Client.Reports.MeterListDTL.rpt";
            }
            set
            {
                // do nothing
            }
        }

        #region Report Sections

        /// <summary>
        /// These attributes, repeated on every section and parameter property, hide the property
        /// from the designer's property grid and keep the designer from generating code for it,
        /// since each value is read live from the loaded definition.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section srhMeterList
        {
            get
            {
                // Index 0 is the first section in layout order; names and positions follow no
                // shared pattern, so check each property against the .rpt rather than inferring
                // its index from its name.
                return this.ReportDefinition.Sections[0];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection1
        {
            get
            {
                // ReportHeaderSection1 sits at index 1, between srhMeterList and srhLimit5, far
                // from the other numbered report header sections.
                return this.ReportDefinition.Sections[1];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section srhLimit5
        {
            get
            {
                // srhLimit5 holds index 2; only the index ties the property to the layout, and the
                // section's own name is never consulted.
                return this.ReportDefinition.Sections[2];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section srhFilter
        {
            get
            {
                // srhFilter and srhFilter1 take indexes 3 and 4, but srhFilter3 and srhFilter4
                // take 8 and 9, and no srhFilter2 exists, so a filter number plus a constant does
                // not give the index.
                return this.ReportDefinition.Sections[3];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section srhFilter1
        {
            get
            {
                return this.ReportDefinition.Sections[4];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection9
        {
            get
            {
                // ReportHeaderSection9, 10 and 11 occupy indexes 5, 6 and 7 in ascending order,
                // unlike the later run of header sections.
                return this.ReportDefinition.Sections[5];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection10
        {
            get
            {
                return this.ReportDefinition.Sections[6];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection11
        {
            get
            {
                return this.ReportDefinition.Sections[7];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section srhFilter3
        {
            get
            {
                // srhFilter3 and srhFilter4 resume the filter sections at 8 and 9, after the three
                // ascending header sections.
                return this.ReportDefinition.Sections[8];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section srhFilter4
        {
            get
            {
                return this.ReportDefinition.Sections[9];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection8
        {
            get
            {
                // Here the header numbers start counting down: section 8 is at index 10, 7 at 11,
                // and so on to ReportHeaderSection2 at 16; each index equals 18 minus the section
                // number, e.g. 18 - 5 = 13 for ReportHeaderSection5.
                return this.ReportDefinition.Sections[10];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection7
        {
            get
            {
                return this.ReportDefinition.Sections[11];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection6
        {
            get
            {
                return this.ReportDefinition.Sections[12];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection5
        {
            get
            {
                return this.ReportDefinition.Sections[13];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection4
        {
            get
            {
                return this.ReportDefinition.Sections[14];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection3
        {
            get
            {
                return this.ReportDefinition.Sections[15];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection2
        {
            get
            {
                // ReportHeaderSection2 at 16 closes the descending run; 18 - 2 = 16 confirms the
                // pattern.
                return this.ReportDefinition.Sections[16];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section srhSort4
        {
            get
            {
                // srhSort4 at 17 is the last sr-prefixed section and comes just before TSection1.
                return this.ReportDefinition.Sections[17];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section TSection1
        {
            get
            {
                // TSection1, TSection3 and TSection2 sit at 18, 22 and 27, so their numbers do not
                // follow position either.
                return this.ReportDefinition.Sections[18];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupHeaderSection1
        {
            get
            {
                // Group headers 1, 2 and 3 at 19, 20 and 21 mirror group footers 3, 2 and 1 at 23,
                // 24 and 25 around TSection3; footer n sits at 44 minus the index of header n,
                // e.g. footer 1 at 44 - 19 = 25.
                return this.ReportDefinition.Sections[19];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupHeaderSection2
        {
            get
            {
                return this.ReportDefinition.Sections[20];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupHeaderSection3
        {
            get
            {
                return this.ReportDefinition.Sections[21];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section TSection3
        {
            get
            {
                // TSection3 at 22 lies between the innermost group header and the first group
                // footer.
                return this.ReportDefinition.Sections[22];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupFooterSection3
        {
            get
            {
                // GroupFooterSection3 comes first among the footers, the reverse of the header
                // order.
                return this.ReportDefinition.Sections[23];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupFooterSection2
        {
            get
            {
                return this.ReportDefinition.Sections[24];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupFooterSection1
        {
            get
            {
                return this.ReportDefinition.Sections[25];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportFooterSection1
        {
            get
            {
                // ReportFooterSection1 at 26 is followed only by TSection2 at 27, the highest
                // section index used.
                return this.ReportDefinition.Sections[26];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section TSection2
        {
            get
            {
                // Index 27 is the top one, so the loaded layout must contain at least 28 sections
                // for every section property to reach an item.
                return this.ReportDefinition.Sections[27];
            }
        }
        #endregion

        #region Parameter Fields

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmSortCriteria
        {
            get
            {
                // Parameter lookups use DataDefinition.ParameterFields at indexes 0 through 42.
                // prmSortCriteria is at 0, while the same-named MeterListDTLrpt_prmSortCriteria is
                // a separate entry at 24, so a caller must pick the property it means.
                return this.DataDefinition.ParameterFields[0];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmLimitCustomer
        {
            get
            {
                // The limit fields run from 1 to 5 (customer, location, route, bill group, cycle),
                // but prmLimitCommunity is far away at 23.
                return this.DataDefinition.ParameterFields[1];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmLimitLocation
        {
            get
            {
                return this.DataDefinition.ParameterFields[2];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmLimitRoute
        {
            get
            {
                return this.DataDefinition.ParameterFields[3];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmLimitBillGroup
        {
            get
            {
                return this.DataDefinition.ParameterFields[4];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmLimitCycle
        {
            get
            {
                return this.DataDefinition.ParameterFields[5];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmFilterServiceRoute
        {
            get
            {
                // The two filter fields take 6 and 7 and pair by name with the prefixed fields at
                // 31 and 32.
                return this.DataDefinition.ParameterFields[6];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmFilterRevenueClass
        {
            get
            {
                return this.DataDefinition.ParameterFields[7];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmMeterOn
        {
            get
            {
                // prmMeterOn and prmMeterOff start the run from 8 to 15 whose prefixed namesakes
                // sit exactly 27 higher, at 35 to 42.
                return this.DataDefinition.ParameterFields[8];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmMeterOff
        {
            get
            {
                return this.DataDefinition.ParameterFields[9];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmMeterSize
        {
            get
            {
                return this.DataDefinition.ParameterFields[10];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmRemoteMeters
        {
            get
            {
                // prmRemoteMeters, prmNoRemoteMeters and prmAllMeters take 11, 12 and 13; their
                // prefixed namesakes are at 38, 39 and 40.
                return this.DataDefinition.ParameterFields[11];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmNoRemoteMeters
        {
            get
            {
                return this.DataDefinition.ParameterFields[12];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmAllMeters
        {
            get
            {
                return this.DataDefinition.ParameterFields[13];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmTransmitter
        {
            get
            {
                // prmTransmitter and prmNoTransmitter at 14 and 15 end the offset-27 run; the
                // prefixed versions are at 41 and 42.
                return this.DataDefinition.ParameterFields[14];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmNoTransmitter
        {
            get
            {
                return this.DataDefinition.ParameterFields[15];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmYes
        {
            get
            {
                // prmYes and prmNo at 16 and 17 have no prefixed namesake.
                return this.DataDefinition.ParameterFields[16];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmNo
        {
            get
            {
                return this.DataDefinition.ParameterFields[17];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmFromDate
        {
            get
            {
                // prmFromDate and prmToDate at 18 and 19 correspond in name only loosely to the
                // prefixed prmFrom and prmTo at 33 and 34, so searching for the full name will not
                // find the pair.
                return this.DataDefinition.ParameterFields[18];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmToDate
        {
            get
            {
                return this.DataDefinition.ParameterFields[19];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmUtilityStatus
        {
            get
            {
                // prmUtilityStatus, prmLocationUDC and prmCustomerUDC at 20 to 22 also have no
                // prefixed namesake.
                return this.DataDefinition.ParameterFields[20];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmLocationUDC
        {
            get
            {
                return this.DataDefinition.ParameterFields[21];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmCustomerUDC
        {
            get
            {
                return this.DataDefinition.ParameterFields[22];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmLimitCommunity
        {
            get
            {
                // Index 23 is the last field without the MeterListDTLrpt_ prefix.
                return this.DataDefinition.ParameterFields[23];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_MeterListDTLrpt_prmSortCriteria
        {
            get
            {
                // From 24 to 42 every property carries the MeterListDTLrpt_ prefix, 19 fields in
                // all.
                return this.DataDefinition.ParameterFields[24];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_MeterListDTLrpt_prmReportTitle
        {
            get
            {
                // prmReportTitle at 25 has no unprefixed namesake; inserting it is why the next
                // fields sit 25 above their unprefixed partners, not 24.
                return this.DataDefinition.ParameterFields[25];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_MeterListDTLrpt_prmCustomer
        {
            get
            {
                // Prefixed names do not always add the prefix to an unprefixed name: prmCustomer
                // at 26 pairs loosely with prmLimitCustomer at 1, offset 25.
                return this.DataDefinition.ParameterFields[26];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_MeterListDTLrpt_prmLocation
        {
            get
            {
                return this.DataDefinition.ParameterFields[27];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_MeterListDTLrpt_prmRoutes
        {
            get
            {
                // prmRoutes at 28 against prmLimitRoute at 3 keeps the offset 25 but again differs
                // in spelling.
                return this.DataDefinition.ParameterFields[28];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_MeterListDTLrpt_prmBillGroup
        {
            get
            {
                // prmBillGroup at 29 = 4 + 25, and prmCycle at 30 = 5 + 25.
                return this.DataDefinition.ParameterFields[29];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_MeterListDTLrpt_prmCycle
        {
            get
            {
                return this.DataDefinition.ParameterFields[30];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_MeterListDTLrpt_prmServicesRoutes
        {
            get
            {
                // prmServicesRoutes at 31 pairs with prmFilterServiceRoute at 6, still offset 25,
                // despite the different spelling.
                return this.DataDefinition.ParameterFields[31];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_MeterListDTLrpt_prmRevenueClass
        {
            get
            {
                return this.DataDefinition.ParameterFields[32];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_MeterListDTLrpt_prmFrom
        {
            get
            {
                // prmFrom and prmTo at 33 and 34 sit between the offset-25 run and the offset-27
                // run; these two extra entries are what raise the offset from 25 to 27.
                return this.DataDefinition.ParameterFields[33];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_MeterListDTLrpt_prmTo
        {
            get
            {
                return this.DataDefinition.ParameterFields[34];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_MeterListDTLrpt_prmMeterOn
        {
            get
            {
                // prmMeterOn at 35 = 8 + 27, the first of the offset-27 run.
                return this.DataDefinition.ParameterFields[35];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_MeterListDTLrpt_prmMeterOff
        {
            get
            {
                return this.DataDefinition.ParameterFields[36];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_MeterListDTLrpt_prmMeterSize
        {
            get
            {
                return this.DataDefinition.ParameterFields[37];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_MeterListDTLrpt_prmRemoteMeters
        {
            get
            {
                // prmRemoteMeters at 38 = 11 + 27; the offset holds for every field from 35 to 42.
                return this.DataDefinition.ParameterFields[38];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_MeterListDTLrpt_prmNoRemoteMeters
        {
            get
            {
                return this.DataDefinition.ParameterFields[39];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_MeterListDTLrpt_prmAllMeters
        {
            get
            {
                return this.DataDefinition.ParameterFields[40];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_MeterListDTLrpt_prmTransmitter
        {
            get
            {
                return this.DataDefinition.ParameterFields[41];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_MeterListDTLrpt_prmNoTransmitter
        {
            get
            {
                // prmNoTransmitter at 42 = 15 + 27 is the highest index, so the layout must expose
                // at least 43 parameter fields for every parameter property to reach an item.
                return this.DataDefinition.ParameterFields[42];
            }
        }
        #endregion
    }
}
