using AutoMapper;
using NORDABEX.UMS.Client.ViewModels.Attributes.DataAnnotations;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Inventory;
using System;
using System.ComponentModel.DataAnnotations;

namespace NORDABEX.UMS.Client.ViewModels.Inventory
{
    using ServiceLocation = NORDABEX.UMS.Shared.Models.ServiceLocation;
    /// <summary>
    /// Represents a simple view model register utilization.
    /// </summary>
    public class RegisterUtilizationViewModel : ViewModelBase
    {
        private int registerUtilizationID;
        private ServiceLocation serviceLocation;
        private RegisterInstallation registerInstallation;
        private MeterOp meterOp;
        private bool useMin;
        private bool useAllowance;
        private bool isUtilized;
        private bool isForeign;
        private bool isPrimaryInstallation;

        /// <summary>
        /// Gets or sets register utilization ID.
        /// </summary>
        public int RegisterUtilizationID
        {
            get
            {
                return this.registerUtilizationID;
            }

            set
            {
                if (this.registerUtilizationID != value)
                {
                    OnPropertyChanging(() => this.RegisterUtilizationID);
                    this.registerUtilizationID = value;
                    OnPropertyChanged(() => this.RegisterUtilizationID);
                }
            }
        }

        /// <summary>
        /// Gets or sets service location.
        /// </summary>
        public ServiceLocation ServiceLocation
        {
            get
            {
                return this.serviceLocation;
            }

            set
            {
                if (this.serviceLocation != value)
                {
                    OnPropertyChanging(() => ServiceLocation);
                    this.serviceLocation = value;
                    OnPropertyChanged(() => ServiceLocation);
                }
            }
        }

        /// <summary>
        /// Gets or sets register installation.
        /// </summary>
        public RegisterInstallation RegisterInstallation
        {
            get
            {
                return this.registerInstallation;
            }

            set
            {
                if (this.registerInstallation != value)
                {
                    OnPropertyChanging(() => RegisterInstallation);
                    this.registerInstallation = value;
                    OnPropertyChanged(() => RegisterInstallation);
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether it is primary installation.
        /// </summary>
        public bool IsPrimaryInstallation
        {
            get
            {
                return this.isPrimaryInstallation;
            }

            set
            {
                if (this.isPrimaryInstallation != value)
                {
                    OnPropertyChanging(() => IsPrimaryInstallation);
                    this.isPrimaryInstallation = value;
                    OnPropertyChanged(() => IsPrimaryInstallation);
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether it is utilized.
        /// </summary>
        public bool IsUtilized
        {
            get
            {
                return this.isUtilized;
            }

            set
            {
                if (this.isUtilized != value)
                {
                    OnPropertyChanging(() => IsUtilized);
                    this.isUtilized = value;
                    OnPropertyChanged(() => IsUtilized);
                }
            }
        }

        /// <summary>
        /// Gets or sets meter operation.
        /// </summary>
        [NordabexRequired("aggregate operation")]
        public MeterOp MeterOp
        {
            get
            {
                return this.meterOp;
            }

            set
            {
                // Null is silently ignored, so once set the operation can never be cleared back to
                // null through this setter.
                if (value == null)
                {
                    return;
                }

                if (this.meterOp != value)
                {
                    // The reference check alone would treat an equal but separate instance as new;
                    // the Equals test keeps such a swap from raising notifications.
                    if (this.meterOp == null || value == null || !value.Equals(this.meterOp))
                    {
                        this.meterOp = value;
                        OnPropertyChanged(() => this.MeterOp);
                        // MeterOpID is derived from MeterOp, so its binding is refreshed together
                        // with it.
                        OnPropertyChanged(() => this.MeterOpID);
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets meter operation ID.
        /// </summary>
        public int MeterOpID
        {
            get
            {
                if (this.MeterOp == null)
                {
                    // Returns -2 while no operation is chosen, which keeps it apart from any real
                    // ID and from the default 0.
                    return -2;
                }
                return this.meterOp.MeterOpID;
            }
            set
            {
                // Writes the ID into the MeterOp object itself, so the change reaches every holder
                // of that instance; with no operation set the value is dropped.
                if (this.MeterOp != null && this.MeterOp.MeterOpID != value)
                {
                    this.MeterOp.MeterOpID = value;
                    OnPropertyChanged(() => this.MeterOpID);
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to usemin.
        /// </summary>
        public bool UseMin
        {
            get
            {
                return this.useMin;
            }

            set
            {
                if (this.useMin != value)
                {
                    OnPropertyChanging(() => UseMin);
                    this.useMin = value;
                    OnPropertyChanged(() => UseMin);
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to use allowance.
        /// </summary>
        public bool UseAllowance
        {
            get
            {
                return this.useAllowance;
            }

            set
            {
                if (this.useAllowance != value)
                {
                    OnPropertyChanging(() => UseAllowance);
                    this.useAllowance = value;
                    OnPropertyChanged(() => UseAllowance);
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether it is foreign read. 
        /// </summary>
        public bool IsForeign
        {
            get
            {
                return this.isForeign;
            }

            set
            {
                if (this.isForeign != value)
                {
                    OnPropertyChanging(() => IsForeign);
                    this.isForeign = value;
                    OnPropertyChanged(() => IsForeign);
                }
            }
        }

        /// <summary>
        /// Gets service name.
        /// </summary>
        public string ServiceName
        {
            get
            {
                // Each link in the chain may be absent, and the display falls back to an empty
                // string instead of throwing.
                if (this.serviceLocation != null && this.serviceLocation.Service != null)
                {
                    return this.serviceLocation.Service.ServiceName;
                }

                return string.Empty;
            }
        }

        /// <summary>
        /// Gets serial number of item.
        /// </summary>
        public string ItemSerialNumber
        {
            get
            {
                if (this.registerInstallation != null && this.registerInstallation.Installation != null &&
                    this.registerInstallation.Installation.InventoryItem != null)
                {
                    return this.registerInstallation.Installation.InventoryItem.SerialNo;
                }

                return string.Empty;
            }
        }


        /// <summary>
        /// Gets read measurement type code description.
        /// </summary>
        public string ReadMeasurementTypeDescription
        {
            get
            {
                // The whole chain down to the read measurement type must be loaded, otherwise the
                // description shows empty.
                if (this.registerInstallation != null && this.registerInstallation.InventoryItemMeterRegister != null &&
                    this.registerInstallation.InventoryItemMeterRegister.InventoryMeterModelRegister != null &&
                    this.registerInstallation.InventoryItemMeterRegister.InventoryMeterModelRegister.ReadMeasurementType != null)
                {
                    return this.registerInstallation.InventoryItemMeterRegister.InventoryMeterModelRegister.ReadMeasurementType.Description;
                }

                return string.Empty;
            }
        }

        /// <summary>
        /// Gets register installation ID.
        /// </summary>
        public int RegisterInstallationID
        {
            get
            {
                if (this.registerInstallation != null)
                {
                    return this.registerInstallation.RegisterInstallationID;
                }

                // Returns 0 when no installation is attached, so 0 means no installation here.
                return 0;
            }
        }

        /// <summary>
        /// Gets or sets row version.
        /// </summary>
        public byte[] RowVersion { get; set; }

        /// <summary>
        /// Maps to our model.
        /// </summary>
        /// <returns>Generated instance of model.</returns>
        public RegisterUtilization ToModel()
        {
            return Mapper.Map<RegisterUtilizationViewModel, RegisterUtilization>(this);
        }

        /// <summary>
        /// Maps from our model to our view model.
        /// </summary>
        /// <param name="model">Model with the data you would like to transfer to the 
        /// view model.</param>
        /// <returns>The view model genererated from the model.</returns>
        public static RegisterUtilizationViewModel FromModel(RegisterUtilization model)
        {
            var newViewModel = Mapper.Map<RegisterUtilization, RegisterUtilizationViewModel>(model);

            // Flags set during mapping are cleared so a fresh load is not reported as changed.
            newViewModel.ResetHasChanges();

            return newViewModel;
        }
    }
}
