using System;

namespace NORDABEX.UMS.ELDATO.Rates
{
	/// <summary>
	/// Base rate settings.
	/// </summary>
	[System.Serializable]
	public class NordabexRateBase
	{
		/// <summary>
		/// As in the other rate classes, Version_No is left out of Refresh and keeps its value.
		/// </summary>
		private int intRateID;
		private int intBaseGLCodeID;
		private bool blnInAdvance;
		private int intBaseUsageCCMID;
		private bool blnIsProrateAllowance;
		private DateTime dtDateAltered;
		private int intUserAltered;
		private int intFormMode;
		private string strVersion_No;
		private bool blnIsCreditedOnFinalBill;
		private bool blnResetQuantityToZeroOnFinalBill;
		private bool blnResetQuantityToZeroOnEveryBill;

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
        /// Default GL Code ID.
        /// </summary>
        public int BaseGLCodeID
		{
			get
			{
				return intBaseGLCodeID;	
			}
			set
			{
				intBaseGLCodeID = value;
			}
		}

        /// <summary>
        /// Bill rate in advance
        /// </summary>
        public bool InAdvance
		{
			get
			{
				return blnInAdvance;	
			}
			set
			{
				blnInAdvance = value;
			}
		}

        /// <summary>
        /// Default Usage CCM ID
        /// </summary>
        public int BaseUsageCCMID
		{
			get
			{
				return intBaseUsageCCMID;	
			}
			set
			{
				intBaseUsageCCMID = value;
			}
		}

        /// <summary>
        /// If true the rate will prorate the total service's allowance.
        /// </summary>
        public bool IsProrateAllowance
		{
			get
			{
				return blnIsProrateAllowance;	
			}
			set
			{
				blnIsProrateAllowance = value;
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
        /// This flag defines if the service allowance will be credited on the final bill.
        /// </summary>
        public bool IsCreditedOnFinalBill
		{
			get
			{
				return blnIsCreditedOnFinalBill;	
			}
			set
			{
				blnIsCreditedOnFinalBill = value;
			}
		}

        /// <summary>
        /// This flag defines if the usage will be credited back to zero on the final bill
        /// </summary>
        public bool ResetQuantityToZeroOnFinalBill
		{
			get
			{
				return blnResetQuantityToZeroOnFinalBill;	
			}
			set
			{
				blnResetQuantityToZeroOnFinalBill = value;
			}
		}

        /// <summary>
        /// If true, the service allowance will be reset to zero on each bill.
        /// </summary>
        public bool ResetQuantityToZeroOnEveryBill
		{
			get
			{
				return blnResetQuantityToZeroOnEveryBill;	
			}
			set
			{
				blnResetQuantityToZeroOnEveryBill = value;
			}
		}

        /// <summary>
        /// Reset the object's values to default.
        /// </summary>
        public void Refresh()
		{
			this.intRateID = 0;
			this.intBaseGLCodeID = 0;
			this.blnInAdvance = false;
			this.intBaseUsageCCMID = 0;
			this.blnIsProrateAllowance = false;
			this.dtDateAltered = new DateTime(1,1,1);
			this.intUserAltered = 0;
			this.intFormMode = 0;
			// This is the only flag that resets to true, so a refreshed base rate credits the
			// allowance on the final bill unless it is cleared. A new instance starts with false
			// instead, because Refresh is not called on construction.
			this.blnIsCreditedOnFinalBill = true;
			this.blnResetQuantityToZeroOnFinalBill = false;
			this.blnResetQuantityToZeroOnEveryBill = false;
		}
	}
}
