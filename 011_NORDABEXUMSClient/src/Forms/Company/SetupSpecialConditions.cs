/*
 * Hosts the special conditions WPF control in an element-host form with a new view model. On close
 * it commits any pending grid edit and lets the view model veto the close. Reloading swaps in a
 * fresh view model before the base reload runs.
 */
using NORDABEX.UMS.Client.Controls.Company;
using NORDABEX.UMS.Client.Presentation.Forms;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Company;
using NORDABEX.UMS.FWK.UI;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
namespace NORDABEX.UMS.Client.Forms.Company
{
    public class SetupSpecialConditions : NordabexBaseElementHostForm
    {
        private readonly SetupSpecialConditionsControl _setupSpecialConditionsControl;
        private IContainer components;
        public SetupSpecialConditions()
        {
            InitializeComponent();
            _setupSpecialConditionsControl = new SetupSpecialConditionsControl();
            ElementHost.Child = _setupSpecialConditionsControl;
            ViewModel = new SetupSpecialConditionsViewModel();
            //Adding the Title to a form.
            Text = ResourceHolder.GetString("SetupSpecialConditions");
            FormClosing += SetupSpecialConditions_FormClosing;
        }
        private void SetupSpecialConditions_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Commits an in-progress row edit so the view model judges the latest values when
            // deciding whether to close.
            if (_setupSpecialConditionsControl.SpecialConditionGrid.DataGridView.IsCurrentRowDirty)
            {
                _setupSpecialConditionsControl.SpecialConditionGrid.DataGridView.CommitEdit(DataGridViewDataErrorContexts.Commit);
            }
            // If the control's DataContext is not a SetupSpecialConditionsViewModel, the handler
            // returns without touching Cancel, so the close goes ahead.
            if (!(_setupSpecialConditionsControl.DataContext is SetupSpecialConditionsViewModel viewModel))
            {
                return;
            }
            e.Cancel = !viewModel.MainFormClosing_EventHandler();
        }
        public override void ReloadForms()
        {
            // Replaces the view model with a new instance, dropping its previous state, before the
            // base form reloads.
            ViewModel = new SetupSpecialConditionsViewModel();
            base.ReloadForms();
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            components = new Container();
            Size = new Size(500, 300);
            AutoScaleMode = AutoScaleMode.Font;
            Text = "SetupSpecialConditions";
        }
    }
}
