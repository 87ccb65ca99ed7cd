/*
 * Adapts aggregation models for data binding. AggregationViewModel passes its type ID and
 * description through to the wrapped model and raises a change notification only when a set value
 * differs. AggregationViewModelCollection wraps each model in a view model inside a sortable
 * binding list.
 */
using AutoMapper;
using NORDABEX.UMS.Client.ViewModels.Common;
using NORDABEX.UMS.Client.ViewModels.Collections;
using NORDABEX.UMS.Shared.Models;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace NORDABEX.UMS.Client.ViewModels.Rates
{
    [Serializable]
    public class AggregationViewModel : ViewModelBase<Aggregation>
    {
        public AggregationViewModel(Aggregation model)
            : base(model)
        {
        }

        public virtual int AggregationTypeID
        {
            get { return Model.AggregationTypeID; }
            set
            {
                // An equal value is ignored, so reassigning the current ID raises no event.
                if (Model.AggregationTypeID != value)
                {
                    Model.AggregationTypeID = value;
                    this.OnPropertyChanged(() => AggregationTypeID);
                }
            }
        }

        public virtual string Description
        {
            get { return Model.Description; }
            set
            {
                if (Model.Description != value)
                {
                    Model.Description = value;
                    this.OnPropertyChanged(() => Description);
                }
            }
        }
    }

    [Serializable]
    public class AggregationViewModelCollection : SortableBindingList<AggregationViewModel>
    {
        public AggregationViewModelCollection(IList<AggregationViewModel> list)
            : base(list)        
        {
        }

        /// <summary>
        /// Builds one view model per aggregation, in source order, and materialises them into a
        /// list before passing that list to the other constructor. An empty input yields an empty
        /// collection.
        /// </summary>
        public AggregationViewModelCollection(IEnumerable<Aggregation> list)
            : this(list.Select(a => new AggregationViewModel(a)).ToList())
        {
        }
    }
}
