using System.ComponentModel;
using System.Windows.Forms;

namespace NORDABEX.UMS.FWK.UI.Splitter
{
	/// <summary>
	/// Summary description for NordabexSplitter.
	/// </summary>
	public class NordabexSplitter : System.Windows.Forms.Splitter
    {
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components;

		/// <summary>
		/// The container receives the splitter before InitializeComponent, so it owns the control
		/// for disposal.
		/// </summary>
		public NordabexSplitter(System.ComponentModel.IContainer container)
		{
			///
			/// Required for Windows.Forms Class Composition Designer support
			///
			container.Add(this);

			InitializeComponent();
		}
        /// <summary>
        /// Plain wrapper; the only added state is the components container released in Dispose.
        /// </summary>
        public NordabexSplitter()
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
