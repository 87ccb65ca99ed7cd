using System;

namespace NORDABEX.UMS.ELDATO.Rates
{
	/// <summary>
	/// Rate detail settings.
	/// </summary>
	[System.Serializable]
	public class RateDetail
	{
		/// <summary>
		/// Refresh does not reset the allocation, percentage, month or TierMultiplierExcluded
		/// values, nor Version_No, so they keep their earlier values after a reset.
		/// </summary>
		private int intRateDetailID;
		private int intRateID;
		private int intRDTypeID;
		private int intMFItemID;
		private int intMeterSizeID;
		private string strMeterSize;
		private decimal decUnitVolume;
		private decimal decCostPerUnit;
		private decimal decVolumeAllocation;
		/// <summary>
		/// Held as a byte, so tier numbers are limited to 0 to 255.
		/// </summary>
		private byte bytTierNo;
		private DateTime dtEffectiveDate;
		private DateTime dtDateAltered;
		private int intUserAltered;
		private int intFormMode;
		private string strMFItemCode;
		private string strVersion_No;
		private int intAllocationDetailID;
		private decimal decPercentage;
		/// <summary>
		/// There are twelve month fields, one per calendar month, each holding a separate override
		/// value.
		/// </summary>
		private decimal decJanuary;
		private decimal decFebruary;
		private decimal decMarch;
		private decimal decApril;
		private decimal decMay;
		private decimal decJune;
		private decimal decJuly;
		private decimal decAugust;
		private decimal decSeptember;
		private decimal decOctober;
		private decimal decNovember;
		private decimal decDecember;


        /// <summary>
        /// Tier multiplier excluded
        /// </summary>
        public bool TierMultiplierExcluded { get; set; }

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
        /// Rate detail ID
        /// </summary>
        public int RateDetailID
		{
			get
			{
				return intRateDetailID;	
			}
			set
			{
				intRateDetailID = value;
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
        /// Rate detail type ID
        /// </summary>
        public int RDTypeID
		{
			get
			{
				return intRDTypeID;	
			}
			set
			{
				intRDTypeID = value;
			}
		}

        /// <summary>
        /// Meter Factor code ID - Required for rate types of meter tiers and meter seasons
        /// </summary>
        public int MFItemID
		{
			get
			{
				return intMFItemID;	
			}
			set
			{
				intMFItemID = value;
			}
		}

        /// <summary>
        /// Meter size ID
        /// </summary>
        public int MeterSizeID
		{
			get
			{
				return intMeterSizeID;	
			}
			set
			{
				intMeterSizeID = value;
			}
		}

        /// <summary>
        /// Meter size
        /// </summary>
        public string MeterSize
		{
			get
			{
				return strMeterSize;	
			}
			set
			{
				strMeterSize = value;
			}
		}

        /// <summary>
        /// Unit posted to as part of transaction import routines to ID rate and create single cost charge
        /// </summary>
        public decimal UnitVolume
		{
			get
			{
				return decUnitVolume;	
			}
			set
			{
				decUnitVolume = value;
			}
		}

        /// <summary>
        /// Cost
        /// </summary>
        public decimal CostPerUnit
		{
			get
			{
				return decCostPerUnit;	
			}
			set
			{
				decCostPerUnit = value;
			}
		}

        /// <summary>
        /// Used for rates belonging to allocation type other than none or split.
        /// Used to allocate amounts between rates.
        /// </summary>
        public decimal VolumeAllocation
		{
			get
			{
				return decVolumeAllocation;	
			}
			set
			{
				decVolumeAllocation = value;
			}
		}

        /// <summary>
        /// Meter tier or season tier
        /// </summary>
        public byte TierNo
		{
			get
			{
				return bytTierNo;	
			}
			set
			{
				bytTierNo = value;
			}
		}

        /// <summary>
        /// Effective date
        /// </summary>
        public DateTime EffectiveDate
		{
			get
			{
				return dtEffectiveDate;	
			}
			set
			{
				dtEffectiveDate = value;
			}
		}

        /// <summary>
        /// Allocation detail ID - Foreign Key
        /// </summary>
        public int AllocationDetailID
		{
			get
			{
				return intAllocationDetailID;	
			}
			set
			{
				intAllocationDetailID = value;
			}
		}

        /// <summary>
        /// Decimal allocation percentage (if rate type is percentage)
        /// </summary>
        public decimal Percentage
		{
			get
			{
				return decPercentage;	
			}
			set
			{
				decPercentage = value;
			}
		}

        /// <summary>
        /// Overrides the psuedo year percentage for january
        /// </summary>
        public decimal January
		{
			get
			{
				return decJanuary;	
			}
			set
			{
				decJanuary = value;
			}
		}

        /// <summary>
        /// Overrides the psuedo year percentage for february
        /// </summary>
        public decimal February
		{
			get
			{
				return decFebruary;	
			}
			set
			{
				decFebruary = value;
			}
		}

        /// <summary>
        /// Overrides the psuedo year percentage for march
        /// </summary>
        public decimal March
		{
			get
			{
				return decMarch;	
			}
			set
			{
				decMarch = value;
			}
		}

        /// <summary>
        /// Overrides the psuedo year percentage for april
        /// </summary>
        public decimal April
		{
			get
			{
				return decApril;	
			}
			set
			{
				decApril = value;
			}
		}

        /// <summary>
        /// Overrides the psuedo year percentage for may
        /// </summary>
        public decimal May
		{
			get
			{
				return decMay;	
			}
			set
			{
				decMay = value;
			}
		}

        /// <summary>
        /// Overrides the psuedo year percentage for june
        /// </summary>
        public decimal June
		{
			get
			{
				return decJune;	
			}
			set
			{
				decJune = value;
			}
		}

        /// <summary>
        /// Overrides the psuedo year percentage for juley
        /// </summary>
        public decimal July
		{
			get
			{
				return decJuly;	
			}
			set
			{
				decJuly = value;
			}
		}

        /// <summary>
        /// Overrides the psuedo year percentage for august
        /// </summary>
        public decimal August
		{
			get
			{
				return decAugust;	
			}
			set
			{
				decAugust = value;
			}
		}

        /// <summary>
        /// Overrides the psuedo year percentage for september
        /// </summary>
        public decimal September
		{
			get
			{
				return decSeptember;	
			}
			set
			{
				decSeptember = value;
			}
		}

        /// <summary>
        /// Overrides the psuedo year percentage for october
        /// </summary>
        public decimal October
		{
			get
			{
				return decOctober;	
			}
			set
			{
				decOctober = value;
			}
		}

        /// <summary>
        /// Overrides the psuedo year percentage for november
        /// </summary>
        public decimal November
		{
			get
			{
				return decNovember;	
			}
			set
			{
				decNovember = value;
			}
		}

        /// <summary>
        /// Overrides the psuedo year percentage for decmber
        /// </summary>
        public decimal December
		{
			get
			{
				return decDecember;	
			}
			set
			{
				decDecember = value;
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
        /// Meter factor code description
        /// </summary>
        public string MFItemCode
		{
			get
			{
				return strMFItemCode;	
			}
			set
			{
				strMFItemCode = value;
			}
		}

        /// <summary>
        /// This will reset that values to default.
        /// </summary>
        public void Refresh()
		{
			this.intRateDetailID = 0;
			this.intRateID = 0;
			this.intRDTypeID = 0;
			this.intMFItemID = 0;
			this.intMeterSizeID = 0;
			this.strMeterSize = string.Empty;
			this.decUnitVolume = 0.0M;
			this.decCostPerUnit = 0.0M;
			this.decVolumeAllocation = 0.0M;
			this.bytTierNo = 0;
			// This class uses 1900-01-01 as its empty date, unlike the 0001-01-01 used by the
			// other rate classes. Code that compares against an empty date must use the right one
			// for each class.
			this.dtEffectiveDate = new DateTime(1900,1,1);
			this.dtDateAltered = new DateTime(1900,1,1);
			this.intUserAltered = 0;
			this.intFormMode = 0;
			this.strMFItemCode = string.Empty;
		}
	}
}
