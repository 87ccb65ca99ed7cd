using CrystalDecisions.Windows.Forms;

namespace NORDABEX.UMS.FWK.UI.CrystalReportViewer
{
	/// <summary>
	/// Summary description for NordabexCrystalReportViewer.
	/// </summary>
	public class NordabexCrystalReportViewer : CrystalDecisions.Windows.Forms.CrystalReportViewer
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// A non-null container takes ownership of the viewer and disposes it with itself.
		/// </summary>
		public NordabexCrystalReportViewer(System.ComponentModel.IContainer container)
		{
			///
			/// Required for Windows.Forms Class Composition Designer support
			///
			if (container != null) 
			{
				container.Add(this);
			}
			InitializeComponent();
		}
		/// <summary>
		/// Chains to the container constructor with null, so the viewer is not added to any
		/// container.
		/// </summary>
		public NordabexCrystalReportViewer() : this(null)
		{
		}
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
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
	}
}
