/*
 * Wraps a constant entry whose CONST_VAL holds the numeric value of a recurring association type.
 */
using NORDABEX.UMS.Client.ViewModels.Common;
using NORDABEX.UMS.Client.ViewModels.Interfaces;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Common;
using NORDABEX.UMS.Client.ViewModels.Common.Information;

namespace NORDABEX.UMS.Client.ViewModels.Customers
{
    public class RecurringAssociationTypeViewModel : NORDABEXConstantEntryViewModel
    {
        #region Model Properties

        public ControlEnumerations.RecurringAssociationType RecurringAssociationType 
        { 
            get
            {
                int i;
                // Parsed on every read: CONST_VAL "2" casts to enum value 2 even if no member has
                // that value, while null or non-numeric text gives Undefined.
                return int.TryParse(CONST_VAL, out i) ? (ControlEnumerations.RecurringAssociationType)i : ControlEnumerations.RecurringAssociationType.Undefined;
            }
        }

        #endregion /*Model Properties*/

        #region Functions

        public RecurringAssociationTypeViewModel(NORDABEXConstantEntry entry)
            : base(entry)
        {
        }

        #endregion /*Functions*/
    }
}
