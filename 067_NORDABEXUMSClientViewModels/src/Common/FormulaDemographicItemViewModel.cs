/*
 * Wraps a demographic formula item for binding and pairs it with a view model of its demographic
 * item, built once in the constructor. The collection type can be filled either with ready view
 * models or with models, each model wrapped through the factory passed to the base collection.
 */
using System;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Common;
using NORDABEX.UMS.Client.ViewModels.Collections;
using System.Collections.Generic;
using NORDABEX.UMS.Client.ViewModels.Rubs;

namespace NORDABEX.UMS.Client.ViewModels.Common
{    
    [Serializable]
    public class FormulaDemographicItemViewModel : FormulaItemViewModel<FormulaDemographicItem>
    {
        DemographicItemViewModel _item;
        public FormulaDemographicItemViewModel(FormulaDemographicItem model) : base(model)
        {
            _item = new DemographicItemViewModel(model.DemographicItem);
        }

        public DemographicItemViewModel Item
        {
            get
            {
                return _item;
            }
            // Replacing the wrapper raises a change for Item only; the model's DemographicItem is
            // not touched here.
            set
            {
                if(_item != value)
                {
                    _item = value;
                    OnPropertyChanged(() => Item);
                }
            }
        }
    }

    [Serializable]
    public class FormulaDemographicItemViewModelCollection : FormulaItemViewModelCollection<FormulaDemographicItemViewModel, FormulaDemographicItem>
    {
        public FormulaDemographicItemViewModelCollection(IEnumerable<FormulaDemographicItemViewModel> list) : base(list)
        {

        }
        public FormulaDemographicItemViewModelCollection(IEnumerable<FormulaDemographicItem> list) : base(list, p => new FormulaDemographicItemViewModel(p))
        {

        }
    }    
}
