/*
 * Event data that carries one Payment, fixed at construction and exposed read-only.
 */
using NORDABEX.UMS.Shared.Models;
using System;

namespace NORDABEX.UMS.Client.Common.ViewModels.Payments
{
    public class PaymentEventArgs : EventArgs
    {
        private readonly Payment _Payment;
        public Payment Payment { get { return _Payment; } }

        public PaymentEventArgs(Payment Payment)
        {
            _Payment = Payment;
        }
    }
}
