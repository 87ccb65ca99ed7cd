using System;
using NORDABEX.UMS.Client.ViewModels;

namespace NORDABEX.UMS.Client.Common.Windows.Utility
{
    /// <summary>
    /// Interaction logic for EditRemovalReasonWindow.xaml
    /// </summary>
    public partial class EditRemovalReasonWindow
    {
        /// <summary>
        /// Create a new instance of <see cref="EditRemovalReasonWindow"/>
        /// </summary>
        public EditRemovalReasonWindow()
        {
            InitializeComponent();
        }

        /// <summary>
        /// An event handler that is fired when the ViewModel is asking for
        /// the window to be closed down
        /// </summary>
        /// <param name="sender">The object sending this message</param>
        /// <param name="e">A set of event arugments for the close window request</param>
        void EditViewModel_RequestClose(object sender, RequestCloseEventArgs e)
        {
            // Setting DialogResult closes a dialog opened with ShowDialog and throws if the window
            // was opened with Show.
            DialogResult = e.DialogResult;
            Close();
        }

        /// <summary>
        /// Set any <see cref="ViewModels.Utility.EditRemovalReasonViewModel"/> manually controlled bindings in here.
        /// </summary>
        /// <param name="ViewModel">The view model to use</param>
        protected override void SetManualDataBindings(IUmsViewModel ViewModel)
        {
            // The base bindings are set first so the view model is wired only after they are in
            // place.
            base.SetManualDataBindings(ViewModel);

            var vm = ViewModel as ViewModels.Utility.EditRemovalReasonViewModel;
            // Only this view model type is accepted, so a wrong type fails here rather than later
            // at the null vm.
            if (!(ViewModel is ViewModels.Utility.EditRemovalReasonViewModel))
                throw new ArgumentException("Type mismatch", nameof(ViewModel));

            // This view model takes the window through Owner, not OwnerWindow as in the other edit
            // dialogs.
            vm.Owner = this;
            vm.RequestClose += EditViewModel_RequestClose;
        }

        /// <summary>
        /// Clear and remove any <see cref="EditRemovalReasonWindow"/> manually controlled bindings in this method 
        /// </summary>
        /// <param name="ViewModel">The view model to use</param>
        protected override void ClearManualDataBindings(IUmsViewModel ViewModel)
        {
            var vm = ViewModel as ViewModels.Utility.EditRemovalReasonViewModel;
            if (!(ViewModel is ViewModels.Utility.EditRemovalReasonViewModel))
                throw new ArgumentException("Type mismatch", nameof(ViewModel));

            // The handler is removed before Owner is cleared and before the base clears its
            // bindings, the reverse of the set order.
            vm.RequestClose -= EditViewModel_RequestClose;
            vm.Owner = null;
            base.ClearManualDataBindings(ViewModel);
        }
    }
}
