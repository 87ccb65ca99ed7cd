/*
 * Event data that carries one unposted payment view model to handlers; the payment is stored once
 * in a readonly field and exposed read-only.
 */
using System;

namespace NORDABEX.UMS.Client.ViewModels.Payments
{
	public class UnpostedPaymentEventArgs : EventArgs
	{
		#region Properties
		#region UnpostedPayment
		readonly UnpostedPaymentViewModel _UnpostedPayment;
		public UnpostedPaymentViewModel UnpostedPayment { get { return _UnpostedPayment; } }
		#endregion
		#endregion

		#region Constructor
		public UnpostedPaymentEventArgs(UnpostedPaymentViewModel UnpostedPayment)
		{
			this._UnpostedPayment = UnpostedPayment;
		}
		#endregion
	}
}
