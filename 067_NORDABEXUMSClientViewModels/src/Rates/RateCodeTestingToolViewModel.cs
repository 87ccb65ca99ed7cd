/*
 * Backs a rate code testing screen: it wraps one Rate and collects a service date range, a bill
 * phase and per-item inputs for usage by meter size and for multi-fixed items, then exposes the
 * calculated charges. Validation attributes on the date properties name boolean properties of this
 * same class, which check the range against the rate's effective dates and fixed limits. Error
 * state, the validation switch and change notifications are passed down to every item in both
 * input collections. Assigning Results raises change notices for the Has* flags that the view uses
 * to show each result group.
 */
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.Client.ViewModels.Attributes.DataAnnotations;
using static NORDABEX.UMS.FWK.UI.ControlEnumerations;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Rates;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using ClientExceptionName = NORDABEX.UMS.FWK.UI.ControlEnumerations.ClientExceptionName;
using Phase = NORDABEX.UMS.Client.Utils.Enumerations.Phase;
using RDType = NORDABEX.UMS.Client.Utils.Enumerations.RDType;
using Prorate = NORDABEX.UMS.Shared.Models.Rates.Prorate;
using RateType = NORDABEX.UMS.Shared.Models.RateType;

namespace NORDABEX.UMS.Client.ViewModels.Rates
{
	public class RateCodeTestingToolViewModel : ViewModelBase<Shared.Models.Rate>
	{
		/// <summary>
		/// Starts with a 30-day range ending today, so a run today covers the 30 days before it.
		/// Setting IsRegularBill goes through its setter and leaves BillType at Phase.Normal. The
		/// four item collections stay null until assigned, and for MIN_CONS or MFI rates with
		/// details, StartDateIsValidForEffective needs RateMeterSizes or RateMultiFixedItems
		/// assigned first.
		/// </summary>
		public RateCodeTestingToolViewModel(Rate model)
		{
			_endDate = DateTime.Today;
			_startDate = _endDate.AddDays(-30);
			_rateModel = model;
			IsRegularBill = true;
			Results = new CalculationResults();
			_isProcessing = false;
		}

		/// <summary>
		/// The screen counts as invalid if this object or any usage or multi-fixed item has errors.
		/// A null collection is skipped rather than counted.
		/// </summary>
		public override bool HasErrors
		{
			get
			{
				var hasErrors = base.HasErrors;

				if (MeterUsageItems != null)
					hasErrors = hasErrors || MeterUsageItems.Any(u => u.HasErrors);

                if (MultiFixedItems != null)
					hasErrors = hasErrors || MultiFixedItems.Any(u => u.HasErrors);

				return hasErrors;
			}
		}

		public override bool IsDataAnnotationValidationEnabled
		{
			get
			{
				return base.IsDataAnnotationValidationEnabled;
			}

			// The flag is copied to every child item so the whole form validates together. Turning
			// it on also raises a notice for every property, so bound views read each value and
			// its validation again.
			set
			{
				base.IsDataAnnotationValidationEnabled = value;

				if (MeterUsageItems != null)
					MeterUsageItems.Do(u => u.IsDataAnnotationValidationEnabled = value);

                if (MultiFixedItems != null)
					MultiFixedItems.Do(u => u.IsDataAnnotationValidationEnabled = value);

				if (value)
					NotifyAllPropertiesChanged();
			}
		}

		/// <summary>
		/// Refreshes the child items too, so item rows update along with this object's own
		/// properties.
		/// </summary>
		public override void NotifyAllPropertiesChanged()
		{
			base.NotifyAllPropertiesChanged();
			if (MeterUsageItems != null)
				MeterUsageItems.Do(m => m.NotifyAllPropertiesChanged());

            if (MultiFixedItems != null)
				MultiFixedItems.Do(m => m.NotifyAllPropertiesChanged());
		}

		private DateTime _startDate;
		[NordabexRequired("Service Start Date")]
		[NordabexIsTrueProperty("StartDateIsValidForEffective", "Service Start Date must not be earlier than rate effective date")]
		[NordabexIsTrueProperty("StartDateIsValidRange", "Service Start Date must be greater than or equal to 1/1/1900")]
		[NordabexIsTrueProperty("DateRangeIsValid", "Service Start Date must be before the Service End Date")]
		public DateTime StartDate
		{
			get { return _startDate; }
			set
			{
				if (_startDate != value)
				{
					OnPropertyChanging(() => StartDate);
					// The effective-date check depends on StartDate, so its notice is raised
					// alongside StartDate's.
					OnPropertyChanging(() => StartDateIsValidForEffective);
					_startDate = value;
					OnPropertyChanged(() => StartDate);
					OnPropertyChanged(() => StartDateIsValidForEffective);
				}
			}
		}

		private DateTime _endDate;
		[NordabexRequired("Service End Date")]
		[NordabexIsTrueProperty("EndDateIsValidRange", "Service End Date must be less than or equal to 6/6/2079")]
		[NordabexIsTrueProperty("DateRangeIsValid", "Service Start Date must be before the Service End Date")]
		public DateTime EndDate
		{
			get { return _endDate; }
			set
			{
				if (_endDate != value)
				{
					OnPropertyChanging(() => EndDate);
					_endDate = value;
					OnPropertyChanged(() => EndDate);
				}
			}
		}

		private Phase _billType;
		[NordabexRequired("Bill type")]
		public Phase BillType
		{
			get { return _billType; }
			set
			{
				if (_billType != value)
				{
					OnPropertyChanging(() => BillType);
					_billType = value;
					OnPropertyChanged(() => BillType);
				}
			}
		}

		private Rate _rateModel;
		private ObservableCollection<MeterSize> _rateMeterSizes;
		private ObservableCollection<MeterUsageItem> _meterUsageItems;

		/// <summary>
		/// Assigning a new collection raises no property-change notice, unlike RateMeterSizes.
		/// </summary>
		public ObservableCollection<MeterUsageItem> MeterUsageItems
		{
			get { return _meterUsageItems; }
			set
			{
				_meterUsageItems = value;
			}
		}

		private ObservableCollection<MFItem> _rateMfItems;
		private ObservableCollection<MultiFixedItem> _mfItems;

        public ObservableCollection<MultiFixedItem> MultiFixedItems
		{
			get { return _mfItems; }
			set
			{
				_mfItems = value;
			}
		}

		public bool DateRangeIsValid
		{
			get
			{
				// The comparison is strict, so a range that starts and ends on the same date
				// fails.
				return StartDate < EndDate;
			}
		}

		private bool _startDateIsValid;
		public bool StartDateIsValidForEffective
		{
			// The earliest Consumption detail date sets the floor for every rate type. Casting to
			// DateTime? makes Min return null on an empty set instead of throwing, and that null
			// falls back to DateTime.MinValue, which never blocks a start date. Example:
			// Consumption details dated 3/1 and 5/1 give a floor of 3/1, so a start of 2/15 fails.
			// Any rate type other than MIN_CONS, MFI or CONS returns false and fails validation.
			get
			{
				//The minimum date for the rate
				var rateMinDate = _rateModel.RateDetails.Where(d => d.RDTypeID == (int)RDType.Consumption).Min(d => (DateTime?)d.EffectiveDate) ?? DateTime.MinValue;

				// A rate with no Usage detail, or no detail for the listed sizes or items, sets no
				// earliest date from them, so only the dates it has are checked.
				if (_rateModel.RateType.RateTypeID == (int) RateType.Codes.MIN_CONS)
				{
					//Min allowed for consumption
					var consMinDate = _rateModel.RateDetails.Where(d => RateMeterSizes.Any(s => s.MeterSizeID == d.MeterSizeID)).Min(d => (DateTime?)d.EffectiveDate) ?? DateTime.MinValue;
					// Both floors must hold. Example: the earliest detail for a listed meter size
					// is 4/1 and the earliest Consumption detail is 3/1, so the start date must be
					// on or after 4/1.
					return StartDate >= consMinDate && StartDate >= rateMinDate;
				}
				else if (_rateModel.RateType.RateTypeID == (int) RateType.Codes.MFI)
				{
					//Min allowed for multi-fixed
					var mfMinDate = _rateModel.RateDetails.Where(d => RateMultiFixedItems.Any(s => s.MFItemID == d.MFItemID)).Min(d => (DateTime?)d.EffectiveDate) ?? DateTime.MinValue;
					// Works the same way as the minimum-consumption case, but matches details by
					// MFItemID against the rate's multi-fixed items.
					return StartDate >= mfMinDate && StartDate >= rateMinDate;
				}
                else if (_rateModel.RateType.RateTypeID == (int) RateType.Codes.CONS)
					return StartDate >= rateMinDate;
				else return false;
			}

			set
			{
				OnPropertyChanging(() => StartDateIsValidForEffective);
				_startDateIsValid = value;
				OnPropertyChanged(() => StartDateIsValidForEffective);
			}
		}

		public bool StartDateIsValidRange
		{
			get
			{
				// The bound is inclusive, so 1/1/1900 itself passes.
				return StartDate >= new DateTime(1900, 1, 1);
			}
		}

		public bool EndDateIsValidRange
		{
			get
			{
				// The bound is inclusive, so 6/6/2079 itself passes.
				return EndDate <= new DateTime(2079, 6, 6);
			}
		}
		/// <summary>
		/// The Rate is set only in the constructor, so these read-through properties never raise
		/// change notices.
		/// </summary>
		public string RateCode
		{
			get
			{
				return _rateModel.Code;
			}
		}

		public string RateDescription
		{
			get
			{
				return _rateModel.Description;
			}
		}

		public string RateTypeDescription
		{
			get
			{
				return _rateModel.RateType.Description;
			}
		}

		public string RateService
		{
			get
			{
				return _rateModel.Service.ServiceName;
			}
		}

        public bool IsMfiRate
		{
			get
			{
				return _rateModel.RateType.RateTypeID == (int) RateType.Codes.MFI;
			}
		}

		public bool IsMinConsRate
		{
			get
			{
				return _rateModel.RateType.RateTypeID == (int) RateType.Codes.MIN_CONS;
			}
		}

		public bool IsConsRate
		{
			get
			{
				return _rateModel.RateType.RateTypeID == (int) RateType.Codes.CONS;
			}
		}

		public bool HasMinResults
		{
			get
			{
				return Results != null && Results.Minimums != null && Results.Minimums.Count > 0;
			}
		}

		public bool HasMfiResults
		{
			get
			{
				return Results != null && Results.MFIs != null && Results.MFIs.Count > 0;
			}
		}

		public bool HasUsageResults
		{
			get
			{
				if (Results != null && Results.Usages != null && Results.Usages.Count > 0)
				{
					// A usage list whose rows all have zero or negative cost and usage counts as
					// no usage result. Example: two tiers with BilledCost 0 and BilledUsage 0
					// return false.
					return Results.Usages.Any(m => m.BilledCost > 0) || Results.Usages.Any(m => m.BilledUsage > 0);
				}

				return false;
			}
		}

		public bool HasResults
		{
			get
			{
				return HasMinResults || HasMfiResults || HasUsageResults;
			}
		}

		/// <summary>
		/// Unlike the date setters, this setter raises its notices even when the same collection is
		/// assigned again.
		/// </summary>
		public ObservableCollection<MeterSize> RateMeterSizes
		{
			get { return _rateMeterSizes; }
			set
			{
				OnPropertyChanging(() => RateMeterSizes);
				_rateMeterSizes = value;
				OnPropertyChanged(() => RateMeterSizes);
			}
		}

		public ObservableCollection<MFItem> RateMultiFixedItems
		{
			get { return _rateMfItems; }
			set
			{
				OnPropertyChanging(() => RateMultiFixedItems);
				_rateMfItems = value;
				OnPropertyChanged(() => RateMultiFixedItems);
			}
		}

		public bool IsFirstBill
		{
			get { return BillType == Phase.First; }
			// Only true is acted on. When a radio group unchecks this option, nothing happens
			// here, and BillType keeps the value set by the option that was checked.
			set
			{
				if (value)
				{
					OnPropertyChanging(() => IsFirstBill);
					BillType = Phase.First;
					OnPropertyChanged(() => IsFirstBill);
				}

			}
		}

		public bool IsRegularBill
		{
			get { return BillType == Phase.Normal; }
			set
			{
				if (value)
				{
					OnPropertyChanging(() => IsRegularBill);
					BillType = Phase.Normal;
					OnPropertyChanged(() => IsRegularBill);
				}

			}
		}

		public bool IsFinalBill
		{
			get { return BillType == Phase.Final; }
			set
			{
				if (value)
				{
					OnPropertyChanging(() => IsFinalBill);
					BillType = Phase.Final;
					OnPropertyChanged(() => IsFinalBill);
				}
			}

		}

		private CalculationResults _results;
		public CalculationResults Results
		{
			get { return _results; }
			// The four Has* flags are computed from Results, so they are announced with it.
			set
			{
				OnPropertyChanging(() => Results);
				OnPropertyChanging(() => HasMinResults);
				OnPropertyChanging(() => HasMfiResults);
				OnPropertyChanging(() => HasUsageResults);
				OnPropertyChanging(() => HasResults);
				_results = value;
				OnPropertyChanged(() => Results);
				OnPropertyChanged(() => HasMinResults);
				OnPropertyChanged(() => HasMfiResults);
				OnPropertyChanged(() => HasUsageResults);
				OnPropertyChanged(() => HasResults);
			}
		}

		private bool _isProcessing;
		public bool IsProcessing
		{
			get { return _isProcessing; }
			set 
			{
				OnPropertyChanging(() => IsProcessing);
				_isProcessing = value;
				OnPropertyChanged(() => IsProcessing, true);
			}
		}
	}

	/// <summary>
	/// Pairs a bill phase with a Prorate selection.
	/// </summary>
	public class RateCodeProrateOptions
	{
		public Phase BillType { get; set; }

        public Prorate ProrateSelection { get; set; }
	}

	/// <summary>
	/// One row of metered usage input. The attribute on UsageMeterSize names
	/// MeterIsValidForDateRange, which starts true and changes only when code outside this class
	/// sets it.
	/// </summary>
	public class MeterUsageItem : ViewModelBase
	{
		private bool _meterIsValidForDateRange = true;
		[NordabexIsTrueProperty("MeterIsValidForDateRange", "This meter size does not have an effective date for the selected date range.")]
		public MeterSize UsageMeterSize
		{
			get; set;
		}
		
		/// <summary>
		/// Usage is limited to the range zero through 9,999,999,999.99999. The string array
		/// supplies the values shown in the out-of-range message.
		/// </summary>
		[NordabexRange(0.0, 9999999999.99999, ClientExceptionName.ValueOutOfRange, new [] { "Usage", "zero", "9,999,999,999.99999" })]
		public decimal Usage
		{
			get; set;
		}

		public bool MeterIsValidForDateRange
		{
			get
			{
				return _meterIsValidForDateRange;
			}
			set
			{
				OnPropertyChanging(() => MeterIsValidForDateRange);
				_meterIsValidForDateRange = value;
				OnPropertyChanged(() => MeterIsValidForDateRange);
			}
		}
	}

	/// <summary>
	/// One row of multi-fixed input. The attribute on Item names MfiIsValidForDateRange, which
	/// starts true like the meter flag. Only Quantity carries a range limit, and Charge has none.
	/// </summary>
	public class MultiFixedItem : ViewModelBase
	{		
		private bool _mfiIsValidForDateRange = true;
		[NordabexIsTrueProperty("MfiIsValidForDateRange", "This multi-fixed item does not have an effective date for the selected date range.")]
		public MFItem Item
		{
			get; set;
		}

		public decimal Charge
		{
			get; set;
		}

		[NordabexRange(0.0, 9999999999.99999, ClientExceptionName.ValueOutOfRange, new [] { "Quantity", "zero", "9,999,999,999.99999" })]
		public decimal Quantity
		{
			get; set;
		}

		public bool MfiIsValidForDateRange
		{
			get
			{
				return _mfiIsValidForDateRange;
			}
			set
			{
				OnPropertyChanging(() => MfiIsValidForDateRange);
				_mfiIsValidForDateRange = value;
				OnPropertyChanged(() => MfiIsValidForDateRange);
			}
		}
	}

	/// <summary>
	/// Each result class sets its RDType in its constructor, so a new instance is tagged by kind:
	/// Consumption here, Min and MFI below.
	/// </summary>
	public class UsageCalculationResult
	{
	    public UsageCalculationResult()
	    {
	        RDType = RDType.Consumption;
	    }

	    public RDType RDType
	    {
	        get; set;
	    }
	    public decimal BilledUsage { get; set; }
		public decimal BilledCost { get; set; }
		public int TierNo { get; set; }
		public DateTime EffectiveDate { get; set; }
		public int BilledDays { get; set; }
	}

	public class MinimumCalculationResult
	{
	    public MinimumCalculationResult()
	    {
	        RDType = RDType.Min;
	    }

	    public RDType RDType
	    {
	        get; set;
	    }

	    public decimal Allowance { get; set; }
		public decimal BilledCost { get; set; }
		public MeterSize MinMeter { get; set; }
		public DateTime EffectiveDate { get; set; }
		public int BilledDays { get; set; }
	}

	public class MfiCalculationResult
	{
	    public MfiCalculationResult()
	    {
	        RDType = RDType.MFI;
	    }

	    public RDType RDType
	    {
	        get; set;
	    }

	    public decimal BilledCost { get; set; }
		public decimal Count { get; set; }
		public string Description { get; set; }
		public DateTime EffectiveDate { get; set; }
		public int BilledDays { get; set; }
	}

	public class CalculationResults
	{
		/// <summary>
		/// All three lists start empty rather than null, so a new instance makes every Has* flag
		/// false until rows are added.
		/// </summary>
		public CalculationResults()
		{
			Minimums = new ModelCollection<MinimumCalculationResult>();
			Usages = new ModelCollection<UsageCalculationResult>();
			MFIs = new ModelCollection<MfiCalculationResult>();
		}
		/// <summary>
		/// The "N" format shows group separators and the current culture's default number of
		/// decimals.
		/// </summary>
		[DisplayFormat(DataFormatString = "{0:N}")]
		public decimal TotalCost { get; set; }
		[DisplayFormat(DataFormatString = "{0:N}")]
		public decimal TotalUsage { get; set; }
		public ModelCollection<MinimumCalculationResult> Minimums { get; set; }
		public ModelCollection<UsageCalculationResult> Usages { get; set; }
		public ModelCollection<MfiCalculationResult> MFIs { get; set; }
	}
}
