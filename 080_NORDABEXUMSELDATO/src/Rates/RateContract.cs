using System;

namespace NORDABEX.UMS.ELDATO.Rates
{
	/// <summary>
	/// Contract rate settings.
	/// </summary>
	[System.Serializable]
	public class RateContract
	{
		/// <summary>
		/// A new instance holds CLR defaults; Refresh leaves Version_No unchanged.
		/// </summary>
		private int intRateID;
		private int intBaseGLCodeID;
		private int intInterestGLCodeID;
		private decimal decRatePercent;
		private DateTime dtDateAltered;
		private int intUserAltered;
		private int intFormMode;
		private string strVersion_No;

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
        /// Version record ID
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
        /// GL Code ID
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
        /// Interest GL Code ID
        /// </summary>
        public int InterestGLCodeID
		{
			get
			{
				return intInterestGLCodeID;	
			}
			set
			{
				intInterestGLCodeID = value;
			}
		}

        /// <summary>
        /// Interest Rate Percentage
        /// </summary>
        public decimal RatePercent
		{
			// This stores the percentage exactly as given, with no range check and no scaling.
			get
			{
				return decRatePercent;	
			}
			set
			{
				decRatePercent = value;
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
        /// This will reset that values to default.
        /// </summary>
        public void Refresh()
		{
			this.intRateID = 0;
			this.intBaseGLCodeID = 0;
			this.intInterestGLCodeID = 0;
			this.decRatePercent = 0.0M;
			// DateTime(1,1,1) is DateTime.MinValue, used here as the empty date.
			this.dtDateAltered = new DateTime(1,1,1);
			this.intUserAltered = 0;
			this.intFormMode = 0;
		}
	}
}
