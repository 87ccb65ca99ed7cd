using System;
using System.Runtime.Serialization;

namespace Nordabex.Ums.SolvaVia.Shared
{
	/// <summary>
	/// Class that is returned from SolvaVia System
	/// </summary>
	[DataContract]
    [Serializable]
    public class CustomerError
	{
		/// <summary>
		/// Identifies the failing customer by name and location number, letting callers match each
		/// error back to the record they sent.
		/// </summary>
		[DataMember]
		public string CustomerFirstName { get; set; }

		[DataMember]
		public string CustomerLastName { get; set; }

		[DataMember]
		public string LocationNo { get; set; }

		[DataMember]
		public string ErrorMsg { get; set; }
    }
}
