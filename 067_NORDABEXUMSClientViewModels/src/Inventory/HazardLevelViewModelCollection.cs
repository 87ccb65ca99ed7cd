using System;
using System.Collections.Generic;
using System.Linq;
using NORDABEX.UMS.Client.ViewModels.Collections;
using NORDABEX.UMS.Shared.Models;

namespace NORDABEX.UMS.Client.ViewModels.Inventory
{
    /// <summary>
    /// Observable collection of hazard level view models.
    /// </summary>
    [Serializable]
    public class HazardLevelViewModelCollection : DeepObservableCollection<HazardLevelViewModel>
    {
        public HazardLevelViewModelCollection(IEnumerable<HazardLevelViewModel> list)
            : base(list)
        {

        }

        /// <summary>
        /// Each model is mapped into its HazardLevelViewModel, with its ID, code, description and
        /// row version.
        /// </summary>
        public HazardLevelViewModelCollection(IEnumerable<HazardLevel> list) : this(list.Select(p => HazardLevelViewModel.FromModel(p)))
        {

        }
    }
}
