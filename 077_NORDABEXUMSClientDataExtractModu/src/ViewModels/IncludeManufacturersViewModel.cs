using System.ComponentModel;
using System.Linq;
using System.Security.AccessControl;
using System.Security.Principal;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Interfaces;
using NORDABEX.UMS.Common.DataExtractModule.Models;

namespace NORDABEX.UMS.Client.DataExtractModule.ViewModels
{
    /// <summary>
    /// ViewModel for <see cref="IncludeManufacturersModel"/>'s.
    /// Allowed to produce <see cref="IncludeManufacturersModel"/> wrapping the <see cref="Model"/> for 
    /// this view model. It also implements <see cref="ISelectable"/> making it possible to select the model and use the result
    /// to determine which manufacturer should be filtered for.
    /// </summary>
    public class IncludeManufacturersViewModel : ViewModelBase<IncludeManufacturersModel>, ISelectable, IDisplayName
    {
        /// <summary>
        /// This constructor creates a model and sets IsSelected = false.
        /// </summary>
        /// <param name="model"></param>
        /// <param name="manufacturerID"></param>
        /// <param name="manufacturer"></param>
        public IncludeManufacturersViewModel(IncludeManufacturersModel model, int manufacturerID, string manufacturer
            )
            : base(model)
        {
            // Both values go through the setters, straight into the wrapped model, overwriting
            // what it held; every item starts unselected.
            Manufacturer = manufacturer;
            ManufacturerID = manufacturerID;
            IsSelected = false;
        }

        /// <summary>
        /// Selection lives only on this view model; the extract builds a fresh Manufacturer from
        /// the ID and name of each selected item.
        /// </summary>
        private bool _IsSelected;
        /// <summary>
        /// Implemented from <see cref="ISelectable"/>. Indicates whether the user has selected
        /// this model for inclusion in reports etc.
        /// </summary>
        public bool IsSelected
        {
            get
            {
                return _IsSelected;
            }
            set
            {
                if (_IsSelected != value)
                {
                    _IsSelected = value;
                    // Notification fires only on an actual change.
                    OnPropertyChanged(() => IsSelected);
                }
            }
        }

        /// <summary>
        /// A bound property that shows the Manufacturer Id in the UI as well as a ManufacturerId 
        /// that the data is filtered against.
        /// </summary>
        public int ManufacturerID
        {
            get
            {
                return this.Model.ManufacturerID;
            }
            set
            {
                if (this.Model.ManufacturerID != value)
                {
                    // Written straight to the model; the ID here is what the extract filters
                    // against.
                    this.Model.ManufacturerID = value;
                    OnPropertyChanged(() => ManufacturerID);
                }
            }
        }

        /// <summary>
        /// A bound property that shows the Manufacturer in the UI as well as a Manufacturer 
        /// that the data is filtered against.
        /// </summary>
        public string Manufacturer
        {
            get
            {
                return this.Model.Manufacturer;
            }
            set
            {
                if (this.Model.Manufacturer != value)
                {
                    this.Model.Manufacturer = value;
                    OnPropertyChanged(() => Manufacturer);
                    // DisplayName is derived from Manufacturer, so it has to be announced with it.
                    OnPropertyChanged(() => DisplayName);
                }
            }
        }

        /// <summary>
        /// Implemented from <see cref="IDisplayName"/>. This getter returns the current value of Manufacturer.
        /// </summary>
        public string DisplayName
        {
            get { return Manufacturer; }
        }
    }
}
