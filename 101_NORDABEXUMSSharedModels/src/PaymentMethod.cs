/*
 * Describes one payment method by a numeric ID, a display name, a print-validation flag and a
 * CorePayMethod value. The parameterless constructor leaves all of them at their defaults, for
 * serializers and for callers that fill the properties themselves. The other constructor derives
 * the ID and name from a CorePayMethod through a fixed switch, so those three values match when an
 * instance is built that way.
 */
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models
{
	/// <summary>
	/// Class that stores and defines the payment methods available
	/// </summary>
	[Serializable]
    [DataContract]
	public class PaymentMethod : ModelBase
	{
		/// <summary>
		/// Sets the pay method
		/// </summary>
		[DataMember]
		public int PayMethodID { get; set; }

		/// <summary>
		/// Sets the pay method
		/// </summary>
		[DataMember]
        public string PayMethod { get; set; }

		/// <summary>
		/// Whether or not to print validation on this payment type
		/// </summary>
		[DataMember]
		public bool PrintValidation { get; set; }

		/// <summary>
		/// The second constructor uses this enum value as the key for PayMethod and PayMethodID.
		/// Setting it directly afterwards does not update those two.
		/// </summary>
		[DataMember]
		public CorePayMethod CorePayMethod { get; set; }

		/// <summary>
		/// Leaves PayMethodID at 0, PayMethod null and CorePayMethod at the enum value whose
		/// underlying number is 0.
		/// </summary>
		public PaymentMethod() { }

		/// <summary>
		/// Maps each CorePayMethod case to a fixed name and an ID from 1 to 15. For example,
		/// CorePayMethod.Cash gives PayMethod "Cash" and PayMethodID 3. PrintValidation is not set
		/// here and stays false.
		/// </summary>
		public PaymentMethod(CorePayMethod CorePayMethod)
		{
			switch (CorePayMethod)
			{
				case CorePayMethod.CertifiedCheck:
					this.CorePayMethod = CorePayMethod.CertifiedCheck;
					this.PayMethod = "Certified Check";
					this.PayMethodID = 1;
					break;
				case CorePayMethod.CreditCard:
					this.CorePayMethod = CorePayMethod.CreditCard;
					this.PayMethod = "Credit Card";
					this.PayMethodID = 2;
					break;
				case CorePayMethod.Cash:
					this.CorePayMethod = CorePayMethod.Cash;
					this.PayMethod = "Cash";
					this.PayMethodID = 3;
					break;
				case CorePayMethod.MoneyOrder:
					this.CorePayMethod = CorePayMethod.MoneyOrder;
					this.PayMethod = "Money Order";
					this.PayMethodID = 4;
					break;
				case CorePayMethod.WireTransfer:
					this.CorePayMethod = CorePayMethod.WireTransfer;
					this.PayMethod = "Wire Transfer";
					this.PayMethodID = 5;
					break;
				case CorePayMethod.TravelersCheck:
					this.CorePayMethod = CorePayMethod.TravelersCheck;
					this.PayMethod = "Travelers Check";
					this.PayMethodID = 6;
					break;
				case CorePayMethod.Other:
					this.CorePayMethod = CorePayMethod.Other;
					this.PayMethod = "Other";
					this.PayMethodID = 7;
					break;
				case CorePayMethod.Check:
					this.CorePayMethod = CorePayMethod.Check;
					this.PayMethod = "Check";
					this.PayMethodID = 8;
					break;
				case CorePayMethod.Draft:
					this.CorePayMethod = CorePayMethod.Draft;
					this.PayMethod = "Draft";
					this.PayMethodID = 9;
					break;
				case CorePayMethod.OnlineCreditCard:
					this.CorePayMethod = CorePayMethod.OnlineCreditCard;
					this.PayMethod = "Online-Credit Card";
					this.PayMethodID = 10;
					break;
				case CorePayMethod.OnlineCheck:
					this.CorePayMethod = CorePayMethod.OnlineCheck;
					this.PayMethod = "Online-Check";
					this.PayMethodID = 11;
					break;
				case CorePayMethod.OnlineCommunityManager:
					this.CorePayMethod = CorePayMethod.OnlineCommunityManager;
					this.PayMethod = "Online Property Manager";
					this.PayMethodID = 12;
					break;
				case CorePayMethod.OnlineCash:
					this.CorePayMethod = CorePayMethod.OnlineCash;
					this.PayMethod = "Online-Cash";
					this.PayMethodID = 13;
					break;
				case CorePayMethod.ECheck:
					this.CorePayMethod = CorePayMethod.ECheck;
					this.PayMethod = "E-Check";
					this.PayMethodID = 14;
					break;
				case CorePayMethod.Multiple:
					this.CorePayMethod = CorePayMethod.Multiple;
					this.PayMethod = "Multiple";
					this.PayMethodID = 15;
					break;
				// None, and any value without its own case (such as an integer cast to the enum),
				// falls back to "None" with ID 0, so this constructor does not throw on an unknown
				// enum value.
				case CorePayMethod.None:
				default:
					this.CorePayMethod = CorePayMethod.None;
					this.PayMethod = "None";
					this.PayMethodID = 0;
					break;
			}
		}
	}
}
