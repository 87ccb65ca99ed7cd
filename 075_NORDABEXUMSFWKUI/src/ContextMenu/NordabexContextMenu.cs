using System.Windows.Forms;

namespace NORDABEX.UMS.FWK.UI.ContextMenu
{
	/// <summary>
	/// Summary description for NordabexContextMenu.
	/// </summary>
	public class NordabexContextMenu : System.Windows.Forms.ContextMenu
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// The container must not be null here; it is dereferenced without a check and takes
		/// ownership of the menu.
		/// </summary>
		public NordabexContextMenu(System.ComponentModel.IContainer container)
		{
			///
			/// Required for Windows.Forms Class Composition Designer support
			///
			container.Add(this);
			InitializeComponent();
			
		}

		/// <summary>
		/// Without a container the menu is not owned by one and has to be disposed by its user.
		/// </summary>
		public NordabexContextMenu()
		{
			///
			/// Required for Windows.Forms Class Composition Designer support
			InitializeComponent();
		}

		#region Component Designer generated code
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion

		#region InitializeComponent
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
		#endregion
	}
}
