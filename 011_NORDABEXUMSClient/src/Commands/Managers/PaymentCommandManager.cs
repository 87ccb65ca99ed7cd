/*
 * Provides the payment menu commands and exports them through MEF as an IUmsCommandManager. Batch
 * management is a form command whose setup delegate hides the select button. The other five are
 * AdvancedMenuDelegateCommand instances, each built with a UMSActivity and wired in the
 * constructor to an Execute handler that calls a controller's static Show method. The handlers
 * ignore their sender and event arguments, so each one makes the same call whatever raised it.
 */
using NORDABEX.UMS.Client.Common.Commands;
using NORDABEX.UMS.Client.Common.Forms.Payments;
using NORDABEX.UMS.Client.Forms.Payments;
using NORDABEX.UMS.Client.Forms.Wizards.ImportPayments;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.SDK.Common;
using NORDABEX.UMS.Shared.Models.UI;
using System.Windows.Input;
using System.ComponentModel.Composition;
using NORDABEX.UMS.Client.Controllers.Payments;

namespace NORDABEX.UMS.Client.Commands.Managers
{
    [Export(typeof(IUmsCommandManager))]
    public class PaymentCommandManager : CommandManagerBase
    {
        /// <summary>
        /// This is the only form command here. The rest are advanced commands, and their action
        /// comes from the Execute handler subscribed in the constructor.
        /// </summary>
        private readonly StandardFormMenuDelegateCommand<BatchManagement> _BatchManagementCommand;
        private readonly AdvancedMenuDelegateCommand _MakePaymentCommand;
        private readonly AdvancedMenuDelegateCommand _PaymentWizardCommand;
        private readonly AdvancedMenuDelegateCommand _GatewayReconciliationCommand;
        private readonly AdvancedMenuDelegateCommand _expiringRccs;
        private readonly AdvancedMenuDelegateCommand _ViewScheduledPaymentsCommand;

        [MenuItemEntryType(MenuItemEntryType.BatchManagementForm)]
        public ICommand BatchManagementCommand
        {
            get { return _BatchManagementCommand; }
        }

        [MenuItemEntryType(MenuItemEntryType.MakePaymentForm)]
        public ICommand MakePaymentCommand
        {
            get { return _MakePaymentCommand; }
        }

        [MenuItemEntryType(MenuItemEntryType.PaymentWizardImportMMD)]
        public ICommand PaymentWizardCommand
        {
            get { return _PaymentWizardCommand; }
        }

        [MenuItemEntryType(MenuItemEntryType.GatewaysReconcile)]
        public ICommand GatewayReconciliation
        {
            get { return _GatewayReconciliationCommand; }
        }

        /// <summary>
        /// The field behind this property uses a lower-case name, unlike the other fields, but it
        /// is wired the same way as the rest.
        /// </summary>
        [MenuItemEntryType(MenuItemEntryType.ExpiringRCC)]
        public ICommand ExpiringRccs
        {
            get { return _expiringRccs; }
        }
        /// <summary>
        /// The menu entry is ViewScheduledACH, while the field, handler and controller speak of
        /// scheduled payments; all of them refer to this one command.
        /// </summary>
        [MenuItemEntryType(MenuItemEntryType.ViewScheduledACH)]
        public ICommand ViewScheduledACHCommand
        {
            get { return _ViewScheduledPaymentsCommand; }
        }
        public PaymentCommandManager()
        {
            // The delegate receives the object the command passes to it and sets ShowSelectButton
            // to false on it.
            _BatchManagementCommand = new StandardFormMenuDelegateCommand<BatchManagement>(UMSActivity.BatchManagement,
                                                                                      o =>
                                                                                      {
                                                                                          o.ShowSelectButton = false;
                                                                                      });

            // Make Payment and the payment wizard are both constructed with UpdatePosition, so
            // they share that activity value.
            _MakePaymentCommand = new AdvancedMenuDelegateCommand(UMSActivity.UpdatePosition);
            // Each Execute subscription is made once, here. Without it, invoking the command would
            // run none of this class's handlers.
            _MakePaymentCommand.Execute += MakePaymentCommand_Execute;

            _PaymentWizardCommand = new AdvancedMenuDelegateCommand(UMSActivity.UpdatePosition);
            _PaymentWizardCommand.Execute += PaymentWizardCommand_Execute;

            _GatewayReconciliationCommand = new AdvancedMenuDelegateCommand(UMSActivity.GatewayReconciliation);
            _GatewayReconciliationCommand.Execute += GatewayReconciliationCommand_Execute;

            _expiringRccs = new AdvancedMenuDelegateCommand(UMSActivity.MONITORING_EXPIRING_RCC);
            _expiringRccs.Execute += OpenExpiringRecurringCreditCardsView;

            _ViewScheduledPaymentsCommand = new AdvancedMenuDelegateCommand(UMSActivity.VIEW_SCHEDULED_PAYMENTS);
            _ViewScheduledPaymentsCommand.Execute += ViewScheduledPaymentsCommand_Execute;
        }

        /// <summary>
        /// Passes GatewayReconciliation, the same activity the command was constructed with.
        /// </summary>
        private static void GatewayReconciliationCommand_Execute(object sender, EventArgs<object> e)
        {
            GatewayReconciliationController.Show(UMSActivity.GatewayReconciliation);
        }

        /// <summary>
        /// Passes UpdatePosition, matching the activity given to the command at construction.
        /// </summary>
        private static void MakePaymentCommand_Execute(object sender, EventArgs<object> e)
        {
            NewPaymentController.Show(UMSActivity.UpdatePosition);
        }

        /// <summary>
        /// Unlike the gateway, make-payment and scheduled-payment handlers, this one passes
        /// default(UMSActivity), the enum's zero value, not the UpdatePosition activity the command
        /// was built with.
        /// </summary>
        private static void PaymentWizardCommand_Execute(object sender, EventArgs<object> e)
        {
            ImportLockBoxController.Show(default(UMSActivity));
        }
        

        /// <summary>
        /// This is the only instance handler, and the only one that calls Show with no activity
        /// argument.
        /// </summary>
        private void OpenExpiringRecurringCreditCardsView(object sender, EventArgs<object> e)
        {
        ExpiringRecurringCreditCardsController.Show();
        }
        private static void ViewScheduledPaymentsCommand_Execute(object sender, EventArgs<object> e)
        {
            // Passes VIEW_SCHEDULED_PAYMENTS, the same activity the command was constructed with.
            ViewScheduledPaymentsController.Show(UMSActivity.VIEW_SCHEDULED_PAYMENTS);
        }
    }
}
