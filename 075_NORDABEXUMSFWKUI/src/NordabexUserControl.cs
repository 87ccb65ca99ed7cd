namespace NORDABEX.UMS.FWK.UI
{
    #region Using Directives

    using NORDABEX.UMS.Skins;
    using NORDABEX.UMS.Skins.Interfaces;
    using System.ComponentModel;
    using System.Windows.Forms;

    #endregion Using Directives

    /// <summary>
    /// Base class for interfacing user control without menu
    /// </summary>
    public class NordabexUserControl : UserControl, ISkinnable, IStateController, IResourceLabel
    {
        #region Fields

        /// <summary>
        /// Indicates the default skin for the User Control
        /// </summary>
        private NORDABEX.UMS.Skins.Interfaces.ILabelSkin skin;

        /// <summary>
        /// Indicates if label is from resource
        /// </summary>
        private bool blnIsLabelFromResource;

        /// <summary>
        /// Required designer variable
        /// </summary>
        private System.ComponentModel.IContainer components;

        #endregion Fields

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the NordabexUserControl class.
        /// </summary>
        public NordabexUserControl()
        {
            // The designer setup runs before the skin is applied, so the skin's colours override
            // the designer defaults.
            this.InitializeComponent();
            // The current skin is applied right away, so a control created after a skin change
            // still shows the active look.
            this.SetSkin(SkinEngine.CurrentSkin);
            // This static event holds a reference to every instance; Dispose must remove the
            // handler, or disposed controls would stay reachable and keep receiving skin changes.
            SkinEngine.SkinChanged += new SkinChangedEventHandler(this.SkinEngine_SkinChanged);
            this.blnIsLabelFromResource = false;
        }

        #endregion Constructor

        #region Function

        /// <summary>
        /// Calls when skin is changed
        /// </summary>
        /// <param name="sender">Event sender</param>
        /// <param name="e">Skin changed event</param>
        private void SkinEngine_SkinChanged(object sender, SkinChangedEventArgs e)
        {
            // The skin carried by the event is used, not SkinEngine.CurrentSkin.
            this.SetSkin(e.SkinHolder);
        }

        /// <summary>
        /// Parent has changed
        /// </summary>
        /// <param name="e">Event args</param>
        protected override void OnParentChanged(System.EventArgs e)
        {
            base.OnParentChanged(e);
            // Transparency depends on the parent, so the skin is applied again whenever the
            // control is moved to a new parent.
            this.ApplySkin();
        }

        /// <summary>
        /// Triggers on Parent's background color has changed
        /// </summary>
        /// <param name="e">Event args</param>
        protected override void OnParentBackColorChanged(System.EventArgs e)
        {
            base.OnParentBackColorChanged(e);
            this.ApplySkin();
        }

        /// <summary>
        /// Sets the skin of the controls
        /// </summary>
        /// <param name="holder">Skin holder</param>
        public virtual void SetSkin(ISkinHolder holder)
        {
            // A null holder clears the skin, which puts the control back on its default colours.
            if (holder == null)
            {
                this.skin = null;
            }
            else
            {
                // The label skin serves as the panel's skin; if the holder returns some other
                // type, the cast gives null and the control falls back to default colours.
                this.skin = holder.GetSkin(typeof(System.Windows.Forms.Label)) as NORDABEX.UMS.Skins.Interfaces.ILabelSkin;
            }

            this.ApplySkin();
        }

        /// <summary>
        /// Applies the new skin to the user control.
        /// </summary>
        public virtual void ApplySkin()
        {
            // Transparency stays false when no skin is set, so the paint styles are always turned
            // off in that case.
            bool transparency = false;
            if (this.skin == null)
            {
                this.ResetBackColor();
                this.ResetForeColor();
            }
            else
            {
                // Whether to be transparent is decided from the current skin and the parent, so
                // the answer can change when the parent changes.
                if (StateController.IsControlStyleTransparent(SkinEngine.CurrentSkin, this.Parent, skin.IsTransparent))
                {
                    transparency = true;
                }
            }

            // For performance - reduce the flickering on some scenarios
            this.SetRuntimeStyles(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, transparency);
            // The back colour is applied only when the skin's transparency matches the decision
            // just made; otherwise it is reset, so a transparent colour is never set while the
            // transparent style is off.
            if (skin != null)
            {
                if (transparency && skin.BackColor == System.Drawing.Color.Transparent)
                {
                    this.BackColor = skin.BackColor;
                }
                else if (!transparency && skin.BackColor != System.Drawing.Color.Transparent)
                {
                    this.BackColor = skin.BackColor;
                }
                else
                {
                    // The Transparent colour is used only when transparency is allowed, and an
                    // opaque colour only when it is not; any other combination goes back to the
                    // inherited colour.
                    this.ResetBackColor();
                }
            }
        }

        /// <summary>
        /// Sets the control style during runtime to cater with transparency
        /// </summary>
        /// <param name="style">Control style to set on</param>
        /// <param name="value">Value whether style is true or false</param>
        protected virtual void SetRuntimeStyles(ControlStyles style, bool value)
        {
            // SetStyle is protected on Control, so derived controls can change the styles only
            // through this override point.
            this.SetStyle(style, value);
        }

        /// <summary>
        /// Notify child container of the state change.
        /// </summary>
        public virtual void NotifyStateChange()
        {
            StateController.NotifyStateChange(this);
        }

        /// <summary>
        /// Enables all controls within the container, and all nested containers.
        /// </summary>
        /// <param name="isEnabled">Flag to indicate if the child controls are to be enabled.</param>
        public virtual void EnableControl(bool isEnabled)
        {
            this.EnableControl(isEnabled, true);
        }

        /// <summary>
        /// Enables all controls within the container, and all nested containers.
        /// </summary>
        /// <param name="isEnabled">Flag to indicate if the child controls are to be enabled.</param>
        /// <param name="includeGrid">Flag includes the child control that is a datagrid control.</param>
        public virtual void EnableControl(bool isEnabled, bool includeGrid)
        {
            // TabStop follows the enabled state, so keyboard focus skips the panel while it is
            // disabled.
            this.TabStop = isEnabled;
            StateController.EnableControl(this, isEnabled, includeGrid);
        }

        /// <summary>
        /// Changes the labels, toolstrip buttons and other controls that is connected to the resources, and notify of message change.
        /// </summary>
        /// <param name="sender">control that raised the event handler.</param>
        public virtual void SetMessage(Control sender)
        {
            // The sender argument is not used; the parent and this control are passed on.
            StateController.SetMessage(this.Parent, this);
        }

        /// <summary>
        /// Resets all messages to the initial value.
        /// </summary>
        public virtual void ResetMessage()
        {
            StateController.ResetMessage(this.Parent);
        }

        /// <summary>
        /// Function to set tooltip.
        /// </summary>
        /// <param name="ctl">control that the message is to assign</param>
        /// <param name="strToolTip">Tooltip details</param>
        public virtual void SetToolTip(Control ctl, string strToolTip)
        {
            StateController.SetToolTip(this.Parent, ctl, strToolTip);
        }

        #endregion Function

        #region Properties

        /// <summary>
        /// Gets or sets a value indicating whether the label is from resource.
        /// </summary>
        [DefaultValue(false)]
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public virtual bool IsLabelFromResource
        {
            get { return this.blnIsLabelFromResource; }

            set { this.blnIsLabelFromResource = value; }
        }

        #endregion Properties

        #region Command

        /// <summary>
        /// Clean up any resources being used
        /// </summary>
        /// <param name="disposing">If disposing equals true, dispose all managed
        /// and unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            // Managed parts are released only when disposing is true; a finalizer call goes
            // straight to the base.
            if (disposing)
            {
                // unsubscribed from events
                SkinEngine.SkinChanged -= new SkinChangedEventHandler(this.SkinEngine_SkinChanged);
                if (this.components != null)
                {
                    // components is null unless the designer has added components, hence the
                    // check.
                    this.components.Dispose();
                }
            }

            base.Dispose(disposing);
        }

        #endregion Command

        #region Visual Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            //
            // NordabexUserControl
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "NordabexUserControl";
            this.Size = new System.Drawing.Size(150, 36);
            this.ResumeLayout(false);
        }

        #endregion Visual Component Designer generated code
    }
}
