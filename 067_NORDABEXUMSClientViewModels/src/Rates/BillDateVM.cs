/*
 * Holds a bill date's ID and description as a bindable view model. Both values are stored in
 * fields of this class, and each setter raises events only on a real change.
 */
using AutoMapper;
using static NORDABEX.UMS.FWK.UI.ControlEnumerations;
using NORDABEX.UMS.Shared.Models;
using System.ComponentModel;

namespace NORDABEX.UMS.Client.ViewModels.Rates
{
    [System.Serializable]
    public class BillDateVM : StatefulViewModelBase<BillDate, BillDateVM>
    {
        #region .: Instance Variables :.
        private int billDateID;
        private string description;
        #endregion

        #region .: Properties :.
        public int BillDateID
        {
            get { return billDateID; }
            set
            {
                // The changing event is raised before the write and the changed event after it.
                // Assigning the current ID does nothing.
                if (this.billDateID != value)
                {
                    this.OnPropertyChanging(() => this.BillDateID);
                    this.billDateID = value;
                    this.OnPropertyChanged(() => this.BillDateID);
                }
            }
        }
        public string Description
        {
            get { return description; }
            set
            {
                // Strings compare by value, so an equal text is ignored.
                if (this.description != value)
                {
                    this.OnPropertyChanging(() => this.Description);
                    this.description = value;
                    this.OnPropertyChanged(() => this.Description);
                }
            }
        }
        #endregion

        #region .: Constructor :.
        /// <summary>
        /// Starts with an ID of zero and a null description.
        /// </summary>
        public BillDateVM()
        {
        }
        #endregion
    }
}
