/*
 * Puts a caption label, an asterisk marker and a date picker together in one user control, with
 * the picker docked to the bottom, and adds data binding, validation and designer support on top
 * of that layout. Properties mostly pass straight through to the picker; DatePickerMaxDate and
 * DatePickerMinDate clamp their values first, and IsMandatory updates both the marker and the
 * picker. A binding on DatePickerValue is tracked through DataBindings changes, so that its Format
 * and Parse handlers can turn a null source value into an unchecked picker and back again. Child
 * events reach callers through handlers hooked in the constructor and InitializeComponent, most of
 * which Dispose unhooks, and ShouldSerialize methods keep default-valued properties out of
 * designer-generated code.
 */
namespace NORDABEX.UMS.FWK.UI.NordabexBtnGrp
{
    using System;
    using System.ComponentModel;
    using System.Globalization;
    using System.Windows.Forms;
    using NORDABEX.UMS.FWK.UI.DateTimePicker;
    using NORDABEX.UMS.FWK.UI.Label;
    using NORDABEX.UMS.FWK.UI.TextBox;
    using NORDABEX.UMS.SDK.Common;

    public class NordabexLblDatePickerControl : NordabexUserControl, ILabelText, ILabeledInput
    {
        private NordabexLabel NordabexLabel;
        private NordabexLabel lblMandatory;
        private bool ismandatory;
        private bool isRequired;
        /// <summary>
        /// Public field, so callers can reach the picker directly as well as through the wrapper
        /// properties.
        /// </summary>
        public NordabexDatePicker NordabexDatePicker;
        private IContainer components;
        /// <summary>
        /// The binding currently attached to DatePickerValue, or null when there is none. Its Parse
        /// and Format events carry this control's null-date handlers.
        /// </summary>
        private Binding bndDatePickerValue;
        private string strParentName = string.Empty;

        public NordabexLblDatePickerControl()
        {
            InitializeComponent();
            // These subscriptions must follow InitializeComponent, because the picker field is
            // still null until that method creates it.
            NordabexDatePicker.CausesValidationChanged += NordabexDateTimePicker_CausesValidationChanged;
            NordabexDatePicker.EnabledChanged += NordabexDateTimePicker_EnabledChanged;
            NordabexDatePicker.ValueChanged += NordabexDateTimePicker_ValueChanged;
            // Watches the binding collection so that a binding on DatePickerValue picks up the
            // null-date handlers whenever it is added, however it gets added.
            DataBindings.CollectionChanged += new CollectionChangeEventHandler(DataBindings_CollectionChanged);
        }

        void DataBindings_CollectionChanged(object sender, CollectionChangeEventArgs e)
        {
            // Refresh is ignored, because only Add and Remove carry a single Binding element that
            // can be cast.
            if (e.Action == CollectionChangeAction.Add || e.Action == CollectionChangeAction.Remove)
            {
                if (((Binding)e.Element).PropertyName.Equals("DatePickerValue"))
                {
                    // Unhooks the previously tracked binding first, so replacing it never leaves a
                    // binding with handlers attached twice.
                    if (bndDatePickerValue != null)
                    {
                        bndDatePickerValue.Parse -= ParseValueBinding;
                        bndDatePickerValue.Format -= FormatValueBinding;
                    }

                    if (e.Action == CollectionChangeAction.Add)
                    {
                        bndDatePickerValue = (Binding)e.Element;
                        bndDatePickerValue.Parse += ParseValueBinding;
                        bndDatePickerValue.Format += FormatValueBinding;
                    }
                    else
                    {
                        // Any removal of a DatePickerValue binding clears the tracked field,
                        // whichever binding was removed.
                        bndDatePickerValue = null;
                    }
                }
            }

        }

        /// <summary>
        /// Runs when the source value flows into the control. A null source value cannot be
        /// assigned to the DateTime property, so this handler shows the picker's checkbox, unchecks
        /// it and hands back the picker's current value instead.
        /// </summary>
        void FormatValueBinding(object sender, ConvertEventArgs e)
        {
            if ((e.DesiredType == typeof(DateTime)) && (e.Value == null))
            {
                NordabexDatePicker.ShowCheckBox = true;
                NordabexDatePicker.Checked = false;
                e.Value = NordabexDatePicker.Value;
            }
        }

        /// <summary>
        /// Runs when the control's value flows back to the source. If the source property is a
        /// Nullable&lt;DateTime&gt; and the box is unchecked, the source receives null rather than
        /// the date on display. Together with FormatValueBinding this keeps a null source value
        /// null across a round trip.
        /// </summary>
        void ParseValueBinding(object sender, ConvertEventArgs e)
        {
            if ((e.DesiredType == typeof(Nullable<DateTime>)) && (!NordabexDatePicker.Checked))
            {
                e.Value = null;
            }
        }

        [Category("Action")]
        public event LabelSizeChangedHandler LabelSizeChanged;

        public event DatePickerCausesValidationChangedHandler DatePickerCausesValidationChanged;

        public event DatePickerEnabledChangedHandler DatePickerEnabledChanged;

        /// <summary>
        /// Unlike the other events, this one uses the standard EventHandler signature, with this
        /// control as sender.
        /// </summary>
        public new event System.EventHandler DatePickerValueChanged;

        protected override void OnValidated(EventArgs e)
        {
            base.OnValidated(e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }

                // Clearing the event fields drops the references to subscribers, and the
                // unsubscriptions that follow detach this control's handlers from its children.
                LabelSizeChanged = null;
                DatePickerCausesValidationChanged = null;
                DatePickerEnabledChanged = null;
                DatePickerValueChanged = null;

                NordabexLabel.SizeChanged -= NordabexLabel_SizeChanged;
                NordabexDatePicker.CausesValidationChanged -= NordabexDateTimePicker_CausesValidationChanged;
                NordabexDatePicker.EnabledChanged -= NordabexDateTimePicker_EnabledChanged;
                NordabexDatePicker.ValueChanged -= NordabexDateTimePicker_ValueChanged;
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the children in one container. The picker, docked to the bottom, stays 90x20 at
        /// the foot of the 36-high control and follows the control's width. Its custom format
        /// starts as the current culture's short date pattern.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            NordabexLabel = new NordabexLabel(components);
            lblMandatory = new NordabexLabel(components);
            NordabexDatePicker = new NordabexDatePicker(components);
            SuspendLayout();

            NordabexLabel.AutoSize = true;
            NordabexLabel.FlatStyle = FlatStyle.System;
            NordabexLabel.Location = new System.Drawing.Point(0, 0);
            NordabexLabel.Name = "NordabexLabel";
            NordabexLabel.Size = new System.Drawing.Size(53, 13);
            NordabexLabel.TabIndex = 0;
            NordabexLabel.Text = "NordabexLabel";
            NordabexLabel.SizeChanged += NordabexLabel_SizeChanged;

            lblMandatory.AutoSize = true;
            lblMandatory.FlatStyle = FlatStyle.System;
            lblMandatory.Location = new System.Drawing.Point(50, 0);
            lblMandatory.Name = "lblMandatory";
            lblMandatory.Size = new System.Drawing.Size(0, 13);
            lblMandatory.TabIndex = 1;

            NordabexDatePicker.CustomFormat = CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern;
            NordabexDatePicker.Dock = DockStyle.Bottom;
            NordabexDatePicker.Location = new System.Drawing.Point(0, 16);
            NordabexDatePicker.Name = "NordabexDatePicker";
            NordabexDatePicker.Size = new System.Drawing.Size(90, 20);
            NordabexDatePicker.TabIndex = 2;
            NordabexDatePicker.Leave += NordabexDatePicker_Leave;
            NordabexDatePicker.Enter += NordabexDatePicker_Enter;

            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            Controls.Add(NordabexDatePicker);
            Controls.Add(NordabexLabel);
            Controls.Add(lblMandatory);
            IsLabelFromResource = true;
            Name = "NordabexLblDatePickerControl";
            Size = new System.Drawing.Size(90, 36);
            Load += NordabexLblDatePicker_Load;
            CausesValidationChanged += NordabexLblDatePickerControl_CausesValidationChanged;
            ResumeLayout(false);
            PerformLayout();
        }

        protected virtual void OnLabelSizeChanged()
        {
            if (LabelSizeChanged != null)
            {
                LabelSizeChanged();
            }
        }

        protected virtual void OnDatePickerCausesValidationChanged()
        {
            if (DatePickerCausesValidationChanged != null)
            {
                DatePickerCausesValidationChanged();
            }
        }

        protected virtual void OnDatePickerEnabledChanged()
        {
            if (DatePickerEnabledChanged != null)
            {
                DatePickerEnabledChanged();
            }
        }

        protected virtual void OnDatePickerValueChanged()
        {
            // Copies the delegate to a local first, so that an unsubscribe between the null check
            // and the call cannot make the call hit null.
            var handler = DatePickerValueChanged;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Only widens the control. For example, a control 90 wide grows to 130 when the caption
        /// becomes 130 wide, and it does not shrink again when the caption narrows.
        /// </summary>
        private void NordabexLabel_SizeChanged(object sender, EventArgs e)
        {
            if (NordabexLabel.Width > Width)
            {
                Width = NordabexLabel.Width;
            }

            SetMandatoryLabelLocation();
            OnLabelSizeChanged();
        }

        private void NordabexDateTimePicker_CausesValidationChanged(object sender, EventArgs e)
        {
            OnDatePickerCausesValidationChanged();
        }

        /// <summary>
        /// Keeps both tab stops equal to the picker's Enabled state, so neither a disabled picker
        /// nor this control takes focus by tabbing.
        /// </summary>
        private void NordabexDateTimePicker_EnabledChanged(object sender, EventArgs e)
        {
            if(!NordabexDatePicker.Enabled)
            {
                NordabexDatePicker.TabStop = false;
                TabStop = false;
            }
            else
            {
                TabStop = true;
                NordabexDatePicker.TabStop = true;
            }
            OnDatePickerEnabledChanged();
        }

        private void NordabexDateTimePicker_ValueChanged(object sender, EventArgs e)
        {
            OnDatePickerValueChanged();
        }

        private void NordabexLblDatePicker_Load(object sender, EventArgs e)
        {
            // Read at Load, because Parent is only set once the control has been placed in a
            // container.
            strParentName = Parent.Name;
        }

        /// <summary>
        /// Marked Bindable, so it is the property that DataBindings_CollectionChanged looks for by
        /// the name "DatePickerValue".
        /// </summary>
        [Category("Behavior")]
        [Bindable(true)]
        public DateTime DatePickerValue
        {
            get
            {
                return NordabexDatePicker.Value;
            }

            set
            {
                NordabexDatePicker.Value = value;
            }
        }

        [Category("Layout")]
        [Browsable(false)]
        public int DatePickerWidth
        {
            get
            {
                return NordabexDatePicker.Width;
            }

            set
            {
                NordabexDatePicker.Width = value;
            }
        }
        
        [Category("Focus")]
        [DefaultValue(true)]
        public bool DatePickerCausesValidation
        {
            get
            {
                return NordabexDatePicker.CausesValidation;
            }

            set
            {
                NordabexDatePicker.CausesValidation = value;
            }
        }

        [Category("Appearance")]
        [DefaultValue(true)]
        public bool DatePickerEnabled
        {
            get
            {
                return NordabexDatePicker.Enabled;
            }

            set
            {
                NordabexDatePicker.Enabled = value;
            }
        }

        [Category("NordabexDatePicker")]
        [Browsable(false)]
        public bool DatePickerCreated
        {
            get
            {
                return NordabexDatePicker.Created;
            }
        }

        [Category("Behavior")]
        public DateTime DatePickerMaxDate
        {
            get
            {
                return NordabexDatePicker.MaxDate;
            }

            // Clamps to 1900-01-01 .. 2079-01-01. For example, 2085-06-30 is stored as 2079-01-01,
            // and 1899-12-31 is stored as 1900-01-01.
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

                NordabexDatePicker.MaxDate = value;
            }
        }

        [Category("Behavior")]
        public DateTime DatePickerMinDate
        {
            get
            {
                return NordabexDatePicker.MinDate;
            }

            // Same clamp window as DatePickerMaxDate.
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

                NordabexDatePicker.MinDate = value;
            }
        }

        [Category("Behavior")]
        [DefaultValue(DateTimePickerFormat.Custom)]
        public DateTimePickerFormat DatePickerFormat
        {
            get
            {
                return NordabexDatePicker.Format;
            }

            set
            {
                NordabexDatePicker.Format = value;
            }
        }

        [Category("Behavior")]
        public string DatePickerCustomFormat
        {
            get
            {
                return NordabexDatePicker.CustomFormat;
            }

            set
            {
                NordabexDatePicker.CustomFormat = value;
            }
        }

        [Category("Appearance")]
        [DefaultValue(false)]
        public bool ShowUpDown
        {
            get
            {
                return NordabexDatePicker.ShowUpDown;
            }

            set
            {
                NordabexDatePicker.ShowUpDown = value;
            }
        }

        /// <summary>
        /// Declared new, so this hides the base member of the same name. A caller holding the
        /// control as its base type reaches the base member and not the picker's setting; the same
        /// applies to ValueToCompare.
        /// </summary>
        [Category("Validation")]
        [DefaultValue(null)]
        public new UserControl CompareWith
        {
            get
            {
                return NordabexDatePicker.CompareWith;
            }

            set
            {
                NordabexDatePicker.CompareWith = value;
            }
        }
        /// <summary>
        /// The validation properties in this group all read and write the picker, so the validation
        /// state lives on the inner picker rather than on this control.
        /// </summary>
        [Category("Validation")]
        [DefaultValue(ValidationCompareOperator.None)]
        public ValidationCompareOperator Operator
        {
            get
            {
                return NordabexDatePicker.Operator;
            }
            set
            {
                NordabexDatePicker.Operator = value;
            }
        }

        [Browsable(false)]
        [DefaultValue(true)]
        public bool IsValid
        {
            get
            {
                return NordabexDatePicker.IsValid;
            }
            set
            {
                NordabexDatePicker.IsValid = value;
            }
        }

        [Browsable(false)]
        [DefaultValue(null)]
        public string MessageKey
        {
            get
            {
                return NordabexDatePicker.MessageKey;
            }
            set
            {
                NordabexDatePicker.MessageKey = value;
            }
        }
        
        [Category("Validation")]
        [DefaultValue(null)]
        public new string ValueToCompare
        {
            get
            {
                return NordabexDatePicker.ValueToCompare;
            }

            set
            {
                NordabexDatePicker.ValueToCompare = value;
            }
        }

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

        [Category("Validation")]
        [DefaultValue(false)]
        [Browsable(false)]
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

        [Category("Validation")]
        [DefaultValue(false)]
        public bool IsMandatory
        {
            get
            {
                return ismandatory;
            }

            set
            {
                // Besides updating the marker, this also passes the flag to the picker's own
                // IsMandatory.
                ismandatory = value;
                if (ismandatory)
                {
                    lblMandatory.Text = "*";
                    lblMandatory.ForeColor = System.Drawing.Color.Red;
                    NordabexDatePicker.IsMandatory = true;
                }
                else
                {
                    lblMandatory.Text = "";
                    lblMandatory.ForeColor = System.Windows.Forms.Control.DefaultForeColor;
                    NordabexDatePicker.IsMandatory = false;
                }
                // Hides the marker completely when the control is not mandatory, not just leaving
                // it blank.
                lblMandatory.Visible = ismandatory;
                SetMandatoryLabelLocation();
            }
        }

        [Browsable(false)]
        public string ParentName
        {
            get { return strParentName; }
        }

        [Category("Behavior")]
        [DefaultValue(false)]
        public bool ViewEnabled
        {
            get
            {
                return NordabexDatePicker.ViewEnabled;
            }

            set
            {
                NordabexDatePicker.ViewEnabled = value;
            }
        }


        /// <summary>
        /// Protected and virtual, so a subclass can change the MaxDate that
        /// ShouldSerializeDatePickerMaxDate treats as the default.
        /// </summary>
        protected virtual DateTime DefaultDatePickerMaxDate
        {
            get
            {
                return NordabexDatePicker.DefaultMaxDate;
            }

            set
            {
                NordabexDatePicker.DefaultMaxDate = value;
            }
        }

        /// <summary>
        /// Only the picker's Enabled is set, to the result of StateController.CheckFormMode. A
        /// change then runs NordabexDateTimePicker_EnabledChanged, which updates the tab stops.
        /// </summary>
        public override void EnableControl(bool isEnabled, bool includeGrid)
        {
            NordabexDatePicker.Enabled = StateController.CheckFormMode(this, isEnabled, ViewEnabled);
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
        /// Calls the base class's SetMessage with this control when the picker gains focus, and
        /// ResetMessage when it leaves.
        /// </summary>
        private void NordabexDatePicker_Enter(object sender, EventArgs e)
        {
            SetMessage(this);
        }

        private void NordabexDatePicker_Leave(object sender, EventArgs e)
        {
            ResetMessage();
        }

        /// <summary>
        /// Copies this control's CausesValidation down to the picker. If that changes the picker's
        /// value, the picker's change event then raises DatePickerCausesValidationChanged.
        /// </summary>
        private void NordabexLblDatePickerControl_CausesValidationChanged(object sender, EventArgs e)
        {
            NordabexDatePicker.CausesValidation = CausesValidation;
        }

        override protected void SetRuntimeStyles(ControlStyles style, bool value)
        {
            SetStyle(style, value);
        }

        private void SetMandatoryLabelLocation()
        {
            if (ismandatory)
            {
                lblMandatory.Location = new System.Drawing.Point(NordabexLabel.Width, 0);
            }
        }
        
        /// <summary>
        /// These three properties expose the child controls, with Input returning the picker typed
        /// as a plain Control.
        /// </summary>
        public NordabexLabel MandatoryLabel { get { return this.lblMandatory; } }

        public NordabexLabel Label { get { return this.NordabexLabel; } }

        public Control Input{ get { return this.NordabexDatePicker; } }

        /// <summary>
        /// Follows the ShouldSerialize naming convention used by the Windows Forms designer, so the
        /// property is written to designer code only when it differs from its default; the methods
        /// below do the same for other properties.
        /// </summary>
        protected virtual bool ShouldSerializeDatePickerMaxDate()
        {
            return (DatePickerMaxDate != DefaultDatePickerMaxDate);
        }

        protected virtual bool ShouldSerializeDatePickerMinDate()
        {
            return (DatePickerMinDate != NordabexDatePicker.DefaultMinDate);
        }

        protected virtual bool ShouldSerializeDatePickerValue()
        {
            // Serialized only when the picker reports that a value has been set, so an untouched
            // picker adds no value line to designer code.
            return (NordabexDatePicker.IsValueSet);
        }

        protected virtual bool ShouldSerializeLabelWidth()
        {
            // Width is written only when the caption is not auto-sized, because auto-size
            // recomputes the width anyway.
            return !NordabexLabel.AutoSize;
        }

        protected virtual bool ShouldSerializeDatePickerCustomFormat()
        {
            // The default tracks the current culture, so a format equal to the culture's short
            // date pattern is not fixed into designer code.
            return DatePickerCustomFormat != CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern;
        }

        protected virtual bool ShouldSerializeDatePickerWidth()
        {
            // Not serialized while the picker is docked to the bottom, because the dock then sets
            // its width from the control.
            return !(NordabexDatePicker.Dock == DockStyle.Bottom);
        }
    }
}
