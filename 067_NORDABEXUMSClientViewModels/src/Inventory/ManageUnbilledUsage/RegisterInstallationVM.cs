/*
 * Keeps the editable fields of one register installation together with a mixed collection of child
 * view models, and makes the children count toward the parent's state. AllItems holds
 * RegisterReadVM and UnbilledUsageVM objects side by side, and the RegisterReads and
 * UnbilledUsages properties filter it by type. HasChanges, ResetHasChanges and IsValid each
 * combine the parent's base result with every child, and any change inside the collection
 * re-announces HasChanges. Setting IsDataAnnotationValidationEnabled pushes the flag down to each
 * child. Dials plus Decimals give the Precision that RegisterReadVM checks readings against.
 */
using NORDABEX.UMS.Client.ViewModels.Attributes.DataAnnotations;
using NORDABEX.UMS.Client.ViewModels.Collections;
using static NORDABEX.UMS.FWK.UI.ControlEnumerations;
using NORDABEX.UMS.Shared.Models.Inventory.ManageUnbilledUsage;
using System;
using System.Collections.Generic;
using System.Linq;

namespace NORDABEX.UMS.Client.ViewModels.Inventory.ManageUnbilledUsage
{
    /// <summary>
    /// Each property setter compares the new value first and raises changing and changed
    /// notifications only when it differs, so assigning the same value is silent.
    /// </summary>
    public class RegisterInstallationVM : StatefulViewModelBase<RegisterInstallation, RegisterInstallationVM>
    {
        private int registerInstallationId;
        private int inventoryItemMeterRegisterId;
        private string readMeasurementTypeCode;
        private int installationId;
        private int inventoryItemId;
        private string serialNumber;
        private bool isActive;
        private byte dials;
        private byte decimals;
        private int installLocationID;
        private string installLocationNo;
        private bool isForeign;
        
        /// <summary>
        /// Holds child view models of more than one type; it must be non-null for HasChanges,
        /// ResetHasChanges, IsValid and the typed filters, which enumerate it without a null check.
        /// </summary>
        private DeepObservableCollection<ViewModelBase> allItems;

        public RegisterInstallationVM()
        {
            // Assigned through the property rather than the field so the CollectionOrItemChanged
            // handler is attached from the start.
            this.AllItems = new DeepObservableCollection<ViewModelBase>();
        }

        public int RegisterInstallationId
        {
            get
            {
                return this.registerInstallationId;
            }
            set
            {
                if (this.registerInstallationId != value)
                {
                    OnPropertyChanging(() => this.RegisterInstallationId);
                    this.registerInstallationId = value;
                    OnPropertyChanged(() => this.RegisterInstallationId);
                }
            }
        }

        public int InventoryItemMeterRegisterId
        {
            get
            {
                return this.inventoryItemMeterRegisterId;
            }
            set
            {
                if (this.inventoryItemMeterRegisterId != value)
                {
                    OnPropertyChanging(() => this.InventoryItemMeterRegisterId);
                    this.inventoryItemMeterRegisterId = value;
                    OnPropertyChanged(() => this.InventoryItemMeterRegisterId);
                }
            }
        }

        public string ReadMeasurementTypeCode
        {
            get
            {
                return this.readMeasurementTypeCode;
            }
            set
            {
                if (this.readMeasurementTypeCode != value)
                {
                    OnPropertyChanging(() => this.ReadMeasurementTypeCode);
                    this.readMeasurementTypeCode = value;
                    OnPropertyChanged(() => this.ReadMeasurementTypeCode);
                }
            }
        }

        public int InstallationId
        {
            get
            {
                return this.installationId;
            }
            set
            {
                if (this.installationId != value)
                {
                    OnPropertyChanging(() => this.InstallationId);
                    this.installationId = value;
                    OnPropertyChanged(() => this.InstallationId);
                }
            }
        }

        public int InventoryItemId
        {
            get
            {
                return this.inventoryItemId;
            }
            set
            {
                if (this.inventoryItemId != value)
                {
                    OnPropertyChanging(() => this.InventoryItemId);
                    this.inventoryItemId = value;
                    OnPropertyChanged(() => this.InventoryItemId);
                }
            }
        }

        public string SerialNumber
        {
            get
            {
                return this.serialNumber;
            }
            set
            {
                if (this.serialNumber != value)
                {
                    OnPropertyChanging(() => this.SerialNumber);
                    this.serialNumber = value;
                    OnPropertyChanged(() => this.SerialNumber);
                }
            }
        }

        public bool IsActive
        {
            get
            {
                return this.isActive;
            }
            set
            {
                if (this.isActive != value)
                {
                    // ExtraText is derived from IsActive, so its notifications wrap this
                    // property's: its changing notification comes before and its changed
                    // notification after, giving listeners a nested pair.
                    OnPropertyChanging(() => this.ExtraText);
                    OnPropertyChanging(() => this.IsActive);
                    this.isActive = value;
                    OnPropertyChanged(() => this.IsActive);
                    OnPropertyChanged(() => this.ExtraText);
                }
            }
        }

        public byte Dials
        {
            get
            {
                return this.dials;
            }
            set
            {
                if (this.dials != value)
                {
                    // Precision is the sum of Dials and Decimals, so changing either one also
                    // announces Precision around its own notifications.
                    OnPropertyChanging(() => this.Precision);
                    OnPropertyChanging(() => this.Dials);
                    this.dials = value;
                    OnPropertyChanged(() => this.Dials);
                    OnPropertyChanged(() => this.Precision);
                }
            }
        }

        public byte Decimals
        {
            get
            {
                return this.decimals;
            }
            set
            {
                if (this.decimals != value)
                {
                    OnPropertyChanging(() => this.Precision);
                    OnPropertyChanging(() => this.Decimals);
                    this.decimals = value;
                    OnPropertyChanged(() => this.Decimals);
                    OnPropertyChanged(() => this.Precision);
                }
            }
        }

        public int InstallLocationID
        {
            get
            {
                return this.installLocationID;
            }
            set
            {
                if (this.installLocationID != value)
                {
                    OnPropertyChanging(() => this.InstallLocationID);
                    this.installLocationID = value;
                    OnPropertyChanged(() => this.InstallLocationID);
                }
            }
        }

        public string InstallLocationNo
        {
            get
            {
                return this.installLocationNo;
            }
            set
            {
                if (this.installLocationNo != value)
                {
                    OnPropertyChanging(() => this.InstallLocationNo);
                    this.installLocationNo = value;
                    OnPropertyChanged(() => this.InstallLocationNo);
                }
            }
        }
        public bool IsForeign
        {
            get
            {
                return this.isForeign;
            }
            set
            {
                if (this.isForeign != value)
                {
                    OnPropertyChanging(() => this.IsForeign);
                    this.isForeign = value;
                    OnPropertyChanged(() => this.IsForeign);
                }
            }
        }

        /// <summary>
        /// Summed as int, so two bytes cannot overflow (at most 255 + 255 = 510); for example 6
        /// dials and 2 decimals give 8, the largest total digit count RegisterReadVM.ReadingIsValid
        /// accepts.
        /// </summary>
        public int Precision
        {
            get
            {
                return this.Dials + this.Decimals;
            }
        }

        public string ExtraText
        {
            get
            {
                // Returns an empty string for an active installation and the label Removed for an
                // inactive one; it has no setter, so IsActive's setter announces it.
                if (this.IsActive)
                {
                    return String.Empty;
                }

                return "Removed";
            }
        }

        /// <summary>
        /// Replacing the collection moves the change handler from the old instance to the new one,
        /// with the property notifications raised between the detach and the attach.
        /// </summary>
        public DeepObservableCollection<ViewModelBase> AllItems
        {
            get
            {
                return this.allItems;
            }
            set
            {
                if (this.allItems != value)
                {
                    // The handler is removed from the outgoing collection so a replaced collection
                    // no longer re-raises HasChanges on this object.
                    if (this.allItems != null)
                    {
                        this.allItems.CollectionOrItemChanged -= this.AllItems_CollectionOrItemChanged;
                    }

                    OnPropertyChanging(() => AllItems);

                    this.allItems = value;

                    OnPropertyChanged(() => AllItems);

                    // A null collection is stored without a handler; any non-null collection gets
                    // the handler after the change notification.
                    if (this.allItems != null)
                    {
                        this.allItems.CollectionOrItemChanged += this.AllItems_CollectionOrItemChanged;
                    }
                }
            }
        }

        /// <summary>
        /// Event fired when the overall collection or one of the items changed, we use it to fire HasChanges.
        /// </summary>
        /// <param name="sender">The source.</param>
        /// <param name="e">The event arguments.</param>
        private void AllItems_CollectionOrItemChanged(object sender, CollectionOrItemChangedEventArgs e)
        {
            //
            // If the collection changes, or a member of the collection changes then the
            // HasChanges for the overall definition is changed
            //
            OnPropertyChanged(() => this.HasChanges);
        }

        /// <summary>
        /// Both typed views are deferred OfType queries over AllItems, so each enumeration reflects
        /// the collection as it is at that moment and skips items of other types.
        /// </summary>
        public IEnumerable<RegisterReadVM> RegisterReads
        {
            get { return AllItems.OfType<RegisterReadVM>(); }
        }

        public IEnumerable<UnbilledUsageVM> UnbilledUsages
        {
            get { return AllItems.OfType<UnbilledUsageVM>(); }
        }
        
        public override bool HasChanges
        {
            get
            {
                // True when the parent's own tracked state changed or when any child reports
                // changes; with an empty collection only the base result counts.
                return base.HasChanges || AllItems.Any(x => x.HasChanges);
            }
        }

        public override void ResetHasChanges()
        {
            // Clears the parent and then each child in AllItems, matching the two sources that
            // HasChanges combines.
            base.ResetHasChanges();
            foreach (var childItem in AllItems)
            {
                childItem.ResetHasChanges();
            }
        }

        public override bool IsDataAnnotationValidationEnabled
        {
            get
            {
                return base.IsDataAnnotationValidationEnabled;
            }
            set
            {
                //
                // Don't bash me for this code.
                // See the overview of INotifyDataErrorInfo (http://msdn.microsoft.com/en-us/library/system.componentmodel.inotifydataerrorinfo(v=vs.110).aspx)
                // It says the following:
                // "If an objects errors have been accessed, via a call to GetErrors or via the 
                // ErrorsChanged event, the object should not call ErrorsChanged unless it is putting
                // new errors in the object; all property change notifications must still be sent 
                // for the property that has changed."

                using (DeferUpdate())
                {
                    // The parent's own flag is set first, inside its own DeferUpdate scope, before
                    // any child is touched.
                    base.IsDataAnnotationValidationEnabled = value;
                }

                //
                // Nothing will be fired if the value is the same.
                //
                foreach (ViewModelBase viewModel in this.AllItems)
                {
                    // Every child receives the same flag, so a child's IsValid follows the
                    // parent's switch; NotifyAllPropertiesChanged then makes bindings re-read each
                    // child property within that child's deferred scope.
                    using (viewModel.DeferUpdate())
                    {
                        viewModel.IsDataAnnotationValidationEnabled = value;
                        viewModel.NotifyAllPropertiesChanged();
                    }
                }
            }
        }

        /// <summary>
        /// Overall validation for the ViewModel that we will use in 
        /// our save logic (if it fails, we will highlight a message).  We
        /// also use for view.
        /// </summary>
        public override bool IsValid
        {
            get
            {
                // With validation disabled the whole tree counts as valid without checking any
                // child. Otherwise the base result must hold, and All requires every child to be
                // valid, which is true for an empty collection. A RegisterReadVM child judges its
                // reading against the Dials and Decimals of the RegisterInstallationVM it
                // references.
                if (!this.IsDataAnnotationValidationEnabled)
                {
                    return true;
                }

                //
                // For the overall validation we want things to quick exit.
                //
                return (base.IsValid && this.IsDataAnnotationValidationEnabled) &&
                    this.AllItems.All(x => x.IsValid);
            }
        }
    }
}
