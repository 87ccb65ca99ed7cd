/*
 * Hosts a ServiceRequestProcessView in the base element-host form at a fixed 950 by 630 client
 * size, and disposes its component container along with the form.
 */
using System.ComponentModel;
using System.Windows.Forms;
using NORDABEX.UMS.Client.Common.Views.ServiceRequests;
using NORDABEX.UMS.Client.Presentation.Forms;


namespace NORDABEX.UMS.Client.Common.Forms.Company
{
	public class ServiceRequestProcessPresenter : NordabexBaseElementHostForm
	{
		#region private member variables

		private Container components = null;
		#endregion

		#region constructors and destructors

		/// <summary>
		/// The view is handed to the base constructor, which hosts it.
		/// </summary>
		public ServiceRequestProcessPresenter()
			: base(new ServiceRequestProcessView())
		{
			this.InitializeComponent();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// The container exists only once InitializeComponent has run.
				if (this.components != null)
				{
					this.components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#endregion

		#region private methods

		private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(950, 630);
		}
		#endregion
	}
}
