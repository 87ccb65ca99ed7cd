/*
 * Exposes the embedded InventoryListDTL.rpt report as a strongly typed ReportClass. The resource
 * name properties tell the base class which embedded report file to load, and their setters ignore
 * assignment. The other properties give named access to the report's 23 sections and 28 parameter
 * fields purely by position, so each getter is right only while the order inside the .rpt file
 * matches the index it uses. CachedInventoryListDTL creates instances of this class through its
 * CreateReport method.
 */
namespace NORDABEX.UMS.Client.Reports
{
    using CrystalDecisions.CrystalReports.Engine;
    using CrystalDecisions.Shared;
    using System.ComponentModel;

    public class InventoryListDTL : ReportClass
    {
        public InventoryListDTL()
        {
        }

        /// <summary>
        /// Short file name of the report; the setter discards any assignment, so the value cannot
        /// be replaced.
        /// </summary>
        public override string ResourceName
        {
            get
            {
                return "InventoryListDTL.rpt";
            }
            set
            {
            }
        }

        /// <summary>
        /// Fixed at true; writes are ignored like those of the resource name overrides.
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
        /// The namespace of this class followed by the ResourceName value; if the report file is
        /// renamed, both properties have to change together or they disagree.
        /// </summary>
        public override string FullResourceName
        {
            get
            {
                return "NORDABEX.UMS.Client.Reports.InventoryListDTL.rpt";
            }
            set
            {
            }
        }

        /// <summary>
        /// Section accessors index ReportDefinition.Sections by position: indexes 0 through 22 map
        /// to the 23 sections in the order the .rpt file lays them out. Adding, removing or
        /// reordering a section in the report shifts every later index and makes these names return
        /// the wrong section.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section srhMeterList
        {
            get
            {
                return base.ReportDefinition.Sections[0];
            }
        }

        /// <summary>
        /// Names do not follow index order: ReportHeaderSection1 is at 1, ReportHeaderSection9 at 5
        /// and ReportHeaderSection3 at 12, so find a section through its property, not through the
        /// number in its name.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportHeaderSection1
        {
            get
            {
                return base.ReportDefinition.Sections[1];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section srhLimit5
        {
            get
            {
                return base.ReportDefinition.Sections[2];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section srhFilter
        {
            get
            {
                return base.ReportDefinition.Sections[3];
            }
        }

        /// <summary>
        /// srhFilter and srhFilter1 take the adjacent positions 3 and 4.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section srhFilter1
        {
            get
            {
                return base.ReportDefinition.Sections[4];
            }
        }

        /// <summary>
        /// ReportHeaderSection9, 10 and 11 run consecutively at 5, 6 and 7.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportHeaderSection9
        {
            get
            {
                return base.ReportDefinition.Sections[5];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportHeaderSection10
        {
            get
            {
                return base.ReportDefinition.Sections[6];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportHeaderSection11
        {
            get
            {
                return base.ReportDefinition.Sections[7];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section srhSort4
        {
            get
            {
                return base.ReportDefinition.Sections[8];
            }
        }

        /// <summary>
        /// ReportHeaderSection7, 8 and 12 follow srhSort4 at 9, 10 and 11.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportHeaderSection7
        {
            get
            {
                return base.ReportDefinition.Sections[9];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportHeaderSection8
        {
            get
            {
                return base.ReportDefinition.Sections[10];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportHeaderSection12
        {
            get
            {
                return base.ReportDefinition.Sections[11];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportHeaderSection3
        {
            get
            {
                return base.ReportDefinition.Sections[12];
            }
        }

        /// <summary>
        /// Index 13 lies between the last header at 12 and the first group header at 14.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section TSection1
        {
            get
            {
                return base.ReportDefinition.Sections[13];
            }
        }

        /// <summary>
        /// Group headers 1, 2 and 3 take indexes 14, 15 and 16, while their footers appear in
        /// reverse at 18, 19 and 20, so GroupHeaderSection1 and GroupFooterSection1 enclose the
        /// other two groups; TSection3 at 17 sits between the innermost header and footer.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section GroupHeaderSection1
        {
            get
            {
                return base.ReportDefinition.Sections[14];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section GroupHeaderSection2
        {
            get
            {
                return base.ReportDefinition.Sections[15];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section GroupHeaderSection3
        {
            get
            {
                return base.ReportDefinition.Sections[16];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section TSection3
        {
            get
            {
                return base.ReportDefinition.Sections[17];
            }
        }

        /// <summary>
        /// First of the footers, at 18, closing the innermost group opened at index 16.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section GroupFooterSection3
        {
            get
            {
                return base.ReportDefinition.Sections[18];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section GroupFooterSection2
        {
            get
            {
                return base.ReportDefinition.Sections[19];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section GroupFooterSection1
        {
            get
            {
                return base.ReportDefinition.Sections[20];
            }
        }

        /// <summary>
        /// ReportFooterSection1 at 21 is not the last section; TSection2 follows at 22, the highest
        /// section index read here.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportFooterSection1
        {
            get
            {
                return base.ReportDefinition.Sections[21];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section TSection2
        {
            get
            {
                return base.ReportDefinition.Sections[22];
            }
        }

        /// <summary>
        /// Parameter accessors index DataDefinition.ParameterFields by position, 0 through 27, in
        /// the order the parameters are stored in the .rpt file. They return the IParameterField
        /// itself; this class keeps no parameter values of its own. The same name can sit at a
        /// different position in another report: prmLimitCustomer is 1 here but 0 in
        /// LienHistoryDetails, because prmSortCriteria comes first in this report.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmSortCriteria
        {
            get
            {
                return base.DataDefinition.ParameterFields[0];
            }
        }

        /// <summary>
        /// prmLimitCustomer through prmLimitCycle fill indexes 1 to 5; prmLimitCommunity is stored
        /// apart from them at 23, so it does not directly follow prmLimitCycle.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmLimitCustomer
        {
            get
            {
                return base.DataDefinition.ParameterFields[1];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmLimitLocation
        {
            get
            {
                return base.DataDefinition.ParameterFields[2];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmLimitRoute
        {
            get
            {
                return base.DataDefinition.ParameterFields[3];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmLimitBillGroup
        {
            get
            {
                return base.DataDefinition.ParameterFields[4];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmLimitCycle
        {
            get
            {
                return base.DataDefinition.ParameterFields[5];
            }
        }

        /// <summary>
        /// The two filter parameters take 6 and 7; a third, prmFilterUDC, sits much later at 24.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmFilterServiceRoute
        {
            get
            {
                return base.DataDefinition.ParameterFields[6];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmFilterRevenueClass
        {
            get
            {
                return base.DataDefinition.ParameterFields[7];
            }
        }

        /// <summary>
        /// prmMeterOn and prmMeterOff sit at 8 and 9, followed by prmMeterSize at 10.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmMeterOn
        {
            get
            {
                return base.DataDefinition.ParameterFields[8];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmMeterOff
        {
            get
            {
                return base.DataDefinition.ParameterFields[9];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmMeterSize
        {
            get
            {
                return base.DataDefinition.ParameterFields[10];
            }
        }

        /// <summary>
        /// Indexes 11 through 13 hold prmRemoteMeters, prmNoRemoteMeters and prmAllMeters as three
        /// separate fields rather than one combined field.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmRemoteMeters
        {
            get
            {
                return base.DataDefinition.ParameterFields[11];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmNoRemoteMeters
        {
            get
            {
                return base.DataDefinition.ParameterFields[12];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmAllMeters
        {
            get
            {
                return base.DataDefinition.ParameterFields[13];
            }
        }

        /// <summary>
        /// prmTransmitter and prmNoTransmitter follow at 14 and 15, then prmYes and prmNo at 16 and
        /// 17.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmTransmitter
        {
            get
            {
                return base.DataDefinition.ParameterFields[14];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmNoTransmitter
        {
            get
            {
                return base.DataDefinition.ParameterFields[15];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmYes
        {
            get
            {
                return base.DataDefinition.ParameterFields[16];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmNo
        {
            get
            {
                return base.DataDefinition.ParameterFields[17];
            }
        }

        /// <summary>
        /// The date range pair is at 18 and 19; prmDateFilterType, which sits apart from it at 27,
        /// is the last parameter.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmFromDate
        {
            get
            {
                return base.DataDefinition.ParameterFields[18];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmToDate
        {
            get
            {
                return base.DataDefinition.ParameterFields[19];
            }
        }

        /// <summary>
        /// prmUtilityStatus is at 20, followed by prmLocationUDC and prmCustomerUDC at 21 and 22.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmUtilityStatus
        {
            get
            {
                return base.DataDefinition.ParameterFields[20];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmLocationUDC
        {
            get
            {
                return base.DataDefinition.ParameterFields[21];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmCustomerUDC
        {
            get
            {
                return base.DataDefinition.ParameterFields[22];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmLimitCommunity
        {
            get
            {
                return base.DataDefinition.ParameterFields[23];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmFilterUDC
        {
            get
            {
                return base.DataDefinition.ParameterFields[24];
            }
        }

        /// <summary>
        /// prmDisposition and prmInventoryModel occupy 25 and 26, just before the final index.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmDisposition
        {
            get
            {
                return base.DataDefinition.ParameterFields[25];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmInventoryModel
        {
            get
            {
                return base.DataDefinition.ParameterFields[26];
            }
        }

        /// <summary>
        /// Index 27 is the highest parameter position read here, so the report is expected to
        /// define at least 28 parameters.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmDateFilterType
        {
            get
            {
                return base.DataDefinition.ParameterFields[27];
            }
        }
    }
}
