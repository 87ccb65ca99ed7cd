/*
 * Provides a date-time picker whose read-only mode overlays a NordabexLabel and blocks key and
 * listed mouse input, while the base control stays enabled. Each value change after the handle
 * exists goes to SetupClass.FormControlsStateChange unless IsStateChangeRegisterRequired is false,
 * and the overlay text is refreshed from Value and Format. Enter and Leave toggle the status-bar
 * message through SetupClass.SetMessage, and the Enter key is converted to Tab so it advances
 * focus.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using NORDABEX.UMS.FWK.UI.Label;
namespace NORDABEX.UMS.FWK.UI.DateTimePicker
{
    /// <summary>
    /// Date-time picker with the same overlay-label read-only look as NordabexDatePicker; state
    /// change and status-bar messages go through SetupClass.
    /// </summary>
    public class NordabexDateTimePicker : System.Windows.Forms.DateTimePicker
    {
        private System.ComponentModel.Container components;

        #region Constructor & Destructor
        /// <summary>
        /// Only this constructor narrows MinDate and MaxDate; the parameterless one keeps the base
        /// range.
        /// </summary>
        public NordabexDateTimePicker(IContainer container)
        {
            //
            // Required for Windows.Forms Class Composition Designer support
            //
            container.Add(this);
            InitializeComponent();

            this.MaxDate = new DateTime(2079, 1, 1);
            this.MinDate = new DateTime(1900, 1, 1);
            // Enabled is the shadowing property reading !blnReadOnly, so the field starts false
            // and the control starts editable.
            this.blnReadOnly = !this.Enabled;
        }

        public NordabexDateTimePicker()
        {
            //
            // Required for Windows.Forms Class Composition Designer support
            //
            InitializeComponent();
            this.blnReadOnly = !this.Enabled;
        }
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }
        #endregion

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.Enter += new System.EventHandler(this.NordabexDateTimePicker_Enter);
            this.MouseEnter += new System.EventHandler(this.NordabexDateTimePicker_MouseEnter);
            this.Leave += new System.EventHandler(this.NordabexDateTimePicker_Leave);
            this.ValueChanged += new System.EventHandler(this.NordabexDateTimePicker_ValueChanged);
            this.MouseLeave += new System.EventHandler(this.NordabexDateTimePicker_MouseLeave);
            this.FormatChanged += new System.EventHandler(this.NordabexDateTimePicker_FormatChanged);
        }
        #endregion

        #region Public Properties
        private bool blnReadOnly;
        private NordabexLabel lblText;
        /// <summary>
        /// Disabling never touches base.Enabled: it always shows the label overlay, which is
        /// created only when a Parent exists.
        /// </summary>
        [Category("Appearence")]
        public new bool Enabled
        {
            get
            {
                return !this.blnReadOnly;
            }
            set
            {
                this.blnReadOnly = !value;
                if (this.blnReadOnly)
                {
                    if ((this.lblText == null) && (this.Parent != null))
                    {
                        //Initialize Label
                        this.lblText = new NordabexLabel();

                        //Initialize the label
                        int nHeight = (this.Height - this.DisplayRectangle.Height) / 2;
                        // These offsets centre the label within the border; for example, Width 100
                        // and a display width of 96 give a 2-pixel shift.
                        int nWidth = (this.Width - this.DisplayRectangle.Width) / 2;
                        this.lblText.Location = new Point(this.Location.X + nWidth, this.Location.Y + nHeight);
                        this.lblText.AutoSize = false;
                        this.lblText.BorderStyle = BorderStyle.None;
                        this.lblText.Size = this.DisplayRectangle.Size;
                        this.lblText.TextAlign = ContentAlignment.MiddleCenter;
                        this.FormatText();

                        //Add control to parent
                        this.Parent.Controls.Add(this.lblText);
                        this.SendToBack();
                        this.lblText.BringToFront();
                    }
                }
                else
                {
                    // Re-enabling removes and disposes the label, so the picker is visible and
                    // accepts input again.
                    if (this.lblText != null)
                    {
                        if ((this.Parent != null) && (this.Parent.Controls.Contains(this.lblText)))
                        {
                            this.Parent.Controls.Remove(this.lblText);
                        }
                        this.lblText.Dispose();
                        this.lblText = null;
                    }

                    this.BringToFront();
                }

                // Read-only controls leave the tab order, together with a hosting UserControl.
                this.TabStop = value;
                if (this.Parent is UserControl)
                {
                    this.Parent.TabStop = value;
                }
            }

        }
        #endregion

        #region Other Methods
        /// <summary>
        /// Writes the value into the overlay label in the current Format; with Custom the base
        /// CustomFormat string is used exactly as set.
        /// </summary>
        private void FormatText()
        {
            if (this.lblText != null)
            {
                DateTime dtVal = this.Value;
                switch (this.Format)
                {
                    case DateTimePickerFormat.Long:
                        this.lblText.Text = dtVal.ToLongDateString();
                        break;
                    case DateTimePickerFormat.Short:
                        this.lblText.Text = dtVal.ToShortDateString();
                        break;
                    case DateTimePickerFormat.Time:
                        this.lblText.Text = dtVal.ToLongTimeString();
                        break;
                    case DateTimePickerFormat.Custom:
                        this.lblText.Text = dtVal.ToString(this.CustomFormat);
                        break;
                }

            }
        }
        /// <summary>
        /// Enter is rerouted as Tab through ProcessDialogKey, so it moves focus to the next
        /// control.
        /// </summary>
        protected override bool ProcessCmdKey(ref System.Windows.Forms.Message msg, System.Windows.Forms.Keys keyData)
        {
            if (keyData == Keys.Return)
            {
                keyData = Keys.Tab;
                return this.ProcessDialogKey(keyData);
            }
            else
            {
                return base.ProcessCmdKey(ref msg, keyData);
            }
        }
        
        /// <summary>
        /// Runs only after the handle exists, so values set during setup neither notify the form
        /// nor update the label.
        /// </summary>
        private void NordabexDateTimePicker_ValueChanged(object sender, System.EventArgs e)
        {
            if (this.Created)
            {
                //Notify state change to form.
                if (IsStateChangeRegisterRequired)
                    SetupClass.FormControlsStateChange(sender, e, this);
                this.FormatText();
            }
        }

        /// <summary>
        /// Defaults to true; set it to false to stop value changes from reaching
        /// SetupClass.FormControlsStateChange, while the label still updates.
        /// </summary>
        private bool blnIsStateChangeRegisterRequired = true;
        public bool IsStateChangeRegisterRequired
        {
            get
            {
                return this.blnIsStateChangeRegisterRequired;
            }
            set
            {
                this.blnIsStateChangeRegisterRequired = value;
            }
        }

        private void NordabexDateTimePicker_MouseEnter(object sender, EventArgs e)
        {
        }

        private void NordabexDateTimePicker_MouseLeave(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Passing true shows the control's message and Leave passes false to clear it, both only
        /// once the handle is created.
        /// </summary>
        private void NordabexDateTimePicker_Enter(object sender, EventArgs e)
        {
            if (this.Created)
            {
                //Set message for status bar.            
                SetupClass.SetMessage(sender, true);
            }
        }

        private void NordabexDateTimePicker_Leave(object sender, EventArgs e)
        {
            if (this.Created)
            {
                //Reset message for status bar.
                SetupClass.SetMessage(sender, false);
            }
        }
        #endregion

        /// <summary>
        /// In read-only mode, Up, Down and Delete are consumed before they can change the value.
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (this.blnReadOnly)
            {
                if (e.KeyCode == Keys.Up || e.KeyCode == Keys.Down || e.KeyCode == Keys.Delete)
                {
                    e.Handled = true;
                    return;
                }
            }
            base.OnKeyDown(e);
        }

        /// <summary>
        /// Every character key is consumed while read-only.
        /// </summary>
        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            if (this.blnReadOnly)
            {
                e.Handled = true;
                return;
            }
            base.OnKeyPress(e);
        }

        /// <summary>
        /// While read-only, the two listed window messages never reach the native control.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            if ((m.Msg == 0x201 || m.Msg == 0x203) && this.blnReadOnly)
            {
                return;
            }
            base.WndProc(ref m);
        }


        private void NordabexDateTimePicker_FormatChanged(object sender, EventArgs e)
        {
            FormatText();
        }
    }
}
