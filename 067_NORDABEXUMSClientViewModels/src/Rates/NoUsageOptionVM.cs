/*
 * Keeps a no-usage option's ID and description in this view model's own fields. Each setter
 * compares the new value with the stored one and, only on a difference, raises a changing
 * notification, writes the field, then raises a changed notification.
 */
using AutoMapper;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.SDK.Client;
using NORDABEX.UMS.SDK.Common;
using NORDABEX.UMS.SDK.Common.Exceptions;
using NORDABEX.UMS.SDK.Common.Utils;
using NORDABEX.UMS.Shared.Models.Rates;
using System;

namespace NORDABEX.UMS.Client.ViewModels.Rates
{
    /// <summary>
    /// Defines the <see cref="NoUsageOptionVM" />.
    /// </summary>
    [Serializable]
    public class NoUsageOptionVM : StatefulViewModelBase<NoUsageOption, NoUsageOptionVM>
    {
        #region Fields

        /// <summary>
        /// Defines the noUsageOptionID.
        /// </summary>
        private int noUsageOptionID;
        /// <summary>
        /// Defines the description.
        /// </summary>
        private string description;

        #endregion


        /// <summary>
        /// No range check is made, so 0 or a negative ID is stored as given.
        /// </summary>
        public int NoUsageOptionID
        {
            get
            {
                return noUsageOptionID;
            }
            set
            {
                if (noUsageOptionID != value)
                {
                    this.OnPropertyChanging(() => this.NoUsageOptionID);
                    noUsageOptionID = value;
                    this.OnPropertyChanged(() => this.NoUsageOptionID);
                }
            }
        }
        public string Description
        {
            get
            {
                return description;
            }
            set
            {
                // Because string != compares contents, an equal string from another instance
                // raises nothing, while null against an empty string does.
                if (description != value)
                {
                    this.OnPropertyChanging(() => this.Description);
                    description = value;
                    this.OnPropertyChanged(() => this.Description);
                }
            }
        }
    }
}
