/*
 * Opens PhoneTypeSetupView inside the base element-host form, passing true to the base
 * constructor, and uses the class's own name as the window title.
 */
using NORDABEX.UMS.Client.Presentation.Forms;
using NORDABEX.UMS.Client.Views.PhoneTypes;
using System.ComponentModel;
using System.Windows.Forms;

namespace NORDABEX.UMS.Client.Forms.PhoneTypes
{
	public class SetupPhoneTypePresenter : NordabexBaseElementHostForm
	{
		private IContainer components;

		public SetupPhoneTypePresenter() : base(new PhoneTypeSetupView(), true)
		{
			InitializeComponent();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
				components.Dispose();

			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			components = new Container();

			AutoScaleMode = AutoScaleMode.Font;

			Text = nameof(SetupPhoneTypePresenter);
		}
	}
}
