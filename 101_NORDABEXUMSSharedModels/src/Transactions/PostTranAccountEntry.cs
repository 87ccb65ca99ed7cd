/*
 * Groups the transactions to post under one account, identified by customer, location and property
 * IDs, together with an XML payload and a posting-error flag. Each shorter constructor passes its
 * call on to the four-argument one, adding an empty list or a property ID of 0.
 */
using System.Xml;
using NORDABEX.UMS.Shared.Models.Common.Limits;
using System.Collections.Generic;

namespace NORDABEX.UMS.Shared.Models.Transactions
{
	public class PostTranAccountEntry
	{
		public Account Account { get; private set; }

		public int CustomerID
		{
			get
			{
				// These ID getters read through Account. PropertyID also needs
				// Account.Location.Property to be non-null, and the constructor sets it.
				return Account.CustomerID;
			}
		}

		public int LocationID
		{
			get
			{
				return Account.LocationID;
			}
		}

		public int PropertyID
		{
			get
			{
                return Account.Location.Property.PropertyID;
			}
		}

		public string Xml { get; set; }

		public List<PostTransactionEntry> Transactions { get; private set; }

		public bool HasPostingError { get; set; }

		public PostTranAccountEntry(int customerID, int locationID) : this(customerID, locationID, new List<PostTransactionEntry>())
		{
			
		}
         
        public PostTranAccountEntry(int customerID, int locationID, int propertyID) : this(customerID, locationID, propertyID, new List<PostTransactionEntry>())
        {
            
        }

        public PostTranAccountEntry(int customerID, int locationID, List<PostTransactionEntry> tranList) : this(customerID, locationID, 0, tranList)
		{
			
		}

        public PostTranAccountEntry(int customerID, int locationID, int propertyID, List<PostTransactionEntry> tranList)
		{
			Account = new Account();
			Account.CustomerID = customerID;
			Account.LocationID = locationID;
            // This dereferences Account.Location, so it throws if a new Account has no Location.
            // Overloads that take no property ID store 0 here.
            Account.Location.Property = new Property { PropertyID = propertyID };

			// Keeps the caller's list instance, not a copy, so later changes to that list show up
			// here.
			Transactions = tranList;
		}
	}
}
