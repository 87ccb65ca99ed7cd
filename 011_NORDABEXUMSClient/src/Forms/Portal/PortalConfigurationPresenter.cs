using NORDABEX.UMS.Client.Presentation.Forms;
using NORDABEX.UMS.Client.Views.Portal;

namespace NORDABEX.UMS.Client.Forms.Portal
{
    /// <summary>
    /// Form that shows PortalConfigurationView inside the element host provided by the base form.
    /// </summary>
    public class PortalConfigurationPresenter : NordabexBaseElementHostForm
    {

        #region "Constructor and Finalizer"
        public PortalConfigurationPresenter()
            : base(new PortalConfigurationView(), true)
        {

            //This call is required by the Windows Form Designer.
            InitializeComponent();


        }
        #endregion

        #region "Windows Form Designer generated code "
        //Required by the Windows Form Designer
        private System.ComponentModel.IContainer components;
        //NOTE: The following procedure is required by the Windows Form Designer
        //It can be modified using the Windows Form Designer.
        //Do not modify it using the code editor.
        [System.Diagnostics.DebuggerStepThrough]
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Text = "PortalConfigurationPresenter";
        }
        //UserForm overrides dispose to clean up the component list.
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            // The base class must still dispose even when disposing is false, so this call stays
            // outside the if block.
            base.Dispose(disposing);
        }
        #endregion
    }
}
