/*
 * Holds one register of a meter model for editing: its number, read measurement type, measure
 * unit, meter size, dial and decimal counts, multiplier, adjustment type, reset flag and row
 * version. Each setter raises PropertyChanging and PropertyChanged only when the value differs.
 * The validation attributes declare which fields are required and the allowed ranges. Data
 * annotation validation starts disabled here, and the constructor gives Dials and Multiplier
 * defaults that already meet their rules. ToModel and FromModel convert through AutoMapper, and
 * FromModel returns the mapped object without resetting change tracking.
 */
using NORDABEX.UMS.Client.ViewModels.Attributes.DataAnnotations;
using static NORDABEX.UMS.FWK.UI.ControlEnumerations;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Inventory;

namespace NORDABEX.UMS.Client.ViewModels.Inventory
{
	public class InventoryMeterModelRegisterViewModel : ViewModelBase
	{
        private int inventoryMeterModelRegisterID;
        /// <summary>
        /// Stored as a byte, so register numbers run from 0 to 255.
        /// </summary>
        private byte registerNo;
        private ReadMeasurementType readMeasurementType;
        private MeasureUnit measureUnit;
        private MeterSize meterSize;
        private byte dials;
        private byte decimals;
        private decimal multiplier;
        private AdjustmentType adjustmentType;
        private bool isResetMeter;
        /// <summary>
        /// Backing field for RowVersion. The setter compares array references, not contents.
        /// </summary>
        private byte[] rowVersion;
        /// <summary>
        /// Default Constructor
        /// </summary>
		public InventoryMeterModelRegisterViewModel()
		{
            //Data validation currently triggered in the list level view models.
            this.IsDataAnnotationValidationEnabled = false;
            // The defaults make a blank register pass two rules before any edit. Multiplier 1 lies
            // inside the range above zero up to 10 billion, and Dials 1 is the lower bound of 1 to
            // 15. Decimals stays 0, which its 0 to 5 range allows.
            this.multiplier = 1m;
            this.dials = 1;
        }
        public int InventoryMeterModelRegisterID
        {
            get { return inventoryMeterModelRegisterID; }
            set
            {
                if (inventoryMeterModelRegisterID != value)
                {
                    this.OnPropertyChanging(() => this.InventoryMeterModelRegisterID);
                    inventoryMeterModelRegisterID = value;
                    this.OnPropertyChanged(() => this.InventoryMeterModelRegisterID);
                }
            }
        }

        [NordabexRequired("register number")]
        public byte RegisterNo
        {
            get { return registerNo; }
            set
            {
                if (registerNo != value)
                {
                    this.OnPropertyChanging(() => this.RegisterNo);
                    registerNo = value;
                    this.OnPropertyChanged(() => this.RegisterNo);
                }
            }
        }

        [NordabexRequired("read measurement type")]
        public ReadMeasurementType ReadMeasurementType
        {
            get { return readMeasurementType; }
            set
            {
                if (this.readMeasurementType != value)
                {
                    this.OnPropertyChanging(() => this.ReadMeasurementType);
                    readMeasurementType = value;
                    this.OnPropertyChanged(() => this.ReadMeasurementType);
                }
            }
        }

        [NordabexRequired("measure unit")]
        public MeasureUnit MeasureUnit
        {
            get { return measureUnit; }
            set
            {
                if (this.measureUnit != value)
                {
                    this.OnPropertyChanging(() => this.MeasureUnit);
                    measureUnit = value;
                    this.OnPropertyChanged(() => this.MeasureUnit);
                }
            }
        }

        [NordabexRequired("meter size")]
        public MeterSize MeterSize
        {
            get { return meterSize; }
            set
            {
                if (this.meterSize != value)
                {
                    this.OnPropertyChanging(() => this.MeterSize);
                    meterSize = value;
                    this.OnPropertyChanged(() => this.MeterSize);
                }
            }
        }

        /// <summary>
        /// Dials must lie between 1 and 15 inclusive. The byte type already rules out negative
        /// values, so 0 and anything from 16 to 255 are the failing cases.
        /// </summary>
        [NordabexRange(1, 15, ClientExceptionName.ItemMustFallWithinRangeOfXX, "Dials", "1 and 15")]
        public byte Dials
        {
            get { return dials; }
            set
            {
                if (dials != value)
                {
                    this.OnPropertyChanging(() => this.Dials);
                    dials = value;
                    this.OnPropertyChanged(() => this.Dials);
                }
            }
        }

        /// <summary>
        /// Decimals must lie between 0 and 5 inclusive. For example, 5 passes and 6 fails.
        /// </summary>
        [NordabexRange(0, 5, ClientExceptionName.ItemMustFallWithinRangeOfXX, "Decimals", "0 and 5")]
        public byte Decimals
        {
            get { return decimals; }
            set
            {
                if (decimals != value)
                {
                    this.OnPropertyChanging(() => this.Decimals);
                    decimals = value;
                    this.OnPropertyChanged(() => this.Decimals);
                }
            }
        }

        /// <summary>
        /// The lower bound is exclusive and the upper bound inclusive: 0.5 and 10000000000 pass,
        /// while 0 and 10000000001 fail. Negative multipliers fail as well.
        /// </summary>
        public bool MultiplierIsValid { get { return this.Multiplier > 0m && this.Multiplier <= 10000000000m; } }

        /// <summary>
        /// The attribute names MultiplierIsValid by string, so renaming that property breaks the
        /// link without a compile error.
        /// </summary>
        [NordabexIsTrueProperty("MultiplierIsValid", "Multiplier must be greater than zero and less than or equal to 10 billion")]
        public decimal Multiplier
        {
            get { return multiplier; }
            set
            {
                if (multiplier != value)
                {
                    this.OnPropertyChanging(() => this.Multiplier);
                    multiplier = value;
                    this.OnPropertyChanged(() => this.Multiplier);
                }
            }
        }

        [NordabexRequired("adjustment type")]
        public AdjustmentType AdjustmentType
        {
            get { return adjustmentType; }
            set
            {
                if (adjustmentType != value)
                {
                    this.OnPropertyChanging(() => this.AdjustmentType);
                    adjustmentType = value;
                    this.OnPropertyChanged(() => this.AdjustmentType);
                }
            }
        }

        public bool IsResetMeter
        {
            get { return isResetMeter; }
            set
            {
                if (isResetMeter != value)
                {
                    this.OnPropertyChanging(() => this.IsResetMeter);
                    isResetMeter = value;
                    this.OnPropertyChanged(() => this.IsResetMeter);
                }
            }
        }
        public byte[] RowVersion
        {
            get { return rowVersion; }
            set
            {
                // This is a reference comparison. A new array holding the same bytes still counts
                // as a change and raises notifications.
                if (rowVersion != value)
                {
                    this.OnPropertyChanging(() => this.RowVersion);
                    rowVersion = value;
                    this.OnPropertyChanged(() => this.RowVersion);
                }
            }
        }

        #region Public Methods
        public InventoryMeterModelRegister ToModel()
        {
            // Builds a new InventoryMeterModelRegister from this view model's current values.
            return AutoMapper.Mapper.Map<InventoryMeterModelRegisterViewModel, InventoryMeterModelRegister>(this);
        }
        public static InventoryMeterModelRegisterViewModel FromModel(InventoryMeterModelRegister model)
        {
            // The result keeps whatever change-tracking state the mapping's setter calls left
            // behind.
            return AutoMapper.Mapper.Map<InventoryMeterModelRegister, InventoryMeterModelRegisterViewModel>(model);
        }
        #endregion
    }
}
