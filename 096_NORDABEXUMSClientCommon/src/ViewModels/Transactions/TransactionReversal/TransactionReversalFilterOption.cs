namespace NORDABEX.UMS.Client.Common.ViewModels.Transactions.TransactionReversal;

using System.Collections.Generic;
using NORDABEX.UMS.Shared.Models.Common.Limits;

/// <summary>
/// Provides an entry in the transaction reversal filter option list.
/// </summary>
public class TransactionReversalFilterOption
{
    /// <summary>Identifier.</summary>
    public int Id { get; set; }

    /// <summary>Human descriptivet title.</summary>
    public string Description { get; set; }

    /// <summary>Server-level option.</summary>
    public TransactionReversalOption ServerOption { get; set; }

    /// <summary>
    /// Provides a set of standard options.
    /// </summary>
    /// <returns>Item enumeration.</returns>
    public static IEnumerable<TransactionReversalFilterOption> GetOptions()
    {
        // A new list is built on every call, so callers may change it freely; Id 1 maps to the
        // session number option and Id 2 to the transaction master ID option.
        return new List<TransactionReversalFilterOption>
        {
            new() { Id = 1, Description = "Session No", ServerOption = TransactionReversalOption.BySessionNo },
            new() { Id = 2, Description = "Tranmaster ID", ServerOption = TransactionReversalOption.ByTranNo }
        };
    }
}
