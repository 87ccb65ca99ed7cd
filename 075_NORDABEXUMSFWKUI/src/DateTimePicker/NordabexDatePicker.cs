/*
 * Extends the WinForms DateTimePicker with four features: a read-only mode, declarative date
 * comparison, status-bar messages and two-way sync with a DataTable-backed binding. Setting
 * Enabled to false has one of two effects. It either disables the base control, or, when
 * ShowLabelWhenDisabled is on, lays a NordabexLabel over the display area and swallows key and
 * listed mouse input, so the picker cannot change. Focus, drop-down and value events feed a set of
 * flags that decide when OnLostFocus reports a state change through StateController. The
 * Validating event runs ValidateData, which compares the shown date with another control or a
 * fixed string using Operator, then writes IsValid and MessageKey. The ShouldSerialize methods
 * keep the designer from persisting values that still equal the defaults set in the constructor.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Globalization;
using NORDABEX.UMS.FWK.UI.Label;
namespace NORDABEX.UMS.FWK.UI.DateTimePicker
{
    public class NordabexDatePicker : System.Windows.Forms.DateTimePicker, IValidator, IStateController, IResourceLabel 
    {
        /// <summary>
        /// Created by InitializeComponent and disposed together with the control.
        /// </summary>
        private System.ComponentModel.Container components;

        //Constructors and Destructors
        public NordabexDatePicker(IContainer container) : this()
        {
            //
            // Required for Windows.Forms Class Composition Designer support
            //
            container.Add(this);
        }        
        /// <summary>
        /// Wires the event handlers first, then fixes the allowed range and the format defaults.
        /// DefaultMinDate, DefaultMaxDate, DefaultFormat and DefaultCustomFormat are also the
        /// baselines the ShouldSerialize methods compare against, so changing them here changes
        /// what the designer writes.
        /// </summary>
        public NordabexDatePicker()
        {
            //
            // Required for Windows.Forms Class Composition Designer support
            //
            InitializeComponent();
            
            this.DefaultMinDate = new DateTime(1900, 1, 1);
            this.DefaultMaxDate = new DateTime(2079, 1, 1);
            this.MaxDate = this.DefaultMaxDate;
            this.MinDate = DefaultMinDate;
            this.DefaultFormat = DateTimePickerFormat.Custom;
            // Captured once from the culture current at construction, so a later culture change
            // does not alter the fallback returned by CustomFormat.
            this.DefaultCustomFormat = CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern;
            this.Format = this.DefaultFormat;
            this.blnIsBinding = false;
            // Enabled here is the shadowing property, which reads !blnReadOnly; with the field
            // still false this leaves the control editable.
            this.blnReadOnly = !this.Enabled;
            this.blnCalendarOpen = false;
            this.blnGotFocus = false;
            this.blnValueChanged = false;
            this.blnViewEnabled = false;
            // Stays false until the Value setter runs, which keeps ShouldSerializeValue from
            // persisting a value nobody assigned.
            this.isValueSet = false;            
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

        /// <summary>
        /// MouseHover is routed to the same handler as Enter, so hovering also pushes the
        /// status-bar message, while only Leave resets it.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.Validating += new System.ComponentModel.CancelEventHandler(this.NordabexDatePicker_Validating);
            this.ValueChanged += new System.EventHandler(this.NordabexDatePicker_ValueChanged);
            this.Enter += new System.EventHandler(this.NordabexDatePicker_Enter);
            this.MouseHover += new System.EventHandler(this.NordabexDatePicker_Enter);
            this.Leave += new System.EventHandler(this.NordabexDatePicker_Leave);
            this.TextChanged += new System.EventHandler(this.NordabexDatePicker_TextChanged);
            this.CloseUp += new System.EventHandler(this.NordabexDatePicker_CloseUp);
            this.FormatChanged += new System.EventHandler(this.NordabexDatePicker_FormatChanged);
            this.DropDown += new System.EventHandler(this.NordabexDatePicker_DropDown);
        }

        /// <summary>
        /// Chooses how the Enabled setter shows read-only: true keeps the base control enabled and
        /// overlays a label, false falls back to base.Enabled.
        /// </summary>
        [DefaultValue(true)]
        public bool ShowLabelWhenDisabled { get; set; } = true;

        #region IValidator Implementation
        /// <summary>
        /// Helper used by ValidateData to read the compared control's value, fetch captions and
        /// fill the ~1 and ~2 placeholders of a message.
        /// </summary>
        private CompareValidation objCompareValidation = new CompareValidation();
        private bool _isValid = true;
        private bool _isMandatory;
        private string _messageKey;
        /// <summary>
        /// When non-null, takes precedence over _compareValue in ValidateData.
        /// </summary>
        private UserControl _ctlToCompare;
        private ValidationCompareOperator _operator;
        /// <summary>
        /// Fixed comparison value parsed with the current culture; used only when CompareWith is
        /// null and this string is non-empty.
        /// </summary>
        private string _compareValue;

        [Browsable(false), DefaultValue(true)]
        public bool IsValid
        {
            get { return this._isValid; }
            set { this._isValid = value; }
        }

        [Category("Validation"), DefaultValue(false)]
        public bool IsMandatory
        {
            get { return this._isMandatory; }
            set { this._isMandatory = value; }
        }

        [Browsable(false), DefaultValue(null)]
        public string MessageKey
        {
            get { return this._messageKey; }
            set { this._messageKey = value; }
        }

        [Category("Validation"), DefaultValue(null)]
        public UserControl CompareWith
        {
            get { return this._ctlToCompare; }
            set { this._ctlToCompare = value; }
        }

        [Category("Validation"), DefaultValue(ValidationCompareOperator.None)]
        public ValidationCompareOperator Operator
        {
            get { return this._operator; }
            set { this._operator = value; }
        }

        [Category("Validation"), DefaultValue(null)]
        public string ValueToCompare
        {
            get { return this._compareValue; }
            set { this._compareValue = value; }
        }
        #endregion

        #region Other Properties
        /// <summary>
        /// True only while SetValueBinding assigns the bound value; NotifyStateChange does nothing
        /// during that window.
        /// </summary>
        private bool blnIsBinding;
        /// <summary>
        /// Backing state for the shadowing Enabled; it also gates the input blocking in OnKeyDown,
        /// OnKeyPress and WndProc.
        /// </summary>
        private bool blnReadOnly;
        /// <summary>
        /// True between DropDown and CloseUp. It lets TextChanged count as a user change and keeps
        /// blnGotFocus set across the focus loss caused by the calendar.
        /// </summary>
        private bool blnCalendarOpen;
        /// <summary>
        /// Overlay shown in read-only label mode; non-null only while it is attached to Parent.
        /// </summary>
        private NordabexLabel lblText;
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
                if (!this.ShowLabelWhenDisabled)
                {
                    base.Enabled = value;
                }
                else
                {
                    if (this.blnReadOnly)
                    {
                        // No label is made while the control has no parent, so disabling it before
                        // it is added to a container creates no overlay.
                        if ((this.lblText == null) && (this.Parent != null))
                        {
                            //Initialize Label
                            this.lblText = new NordabexLabel();

                            //Initialize the label
                            int nHeight = (this.Height - this.DisplayRectangle.Height) / 2;
                            // These offsets centre the label inside the border: with Height 20 and
                            // a display height of 16, the label sits 2 pixels below the control's
                            // top, and likewise for the width.
                            int nWidth = (this.Width - this.DisplayRectangle.Width) / 2;
                            this.lblText.Location = new Point(this.Location.X + nWidth, this.Location.Y + nHeight);
                            this.lblText.AutoSize = false;
                            this.lblText.BorderStyle = BorderStyle.None;
                            this.lblText.Size = this.DisplayRectangle.Size;
                            this.lblText.TextAlign = ContentAlignment.MiddleCenter;
                            // FormatText writes only when lblText is non-null, so it must run
                            // after the label is created.
                            this.FormatText();

                            //Add control to parent
                            this.Parent.Controls.Add(this.lblText);
                            // The picker goes behind and the label in front, so the label covers
                            // the display area in the parent's z-order.
                            this.SendToBack();
                            this.lblText.BringToFront();
                        }
                    }
                    else
                    {
                        // Re-enabling detaches and disposes the overlay, so the next disable
                        // builds a fresh one with the current geometry.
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
                }

                // Read-only controls drop out of the tab order, and so does a UserControl that
                // hosts the picker.
                this.TabStop = value;
                if (this.Parent is UserControl)
                {
                    this.Parent.TabStop = value;
                }
            }

        }

        /// <summary>
        /// When true, OnLostFocus never reports a state change, even if the value was edited.
        /// </summary>
        [Category("Apperance"), DefaultValue(false)]
        public bool ViewEnabled
        {
            get
            {
                return this.blnViewEnabled;
            }
            set
            {
                this.blnViewEnabled = value;
            }
        }

        /// <summary>
        /// Clamps into [MinDate, MaxDate] instead of passing an out-of-range date to the base
        /// setter, which rejects such values; with the constructor's range, a value before
        /// DefaultMinDate becomes MinDate.
        /// </summary>
        public new DateTime Value
        {
            get
            {
                return base.Value;
            }
            set
            {
                // After any assignment isValueSet is true, and nothing in this class clears it
                // again.
                if ((!this.isValueSet) || (!DateTime.Equals(this.Value, value)))
                    isValueSet = true;

                if (value < this.MinDate)
                    base.Value = this.MinDate;
                else if (value > this.MaxDate)
                    base.Value = this.MaxDate;
                else
                    base.Value = value;
            }
        }

        public new DateTimePickerFormat Format 
        {
            get
            {
                return base.Format;
            }
            set
            {
                base.Format = value;
            }
        }

        /// <summary>
        /// Returns DefaultCustomFormat while the base pattern is null or empty, so FormatText
        /// always has a pattern and ShouldSerializeCustomFormat reports false for an unset pattern.
        /// </summary>
        public new string CustomFormat
        {
            get
            {
                if (String.IsNullOrEmpty(base.CustomFormat))
                    return this.DefaultCustomFormat;
                else
                    return base.CustomFormat;
            }
            set
            {
                base.CustomFormat = value;
            }
        }

        public new DateTime MaxDate
        {
            get
            {
                return base.MaxDate;
            }
            set
            {
                base.MaxDate = value;
            }
        }

        public new DateTime MinDate
        {
            get
            {
                return base.MinDate;
            }
            set
            {
                base.MinDate = value;
            }
        }

        /// <summary>
        /// Set on the first focus of a session or on DropDown; OnLostFocus resets it to
        /// blnCalendarOpen.
        /// </summary>
        private bool blnGotFocus;
        /// <summary>
        /// Records that the user changed the value during the current focus session; consumed and
        /// cleared by OnLostFocus.
        /// </summary>
        private bool blnValueChanged;
        private bool blnViewEnabled;
        private bool isValueSet;
        /// <summary>
        /// Binding registered through SetValueBinding; SetBindingValue writes edits back through
        /// its current row.
        /// </summary>
        private Binding bndDate;
        /// <summary>
        /// Placeholder time shown for a null bound value, remembered so SetBindingValue does not
        /// write it back as real data.
        /// </summary>
        private DateTime? dtmNullDisplay;
        #endregion

        #region IStateController Members
        public void EnableControl(bool isEnabled)
        {
            this.EnableControl(isEnabled, true);
        }

        /// <summary>
        /// includeGrid has no effect here; both overloads just set the shadowing Enabled.
        /// </summary>
        public void EnableControl(bool isEnabled, bool includeGrid)
        {
            this.Enabled = isEnabled;
        }

        public void NotifyStateChange()
        {
            //Notify to form.
            if (!this.blnIsBinding)
                StateController.NotifyStateChange(this);
        }

        /// <summary>
        /// sender is not used; the message is always set on Parent for this control.
        /// </summary>
        public void SetMessage(Control sender)
        {
            //Set input message.           
            StateController.SetMessage(this.Parent, this);
        }

        public void ResetMessage()
        {
            //Reset message.
            StateController.ResetMessage(this.Parent);
        }

        public void SetToolTip(Control ctl, string strToolTip)
        {
            StateController.SetToolTip(this.Parent, ctl, strToolTip);
        }
        #endregion

        #region IResourceLabel Members
        /// <summary>
        /// Always false; the setter discards whatever is assigned.
        /// </summary>
        [DefaultValue(false), Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
        public virtual bool IsLabelFromResource { get { return false; } set { } }
        #endregion

        #region IValidator Members
        /// <summary>
        /// A read-only control is valid with an empty message. Otherwise, with CausesValidation
        /// set, CompareWith wins over ValueToCompare, and with neither one the control is valid. If
        /// CausesValidation is false, IsValid and MessageKey keep their previous values. Any
        /// exception marks the control invalid without touching MessageKey.
        /// </summary>
        public void ValidateData()
        {
            try
            {
                if (!this.Enabled)
                {
                    this.IsValid = true;
                    this.MessageKey = "";
                    return;
                }

                if (this.CausesValidation && this.Enabled)
                {
                    string strValueToCompare;
                    if (this._ctlToCompare != null)
                    {
                        strValueToCompare = this.objCompareValidation.GetControl(this.CompareWith); ;
                        // Value is reduced to its short date string, so a time of 15:30 is dropped
                        // and the comparison is by calendar day in the current culture.
                        this.IsValid = CompareDate(this.Value.ToShortDateString(), strValueToCompare);
                        if (!this.IsValid)
                        {
                            // Captions come from the parent container and from the compared
                            // control, with colons stripped, before they replace ~1 and ~2 in the
                            // message.
                            string strLabel1 = this.objCompareValidation.GetControlCaption(this.Parent).Replace(":", "");
                            string strLabel2 = this.objCompareValidation.GetControlCaption(CompareWith).Replace(":", "");
                            // The operator's numeric value is the resource key, so each operator
                            // has its own message text.
                            string message = ResourceHolder.GetMessage(((int)this._operator).ToString());
                            message = this.objCompareValidation.GetValidMessage(message, "~1", strLabel1);
                            message = this.objCompareValidation.GetValidMessage(message, "~2", strLabel2);
                            this.MessageKey = message;
                        }
                        else
                        {
                            this.MessageKey = "";
                        }
                    }
                    else if (this._compareValue != null && this._compareValue != "")
                    {
                        // A ValueToCompare that does not parse under the current culture fails
                        // validation with a fixed resource message instead of being compared.
                        if (IsValidDate(this._compareValue))
                        {
                            strValueToCompare = this._compareValue;
                            this.IsValid = CompareDate(this.Value.ToShortDateString(), strValueToCompare);
                            if (!this.IsValid)
                            {
                                string strLabel1 = this.objCompareValidation.GetControlCaption(this.Parent).Replace(":", "");
                                string strLabel2 = this._compareValue;
                                string message = ResourceHolder.GetMessage(((int)this._operator).ToString());
                                message = this.objCompareValidation.GetValidMessage(message, "~1", strLabel1);
                                message = this.objCompareValidation.GetValidMessage(message, "~2", this._compareValue);
                                this.MessageKey = message;
                            }
                            else
                            {
                                this.MessageKey = "";
                            }
                        }
                        else //compare value is not in date format
                        {
                            this.IsValid = false;
                            this.MessageKey = ResourceHolder.GetMessage("222");
                        }
                    }
                    else
                        this.IsValid = true;
                }
            }
            catch
            {
                this.IsValid = false;
            }
        }

        /// <summary>
        /// Dispatches on _operator to one of the string comparers below. None always passes, and an
        /// operator value not listed here leaves the result false.
        /// </summary>
        private bool CompareDate(string ctlDate, string dateToCompare)
        {
            bool result = false;
            switch (this._operator)
            {
                case ValidationCompareOperator.Equal:
                    result = IsEqual(ctlDate, dateToCompare);
                    break;
                case ValidationCompareOperator.GreaterThan:
                    result = IsGreaterThan(ctlDate, dateToCompare);
                    break;
                case ValidationCompareOperator.GreaterThanEqual:
                    result = IsGreaterThanOrEqual(ctlDate, dateToCompare);
                    break;
                case ValidationCompareOperator.LessThan:
                    result = IsLessThan(ctlDate, dateToCompare);
                    break;
                case ValidationCompareOperator.LessThanEqual:
                    result = IsLessThanOrEqual(ctlDate, dateToCompare);
                    break;
                case ValidationCompareOperator.NotEqual:
                    result = IsNotEqual(ctlDate, dateToCompare);
                    break;
                case ValidationCompareOperator.None:
                    result = true;
                    break;
            }
            return result;
        }

        /// <summary>
        /// Blank or whitespace input is rejected before parsing, and any parse exception becomes
        /// false.
        /// </summary>
        private bool IsValidDate(string dateValue)
        {
            bool result;
            try
            {
                if ((dateValue == null) || (dateValue.Trim().Length == 0))
                    return false;
                DateTimeFormatInfo dtf = CultureInfo.CurrentCulture.DateTimeFormat;
                DateTime.Parse(dateValue.Trim(), dtf);
                result = true;
            }
            catch
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Each comparer trims both strings, parses them with the current culture and compares the
        /// results. A blank operand or a parse failure yields false, so even NotEqual fails on bad
        /// input.
        /// </summary>
        private bool IsEqual(string ctlDate, string dateToCompare)
        {
            bool result;
            try
            {
                if ((ctlDate == null) || (ctlDate.Trim().Length == 0) || (dateToCompare == null) || (dateToCompare.Trim().Length == 0))
                    return false;
                DateTimeFormatInfo dtf = CultureInfo.CurrentCulture.DateTimeFormat;
                DateTime dtmDateValue = DateTime.Parse(ctlDate.Trim(), dtf);
                DateTime dtmToCompare = DateTime.Parse(dateToCompare.Trim(), dtf);
                result = (DateTime.Compare(dtmToCompare, dtmDateValue) == 0);
            }
            catch
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// True when the control's day is strictly later; for equal days DateTime.Compare returns 0
        /// and this gives false.
        /// </summary>
        private bool IsGreaterThan(string ctlDate, string dateToCompare)
        {
            bool result;
            try
            {
                if ((ctlDate == null) || (ctlDate.Trim().Length == 0) || (dateToCompare == null) || (dateToCompare.Trim().Length == 0))
                    return false;
                DateTimeFormatInfo dtf = CultureInfo.CurrentCulture.DateTimeFormat;
                DateTime dtmDateValue = DateTime.Parse(ctlDate.Trim(), dtf);
                DateTime dtmToCompare = DateTime.Parse(dateToCompare.Trim(), dtf);
                result = (DateTime.Compare(dtmDateValue, dtmToCompare) > 0);
            }
            catch
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Equal days pass here, unlike IsGreaterThan.
        /// </summary>
        private bool IsGreaterThanOrEqual(string ctlDate, string dateToCompare)
        {
            bool result;
            try
            {
                if ((ctlDate == null) || (ctlDate.Trim().Length == 0) || (dateToCompare == null) || (dateToCompare.Trim().Length == 0))
                    return false;
                DateTimeFormatInfo dtf = CultureInfo.CurrentCulture.DateTimeFormat;
                DateTime dtmDateValue = DateTime.Parse(ctlDate.Trim(), dtf);
                DateTime dtmToCompare = DateTime.Parse(dateToCompare.Trim(), dtf);
                result = (DateTime.Compare(dtmDateValue, dtmToCompare) >= 0);
            }
            catch
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// True only when the control's day is strictly earlier than the compared day.
        /// </summary>
        private bool IsLessThan(string ctlDate, string dateToCompare)
        {
            bool result;
            try
            {
                if ((ctlDate == null) || (ctlDate.Trim().Length == 0) || (dateToCompare == null) || (dateToCompare.Trim().Length == 0))
                    return false;
                DateTimeFormatInfo dtf = CultureInfo.CurrentCulture.DateTimeFormat;
                DateTime dtmDateValue = DateTime.Parse(ctlDate.Trim(), dtf);
                DateTime dtmToCompare = DateTime.Parse(dateToCompare.Trim(), dtf);
                result = (DateTime.Compare(dtmDateValue, dtmToCompare) < 0);
            }
            catch
            {
                result = false;
            }
            return result;
        }

        private bool IsLessThanOrEqual(string ctlDate, string dateToCompare)
        {
            bool result;
            try
            {
                if ((ctlDate == null) || (ctlDate.Trim().Length == 0) || (dateToCompare == null) || (dateToCompare.Trim().Length == 0))
                    return false;
                DateTimeFormatInfo dtf = CultureInfo.CurrentCulture.DateTimeFormat;
                DateTime dtmDateValue = DateTime.Parse(ctlDate.Trim(), dtf);
                DateTime dtmToCompare = DateTime.Parse(dateToCompare.Trim(), dtf);
                result = (DateTime.Compare(dtmDateValue, dtmToCompare) <= 0);
            }
            catch
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Same parsing as the others, but true whenever the two days differ.
        /// </summary>
        private bool IsNotEqual(string ctlDate, string dateToCompare)
        {
            bool result;
            try
            {
                if ((ctlDate == null) || (ctlDate.Trim().Length == 0) || (dateToCompare == null) || (dateToCompare.Trim().Length == 0))
                    return false;
                DateTimeFormatInfo dtf = CultureInfo.CurrentCulture.DateTimeFormat;
                DateTime dtmDateValue = DateTime.Parse(ctlDate.Trim(), dtf);
                DateTime dtmToCompare = DateTime.Parse(dateToCompare.Trim(), dtf);
                result = (DateTime.Compare(dtmDateValue, dtmToCompare) != 0);
            }
            catch
            {
                result = false;
            }
            return result;
        }
        #endregion

        #region Other Methods

        /// <summary>
        /// Exposes whether the Value setter has run, for derived classes and the same assembly.
        /// </summary>
        protected internal bool IsValueSet
        {
            get { return isValueSet; }
        }

        /// <summary>
        /// Baseline for MinDate and for ShouldSerializeMinDate; the constructor sets it before
        /// assigning MinDate.
        /// </summary>
        protected internal virtual DateTime DefaultMinDate { get; set; }

        protected internal virtual DateTime DefaultMaxDate { get; set; }

        protected virtual DateTimePickerFormat DefaultFormat { get; set; }

        protected virtual string DefaultCustomFormat { get; set; }

        /// <summary>
        /// Only the first focus of a session clears blnValueChanged. When focus returns from the
        /// drop-down calendar, blnGotFocus is still true, so an edit made there is kept.
        /// </summary>
        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            if (this.blnGotFocus)
                return;
            this.blnValueChanged = false;
            this.blnGotFocus = true;
        }

        /// <summary>
        /// Counts as a user change only once the handle exists and a focus session is open, so
        /// values assigned during construction or while unfocused are not reported.
        /// </summary>
        private void NordabexDatePicker_ValueChanged(object sender, System.EventArgs e)
        {
            if ((this.Created) && (this.blnGotFocus))
                this.blnValueChanged = true;
            this.FormatText();
        }

        /// <summary>
        /// Writes the new value into the bound row first, then treats a text change with the
        /// calendar open as a user change.
        /// </summary>
        private void NordabexDatePicker_TextChanged(object sender, EventArgs e)
        {
            this.SetBindingValue();
            if ((this.Created) && (this.blnCalendarOpen))
                this.blnValueChanged = true;
            this.FormatText();
        }

        /// <summary>
        /// Reports at most one state change per focus session, and only when ViewEnabled is false.
        /// blnGotFocus stays true while the calendar is open, because opening the drop-down moves
        /// focus away without ending the edit.
        /// </summary>
        protected override void OnLostFocus(EventArgs e)
        {
            base.OnLostFocus(e);
            if ((!this.blnViewEnabled) && (this.blnValueChanged))
            {
                this.NotifyStateChange();
                this.blnValueChanged = false;
            }
            this.blnGotFocus = this.blnCalendarOpen;
        }

        /// <summary>
        /// Mirrors the picker's format in the overlay label and does nothing while no label exists.
        /// Custom uses the CustomFormat getter, so an unset pattern falls back to
        /// DefaultCustomFormat.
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

        private void NordabexDatePicker_Enter(object sender, EventArgs e)
        {
            if (this.Created)
            {
                //Set message for status bar.            
                this.SetMessage(this);
            }
        }

        private void NordabexDatePicker_Leave(object sender, EventArgs e)
        {
            //Reset message for status bar.
            this.ResetMessage();
        }

        /// <summary>
        /// Never cancels e; the outcome is left in IsValid and MessageKey for callers to read.
        /// </summary>
        private void NordabexDatePicker_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            //Validate control.
            this.ValidateData();
        }
        #endregion

        /// <summary>
        /// Enter is turned into Tab and handed to ProcessDialogKey, so pressing Enter moves focus
        /// to the next control, while every other key follows the base behaviour.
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
        /// Ends the calendar session, then queues a Right-arrow keystroke through SendKeys to the
        /// active window.
        /// </summary>
        private void NordabexDatePicker_CloseUp(object sender, EventArgs e)
        {

            this.blnCalendarOpen = false;
            SendKeys.Send("{RIGHT}");
        }

        /// <summary>
        /// In read-only mode, Up, Down and Delete, which change the value, are consumed before the
        /// base control sees them.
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
        /// Every character key is consumed in read-only mode.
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
        /// While read-only, the two listed window messages are dropped before the native control
        /// handles them; all other messages pass through.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            if ((m.Msg == 0x201 || m.Msg == 0x203) && this.blnReadOnly)
            {
                return;
            }
            base.WndProc(ref m);
        }


        private void NordabexDatePicker_FormatChanged(object sender, EventArgs e)
        {
            this.FormatText();
        }

        #region public Methods
        /// <summary>
        /// valBinding and its DataSource must be non-null. After adding the binding, it seeds Value
        /// directly from the DataTable: the DefaultView row at the binding manager's position, or
        /// the first row when there is no position. The type test is exact, so a class derived from
        /// DataTable skips seeding.
        /// </summary>
        public void SetValueBinding(Binding valBinding)
        {
            this.bndDate = valBinding;
            this.bndDate.Format += new ConvertEventHandler(bndDate_Format);
            this.DataBindings.Add(this.bndDate);
            if (this.bndDate.DataSource.GetType() == typeof(DataTable))
            {
                DataTable dtDataTable = (DataTable)this.bndDate.DataSource;
                if ((dtDataTable != null) && (dtDataTable.Rows.Count > 0))
                {
                    object value;
                    if ((this.bndDate.BindingManagerBase != null) && this.bndDate.BindingManagerBase.Position > -1)
                        value = dtDataTable.DefaultView[this.bndDate.BindingManagerBase.Position][this.bndDate.BindingMemberInfo.BindingField];
                    else
                        value = dtDataTable.Rows[0][this.bndDate.BindingMemberInfo.BindingField];

                    if (value != null && value != DBNull.Value)
                    {
                        // blnIsBinding is raised around the assignment so NotifyStateChange does
                        // nothing while the bound value is loaded.
                        this.blnIsBinding = true;
                        this.Value = Convert.ToDateTime(value);
                        this.blnIsBinding = false;
                    }
                }
            }
        }

        /// <summary>
        /// A null or DBNull field is shown as the current time, which is kept in dtmNullDisplay so
        /// it can be recognised later.
        /// </summary>
        private void bndDate_Format(object sender, ConvertEventArgs e)
        {
            if (e.Value == null || e.Value == DBNull.Value)
            {
                this.dtmNullDisplay = DateTime.Now;
                e.Value = this.dtmNullDisplay.Value;
            }
        }

        /// <summary>
        /// Maps an unchecked picker to DBNull and a checked one to the current Value.
        /// </summary>
        private void valBinding_Parse(object sender, ConvertEventArgs e)
        {
            if (this.Checked)
            {
                e.Value = this.Value;
            }
            else
                e.Value = DBNull.Value;
        }

        /// <summary>
        /// Pushes Value into the current row's bound field when they differ, and Current must be a
        /// DataRowView. A null field whose picker still shows dtmNullDisplay is left null: after
        /// bndDate_Format displays the current time for an empty field, TextChanged sees Value
        /// equal to that placeholder and writes nothing, while picking another date does write it.
        /// </summary>
        private void SetBindingValue()
        {
            if ((this.bndDate != null)
                && (this.bndDate.BindingManagerBase != null)
                && this.bndDate.BindingManagerBase.Position > -1
                && (this.bndDate.BindingManagerBase.Current != null))
            {
                DataRowView drView = (DataRowView)this.bndDate.BindingManagerBase.Current;
                object value = drView.Row[this.bndDate.BindingMemberInfo.BindingField];
                // Equals on the boxed field is true only for a DateTime with the same ticks, so a
                // field holding any other type is overwritten.
                if (!this.Value.Equals(value)
                    && !((value == null || value == DBNull.Value) && this.Value == this.dtmNullDisplay))
                {
                    drView.Row[this.bndDate.BindingMemberInfo.BindingField] = this.Value;
                }
            }
        }

        #endregion


        /// <summary>
        /// Opening the calendar starts a focus session even if OnGotFocus has not run.
        /// </summary>
        private void NordabexDatePicker_DropDown(object sender, EventArgs e)
        {
            this.blnCalendarOpen = this.blnGotFocus = true;
        }

        #region Serializable
        /// <summary>
        /// Each ShouldSerialize method lets the designer skip a property that still matches the
        /// constructor's default.
        /// </summary>
        protected virtual bool ShouldSerializeMinDate()
        {
            return (this.MinDate != this.DefaultMinDate);
        }

        protected virtual bool ShouldSerializeMaxDate()
        {
            return (this.MaxDate != this.DefaultMaxDate);
        }

        /// <summary>
        /// Value is persisted only after something has assigned it.
        /// </summary>
        protected virtual bool ShouldSerializeValue()
        {
            return this.isValueSet;
        }

        protected virtual bool ShouldSerializeFormat()
        {
            return !(this.Format == this.DefaultFormat);
        }

        protected virtual bool ShouldSerializeCustomFormat()
        {
            return !String.Equals(this.CustomFormat, this.DefaultCustomFormat);
        }
        #endregion
    }
}
