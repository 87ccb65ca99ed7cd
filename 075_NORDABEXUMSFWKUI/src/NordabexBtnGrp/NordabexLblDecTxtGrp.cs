/*
 * A composite WinForms user control that stacks a caption label above a decimal text box and puts
 * a red asterisk label just right of the caption when it is marked mandatory. The constructor
 * hooks private handlers onto the inner label's and text box's events. Each handler re-raises one
 * of this control's own parameterless events, so hosts learn that something happened but get no
 * sender or event arguments. Most properties pass straight through to the inner text box (its
 * range, precision, scale and comparison settings) or to the label, and the ShouldSerialize
 * methods decide which of those values the designer writes out. Dispose drops host subscriptions
 * and unhooks the inner handlers.
 */
using NORDABEX.UMS.FWK.UI.Label;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace NORDABEX.UMS.FWK.UI.NordabexBtnGrp
{
	/// <summary>
	/// Implements ILabelText through the LabelText property, which reads and writes the caption
	/// label's Text.
	/// </summary>
	public class NordabexLblDecTxtGrp : NordabexUserControl, ILabelText
	{
		/// <summary>
		/// Public, so a host can reach the inner box directly, for example to handle Validating
		/// with a cancellable argument.
		/// </summary>
		public NORDABEX.UMS.FWK.UI.TextBox.DecimalTextBox NordabexTextBox;
		/// <summary>
		/// AutoSize is on, so its width follows its text, and that width fixes where the asterisk
		/// goes.
		/// </summary>
		private NORDABEX.UMS.FWK.UI.Label.NordabexLabel NordabexLabel;
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Empty text until IsMandatory is set true, so it takes no visible space while the field
		/// is optional.
		/// </summary>
		private NORDABEX.UMS.FWK.UI.Label.NordabexLabel lblMandatory;
		/// <summary>
		/// Backing field for IsMandatory; SetMandatoryLabelLocation also reads it to decide whether
		/// to move the asterisk.
		/// </summary>
		private bool ismandatory;
		/// <summary>
		/// Backing field for IsRequired alone; setting it changes neither the asterisk nor the
		/// inner text box.
		/// </summary>
		private bool isRequired;

		private string strParentName = string.Empty;

		/// <summary>
		/// Initializes a new instance of the <see cref="NordabexLblDecTxtGrp"/> class.
		/// </summary>
		public NordabexLblDecTxtGrp()
		{
			// Must run before the subscriptions below, because it creates the label and text box
			// they attach to; reversing the order would throw a NullReferenceException.
			InitializeComponent();
			this.NordabexLabel.SizeChanged += new System.EventHandler(this.NordabexLabel_SizeChanged);
			this.NordabexTextBox.BindingContextChanged += new System.EventHandler(this.NordabexTextBox_BindingContextChanged);
			this.NordabexTextBox.CausesValidationChanged += new System.EventHandler(this.NordabexTextBox_CausesValidationChanged);
			this.NordabexTextBox.Click += new System.EventHandler(this.NordabexTextBox_Click);
			this.NordabexTextBox.DoubleClick += new System.EventHandler(this.NordabexTextBox_DoubleClick);
			this.NordabexTextBox.EnabledChanged += new System.EventHandler(this.NordabexTextBox_EnabledChanged);
			this.NordabexTextBox.GotFocus += new System.EventHandler(this.NordabexTextBox_GotFocus);
			this.NordabexTextBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.NordabexTextBox_KeyDown);
			this.NordabexTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.NordabexTextBox_KeyPress);
			this.NordabexTextBox.KeyUp += new System.Windows.Forms.KeyEventHandler(this.NordabexTextBox_KeyUp);
			this.NordabexTextBox.Leave += new System.EventHandler(this.NordabexTextBox_Leave);
			this.NordabexTextBox.SizeChanged += new System.EventHandler(this.NordabexTextBox_SizeChanged);
			this.NordabexTextBox.TextChanged += new System.EventHandler(this.NordabexTextBox_TextChanged);
			this.NordabexTextBox.Validated += new System.EventHandler(this.NordabexTextBox_Validated);
			this.NordabexTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.NordabexTextBox_Validating);
			
			// These match the 67 by 20 size given to the box in InitializeComponent, so an
			// untouched box counts as unchanged in ShouldSerializeTextBoxWidth and
			// ShouldSerializeTextBoxHeight.
			DefaultTextBoxHeight = 20;
			DefaultTextBoxWidth = 67;
		}

		/// <summary>
		/// Runs the cleanup only for an explicit dispose, then always calls the base so the base
		/// control is still released during finalization.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}

				// Dispose our events
				this.LabelSizeChanged = null;
				// Setting each event field to null releases this control's references to every
				// host delegate subscribed through it.
				this.TextBoxBindingContextChanged = null;
				this.TextBoxCausesValidationChanged = null;
				this.TextBoxClick = null;
				this.TextBoxDoubleClick = null;
				this.TextBoxEnabledChanged = null;
				this.TextBoxGotFocus = null;
				this.TextBoxKeyDown = null;
				this.TextBoxKeyPress = null;
				this.TextBoxKeyUp = null;
				this.TextBoxLeave = null;
				this.TextBoxSizeChanged = null;
				this.TextBoxTextChanged = null;
				this.TextBoxValidated = null;
				this.TextBoxValidating = null;
				
				
				// Removing a freshly created delegate works because delegates compare equal when
				// they have the same target and method, so this undoes the matching subscription
				// made in the constructor.
				this.NordabexLabel.SizeChanged -= new System.EventHandler(this.NordabexLabel_SizeChanged);
				this.NordabexTextBox.BindingContextChanged -= new System.EventHandler(this.NordabexTextBox_BindingContextChanged);
				this.NordabexTextBox.CausesValidationChanged -= new System.EventHandler(this.NordabexTextBox_CausesValidationChanged);
				this.NordabexTextBox.Click -= new System.EventHandler(this.NordabexTextBox_Click);
				this.NordabexTextBox.DoubleClick -= new System.EventHandler(this.NordabexTextBox_DoubleClick);
				this.NordabexTextBox.EnabledChanged -= new System.EventHandler(this.NordabexTextBox_EnabledChanged);
				this.NordabexTextBox.GotFocus -= new System.EventHandler(this.NordabexTextBox_GotFocus);
				this.NordabexTextBox.KeyDown -= new System.Windows.Forms.KeyEventHandler(this.NordabexTextBox_KeyDown);
				this.NordabexTextBox.KeyPress -= new System.Windows.Forms.KeyPressEventHandler(this.NordabexTextBox_KeyPress);
				this.NordabexTextBox.KeyUp -= new System.Windows.Forms.KeyEventHandler(this.NordabexTextBox_KeyUp);
				this.NordabexTextBox.Leave -= new System.EventHandler(this.NordabexTextBox_Leave);
				this.NordabexTextBox.SizeChanged -= new System.EventHandler(this.NordabexTextBox_SizeChanged);
				this.NordabexTextBox.TextChanged -= new System.EventHandler(this.NordabexTextBox_TextChanged);
				this.NordabexTextBox.Validated -= new System.EventHandler(this.NordabexTextBox_Validated);
				this.NordabexTextBox.Validating -= new System.ComponentModel.CancelEventHandler(this.NordabexTextBox_Validating);
				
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
			this.NordabexLabel = new NORDABEX.UMS.FWK.UI.Label.NordabexLabel(this.components);
			this.NordabexTextBox = new NORDABEX.UMS.FWK.UI.TextBox.DecimalTextBox(this.components);
			this.lblMandatory = new NORDABEX.UMS.FWK.UI.Label.NordabexLabel(this.components);
			this.SuspendLayout();
			// 
			// NordabexLabel
			// 
			this.NordabexLabel.AutoSize = true;
			this.NordabexLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.NordabexLabel.Location = new System.Drawing.Point(0, 0);
			this.NordabexLabel.Name = "NordabexLabel";
			this.NordabexLabel.Size = new System.Drawing.Size(50, 16);
			this.NordabexLabel.TabIndex = 0;
			this.NordabexLabel.Text = "NordabexLabel";
			// 
			// NordabexTextBox
			// 
			this.NordabexTextBox.Location = new System.Drawing.Point(0, 16);
			this.NordabexTextBox.Name = "NordabexTextBox";
			this.NordabexTextBox.Size = new System.Drawing.Size(67, 20);
			this.NordabexTextBox.TabIndex = 2;
			this.NordabexTextBox.Text = "";
			// 
			// lblMandatory
			// 
			this.lblMandatory.AutoSize = true;
			this.lblMandatory.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblMandatory.ForeColor = System.Drawing.Color.Red;
			this.lblMandatory.Location = new System.Drawing.Point(50, 0);
			this.lblMandatory.Name = "lblMandatory";
			this.lblMandatory.Size = new System.Drawing.Size(0, 16);
			this.lblMandatory.TabIndex = 1;
			// 
			// NordabexLblTxtGrp
			// 
			this.Controls.Add(this.NordabexTextBox);
			this.Controls.Add(this.NordabexLabel);
			this.Controls.Add(this.lblMandatory);
			IsLabelFromResource = true;
			this.Name = "NordabexLblTxtGrp";
			this.Size = new System.Drawing.Size(67, 36);
			this.ResumeLayout(false);

		}
		#endregion

		#region EventHandling

		/// <summary>
		/// This attribute applies only to LabelSizeChanged, the first declaration after it; the
		/// other events carry no category.
		/// </summary>
		[Category("Action")]

        public event LabelsSizeChangedHandler LabelSizeChanged;
		/// <summary>
		/// Each of these events is invoked with no arguments, so subscribers cannot tell which key
		/// was pressed or which control raised it.
		/// </summary>
		public event TextBoxBindingContextChangedHandler TextBoxBindingContextChanged;
		public event TextBoxCausesValidationChangedHandler TextBoxCausesValidationChanged;
		public event TextBoxClickHandler TextBoxClick;
		public event TextBoxDoubleClickHandler TextBoxDoubleClick;
		public event TextBoxEnabledChangedHandler TextBoxEnabledChanged;
		public event TextBoxGotFocusHandler TextBoxGotFocus;
		public event TextBoxKeyDownHandler TextBoxKeyDown;
		public event TextBoxKeyPressHandler TextBoxKeyPress;
		public event TextBoxKeyUpHandler TextBoxKeyUp;
		public event TextBoxLeaveHandler TextBoxLeave;
		public event TextBoxSizeChangedHandler TextBoxSizeChanged;
		public event TextBoxTextChangedHandler TextBoxTextChanged;
		public event TextBoxValidatedHandler TextBoxValidated;
		public event TextBoxValidatingHandler TextBoxValidating;

		/// <summary>
		/// Raising an event with no subscribers does nothing because of the null check; the method
		/// is virtual so a derived control can act before or instead of notifying hosts.
		/// </summary>
		protected virtual void OnLabelSizeChanged()
		{
			if(LabelSizeChanged != null)
			{
				LabelSizeChanged();
			}
		}

		/// <summary>
		/// Same raise pattern as OnLabelSizeChanged; each OnTextBox method below raises only its
		/// own event.
		/// </summary>
		protected virtual void OnTextBoxBindingContextChanged()
		{
			if(TextBoxBindingContextChanged != null)
			{
				TextBoxBindingContextChanged();
			}
		}

		protected virtual void OnTextBoxCausesValidationChanged()
		{
			if(TextBoxCausesValidationChanged != null)
			{
				TextBoxCausesValidationChanged();
			}
		}

		protected virtual void OnTextBoxClick()
		{
			if(TextBoxClick != null)
			{
				TextBoxClick();
			}
		}

		protected virtual void OnTextBoxDoubleClick()
		{
			if(TextBoxDoubleClick != null)
			{
				TextBoxDoubleClick();
			}
		}

		protected virtual void OnTextBoxEnabledChanged()
		{
			if(TextBoxEnabledChanged != null)
			{
				TextBoxEnabledChanged();
			}
		}

		protected virtual void OnTextBoxGotFocus()
		{
			if(TextBoxGotFocus != null)
			{
				TextBoxGotFocus();
			}
		}

		/// <summary>
		/// Called by NordabexTextBox_KeyDown after the key data has already been dropped.
		/// </summary>
		protected virtual void OnTextBoxKeyDown()
		{
			if(TextBoxKeyDown != null)
			{
				TextBoxKeyDown();
			}
		}

		protected virtual void OnTextBoxKeyPress()
		{
			if(TextBoxKeyPress != null)
			{
				TextBoxKeyPress();
			}
		}

		protected virtual void OnTextBoxKeyUp()
		{
			if(TextBoxKeyUp != null)
			{
				TextBoxKeyUp();
			}
		}

		protected virtual void OnTextBoxLeave()
		{
			if(TextBoxLeave != null)
			{
				TextBoxLeave();
			}
		}

		protected virtual void OnTextBoxSizeChanged()
		{
			if(TextBoxSizeChanged != null)
			{
				TextBoxSizeChanged();
			}
		}

		protected virtual void OnTextBoxTextChanged()
		{
			if(TextBoxTextChanged != null)
			{
				TextBoxTextChanged();
			}
		}

		protected virtual void OnTextBoxValidated()
		{
			if(TextBoxValidated != null)
			{
				TextBoxValidated();
			}
		}

		/// <summary>
		/// Hosts subscribed here are told that validation is running but cannot cancel it.
		/// </summary>
		protected virtual void OnTextBoxValidating()
		{
			if(TextBoxValidating != null)
			{
				TextBoxValidating();
			}
		}
		#endregion
		

		#region LabelEvent
		/// <summary>
		/// The label auto-sizes when its text changes. For example, a width of 50 puts the asterisk
		/// at (50, 0); a longer caption of width 80 moves it to (80, 0). The asterisk is moved
		/// before hosts hear of the resize.
		/// </summary>
		private void NordabexLabel_SizeChanged(object sender, System.EventArgs e)
		{
			// Reposition the mandatory label
			SetMandatoryLabelLocation();
			OnLabelSizeChanged();
		}
		#endregion

		#region TextBoxEvents
		/// <summary>
		/// This handler and those below stand between the inner text box and the host, turning the
		/// box's events into this control's events.
		/// </summary>
		private void NordabexTextBox_BindingContextChanged(object sender, System.EventArgs e)
		{
			// Pass the event along since it doesn't need any special processing
			OnTextBoxBindingContextChanged();
		}

		private void NordabexTextBox_CausesValidationChanged(object sender, System.EventArgs e)
		{
			// Pass the event along since it doesn't need any special processing
			OnTextBoxCausesValidationChanged();
		}

		private void NordabexTextBox_Click(object sender, System.EventArgs e)
		{
			// Pass the event along since it doesn't need any special processing
			OnTextBoxClick();
		}

		private void NordabexTextBox_DoubleClick(object sender, System.EventArgs e)
		{
			// Pass the event along since it doesn't need any special processing
			OnTextBoxDoubleClick();
		}

		/// <summary>
		/// Sets TabStop on the whole group, not only on the inner box, so tab order skips the group
		/// whenever the box is disabled.
		/// </summary>
		private void NordabexTextBox_EnabledChanged(object sender, System.EventArgs e)
		{
			// Process an enable/disable as a tab stop to eliminate the user being able to tab to a disabled field
			if(!this.NordabexTextBox.Enabled)
			{
				this.TabStop = false;
			}
			else
			{
				this.TabStop = true;
			}
			// Pass the event along since we did the special processing
			OnTextBoxEnabledChanged();
		}

		private void NordabexTextBox_GotFocus(object sender, System.EventArgs e)
		{
			// Pass the event along since it doesn't need any special processing
			OnTextBoxGotFocus();
		}

		/// <summary>
		/// KeyEventArgs is not passed on, so a host handler cannot read the key or set Handled to
		/// suppress it.
		/// </summary>
		private void NordabexTextBox_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Pass the event along since it doesn't need any special processing
			OnTextBoxKeyDown();
		}

		/// <summary>
		/// The typed character and Handled flag stay with the inner box; hosts only learn that a
		/// key was pressed.
		/// </summary>
		private void NordabexTextBox_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// Pass the event along since it doesn't need any special processing
			OnTextBoxKeyPress();
		}

		private void NordabexTextBox_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Pass the event along since it doesn't need any special processing
			OnTextBoxKeyUp();
		}

		private void NordabexTextBox_Leave(object sender, System.EventArgs e)
		{
			// Pass the event along since it doesn't need any special processing
			OnTextBoxLeave();
		}

		private void NordabexTextBox_SizeChanged(object sender, System.EventArgs e)
		{
			// Pass the event along since it doesn't need any special processing
			OnTextBoxSizeChanged();
		}

		private void NordabexTextBox_TextChanged(object sender, System.EventArgs e)
		{
			// Pass the event along since it doesn't need any special processing
			OnTextBoxTextChanged();
		}

		private void NordabexTextBox_Validated(object sender, System.EventArgs e)
		{
			// Pass the event along since it doesn't need any special processing
			OnTextBoxValidated();
		}

		/// <summary>
		/// CancelEventArgs is not passed on, so a host handler on TextBoxValidating cannot cancel;
		/// to do that, subscribe to NordabexTextBox.Validating directly.
		/// </summary>
		private void NordabexTextBox_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Pass the event along since it doesn't need any special processing
			OnTextBoxValidating();
		}
		#endregion

		/// <summary>
		/// Performs methods that need to be overridden in a derived class
		/// </summary>
		/// <param name="isEnabled"></param>
		/// <param name="includeGrid"></param>
		public override void EnableControl(bool isEnabled, bool includeGrid)
		{
			// includeGrid is ignored. Changing Enabled raises the box's EnabledChanged event,
			// which runs NordabexTextBox_EnabledChanged, so TabStop updates and
			// TextBoxEnabledChanged fires as a side effect.
			this.NordabexTextBox.Enabled = isEnabled;
		}

		#region TextBoxProperties
		#region TextBoxProperties

		/// <summary>
		/// The getter reports the inner box's color; the setter body is empty.
		/// </summary>
		public System.Drawing.Color TextBoxBackColor
		{
			get
			{
				return this.NordabexTextBox.BackColor;
			}
			set
			{
				
			}
		}

		/// <summary>
		/// Hidden from the property grid, so it can be set only from code at run time.
		/// </summary>
		[Browsable(false)]
		public System.Windows.Forms.BindingContext TextBoxBindingContext
		{
			get
			{
				return this.NordabexTextBox.BindingContext;
			}
			set
			{
				this.NordabexTextBox.BindingContext = value;
			}
		}

		/// <summary>
		/// Passes through to the inner box; marked Browsable(true) so it shows in the property
		/// grid.
		/// </summary>
		[Browsable(true)]
		public System.Windows.Forms.CharacterCasing TextBoxCharacterCasing
		{
			get
			{
				return this.NordabexTextBox.CharacterCasing;
			}
			set
			{
				this.NordabexTextBox.CharacterCasing = value;
			}
		}

		public bool TextBoxCausesValidation
		{
			get
			{
				return this.NordabexTextBox.CausesValidation;
			}
			set
			{
				this.NordabexTextBox.CausesValidation = value;
			}
		}

		/// <summary>
		/// Read-only: hosts bind the inner box by adding Binding objects to this collection rather
		/// than replacing it.
		/// </summary>
		[Browsable(false)]
		public System.Windows.Forms.ControlBindingsCollection TextBoxDataBindings
		{
			get
			{
				return this.NordabexTextBox.DataBindings;
			}
		}

		/// <summary>
		/// Setting this has the same effects as EnableControl, including the TabStop change made
		/// through the EnabledChanged handler.
		/// </summary>
		public bool TextBoxEnabled
		{
			get
			{
				return this.NordabexTextBox.Enabled;
			}
			set
			{
				this.NordabexTextBox.Enabled = value;
			}
		}

		public bool TextBoxReadOnly
		{
			get
			{
				return this.NordabexTextBox.ReadOnly;
			}
			set
			{
				this.NordabexTextBox.ReadOnly = value;
			}
		}

		public System.Drawing.Color TextBoxForeColor
		{
			get
			{
				return this.NordabexTextBox.ForeColor;
			}
			set
			{
				this.NordabexTextBox.ForeColor = value;
			}
		}

		public int TextBoxMaxLength
		{
			get
			{
				return this.NordabexTextBox.MaxLength;
			}
			set
			{
				this.NordabexTextBox.MaxLength = value;
			}
		}

		public bool TextBoxMultiline
		{
			get
			{
				return this.NordabexTextBox.Multiline;
			}
			set
			{
				this.NordabexTextBox.Multiline = value;
			}
		}

		public char TextBoxPasswordChar
		{
			get
			{
				return this.NordabexTextBox.PasswordChar;
			}
			set
			{
				this.NordabexTextBox.PasswordChar = value;
			}
		}

		public int TextBoxTabIndex
		{
			get
			{
				return this.NordabexTextBox.TabIndex;
			}
			set
			{
				this.NordabexTextBox.TabIndex = value;
			}
		}

		/// <summary>
		/// Bindable marks this as a data-binding target; reads and writes go straight to the inner
		/// box's Text.
		/// </summary>
		[Bindable(true)]
		public string TextBoxText
		{
			get
			{
				return this.NordabexTextBox.Text;
			}
			set
			{
				this.NordabexTextBox.Text = value;
			}
		}

		/// <summary>
		/// Changes only the inner box's width, not this control's own Size.
		/// </summary>
		public int TextBoxWidth
		{
			get
			{
				return this.NordabexTextBox.Width;
			}
			set
			{
				this.NordabexTextBox.Width = value;
			}
		}

		/// <summary>
		/// Changes only the inner box's height; whether it is written by the designer depends on
		/// ShouldSerializeTextBoxHeight.
		/// </summary>
		public int TextBoxHeight
		{
			get
			{
				return this.NordabexTextBox.Height;
			}
			set
			{
				this.NordabexTextBox.Height = value;
			}
		}

		public int LabelTabIndex
		{
			get
			{
				return this.NordabexLabel.TabIndex;
			}
			set
			{
				this.NordabexLabel.TabIndex = value;
			}
		}

		public string LabelText
		{
			get
			{
				return this.NordabexLabel.Text;
			}
			set
			{
				this.NordabexLabel.Text = value;
			}
		}

		/// <summary>
		/// Assigning a width has a lasting effect only if the label's AutoSize is turned off;
		/// ShouldSerializeLabelWidth uses the same AutoSize test.
		/// </summary>
		public int LabelWidth
		{
			get
			{
				return this.NordabexLabel.Width;
			}
			set
			{
				this.NordabexLabel.Width = value;
			}
		}
		public bool IsRequired
		{
			get
			{
				return this.isRequired;
			}
			set
			{
				this.isRequired = value; 
			}
		}

		public System.Windows.Forms.HorizontalAlignment TextBoxTextAlign
		{
			get
			{
				return this.NordabexTextBox.TextAlign;
			}
			set
			{
				this.NordabexTextBox.TextAlign = value;
			}
		}
		#endregion

		/// <summary>
		/// RefreshProperties.All makes the property grid requery every property after this one
		/// changes, since the inner box's mandatory state changes with it.
		/// </summary>
		[System.ComponentModel.Category("Mandatory")]
		[RefreshProperties(RefreshProperties.All)]
		public bool IsMandatory
		{
			get
			{
				return this.ismandatory;
			}
			// Updates the asterisk text and color, passes the flag to the inner box, and only then
			// positions the asterisk. When switched off, the text becomes empty and the location
			// is left as it was, because SetMandatoryLabelLocation moves it only while mandatory.
			set
			{
				this.ismandatory = value;
				if(this.ismandatory)
				{
					this.lblMandatory.Text = "*";
					this.lblMandatory.ForeColor = Color.Red;
					this.NordabexTextBox.IsMandatory = true;
				}
				else
				{
					this.lblMandatory.Text = "";
					this.lblMandatory.ForeColor = System.Windows.Forms.Control.DefaultForeColor;
					this.NordabexTextBox.IsMandatory = false;
				}
				SetMandatoryLabelLocation();
			}
		}

		/// <summary>
		/// Stored on the inner box; this control does no range checking of its own.
		/// </summary>
		[System.ComponentModel.Category("Validation")]
		[RefreshProperties(RefreshProperties.All)]
		public decimal MinimumValue
		{
			get
			{
				return NordabexTextBox.MinimumValue;
			}
			set
			{
				NordabexTextBox.MinimumValue = value;
			}
		}

		[System.ComponentModel.Category("Validation")]
		[RefreshProperties(RefreshProperties.All)]
		public decimal MaximumValue
		{
			get
			{
				return NordabexTextBox.MaximumValue;
			}
			set
			{
				NordabexTextBox.MaximumValue = value;
			}
		}

		/// <summary>
		/// Typed as byte, so values run from 0 to 255; the inner box holds the value.
		/// </summary>
		[System.ComponentModel.Category("Validation")]
		[RefreshProperties(RefreshProperties.All)]
		public byte Precision
		{
			get
			{
				return NordabexTextBox.Precision;
			}
			set
			{
				NordabexTextBox.Precision = value;
			}
		}

		/// <summary>
		/// Held by the inner box alongside Precision; this control adds no check between the two.
		/// </summary>
		[System.ComponentModel.Category("Validation")]
		[RefreshProperties(RefreshProperties.All)]
		public byte Scale
		{
			get
			{
				return NordabexTextBox.Scale;
			}
			set
			{
				NordabexTextBox.Scale = value;
			}
		}

		[System.ComponentModel.Category("Validation")]
		[RefreshProperties(RefreshProperties.All)]
		public bool AllowNegative
		{
			get
			{
				return NordabexTextBox.AllowNegative;
			}
			set
			{
				NordabexTextBox.AllowNegative = value;
			}
		}

		/// <summary>
		/// Passed through unchanged to the inner box's compareValidation flag.
		/// </summary>
		[System.ComponentModel.Category("Validation")]
		[RefreshProperties(RefreshProperties.All)]
		public bool compareValidation
		{
			get
			{
				return NordabexTextBox.compareValidation;
			}
			set
			{
				NordabexTextBox.compareValidation = value;
			}
		}

		/// <summary>
		/// With DefaultValue None, the designer writes Operator only when it is set to something
		/// else, and Reset in the property grid restores None.
		/// </summary>
		[System.ComponentModel.Category("ValidationCompare")]
		[System.ComponentModel.DefaultValue(ValidationCompareOperator.None)]
		public ValidationCompareOperator Operator
		{
			get
			{
				return NordabexTextBox.Operator;
			}
			set
			{
				NordabexTextBox.Operator = value;
			}
		}

		/// <summary>
		/// Any UserControl can be assigned here; the reference is stored on the inner box.
		/// </summary>
		[System.ComponentModel.Category("ValidationCompare")]
		[RefreshProperties(RefreshProperties.All)]
		public System.Windows.Forms.UserControl ControlToCompare
		{
			get
			{
				return NordabexTextBox.ControlToCompare;
			}
			set
			{
				NordabexTextBox.ControlToCompare = value;
			}
		}

		[System.ComponentModel.Category("ValidationCompare")]
		[RefreshProperties(RefreshProperties.All)]
		public string ValueToCompare
		{
			get
			{
				return NordabexTextBox.ValueToCompare;
			}
			set
			{
				NordabexTextBox.ValueToCompare = value;
			}
		}

		/// <summary>
		/// Hidden from the property grid; with DefaultValue(true), the designer writes it only when
		/// it has been set to false.
		/// </summary>
		[Category("Behavior"), Browsable(false), DefaultValue(true)]
		public bool ProcessEnterAsTab
		{
			get
			{
				return NordabexTextBox.ProcessEnterAsTab;
			}
			set
			{
				NordabexTextBox.ProcessEnterAsTab = value;
			}
		}
		#endregion

		/// <summary>
		/// Allows derived classes to control the setting of styles in this
		/// control.
		/// </summary>
		/// <param name="style">The style to modify.</param>
		/// <param name="value">The new value for the style.</param>
		protected override void
			SetRuntimeStyles(System.Windows.Forms.ControlStyles style, bool value)
		{
			// Applies the style to this composite control itself, not to the inner label or text
			// box.
			this.SetStyle(style, value);
		}

		/// <summary>
		/// Sets the location of the mandatory label
		/// </summary>
		private void SetMandatoryLabelLocation()
		{
			// The x offset equals the caption's current width, so the asterisk sits directly after
			// the caption on the same row.
			if(this.ismandatory)
			{
				this.lblMandatory.Location = new System.Drawing.Point(this.NordabexLabel.Width, 0);
			}
		}

		#region Overriden Virtual Properties and Methods
		/// <summary>
		/// Property is overridden here so we can change the UI values and also set the property
		/// for the derived classes
		/// </summary>
		[DefaultValue(true)]
		public override bool IsLabelFromResource
		{
			get
			{
				return base.IsLabelFromResource;
			}
			set
			{
				base.IsLabelFromResource = value;
			}
		}

		/// <summary>
		/// Reference height that ShouldSerializeTextBoxHeight compares the current height against.
		/// </summary>
		[System.ComponentModel.Description("The default height of the text box")]
		protected int DefaultTextBoxHeight { get; set; }

		/// <summary>
		/// Virtual, so a derived control can declare a different default width for
		/// ShouldSerializeTextBoxWidth to compare against.
		/// </summary>
		[System.ComponentModel.Description("The default width of the text box")]
		protected virtual int DefaultTextBoxWidth { get; set; }
		#endregion

		#region VisualStudio Design Properties Controls
		/// <summary>
		/// While AutoSize is on, the width comes from the text and is not stored; once AutoSize is
		/// off, the width is written.
		/// </summary>
		protected virtual bool ShouldSerializeLabelWidth()
		{
			return !this.NordabexLabel.AutoSize;
		}

		/// <summary>
		/// A single-line box gets its height from its font, so the height is only written when
		/// the box is multiline and differs from the default.
		/// </summary>
		protected virtual bool ShouldSerializeTextBoxHeight()
		{
			// For example, a multiline box 60 high with a default of 20 is written; a single-line
			// box of any height is not.
			return this.TextBoxMultiline && TextBoxHeight != DefaultTextBoxHeight;
		}

		/// <summary>
		/// Always false, so the designer never writes the box's fore color.
		/// </summary>
		protected virtual bool ShouldSerializeTextBoxForeColor()
		{
			return false;
		}

		/// <summary>
		/// Always false, so the designer never writes the background color either; together with
		/// the empty setter, this color is never stored.
		/// </summary>
		protected virtual bool ShouldSerializeTextBoxBackColor()
		{
			return false;
		}

		protected virtual bool ShouldSerializeTextBoxWidth()
		{
			// For example, an undocked box of width 120 is written, while width 67 is not; a box
			// docked to the bottom is never written, whatever its width.
			return NordabexTextBox.Dock != DockStyle.Bottom && TextBoxWidth != DefaultTextBoxWidth;
		}

		protected virtual bool ShouldSerializeTextBoxTextAlign()
		{
			// The inner box decides whether its text alignment differs enough to be written.
			return NordabexTextBox.SerializeTextAlign;
		}

		protected virtual bool SerializeMinimumValue()
		{
			// Returns the inner box's SerializeMinimumValue flag unchanged.
			return NordabexTextBox.SerializeMinimumValue;
		}

		protected virtual bool ShouldSerializeMaximumValue()
		{
			// The inner box's SerializeMaximumValue flag decides whether MaximumValue is written.
			return NordabexTextBox.SerializeMaximumValue;
		}

		#endregion
	}

}
