using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.Button;
using NORDABEX.UMS.FWK.UI.Label;
using NORDABEX.UMS.FWK.UI.TextBox;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace NORDABEX.UMS.FWK.UI.NordabexBtnGrp
{
    /// <summary>
    /// Shows a value masked by default and reveals it only after the user passes a permission
    /// check, masking it again once TimeToUnmask milliseconds pass without a new reveal or edit.
    /// </summary>
    public class NordabexPwdTxtGrp : NordabexUserControl, ILabeledInput
    {
        #region Private Variables
        /// <summary>
        /// The private variables
        /// </summary>
        public NordabexButtonBase btnShowInfo;
        public NordabexLblStrTxtGrp ltgTxtGrp;
        private TableLayoutPanel tlpLayout;
        private Timer oTimer;
        private string _NonConcealedText;
        #endregion Private Variables

        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="NordabexPwdTxtGrp" /> class.
        /// </summary>
        public NordabexPwdTxtGrp()
        {
            // The box starts disabled and with an empty value, so it reads as masked until Show
            // succeeds.
            InitializeComponent();
            // Reveal window in milliseconds; 10000 keeps the plain text visible for ten seconds
            // after the last reveal or edit.
            TimeToUnmask = 10000;
        }
        #endregion Constructors

        #region Methods

        #region Native Methods
        /// <summary>
        /// Dll Import used to Hide the cursor.
        /// </summary>
        /// <param name="hWnd">The window handle.</param>
        /// <returns></returns>
        [DllImport("user32.dll")]
        private static extern bool HideCaret(IntPtr hWnd);
        #endregion Native Methods

        #region Private Methods in NordabexBtnGrp
        /// <summary>
        /// This method initialize the component.
        /// </summary>
        private void InitializeComponent()
        {
            this.tlpLayout = new System.Windows.Forms.TableLayoutPanel();
            this.btnShowInfo = new NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase();            
            this.ltgTxtGrp = new NordabexLblStrTxtGrp();
            this.tlpLayout.SuspendLayout();
            this.SuspendLayout();

            // 
            // tlpLayout
            // 
            this.tlpLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 70F));
            this.tlpLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
            this.tlpLayout.Controls.Add(this.btnShowInfo, 1, 0);
            this.tlpLayout.Controls.Add(this.ltgTxtGrp, 0, 0);
            this.tlpLayout.Location = new System.Drawing.Point(0, 0);
            this.tlpLayout.Name = "tlpLayout";
            this.tlpLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpLayout.Dock = DockStyle.Fill;
            this.tlpLayout.TabIndex = 0;

            this.btnShowInfo.Location = new System.Drawing.Point(167, 3);
            this.btnShowInfo.Name = "btnShowInfo";
            this.btnShowInfo.Height = this.ltgTxtGrp.NordabexTextBox.Height;
            this.btnShowInfo.TabIndex = 1;
            this.btnShowInfo.Text = "Show";
            this.btnShowInfo.Dock = DockStyle.Bottom;
            this.btnShowInfo.Click += new System.EventHandler(this.btnShowInfo_Click);
            //
            // ltgTxtGrp
            //
            this.ltgTxtGrp.Location = new System.Drawing.Point(3, 3);
            this.ltgTxtGrp.Name = "ltgTxtGrp";
            this.ltgTxtGrp.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ltgTxtGrp.TabIndex = 0;
            this.ltgTxtGrp.Dock = DockStyle.Fill;
            this.ltgTxtGrp.UseSystemPasswordChar = false;
            this.ltgTxtGrp.NordabexTextBox.Enabled = false;
            this.ltgTxtGrp.TextBoxTextChanged -= new TextBoxTextChangedHandler(ltgTxtGrp_TextBoxTextChanged);
            this.ltgTxtGrp.TextBoxTextChanged += new TextBoxTextChangedHandler(ltgTxtGrp_TextBoxTextChanged);
            this.Controls.Add(this.tlpLayout);
            this.Name = "NordabexPwdTxtGrp";

            this.tlpLayout.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion Private Methods in NordabexBtnGrp

        #region Public Methods

        /// <summary>
        /// Clears this instance.
        /// </summary>
        public void Clear()
        {
            // The handler is detached while the text is reset so clearing does not run the change
            // logic or raise a state change.
            ltgTxtGrp.TextBoxTextChanged -= new TextBoxTextChangedHandler(ltgTxtGrp_TextBoxTextChanged);
            ltgTxtGrp.NordabexTextBox.Text = string.Empty;
            NonConcealedText = string.Empty;
            // Masking an empty value leaves the box disabled and read-only, the same state a fresh
            // control starts in.
            this.setMasking(true);
            // Removing before adding keeps exactly one subscription, even if the handler was
            // already attached when Clear ran.
            ltgTxtGrp.TextBoxTextChanged -= new TextBoxTextChangedHandler(ltgTxtGrp_TextBoxTextChanged);
            ltgTxtGrp.TextBoxTextChanged += new TextBoxTextChangedHandler(ltgTxtGrp_TextBoxTextChanged);

        }

        /// <summary>
        /// Events fired when the text in ltgTxtGrp text is changed.
        /// </summary>
        public void ltgTxtGrp_TextBoxTextChanged()
        {
            // The handler is detached while it runs because it writes to the text box itself,
            // which would otherwise re-enter this method.
            ltgTxtGrp.TextBoxTextChanged -= new TextBoxTextChangedHandler(ltgTxtGrp_TextBoxTextChanged);
            if (string.IsNullOrEmpty(ltgTxtGrp.NordabexTextBox.Text))
            {
                // A state change is raised only when a previously held value is being cleared, not
                // when an already empty box fires again.
                if (NonConcealedText != null && NonConcealedText.Length > 0) //--> Has the text changed
                {
                    NotifyStateChange();
                }
                NonConcealedText = string.Empty;
                // An emptied box is unmasked and left editable so the user can type a new value
                // right away.
                this.setMasking(false);
                StopTimer();
            }
            else if (ltgTxtGrp.NordabexTextBox.Text.Contains("•"))
            {
                StopTimer();
            }
            else if (!ltgTxtGrp.NordabexTextBox.Text.Contains("•") && !ltgTxtGrp.NordabexTextBox.Enabled) //-- Text has been entered from barcode scanner
            {
                _NonConcealedText = ltgTxtGrp.NordabexTextBox.Text;
                // ConcealText is called with 4 and the mask character, the same arguments
                // setMasking uses, so both paths give the same masked form.
                ltgTxtGrp.NordabexTextBox.Text = ltgTxtGrp.NordabexTextBox.Text.ConcealText(4,'•');
            }
            else if (ltgTxtGrp.NordabexTextBox.Enabled)
            {
                _NonConcealedText = ltgTxtGrp.NordabexTextBox.Text;
                this.ResetTimer();
                NotifyStateChange();
            }
            else
            {
                this.ResetTimer();
            }
            // Removing before adding keeps a single subscription whichever branch ran.
            ltgTxtGrp.TextBoxTextChanged -= new TextBoxTextChangedHandler(ltgTxtGrp_TextBoxTextChanged);
            ltgTxtGrp.TextBoxTextChanged += new TextBoxTextChangedHandler(ltgTxtGrp_TextBoxTextChanged);
        }


        /// <summary>
        /// Sets the masking.
        /// </summary>
        /// <param name="status">if set to <c>true</c> [status].</param>
        public void setMasking(bool status)
        {
            ltgTxtGrp.TextBoxTextChanged -= new TextBoxTextChangedHandler(ltgTxtGrp_TextBoxTextChanged);
            // A timer tick can arrive while the form is closing, so nothing is touched once either
            // control is disposed.
            if (!ltgTxtGrp.IsDisposed && !ltgTxtGrp.NordabexTextBox.IsDisposed && !btnShowInfo.IsDisposed)
            {
                if (status)
                {
                    ltgTxtGrp.NordabexTextBox.Enabled = false;
                    // The plain value is taken from the box before it is overwritten with the
                    // masked form; reversing these steps would store the mask.
                    NonConcealedText = ltgTxtGrp.NordabexTextBox.Text;
                    ltgTxtGrp.NordabexTextBox.ReadOnly = true;
                    // The caret is hidden so no cursor blinks inside the masked value.
                    HideCaret(ltgTxtGrp.NordabexTextBox.Handle);
                    ltgTxtGrp.NordabexTextBox.Text = NonConcealedText.ConcealText(4, '•');
                }
                else
                {

                    ltgTxtGrp.NordabexTextBox.ReadOnly = false;
                    ltgTxtGrp.NordabexTextBox.Enabled = true;
                    ltgTxtGrp.NordabexTextBox.Text = NonConcealedText;
                }
            }
            btnShowInfo.Enabled = true;
            // The handler is re-attached without a prior removal because it was removed on entry,
            // which keeps one subscription.
            ltgTxtGrp.TextBoxTextChanged += new TextBoxTextChangedHandler(ltgTxtGrp_TextBoxTextChanged);
        }

        /// <summary>
        /// Sets the masking.
        /// </summary>
        /// <param name="status">if set to <c>true</c> [status].</param>
        /// <param name="firstCust">if set to <c>true</c> [first cust].</param>
        public void setMasking(bool status, bool firstCust)
        {
            ltgTxtGrp.TextBoxTextChanged -= new TextBoxTextChangedHandler(ltgTxtGrp_TextBoxTextChanged);
            if (!ltgTxtGrp.IsDisposed && !ltgTxtGrp.NordabexTextBox.IsDisposed && !btnShowInfo.IsDisposed)
            {
                if (status)
                {
                    ltgTxtGrp.NordabexTextBox.Enabled = false;
                    NonConcealedText = ltgTxtGrp.NordabexTextBox.Text;
                    ltgTxtGrp.NordabexTextBox.ReadOnly = true;
                    HideCaret(ltgTxtGrp.NordabexTextBox.Handle);
                    ltgTxtGrp.NordabexTextBox.Text = NonConcealedText.ConcealText(4, '•');
                }
                else
                {

                    ltgTxtGrp.NordabexTextBox.ReadOnly = false;
                    if (firstCust)
                    {
                        ltgTxtGrp.NordabexTextBox.Enabled = true;
                    }

                    ltgTxtGrp.NordabexTextBox.Text = NonConcealedText;
                }
            }
            btnShowInfo.Enabled = true;
            ltgTxtGrp.TextBoxTextChanged += new TextBoxTextChangedHandler(ltgTxtGrp_TextBoxTextChanged);
        }

        /// <summary>
        /// Reauthorizes that this instance is successful.
        /// </summary>
        /// <returns></returns>
        public bool Reauthorize()
        {
            bool gotAccess = NordabexUserCheck.GetAccess(PermissionRequiredForShowButton, Activity, this);
            if (gotAccess)
            {
                NORDABEX.UMS.SDK.Common.Utils.Extensions.Events.RaiseEvent(this, ViewEnabled);
            }
            return gotAccess;
        }
        #endregion Public Methods
        
        #endregion Methods

        #region Properties

        /// <summary>
        /// Gets the show information button.
        /// </summary>
        /// <value>
        /// The show information button.
        /// </value>
        public NordabexButtonBase ShowInfoButton
        {
            get { return btnShowInfo; }
        }
        /// <summary>
        /// Gets the control group.
        /// </summary>
        /// <value>
        /// The control group.
        /// </value>
        public NordabexLblStrTxtGrp ControlGroup
        {
            get { return ltgTxtGrp; }
        }
        /// <summary>
        /// Gets or sets the time to unmask.
        /// </summary>
        /// <value>
        /// The time to unmask.
        /// </value>
        public int TimeToUnmask { get; set; }

        /// <summary>
        /// Gets or sets the non concealed text.
        /// </summary>
        /// <value>
        /// The non concealed text.
        /// </value>
        public string NonConcealedText { get => _NonConcealedText; set => _NonConcealedText = value; }
        #endregion Properties

        #region Timer
        /// <summary>
        /// Resets the timer.
        /// </summary>
        private void ResetTimer()
        {
            // Any running timer is disposed before a new one starts, so a reveal never has two
            // ticks pending.
            this.StopTimer();
            this.StartTimer();
        }

        /// <summary>
        /// Stops the timer.
        /// </summary>
        private void StopTimer()
        {
            // Dispose stops the timer; the field keeps the disposed instance until StartTimer
            // replaces it.
            if (oTimer != null) oTimer.Dispose();
        }

        /// <summary>
        /// Starts the timer.
        /// </summary>
        private void StartTimer()
        {
            // A new timer is created on every start because the previous one was disposed and
            // cannot be restarted.
            oTimer = new Timer();
            oTimer.Tick += new EventHandler(oTimer_Tick);
            oTimer.Interval = TimeToUnmask;
            oTimer.Start();
        }

        /// <summary>
        /// Handles the Tick event of the oTimer control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
        private void oTimer_Tick(object sender, EventArgs e)
        {
            // Masking happens first, so the value is concealed even if disposing the timer fails.
            this.setMasking(true);
            oTimer.Dispose();
        }

        #endregion Timer
        
        #region events
        /// <summary>
        /// Handles the Click event of the btnShowInfo control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
        private void btnShowInfo_Click(object sender, EventArgs e)
        {
            // Without a granted permission the value stays masked and the timer is left as it was.
            if (!this.Reauthorize())
            {
                // if authorization is not successful the password should not be displayed
                return;
            }
            // The timer is started before unmasking so the reveal is always bounded by
            // TimeToUnmask.
            this.ResetTimer();
            this.setMasking(false);
        }

        #endregion

        /// <summary>
        /// Reads and writes the box text as shown, which is the masked form while masking is on;
        /// writing runs the change handler.
        /// </summary>
        public string DisplayText
        {
            get
            {
                return ltgTxtGrp.NordabexTextBox.Text;
            }

            set
            {
                ltgTxtGrp.NordabexTextBox.Text = value;
            }
        }

        public AccessPermission PermissionRequiredForShowButton
        {
            get; set;
        }

        public UMSActivity Activity
        {
            get; set;
        }

        public event EventHandler ViewEnabled;

        /// <summary>
        /// Left empty so the base enable logic does not change the box state, which masking alone
        /// controls.
        /// </summary>
        public override void EnableControl(bool isEnabled)
        {
        }

        public override void EnableControl(bool isEnabled, bool includeGrid)
        {
        }

        #region ILabeledInput
        public bool IsMandatory { get => this.ltgTxtGrp.IsMandatory; set => this.ltgTxtGrp.IsMandatory = value; }
        public NordabexLabel MandatoryLabel => (this.ltgTxtGrp as ILabeledInput)?.MandatoryLabel;
        public NordabexLabel Label => this.ltgTxtGrp?.NordabexLabel;
        public Control Input => this.ltgTxtGrp?.NordabexTextBox;
        #endregion        
    }
}

namespace NORDABEX.UMS.FWK.UI
{
    /// <summary>
    /// This class has the data about the operation performed on the dialog which is opened to prompt the user to re-validate his access permissions.
    /// </summary>
    /// <seealso cref="System.EventArgs" />
    public class NordabexUserCheckRequestContinueEventArgs : System.EventArgs
    {
        /// <summary>
        /// This member holds the value for the DialogResult.
        /// </summary>
        private readonly System.Windows.Forms.DialogResult _DialogResult;

        /// <summary>
        /// Gets the dialog result.
        /// </summary>
        /// <value>
        /// The dialog result.
        /// </value>
        public System.Windows.Forms.DialogResult DialogResult
        {
            get { return _DialogResult; }
        }

        /// <summary>
        /// Initializes the instance of <see cref="NordabexUserCheckRequestContinueEventArgs" />.
        /// </summary>
        /// <param name="DialogResult">The dialog result.</param>
        public NordabexUserCheckRequestContinueEventArgs(System.Windows.Forms.DialogResult DialogResult)
        {
            _DialogResult = DialogResult;
        }
    }

    /// <summary>
    /// Class that represents a combination of Permission and Expiry date.
    /// </summary>
    public class PermissionAndExpiration
    {
        /// <summary>
        /// Gets or sets the Permission.
        /// </summary>
        /// <value>
        /// The permission.
        /// </value>
        public AccessPermission Permission { get; set; }

        /// <summary>
        /// Gets or sets the Expiration.
        /// </summary>
        /// <value>
        /// The expiration.
        /// </value>
        public System.DateTime Expiration { get; set; }

        /// <summary>
        /// Initialize the instance of the <see cref="PermissionAndExpiration"/>.
        /// </summary>
        /// <param name="permission">The permission.</param>
        /// <param name="expiration">The expiration.</param>
        public PermissionAndExpiration(AccessPermission permission, System.DateTime expiration)
        {
            this.Permission = permission;
            this.Expiration = expiration;
        }
    }
}
