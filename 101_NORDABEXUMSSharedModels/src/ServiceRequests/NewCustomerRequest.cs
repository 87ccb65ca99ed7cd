/*
 * Details a customer-creation request: names, address lines, email, phone, city, zip, and links to
 * a state and a location. ServiceRequestID aliases ModelID, while CustomerID and AccountNo are
 * plain values. The State and Location objects are serialized; their ID properties are not, and
 * they write through those objects.
 */
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.ServiceRequests
{
	[Serializable]
	[DataContract]
	public class NewCustomerRequest:ModelBase
	{

		[DataMember]
		public virtual int ServiceRequestID
		{
			get
			{
				return ModelID;
			}
			set
			{
				ModelID = value;
			}
		}
		
		[DataMember]
		public int? CustomerID { get; set; }

		[DataMember]
		public string AccountNo { get; set; }

		[IgnoreDataMember]
		public int? LocationID
		{
			get { return Location?.LocationID; }
			set 
			{
				// Null drops the Location. Any value creates a Location if none exists, then sets
				// its ID.
				if (value != null)
				{
					if (Location == null)
					{
						Location = new Location();
					}
					Location.LocationID = value.Value;
				}else
				{ 
					Location = null;
				}
			}
		}

		[DataMember]
		public string FirstName { get; set; }

		[DataMember]
		public string MiddleName { get; set; }

		[DataMember]
		public string LastName { get; set; }

		[DataMember]
		public string CustomerAdrs1 { get; set; }

		[DataMember]
		public string CustomerAdrs2 { get; set; }

		[DataMember]
		public string EmailAddrs { get; set; }

		/// <summary>
		/// The phone number is a nullable decimal, so any leading zeros or formatting are not kept.
		/// </summary>
		[DataMember]
		public decimal? PhoneNo { get; set; }

		[DataMember]
		public String City { get; set; }

		[IgnoreDataMember]
		public int StateID { get
			{
				// StateID is not nullable: with no State it reads 0, and setting any value, 0
				// included, creates a State.
				return State?.StateID ?? 0;
			}
			set 
			{
				if(State == null)
					State = new State();
				State.StateID = value;
			}
		}

		[DataMember]
		public String ZipCode { get; set; }

		[DataMember]
		public State State { get; set; }

		[DataMember]
		public Location Location { get; set; }
	}
}
