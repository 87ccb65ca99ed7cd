using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using NLog;
using NORDABEX.UMS.Shared.Models;

namespace NORDABEX.UMS.FWK.UI.NordabexBtnGrp
{
	/// <summary>
	/// summary description for NordabexLblTxtGrp
	/// </summary>
	public class NordabexLblTxtGrp : NordabexUserControl, ILabelText
	{
		#region Constructor / Destructor

		/// <summary> 
		/// Creates the control and wires up the events of its child controls.
		/// </summary>
		public NordabexLblTxtGrp() : base()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			// Moving the asterisk whenever the caption resizes keeps it just right of the caption
			// text, because the caption is AutoSize and its width follows the text and font.
			NordabexLabel.SizeChanged += new EventHandler(NordabexLabel_SizeChanged);

			// NordabexTextBox events
			this.NordabexTextBox.BindingContextChanged += new EventHandler(NordabexTextBox_BindingContextChanged);
			// Each textbox event is re-raised as a parameterless event of this group, so
			// subscribers learn that the event happened but never receive the sender or the event
			// arguments.
			this.NordabexTextBox.CausesValidationChanged += new EventHandler(NordabexTextBox_CausesValidationChanged);
			this.NordabexTextBox.Click += new EventHandler(NordabexTextBox_Click);
			this.NordabexTextBox.DoubleClick += new EventHandler(NordabexTextBox_DoubleClick);
			this.NordabexTextBox.EnabledChanged += new EventHandler(NordabexTextBox_EnabledChanged);
			this.NordabexTextBox.GotFocus += new EventHandler(NordabexTextBox_GotFocus);
			// The KeyEventArgs is not passed on, so a subscriber to TextBoxKeyDown cannot read the
			// key or mark it handled.
			this.NordabexTextBox.KeyDown += new KeyEventHandler(NordabexTextBox_KeyDown);
			this.NordabexTextBox.KeyPress += new KeyPressEventHandler(NordabexTextBox_KeyPress);
			this.NordabexTextBox.KeyUp += new KeyEventHandler(NordabexTextBox_KeyUp);
			this.NordabexTextBox.Leave += new EventHandler(NordabexTextBox_Leave);
			this.NordabexTextBox.SizeChanged += new EventHandler(NordabexTextBox_SizeChanged);
			this.NordabexTextBox.TextChanged += new EventHandler(NordabexTextBox_TextChanged);
			this.NordabexTextBox.Validated += new EventHandler(NordabexTextBox_Validated);
			// Validating is forwarded without its CancelEventArgs, so a TextBoxValidating
			// subscriber has no way to cancel validation and keep focus in the box.
			this.NordabexTextBox.Validating += new CancelEventHandler(NordabexTextBox_Validating);
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// The children were created with the designer container, so disposing that container
			// also disposes the caption, the textbox and the asterisk label.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			// The base Dispose still runs when disposing is false, so finalizer-time cleanup in
			// the base class is not skipped.
			base.Dispose( disposing );
		}
		#endregion

		#region Component Designer

		/// <summary>
		/// This field is public, so callers can reach the textbox directly and skip the formatting
		/// and MaxLength rules that the wrapper properties apply.
		/// </summary>
		public NORDABEX.UMS.FWK.UI.TextBox.NordabexTextBox NordabexTextBox;
		private NORDABEX.UMS.FWK.UI.Label.NordabexLabel NordabexLabel;
		private System.ComponentModel.IContainer components;
		private NORDABEX.UMS.FWK.UI.Label.NordabexLabel lblMandatory;
		/// <summary>
		/// ismandatory drives the red asterisk; isRequired below is only stored and changes nothing
		/// on screen.
		/// </summary>
		private bool ismandatory;
		private bool isRequired;
		private string strParentName = string.Empty;

		/// <summary>
		/// Layout is fixed: caption at (0,0), asterisk at (50,0) just right of a 50-pixel caption,
		/// textbox at (0,16) below the 16-pixel caption row, giving a 67 x 36 group.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            this.NordabexLabel = new NORDABEX.UMS.FWK.UI.Label.NordabexLabel(this.components);
            this.NordabexTextBox = new NORDABEX.UMS.FWK.UI.TextBox.NordabexTextBox(this.components);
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
            this.NordabexTextBox.MouseEnter += new System.EventHandler(this.NordabexTextBox_MouseEnter);
            this.NordabexTextBox.MouseLeave += new System.EventHandler(this.NordabexTextBox_MouseLeave);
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
            this.IsLabelFromResource = true;
            this.Name = "NordabexLblTxtGrp";
            this.Size = new System.Drawing.Size(67, 36);
            this.ResumeLayout(false);

		}
		#endregion

		#region Private/Protected stubs to set methods


        /// <summary>
        /// Gets/Sets the value on the class attribute, ismandatory and sets the text to an asterisk if the
        /// attribute is true,otherwise sets the text to empty string.Also sets the font color to red.
        /// </summary>
        /// <param name="value">value of type bool</param>
        ///	<pre>
        ///		value != null;
        ///	</pre>
        ///	<post>
        ///		ismandatory == value;
        ///		lblMandatory.text == (value.equals("true")) ? "*" : "";
        ///		lblMandatory.ForeColor == Color.Red;
        /// </post>
        [BrowsableAttribute(true), CategoryAttribute("Mandatory"), RefreshProperties(RefreshProperties.All)]
        public bool IsMandatory
        {
            get
            {
                return ismandatory;
            }

            set
            {
                // The field is stored before the label is moved, because SetMandatoryLabelLocation
                // reads ismandatory and does nothing while it is false.
                ismandatory = value;

                if (ismandatory)
                {
                    lblMandatory.Text = "*";
                    lblMandatory.ForeColor = Color.Red;
                }
                else
                {
                    lblMandatory.Text = "";
                    // When not mandatory the asterisk text is emptied rather than hidden, so the
                    // AutoSize label shrinks and takes no space.
                    lblMandatory.ForeColor = Control.DefaultForeColor;
                }

                // Repositioning here covers a caption whose width changed while the asterisk was
                // off, since SetMandatoryLabelLocation ignores resizes in that state.
                SetMandatoryLabelLocation();
            }
        }

        [BrowsableAttribute(false)]
        public string ParentName
        {
            get
            {
                return strParentName;
            }
        }

        /// <summary>
        /// Sets the ValueType of the NordabexTextbox property to the contents of the enum.
        /// </summary>
        /// <remarks>
        /// If the user selects the enum ValueType.Decimal or ValueType.Currency then
        /// the MaxLength of the textbox is set to (Precision + 1).
        /// </remarks>
        /// <param name="value">Holds the enumerator</param>
        ///	<pre>
        ///		value != null;
        ///	</pre>
        ///	<post>
        ///		NordabexTextBox.ValueType == value;
        /// </post>
        [CategoryAttribute("Validation"),RefreshProperties(RefreshProperties.All),DefaultValueAttribute(DataType.String)]
        public DataType ValueType
        {
            get
            {
                return this.NordabexTextBox.ValueType;
            }

            set
            {
                // The ValueType is passed to the textbox first; for Decimal and Currency the
                // MaxLength is then tied to the precision.
                this.NordabexTextBox.ValueType = value;

                if (value == DataType.Decimal || value == DataType.Currency)
                {

                    // For a decimal value MaxLength is Precision + 1, leaving one character for
                    // the decimal separator; with a Precision of 10 the box takes 11 characters.
                    if (this.NordabexTextBox.MaxLength != this.NordabexTextBox.Precision + 1)
                    {
                        // MaxLength is only worked out here from the Precision at that moment; if
                        // Precision is set later, MaxLength is not recalculated.
                        this.NordabexTextBox.MaxLength = this.NordabexTextBox.Precision + 1;
                    }
                }
            }
        }

        [BrowsableAttribute(false), CategoryAttribute("Behavior"), DefaultValueAttribute(true)]
        public bool ProcessEnterAsTab
        {
            set
            {
                NordabexTextBox.ProcessEnterAsTab = value;
            }

            get
            {
                return NordabexTextBox.ProcessEnterAsTab;
            }
        }

        /// <summary>
        /// SetRuntimeStyle method Invokes the base class method to allow the usage of the control Styles at
        /// Runtime.
        /// </summary>
        /// <param name="style">ControlStyle</param>
        /// <param name="value">bool </param>
        protected override void SetRuntimeStyles(ControlStyles style, bool value)
        {
            // This calls the protected SetStyle on the group, so style changes reach the group
            // only and not its child controls.
            this.SetStyle(style, value);
        }

        #endregion

        #region Protected virtual methods

		[Category("Action")]
		public event LabelsSizeChangedHandler LabelSizeChanged;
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
		protected virtual void OnLabelSizeChanged()
		{
			// Every OnXxx method checks for subscribers first, because raising an event with no
			// handlers would throw NullReferenceException.
			if (LabelSizeChanged != null)
			{
				LabelSizeChanged();
			}
		}

        /// <summary>
        /// Protected virtual NordabexTextBoxBindingContextChanged event
        /// </summary>
        ///	<pre>
        ///		None
        /// </pre>
        ///	<post>
        ///		None
        /// </post>
        protected virtual void OnTextBoxBindingContextChanged()
        {
            if (TextBoxBindingContextChanged != null)
              {
                TextBoxBindingContextChanged();
            }
        }

        /// <summary>
        /// Protected virtual NordabexTextBoxCausesValidationChanged event
        /// </summary>
        ///	<pre>
        ///		None
        /// </pre>
        ///	<post>
        ///		None
        /// </post>
        protected virtual void OnTextBoxCausesValidationChanged()
        {
            if (TextBoxCausesValidationChanged != null)
            {
                TextBoxCausesValidationChanged();
            }
        }

        /// <summary>
        /// Protected virtual NordabexTextBoxClick event
        /// </summary>
        ///	<pre>
        ///		None
        /// </pre>
        ///	<post>
        ///		None
        /// </post>
        protected virtual void OnTextBoxClick()
        {
            if (TextBoxClick != null)
            {
                TextBoxClick();
            }
        }

        /// <summary>
        /// Protected virtual NordabexTextBoxDoubleClick event
        /// </summary>
        ///	<pre>
        ///		None
        /// </pre>
        ///	<post>
        ///		None
        /// </post>
        protected virtual void OnTextBoxDoubleClick()
        {
            if (TextBoxDoubleClick != null)
            {
                TextBoxDoubleClick();
            }
        }

        /// <summary>
        /// Protected virtual NordabexTextBoxEnabledChanged event
        /// </summary>
        ///	<pre>
        ///		None
        /// </pre>
        ///	<post>
        ///		None
        /// </post>
        protected virtual void OnTextBoxEnabledChanged()
        {
            if (TextBoxEnabledChanged != null)
            {
                TextBoxEnabledChanged();
            }
        }

        /// <summary>
        /// Protected virtual NordabexTextBoxGotFocus event
        /// </summary>
        ///	<pre>
        ///		None
        /// </pre>
        ///	<post>
        ///		None
        /// </post>
        protected virtual void OnTextBoxGotFocus()
        {
            if (TextBoxGotFocus != null)
            {
                TextBoxGotFocus();
            }
        }

        /// <summary>
        /// Protected virtual NordabexTextBoxKeyDown event
        /// </summary>
        ///	<pre>
        ///		None
        /// </pre>
        ///	<post>
        ///		None
        /// </post>
        protected virtual void OnTextBoxKeyDown()
        {
            if (TextBoxKeyDown != null)
            {
                TextBoxKeyDown();
            }
        }

        /// <summary>
        /// Protected virtual NordabexTextBoxKeyPress event
        /// </summary>
        ///	<pre>
        ///		None
        /// </pre>
        ///	<post>
        ///		None
        /// </post>
        protected virtual void OnTextBoxKeyPress()
        {
            if (TextBoxKeyPress != null)
            {
                TextBoxKeyPress();
            }
        }

        /// <summary>
        /// Protected virtual NordabexTextBoxKeyUp event
        /// </summary>
        ///	<pre>
        ///		None
        /// </pre>
        ///	<post>
        ///		None
        /// </post>
        protected virtual void OnTextBoxKeyUp()
        {
            if (TextBoxKeyUp != null)
            {
                TextBoxKeyUp();
            }
        }

        /// <summary>
        /// Protected virtual NordabexTextBoxLeave event
        /// </summary>
        ///	<pre>
        ///		None
        /// </pre>
        ///	<post>
        ///		None
        /// </post>
        protected virtual void OnTextBoxLeave()
        {
            if (TextBoxLeave != null)
            {
                TextBoxLeave();
            }
        }

        /// <summary>
        /// Protected virtual NordabexTextBoxSizeChanged event
        /// </summary>
        ///	<pre>
        ///		None
        /// </pre>
        ///	<post>
        ///		None
        /// </post>
        protected virtual void OnTextBoxSizeChanged()
        {
            if (TextBoxSizeChanged != null)
            {
                TextBoxSizeChanged();
            }
        }

        /// <summary>
        /// Protected virtual NordabexTextBoxTextChanged event
        /// </summary>
        ///	<pre>
        ///		None
        /// </pre>
        ///	<post>
        ///		None
        /// </post>
        protected virtual void OnTextBoxTextChanged()
        {
            if (TextBoxTextChanged != null)
            {
                TextBoxTextChanged();
            }
        }

        /// <summary>
        /// Protected virtual NordabexTextBoxValidated event
        /// </summary>
        ///	<pre>
        ///		None
        /// </pre>
        ///	<post>
        ///		None
        /// </post>
        protected virtual void OnTextBoxValidated()
        {
            if (TextBoxValidated != null)
            {
                TextBoxValidated();
            }
        }

        /// <summary>
        /// Protected virtual NordabexTextBoxValidating event
        /// </summary>
        ///	<pre>
        ///		None
        /// </pre>
        ///	<post>
        ///		None
        /// </post>
        protected virtual void OnTextBoxValidating()
        {
            if (TextBoxValidating != null)
            {
                TextBoxValidating();
            }
        }

		#endregion

		#region Event handlers

		/// <summary>
		/// method for NordabexLabel SizeChange
		/// </summary>
		/// <param name="sender">object</param>
		/// <param name="e">a EventArgs that contains the event data.</param>
		///	<pre>
		///		param != null;
		/// </pre>
		///	<post>
		///		None
		/// </post>
		private void NordabexLabel_SizeChanged(object sender, System.EventArgs e)
		{
			SetMandatoryLabelLocation();
			OnLabelSizeChanged();
		}

        /// <summary>
        /// Method for NordabexTextbox BindingContextChanged
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">a EventArgs that contains the event data.</param>
        ///	<pre>
        ///		param != null;
        /// </pre>
        ///	<post>
        ///		None
        /// </post>
        private void NordabexTextBox_BindingContextChanged(object sender, System.EventArgs e)
        {
            OnTextBoxBindingContextChanged();
        }

        /// <summary>
        /// Method for NordabexTextbox CausesValidationChanged
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">a EventArgs that contains the event data.</param>
        ///	<pre>
        ///		param != null;
        /// </pre>
        ///	<post>
        ///		None
        /// </post>
        private void NordabexTextBox_CausesValidationChanged(object sender, System.EventArgs e)
        {
            OnTextBoxCausesValidationChanged();
        }

        /// <summary>
        /// Method for NordabexTextbox Click
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">a EventArgs that contains the event data.</param>
        ///	<pre>
        ///		param != null;
        /// </pre>
        ///	<post>
        ///		None
        /// </post>
        private void NordabexTextBox_Click(object sender, System.EventArgs e)
        {
            OnTextBoxClick();
        }

        /// <summary>
        /// Method for NordabexTextbox DoubleClick
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">a EventArgs that contains the event data.</param>
        ///	<pre>
        ///		param != null;
        /// </pre>
        ///	<post>
        ///		None
        /// </post>
        private void NordabexTextBox_DoubleClick(object sender, System.EventArgs e)
        {
            OnTextBoxDoubleClick();
        }

        /// <summary>
        /// Method for NordabexTextbox EnabledChanged
        /// </summary>
        /// <remarks>
        /// The tab behaviour of both the textbox and this group follows the enabled state of the textbox.
        /// </remarks>
        /// <param name="sender">object</param>
        /// <param name="e">a EventArgs that contains the event data.</param>
        ///	<pre>
        ///		param != null;
        /// </pre>
        ///	<post>
        ///		None
        /// </post>
        private void NordabexTextBox_EnabledChanged(object sender, System.EventArgs e)
        {
            // A disabled textbox is also taken out of the tab order, both the box and the whole
            // group, so Tab skips a field that cannot be edited.
            NordabexTextBox.TabStop = NordabexTextBox.Enabled;
			this.TabStop = NordabexTextBox.Enabled;
            // The tab stops are updated before forwarding, so subscribers already see the group's
            // new TabStop.
            OnTextBoxEnabledChanged();
        }


        /// <summary>
        /// Method for NordabexTextbox GotFocus
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">a EventArgs that contains the event data.</param>
        ///	<pre>
        ///		param != null;
        /// </pre>
        ///	<post>
        ///		None
        /// </post>
        private void NordabexTextBox_GotFocus(object sender, System.EventArgs e)
        {
            OnTextBoxGotFocus();
        }

        /// <summary>
        /// Method for NordabexTextbox KeyDown
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">a KeyEventArgs that contains the event data.</param>
        ///	<pre>
        ///		param != null;
        /// </pre>
        ///	<post>
        ///		None
        /// </post>
        private void NordabexTextBox_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            OnTextBoxKeyDown();
        }

        /// <summary>
        /// Method for NordabexTextbox KeyPress
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">a KeyPressEventArgs that contains the event data.</param>
        ///	<pre>
        ///		param != null;
        /// </pre>
        ///	<post>
        ///		None
        /// </post>
        private void NordabexTextBox_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            OnTextBoxKeyPress();
        }

        /// <summary>
        /// Method for NordabexTextbox KeyUp
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">a KeyEventArgs that contains the event data.</param>
        ///	<pre>
        ///		param != null;
        /// </pre>
        ///	<post>
        ///		None
        /// </post>
        private void NordabexTextBox_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            OnTextBoxKeyUp();
        }

        /// <summary>
        /// Method for NordabexTextbox Leave
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">a EventArgs that contains the event data.</param>
        ///	<pre>
        ///		param != null;
        /// </pre>
        ///	<post>
        ///		None
        /// </post>
        private void NordabexTextBox_Leave(object sender, System.EventArgs e)
        {
            OnTextBoxLeave();
        }

        /// <summary>
        /// Method for NordabexTextbox SizeChanged
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">a EventArgs that contains the event data.</param>
        ///	<pre>
        ///		param != null;
        /// </pre>
        ///	<post>
        ///		None
        /// </post>
        private void NordabexTextBox_SizeChanged(object sender, System.EventArgs e)
        {
            OnTextBoxSizeChanged();
        }

        /// <summary>
        /// Method for NordabexTextbox TextChanged
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">a EventArgs that contains the event data.</param>
        ///	<pre>
        ///		param != null;
        /// </pre>
        ///	<post>
        ///		None
        /// </post>
        private void NordabexTextBox_TextChanged(object sender, System.EventArgs e)
        {
            OnTextBoxTextChanged();
        }

        /// <summary>
        /// Method for NordabexTextbox Validated
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">a EventArgs that contains the event data.</param>
        ///	<pre>
        ///		param != null;
        /// </pre>
        ///	<post>
        ///		None
        /// </post>
        private void NordabexTextBox_Validated(object sender, System.EventArgs e)
        {
            OnTextBoxValidated();
        }

        /// <summary>
        /// Method for NordabexTextbox Validating
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">a CancelEventArgs that contains the event data.</param>
        ///	<pre>
        ///		param != null;
        /// </pre>
        ///	<post>
        ///		None
        /// </post>
        private void NordabexTextBox_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            OnTextBoxValidating();
        }

        /// <summary>
        /// Method for NordabexTextbox MouseEnter
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">a EventArgs that contains the event data.</param>
        ///	<pre>
        ///		param != null;
        /// </pre>
        ///	<post>
        ///		None
        /// </post>
        private void NordabexTextBox_MouseEnter(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// Method for NordabexTextbox MouseLeave
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">a EventArgs that contains the event data.</param>
        ///	<pre>
        ///		param != null;
        /// </pre>
        ///	<post>
        ///		None
        /// </post>
        private void NordabexTextBox_MouseLeave(object sender, System.EventArgs e)
        {
        }
		#endregion

		#region Object's single function property accessor stub



		#region Initialization of specific attributes and properties of all child controls

		/// <summary>
		/// Gets/Sets the value of the public property, Precision of NordabexTextBox
		/// </summary>
		/// <param name="value">value of type byte</param>
		///	<pre>
		///		value != null;
		///	</pre>
		///	<post>
		///		Precision == value;
		/// </post>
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
        /// Gets/Sets the value of the public property, Scale of NordabexTextBox
        /// </summary>
        /// <param name="value">value of type byte</param>
        ///	<pre>
        ///		value != null;
        ///	</pre>
        ///	<post>
        ///		Scale == value;
        /// </post>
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

        /// <summary>
        /// Gets the value of the public property, BackColor of the textbox
        /// </summary>
        /// <remarks>
        /// Assigning a value has no effect.
        /// </remarks>
        /// <param name="value">Holds the color object</param>
        public Color TextBoxBackColor
        {
            // Only the getter reads the textbox colour; the empty setter throws the value away, so
            // the colour cannot be changed through this property.
            get
            {
                return NordabexTextBox.BackColor;
            }

            set
            {

            }
        }

        /// <summary>
        ///  Gets/Sets the value of the public property, CurrencyDecimalDigits of NordabexTextBox
        /// </summary>
        /// <param name="value">Holds the number of decimal digits</param>
        ///	<pre>
        ///		value != null;
        ///	</pre>
        ///	<post>
        ///		CurrencyDecimalDigits == value;
        /// </post>
        public int CurrencyDecimalDigits
        {
            get
            {
                return NordabexTextBox.CurrencyDecimalDigits;
            }

            set
            {
                NordabexTextBox.CurrencyDecimalDigits = value;
            }
        }

        /// <summary>
        /// Gets/Sets the value on the class attribute, BindingContext and sets
        /// this value to the public property, BindingContext of the NordabexTextBox
        /// </summary>
        /// <param name="value">value of type BindingContext</param>
        ///	<pre>
        ///		value != null;
        ///	</pre>
        ///	<post>
        ///		TextBoxBindingContext == value;
        /// </post>
        [BrowsableAttribute(false)]
        public BindingContext TextBoxBindingContext
        {
            get
            {
                return NordabexTextBox.BindingContext;
            }

            set
            {
                NordabexTextBox.BindingContext = value;
            }
        }

        /// <summary>
        /// Gets/Sets the value on the class attribute, CharacterCasing and sets
        /// this value to the public property, CharacterCasing of the NordabexTextBox
        /// </summary>
        /// <param name="value">value of type CharacterCasing</param>
        ///	<pre>
        ///		value != null;
        ///	</pre>
        ///	<post>
        ///		CharacterCasing == value;
        /// </post>
        [BrowsableAttribute(true)]
        public System.Windows.Forms.CharacterCasing TextBoxCharacterCasing
        {
            get
            {
                return NordabexTextBox.CharacterCasing;
            }

            set
            {
                NordabexTextBox.CharacterCasing = value;
            }
        }

        /// <summary>
        /// Gets/Sets the value on the class attribute, CausesValidation and sets
        /// this value to the public property, CausesValidation of the NordabexTextBox
        /// </summary>
        /// <param name="value">value of type bool</param>
        ///	<pre>
        ///		value != null;
        ///	</pre>
        ///	<post>
        ///		CausesValidation == value;
        /// </post>
        public bool TextBoxCausesValidation
        {
            get
            {
                return NordabexTextBox.CausesValidation;
            }

            set
            {
                NordabexTextBox.CausesValidation = value;
            }
        }

        /// <summary>
        /// Gets the value of the public property, DataBindings of the textbox
        /// </summary>
        [BrowsableAttribute(false)]
        public ControlBindingsCollection TextBoxDataBindings
        {
            get
            {
                return NordabexTextBox.DataBindings;
            }
        }

        /// <summary>
        /// Gets/Sets the value on the class attribute, Enabled and sets
        /// this value to the public property, Enabled of the NordabexTextBox
        /// </summary>
        /// <param name="value">value of type bool</param>
        ///	<pre>
        ///		value != null;
        ///	</pre>
        ///	<post>
        ///		Enabled == value;
        /// </post>
        public bool TextBoxEnabled
        {
            get
            {
                return NordabexTextBox.Enabled;
            }

            set
            {
                NordabexTextBox.Enabled = value;
            }
        }

        /// <summary>
        /// Gets/Sets the value on the class attribute, ReadOnly and sets
        /// this value to the public property, ReadOnly of the NordabexTextBox
        /// </summary>
        /// <param name="value">value of type bool</param>
        ///	<pre>
        ///		value != null;
        ///	</pre>
        ///	<post>
        ///		ReadOnly == value;
        /// </post>
        public bool TextBoxReadOnly
        {
            get
            {
                return NordabexTextBox.ReadOnly;
            }

            set
            {
                NordabexTextBox.ReadOnly = value;
            }
        }

        /// <summary>
        /// Gets/Sets the value of the public property, ForeColor of the textbox
        /// </summary>
        /// <param name="value">Holds the color object</param>
        ///	<pre>
        ///		value != null;
        ///	</pre>
        ///	<post>
        ///		TextBoxForeColor == value;
        /// </post>
        public Color TextBoxForeColor
        {
            get
            {
                return NordabexTextBox.ForeColor;
            }

            set
            {
                NordabexTextBox.ForeColor = value;
            }
        }

        /// <summary>
        /// Get/Set the value of the MaxLength Attribute
        /// </summary>
        /// <remarks>This also sets the NordabexTextBox.MaxLength</remarks>
        /// <param name="val">An Integer Value</param>
        public int TextBoxMaxLength
        {
            get
            {
                return NordabexTextBox.MaxLength;
            }

            set
            {
                // For Decimal and Currency, any value other than Precision + 1 is replaced by
                // Precision + 1; with a Precision of 5, setting 20 gives MaxLength 6.
                if (ValueType == DataType.Decimal || ValueType == DataType.Currency)
                {
                    if (value != NordabexTextBox.Precision + 1)
                    {
                        NordabexTextBox.MaxLength = NordabexTextBox.Precision + 1;
                    }
                    else
                    {
                        // Only here does the caller's value get kept, and it equals Precision + 1
                        // anyway.
                        NordabexTextBox.MaxLength = value;
                    }
                }
                else
                {
                    NordabexTextBox.MaxLength = value;
                }
            }
        }

        /// <summary>
        /// Gets/Sets the value on the class attribute, MultiLine and sets
        /// this value to the public property, MultiLine of the NordabexTextBox
        /// </summary>
        /// <param name="value">value of type bool</param>
        ///	<pre>
        ///		value != null;
        ///	</pre>
        ///	<post>
        ///		MultiLine == value;
        /// </post>
        public bool TextBoxMultiline
        {
            get
            {
                return NordabexTextBox.Multiline;
            }

            set
            {
                NordabexTextBox.Multiline = value;
            }
        }

        /// <summary>
        /// Gets/Sets the value of the public attribute, PasswordChar
        /// </summary>
        /// <param name="value">Holds the character</param>
        ///	<pre>
        ///		value != null;
        ///	</pre>
        ///	<post>
        ///		TextBoxPasswordChar == value;
        /// </post>
        public char TextBoxPasswordChar
        {
            get
            {
                return NordabexTextBox.PasswordChar;
            }

            set
            {
                NordabexTextBox.PasswordChar = value;
            }
        }

        /// <summary>
        /// Gets/Sets the value of the public attribute, TabIndex
        /// </summary>
        /// <param name="value">Holds the tab index</param>
        ///	<pre>
        ///		value != null;
        ///	</pre>
        ///	<post>
        ///		TextBoxTabIndex == value;
        /// </post>
        public int TextBoxTabIndex
        {
            get
            {
                return NordabexTextBox.TabIndex;
            }

            set
            {
                NordabexTextBox.TabIndex = value;
            }
        }

        /// <summary>
        /// Get/Set the value of the Text Attribute
        /// </summary>
        /// <remarks>The value to be stored will be converted to a formatted value based
        /// on the ValueType and the Precision.</remarks>
        /// <param name="val">A String Value</param>
        public string TextBoxText
        {
            get
            {
                return NordabexTextBox.Text;
            }

            set
            {
                // The value is passed through the textbox's Format before it is stored, so reading
                // TextBoxText back can give the formatted string rather than the exact text set.
                NordabexTextBox.Text = NordabexTextBox.Format(value);
           }
        }

        /// <summary>
        /// Gets/Sets the value of the public property, Width
        /// </summary>
        /// <param name="value">Holds the width of the control</param>
        ///	<pre>
        ///		value != null;
        ///	</pre>
        ///	<post>
        ///		TextBoxWidth == value;
        /// </post>
        public int TextBoxWidth
        {
            get
            {
                return NordabexTextBox.Width;
            }

            set
            {
                NordabexTextBox.Width = value;
            }
        }

        /// <summary>
        /// Gets/Sets the value of the public property, Height
        /// </summary>
        /// <param name="value">Holds the height of the control</param>
        ///	<pre>
        ///		value != null;
        ///	</pre>
        ///	<post>
        ///		TextBoxHeight == value;
        /// </post>
        public int TextBoxHeight
        {
            get
            {
                return NordabexTextBox.Height;
            }

            set
            {
                NordabexTextBox.Height = value;
            }
        }

        /// <summary>
        /// Gets/Sets the value on the class attribute, TabIndex and sets
        /// this value to the public property, TabIndex of the NordabexLabel
        /// </summary>
        /// <param name="value">value of type int</param>
        ///	<pre>
        ///		value != null;
        ///	</pre>
        ///	<post>
        ///		TabIndex == value;
        /// </post>
        public int LabelTabIndex
        {
            get
            {
                return NordabexLabel.TabIndex;
            }

            set
            {
                NordabexLabel.TabIndex = value;
            }
        }

        /// <summary>
        /// Gets/Sets the value on the class attribute, LabelText and sets
        /// this value to the public property, Text of the NordabexLabel
        /// </summary>
        /// <param name="value">value of type string</param>
        ///	<pre>
        ///		value != null;
        ///	</pre>
        ///	<post>
        ///		Text == value;
        ///		- the default value for label text attribute will be "NordabexLabel"
        /// </post>
        public string LabelText
        {
            get
            {
                return NordabexLabel.Text;
            }

            set
            {
                NordabexLabel.Text = value;
            }
        }

        /// <summary>
        /// Gets/Sets the value on the class attribute, width and sets
        /// this value to the public property, Width of the NordabexLabel
        /// </summary>
        /// <param name="value">value of type int</param>
        ///	<pre>
        ///		value != null;
        ///	</pre>
        ///	<post>
        ///		Width == value;
        /// </post>
        public int LabelWidth
        {
            get
            {
                return NordabexLabel.Width;
            }

            set
            {
                NordabexLabel.Width = value;
            }
        }
        #endregion Initialization of specific attributes and properties of all child controls

        /// <summary>
        /// gets/sets the ViewEnabled for the NordabexTextBox
        /// this virtual property is used internally for 'In View Mode' purposes
        /// class attribute named - viewEnabled
        /// </summary>
        public bool ViewEnabled
        {
            get
            {
                return NordabexTextBox.ViewEnabled;
            }

            set
            {
                NordabexTextBox.ViewEnabled = value;
            }
        }

        /// <summary>
        ///  gets/sets the IsRequired for the NordabexTextBoxGroup
        /// </summary>
        public bool IsRequired
        {
            get
            {
                return isRequired;
            }

            set
            {
                // Setting this only stores the flag; the asterisk is controlled only by
                // IsMandatory.
                isRequired = value;
            }
        }

        /// <summary>
        /// gets/sets the TextAlign for the NordabexTextBox
        /// </summary>
        /// <remarks>
        /// Calls the TextAlign property of the textbox
        /// </remarks>
        /// <param name="value">HorizontalAlignment value</param>
        ///	<pre>
        ///		value != null;
        ///	</pre>
        ///	<post>
        ///		None
        /// </post>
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

        /// <summary>
        /// gets/sets the ScrollBar for the NordabexTextBox
        /// </summary>
        /// <remarks>
        /// Calls the ScrollBars property of the textbox
        /// </remarks>
        /// <param name="value">ScrollBars value</param>
        ///	<pre>
        ///		value != null;
        ///	</pre>
        ///	<post>
        ///		None
        /// </post>
        public System.Windows.Forms.ScrollBars TextBoxScrollBar
        {
            get
            {
                return this.NordabexTextBox.ScrollBars;
            }

            set
            {
                this.NordabexTextBox.ScrollBars = value;
            }
        }

        /// <summary>
        /// Sets the space between the label and textbox in accordance with the label width
        /// If ismadatory = true
        /// </summary>
        private void SetMandatoryLabelLocation()
        {      
			// The location is left alone while the field is not mandatory; the asterisk is empty
			// then, so its position does not show.
			if (ismandatory == true)
            {
                // The asterisk goes at an x equal to the caption width, so it sits right next to
                // the end of the caption on the same row.
                this.lblMandatory.Location = new System.Drawing.Point(this.NordabexLabel.Width, 0);
			}
		}

		/// <summary>
		/// Gets/Sets the value of the public attribute, IsLabelFromResource of the parent class,NordabexUserControl
		/// </summary>
		/// <param name="value">Holds the boolean value representing whether the value of the label is from
		/// a resource bundle</param>
		///	<pre>
		///		value != null;
		///	</pre>
		///	<post>
		///		IsLabelFromResource == value;i.e. True
		/// </post>
		[DefaultValue(true)]
		public override bool IsLabelFromResource
		{
			get
			{
				return base.IsLabelFromResource;
			}
			set
			{
				// The override only forwards to the base class; it is here so that
				// DefaultValue(true) matches the true set in InitializeComponent and the designer
				// does not write the value out.
				base.IsLabelFromResource = value;	
			}
		}
		#endregion
	}
}
