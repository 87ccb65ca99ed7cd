/*
 * Ties an EditTesterViewModel to its window. While bindings are set, the view model holds this
 * window as OwnerWindow and raises RequestClose to end it. Clearing the bindings unsubscribes the
 * handler first and then nulls OwnerWindow, the mirror of the set order.
 */
using System;
using NORDABEX.UMS.Client.ViewModels;

namespace NORDABEX.UMS.Client.Common.Windows.Testers
{
    /// <summary>
    /// Provides an interface to Edit a Tester
    /// </summary>
    public partial class EditTesterWindow : NORDABEX.UMS.Client.Presentation.NordabexWindow
    {
        /// <summary>
        /// Initializes a new instance of <see cref="EditTesterWindow"/>
        /// </summary>
        public EditTesterWindow()
        {
            InitializeComponent();
        }

        protected override void SetManualDataBindings(IUmsViewModel ViewModel)
        {
            base.SetManualDataBindings(ViewModel);

            // The view model type is written with a namespace-relative path, since no using
            // directive in this file imports it.
            var vm = ViewModel as ViewModels.Testers.EditTesterViewModel;
            if(!(ViewModel is ViewModels.Testers.EditTesterViewModel))
                throw new ArgumentException("Type mismatch", nameof(ViewModel));

            vm.OwnerWindow = this;
            vm.RequestClose += EditViewModel_OwnerWindow;
        }

        protected override void ClearManualDataBindings(IUmsViewModel ViewModel)
        {
            var vm = ViewModel as ViewModels.Testers.EditTesterViewModel;
            if(!(ViewModel is ViewModels.Testers.EditTesterViewModel))
                throw new ArgumentException("Type mismatch", nameof(ViewModel));

            vm.RequestClose -= EditViewModel_OwnerWindow;
            vm.OwnerWindow = null;
            base.ClearManualDataBindings(ViewModel);
        }

        public void EditViewModel_OwnerWindow(object sender, RequestCloseEventArgs e)
        {
            // The event's DialogResult becomes the window's result before Close, so the opener
            // reads the view model's outcome.
            DialogResult = e.DialogResult;
            Close();
        }
    }
}
