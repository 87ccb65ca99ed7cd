using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Windows;
using System.Windows.Input;
using NORDABEX.UMS.SDK.Common;
using System.Collections.Generic;
using System.Linq;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;

namespace NORDABEX.UMS.FWK.UI.Button 
{
	/// <summary>
	/// Button whose enabled state is limited by the user's permission on ActivityForm; with NONE,
	/// no permission check is made.
	/// </summary>
	public class NordabexButtonBase : System.Windows.Forms.Button , IStateController, IResourceLabel, INordabexButtonControl, IButtonControl, IAccessManagement, IWPFChildAware 
	{
		private UMSActivity enmActivity;
		private AccessPermission enmMinPermission;
		private bool blnSelectNextWhenDisabled ;
		private string strText;
		#region Access rights
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		UMSActivity IAccessManagement.Activity 
		{
			get 
			{
				return ActivityForm;
			}
			set 
			{
				ActivityForm = value;
			}
		}
		[Browsable(false), DefaultValue(UMSActivity.NONE)]
		public UMSActivity ActivityForm 
		{
			get 
			{
				return enmActivity;
			}

			set
			{
				this.enmActivity = value;
			}
		}
		[Browsable(false), DefaultValue(AccessPermission.None)]
		public AccessPermission MinPermission 
		{
			get 
			{
				return enmMinPermission;
			}

			set
			{
				this.enmMinPermission = value;
			}
		}
		[Browsable(false), DefaultValue(false)]
		public bool SelectNextWhenDisabled 
		{
			get 
			{
				return blnSelectNextWhenDisabled;
			}
			set
			{
				this.blnSelectNextWhenDisabled= value;
			}
		}
		#endregion

		#region Text, FlatStyle
		//Added to support dynamic text in label
		public override string Text 
		{
			get
			{
				return base.Text;
			}
			set 
			{
				if(value == null)
				{
					this.strText = string.Empty;
				}
				else
				{
					this.strText = value;
				}
				// For image buttons the caption is never shown; it becomes the tooltip, with &
				// removed when mnemonics are on, and base.Text is left unchanged.
				if(this.Image != null && !DesignMode)
				{
					if(UseMnemonic) 
					{
						SetToolTip(this, strText.Replace("&", ""));
					}
					else
					{
						SetToolTip(this, strText);
					}
				}
				else
				{
					base.Text = value;
				}
			}
		}
		//bug 535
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
		#endregion

		#region Constructor
		public NordabexButtonBase() : base()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			this.enmActivity = UMSActivity.NONE;
			this.enmMinPermission = AccessPermission.None;
			this.blnSelectNextWhenDisabled = false;
			// System style is also forced at runtime, because the DefaultValue attribute only
			// affects the designer.
			this.FlatStyle = FlatStyle.System; //bug 535
			blnIsLabelFromResource = true;
		}
		#endregion

		#region Event handlers
		protected override void OnEnter(EventArgs e)
		{
			base.OnEnter(e);
			SetMessage(this);
		}
		protected override void OnLeave(EventArgs e)
		{
			base.OnLeave(e);
			ResetMessage();
		}
		#endregion

		#region IStateController Members

		public void NotifyStateChange()
		{
			// No code required as there is no corelation of button with
			// save state unlike Checkboxes etc.
		}


		/// <summary>
		/// Enabled and Disables the controls based on given parameter
		/// </summary>
		/// <param name="isEnabled"></param>
		public void EnableControl(bool isEnabled)
		{
			EnableControl(isEnabled, false);
		}


		/// <summary>
		/// Enabled and Disables the controls based on given parameter
		/// </summary>
		/// <param name="isEnabled"></param>
		/// <param name="includeGrid"></param>
		public void EnableControl(bool isEnabled, bool includeGrid)
		{
			// Buttons with no activity ignore EnableControl, so whoever calls it cannot enable or
			// disable them.
			if(this.enmActivity == UMSActivity.NONE)
			{
				return;
			}
			// Even when enabling is asked for, a button stays disabled if the user lacks
			// MinPermission.
			this.Enabled = (isEnabled && this.HasPermission);
		}

		/// <summary>
		/// displays message in form's status bar about the control over
		/// which the mouse hovers
		/// </summary>
		/// <param name="sender">control which requests to set status bar text</param>
		public void SetMessage(Control sender)
		{
			// The sender argument is ignored; the message is always about this button.
			StateController.SetMessage(this.Parent, this);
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

		protected override void OnKeyPress(KeyPressEventArgs e)
		{
			// Image buttons have an empty base.Text, so mnemonic matching is done here; Alt
			// combinations are left to normal processing.
			if (this.Image != null)
			{
				if (Control.IsMnemonic(e.KeyChar, strText))
				{
					if ((Control.ModifierKeys & Keys.Alt) != Keys.Alt)
					{
						PerformClick();
						e.Handled = true;
					}
				}
			}
			base.OnKeyPress(e);
		}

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

		public bool HasPermission 
		{
			get 
			{
				// Compares permission levels as integers, so the AccessPermission enum must be
				// ordered from least to most access.
				return enmActivity == UMSActivity.NONE || 
					AccessManager.GetPermission((int) enmActivity) >= (int) enmMinPermission;
			}
		}

		#region INordabexButtonControl implementation

		bool INordabexButtonControl.Enabled 
		{
			get 
			{
				return this.Enabled;
			}
			set 
			{
				this.Enabled = value;
			}
		}
		event EventHandler INordabexButtonControl.Click 
		{
			add 
			{
				this.Click += value;
			}
			remove 
			{
				this.Click -= value;
			}
		}

		private System.ComponentModel.IContainer components = null;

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
			this.components = new System.ComponentModel.Container();
		}
		#endregion
		#endregion

		#region overridden for IsInputKey

		/// <summary>
		/// When hosted in WPF, keys bound to WPF commands run those commands and are claimed as
		/// input keys; unbound keys go to the default handling.
		/// </summary>
		protected override bool IsInputKey(Keys keyData)
		{
			if (ParentElement == null)
			{
				return base.IsInputKey(keyData);
			}
			IEnumerable<KeyValuePair<ICommand, object>> commandKeyPairs = this.GetKeyBindingCommands(keyData);
			if (!commandKeyPairs.Any())
			{
				return base.IsInputKey(keyData);
			}
			foreach (KeyValuePair<ICommand, object> commandKeyPair in commandKeyPairs)
			{
				commandKeyPair.Key.Execute(commandKeyPair.Value);
			}
			return true;
		}

		#endregion

		#region IWPFChildAware Members

		public UIElement ParentElement { get; set; }

		#endregion
	}	

	#region Image buttons
	
	/// <summary>
	/// A control that behaves like a Button but drawn using images
	/// instead of GDI
	/// </summary>
	public class ImageButton : NordabexButtonBase 
	{
		#region Private Variables
		private System.Drawing.Image _image;

		#endregion

		#region Constructor

		//Constructor
		public ImageButton()
		{
			this.InitializeComponent();
			if(!this.DesignMode)
			{
				this.SizeChanged += new EventHandler(this.ImageButton_SizeChanged);
			}
		}
		
		/// <summary>
		/// Rescales from the kept original image, so repeated resizes never compound quality loss.
		/// </summary>
		private void ImageButton_SizeChanged(object sender, EventArgs e) 
		{
			if(_image == null)
			{
				return;
			}
			if(AutoSize) {
				base.Image = _image;
				return;
			}
			base.Image = ScaleImageToFitSize(_image,Size);
		}
		#endregion

		#region Public Properties
		/// <summary>
		/// Gets or sets the image to be drawn on the control
		/// </summary>
		public new Image Image {
			get {
				return base.Image;
			}
			set {
				if(DesignMode)
				{
					base.Image = value;
					return;
				}

				//We always dispose of the previous image in case
				//the new image is disposed of later.	
				//This is done to have new image intact 
				//after a design time change
				if(this._image != null) {
					// Disposes the previous original image even when the new one is the same
					// object, so callers must not reuse or share an image they pass in.
					this._image.Dispose();
					this._image = null;
				}
				
				// With AutoSize on, the image is shown unscaled and _image is not updated, so
				// later resizes keep showing this image.
				if(AutoSize) {
					base.Image = value;
					return;
				}

				//we save a copy of the original
				//image just in case we resize in the future
				this._image = value;

				//we now resize the image to fit our size
				base.Image = ScaleImageToFitSize(this._image, this.Size);




			}
		}

		#endregion

		#region Helper Functions

		/// <summary>
		/// Scales the given image to the given size with respect to aspect ratio
		/// </summary>
		/// <param name="value">image to be scaled</param>
		/// <param name="size">size to which the image is to be scaled</param>
		/// <returns>scaled image with aspect ration taken into account </returns>
		private Image ScaleImageToFitSize(Image value, System.Drawing.Size size) {
			// Only shrinks; an image that already fits is returned as is and is then shared with
			// _image rather than copied.
			if(value == null) {
				return null;
			}
			//If the image size is already smaller than the size
			//of the button then we just return it.
			if(value.Size.Height<=size.Height && value.Size.Width<=size.Width) {
				return value;
			}
			//According to the GDI+ documentation pixel format
			//conversion does not occur when drawing an image
			//that has a pixel format different from the target
			//application.  Instead, the alpha channel is stripped
			//and the image is drawn normally.

			//This means that even though the images we supply may be
			//full of alpha values, when drawn on the button they
			//appear analias.

			#region Initialization
			int imgWidth = value.Width;
			int imgHeight = value.Height;	

			// these will contain the pixel offsets of the source images
			// we'll use to trace out our destination image.
			int sourceX = 0;
			int sourceY = 0;

			// these will contain our destination image traceout offsets
			int destX = 0;
			int destY = 0;

			float ratio = 0F;
			float ratioX = 0F;
			float ratioY = 0F;

			// find the ratio for widths
			ratioX = (float) size.Width / (float) imgWidth;
			
			// find the ratio for heights
			ratioY = (float) size.Height / (float) imgHeight;

			// if the vertical ratio is the smaller of the two, then 
			// we need to offset how we draw horizontally to maintain 
			// aspect ratio. the same applies if the horizontal ratio
			// is the smaller of the two. store each result appropriately.
			if(ratioY < ratioX) {
				ratio = ratioY;
				destX = Convert.ToInt16((size.Width - imgWidth * ratio) / 2);
			}
			else {
				ratio = ratioX;
				destY = Convert.ToInt16((size.Height - imgHeight * ratio) / 2);
			}

			// if we're scaling down the image, we don't want our
			// target image to be the same size as the button, so
			// scale down accordingly.
			int destWidth = (int) Math.Ceiling(imgWidth * ratio);
			int destHeight = (int) Math.Ceiling(imgHeight * ratio);
			// The centring offsets are reset to 0, so the scaled image is drawn from the top-left
			// of the new bitmap.
			destX = 0;
			destY = 0;

			#endregion
			#region Copy the bits
			// Indexed and some 16-bit formats cannot back a Graphics object, so they are mapped to
			// a format that can.
			Bitmap bit = new Bitmap(destWidth,destHeight, GetCompatiblePixelFormat(value.PixelFormat));  
			bit.SetResolution(value.HorizontalResolution, value.VerticalResolution);
			Graphics g = Graphics.FromImage(bit);
			// Fills with BackColor first so uncovered areas take the button colour; with the
			// default Transparent colour they stay clear.
			g.Clear(this.BackColor);
			g.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality; //bug 535
			g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality; //bug 535
			g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic; //bug 535
			g.DrawImage(value, new Rectangle(destX, destY, destWidth, destHeight),
				new Rectangle(sourceX, sourceY, imgWidth, imgHeight),
				GraphicsUnit.Pixel); 
			g.Dispose();
			#endregion

			return bit;
		}

		private System.Drawing.Imaging.PixelFormat GetCompatiblePixelFormat(System.Drawing.Imaging.PixelFormat format) 
		{
			switch(format) {
				case System.Drawing.Imaging.PixelFormat.Undefined:	
				case System.Drawing.Imaging.PixelFormat.Format1bppIndexed:		
				case System.Drawing.Imaging.PixelFormat.Format4bppIndexed:		
				case System.Drawing.Imaging.PixelFormat.Format8bppIndexed:		
				case System.Drawing.Imaging.PixelFormat.Format16bppArgb1555:
				case System.Drawing.Imaging.PixelFormat.Format16bppGrayScale:
					return System.Drawing.Imaging.PixelFormat.Format16bppRgb555;
				default:
					return format;
			}
		}

		#endregion

		#region GUI Interface

		protected override void OnPaint(PaintEventArgs pe)
		{
			//Raising the OnPaint event
			base.OnPaint(pe);
		}

		#region default styles
		
		/// <summary>
		/// Overriden to hide from the IDE
		/// </summary>
		[DefaultValue(FlatStyle.Flat)]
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
		
		protected override System.Windows.Forms.Cursor DefaultCursor 
		{
			get 
			{
				return System.Windows.Forms.Cursors.Hand;
			}
		}

		/// <summary>
		/// The designer writes BackColor only when it differs from the Transparent value set by
		/// InitializeComponent.
		/// </summary>
		protected virtual bool ShouldSerializeBackColor()
		{
			return (BackColor != Color.Transparent);
		}

		protected override System.Drawing.Size DefaultSize 
		{
			get 
			{
				return new System.Drawing.Size(24, 24);
			}
		}

		#endregion
		
		#endregion

		#region IDisposable Members

		protected override void Dispose( bool disposing ) 
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
				if(this._image != null)
				{
					this._image.Dispose();
				}

			}
			base.Dispose( disposing );
		}

		#endregion
		#region Designer Generate Code

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.BackColor = System.Drawing.Color.Transparent;
			// overriden to hide feedback and border
			this.FlatAppearance.BorderSize = 0;
			this.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
			this.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;					
			this.FlatStyle = System.Windows.Forms.FlatStyle.Flat;	
		}
		#endregion
	}
	#endregion
}
