/*
 * An add-new image button that sets its icon, a fixed Tag string and no tab stop when it is built.
 * It redeclares TabStop only so that the designer's default value matches that false setting.
 */
using System.Drawing;
using System.Windows.Forms;
using NORDABEX.UMS.FWK.UI.Button;
using NORDABEX.UMS.FWK.UI.Properties;

namespace NORDABEX.UMS.Client.Common
{
    public class AddNewButton : ImageButton
    {
        private System.ComponentModel.IContainer components;

        #region Constructor

        public AddNewButton()
        {
            InitializeComponent();
        }

        #endregion

        #region Methods

        #region Overrides

        protected override void OnPaint(PaintEventArgs pe)
        {
            base.OnPaint(pe);
        }

        /// <summary>
        /// The components container is created in InitializeComponent, so it is disposed here only
        /// on an explicit Dispose and before the base button releases its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #endregion

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.Image = Resources.add_24;
            this.Tag = "btnAddNew";
            this.TabStop = false;
        }

        #endregion

        #region Properties

        /// <summary>
        /// A DefaultValue of false matches the value set in InitializeComponent, so the designer
        /// does not write TabStop out when it is left false.
        /// </summary>
        [System.ComponentModel.DefaultValue(false)]
        public new bool TabStop
        {
            get { return base.TabStop; }
            set { base.TabStop = value; }
        }
	
        #endregion
    }
}
