/*
 * Hosts the ACH setup WPF control in an element-host form and connects a SetupACHViewModel to it,
 * so the view model can close the form with an OK or Cancel result. Binding and unbinding mirror
 * each other: binding hands the form to the view model as sync object and owner and subscribes
 * RequestClose, and clearing undoes all three in reverse order.
 */
using NORDABEX.UMS.Client.Controls.Company;
using NORDABEX.UMS.Client.Presentation.Forms;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Company;
using System;
using System.Drawing;
using System.Windows.Forms;
namespace NORDABEX.UMS.Client.Forms.Company
{
    public class SetupACH : NordabexBaseElementHostForm
    {
        private readonly SetupACHControl ContentControl;
        public SetupACH()
            : base()
        {
            InitializeComponent();
            ContentControl = new SetupACHControl();
            ElementHost.Child = ContentControl;
        }
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // SetupACH
            // 
            this.ClientSize = new System.Drawing.Size(528, 323);
            this.Name = "SetupACH";
            this.ResumeLayout(false);
        }
        /// <summary>
        /// Maps the nullable result to the form's DialogResult: only true gives OK, while false or
        /// no value gives Cancel. The form then closes.
        /// </summary>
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
            // Base binding runs first, then any view model other than SetupACHViewModel is
            // rejected with ArgumentException.
            if (!(ViewModel is SetupACHViewModel viewModel))
            {
                throw new ArgumentException("Type mismatch", nameof(ViewModel));
            }
            viewModel.SyncObject = this;
            viewModel.Owner = this;
            viewModel.RequestClose += SetupViewModel_RequestClose;
        }
        protected override void ClearManualDataBindings(IUmsViewModel ViewModel)
        {
            if (!(ViewModel is SetupACHViewModel viewModel))
            {
                throw new ArgumentException("Type mismatch", nameof(ViewModel));
            }
            viewModel.RequestClose -= SetupViewModel_RequestClose;
            viewModel.Owner = null;
            viewModel.SyncObject = null;
            base.ClearManualDataBindings(ViewModel);
        }
    }
}
