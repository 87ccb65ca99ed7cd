using System;
using System.Linq;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.Payments
{
	/// <summary>
	/// Represents data returned from an authorization request.
	/// </summary>
	[System.Serializable()]
	[DataContract(IsReference = false)]
	public class UbPaymentAuthorization
	{
	    /// <summary>
	    /// Tran reference
	    /// </summary>
		[DataMember]
		public virtual string TranReference { get; set; }
        
        /// <summary>
        ///  Payment Authorization
        /// </summary>
		[DataMember]
		public virtual string Authorization { get; set; }
        
        /// <summary>
        /// Response from the gateway
        /// </summary>
		[DataMember]
		public virtual string Response { get; set; }
        
        /// <summary>
        /// Error message, if any
        /// </summary>
		[DataMember]
		public virtual string ErrorMessage { get; set; }
	}
}
