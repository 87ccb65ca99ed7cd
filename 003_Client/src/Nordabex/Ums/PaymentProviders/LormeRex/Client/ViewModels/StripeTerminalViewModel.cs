using System.Collections.Generic;
using NORDABEX.UMS.Client.Settings.Controllers;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.FWK.UI;
using Nordabex.Ums.PaymentProviders.LormeRex.Common.Dtos;

namespace Nordabex.Ums.PaymentProviders.LormeRex.Client.ViewModels
{
    /// <summary>
    /// The readers of the account's location, one of which the clerk picks; saving keeps the pick
    /// as the user's StripeTerminalDevice setting, which the provider reads for every later card-present
    /// payment.
    /// </summary>
    public class StripeTerminalViewModel : ViewModelBase
    {
        private TerminalReader _selectedReader;

        public StripeTerminalViewModel(List<TerminalReader> readers)
        {
            Readers = readers;
        }

        public List<TerminalReader> Readers { get; }

        public TerminalReader SelectedReader { get { return _selectedReader; } set { if (_selectedReader != value) { OnPropertyChanging("SelectedReader"); _selectedReader = value; OnPropertyChanged("SelectedReader"); } } }

        public bool SaveSelection()
        {
            ClientSettingsManager.SetApplicationSettingValue("StripeTerminalDevice", AccessManager.UserIDNo, SelectedReader.id);
            return true;
        }
    }
}
