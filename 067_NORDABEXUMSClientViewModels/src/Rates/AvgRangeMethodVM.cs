/*
 * Holds an average range method's ID and description as a bindable view model. Both values are
 * stored in fields of this class. Each setter ignores an equal value and otherwise raises the
 * changing event, writes the field, and raises the changed event.
 */
using AutoMapper;
using static NORDABEX.UMS.FWK.UI.ControlEnumerations;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Rates;
using System.ComponentModel;

namespace NORDABEX.UMS.Client.ViewModels.Rates
{
    [System.Serializable]
    public class AvgRangeMethodVM : StatefulViewModelBase<AvgRangeMethod, AvgRangeMethodVM>
    {
        #region .: Instance Variables :.
        private int avgRangeMethodID;
        private string description;
        #endregion

        #region .: Properties :.
        public int AvgRangeMethodID
        {
            get { return avgRangeMethodID; }
            set
            {
                // The changing event must come before the write, so its listeners still see the
                // old ID.
                if (this.avgRangeMethodID != value)
                {
                    this.OnPropertyChanging(() => this.AvgRangeMethodID);
                    this.avgRangeMethodID = value;
                    this.OnPropertyChanged(() => this.AvgRangeMethodID);
                }
            }
        }
        public string Description
        {
            get { return description; }
            set
            {
                // Strings compare by value, so setting the same text again raises nothing.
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
        /// The ID starts at zero and the description at null.
        /// </summary>
        public AvgRangeMethodVM()
        {
        }
        #endregion
    }
}
