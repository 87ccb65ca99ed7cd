using NORDABEX.UMS.Shared.Models;


namespace NORDABEX.UMS.Client.ViewModels.Common
{
    /// <summary>
    /// This class represents the properties and methods related to a view model of the BudgetBillOption object.
    /// </summary>
    public class BudgetBillOptionVM : 
        StatefulViewModelBase<Shared.Models.BudgetBillOption, BudgetBillOptionVM>
    {
        /// <summary>
        /// To be used for storing the BudgetBillOptionID value.
        /// </summary>
        private int budgetBillOptionID;

        /// <summary>
        /// To be used for storing the Description value.
        /// </summary>
        private string description;

        /// <summary>
        /// Gets and sets the BudgetBillOptionID value.
        /// </summary>
        public int BudgetBillOptionID
        {
            get
            {
                return budgetBillOptionID;
            }
            set
            {
                if (this.budgetBillOptionID != value)
                {
                    // Changing fires before the write and Changed after, so listeners can observe
                    // the old ID.
                    OnPropertyChanging(() => this.BudgetBillOptionID);
                    this.budgetBillOptionID = value;
                    OnPropertyChanged(() => this.BudgetBillOptionID);
                }
            }
        }

        /// <summary>
        /// Gets and sets the Description value.
        /// </summary>
        public string Description
        {
            get
            {
                return description;
            }
            set
            {
                // Ordinal comparison; a case-only edit to the description raises both
                // notifications.
                if (this.description != value)
                {
                    OnPropertyChanging(() => this.Description);
                    this.description = value;
                    OnPropertyChanged(() => this.Description);
                }
            }
        }        
    }
}
