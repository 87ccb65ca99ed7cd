using NORDABEX.UMS.Client.ViewModels.Collections;
using NORDABEX.UMS.Shared.Models;
using System.Collections.Generic;
using System.Linq;

namespace NORDABEX.UMS.Client.ViewModels.Common.Information
{
    [System.Serializable]
    public class UserReportViewModelCollection : DeepObservableCollection<UserReportViewModel>
    {

        /// <summary>
        /// The base collection receives the list as given.
        /// </summary>
        public UserReportViewModelCollection(IEnumerable<UserReportViewModel> list)
            : base(list)
        {
        }

        /// <summary>
        /// Each source UserReport is mapped into its view model, values and all.
        /// </summary>
        public UserReportViewModelCollection(IEnumerable<UserReport> list)
            : this(list.Select(p => UserReportViewModel.FromModel(p)))
        {
        }
    }
}
