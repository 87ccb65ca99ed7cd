/*
 * Wraps a DataTypes record in a read-only view model whose ID, description and type text come
 * straight from the model. A collection type can be built from either wrapped view models or raw
 * records.
 */
using NORDABEX.UMS.Client.ViewModels.Collections;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Shared.Models;
using System.Linq.Expressions;
using System.Collections.Generic;
using System.Linq;

namespace NORDABEX.UMS.Client.ViewModels.Common
{
    [System.Serializable]
    public class DataTypeViewModel : ViewModelBase<DataTypes>
    {
        public int DataTypeID
        {
            get { return Model.DataTypeID; }
        }

        public string DataTypeDesc
        {
            get { return Model.DataTypeDesc; }
        }

        public string DataType
        {
            get { return Model.DataType; }
        }

        /// <summary>
        /// Gets the enumeration equivalent of the ID property.
        /// </summary>
        public DataTypeType DataTypeType
        {
            // The ID is converted with the ToEnum extension, so the enum reflects whatever
            // DataTypeID the model currently holds.
            get { return DataTypeID.ToEnum<DataTypeType>(); }
        }

        public DataTypeViewModel(DataTypes DataType) : base(DataType)
        {
        }
    }


    [System.Serializable]
    public class DataTypeViewModelCollection : DeepObservableCollection<DataTypeViewModel>
    {
        public DataTypeViewModelCollection(IEnumerable<DataTypeViewModel> list) : base(list) { }
        /// <summary>
        /// Each raw record is wrapped in a new DataTypeViewModel before it is handed to the base
        /// collection.
        /// </summary>
        public DataTypeViewModelCollection(IEnumerable<DataTypes> list) : base(list.Select(p => new DataTypeViewModel(p))) { }
    }
}
