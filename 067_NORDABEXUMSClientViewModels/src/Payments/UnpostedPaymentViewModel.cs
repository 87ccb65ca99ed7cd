/*
 * Read-only view of an unposted payment for listing, with its batch number and the users assigned
 * to its batch.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Payments;

namespace NORDABEX.UMS.Client.ViewModels.Payments
{
	public class UnpostedPaymentViewModel : ViewModelBase<UnpostedPayment>
	{
		#region Properties
		#region PayMethod
		public String PayMethod { get { return Model.PayMethod; } }
		#endregion

		#region PaymentDate
		public DateTime PaymentDate { get { return Model.PaymentDate; } }
		#endregion

		#region Amount
		public Decimal Amount { get { return Model.Amount; } }
		#endregion

		#region AmountTendered
		public Decimal AmountTendered { get { return Model.AmountTendered; } }
		#endregion

		#region DateCreated
		public DateTime DateCreated { get { return Model.DateCreated; } }
		#endregion

		#region ReceiptNo
		public String ReceiptNo { get { return Model.ReceiptNo; } }
		#endregion

		#region AssignedUserIDs
		/// <summary>
		/// A deferred query over the batch's users that runs again on each enumeration, so it
		/// reflects later changes to AssignedUsers.
		/// </summary>
		public IEnumerable<Int32> AssignedUserIDs { get { return Model.Batch.AssignedUsers.Select(o => o.UserIDNo); } }
		#endregion

		#region BatchNumber
		public String BatchNumber
		{
			get
			{
				// A batch ID of zero or less shows as an empty string instead of the batch number.
				if (Model.Batch.BatchID <= 0)
					return String.Empty;

				return Model.Batch.BatchNo;
			}
		}
		#endregion

		#region IsEditable
		public Boolean IsEditable { get { return this.Model.IsEditable; } }
		#endregion

		#endregion

		public UnpostedPaymentViewModel(UnpostedPayment UnpostedPayment)
			: base(UnpostedPayment)
		{
			// Fills in an empty batch and an empty user list on the passed-in model itself, so
			// AssignedUserIDs and BatchNumber can read through Batch without null checks.
			if (Model.Batch == null)
				Model.Batch = new Batch();

			if (Model.Batch.AssignedUsers == null)
				Model.Batch.AssignedUsers = new ModelCollection<User>();
		}

		public Boolean IsAssignedUser(Int32 UserIDNo)
		{
			// Scans the assigned user IDs one by one until it finds a match.
			return AssignedUserIDs.Contains(UserIDNo);
		}
	}
}
