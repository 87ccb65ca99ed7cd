/*
 * Pairs one MassAddUDCWizardReviewModel row with an error message and the UDCTypes value involved.
 * UDCTypes comes from the UDCs namespace.
 */
using System;
using NORDABEX.UMS.Shared.Models.UDCs;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.MassAddUDCWizard
{
    /// <summary>
    /// Corresponds to the MassAddUDCWizardErrorRecord class in the BLL. 
    /// </summary>
    [Serializable]
    [DataContract]
    public class MassAddUDCWizardErrorRecord
    {
        [DataMember]
        public MassAddUDCWizardReviewModel MassAddUDCWizardReviewRecord { get; set; }

        [DataMember]
        public string ErrorMessage { get; set; }

        [DataMember]
        public UDCTypes UDCType { get; set; }
    }
}
