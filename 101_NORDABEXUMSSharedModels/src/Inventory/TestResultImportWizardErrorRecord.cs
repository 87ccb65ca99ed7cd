using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.Inventory
{
    /// <summary>
    /// Corresponds to the TestResultImportWizardErrorRecord class in the BLL. 
    /// </summary>
    [Serializable]
    [DataContract]
    public class TestResultImportWizardErrorRecord
    {
        /// <summary>
        /// Holds the row under review so the message can be shown with its source data.
        /// </summary>
        [DataMember]
        public GenericTestResult GenericTestResultReviewRecord { get; set; }

        [DataMember]
        public string ErrorMessage { get; set; }
    }
}
