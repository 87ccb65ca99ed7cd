/*
 * A flow layout panel that takes its back colour from the current skin and follows skin changes
 * through the static SkinEngine.SkinChanged event until disposed. Its state-controller methods
 * delegate to StateController, passing either the panel itself or its parent.
 */
using System.ComponentModel;
using System.Windows.Forms;
using NORDABEX.UMS.Skins;
using NORDABEX.UMS.Skins.Interfaces;

namespace NORDABEX.UMS.FWK.UI.Panel
{
    /// <summary>
    /// Flow layout version of the skinned panel, with the same skin and state behaviour as
    /// NordabexTableLayoutPanel.
    /// </summary>
    public class NordabexFlowLayoutPanel : System.Windows.Forms.FlowLayoutPanel, IStateController, IResourceLabel, ISkinnable
    {
        /// <summary>
        /// Null when there is no holder or the holder's Panel entry is not an IPanelSkin.
        /// </summary>
        private IPanelSkin skin = null;
        #region Constructor
        public NordabexFlowLayoutPanel() :base ()
        {
            InitializeComponent();
            // Attach to skin handler
            this.SetSkin(SkinEngine.CurrentSkin);
            // This subscription keeps the panel reachable from the static event until Dispose
            // removes it.
            SkinEngine.SkinChanged += new SkinChangedEventHandler(SkinEngine_SkinChanged);           
        }
        #endregion

        #region Overriden methods
        protected override void OnPaint(System.Windows.Forms.PaintEventArgs pe)
        {
            base.OnPaint (pe);
        }
        #endregion

        #region IStateController Members

        public virtual void NotifyStateChange()
        {
            StateController.NotifyStateChange(this);
        }

        /// <summary>
        /// The one-argument overload always passes includeGrid as true.
        /// </summary>
        public virtual void EnableControl(bool isEnabled)
        {
            this.EnableControl(isEnabled, true);
        }

        public virtual void EnableControl(bool isEnabled, bool includeGrid)
        {
            StateController.EnableControl(this, isEnabled, includeGrid);
        }

        /// <summary>
        /// Messages and tooltips go to the parent rather than the panel, so the parent is what
        /// StateController works with; a panel with no parent passes null.
        /// </summary>
        public virtual void SetMessage(Control sender)
        {
            StateController.SetMessage((Control)this.Parent, sender);
        }

        public virtual void ResetMessage()
        {
            StateController.ResetMessage((Control)this.Parent);
        }

        public virtual void SetToolTip(Control ctl, string strToolTip)
        {
            StateController.SetToolTip((Control)this.Parent, ctl, strToolTip);
        }

        #endregion

        #region IResourceLabel Members

        /// <summary>
        /// Always false, and the setter discards values, so the panel never reports its label as
        /// coming from resources.
        /// </summary>
        [DefaultValue(false)]
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual bool IsLabelFromResource
        {
            get
            {
                return false;
            }
            set
            { }
        }

        #endregion

        #region ISkinnable Members

        /// <summary>
        /// All three panel classes read the same Panel type key from the holder, so they share one
        /// skin entry.
        /// </summary>
        public void SetSkin(ISkinHolder holder)
        {
            if (holder == null)
            {
                this.skin = null;
            }
            else
            {
                this.skin = holder[typeof(System.Windows.Forms.Panel)] as IPanelSkin;
            }

            ApplySkin();
        }

        /// <summary>
        /// Without a skin both colours are reset; with one, only BackColor is set and ForeColor is
        /// left as it was.
        /// </summary>
        public void ApplySkin()
        {
            if (skin == null)
            {
                this.ResetBackColor();
                this.ResetForeColor();
                return;
            }

            this.BackColor = skin.BackColor;
        }

        #endregion

        #region Events

        void SkinEngine_SkinChanged(object sender, SkinChangedEventArgs e)
        {
            SetSkin(e.SkinHolder);
        }
        #endregion

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (this.components != null)
                {
                    this.components.Dispose();
                }
                // Unsubscribing here lets the panel be collected after disposal.
                SkinEngine.SkinChanged -= new SkinChangedEventHandler(SkinEngine_SkinChanged);
            }
            base.Dispose(disposing);
        }

        private System.ComponentModel.IContainer components;

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
        #endregion
    }//end of class
}//end of namespace
