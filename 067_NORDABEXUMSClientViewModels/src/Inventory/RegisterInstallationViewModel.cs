using System;
using NORDABEX.UMS.Client.ViewModels.Attributes.DataAnnotations;
using static NORDABEX.UMS.FWK.UI.ControlEnumerations;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Inventory;

namespace NORDABEX.UMS.Client.ViewModels.Inventory
{
    /// <summary>
    /// Represents a simple view model register installation
    /// </summary>
    public class RegisterInstallationViewModel : ViewModelBase
    {
        /// <summary>
        /// Held as int, not byte, so values above 255 can be entered and then caught by the range
        /// attribute instead of failing conversion.
        /// </summary>
        private int maxSeqEst;
        private byte currentSeqEst;
        private bool ignoreECode;
        private ModelCollection<Service> services;

        /// <summary>
        /// Gets or sets registerInstallation ID.
        /// </summary>
        public int RegisterInstallationID { get; set; }
        /// <summary>
        /// Gets or sets inventory item register.
        /// </summary>
        public InventoryItemMeterRegister InventoryItemMeterRegister { get; set; }
        /// <summary>
        /// Gets or sets maximum sequential estimates.
        /// </summary>
        [NordabexRange(0, 255, ClientExceptionName.Range, "Maximum sequential estimates", "0", "255")]
        public int MaxSeqEst
        {
            get
            {
                return this.maxSeqEst;
            }

            set
            {
                // Changing is raised before the field is written and Changed after, so the base
                // class can record the old value.
                if (this.MaxSeqEst != value)
                {
                    OnPropertyChanging(() => MaxSeqEst);
                    this.maxSeqEst = value;
                    OnPropertyChanged(() => MaxSeqEst);
                }
            }
        }

        /// <summary>
        /// Gets or sets services.
        /// </summary>
        public ModelCollection<Service> Services
        {
            get
            {
                return this.services;
            }

            // No change notification is raised here, so swapping the collection neither refreshes
            // bindings nor counts as a change.
            set
            {
                this.services = value;
            }
        }        

        /// <summary>
        /// Gets or sets current sequential estimates.
        /// </summary>
        public byte CurrentSeqEst
        {
            get
            {
                return this.currentSeqEst;
            }

            set
            {
                if (this.CurrentSeqEst != value)
                {
                    OnPropertyChanging(() => CurrentSeqEst);
                    this.currentSeqEst = value;
                    OnPropertyChanged(() => CurrentSeqEst);
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to ignore E Code in service location accounts.
        /// </summary>
        public bool IgnoreECode
        {
            get
            {
                return this.ignoreECode;
            }

            set
            {
                if (this.IgnoreECode != value)
                {
                    OnPropertyChanging(() => IgnoreECode);
                    this.ignoreECode = value;
                    OnPropertyChanged(() => IgnoreECode);
                }
            }
        }

        /// <summary>
        /// Gets or sets initial register read.
        /// </summary>
        public RegisterRead InitialRegisterRead { get; set; }
        /// <summary>
        /// Gets or sets final register read.
        /// </summary>
        public RegisterRead FinalRegisterRead { get; set; }
        /// <summary>
        /// Carries the row version back unchanged so the saved row can be matched against the
        /// stored one.
        /// </summary>
        public byte[] RowVersion { get; set; }

        public RegisterInstallation ToModel()
        {
            // AutoMapper builds a new RegisterInstallation from this view model; it depends on a
            // configured map between the two types.
            return AutoMapper.Mapper.Map<RegisterInstallationViewModel, RegisterInstallation>(this);     
        }

        public static RegisterInstallationViewModel FromModel(RegisterInstallation model)
        {
            var viewModel = AutoMapper.Mapper.Map<RegisterInstallation, RegisterInstallationViewModel>(model);

            // Mapping runs every setter and marks properties as changed, so the flags are cleared
            // to make a freshly loaded item appear unedited.
            viewModel.ResetHasChanges();

            return viewModel;
        }
    }
}
