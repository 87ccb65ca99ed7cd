/*
 * A Windows form that hosts a GatewayReconciliationControl in its ElementHost and connects to a
 * GatewayReconciliationViewModel. When bindings are set, the view model gets this form as its
 * SyncObject and the form subscribes to its RequestClose. Clearing the bindings undoes both steps,
 * and a close request sets the form's DialogResult and closes it.
 */
using System;
using NORDABEX.UMS.Client.Common.Controls.Payments;
using NORDABEX.UMS.Client.Common.ViewModels.Payments;
using NORDABEX.UMS.Client.Presentation.Forms;
using NORDABEX.UMS.Client.ViewModels;
namespace NORDABEX.UMS.Client.Forms.Payments
{
    /// <summary>
    /// Hosts a <see cref="GatewayReconciliationControl"/>.
    /// </summary>
    internal partial class GatewayReconciliation : NordabexBaseElementHostForm
    {
        public GatewayReconciliation()
        {
            // The designer settings are applied before the hosted control is created and attached.
            InitializeComponent();

            GatewayReconciliationControl gatewayReconciliationControl = new GatewayReconciliationControl();
            this.ElementHost.Child = gatewayReconciliationControl;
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
            // Only an explicit true maps to OK; both null and false give Cancel.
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
            // The base bindings are set first, and the type check throws ArgumentException for any
            // other view model type.
            base.SetManualDataBindings(ViewModel);
            GatewayReconciliationViewModel vm = ViewModel as GatewayReconciliationViewModel;

            // verify the type
            if (!(ViewModel is GatewayReconciliationViewModel)) throw new ArgumentException("Type mismatch", "ViewModel");

            vm.SyncObject = this;
            // Hooks the close request so the view model can close this form.
            vm.RequestClose += new EventHandler<RequestCloseEventArgs>(SetupViewModel_RequestClose);

        }

        /// <summary>
        /// Clear the data bindings in this form.
        /// </summary>
        protected override void ClearManualDataBindings(IUmsViewModel ViewModel)
        {
            GatewayReconciliationViewModel vm = ViewModel as GatewayReconciliationViewModel;

            // verify the type
            if (!(ViewModel is GatewayReconciliationViewModel)) throw new ArgumentException("Type mismatch", "ViewModel");

            vm.SyncObject = null;
            // The removal matches the earlier subscription because both delegates share the same
            // target and method.
            vm.RequestClose -= new EventHandler<RequestCloseEventArgs>(SetupViewModel_RequestClose);

            // The base cleanup runs last, reversing the order used in SetManualDataBindings.
            base.ClearManualDataBindings(ViewModel);
        }
        public override void ReloadForms()
        {
            // A fresh view model is assigned before the base reload, so the reload works with it
            // instead of the old one.
            ViewModel = new GatewayReconciliationViewModel();
            base.ReloadForms();
        }

    }
}
