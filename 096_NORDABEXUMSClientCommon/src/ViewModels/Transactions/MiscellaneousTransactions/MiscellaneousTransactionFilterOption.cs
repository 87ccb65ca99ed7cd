/*
 * Builds one selectable filter entry for each value of the MiscellaneousTransactionOption enum,
 * with its integer value as Id, its description text, and the value itself in FilterOptionType.
 * The wizard constructor calls GetOptions once to fill FilterOptions.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Wizards;
using NORDABEX.UMS.Shared.Models.Common.Limits;

namespace NORDABEX.UMS.Client.Common.ViewModels.Transactions.MiscellaneousTransactions
{
    public class MiscellaneousTransactionFilterOption
    {
        public int Id { get; set; }
        public string Description { get; set; }
        public MiscellaneousTransactionOption FilterOptionType { get; set; }

        public static IEnumerable<MiscellaneousTransactionFilterOption> GetOptions()
        {
            // Each call returns a new array of option objects; an enum member whose underlying
            // value is 2, for example, gives an entry with Id 2.
            return Enum.GetValues(typeof(MiscellaneousTransactionOption))
                .Cast<MiscellaneousTransactionOption>()
                .Select(enumValue =>
                    new MiscellaneousTransactionFilterOption()
                    {
                        Id = (int)enumValue,
                        Description = enumValue.GetDescription(),
                        FilterOptionType = enumValue
                    }).ToArray();
        }
    }
}
