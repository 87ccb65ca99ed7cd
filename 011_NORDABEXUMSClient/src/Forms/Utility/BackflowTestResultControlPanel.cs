/*
 * Hosts a BackflowTestResultControlPanelControl in the form's element host and links its view
 * model to the form. Binding sets the view model's Owner and subscribes to RequestClose, so the
 * view model can close the form. Clearing undoes both in reverse order and then calls the base.
 */
using System;

using System.Windows.Forms;

using NORDABEX.UMS.Client.ViewModels;

using NORDABEX.UMS.Client.Common.Controls.Utility;
using NORDABEX.UMS.Client.Common.ViewModels.Utility;

using NORDABEX.UMS.Client.Presentation.Forms;

namespace NORDABEX.UMS.Client.Forms.Utility
{
    public class BackflowTestResultControlPanel : NordabexBaseElementHostForm
    {
        public BackflowTestResultControlPanel()
            : base()
        {
            this.InitializeComponent();
            this.ElementHost.Child = new BackflowTestResultControlPanelControl();
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            //
            // BackflowTestResultControlPanel
            //
            this.ClientSize = new System.Drawing.Size(770, 407);
            this.Name = "BackflowTestResultControlPanel";
            this.ResumeLayout(false);
            this.Text = "Device Test Result Control Panel";
        }

        #region View Model Data binding

        protected override void SetManualDataBindings(IUmsViewModel ViewModel)
        {
            base.SetManualDataBindings(ViewModel);

            var viewModel = ViewModel as BackflowTestResultControlPanelViewModel;

            // A view model of another type, or null, throws before anything is wired.
            if (!(ViewModel is BackflowTestResultControlPanelViewModel))
                throw new ArgumentException("Type mismatch", "ViewModel");

            viewModel.Owner = this;

            viewModel.RequestClose += ControlViewModel_RequestClose;
        }

        protected override void ClearManualDataBindings(IUmsViewModel ViewModel)
        {
            var viewModel = ViewModel as BackflowTestResultControlPanelViewModel;

            if (!(ViewModel is BackflowTestResultControlPanelViewModel))
                throw new ArgumentException("Type mismatch", "ViewModel");

            // Unsubscribing keeps a released view model from closing this form later.
            viewModel.RequestClose -= ControlViewModel_RequestClose;

            viewModel.Owner = null;

            base.ClearManualDataBindings(ViewModel);
        }

        #endregion

        /// <summary>
        /// Closes the form whenever the bound view model raises RequestClose.
        /// </summary>
        private void ControlViewModel_RequestClose(object sender, RequestCloseEventArgs e)
        {
            this.Close();
        }

    }
}
