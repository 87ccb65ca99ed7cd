/*
 * Wraps a RateUsageMinimum model: each property reads and writes straight through to it, and a
 * setter raises a change notification only when it receives a different value. The indexer sends
 * per-column validation to ValidateData. ValidateData takes the base class's message for that
 * column first, then appends range and required-selection checks. Those checks are gated by three
 * switches: UseFixedMinimum, UseHistoricalUsageRatchet and UsePowerFactor. A null or empty column
 * name runs every enabled check at once, so one method serves both single-field and whole-object
 * validation.
 */
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Shared.Models.Rates;
using System;

namespace NORDABEX.UMS.Client.ViewModels.Rates
{
	/// <summary>
	/// View model for a RateUsageMinimum.
	/// </summary>
	[Serializable]
	public class RateUsageMinimumViewModel : ViewModelBase<RateUsageMinimum>
	{
		#region Constructor

		/// <summary>
		/// The constructor.
		/// </summary>
		/// <param name="model"> The RateUsageMinimum Model. </param>
		public RateUsageMinimumViewModel(RateUsageMinimum model) : base(model)
		{
		}

		#endregion Constructor
         
		/// <summary>
		/// The setter compares with the model before writing, so assigning the current value raises
		/// no notification; the other properties follow the same pattern.
		/// </summary>
		public virtual int RateID
		{
			get
			{
				return Model.RateID;
			}
			set
			{
				if (Model.RateID != value)
				{
					Model.RateID = value;
					OnPropertyChanged(() => RateID);
				}
			}
		}
		/// <summary>
		/// Turns the FixedMinimumUsage range check on; while this is false, ValidateData ignores
		/// FixedMinimumUsage whatever its value.
		/// </summary>
		public virtual bool UseFixedMinimum
		{
			get
			{
				return Model.UseFixedMinimum;
			}
			set
			{
				if (Model.UseFixedMinimum != value)
				{
					Model.UseFixedMinimum = value;
					OnPropertyChanged(() => UseFixedMinimum);
				}
			}
		}
		public virtual decimal FixedMinimumUsage
		{
			get
			{
				return Model.FixedMinimumUsage;
			}
			set
			{
				if (Model.FixedMinimumUsage != value)
				{
					Model.FixedMinimumUsage = value;
					OnPropertyChanged(() => FixedMinimumUsage);
				}
			}
		}
		/// <summary>
		/// Gates both ratchet checks in ValidateData: RatchetPriorPeriods and RatchetPercent are
		/// validated only while this is true.
		/// </summary>
		public virtual bool UseHistoricalUsageRatchet
		{
			get
			{
				return Model.UseHistoricalUsageRatchet;
			}
			set
			{
				if (Model.UseHistoricalUsageRatchet != value)
				{
					Model.UseHistoricalUsageRatchet = value;
					OnPropertyChanged(() => UseHistoricalUsageRatchet);
				}
			}
		}
		public virtual int RatchetPriorPeriods
		{
			get
			{
				return Model.RatchetPriorPeriods;
			}
			set
			{
				if (Model.RatchetPriorPeriods != value)
				{
					Model.RatchetPriorPeriods = value;
					OnPropertyChanged(() => RatchetPriorPeriods);
				}
			}
		}		
        /// <summary>
        /// Checked as 0 to 100 inclusive while the ratchet is on, so 100 passes and 100.01 fails.
        /// </summary>
        public virtual decimal RatchetPercent
        {
            get
            {
                return Model.RatchetPercent;
            }
            set
            {
                if (Model.RatchetPercent != value)
                {
                    Model.RatchetPercent = value;
                    OnPropertyChanged(() => RatchetPercent);
                }
            }
        }

        #region Temp properties for power factor

        /// <summary>
        /// The power factor setters raise a changing notification with the string property name
        /// before the model is written and a changed notification after it. The properties above
        /// raise only the changed one. This flag gates all five power factor checks in
        /// ValidateData.
        /// </summary>
        public bool UsePowerFactor
        {
            get { return Model.UsePowerFactor; }
            set
            {
                if (Model.UsePowerFactor != value)
                {
                    OnPropertyChanging("UsePowerFactor");
                    Model.UsePowerFactor = value;
                    OnPropertyChanged("UsePowerFactor");
                }
            }
        }
        /// <summary>
        /// ValidateData treats null and zero alike as "not selected" for this and the other three
        /// type IDs.
        /// </summary>
        public int? PowerTypeId1
        {
            get { return Model.PowerTypeId1; }
            set
            {
                if (Model.PowerTypeId1 != value)
                {
                    OnPropertyChanging("PowerTypeId1");
                    Model.PowerTypeId1 = value;
                    OnPropertyChanged("PowerTypeId1");
                }
            }
        }
        public int? ReadMeasurementTypeID1
        {
            get { return Model.ReadMeasurementTypeID1; }
            set
            {
                if (Model.ReadMeasurementTypeID1 != value)
                {
                    OnPropertyChanging("ReadMeasurementTypeID1");
                    Model.ReadMeasurementTypeID1 = value;
                    OnPropertyChanged("ReadMeasurementTypeID1");
                }
            }
        }
        public int? PowerTypeId2
        {
            get { return Model.PowerTypeId2; }
            set
            {
                if (Model.PowerTypeId2 != value)
                {
                    OnPropertyChanging("PowerTypeId2");
                    Model.PowerTypeId2 = value;
                    OnPropertyChanged("PowerTypeId2");
                }
            }
        }
        public int? ReadMeasurementTypeID2
        {
            get { return Model.ReadMeasurementTypeID2; }
            set
            {
                if (Model.ReadMeasurementTypeID2 != value)
                {
                    OnPropertyChanging("ReadMeasurementTypeID2");
                    Model.ReadMeasurementTypeID2 = value;
                    OnPropertyChanged("ReadMeasurementTypeID2");
                }
            }
        }
        public decimal? PowerFactor
        {
            get { return Model.PowerFactor; }
            set
            {
                if (Model.PowerFactor != value)
                {
                    OnPropertyChanging("PowerFactor");
                    Model.PowerFactor = value;
                    OnPropertyChanged("PowerFactor");
                }
            }
        }
        /// <summary>
        /// Each lookup recomputes validation from the current property values; no result is kept
        /// between calls.
        /// </summary>
        public override string this[string columnName]
        {
            get
            {
                return ValidateData(columnName);
            }
        }
        /// <summary>
        /// Returns null when data-annotation validation is disabled; otherwise returns all failing
        /// messages joined into one string, which is empty when every check passes.
        /// </summary>
        private string ValidateData(string columnName)
        {
            if (!IsDataAnnotationValidationEnabled)
            {
                return null;
            }

            bool isColumnNameNullOrEmpty = string.IsNullOrEmpty(columnName);

            // The base indexer's message for the same column is added first, so it appears ahead
            // of the rule messages below.
            string udm = base[columnName];
            var sb = new System.Text.StringBuilder();

            if (!string.IsNullOrEmpty(udm))
            {
                sb.AppendInNewLine(udm);
            }

            if (UseFixedMinimum)
            {
                if (isColumnNameNullOrEmpty || columnName.Equals("FixedMinimumUsage"))
                {
                    // Example with UseFixedMinimum true: -1 fails and 500 passes.
                    if (FixedMinimumUsage < 0 || FixedMinimumUsage >= 9999999999.99999m)
                    {
                        sb.AppendInNewLine("Fixed Minimum Usage should be between 0 and 9,999,999,999.99999");
                    }
                }
            }

            if (UseHistoricalUsageRatchet)
            {
                if (isColumnNameNullOrEmpty || columnName.Equals("RatchetPriorPeriods"))
                {
                    // Example with the ratchet on: 0 or -3 fails, 12 passes.
                    if (RatchetPriorPeriods <= 0 || RatchetPriorPeriods >= 999)
                    {
                        sb.AppendInNewLine("Ratchet Prior Months should be between 1 and 999.");
                    }
                }

                if (isColumnNameNullOrEmpty || columnName.Equals("RatchetPercent"))
                {
                    if (RatchetPercent < 0 || RatchetPercent > 100)
                    {
                        sb.AppendInNewLine("Ratchet Percent should be between 0 and 100.");
                    }
                }
            }

            if (UsePowerFactor)
            {
                if (isColumnNameNullOrEmpty || columnName.Equals("PowerTypeId1"))
                {
                    // Selection is checked before uniqueness, so an unselected type reports only
                    // the missing-value message.
                    if (!PowerTypeId1.HasValue || PowerTypeId1 == 0)
                    {
                        sb.AppendInNewLine("Please select a value for Power type 1.");
                    }
                    else
                    {
                        // This compares nullable ints: if PowerTypeId2 is still null the result is
                        // false, so the duplicate message appears only once both hold the same
                        // number.
                        if (PowerTypeId1 == PowerTypeId2)
                        {
                            sb.AppendInNewLine("Power type 1 and Power type 2 cannot be the same value.");
                        }
                    }
                }
                if (isColumnNameNullOrEmpty || columnName.Equals("ReadMeasurementTypeID1"))
                {
                    if (!ReadMeasurementTypeID1.HasValue || ReadMeasurementTypeID1 == 0)
                    {
                        sb.AppendInNewLine("Please select a value for Read measurment type 1.");
                    }
                    else
                    {
                        if (ReadMeasurementTypeID1 == ReadMeasurementTypeID2)
                        {
                            sb.AppendInNewLine("Read measurment type 1 and Read measurment type 2 cannot be the same value.");
                        }
                    }
                }
                // The pair checks are repeated from the second field's side, so validating either
                // column alone still reports the clash. With both power types set to 3 and an
                // empty column name, both duplicate messages are appended.
                if (isColumnNameNullOrEmpty || columnName.Equals("PowerTypeId2"))
                {
                    if (!PowerTypeId2.HasValue || PowerTypeId2 == 0)
                    {
                        sb.AppendInNewLine("Please select a value for Power type 2.");
                    }
                    else
                    {
                        if (PowerTypeId1 == PowerTypeId2)
                        {
                            sb.AppendInNewLine("Power type 2 and Power type 1 cannot be the same value.");
                        }
                    }
                }
                if (isColumnNameNullOrEmpty || columnName.Equals("ReadMeasurementTypeID2"))
                {
                    if (!ReadMeasurementTypeID2.HasValue || ReadMeasurementTypeID2 == 0)
                    {
                        sb.AppendInNewLine("Please select a value for Read measurment type 2.");
                    }
                    else
                    {
                        if (ReadMeasurementTypeID1 == ReadMeasurementTypeID2)
                        {
                            sb.AppendInNewLine("Read measurment type 2 and Read measurment type 1 cannot be the same value.");
                        }
                    }
                }
                if (isColumnNameNullOrEmpty || columnName.Equals("PowerFactor"))
                {
                    // A null PowerFactor also fails here, so the value is mandatory while
                    // UsePowerFactor is on; 1 and 100 themselves pass.
                    if (!PowerFactor.HasValue || PowerFactor < 1 || PowerFactor > 100)//PowerFactor means percentage of 1 and 100.
                        sb.AppendInNewLine("Power factor should be between 1 and 100");
                }
            }
                    
            return sb.ToString();
        }        
        #endregion
    }
}
