namespace Nordabex.Ums.Licensing.LicenseManager
{
    /// <summary>
    /// Features list
    /// </summary>
    struct Feature
    {
        /// <summary>
        /// Gets the feature name for Community Management
        /// </summary>
        /// <value>Community Management</value>
        public static string CommunityManagement { get { return "Community Management"; } }
        /// <summary>
        /// Gets the feature name for Accounting Interface
        /// </summary>
        /// <value>Accounting Interface</value>
        public static string AccountingInterface { get { return "Accounting Interface"; } }
        /// <summary>
        /// Gets the feature name for AMR Interface
        /// </summary>
        /// <value>AMR Interface</value>
        public static string AMRInterface { get { return "AMR Interface"; } }
        /// <summary>
        /// Gets the feature name for Leak Detection (E-Coder)
        /// </summary>
        /// <value>Leak Detection (E-Coder)</value>
        public static string LeakDetection { get { return "Leak Detection (E-Coder)"; } }
        /// <summary>
        /// Gets the feature name for Direct Payment (ACH & Lock box)
        /// </summary>
        /// <value>Direct Payment (ACH & Lock box)</value>
        public static string DirectPayment { get { return "Direct Payment (ACH & Lock Box)"; } }
        /// <summary>
        /// Gets the feature name for Electronic Payment (CC, E-Check)
        /// </summary>
        /// <value>Electronic Payment (CC, E-Check)</value>
        public static string ElectronicPayment { get { return "Electronic Payment (CC, E-Check)"; } }
        /// <summary>
        /// Gets the feature name for Ratio Billing (RUBS)
        /// </summary>
        /// <value>Ratio Billing (RUBS)</value>
        public static string RatioBilling { get { return "Ratio Billing (RUBS)"; } }
        /// <summary>
        /// Gets the feature name for Convergent Billing (Real Page, Yardi)
        /// </summary>
        /// <value>Convergent Billing (Real Page, Yardi)</value>
        public static string ConvergentBilling { get { return "Convergent Billing (Real Page, Yardi)"; } }
        /// <summary>
        /// Gets the feature name for Credit Review
        /// </summary>
        /// <value>Credit Review</value>
        public static string CreditReview { get { return "Credit Review"; } }
        /// <summary>
        /// Gets the feature name for Service Order Interface
        /// </summary>
        /// <value>Service Order Interface</value>
        public static string ServiceOrderInterface { get { return "Service Order Interface"; } }
        /// <summary>
        /// Gets the feature name for Address Correction (CASS)
        /// </summary>
        /// <value>Address Correction (CASS)</value>
        public static string AddressCorrection { get { return "Address Correction (CASS)"; } }

        /// <summary>
        /// Gets the feature name for Secured E-bill
        /// </summary>
        /// <value>Secured E-bill</value>
        public static string SecuredEbill { get { return "Secured E-bill"; } }
        /// <summary>
        /// Gets the feature name for Automated Messaging System
        /// </summary>
        /// <value>Automated Messaging System</value>
        public static string AutomatedMessagingSystem { get { return "Automated Messaging System"; } }
        /// <summary>
        /// Gets the feature name for Water Conservation
        /// </summary>
        /// <value>Water Conservation</value>
        public static string WaterConservation { get { return "Water Conservation"; } }
        /// <summary>
        /// Gets the feature name for External Tax Calculation
        /// </summary>
        /// <value>External Tax Calculation</value>
        public static string ExternalTaxCalculation { get { return "External Tax Calculation"; } }
        /// <summary>
        /// Gets the feature name for Document Management
        /// </summary>
        /// <value>Document Management</value>
        public static string DocumentManagement { get { return "Document Management"; } }
        /// <summary>
        /// Gets the feature name for VOIP
        /// </summary>
        /// <value>Voice over IP (VOIP)</value>
        public static string VoiceOverIP { get { return "Voice over IP (VOIP)"; } }
        /// <summary>
        /// Gets the feature name for Call Recording
        /// </summary>
        /// <value>Call Recording</value>
        public static string CallRecording { get { return "Call Recording"; } }
        /// <summary>
        /// Gets the feature name for Document Imaging
        /// </summary>
        /// <value>Document Imaging</value>
        public static string DocumentImaging { get { return "Document Imaging"; } }

        /// <summary>
        /// Gets the feature name for Stocks
        /// </summary>
        /// <value>Stocks</value>
        public static string Stocks { get { return "Stocks"; } }
        /// <summary>
        /// Gets the feature name for Data Extract Tool
        /// </summary>
        /// <value>Data Extraction</value>
        public static string DataExtraction { get { return "Data Extraction"; } }

        /// <summary>
        /// Gets the feature name for Mobile Messaging Service
        /// </summary>
        /// <value>Mobile Messaging Service</value>
        public static string MobileMessagingService { get { return "Mobile Messaging Service"; } }
    }
}
