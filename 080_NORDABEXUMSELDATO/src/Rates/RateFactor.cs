using System;

namespace NORDABEX.UMS.ELDATO.Rates
{
	/// <summary>
	/// Rate usage factor.
	/// </summary>
	[System.Serializable]
	public class RateFactor
	{
		/// <summary>
		/// There is no DateAltered here, unlike the sibling classes.
		/// </summary>
		private int intRateUsageFactorID;
		private int intUsageFactorID;
		private int intUsageFactorTypeID;
		private string strUsageFactorType;
		private string strUsageFactor;
		private bool blnIsDelete;
		/// <summary>
		/// The stored number is not checked for duplicates or gaps between factors.
		/// </summary>
		private int intFactorOrder;
		private int intUserAltered;
		private int intFormMode;
		private string strVersion_No;
		private int intRateID;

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
        /// Rate usage factor ID
        /// </summary>
        public int RateUsageFactorID
		{
			get
			{
				return intRateUsageFactorID;	
			}
			set
			{
				intRateUsageFactorID = value;
			}
		}

        /// <summary>
        /// Usage Factor ID
        /// </summary>
        public int UsageFactorID
		{
			get
			{
				return intUsageFactorID;	
			}
			set
			{
				intUsageFactorID = value;
			}
		}

        /// <summary>
        /// Usage factor type ID
        /// </summary>
        public int UsageFactorTypeID
		{
			get
			{
				return intUsageFactorTypeID;	
			}
			set
			{
				intUsageFactorTypeID = value;
			}
		}

        /// <summary>
        /// Usage factor type
        /// </summary>
        public string UsageFactorType
		{
			get
			{
				return strUsageFactorType;	
			}
			set
			{
				strUsageFactorType = value;
			}
		}

        /// <summary>
        /// Usage factor
        /// </summary>
        public string UsageFactor
		{
			get
			{
				return strUsageFactor;	
			}
			set
			{
				strUsageFactor = value;
			}
		}

        /// <summary>
        /// Delete factor
        /// </summary>
        public bool IsDelete
		{
			get
			{
				return blnIsDelete;	
			}
			set
			{
				blnIsDelete = value;
			}
		}

        /// <summary>
        /// Factor order
        /// </summary>
        public int FactorOrder
		{
			get
			{
				return intFactorOrder;	
			}
			set
			{
				intFactorOrder = value;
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
        /// This will reset that values to default.
        /// </summary>
        public void Refresh()
		{
			this.intRateUsageFactorID = 0;
			this.intUsageFactorID = 0;
			this.intUsageFactorTypeID = 0;
			this.strUsageFactorType = string.Empty;
			this.strUsageFactor = string.Empty;
			this.blnIsDelete = false;
			this.intFactorOrder = 0;
			this.intUserAltered = 0;
			this.intFormMode = 0;
			// This is the only Refresh that clears Version_No, setting it to empty.
			this.strVersion_No = string.Empty;
		}
	}
}
