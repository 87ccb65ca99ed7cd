/*
 * Builds the payment-import validation wizard page: a WPF grid control fills the page, and a
 * Revalidate button sits in the panel handed to the base as SpringPanelControl. Clicking the
 * button asks the validation view model to revalidate. While bindings are set, the button's
 * Enabled state follows the model's CanRefresh; this page's binding is removed before the base
 * clears its own. A cursor set on the page is copied onto the content grid.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using NORDABEX.UMS.Client.Common.Controls.Wizards;
using NORDABEX.UMS.Client.Controls.Wizards.ImportPayments;
using NORDABEX.UMS.Client.ViewModels.Wizards;
using NORDABEX.UMS.Client.ViewModels.Wizards.ImportPayments;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.Button;
using NORDABEX.UMS.FWK.UI.Panel;

using NORDABEX.UMS.SDK.Common.Utils;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;

namespace NORDABEX.UMS.Client.Forms.Wizards.ImportPayments
{
	public class ImportPaymentsValidationPage : WizardPageWPFControl
	{
		private ImportPaymentsValidationPageControl ContentControl;
		private NordabexPanel _RefreshGridRegion;
		private NordabexButtonBase _RefreshGridButton;

		private System.ComponentModel.IContainer components = null;

		public new ImportPaymentsValidationPageViewModel ViewModel
		{
			get { return base.ViewModel as ImportPaymentsValidationPageViewModel; }
		}

		/// <summary>
		/// Setting the cursor also sets it on the grid, so a wait cursor, for example, shows over
		/// the grid as well; ContentControl is assigned near the end of the constructor.
		/// </summary>
		public override Cursor Cursor
		{
			get { return base.Cursor; }
			set
			{
				base.Cursor = value;
				ContentControl.Grid.Cursor = value;
			}
		}

		public ImportPaymentsValidationPage()
		{
			InitializeComponent();

			_RefreshGridButton = new NordabexButtonBase();
			_RefreshGridButton.IsLabelFromResource = false;
			_RefreshGridButton.Text = "Revalidate";
			_RefreshGridButton.Dock = DockStyle.Left;
			_RefreshGridButton.Size = new System.Drawing.Size(85, 20);

			_RefreshGridRegion = new NordabexPanel();
			_RefreshGridRegion.Dock = DockStyle.Fill;
			_RefreshGridRegion.Controls.Add(_RefreshGridButton);
			this.SpringPanelControl = _RefreshGridRegion;

			_RefreshGridButton.Click += new EventHandler(RefreshButton_Click);

			ContentControl = new ImportPaymentsValidationPageControl();
			ContentControl.OwnerForm = this;
			this.Content = ContentControl;
		}

		//
		// Windows Designer auto-generated code
		//
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.SuspendLayout();
			//
			// ImportPaymentsValidationPage
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.Name = "ImportPaymentsValidationPage";
			this.Size = new System.Drawing.Size(639, 439);
			this.ResumeLayout(false);
		}

		private void RefreshButton_Click(object sender, EventArgs e)
		{
			// Does nothing while no validation view model is set; the typed ViewModel is null for
			// any other model type.
			if (ViewModel != null)
			{
				ViewModel.Revalidate();
			}
		}

		protected override void SetViewModelCore(WizardPageViewModel PageModel)
		{
			base.SetViewModelCore(PageModel);
			// Passes the typed ViewModel, so the content control gets null when the model is not a
			// validation view model.
			ContentControl.ViewModel = ViewModel;
		}

		protected override void SetDataBindings(WizardPageViewModel PageModel)
		{
			base.SetDataBindings(PageModel);

			var ValidationPageModel = PageModel as ImportPaymentsValidationPageViewModel;

			// Once bound, the button is enabled only while the model's CanRefresh is true.
			_RefreshGridButton.DataBindings.Add(() => _RefreshGridButton.Enabled, ValidationPageModel, () => ValidationPageModel.CanRefresh);
		}

		protected override void ClearDataBindings(WizardPageViewModel PageModel)
		{
			// Runs in the reverse order of SetDataBindings: this page's binding goes first, then
			// the base clears its own.
			_RefreshGridButton.DataBindings.Clear();

			base.ClearDataBindings(PageModel);
		}
	}
}
