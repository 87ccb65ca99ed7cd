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
    /// ViewModel for <see cref="IncludeMeterSizesModel"/>'s.
    /// Allowed to produce <see cref="IncludeMeterSizesModel"/> wrapping the <see cref="Model"/> for 
    /// this view model. It also implements <see cref="ISelectable"/> making it possible to select the model and use the result
    /// to determine which meter size should be filtered for.
    /// </summary>
    public class IncludeMeterSizesViewModel : ViewModelBase<IncludeMeterSizesModel>, ISelectable, IDisplayName
    {
        /// <summary>
        /// This constructor creates a model and sets IsSelected = false.
        /// </summary>
        /// <param name="model"></param>
        /// <param name="meterSizeID"></param>
        /// <param name="meter"></param>
        public IncludeMeterSizesViewModel(IncludeMeterSizesModel model, int meterSizeID, string meter
            )
            : base(model)
        {
            // Both values go through the setters, straight into the wrapped model, overwriting
            // what it held; every item starts unselected.
            MeterCode = meter;
            MeterSizeID = meterSizeID;
            IsSelected = false;
        }

        /// <summary>
        /// Selection lives only on this view model; the extract builds a fresh MeterSize from the
        /// ID and code of each selected item.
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
        /// A bound property that shows the MeterSize ID in the UI.
        /// </summary>
        public int MeterSizeID
        {
            get
            {
                return this.Model.MeterSizeID;
            }
            set
            {
                if (this.Model.MeterSizeID != value)
                {
                    // Written straight to the model, which is where the extract reads the ID from.
                    this.Model.MeterSizeID = value;
                    OnPropertyChanged(() => MeterSizeID);
                }
            }
        }

        /// <summary>
        /// A bound property that shows the MeterCode in the UI as well as a MeterCode 
        /// that the data is filtered against.
        /// </summary>
        public string MeterCode
        {
            get
            {
                return this.Model.MeterCode;
            }
            set
            {
                if (this.Model.MeterCode != value)
                {
                    this.Model.MeterCode = value;
                    OnPropertyChanged(() => MeterCode);
                    // DisplayName is derived from MeterCode, so it has to be announced with it.
                    OnPropertyChanged(() => DisplayName);
                }
            }
        }

        /// <summary>
        /// Implemented from <see cref="IDisplayName"/>. This getter returns the current value of MeterCode.
        /// </summary>
        public string DisplayName
        {
            get { return MeterCode; }
        }
    }
}
