namespace NORDABEX.UMS.Client.ViewModels.Common
{
    /// <summary>
    /// This class represents the properties and methods related to a view model of the BillPeriod object.
    /// </summary>
    [System.Serializable]
    public class BillPeriodVM : StatefulViewModelBase<Shared.Models.BillPeriod, BillPeriodVM>
    {
        /// <summary>
        /// To be used for storing the BillPeriodID value.
        /// </summary>
        private int billPeriodID;

        /// <summary>
        /// To be used for storing the BillPeriodDesc value.
        /// </summary>
        private string billPeriodDesc;

        /// <summary>
        /// To be used for storing the MinDays value.
        /// </summary>
        private short minDays;

        /// <summary>
        /// To be used for storing the MaxDays value.
        /// </summary>
        private short maxDays;

        /// <summary>
        /// To be used for storing the MedianDays value.
        /// </summary>
        private short medianDays;      

        /// <summary>
        /// Gets and sets the BillPeriodID value.
        /// </summary>
        public int BillPeriodID
        {
            get { return this.billPeriodID; }
            set
            {
                if (this.billPeriodID != value)
                {
                    // Changing is raised before the field is written and Changed after, so
                    // listeners see both old and new values.
                    OnPropertyChanging(() => this.BillPeriodID);
                    this.billPeriodID = value;
                    OnPropertyChanged(() => this.BillPeriodID);
                }
            }
        }

        /// <summary>
        /// Gets and sets the BillPeriodDesc value.
        /// </summary>
        public string BillPeriodDesc
        {
            get { return this.billPeriodDesc; }
            set
            {
                // Ordinal string comparison; a change in letter case counts as a change.
                if (this.billPeriodDesc != value)
                {
                    OnPropertyChanging(() => this.BillPeriodDesc);
                    this.billPeriodDesc = value;
                    OnPropertyChanged(() => this.BillPeriodDesc);
                }
            }
        }

        /// <summary>
        /// Gets and sets the MinDays value.
        /// </summary>
        public short MinDays 
        {
            get { return this.minDays; }
            set
            {
                if (this.minDays != value)
                {
                    // Notification is skipped when the value is unchanged, so rebinding does not
                    // mark the object as changed.
                    OnPropertyChanging(() => MinDays);
                    this.minDays = value;
                    OnPropertyChanged(() => MinDays);
                }
            }
        }

        /// <summary>
        /// Gets and sets the MaxDays value.  
        /// </summary>
        public short MaxDays
        {
            get { return this.maxDays; }
            set
            {
                if (this.maxDays != value)
                {
                    // No check keeps MaxDays at or above MinDays; any short value is accepted.
                    OnPropertyChanging(() => MaxDays);
                    this.maxDays = value;
                    OnPropertyChanged(() => MaxDays);
                }
            }
        }

        /// <summary>
        /// Gets and sets the MedianDays value.
        /// </summary>
        public short MedianDays 
        {
            get { return this.medianDays; }
            set
            {
                if (this.medianDays != value)
                {
                    // MedianDays is stored as given and is not checked against MinDays or MaxDays.
                    OnPropertyChanging(() => MedianDays);
                    this.medianDays = value;
                    OnPropertyChanged(() => MedianDays);
                }
            }
        }
    }
}
