/*
 * Builds the demographic hierarchy for data binding. A type wraps its model and maps its ID to an
 * enum; a category wraps a type and a company; an item wraps a category. Each level fills a
 * missing model part with an empty instance in its constructor, so lookups down the chain do not
 * meet null. DemographicItemViewModelCollection turns a sequence of item models into a sortable
 * binding list of item view models. Categories, items and types all show their description as the
 * display name.
 */
using NORDABEX.UMS.Client.ViewModels.Collections;
using NORDABEX.UMS.Client.ViewModels.Interfaces;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Shared.Models;
using System;
using System.Collections.Generic;
using System.Linq;

namespace NORDABEX.UMS.Client.ViewModels.Rubs
{
    public class DemographicCategoryViewModel : ViewModelBase<DemographicCategory>, IDisplayName
    {
        private DemographicTypeViewModel _DemographicType;
        private Company.CompanyViewModel _Company;

        #region .:: Properties ::.

        public int DemographicID
        {
            get { return Model.DemographicID; }
        }

        public string Description
        {
            get { return Model.Description; }
        }

        public DemographicTypeViewModel DemographicType
        {
            get { return _DemographicType; }
            set
            {
                // The comparison is by reference, so a different view model that wraps the same
                // type still counts as a change.
                if (_DemographicType == value)
                    return;

                _DemographicType = value;

                // A null value stores an empty type on the model while the field becomes null, so
                // DemographicTypeID gives 0 and DemographicTypeDescription gives an empty string.
                if (value != null)
                    Model.DemographicType = value.Model;
                else
                    Model.DemographicType = new DemographicType();

                this.OnPropertyChanged(() => DemographicType);
                // Both values are derived from DemographicType, so they are announced along with
                // it.
                this.OnPropertyChanged(() => DemographicTypeID);
                this.OnPropertyChanged(() => DemographicTypeDescription);
            }
        }

        public int DemographicTypeID
        {
            get { return DemographicType?.DemographicTypeID ?? 0; }
        }

        public string DemographicTypeDescription
        {
            get
            {
                var demographicType = DemographicType;
                return demographicType == null ? string.Empty : demographicType.Description;
            }
        }

        /// <summary>
        /// Read-only; the only assignment is in the constructor.
        /// </summary>
        public Company.CompanyViewModel Company
        {
            get { return _Company; }
        }
        #endregion

        public DemographicCategoryViewModel(DemographicCategory demographicCategory)
            : base(demographicCategory)
        {
            if (Model.DemographicType == null)
                Model.DemographicType = new DemographicType();

            // A missing company is rebuilt from the category's own CompanyID. Company therefore
            // still reports that ID, although only the ID is filled in.
            if (Model.Company == null)
                Model.Company = new Shared.Models.Company() { CompanyID = Model.CompanyID };

            // The fields are assigned directly, bypassing the DemographicType setter, so
            // construction raises no events.
            _Company = new Company.CompanyViewModel(Model.Company);
            _DemographicType = new DemographicTypeViewModel(Model.DemographicType);
        }

        #region .:: IDisplayName ::.
        public string DisplayName
        {
            get { return Description; }
        }
        #endregion.
    }

    [Serializable]
    public class DemographicItemViewModel : ViewModelBase<DemographicItem>, IDisplayName, IEquatable<DemographicItemViewModel>
    {
        #region .:: Instance Variables ::.
        /// <summary>
        /// Because each category builds its own type and company view models, constructing an item
        /// view model creates the whole chain below it.
        /// </summary>
        private DemographicCategoryViewModel _DemographicCategory; 
        #endregion

        #region .:: Properties ::.
        public DemographicCategoryViewModel DemographicCategory
        {
            get { return _DemographicCategory; }
            set
            {
                if (_DemographicCategory == value)
                    return;

                _DemographicCategory = value;

                // Clearing the category puts an empty category on the model while the field
                // becomes null, so DemographicTypeID then gives 0.
                if (value != null)
                    Model.DemographicCategory = value.Model;
                else
                    Model.DemographicCategory = new DemographicCategory();

                this.OnPropertyChanged(() => DemographicCategory);
            }
        }

        public int DemographicTypeID
        {
            // Reads through the category. For example, a category whose type has ID 2 gives 2.
            get { return DemographicCategory?.DemographicTypeID ?? 0; }
        } 
        #endregion

        public DemographicItemViewModel(DemographicItem model)
            : base(model)
        {
            if (Model.DemographicCategory == null)
                Model.DemographicCategory = new DemographicCategory();

            // This runs after the empty-category fill, so the category view model always gets a
            // non-null model.
            _DemographicCategory = new DemographicCategoryViewModel(Model.DemographicCategory);
        }

        public int DemographicItemID
        {
            get { return Model.DemographicItemID; }
        }

        public string Description
        {
            get { return Model.Description; }
        }

        public decimal DemographicValue
        {
            get { return Model.DemographicValue; }
        }


        public string DisplayName
        {
            get { return Description; }
        }

        public bool Equals(DemographicItemViewModel other)
        {
            // Items are equal when their IDs match, regardless of description or value.
            return DemographicItemID == other.DemographicItemID;
        }
    }

    [Serializable]
    public class DemographicItemViewModelCollection : SortableBindingList<DemographicItemViewModel>
    {
        /// <summary>
        /// Each model is wrapped in source order and copied into a new list before it reaches the
        /// base constructor.
        /// </summary>
        public DemographicItemViewModelCollection(IEnumerable<DemographicItem> list)
            : base(new System.Collections.Generic.List<DemographicItemViewModel>(list.Select(p => new DemographicItemViewModel(p))))
        {

        }
    }

    public class DemographicTypeViewModel : ViewModelBase<DemographicType>, IDisplayName
    {
        public DemographicTypeViewModel(DemographicType demographicType)
            : base(demographicType)
        {

        }

        public int DemographicTypeID
        {
            get { return Model.DemographicTypeID; }
        }

        public string Description
        {
            get { return Model.Description; }
        }

        public DemographicTypeEnum DemographicTypeEnum
        {
            // Converted from the numeric ID on every read using the ToEnum extension, so it always
            // follows the current model ID.
            get { return this.DemographicTypeID.ToEnum<DemographicTypeEnum>(); }
        }

        #region .:: IDisplayName ::.
        public string DisplayName
        {
            get { return Description; }
        }
        #endregion
    }
}
