using System.ComponentModel;
using System.Windows.Forms;

namespace NORDABEX.UMS.FWK.UI.StatusBar
{
	/// <summary>
	/// Summary description for NordabexStatusBar.
	/// </summary>
	public class NordabexStatusBar : System.Windows.Forms.StatusBar
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components;

		/// <summary>
		/// Unlike the other constructors here, this one adds the control to the container before
		/// InitializeComponent runs.
		/// </summary>
		public NordabexStatusBar(System.ComponentModel.IContainer container)
		{
			///
			/// Required for Windows.Forms Class Composition Designer support
			///
			container.Add(this);

			InitializeComponent();
		}
        /// <summary>
        /// Plain wrapper with no extra behaviour; the components container is released in Dispose.
        /// </summary>
        public NordabexStatusBar()
        {
			InitializeComponent();
        }


		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
		}
		#endregion
    }
}
