using System;
using NORDABEX.UMS.Shared.Models;

namespace NORDABEX.UMS.Client.ViewModels.Common
{
    /// <summary>
    /// This class represents the properties and methods related to a view model of the BillStatus object.
    /// </summary>
    public class BillStatusVM : 
        StatefulViewModelBase<BillStatus, BillStatusVM>
    {        
        /// <summary>
        /// To be used for storing the BillStatusID value.
        /// </summary>
        private int billStatusID;

        /// <summary>
        /// To be used for storing the BillStatusDesc value.
        /// </summary>
        private String billStatusDesc;

        /// <summary>
        /// Gets and sets the BillStatusID value.
        /// </summary>
        public int BillStatusID
        {
            get
            {
                return this.billStatusID;
            }
            set
            {
                if (this.billStatusID != value)
                {
                    // Changing fires before the write and Changed after, matching the other lookup
                    // view models.
                    OnPropertyChanging(() => this.BillStatusID);
                    this.billStatusID = value;
                    OnPropertyChanged(() => this.BillStatusID);
                }
            }
        }

        /// <summary>
        /// Gets and sets the BillStatusDesc value.
        /// </summary>
        public String BillStatusDesc
        {
            get
            {
                return this.billStatusDesc;
            }
            set
            {
                // Ordinal comparison; null and empty text count as different values.
                if (this.billStatusDesc != value)
                {
                    OnPropertyChanging(() => this.BillStatusDesc);
                    this.billStatusDesc = value;
                    OnPropertyChanged(() => this.BillStatusDesc);
                }
            }
        }
    }
}
