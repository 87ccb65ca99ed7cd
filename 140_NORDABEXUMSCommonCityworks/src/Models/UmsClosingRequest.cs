using NORDABEX.UMS.Shared.Models;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Common.Cityworks.Models
{
    /// <summary>
    /// Closing result for one service request. New instances start without error and in Edit mode.
    /// </summary>
    [Serializable()]
    [DataContract]
    public class UmsClosingRequest : ClosingRequestBase, IRequestStatus
    {
        /// <summary>
        /// Serializers skip this constructor, so received requests take HasError and
        /// RequestStatusMode from the sender's data.
        /// </summary>
        public UmsClosingRequest()
        {
            HasError = false;
            RequestStatusMode = RequestStatusMode.Edit;
        }

        #region Class Properties

        /// <summary>
        /// The service provider's adapter or billing system's (such as Cayenta) company id.
        /// This is a unique identifier for the company that the service request relates to.
        /// </summary>
        [DataMember]
        public int CompanyID { get; set; }

        /// <summary>
        /// The service provider's adapter or billing system's (such as Cayenta) location id.
        /// This is a unique identifier for the location of a utility customer that the service request relates to.
        /// </summary>
        [DataMember]
        public int LocationID { get; set; }

        [DataMember]
        public string LocationNo { get; set; }

        /// <summary>
        /// The service provider's adapter or billing system's (such as Cayenta) service id.
        /// This is a unique identifier for the "type" of utility service a customer 
        /// (such as water, electrical, etc.) that the service request relates to.
        /// </summary>
        [DataMember]
        public int ServiceID { get; set; }

        /// <summary>
        /// The service provider's adapter or billing system's (such as Cayenta) customer id.
        /// This is a unique identifier for the utility customer that the service request relates to.
        /// </summary>
        [DataMember]
        public Nullable<int> CustomerID { get; set; }

        /// <summary>
        /// AccountNo is text and is separate from the numeric CustomerID, which may be null.
        /// </summary>
        [DataMember]
        public string AccountNo { get; set; }

        [DataMember]
        public string ClosedBy { get; set; }

        [DataMember]
        public Nullable<DateTime> FeeDate { get; set; }

        [DataMember]
        public string ServiceName { get; set; }
        [DataMember]
        public string Detail { get; set; }

        [DataMember]
        public string FullDetail { get; set; }

        /// <summary>
        /// The close actions and fields can be any IEnumerable; a null value means none were sent.
        /// </summary>
        [DataMember]
        public IEnumerable<UmsClosingRequestAction> CloseActions { get; set; }

        [DataMember]
        public IEnumerable<UmsClosingRequestField> CloseFields { get; set; }

        /// <summary>
        /// HasError drives UmsStatusID below, so changing it also changes the status that gets
        /// reported.
        /// </summary>
        [DataMember]
        public bool HasError { get; set; }
        /// <summary>
        /// This is not a DataMember and is derived on every read: HasError true gives 4, false
        /// gives 3. It is recomputed on the receiving side rather than sent.
        /// </summary>
        public int UmsStatusID
        {
            get
            {
                return this.HasError ? 4 : 3;
            }
        }
        private RequestStatusMode _requestStatusMode;
        [DataMember]
        public RequestStatusMode RequestStatusMode
        {
            get { return _requestStatusMode; }
            set { _requestStatusMode = value; }
        }

        #endregion
    }
}
