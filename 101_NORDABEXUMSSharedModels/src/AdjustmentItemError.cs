/*
 * Pairs an AdjustmentItem with an error message; the parameterless constructor leaves both null.
 */
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models
{
    [DataContract]
    [Serializable]
    public class AdjustmentItemError : ModelBase
    {

        [DataMember]
        public AdjustmentItem AdjustmentItem { get; set; }

        [DataMember]
        public string ErrorMessage { get; set; }

        public AdjustmentItemError()
        {

        }

        /// <summary>
        /// Keeps a reference to the given item, not a copy, so later changes to the item show
        /// through the error.
        /// </summary>
        public AdjustmentItemError(AdjustmentItem item, string errorMessage)
        {
            this.AdjustmentItem = item;
            this.ErrorMessage = errorMessage;
        }
    }
}
