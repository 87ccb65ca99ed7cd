/*
 * Builds one selectable activity entry for each value of the MiscTranWizardType enum, carrying its
 * integer value, its description text and the value itself. The wizard constructor calls
 * GetOptions once to fill ActivityOptions.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using static NORDABEX.UMS.FWK.UI.ControlEnumerations;
namespace NORDABEX.UMS.Client.Common.ViewModels.Transactions.MiscellaneousTransactions
{
    public class MiscellaneousTransactionActivityOption
    {
        public int Id { get; set; }
        public string Description { get; set; }
        public MiscTranWizardType MiscTranWizardType { get; set; }

        public static IEnumerable<MiscellaneousTransactionActivityOption> GetOptions()
        {
            // ToArray builds the entries at call time, so enumerating the result again does not
            // create new option objects; Id is the enum's underlying integer.
            return Enum.GetValues(typeof (MiscTranWizardType))
                .Cast<MiscTranWizardType>()
                .Select(enumValue =>
                    new MiscellaneousTransactionActivityOption()
                    {
                        Id = (int) enumValue,
                        Description = enumValue.GetDescription(),
                        MiscTranWizardType = enumValue
                    }).ToArray();
        }
    }
}
