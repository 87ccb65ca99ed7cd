/*
 * Provides a tab page that follows the application skin and restricts its controls by access
 * permission. The constructor takes the current skin from SkinEngine and subscribes to
 * SkinChanged, and Dispose unsubscribes. SetSkin picks the TabPage skin and ApplySkin chooses
 * between default colours, a background image and custom painting by the skin's Painter, which
 * OnPaint then uses. Activity, MinPermission and Mode feed EnableControl, which asks AccessManager
 * for the permission, and every real Mode change re-runs EnableControl. Message, tooltip and
 * state-change calls are forwarded to StateController, and state changes are held back until
 * SelectFirstControl has run.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using NORDABEX.UMS.Skins.Interfaces;

namespace NORDABEX.UMS.FWK.UI.TabPage
{
    public class NordabexTabPage : System.Windows.Forms.TabPage, IStateController, IResourceLabel, ISkinnable, IAccessManagement
    {
        /// <summary>
        /// Stays true until SelectFirstControl runs; while true, NotifyStateChange does nothing.
        /// </summary>
        private bool blnInitialFocus;
        private System.ComponentModel.Container components = null;

        private Skins.HighlightType htHighlight;
        private ITabPageSkin skin = null;
        /// <summary>
        /// Disposed in ApplySkin when there is no skin and again in Dispose.
        /// </summary>
        private Bitmap background = null;

        /// <summary>
        /// Defines the Form Activity related to an user action
        /// </summary>
        private UMSActivity uacActivity;

        /// <summary>
        /// Defines the permission required to use this Form
        /// </summary>
        private AccessPermission apPermission, apMinPermission;

        /// <summary>
        /// Defines the Form Mode that is related to a Permission
        /// </summary>
        private FormMode fmMode, fmPrevMode;

        /// <summary>
        /// Sets and retrieves if Label uses the value from the Resource
        /// </summary>
        private bool blnIsLabelFromResource;

        public NordabexTabPage(System.ComponentModel.IContainer container)
            : this()
        {
            // Registers the page with the designer container so the container disposes it.
            container.Add(this);
        }

        public NordabexTabPage()
        {
            this.InitializeComponent();
  
            uacActivity = UMSActivity.NONE;
            apPermission = AccessPermission.None;
            apMinPermission = AccessPermission.None;
            fmMode = FormMode.NoMode;
            fmPrevMode = FormMode.NoMode;
            blnInitialFocus = true;
            htHighlight = Skins.HighlightType.Normal;            

            this.SetSkin(Skins.SkinEngine.CurrentSkin);
            // This handler keeps a reference to the page, which is why Dispose must remove it.
            Skins.SkinEngine.SkinChanged += new Skins.SkinChangedEventHandler(this.SkinEngine_SkinChanged);

            blnIsLabelFromResource = true;
        }

        public NordabexTabPage(string Text)
            : this()
        {
            // An empty title falls back to the control's Name; the parameter shadows the Text
            // property, so the assignment below targets the property.
            if (Text == "")
            {
                Text = this.Name;    
            }
            
			this.Text = Text;     
        }
        
        protected override void Dispose( bool disposing )
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }

                if (background != null)
                {
                    background.Dispose();
                }

                // A new delegate for the same method and target compares equal, so this removes
                // the handler added in the constructor.
                Skins.SkinEngine.SkinChanged -= new Skins.SkinChangedEventHandler(this.SkinEngine_SkinChanged);
            }
         
		    base.Dispose( disposing );

        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }

        public void EnableControl(bool isEnabled)
        {
            this.EnableControl(isEnabled, true);
        }

        /// <summary>
        /// Applies the requested state, then, if an Activity is set, narrows it by permission.
        /// Enabled on the page itself requires permission of at least MinPermission, and the
        /// controls stay enabled only above 1. Add permission in Edit mode becomes View and
        /// disables the controls.
        /// </summary>
        public void EnableControl(bool isEnabled, bool includeGrid)
        {
            StateController.EnableControl(this, isEnabled, includeGrid);

            bool blnOriginalIsEnabled = isEnabled;
            
            if (this.Activity != UMSActivity.NONE)
            {
                int intPermission = AccessManager.GetPermission(Convert.ToInt32(this.Activity));
                AccessPermission apPerm = (AccessPermission)Enum.Parse(typeof(AccessPermission), intPermission.ToString());

                // Comparison uses the numeric enum values of the permission and MinPermission.
                this.Enabled = intPermission >= Convert.ToInt32(this.MinPermission);
                isEnabled = isEnabled && intPermission > 1;

                if (isEnabled && apPerm == AccessPermission.Add && this.Mode == FormMode.Edit)
                {
                    isEnabled = false;
                    apPerm = AccessPermission.View;
                }

                // The possibly downgraded permission is stored before AccessManager.GetPermission
                // is given the page.
                this.Permission = apPerm;
                AccessManager.GetPermission(this);
            }

            // Disable all controls if there was no permission
            if (blnOriginalIsEnabled && !isEnabled)
            {
                // Example: a request to enable with permission 1 sets isEnabled false, and this
                // second pass disables the controls with includeGrid false.
                StateController.EnableControl(this, isEnabled, false);
            }
        }

        /// <summary>
        /// Touches only direct child controls, not nested ones, and bypasses permission checks.
        /// </summary>
        public void Enable(bool enabled = true)
        {
            foreach (Control control in this.Controls)
            {
                control.Enabled = enabled;
            }
        }

        public void NotifyStateChange()
        {
            if (!blnInitialFocus)
            {
                StateController.NotifyStateChange(this);
            }
        }

        public void SetMessage(Control sender)
        {
            // Message and tooltip calls go to the parent control, not to the page.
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

        [DefaultValue(true), Browsable(false), EditorBrowsable(EditorBrowsableState.Advanced)]
        public virtual bool IsLabelFromResource
        {
            get
            {
                return blnIsLabelFromResource;
            }
            set
            {
                blnIsLabelFromResource = value;
            }
        }

        /// <summary>
        /// When blnEnter is false, focus moves to the first tab-stop child; either way the
        /// initial-focus flag is cleared so state changes start being reported. Nothing happens
        /// without a parent or after disposal.
        /// </summary>
        public void SelectFirstControl(bool blnEnter)
        {
            if ((this.Parent != null) && (!this.IsDisposed))
            {
                if (!blnEnter)
                {
                    base.SelectNextControl(this, true, true, true, true);
                }

                blnInitialFocus = false;
            }
        }

        [DefaultValue( false )]
        public bool IgnoreCustomPaint
        {
            get;
			set;
		}

        /// <summary>
        /// Unless IgnoreCustomPaint is set, the base painting is skipped and any drawing comes from
        /// the skin's Painter over the whole client area.
        /// </summary>
        protected override void OnPaint( PaintEventArgs e )
        {
            if (IgnoreCustomPaint)
            {
                base.OnPaint( e );
            }
            else
            {

                // With no skin, the default background or an image background (set as BackgroundImage in
                // ApplySkin), nothing is drawn here.
                if (this.skin == null ||
                    this.skin.BackgroundType == Skins.ContainerBackground.Default ||
                    this.skin.BackgroundType == Skins.ContainerBackground.Image)
                {
                    return;
                }

                if (skin.Painter != null)
                {
                    skin.Painter.Paint(e.Graphics, this.ClientRectangle, this);
                }
            }

        }

        [Browsable( true )]
        [DefaultValue( Skins.HighlightType.Normal )]
        public Skins.HighlightType Highlight
        {
            get
            {
                return htHighlight;
            }
            set
            {
                // Only a real change invalidates the parent, without invalidating its child
                // controls.
                if (htHighlight != value)
                {
                    htHighlight = value;

                    if (this.Parent != null)
                    {
                        this.Parent.Invalidate(false);
                    }
                }
            }
        }

        public void SetSkin(Skins.Interfaces.ISkinHolder holder)
        {
            if (holder == null)
            {
                skin = null;
            }
            else
            {
                // The skin is looked up by the TabPage type; a skin that is not an ITabPageSkin
                // leaves skin null, as if no holder were given.
                skin = holder.GetSkin(typeof(System.Windows.Forms.TabPage)) as Skins.Interfaces.ITabPageSkin;
            }

            ApplySkin();
        }

        protected override void OnParentChanged( EventArgs e )
        {
            base.OnParentChanged( e );
        }

        public void ApplySkin()
        {
            // Any earlier background image is cleared first so switching skins never keeps a stale
            // image.
            this.BackgroundImage = null;
            this.BackgroundImageLayout = ImageLayout.None;

            bool blnUseCustomPaint = false;

            if (skin == null)
            {
                this.ResetBackColor();
                this.ResetForeColor();

                if (background != null)
                {
                    background.Dispose();
                }
            }
            else if (this.skin.BackgroundType == Skins.ContainerBackground.Image)
            {
                this.BackgroundImage = this.skin.BackgroundImage;
                this.BackgroundImageLayout = this.skin.BackgroundImageLayout;
            }
            else if (skin.Painter != null)
            {
                blnUseCustomPaint = true;
            }

            // Double buffering and all-painting-in-WM_PAINT are on only when the skin's Painter
            // draws the page, and off otherwise.
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, blnUseCustomPaint);

            if (this.skin != null)
            {
                // Any skin sets BackColor, including image and default background types.
                this.BackColor = this.skin.BackColor;
            }
        }

        private void SkinEngine_SkinChanged( object sender, Skins.SkinChangedEventArgs e )
        {
            this.SetSkin(e.SkinHolder);
        }

        /// <summary>
        /// Retrieves and sets the Activity related to a Form.
        /// </summary>
        [Browsable(false), DefaultValue(UMSActivity.NONE)]
        public UMSActivity Activity
        {
            get { return uacActivity; }
            set { uacActivity = value; }
        }

        /// <summary>
        /// Retrieves and sets the minimum permission required to use this Form.
        /// </summary>
        [Browsable(false), DefaultValue(typeof(AccessPermission), "None")]
        public AccessPermission MinPermission
        {
            get { return apMinPermission; }
            set { apMinPermission = value; }
        }

        /// <summary>
        /// Retrieves and sets the Mode for Form. (Edit, Save, Delete)
        /// </summary>
        [Browsable(false), DefaultValue(FormMode.NoMode)]
        public FormMode Mode
        {
            get { return fmMode; }
            set
            {
                // Setting the same mode does nothing and does not raise OnModeChanged.
                if (fmMode != value)
                {
                    // Leaving a mode other than NoMode records it as the previous mode; entering
                    // NoMode clears it. Example: Edit then NoMode leaves PrevMode as NoMode, while
                    // NoMode then Edit keeps PrevMode as NoMode.
                    if (fmMode != FormMode.NoMode)
                    {
                        fmPrevMode = fmMode;
                    }

                    if (value == FormMode.NoMode)
                    {
                        fmPrevMode = value;
                    }

                    fmMode = value;
                    OnModeChanged();
                }
            }
        }

        /// <summary>
        /// Retrieves and sets the Previous Mode for Form. (Edit, Save, Delete)
        /// </summary>
        [Browsable(false), DefaultValue(FormMode.NoMode), EditorBrowsable(EditorBrowsableState.Never)]
        protected internal FormMode PrevMode
        {
            get { return fmPrevMode; }
            set { fmPrevMode = value; }
        }

        /// <summary>
        /// Retrieves and sets the Permission required to use this Form.
        /// </summary>
        [Browsable(false), DefaultValue(typeof(AccessPermission), "None"), EditorBrowsable(EditorBrowsableState.Advanced)]
        public AccessPermission Permission
        {
            get { return apPermission; }
            set { apPermission = value; }
        }

        /// <summary>
        /// Called when Mode Changed
        /// </summary>
        protected virtual void OnModeChanged()
        {
            // Re-evaluating permissions on each mode change lets the Add-in-Edit rule take effect.
            this.EnableControl(true);
        }
    }
}
