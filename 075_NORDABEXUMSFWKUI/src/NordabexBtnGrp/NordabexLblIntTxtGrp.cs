/*
 * Builds a composite input from a caption label, an integer-only text box and a small marker label
 * that shows a red asterisk when the field is mandatory. The constructor lays out the three
 * children and hooks each text box event the class re-raises. Each handler calls a matching On
 * method that fires an argument-less event of the group, and Dispose detaches the same set. Most
 * public properties pass straight through to the text box or caption, so the inner controls hold
 * the state. Layout follows LabelAlign and the caption's width: the marker sits at the caption's
 * right edge, and in horizontal mode the text box is moved beside the caption when its size
 * changes.
 */
using NORDABEX.UMS.FWK.UI.Label;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using NORDABEX.UMS.FWK.UI;

namespace NORDABEX.UMS.FWK.UI.NordabexBtnGrp
{
    public class NordabexLblIntTxtGrp : NordabexUserControl, ILabelText
    {
        /// <summary>
        /// Several names share one underlying value, so a comparison with Horizontal is true for
        /// Left, Right, Center, MiddleLeft, TextAlignRight and LARight alike, and a comparison with
        /// Vertical is true for Top, TopLeft and TopCenter.
        /// </summary>
        public enum LabelAlignment
        {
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
            TextAlignRight = Horizontal,
            /// <summary>
            /// LARight takes Right's value, which is already Horizontal, so it also equals 2.
            /// </summary>
            LARight = Right,
            /// <summary>
            /// None is the only member with its own value; LabelAlign acts only on Horizontal, so
            /// None leaves the layout just as Vertical does.
            /// </summary>
            None = 3
        }

        #region Events

        /// <summary>
        /// Besides disposing the designer container, this tears down both directions of event
        /// wiring: it clears the group's own events so their subscribers are no longer referenced,
        /// and it removes this object's handlers from the child controls. The removal list must
        /// match the subscriptions in the constructor one for one.
        /// </summary>
        protected override void Dispose(bool disposing)
	    {
		if (disposing)
		{
		    if (components != null)
		    {
		        components.Dispose();
		    }
            // Inside the declaring class, assigning null to a field-like event drops all of its
            // subscribers at once.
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

            // Removing a new delegate built from the same target and method detaches the one added
            // in the constructor, because delegates compare equal on target and method.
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
		base.Dispose(disposing);
	    }

	    #region Private Methods
        /// <summary>
        /// Sets up the initial vertical layout. The caption is at (0,0) and 16 high, the text box
        /// sits below it at (0,16), and the marker is at (50,0), right after the 50-wide caption.
        /// The group's 67x36 size is the text box width 67 by 16 plus 20 rows. Tab order runs
        /// caption 0, marker 1, text box 2.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.NordabexLabel = new NORDABEX.UMS.FWK.UI.Label.NordabexLabel(this.components);
            this.NordabexTextBox = new NORDABEX.UMS.FWK.UI.TextBox.IntegerTextBox(this.components);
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
            // NordabexLblIntTxtGrp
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

        /// <summary>
        /// InitializeComponent has to run first: the child fields are null until it creates them,
        /// and each subscription below would then fail.
        /// </summary>
        public NordabexLblIntTxtGrp()
        {
            InitializeComponent();

			// Any handler added here needs a matching removal in Dispose.
			this.NordabexLabel.SizeChanged += new EventHandler(NordabexLabel_SizeChanged);
            this.NordabexTextBox.BindingContextChanged += new EventHandler(NordabexTextBox_BindingContextChanged);
            this.NordabexTextBox.CausesValidationChanged += new EventHandler(NordabexTextBox_CausesValidationChanged);
            this.NordabexTextBox.Click += new EventHandler(NordabexTextBox_Click);
            this.NordabexTextBox.DoubleClick += new EventHandler(NordabexTextBox_DoubleClick);
            this.NordabexTextBox.EnabledChanged += new EventHandler(NordabexTextBox_EnabledChanged);
            this.NordabexTextBox.GotFocus += new EventHandler(NordabexTextBox_GotFocus);
            this.NordabexTextBox.KeyDown += new KeyEventHandler(NordabexTextBox_KeyDown);
            this.NordabexTextBox.KeyPress += new KeyPressEventHandler(NordabexTextBox_KeyPress);
            this.NordabexTextBox.KeyUp += new KeyEventHandler(NordabexTextBox_KeyUp);
            this.NordabexTextBox.Leave += new EventHandler(NordabexTextBox_Leave);
            this.NordabexTextBox.SizeChanged += new EventHandler(NordabexTextBox_SizeChanged);
            this.NordabexTextBox.TextChanged += new EventHandler(NordabexTextBox_TextChanged);
            this.NordabexTextBox.Validated += new EventHandler(NordabexTextBox_Validated);
            this.NordabexTextBox.Validating += new CancelEventHandler(NordabexTextBox_Validating);
        }

	   /// <summary>
	   /// The group's events carry no arguments. Subscribers get no sender, no key data and no
	   /// CancelEventArgs, so setting Cancel from a TextBoxValidating subscriber is not possible;
	   /// the public NordabexTextBox field gives access to the full events. The Category attribute
	   /// groups only this first event in the property grid.
	   /// </summary>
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

       /// <summary>
       /// The delegate is copied into a local first, so a handler removed on another thread between
       /// the null check and the call cannot turn the call into a null invocation. Each On method
       /// below follows the same pattern.
       /// </summary>
       protected virtual void OnLabelSizeChanged()
       {
           LabelsSizeChangedHandler ls = LabelSizeChanged;
           if (ls != null)
           {
               ls();
           }
       }

       protected virtual void OnTextBoxBindingContextChanged()
       {
           TextBoxBindingContextChangedHandler tb = TextBoxBindingContextChanged;
           if (tb != null)
           {
               tb();
           }
       }

       protected virtual void OnTextBoxCausesValidationChanged()
       {
           TextBoxCausesValidationChangedHandler tb = TextBoxCausesValidationChanged;
           if (tb != null)
           {
               tb();
           }
       }

       protected virtual void OnTextBoxClick()
       {
           TextBoxClickHandler tb = TextBoxClick;
           if (tb != null)
           {
               tb();
           }
       }

       protected virtual void OnTextBoxDoubleClick()
       {
           TextBoxDoubleClickHandler tb = TextBoxDoubleClick;
           if (tb != null)
           {
               tb();
           }
       }

       protected virtual void OnTextBoxEnabledChanged()
       {
           TextBoxEnabledChangedHandler tb = TextBoxEnabledChanged;
           if (tb != null)
           {
               tb();
           }
       }

       protected virtual void OnTextBoxGotFocus()
       {
           TextBoxGotFocusHandler tb = TextBoxGotFocus;
           if (tb != null)
           {
               tb();
           }
       }

       protected virtual void OnTextBoxKeyDown()
       {
           TextBoxKeyDownHandler tb = TextBoxKeyDown;
           if (tb != null)
           {
               tb();
           }
       }

       protected virtual void OnTextBoxKeyPress()
       {
           TextBoxKeyPressHandler tb = TextBoxKeyPress;
           if (tb != null)
           {
               tb();
           }
       }

       protected virtual void OnTextBoxKeyUp()
       {
           TextBoxKeyUpHandler tb = TextBoxKeyUp;
           if (tb != null)
           {
               tb();
           }
       }

       protected virtual void OnTextBoxLeave()
       {
           TextBoxLeaveHandler tb = TextBoxLeave;
           if (tb != null)
           {
               tb();
           }
       }

       protected virtual void OnTextBoxSizeChanged()
       {
           TextBoxSizeChangedHandler tb = TextBoxSizeChanged;
           if (tb != null)
           {
               tb();
           }
       }

       protected virtual void OnTextBoxTextChanged()
       {
           TextBoxTextChangedHandler tb = TextBoxTextChanged;
           if (tb != null)
           {
               tb();
           }
       }

       protected virtual void OnTextBoxValidated()
       {
           TextBoxValidatedHandler tb = TextBoxValidated;
           if (tb != null)
           {
               tb();
           }
       }

       /// <summary>
       /// The CancelEventArgs from the text box's Validating event is not passed in here, so
       /// validation goes ahead unless the text box itself cancels it.
       /// </summary>
       protected virtual void OnTextBoxValidating()
       {
           TextBoxValidatingHandler tb = TextBoxValidating;
           if (tb != null)
           {
               tb();
           }
       }
        #endregion

        #region NordabexLabel Event Handlers
        /// <summary>
        /// Runs whenever the caption's size changes, for example after a new LabelText or
        /// LabelWidth. The marker is moved first. In horizontal mode the text box is then placed 10
        /// pixels right of the caption: with a caption 90 wide it goes to (100,0). In vertical mode
        /// the text box keeps its place below the caption.
        /// </summary>
        private void NordabexLabel_SizeChanged(object sender, EventArgs e)
        {
            this.SetMandatoryLabelLocation();
            if (this.LabelAlign == LabelAlignment.Horizontal)
            {
                // The gap here is 10, while the LabelAlign setter uses 15. A caption 80 wide
                // therefore gives x 95 right after LabelAlign is set, and x 90 after the next
                // caption resize.
                NordabexTextBox.Location = new Point(NordabexLabel.Width + 10, 0);
            }
            this.OnLabelSizeChanged();
        }
        #endregion

        #region NordabexTextBox Event Handlers
        private void NordabexTextBox_BindingContextChanged(object sender, EventArgs e)
        {
            this.OnTextBoxBindingContextChanged();
        }

        private void NordabexTextBox_CausesValidationChanged(object sender, EventArgs e)
        {
            this.OnTextBoxCausesValidationChanged();
        }

        private void NordabexTextBox_Click(object sender, EventArgs e)
        {
            this.OnTextBoxClick();
        }

        private void NordabexTextBox_DoubleClick(object sender, EventArgs e)
        {
            this.OnTextBoxDoubleClick();
        }

        /// <summary>
        /// The group's TabStop follows the inner text box. A disabled text box leaves the group out
        /// of tab order, and re-enabling it puts the group back.
        /// </summary>
        private void NordabexTextBox_EnabledChanged(object sender, EventArgs e)
        {
            if (NordabexTextBox.Enabled == false)
            {
                this.TabStop = false;
            }
            else
            {
                this.TabStop = true;
            }
            this.OnTextBoxEnabledChanged();
        }

        private void NordabexTextBox_GotFocus(object sender, EventArgs e)
        {
            this.OnTextBoxGotFocus();
        }

        private void NordabexTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            this.OnTextBoxKeyDown();
        }

        private void NordabexTextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            this.OnTextBoxKeyPress();
        }

        private void NordabexTextBox_KeyUp(object sender, KeyEventArgs e)
        {
            this.OnTextBoxKeyUp();
        }

        private void NordabexTextBox_Leave(object sender, EventArgs e)
        {
            this.OnTextBoxLeave();
        }

        private void NordabexTextBox_SizeChanged(object sender, EventArgs e)
        {
            this.OnTextBoxSizeChanged();
        }

        private void NordabexTextBox_TextChanged(object sender, EventArgs e)
        {
            this.OnTextBoxTextChanged();
        }
        private void NordabexTextBox_Validated(object sender, EventArgs e)
        {
            this.OnTextBoxValidated();
        }

        private void NordabexTextBox_Validating(object sender, CancelEventArgs e)
        {
            this.OnTextBoxValidating();
        }
        #endregion
        #region Public Methods
        /// <summary>
        /// Only the text box's Enabled flag is set; includeGrid is not read. The change raises
        /// EnabledChanged, which also updates TabStop through NordabexTextBox_EnabledChanged.
        /// </summary>
        public override void EnableControl(bool isEnabled, bool includeGrid)
        {
            this.NordabexTextBox.Enabled = isEnabled;
        }
        #endregion

        #region Public Properties

        //TextBox Properties begin
        public Color TextBoxBackColor
        {
            set
            {
            }
            get
            {
                return NordabexTextBox.BackColor;
            }
        }

        
        /// <summary>
        /// Hidden from the property grid because a binding context is assigned at run time, not in
        /// the designer.
        /// </summary>
        [Browsable(false)]
        public BindingContext TextBoxBindingContext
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

        [Browsable(true)]
        public CharacterCasing TextBoxCharacterCasing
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
        /// Returns the text box's own collection, so bindings added through this property bind the
        /// inner text box, not the group.
        /// </summary>
        [Browsable(false)]
        public ControlBindingsCollection TextBoxDataBindings
        {
            get
            {
                return this.NordabexTextBox.DataBindings;
            }
        }

        /// <summary>
        /// Setting this raises the text box's EnabledChanged, which updates the group's TabStop the
        /// same way EnableControl does.
        /// </summary>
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

        public Color TextBoxForeColor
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

        /// <summary>
        /// ViewEnabled belongs to IntegerTextBox; the group only forwards it.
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

        public int TextBoxMaxLength
        {
            get
            {
                return NordabexTextBox.MaxLength;
            }
            set
            {
                NordabexTextBox.MaxLength = value;
            }
        }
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
        /// Sets the tab position of the text box within the group, not the group's place among its
        /// siblings.
        /// </summary>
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

        public string TextBoxText
        {
            get
            {
                return NordabexTextBox.Text;
            }
            set
            {
                NordabexTextBox.Text = value;
            }
        }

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

        public int TextBoxHeight
        {
            get
            {
                return NordabexTextBox.Height;
            }
            set
            {
                this.NordabexTextBox.Height = value;
            }
        }
        //TextBox Properties end        

        //Label Properties Start
        public int LabelTabIndex
        {
            set
            {
                NordabexLabel.TabIndex = value;
            }
            get
            {
                return this.NordabexLabel.TabIndex;
            }
        }

        /// <summary>
        /// A new caption that changes the label's size raises its SizeChanged, which moves the
        /// marker and, in horizontal mode, the text box.
        /// </summary>
        public string LabelText
        {
            set
            {
                NordabexLabel.Text = value;
            }
            get
            {
                return this.NordabexLabel.Text;
            }
        }

        /// <summary>
        /// Changing the width raises the caption's SizeChanged and so repositions the marker and,
        /// in horizontal mode, the text box.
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

        /// <summary>
        /// The value is stored before the controls move, because NordabexLabel_SizeChanged reads
        /// LabelAlign to choose its layout. Any value other than Horizontal only records the choice
        /// and moves nothing. The group's own size is not changed here.
        /// </summary>
        public LabelAlignment LabelAlign
        {
            set
            {
                EnmLabelAlign = value;
                if (value == LabelAlignment.Horizontal)
                {
                    this.NordabexLabel.Location = new Point(0, 0);
                    // The position is fixed at the moment of setting, from the caption width at
                    // that time. A later change in caption width is handled by
                    // NordabexLabel_SizeChanged.
                    this.NordabexTextBox.Location = new Point(NordabexLabel.Width + 15, 0);
                }
            }
            get
            {
                return EnmLabelAlign;
            }
        }

        /// <summary>
        /// A plain stored flag. Unlike IsMandatory, it neither changes the marker nor reaches the
        /// text box.
        /// </summary>
        public bool IsRequired
        {
            get
            {
                return isRequired;
            }
            set
            {
                isRequired = value;
            }
        }
        //Label Properties End

        //Both Properties start
        public HorizontalAlignment TextBoxTextAlign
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
        /// Shows or hides the red asterisk and passes the flag to the text box.
        /// RefreshProperties.All makes the property grid re-read every property after a change.
        /// </summary>
        [Category("Mandatory")]
        [RefreshProperties(RefreshProperties.All)]
        public bool IsMandatory
        {
            get
            {
                return ismandatory;
            }
            set
            {
                this.ismandatory = value;

                if (ismandatory)
                {
                    lblMandatory.Text = "*";
                    // The color is reset on every change, because clearing the flag below swaps
                    // the marker to the default fore color.
                    lblMandatory.ForeColor = Color.Red;
                    this.NordabexTextBox.IsMandatory = true;
                }
                else
                {
                    lblMandatory.Text = "";
                    lblMandatory.ForeColor = Control.DefaultForeColor;
                    this.NordabexTextBox.IsMandatory = false;
                }
                // The marker only moves when the flag is set; when cleared, it keeps its place
                // with empty text.
                this.SetMandatoryLabelLocation();
            }
        }

        /// <summary>
        /// The bound is kept by IntegerTextBox as a 64-bit value; the group stores no copy.
        /// </summary>
        [Category("Validation")]
        [RefreshProperties(RefreshProperties.All)]
        public Int64 MinimumValue
        {
            set
            {
                NordabexTextBox.MinimumValue = value;
            }
            get
            {
                return NordabexTextBox.MinimumValue;
            }
        }

        [Category("Validation")]
        [RefreshProperties(RefreshProperties.All)]
        public Int64 MaximumValue
        {
            set
            {
                NordabexTextBox.MaximumValue = value;
            }
            get
            {
                return NordabexTextBox.MaximumValue;
            }
        }

        [Category("Validation")]
        [RefreshProperties(RefreshProperties.All)]
        public bool AllowNegative
        {
            set
            {
                NordabexTextBox.AllowNegative = value;
            }
            get
            {
                return NordabexTextBox.AllowNegative;
            }
        }

        /// <summary>
        /// This and the ValidationCompare properties below are passed straight to the text box,
        /// which holds the comparison setup.
        /// </summary>
        [Category("Validation")]
        [RefreshProperties(RefreshProperties.All)]
        public bool compareValidation
        {
            set
            {
                NordabexTextBox.compareValidation = value;
            }
            get
            {
                return NordabexTextBox.compareValidation;
            }
        }

        /// <summary>
        /// With DefaultValue set to None, the designer writes no code for Operator while it is left
        /// at None.
        /// </summary>
        [Category("ValidationCompare")]
        [DefaultValueAttribute(ValidationCompareOperator.None)]
        public ValidationCompareOperator Operator
        {
            set
            {
                NordabexTextBox.Operator = value;
            }
            get
            {
                return NordabexTextBox.Operator;
            }
        }

        /// <summary>
        /// Typed as UserControl, so any user control can be assigned; the text box decides how the
        /// comparison is made.
        /// </summary>
        [Category("ValidationCompare")]
        [RefreshProperties(RefreshProperties.All)]
        public UserControl ControlToCompare
        {
            set
            {
                NordabexTextBox.ControlToCompare = value;
            }
            get
            {
                return NordabexTextBox.ControlToCompare;
            }
        }

        [Category("ValidationCompare")]
        [RefreshProperties(RefreshProperties.All)]
        public string ValueToCompare
        {
            set
            {
                NordabexTextBox.ValueToCompare = value;
            }
            get
            {
                return NordabexTextBox.ValueToCompare;
            }
        }
        public bool AllowLeadingZero
        {
            set
            {
                NordabexTextBox.AllowLeadingZero = value;
            }
            get
            {
                return NordabexTextBox.AllowLeadingZero;
            }
        }

        /// <summary>
        /// Hidden from the property grid; DefaultValue(true) is the value the designer treats as
        /// unchanged.
        /// </summary>
        [Category("Behavior")]
        [DefaultValue(true)]
        [Browsable(false)]
        public bool ProcessEnterAsTab
        {
            get { return this.NordabexTextBox.ProcessEnterAsTab; }
            set { this.NordabexTextBox.ProcessEnterAsTab = value; }
        }
             
        //Both NordabexTextbox,NordabexLabel end
        protected override void SetRuntimeStyles(ControlStyles style, bool value)
        {
            // Applies the style to the group control itself, not to its children.
            SetStyle(style, value);
        }
    
     #endregion
     #region Local Variables
        /// <summary>
        /// Public, so callers can read the text box's full event arguments or properties that the
        /// group does not wrap.
        /// </summary>
        public TextBox.IntegerTextBox NordabexTextBox;
        private Label.NordabexLabel NordabexLabel;
        private System.ComponentModel.IContainer components;
        private Label.NordabexLabel lblMandatory;

        private bool ismandatory = false;
        private bool isRequired = false;
        private string strParentName = string.Empty;
        /// <summary>
        /// Starts as Vertical to match the stacked layout built in InitializeComponent.
        /// </summary>
        private LabelAlignment EnmLabelAlign = LabelAlignment.Vertical;

        #region Private Methods
        /// <summary>
        /// Places the marker at the caption's right edge on the top row; with the initial 50-wide
        /// caption that gives (50,0), the designer position. When the field is not mandatory, the
        /// marker is left where it is.
        /// </summary>
        private void SetMandatoryLabelLocation()
        {
            if (ismandatory)
            {
                lblMandatory.Location = new Point(NordabexLabel.Width, 0);
            }
        }

        #endregion

        /// <summary>
        /// Forwards to the base property. DefaultValue(true) matches the value InitializeComponent
        /// assigns, so the designer writes no code for it unless it is changed.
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

    #endregion
    }
}
