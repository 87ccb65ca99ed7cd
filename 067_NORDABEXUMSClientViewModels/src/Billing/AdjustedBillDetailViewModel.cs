/*
 * Presents one adjusted-bill detail line, a meter register's prior and current reading, for
 * editing and validation. Read-only values are pulled through the model's register and meter-model
 * chain. Setting either reading writes it into the model, raises a change notification and then
 * recomputes Usage through SharedUtilities.CalculateConsumption, which stores the result in the
 * model's RawUsage. Validation of the two readings builds a numeric format from the meter's dial
 * and decimal counts. It checks each reading against that format and against the largest value the
 * dials can show, and the indexer and Error both reach those checks through ValidateReadings.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Globalization;
using System.Text;
using NORDABEX.UMS.SDK.Common.Utils;
using NORDABEX.UMS.Shared.Models;

namespace NORDABEX.UMS.Client.ViewModels.Billing
{
    public class AdjustedBillDetailViewModel : ViewModelBase<AdjustedBillDetail>
    {
        #region Member Variables

        /// <summary>
        /// Cache for the reading format string. It starts empty, is filled on first use by
        /// ReadingFormat, and is reused once it is non-empty.
        /// </summary>
        private string _readingFormat;        

        #endregion Member Variables

        #region Constructors

        public AdjustedBillDetailViewModel(AdjustedBillDetail model)
            : base(model)
        {
            _readingFormat = string.Empty;
        }

        #endregion Constructors

        #region Properties

        public virtual string ServiceName
        {
            get { return Model.Service.ServiceName; }
        }

        public virtual string SerialNo
        {
            get { return Model.Register.InventoryItemMeterRegister.InventoryItem.SerialNo; }
        }

        public virtual byte MeterDials
        {
            get { return Model.Register.InventoryItemMeterRegister.InventoryMeterModelRegister.Dials; }
        }

        public virtual byte MeterDecimals
        {
            get { return Model.Register.InventoryItemMeterRegister.InventoryMeterModelRegister.Decimals; }
        }

        public virtual Decimal MeterMultiplier
        {
            get { return Model.Register.InventoryItemMeterRegister.InventoryMeterModelRegister.Multiplier; }
        }

        public virtual Int32 AdjustmentTypeID
        {
            get { return Model.Register.InventoryItemMeterRegister.InventoryMeterModelRegister.AdjustmentType.AdjustmentTypeID; }    
        }

        public virtual Decimal AdjustmentNo
        {
            get { return Model.Register.InventoryItemMeterRegister.AdjustmentNo; }
        }

        public virtual String ReadMeasurementTypeCode
        {
            get { return Model.Register.InventoryItemMeterRegister.InventoryMeterModelRegister.ReadMeasurementType.Code; }
        }

        #region Current Read

        public virtual Int64 CurrentReadID
        {
            get { return Model.CurrentRead.RegisterReadID; }
        }

        [Required]
        public virtual Decimal CurrentRead
        {
            get { return Model.CurrentRead.Reading; }
            set
            {
                // Only an actual change writes, notifies and recalculates, so assigning the same
                // value leaves Usage untouched.
                if (Model.CurrentRead.Reading != value)
                {
                    Model.CurrentRead.Reading = value;
                    OnPropertyChanged(() => CurrentRead);
                    // Runs after the notification, so Usage is recomputed from the new current
                    // reading and the unchanged prior reading. Date changes never trigger a
                    // recalculation.
                    CalculateUsage();
                }
            }
        }

        [Required]
        public virtual DateTime CurrentReadDate
        {
            get { return Model.CurrentRead.ReadDate; }
            set
            {
                if (Model.CurrentRead.ReadDate != value)
                {
                    Model.CurrentRead.ReadDate = value;
                    OnPropertyChanged(() => CurrentReadDate);
                }
            }
        }

        #endregion Current Read

        #region Prior Read

        public virtual Int64 PriorReadID
        {
            get { return Model.PriorRead.RegisterReadID; }
        }

        [Required]
        public virtual Decimal PriorRead
        {
            get { return Model.PriorRead.Reading; }
            set
            {
                if (Model.PriorRead.Reading != value)
                {
                    Model.PriorRead.Reading = value;
                    OnPropertyChanged(() => PriorRead);
                    // Same order as CurrentRead: store, notify, then recompute Usage with the new
                    // prior reading.
                    CalculateUsage();
                }
            }
        }

        [Required]
        public virtual DateTime PriorReadDate
        {
            get { return Model.PriorRead.ReadDate; }
            set
            {
                if (Model.PriorRead.ReadDate != value)
                {
                    Model.PriorRead.ReadDate = value;
                    OnPropertyChanged(() => PriorReadDate);
                }
            }
        }

        #endregion Prior Read

        public virtual Boolean IsPriorRollover
        {
            get { return Model.IsPriorRollover; }
        }

        public virtual Decimal Usage
        {
            get { return Model.RawUsage; }
            // Private, so Usage changes only through CalculateUsage. Because it writes the model's
            // RawUsage, that value is overwritten whenever a reading changes.
            private set
            {
                if (Model.RawUsage != value)
                {
                    Model.RawUsage = value;
                    OnPropertyChanged(() => Usage);
                }
            }
        }

        /// <summary>
        /// Builds a format with one '0' per dial plus, when the meter has decimals, a point and one
        /// '0' per decimal. For example, 5 dials and 2 decimals give "00000.00". With zero dials
        /// and zero decimals the result is empty, so nothing is cached and it is rebuilt on each
        /// call.
        /// </summary>
        private String ReadingFormat
        {
            get
            {
                if (!String.IsNullOrEmpty(_readingFormat))
                {
                    return _readingFormat;
                }

                // PadLeft on the still-empty cache yields exactly MeterDials zeros.
                _readingFormat = _readingFormat.PadLeft(MeterDials, '0');

                if (MeterDecimals > 0)
                {
                    _readingFormat += ".";
                    _readingFormat += String.Empty.PadRight(MeterDecimals, '0');
                }

                return _readingFormat;
            }
        }

        private Int64 MaxReading
        {
            // The largest value the dials can show is 10 to the power of MeterDials, minus one.
            // For example, 4 dials give 9999.
            get { return Convert.ToInt64(Math.Pow(10d, MeterDials)) - 1; }
        }
        #endregion Properties

        #region Methods

        /// <summary>
        /// Only the two reading columns get extra checks. ValidateReadings starts from the base
        /// message for that column, so the base message is kept.
        /// </summary>
        public override String this[String columnName]
        {
            get
            {
                if (columnName.Equals("CurrentRead") || 
                    columnName.Equals("PriorRead"))
                {
                    return ValidateReadings(columnName);
                }

                return base[columnName];
            }
        }

        public override String Error
        {
            get
            {
                // Joins the base error text with the reading checks for both columns; each reading
                // message ends with a newline.
                var s = new StringBuilder(base.Error);
                s.Append(ValidateReadings("CurrentRead"));
                s.Append(ValidateReadings("PriorRead"));
                return s.ToString();
            }
        }

        private String ValidateReadings(String columnName)
        {
            var sb = new StringBuilder(base[columnName]);

            var read = (columnName.Equals("CurrentRead")) ? CurrentRead : PriorRead;

            // Round-trips the reading through ReadingFormat; a difference means the reading has
            // more decimal places than the meter allows. For example, format "0000.0" turns 123.46
            // into "0123.5", which parses to 123.5, so the format message is added.
            Decimal d = Decimal.Parse(read.ToString(ReadingFormat));

            if (read != d)
            {
                sb.AppendFormat("{0} should be of format {1}{2}", columnName, ReadingFormat, Environment.NewLine);
            }

            // Checked separately from the format test, so one reading can produce both messages.
            // For example, 10000 on a 4-dial meter formats unchanged but exceeds 9999.
            if (read > MaxReading)
            {
                sb.AppendFormat("{0} should be less than or equal to {1}{2}", columnName, MaxReading, Environment.NewLine);
            }

            return sb.ToString();
        }

        /// <summary>
        /// Passes the readings, dial and decimal counts, multiplier, adjustment type and number,
        /// and the prior rollover flag. Assigning through Usage raises a change only when the
        /// result differs.
        /// </summary>
        private void CalculateUsage()
        {
            Usage = SharedUtilities.CalculateConsumption(
                PriorRead, CurrentRead, MeterDials, MeterDecimals, MeterMultiplier,
                AdjustmentTypeID, AdjustmentNo, IsPriorRollover);
        }

        #endregion Methods
    }
}
