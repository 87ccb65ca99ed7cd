/*
 * Carries one customer's location, type, name, address and contact details to the SolvaVia
 * service, whose SaveData operation takes a list of these objects. Every property is marked
 * DataMember, so all of them are sent as part of the data contract, and the Serializable mark also
 * allows runtime serialization.
 */
using System;
using System.Runtime.Serialization;

namespace Nordabex.Ums.SolvaVia.Shared
{
	/// <summary>
	/// Data object that is passed into the SaveData and will be uploaded to SolvaVia
	/// </summary>
	[DataContract]
	[Serializable]
    public class CustomerDataModel
    {
		[DataMember]
		public string LocationNo { get; set; }

		[DataMember]
		public string CustomerType { get; set; }

		[DataMember]
		public string CustomerFirstName { get; set; }

		[DataMember]
		public string CustomerMInitial { get; set; }

		[DataMember]
		public string CustomerLastName { get; set; }

		[DataMember]
		public string CustomerAdrs1 { get; set; }

		[DataMember]
		public string CustomerCity { get; set; }

		[DataMember]
		public string CustomerState { get; set; }

	    [DataMember]
	    public string CustomerZIP { get; set; }

		[DataMember]
		public string CustomerCountry { get; set; }

		[DataMember]
		public string CustomerPhoneNo { get; set; }

		[DataMember]
		public string CustomerEmailAdrs { get; set; }

		/// <summary>
		/// The only member that is not a string, so it defaults to 0 rather than null when not set.
		/// </summary>
		[DataMember]
		public int UserAltered { get; set; }
    }
}
