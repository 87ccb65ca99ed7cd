using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace NORDABEX.UMS.FWK.UI.CheckBox
{
	/// <summary>
	/// Summary description for CheckBox.
	/// </summary>
	public class NordabexCheckBox : System.Windows.Forms.CheckBox , IStateController, IResourceLabel, NORDABEX.UMS.FWK.UI.ISkinnable
	{
		/// <summary>
		/// Holds the designer container; Dispose only disposes it when it is not null.
		/// </summary>
		private System.ComponentModel.Container components = null;
		private bool blnReadOnly = false ;
		/// <summary>
		/// Computed once in the static constructor; true on version 5.1 and later, so 6.x and 10.x
		/// count as well as 5.1 and 5.2.
		/// </summary>
		private static bool blnIsXp;
		/// <summary>
		/// Loaded only when blnIsXp is true, otherwise left null; the shown painting code draws
		/// through the renderers and never reads these images.
		/// </summary>
		private static Image bmpChkBox;
		private static Image bmpChkBoxChecked;
		/// <summary>
		/// Remembers the FlatStyle the caller asked for, so ApplySkin can restore it after a
		/// transparent skin has blocked the System style.
		/// </summary>
		private System.Windows.Forms.FlatStyle fsFlatStyle;
		[Category("Behavior"), DefaultValue(true)] 
		public bool WillNotifyStateChange {
			get {
				return blnWillNotifyStateChange;
			}
			set {
				blnWillNotifyStateChange = value;
			}
		}
		private bool blnWillNotifyStateChange = true;
	

		/// <summary>
		/// Runs once per process before the first instance, so the OS check and resource loads are
		/// shared by every check box.
		/// </summary>
		static NordabexCheckBox()
		{
			// Example: version 5.0 gives false, 5.1 gives true, and 6.0 gives true through the
			// Major > 5 test.
			blnIsXp = (Environment.OSVersion.Version.Major > 5 || (Environment.OSVersion.Version.Major == 5 && Environment.OSVersion.Version.Minor >= 1));
			if(blnIsXp)
			{
				bmpChkBox = Image.FromStream(typeof(NordabexCheckBox).Assembly.GetManifestResourceStream("NORDABEX.UMS.FWK.UI.disabledxp.bmp"));
				bmpChkBoxChecked = Image.FromStream(typeof(NordabexCheckBox).Assembly.GetManifestResourceStream("NORDABEX.UMS.FWK.UI.disabledcheckedxp.bmp"));
			}
		}

		public NordabexCheckBox(System.ComponentModel.IContainer container): this()
		{
			container.Add(this);
		}
		public NordabexCheckBox() : base()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			fsFlatStyle = FlatStyle;
			// Ties read-only to the new Enabled property, whose getter reads blnReadOnly; the base
			// Enabled is never changed here, so the control stays enabled for painting and events.
			blnReadOnly = !this.Enabled;
			this.AutoSize = true;
			
			// Skins the box at construction, and the subscription keeps it in step with later skin
			// changes until Dispose unsubscribes.
			this.SetSkin(NORDABEX.UMS.Skins.SkinEngine.CurrentSkin);
			NORDABEX.UMS.Skins.SkinEngine.SkinChanged += new NORDABEX.UMS.Skins.SkinChangedEventHandler(this.SkinEngine_SkinChanged);
			blnIsLabelFromResource = true;
		}


		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
                // The font handle comes from Font.ToHfont, which hands over ownership, so it must
                // be deleted here or the GDI object is leaked.
                if (hFont != IntPtr.Zero)
                {
                    NativeMethods.DeleteObject(new HandleRef(this, hFont));
                    hFont = IntPtr.Zero;
                }
				// The static SkinChanged event would otherwise keep a reference to this control
				// and keep calling SetSkin after it is disposed.
				NORDABEX.UMS.Skins.SkinEngine.SkinChanged -= new NORDABEX.UMS.Skins.SkinChangedEventHandler(this.SkinEngine_SkinChanged);
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			base.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.CheckedChanged += new System.EventHandler(this.NordabexCheckBox_CheckedChanged);
			this.Enter += new EventHandler(NordabexCheckBox_Enter);
			this.MouseHover += new EventHandler(NordabexCheckBox_Enter);
			this.Leave += new EventHandler(NordabexCheckBox_Leave);
		}
		/// <summary>
		/// Moves the focus to the next control when Enter is pressed.
		/// </summary>
		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
			// Enter is turned into Tab so it moves focus to the next control instead of toggling
			// or triggering a default button.
			if(keyData == Keys.Return)
			{
				keyData = Keys.Tab;
				return this.ProcessDialogKey(keyData);
			}
			return base.ProcessCmdKey(ref msg, keyData);
		}
		
		private void NordabexCheckBox_CheckedChanged(object sender, System.EventArgs e) 
		{
			// Only user changes made while the box has focus are reported; changes made in code or
			// by binding while another control has focus are not.
			if(this.Focused && WillNotifyStateChange)
			{
				try
				{
					this.NotifyStateChange();
					SetupClass.FormControlsStateChange(sender, e, this);
				}
				catch{}				
			}

		}
		#endregion

		#region IStateController Members

		/// <summary>
		/// notifies changed state of form by 
		/// highlighting the control
		/// </summary>
		public void NotifyStateChange()
		{
			StateController.NotifyStateChange(this);
		}

		/// <summary>
		/// Enabled and Disables the controls based on given parameter
		/// </summary>
		/// <param name="isEnabled"></param>
		public void EnableControl(bool isEnabled)
		{
			EnableControl(isEnabled, true);
		}

		/// <summary>
		/// Enabled and Disables the controls based on given parameter
		/// </summary>
		/// <param name="isEnabled"></param>
		/// <param name="includeGrid"></param>
		public void EnableControl(bool isEnabled, bool includeGrid)
		{
			// This sets the hiding Enabled below, which makes the box read-only rather than
			// disabling it; includeGrid has no effect.
			this.Enabled = isEnabled;
		}

		/// <summary>
		/// displays message in form's status bar about the control over
		/// which the mouse hovers
		/// </summary>
		/// <param name="sender">control which requests to set status bar text</param>
		public void SetMessage(Control sender)
		{
			StateController.SetMessage(this.Parent, sender);
		}

		/// <summary>
		/// resets the text of forms status bar
		/// </summary>
		public void ResetMessage()
		{
			StateController.ResetMessage(this.Parent);
		}

		/// <summary>
		/// Set the tooptip of the form.
		/// </summary>
		public void SetToolTip(System.Windows.Forms.Control ctl, string strToolTip)
		{
			StateController.SetToolTip(this.Parent, ctl, strToolTip);
		}

		#endregion

		#region IResourceLabel Members
		//Bug 00029077 fix - This prop is needed for two reason
		//1. If a control is part of a third-party control (e.g. Crystal Viewer) label should not be localized, as that is vendor context
		//   In such cases set IsLabelFromResource as false
		//2. When custom label are being assigned to the control and we do not want them to be localized, set IsLabelFromResource as false
		[Browsable(false),DefaultValue(true), EditorBrowsable(EditorBrowsableState.Advanced)]
		public virtual bool IsLabelFromResource 
		{
			get{return blnIsLabelFromResource;}
			set{blnIsLabelFromResource = value;}
		}
		private bool blnIsLabelFromResource;
		#endregion	
		
		#region Checkboxes extension
		/// <summary>
		/// Hides the base Enabled: false means read-only, which blocks input and paints the box as
		/// disabled while the window stays enabled.
		/// </summary>
		public new bool Enabled 
		{
			get
			{
				return !this.blnReadOnly;
			}
			set 
			{
				this.blnReadOnly = !value;
				// Read-only boxes leave the tab order, and so does a UserControl parent, on the
				// assumption that the box is its only focus target.
				this.TabStop = value;
				if(this.Parent is UserControl)
				{
					this.Parent.TabStop = value;
				}
				if (value) 
				{
					this.Refresh();
				} 
				else 
				{
					// Paints the disabled look at once; WndProc paints it again after every
					// WM_PAINT so it is not overwritten.
					PaintCheckDisabled();
				}
			}
		}

		protected override void OnKeyDown(KeyEventArgs e) 
		{
			if (blnReadOnly) 
			{
				// Up, Down, Delete and Space are swallowed; other keys such as Tab still pass, so the
				// user can move focus off the box.
				if (e.KeyCode == Keys.Up || e.KeyCode == Keys.Down || e.KeyCode == Keys.Delete || e.KeyCode == Keys.Space) 
				{
					e.Handled = true;
					return;
				}
			}
			base.OnKeyDown(e);
		}

		protected override void OnKeyUp(KeyEventArgs e) 
		{
			if (blnReadOnly && e.KeyCode == Keys.Space) 
			{
				e.Handled = true;
				return;
			}
			base.OnKeyUp(e);
		}

		protected override void OnKeyPress(KeyPressEventArgs e) 
		{
			// Swallowing key presses stops Space from toggling a read-only box.
			if (blnReadOnly)
				e.Handled = true;
			else
				base.OnKeyPress(e);
		}
		#endregion

		protected override void WndProc(ref Message m) 
		{
			// Disable WM_LBUTTONDOWN and WM_LBUTTONDBLCLK.
			if (m.Msg == 0x201 || m.Msg == 0x203) 
			{
				// Dropping the mouse-down message stops the check from ever starting; clicks on an
				// editable box pass through.
				if (blnReadOnly) 
				{
					return;
				}
			}
			base.WndProc(ref m);
			// Runs after the base painting so the disabled glyph is drawn on top; with Button
			// appearance there is no glyph to cover.
			if (m.Msg == 0x000F) // WM_PAINT
				if (blnReadOnly && Appearance == System.Windows.Forms.Appearance.Normal)
				{
					PaintCheckDisabled();
				}
				else if (enmCustomView == NORDABEX.UMS.FWK.UI.Enumerations.CustomView.Flat && Appearance == System.Windows.Forms.Appearance.Normal)
				{
					PaintCheckFlat();
				}
		}

		private void PaintCheckDisabled()
		{
			if (IsDisposed)
			{
				return;
			}
			using(Graphics graphics = this.CreateGraphics())
			{
				Rectangle rect = GetCheckRect();
				// The themed renderer is used only when visual styles are active; otherwise the
				// classic inactive glyph is drawn.
				if (blnIsXp && Application.RenderWithVisualStyles)
				{
					System.Windows.Forms.VisualStyles.CheckBoxState style = (System.Windows.Forms.VisualStyles.CheckBoxState) (this.Checked
						? System.Windows.Forms.VisualStyles.CheckBoxState.CheckedDisabled
						: System.Windows.Forms.VisualStyles.CheckBoxState.UncheckedDisabled);
					CheckBoxRenderer.DrawCheckBox(graphics, rect.Location, style);
				}
				else
				{
					ControlPaint.DrawCheckBox(graphics, rect, (ButtonState) (this.Checked
						? ButtonState.Checked | ButtonState.Inactive
						: ButtonState.Normal | ButtonState.Inactive));
				}
			}
		}

		/// <summary>
		/// Draws the flat glyph over the native one: the glyph's square in BackgroundColor, a box
		/// rounded by CornerRadius in BaseColor (HoverColor while the mouse is over it), a check
		/// in CheckedColor when checked, and the box's outline in CheckedColor when FlatBorder is set.
		/// </summary>
		private void PaintCheckFlat()
		{
			if (IsDisposed)
			{
				return;
			}
			using(Graphics graphics = this.CreateGraphics())
			{
				Rectangle rect = GetCheckRect();
				graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
				using(SolidBrush background = new SolidBrush(clrBackgroundColor))
				{
					graphics.FillRectangle(background, rect);
				}
				using(System.Drawing.Drawing2D.GraphicsPath box = RoundedRectangle.Create(rect.X, rect.Y, rect.Width, rect.Height, intCornerRadius, intCornerRadius > 0 ? RoundedRectangle.RectangleCorners.All : RoundedRectangle.RectangleCorners.None))
				{
					using(SolidBrush fill = new SolidBrush(blnMouseOver ? clrHoverColor : clrBaseColor))
					{
						graphics.FillPath(fill, box);
					}
					if (blnFlatBorder)
					{
						using(Pen border = new Pen(clrCheckedColor))
						{
							graphics.DrawPath(border, box);
						}
					}
				}
				if (this.Checked)
				{
					using(Pen check = new Pen(clrCheckedColor, 2))
					{
						graphics.DrawLines(check, new Point[] {
							new Point(rect.X + 3, rect.Y + 6),
							new Point(rect.X + 5, rect.Y + 9),
							new Point(rect.X + 10, rect.Y + 3)});
					}
				}
			}
		}

		protected override void OnMouseEnter(EventArgs e)
		{
			blnMouseOver = true;
			base.OnMouseEnter(e);
			if (enmCustomView == NORDABEX.UMS.FWK.UI.Enumerations.CustomView.Flat)
			{
				this.Invalidate();
			}
		}

		protected override void OnMouseLeave(EventArgs e)
		{
			blnMouseOver = false;
			base.OnMouseLeave(e);
			if (enmCustomView == NORDABEX.UMS.FWK.UI.Enumerations.CustomView.Flat)
			{
				this.Invalidate();
			}
		}

		/// <summary>
		/// Assumes a 13x13 pixel glyph; Top and Left alignments leave x or y at 0. Example:
		/// MiddleCenter on an 80x20 box gives (33, 3).
		/// </summary>
		private Rectangle GetCheckRect()
		{
			int x = 0;
			int y = 0;
			switch(CheckAlign)
			{
				case System.Drawing.ContentAlignment.TopCenter:
					x = (this.Size.Width - 13)/2;
					break;
				case System.Drawing.ContentAlignment.TopRight:
					x = this.Width - 13;
					break;
				case System.Drawing.ContentAlignment.MiddleLeft:
					y = (this.Height-13)/2;//13 is the Height of the CheckBox
					break;
				case System.Drawing.ContentAlignment.MiddleCenter:
					y = (this.Height-13)/2;//13 is the Height of the CheckBox
					x = (this.Size.Width - 13)/2;
					break;
				case System.Drawing.ContentAlignment.MiddleRight:
					y = (this.Height-13)/2;//13 is the Height of the CheckBox
					x = this.Width - 13;
					break;
				case System.Drawing.ContentAlignment.BottomLeft:
					y = this.Height-13;
					break;
				case System.Drawing.ContentAlignment.BottomCenter:
					y = this.Height-13;
					x = (this.Size.Width - 13)/2;
					break;
				case System.Drawing.ContentAlignment.BottomRight:
					y = this.Height-13;
					x = this.Width - 13;
					break;
			}
			return new Rectangle(x, y, 13, 13);
		}
		#region Flat Style
		public new System.Windows.Forms.FlatStyle FlatStyle 
		{
			get 
			{
				return base.FlatStyle;
			}
			set 
			{
				fsFlatStyle = value;
				// A transparent skin cannot paint with the System style, so that request is only
				// stored in fsFlatStyle and base.FlatStyle is left as it is.
				if (skin != null && skin.IsTransparent && value == System.Windows.Forms.FlatStyle.System) {
					return;
				}
				base.FlatStyle = value;
			}
		}

		#endregion

		#region Custom View
		/// <summary>
		/// Flat draws the glyph with the colors below; Standard leaves it to the FlatStyle.
		/// </summary>
		[Category("Appearance"), DefaultValue(NORDABEX.UMS.FWK.UI.Enumerations.CustomView.Standard)]
		public NORDABEX.UMS.FWK.UI.Enumerations.CustomView CustomView
		{
			get { return enmCustomView; }
			set { enmCustomView = value; this.Invalidate(); }
		}
		private NORDABEX.UMS.FWK.UI.Enumerations.CustomView enmCustomView = NORDABEX.UMS.FWK.UI.Enumerations.CustomView.Standard;

		[Category("Appearance")]
		public Color BackgroundColor
		{
			get { return clrBackgroundColor; }
			set { clrBackgroundColor = value; this.Invalidate(); }
		}
		private Color clrBackgroundColor = SystemColors.Control;

		[Category("Appearance")]
		public Color BaseColor
		{
			get { return clrBaseColor; }
			set { clrBaseColor = value; this.Invalidate(); }
		}
		private Color clrBaseColor = SystemColors.Window;

		[Category("Appearance")]
		public Color CheckedColor
		{
			get { return clrCheckedColor; }
			set { clrCheckedColor = value; this.Invalidate(); }
		}
		private Color clrCheckedColor = SystemColors.ControlText;

		[Category("Appearance")]
		public Color HoverColor
		{
			get { return clrHoverColor; }
			set { clrHoverColor = value; this.Invalidate(); }
		}
		private Color clrHoverColor = SystemColors.Highlight;

		[Category("Appearance"), DefaultValue(0)]
		public int CornerRadius
		{
			get { return intCornerRadius; }
			set { intCornerRadius = value; this.Invalidate(); }
		}
		private int intCornerRadius = 0;

		[Category("Appearance"), DefaultValue(true)]
		public bool FlatBorder
		{
			get { return blnFlatBorder; }
			set { blnFlatBorder = value; this.Invalidate(); }
		}
		private bool blnFlatBorder = true;
		private bool blnMouseOver = false;
		#endregion

		#region Theme/Skin 

		public void SetSkin(NORDABEX.UMS.Skins.Interfaces.ISkinHolder holder) 
		{
			if (holder == null) 
			{
				skin=null;
			} 
			else 
			{
				this.skin = holder.GetSkin(typeof(System.Windows.Forms.CheckBox)) as NORDABEX.UMS.Skins.Interfaces.ICheckBoxSkin;
			}
			this.ApplySkin();
		}

		public void ApplySkin()
		{
			// Restores the requested style before reading the skin, so switching from a
			// transparent skin to none brings the System style back.
			base.FlatStyle = fsFlatStyle;
			bool isTransparent = false;
			if (skin == null) 
			{
				this.SuspendLayout();
				this.ResetBackColor();
				this.ResetForeColor();
				this.ResumeLayout(false);
			} 
			else 
			{
				if (skin.IsTransparent) 
				{
					isTransparent = true;
				}
			}
			if (skin  != null) 
			{
				this.SuspendLayout();
				this.FlatStyle = skin.FlatStyle;
				this.BackColor = skin.BackColor;
				this.ResumeLayout(false);
			}
			// AllPaintingInWmPaint is switched on only for transparent skins and switched back off
			// for every other skin.
			this.SetStyle(ControlStyles.AllPaintingInWmPaint, isTransparent);
			this.UpdateStyles();
		}

		private void SkinEngine_SkinChanged(object sender, NORDABEX.UMS.Skins.SkinChangedEventArgs e)
		{
			this.SetSkin(e.SkinHolder);
		}
		private NORDABEX.UMS.Skins.Interfaces.ICheckBoxSkin skin;

	
		#endregion
		
		#region UserPaint support
		protected override void OnCreateControl() 
		{
			base.OnCreateControl();
			// When the control paints itself, the native control does not get the managed font, so
			// an HFONT is made and sent by hand.
			if (GetStyle(ControlStyles.UserPaint) == true) 
			{
				OnFontChanged(EventArgs.Empty);
			}
		}

		protected override void OnFontChanged(EventArgs e) 
		{
			base.OnFontChanged(e);
			if (GetStyle(ControlStyles.UserPaint) == true) 
			{
				// Deletes the previous HFONT before a new one replaces it, so only one is owned at
				// a time.
				if (hFont != IntPtr.Zero) 
				{
					NativeMethods.DeleteObject(new HandleRef(this, hFont));
				}	

				hFont = this.Font.ToHfont();
				NativeMethods.SendMessage(new HandleRef(this, Handle), 0x0030, hFont, (IntPtr)0); // WM_SETFONT
				NativeMethods.SendMessage(new HandleRef(this, Handle), 0x001D, IntPtr.Zero, IntPtr.Zero); // WM_FONTCHANGE
			}
		}
		private IntPtr hFont = IntPtr.Zero;

		#endregion

		private void NordabexCheckBox_Leave(object sender, EventArgs e)
		{
			// Created guards against status bar calls made before the handle and Parent exist.
			if(Created)
			{
				ResetMessage();
			}
		}

		private void NordabexCheckBox_Enter(object sender, EventArgs e)
		{
			if(Created)
			{
				SetMessage(this);
			}
		}
	}
}
