/*
 * Combines a caption label, a red asterisk label and a percentage text box into one user control
 * that reads as a single labelled input. The caption sits at the top and the text box directly
 * below it, and the asterisk is kept at the caption's right edge whenever the caption resizes or
 * the mandatory flag changes. Nearly all public properties pass straight through to the text box,
 * including its range, sign and comparison validation settings, so the group keeps no copies of
 * them. The constructor hooks the caption's and text box's events to private handlers, which
 * re-raise them as parameterless events of the group. Dispose clears those public events and
 * removes the hooks again.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
namespace NORDABEX.UMS.FWK.UI.NordabexBtnGrp
{
    public class NordabexLblPrcTxtGrp : NordabexUserControl, ILabelText
    {
        /// <summary>
        /// Public field, so callers can reach the inner percentage box directly as well as through
        /// the TextBox… wrapper properties below.
        /// </summary>
        public NORDABEX.UMS.FWK.UI.TextBox.PercentageTextBox NordabexTextBox;
        /// <summary>
        /// Caption shown at the top; its current width is the x position given to the asterisk.
        /// </summary>
        private NORDABEX.UMS.FWK.UI.Label.NordabexLabel NordabexLabel;
        /// <summary>
        /// Created in InitializeComponent and handed to each child's constructor; Dispose disposes
        /// it when disposing is true.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Holds "*" while mandatory and an empty string otherwise; its x position follows the
        /// caption's width.
        /// </summary>
        private NORDABEX.UMS.FWK.UI.Label.NordabexLabel lblMandatory;

        #region "Properties Methods & Events"

        /// <summary>
        /// DefaultValue(true) tells the designer that true is the default, so it writes this
        /// property only when it is false; InitializeComponent sets it to true to match.
        /// </summary>
        [System.ComponentModel.DefaultValue(true)]
        public override bool IsLabelFromResource { get => base.IsLabelFromResource; set => base.IsLabelFromResource = value; }

        /// <summary>
        /// Applies the requested style to the group itself through SetStyle, not to either child
        /// control.
        /// </summary>
        protected override void SetRuntimeStyles(ControlStyles style, bool value)
        {
            SetStyle(style, value);
        }
        #region Colors

        public Color TextBoxBackColor { get => NordabexTextBox.BackColor; set { } }

        #endregion

        #region Data Bindings

        /// <summary>
        /// Hidden from the property grid. Setting it replaces only the inner box's binding context,
        /// and the change comes back out as TextBoxBindingContextChanged through the forwarded
        /// event.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public BindingContext TextBoxBindingContext { get => NordabexTextBox.BindingContext; set => NordabexTextBox.BindingContext = value; }

        #endregion

        #region Data Handling

        [System.ComponentModel.Browsable(true)]

        public CharacterCasing TextBoxCharacterCasing { get => NordabexTextBox.CharacterCasing; set => NordabexTextBox.CharacterCasing = value; }

        #endregion

        #region Focus

        /// <summary>
        /// A change here reaches subscribers as TextBoxCausesValidationChanged.
        /// </summary>
        public bool TextBoxCausesValidation { get => NordabexTextBox.CausesValidation; set => NordabexTextBox.CausesValidation = value; }

        #endregion

        #region Data Bindings

        /// <summary>
        /// Read-only; bindings added to this collection bind the inner box's properties, not the
        /// group's.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public ControlBindingsCollection TextBoxDataBindings => NordabexTextBox.DataBindings;

        #endregion

        #region Behavior

        /// <summary>
        /// Setting this to false also clears TabStop on both the box and the group, through
        /// NordabexTextBox_EnabledChanged.
        /// </summary>
        public bool TextBoxEnabled { get { return NordabexTextBox.Enabled; } set { NordabexTextBox.Enabled = value; } }
        public bool TextBoxReadOnly { get { return NordabexTextBox.ReadOnly; } set { NordabexTextBox.ReadOnly = value; } }

        #endregion

        #region Appearance

        public Color TextBoxForeColor { get => NordabexTextBox.ForeColor; set => NordabexTextBox.ForeColor = value; }

        #endregion

        #region Behavior

        public int TextBoxMaxLength { get => NordabexTextBox.MaxLength; set => NordabexTextBox.MaxLength = value; }
        public bool TextBoxMultiline { get => NordabexTextBox.Multiline; set => NordabexTextBox.Multiline = value; }

        #endregion

        #region Appearance

        public char TextBoxPasswordChar { get => NordabexTextBox.PasswordChar; set => NordabexTextBox.PasswordChar = value; }

        #endregion

        #region Behavior

        /// <summary>
        /// Orders the inner box among the group's own children, where the caption is 0 and the
        /// asterisk is 1; it does not move the group in its form's tab order.
        /// </summary>
        public int TextBoxTabIndex { get => NordabexTextBox.TabIndex; set => NordabexTextBox.TabIndex = value; }

        #endregion

        #region Text Handling

        public string TextBoxText { get => NordabexTextBox.Text; set => NordabexTextBox.Text = value; }

        #endregion

        #region dimension

        public int TextBoxWidth { get => NordabexTextBox.Width; set => NordabexTextBox.Width = value; }

        #endregion
        /// <summary>
        /// Resizes only the inner box; the group's own Size, 67 by 36 after InitializeComponent, is
        /// left as it was.
        /// </summary>
        public int TextBoxHeight { get { return NordabexTextBox.Height; } set { NordabexTextBox.Height = value; } }


        #region Behavior

        public int LabelTabIndex { get => NordabexLabel.TabIndex; set => NordabexLabel.TabIndex = value; }

        #endregion
        #region Text Handling
        /// <summary>
        /// The caption auto-sizes, so new text can change its width, which raises SizeChanged and
        /// moves the asterisk through NordabexLabel_SizeChanged.
        /// </summary>
        public string LabelText { get => NordabexLabel.Text; set => NordabexLabel.Text = value; }
        #endregion
        #region dimension

        /// <summary>
        /// A new width also raises the caption's SizeChanged, so the asterisk is moved to the new
        /// right edge when the field is mandatory.
        /// </summary>
        public int LabelWidth { get => NordabexLabel.Width; set => NordabexLabel.Width = value; }
        #endregion
        /// <summary>
        /// Backing field for IsMandatory; SetMandatoryLabelLocation reads it to decide whether to
        /// move the asterisk.
        /// </summary>
        private bool ismandatory = false;
        #region Mandatory

        private bool isRequired = false;
        public bool IsRequired
        {
            get { return isRequired; }
            set { isRequired = value; }
        }
        #endregion

        #region Format
        public HorizontalAlignment TextBoxTextAlign { get => NordabexTextBox.TextAlign; set => NordabexTextBox.TextAlign = value; }
        #endregion
        #region Mandatory
        /// <summary>
        /// Shows or hides the asterisk and passes the same flag to the inner box.
        /// RefreshProperties.All makes the property grid re-read every property after this one is
        /// edited.
        /// </summary>
        [System.ComponentModel.Category("Mandatory")]
        [System.ComponentModel.RefreshProperties(System.ComponentModel.RefreshProperties.All)]
        public bool IsMandatory
        {
            get
            {
                return ismandatory;
            }
            set
            {
                ismandatory = value;
                if (ismandatory)
                {
                    // The asterisk is made visible by giving it text; the label itself is never
                    // hidden.
                    lblMandatory.Text = "*";
                    lblMandatory.ForeColor = Color.Red;
                    NordabexTextBox.IsMandatory = true;
                }
                else
                {
                    lblMandatory.Text = "";
                    // DefaultForeColor is the static default of Control, not the group's current
                    // ForeColor.
                    lblMandatory.ForeColor = DefaultForeColor;
                    NordabexTextBox.IsMandatory = false;
                }
                // Runs in both branches, but it moves the asterisk only when the field is
                // mandatory. An unmarked asterisk keeps its last position with empty text.
                SetMandatoryLabelLocation();
            }
        }
        #endregion
        #region Validation Properties

        #region Validation Range
        /// <summary>
        /// Stored only on the inner box; reading the property asks the box again, so a value set
        /// directly on NordabexTextBox shows up here too.
        /// </summary>
        [System.ComponentModel.Category("Validation")]
        [System.ComponentModel.RefreshProperties(System.ComponentModel.RefreshProperties.All)]
        public float MinimumValue
        {
            get { return NordabexTextBox.MinimumValue; }
            set { NordabexTextBox.MinimumValue = value; }
        }
        [System.ComponentModel.Category("Validation")]
        [System.ComponentModel.RefreshProperties(System.ComponentModel.RefreshProperties.All)]
        public float MaximumValue
        {
            get { return NordabexTextBox.MaximumValue; }
            set { NordabexTextBox.MaximumValue = value; }
        }
        #endregion

        #region Allow Negative
        /// <summary>
        /// Forwarded to the inner box; the group does not itself look at the sign of the entered
        /// value.
        /// </summary>
        [System.ComponentModel.Category("Validation")]
        [System.ComponentModel.RefreshProperties(System.ComponentModel.RefreshProperties.All)]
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

        #endregion
        #region Comparison Validation
        /// <summary>
        /// Lower-case name kept as it stands; the flag lives on the inner box alongside Operator,
        /// ControlToCompare and ValueToCompare.
        /// </summary>
        [System.ComponentModel.Category("Validation")]
        [System.ComponentModel.RefreshProperties(System.ComponentModel.RefreshProperties.All)]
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
        #endregion
        #endregion

        #region Validation Compare
        /// <summary>
        /// DefaultValue(None) means the designer writes this property only when an operator other
        /// than None is chosen.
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
        /// Passes any UserControl reference to the inner box, null included; the group itself does
        /// nothing with it.
        /// </summary>
        [System.ComponentModel.Category("ValidationCompare")]
        [System.ComponentModel.RefreshProperties(System.ComponentModel.RefreshProperties.All)]
        public UserControl ControlToCompare
        {
            get { return NordabexTextBox.ControlToCompare; }
            set { NordabexTextBox.ControlToCompare = value; }
        }
        [System.ComponentModel.Category("ValidationCompare")]
        [System.ComponentModel.RefreshProperties(System.ComponentModel.RefreshProperties.All)]
        public string ValueToCompare
        {
            get { return NordabexTextBox.ValueToCompare; }
            set { NordabexTextBox.ValueToCompare = value; }
        }
        #endregion

        #region Behavior

        /// <summary>
        /// Hidden from the property grid but still settable in code; DefaultValue(true) keeps the
        /// designer from writing it while it is true.
        /// </summary>
        [System.ComponentModel.Category("Behavior")]
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DefaultValue(true)]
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

        #endregion



        /// <summary>
        /// InitializeComponent must run first, because the child fields are null until it creates
        /// them and the hooks below dereference them.
        /// </summary>
        public NordabexLblPrcTxtGrp()
        {
            InitializeComponent();
            // The caption's SizeChanged drives the asterisk's position as well as the public
            // LabelSizeChanged event.
            NordabexLabel.SizeChanged += new EventHandler(NordabexLabel_SizeChanged);

            // Each text box event is routed to a private handler that calls the matching On…
            // method, which raises the group's own event.
            NordabexTextBox.BindingContextChanged += new EventHandler(NordabexTextBox_BindingContextChanged);
            NordabexTextBox.CausesValidationChanged += new EventHandler(NordabexTextBox_CausesValidationChanged);
            NordabexTextBox.Click += new EventHandler(NordabexTextBox_Click);
            NordabexTextBox.DoubleClick += new EventHandler(NordabexTextBox_DoubleClick);
            NordabexTextBox.EnabledChanged += new EventHandler(NordabexTextBox_EnabledChanged);
            NordabexTextBox.GotFocus += new EventHandler(NordabexTextBox_GotFocus);
            NordabexTextBox.KeyDown += new KeyEventHandler(NordabexTextBox_KeyDown);
            NordabexTextBox.KeyPress += new KeyPressEventHandler(NordabexTextBox_KeyPress);
            NordabexTextBox.KeyUp += new KeyEventHandler(NordabexTextBox_KeyUp);
            NordabexTextBox.Leave += new EventHandler(NordabexTextBox_Leave);
            NordabexTextBox.SizeChanged += new EventHandler(NordabexTextBox_SizeChanged);
            NordabexTextBox.TextChanged += new EventHandler(NordabexTextBox_TextChanged);
            NordabexTextBox.Validated += new EventHandler(NordabexTextBox_Validated);
            NordabexTextBox.Validating += new System.ComponentModel.CancelEventHandler(NordabexTextBox_Validating);
        }

        /// <summary>
        /// Work happens only when disposing is true; finalizer calls skip straight to base.Dispose.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }

                // Clearing the public events drops every subscriber's delegate, so no handler
                // outside the group is reached after disposal.
                LabelSizeChanged = null;
                TextBoxBindingContextChanged = null;
                TextBoxCausesValidationChanged = null;
                TextBoxClick = null;
                TextBoxDoubleClick = null;
                TextBoxEnabledChanged = null;
                TextBoxGotFocus = null;
                TextBoxKeyDown = null;
                TextBoxKeyPress = null;
                TextBoxKeyUp = null;
                TextBoxLeave = null;
                TextBoxSizeChanged = null;
                TextBoxTextChanged = null;
                TextBoxValidated = null;
                TextBoxValidating = null;

                // A new delegate made from the same instance method compares equal to the one
                // added in the constructor, so each line removes that earlier subscription.
                NordabexLabel.SizeChanged -= new EventHandler(NordabexLabel_SizeChanged);

                NordabexTextBox.BindingContextChanged -= new EventHandler(NordabexTextBox_BindingContextChanged);
                NordabexTextBox.CausesValidationChanged -= new EventHandler(NordabexTextBox_CausesValidationChanged);
                NordabexTextBox.Click -= new EventHandler(NordabexTextBox_Click);
                NordabexTextBox.DoubleClick -= new EventHandler(NordabexTextBox_DoubleClick);
                NordabexTextBox.EnabledChanged -= new EventHandler(NordabexTextBox_EnabledChanged);
                NordabexTextBox.GotFocus -= new EventHandler(NordabexTextBox_GotFocus);
                NordabexTextBox.KeyDown -= new KeyEventHandler(NordabexTextBox_KeyDown);
                NordabexTextBox.KeyPress -= new KeyPressEventHandler(NordabexTextBox_KeyPress);
                NordabexTextBox.KeyUp -= new KeyEventHandler(NordabexTextBox_KeyUp);
                NordabexTextBox.Leave -= new EventHandler(NordabexTextBox_Leave);
                NordabexTextBox.SizeChanged -= new EventHandler(NordabexTextBox_SizeChanged);
                NordabexTextBox.TextChanged -= new EventHandler(NordabexTextBox_TextChanged);
                NordabexTextBox.Validated -= new EventHandler(NordabexTextBox_Validated);
                NordabexTextBox.Validating -= new System.ComponentModel.CancelEventHandler(NordabexTextBox_Validating);
            }

            // Called last, after the children's events have been detached.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out a 67 by 36 group: the caption at (0,0) is 16 high and the text box below it at
        /// (0,16) is 20 high, so 16 + 20 = 36. The asterisk starts at (50,0), the caption's initial
        /// width, with zero width and no text. Tab indexes put the caption at 0, the asterisk at 1
        /// and the box at 2. Layout is suspended while properties are set, and ResumeLayout(false)
        /// resumes it without forcing an immediate layout pass.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            NordabexLabel = new NORDABEX.UMS.FWK.UI.Label.NordabexLabel(components);
            NordabexTextBox = new NORDABEX.UMS.FWK.UI.TextBox.PercentageTextBox(components);
            lblMandatory = new NORDABEX.UMS.FWK.UI.Label.NordabexLabel(components);
            SuspendLayout();

            NordabexLabel.AutoSize = true;
            NordabexLabel.FlatStyle = FlatStyle.System;
            NordabexLabel.Location = new Point(0, 0);
            NordabexLabel.Name = "NordabexLabel";
            NordabexLabel.Size = new Size(50, 16);
            NordabexLabel.TabIndex = 0;
            NordabexLabel.Text = "NordabexLabel";

            NordabexTextBox.Location = new Point(0, 16);
            NordabexTextBox.Name = "NordabexTextBox";
            NordabexTextBox.Size = new Size(67, 20);
            NordabexTextBox.TabIndex = 2;
            NordabexTextBox.Text = "";

            lblMandatory.AutoSize = true;
            lblMandatory.FlatStyle = FlatStyle.System;
            lblMandatory.ForeColor = Color.Red;
            lblMandatory.Location = new Point(50, 0);
            lblMandatory.Name = "lblMandatory";
            lblMandatory.Size = new Size(0, 16);
            lblMandatory.TabIndex = 1;

            Controls.Add(NordabexTextBox);
            Controls.Add(NordabexLabel);
            Controls.Add(lblMandatory);
            IsLabelFromResource = true;
            Name = "NordabexLblTxtGrp";
            Size = new Size(67, 36);
            ResumeLayout(false);
        }

        #region Events

        #region Label Size Changed

        /// <summary>
        /// Like the other events below, it is invoked with no arguments, so subscribers learn only
        /// that the event happened, not its sender or data.
        /// </summary>
        [System.ComponentModel.Category("Action")]
        public event LabelsSizeChangedHandler LabelSizeChanged;

        #endregion

        #region Text Box BindingContext Changed

        public event TextBoxBindingContextChangedHandler TextBoxBindingContextChanged;

        #endregion

        #region Text Box Causes Validation Changed

        public event TextBoxCausesValidationChangedHandler TextBoxCausesValidationChanged;

        #endregion

        #region Text Box Click

        public event TextBoxClickHandler TextBoxClick;

        #endregion

        #region Text Box Mouse Double Click

        public event TextBoxDoubleClickHandler TextBoxDoubleClick;

        #endregion

        #region Text Box Enabled Changed

        public event TextBoxEnabledChangedHandler TextBoxEnabledChanged;

        #endregion

        #region Text Box Got Focus

        public event TextBoxGotFocusHandler TextBoxGotFocus;

        #endregion

        #region Text Box Key Down

        public event TextBoxKeyDownHandler TextBoxKeyDown;

        #endregion

        #region Text Box Key Press

        public event TextBoxKeyPressHandler TextBoxKeyPress;

        #endregion

        #region Text Box Key Up

        public event TextBoxKeyUpHandler TextBoxKeyUp;

        #endregion

        #region Text Box Leave

        public event TextBoxLeaveHandler TextBoxLeave;

        #endregion

        #region Text Box Size Changed

        public event TextBoxSizeChangedHandler TextBoxSizeChanged;

        #endregion

        #region Text Box Text Changed

        public event TextBoxTextChangedHandler TextBoxTextChanged;

        #endregion

        #region Text Box Validated

        public event TextBoxValidatedHandler TextBoxValidated;

        #endregion

        #region Text Box Validating

        public event TextBoxValidatingHandler TextBoxValidating;

        #endregion

        #endregion
        #region Event Methods

        #region Label Size Changed

        /// <summary>
        /// The null check means nothing is called when there are no subscribers. Being protected
        /// virtual, a subclass can override this to act before or instead of raising the event; the
        /// other On… methods follow the same pattern.
        /// </summary>
        protected virtual void OnLabelSizeChanged()
        {
            if (LabelSizeChanged != null)
            {
                LabelSizeChanged();
            }
        }

        #endregion

        #region Text Box BindingContextChanged

        protected virtual void OnTextBoxBindingContextChanged()
        {
            if (TextBoxBindingContextChanged != null)
            {
                TextBoxBindingContextChanged();
            }
        }

        #endregion
        #region Text Box Causes Validation Changed

        protected virtual void OnTextBoxCausesValidationChanged()
        {
            if (TextBoxCausesValidationChanged != null)
            {
                TextBoxCausesValidationChanged();
            }
        }

        #endregion

        #region Text Box Click

        protected virtual void OnTextBoxClick()
        {
            if (TextBoxClick != null)
            {
                TextBoxClick();
            }
        }

        #endregion

        #region Text Box Double Click

        protected virtual void OnTextBoxDoubleClick()
        {
            if (TextBoxDoubleClick != null)
            {
                TextBoxDoubleClick();
            }
        }

        #endregion

        #region Text Box Enabled Changed

        protected virtual void OnTextBoxEnabledChanged()
        {
            if (TextBoxEnabledChanged != null)
            {
                TextBoxEnabledChanged();
            }
        }

        #endregion

        #region Text Box Got Focus

        protected virtual void OnTextBoxGotFocus()
        {
            if (TextBoxGotFocus != null)
            {
                TextBoxGotFocus();
            }
        }

        #endregion

        #region Text Box Key Down

        /// <summary>
        /// The KeyEventArgs from the inner box are not passed on, so subscribers cannot read the
        /// key or mark it handled.
        /// </summary>
        protected virtual void OnTextBoxKeyDown()
        {
            if (TextBoxKeyDown != null)
            {
                TextBoxKeyDown();
            }
        }

        #endregion

        #region Text Box Key Press

        protected virtual void OnTextBoxKeyPress()
        {
            if (TextBoxKeyPress != null)
            {
                TextBoxKeyPress();
            }
        }

        #endregion

        #region Text Box Key Up

        protected virtual void OnTextBoxKeyUp()
        {
            if (TextBoxKeyUp != null)
            {
                TextBoxKeyUp();
            }
        }

        #endregion

        #region Text Box Leave

        protected virtual void OnTextBoxLeave()
        {
            if (TextBoxLeave != null)
            {
                TextBoxLeave();
            }
        }

        #endregion

        #region Text Box Size Changed

        protected virtual void OnTextBoxSizeChanged()
        {
            if (TextBoxSizeChanged != null)
            {
                TextBoxSizeChanged();
            }
        }

        #endregion

        #region Text Box Text Changed

        protected virtual void OnTextBoxTextChanged()
        {
            if (TextBoxTextChanged != null)
            {
                TextBoxTextChanged();
            }
        }

        #endregion

        #region Text Box Validated

        protected virtual void OnTextBoxValidated()
        {
            if (TextBoxValidated != null)
            {
                TextBoxValidated();
            }
        }

        #endregion

        #region Text Box Validating

        /// <summary>
        /// The inner box's CancelEventArgs is not passed on, so a subscriber cannot cancel
        /// validation or keep focus in the box.
        /// </summary>
        protected virtual void OnTextBoxValidating()
        {
            if (TextBoxValidating != null)
            {
                TextBoxValidating();
            }
        }

        #endregion

        #endregion
        #region Event Handler

        #region Event Handler - Label

        /// <summary>
        /// Moves the asterisk first, so LabelSizeChanged subscribers already see the final layout.
        /// </summary>
        private void NordabexLabel_SizeChanged(object sender, EventArgs e)
        {
            SetMandatoryLabelLocation();
            OnLabelSizeChanged();
        }

        #endregion

        #region Event Handler - Text Box

        private void NordabexTextBox_BindingContextChanged(object sender, EventArgs e)
        {
            OnTextBoxBindingContextChanged();
        }

        private void NordabexTextBox_CausesValidationChanged(object sender, EventArgs e)
        {
            OnTextBoxCausesValidationChanged();
        }

        private void NordabexTextBox_Click(object sender, EventArgs e)
        {
            OnTextBoxClick();
        }

        private void NordabexTextBox_DoubleClick(object sender, EventArgs e)
        {
            OnTextBoxDoubleClick();
        }

        /// <summary>
        /// Keeps TabStop in step with Enabled on both the inner box and the group, so tabbing skips
        /// the whole group while the box is disabled. It then raises TextBoxEnabledChanged.
        /// </summary>
        private void NordabexTextBox_EnabledChanged(object sender, EventArgs e)
        {
            if (!NordabexTextBox.Enabled)
            {
                NordabexTextBox.TabStop = false;
                TabStop = false;

            }
            else
            {
                NordabexTextBox.TabStop = true;
                TabStop = true;
            }
            OnTextBoxEnabledChanged();
        }

        private void NordabexTextBox_GotFocus(object sender, EventArgs e)
        {
            OnTextBoxGotFocus();
        }

        /// <summary>
        /// The key events only signal that a key went down, was pressed or came up; no key data
        /// crosses to the group's subscribers.
        /// </summary>
        private void NordabexTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            OnTextBoxKeyDown();
        }

        private void NordabexTextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            OnTextBoxKeyPress();
        }

        private void NordabexTextBox_KeyUp(object sender, KeyEventArgs e)
        {
            OnTextBoxKeyUp();
        }

        private void NordabexTextBox_Leave(object sender, EventArgs e)
        {
            OnTextBoxLeave();
        }

        private void NordabexTextBox_SizeChanged(object sender, EventArgs e)
        {
            OnTextBoxSizeChanged();
        }

        private void NordabexTextBox_TextChanged(object sender, EventArgs e)
        {
            OnTextBoxTextChanged();
        }

        private void NordabexTextBox_Validated(object sender, EventArgs e)
        {
            OnTextBoxValidated();
        }

        /// <summary>
        /// Raises TextBoxValidating while the inner box is validating; the outcome of validation
        /// still rests on the box and the framework, since no cancel flag is forwarded.
        /// </summary>
        private void NordabexTextBox_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            OnTextBoxValidating();
        }

        #endregion

        #endregion
        #region "Start Up Items"

        /// <summary>
        /// Only the box is enabled or disabled; the caption and asterisk keep their state, and
        /// includeGrid is not used here. Setting Enabled also triggers the TabStop update in
        /// NordabexTextBox_EnabledChanged.
        /// </summary>
        public override void EnableControl(bool isEnabled, bool includeGrid)
        {
            NordabexTextBox.Enabled = isEnabled;
        }


        /// <summary>
        /// Places the asterisk at the caption's right edge only when mandatory. For example, a
        /// caption that auto-sizes to 80 pixels wide puts the asterisk at (80,0). When the field is
        /// not mandatory, the asterisk keeps whatever position it had.
        /// </summary>
        private void SetMandatoryLabelLocation()
        {
            if (ismandatory)
            {
                lblMandatory.Location = new Point(NordabexLabel.Width, 0);
            }
        }
        #endregion
    }
}
