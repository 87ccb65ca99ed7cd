/*
 * Wraps an AllocationAverage model for binding: each property reads from Model and, when set to a
 * different value, writes through to it and raises change notification. Which inputs count is
 * chosen by UseDateRange: when it is true the from/through dates apply, otherwise the count of
 * prior bill periods applies. The constructor subscribes to validation errors, and the handler
 * cancels errors for whichever inputs are not in use.
 */
using System;
using NORDABEX.UMS.Shared.Models.WaterConservation;

using NORDABEX.UMS.Client.ViewModels.Attributes.DataAnnotations;
using static NORDABEX.UMS.FWK.UI.ControlEnumerations;

namespace NORDABEX.UMS.Client.ViewModels.WaterConservation
{
	public class AllocationAverageViewModel : ViewModelBase<AllocationAverage>
	{
		#region Identity

		public int AllocationAverageID
		{
			get { return Model.AllocationAverageID; }
		}

		#endregion

		#region Calculation Method

		public Boolean IsRollingAverage
		{
			get { return Model.IsRollingAverage; }
			set
			{
                if (Model.IsRollingAverage == value)
                    return;

				Model.IsRollingAverage = value;
				OnPropertyChanged(() => IsRollingAverage);
			}
		}

		#endregion

		#region Usage Restrictions

		public Boolean UseDateRange
		{
			get { return Model.UseDateRange; }
			set
			{
                if (Model.UseDateRange == value)
                    return;

				Model.UseDateRange = value;

				// Dependent properties are re-raised because switching modes changes which
				// validation errors the handler cancels, so bound fields need to re-check.
				OnPropertyChanged(() => UseDateRange);
				OnPropertyChanged(() => PriorPeriods);
				OnPropertyChanged(() => CalculationFromDate);
				OnPropertyChanged(() => CalculationToDate);
				OnPropertyChanged(() => IsCalculationDateRangeValid);
			}
		}

		/// <summary>
		/// At least one prior bill period is required; 0 or a negative count reports a range error.
		/// </summary>
		[NordabexRange(1, Int32.MaxValue, ClientExceptionName.RangeError, "Prior bill periods", "1")]
		public Int32 PriorPeriods
		{
			get { return Model.PriorPeriods; }
			set
			{
                if (Model.PriorPeriods == value)
                    return;

				Model.PriorPeriods = value;
				OnPropertyChanged(() => PriorPeriods);
			}
		}

		[NordabexIsTrueProperty("IsCalculationDateRangeValid", ClientExceptionName.CompareInAllowableRange, "From date", "through date")]
		public DateTime CalculationFromDate
		{
			get { return Model.CalculationFromDate; }
			set
			{
                if (Model.CalculationFromDate == value)
                    return;

				Model.CalculationFromDate = value;

				OnPropertyChanged(() => CalculationFromDate);
				// The through date is re-raised too because both dates share the same range check,
				// so its error state can change when the from date moves.
				OnPropertyChanged(() => CalculationToDate);
				OnPropertyChanged(() => IsCalculationDateRangeValid);
			}
		}

		[NordabexIsTrueProperty("IsCalculationDateRangeValid", ClientExceptionName.CompareInAllowableRange, "From date", "through date")]
		public DateTime CalculationToDate
		{
			get { return Model.CalculationToDate; }
			set
			{
                if (Model.CalculationToDate == value)
                    return;

				Model.CalculationToDate = value;

				OnPropertyChanged(() => CalculationToDate);
				OnPropertyChanged(() => CalculationFromDate);
				OnPropertyChanged(() => IsCalculationDateRangeValid);
			}
		}

		public Boolean IsCalculationDateRangeValid
		{
			// Only the date parts are compared, so a from time of 15:00 and a through time of
			// 09:00 on the same day is still valid.
			get { return CalculationFromDate.Date <= CalculationToDate.Date; }
		}

		#endregion

		#region Customer Segmentation

		public Boolean IncludePreviousCustomerUsage
		{
			get { return Model.IncludePreviousCustomerUsage; }
			set
			{
                if (Model.IncludePreviousCustomerUsage == value)
                    return;

				Model.IncludePreviousCustomerUsage = value;
				OnPropertyChanged(() => IncludePreviousCustomerUsage);
			}
		}

		#endregion

		#region Constructors

		public AllocationAverageViewModel(AllocationAverage allocationAverage)
			: base(allocationAverage)
		{
			// Error filtering depends on this handler, so it must be attached before validation
			// runs.
			DataAnnotationSupport.PropertyError += DataAnnotationSupport_PropertyError;
		}

        #endregion
        #region Event Handlers

		private void DataAnnotationSupport_PropertyError(object sender, PropertyErrorEventArgs e)
		{
			// ensure the proper behaviors when the 'data validation' model is in use
			if(this.UseDateRange)
			{
				// In date-range mode a bad PriorPeriods value is ignored; in periods mode errors
				// on the two dates are ignored instead.
				if (e.PropertyName == nameof(PriorPeriods))
					e.Cancel = true;
			}
			else
			{
				switch (e.PropertyName)
				{
					case nameof(CalculationFromDate):
					case nameof(CalculationToDate):
						e.Cancel = true;
						break;
				}
			}
		}

		#endregion
	}

}
