/*
 * Address dialog that links itself to its EditAddressViewModel when the base window binds a view
 * model, and unlinks when it clears it. While bound, the view model holds this window as its owner
 * and can close it by raising RequestClose, whose DialogResult becomes the window's result.
 */
using NORDABEX.UMS.Client.Common.ViewModels.Common.Address;
using NORDABEX.UMS.Client.Presentation;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.FWK.UI;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;

namespace NORDABEX.UMS.Client.Common.Windows.Common.Address
{
    /// <summary>
    /// Interaction logic for EditAddressWindow.xaml
    /// </summary>
    public partial class EditAddressWindow : NordabexWindow
    {
        // Constructors
        public EditAddressWindow()
        {
            InitializeComponent();
        }

        protected override void SetManualDataBindings(IUmsViewModel ViewModel)
        {
            base.SetManualDataBindings(ViewModel);
            EditAddressViewModel editViewModel = ViewModel as EditAddressViewModel;
            // Any view model that is not an EditAddressViewModel is rejected with
            // ArgumentException.
            if (!(ViewModel is EditAddressViewModel))
                throw new ArgumentException("Type mismatch", "ViewModel");
            editViewModel.OwnerWindow = this;
            editViewModel.RequestClose += new EventHandler<RequestCloseEventArgs>(this.EditViewModel_OwnerWindow);
        }
        protected override void ClearManualDataBindings(IUmsViewModel ViewModel)
        {
            EditAddressViewModel editViewModel = ViewModel as EditAddressViewModel; 
            if (!(ViewModel is EditAddressViewModel))
                throw new ArgumentException("Type mismatch", "ViewModel");
            // A new delegate unsubscribes the earlier one because delegates to the same method on
            // the same target compare equal; the owner link is dropped before the base unbinds.
            editViewModel.RequestClose -= new EventHandler<RequestCloseEventArgs>(this.EditViewModel_OwnerWindow);
            editViewModel.OwnerWindow = null;
            base.ClearManualDataBindings(ViewModel);
        }

        public void EditViewModel_OwnerWindow(object sender, RequestCloseEventArgs e)
        {
            // The view model's DialogResult becomes the window's result before the window closes.
            this.DialogResult = e.DialogResult;
            this.Close();
        }

    }
}
