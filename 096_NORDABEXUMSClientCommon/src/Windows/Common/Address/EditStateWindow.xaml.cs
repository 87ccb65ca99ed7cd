/*
 * Code-behind for a state editing dialog bound to an EditStateViewModel. Setting the bindings
 * makes this window the view model's owner and subscribes to the view model's close request.
 * Clearing them unsubscribes, drops the owner and then runs base cleanup. A close request applies
 * the view model's dialog result and closes the window.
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
    /// Interaction logic for EditStateWindow.xaml
    /// </summary>
    public partial class EditStateWindow : NordabexWindow
    {  
        // Constructors

        public EditStateWindow()
        {
            InitializeComponent();
        }


        protected override void SetManualDataBindings(IUmsViewModel ViewModel)
        {
            base.SetManualDataBindings(ViewModel);
            EditStateViewModel editViewModel = ViewModel as EditStateViewModel;
            // A wrong type or a null argument fails here with an ArgumentException, so the null
            // from the as-cast is never dereferenced.
            if (!(ViewModel is EditStateViewModel))
                throw new ArgumentException("Type mismatch", "ViewModel");
            editViewModel.OwnerWindow = this;
            editViewModel.RequestClose += new EventHandler<RequestCloseEventArgs>(this.EditViewModel_OwnerWindow);
          
        }

    
        protected override void ClearManualDataBindings(IUmsViewModel ViewModel)
        {
            EditStateViewModel editViewModel = ViewModel as EditStateViewModel;
            if (!(ViewModel is EditStateViewModel))
                throw new ArgumentException("Type mismatch", "ViewModel");
            // Removal succeeds with a fresh delegate, because delegates to the same instance
            // method compare equal.
            editViewModel.RequestClose -= new EventHandler<RequestCloseEventArgs>(this.EditViewModel_OwnerWindow);
            editViewModel.OwnerWindow = null;
            // The base runs after local cleanup, the mirror image of the set path, where the base
            // runs first.
            base.ClearManualDataBindings(ViewModel);
        }

        public void EditViewModel_OwnerWindow(object sender, RequestCloseEventArgs e)
        {
            this.DialogResult = e.DialogResult;
            this.Close();
        }

    }
}
