/*
 * Holds the data for a customer subscription import: the entries to subscribe, the results
 * returned for them, an email address, and whether to send an email when the import finishes. Only
 * EmailWhenComplete raises a change notification, and only when its value changes. The other three
 * are plain auto-properties.
 */
using System.Windows.Forms;

using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.ExceptionManager;
using System.Collections.Generic;
using NORDABEX.UMS.Shared.Models.AMS;

namespace NORDABEX.UMS.Client.Common.ViewModels.Common
{
    public class ImportCustomersToTwilioViewModel : ViewModelBase
    {
        public List<CommunicationEntry> CustomersToSubscribe { get; set; }
        public List<CommunicationResult> CustomerSubscriptionResults { get; set; }
        public string EmailAddress { get; set; }

        private bool _emailWhenComplete;
        /// <summary>
        /// Raising the notification only on a real change stops repeated sets of the same value
        /// from firing bindings again.
        /// </summary>
        public bool EmailWhenComplete
        {
            get { return _emailWhenComplete; }
            set
            {
                if (_emailWhenComplete != value)
                {
                    _emailWhenComplete = value;
                    OnPropertyChanged("EmailWhenComplete");
                }
            }
        }
    }
}
