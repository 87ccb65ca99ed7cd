using System;

namespace NORDABEX.UMS.ELDATO.Rates
{
	/// <summary>
	/// Rate averaging settings.
	/// </summary>
	[System.Serializable]
	public class RateAvg
	{
		private int intRateID;
		private int intAvgRangeMethodID;
		private int intRoundDirectionID;
		/// <summary>
		/// Despite the int prefix this field is a decimal, and it backs RoundIncrementID.
		/// </summary>
		private decimal intRoundIncrementID;
		/// <summary>
		/// Refresh does not reset this field or dcRoundIncrement, so their old values stay in
		/// place.
		/// </summary>
		private string strRoundDirection;
		private decimal dcRoundIncrement;
		private int intNoUsageOptionID;
		private int intFirstUsageOptionID;
		private int intRegularUsageOptionID;
		private int intFinalUsageOptionID;
		private int intAvgCCMID;
		private DateTime dtDateRangeMax;
		private DateTime dtDateRangeMin;
		/// <summary>
		/// Held as a byte, so the prior month count must stay within 0 to 255.
		/// </summary>
		private byte bytPriorMonths;
		private decimal decAvgCostNone;
		private decimal decAvgPercentNone;
		private decimal decAvgPercentFirst;
		private DateTime dtDateAltered;
		private int intUserAltered;
		private int intFormMode;
		private string strVersion_No;
		/// <summary>
		/// The auto properties that follow have no backing fields and are reset only through their
		/// setters in Refresh.
		/// </summary>
		private bool blnIsDailyAverage;
        
        /// <summary>
        /// Pass back the user ID as part of the version number.
        /// </summary>
        public string Version_No
		{
			get
			{
				return strVersion_No;			
			}
			set
			{
				strVersion_No = value;
			}
		}

        /// <summary>
        /// Rate ID
        /// </summary>
        public int RateID
		{
			get
			{
				return intRateID;	
			}
			set
			{
				intRateID = value;
			}
		}

        /// <summary>
        /// Daverage range method ID
        /// Used by the billing engine to determine how a usage, or usage comprison, for a regular bill should be calculated
        /// </summary>
        public int AvgRangeMethodID
		{
			get
			{
				return intAvgRangeMethodID;	
			}
			set
			{
				intAvgRangeMethodID = value;
			}
		}

        /// <summary>
        /// ID value that determines how the calculated average rounds
        /// </summary>
        public int RoundDirectionID
		{
			get
			{
				return intRoundDirectionID;	
			}
			set
			{
				intRoundDirectionID = value;
			}
		}

        /// <summary>
        /// This is used when rounding is enabled
        /// </summary>
        public decimal RoundIncrementID
		{
			// This returns a decimal even though the name ends in ID, because the backing field is
			// decimal.
			get
			{
				return intRoundIncrementID;	
			}
			set
			{
				intRoundIncrementID = value;
			}
		}

        /// <summary>
        /// If this field is used it takes priority over RoundDirectionID
        /// </summary>
        public string RoundDirection
		{
			get
			{
				return strRoundDirection;	
			}
			set
			{
				strRoundDirection = value;
			}
		}

        /// <summary>
        /// If this field is used it takes priority over the RoundIncrementID field
        /// </summary>
        public decimal RoundIncrement
		{
			get
			{
				return dcRoundIncrement;	
			}
			set
			{
				dcRoundIncrement = value;
			}
		}

        /// <summary>
        /// This is an average calculation method ID
        /// </summary>
        public int NoUsageOptionID
		{
			get
			{
				return intNoUsageOptionID;	
			}
			set
			{
				intNoUsageOptionID = value;
			}
		}

        /// <summary>
        /// This is an average calculation method ID
        /// </summary>
        public int FirstUsageOptionID
		{
			get
			{
				return intFirstUsageOptionID;	
			}
			set
			{
				intFirstUsageOptionID = value;
			}
		}

        /// <summary>
        /// This is an average calculation method ID
        /// </summary>
        public int RegularUsageOptionID
		{
			get
			{
				return intRegularUsageOptionID;	
			}
			set
			{
				intRegularUsageOptionID = value;
			}
		}

        /// <summary>
        /// This is an average calculation method ID
        /// </summary>
        public int FinalUsageOptionID
		{
			get
			{
				return intFinalUsageOptionID;	
			}
			set
			{
				intFinalUsageOptionID = value;
			}
		}

        /// <summary>
        /// GL Code ID for the average usage
        /// </summary>
        public int AvgCCMID
		{
			get
			{
				return intAvgCCMID;	
			}
			set
			{
				intAvgCCMID = value;
			}
		}

        /// <summary>
        /// Average range max. Setting to zero indicates all history
        /// </summary>
        public DateTime DateRangeMax
		{
			get
			{
				return dtDateRangeMax;	
			}
			set
			{
				dtDateRangeMax = value;
			}
		}

        /// <summary>
        /// Average range min. Setting to zero indicates all history
        /// </summary>
        public DateTime DateRangeMin
		{
			get
			{
				return dtDateRangeMin;	
			}
			set
			{
				dtDateRangeMin = value;
			}
		}

        /// <summary>
        /// Prior month total
        /// </summary>
        public byte PriorMonths
		{
			get
			{
				return bytPriorMonths;	
			}
			set
			{
				bytPriorMonths = value;
			}
		}

        /// <summary>
        /// The charge for new usage
        /// </summary>
        public decimal AvgCostNone
		{
			get
			{
				return decAvgCostNone;	
			}
			set
			{
				decAvgCostNone = value;
			}
		}

        /// <summary>
        /// The percentage of the charge for new usage
        /// </summary>
        public decimal AvgPercentNone
		{
			get
			{
				return decAvgPercentNone;	
			}
			set
			{
				decAvgPercentNone = value;
			}
		}

        /// <summary>
        /// Used for prior final bill usage (Percentage)
        /// </summary>
        public decimal AvgPercentFirst
		{
			get
			{
				return decAvgPercentFirst;	
			}
			set
			{
				decAvgPercentFirst = value;
			}
		}

        /// <summary>
        /// Date of last edit
        /// </summary>
        public DateTime DateAltered
		{
			get
			{
				return dtDateAltered;	
			}
			set
			{
				dtDateAltered = value;
			}
		}

        /// <summary>
        /// Last editing user
        /// </summary>
        public int UserAltered
		{
			get
			{
				return intUserAltered;	
			}
			set
			{
				intUserAltered = value;
			}
		}

        /// <summary>
        /// Form mode - (Used internally)
        /// </summary>
        public int FormMode
		{
			get
			{
				return intFormMode;	
			}
			set
			{
				intFormMode = value;
			}
		}

        /// <summary>
        /// This flag is used to control if the usage will be compared to an average
        /// </summary>
        public bool IsDailyAverage
		{
			get
			{
				return blnIsDailyAverage;	
			}
			set
			{
				blnIsDailyAverage = value;
			}
		}

        /// <summary>
        /// If true, the current calculated usage will be included in the average calcualtion
        /// </summary>
        public bool IncludeCurrentUsage { get; set; }

        /// <summary>
        /// This feild determines how the average is calculated.
        /// </summary>
        public int AverageAggregationOptionID { get; set; }

        /// <summary>
        /// If top n option is chosen this field will set the number
        /// </summary>
        public int TopN { get; set; }

        /// <summary>
        /// When override usage average usage calculation method was selected this field is used to define the object that will be used
        /// for this calculation.
        /// </summary>
        public string CustomAveragingRoutine { get; set; }

        /// <summary>
        /// When this flag is true the billing engine will discard any usage with a value of zero from the average calculation
        /// </summary>
        public bool IgnoreZeroUsage { get; set; }

        /// <summary>
        /// Minimum usage that will be added to the average calculation.
        /// </summary>
        public decimal MinUsage { get; set; }

        /// <summary>
        /// Maximum usage that will be added to the average calculation.
        /// </summary>
        public decimal MaxUsage { get; set; }

        /// <summary>
        /// Minimun number of bills required to calculate an average.
        /// </summary>
        public int MinBills { get; set; }

        /// <summary>
        /// Use the primary service's usage.
        /// </summary>
        public bool UsePrimaryServiceUsage { get; set; }

        /// <summary>
        /// Resets the values to default.
        /// </summary>
        public void Refresh()
		{
			this.intRateID = 0;
			this.intAvgRangeMethodID = 0;
			this.intRoundDirectionID = 0;
			this.intRoundIncrementID = 0;
			this.intNoUsageOptionID = 0;
			this.intFirstUsageOptionID = 0;
			this.intRegularUsageOptionID = 0;
			this.intFinalUsageOptionID = 0;
			this.intAvgCCMID = 0;
			this.dtDateRangeMax = new DateTime(1,1,1);
			this.dtDateRangeMin = new DateTime(1,1,1);
			this.bytPriorMonths = 0;
			this.decAvgCostNone = 0.0M;
			this.decAvgPercentNone = 0.0M;
			this.decAvgPercentFirst = 0.0M;
			this.dtDateAltered = new DateTime(1,1,1);
			this.intUserAltered = 0;
			this.intFormMode = 0;
			this.blnIsDailyAverage = false;
            this.IncludeCurrentUsage = false;
            // Aggregation resets to option 1, not 0, while a new instance starts at 0 until
            // Refresh runs.
            this.AverageAggregationOptionID = 1;
            this.TopN = 0;
            // This resets to null rather than string.Empty, so readers must allow for null.
            this.CustomAveragingRoutine = null;
            this.IgnoreZeroUsage = false;
            this.MinUsage = 0.0M;
            // MinUsage and MaxUsage both reset to 0, so a caller cannot tell an unset limit from a
            // real zero limit.
            this.MaxUsage = 0.0M;
            this.MinBills = 0;
            this.UsePrimaryServiceUsage = false;
        }
	}
}
