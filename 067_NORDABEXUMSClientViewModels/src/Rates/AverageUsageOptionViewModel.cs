/*
 * Wraps an average usage option model for data binding. It adds a writable ID on top of what the
 * description base class provides. The matching observable collection builds one view model per
 * model.
 */
using AutoMapper;
using NORDABEX.UMS.Client.ViewModels.Common;
using NORDABEX.UMS.Client.ViewModels.Collections;
using NORDABEX.UMS.Shared.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using NORDABEX.UMS.Shared.Models.Rates;

namespace NORDABEX.UMS.Client.ViewModels.Rates
{
    [Serializable]
    public class AverageUsageOptionViewModel : DescriptionBaseViewModel<AverageUsageOption>
    {
        public AverageUsageOptionViewModel(AverageUsageOption model)
            : base(model)
        {
        }

        #region .:: Properties ::.
        public int AverageUsageOptionID
        {
            get { return Model.AverageUsageOptionID; }
            set
            {
                // Writes go straight to the wrapped model, so anything else holding that model
                // sees the new ID. No event fires when the value is unchanged.
                if (Model.AverageUsageOptionID != value)
                {
                    Model.AverageUsageOptionID = value;
                    this.OnPropertyChanged(() => AverageUsageOptionID);
                }
            }
        }

        #endregion
    }

    [Serializable]
    public class AverageUsageOptionViewModelCollection : DeepObservableCollection<AverageUsageOptionViewModel>
    {
        public AverageUsageOptionViewModelCollection(IEnumerable<AverageUsageOptionViewModel> list)
            : base(list)
        {

        }

        /// <summary>
        /// The projection is passed on without being materialised, so each model gets a new view
        /// model only when the base enumerates the sequence.
        /// </summary>
        public AverageUsageOptionViewModelCollection(IEnumerable<AverageUsageOption> list)
            : this(list.Select(p => new AverageUsageOptionViewModel(p)))
        {
        }
    }
}
