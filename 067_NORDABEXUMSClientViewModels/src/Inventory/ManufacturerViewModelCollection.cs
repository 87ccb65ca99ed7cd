using System;
using System.Collections.Generic;
using System.Linq;
using NORDABEX.UMS.Client.ViewModels.Collections;
using NORDABEX.UMS.Shared.Models;

namespace NORDABEX.UMS.Client.ViewModels.Inventory
{
    /// <summary>
    /// Manufacturer ViewModelCollection of <see cref="ManufacturerViewModel"/>s.
    /// </summary>
    [Serializable]
    public class ManufacturerViewModelCollection : DeepObservableCollection<ManufacturerViewModel>
    {
        /// <summary>
        /// Initializes a new instance of <see cref="ManufacturerViewModelCollection"/>.
        /// </summary>
        /// <param name="list">The list of ViewModels to add to this ViewModelCollection.</param>
        public ManufacturerViewModelCollection(System.Collections.Generic.IEnumerable<ManufacturerViewModel> list) : base(list) { }

        /// <summary>
        /// Initializes a new instance of <see cref="ManufacturerViewModelCollection"/>.
        /// </summary>
        /// <param name="list">A list of models to ViewModelize and add to this ViewModelCollection.</param>
        public ManufacturerViewModelCollection(System.Collections.Generic.IEnumerable<Manufacturer> list)
            : this(list.Select(m => new ManufacturerViewModel(m)))
        { }
    }
}
