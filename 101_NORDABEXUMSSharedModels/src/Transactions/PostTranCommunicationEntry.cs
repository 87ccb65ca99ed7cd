/*
 * Extends an account posting entry with what is needed to notify a customer or contact about a
 * statement: email and phone numbers, per-channel opt-in flags for customer and contact, statement
 * ID and date, e-bill type settings, due date and total due. The shorter constructor passes its
 * call on to the full one with a new empty transaction list. The full one sends the IDs and list
 * to the base constructor and copies the other arguments into properties. An extension method then
 * maps an entry to a BroadcastDetail.
 */
using System;
using System.Collections.Generic;
using NORDABEX.UMS.Shared.Models.AMS;
using NORDABEX.UMS.Shared.Models.Common.Limits;

namespace NORDABEX.UMS.Shared.Models.Transactions
{
	public class PostTranCommunicationEntry : PostTranAccountEntry
    {
		public string EmailAdrs { get; set; }

		public string PhoneNumber { get; set; }

		public string SMSPhoneNumber { get; set; }

		public bool IsEmailBill { get; set; }

		public bool IsSmsBill { get; set; }

		public bool IsRoboCallBill { get; set; }

		public bool IsContactEmailBill { get; set; }

		public bool IsContactSmsBill { get; set; }

		public bool IsContactRoboCallBill { get; set; }

		public long StatementID { get; set; }

		public DateTime StatementDate { get; set; }

		public int EbillTypeID { get; set; }

		public int EbillPasswordTypeID { get; set; }

		public string EbillPasswordType { get; set; }

		/// <summary>
		/// The constructor always sets this to false, so a contact entry must be marked after it is
		/// built.
		/// </summary>
		public bool IsContact {
			get; 
			set; 
		}

		public DateTime DueDate {
			get; set;
		}

		public decimal TotalDue {
			get; set;
		}

		/// <summary>
		/// Neither constructor sets this, so it stays null until assigned.
		/// </summary>
		public string ContactList
		{
			get;
			set;
		}

		public bool CustomerCommunication {get; set;}
		public bool ContactCommunication {get; set;}

		/// <summary>
		/// Takes the same arguments as the full constructor except the transaction list, which it
		/// supplies as a new empty list. In the full overload that list sits before dueDate, so the
		/// argument order differs between the two.
		/// </summary>
		public PostTranCommunicationEntry(int customerID,
			int locationID, int propertyID,
			string emailAdrs, string phoneNumber, string smsPhoneNumber,
			bool isEmailBill, bool isSmsBill, 
			bool isRoboCallBill, 
			bool isContactEmailBill, 
			bool isContactSmsBill, 
			bool isContactRoboCallBill, 
			int EbillTypeID, 
			int EbillPasswordTypeID, 
			string EbillPasswordType, 
			long statementId,
			DateTime statementDate,
			DateTime dueDate,
			decimal totalDue,
			bool customerCommunication, bool contactCommunication)
			: this(customerID, locationID, propertyID, 
				emailAdrs, phoneNumber, smsPhoneNumber, 
				isEmailBill, isSmsBill, isRoboCallBill, 
				isContactEmailBill, isContactSmsBill, 
				isContactRoboCallBill, 
				EbillTypeID, EbillPasswordTypeID, EbillPasswordType, 
				statementId, statementDate, 
				new List<PostTransactionEntry>(),
				dueDate, totalDue, customerCommunication, contactCommunication)
		{
		}

		public PostTranCommunicationEntry(int customerID,
			int locationID, int propertyID,
			string emailAdrs, string phoneNumber, string smsPhoneNumber,
			bool isEmailBill, bool isSmsBill, 
			bool isRoboCallBill, 
			bool isContactEmailBill, 
			bool isContactSmsBill, 
			bool isContactRoboCallBill, 
			int EbillTypeID, 
			int EbillPasswordTypeID, 
			string EbillPasswordType, 
			long statementId,
			DateTime statementDate,
			List<PostTransactionEntry> tranList,
			DateTime dueDate,
			decimal totalDue,
			bool customerCommunication, bool contactCommunication)
			: base(customerID, locationID, propertyID, tranList)
		{
			EmailAdrs = emailAdrs;
			PhoneNumber = phoneNumber;
			SMSPhoneNumber = smsPhoneNumber;						
			IsEmailBill = isEmailBill;
			IsSmsBill = isSmsBill;
			IsRoboCallBill = isRoboCallBill;
			IsContactEmailBill = isContactEmailBill;
			IsContactSmsBill = isContactSmsBill;
			IsContactRoboCallBill = isContactRoboCallBill;
			StatementID = statementId;
			StatementDate = statementDate;
			// These parameters share their properties' names, so "this." is needed. Without it,
			// each parameter would be assigned to itself and the property would stay 0 or null.
			this.EbillTypeID = EbillTypeID;
			this.EbillPasswordTypeID = EbillPasswordTypeID;
			this.EbillPasswordType = EbillPasswordType;
			IsContact = false;
			DueDate = dueDate;
			TotalDue = totalDue;

			CustomerCommunication = customerCommunication;
			ContactCommunication = contactCommunication;
		}
	}

	public static class PostTranCommunicationEntryEx
	{
		/// <summary>
		/// Copies customer, location, address, company and billing values into a new
		/// BroadcastDetail. Every path it reads must be non-null: Account.Customer,
		/// Account.Location, its Address, Account.Company, AccountNo and LocationNo. Otherwise a
		/// NullReferenceException is thrown. So the Account has to be filled in beyond the IDs the
		/// constructor sets.
		/// </summary>
		public static BroadcastDetail ToBroadcastDetail(this PostTranCommunicationEntry entry)
		{
			var rc = new BroadcastDetail();
			// TrimStart strips leading zeros, so "000123" becomes "123" and "0000" becomes an
			// empty string.
			rc.AccountNumber = entry.Account.Customer.AccountNo.TrimStart(new char[]{'0'});
			rc.LocationNumber = entry.Account.Location.LocationNo.TrimStart(new char[]{'0'});
			rc.FirstName = entry.Account.Customer.PersonFName;
			rc.LastName = entry.Account.Customer.PersonLName;
			rc.StreetNumber = entry.Account.Location.Address.StreetNo;
			rc.StreetName = entry.Account.Location.Address.StreetName;
			rc.LocationAddress = entry.Account.Location.Address.Address1;
			rc.UnitNumber = entry.Account.Location.Address.UnitNo;
			rc.EmailAddress = entry.EmailAdrs;
			rc.CompanyName = entry.Account.Company.CompanyName;
			rc.CompanyID = entry.Account.CompanyID;
			rc.PhoneNumber = entry.PhoneNumber;
			rc.SMSPhoneNumber = entry.SMSPhoneNumber;
			rc.DueBeforeDate = entry.DueDate;
			rc.StatementAmountDue = entry.TotalDue;
			return rc;
		}
	}
}
