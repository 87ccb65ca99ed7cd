/*
 * An ObservableCollection that works with data contract serialization. {0} is filled in with the
 * item type's contract name, so a collection of Proxy serializes as ProxyList with Proxy elements.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;

namespace NORDABEX.Shared.Models
{
    [CollectionDataContract(Name = "{0}List", ItemName = "{0}")]
    [Serializable]
    public class ModelCollection<T> : ObservableCollection<T>
    {
        public ModelCollection()
            : base()
        { }
        public ModelCollection(IEnumerable<T> collection)
            : base(collection)
        { }
        public ModelCollection(List<T> list)
            : base(list)
        { }
    }
}
