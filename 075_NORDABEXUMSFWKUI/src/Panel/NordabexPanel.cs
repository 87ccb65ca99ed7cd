/*
 * A plain panel that takes its back colour from the current skin, follows skin changes through the
 * static SkinEngine.SkinChanged event and exposes the active skin to its assembly. Its
 * state-controller methods are non-virtual and delegate to StateController. Enable and state
 * changes pass the panel itself, while messages and tooltips pass the parent.
 */
using System.ComponentModel;
using System.Windows.Forms;
using NORDABEX.UMS.Skins;
using NORDABEX.UMS.Skins.Interfaces;

namespace NORDABEX.UMS.FWK.UI.Panel
{
    public class NordabexPanel : System.Windows.Forms.Panel, IStateController, IResourceLabel, ISkinnable
    {
        /// <summary>
        /// Null when no holder was given or its Panel entry is not an IPanelSkin.
        /// </summary>
        private IPanelSkin skin = null;

        #region Constructor
        /// <summary>
        /// Adding itself to the container lets the designer dispose the panel with its owner.
        /// </summary>
        public NordabexPanel(System.ComponentModel.IContainer container)
            : this()
        {
            ///
            /// Required for Windows.Forms Class Composition Designer support
            ///
            container.Add(this);
        }

        public NordabexPanel()
            : base()
        {
            InitializeComponent();
            // Attach to skin handler
            this.SetSkin(SkinEngine.CurrentSkin);
            // Keeps a reference from the static event to this panel until Dispose removes the
            // handler.
            SkinEngine.SkinChanged += new SkinChangedEventHandler(SkinEngine_SkinChanged);
            
        }
        #endregion

        #region Dispose

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
                // Removing the handler stops the static event from keeping a disposed panel
                // reachable.
                SkinEngine.SkinChanged -= new SkinChangedEventHandler(SkinEngine_SkinChanged);
            }
            base.Dispose(disposing);
        }

        #endregion

        private System.ComponentModel.Container components = null;

        private void InitializeComponent()
        {

        }

        #region IStateController Members

        /// <summary>
        /// Shorthand that always passes includeGrid as true.
        /// </summary>
        public void EnableControl(bool isEnabled)
        {
            this.EnableControl(isEnabled, true);
        }

        public void EnableControl(bool isEnabled, bool includeGrid)
        {
            StateController.EnableControl(this, isEnabled, includeGrid);
        }

        public void NotifyStateChange()
        {
            StateController.NotifyStateChange(this);
        }

        /// <summary>
        /// The parent receives the message; with no parent, StateController is given null.
        /// </summary>
        public void SetMessage(System.Windows.Forms.Control sender)
        {
            StateController.SetMessage((System.Windows.Forms.Control)this.Parent, sender);
        }

        public void ResetMessage()
        {
            StateController.ResetMessage((System.Windows.Forms.Control)this.Parent);
        }

        public void SetToolTip(System.Windows.Forms.Control ctl, string strToolTip)
        {
            StateController.SetToolTip((System.Windows.Forms.Control)this.Parent, ctl, strToolTip);
        }

        #endregion

        #region IResourceLabel Members

        /// <summary>
        /// Always false; assignments are discarded.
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
        /// Reads the Panel entry from the holder's indexer and applies it at once.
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
        /// No skin resets both colours; a skin sets only BackColor.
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

        #region internal members
        /// <summary>
        /// Read-only access, within this assembly, to the skin picked by SetSkin; null when none
        /// applies.
        /// </summary>
        internal IPanelSkin Skin
        {
            get
            {
                return skin;
            }
        }
        #endregion
    }
}
