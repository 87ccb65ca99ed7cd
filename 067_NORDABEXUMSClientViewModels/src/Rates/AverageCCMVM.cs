/*
 * Holds an AverageCCM ID and description as a bindable view model. Both values are kept in fields
 * of this class, and the base class is given this same type as both of its type arguments.
 */
using AutoMapper;
using static NORDABEX.UMS.FWK.UI.ControlEnumerations;
using NORDABEX.UMS.Shared.Models;
using System.ComponentModel;

namespace NORDABEX.UMS.Client.ViewModels.Rates
{
    [System.Serializable]
    public class AverageCCMVM : StatefulViewModelBase<AverageCCMVM, AverageCCMVM>
    {
        #region .: Instance Variables :.
        private int averageCCMID;
        private string description;
        #endregion

        #region .: Properties :.
        public int AverageCCMID
        {
            get { return averageCCMID; }
            set
            {
                // Assigning an equal value does nothing. Otherwise listeners get the changing
                // event while the old value is still in place, then the changed event after the
                // write.
                if (this.averageCCMID != value)
                {
                    this.OnPropertyChanging(() => this.AverageCCMID);
                    this.averageCCMID = value;
                    this.OnPropertyChanged(() => this.AverageCCMID);
                }
            }
        }
        public string Description
        {
            get { return description; }
            set
            {
                // Strings compare by value here, so an equal text raises nothing.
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
        public AverageCCMVM()
        {
        }
        #endregion
    }
}
