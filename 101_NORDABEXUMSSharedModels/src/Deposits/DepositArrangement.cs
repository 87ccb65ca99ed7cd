using System;
using System.Runtime.Serialization;
using NORDABEX.UMS.Shared.Models.Common;

namespace NORDABEX.UMS.Shared.Models.Deposits
{
    /// <summary>
    /// Represents the model entity for deposit arrangements
    /// </summary>
    [Serializable]
    [DataContract]
    public class DepositArrangement : ArrangementBase
    {
        /// <summary>
        /// Gets or sets the deposit identifier.
        /// </summary>
        /// <value>
        /// The deposit identifier.
        /// </value>
        [DataMember]
        public int DepositMasterID
        {
            // The arrangement reuses ModelID from its base as the deposit master identifier, so
            // the arrangement and its deposit master share one key value.
            get { return ModelID; }
            set
            {
                this.ModelID = value;
            }
        }

    }  
}
