/*
 * Gathers the license state of the base product and each separately licensed module into one
 * serializable object. Each module has its own LicenseResult property, and three counts cover the
 * whole install. A caller checks a module by reading its property and inspecting that result. Any
 * property that is never assigned stays null, so a caller must check for null before reading
 * IsLicensed or the dates.
 */
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.Licensing
{
    [Serializable]
    [DataContract]
    public class LicenseModules
    {
        /// <summary>
        /// Covers the base product; each other LicenseResult property here covers one named module.
        /// </summary>
        [DataMember]
        public LicenseResult BaseLicense { get; set; }

        [DataMember]
        public LicenseResult AccountingInterfaceLicense { get; set; }

        [DataMember]
        public LicenseResult AMRInterfaceLicense { get; set; }

        [DataMember]
        public LicenseResult NeptuneEcoderLicense { get; set; }

        [DataMember]
        public LicenseResult PropertyManagerLicense { get; set; }

        [DataMember]
        public LicenseResult DirectPaymentLicense { get; set; }

        [DataMember]
        public LicenseResult ElectronicPaymentLicense { get; set; }

        [DataMember]
        public LicenseResult RealPageInterfaceLicense { get; set; }

        [DataMember]
        public LicenseResult CreditReviewInterfaceLicense { get; set; }

        [DataMember]
        public LicenseResult WorkOrderInterfaceLicense { get; set; }

        [DataMember]
        public LicenseResult SatoriCASSInterfaceLicense { get; set; }

        [DataMember]
        public LicenseResult AMSInterfaceLicense { get; set; }

        [DataMember]
        public LicenseResult WaterConservationInterfaceLicense { get; set; }

        [DataMember]
        public LicenseResult TaxInterfaceLicense { get; set; }

        [DataMember]
        public LicenseResult DocMgmtInterfaceLicense { get; set; }

        [DataMember]
        public LicenseResult VOIPInterfaceLicense { get; set; }

        [DataMember]
        public LicenseResult CallRecordingInterfaceLicense { get; set; }

        [DataMember]
        public LicenseResult DocumentImagingInterfaceLicense { get; set; }

        [DataMember]
        public LicenseResult ChallengeQuestionsLicense { get; set; }

        [DataMember]
        public LicenseResult StockModuleLicense { get; set; }

        [DataMember]
        public LicenseResult DataExtractToolLicense { get; set; }

        [DataMember]
        public LicenseResult MobileMessagingServiceLicense { get; set; }

        /// <summary>
        /// These three counts sit beside the per-module results and are not computed from them;
        /// each LicenseResult carries its own Locations, Users and FieldServiceTechs values.
        /// </summary>
        [DataMember]
        public int LocationCount { get; set; }

        [DataMember]
        public int UserCount { get; set; }

        [DataMember]
        public int FieldServiceTechCount { get; set; }
    }
}
