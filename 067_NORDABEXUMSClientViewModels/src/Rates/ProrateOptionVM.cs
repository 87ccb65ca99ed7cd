/*
 * Keeps a prorate option's ID and description as field-backed view-model state. A setter writes
 * only when the value differs, raising the changing notification before the write and the changed
 * notification after it, so listeners can see both the old and the new value.
 */
using AutoMapper;
using NORDABEX.UMS.Client.ViewModels.Rates;
using NORDABEX.UMS.SDK.Common;
using NORDABEX.UMS.SDK.Common.Exceptions;
using NORDABEX.UMS.SDK.Common.Utils;
using NORDABEX.UMS.Shared.Models.Rates;
using System;

namespace NORDABEX.UMS.Client.ViewModels.Rates
{
    /// <summary>
    /// Defines the <see cref="ProrateOptionVM" />.
    /// </summary>
    [Serializable]
    public class ProrateOptionVM : StatefulViewModelBase<ProrateOption, ProrateOptionVM>
    {
        /// <summary>
        /// Defines the prorateID.
        /// </summary>
        private int prorateID;
        /// <summary>
        /// Defines the description.
        /// </summary>
        private string description;


        public int ProrateID
        {
            get
            {
                return prorateID;
            }
            set
            {
                // Any int is accepted, including 0 and negatives.
                if (prorateID != value)
                {
                    this.OnPropertyChanging(() => this.ProrateID);
                    prorateID = value;
                    this.OnPropertyChanged(() => this.ProrateID);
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
                // Ordinal comparison applies here, so "Daily" and "daily" are different values and
                // trigger notifications.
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
