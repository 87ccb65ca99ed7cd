using System.Linq.Expressions;
using NORDABEX.UMS.Client.ViewModels.Collections;
using NORDABEX.UMS.Shared.Models;
using System.Collections.Generic;
using System.Linq;

namespace NORDABEX.UMS.Client.ViewModels.Common
{
    /// <summary>
    /// Wraps a <see cref="Validation"/> object to work in the context of the client for object state change support and data binding.
    /// </summary>
    [System.Serializable]
    public class ValidationViewModel : ViewModelBase<Validation>
    {
        /// <summary>
        /// Read-only values taken straight from the wrapped Validation; changes made on the model
        /// are not announced by this wrapper.
        /// </summary>
        public int ValidationID 
        {
            get { return Model.ValidationID; }
        }

        public string Name
        {
            get { return Model.Name; }
        }

        public string Value
        {
            get { return Model.Value; }
        }
        
        public ValidationViewModel(Validation Validation) : base(Validation)
        {

        }
    }


    /// <summary>
    /// Collection of validation wrappers; the second constructor wraps each model in a new
    /// ValidationViewModel, so each call produces new wrappers around the same models.
    /// </summary>
    [System.Serializable]
    public class ValidationViewModelCollection : DeepObservableCollection<ValidationViewModel>
    {
        public ValidationViewModelCollection(IEnumerable<ValidationViewModel> list) : base(list) { }
        public ValidationViewModelCollection(IEnumerable<Validation> list) : base(list.Select(p => new ValidationViewModel(p))) { }
    }
}
