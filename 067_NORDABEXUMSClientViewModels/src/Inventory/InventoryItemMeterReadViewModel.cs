using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Inventory;
using System;

namespace NORDABEX.UMS.Client.ViewModels.Inventory
{
    /// <summary>
    /// a InventoryItemMeterReadViewModel class
    /// used to represent the InventoryItemMeterRegister model
    /// </summary>
    /// <seealso cref="ViewModelBase" />
    public class InventoryItemMeterReadViewModel : ViewModelBase<InventoryItemMeterRegister>
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="InventoryItemMeterReadViewModel"/> class.
        /// </summary>
        /// <param name="model">
        /// The InventoryItemMeterRegister model.
        /// </param>
        public InventoryItemMeterReadViewModel(InventoryItemMeterRegister model)
            : base(model)
        {
        }

        #endregion

        #region ViewModel Properties

        /// <summary>
        /// Gets or sets the adjustment factor.
        /// </summary>
        /// <value>
        /// The adjustment factor.
        /// </value>
        public decimal AdjustmentNo
        {
            // This setter calls OnPropertyChanged without OnPropertyChanging, unlike the register
            // view model; it writes straight into the wrapped model.
            get
            {
                return Model.AdjustmentNo;
            }
            set
            {
                if (Model.AdjustmentNo != value)
                {
                    Model.AdjustmentNo = value;
                    OnPropertyChanged(() => AdjustmentNo);
                }
            }
        }

        /// <summary>
        /// Gets the adjustment type description.
        /// </summary>
        /// <value>
        /// The adjustment type description.
        /// </value>
        public string AdjustmentTypeDescription
        {
            get
            {
                // Both the model register and its adjustment type may be missing; either case
                // shows an empty description instead of throwing.
                if (Model.InventoryMeterModelRegister != null && Model.InventoryMeterModelRegister.AdjustmentType != null)
                {
                    return Model.InventoryMeterModelRegister.AdjustmentType.AdjustmentTypeDesc;
                }
                else
                {
                    return String.Empty;
                }
            }
        }

        /// <summary>
        /// Gets the read measurement type description.
        /// </summary>
        /// <value>
        /// The read measurement type description.
        /// </value>
        public string ReadMeasurementTypeDescription
        {
            // Same null guards as the adjustment description, falling back to an empty string.
            get
            {
                if (Model.InventoryMeterModelRegister != null && Model.InventoryMeterModelRegister.ReadMeasurementType != null)
                {
                    return Model.InventoryMeterModelRegister.ReadMeasurementType.Description;
                }
                else
                {
                    return string.Empty;
                }
            }
        }

        /// <summary>
        /// Gets or sets the type of the read.
        /// </summary>
        /// <value>
        /// The type of the read.
        /// </value>
        [Attributes.DataAnnotations.NordabexRequired("read type")]
        public ReadType ReadType
        {
            get
            {
                return Model.ReadType;
            }
            set
            {
                if (Model.ReadType != value)
                {
                    Model.ReadType = value;
                    OnPropertyChanged(() => ReadType);
                }
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is export.
        /// </summary>
        /// <value><c>true</c> if this instance is export; otherwise, <c>false</c>.</value>
        public bool? IsExport
        {
            // Null when no read type is chosen, so the UI can tell "unknown" apart from false.
            get
            {
                return Model.ReadType != null ? Model.ReadType.IsExport : (bool?)null;
            }
        }

        #endregion
    }
}
