/*
 * Wraps a constant entry as a selectable, named item for the list of customer groups that a draft
 * can include. The item's ID is parsed once from the entry's value, and its display name is read
 * from the entry's name on each access.
 */
using NORDABEX.UMS.Client.ViewModels.Common;
using NORDABEX.UMS.Client.ViewModels.Interfaces;
using NORDABEX.UMS.Shared.Models.Common;

namespace NORDABEX.UMS.Client.ViewModels.Wizards.ImportPayments
{
	public class CustomerToIncludeInfo : NORDABEXConstantEntryViewModel, ISelectable, IDisplayName
    {
        /// <summary>
        /// Selection flag read and written through IsSelected; it starts false unless the creator
        /// sets it.
        /// </summary>
        private bool _IsSelected;

        private readonly int _ID;

        /// <summary>
        /// Represents Constant ID
        /// </summary>
        public int ID
        {
            get { return _ID; }
        }

        public CustomerToIncludeInfo(NORDABEXConstantEntry NORDABEXConstantEntry)
            : base(NORDABEXConstantEntry)
        {
            // TryParse leaves _ID at 0 when CONST_VAL is null or not an integer, so "12" gives 12
            // and "abc" gives 0.
            int.TryParse(NORDABEXConstantEntry.CONST_VAL, out _ID);
        }

        #region ISelectable Members

        public bool IsSelected
        {
            get { return _IsSelected; }
            set
            {
                if (_IsSelected != value)
                {
                    _IsSelected = value;
                }
            }
        }

        #endregion

        #region IDisplayName Members

        public string DisplayName
        {
            // Read from the wrapped model on each call, so it follows later changes to CONST_NAME.
            get { return Model.CONST_NAME; }
        }

        #endregion
    }
}
