using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.Payments.RecurringPayments
{
    /// <summary>
    /// Corresponds to the RecurringPayOption class in the BLL.
    /// </summary>
    [Serializable]
    [DataContract]
    public class RecurringPayOption : ModelBase
    {
        #region Public Properties

        /// <summary>
        /// ID is a separate property of the enum type and is not tied to the inherited ModelID.
        /// </summary>
        [DataMember]
        public RecurringPayOptionType ID { get; set; }

        [DataMember]
        public string Description { get; set; }

        #endregion
    }
}
