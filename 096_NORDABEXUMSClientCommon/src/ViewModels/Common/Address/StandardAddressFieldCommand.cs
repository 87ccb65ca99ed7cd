/*
 * A delegate command over a standard address field view model that also keeps the field it was
 * created for.
 */
using System;
using NORDABEX.UMS.Client.ViewModels.CountryAddress;

namespace NORDABEX.UMS.Client.Common.ViewModels.Common.Address
{
    public class StandardAddressFieldCommand : NORDABEX.UMS.Client.ViewModels.DelegateCommand<NORDABEX.UMS.Client.ViewModels.CountryAddress.StandardAddressFieldViewModel>
    {
        /// <summary>
        /// Lets the display-list handler find and remove this command when its field leaves the
        /// list.
        /// </summary>
        public StandardAddressFieldViewModel StandardAddressFieldViewModel { get; private set; }

        public StandardAddressFieldCommand(StandardAddressFieldViewModel AddressFieldViewModel, Action<StandardAddressFieldViewModel> ExecuteMethod, Func<StandardAddressFieldViewModel, bool> CanExecuteMethod)
            : base(ExecuteMethod, CanExecuteMethod)
        {
            StandardAddressFieldViewModel = AddressFieldViewModel;
        }
    }
}
