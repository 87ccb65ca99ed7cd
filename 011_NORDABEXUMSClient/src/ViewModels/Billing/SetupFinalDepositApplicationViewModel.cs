/*
 * Keeps a list of final deposit application view models and one selected item, and forwards change
 * tracking, validation toggling, change reset and property notification from this parent to every
 * item in the list. Error state is collected from the items but skips the selected item when that
 * item can transfer. The selected item's deposit master supplies the customer and location IDs,
 * which are 0 when nothing is selected.
 */
using NORDABEX.UMS.Client.ViewModels.Attributes.DataAnnotations;
using static NORDABEX.UMS.FWK.UI.ControlEnumerations;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Billing;
using System;
using System.Collections.Generic;
using System.Linq;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;

namespace NORDABEX.UMS.Client.ViewModels.Billing {
    [Serializable()]
    public class SetupFinalDepositApplicationViewModel : ViewModelBase {
        private FinalDepositApplicationViewModelCollection _list;
        private FinalDepositApplicationViewModel _selectedItem;

        public SetupFinalDepositApplicationViewModel(FinalDepositApplicationViewModelCollection list) {
            _list = list;
        }

        public SetupFinalDepositApplicationViewModel(IEnumerable<FinalDepositApplicationViewModel> list)
            : this(new FinalDepositApplicationViewModelCollection(list)) {
        }

        public FinalDepositApplicationViewModelCollection FinalDepositApplications {
            get {
                // A null list, for example one passed to the constructor, is replaced lazily by an
                // empty collection, so the members below can enumerate without a null check.
                if (_list == null) _list = new FinalDepositApplicationViewModelCollection(new FinalDepositApplicationViewModel[0]);
                return _list;
            }
        }

        public FinalDepositApplicationViewModel SelectedItem {
            get { return _selectedItem; }
            set {
                if (_selectedItem != value)
                    _selectedItem = value;

                // Notifications are raised even when the same item is assigned again; HasErrors is
                // raised too because its result depends on which item is selected.
                OnPropertyChanged(() => this.SelectedItem);
                OnPropertyChanged(() => this.HasErrors);
            }
        }

        public int SelectedDepositCustomerID {
            get {
                if (SelectedItem == null) return 0;
                return SelectedItem.Model.DepositMaster.CustomerID;
            }
        }

        public int SelectedDepositLocationID {
            get {
                if (SelectedItem == null) return 0;
                return SelectedItem.Model.DepositMaster.LocationID;
            }
        }

        public override bool HasErrors {
            get {
                // Each item's errors count except the selected item's when it CanTransfer.
                // Example: with three items where the selected one has errors but CanTransfer is
                // true and the other two are clean, the result is false unless base.HasErrors is
                // true.
                return base.HasErrors || FinalDepositApplications.Any(p => (SelectedItem != null && SelectedItem.CanTransfer && p == SelectedItem) ? false : p.HasErrors);
            }
        }

        public override bool HasChanges {
            get {
                if (base.HasChanges) return true;
                return FinalDepositApplications.Any(p => p.HasChanges);
            }
        }

        public override bool IsDataAnnotationValidationEnabled {
            get { return base.IsDataAnnotationValidationEnabled; }
            set {
                base.IsDataAnnotationValidationEnabled = value;
                // Pushes the flag into every item so that the items validate in step with the
                // parent.
                FinalDepositApplications.Do(p => p.IsDataAnnotationValidationEnabled = value);
            }
        }

        public override void ResetHasChanges() {
            base.ResetHasChanges();
            FinalDepositApplications.Do(p => p.ResetHasChanges());
        }

        public override void NotifyAllPropertiesChanged() {
            base.NotifyAllPropertiesChanged();
            FinalDepositApplications.Do(p => p.NotifyAllPropertiesChanged());
        }
    }
}
