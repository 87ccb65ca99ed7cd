/*
 * Fixes the backing collection to SyncObservableCollection<T>, so users of the filter view model
 * supply only the item type.
 */
using System.ComponentModel;

namespace NORDABEX.UMS.Client.Common.ViewModels.Common.FilterConditions
{
    public class ObservableCollectionFilterConditionsViewModel<T> : ObservableCollectionFilterConditionsViewModel<T, NORDABEX.UMS.Client.ViewModels.Collections.SyncObservableCollection<T>>
        where T : class, IDataErrorInfo, INotifyPropertyChanged
    {
        #region "Constructors"
        public ObservableCollectionFilterConditionsViewModel()
        {
        }
        #endregion
    }
}
