using NORDABEX.UMS.Client.ViewModels.Attributes.DataAnnotations;
using NORDABEX.UMS.Client.ViewModels.Collections;
using NORDABEX.UMS.Client.ViewModels.Utility;
using static NORDABEX.UMS.FWK.UI.ControlEnumerations;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Billing;
using NORDABEX.UMS.Shared.Models.Inventory;
using System;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using System.Text;

namespace NORDABEX.UMS.Client.ViewModels.Inventory
{
    /// <summary>
    /// a InventoryItemMeterRegisterViewModel class
    /// used to represent the InventoryItemMeterRegister model
    /// </summary>
    /// <seealso cref="ViewModelBase" />
    public class InventoryItemMeterRegisterViewModel : ViewModelBase<InventoryItemMeterRegister>
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="InventoryItemMeterRegisterViewModel"/> class.
        /// </summary>
        /// <param name="model">
        /// The InventoryItemMeterRegister model.
        /// </param>
        public InventoryItemMeterRegisterViewModel(InventoryItemMeterRegister model)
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
        [NordabexRange(-1000000000.00, 10000000000.00, ClientExceptionName.NotInThisRange, "Adjustment number", "negative one billion and positive ten billion")]
        public decimal AdjustmentNo
        {
            // The range is -1,000,000,000 to 10,000,000,000 inclusive, e.g. 10,000,000,000.01 is
            // rejected.
            get
            {
                return Model.AdjustmentNo;
            }
            set
            {
                if (Model.AdjustmentNo != value)
                {
                    OnPropertyChanging(() => AdjustmentNo);
                    Model.AdjustmentNo = value;
                    OnPropertyChanged(() => AdjustmentNo);
                }
            }
        }

        /// <summary>
        /// Gets or sets the type of the read.
        /// </summary>
        /// <value>
        /// The type of the read.
        /// </value>
        [NordabexRequired("read type")]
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
                    OnPropertyChanging(() => ReadType);
                    Model.ReadType = value;
                    OnPropertyChanged(() => ReadType);
                }
            }
        }

        /// <summary>
        /// Setting this swaps the model register on the wrapped model; the AdjustmentNo check reads
        /// its AdjustmentType.
        /// </summary>
        public InventoryMeterModelRegister InventoryMeterModelRegister
        {
            get
            {
                return Model.InventoryMeterModelRegister;
            }
            set
            {
                if (Model.InventoryMeterModelRegister != value)
                {
                    OnPropertyChanging(() => InventoryMeterModelRegister);
                    Model.InventoryMeterModelRegister = value;
                    OnPropertyChanged(() => InventoryMeterModelRegister);
                }

            }
        }

        public override string ToString()
        {
            
            // Throws if the model register or its ReadMeasurementType is null, unlike the guarded
            // description getters in the read view model.
            return Model.InventoryMeterModelRegister.ReadMeasurementType.ToString();
        }
        #endregion

        #region validation

        public override string this[string columnName]
        {
            get
            {
                return ValidateData(columnName);
            }
        }

        private string ValidateData(string columnName)
        {
            if (!IsDataAnnotationValidationEnabled)
            {
                // Unlike InstallationViewModel, the base annotation result is still returned when
                // validation is disabled.
                return base[columnName];
            }

            var str = new StringBuilder(base[columnName]);
            // Zero is rejected only for adjustment types with ID above 1, e.g. ID 2 with 0 fails,
            // ID 1 with 0 passes. No message is added when the model register or its AdjustmentType
            // is null, and columnName must not be null.
            if (columnName.Equals(nameof(AdjustmentNo)) && Model.AdjustmentNo == decimal.Zero && InventoryMeterModelRegister?.AdjustmentType?.AdjustmentTypeID > 1)
            {
                str.AppendInNewLine(" Adjustment Factor can not be 0.");
            }
            return str.ToString();
        }

        #endregion
    }
}
