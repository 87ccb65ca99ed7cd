/*
 * Wraps a constant entry and interprets its CONST_VAL text as a recurrence type. The text is
 * parsed into an integer ID, and that ID is converted to the RecurrenceType enum.
 */
using NORDABEX.UMS.Shared.Models.Common;
using NORDABEX.UMS.Client.ViewModels.Common;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.FWK.UI;

namespace NORDABEX.UMS.Client.Common.ViewModels.Information
{
    public class RecurrenceTypeViewModel : NORDABEXConstantEntryViewModel
    {
        public int RecurrenceTypeID
        {
            get
            {
                int _ID = 0;

                // Any text that does not parse as an integer yields 0. For example, "3" gives 3,
                // while "abc" or an empty string gives 0.
                if (int.TryParse(CONST_VAL, out _ID))
                    return _ID;
                else
                    return 0;
            }
        }

        public RecurrenceType RecurrenceType
        {
            get
            {
                // The enum is built from the parsed ID, so unparseable text is converted as 0.
                return Enums.ToEnum<RecurrenceType>(RecurrenceTypeID);
            }
        }

        /// <summary>
        /// Constructor with the underlying NORDABEXConstantEntry.
        /// </summary>
        public RecurrenceTypeViewModel(NORDABEXConstantEntry NORDABEXConstantEntry)
            : base( NORDABEXConstantEntry )
        {
        }
    }
}
