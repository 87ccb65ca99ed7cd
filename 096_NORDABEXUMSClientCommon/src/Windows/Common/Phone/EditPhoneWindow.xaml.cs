/*
 * Code-behind for a phone editing dialog that attaches to an EditPhoneViewModel. After the base
 * binding step, the window registers itself as owner and listens for the view model's close
 * request. Clearing drops the subscription and the owner, then lets the base clean up. A close
 * request copies the event's dialog result onto the window and closes it.
 */
using NORDABEX.UMS.Client.Common.ViewModels.Common.Phone;
using NORDABEX.UMS.Client.Presentation;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.FWK.UI;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;

namespace NORDABEX.UMS.Client.Common.Windows.Common.Phone
{
    /// <summary>
    /// Interaction logic for EditPhoneWindow.xaml
    /// </summary>
    public partial class EditPhoneWindow : NordabexWindow
    {
        // Constructors
        public EditPhoneWindow()
        {
            InitializeComponent();
        }

        protected override void SetManualDataBindings(IUmsViewModel ViewModel)
        {
            base.SetManualDataBindings(ViewModel);
            EditPhoneViewModel editViewModel = ViewModel as EditPhoneViewModel;
            // A null argument or a different view model type throws an ArgumentException here, so
            // editViewModel below is never null.
            if (!(ViewModel is EditPhoneViewModel))
                throw new ArgumentException("Type mismatch", "ViewModel");
            editViewModel.OwnerWindow = this;
            editViewModel.RequestClose += new EventHandler<RequestCloseEventArgs>(this.EditViewModel_OwnerWindow);
        }

        protected override void ClearManualDataBindings(IUmsViewModel ViewModel)
        {
            EditPhoneViewModel editViewModel = ViewModel as EditPhoneViewModel;
                if (!(ViewModel is EditPhoneViewModel))
                throw new ArgumentException("Type mismatch", "ViewModel");
            // Removal works with a new delegate, since delegates to the same method on the same
            // instance are equal.
            editViewModel.RequestClose -= new EventHandler<RequestCloseEventArgs>(this.EditViewModel_OwnerWindow);
            editViewModel.OwnerWindow = null;
            base.ClearManualDataBindings(ViewModel);
        }

        /// <summary>
        /// Subscribed only between the set and clear binding calls, so it reacts only to the
        /// currently attached view model.
        /// </summary>
        public void EditViewModel_OwnerWindow(object sender, RequestCloseEventArgs e)
        {
            this.DialogResult = e.DialogResult;
            this.Close();
        }

    }
}
