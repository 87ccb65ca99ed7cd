/*
 * WinForms window whose ElementHost shows an EndIncomingCallControl. While bindings are set, the
 * window title follows the view model's FormText. When bindings are cleared, every binding on the
 * form is removed before the base teardown runs.
 */
using NORDABEX.UMS.Client.Presentation.Forms;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;

namespace NORDABEX.UMS.Client.VOIPModule.Forms
{
    public class EndIncomingCall : NordabexBaseElementHostForm
    {
        public EndIncomingCall()
        {
            InitializeComponent();

            ElementHost.Child = new Controls.EndIncomingCallControl();
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // EndIncomingCall
            // 
            this.ClientSize = new System.Drawing.Size(425, 350);
            this.IsLabelFromResource = false;
            this.Name = "EndIncomingCall";
            this.Text = "EndIncomingCall";
            this.ResumeLayout(false);
        }

        protected override void SetManualDataBindings(IUmsFormViewModel ViewModel)
        {
            base.SetManualDataBindings(ViewModel);

            // One-way link from the view model's FormText to the window title.
            DataBindings.Add(() => Text, ViewModel, () => ViewModel.FormText);
        }


        protected override void ClearManualDataBindings(IUmsFormViewModel ViewModel)
        {
            // Clears every binding on the form, not only the title binding, before handing over to
            // the base class.
            DataBindings.Clear();
            base.ClearManualDataBindings(ViewModel);
        }
    }
}
