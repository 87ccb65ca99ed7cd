/*
 * Holds a rate's tax link for editing: its ID, the chosen tax code, the tax kind and the tax codes
 * offered to choose from. Every setter skips equal values. For a new value it raises changing,
 * stores the field, then raises changed. The class is also marked serializable.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Rates;
using NORDABEX.UMS.Client.ViewModels.Common;
using System.Collections;
using NORDABEX.UMS.Client.ViewModels.Company;
using NORDABEX.UMS.Shared.Models.Common;

namespace NORDABEX.UMS.Client.ViewModels.Rates
{
    [Serializable]
    [TrackPropertyChanges(AllProperties = true)]
    public class RateTaxVM : StatefulViewModelBase<RateTax, RateTaxVM>
    {
        private int _rateTaxID;
        private TaxCodeVM _tax;
        private TaxKind _type;
        private IEnumerable<TaxCodeVM> _availableTaxes;

        public int RateTaxID
        {
            get { return _rateTaxID; }
            set
            {
                if (_rateTaxID != value)
                {
                    OnPropertyChanging(() => RateTaxID);
                    _rateTaxID = value;
                    OnPropertyChanged(() => RateTaxID);
                }
            }
        }
        public TaxCodeVM Tax
        {
            get { return _tax; }
            set
            {
                // Assigning the TaxCodeVM already held is a no-op, so no notifications are raised.
                if (_tax != value)
                {
                    OnPropertyChanging(() => Tax);
                    _tax = value;
                    OnPropertyChanged(() => Tax);
                }
            }
        }

        public TaxKind Type
        {
            get { return _type; }
            set
            {
                // TaxKind is compared by value, so setting the same kind again raises nothing.
                if (_type != value)
                {
                    OnPropertyChanging(() => Type);
                    _type = value;
                    OnPropertyChanged(() => Type);
                }
            }
        }

        public IEnumerable<TaxCodeVM> AvailableTaxes
        {
            get { return _availableTaxes; }
            set
            {
                // The comparison is on references because the static type is an interface. A new
                // list with the same taxes still replaces the old one and notifies.
                if (_availableTaxes != value)
                {
                    OnPropertyChanging(() => AvailableTaxes);
                    _availableTaxes = value;
                    OnPropertyChanged(() => AvailableTaxes);
                }
            }
        }
    }

}
