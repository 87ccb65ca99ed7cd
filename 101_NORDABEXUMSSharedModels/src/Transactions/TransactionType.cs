namespace NORDABEX.UMS.Shared.Models.Transactions
{
    /// <summary>
    /// These numbers run from 1 to 49 with no gaps and no member for zero, so zero, the default for
    /// an unset field, names no transaction type. There are no data contract attributes. New types
    /// should be numbered 50 and up so that existing numbers keep their meaning.
    /// </summary>
    public enum TransactionType
    {
        Adjustment = 1,
        Rate = 2,
        Tax = 3,
        Discount = 4,
        Delinquency = 5,
        MiscChrg = 6,
        WorkOrderFee = 7,
        TaxLien = 8,
        DepositChrg = 9,
        NSFFee = 10,
        Payment = 11,
        DepositApplied = 12,
        DepositInterestApplied = 13,
        /// <summary>
        /// PaymentReversal, ContractReversal, PaymentDiscountReversal and TransactionReversal are
        /// each their own type, separate from the ReversalTypes enum.
        /// </summary>
        PaymentReversal = 14,
        WriteOff = 15,
        Collections = 16,
        DepositRefund = 17,
        InterestRefund = 18,
        Refund = 19,
        ServiceOpenCredit = 20,
        OpenCredit = 21,
        ReinstateDebt = 22,
        DepositInterest = 23,
        DepositAdjustment = 24,
        DepositPayment = 25,
        DepositPaymentReversal = 26,
        Contract = 27,
        ContractPrincipal = 28,
        ContractInterest = 29,
        ContractPayment = 30,
        ContractTransfer = 31,
        LienWriteOff = 32,
        ReconciliationChrg = 33,
        OpenApplied = 34,
        OpenPayment = 35,
        CollectionWriteOff = 36,
        DepositConsumed = 37,
        DepositInterestConsumed = 38,
        VoidContract = 39,
        ReinstateChrg = 40,
        Transfer = 41,
        ServiceFee = 42,
        OnlineFinalBillFee = 43,
        BillingAdjustment = 44,
        Rebate = 45,
        ContractReversal = 46,
        PaymentDiscountReversal = 47,
        DeferredCharge = 48,
        TransactionReversal = 49,
        // The transactions wizard's kinds (reversal, NSF) name these; nothing here gives them a number.
        Reversal = 50,
        DOR_Reversal = 51,
        NSF = 52,
        NonSufficientFundsFeeAdjustment = 53,
        // The reversal screens' related types (deposit returned, diversion account payment).
        DepositReturned = 54,
        DiversionAccountPayment = 55,
        // The miscellaneous transaction wizard posts its charges and credits as the misc charge type.
        MiscellaneousTransaction = MiscChrg
    }
}
