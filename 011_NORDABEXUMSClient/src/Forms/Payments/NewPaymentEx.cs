/*
 * Hosts a NewPaymentControl in the base form's element host and ties the form to a
 * NewPaymentViewModel. Each change in window activation is copied to the view model's
 * IsFormActive. The window title is bound to the view model's FormText. Both binding overrides
 * throw ArgumentException for any other view model type.
 */
using NORDABEX.UMS.Client.Common.Controls.Payments;
using NORDABEX.UMS.Client.Common.ViewModels.Payments;
using NORDABEX.UMS.Client.Presentation.Forms;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using System;
using System.Windows.Forms;

namespace NORDABEX.UMS.Client.Forms.Payments {
	public class NewPaymentEx : NordabexBaseElementHostForm {
		readonly NewPaymentControl NewPaymentControl;

		public NewPaymentEx() {
			InitializeComponent();

			this.NewPaymentControl = new NewPaymentControl();
			this.ElementHost.Child = this.NewPaymentControl;
			this.IsActivatedChanged += NewPaymentEx_IsActivatedChanged;
			this.IsLabelFromResource = false;
		}

		void InitializeComponent() {
			this.SuspendLayout();
			// 
			// NewPayment
			// 
			this.ClientSize = new System.Drawing.Size(625, 625);
			this.Name = "NewPayment";
			this.Tag = "NewPayment";
			this.Text = "New Payment";
			this.ResumeLayout(false);

		}

		void NewPaymentEx_IsActivatedChanged(object sender, EventArgs e) {
			// Activation changes are ignored while no NewPaymentViewModel is attached.
			if (!(this.ViewModel is NewPaymentViewModel self))
				return;

			self.IsFormActive = this.IsActivated;
		}

		protected override void SetManualDataBindings(IUmsViewModel ViewModel) {
			base.SetManualDataBindings(ViewModel);

			var NewPaymentViewModel = ViewModel as NewPaymentViewModel;
			if (NewPaymentViewModel == null)
				throw new ArgumentException("Type mismatch");

			this.DataBindings.Add(() => this.Text, NewPaymentViewModel, () => NewPaymentViewModel.FormText, false, DataSourceUpdateMode.OnPropertyChanged);
		}

		protected override void ClearManualDataBindings(IUmsViewModel ViewModel) {
			if (!(ViewModel is NewPaymentViewModel))
				throw new ArgumentException("Type mismatch");

			// Removes every binding on the form, including the title binding, before the base
			// method runs.
			this.DataBindings.Clear();

			base.ClearManualDataBindings(ViewModel);
		}
	}
}
