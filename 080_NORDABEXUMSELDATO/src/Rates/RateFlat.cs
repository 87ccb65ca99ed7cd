using System;

namespace NORDABEX.UMS.ELDATO.Rates
{
	/// <summary>
	/// Flat rate charge.
	/// </summary>
	[System.Serializable]
	public class RateFlat
	{
		/// <summary>
		/// Refresh leaves Version_No unchanged.
		/// </summary>
		private int intRateFlatID;
		private int intRateID;
		private decimal decRateCost;
		private int intBaseGLCodeID;
		private int intPhaseID;
		private DateTime dtDateAltered;
		private int intUserAltered;
		private int intFormMode;
		private string strVersion_No;
		/// <summary>
		/// ProrateID only applies when the matching phase is prorated. Nothing here checks that it
		/// is set to match.
		/// </summary>
		private int intProrateID;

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
        /// Rate flat ID
        /// </summary>
        public int RateFlatID
		{
			get
			{
				return intRateFlatID;	
			}
			set
			{
				intRateFlatID = value;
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
        /// Rate charge/cost
        /// </summary>
        public decimal RateCost
		{
			get
			{
				return decRateCost;	
			}
			set
			{
				decRateCost = value;
			}
		}

        /// <summary>
        /// GLCode ID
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
        /// Phase ID
        /// </summary>
        public int PhaseID
		{
			get
			{
				return intPhaseID;	
			}
			set
			{
				intPhaseID = value;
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
        /// This is only used if the phase is prorated.  The action that takes place is defined here
        /// </summary>
        public int ProrateID
		{
			get
			{
				return intProrateID;	
			}
			set
			{
				intProrateID = value;
			}
		}


        /// <summary>
        /// This will reset that values to default.
        /// </summary>
        public void Refresh()
		{
			this.intRateFlatID = 0;
			this.intRateID = 0;
			this.decRateCost = 0.0M;
			this.intBaseGLCodeID = 0;
			this.intPhaseID = 0;
			// DateTime(1,1,1) stands for an unset edit date.
			this.dtDateAltered = new DateTime(1,1,1);
			this.intUserAltered = 0;
			this.intFormMode = 0;
			this.intProrateID = 0;
		}
	}
}
