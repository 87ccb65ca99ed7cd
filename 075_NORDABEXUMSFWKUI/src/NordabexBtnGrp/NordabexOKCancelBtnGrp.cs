using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using NORDABEX.UMS.Shared.Models;

namespace NORDABEX.UMS.FWK.UI.NordabexBtnGrp
{
	/// <summary>
	/// summary description for NordabexOKCancelBtnGrp
	/// </summary>
	public class NordabexOKCancelBtnGrp : NordabexUserControl
	{
		#region Constructor / Destructor

		/// <summary> 
		/// Creates the control and wires up the events of both buttons.
		/// </summary>
		public NordabexOKCancelBtnGrp() : base()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// NordabexOKBtn events
			NordabexOKBtn.Click += new System.EventHandler(NordabexOKBtn_Click);
			// As in the caption-and-textbox group, button events are re-raised with no sender and
			// no event arguments.
			NordabexOKBtn.CausesValidationChanged += new System.EventHandler(NordabexOKBtn_CausesValidationChanged);
			// The EnabledChanged handler also sets the Cancel caption, so this subscription keeps
			// Cancel/Close in step with the OK button.
			NordabexOKBtn.EnabledChanged += new System.EventHandler(NordabexOKBtn_EnabledChanged); 
			NordabexOKBtn.KeyDown += new KeyEventHandler(NordabexOKBtn_KeyDown);
			NordabexOKBtn.Leave += new System.EventHandler(NordabexOKBtn_Leave);
			NordabexOKBtn.Validated += new System.EventHandler(NordabexOKBtn_Validated);
			// Validating is forwarded without its CancelEventArgs, so subscribers cannot cancel
			// it.
			NordabexOKBtn.Validating += new CancelEventHandler(NordabexOKBtn_Validating);

			// NordabexCancelBtn events
			NordabexCancelBtn.Click += new System.EventHandler(NordabexCancelBtn_Click);
			NordabexCancelBtn.CausesValidationChanged += new System.EventHandler(NordabexCancelBtn_CausesValidationChanged);
			NordabexCancelBtn.EnabledChanged += new System.EventHandler(NordabexCancelBtn_EnabledChanged);
			NordabexCancelBtn.KeyDown += new KeyEventHandler(NordabexCancelBtn_KeyDown);
			NordabexCancelBtn.Leave += new System.EventHandler(NordabexCancelBtn_Leave);
			NordabexCancelBtn.Validated += new System.EventHandler(NordabexCancelBtn_Validated);
			NordabexCancelBtn.Validating += new CancelEventHandler(NordabexCancelBtn_Validating);
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// The designer never fills components here, so it stays null and only the base Dispose
			// does real work.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion

		#region Component Designer

		public NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase NordabexOKBtn;
		public NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase NordabexCancelBtn;
		private System.ComponentModel.Container components;

		/// <summary>
		/// OK starts disabled, but setting Enabled inside InitializeComponent runs before the
		/// EnabledChanged subscriptions in the constructor, so the Cancel button keeps the designer
		/// caption "Cancel" until OK's enabled state changes later.
		/// </summary>
		private void InitializeComponent() {
            this.NordabexOKBtn = new NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase();
            this.NordabexCancelBtn = new NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase();
            this.SuspendLayout();
            // 
            // NordabexOKBtn
            // 
            this.NordabexOKBtn.Enabled = false;
            this.NordabexOKBtn.Location = new System.Drawing.Point(0, 0);
            this.NordabexOKBtn.Name = "NordabexOKBtn";
            this.NordabexOKBtn.Size = new System.Drawing.Size(75, 23);
            this.NordabexOKBtn.TabIndex = 0;
            this.NordabexOKBtn.Text = "OK";
            // 
            // NordabexCancelBtn
            // 
            this.NordabexCancelBtn.Location = new System.Drawing.Point(80, 0);
            this.NordabexCancelBtn.Name = "NordabexCancelBtn";
            this.NordabexCancelBtn.Size = new System.Drawing.Size(75, 23);
            this.NordabexCancelBtn.TabIndex = 1;
            this.NordabexCancelBtn.Text = "Cancel";
            // 
            // NordabexOKCancelBtnGrp
            // 
            this.Controls.Add(this.NordabexCancelBtn);
            this.Controls.Add(this.NordabexOKBtn);
            this.Name = "NordabexOKCancelBtnGrp";
            this.Size = new System.Drawing.Size(155, 23);
            this.ResumeLayout(false);
		}
		#endregion

		#region Private methods
		/// <summary>
		/// Enables the OK button, which in turn sets the caption of the Cancel button back to Cancel
		/// </summary>
		public void EnableOKButton()
		{
			// Turning OK on raises EnabledChanged, and that handler sets the Cancel button's
			// caption back to the resource "Cancel" text.
			NordabexOKBtn.Enabled = true;
		}
		#endregion

		#region Protected virtual methods

		/// <summary>
		/// Raised when the OK button is clicked
		/// </summary>
		[Category("Action")]
		public event OKClickedHandler OKClicked;
        public event OKBtnCausesValidationChangedHandler OKBtnCausesValidationChanged;
		public event OKBtnEnabledChangedHandler OKBtnEnabledChanged;
		public event OKBtnKeyDownHandler OKBtnKeyDown;
		public event OKBtnLeaveHandler OKBtnLeave;
		public event OKBtnValidatedHandler OKBtnValidated;
		public event OKBtnValidatingHandler OKBtnValidating;

    	public event CancelClickedHandler CancelClicked;
        public event CancelBtnCausesValidationChangedHandler CancelBtnCausesValidationChanged;
        public event CancelBtnEnabledChangedHandler CancelBtnEnabledChanged;
		public event CancelBtnKeyDownHandler CancelBtnKeyDown;
		public event CancelBtnLeaveHandler CancelBtnLeave;
		public event CancelBtnValidatedHandler CancelBtnValidated;
		public event CancelBtnValidatingHandler CancelBtnValidating;

        protected virtual void OnOKClicked()
        {
            // The SetupClass.SetMessage call sits inside the subscriber check, so it runs only
            // when someone handles OKClicked.
            if (OKClicked != null)
            {
                // SetMessage runs before the OKClicked subscribers are called.
                SetupClass.SetMessage(this, false);
                OKClicked();
            }
        }

        protected virtual void OnOKBtnCausesValidationChanged()
        {
            if (OKBtnCausesValidationChanged != null)
            {
                OKBtnCausesValidationChanged();
            }
        }

        protected virtual void OnOKBtnEnabledChanged()
        {
            if (OKBtnEnabledChanged != null)
            {
                OKBtnEnabledChanged();
            }
        }

        protected virtual void OnOKBtnKeyDown()
        {
            if (OKBtnKeyDown != null)
            {
                OKBtnKeyDown();
            }
        }

        protected virtual void OnOKBtnLeave()
        {
            if (OKBtnLeave != null)
            {
                OKBtnLeave();
            }
        }

        protected virtual void OnOKBtnValidated()
        {
            if (OKBtnValidated != null)
            {
                OKBtnValidated();
            }
        }

        protected virtual void OnOKBtnValidating()
        {
            if (OKBtnValidating != null)
            {
                OKBtnValidating();
            }
        }

        protected virtual void OnCancelClicked()
        {
            // Unlike OK, the Cancel click goes straight to subscribers with no SetMessage call.
            if (CancelClicked != null)
            {
                CancelClicked();
            }
        }

        protected virtual void OnCancelBtnCausesValidationChanged()
        {
            if (CancelBtnCausesValidationChanged != null)
            {
                CancelBtnCausesValidationChanged();
            }
        }

        protected virtual void OnCancelBtnEnabledChanged()
        {
            if (CancelBtnEnabledChanged != null)
            {
                CancelBtnEnabledChanged();
            }
        }

        protected virtual void OnCancelBtnKeyDown()
        {
            if (CancelBtnKeyDown != null)
            {
                CancelBtnKeyDown();
            }
        }

        protected virtual void OnCancelBtnLeave()
        {
            if (CancelBtnLeave != null)
            {
                CancelBtnLeave();
            }
        }

        protected virtual void OnCancelBtnValidated()
        {
            if (CancelBtnValidated != null)
            {
                CancelBtnValidated();
            }
        }

        protected virtual void OnCancelBtnValidating()
        {
            if (CancelBtnValidating != null)
            {
                CancelBtnValidating();
            }
        }


		#endregion

		#region Event handlers


        /// <summary>
        /// Method for NordabexOKBtn Click
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">a EventArgs that contains the event data.</param>
        ///	<pre>
        ///		param != null;
        /// </pre>
        ///	<post>
        ///		None
        /// </post>
        private void NordabexOKBtn_Click(object sender, System.EventArgs e)
        {
            OnOKClicked();            
         }

        private void NordabexOKBtn_CausesValidationChanged(object sender, System.EventArgs e)
        {
            OnOKBtnCausesValidationChanged();
        }


        /// <summary>
        /// NordabexOkBtnEnabledChanged event
        /// </summary>
        /// <remarks> This event modifies the text in the Cancel button to
        /// "Close" if the OK button is disabled. Modifies to "Cancel" button when
        /// the OK button is enabled.
        /// When window is in View mode,the 'OK' button is disabled by default and the 
        /// 'Cancel' button caption will be set to 'Close'.
        /// When the window is in Edit mode , the 'OK' button will be made Enabled and
        /// the 'cancel' button caption will be set to 'Cancel'.
        /// In both the cases the cancel button needs to be repainted to utilize its
        /// enabled state.
        /// </remarks>
        private void NordabexOKBtn_EnabledChanged(object sender, System.EventArgs e)
        {
            // Subscribers are told before the Cancel caption changes, so while they run the Cancel
            // button still shows the old caption.
            OnOKBtnEnabledChanged();

            // Both branches set a resource caption and then switch Cancel off and on again; that
            // toggle makes Cancel raise its own EnabledChanged twice, which is forwarded as
            // CancelBtnEnabledChanged.
            if (NordabexOKBtn.Enabled == true)
            {
                NordabexCancelBtn.Text = ResourceHolder.GetString("NordabexCancelBtn");
                // Setting Enabled false then true leaves Cancel enabled in the end, so the Close
                // or Cancel button can always be clicked.
                NordabexCancelBtn.Enabled = false;
                NordabexCancelBtn.Enabled = true;
                // Refresh repaints Cancel at once so the new caption shows without waiting for the
                // next paint.
                NordabexCancelBtn.Refresh();
            }
            else if (NordabexOKBtn.Enabled == false)
            {
                // While OK is disabled the second button is captioned with the btnClose resource,
                // as it only closes the window.
                NordabexCancelBtn.Text = ResourceHolder.GetString("btnClose");
                NordabexCancelBtn.Enabled = false;
                NordabexCancelBtn.Enabled = true;
                NordabexCancelBtn.Refresh();
            }
        }

        /// <summary>
        /// Method for NordabexOKBtn KeyDown
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">a KeyEventArgs that contains the event data.</param>
        ///	<pre>
        ///		param != null;
        /// </pre>
        ///	<post>
        ///		None
        /// </post>
        private void NordabexOKBtn_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            OnOKBtnKeyDown();
       }

        /// <summary>
        /// Method for NordabexOKBtn Leave
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">a EventArgs that contains the event data.</param>
        ///	<pre>
        ///		param != null;
        /// </pre>
        ///	<post>
        ///		None
        /// </post>
        private void NordabexOKBtn_Leave(object sender, System.EventArgs e)
        {
            OnOKBtnLeave();
        }

        /// <summary>
        /// Method for NordabexOKBtn Validated
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">a EventArgs that contains the event data.</param>
        ///	<pre>
        ///		param != null;
        /// </pre>
        ///	<post>
        ///		None
        /// </post>
        private void NordabexOKBtn_Validated(object sender, System.EventArgs e)
        {
            OnOKBtnValidated();
        }

        /// <summary>
        /// Method for NordabexOKBtn Validating
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">a CancelEventArgs that contains the event data.</param>
        ///	<pre>
        ///		param != null;
        /// </pre>
        ///	<post>
        ///		None
        /// </post>
        private void NordabexOKBtn_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            OnOKBtnValidating();
        }


        /// <summary>
        /// Method for NordabexCancelBtn Click
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">a EventArgs that contains the event data.</param>
        ///	<pre>
        ///		param != null;
        /// </pre>
        ///	<post>
        ///		None
        /// </post>
        private void NordabexCancelBtn_Click(object sender, System.EventArgs e)
        {

            OnCancelClicked();
        }

        private void NordabexCancelBtn_CausesValidationChanged(object sender, System.EventArgs e)
        {
            OnCancelBtnCausesValidationChanged();
        }

        private void NordabexCancelBtn_EnabledChanged(object sender, System.EventArgs e)
        {
            OnCancelBtnEnabledChanged();
        }

        /// <summary>
        /// Method for NordabexCancelBtn KeyDown
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">a KeyEventArgs that contains the event data.</param>
        ///	<pre>
        ///		param != null;
        /// </pre>
        ///	<post>
        ///		None
        /// </post>
        private void NordabexCancelBtn_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            OnCancelBtnKeyDown();
        }

        /// <summary>
        /// Method for NordabexCancelBtn Leave
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">a EventArgs that contains the event data.</param>
        ///	<pre>
        ///		param != null;
        /// </pre>
        ///	<post>
        ///		None
        /// </post>
        private void NordabexCancelBtn_Leave(object sender, System.EventArgs e)
        {
            OnCancelBtnLeave();
        }

        /// <summary>
        /// Method for NordabexCancelBtn Validated
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">a EventArgs that contains the event data.</param>
        ///	<pre>
        ///		param != null;
        /// </pre>
        ///	<post>
        ///		None
        /// </post>
        private void NordabexCancelBtn_Validated(object sender, System.EventArgs e)
        {
            OnCancelBtnValidated();
        }

        /// <summary>
        /// Method for NordabexCancelBtn Validating
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">a CancelEventArgs that contains the event data.</param>
        ///	<pre>
        ///		param != null;
        /// </pre>
        ///	<post>
        ///		None
        /// </post>
        private void NordabexCancelBtn_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            OnCancelBtnValidating();
        }
		#endregion

        #region Single property accessors

        /// <summary>
        /// Gets/Sets the value on the class attribute, OkButton and sets
        /// this value to the public property, Text of the NordabexOKBtn
        /// </summary>
        /// <param name="value">value of type string</param>
        ///	<pre>
        ///		value != null;
        ///	</pre>
        ///	<post>
        ///		Text ==value;
        ///	</post>
        public string OKBtnText
        {
            get
            {
                return NordabexOKBtn.Text; 
            }

            set
            {
                NordabexOKBtn.Text = value; 
            }
        }

        /// <summary>
        /// Gets/Sets the value on the class attribute, OKButton and sets
        /// this value to the public property, Enabled of the NordabexOKBtn
        /// </summary>
        /// <param name="value">value of type bool</param>
        ///	<pre>
        ///		value != null;
        ///	</pre>
        ///	<post>
        ///		Enabled == value;
        /// </post>
        public bool OKBtnEnabled
        {
            get
            {
                return NordabexOKBtn.Enabled; 
            }

            set
            {
                // Setting this goes through the Enabled change on the button, so the Cancel/Close
                // caption is switched as a side effect.
                NordabexOKBtn.Enabled = value; 
            }
        }

        /// <summary>
        /// Gets/Sets the value on the class attribute, OKButton and sets
        /// this value to the public property, CausesValidation of the NordabexOKBtn
        /// </summary>
        /// <param name="value">value of type bool</param>
        ///	<pre>
        ///		value != null;
        ///	</pre>
        ///	<post>
        ///		CausesValidation == value;
        /// </post>
        public bool OKBtnCausesValidation
        {
            get
            {
                return NordabexOKBtn.CausesValidation; 
            }

            set
            {
                NordabexOKBtn.CausesValidation = value; 
            }
        }
               
        /// <summary>
        /// Gets/Sets the value on the class attribute, OkButton
        /// and sets this value to the public property, 
        /// DialogResult.
        /// </summary>
        /// <param name="value">value of type DialogResult</param>
        ///	<pre>
        ///		value != null;
        ///	</pre>
        ///	<post>
        ///		DialogResult == value;
        /// </post>
        public virtual System.Windows.Forms.DialogResult OKBtnDialogResult 
        { 
            get
            {
                return NordabexOKBtn.DialogResult; 
            }

            set
            {
                NordabexOKBtn.DialogResult = value; 
            }
        }

        /// <summary>
        /// Used to associate a object
        /// </summary>
        public object OKBtnTag 
        { 
            get
            {
                // With no Tag set, the button's Name is returned, so this getter never returns
                // null after the designer has named the button.
                if (NordabexOKBtn.Tag == null)
                {
                    return NordabexOKBtn.Name;
                }
                else
                {
                    return NordabexOKBtn.Tag;
                }
            }

            set
            {
                NordabexOKBtn.Tag = value; 
            }
        }

        /// <summary>
        /// Used to associate a object
        /// </summary>
        public object CancelBtnTag
        {
            get
            {
                if (NordabexCancelBtn.Tag == null)
                {
                    return NordabexCancelBtn.Name;
                }
                else
                {
                    return NordabexCancelBtn.Tag;
                }
            }

            set
            {
                NordabexCancelBtn.Tag = value;
            }
        }

        /// <summary>
        /// Gets/Sets the value on the class attribute, CancelButton and sets
        /// this value to the public property, Text of the NordabexCancelBtn
        /// </summary>
        /// <param name="value">value of type string</param>
        ///	<pre>
        ///		value != null;
        ///	</pre>
        ///	<post>
        ///		Text ==value;
        ///	</post>
        public string CancelBtnText
        {
            get
            {
                return NordabexCancelBtn.Text; 
            }

            set
            {
                // A caption set here is replaced the next time OK's enabled state changes.
                NordabexCancelBtn.Text = value; 
            }
        }

        /// <summary>
        /// Gets/Sets the value on the class attribute, CancelButton and sets
        /// this value to the public property, Enabled of the NordabexCancelBtn
        /// </summary>
        /// <param name="value">value of type bool</param>
        ///	<pre>
        ///		value != null;
        ///	</pre>
        ///	<post>
        ///		Enabled == value;
        ///	</post>
        public bool CancelBtnEnabled
        {
            get
            {
                return NordabexCancelBtn.Enabled; 
            }

            set
            {
                // Disabling Cancel here lasts only until OK's enabled state changes, because that
                // handler always ends with Cancel enabled.
                NordabexCancelBtn.Enabled = value; 
            }
        }

        /// <summary>
        /// Gets/Sets the value on the class attribute, CancelButton and sets
        /// this value to the public property, Visible of the NordabexCancelBtn
        /// </summary>
        /// <param name="value">value of type bool</param>
        ///	<pre>
        ///		value != null;
        ///	</pre>
        ///	<post>
        ///		Visible == value;
        ///	</post>
        public bool CancelBtnVisible
        {
            get
            {
                return NordabexCancelBtn.Visible; 
            }

            set
            {
                NordabexCancelBtn.Visible = value; 
            }
        }

        /// <summary>
        /// Gets/Sets the value on the class attribute, CancelButton and sets
        /// this value to the public property, CausesValidation of the NordabexCancelBtn
        /// </summary>
        /// <param name="value">value of type bool</param>
        ///	<pre>
        ///		value != null;
        ///	</pre>
        ///	<post>
        ///		CausesValidation == value;
        ///	</post>
        public bool CancelBtnCausesValidation
        {
            get
            {
                return NordabexCancelBtn.CausesValidation; 
            }

            set
            {
                NordabexCancelBtn.CausesValidation = value; 
            }
        }
      
        /// <summary>
        /// Gets/Sets the value on the class attribute, CancelButton
        /// and sets this value to the public property, DialogResult.
        /// </summary>
        /// <param name="value">value of type DialogResult</param>
        ///	<pre>
        ///		value != null;
        ///	</pre>
        ///	<post>
        ///		DialogResult == value;
        /// </post>
        public virtual System.Windows.Forms.DialogResult CancelBtnDialogResult 
        { 
            get
            {
                return NordabexCancelBtn.DialogResult; 
            }

            set
            {
                NordabexCancelBtn.DialogResult = value; 
            }
        }


        #endregion
        
        #region Overidden methods

        /// <summary>
        /// SetRuntimeStyle method Invokes the base class method to allow the usage of the control Styles at Runtime.
        /// </summary>
        /// <param name="style">ControlStyle</param>
        /// <param name="value">bool </param>
        protected override void SetRuntimeStyles(ControlStyles style, bool value)
        {
            // As in the textbox group, this sets styles on the group only, not on the two buttons.
            this.SetStyle(style, value);
        }
        #endregion
    }
}
