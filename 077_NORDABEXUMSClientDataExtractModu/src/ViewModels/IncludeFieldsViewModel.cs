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
    /// ViewModel for <see cref="IncludeFieldsModel"/>'s.
    /// Allowed to produce <see cref="IncludeFieldsModel"/> wrapping the <see cref="Model"/> for 
    /// this view model. It also implements <see cref="ISelectable"/> making it possible to select the model and use the result
    /// to determine which field should be filtered for.
    /// </summary>
    public class IncludeFieldsViewModel : ViewModelBase<IncludeFieldsModel>, ISelectable, IDisplayName
    {
        /// <summary>
        /// This constructor creates a model and sets IsSelected = false.
        /// </summary>
        /// <param name="model"></param>
        /// <param name="fieldName"></param>
        /// <param name="fieldValue"></param>
        public IncludeFieldsViewModel(IncludeFieldsModel model, string fieldName, string fieldValue
            )
            : base(model)
        {
            // Both values go through the setters, straight into the wrapped model, overwriting
            // what it held; every item starts unselected.
            FieldName = fieldName;
            FieldValue = fieldValue;
            IsSelected = false;
        }

        /// <summary>
        /// Selection lives only on this view model, not on the wrapped model.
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
                    // Notification fires only on an actual change, so repeated ticks cause no
                    // extra refreshes.
                    OnPropertyChanged(() => IsSelected);
                }
            }
        }

        /// <summary>
        /// A bound property that shows the field name in the UI.
        /// </summary>
        public string FieldName
        {
            get
            {
                return this.Model.FieldName;
            }
            set
            {
                if (this.Model.FieldName != value)
                {
                    // The model is the only storage, so whoever holds the model sees the same name
                    // as the view.
                    this.Model.FieldName = value;
                    OnPropertyChanged(() => FieldName);
                    // DisplayName is derived from FieldName, so it has to be announced with it.
                    OnPropertyChanged(() => DisplayName);
                }
            }
        }

        /// <summary>
        /// A bound property that holds the field value that is included in the extract.
        /// </summary>
        public string FieldValue
        {
            get
            {
                return this.Model.FieldValue;
            }
            set
            {
                if (this.Model.FieldValue != value)
                {
                    this.Model.FieldValue = value;
                    OnPropertyChanged(() => FieldValue);
                }
            }
        }

        /// <summary>
        /// Implemented from <see cref="IDisplayName"/>. This getter returns the current value of FieldName.
        /// </summary>
        public string DisplayName
        {
            get { return FieldName; }
        }
    }
}
