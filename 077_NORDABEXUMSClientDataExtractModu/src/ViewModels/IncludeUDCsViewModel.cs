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
    /// ViewModel for <see cref="IncludeUDCsModel"/>'s.
    /// Allowed to produce <see cref="IncludeUDCsModel"/> wrapping the <see cref="Model"/> for 
    /// this view model. It also implements <see cref="ISelectable"/> making it possible to select the model and use the result
    /// to determine which UDC should be filtered for.
    /// </summary>
    public class IncludeUDCsViewModel : ViewModelBase<IncludeUDCsModel>, ISelectable, IDisplayName
    {
        /// <summary>
        /// This constructor creates a model and sets IsSelected = false.
        /// </summary>
        /// <param name="model"></param>
        /// <param name="udcid"></param>
        /// <param name="caption"></param>
        /// <param name="udctypeid"></param>
        public IncludeUDCsViewModel(IncludeUDCsModel model, int udcid, string caption, int udctypeid
            )
            : base(model)
        {
            // All three values go through the setters, straight into the wrapped model,
            // overwriting what it held; every item starts unselected.
            UDCID = udcid;
            Caption = caption;
            UDCTypeID = udctypeid;
            IsSelected = false;
        }

        /// <summary>
        /// Selection lives only on this view model; selected items hand their model itself to the
        /// extract, so later edits to it are visible there.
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
        /// A bound property holding the UDC Id that the data is filtered against.
        /// </summary>
        public int UDCID
        {
            get
            {
                return this.Model.UDCID;
            }
            set
            {
                if (this.Model.UDCID != value)
                {
                    // Written straight to the model; this ID is what the extract filters against.
                    this.Model.UDCID = value;
                    OnPropertyChanged(() => UDCID);
                }
            }
        }

        /// <summary>
        /// A bound property that shows the UDC caption in the UI.
        /// </summary>
        public string Caption
        {
            get
            {
                return this.Model.Caption;
            }
            set
            {
                if (this.Model.Caption != value)
                {
                    this.Model.Caption = value;
                    OnPropertyChanged(() => Caption);
                    // DisplayName is derived from Caption, so it has to be announced with it.
                    OnPropertyChanged(() => DisplayName);
                }
            }
        }

        /// <summary>
        /// A bound property holding the UDC type Id.
        /// </summary>
        public int UDCTypeID
        {
            get
            {
                return this.Model.UDCTypeID;
            }
            set
            {
                if (this.Model.UDCTypeID != value)
                {
                    // Stored on the model with the ID so the extract receives both together.
                    this.Model.UDCTypeID = value;
                    OnPropertyChanged(() => UDCTypeID);
                }
            }
        }

        /// <summary>
        /// Implemented from <see cref="IDisplayName"/>. This getter returns the current value of Caption.
        /// </summary>
        public string DisplayName
        {
            get { return Caption; }
        }
    }
}
