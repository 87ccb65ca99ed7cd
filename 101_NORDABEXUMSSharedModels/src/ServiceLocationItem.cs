/*
 * ServiceLocationItem places a quantity of an MF item at a service location for a company.
 * ServiceLocationItemError pairs such an item with an error message text.
 */
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models
{
    [Serializable]
    [DataContract]
    public class ServiceLocationItem : ModelBase
    {
        [DataMember]
        public Int32 ServiceLocationItemID 
        {
            get { return this.ModelID; }
            set { this.ModelID = value; }
        }

        [DataMember]
        public ServiceLocation ServiceLocation { get; set; }

        [DataMember]
        public MFItem MFItem { get; set; }

        [DataMember]
        public decimal Quantity { get; set; }

        /// <summary>
        /// Nullable, so null means no override amount is stored, which is distinct from an override
        /// of zero.
        /// </summary>
        [DataMember]
        public decimal? AmountOverride { get; set; }

        [DataMember]
        public Int32 CompanyID { get; set; }
    }

    [Serializable]
    [DataContract]
    public class ServiceLocationItemError : ModelBase
    {
        [DataMember]
        public ServiceLocationItem ServiceLocationItem { get; set; }

        [DataMember]
        public string ErrorMessage { get; set; }
        #region Constructors

        /// <summary>
        /// Leaves both the item and the message null; the two-argument constructor sets both.
        /// </summary>
        public ServiceLocationItemError() 
        {
        }

        public ServiceLocationItemError(ServiceLocationItem item, string errorMessage)
        {
            this.ServiceLocationItem = item;
            ErrorMessage = errorMessage;
        }
        #endregion

    }
}
