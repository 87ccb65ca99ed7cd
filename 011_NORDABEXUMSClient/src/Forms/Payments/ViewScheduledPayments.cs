/*
 * A Windows form that puts a ViewScheduledPaymentsControl into its ElementHost and works with a
 * ViewScheduledPaymentsViewModel. Setting the bindings hands the view model this form as its
 * SyncObject and listens for RequestClose. Clearing the bindings reverses that, and a close
 * request sets the form's DialogResult and closes it.
 */
using System;
using NORDABEX.UMS.Client.Common.Controls.Payments;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.Presentation.Forms;
using NORDABEX.UMS.Client.Common.ViewModels.Payments;

namespace NORDABEX.UMS.Client.Forms.Payments
{
    /// <summary>
    /// Hosts a <see cref="ViewScheduledPaymentsControl"/>.
    /// </summary>
    internal partial class ViewScheduledPayments : NordabexBaseElementHostForm
    {
        public ViewScheduledPayments()
        {
            // The designer settings run before the hosted control is created and placed in the
            // ElementHost.
            InitializeComponent();

            ViewScheduledPaymentsControl viewScheduledPaymentsControl = new ViewScheduledPaymentsControl();
            this.ElementHost.Child = viewScheduledPaymentsControl;
            // The form's label is not taken from resources.
            base.IsLabelFromResource = false;



        }


        /// <summary>
        /// Handle the request close event.
        /// </summary>
        /// <param name="sender">Object invoking the event.</param>
        /// <param name="e">Event parameters.</param>
        private void SetupViewModel_RequestClose(object sender, RequestCloseEventArgs e)
        {
            // A DialogResult of true gives OK; null or false gives Cancel.
            if (e.DialogResult != null && e.DialogResult == true)
                base.DialogResult = System.Windows.Forms.DialogResult.OK;
            else
                base.DialogResult = System.Windows.Forms.DialogResult.Cancel;

            // close the form
            Close();
        }

        /// <summary>
        /// Perform the data bindings in this form.
        /// </summary>
        protected override void SetManualDataBindings(IUmsViewModel ViewModel)
        {
            // The base bindings come first, and then the type check rejects any other view model
            // with ArgumentException.
            base.SetManualDataBindings(ViewModel);
            ViewScheduledPaymentsViewModel vm = ViewModel as ViewScheduledPaymentsViewModel;

            // verify the type
            if (!(ViewModel is ViewScheduledPaymentsViewModel)) throw new ArgumentException("Type mismatch", "ViewModel");

            vm.SyncObject = this;
            // Subscribes to the close request so the view model can close this form.
            vm.RequestClose += new EventHandler<RequestCloseEventArgs>(SetupViewModel_RequestClose);

        }

        /// <summary>
        /// Clear the data bindings in this form.
        /// </summary>
        protected override void ClearManualDataBindings(IUmsViewModel ViewModel)
        {
            ViewScheduledPaymentsViewModel vm = ViewModel as ViewScheduledPaymentsViewModel;

            // verify the type
            if (!(ViewModel is ViewScheduledPaymentsViewModel)) throw new ArgumentException("Type mismatch", "ViewModel");

            vm.SyncObject = null;
            // Unsubscribing works because the new delegate has the same target and method as the
            // one added.
            vm.RequestClose -= new EventHandler<RequestCloseEventArgs>(SetupViewModel_RequestClose);

            // The base cleanup runs after the form's own cleanup, the reverse of the setup order.
            base.ClearManualDataBindings(ViewModel);
        }
        public override void ReloadForms()
        {
            // The view model is replaced before the base reload runs, so the reload uses the new
            // instance.
            ViewModel = new ViewScheduledPaymentsViewModel();
            base.ReloadForms();
        }
     

    }
}
