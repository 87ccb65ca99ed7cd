/*
 * Provides the common base for formula item view models. It wraps a FormulaItem model, exposes the
 * model's ID with write-through and change notification, and builds an expression type view model
 * from the model's Type once at construction. The generic collection accepts either view models or
 * models plus a factory that turns each model into its view model; the concrete collections supply
 * that factory.
 */
using System;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Common;
using NORDABEX.UMS.Client.ViewModels.Collections;
using System.Collections.Generic;
using System.Linq;

namespace NORDABEX.UMS.Client.ViewModels.Common
{   
    [Serializable]
    public abstract class FormulaItemViewModel<T> : ViewModelBase<T> where T : FormulaItem, new()
    {
        FormulaExpressionTypeViewModel _expressionType;
        public FormulaItemViewModel(T model) : base(model)
        {            
            _expressionType = new FormulaExpressionTypeViewModel(model.Type);
        }

        public int FormulaItemID
        {
            get
            {
                return Model.FormulaItemID;

            }
            // Only a differing value is written to the model and announced.
            set
            {
                if (Model.FormulaItemID != value)
                {
                    Model.FormulaItemID = value;
                    OnPropertyChanged(() => FormulaItemID);

                }

            }
        }

        public FormulaExpressionTypeViewModel ExpressionType
        {
            get
            {
                return _expressionType;
            }
            // Replacing the type wrapper does not change the model's Type.
            set
            {
                if(_expressionType != value)
                {
                    _expressionType = value;
                    OnPropertyChanged(() => ExpressionType);
                }
            }
        }

    }

    [Serializable]
    public class FormulaItemViewModelCollection<T, V> : DeepObservableCollection<T> where T : FormulaItemViewModel<V> where V : FormulaItem, new()
    {
        public FormulaItemViewModelCollection(IEnumerable<T> list) : base(list)
        {

        }
        /// <summary>
        /// callBack is called once for each model to create its view model.
        /// </summary>
        public FormulaItemViewModelCollection(IEnumerable<V> list, Func<V, T> callBack) : this(list.Select(p => callBack(p)))
        {

        }
    }    
}
