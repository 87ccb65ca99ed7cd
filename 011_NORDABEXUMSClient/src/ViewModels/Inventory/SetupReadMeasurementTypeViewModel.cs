/*
 * Backs the read measurement type setup screen with the list of types and the selected row. Either
 * constructor stores the list; if it is null, the getter replaces it once with an empty collection
 * and keeps that.
 */
using NORDABEX.UMS.FWK.UI;
using System;
using System.Collections.Generic;

namespace NORDABEX.UMS.Client.ViewModels.Inventory
{
    [Serializable]
    public class SetupReadMeasurementTypeViewModel : ViewModelBase
    {
        private ReadMeasurementTypeViewModelCollection _list;
        private ReadMeasurementTypeViewModel _selectedItem;

        public SetupReadMeasurementTypeViewModel(ReadMeasurementTypeViewModelCollection list)
        {
            _list = list;
        }

        /// <summary>
        /// Wraps the sequence in the collection type before delegating to the other constructor.
        /// </summary>
        public SetupReadMeasurementTypeViewModel(IEnumerable<ReadMeasurementTypeViewModel> list)
            : this(new ReadMeasurementTypeViewModelCollection(list))
        {
        }

        public ReadMeasurementTypeViewModelCollection ReadMeasurementTypes
        {
            // Creates the empty collection only on first read and reuses it afterwards, so
            // bindings never see null.
            get => _list ?? (_list = new ReadMeasurementTypeViewModelCollection(new ReadMeasurementTypeViewModel[0]));
        }

        public ReadMeasurementTypeViewModel SelectedItem
        {
            get => _selectedItem;
            set
            {
                // Skips the notification when the same item is assigned again.
                if (_selectedItem != value)
                {
                    _selectedItem = value;
                    OnPropertyChanged(() => SelectedItem);
                }
            }
        }
    }
}
