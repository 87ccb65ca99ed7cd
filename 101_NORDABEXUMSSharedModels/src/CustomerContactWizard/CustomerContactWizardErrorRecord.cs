/*
 * Pairs a contact-wizard review record with an error message and the communication type it relates
 * to, and serializes them as a data contract. It has no base class, so unlike ModelBase types it
 * carries no model ID.
 */
using NORDABEX.UMS.Shared.Models.Notifications;
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.CustomerContactWizard
{
    [Serializable]
    [DataContract]
    public class CustomerContactWizardErrorRecord
    {
        [DataMember]
        public CustomerContactWizardReviewModel CustomerContactWizardReviewRecord { get; set; }
        [DataMember]
        public string ErrorMessage { get; set; }
        [DataMember]
        public CommunicationType CommunicationType { get; set; }

        /// <summary>
        /// Leaves all three members at their defaults.
        /// </summary>
        public CustomerContactWizardErrorRecord()
        {

        }

        /// <summary>
        /// Stores the arguments exactly as given, with no null checks.
        /// </summary>
        public CustomerContactWizardErrorRecord(CustomerContactWizardReviewModel item, string errorMessage, CommunicationType communicationType)
        {
            CustomerContactWizardReviewRecord = item;
            ErrorMessage = errorMessage;
            CommunicationType = communicationType;
        }
    }
}
