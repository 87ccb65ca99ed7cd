namespace NORDABEX.UMS.FWK.UI.ColorDialog
{
	using System.Windows.Forms;

	/// <summary>
	/// Summary description for ColorDialog.
	/// </summary>
	public class NordabexColorDialog : System.Windows.Forms.ColorDialog
	{
		private System.ComponentModel.Container components = null;		

		#region NordabexColorDialog(System.ComponentModel.IContainer container)
		public NordabexColorDialog(System.ComponentModel.IContainer container)
		{
			// Registers the dialog with the designer container, so disposing the container
			// disposes the dialog.
			container.Add(this);
			// This call is required by the Windows.Forms Form Designer.
			InitializeComponent();
		}
		#endregion //NordabexColorDialog(System.ComponentModel.IContainer container)

		#region NordabexColorDialog()
		public NordabexColorDialog()
		{
			// This call is required by the Windows.Forms Form Designer.
			InitializeComponent();
		}
		#endregion	//NordabexColorDialog()

		#region protected override void Dispose( bool disposing )
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				// This disposes only the container created in InitializeComponent; the base dialog
				// is disposed through base.Dispose.
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}
		#endregion 

		#region Windows Form Designer generated code
		/// <summary>
		/// Method to initialize component (all objects would be initialized using this method)
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
		#endregion //Windows Form Designer generated code	
	}
}
