using NORDABEX.UMS.Client.ViewModels.Collections;
using NORDABEX.UMS.Shared.Models;
using System.Collections.Generic;
using System.Linq;

namespace NORDABEX.UMS.Client.ViewModels.Common.Information
{
    [System.Serializable]
    public class PhoneTypeViewModelCollection : DeepObservableCollection<PhoneTypeViewModel>
    {

        /// <summary>
        /// The supplied view models are passed straight to the base collection.
        /// </summary>
        public PhoneTypeViewModelCollection(IEnumerable<PhoneTypeViewModel> list)
            : base(list)
        {
        }

        /// <summary>
        /// Each source PhoneType is mapped into its view model, with its ID, description, system flag
        /// and row version.
        /// </summary>
        public PhoneTypeViewModelCollection(IEnumerable<PhoneType> list)
            : this(list.Select(p => PhoneTypeViewModel.FromModel(p)))
        {
        }
    }
}
