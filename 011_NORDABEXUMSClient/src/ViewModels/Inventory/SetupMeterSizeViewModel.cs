/*
 * Backs the meter size setup screen with the list of meter sizes and the selected row. A null list
 * is replaced on first read by an empty collection, which is then kept.
 */
using NORDABEX.UMS.FWK.UI;
using System;
using System.Collections.Generic;

namespace NORDABEX.UMS.Client.ViewModels.Inventory
{
    [Serializable]
    public class SetupMeterSizeViewModel : ViewModelBase
    {
        private MeterSizeViewModelCollection _list;
        private MeterSizeViewModel _selectedItem;

        public SetupMeterSizeViewModel(MeterSizeViewModelCollection list)
        {
            _list = list;
        }

        /// <summary>
        /// Wraps the sequence in the collection type before delegating to the other constructor.
        /// </summary>
        public SetupMeterSizeViewModel(IEnumerable<MeterSizeViewModel> list)
            : this(new MeterSizeViewModelCollection(list))
        {
        }

        public MeterSizeViewModelCollection MeterSizes
        {
            // Creates the empty collection only once, so repeated reads return the same instance
            // and bindings never see null.
            get => _list ?? (_list = new MeterSizeViewModelCollection(new MeterSizeViewModel[0]));
        }

        public MeterSizeViewModel SelectedItem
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
