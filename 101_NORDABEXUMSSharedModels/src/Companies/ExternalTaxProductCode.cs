/*
 * Maps a product code to a RevenueClass and a Service, and records who altered it and when.
 */
using System;
using NORDABEX.UMS.Shared.Models.Common;

namespace NORDABEX.UMS.Shared.Models.Companies
{
    [Serializable]
    [System.Runtime.Serialization.DataContract]
    public class ExternalTaxProductCode : ModelBase
    {
        #region Properties

        /// <summary>
        /// Reads and writes the inherited ModelID, so this value is the identity of this product
        /// code object itself.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public int ExternalTaxProviderID
        {
            get
            {
                return base.ModelID;
            }

            set
            {
                base.ModelID = value;
            }
        }

        [System.Runtime.Serialization.DataMember]
        public string ProductCode { get; set; }

        [System.Runtime.Serialization.DataMember]
        public RevenueClass RevenueClass { get; set; }

        [System.Runtime.Serialization.DataMember]
        public Service Service { get; set; }

        [System.Runtime.Serialization.DataMember]
        public User UserAltered { get; set; }

        /// <summary>
        /// DateAltered is not nullable, so an unset value reads as DateTime.MinValue.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public DateTime DateAltered { get; set; }

        #endregion
    }
}
