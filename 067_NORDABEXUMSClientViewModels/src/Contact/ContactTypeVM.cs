/*
 * Wraps a ContactType model: most properties read and write straight to it, raising changing and
 * changed notifications around each real change. The class also holds a collection of default
 * communication-preference rows. For that collection it exposes a collection view grouped by
 * activity description, and it enables or disables the rows from UseDefault and two licensing
 * flags. HasChanges and ResetHasChanges cover both this object and those rows. Equality is by
 * ContactTypeID once both sides have a non-zero ID.
 */
using NORDABEX.UMS.Client.ViewModels.Collections;
using NORDABEX.UMS.Client.ViewModels.Common;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Shared.Models;
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Data;

namespace NORDABEX.UMS.Client.ViewModels.Contact
{
    /// <summary>
    /// ViewModel representing a ContactType model.
    /// </summary>
    public class ContactTypeVM : ViewModelBase
    {
        private DeepObservableCollection<ContactTypeDefaultCommPrefVM> defaultCommPrefs;

        /// <summary>
        /// Replaced whenever DefaultCommPrefs is assigned, and null when that collection is null.
        /// </summary>
        private ICollectionView defaultCommPrefsCollectionView;

        private ContactType contactType;

        public ContactTypeVM(ContactType type)
        {
            contactType = type;
        }

        /// <summary>
        /// Builds a new ContactType from the current values instead of returning the wrapped
        /// instance; ContactTypeEntity is not among the copied values.
        /// </summary>
        public ContactType ToModel()
        {
            return new ContactType()
            {
                ContactTypeID = this.ContactTypeID,
                Name = this.Name,
                IsSystem = this.IsSystem,
                UseDefault = this.UseDefault,
                RowVersion = this.RowVersion
            };
        }

        public int ContactTypeID
        {
            get { return contactType.ContactTypeID; }
            set
            {
                if (ContactTypeID != value)
                {
                    OnPropertyChanging(() => this.ContactTypeID);
                    contactType.ContactTypeID = value;
                    OnPropertyChanged(() => this.ContactTypeID);
                }
            }
        }

        public string Name
        {
            get { return contactType.Name; }
            set
            {
                if (Name != value)
                {
                    OnPropertyChanging(() => this.Name);
                    contactType.Name = value;
                    OnPropertyChanged(() => this.Name);
                }
            }
        }

        public bool IsSystem
        {
            get { return contactType.IsSystem; }
            set
            {
                if (IsSystem != value)
                {
                    OnPropertyChanging(() => this.IsSystem);
                    contactType.IsSystem = value;
                    OnPropertyChanged(() => this.IsSystem);
                }
            }
        }

        public bool UseDefault
        {
            get { return contactType.UseDefault; }
            set
            {
                if (UseDefault != value)
                {
                    OnPropertyChanging("UseDefault");
                    contactType.UseDefault = value;
                    OnPropertyChanged("UseDefault");
                    // Called after the model is updated, so the rows are recomputed from the new
                    // UseDefault value.
                    EnableDisableCommPref();
                }
            }
        }

        public ContactTypeEntity ContactTypeEntity
        {
            get { return contactType.ContactTypeEntity; }
            set
            {
                if (ContactTypeEntity != value)
                {
                    OnPropertyChanging(() => this.ContactTypeEntity);
                    contactType.ContactTypeEntity = value;
                    OnPropertyChanged(() => this.ContactTypeEntity);
                }
            }
        }

        public DeepObservableCollection<ContactTypeDefaultCommPrefVM> DefaultCommPrefs
        {
            get { return defaultCommPrefs; }
            set
            {
                // Compares by reference, so assigning the same collection again raises nothing and
                // leaves the view as it is.
                if (DefaultCommPrefs != value)
                {
                    OnPropertyChanging(() => this.DefaultCommPrefs);
                    defaultCommPrefs = value;
                    OnPropertyChanged(() => this.DefaultCommPrefs);
                    if (defaultCommPrefs != null)
                    {
                        // The view is grouped by a property path through each row's
                        // CommunicationPreferenceActivity, so rows sharing an activity description
                        // appear under one group.
                        ICollectionView cv = CollectionViewSource.GetDefaultView(defaultCommPrefs);
                        cv.GroupDescriptions.Add(new PropertyGroupDescription("CommunicationPreferenceActivity.CommunicationActivityDesc"));
                        this.DefaultCommmPrefsCollectionView = cv;
                    }
                    else
                        this.DefaultCommmPrefsCollectionView = null;
                }
            }
        }

        public ICollectionView DefaultCommmPrefsCollectionView
        {
            get { return defaultCommPrefsCollectionView; }
            set
            {
                if (defaultCommPrefsCollectionView != value)
                {
                    OnPropertyChanging(() => this.DefaultCommmPrefsCollectionView);
                    defaultCommPrefsCollectionView = value;
                    OnPropertyChanged(() => this.DefaultCommmPrefsCollectionView);
                }
            }
        }

        public Byte[] RowVersion
        {
            get { return ((ModelBase)contactType).RowVersion; }
            set
            {
                // Byte arrays compare by reference here, so a new array with identical bytes still
                // counts as a change.
                if (RowVersion != value)
                {
                    OnPropertyChanging(() => this.RowVersion);
                    ((ModelBase)contactType).RowVersion = value;
                    OnPropertyChanged(() => this.RowVersion);
                }
            }
        }

        public override bool Equals(object obj)
        {
            if (obj is ContactTypeVM)
            {
                ContactTypeVM t = obj as ContactTypeVM;
                // For example, two instances both with ID 5 are equal even if they wrap different
                // models; if either ID is 0 (not yet assigned), the base comparison decides.
                if (this.ContactTypeID != 0 && t.ContactTypeID != 0)
                    return this.ContactTypeID == t.ContactTypeID;
            }
            return base.Equals(obj);
        }

        /// <summary>
        ///  Determines whether the ViewModel and its underlieing model have been changed.
        /// </summary>
        public override bool HasChanges
        {
            // True if this object or any row reports changes; a change to one row marks the whole
            // contact type as changed.
            get { return base.HasChanges || DefaultCommPrefs.Any(dcp => dcp.HasChanges); }
        }

        /// <summary>
        /// <para>
        /// Resets the ViewModel's HasChanges property to false and clears any items in the list that 
        /// have been marked for deletion.
        /// </para>
        /// <para>
        /// If any derived classes require specialized behavior when this method is called, they may 
        /// override it.  However, the HasChanges method defined by this class should still be called 
        /// since resetting of the HasChanges status must occur, and deleted items cleared. 
        /// </para>
        /// </summary>
        public override void ResetHasChanges()
        {
            base.ResetHasChanges();
            // The base reset runs first, then each row's ResetHasChanges is called through the
            // lambda, so HasChanges above can become false.
            DefaultCommPrefs.Do(dcp => dcp.ResetHasChanges());
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// The first lambda sets IsEnabled to UseDefault on the rows. The filtered passes then
        /// overwrite rows whose CommunicationTypeID is 2 or 4 with UseDefault combined with
        /// IsIvrLicensed or IsSmsLicensed, so the order of these steps matters. For example, with
        /// UseDefault true and IsSmsLicensed false, type-4 rows end disabled and the others end
        /// enabled.
        /// </summary>
        public void EnableDisableCommPref()
        {
            DefaultCommPrefs.Do((p) =>
            {
                p.IsEnabled = this.UseDefault;
            });
            DefaultCommPrefs.Where(p => p.CommunicationPreferenceType.CommunicationTypeID == 2).Do(p =>
            {
                p.IsEnabled = this.IsIvrLicensed && this.UseDefault;
            });
            DefaultCommPrefs.Where(p => p.CommunicationPreferenceType.CommunicationTypeID == 4).Do(p =>
            {
                p.IsEnabled = this.IsSmsLicensed && this.UseDefault;
            });
        }
        /// <summary>
        /// Reads LicensingManager.Instance on every access rather than caching the value, so each
        /// call to EnableDisableCommPref sees the current licensing.
        /// </summary>
        private bool IsIvrLicensed { get { return LicensingManager.Instance.IsAMSInterfaceLicensed; } }
        private bool IsSmsLicensed { get { return LicensingManager.Instance.IsMobileMessagingServiceLicensed; } }
    }
}
