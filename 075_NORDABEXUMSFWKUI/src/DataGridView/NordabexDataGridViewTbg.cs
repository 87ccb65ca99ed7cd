/*
 * Stacks a NordabexDataGridView over a NordabexTriBtn strip in one user control. It forwards data
 * binding, button texts, button tags and the edit button's visibility to those two children. The
 * grid and the Add and Delete buttons are exposed so the hosting form can set up columns and
 * attach its own click handlers. FormId is only stored here for the form to read.
 */
#region Namespaces
using System.ComponentModel;
using System.Windows.Forms;

using NORDABEX.UMS.FWK.UI.NordabexBtnGrp;
#endregion

namespace NORDABEX.UMS.FWK.UI.DataGridView
{
    /// <summary>
    /// A NordabexDataGridView with the add, edit and delete buttons under it: the DataGridView
    /// counterpart of NordabexDataGridTbg. The form handles the buttons' clicks itself.
    /// </summary>
    public class NordabexDataGridViewTbg : NordabexUserControl
    {
        #region Constructor
        public NordabexDataGridViewTbg()
        {
            InitializeComponent();
        }
        #endregion

        #region Dispose
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only a managed dispose releases the designer container and whatever was registered
            // in it.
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

        #region Windows Forms Designer generated code
        /// <summary>
        /// The button strip is added to Controls last, so it is docked first. It takes the bottom
        /// 30 pixels, and the Fill grid gets the rest: 335×243 at the initial 335×273 size. The
        /// grid is wrapped in BeginInit/EndInit so its settings are applied together.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.nordabexTriBtn = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexTriBtn();
            this.grdView = new NORDABEX.UMS.FWK.UI.DataGridView.NordabexDataGridView(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.grdView)).BeginInit();
            this.SuspendLayout();
            //
            // nordabexTriBtn
            //
            this.nordabexTriBtn.AddBtnText = "";
            this.nordabexTriBtn.DeleteBtnText = "";
            this.nordabexTriBtn.EditBtnText = "";
            this.nordabexTriBtn.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.nordabexTriBtn.Name = "nordabexTriBtn";
            this.nordabexTriBtn.Size = new System.Drawing.Size(335, 30);
            this.nordabexTriBtn.TabIndex = 1;
            this.nordabexTriBtn.TriButtonAlignment = NORDABEX.UMS.FWK.UI.ButtonAlignment.Horizontal;
            //
            // grdView
            //
            this.grdView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdView.Name = "grdView";
            this.grdView.TabIndex = 0;
            //
            // NordabexDataGridViewTbg
            //
            this.Controls.Add(this.grdView);
            this.Controls.Add(this.nordabexTriBtn);
            this.Name = "NordabexDataGridViewTbg";
            this.Size = new System.Drawing.Size(335, 273);
            ((System.ComponentModel.ISupportInitialize)(this.grdView)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion

        #region Members
        private System.ComponentModel.IContainer components;
        private NordabexTriBtn nordabexTriBtn;
        private NordabexDataGridView grdView;
        /// <summary>
        /// Only stored and returned by FormId. Nothing in this control reads it.
        /// </summary>
        private int intFormId;
        #endregion

        #region Properties
        [Browsable(false)]
        public NordabexDataGridView Grid
        {
            // Browsable(false) keeps these run-time accessors out of the property window, so the
            // grid's columns are set in code.
            get { return grdView; }
        }

        [Browsable(false)]
        public NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase AddBtn
        {
            // Exposed so the form can attach its own Click handlers. The edit button is reached
            // only through EditBtnVisible, EditBtnText and EditBtnTag.
            get { return nordabexTriBtn.NordabexAddBtn; }
        }

        [Browsable(false)]
        public NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase DeleteBtn
        {
            get { return nordabexTriBtn.NordabexDeleteBtn; }
        }

        [Browsable(false)]
        public int FormId
        {
            get { return intFormId; }
            set { intFormId = value; }
        }

        [Category("Data")]
        public object DataSource
        {
            // The control keeps no copy, so reading returns whatever the grid holds at that
            // moment.
            get { return grdView.DataSource; }
            set { grdView.DataSource = value; }
        }

        [Category("Data")]
        public string DataMember
        {
            get { return grdView.DataMember; }
            set { grdView.DataMember = value; }
        }

        /// <summary>
        /// DefaultValue(true) means the designer writes this property only when it is false.
        /// </summary>
        [Category("TriButton")]
        [DefaultValue(true)]
        public bool EditBtnVisible
        {
            // Reads the button's own Visible, which is false whenever a parent is hidden. It can
            // therefore read false on a hidden form even after true was set.
            get { return nordabexTriBtn.NordabexEditBtn.Visible; }
            set { nordabexTriBtn.NordabexEditBtn.Visible = value; }
        }

        [Category("TriButton")]
        public string AddBtnText
        {
            get { return nordabexTriBtn.AddBtnText; }
            set { nordabexTriBtn.AddBtnText = value; }
        }

        [Category("TriButton")]
        public string EditBtnText
        {
            get { return nordabexTriBtn.EditBtnText; }
            set { nordabexTriBtn.EditBtnText = value; }
        }

        [Category("TriButton")]
        public string DeleteBtnText
        {
            get { return nordabexTriBtn.DeleteBtnText; }
            set { nordabexTriBtn.DeleteBtnText = value; }
        }

        /// <summary>
        /// The tags are free slots on the buttons. Nothing in this control reads them.
        /// </summary>
        [Category("TriButton")]
        public object AddBtnTag
        {
            get { return nordabexTriBtn.NordabexAddBtn.Tag; }
            set { nordabexTriBtn.NordabexAddBtn.Tag = value; }
        }

        [Category("TriButton")]
        public object EditBtnTag
        {
            get { return nordabexTriBtn.NordabexEditBtn.Tag; }
            set { nordabexTriBtn.NordabexEditBtn.Tag = value; }
        }

        [Category("TriButton")]
        public object DeleteBtnTag
        {
            get { return nordabexTriBtn.NordabexDeleteBtn.Tag; }
            set { nordabexTriBtn.NordabexDeleteBtn.Tag = value; }
        }
        #endregion
    }
}
