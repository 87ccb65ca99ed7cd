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
        /// Only the number of items carries over. Each source UserReport becomes a new, empty view
        /// model, and none of its values are copied.
        /// </summary>
        public UserReportViewModelCollection(IEnumerable<UserReport> list)
            : this(list.Select(p => new UserReportViewModel()))
        {
        }
    }
}
