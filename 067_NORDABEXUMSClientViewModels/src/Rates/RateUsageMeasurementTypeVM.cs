/*
 * Pairs a rate's usage measurement with a read measurement type, plus a selection flag for lists.
 * Both setters ignore equal values. Otherwise they raise changing, store the field and raise
 * changed. The display name is read from the measurement type's description.
 */
using System.Linq.Expressions;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Rates;

namespace NORDABEX.UMS.Client.ViewModels.Rates
{
    using Inventory;

    [TrackPropertyChanges(AllProperties = true)]
    public class RateUsageMeasurementTypeVM : StatefulViewModelBase<RateUsageMeasurementType, RateUsageMeasurementTypeVM>
    {
        private ReadMeasurementTypeVM readMeasurementType;
        private bool isSelected;

        /// <summary>
        /// Gets or sets the read measurement type.
        /// </summary>
        /// <value>The read measurement type.</value>
        public ReadMeasurementTypeVM ReadMeasurementType
        {
            get { return readMeasurementType; }
            set
            {
                if (readMeasurementType != value)
                {
                    OnPropertyChanging(() => ReadMeasurementType);
                    readMeasurementType = value;
                    OnPropertyChanged(() => ReadMeasurementType);
                }
            }
        }


        /// <summary>
        /// Kept only in this view model, so checking an item in a list does not touch the model.
        /// </summary>
        public bool IsSelected
        {
            get { return isSelected; }
            set
            {
                if (isSelected != value)
                {
                    OnPropertyChanging(() => IsSelected);
                    isSelected = value;
                    OnPropertyChanged(() => IsSelected);
                }
            }
        }

        public string DisplayName
        {
            // Throws NullReferenceException while ReadMeasurementType is null. Setting
            // ReadMeasurementType raises no notification for DisplayName.
            get { return ReadMeasurementType.Description; }
        }
    }
}
