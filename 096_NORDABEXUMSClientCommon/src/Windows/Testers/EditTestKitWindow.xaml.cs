/*
 * Code-behind for the test kit editor. It links an EditTestKitViewModel to the window through the
 * manual binding hooks, and the view model's RequestClose event sets the dialog result and closes
 * the window.
 */
using NORDABEX.UMS.Client.Common.ViewModels.Testers;
using NORDABEX.UMS.Client.Presentation;
using NORDABEX.UMS.Client.ViewModels;
using System;
using System.Windows.Controls;

namespace NORDABEX.UMS.Client.Common.Windows.Testers
{
    public partial class EditTestKitWindow : NordabexWindow
    {
        public EditTestKitWindow()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The base bindings are applied before the type check, so they are already in place when a
        /// mismatched view model throws ArgumentException.
        /// </summary>
        protected override void SetManualDataBindings(IUmsViewModel ViewModel)
        {
            base.SetManualDataBindings(ViewModel);
            if (!(ViewModel is EditTestKitViewModel))
            {
                throw new ArgumentException("Type mismatch", "ViewModel");
            }
            else
            {
                var editViewModel = ViewModel as EditTestKitViewModel;
                // The view model gets a reference to this window, and that reference is removed
                // again in ClearManualDataBindings.
                editViewModel.OwnerWindow = this;
                editViewModel.RequestClose += EditViewModel_OwnerWindow;
            }
        }

        /// <summary>
        /// Teardown runs in reverse order: it unhooks and clears the view model first and calls the
        /// base last; a mismatched type throws before the base is reached.
        /// </summary>
        protected override void ClearManualDataBindings(IUmsViewModel ViewModel)
        {
            if (!(ViewModel is EditTestKitViewModel))
            {
                throw new ArgumentException("Type mismatch", "ViewModel");
            }
            else
            {
                var editViewModel = ViewModel as EditTestKitViewModel;
                // Unsubscribing stops a later RequestClose from reaching this window once the view
                // model is detached.
                editViewModel.RequestClose -= EditViewModel_OwnerWindow;
                editViewModel.OwnerWindow = null;
                base.ClearManualDataBindings(ViewModel);
            }
        }

        /// <summary>
        /// The event's DialogResult becomes the window's result before the window closes.
        /// </summary>
        public void EditViewModel_OwnerWindow(object sender, RequestCloseEventArgs e)
        {
            this.DialogResult = e.DialogResult;
            this.Close();
        }
    }
}
