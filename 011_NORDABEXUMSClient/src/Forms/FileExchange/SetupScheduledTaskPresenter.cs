/*
 * Opens SetupScheduledTaskView inside the base element-host form, passing true to the base
 * constructor, and uses the class's own name as the window title.
 */
using NORDABEX.UMS.Client.Presentation.Forms;
using NORDABEX.UMS.Client.Views.FileExchange;
using System.ComponentModel;
using System.Windows.Forms;

namespace NORDABEX.UMS.Client.Forms.FileExchange
{
	public class SetupScheduledTaskPresenter : NordabexBaseElementHostForm
	{
		private IContainer components;

		public SetupScheduledTaskPresenter() : base(new SetupScheduledTaskView(), true)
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

			Text = nameof(SetupScheduledTaskPresenter);
		}
	}
}
