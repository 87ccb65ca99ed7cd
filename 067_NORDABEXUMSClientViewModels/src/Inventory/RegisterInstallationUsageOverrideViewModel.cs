using System;
using NORDABEX.UMS.Client.ViewModels.Attributes.DataAnnotations;
using NORDABEX.UMS.Shared.Models;

namespace NORDABEX.UMS.Client.ViewModels.Inventory
{
    using static FWK.UI.ControlEnumerations;

    /// <summary>
    /// Represents a simple view model register usage override
    /// </summary>
    public class RegisterInstallationUsageOverrideViewModel : ViewModelBase<RegisterInstallationUsageOverride>
    {
        /// <summary>
        /// Initializes a new instance of the RegisterInstallationUsageOverrideViewModel class.
        /// </summary>
        /// <param name="registerInstallationUsageOverride">The model to wrap.</param>
        public RegisterInstallationUsageOverrideViewModel(RegisterInstallationUsageOverride registerInstallationUsageOverride)
            : base(registerInstallationUsageOverride)
        {
        }

        /// <summary>
        ///    Unique identifier.
        /// </summary>
        public int RegisterInstallationUsageOverrideID 
        {
            get { return Model.RegisterInstallationUsageOverrideID; }
            set { Model.RegisterInstallationUsageOverrideID = value; }
        }

        /// <summary>
        ///    Unique identifier that links to RegisterInstallation.
        /// </summary>
        public int RegisterInstallationID
        {
            // Requires Model.RegisterInstallation to be loaded; a null reference throws on both
            // get and set.
            get { return Model.RegisterInstallation.RegisterInstallationID; }
            set 
            {
                if (Model.RegisterInstallation.RegisterInstallationID != value)
                {
                    // The notification names the nested model property rather than
                    // RegisterInstallationID on this view model, so bindings on this property may
                    // not refresh.
                    OnPropertyChanging(() => Model.RegisterInstallation.RegisterInstallationID);
                    this.Model.RegisterInstallation.RegisterInstallationID = value;
                    OnPropertyChanged(() => Model.RegisterInstallation.RegisterInstallationID);
                }
            }
        }

        /// <summary>
        ///    User friendly description.
        /// </summary>
        [NordabexRequired("description")]
        [NordabexStringLength(200, ClientExceptionName.StringExceedsMaxLength, "description", "200")]
        public string Description 
        {
            get { return Model.Description; }
            // Unlike the ID setter, this assigns and notifies on every write, even when the value
            // is unchanged.
            set 
            {
                        Model.Description = value;
                        OnPropertyChanged(() => Description);
            }
        }

        /// <summary>
        ///    Date override is effective.
        /// </summary>
        [NordabexRequired("effective date")]
        public DateTime EffectiveDate
        {
            get { return Model.EffectiveDate; }
            set 
            {
                Model.EffectiveDate = value;
                OnPropertyChanged(() => EffectiveDate);
            }
        }

        /// <summary>
        ///    Stores the value of the scalar overide.
        /// </summary>
        [NordabexRequired("usage override")]
        public decimal UsageOverride 
        {
            get { return Model.UsageOverride; }
            set 
            {
                // Required on a decimal is always met, because zero is a value; range checks would
                // have to be added separately.
                Model.UsageOverride = value;
                OnPropertyChanged(() => UsageOverride);
            }
        }

        /// <summary>
        ///    Flag for storing if override is archived.
        /// </summary>
        public bool IsArchived 
        {
            get { return Model.IsArchived; }
            set 
            {
                Model.IsArchived = value;
                OnPropertyChanged(() => IsArchived);
            }
        }
    }
}
