/*
 * Gives typed access to the PaymentArrangementHistoryDTL Crystal report, which ReportClass loads
 * from the embedded resource named by FullResourceName. Nine properties map names to positions 0
 * to 8 of ReportDefinition.Sections. No parameter fields are exposed. Every getter reads the live
 * collection by index, so positions must follow the section order in the .rpt. Any reordering
 * there changes what each name returns without a compile error. CachedPaymentArrangementHistoryDTL
 * creates instances of this class for the cache.
 */
namespace NORDABEX.UMS.Client.Reports {
    using CrystalDecisions.CrystalReports.Engine;
    using CrystalDecisions.Shared;
    using System.ComponentModel;
    using System.Drawing.Design;

    public class PaymentArrangementHistoryDTL : ReportClass {
        public PaymentArrangementHistoryDTL() {
        }

        /// <summary>
        /// Embedded report file name. Assignments are dropped.
        /// </summary>
        public override string ResourceName {
            get {
                return "PaymentArrangementHistoryDTL.rpt";
            }
            set {
                // do nothing
            }
        }

        public override bool NewGenerator {
            get {
                return true;
            }
            set {
                // do nothing
            }
        }

        /// <summary>
        /// Namespace plus file name. It must match the embedded .rpt's manifest resource name, or
        /// the report is not found.
        /// </summary>
        public override string FullResourceName {
            get {
                return "NORDABEX.UMS.Client.Reports.PaymentArrangementHistoryDTL.rpt";
            }
            set {
                // do nothing
            }
        }

        /// <summary>
        /// Position 0. Numbers in the names are not positions: ReportHeaderSection17 is at 1,
        /// ReportHeaderSection1 at 2 and ReportHeaderSection4 at 3.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section srh {
            get {
                return ReportDefinition.Sections[0];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportHeaderSection17 {
            get {
                return ReportDefinition.Sections[1];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportHeaderSection1 {
            get {
                return ReportDefinition.Sections[2];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportHeaderSection4 {
            get {
                return ReportDefinition.Sections[3];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section sph {
            get {
                return ReportDefinition.Sections[4];
            }
        }

        /// <summary>
        /// Index 5, directly after sph at 4. This layout has a PageHeaderSection1 that the
        /// agreement report lacks, so their indices differ after position 4.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section PageHeaderSection1 {
            get {
                return ReportDefinition.Sections[5];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section srd1 {
            get {
                return ReportDefinition.Sections[6];
            }
        }

        /// <summary>
        /// Index 7, between srd1 at 6 and spf.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section srf {
            get {
                return ReportDefinition.Sections[7];
            }
        }

        /// <summary>
        /// Last section, index 8. It moves if a section is inserted earlier in the .rpt.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section spf {
            get {
                return ReportDefinition.Sections[8];
            }
        }
    }
}
