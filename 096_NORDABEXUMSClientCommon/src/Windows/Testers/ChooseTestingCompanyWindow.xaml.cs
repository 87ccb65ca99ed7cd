/*
 * Connects a ChooseTestingCompanyViewModel to this window so the view model can close it. Setting
 * bindings gives the view model this window as OwnerWindow and subscribes to its RequestClose
 * event; clearing undoes both in reverse order before the base clears its own bindings.
 */
using System;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.Common.ViewModels.Testers;

namespace NORDABEX.UMS.Client.Common.Windows.Testers
{
    /// <summary>
    /// Provides a window to Choose tester company
    /// </summary>
    public partial class ChooseTestingCompanyWindow : Presentation.NordabexWindow
    {
        /// <summary>
        /// Initializes a new instance of <see cref="ChooseTestingCompanyWindow"/>
        /// </summary>
        public ChooseTestingCompanyWindow()
        {
            InitializeComponent();
        }

        protected override void SetManualDataBindings(IUmsViewModel ViewModel)
        {
            base.SetManualDataBindings(ViewModel);

            var vm = ViewModel as ChooseTestingCompanyViewModel;
            // A null view model or any other type fails this check and throws, but only after the
            // base bindings above have already run.
            if(!(ViewModel is ChooseTestingCompanyViewModel))
                throw new ArgumentException("Type mismatch", nameof(ViewModel));

            vm.OwnerWindow = this;
            vm.RequestClose += EditViewModel_OwnerWindow;
        }

        protected override void ClearManualDataBindings(IUmsViewModel ViewModel)
        {
            var vm = ViewModel as ChooseTestingCompanyViewModel;
            if(!(ViewModel is ChooseTestingCompanyViewModel))
                throw new ArgumentException("Type mismatch", nameof(ViewModel));

            vm.RequestClose -= EditViewModel_OwnerWindow;
            vm.OwnerWindow = null;
            base.ClearManualDataBindings(ViewModel);
        }

        public void EditViewModel_OwnerWindow(object sender, RequestCloseEventArgs e)
        {
            // The result is stored before closing so whoever opened the window can read it.
            DialogResult = e.DialogResult;
            Close();
        }
    }
}
