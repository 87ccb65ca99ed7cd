/*
 * Provides a tab control that keeps its pages in its own page collection, blocks selection of
 * disabled NordabexTabPage pages, moves focus into the selected page and paints its own tabs.
 * ApplySkin, first run from the constructor, turns on UserPaint and double buffering. From then on
 * BackColor is kept in a field, OnPaint draws the pane and each tab through DrawTabItem, and
 * OnFontChanged gives the native control a GDI font handle. Skin changes arrive through
 * SkinEngine.SkinChanged, and Dispose unsubscribes and frees the font. Tab keys detach the
 * GotFocus handler so later focus arrivals leave focus where it lands.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using System.Runtime.InteropServices;

using NORDABEX.UMS.Skins;
using NORDABEX.UMS.Skins.Interfaces;

using NORDABEX.UMS.FWK.UI.TabPage;

namespace NORDABEX.UMS.FWK.UI.TabControl
{
    /// <summary>
    /// Summary description for NordabexTabControl.
    /// </summary>
    public class NordabexTabControl : System.Windows.Forms.TabControl, IStateController, IResourceLabel, ISkinnable
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components;
        /// <summary>
        /// Created in the constructor over this control and returned by this class's TabPages
        /// property; code that needs the base collection uses base.TabPages, as OnPaint does.
        /// </summary>
        private NORDABEX.UMS.FWK.UI.TabPageCollection.NordabexTabPageCollection tpc;
        /// <summary>
        /// Backing store for BackColor while UserPaint is set; ApplySkin fills it from
        /// base.BackColor, or with Transparent for some skins.
        /// </summary>
        private System.Drawing.Color clrBackColor;
        /// <summary>
        /// True until the control first becomes visible; OnVisibleChanged uses it to make every
        /// page visible once.
        /// </summary>
        private bool blnInitialSelection;
        
        /// <summary>
        /// Adds itself to the container only after the chained constructor has fully initialized
        /// it; a null container throws here.
        /// </summary>
        public NordabexTabControl(System.ComponentModel.IContainer container)
            : this()
		{
            ///
            /// Required for Windows.Forms Class Composition Designer support
            ///
            container.Add(this);
		}

        public NordabexTabControl()
		{
            ///
            /// This call is required by the Windows.Forms Designer.
            ///
            InitializeComponent();

            //Get Current Enabled Skin
            SetSkin(SkinEngine.CurrentSkin);

            // Subscribed in every usage mode, unlike the radio button, so designer instances also
            // follow skin changes until disposed.
            SkinEngine.SkinChanged += new SkinChangedEventHandler(SkinChanged);

            blnInitialSelection = true;
            // Created after SetSkin; ApplySkin does not use tpc, so the order is safe during
            // construction.
            tpc = new NORDABEX.UMS.FWK.UI.TabPageCollection.NordabexTabPageCollection(this);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
		{
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }

                SkinEngine.SkinChanged -= new SkinChangedEventHandler(SkinChanged);

                // hFont comes from Font.ToHfont in OnFontChanged and is released with
                // DeleteObject; zeroing it keeps a second Dispose from deleting it again.
                if (hFont != IntPtr.Zero)
                {
                    NativeMethods.DeleteObject(new HandleRef(this, hFont));
                    hFont = IntPtr.Zero;
                }
            }

            base.Dispose(disposing);
		}
		#region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();

            this.SelectedIndexChanged += new System.EventHandler(this.NordabexTabControl_SelectedIndexChanged);
            this.GotFocus += new System.EventHandler(this.NordabexTabControl_GotFocus);   
            this.Enter += new System.EventHandler(this.NordabexTabControl_Enter);
            
        }
		#endregion

        public override Color BackColor
        {
            get
            {
                // ApplySkin turns UserPaint on during construction, so from then on both accessors
                // work on clrBackColor and the base value is left untouched.
                if (this.GetStyle(ControlStyles.UserPaint))
                {
                    return this.clrBackColor;
                }
                return base.BackColor;
            }
            set
            {
                if (this.GetStyle(ControlStyles.UserPaint))
                {
                    this.clrBackColor = value;
                }
            }
        }

        public NORDABEX.UMS.FWK.UI.TabPageCollection.NordabexTabPageCollection TabPages
        {
            get
            {
                return tpc;
            }
        }

        /// <summary>
        /// On initialization, if the control is visible, will iterate tab pages to force control controls to initialize with each page. 
        /// Backing controls (such as NordabexCustomerCommon) require an initial visible page state to insure proper functionality.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnVisibleChanged(EventArgs e)
        {
            // Takes the parent's BindingContext before the base raises VisibleChanged, so the
            // pages below share the parent's binding context.
            if (this.Parent != null && this.BindingContext != Parent.BindingContext)
            {
                this.BindingContext = Parent.BindingContext;
            }

            base.OnVisibleChanged(e);

            if (this.Visible)
            {
                // Iterates the collection returned by this class's TabPages, not base.TabPages.
                foreach (System.Windows.Forms.TabPage tp in TabPages)
                {
                    if (tp.BindingContext != this.BindingContext)
                    {
                        tp.BindingContext = this.BindingContext;
                    }

                    if (blnInitialSelection)
                    {
                        // Only on the first visible transition; later hide and show cycles only
                        // resync BindingContext.
                        tp.Visible = true;
                    }
                }

                // Cleared only inside the Visible branch, so hiding before the first show does not
                // use up the one-time pass.
                blnInitialSelection = false;
            }
        }
        protected override void OnSelecting(TabControlCancelEventArgs e)
        {
            // Disabled NordabexTabPage pages cannot be selected; an earlier handler's cancel is
            // kept, never overridden.
            if (e.Action == TabControlAction.Selecting
                && e.TabPage is NordabexTabPage)
            {
                // Example: a disabled NordabexTabPage gets Cancel true, an enabled one keeps
                // whatever Cancel was, and a plain TabPage is not checked here at all.
                e.Cancel = e.Cancel || !e.TabPage.Enabled;
            }

            // The base raises the Selecting event after this check, so subscribers see the cancel
            // flag and can still change it.
            base.OnSelecting(e);
        }

        #region code from NordabexControl
        public void EnableControl(bool isEnabled)
        {
            this.EnableControl(isEnabled, true);
        }

        /// <summary>
        /// Delegates to StateController, passing includeGrid through.
        /// </summary>
        public void EnableControl(bool isEnabled, bool includeGrid)
        {
            StateController.EnableControl(this, isEnabled, includeGrid);
        }

        public void NotifyStateChange()
        {
            StateController.NotifyStateChange(this);
        }

        public void SetMessage(System.Windows.Forms.Control sender)
        {
            // This and the next two forward to StateController with the parent as the target, so
            // they act on whatever contains this control.
            StateController.SetMessage(this.Parent, sender);
        }

        public void ResetMessage()
        {
            StateController.ResetMessage(this.Parent);
        }

        public void SetToolTip(System.Windows.Forms.Control ctl, string strToolTip)
        {
            StateController.SetToolTip(this.Parent, ctl, strToolTip);
        }



        [DefaultValue(false)]
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual bool IsLabelFromResource
        {
            // Always false, and the setter discards values, so resource label handling never
            // applies to this control.
            get { return false; }
            set  { }
        }
        #endregion

        #region tab page focus

        private void NordabexTabControl_SelectedIndexChanged(object sender, EventArgs e)
        {
            
            // Subclasses of NordabexTabPage pass this "is" test; the page's first control is
            // selected with argument false.
            if (this.SelectedTab != null && !this.SelectedTab.IsDisposed && this.SelectedTab is NordabexTabPage)
            {
                ((NordabexTabPage)this.SelectedTab).SelectFirstControl(false);
            }

        }

        private void NordabexTabControl_GotFocus(object sender, EventArgs e)
        {
            // An exact type check, unlike the "is" test in SelectedIndexChanged, so subclasses of
            // NordabexTabPage are not focused here.
            if (this.SelectedTab != null && !this.SelectedTab.IsDisposed && this.SelectedTab.GetType() == typeof(NordabexTabPage))
            {
                ((NordabexTabPage)this.SelectedTab).SelectFirstControl(false);

                // Once GotFocus has placed focus in the page, the Enter handler is detached so
                // later entries do not move focus again.
                this.Enter -= new EventHandler(this.NordabexTabControl_Enter);
            }

            // Activates the containing form only when the direct parent is a Form; inside a panel
            // nothing is activated.
            if (this.Parent is Form)
            {
                ((Form)(Parent)).Activate();
            }
        }

        private void NordabexTabControl_Enter(object sender, EventArgs e)
        {
            // Passes true to SelectFirstControl, unlike the other two handlers, which pass false.
            if (this.SelectedTab != null && !this.SelectedTab.IsDisposed && this.SelectedTab.GetType() == typeof(NordabexTabPage))
            {
                ((NordabexTabPage)this.SelectedTab).SelectFirstControl(true);
            }

            if (this.Parent is Form)
            {
                ((Form)(Parent)).Activate();
            }
        }


        protected override bool ProcessDialogKey(Keys keyData)
        {
            if (keyData == Keys.Tab || keyData == (Keys.Shift | Keys.Tab))
            {
                // Tab or Shift+Tab detaches the GotFocus handler for good; it is not attached
                // again anywhere in this class.
                this.GotFocus -= new EventHandler(this.NordabexTabControl_GotFocus);
            }

            return base.ProcessDialogKey(keyData);
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == Keys.Tab || keyData == (Keys.Shift | Keys.Tab))
            {
                // Both key routes detach it, since a Tab key may arrive through either; removing a
                // handler that is already gone has no effect.
                this.GotFocus -= new EventHandler(this.NordabexTabControl_GotFocus);
            }

            return base.ProcessCmdKey(ref msg, keyData);
        }
        #endregion

        #region skinning text --no tabpage visible when initialized

        protected override void OnPaintBackground(PaintEventArgs pevent)
        {
            // Default and Image skins, or no skin, use the base background; other skin types draw
            // the parent's background so the control looks transparent.
            if (this.skin == null || skin.BackgroundType == ContainerBackground.Default || skin.BackgroundType == ContainerBackground.Image)            
            {
                base.OnPaintBackground(pevent);
            }
            else
            {
                // The parent background is drawn only with UserPaint and visual styles on;
                // otherwise even these skin types fall back to the base background.
                if (this.GetStyle(ControlStyles.UserPaint) && Application.RenderWithVisualStyles && this.skin != null)
                {
                    ButtonRenderer.DrawParentBackground(pevent.Graphics, this.ClientRectangle, this);
                }
                else
                {
                    base.OnPaintBackground(pevent);
                }
            }
        }

        private bool ignoreCustomPaint = false;

        /// <summary>
        /// Setting this hands OnPaint back to the base control; it does not clear the UserPaint
        /// style set by ApplySkin.
        /// </summary>
        [DefaultValue(false)]
        public bool IgnoreCustomPaint
        {
            get { return ignoreCustomPaint; }
            set { ignoreCustomPaint = value; }
        }
        
        
        protected override void OnPaint(PaintEventArgs e)
        {
            // AllPaintingInWmPaint is set by ApplySkin, which the constructor runs, so custom
            // drawing is normally active.
            if (this.IgnoreCustomPaint || !this.GetStyle(ControlStyles.AllPaintingInWmPaint))
            { 
                base.OnPaint(e); 
                return;
            }

            // Example: DisplayRectangle (4,24,192,72) becomes (3,24,194,74) after these shifts,
            // and with a border width of 2 the Inflate below gives (1,22,198,78).
            Rectangle displayRect = this.DisplayRectangle;
            displayRect.X -= 1;
            displayRect.Width += 2;
            displayRect.Height += 2;

            int borderWidth = SystemInformation.Border3DSize.Width;
            displayRect.Inflate(borderWidth, borderWidth);

            // The whole client area first gets the parent's background, so space beside the tabs
            // shows through.
            ButtonRenderer.DrawParentBackground(e.Graphics, this.ClientRectangle, this);

            if (TabRenderer.IsSupported)
            {
                VisualStyleRenderer r =
                new VisualStyleRenderer(VisualStyleElement.Tab.Pane.Normal);
                // With visual styles the pane uses the themed tab pane; otherwise it gets a grey
                // outset border, widened one more pixel to the left.
                r.DrawBackground(e.Graphics, displayRect); 
            }
            else
            {
                //The backlighting lines create a "highlighted" border for the tabbed area
                displayRect.X -= 1;
                displayRect.Width += 1;

                Color clr = Color.FromArgb(137, 140, 149);
                ControlPaint.DrawBorder(e.Graphics, displayRect, clr, ButtonBorderStyle.Outset);
            }
            
            // Unselected tabs are drawn first and the selected tab last, so its enlarged rectangle
            // lies over its neighbours.
            for (int i = 0; i < this.TabCount; i++)
            {
                if (i != this.SelectedIndex)
                {
                    this.DrawTabItem(base.TabPages[i], e, i);
                }
            }
            // Skips the selected tab when SelectedIndex is -1, meaning nothing is selected.
            if (this.SelectedIndex > -1 && this.SelectedIndex < base.TabPages.Count)
            {
                this.DrawTabItem(base.TabPages[this.SelectedIndex], e, this.SelectedIndex);
            }
        }

        private void DrawTabItem(System.Windows.Forms.TabPage tabPage, PaintEventArgs e, int index)
        {
            Rectangle tabRect = this.GetTabRect(index);

            bool isTabSelected = false;
            Color txtClr = tabPage.ForeColor;
            HighlightType ht = HighlightType.Normal;

            //Normal page or new?
            if (tabPage is NordabexTabPage)
            {
                // Only NordabexTabPage carries a highlight; plain TabPage always uses its
                // ForeColor.
                ht = ((NordabexTabPage)tabPage).Highlight;

                //Set highlight
                if (ht != HighlightType.Normal)
                {
                    if (this.skin != null)
                    {
                        // The skin's Highlighter supplies the color; without a skin, fixed colors
                        // are used for the three highlight types.
                        txtClr = skin.Highlighter[ht];
                    }
                    else
                    {
                        switch(ht)
                        {
                            case HighlightType.Override: txtClr = Color.DarkBlue;   break;  //DarkBlue
                            case HighlightType.Failure: txtClr = Color.DarkOrange; break;   //Orange
                            case HighlightType.NewTab: txtClr = Color.Red; break;           //Red
                        }                       
                    }

                    //If no skins are set, check some things 
                    if (txtClr == Color.Empty)
                    {
                        // A missing color, from a skin or from a highlight type the switch does
                        // not list, falls back to the page's ForeColor.
                        txtClr = tabPage.ForeColor;
                    }
                } 
            }            

            TabItemState state;

            //Visual Styles
            if (TabRenderer.IsSupported)
            {
                state = TabItemState.Normal;
                if (index == this.SelectedIndex)
                {
                    // The renderer's focus flag follows this control's focus, so the selected tab
                    // looks focused only when the control has focus.
                    isTabSelected = this.Focused;
                    state = TabItemState.Selected;

                    // The selected tab grows one pixel left and right and two pixels top and
                    // bottom, so it stands out from the others.
                    tabRect.Inflate(1, 2);
                }
                else if (!tabPage.Enabled)
                {
                    // The enabled check comes before the hover test, so a disabled tab never shows
                    // as hot.
                    state = TabItemState.Disabled;
                }
                else if (tabRect.Contains(PointToClient(MousePosition)))
                    state = TabItemState.Hot;

                //Fix Disabled
                if (state == TabItemState.Selected && !tabPage.Enabled)
                    state = TabItemState.Disabled;

                TabRenderer.DrawTabItem(e.Graphics,
                                        tabRect,
                                        isTabSelected,
                                        state);

                //Fix Text & appearance when disabled tab is selected                        
                if (tabPage.Enabled)
                {
                    // NoPrefix draws ampersands literally instead of as mnemonic underlines.
                    TextRenderer.DrawText(e.Graphics, tabPage.Text, tabPage.Font, tabRect, txtClr,
                    TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.NoPrefix);
                }
                else 
                {
                    VisualStyleRenderer r =
                        new VisualStyleRenderer(VisualStyleElement.Tab.TabItem.Disabled);
                    
                    // Disabled text takes the themed disabled tab's fill color hint, not the
                    // highlight color.
                    txtClr = r.GetColor(ColorProperty.FillColorHint);

                    ControlPaint.DrawStringDisabled(e.Graphics, tabPage.Text, tabPage.Font, 
                        txtClr, tabRect, TextFormatFlags.HorizontalCenter 
                        | TextFormatFlags.VerticalCenter | TextFormatFlags.NoPrefix);
                }
            }
            else //No visual styles
            {
                ButtonBorderStyle style = ButtonBorderStyle.Solid;
                Color clr = Color.FromArgb(137, 140, 149);

                if (index == this.SelectedIndex)
                {
                    tabRect.Inflate(1, 2);
                    isTabSelected = this.Focused;
                    // The selected classic tab is enlarged like the themed one and filled white.
                    e.Graphics.FillRectangle(Brushes.White, tabRect);
                }
                else
                {
                    // Example: an unselected tab at (10,2,60,20) moves to (10,3,60,20) and then
                    // grows to (10,2,60,22).
                    tabRect.Y += 1;
                    tabRect.Inflate(0, 1);

                    Color top_left = Color.FromArgb(243, 243, 243);
                    Color top = Color.FromArgb(252, 252, 252);
                    Color left = Color.FromArgb(242, 242, 242);
                    Color bottom = Color.FromArgb(207, 207, 207);

                    using (LinearGradientBrush brush = new LinearGradientBrush(tabRect, top, top_left, LinearGradientMode.Vertical))
                    {
                        e.Graphics.FillRectangle(brush, tabRect);
                    }

                    using (LinearGradientBrush brush = new LinearGradientBrush(tabRect, left, bottom, LinearGradientMode.Vertical))
                    {
                        // Insets two pixels on left, right and top but not at the bottom:
                        // (10,2,60,22) gives (12,4,56,20), whose bottom edge stays at 24.
                        Rectangle insideRect = new Rectangle(tabRect.X +
                                2, tabRect.Y +
                                2, tabRect.Width -
                                4, tabRect.Height -
                                2);

                        e.Graphics.FillRectangle(brush, insideRect);
                    }
                }

                using (SolidBrush textBrush = new SolidBrush(txtClr))
                {
                    using (StringFormat sf = new StringFormat())
                    {
                        sf.Alignment = StringAlignment.Center;
                        sf.LineAlignment = StringAlignment.Center;
                        sf.HotkeyPrefix = HotkeyPrefix.None;
                        sf.FormatFlags = StringFormatFlags.NoWrap;

                        if (tabPage.Enabled)
                        {
                            e.Graphics.DrawString(tabPage.Text, tabPage.Font, textBrush, tabRect, sf);
                        }
                        else 
                        {
                            // Disabled classic text is drawn with white as the base color.
                            ControlPaint.DrawStringDisabled(e.Graphics, tabPage.Text, tabPage.Font,
                                Color.White, tabRect, sf);
                        }
                    }
                }

                if (index == this.SelectedIndex)
                {
                    Color bottom_right = Color.Orange;
                    // Border sides in order left, top, right, bottom: one-pixel grey, three-pixel
                    // orange outset, one-pixel grey, and none, so the tab opens into the pane.
                    ControlPaint.DrawBorder(e.Graphics, tabRect, clr, 1, style, bottom_right, 3, ButtonBorderStyle.Outset, clr, 1, ButtonBorderStyle.Solid, clr, 0, ButtonBorderStyle.None);
                }
                else
                {
                    ControlPaint.DrawBorder(e.Graphics, tabRect, clr, style);
                }

                if (isTabSelected)
                {
                    // The focus rectangle is drawn two pixels inside the tab, and only when the
                    // control has focus.
                    tabRect.Inflate(-2, -2);
                    ControlPaint.DrawFocusRectangle(e.Graphics, tabRect);
                }
            }
        }
        #endregion

        [DefaultValue(false)]
        public bool HideTabHeader { get; set; }

        [System.Diagnostics.DebuggerStepThrough()]
        protected override void WndProc(ref Message m)
        {
            // With HideTabHeader on at run time, message 0x1328 is answered with 1 and never
            // reaches the base; in the designer it always passes through.
            if (this.HideTabHeader && m.Msg == 0x1328 && !this.DesignMode)
            {
                m.Result = (IntPtr)1;
                return;
            }

            base.WndProc(ref m);
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();

            // Once the control exists, pushes the current font to the native window, which
            // ApplySkin skips before creation.
            if (this.GetStyle(ControlStyles.UserPaint))
            {
                this.OnFontChanged(EventArgs.Empty);
                
            }
        }

        protected override void OnFontChanged(EventArgs e)
        {
            base.OnFontChanged(e);

            if (this.GetStyle(ControlStyles.UserPaint))
            {
                // The previous font is deleted before the new one is made, so only one handle is
                // alive at a time.
                if (hFont != IntPtr.Zero)
                {
                    NativeMethods.DeleteObject(new HandleRef(this, hFont));
                }

                hFont = Font.ToHfont();

                // Sends hFont as wParam of message 48 and then message 29; reading Handle creates
                // the window if it does not exist yet.
                NativeMethods.SendMessage(new HandleRef(this, this.Handle), 48, hFont, (IntPtr)0);
                NativeMethods.SendMessage(new HandleRef(this, this.Handle), 29, (IntPtr)0, (IntPtr)0);
            }
        }

        #region skinning

        private void SkinChanged(object sender, SkinChangedEventArgs e)
        {
            SetSkin(e.SkinHolder);
        }

        /// <summary>
        /// Owned by this control: created in OnFontChanged, deleted there on replacement and in
        /// Dispose.
        /// </summary>
        private IntPtr hFont = IntPtr.Zero;
        private ITabPageSkin skin;

        public void SetSkin(ISkinHolder holder)
        {
            if (holder == null)
            {
                skin = null;
            }
            else
            {
                // Uses the skin registered for TabPage, not TabControl; any skin not implementing
                // ITabPageSkin becomes null.
                skin = holder.GetSkin(typeof(System.Windows.Forms.TabPage)) as ITabPageSkin;
            }

            ApplySkin();
        }

        public void ApplySkin()
        {
            if (skin == null)
            {
                this.ResetBackColor();
                this.ResetForeColor();
                // Without a skin, the stored color mirrors base.BackColor after the reset.
                clrBackColor = base.BackColor;
            }
            else
            {
                // clrBackColor becomes Transparent only if the skin defines at least one of the
                // three highlight colors; otherwise it keeps its previous value.
                if (skin.Highlighter[HighlightType.Failure] != Color.Empty
                    || skin.Highlighter[HighlightType.Override] != Color.Empty
                    || skin.Highlighter[HighlightType.NewTab] != Color.Empty)
                {
                    clrBackColor = Color.Transparent;
                }
            }

            // Before the control is created this is skipped; OnCreateControl sends the font later.
            if (Created)
            {
                OnFontChanged(EventArgs.Empty);
            }

            // Set on every call, skin or not; SupportsTransparentBackColor permits the Transparent
            // color above.
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.SupportsTransparentBackColor | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);

            this.UpdateStyles();

            this.Invalidate();
        }

        #endregion
    }
}
