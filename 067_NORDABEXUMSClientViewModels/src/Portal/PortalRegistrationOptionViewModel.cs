using NORDABEX.UMS.Client.ViewModels.Collections;
using NORDABEX.UMS.Shared.Models.Portal;
using System;
using System.Collections.Generic;
using System.Linq;

namespace NORDABEX.UMS.Client.ViewModels.Portal
{
    /// <summary>
    /// VM for <see cref="PortalRegistrationOption"/>.
    /// </summary>
    [Serializable]
    public class PortalRegistrationOptionViewModel
        : ViewModelBase<PortalRegistrationOption>
    {
        #region ctors

        /// <summary>
        /// Initializes an instance of the <see cref="PortalRegistrationOptionViewModel"/> class.
        /// </summary>
        /// <param name="model">The <see cref="PortalRegistrationOption"/> to wrap.</param>
        public PortalRegistrationOptionViewModel(PortalRegistrationOption model)
            : base(model)
        {
        }

        #endregion

        #region properties

        /// <summary>
        /// Gets/sets the PortalRegistrationOptionID.
        /// </summary>
        public int PortalRegistrationOptionID
        {
            // Unlike the other view models, this setter writes and raises the notice even when the
            // value is unchanged.
            get { return Model.PortalRegistrationOptionID; }
            set
            {
                Model.PortalRegistrationOptionID = value;
                OnPropertyChanged(() => PortalRegistrationOptionID);
            }
        }

        /// <summary>
        /// Gets/sets the Description.
        /// </summary>
        public string Description
        {
            // Description maps to the model's RegistrationDescription; binding paths use
            // Description, not the model name.
            get { return Model.RegistrationDescription; }
            set
            {
                // Every set raises a notice, so re-setting the same text still refreshes bound
                // controls.
                Model.RegistrationDescription = value;
                OnPropertyChanged(() => Description);
            }
        }

        #endregion
    }

    /// <summary>
    /// Collection of <see cref="PortalRegistrationOptionViewModel"/>.
    /// </summary>
    [Serializable]
    public class PortalRegistrationOptionCollection
        : DeepObservableCollection<PortalRegistrationOptionViewModel>
    {
        #region ctors

        /// <summary>
        /// Initializes an instance of the <see cref="PortalRegistrationOptionCollection"/> class.
        /// </summary>
        /// <param name="list"></param>
        public PortalRegistrationOptionCollection(IEnumerable<PortalRegistrationOptionViewModel> list)
            : base(list)
        {
        }

        /// <summary>
        /// Initializes an instance of the <see cref="PortalRegistrationOptionCollection"/> class.
        /// </summary>
        /// <param name="list"></param>
        public PortalRegistrationOptionCollection(IEnumerable<PortalRegistrationOption> list)
            : this(list.Select(l => new PortalRegistrationOptionViewModel(l)))
        {
        }

        #endregion
    }
}
