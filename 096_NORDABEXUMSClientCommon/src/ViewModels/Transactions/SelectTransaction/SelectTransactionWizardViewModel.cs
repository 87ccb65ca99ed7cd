/*
 * Wizard version of the transaction list: add and edit raise AddClicked and EditClicked for the
 * host, and ActivateNextPopulate reloads on a background thread.
 */
using System;
using System.Threading;

using NORDABEX.UMS.SDK.Common.Utils.Extensions;

namespace NORDABEX.UMS.Client.Common.ViewModels.Transactions.SelectTransaction
{
    public class SelectTransactionWizardViewModel : SelectTransactionViewModelBase
    {
        public event EventHandler AddClicked;
        public event EventHandler EditClicked;

        public SelectTransactionWizardViewModel()
        {
        }

        protected override void DoAddCommandCore()
        {
            this.RaiseEvent(AddClicked);
        }
        protected override void DoEditCommandCore()
        {
            this.RaiseEvent(EditClicked);
        }
		
        public void ActivateNextPopulate()
        {
            new Thread(ActivateNextPopulateCore) {IsBackground = true}.Start();
        }
        private void ActivateNextPopulateCore()
        {
            // Items are cleared first, so the list empties even if the load below returns early
            // for a missing filter.
            lock (PopulateLock)
            {
                FilterConditions.ClearItems();
            }
            PopulateTransactionRecordsCore();
        }
    }
}
