using System;

namespace Nordabex.Ums.Integration.Api.Shared.Models
{
    /// <summary>
    /// Plain result of a payment reversal: payment ID, success flag, error text and nullable
    /// reversal date. It carries no serialization attributes, unlike the other models here.
    /// </summary>
    public class PaymentReversalResult
    {
        public long PayMasterID { get; set; }

        public bool Success { get; set; }

        public string ErrorMessage { get; set; }

        public DateTime? ReversalDate { get; set; }
    }
}
