/*
 * Borderless 245×105 WinForms window whose ElementHost shows an IncomingCallNotificationControl.
 * While bindings are set, its title text follows the view model's FormText. Clearing removes every
 * form binding before the base teardown runs.
 */
using NORDABEX.UMS.Client.Presentation.Forms;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using System.Windows.Forms;

namespace NORDABEX.UMS.Client.VOIPModule.Forms
{
    public class IncomingCallNotification : NordabexBaseElementHostForm
    {
        public IncomingCallNotification()
        {
            InitializeComponent();

            ElementHost.Child = new Controls.IncomingCallNotificationControl();
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.FormBorderStyle = FormBorderStyle.None;
            this.IsLabelFromResource = false;
            this.ClientSize = new System.Drawing.Size(245, 105);
            this.Name = "IncomingCallNotification";
            this.ResumeLayout(false);
            this.Text = "IncomingCallNotification";
        }

        protected override void SetManualDataBindings(IUmsFormViewModel ViewModel)
        {
            base.SetManualDataBindings(ViewModel);

            DataBindings.Add(() => Text, ViewModel, () => ViewModel.FormText);
        }


        protected override void ClearManualDataBindings(IUmsFormViewModel ViewModel)
        {
            // Removes all of the form's bindings first, then lets the base class clear its own.
            DataBindings.Clear();
            base.ClearManualDataBindings(ViewModel);
        }
    }
}
