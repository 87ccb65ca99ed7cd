/*
 * Holds one inventory location for editing: its IDs, read sequence, coordinates, a note and a
 * collection of installation view models. Each setter raises PropertyChanging and PropertyChanged
 * only when the value actually differs. The empty-string path of Latitude and Longitude is the one
 * exception and always raises them. Coordinates are stored as nullable decimals but exposed as
 * strings, parsed on set and formatted on get. The installation collection's setter moves an
 * ItemChanged subscription, so a HasChanges or IsValid change in any installation is re-raised
 * here. The two summary strings are computed from active installations and their active children,
 * and bindings see new values only after RebuildInfoStrings runs.
 */
using NORDABEX.UMS.Client.ViewModels.Collections;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Inventory;
using System;
using System.Linq;
using System.Text;

namespace NORDABEX.UMS.Client.ViewModels.Inventory
{
    public class InventoryLocationViewModel : ViewModelBase
    {
        #region PrivateFields

        private int? inventoryLocationID;
        private int locationLocationID;
        private int readSequence;
        private decimal? longitude;
        private decimal? latitude;
        private string note;
        /// <summary>
        /// Backing field for Installations. It is replaced only through that property's setter,
        /// which keeps the ItemChanged subscription attached to whichever collection is current.
        /// </summary>
        private DeepObservableCollection<InstallationViewModel> itemInstallations;
        private bool isPendingDeletion;
        #endregion

        #region PublicProperties

        public int? InventoryLocationID
        {
            get { return this.inventoryLocationID; }
            set
            {
                if (this.inventoryLocationID != value)
                {
                    this.OnPropertyChanging(() => this.InventoryLocationID);
                    this.inventoryLocationID = value;
                    this.OnPropertyChanged(() => this.InventoryLocationID);
                }
            }
        }

        public int LocationLocationID
        {
            get { return this.locationLocationID; }
            set
            {
                if (this.locationLocationID != value)
                {
                    this.OnPropertyChanging(() => this.LocationLocationID);
                    this.locationLocationID = value;
                    this.OnPropertyChanged(() => this.LocationLocationID);
                }
            }
        }

        public int ReadSequence
        {
            get { return this.readSequence; }
            set
            {
                if (this.readSequence != value)
                {
                    this.OnPropertyChanging(() => this.ReadSequence);
                    this.readSequence = value;
                    this.OnPropertyChanged(() => this.ReadSequence);
                }
            }
        }

        public string Latitude
        {
            // The format always shows at least one decimal digit and at most sixteen, so 52
            // becomes "52.0" and 52.125 stays "52.125". A null latitude formats as an empty
            // string.
            get { return String.Format("{0:0.0###############}", this.latitude); }
            set
            {
                // A null or empty string clears the value and raises both notifications, even when
                // the latitude is already null.
                if (String.IsNullOrEmpty(value))
                {
                    this.OnPropertyChanging(() => this.Latitude);
                    this.latitude = null;
                    this.OnPropertyChanged(() => this.Latitude);
                    return;
                }

                // Convert.ToDecimal parses with the current culture and throws FormatException for
                // text that is not a number. The field then keeps its old value.
                var decimalValue = Convert.ToDecimal(value);
                if (this.latitude != decimalValue)
                {
                    this.OnPropertyChanging(() => this.Latitude);
                    this.latitude = decimalValue;
                    this.OnPropertyChanged(() => this.Latitude);
                }
            }
        }

        public string Longitude
        {
            get { return String.Format("{0:0.0###############}", this.longitude); }
            set
            {
                if (String.IsNullOrEmpty(value))
                {
                    this.OnPropertyChanging(() => this.Longitude);
                    this.longitude = null;
                    this.OnPropertyChanged(() => this.Longitude);
                    return;
                }

                // Same parsing as Latitude. An unparseable string throws before anything changes.
                var decimalValue = Convert.ToDecimal(value);
                if (this.longitude != decimalValue)
                {
                    this.OnPropertyChanging(() => this.Longitude);
                    this.longitude = decimalValue;
                    this.OnPropertyChanged(() => this.Longitude);
                }
            }
        }

        public string Note
        {
            get { return this.note; }
            set
            {
                if (this.note != value)
                {
                    this.OnPropertyChanging(() => this.Note);
                    this.note = value;
                    this.OnPropertyChanged(() => this.Note);
                }
            }
        }

        public DeepObservableCollection<InstallationViewModel> Installations
        {
            get { return this.itemInstallations; }
            private set
            {
                if (this.itemInstallations != value)
                {
                    // The handler is detached from the outgoing collection first, so that
                    // collection can no longer raise change notifications into this object.
                    if (this.itemInstallations != null)
                    {
                        this.itemInstallations.ItemChanged -= this.ItemInstallations_ItemChanged;
                    }

                    this.OnPropertyChanging(() => this.Installations);
                    this.itemInstallations = value;
                    this.OnPropertyChanged(() => this.Installations);

                    // Attaching after the change notification means every later item change in the
                    // new collection is forwarded by ItemInstallations_ItemChanged.
                    if (this.itemInstallations != null)
                    {
                        this.itemInstallations.ItemChanged += this.ItemInstallations_ItemChanged;
                    }
                }
            }
        }

        public byte[] RowVersion
        {
            get; set;
        }

        public override bool IsValid
        {
            get
            {
                // A location with no installation collection counts as invalid, and so does one in
                // which any installation is invalid. An empty collection passes.
                return base.IsValid && this.Installations != null && this.Installations.All(x => x.IsValid);
            }
        }

        public bool IsPendingDeletion
        {
            get { return this.isPendingDeletion; }
            set
            {
                if (this.isPendingDeletion != value)
                {
                    this.OnPropertyChanging(() => this.IsPendingDeletion);
                    this.isPendingDeletion = value;
                    this.OnPropertyChanged(() => this.IsPendingDeletion);
                }
            }
        }

        public string SerialNumbersString
        {
            get
            {
                StringBuilder sb = new StringBuilder();
                // Expects Installations to be set, because Where on a null source throws. The
                // order is each active installation's serial number followed by the serial numbers
                // of its active children.
                foreach (var installation in this.Installations.Where(x => x.IsActive))
                {
                    sb.AppendInComma(installation.SerialNumber);
                    // Children are visited only under active parents. An active child of an
                    // inactive installation is left out.
                    foreach (var childInstallation in installation.ChildInstallations.Where(x => x.IsActive))
                    {
                        sb.AppendInComma(childInstallation.SerialNumber);
                    }
                }

                return sb.ToString();
            }
        }

        public string ServiceTypesString
        {
            get
            {
                // The HashSet collapses duplicates, so three metered installations of one service
                // type yield that type once. Its enumeration order is not guaranteed to match
                // installation order.
                var serviceTypes = new System.Collections.Generic.HashSet<string>();
                foreach (var installation in this.Installations.Where(x=> x.IsActive))
                {
                    // Only metered installations and metered children contribute a service type.
                    // Unmetered ones are still walked for their children.
                    if (installation.IsMetered)
                    {
                        serviceTypes.Add(installation.ServiceType);
                    }

                    foreach (var childInstallation in installation.ChildInstallations.Where(x => x.IsActive))
                    {
                        if (childInstallation.IsMetered)
                        {
                            serviceTypes.Add(childInstallation.ServiceType);
                        }
                    }
                }

                StringBuilder sb = new StringBuilder();
                serviceTypes.ForEach(x => sb.AppendInComma(x));

                return sb.ToString();
            }
        }

        public bool HasActiveInstallations
        {
            get
            {
                // Like the summary strings, this needs a non-null Installations.
                return this.Installations.Any(x => x.IsActive);
            }
        }

        #endregion

        #region Public Methods
        public override string ToString()
        {
            // Returns the note as is, which may be null.
            return this.Note;
        }

        /// <summary>
        /// Neither summary string has a setter, so nothing else raises their change. Call this
        /// after installations or their serial numbers, metering or active flags change, so that
        /// bound views re-read them.
        /// </summary>
        public void RebuildInfoStrings()
        {
            this.OnPropertyChanged(() => this.SerialNumbersString);
            this.OnPropertyChanged(() => this.ServiceTypesString);
        }

        private void ItemInstallations_ItemChanged(object sender, CollectionItemChangedEventArgs e)
        {
            // Only HasChanges and IsValid are forwarded. The comparison uses this class's property
            // names, which match the names the installations raise.
            if (e.ChangedPropertyName == nameof(this.HasChanges))
            {
                this.OnPropertyChanged(() => this.HasChanges);
            }
            
            if (e.ChangedPropertyName == nameof(this.IsValid))
            {
                this.OnPropertyChanged(() => this.IsValid);
            }
        }
        #endregion

        #region Public Methods

        public InventoryLocation ToModel()
        {            
            return AutoMapper.Mapper.Map<InventoryLocationViewModel, InventoryLocation>(this);
        }

        public static InventoryLocationViewModel FromModel(InventoryLocation model)
        {
            var vm = AutoMapper.Mapper.Map<InventoryLocation, InventoryLocationViewModel>(model);

            // Mapping goes through the setters and so raises change notifications. Resetting
            // afterwards makes a freshly loaded view model start with no pending changes.
            vm.ResetHasChanges();
            return vm;
        }

        #endregion
    }
}
