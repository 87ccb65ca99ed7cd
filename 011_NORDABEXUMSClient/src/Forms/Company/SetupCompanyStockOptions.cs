/*
 * Hosts the company stock options WPF control in an element-host form with its own new view model,
 * and lets that view model veto closing. Closing first commits a pending edit in the stock option
 * grid. It then asks the view model fetched from the control's DataContext whether to proceed.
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
    public class SetupCompanyStockOptions : NordabexBaseElementHostForm
    {
        private readonly SetupCompanyStockOptionsControl SetupCompanyStockOptionsControl;
        private IContainer components;
        public SetupCompanyStockOptions()
        {
            // Must precede the resource lookup below, which overwrites the fixed title while the
            // 400 by 400 size stays.
            InitializeComponent();
            SetupCompanyStockOptionsControl = new SetupCompanyStockOptionsControl();
            ElementHost.Child = SetupCompanyStockOptionsControl;
            ViewModel = new SetupCompanyStockOptionsViewModel();
            //Adding the Title to a form.
            Text = ResourceHolder.GetString("SetupCompanyStockOptions");
            FormClosing += SetupStockOptions_FormClosing;
        }
        private void SetupStockOptions_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Pushes an uncommitted row edit into the grid's data so the closing check works on
            // current values.
            if (SetupCompanyStockOptionsControl.CompanyStockOptionGrid.DataGridView.IsCurrentRowDirty)
            {
                SetupCompanyStockOptionsControl.CompanyStockOptionGrid.DataGridView.CommitEdit(DataGridViewDataErrorContexts.Commit);
            }
            SetupCompanyStockOptionsViewModel viewModel = SetupCompanyStockOptionsControl.DataContext as SetupCompanyStockOptionsViewModel;
            // When the view model returns false, Cancel is set and the form stays open.
            e.Cancel = !viewModel.MainFormClosing_EventHandler();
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
            Size = new Size(400, 400);
            AutoScaleMode = AutoScaleMode.Font;
            Text = "Setup Company Stock Options";
        }
    }
}
