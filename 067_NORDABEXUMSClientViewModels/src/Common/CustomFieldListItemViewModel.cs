/*
 * Wraps a single custom-field list item for editing, exposing its value, code and description with
 * annotation rules. Every setter writes straight into the wrapped item and always raises
 * notification.
 */
using System.ComponentModel.DataAnnotations;
using NORDABEX.UMS.Client.ViewModels.Attributes.DataAnnotations;
using NORDABEX.UMS.Shared.Models;

namespace NORDABEX.UMS.Client.ViewModels.Common {
    public class CustomFieldListItemViewModel : ViewModelBase {
        #region Private Fields
        /// <summary>
        /// The wrapped item itself, not a copy; edits go directly into it and Item returns it.
        /// </summary>
        private readonly CustomFieldListItem _customFieldListItemChanging;
        #endregion Private Fields
        #region Read-Only Properties
        public CustomFieldListItem Item {
            get {
                return _customFieldListItemChanging;
            }
        }
        #endregion Read-Only Properties

        #region public Properties
        /// <summary>
        /// Plain integer flag with no notification; nothing in this class reads it.
        /// </summary>
        public int IsDeleted {
            get;
            set;
        }
        #endregion public Properties

        /// <summary>
        /// Constructor wrapping the list item
        /// </summary>
        /// <param name="candidate"></param>
        public CustomFieldListItemViewModel(CustomFieldListItem candidate) {
            _customFieldListItemChanging = candidate;
        }

        /// <summary>
        /// The human-readable value, e.g. Yes
        /// </summary>
        [NordabexRequired("Value is required")]
        [StringLength(100, ErrorMessage = "Value is too long 100 character maximum.")]
        public string Value {
            get {
                return _customFieldListItemChanging.Value;
            }
            // No equality check here, so assigning the same text still raises PropertyChanged.
            set {
                _customFieldListItemChanging.Value = value;
                OnPropertyChanged(() => Value);
            }
        }

        /// <summary>
        /// The code value, e.g. 1
        /// </summary>
        [NordabexRequired("Code is required.")]
        [StringLength(6, ErrorMessage = "Code is too long 6 character maximum.")]
        public string Code {
            get {
                return _customFieldListItemChanging.Code;
            }
            set {
                _customFieldListItemChanging.Code = value;
                OnPropertyChanged(() => Code);
            }
        }

        [NordabexRequired("Description is required.")]
        [StringLength(100, ErrorMessage = "Description is too long 100 character maximum.")]
        public string Description {
            get {
                return _customFieldListItemChanging.Description;
            }
            set {
                _customFieldListItemChanging.Description = value;
                OnPropertyChanged(() => Description);
            }
        }

        /// <summary>
        /// True only when the item already has a positive ID. For example, an ID of 0 returns
        /// false.
        /// </summary>
        public bool ShouldBeDeleted() {
            return Item.CustomFieldListItemID > 0;
        }
    }
}
