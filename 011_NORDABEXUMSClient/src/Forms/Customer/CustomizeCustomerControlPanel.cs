/*
 * Hosts a CustomizeCustomerControlPanelControl inside the element host of a base form and connects
 * a CustomizeCustomerControlPanelViewModel to it. The constructor builds the designer layout, then
 * creates the control and makes it the host's child. SetManualDataBindings gives the view model
 * this form as owner and sync object, and ClearManualDataBindings removes both again. A close
 * request maps its nullable result to the form's DialogResult, and ReloadForms simply closes the
 * form.
 */
using System.ComponentModel;
using System.Windows.Forms;

using NORDABEX.UMS.Client.Common.Controls.UI;
using NORDABEX.UMS.Client.Common.ViewModels.UI;
using NORDABEX.UMS.Client.Presentation.Forms;
using NORDABEX.UMS.Client.ViewModels;

namespace NORDABEX.UMS.Client.Forms.Customer
{
    public class CustomizeCustomerControlPanel : NordabexBaseElementHostForm
    {
        #region "Constructor and Finalizer"

        public CustomizeCustomerControlPanel()
        {
            //This call is required by the Windows Form Designer.
            InitializeComponent();

            ContentControl = new CustomizeCustomerControlPanelControl();

            // Maintain a reference to the control that has been placed in the element host
            ElementHost.Child = ContentControl;
        }
        #endregion

        #region "Windows Form Designer generated code "

        /// <summary>
        /// Created once in the constructor and kept as the element host's child for the form's
        /// lifetime.
        /// </summary>
        private readonly CustomizeCustomerControlPanelControl ContentControl;

        //NOTE: The following procedure is required by the Windows Form Designer
        //It can be modified using the Windows Form Designer.
        //Do not modify it using the code editor.
        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {

            this.SuspendLayout();
            //
            //CustomizeCustomerControlPanel
            //
            this.ClientSize = new System.Drawing.Size(383, 298);
            this.Name = "CustomizeCustomerControlPanel";
            this.ShowIcon = false;
            this.Text = "Customize Account Control Panel";
            this.ResumeLayout(false);




        }
        #endregion
        /// <summary>
        /// Only an explicit true result gives OK; false or null both give Cancel, and the form
        /// closes either way.
        /// </summary>
        private void SetupViewModel_RequestClose(object sender, RequestCloseEventArgs e)
        {
            if (e.DialogResult != null && e.DialogResult.Value == true)
            {
                base.DialogResult = DialogResult.OK;
            }
            else
            {
                base.DialogResult = DialogResult.Cancel;
            }

            Close();
        }

        /// <summary>
        /// The base bindings run before the type check, so a view model of another type still
        /// reaches the base before ArgumentException is thrown. On success the view model gets this
        /// form as both SyncObject and Owner.
        /// </summary>
        protected override void SetManualDataBindings(IUmsViewModel ViewModel)
        {
            base.SetManualDataBindings(ViewModel);
            var vm = ViewModel as CustomizeCustomerControlPanelViewModel;
            if (!(ViewModel is CustomizeCustomerControlPanelViewModel))
            {
                throw new System.ArgumentException("Type mismatch", nameof(ViewModel));
            }
            vm.SyncObject = this;
            vm.Owner = this;
        }

        /// <summary>
        /// Clears Owner and SyncObject before the base clears its own bindings, which is the
        /// reverse of the setup order.
        /// </summary>
        protected override void ClearManualDataBindings(IUmsViewModel ViewModel)
        {
            var vm = ViewModel as CustomizeCustomerControlPanelViewModel;
            if (!(ViewModel is CustomizeCustomerControlPanelViewModel))
            {
                throw new System.ArgumentException("Type mismatch", nameof(ViewModel));
            }
            vm.Owner = null;
            vm.SyncObject = null;
            base.ClearManualDataBindings(ViewModel);
        }

        /// <summary>
        /// Reloading closes the form; nothing is refreshed in place.
        /// </summary>
        public override void ReloadForms()
        {
            Close();
        }


    }
}
