using System;

namespace NORDABEX.UMS.ELDATO.Rates
{
	/// <summary>
	/// Rate phase.
	/// </summary>
	[System.Serializable]
	public class RatePhase
	{
		/// <summary>
		/// Refresh resets every field except Version_No.
		/// </summary>
		private int intRatePhaseID;
		private int intRateID;
		private int intPhaseID;
		private bool blnIsProrate;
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
        /// Rate phase ID
        /// </summary>
        public int RatePhaseID
		{
			get
			{
				return intRatePhaseID;	
			}
			set
			{
				intRatePhaseID = value;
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
        /// Phase prorated
        /// </summary>
        public bool IsProrate
		{
			get
			{
				return blnIsProrate;	
			}
			set
			{
				blnIsProrate = value;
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
			this.intRatePhaseID = 0;
			this.intRateID = 0;
			this.intPhaseID = 0;
			// A reset phase is not prorated, so any prorate ID on its flat charges no longer
			// applies.
			this.blnIsProrate = false;
			this.dtDateAltered = new DateTime(1,1,1);
			this.intUserAltered = 0;
			this.intFormMode = 0;
		}
	}
}
