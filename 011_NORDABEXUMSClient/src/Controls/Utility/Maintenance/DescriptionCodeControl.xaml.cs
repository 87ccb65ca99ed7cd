/*
 * WPF view hosted inside DescriptionCodeForm's ElementHost; its data bindings are left entirely to
 * the base class.
 */
using System;
using System.Windows.Controls;
using NORDABEX.UMS.Client.Presentation;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;

namespace NORDABEX.UMS.Client.Controls.Utility.Maintenance
{
    /// <summary>
    /// Interaction logic for DescriptionCodeControl.xaml
    /// </summary>
    public partial class DescriptionCodeControl : NordabexUserControl
    {
        #region Events
        /// <summary>
        /// A public delegate field rather than an event; ViewModel_RequestClose raises it through
        /// the RaiseEvent extension.
        /// </summary>
        public EventHandler RequestClose;
        #endregion

        #region Constructor
        public DescriptionCodeControl()
        {
            InitializeComponent();
        }
        #endregion

        #region Manual Data Bindings
        private void ViewModel_RequestClose(object sender, EventArgs e)
        {
            this.RaiseEvent(this.RequestClose);
        }
        #endregion

        #region Base Overrides
        /// <summary>
        /// Adds nothing to the base bindings; the hosting form subscribes to the view model's
        /// events itself.
        /// </summary>
        protected override void SetManualDataBindings(IUmsViewModel ViewModel)
        {
            base.SetManualDataBindings(ViewModel);
        }

        #endregion
    }
}
