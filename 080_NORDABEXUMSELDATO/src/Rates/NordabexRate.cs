using System;

namespace NORDABEX.UMS.ELDATO.Rates
{
	/// <summary>
	/// Rate definition.
	/// </summary>
	[System.Serializable]
	public class NordabexRate
	{
		/// <summary>
		/// These fields are set back to their defaults only by Refresh; a freshly built instance
		/// keeps the CLR defaults instead, which differ for the strings (null rather than empty).
		/// </summary>
		private int intRateID;
		private int intServiceID;
        private int intBillPeriodID;
		private string strRateCode;
		private int intRateTypeID;
		private int intMeasureUnitID;
		private int intSurchargeID;
		/// <summary>
		/// The rate value is held as a string, so any numeric use of it has to parse it first.
		/// </summary>
		private string strRate;
		private bool blnIsActive;
		private int intDiscountID;
		private bool blnIsAmtOverride;
		private bool blnIsUsageOverride;
		private int intBillZeroServiceDays;
		private decimal decBillZeroMaxUsage;
		private decimal decMaxAmount;
		private decimal decMinAmount;
		private DateTime dtDateAltered;
		private int intUserAltered;
		private int intFormMode;
		/// <summary>
		/// Refresh never resets this field, so a refreshed rate keeps the version string it held
		/// before.
		/// </summary>
		private string strVersion_No;
		private bool blnIsOverrideBillPeriod;
		private int intRateMaxDays;
		private int intRateMinDays;
		private int intBillDateID;
		private int intPrimeServiceID;
        private int intAllocationTypeID;
        /// <summary>
        /// The prorate and estimate fields are protected and their properties virtual, so a
        /// subclass can read or replace them directly; Refresh still resets the fields themselves.
        /// </summary>
        protected int _intProrateFirstID;
        protected int _intProrateRegularID;
        protected int _intProrateFinalID;
        protected int _intRegularEstimateOptionID;
        /// <summary>
        /// The Regular and Final estimate settings form two parallel groups; a change to one group
        /// usually needs the same change in the other and in Refresh.
        /// </summary>
        protected DateTime _dtmRegularDateFrom;
        protected DateTime _dtmRegularDateTo;
        protected int _intRegularPriorMonths;
        protected int _intRegularNoEstimateOptionID;
        protected decimal _decRegularNoEstimateFixedUsage;
        protected int _intFinalEstimateOptionID;
        protected DateTime _dtmFinalDateFrom;
        protected DateTime _dtmFinalDateTo;
        protected int _intFinalPriorMonths;
        protected int _intFinalNoEstimateOptionID;
        protected decimal _decFinalNoEstimateFixedUsage;

        /// <summary>
        /// Each rate can identify a different process to be run to calculation its associated charges.
        /// This flag identifies that process.
        /// </summary>
        private Int16 intRateChangeMethodID = 1;

        /// <summary>
        /// Prorate option ID for the first bill
        /// </summary>
        public virtual int ProrateFirstID
        {
            get
            {
                return _intProrateFirstID;
            }
            set
            {
                _intProrateFirstID = value;
            }
        }

        /// <summary>
        /// Prorate option ID for regular bills
        /// </summary>
        public virtual int ProrateRegularID
        {
            get
            {
                return _intProrateRegularID;
            }
            set
            {
                _intProrateRegularID = value;
            }
        }

        /// <summary>
        /// Prorate option ID for the final bill
        /// </summary>
        public virtual int ProrateFinalID
        {
            get
            {
                return _intProrateFinalID;
            }
            set
            {
                _intProrateFinalID = value;
            }
        }

        /// <summary>
        /// Estimate option ID for regular bills
        /// </summary>
        public virtual int RegularEstimateOptionID
        {
            get
            {
                return _intRegularEstimateOptionID;
            }
            set
            {
                _intRegularEstimateOptionID = value;
            }
        }

        /// <summary>
        /// Start of the estimate date range for regular bills
        /// </summary>
        public virtual DateTime RegularDateFrom
        {
            get
            {
                return _dtmRegularDateFrom;
            }
            set
            {
                _dtmRegularDateFrom = value;
            }
        }

        /// <summary>
        /// End of the estimate date range for regular bills
        /// </summary>
        public virtual DateTime RegularDateTo
        {
            get
            {
                return _dtmRegularDateTo;
            }
            set
            {
                _dtmRegularDateTo = value;
            }
        }

        /// <summary>
        /// Prior months used for regular bill estimates
        /// </summary>
        public virtual int RegularPriorMonths
        {
            get
            {
                return _intRegularPriorMonths;
            }
            set
            {
                _intRegularPriorMonths = value;
            }
        }

        /// <summary>
        /// Option ID used for regular bills when no estimate is available
        /// </summary>
        public virtual int RegularNoEstimateOptionID
        {
            get
            {
                return _intRegularNoEstimateOptionID;
            }
            set
            {
                _intRegularNoEstimateOptionID = value;
            }
        }

        /// <summary>
        /// Fixed usage for regular bills when no estimate is available
        /// </summary>
        public virtual decimal RegularNoEstimateFixedUsage
        {
            get
            {
                return _decRegularNoEstimateFixedUsage;
            }
            set
            {
                _decRegularNoEstimateFixedUsage = value;
            }
        }

        /// <summary>
        /// Estimate option ID for the final bill
        /// </summary>
        public virtual int FinalEstimateOptionID
        {
            get
            {
                return _intFinalEstimateOptionID;
            }
            set
            {
                _intFinalEstimateOptionID = value;
            }
        }

        /// <summary>
        /// Start of the estimate date range for the final bill
        /// </summary>
        public virtual DateTime FinalDateFrom
        {
            get
            {
                return _dtmFinalDateFrom;
            }
            set
            {
                _dtmFinalDateFrom = value;
            }
        }

        /// <summary>
        /// End of the estimate date range for the final bill
        /// </summary>
        public virtual DateTime FinalDateTo
        {
            get
            {
                return _dtmFinalDateTo;
            }
            set
            {
                _dtmFinalDateTo = value;
            }
        }

        /// <summary>
        /// Prior months used for final bill estimates
        /// </summary>
        public virtual int FinalPriorMonths
        {
            get
            {
                return _intFinalPriorMonths;
            }
            set
            {
                _intFinalPriorMonths = value;
            }
        }

        /// <summary>
        /// Option ID used for the final bill when no estimate is available
        /// </summary>
        public virtual int FinalNoEstimateOptionID
        {
            get
            {
                return _intFinalNoEstimateOptionID;
            }
            set
            {
                _intFinalNoEstimateOptionID = value;
            }
        }

        /// <summary>
        /// Fixed usage for the final bill when no estimate is available
        /// </summary>
        public virtual decimal FinalNoEstimateFixedUsage
        {
            get
            {
                return _decFinalNoEstimateFixedUsage;
            }
            set
            {
                _decFinalNoEstimateFixedUsage = value;
            }
        }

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
        /// Used to clone a rate.  This will be the version's ID to be cloned.
        /// </summary>
        public int CloneRateID { get; set; }

        /// <summary>
        /// Rate's ID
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
        /// Source service ID
        /// </summary>
        public int ServiceID
		{
			get
			{
				return intServiceID;	
			}
			set
			{
				intServiceID = value;
			}
		}

        /// <summary>
        /// Alloation Type ID
        /// Controls the process of splitting an overall rate to the same or multiple rates based on a percentage
        /// </summary>
        public int AllocationTypeID
        {
            get
            {
                return intAllocationTypeID;
            }
            set
            {
                intAllocationTypeID = value;
            }
        }

        /// <summary>
        /// Bill period ID
        /// </summary>
        public int BillPeriodID
		{
			get
			{
				return intBillPeriodID;	
			}
			set
			{
				intBillPeriodID = value;
			}
		}

        /// <summary>
        /// Rate Code
        /// </summary>
        public string RateCode
		{
			get
			{
				return strRateCode;	
			}
			set
			{
				strRateCode = value;
			}
		}

        /// <summary>
        /// Rate Type ID
        /// </summary>
        public int RateTypeID
		{
			get
			{
				return intRateTypeID;	
			}
			set
			{
				intRateTypeID = value;
			}
		}

        /// <summary>
        /// Measure Unit ID
        /// </summary>
        public int MeasureUnitID
		{
			get
			{
				return intMeasureUnitID;	
			}
			set
			{
				intMeasureUnitID = value;
			}
		}

        /// <summary>
        /// Surchrage ID
        /// </summary>
        public int SurchargeID
		{
			get
			{
				return intSurchargeID;	
			}
			set
			{
				intSurchargeID = value;
			}
		}

        /// <summary>
        /// Rate
        /// </summary>
        public string Rate
		{
			get
			{
				return strRate;	
			}
			set
			{
				strRate = value;
			}
		}

        /// <summary>
        /// If true, the rate is currently active, otherwise it is disabled
        /// </summary>
        public bool IsActive
		{
			get
			{
				return blnIsActive;	
			}
			set
			{
				blnIsActive = value;
			}
		}

        /// <summary>
        /// This setting defines if the rate's discount will be used.
        /// </summary>
        public int DiscountID
		{
			get
			{
				return intDiscountID;	
			}
			set
			{
				intDiscountID = value;
			}
		}
        
        /// <summary>
        /// Allows the amount to be overridden for direct charge rates
        /// </summary>
        public bool IsAmtOverride
		{
			get
			{
				return blnIsAmtOverride;	
			}
			set
			{
				blnIsAmtOverride = value;
			}
		}

        /// <summary>
        /// Is override
        /// </summary>
        public bool IsUsageOverride
		{
			get
			{
				return blnIsUsageOverride;	
			}
			set
			{
				blnIsUsageOverride = value;
			}
		}

        /// <summary>
        /// Bill zero service days
        /// </summary>
        public int BillZeroServiceDays
		{
			get
			{
				return intBillZeroServiceDays;	
			}
			set
			{
				intBillZeroServiceDays = value;
			}
		}

        /// <summary>
        /// Bill zero maximum service usage
        /// </summary>
        public decimal BillZeroMaxUsage
		{
			get
			{
				return decBillZeroMaxUsage;	
			}
			set
			{
				decBillZeroMaxUsage = value;
			}
		}

        /// <summary>
        /// Max amount
        /// </summary>
        public decimal MaxAmount
		{
			get
			{
				return decMaxAmount;	
			}
			set
			{
				decMaxAmount = value;
			}
		}

        /// <summary>
        /// Min amount
        /// </summary>
        public decimal MinAmount
		{
			get
			{
				return decMinAmount;	
			}
			set
			{
				decMinAmount = value;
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
        /// This flag is used to override the max / min days defined at the bill period.
        /// </summary>
        public bool IsOverrideBillPeriod
		{
			get
			{
				return blnIsOverrideBillPeriod;	
			}
			set
			{
				blnIsOverrideBillPeriod = value;
			}
		}

        /// <summary>
        /// Max service days
        /// </summary>
        public int RateMaxDays
		{
			get
			{
				return intRateMaxDays;	
			}
			set
			{
				intRateMaxDays = value;
			}
		}

        /// <summary>
        /// Min service days
        /// </summary>
        public int RateMinDays
		{
			get
			{
				return intRateMinDays;	
			}
			set
			{
				intRateMinDays = value;
			}
		}

        /// <summary>
        /// Bill date ID
        /// </summary>
        public int BillDateID
		{
			get
			{
				return intBillDateID;	
			}
			set
			{
				intBillDateID = value;
			}
		}

        /// <summary>
        /// Primary service ID
        /// </summary>
        public int PrimeServiceID
		{
			get
			{
				return intPrimeServiceID;	
			}
			set
			{
				intPrimeServiceID = value;
			}
		}

        /// <summary>
        /// Rate change method ID
        /// </summary>
        public short RateChangeMethodID
        {
            get
            {
                return intRateChangeMethodID;
            }
            set
            {
                intRateChangeMethodID = value;
            }
        }

        /// <summary>
        /// Reset values to default.
        /// </summary>
        public void Refresh()
		{
			// Refresh resets the fields directly, so any overriding virtual setter is not called
			// here.
			this.intRateID = 0;
			this.intServiceID = 0;
			this.intBillPeriodID = 0;
			this.strRateCode = string.Empty;
			this.intRateTypeID = 0;
			this.intMeasureUnitID = 0;
			this.intSurchargeID = 0;
			this.strRate = string.Empty;
			this.blnIsActive = false;
			this.intDiscountID = 0;
			this.blnIsAmtOverride = false;
			this.blnIsUsageOverride = false;
			this.intBillZeroServiceDays = 0;
			this.decBillZeroMaxUsage = 0.0M;
			this.decMaxAmount = 0.0M;
			this.decMinAmount = 0.0M;
			// DateTime(1,1,1) equals DateTime.MinValue and serves as the "not set" date in this
			// class.
			this.dtDateAltered = new DateTime(1,1,1);
			this.intUserAltered = 0;
			this.intFormMode = 0;
			this.intBillDateID = 0;
			this.intRateMinDays = 0;
			this.intRateMaxDays = 0;
			this.intPrimeServiceID = 0;
            // Kept at 1 to match the field initialiser, not 0 like the other IDs.
            this.intRateChangeMethodID = 1;
            this.blnIsOverrideBillPeriod = false;
			// Any field added to the class needs a line here as well, or Refresh will leave its
			// old value behind.
			this.intAllocationTypeID = 0;
            this._intProrateFirstID = 0;
            this._intProrateRegularID = 0;
            this._intProrateFinalID = 0;
            this._intRegularEstimateOptionID = 0;
            this._dtmRegularDateFrom = new DateTime(1,1,1);
            this._dtmRegularDateTo = new DateTime(1,1,1);
            this._intRegularPriorMonths = 0;
            this._intRegularNoEstimateOptionID = 0;
            this._decRegularNoEstimateFixedUsage = 0.0M;
            this._intFinalEstimateOptionID = 0;
            this._dtmFinalDateFrom = new DateTime(1,1,1);
            this._dtmFinalDateTo = new DateTime(1,1,1);
            this._intFinalPriorMonths = 0;
            this._intFinalNoEstimateOptionID = 0;
            this._decFinalNoEstimateFixedUsage = 0.0M;
		}
	}
}
