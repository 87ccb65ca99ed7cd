using System;
using System.Collections.Generic;
using System.Linq;
using NORDABEX.UMS.Client.ViewModels.Collections;
using NORDABEX.UMS.Shared.Models;

namespace NORDABEX.UMS.Client.ViewModels.Inventory
{
    /// <summary>
    /// MeterSize ViewModelCollection of <see cref="MeterSizeViewModel"/>s.
    /// </summary>
    [Serializable]
    public class MeterSizeViewModelCollection : DeepObservableCollection<MeterSizeViewModel>
    {
        /// <summary>
        /// Initializes a new instance of <see cref="MeterSizeViewModelCollection"/>.
        /// </summary>
        /// <param name="list">The list of ViewModels to add to this ViewModelCollection.</param>
        public MeterSizeViewModelCollection(System.Collections.Generic.IEnumerable<MeterSizeViewModel> list) : base(list) { }

        /// <summary>
        /// Initializes a new instance of <see cref="MeterSizeViewModelCollection"/>.
        /// </summary>
        /// <param name="list">A list of models to ViewModelize and add to this ViewModelCollection.</param>
        public MeterSizeViewModelCollection(System.Collections.Generic.IEnumerable<MeterSize> list)
            : this(list.Select(m => new MeterSizeViewModel(m)))
        { }
    }
}
