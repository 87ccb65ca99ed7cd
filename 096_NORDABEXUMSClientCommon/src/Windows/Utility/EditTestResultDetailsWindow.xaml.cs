/*
 * Lets an EditTestResultDetailsViewModel close the window hosting it. While manual bindings are
 * active, the view model holds this window in OwnerWindow and the window listens to RequestClose.
 * A close request copies the event's DialogResult to the window and closes it.
 */
using System;
using System.Windows;
using NORDABEX.UMS.Client.ViewModels;

namespace NORDABEX.UMS.Client.Common.Windows.Utility
{
    /// <summary>
    /// Interaction logic for the EditTestResultDetailsWindow.xaml window
    /// </summary>
    public partial class EditTestResultDetailsWindow : Presentation.NordabexWindow
    {

        /// <summary>
        /// Create a new instance of <see cref="EditTestResultDetailsWindow"/>
        /// </summary>
        public EditTestResultDetailsWindow()
        {
            InitializeComponent();
        }

        protected override void SetManualDataBindings(IUmsViewModel ViewModel)
        {
            base.SetManualDataBindings(ViewModel);

            var vm = ViewModel as ViewModels.Utility.EditTestResultDetailsViewModel;
            // The as-cast above yields null for a wrong type, so this check throws before
            // OwnerWindow could be set on null.
            if(!(ViewModel is ViewModels.Utility.EditTestResultDetailsViewModel))
                throw new ArgumentException("Type mismatch", nameof(ViewModel));

            vm.OwnerWindow = this  ;
            vm.RequestClose += EditViewModel_OwnerWindow;
        }

        protected override void ClearManualDataBindings(IUmsViewModel ViewModel)
        {
            var vm = ViewModel as ViewModels.Utility.EditTestResultDetailsViewModel;
            if(!(ViewModel is ViewModels.Utility.EditTestResultDetailsViewModel))
                throw new ArgumentException("Type mismatch", nameof(ViewModel));

            // Detaching the handler before clearing OwnerWindow undoes the setup in reverse,
            // leaving neither link from the view model to this window.
            vm.RequestClose -= EditViewModel_OwnerWindow;
            vm.OwnerWindow = null;
            base.ClearManualDataBindings(ViewModel);
        }

        public void EditViewModel_OwnerWindow(object sender, RequestCloseEventArgs e)
        {
            DialogResult = e.DialogResult;
            Close();
         }
    }
}
