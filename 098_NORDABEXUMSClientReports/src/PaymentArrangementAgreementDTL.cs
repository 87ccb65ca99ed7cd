/*
 * Gives typed access to the PaymentArrangementAgreementDTL Crystal report, loaded by ReportClass
 * from the embedded resource named by FullResourceName. Nine properties return report sections by
 * their position 0 to 8 in ReportDefinition.Sections. The class exposes sections only and has no
 * parameter-field properties. Each getter indexes the live collection, so the positions must match
 * the section order in the .rpt. Changing that order there silently changes which section each
 * name returns. CachedPaymentArrangementAgreementDTL creates instances of this class.
 */
namespace NORDABEX.UMS.Client.Reports {
    using CrystalDecisions.CrystalReports.Engine;
    using CrystalDecisions.Shared;
    using System.ComponentModel;
    using System.Drawing.Design;

    public class PaymentArrangementAgreementDTL : ReportClass {
        public PaymentArrangementAgreementDTL() {
        }

        /// <summary>
        /// Embedded report file name. The setter discards assignments.
        /// </summary>
        public override string ResourceName {
            get {
                return "PaymentArrangementAgreementDTL.rpt";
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
        /// Must equal the manifest resource name of the embedded .rpt in this assembly, or the
        /// report is not found. Writes are ignored.
        /// </summary>
        public override string FullResourceName {
            get {
                return "NORDABEX.UMS.Client.Reports.PaymentArrangementAgreementDTL.rpt";
            }
            set {
                // do nothing
            }
        }

        /// <summary>
        /// Position 0. Header names are not in numeric order: ReportHeaderSection17 is at 1,
        /// ReportHeaderSection1 at 2, ReportHeaderSection6 at 3 and ReportHeaderSection4 at 4.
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
        public Section ReportHeaderSection6 {
            get {
                return ReportDefinition.Sections[3];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportHeaderSection4 {
            get {
                return ReportDefinition.Sections[4];
            }
        }

        /// <summary>
        /// Index 5, right after the four named header sections.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section sph {
            get {
                return ReportDefinition.Sections[5];
            }
        }

        /// <summary>
        /// Index 6. The number in the name is not its index.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section srd1 {
            get {
                return ReportDefinition.Sections[6];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportFooterSection1 {
            get {
                return ReportDefinition.Sections[7];
            }
        }

        /// <summary>
        /// Final section at index 8. A section added before it in the .rpt shifts it with no
        /// compile-time error.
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
