/*
 * Holds a company's stock module settings: whether the module is enabled, a demographic item ID
 * and whether multiple certificates are allowed. It defines no ID alias of its own.
 */
namespace NORDABEX.UMS.Shared.Models
{
    using System;
    using System.Runtime.Serialization;
    using Common;
    
    [Serializable]
    [DataContract]
    public class CompanyStockOptionModel : ModelBase
    {
        [DataMember]
        public bool IsStockModuleEnabled { get; set; }
        [DataMember]
        public int DemographicItemID { get; set; }
        [DataMember]
        public bool AllowMultipleCertificates { get; set; }
    }
}
