/*
 * Observable collection of composite item template view models that can be built empty, from
 * existing view models, or from models, each model being wrapped in a new view model.
 */
using NORDABEX.UMS.Client.ViewModels.Collections;
using NORDABEX.UMS.Shared.Models.Inventory;
using System.Collections.Generic;
using System.Linq;

namespace NORDABEX.UMS.Client.ViewModels.Inventory
{
    public class CompositeItemTemplateViewModelCollection : DeepObservableCollection<CompositeItemTemplateViewModel>
    {
        public CompositeItemTemplateViewModelCollection() : this(Enumerable.Empty<CompositeItemTemplateViewModel>())
        {

        }
        public CompositeItemTemplateViewModelCollection(IEnumerable<CompositeItemTemplateViewModel> list) : base(list)
        {

        }
        /// <summary>
        /// Wraps each model lazily through Select, so the wrapping happens when the base
        /// constructor enumerates the sequence; a null list makes Select throw.
        /// </summary>
        public CompositeItemTemplateViewModelCollection(IEnumerable<CompositeItemTemplate> list) :
            this(list.Select(m => new CompositeItemTemplateViewModel(m)))
        {

        }
    }
}
