/*
 * Group box that takes its colours, flat style and background from the current skin, and forwards
 * enabling, messages and tool tips to StateController. The constructor applies
 * SkinEngine.CurrentSkin and subscribes to the static SkinChanged event, which Dispose removes
 * again. ApplySkin runs on every skin change, parent change and parent back colour change. The
 * FlatStyle set by code or the designer is kept in fsFlatStyle and restored before a skin
 * overrides it, so it returns when the skin is cleared. When the box gets focus, it passes focus
 * on to a child or to the next control in the parent.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using NORDABEX.UMS.Skins;
using System.Drawing;
using System.Drawing.Design;
namespace NORDABEX.UMS.FWK.UI.GroupBox
{
    [ToolboxBitmap(typeof(System.Windows.Forms.GroupBox))]
    public class NordabexGroupBox : System.Windows.Forms.GroupBox,
        IStateController, IResourceLabel, ISkinnable
    {
        #region Class Variables
        private System.ComponentModel.Container components = null;
        private NORDABEX.UMS.Skins.Interfaces.IGroupBoxSkin skin;
        /// <summary>
        /// FlatStyle chosen by code or the designer; ApplySkin restores it before applying the
        /// skin's style. The constructor reads it after InitializeComponent, so it starts as
        /// System.
        /// </summary>
        private FlatStyle fsFlatStyle;
        private bool blnIsLabelFromResource;
        /// <summary>
        /// When true, OnStateChanged skips the StateController notification.
        /// </summary>
        private bool blnViewEnabled;
        #endregion

        #region Event Handler Declarations

        public event ControlStateChangedEventHandler StateChanged;

        /// <summary>
        /// Checked only in ApplySkin. The constructor applies the skin before this can be set, so
        /// it takes effect from the next skin, parent or back colour change.
        /// </summary>
        [DefaultValue(false)]
        public bool IgnoreSkinning { get; set; }

        #endregion

        #region Constructor

        public NordabexGroupBox(System.ComponentModel.IContainer container)
            : this()
        {
            container.Add(this);
        }

        public NordabexGroupBox()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();

            // Remember FlatStyle.
            this.fsFlatStyle = this.FlatStyle;

            // Skinning Considerations.
            SetSkin(SkinEngine.CurrentSkin);
            // SkinEngine.SkinChanged is static and holds a reference to this control. Dispose
            // removes the handler so a disposed group box is neither kept alive nor reskinned.
            // Removing a freshly created delegate works because delegates with the same target and
            // method compare equal.
            SkinEngine.SkinChanged += new SkinChangedEventHandler(SkinEngine_SkinChanged);

            // Painting Considerations.
            this.DoubleBuffered = true;

            // Set as the Label is from Resource.
            this.blnIsLabelFromResource = true;
        }
        #endregion

        #region  Methods

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
                SkinEngine.SkinChanged -= new SkinChangedEventHandler(SkinEngine_SkinChanged);
            }
            base.Dispose(disposing);
        }

        /// <summary>Components initalised</summary>
        /// <remarks>NA></remarks>
        /// <param>>NA</param>
        private void InitializeComponent()
        {
            base.FlatStyle = FlatStyle.System;
            this.GotFocus += new EventHandler(ILGroupBox_GotFocus);
        }
      
        public void EnableControl(bool isEnabled)
        {
            EnableControl(isEnabled, true);
        }
        /// <summary>
        /// Tab stop follows the enabled state, so Tab skips a disabled group box; includeGrid is
        /// passed through unchanged.
        /// </summary>
        public void EnableControl(bool isEnabled, bool includeGrid)
        {
            this.TabStop = isEnabled;
            StateController.EnableControl(this, isEnabled, includeGrid);
        }
        public void NotifyStateChange()
        {
            OnStateChanged(EventArgs.Empty);
        }
        /// <summary>
        /// Messages go to the parent, with the given sender.
        /// </summary>
        public void SetMessage(Control sender)
        {
            StateController.SetMessage(this.Parent, sender);
        }
        public void ResetMessage()
        {
            StateController.ResetMessage(this.Parent);
        }
        public void SetToolTip(Control ctl, string strToolTip)
        {
            StateController.SetToolTip(this.Parent, ctl, strToolTip);
        }

        [DefaultValue(true)]
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public virtual bool IsLabelFromResource
        {
            get { return blnIsLabelFromResource; }
            set { blnIsLabelFromResource = value; }
        }
        /// <summary>
        /// Subscribers are raised first. The StateController notification follows only when
        /// ViewEnabled is false.
        /// </summary>
        protected virtual void OnStateChanged(EventArgs e)
        {
            if (StateChanged != null)
            {
                StateChanged(this, e);
            }

            if (!this.ViewEnabled)
                StateController.NotifyStateChange(this);
        }
        
        /// <summary>
        /// SelectNextControl, starting from the group box itself with nested searching, moves focus
        /// to its first selectable tab-stop child. If there is none, the parent selects the next
        /// control after the box without entering nested children, so focus does not stay on the
        /// box.
        /// </summary>
        private void ILGroupBox_GotFocus(object sender, System.EventArgs e)
        {
            if (this.Parent != null
                && !this.IsDisposed
                && !this.SelectNextControl(this, true, true, true, true))
            {
                this.Parent.SelectNextControl(this, true, true, false, true);
            }
        }

        [DefaultValue(FlatStyle.System)]
        public new FlatStyle FlatStyle
        {
            get { return base.FlatStyle; }
            // The value is always remembered, but it is applied at once only while
            // SupportsTransparentBackColor is off. Otherwise it waits for the next ApplySkin.
            set
            {
                // Remember the value to restore later when Skinning becomes null.
                this.fsFlatStyle = value;

                if (!this.GetStyle(ControlStyles.SupportsTransparentBackColor))
                {
                    // Apply FlatStyle through the base class.
                    base.FlatStyle = value;
                }
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
        }

        protected override void OnParentChanged(EventArgs e)
        {
            base.OnParentChanged(e);
            ApplySkin();
        }
        protected override void OnParentBackColorChanged(EventArgs e)
        {
            base.OnParentBackColorChanged(e);
            ApplySkin();
        }

        [DefaultValue(false)]
        public bool ViewEnabled
        {
            get { return blnViewEnabled; }
            set { blnViewEnabled = value; }
        }

        #endregion

        #region ISkinnable Members

        /// <summary>
        /// The skin is looked up under the GroupBox type and cast to IGroupBoxSkin. A null holder,
        /// or a skin of another type, leaves skin null, and ApplySkin then resets the colours.
        /// </summary>
        public void SetSkin(NORDABEX.UMS.Skins.Interfaces.ISkinHolder holder)
        {
            // Get the Skin out from the skin selected or specified.
            if (holder == null)
            {
                this.skin = null;
            }
            else
            {
                this.skin = holder.GetSkin(typeof(System.Windows.Forms.GroupBox))
                    as NORDABEX.UMS.Skins.Interfaces.IGroupBoxSkin;
            }

            // Apply Skin.
            ApplySkin();
        }

        public void ApplySkin()
        {
            if (this.IgnoreSkinning)
                return;

            // Restore the FlatStyle.
            base.FlatStyle = this.fsFlatStyle;

            this.BackgroundImage = null;
            this.BackgroundImageLayout = ImageLayout.None;

            bool isTransparent = false;

            if (this.skin == null)
            {
                this.ResetBackColor();
                this.ResetForeColor();
            }
            else if (StateController.IsControlStyleTransparent(SkinEngine.CurrentSkin,
                this.Parent, skin.IsTransparent))
            {
                isTransparent = true;
            }
            else if (skin.BackgroundType
                    == NORDABEX.UMS.Skins.ContainerBackground.Image)
            {
                this.BackgroundImage = skin.BackgroundImage;
                this.BackgroundImageLayout = skin.BackgroundImageLayout;
            }

            // Both painting styles are on only in the transparent case and off otherwise.
            // UpdateStyles at the end makes the change take effect.
            this.SetStyle(ControlStyles.AllPaintingInWmPaint
                | ControlStyles.OptimizedDoubleBuffer,
                isTransparent);

            if (skin != null)
            {
                base.FlatStyle = skin.FlatStyle;

                // The skin's back colour is used only when it agrees with the transparency result:
                // Transparent with a transparent result, or a solid colour with an opaque one. For
                // example, an opaque result with a Transparent skin colour resets to the default
                // back colour.
                if (isTransparent
                    && skin.BackColor == Color.Transparent)
                {
                    this.BackColor = skin.BackColor;
                }
                else if (!isTransparent
                    && skin.BackColor != Color.Transparent)
                {
                    this.BackColor = skin.BackColor;
                }
                else
                {
                    this.ResetBackColor();
                }
            }

            this.UpdateStyles();
        }

        private void SkinEngine_SkinChanged(object sender, SkinChangedEventArgs e)
        {
            SetSkin(e.SkinHolder);
        }

        #endregion

    }
}
