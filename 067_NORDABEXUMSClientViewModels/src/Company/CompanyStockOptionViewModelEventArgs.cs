using System;
using NORDABEX.UMS.Client.ViewModels;

namespace NORDABEX.UMS.Client.ViewModels.Company
{
    /// <summary>
    /// Class to hold the events for CompanyStockOptionViewModel.
    /// </summary>
    public class CompanyStockOptionViewModelEventArgs : EventArgs
    {
        /// <summary>
        /// The wrapped view model is fixed at construction; handlers read it but cannot swap it.
        /// </summary>
        private readonly StockClassViewModel _vm;

        /// <summary>
        /// This property accepts a Company Stock Option View Model.
        /// </summary>
        public StockClassViewModel CompanyStockOptionViewModel
        {
            get
            {
                return _vm;
            }
        }

        ///<summary>
        ///Constructor when passed an View Model.
        ///</summary>
        public CompanyStockOptionViewModelEventArgs(StockClassViewModel arg)
        {
            // No null check is made, so a handler may receive null if the raiser passes it.
            _vm = arg;
        }
    }
}
