using System;
using System.Collections.Generic;
using System.Linq;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.DataGrid;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Client.ViewModels.Collections;

namespace NORDABEX.UMS.Client.ViewModels.Admin
{
    [Serializable]
	public class CustomFieldDetailsViewModelCollection : DeepObservableCollection<CustomFieldDetailsViewModel>
	{
        #region Constructors

        public CustomFieldDetailsViewModelCollection(IEnumerable<CustomFieldDetailsViewModel> list)
            : base(list)
        {
        }

        public CustomFieldDetailsViewModelCollection(IEnumerable<CustomFieldDetails> list)
            : this(list.Select(p => new CustomFieldDetailsViewModel(p)))
        {
        }
        #endregion

        #region Method

        /// <summary>
        /// Add a new CustomField Details to the list and set its order.
        /// </summary>
        /// <param name="viewModel"></param>
        public void AddCustomFieldDetailsViewModel(CustomFieldDetailsViewModel viewModel)
        {
            int index = 0;
            if (this.Count > 0)
            {
                // New items go after the current largest display order, not after the count; with
                // orders 1, 2 and 5 the new item gets 6, and an empty list starts at 1.
                index = this.Max(m => m.CustomFieldDisplayOrder);
            }
            index++;
            viewModel.CustomFieldDisplayOrder = index;
            this.Add(viewModel);
        }

        /// <summary>
        /// Move up or down a CustomField Details on the list and change its order.
        /// </summary>
        /// <param name="item"></param>
        /// <param name="direction"></param>
        public void MoveCustomFieldDetailsViewModel(CustomFieldDetailsViewModel item, MoveDirection direction)
        {
            // An item that is not in the list gives index -1 and is not moved.
            int currentIndex = this.IndexOf(item);
            int newIndex = -1;

            if (direction == MoveDirection.Up)
                newIndex = currentIndex - 1;
            else if (direction == MoveDirection.Down)
                newIndex = currentIndex + 1;
            else
                return;

            // Moving past either end does nothing.
            if (currentIndex < 0 || newIndex < 0 || newIndex >= this.Count)
                return;

            //Swap Display Order
            int temp = this[currentIndex].CustomFieldDisplayOrder;
            // Display orders are swapped before the items are moved, so both the stored order and
            // the list position change together.
            this[currentIndex].CustomFieldDisplayOrder = this[newIndex].CustomFieldDisplayOrder;
            this[newIndex].CustomFieldDisplayOrder = temp;

            //Swap in collection
            this.Move(currentIndex, newIndex);

        }
        #endregion
    }

}
