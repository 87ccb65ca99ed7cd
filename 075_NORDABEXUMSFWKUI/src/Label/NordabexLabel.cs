/*
 * A skinnable label that takes its colours from the current skin and, when the skin and parent
 * call for transparency, switches to painting itself. SetSkin picks the label skin out of a skin
 * holder, and ApplySkin then decides transparency, toggles the user-paint and double-buffer styles
 * and sets BackColor. Once the handle exists, ApplySkin also pushes a fresh native font. OnPaint
 * takes its custom path only while those styles are on, drawing the parent's background under the
 * text. The label subscribes to the static SkinEngine.SkinChanged event in its constructor and
 * must be disposed to unsubscribe and free the native font handle.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using NORDABEX.UMS.Skins;
using NORDABEX.UMS.Skins.Interfaces;

namespace NORDABEX.UMS.FWK.UI.Label
{
    public class NordabexLabel : System.Windows.Forms.Label, ISkinnable, IResourceLabel
    {
        #region Members
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Set only around the text assignment in SetBinding, so derived classes can tell
        /// binding-driven Text changes from other ones.
        /// </summary>
        private bool blnIsBinding = false;
        /// <summary>
        /// Null when no skin holder was given or the holder has no ILabelSkin for Label; ApplySkin
        /// then resets the colours.
        /// </summary>
        private ILabelSkin skin = null;
        /// <summary>
        /// Native font handle made by Font.ToHfont and owned by this label. It is deleted before
        /// each replacement and in Dispose, and IntPtr.Zero means none is held.
        /// </summary>
        private IntPtr hFont = IntPtr.Zero;
        #endregion
        #region Constructor
        /// <summary>
        /// Adding itself to the container lets the designer's component container dispose this
        /// label with its owner.
        /// </summary>
        public NordabexLabel(System.ComponentModel.IContainer container)
            : this()
        {
            ///
            /// Required for Windows.Forms Class Composition Designer support
            ///
            container.Add(this);
        }

        /// <summary>
        /// Starts true to match the DefaultValue(true) on IsValueFromResource, so the designer does
        /// not serialize the default.
        /// </summary>
        private bool blnIsValueFromResource = true;

        public NordabexLabel()
            : base()
        {
            InitializeComponent();
            // Attach to skin handler
            this.SetSkin(SkinEngine.CurrentSkin);
            // The static event keeps a reference to this label until Dispose removes the handler.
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
                
                if (hFont != IntPtr.Zero)
                {
                    NativeMethods.DeleteObject(new HandleRef(this, hFont));
                    hFont = IntPtr.Zero;
                }

                SkinEngine.SkinChanged -= new SkinChangedEventHandler(SkinEngine_SkinChanged);
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// AutoSize true and FlatStyle.System here match the DefaultValue attributes on the
        /// overridden properties further down.
        /// </summary>
        private void InitializeComponent()
        {
            this.AutoSize = true;
            this.FlatStyle = FlatStyle.System;
            this.Size = new System.Drawing.Size(0, 16);
            this.TabStop = false;
        }

        #endregion

        #region Methods
        
        /// <summary>
        /// Only bindings to the Text property are added; any other binding is ignored. When the
        /// data source is exactly a DataTable (a subclass fails the GetType test) with at least one
        /// row, Text is filled at once from row 0's binding field. For example, a field named Name
        /// gives that row's Name value as a string.
        /// </summary>
        public void SetBinding(Binding bndText)
        {
            if (bndText != null)
            {
                if (bndText.PropertyName == "Text")
                {
                    this.DataBindings.Add(bndText);

                    if (bndText.DataSource.GetType() == typeof(DataTable))
                    {
                        DataTable dtValues = (DataTable)bndText.DataSource;
                        if (dtValues != null && dtValues.Rows.Count > 0)
                        {
                            IsBinding = true;
                            this.Text = dtValues.Rows[0][bndText.BindingMemberInfo.BindingField].ToString();
                            IsBinding = false;
                        }
                    }
                }
            }
        }

        #endregion


        #region Properies

        protected bool IsBinding
        {
            get { return blnIsBinding; }
            set { blnIsBinding = value; }
        }
        
        [DefaultValue(true)]
        public bool IsValueFromResource
        {
            get { return blnIsValueFromResource; }
            set { blnIsValueFromResource = value; }
        }
        
        #endregion

        #region Overriden members      
                
        public override string Text
        {
            get
            {
                return base.Text;
            }
            set
            {
                base.Text = value;

                //hook : this is required : please dont remove it ! u may end up seing half ur text 

                if (Parent == null) return;
                
                // Invalidating the bounds together with child controls, then calling Update, makes
                // the parent repaint that area synchronously before this label draws again.
                this.Parent.Invalidate(this.Bounds, true);
                this.Parent.Update();
            }
        }

        /// <summary>
        /// The UserPaint branch runs only while ApplySkin has set the transparent styles. It fills
        /// the client area with the parent's background, then maps TextAlign onto TextFormatFlags.
        /// For example, MiddleRight adds Right and VerticalCenter, and TopLeft adds nothing because
        /// Default is zero. AutoSize labels draw on one line; fixed-size ones wrap.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            if (GetStyle(ControlStyles.UserPaint))
            {
                ButtonRenderer.DrawParentBackground(e.Graphics, ClientRectangle, this);
                
                TextFormatFlags style = TextFormatFlags.ModifyString;
                
                if (!UseMnemonic)
                {
                    style = style | TextFormatFlags.NoPrefix;
                }
                
                if (this.AutoSize)
                {
                    style |= TextFormatFlags.SingleLine;
                }
                else
                {
                    style |= TextFormatFlags.WordBreak;
                }
                if (base.TextAlign == System.Drawing.ContentAlignment.BottomCenter)
                {
                    style = (TextFormatFlags.HorizontalCenter | TextFormatFlags.Bottom) | style;
                }
                else if (base.TextAlign == System.Drawing.ContentAlignment.BottomLeft)
                {
                    style |= TextFormatFlags.Bottom;
                }
                else if (base.TextAlign == System.Drawing.ContentAlignment.BottomRight)
                {
                    style = (TextFormatFlags.Right | TextFormatFlags.Bottom) | style;
                }
                else if (base.TextAlign == System.Drawing.ContentAlignment.MiddleCenter)
                {
                    style = (TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter) | style;
                }
                else if (base.TextAlign == System.Drawing.ContentAlignment.MiddleLeft)
                {
                    style |= TextFormatFlags.VerticalCenter;
                }
                else if (base.TextAlign == System.Drawing.ContentAlignment.MiddleRight)
                {
                    style = (TextFormatFlags.Right | TextFormatFlags.VerticalCenter) | style;
                }
                else if (base.TextAlign == System.Drawing.ContentAlignment.TopCenter)
                {
                    style |= TextFormatFlags.HorizontalCenter;
                }
                else if (base.TextAlign == System.Drawing.ContentAlignment.TopLeft)
                {
                    style |= TextFormatFlags.Default;
                }
                else if (base.TextAlign == System.Drawing.ContentAlignment.TopRight)
                {
                    style |= TextFormatFlags.Right;
                }
                if (base.RightToLeft == System.Windows.Forms.RightToLeft.Yes)
                {
                    style |= TextFormatFlags.RightToLeft;
                }
                if (Enabled)
                {
                    TextRenderer.DrawText(e.Graphics, Text, Font, ClientRectangle, ForeColor, style);
                }
                else
                {
                    // Disabled text is drawn in the etched style against BackColor instead of in
                    // ForeColor.
                    ControlPaint.DrawStringDisabled(e.Graphics, Text, this.Font, this.BackColor, this.ClientRectangle, style);
                }

            }
            else
            {
                base.OnPaint(e);
            }
        }
        
        /// <summary>
        /// Transparency depends on the parent, so the skin is reapplied whenever the parent or its
        /// back colour changes.
        /// </summary>
        protected override void OnParentChanged(EventArgs e)
        {
            base.OnParentChanged(e);
            ApplySkin();
        }

        protected override void OnParentBackColorChanged(EventArgs e)
        {
            base.OnParentBackColorChanged(e);
            this.ApplySkin();
        }

        #endregion

        #region ISkinnable Members

        /// <summary>
        /// Looks up the skin registered for the Label type; a result that is not an ILabelSkin
        /// becomes null, the same as having no holder.
        /// </summary>
        public void SetSkin(ISkinHolder holder)
        {
            if (holder == null)
            {
                this.skin = null;
            }
            else
            {
                this.skin = holder.GetSkin(typeof(System.Windows.Forms.Label)) as ILabelSkin;
            }
            this.ApplySkin();
        }

        public void ApplySkin()
        {
            // Transparency is decided again from the skin and parent on each call.
            bool isTransparent = false;
            // With no skin both colours go back to their defaults and the label stays opaque.
            if (skin == null)
            {
                this.ResetBackColor();
                this.ResetForeColor();
            }
            else if (StateController.IsControlStyleTransparent(SkinEngine.CurrentSkin, Parent, skin.IsTransparent))
            {
                isTransparent = true;
            }

            // to avoid background tran issue
            this.DoubleBuffered = isTransparent;

            this.SetStyle(ControlStyles.SupportsTransparentBackColor, isTransparent);
            // UserPaint is on only when transparent, which is what sends OnPaint into its custom
            // drawing branch.
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint, isTransparent);
            this.SetStyle(ControlStyles.DoubleBuffer | ControlStyles.OptimizedDoubleBuffer, isTransparent);
            this.UpdateStyles();

            if (skin != null)
			{
                this.SuspendLayout();

				// A transparent label takes Color.Transparent. Otherwise the skin's colour is
				// used, unless that colour is itself Transparent, in which case BackColor is
				// reset.
				if (isTransparent)
				{
					this.BackColor = Color.Transparent;
				}
				else if (!isTransparent && skin.BackColor != Color.Transparent)
				{
					this.BackColor = skin.BackColor;
				}
				else
				{
					this.ResetBackColor();
				}

                this.ResumeLayout(false);
			}

            // Before the handle exists these calls are skipped; OnCreateControl sends the font
            // later instead.
            if (this.Created)
            {
                this.OnFontChanged(EventArgs.Empty);
                this.Refresh();
            }
        }

        #endregion

        #region Events

        /// <summary>
        /// Runs for every skin change raised through SkinEngine and passes the new holder on to
        /// SetSkin.
        /// </summary>
        void SkinEngine_SkinChanged(object sender, SkinChangedEventArgs e)
        {
            SetSkin(e.SkinHolder);
        }

        #endregion

        /// <summary>
        /// Covers styles set before the handle existed, when ApplySkin could not yet push the font.
        /// </summary>
        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            if (GetStyle(ControlStyles.UserPaint))
            {
                this.OnFontChanged(EventArgs.Empty);
            }
        }

        /// <summary>
        /// In user-paint mode the managed Font is turned into a new native font handle. The
        /// previous handle is freed first, so only one is held at a time. Two window messages are
        /// then sent to the native control, the first carrying the new handle.
        /// </summary>
        protected override void OnFontChanged(EventArgs e)
        {
            base.OnFontChanged(e);

            if (GetStyle(ControlStyles.UserPaint))
            {
                if (hFont != IntPtr.Zero)
                {
                    NativeMethods.DeleteObject(new HandleRef(this, hFont));
                    hFont = IntPtr.Zero;
                }
                hFont = this.Font.ToHfont();
                NativeMethods.SendMessage(new HandleRef(this, this.Handle), 48, hFont, (IntPtr)0);
                NativeMethods.SendMessage(new HandleRef(this, this.Handle), 0x001D, IntPtr.Zero, IntPtr.Zero);
            }
        }
        #region override property

        /// <summary>
        /// Overridden only to declare the default of true that InitializeComponent sets.
        /// </summary>
        [DefaultValue(true)]
        public override bool AutoSize
        {
            get
            {
                return base.AutoSize;
            }
            set
            {
                base.AutoSize = value;
            }
        }

        /// <summary>
        /// Hides the base property only to declare FlatStyle.System as its default.
        /// </summary>
        [DefaultValue(FlatStyle.System)]
        public new FlatStyle FlatStyle
        {
            get
            {
                return base.FlatStyle;
            }
            set
            {
                base.FlatStyle = value;
            }

        }

        /// <summary>
        /// Alias of IsValueFromResource; both read and write the same field.
        /// </summary>
        public bool IsLabelFromResource
        {
            get
            {
                return IsValueFromResource;
            }
            set
            {
                IsValueFromResource = value;
            }
        }
        #endregion

    }
}
