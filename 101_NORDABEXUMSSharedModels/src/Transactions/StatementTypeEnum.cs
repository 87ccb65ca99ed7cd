using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.Transactions
{
    /// <summary>
    /// Starts at 1, so zero, the default for an unset field, names no statement type.
    /// </summary>
    [Serializable]
    [DataContract]
    public enum StatementTypeEnum
    {
        [EnumMember] Bill = 1,
        [EnumMember] Miscellaneous = 2,
        // The NSF fee helper names the miscellaneous statement it creates InvoiceStatement.
        InvoiceStatement = Miscellaneous,
        // The statements TransferBalance and EditAMiscellaneousFee create beside their
        // transactions (both ask for a miscellaneous statement due date).
        CustomerStatement = Miscellaneous,
        AdHoc = Miscellaneous,
        // The miscellaneous statement the delinquency process posts and creates (it asks for a
        // miscellaneous statement due date too).
        StandardPrint = Miscellaneous
    }
}
