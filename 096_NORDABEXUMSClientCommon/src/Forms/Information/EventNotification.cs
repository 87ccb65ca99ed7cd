/*
 * Borderless 245x135 popup that hosts an EventNotificationControl in its element host. Its window
 * caption stays bound to the view model's FormText.
 */
#region Directives

using System.Drawing;
using NORDABEX.UMS.Client.Common.Controls.Information;
using NORDABEX.UMS.Client.Presentation.Forms;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Client.ViewModels;

#endregion

namespace NORDABEX.UMS.Client.Common.Forms.Information
{
    public class EventNotification : NordabexBaseElementHostForm
    {
        public EventNotification()
        {
            InitializeComponent();

            ElementHost.Child = new EventNotificationControl();
        }

        #region Methods

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // EventNotification
            // 
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.IsLabelFromResource = false;
            this.ClientSize = new Size(245, 135);
            this.Name = "EventNotification";
            this.ResumeLayout(false);
            this.Text = "EventNotification";
        }

        protected override void SetManualDataBindings(IUmsFormViewModel ViewModel)
        {
            base.SetManualDataBindings(ViewModel);

            // The binding makes the caption follow the view model's FormText, and
            // ClearManualDataBindings removes it again.
            this.DataBindings.Add(() => Text, ViewModel, () => ViewModel.FormText);
        }

        protected override void ClearManualDataBindings(IUmsFormViewModel ViewModel)
        {
            // Drops this form's own bindings before the base cleanup runs, which reverses the
            // order used when they were set.
            DataBindings.Clear();

            base.ClearManualDataBindings(ViewModel);
        }

        #endregion
    }
}
