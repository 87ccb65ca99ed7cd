/*
 * Puts a caption label, an asterisk marker label and a date-time picker together in one user
 * control, with the caption stacked above the picker. Most public properties read or write the
 * inner picker or caption directly, but the MinDate and MaxDate setters clamp their input first.
 * Changes to the caption's size and to the picker's value, enabled state and CausesValidation
 * reach callers through handlers wired in the constructor and InitializeComponent. Each of these
 * handlers calls an On... method that raises a parameterless event of this control only when it
 * has subscribers. The caption's size drives the control's width and the asterisk's position, and
 * ParentName is captured once the control loads.
 */
namespace NORDABEX.UMS.FWK.UI.NordabexBtnGrp
{
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;
    using NORDABEX.UMS.FWK.UI.DateTimePicker;
    using NORDABEX.UMS.FWK.UI.Label;
    using NORDABEX.UMS.SDK.Common;

    public class NordabexLblDatePicker : NordabexUserControl, ILabelText
    {
        private NordabexLabel NordabexLabel;
        /// <summary>
        /// Public field, so callers can reach the picker directly as well as through the
        /// DatePicker... wrapper properties.
        /// </summary>
        public NordabexDateTimePicker NordabexDateTimePicker;
        private NordabexLabel lblMandatory;
        /// <summary>
        /// Backing flag for IsMandatory; SetMandatoryLabelLocation also reads it to decide whether
        /// to move the asterisk.
        /// </summary>
        private bool ismandatory;
        private bool isRequired;
        private IContainer components;
        /// <summary>
        /// Stays empty until the Load handler copies the parent's name into it.
        /// </summary>
        private string strParentName = string.Empty;

        public NordabexLblDatePicker()
        {
            this.InitializeComponent();
            // These subscriptions must come after InitializeComponent, because the picker field is
            // still null until that method creates it.
            this.NordabexDateTimePicker.CausesValidationChanged += this.NordabexDateTimePicker_CausesValidationChanged;
            this.NordabexDateTimePicker.EnabledChanged += this.NordabexDateTimePicker_EnabledChanged;
            this.NordabexDateTimePicker.ValueChanged += this.NordabexDateTimePicker_ValueChanged;
        }

        [Category("Action")]
        public event LabelSizeChangedHandler LabelSizeChanged;

        public event DatePickerCausesValidationChangedHandler DatePickerCausesValidationChanged;

        public event DatePickerEnabledChangedHandler DatePickerEnabledChanged;

        public event DatePickerValueChangedHandler DatePickerValueChanged;

        public DateTime DatePickerValue
        {
            get
            {
                return this.NordabexDateTimePicker.Value;
            }

            set
            {
                this.NordabexDateTimePicker.Value = value;
            }
        }

        public int DatePickerWidth
        {
            get
            {
                return this.NordabexDateTimePicker.Width;
            }

            set
            {
                this.NordabexDateTimePicker.Width = value;
            }
        }

        public bool DatePickerCausesValidation
        {
            get
            {
                return this.NordabexDateTimePicker.CausesValidation;
            }

            set
            {
                this.NordabexDateTimePicker.CausesValidation = value;
            }
        }

        public bool DatePickerEnabled
        {
            get
            {
                return this.NordabexDateTimePicker.Enabled;
            }

            set
            {
                this.NordabexDateTimePicker.Enabled = value;
            }
        }

        public bool DatePickerCreated
        {
            get
            {
                return this.NordabexDateTimePicker.Created;
            }
        }

        public DateTime DatePickerMaxDate
        {
            get
            {
                return this.NordabexDateTimePicker.MaxDate;
            }

            // Clamps to the window 1900-01-01 .. 2079-01-01 before storing. For example,
            // 2100-05-05 is stored as 2079-01-01, and 1850-03-01 is stored as 1900-01-01.
            set
            {
                if (value > new DateTime(2079, 1, 1))
                {
                    value = new DateTime(2079, 1, 1);
                }
                else if (value < new DateTime(1900, 1, 1))
                {
                    value = new DateTime(1900, 1, 1);
                }

                this.NordabexDateTimePicker.MaxDate = value;
            }
        }

        public DateTime DatePickerMinDate
        {
            get
            {
                return this.NordabexDateTimePicker.MinDate;
            }

            // Uses the same clamp window as DatePickerMaxDate, so this setter never passes the
            // picker a MinDate outside 1900-01-01 .. 2079-01-01.
            set
            {
                if (value > new DateTime(2079, 1, 1))
                {
                    value = new DateTime(2079, 1, 1);
                }
                else if (value < new DateTime(1900, 1, 1))
                {
                    value = new DateTime(1900, 1, 1);
                }

                this.NordabexDateTimePicker.MinDate = value;
            }
        }

        public DateTimePickerFormat DatePickerFormat
        {
            get
            {
                return this.NordabexDateTimePicker.Format;
            }

            set
            {
                this.NordabexDateTimePicker.Format = value;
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

        [Browsable(false)]
        public bool IsMandatory
        {
            get
            {
                return this.ismandatory;
            }

            // Setting true shows a red "*"; setting false blanks the marker and restores the
            // default fore colour. Either way the marker is then repositioned.
            set
            {
                this.ismandatory = value;
                if (this.ismandatory)
                {
                    this.lblMandatory.Text = "*";
                    this.lblMandatory.ForeColor = System.Drawing.Color.Red;
                }
                else
                {
                    this.lblMandatory.Text = "";
                    this.lblMandatory.ForeColor = System.Windows.Forms.Control.DefaultForeColor;
                }

                this.SetMandatoryLabelLocation();
            }
        }

        [Browsable(false)]
        public string ParentName
        {
            // Read-only, and empty until the control has loaded.
            get { return this.strParentName; }
        }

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
        /// Forwards the base class's style request to this control's own SetStyle.
        /// </summary>
        protected override void SetRuntimeStyles(ControlStyles style, bool value)
        {
            this.SetStyle(style, value);
        }

        /// <summary>
        /// Disposes the components container that the three children were constructed with, and
        /// then lets the base class dispose the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Raised only when it has subscribers, so a control with no listeners just does nothing
        /// here; the same pattern applies to the other On... methods.
        /// </summary>
        protected virtual void OnLabelSizeChanged()
        {
            if (this.LabelSizeChanged != null)
            {
                this.LabelSizeChanged();
            }
        }

        protected virtual void OnDatePickerCausesValidationChanged()
        {
            if (this.DatePickerCausesValidationChanged != null)
            {
                this.DatePickerCausesValidationChanged();
            }
        }

        protected virtual void OnDatePickerEnabledChanged()
        {
            if (this.DatePickerEnabledChanged != null)
            {
                this.DatePickerEnabledChanged();
            }
        }

        protected virtual void OnDatePickerValueChanged()
        {
            if (this.DatePickerValueChanged != null)
            {
                this.DatePickerValueChanged();
            }
        }

        /// <summary>
        /// Lays out a 90x36 control. The caption sits at (0,0), the asterisk at (50,0) just right
        /// of the 50-wide caption, and the 90x20 picker at (0,16) fills rows 16 to 36. Layout is
        /// suspended while the properties are set.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.NordabexLabel = new NordabexLabel(this.components);
            this.lblMandatory = new NordabexLabel(this.components);
            this.NordabexDateTimePicker = new NordabexDateTimePicker(this.components);
            this.SuspendLayout();

            this.NordabexLabel.AutoSize = true;
            this.NordabexLabel.FlatStyle = FlatStyle.System;
            this.NordabexLabel.Location = new System.Drawing.Point(0, 0);
            this.NordabexLabel.Name = "NordabexLabel";
            this.NordabexLabel.Size = new System.Drawing.Size(50, 16);
            this.NordabexLabel.TabIndex = 0;
            this.NordabexLabel.Text = "NordabexLabel";
            this.NordabexLabel.SizeChanged += this.NordabexLabel_SizeChanged;

            this.lblMandatory.AutoSize = true;
            this.lblMandatory.FlatStyle = FlatStyle.System;
            this.lblMandatory.ForeColor = System.Drawing.Color.Red;
            this.lblMandatory.Location = new System.Drawing.Point(50, 0);
            this.lblMandatory.Name = "lblMandatory";
            this.lblMandatory.Size = new System.Drawing.Size(10, 16);
            this.lblMandatory.TabIndex = 1;
            this.lblMandatory.Text = "";

            this.NordabexDateTimePicker.Format = DateTimePickerFormat.Short;
            this.NordabexDateTimePicker.Location = new System.Drawing.Point(0, 16);
            this.NordabexDateTimePicker.Name = "NordabexDateTimePicker";
            this.NordabexDateTimePicker.Size = new System.Drawing.Size(90, 20);
            this.NordabexDateTimePicker.TabIndex = 2;
            this.NordabexDateTimePicker.Value = new DateTime(2003, 10, 9, 0, 0, 0, 0);
            this.NordabexDateTimePicker.MouseEnter += this.NordabexDateTimePicker_MouseEnter;
            this.NordabexDateTimePicker.MouseLeave += this.NordabexDateTimePicker_MouseLeave;

            this.Controls.Add(this.NordabexDateTimePicker);
            this.Controls.Add(this.NordabexLabel);
            this.Controls.Add(this.lblMandatory);
            this.IsLabelFromResource = true;
            this.Name = "NordabexLblDatePicker";
            this.Size = new System.Drawing.Size(90, 36);
            this.Load += this.NordabexLblDatePicker_Load;
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Only grows the control. For example, with a 90-wide control, a caption that grows to 120
        /// makes the control 120 wide, but a caption that shrinks to 40 leaves it at 120.
        /// </summary>
        private void NordabexLabel_SizeChanged(object sender, System.EventArgs e)
        {
            if (this.NordabexLabel.Width > this.Width)
            {
                this.Width = this.NordabexLabel.Width;
            }

            // Moves the asterisk before notifying listeners, so handlers of LabelSizeChanged see
            // the final layout.
            this.SetMandatoryLabelLocation();
            this.OnLabelSizeChanged();
        }

        /// <summary>
        /// Keeps the asterisk right after the caption, at x equal to the caption width. When the
        /// control is not mandatory, the marker is left where it is.
        /// </summary>
        private void SetMandatoryLabelLocation()
        {
            if (this.ismandatory)
            {
               this.lblMandatory.Location = new System.Drawing.Point(this.NordabexLabel.Width, 0);
            }
        }

        private void NordabexDateTimePicker_CausesValidationChanged(object sender, System.EventArgs e)
        {
            this.OnDatePickerCausesValidationChanged();
        }

        private void NordabexDateTimePicker_EnabledChanged(object sender, System.EventArgs e)
        {
            // Makes the tab stops mirror Enabled, so a disabled picker and this control are both
            // skipped when tabbing.
            NordabexDateTimePicker.TabStop = NordabexDateTimePicker.Enabled;
            TabStop = NordabexDateTimePicker.Enabled;
            this.OnDatePickerEnabledChanged();
        }

        private void NordabexDateTimePicker_ValueChanged(object sender, System.EventArgs e)
        {
            this.OnDatePickerValueChanged();
        }

        private void NordabexLblDatePicker_Load(object sender, EventArgs e)
        {
            // Captured at Load rather than in the constructor, because Parent is only set once the
            // control has been added to a container.
            strParentName = Parent.Name;
        }

        private void NordabexDateTimePicker_MouseEnter(object sender, System.EventArgs e)
        {
        }

        private void NordabexDateTimePicker_MouseLeave(object sender, System.EventArgs e)
        {
        }
    }
}
