/*
 * Hosts the payment methods setup WPF control in an element-host form and hands the form to a
 * SetupPaymentMethodsViewModel as its sync object and owner. Binding sets both references after
 * the base binding has run. Clearing nulls them before the base clears, so the view model keeps no
 * reference to the form once it is unbound.
 */
using NORDABEX.UMS.Client.Common.Controls.Payments.PaymentMethods;
using NORDABEX.UMS.Client.Common.ViewModels.Payments;
using NORDABEX.UMS.Client.Presentation.Forms;
using NORDABEX.UMS.Client.ViewModels;
using System;
using System.Drawing;
using System.Windows.Forms;
namespace NORDABEX.UMS.Client.Forms.Company
{
    public class SetupPaymentMethods : NordabexBaseElementHostForm
    {
        private readonly SetupPaymentMethodsControl ContentControl;
        public SetupPaymentMethods()
            : base()
        {
            InitializeComponent();
            ContentControl = new SetupPaymentMethodsControl();
            ElementHost.Child = ContentControl;
        }
        /// <summary>
        /// Sets a 400 by 400 client area and the title, and hides the form icon; the hosted control
        /// is created only after this returns.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // SetupPaymentMethods
            // 
            this.ClientSize = new System.Drawing.Size(400, 400);
            this.Name = "SetupPaymentMethods";
            this.Text = "Setup Payment Methods";
            this.ShowIcon = false;
            this.ResumeLayout(false);
        }
        private void SetupViewModel_RequestClose(object sender, RequestCloseEventArgs e)
        {
            //! Set the Dialog result to notify the form opener that the user performed an action
            if (e.DialogResult.HasValue && e.DialogResult.Value)
            {
                this.DialogResult = DialogResult.OK;
            }
            else
            {
                this.DialogResult = DialogResult.Cancel;
            }
            this.Close();
        }
        protected override void SetManualDataBindings(IUmsViewModel ViewModel)
        {
            base.SetManualDataBindings(ViewModel);
            // Throws ArgumentException for any other view model type, so only a
            // SetupPaymentMethodsViewModel is bound; the base binding has already run by then.
            if (!(ViewModel is SetupPaymentMethodsViewModel viewModel))
            {
                throw new ArgumentException("Type mismatch", nameof(ViewModel));
            }
            viewModel.SyncObject = this;
            viewModel.Owner = this;
        }
        protected override void ClearManualDataBindings(IUmsViewModel ViewModel)
        {
            if (!(ViewModel is SetupPaymentMethodsViewModel viewModel))
            {
                throw new ArgumentException("Type mismatch", nameof(ViewModel));
            }
            viewModel.Owner = null;
            viewModel.SyncObject = null;
            base.ClearManualDataBindings(ViewModel);
        }
    }
}
