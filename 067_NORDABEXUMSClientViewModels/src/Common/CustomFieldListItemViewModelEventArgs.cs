/*
 * Event data that carries one custom-field list item view model. The constructor stores the
 * argument as given, including null.
 */
using System;

namespace NORDABEX.UMS.Client.ViewModels.Common {
    public class CustomFieldListItemViewModelEventArgs : EventArgs {
        #region Private Fields
        private readonly CustomFieldListItemViewModel _vm;
        #endregion Private Fields
        #region Read-Only Properties
        public CustomFieldListItemViewModel CustomFieldListItemViewModel {
            get {
                return _vm;
            }
        }
        #endregion Read-Only Properties
        public CustomFieldListItemViewModelEventArgs(CustomFieldListItemViewModel arg) {
            _vm = arg;
        }
    }
}
