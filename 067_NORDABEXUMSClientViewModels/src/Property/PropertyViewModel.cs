/*
 * Wraps a property model for the client UI. PropertyViewModel reads its ID, name, logo and company
 * ID straight from the wrapped model, and only the name can be written back. The ID and name are
 * exposed through the identifier and display-name interfaces so lists can match and show the
 * property. SelectablePropertyViewModel adds a selection flag with the same change-only
 * notification.
 */
using NORDABEX.UMS.Client.ViewModels.Interfaces;
using NORDABEX.UMS.Shared.Models;
using System;

namespace NORDABEX.UMS.Client.ViewModels.Property
{
    public class PropertyViewModel : ViewModelBase<Shared.Models.Property>, IModelIdentifier<int>, IDisplayName, IEquatable<IModelIdentifier<int>>
    {
        #region .:: Properties ::.
        public int PropertyID
        {
            get { return Model.PropertyID; }
        }

        public string PropertyName
        {
            get { return Model.PropertyName; }
            set
            {
                // Setting the same name again is ignored, so no change notification is raised and
                // bound views are not refreshed.
                if (Model.PropertyName == value)
                    return;

                Model.PropertyName = value;
                this.OnPropertyChanged(() => PropertyName);
            }
        }

        public byte[] Logo
        {
            get { return Model.Logo; }
        }

        public int CompanyID
        {
            // This reads through Company without a null check. It relies on the constructor, which
            // puts an empty company in place when the model has none.
            get { return Model.Company.CompanyID; }
        }

        #endregion

        public PropertyViewModel(Shared.Models.Property Property)
            : base(Property)
        {
            // Filling in a missing company here means CompanyID never dereferences null.
            if (Model.Company == null)
                Model.Company = new Shared.Models.Company();
        }


        #region .:: IModelIdentifier<int> ::.
        int IModelIdentifier<int>.ModelID
        {
            get { return this.PropertyID; }
        }
        #endregion


        #region .:: IDisplayName ::.
        public string DisplayName { get { return this.PropertyName; } }
        #endregion

        /// <summary>
        /// Only the numeric IDs are compared, so any model identifier with the same ModelID counts
        /// as equal, whatever its type or name.
        /// </summary>
        public bool Equals(IModelIdentifier<int> other)
        {
            return PropertyID == other.ModelID;
        }
    }


    public class SelectablePropertyViewModel : PropertyViewModel, ISelectableModelIdentifier<int>
    {
        #region .:: Instance Variables ::.        
        /// <summary>
        /// Selection state lives only in this field and is never written to the wrapped model.
        /// </summary>
        private bool _IsSelected;
        #endregion

        public bool IsSelected
        {
            get { return _IsSelected; }
            set
            {
                if (_IsSelected == value)
                    return;

                _IsSelected = value;
                this.OnPropertyChanged(() => IsSelected);
            }
        }

        public SelectablePropertyViewModel(Shared.Models.Property Property)
            : base(Property)
        {

        }
    }
}
