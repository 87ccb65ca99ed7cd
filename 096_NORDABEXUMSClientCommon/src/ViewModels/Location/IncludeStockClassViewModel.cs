/*
 * Stock class view model that adds a combined label, so code "A" with description "Ordinary" shows
 * as "A - Ordinary".
 */
#region Using

using NORDABEX.UMS.Client.ViewModels.Company;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Shared.Models;

#endregion

namespace NORDABEX.UMS.Client.Common.ViewModels.Location
{
    public class IncludeStockClassViewModel : StockClassViewModel
    {
        #region Fields

        private string _DisplayName;

        #endregion

        #region Constructors
        
        public IncludeStockClassViewModel(StockClassModel Model) : base(Model)
        {
            // The label is built once here, so later changes to the code or description do not
            // update it.
            _DisplayName = StockClassCode + " - " + StockClassDesc;
        }

        #endregion

        #region Properties

        public string DisplayName
        {
            get { return _DisplayName; }
        }

        #endregion
    }
}
