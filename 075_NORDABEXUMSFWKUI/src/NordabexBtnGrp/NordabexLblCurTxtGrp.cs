#region Using Files
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using NORDABEX.UMS.FWK.UI.Label;
#endregion


namespace NORDABEX.UMS.FWK.UI.NordabexBtnGrp
{
    #region ILabelText
    /// <summary>
    /// Represents a currency text box grouped with corresponding label.
    /// </summary>
    public class NordabexLblCurTxtGrp : NordabexUserControl, ILabelText, ILabeledInput
    {

        #region Variables
        /// <summary>
        /// Textbox
        /// </summary>
        public NORDABEX.UMS.FWK.UI.TextBox.CurrencyTextBox NordabexTextBox;
        private NORDABEX.UMS.FWK.UI.Label.NordabexLabel NordabexLabel;
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Mandatory label
        /// </summary>
        private NORDABEX.UMS.FWK.UI.Label.NordabexLabel lblMandatory;
        #endregion

        /// <summary>
        /// To store Mandatory bool value
        /// </summary>
        private bool ismandatory = false;

        private bool isRequired = false;

        /// <summary>
        /// Not read anywhere in this control.
        /// </summary>
        private string strParentName = string.Empty;

        #region Enums
        /// <summary>
        /// Label Alignment enum.
        /// </summary>
        public enum LabelAlignment
        {
            /// <summary>
            /// Explicit values keep the numbers stable in stored settings if members are reordered.
            /// </summary>
            Vertical = 1,
            Horizontal = 2,
            // The placements the forms name: beside the caption (Left, Right, ...) is the
            // Horizontal layout, above it (Top, TopLeft, TopCenter) the Vertical one.
            Left = Horizontal,
            Top = Vertical,
            Right = Horizontal,
            TopLeft = Vertical,
            TopCenter = Vertical,
            MiddleLeft = Horizontal,
            Center = Horizontal,
            TextAlignRight = Horizontal
        }

        /// <summary>
        /// Vertical matches the stacked layout built in InitializeComponent.
        /// </summary>
        private LabelAlignment EnmLabelAlign = LabelAlignment.Vertical;

        #endregion

        #region Constructor
        /// <summary>
        /// Default constructor.
        /// </summary>
        public NordabexLblCurTxtGrp()
        {
            InitializeComponent();
            //
            //NordabexLabel
            //
            NordabexLabel.SizeChanged += new System.EventHandler(NordabexLabel_SizeChanged);
            //
            //NordabexTextbox
            //
            NordabexTextBox.BindingContextChanged += new System.EventHandler(NordabexTextBox_BindingContextChanged);
            NordabexTextBox.CausesValidationChanged += new System.EventHandler(NordabexTextBox_CausesValidationChanged);
            NordabexTextBox.Click += new System.EventHandler(NordabexTextBox_Click);
            NordabexTextBox.DoubleClick += new System.EventHandler(NordabexTextBox_DoubleClick);
            NordabexTextBox.EnabledChanged += new System.EventHandler(NordabexTextBox_EnabledChanged);
            NordabexTextBox.GotFocus += new EventHandler(NordabexTextBox_GotFocus);
            NordabexTextBox.KeyDown += new System.Windows.Forms.KeyEventHandler(NordabexTextBox_KeyDown);
            NordabexTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(NordabexTextBox_KeyPress);
            NordabexTextBox.KeyUp += new System.Windows.Forms.KeyEventHandler(NordabexTextBox_KeyUp);
            NordabexTextBox.Leave += new System.EventHandler(NordabexTextBox_Leave);
            NordabexTextBox.SizeChanged += new System.EventHandler(NordabexTextBox_SizeChanged);
            NordabexTextBox.TextChanged += new EventHandler(NordabexTextBox_TextChanged);
            NordabexTextBox.Validated += new System.EventHandler(NordabexTextBox_Validated);
            NordabexTextBox.Validating += new System.ComponentModel.CancelEventHandler(NordabexTextBox_Validating);
            // Set after InitializeComponent so the defaults match the sizes given there (67 by
            // 20); the serialization checks compare against these values.
            DefaultTextBoxHeight = 20;
            DefaultTextBoxWidth = 67;
        }

        #region Event/Delegate
        [Category("Action")]
        public event LabelsSizeChangedHandler LabelSizeChanged;

        /// <summary>
        /// Bound to the TextBox.BindingContextChanged event of the internal textbox.
        /// </summary>
        public event TextBoxBindingContextChangedHandler TextBoxBindingContextChanged;

        /// <summary>
        /// Bound to the TextBox.CausesValidationChanged event of the internal textbox.
        /// </summary>
        public event TextBoxCausesValidationChangedHandler TextBoxCausesValidationChanged;

        /// <summary>
        /// Bound to the TextBox.Click event of the internal textbox.
        /// </summary>
        public event TextBoxClickHandler TextBoxClick;

        /// <summary>
        /// Bound to the TextBox.DoubleClick event of the internal textbox.
        /// </summary>
        public event TextBoxDoubleClickHandler TextBoxDoubleClick;

        /// <summary>
        /// Bound to the TextBox.EnabledChanged event of the internal textbox.
        /// </summary>
        public event TextBoxEnabledChangedHandler TextBoxEnabledChanged;

        /// <summary>
        /// Bound to the TextBox. GotFocus of the internal textbox.
        /// </summary>
        public event TextBoxGotFocusHandler TextBoxGotFocus;

        /// <summary>
        /// Bound to the TextBox.KeyDown event of the internal textbox.
        /// </summary>
        public event TextBoxKeyDownHandler TextBoxKeyDown;

        /// <summary>
        /// Bound to the TextBox.KeyPress event of the internal textbox.
        /// </summary>
        public event TextBoxKeyPressHandler TextBoxKeyPress;

        /// <summary>
        /// Bound to the TextBox.KeyUp event of the internal textbox.
        /// </summary>
        public event TextBoxKeyUpHandler TextBoxKeyUp;

        /// <summary>
        /// Bound to the TextBox.Leave event of the internal textbox.
        /// </summary>
        public event TextBoxLeaveHandler TextBoxLeave;

        /// <summary>
        /// Bound to the TextBox.SizeChanged event of the internal textbox.
        /// </summary>
        public event TextBoxSizeChangedHandler TextBoxSizeChanged;

        /// <summary>
        /// Bound to the TextBox.TextChanged event of the internal textbox.
        /// </summary>
        public event TextBoxTextChangedHandler TextBoxTextChanged;

        /// <summary>
        /// Bound to the TextBox.Validated event of the internal textbox.
        /// </summary>
        public event TextBoxValidatedHandler TextBoxValidated;

        /// <summary>
        /// Bound to the TextBox.Validating event of the internal textbox.
        /// </summary>
        public event TextBoxValidatingHandler TextBoxValidating;

        /// <summary>
        /// Event used to raise the LabelSizeChanged event.
        /// </summary>
        protected virtual void OnLabelSizeChanged()
        {
            // The copy-free null check means a handler removed on another thread between check and
            // call could fail; these are raised on the UI thread.
            if (LabelSizeChanged != null)
                LabelSizeChanged();
        }

        /// <summary>
        /// Event used to raise the TextBoxBindingContextChangedevent.
        /// </summary>
        protected virtual void OnTextBoxBindingContextChanged()
        {
            if (TextBoxBindingContextChanged != null)
                TextBoxBindingContextChanged();
        }

        /// <summary>
        /// Event used to raise the TextBoxCausesValidationChangedevent.
        /// </summary>
        protected virtual void OnTextBoxCausesValidationChanged()
        {
            if (TextBoxCausesValidationChanged != null)
                TextBoxCausesValidationChanged();
        }

        /// <summary>
        /// Event used to raise the TextBoxClickevent.
        /// </summary>
        protected virtual void OnTextBoxClick()
        {
            if (TextBoxClick != null)
                TextBoxClick();
        }

        /// <summary>
        /// Event used to raise the TextBoxDoubleClickevent.
        /// </summary>
        protected virtual void OnTextBoxDoubleClick()
        {
            if (TextBoxDoubleClick != null)
                TextBoxDoubleClick();
        }

        /// <summary>
        /// Event used to raise the TextBoxEnabledChangedevent.
        /// </summary>
        protected virtual void OnTextBoxEnabledChanged()
        {
            if (TextBoxEnabledChanged != null)
                TextBoxEnabledChanged();
        }

        /// <summary>
        /// Event used to raise the TextBoxGotFocusevent.
        /// </summary>
        protected virtual void OnTextBoxGotFocus()
        {
            if (TextBoxGotFocus != null)
                TextBoxGotFocus();
        }

        /// <summary>
        /// Event used to raise the TextBoxKeyDownevent.
        /// </summary>
        protected virtual void OnTextBoxKeyDown()
        {
            if (TextBoxKeyDown != null)
                TextBoxKeyDown();
        }

        /// <summary>
        /// Event used to raise the TextBoxKeyPressevent.
        /// </summary>
        protected virtual void OnTextBoxKeyPress()
        {
            if (TextBoxKeyPress != null)
                TextBoxKeyPress();
        }

        /// <summary>
        /// Event used to raise the TextBoxKeyUpevent.
        /// </summary>
        protected virtual void OnTextBoxKeyUp()
        {
            if (TextBoxKeyUp != null)
                TextBoxKeyUp();
        }

        /// <summary>
        /// Event used to raise the TextBoxLeaveevent.
        /// </summary>
        protected virtual void OnTextBoxLeave()
        {
            if (TextBoxLeave != null)
                TextBoxLeave();
        }

        /// <summary>
        /// Event used to raise the TextBoxSizeChangedevent.
        /// </summary>
        protected virtual void OnTextBoxSizeChanged()
        {
            if (TextBoxSizeChanged != null)
                TextBoxSizeChanged();
        }

        /// <summary>
        /// Event used to raise the TextBoxTextChanged event.
        /// </summary>
        protected virtual void OnTextBoxTextChanged()
        {
            if (TextBoxTextChanged != null)
                TextBoxTextChanged();
        }

        /// <summary>
        /// Event used to raise the TextBoxValidatedevent.
        /// </summary>
        protected virtual void OnTextBoxValidated()
        {
            if (TextBoxValidated != null)
                TextBoxValidated();
        }

        /// <summary>
        /// Event used to raise the TextBoxValidatingevent.
        /// </summary>
        protected virtual void OnTextBoxValidating()
        {
            if (TextBoxValidating != null)
                TextBoxValidating();
        }

        /// <summary>
        /// Handler for the NordabexLabel.SizeChanged event.
        /// Calls the SetMandatoryLabelLocation method.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">Additional event data required by this event.</param>
        private void NordabexLabel_SizeChanged(object sender, System.EventArgs e)
        {
            // The caption can resize on text, font or resource changes, so the marker must be
            // repositioned each time or it would overlap or drift away from the caption.
            SetMandatoryLabelLocation();
            OnLabelSizeChanged();
        }

        /// <summary>
        /// Handler for the NordabexTextBox.BindingContextChangedd event.
        /// Raises the TextBoxBindingContextChanged event.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">Additional event data required by this event.</param>
        private void NordabexTextBox_BindingContextChanged(object sender, System.EventArgs e)
        {
            OnTextBoxBindingContextChanged();
        }

        /// <summary>
        /// Handler for the NordabexTextBox.CausesValidationChangedd event.
        /// Raises the TextBoxCausesValidationChanged event.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">Additional event data required by this event.</param>
        private void NordabexTextBox_CausesValidationChanged(object sender, System.EventArgs e)
        {
            OnTextBoxCausesValidationChanged();
        }

        /// <summary>
        /// Handler for the NordabexTextBox.Click event.
        /// Raises the TextBoxClick event.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">Additional event data required by this event.</param>
        private void NordabexTextBox_Click(object sender, System.EventArgs e)
        {
            OnTextBoxClick();
        }

        /// <summary>
        /// Handler for the NordabexTextBox.DoubleClick event.
        /// Raises the TextBoxDoubleClick event.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">Additional event data required by this event.</param>
        private void NordabexTextBox_DoubleClick(object sender, System.EventArgs e)
        {
            OnTextBoxDoubleClick();
        }

        /// <summary>
        /// Handler for the NordabexTextBox.EnabledChange event.
        /// Raises the TextBoxEnabledChanged event.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">Additional event data required by this event.</param>
        private void NordabexTextBox_EnabledChanged(object sender, System.EventArgs e)
        {
            // Keeps the group out of the tab order while its box is disabled, so tabbing does not
            // land on a control that cannot take input.
            if (!NordabexTextBox.Enabled)
            {
                this.TabStop = false;
            }
            else
            {
                this.TabStop = true;
            }
            // The tab stop is updated before subscribers run, so their handlers see the group's
            // new TabStop.
            OnTextBoxEnabledChanged();
        }

        /// <summary>
        /// Forwards GotFocus so the hosting screen can react when the box gains focus.
        /// </summary>
        private void NordabexTextBox_GotFocus(object sender, EventArgs e)
        {
            OnTextBoxGotFocus();
        }

        /// <summary>
        /// Handler for the NordabexTextBox.KeyDown event.
        /// Raises the TextBoxKeyDown event.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">Additional event data required by this event.</param>
        private void NordabexTextBox_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // Key data is not passed on; subscribers learn only that a key went down.
            OnTextBoxKeyDown();
        }

        /// <summary>
        /// Handler for the NordabexTextBox.KeyPress event.
        /// Raises the TextBoxKeyPress event.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">Additional event data required by this event.</param>
        private void NordabexTextBox_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            OnTextBoxKeyPress();
        }

        /// <summary>
        /// Handler for the NordabexTextBox.KeyUp event.
        /// Raises the TextBoxKeyUp event.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">Additional event data required by this event.</param>
        private void NordabexTextBox_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            OnTextBoxKeyUp();
        }

        /// <summary>
        /// Handler for the NordabexTextBox.Leave event.
        /// Raises the TextBoxLeave event.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">Additional event data required by this event.</param>
        private void NordabexTextBox_Leave(object sender, System.EventArgs e)
        {
            OnTextBoxLeave();
        }

        /// <summary>
        /// Handler for the NordabexTextBox.SizeChanged event.
        /// Raises the TextBoxSizeChanged event.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">Additional event data required by this event.</param>
        private void NordabexTextBox_SizeChanged(object sender, System.EventArgs e)
        {
            OnTextBoxSizeChanged();
        }

        /// <summary>
        /// Handler for the NordabexTextBox.TextChanged event.
        /// Raises the TextBoxTextChanged event.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">Additional event data required by this event.</param>
        private void NordabexTextBox_TextChanged(object sender, System.EventArgs e)
        {
            OnTextBoxTextChanged();
        }

        /// <summary>
        /// Handler for the NordabexTextBox.Validated event.
        /// Raises the TextBoxValidated event.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">Additional event data required by this event.</param>
        private void NordabexTextBox_Validated(object sender, System.EventArgs e)
        {
            OnTextBoxValidated();
        }

        /// <summary>
        /// Handler for the NordabexTextBox.Validating event.
        /// Raises the TextBoxValidating event.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">Additional event data required by this event.</param>
        private void NordabexTextBox_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Handlers get no arguments, so they cannot cancel validation or see the event data.
            OnTextBoxValidating();
        }
        #endregion
        #endregion

        #region Private Methods
       /// <summary>
        /// To Enable/Disable the controls
        /// </summary>
        /// <param name="isEnabled">To check the control should be enabled or disabled</param>
        /// <param name="includeGrid">To check the grid include enable or not</param>
        public override void EnableControl(bool isEnabled, bool includeGrid)
        {           
                // Only the box is switched, and includeGrid is not used; the caption and marker
                // keep their state.
                NordabexTextBox.Enabled = isEnabled;

        }
        #endregion

        #region Public Properties

        #region TextBox properties
        /// <summary>
        /// This member is not meaningful for this control.
        /// </summary>
        [Browsable(false)]
        public System.Drawing.Color TextBoxBackColor
        {
            // The setter ignores the value; the back color can only be read here.
            set
            {
            }
            get
            {
                return NordabexTextBox.BackColor;
            }
        }

        /// <summary>
        /// Gets or sets the BindingContext for inner the control.
        /// This member is not meaningful for this control.
        /// </summary>
        [Browsable(false)]
        public System.Windows.Forms.BindingContext TextBoxBindingContext
        {
            set
            {
                NordabexTextBox.BindingContext = value;
            }
            get
            {
                // Reads and writes the box's binding context, not this group's.
                return NordabexTextBox.BindingContext;
            }
        }

        /// <summary>
        /// This member is not meaningful for this control.
        /// </summary>
        [Browsable(true)]
        [DefaultValue(CharacterCasing.Normal)]
        public System.Windows.Forms.CharacterCasing TextBoxCharacterCasing
        {
            set
            {
                NordabexTextBox.CharacterCasing = value;

            }
            get
            {
                return NordabexTextBox.CharacterCasing;
            }
        }

        /// <summary>
        /// This member is not meaningful for this control.
        /// </summary>
        [DefaultValue(true)]
        public bool TextBoxCausesValidation
        {
            set
            {
                NordabexTextBox.CausesValidation = value;

            }
            get
            {
                return NordabexTextBox.CausesValidation;
            }
        }

        /// <summary>
        /// Gets the DataBindings for the inner text textbox.
        /// This member is not meaningful for this control.
        /// </summary>
        [Browsable(false)]
        public System.Windows.Forms.ControlBindingsCollection TextBoxDataBindings
        {
            get
            {
                // Bindings added here attach to the box, so bound values go into the box's Text.
                return NordabexTextBox.DataBindings;
            }
        }

        /// <summary>
        /// This member is not meaningful for this control.
        /// </summary>
        [DefaultValue(true)]
        public bool TextBoxEnabled
        {
            set
            {
                NordabexTextBox.Enabled = value;
            }
            get
            {
                return NordabexTextBox.Enabled;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the user can change the
        /// text in the text box or not.
        /// </summary>
        [DefaultValue(false)]
        public bool TextBoxReadOnly
        {
            set
            {
                NordabexTextBox.ReadOnly = value;
            }
            get
            {
                return NordabexTextBox.ReadOnly;
            }
        }

        /// <summary>
        /// This member is not meaningful for this control.
        /// </summary>
        [Browsable(false)]
        public System.Drawing.Color TextBoxForeColor
        {
            set
            {
                NordabexTextBox.ForeColor = value;

            }
            get
            {
                return NordabexTextBox.ForeColor;
            }
        }

        /// <summary>
        /// This member is not meaningful for this control.
        /// </summary>
        [DefaultValue(32767)]
        public int TextBoxMaxLength
        {
            set
            {
                NordabexTextBox.MaxLength = value;

            }
            get
            {
                return NordabexTextBox.MaxLength;
            }
        }

        /// <summary>
        /// This member is not meaningful for this control.
        /// </summary>
        [DefaultValue(false)]
        public bool TextBoxMultiline
        {
            set
            {
                NordabexTextBox.Multiline = value;

            }
            get
            {
                return NordabexTextBox.Multiline;
            }
        }

        /// <summary>
        /// This member is not meaningful for this control.
        /// </summary>
        [DefaultValue('\0')]
        public char TextBoxPasswordChar
        {
            set
            {
                NordabexTextBox.PasswordChar = value;

            }
            get
            {
                return NordabexTextBox.PasswordChar;
            }
        }

        /// <summary>
        /// This member is not meaningful for this control.
        /// </summary>
        [Browsable(false)]
        [DefaultValue(2)]
        public int TextBoxTabIndex
        {
            set
            {
                NordabexTextBox.TabIndex = value;

            }
            get
            {
                return NordabexTextBox.TabIndex;
            }
        }

        /// <summary>
        /// This member is not meaningful for this control.
        /// </summary>
        [DefaultValue("")]
        [Bindable(true)]
        public string TextBoxText
        {
            set
            {
                // Writing Text raises the box's TextChanged, which this control forwards as
                // TextBoxTextChanged.
                NordabexTextBox.Text = value;

            }
            get
            {
                return NordabexTextBox.Text;
            }
        }

        /// <summary>
        /// Gets and sets the width of the NordabexTextBox textbox.
        /// </summary>
        [Category("Appearance")]
        public int TextBoxWidth
        {
            set
            {
                // Has no lasting effect on width while the box is docked to the bottom, since
                // docking sets the width.
                NordabexTextBox.Width = value;
            }
            get
            {
                return NordabexTextBox.Width;
            }
        }

        /// <summary>
        /// Virtual so derived groups can set a different default width for serialization.
        /// </summary>
        protected virtual int DefaultTextBoxWidth { set; get; }

        protected virtual bool ShouldSerializeTextBoxWidth()
        {
            // The box starts docked to the bottom and so takes the control's width; its width is
            // only written to the designer file once undocked and different from the 67-pixel
            // default.
            return NordabexTextBox.Dock != DockStyle.Bottom && TextBoxWidth != DefaultTextBoxWidth;
        }

        [Category("Appearance")]
        public int TextBoxHeight
        {
            get { return NordabexTextBox.Height; }
            set
            {
                NordabexTextBox.Height = value;
            }

        }

        [System.ComponentModel.Description("The default height of the text box")]
        protected int DefaultTextBoxHeight { set; get; }

        protected virtual bool ShouldSerializeTextBoxHeight()
        {
            // A single-line box gets its height from its font, so the height is only written when
            // the box is multiline and differs from the 20-pixel default.
            return TextBoxMultiline && TextBoxHeight != DefaultTextBoxHeight;
        }

        #endregion

        #region Label properties
        /// <summary>
        /// Gets and sets the tab index of the label.
        /// </summary>
        [Browsable(false)]
        [DefaultValue(0)]
        public int LabelTabIndex
        {
            set
            {
                NordabexLabel.TabIndex = value;
            }
            get
            {
                return NordabexLabel.TabIndex;
            }
        }

        /// <summary>
        /// Gets and sets the text of the label.
        /// </summary>
        public string LabelText
        {
            set
            {
                NordabexLabel.Text = value;
            }
            get
            {
                return NordabexLabel.Text;
            }
        }

        /// <summary>
        /// Sets the width of the label.
        /// </summary>
        public int LabelWidth
        {
            set
            {
                NordabexLabel.Width = value;
            }
            get
            {
                return NordabexLabel.Width;
            }
        }

        protected virtual bool ShouldSerializeLabelWidth()
        {
            // An auto-sized caption computes its own width, so a stored width would only be
            // overwritten; it is saved only when AutoSize is off.
            return !NordabexLabel.AutoSize;
        }

        /// <summary>
        /// Gets and sets the label alignment.
        /// </summary>
        [DefaultValue(LabelAlignment.Vertical)]
        public LabelAlignment LabelAlign
        {
            get { return EnmLabelAlign; }
            set
            {
                EnmLabelAlign = value;
                // The position is computed once from the caption width at the time of the call; a
                // later caption width change does not move the box.
                if (value == LabelAlignment.Horizontal)
                {
                    NordabexLabel.Location = new Point(0, 0);
                    NordabexTextBox.Dock = DockStyle.None;
                    // Horizontal layout puts the box 16 pixels right of the caption, e.g. a
                    // 53-pixel caption places the box at x = 69. Switching back to Vertical moves
                    // nothing, so the positions from the last horizontal layout stay until reset
                    // elsewhere.
                    NordabexTextBox.Location = new Point(NordabexLabel.Width + 16, 0);
                }
            }
        }
        #endregion

        /// <summary>
        /// Gets and sets IsRequired.
        /// </summary>
        [Browsable(false)]
        [DefaultValue(false)]
        public bool IsRequired
        {
            get { return isRequired; }
            // This flag is only stored; nothing in this control reads it, and it is independent of
            // IsMandatory.
            set { isRequired = value; }
        }

        /// <summary>
        /// Gets and sets the TextAlign NordabexTextbox.
        /// </summary>
        public HorizontalAlignment TextBoxTextAlign
        {
            set
            {
                NordabexTextBox.TextAlign = value;
            }
            get
            {
                return NordabexTextBox.TextAlign;
            }
        }

        /// <summary>
        /// To check the controls is mandatory
        /// </summary>
        [Category("Mandatory")]
        [RefreshProperties(RefreshProperties.All)]
        [DefaultValue(false)]
        public bool IsMandatory
        {
            get { return (ismandatory); }
            set
            {
                ismandatory = value;
                // The marker and the box's own mandatory flag are set together, so the visible
                // asterisk and the box's IsMandatory stay in step.
                if (ismandatory)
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
                // Turning mandatory on needs the position refreshed too, because the caption may
                // have resized while the marker was hidden and its position was not updated.
                SetMandatoryLabelLocation();
            }
        }

        [Category("Validation")]
        [RefreshProperties(RefreshProperties.All)]
        public decimal MinimumValue
        {
            get { return (NordabexTextBox.MinimumValue); }
            set
            {
                // Limits are held by the box; this control keeps no copy, so reading always
                // returns the box's current value.
                NordabexTextBox.MinimumValue = value;
            }
        }

        [Category("Validation")]
        [RefreshProperties(RefreshProperties.All)]
        public decimal MaximumValue
        {
            get { return (NordabexTextBox.MaximumValue); }
            set
            {
                NordabexTextBox.MaximumValue = value;
            }
        }

        [Category("Validation")]
        [RefreshProperties(RefreshProperties.All)]
        [DefaultValue((Byte)0)]
        public Byte Precision
        {
            get { return (NordabexTextBox.Precision); }
            set
            {
                // Passed straight to the box, which owns how precision and scale are enforced.
                NordabexTextBox.Precision = value;
            }
        }

        [Category("Validation")]
        [RefreshProperties(RefreshProperties.All)]
        [DefaultValue((Byte)0)]
        public Byte Scale
        {
            get { return (NordabexTextBox.Scale); }
            set
            {
                NordabexTextBox.Scale = value;
            }
        }

        [Category("Validation")]
        [RefreshProperties(RefreshProperties.All)]
        [DefaultValue(true)]
        public bool AllowNegative
        {
            get { return (NordabexTextBox.AllowNegative); }
            set
            {
                NordabexTextBox.AllowNegative = value;
            }
        }

        [Category("Validation")]
        [RefreshProperties(RefreshProperties.All)]
        [DefaultValue(false)]
        public bool compareValidation
        {
            get { return (NordabexTextBox.compareValidation); }
            set
            {
                // The comparison settings live in the box, which runs the comparison during its
                // own validation.
                NordabexTextBox.compareValidation = value;
            }
        }

        [Category("Validation")]
        [DefaultValue(ValidationCompareOperator.None)]
        public ValidationCompareOperator Operator
        {
            get { return (NordabexTextBox.Operator); }
            set
            {
                NordabexTextBox.Operator = value;
            }
        }

        /// <summary>
        /// Specify the control to compare
        /// </summary>
        [Category("Validation")]
        [RefreshProperties(RefreshProperties.All)]
        [DefaultValue(null)]
        public UserControl ControlToCompare
        {
            get { return (NordabexTextBox.ControlToCompare); }
            set
            {
                // The compared control is referenced by the box, not copied.
                NordabexTextBox.ControlToCompare = value;
            }
        }

        /// <summary>
        /// Specify the value to compare
        /// </summary>
        [Category("Validation")]
        [RefreshProperties(RefreshProperties.All)]
        [DefaultValue(null)]
        public string ValueToCompare
        {
            get { return (NordabexTextBox.ValueToCompare); }
            set
            {
                // Stored on the box as text.
                NordabexTextBox.ValueToCompare = value;
            }
        }

        /// <summary>
        /// Specify whether the Enter key is processed as Tab
        /// </summary>
        [Category("Behavior")]
        [Browsable(false)]
        [DefaultValue(true)]
        public bool ProcessEnterAsTab
        {
            get { return NordabexTextBox.ProcessEnterAsTab; }
            set
            {
                // Passed to the box, which handles the Enter key.
                NordabexTextBox.ProcessEnterAsTab = value;
            }
        }

        #endregion

        #region Protected Methods
        /// <summary>
        /// Setting the controls properties
        /// </summary>
        /// <param name="style"></param>
        /// <param name="value"></param>
        protected override void SetRuntimeStyles(ControlStyles style, bool value)
        {
            // Applies the requested style directly to this control; no child controls are
            // affected.
            SetStyle(style, value);
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// To set the location of mandatory label
        /// </summary>
        private void SetMandatoryLabelLocation()
        {
            if (ismandatory)
            {
               // Sits the asterisk immediately right of the caption, so it tracks every caption
               // width change; when not mandatory the position is left alone because the marker's
               // text is empty and it shows nothing.
               lblMandatory.Location = new Point(this.NordabexLabel.Width, 0);
            }
        }
        #endregion

        #region ILabelText Members


        [DefaultValue(true)]
        public override bool IsLabelFromResource
        {
            get
            {
                // Overridden only to declare true as the designer default, matching
                // InitializeComponent.
                return base.IsLabelFromResource;
            }
            set
            {
                base.IsLabelFromResource = value;
            }
        }

        /// <summary>
        /// Get the mandatory label control
        /// </summary>
        public NordabexLabel MandatoryLabel
        {
            // Exposed so callers can change the marker directly; IsMandatory later overwrites its
            // text and color.
            get { return lblMandatory; }
        }

        /// <summary>
        /// Get the label control
        /// </summary>
        public NordabexLabel Label
        {
            // Returns the caption control itself, not a copy, so changes apply on screen.
            get { return NordabexLabel; }
        }

        /// <summary>
        /// Gives callers the entry box as a plain Control for the ILabeledInput contract.
        /// </summary>
        public Control Input
        {
            get { return this.NordabexTextBox; }
        }


        /// <summary>
        /// Fore and back colors are never written to the designer file, so form-level settings made
        /// through these properties are not kept.
        /// </summary>
        protected virtual bool ShouldSerializeTextBoxForeColor() { return false; }
        protected virtual bool ShouldSerializeTextBoxBackColor() { return false; }
        /// <summary>
        /// The box itself decides whether these values differ from its defaults, so this control
        /// only passes the answer on.
        /// </summary>
        protected virtual bool ShouldSerializeTextBoxTextAlign() { return this.NordabexTextBox.SerializeTextAlign; }
        protected virtual bool ShouldSerializeMaximumValue() { return this.NordabexTextBox.SerializeMaximumValue; }
        protected virtual bool ShouldSerializeMinimumValue() { return this.NordabexTextBox.SerializeMinimumValue; }
        #endregion

        #region Component Designer generated code

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
                // Clearing the public events drops references to hosting-screen handlers, so the
                // disposed control does not keep those screens reachable.
                this.LabelSizeChanged = null;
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
                // Unhooks from the child controls with the same handler methods used in the
                // constructor; each line must match a subscription there.
                NordabexLabel.SizeChanged -= new System.EventHandler(this.NordabexLabel_SizeChanged);
                NordabexTextBox.BindingContextChanged -= new System.EventHandler(this.NordabexTextBox_BindingContextChanged);
                NordabexTextBox.CausesValidationChanged -= new System.EventHandler(this.NordabexTextBox_CausesValidationChanged);
                NordabexTextBox.Click -= new System.EventHandler(this.NordabexTextBox_Click);
                NordabexTextBox.DoubleClick -= new System.EventHandler(this.NordabexTextBox_DoubleClick);
                NordabexTextBox.EnabledChanged -= new System.EventHandler(this.NordabexTextBox_EnabledChanged);
                NordabexTextBox.GotFocus -= new EventHandler(NordabexTextBox_GotFocus);
                NordabexTextBox.KeyDown -= new System.Windows.Forms.KeyEventHandler(this.NordabexTextBox_KeyDown);
                NordabexTextBox.KeyPress -= new System.Windows.Forms.KeyPressEventHandler(this.NordabexTextBox_KeyPress);
                NordabexTextBox.KeyUp -= new System.Windows.Forms.KeyEventHandler(this.NordabexTextBox_KeyUp);
                NordabexTextBox.Leave -= new System.EventHandler(this.NordabexTextBox_Leave);
                NordabexTextBox.SizeChanged -= new System.EventHandler(this.NordabexTextBox_SizeChanged);
                NordabexTextBox.TextChanged -= new EventHandler(NordabexTextBox_TextChanged);
                NordabexTextBox.Validated -= new System.EventHandler(this.NordabexTextBox_Validated);
                NordabexTextBox.Validating -= new System.ComponentModel.CancelEventHandler(this.NordabexTextBox_Validating);
            }

            // Called after the unhooking so the children are released only once this control no
            // longer listens to them.
            base.Dispose(disposing);


        }

        /// <summary>
        /// The box is added first so that, docked to the bottom, it takes the lower edge, and the
        /// caption and marker sit above it at y = 0.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.NordabexLabel = new NORDABEX.UMS.FWK.UI.Label.NordabexLabel(this.components);
            this.NordabexTextBox = new NORDABEX.UMS.FWK.UI.TextBox.CurrencyTextBox(this.components);
            this.lblMandatory = new NORDABEX.UMS.FWK.UI.Label.NordabexLabel(this.components);
            this.SuspendLayout();
            // 
            // NordabexLabel
            // 
            this.NordabexLabel.Location = new System.Drawing.Point(0, 0);
            this.NordabexLabel.Name = "NordabexLabel";
            this.NordabexLabel.Size = new System.Drawing.Size(53, 13);
            this.NordabexLabel.TabIndex = 0;
            this.NordabexLabel.Text = "NordabexLabel";
            // 
            // NordabexTextBox
            // 
            this.NordabexTextBox.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.NordabexTextBox.Location = new System.Drawing.Point(0, 16);
            this.NordabexTextBox.Name = "NordabexTextBox";
            this.NordabexTextBox.Size = new System.Drawing.Size(67, 20);
            this.NordabexTextBox.TabIndex = 2;
            // 
            // lblMandatory
            // 
            this.lblMandatory.Location = new System.Drawing.Point(50, 0);
            this.lblMandatory.Name = "lblMandatory";
            this.lblMandatory.Size = new System.Drawing.Size(0, 13);
            this.lblMandatory.TabIndex = 1;
            // 
            // NordabexLblCurTxtGrp
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this.NordabexTextBox);
            this.Controls.Add(this.NordabexLabel);
            this.Controls.Add(this.lblMandatory);
            this.IsLabelFromResource = true;
            this.Name = "NordabexLblCurTxtGrp";
            this.Size = new System.Drawing.Size(67, 36);
            this.ResumeLayout(false);
            this.PerformLayout();
    
        }
        #endregion

    }
    #endregion
}
