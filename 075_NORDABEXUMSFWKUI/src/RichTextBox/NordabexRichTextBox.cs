using System.ComponentModel;
using System.Windows.Forms;

namespace NORDABEX.UMS.FWK.UI.RichTextBox
{
	/// <summary>
	/// Summary description for NordabexRichTextBox.
	/// </summary>
	public class NordabexRichTextBox : System.Windows.Forms.RichTextBox
    {
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components;

		/// <summary>
		/// The control is added to the designer container first, then the components container is
		/// created.
		/// </summary>
		public NordabexRichTextBox(System.ComponentModel.IContainer container)
		{
			///
			/// Required for Windows.Forms Class Composition Designer support
			///
			container.Add(this);

			InitializeComponent();
		}
        /// <summary>
        /// Adds no behaviour beyond the base RichTextBox; Dispose releases the components
        /// container.
        /// </summary>
        public NordabexRichTextBox()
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
