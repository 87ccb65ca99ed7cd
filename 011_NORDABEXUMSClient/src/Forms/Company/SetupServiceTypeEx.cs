/*
 * Hosts the service type setup WPF control in an element-host form and wires one
 * SetupServiceTypesViewModel as both the form's ViewModel and the control's DataContext. The view
 * model can end the dialog through RequestClose, which sets OK or Cancel and then closes the form.
 * It can also veto any close through its closing handler.
 */
using NORDABEX.UMS.Client.Controls.Company;
using NORDABEX.UMS.Client.Presentation.Forms;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Company;
using NORDABEX.UMS.FWK.UI;
using System.ComponentModel;
using System.Windows.Forms;
namespace NORDABEX.UMS.Client.Forms.Company
{
    public class SetupServiceTypeEx : NordabexBaseElementHostForm
    {
        private readonly SetupServiceTypeControl SetupServiceTypeControl;
        private IContainer components;
        public SetupServiceTypeEx()
        {
            InitializeComponent();
            SetupServiceTypeControl = new SetupServiceTypeControl();
            var viewModel = new SetupServiceTypesViewModel();
            // Subscribed before the view model is assigned, so a close request raised afterwards
            // reaches this form.
            viewModel.RequestClose += SetupServiceTypeEx_RequestClose;
            ViewModel = viewModel;
            // Set explicitly before the control is hosted so its bindings resolve against this
            // same view model.
            SetupServiceTypeControl.DataContext = ViewModel;
            ElementHost.Child = SetupServiceTypeControl;
            //Adding the Title to a form.
            Text = ResourceHolder.GetString("SetupServiceType");
            FormClosing += SetupServiceTypeEx_FormClosing;
        }
        private void SetupServiceTypeEx_FormClosing(object sender, FormClosingEventArgs e)
        {
            var vm = ViewModel as SetupServiceTypesViewModel;
            e.Cancel = !vm.MainFormClosing_EventHandler();
        }
        /// <summary>
        /// Only a DialogResult of true yields OK; false or null yields Cancel.
        /// </summary>
        private void SetupServiceTypeEx_RequestClose(object sender, RequestCloseEventArgs e)
        {
            //Set the Dialog result to notify the form opener that the user performed an action
            if (e.DialogResult.HasValue && e.DialogResult.Value)
            {
                DialogResult = DialogResult.OK;
            }
            else
            {
                DialogResult = DialogResult.Cancel;
            }
            Close();
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            SuspendLayout();
            ClientSize = new System.Drawing.Size(514, 273);
            Name = "SetupServiceTypeEx";
            ResumeLayout(false);
        }
    }
}
