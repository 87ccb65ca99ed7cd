using System;
using System.Collections.Generic;
using System.Linq;
using NORDABEX.UMS.Client.ViewModels.Collections;
using NORDABEX.UMS.Shared.Models.Inventory;

namespace NORDABEX.UMS.Client.ViewModels.Inventory
{
    /// <summary>
    /// ReadMeasurementType ViewModelCollection of <see cref="ReadMeasurementTypeViewModel"/>s.
    /// </summary>
    [Serializable]
    public class ReadMeasurementTypeViewModelCollection : DeepObservableCollection<ReadMeasurementTypeViewModel>
    {
        /// <summary>
        /// Initializes a new instance of <see cref="ReadMeasurementTypeViewModelCollection"/>.
        /// </summary>
        /// <param name="list">The list of ViewModels to add to this ViewModelCollection.</param>
        public ReadMeasurementTypeViewModelCollection(System.Collections.Generic.IEnumerable<ReadMeasurementTypeViewModel> list) : base(list) { }

        /// <summary>
        /// Initializes a new instance of <see cref="ReadMeasurementTypeViewModelCollection"/>.
        /// </summary>
        /// <param name="list">A list of models to ViewModelize and add to this ViewModelCollection.</param>
        public ReadMeasurementTypeViewModelCollection(System.Collections.Generic.IEnumerable<ReadMeasurementType> list)
            : this(list.Select(m => new ReadMeasurementTypeViewModel(m)))
        { }
    }
}
