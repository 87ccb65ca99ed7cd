using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace NORDABEX.UMS.FWK.UI.NordabexBtnGrp
{
    /// <summary>
    /// Custom grouped control which contains a label and a Custom Control StringTextBox.
    /// </summary>
    public class NordabexLblStrTxtGrp : NordabexUserControl, ILabelText, ILabeledInput
    {
        /// <summary>
        /// The name of the parent form
        /// </summary>
        string strParentName				= string.Empty									;

        #region Members ...

        public NORDABEX.UMS.FWK.UI.TextBox.StringTextBox NordabexTextBox                            = null;
        public NORDABEX.UMS.FWK.UI.Label.NordabexLabel NordabexLabel                                    = null                                          ;
        private System.ComponentModel.IContainer components                                 = null;
        private NORDABEX.UMS.FWK.UI.Label.NordabexLabel lblMandatory                                = null;

        private bool ismandatory                                                            = false                                         ;
        private bool isRequired                                                             = false                                         ;

        private LabelAlignment EnmLabelAlign                                                = LabelAlignment.Vertical                       ;

        #endregion Members ...



        #region Methods ...

		/// <summary>
		/// Default Constructor
		/// </summary>
        public NordabexLblStrTxtGrp()
        {
            InitializeComponent();

            // Register the events //
            NordabexLabel.SizeChanged			+= new System.EventHandler ( NordabexLabel_SizeChanged )						;

            NordabexTextBox.BindingContextChanged			+= new System.EventHandler ( NordabexTextBox_BindingContextChanged )					;
            NordabexTextBox.CausesValidationChanged			+= new System.EventHandler ( NordabexTextBox_CausesValidationChanged )					;
            NordabexTextBox.Click							+= new System.EventHandler ( NordabexTextBox_Click )									;
            NordabexTextBox.DoubleClick						+= new System.EventHandler ( NordabexTextBox_DoubleClick )								;
			NordabexTextBox.EnabledChanged					+= new System.EventHandler ( NordabexTextBox_EnabledChanged )							;
            NordabexTextBox.GotFocus						+= new System.EventHandler ( NordabexTextBox_GotFocus )									;
            NordabexTextBox.KeyDown							+= new System.Windows.Forms.KeyEventHandler ( NordabexTextBox_KeyDown )					;
            NordabexTextBox.KeyPress						+= new System.Windows.Forms.KeyPressEventHandler ( NordabexTextBox_KeyPress )			;
            NordabexTextBox.KeyUp							+= new System.Windows.Forms.KeyEventHandler ( NordabexTextBox_KeyUp )					;
            NordabexTextBox.Leave							+= new System.EventHandler ( NordabexTextBox_Leave )									;
            NordabexTextBox.SizeChanged						+= new System.EventHandler ( NordabexTextBox_SizeChanged )								;
            NordabexTextBox.TextChanged						+= new System.EventHandler ( NordabexTextBox_TextChanged )								;
            NordabexTextBox.Validated						+= new System.EventHandler ( NordabexTextBox_Validated )								;
            NordabexTextBox.Validating						+= new System.ComponentModel.CancelEventHandler ( NordabexTextBox_Validating )			;

            // Default values //
            DefaultTextBoxHeight = 20;
            DefaultTextBoxWidth = 67;
        }

		/// <summary>
		/// cleanup
		/// </summary>
		/// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();

				// Remove all events handlers //
				LabelSizeChanged					= null												;
		

				TextBoxBindingContextChanged 		= null;
				TextBoxCausesValidationChanged 		= null;
				TextBoxClick 						= null;
				TextBoxDoubleClick 					= null;
				TextBoxEnabledChanged 				= null;
				TextBoxGotFocus 					= null;
				TextBoxKeyDown 						= null;
				TextBoxKeyPress 					= null;
				TextBoxKeyUp 						= null;
				TextBoxLeave 						= null;
				TextBoxSizeChanged 					= null;
				TextBoxTextChanged 					= null;
				TextBoxValidated 					= null;
				TextBoxValidating 					= null;

				// Unregister the events //
				NordabexLabel.SizeChanged															-= new System.EventHandler ( NordabexLabel_SizeChanged )			;

				NordabexTextBox.BindingContextChanged									-= new System.EventHandler ( NordabexTextBox_BindingContextChanged )			;
				NordabexTextBox.CausesValidationChanged									-= new System.EventHandler ( NordabexTextBox_CausesValidationChanged )			;
				NordabexTextBox.Click																-= new System.EventHandler ( NordabexTextBox_Click )			;
				NordabexTextBox.DoubleClick															-= new System.EventHandler ( NordabexTextBox_DoubleClick )					;
				NordabexTextBox.EnabledChanged														-= new System.EventHandler ( NordabexTextBox_EnabledChanged )					;
				NordabexTextBox.GotFocus															-= new System.EventHandler ( NordabexTextBox_GotFocus )	;
				NordabexTextBox.KeyDown																-= new System.Windows.Forms.KeyEventHandler ( NordabexTextBox_KeyDown )	;
				NordabexTextBox.KeyPress															-= new System.Windows.Forms.KeyPressEventHandler ( NordabexTextBox_KeyPress )	;
				NordabexTextBox.KeyUp																-= new System.Windows.Forms.KeyEventHandler ( NordabexTextBox_KeyUp )					;
				NordabexTextBox.Leave																-= new System.EventHandler ( NordabexTextBox_Leave )					;
				NordabexTextBox.SizeChanged															-= new System.EventHandler ( NordabexTextBox_SizeChanged )					;
				NordabexTextBox.TextChanged															-= new System.EventHandler ( NordabexTextBox_TextChanged )	;
				NordabexTextBox.Validated															-= new System.EventHandler ( NordabexTextBox_Validated )			;
				NordabexTextBox.Validating															-= new System.ComponentModel.CancelEventHandler ( NordabexTextBox_Validating )						;
			}
            base.Dispose(disposing);
        }

		/// <summary>
		/// Creates the child controls and sets up the layout
		/// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.NordabexLabel = new NORDABEX.UMS.FWK.UI.Label.NordabexLabel(this.components); 
            this.NordabexTextBox = new NORDABEX.UMS.FWK.UI.TextBox.StringTextBox(this.components);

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
            // NordabexLblStrTxtGrp
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this.NordabexTextBox);
            this.Controls.Add(this.NordabexLabel);
            this.Controls.Add(this.lblMandatory);
            this.IsLabelFromResource = true;
            this.Name = "NordabexLblStrTxtGrp";
            this.Size = new System.Drawing.Size(67, 36);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

		#endregion Methods ...


        #region Events

        [System.ComponentModel.Category("Action")] // Group where in the event will appear.
        public event LabelsSizeChangedHandler LabelSizeChanged;

        // Will not defined documentation for the event following the above pattern //
        #pragma warning disable 1591
        public event TextBoxBindingContextChangedHandler TextBoxBindingContextChanged		;
        public event TextBoxCausesValidationChangedHandler TextBoxCausesValidationChanged	;
        public event TextBoxClickHandler TextBoxClick										;
        public event TextBoxDoubleClickHandler TextBoxDoubleClick							;
        public event TextBoxEnabledChangedHandler TextBoxEnabledChanged						;
        public event TextBoxGotFocusHandler TextBoxGotFocus									;
        public event TextBoxKeyDownHandler TextBoxKeyDown									;
        public event TextBoxKeyPressHandler TextBoxKeyPress									;
        public event TextBoxKeyUpHandler TextBoxKeyUp										;
        public event TextBoxLeaveHandler TextBoxLeave										;
        public event TextBoxSizeChangedHandler TextBoxSizeChanged							;
        public event TextBoxTextChangedHandler TextBoxTextChanged							;
        public event TextBoxValidatedHandler TextBoxValidated								;
        public event TextBoxValidatingHandler TextBoxValidating								;

        #pragma warning restore 1591

		protected virtual void OnLabelSizeChanged () 
		{
			LabelSizeChanged?.Invoke () ;
		}

		protected virtual void OnTextBoxBindingContextChanged () 
		{
			TextBoxBindingContextChanged?.Invoke ();
		}
		
		protected virtual void OnTextBoxCausesValidationChanged () 
		{
			TextBoxCausesValidationChanged?.Invoke () ;
		}
		
		protected virtual void OnTextBoxClick () 
		{
			TextBoxClick?.Invoke () ;
		}

		protected virtual void OnTextBoxDoubleClick () 
		{
			TextBoxDoubleClick?.Invoke () ;
		}

        protected virtual void OnTextBoxEnabledChanged()
        {
            TextBoxEnabledChanged?.Invoke();
        }

		protected virtual void OnTextBoxGotFocus () 
		{
			TextBoxGotFocus?.Invoke () ;
		}

		protected virtual void OnTextBoxKeyDown () 
		{
			TextBoxKeyDown?.Invoke () ;
		}

		protected virtual void OnTextBoxKeyPress () 
		{
			TextBoxKeyPress?.Invoke () ;
		}

		protected virtual void OnTextBoxKeyUp () 
		{
			TextBoxKeyUp?.Invoke () ;
		}

		protected virtual void OnTextBoxLeave () 
		{
			TextBoxLeave?.Invoke () ;
		}

		protected virtual void OnTextBoxSizeChanged () 
		{
			TextBoxSizeChanged?.Invoke () ;
		}

		protected virtual void OnTextBoxTextChanged () 
		{
			TextBoxTextChanged?.Invoke () ;
		}

		protected virtual void OnTextBoxValidated () 
		{
			TextBoxValidated?.Invoke () ;
		}

		protected virtual void OnTextBoxValidating () 
		{
			TextBoxValidating?.Invoke () ;
		}
		#endregion Events

		#region Handlers
        private void NordabexLabel_SizeChanged(System.Object sender, System.EventArgs e)
        {
            SetMandatoryLabelLocation();
            OnLabelSizeChanged();
        }

        private void NordabexTextBox_BindingContextChanged(System.Object sender, System.EventArgs e)
        {
            this.OnTextBoxBindingContextChanged();
        }

        private void NordabexTextBox_CausesValidationChanged (System.Object sender, System.EventArgs e)
		{
			OnTextBoxCausesValidationChanged () ;
		}

        private void NordabexTextBox_Click (System.Object sender, System.EventArgs e)
		{
			OnTextBoxClick () ;
		}

        private void NordabexTextBox_DoubleClick(System.Object sender, System.EventArgs e)
        {
            OnTextBoxDoubleClick();
        }

        private void NordabexTextBox_EnabledChanged(System.Object sender, System.EventArgs e)
        {
            if (!this.NordabexTextBox.Enabled)
            {
                this.NordabexTextBox.TabStop = false;
                this.TabStop = false;
            }
            else
            {
                this.NordabexTextBox.TabStop = true;
                this.TabStop = true;
            }

            OnTextBoxEnabledChanged();
        }

        private void NordabexTextBox_GotFocus (System.Object sender, System.EventArgs e)
		{
			OnTextBoxGotFocus () ;
		}

        private void NordabexTextBox_KeyDown (System.Object sender, System.Windows.Forms.KeyEventArgs e)
		{
			OnTextBoxKeyDown () ;
		}

        private void NordabexTextBox_KeyPress (System.Object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			OnTextBoxKeyPress () ;
		}

        private void NordabexTextBox_KeyUp (System.Object sender, System.Windows.Forms.KeyEventArgs e)
		{
			OnTextBoxKeyUp () ;
		}

        private void NordabexTextBox_Leave (System.Object sender, System.EventArgs e)
		{
			OnTextBoxLeave () ;
		}

        private void NordabexTextBox_SizeChanged (System.Object sender, System.EventArgs e)
		{
			OnTextBoxSizeChanged () ;
		}

        private void NordabexTextBox_TextChanged (System.Object sender, System.EventArgs e)
		{
			OnTextBoxTextChanged () ;
		}

        private void NordabexTextBox_Validated (System.Object sender, System.EventArgs e)
		{
			OnTextBoxValidated () ;
		}

        private void NordabexTextBox_Validating (System.Object sender, System.ComponentModel.CancelEventArgs e)
		{
			OnTextBoxValidating () ;
		}
		#endregion Handlers

        #region Properties
        /// <summary>
		/// Enables or disables the text box according to the form mode
		/// </summary>
		public override void EnableControl(bool isEnabled, bool includeGrid)
		{
            NordabexTextBox.Enabled = StateController.CheckFormMode(this, isEnabled, this.ViewEnabled);
		}

        [System.ComponentModel.Browsable(false)]
        public System.Drawing.Color TextBoxBackColor
        {
            get
            {
                return NordabexTextBox.BackColor;
            }
            set
            {
            }
        }
        ///<summary>
        /// Gets or sets the binding context for the TextBox.
        /// </summary>
        /// <returns>
        /// The <see cref="T:System.Windows.Forms.BindingContext"/> for the <see cref="T:System.Windows.Forms.TextBox"/>.
        /// </returns>
        [System.ComponentModel.Browsable(false)]
        public System.Windows.Forms.BindingContext TextBoxBindingContext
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

        [DefaultValue(CharacterCasing.Normal)]
        [System.ComponentModel.Browsable(true)]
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
        /// Gets or sets a value indicating whether the control causes validation to be performed on any controls that require validation when it receives focus.
        /// </summary>
        /// <returns>
        /// <see langword="true"/> if the control causes validation to be performed on descendant controls; otherwise, <see langword="false"/>.
        /// </returns>
        [System.ComponentModel.DefaultValue(true)]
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
        /// Gets the data bindings for the control.
        /// </summary>
        /// <returns>
        /// The <see cref="T:System.Windows.Forms.ControlBindingsCollection"/> that contains the <see cref="T:System.Windows.Forms.Binding"/> objects for the control.
        /// </returns>
        [System.ComponentModel.Browsable(false)]
        public System.Windows.Forms.ControlBindingsCollection TextBoxDataBindings
        {
            get
            {
                return NordabexTextBox.DataBindings;
            }
        }

        ///<summary>
        /// Gets or sets a value indicating whether the control can respond to user interaction.
        /// </summary>
        /// <returns>
        /// true if the control can respond to user interaction; otherwise, false. The default is true.
        /// </returns>
		[System.ComponentModel.DefaultValue(true)]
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

		///<summary>
		/// set/get the readonly status of the field 
		///</summary>
		[DefaultValue(false)]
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

        [System.ComponentModel.Browsable(false)]
        public System.Drawing.Color TextBoxForeColor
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

        ///<summary>
        /// Gets or sets a value indicating whether the control role on the grid 
        ///</summary>
		[DefaultValue(false)]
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
        /// Gets or sets the maximum number of characters the user can type into the text box control.
        /// </summary>
        /// <returns>
        /// The number of characters that can be entered into the control. The default is 32,767.
        /// </returns>
        [DefaultValue(32767)]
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

        /// <summary>
        /// Gets or sets a value indicating whether this is a multiline System.Windows.Forms.TextBox control.
        /// </summary>
        /// <returns>
        /// true if this is a multiline System.Windows.Forms.TextBox control; otherwise, false. The default is false.
        /// </returns>
        [DefaultValue(false)]
        public bool TextBoxMultiline
        {
            get
            {
                return NordabexTextBox.Multiline;
            }
            set
            {
                NordabexTextBox.Multiline = value;
                NordabexTextBox.AcceptsReturn = value;
            }
        }

        /// <summary>
        /// Gets or sets the character used to mask characters of a password in a single-line System.Windows.Forms.TextBox control.
        /// </summary>
        /// <returns>
        /// The character to be displayed in place of the actual text; or the character (null) if the text should be displayed as typed. The default is the character (null).
        /// </returns>
        [DefaultValue('\0')]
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
        /// Gets/Set or sets the tab order of a control within its container.
        /// </summary>
        /// <returns>
        /// The index value of the control within the set of controls within its container. The controls in the container are included in the tab order.
        /// </returns>
        [DefaultValue(2)]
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
        /// Gets or sets the current text in the edit control 
        /// </summary>
        /// <returns>
        /// The text displayed in the control.
        /// </returns>
        [DefaultValue("")]
        [Bindable(true)]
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

        /// <summary>
        /// Gets or sets the width of the text box.
        /// </summary>
        [Browsable(false)] 
        public int TextBoxWidth
        {
            get
            {
                return NordabexTextBox.Width;
            }
            set            {
                NordabexTextBox.Width = value;
            }
        }

        protected virtual int DefaultTextBoxWidth
        {
            get ;
            set ;
        }

        ///<summary>
        ///  Gets or sets a value indicating whether word wrapping should be applied to the multi-line TextBox control For the moment only Vertical Scroll bar are allowed.
        ///</summary>
        ///<returns>
        /// One of the ScrollBars values. Only <see cref="F:System.Windows.Forms.ScrollBars.Vertical"/> and <see cref="F:System.Windows.Forms.ScrollBars.None"/> are supported. The default is <see cref="F:System.Windows.Forms.ScrollBars.None"/>.
        ///</returns>
        [DefaultValue(ScrollBars.None)]
        public ScrollBars TextBoxScrollBar
        {
            get
            {
                return NordabexTextBox.ScrollBars;
            }
            set
            {
                NordabexTextBox.ScrollBars = value;
            }
        }

        [System.ComponentModel.Category("Appearance")]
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

		// This is the height of the control when Multine is set to false, we don't save it when the
		// Multline is set to false. If we save it and load it back we got a textbox of bad height //

		[System.ComponentModel.Description("The default height of the text box")]
		protected int DefaultTextBoxHeight
		{
			get ;
			set ;
		}

        ///<summary>
        /// Gets or sets a custom System.Windows.Forms.AutoCompleteStringCollection to use when the System.Windows.Forms.AutoCompleteSource
        /// is set to CustomSource.
        ///</summary>
        ///<returns>
        /// Null by default to indicate that no custom items exist. Use the <see cref="P:System.Windows.Forms.TextBox.AutoCompleteCustomSource"/> property
        /// to access the collection.
        ///</returns>
        [Category("Auto Complete")]
        public AutoCompleteStringCollection TextBoxAutoCompleteCustomSource
        {
            get
            {
                return NordabexTextBox.AutoCompleteCustomSource;
            }
            set
            {
                NordabexTextBox.AutoCompleteCustomSource = value;
            }
        }

        ///<summary>
        /// Gets or sets the source for complete strings used for automatic completion.
        ///</summary>
        ///<returns>
        /// One of the System.Windows.Forms.AutoCompleteSource values. The default is None.
        ///</returns>
        [Category("Auto Complete"), DefaultValue(AutoCompleteSource.None)]
        public AutoCompleteSource TextBoxAutoCompleteSource
        {
            get
            {
                return NordabexTextBox.AutoCompleteSource;
            }
            set
            {
                NordabexTextBox.AutoCompleteSource = value;
            }
        }

        ///<summary>
        /// Gets or sets a value indicating whether automatic completion of text is enabled and, if
        /// one exists, how the completion string is displayed.
        ///</summary>
        ///<returns>
        /// One of the System.Windows.Forms.AutoCompleteMode values. The default is None, which disables
        /// automatic completion.
        ///</returns>
        [Category("Auto Complete"), DefaultValue(AutoCompleteMode.None)]
        public AutoCompleteMode TextBoxAutoCompleteMode
        {
            get
            {
                return NordabexTextBox.AutoCompleteMode;
            }
            set
            {
                NordabexTextBox.AutoCompleteMode = value;
            }
        }

        /// <summary>
        /// Gets or sets the tab order of the label within its container.
        /// </summary>
        /// <returns>
        /// The index value of the control within the set of controls within its container. The controls in the container are included in the tab order.
        /// </returns>
        [DefaultValue(0)]
        [Browsable(false)]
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
        /// Gets or sets the label alignment
        /// </summary>
        [Category("Apperance")]
        [DefaultValue(LabelAlignment.Vertical)]
        public LabelAlignment LabelAlign
        {
            get
            {
                return EnmLabelAlign;
            }
            set
            {
                EnmLabelAlign = value;
                if (value == LabelAlignment.Horizontal)
                {
                    NordabexLabel.Location = new System.Drawing.Point(0, 0);
                    NordabexTextBox.Dock = DockStyle.None;
                    NordabexTextBox.Location = new System.Drawing.Point(NordabexLabel.Width + 10, 0);
                }
            }
        }

        /// <summary>
        /// Gets or sets the caption of the label.
        /// </summary>
        [Category("Display")]
        [DefaultValue("NordabexLabel")]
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
        /// Gets or sets the label width.
        /// </summary>
        [Category("Layout")]
        [Browsable(false)]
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

        [Browsable(false)]
        [DefaultValue(false)]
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

        ///<summary>
        /// Gets or sets how text is aligned in a TextBox control.
        ///</summary>
        ///<returns>
        /// One of the System.Windows.Forms.HorizontalAlignment values. The default is Left.
        ///</returns>
        [Category("Appearance")]
        public HorizontalAlignment TextBoxTextAlign
        {
            get
            {
                return NordabexTextBox.TextAlign;
            }
            set
            {
                NordabexTextBox.TextAlign = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the current control is mandatory field
        /// </summary>
        [Category("Mandatory")]
        [RefreshProperties(RefreshProperties.All)]
        [DefaultValue(false)]
        public bool IsMandatory
        {
            get
            {
                return ismandatory;
            }
            set
            {
                ismandatory = value ;
                if (ismandatory)
                {
                    this.lblMandatory.Text = "*";
                    this.lblMandatory.ForeColor = Color.Red ;
                    this.NordabexTextBox.IsMandatory = true;
                }
                else
                {
                    this.lblMandatory.Text = "";
                    this.lblMandatory.ForeColor = Control.DefaultForeColor;
                    this.NordabexTextBox.IsMandatory = false ;
                }
                this.SetMandatoryLabelLocation () ;
            }
        }

        [Category("Validation")]
        [RefreshProperties(RefreshProperties.All)]
        [DefaultValue(StringValidationExpression.None)]
        public StringValidationExpression Type
        {
            get
            {
                return NordabexTextBox.Type;
            }
            set
            {
                 NordabexTextBox.Type = value;
            }
        }

        [Category("Validation")]
        [RefreshProperties(RefreshProperties.All)]
        [DefaultValue("")]
        public string Expression
        {
            get
            {
                return NordabexTextBox.Expression;
            }
            set
            {
                 NordabexTextBox.Expression = value;
            }
        }

        [Category("Validation")]
        [RefreshProperties(RefreshProperties.All)]
        [Browsable(false)]
        [DefaultValue(0)]
        public int Length
        {
            get
            {
                return NordabexTextBox.Length;
            }
            set
            {
                 NordabexTextBox.Length = value;
            }
        }

        ///<summary>
        /// Gets or sets a value whether enter key is treated as tab key for single- line text box.
        ///</summary>
        [Category("Behavior")]
        [Browsable(false)]
        [DefaultValue(true)]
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

		/// <summary>
		/// Gets or sets a value indicating whether the user can tab to the string text box control 
		/// </summary>
		[Category("Behavior")]
        [DefaultValue(true)]
        public bool TextBoxTabStop
        {
            get
            {
                return NordabexTextBox.TabStop;
            }
            set
            {
                 NordabexTextBox.TabStop = value;
                this.TabStop = value;
            }
        }

		/// <summary>
		/// Use the system password con or this NordabexTextBox mask characters
		/// </summary>
		[Category("Behavior")]
        [DefaultValue(false)]
        public bool UseSystemPasswordChar
        {
            get
            {
                return NordabexTextBox.UseSystemPasswordChar;
            }
            set
            {
                 NordabexTextBox.UseSystemPasswordChar = value;
            }
        }

        [Category("Display")]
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

		#endregion Properties

		/// <summary>
		/// Applies the style to this control
		/// </summary>
        /// <param name="style"></param>
        /// <param name="value"></param>
		protected override void SetRuntimeStyles(System.Windows.Forms.ControlStyles style, bool value)
		{
			this.SetStyle(style, value);
		}
        private void SetMandatoryLabelLocation()
        {
            if (ismandatory)
                this.lblMandatory.Location = new System.Drawing.Point(this.NordabexLabel.Width, 0);
        }

        #region ILabelText Members


        /// <summary>
        /// Get the mandotory label
        /// </summary>
        public NORDABEX.UMS.FWK.UI.Label.NordabexLabel MandatoryLabel
        {
            get
            {
                return lblMandatory;
            }
        }

        public NORDABEX.UMS.FWK.UI.Label.NordabexLabel Label
        {
            get
            {
                return NordabexLabel;
            }
        }

        #endregion

        #region ILabeledInput Members

        public System.Windows.Forms.Control Input
        {
            get
            {
                return this.NordabexTextBox;
            }
        }

        #endregion
        protected virtual bool ShouldSerializeTextBoxAutoCompleteCustomSource()
        {
            return this.TextBoxAutoCompleteCustomSource != null && this.TextBoxAutoCompleteCustomSource.Count > 0;
        }
        /// <summary>
        /// By default label width is not serialized because it's automatically evaluated
        /// </summary>
        protected virtual bool ShouldSerializeLabelWidth()
        {
            return !this.NordabexLabel.AutoSize;
        }
        /// <summary>
        /// By default do no serilaized the TextBox height because this control is in single line mode most of the time and it doesn't 2 make sense
        /// </summary>
        protected virtual bool ShouldSerializeTextBoxHeight()
        {
            return this.TextBoxMultiline && !(this.TextBoxHeight == this.DefaultTextBoxHeight);
        }

        protected virtual bool ShouldSerializeTextBoxForeColor()
        {
            return false;
        }
        protected virtual bool ShouldSerializeTextBoxBackColor()
        {
            return false;
        }

		protected virtual bool ShouldSerializeTextBoxWidth()
		{
			return NordabexTextBox.Dock != DockStyle.Bottom && !(this.TextBoxWidth == this.DefaultTextBoxWidth);
		}

		protected virtual bool ShouldSerializeTextBoxTextAlign ()
		{
			return this.NordabexTextBox.SerializeTextAlign ;
		}
        /// <summary>
        /// Gets or sets whether special characters are blocked in the text box
        /// </summary>
        [Browsable(true)]
        [DefaultValue(true)]
        public bool BlockSpecialCharacters
        {
            get
            {
                return NordabexTextBox.BlockSpecialCharacters;
            }
            set
            {
                NordabexTextBox.BlockSpecialCharacters = value;
            }
        }

        public enum LabelAlignment : int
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
            Before = Horizontal,
            Middle = Horizontal,
            RIGHT = Right,
            Underneath = Vertical,
            MiddleRight = Horizontal,
            None = 3
        }
    }
}
