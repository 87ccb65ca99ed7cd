/*
 * Link label that takes its back colour and transparency from the current label skin, and passes
 * enabling, messages and tool tips to StateController. At run time the constructor applies
 * SkinEngine.CurrentSkin and subscribes to the static SkinChanged event. In the designer neither
 * happens, so the control keeps its default colours there. SetSkin picks the label skin, and
 * ApplySkin switches SupportsTransparentBackColor before copying the skin's back colour.
 */
using System.ComponentModel;
using System.Windows.Forms;
using NORDABEX.UMS.Skins;
using NORDABEX.UMS.FWK.UI;

namespace NORDABEX.UMS.FWK.UI.LinkLabel
{
    /// <summary>NordabexLinkLabel used for displaying a skinnable link label</summary>
    /// <remarks>Supports skinning, the state controller and resource labels</remarks>
    /// <param>NA</param>
    public class NordabexLinkLabel : System.Windows.Forms.LinkLabel, ISkinnable, IStateController, IResourceLabel
    {
        private System.ComponentModel.Container components;

        #region Constructor
        public NordabexLinkLabel(System.ComponentModel.IContainer container)
            : this()
        {
            container.Add(this);
        }

        public NordabexLinkLabel()
        {
            // This call is required by the Windows Form Designer.
            InitializeComponent();

            IsLabelFromResource = true;

            // Skinning considerations.
            if (LicenseManager.CurrentContext.UsageMode == LicenseUsageMode.Runtime)
            {
                SetSkin(SkinEngine.CurrentSkin);
                SkinEngine.SkinChanged += new SkinChangedEventHandler(SkinEngine_SkinChanged);
            }
        }
        #endregion

        #region Methods
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
                // This also runs for controls created in design mode, where no handler was added;
                // removing a handler that was never added does nothing.
                SkinEngine.SkinChanged -= new SkinChangedEventHandler(SkinEngine_SkinChanged);
            }
            base.Dispose(disposing);
        }
        /// <summary>Components  initialsed</summary>
        /// <remarks>NA</remarks>
        /// <param>NA</param>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
        #endregion
        #region Interface reference
        /// <summary>Skin reference</summary>
        /// <remarks>NA</remarks>
        /// <param>NA</param>
        private Skins.Interfaces.ILabelSkin skin;
        public void SetSkin(Skins.Interfaces.ISkinHolder holder)
        {
            if (holder == null)
            {
                this.skin = null;
            }
            else
            {
                // Uses the skin registered under the Label type, cast to ILabelSkin. A null holder
                // or a skin of another type leaves skin null.
                this.skin = holder.GetSkin(typeof(System.Windows.Forms.Label))
                    as Skins.Interfaces.ILabelSkin;
            }
            ApplySkin();
        }
        public void ApplySkin()
        {
            bool isTransparent = false;

            if (skin == null)
            {
                this.ResetBackColor();
                this.ResetForeColor();
            }
            else
            {
                if (skin.IsTransparent)
                {
                    isTransparent = true;
                }
            }

            // The style is set before the back colour so that a Transparent skin colour is
            // accepted when the skin is transparent. With no skin, the style is cleared and the
            // colours reset.
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, isTransparent);

            if (skin != null)
            {
                this.BackColor = skin.BackColor;
            }
        }
        private void SkinEngine_SkinChanged(object sender, SkinChangedEventArgs e)
        {
            SetSkin(e.SkinHolder);
        }

        public void NotifyStateChange()
        {
            StateController.NotifyStateChange(this);
        }

        public void EnableControl(bool isEnabled)
        {
            EnableControl(isEnabled, true);
        }

        /// <summary>
        /// Tab stop follows isEnabled, so Tab skips a disabled link; includeGrid is passed on
        /// unchanged.
        /// </summary>
        public void EnableControl(bool isEnabled, bool includeGrid)
        {
            this.TabStop = isEnabled;

            StateController.EnableControl(this, isEnabled, includeGrid);
        }

        public void SetMessage(Control sender)
        {
            // Passes this label, not the sender argument, to the parent's message handling.
            StateController.SetMessage(this.Parent, this);
        }

        public void ResetMessage()
        {
            StateController.ResetMessage(this.Parent);
        }

        public void SetToolTip(Control ctl, string strToolTip)
        {
            StateController.SetToolTip(this.Parent, ctl, strToolTip);
        }
        #endregion

        /// <summary>
        /// The constructor sets this to true, matching the declared default.
        /// </summary>
        [DefaultValue(true)]
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public bool IsLabelFromResource { get; set; }
    }
}
