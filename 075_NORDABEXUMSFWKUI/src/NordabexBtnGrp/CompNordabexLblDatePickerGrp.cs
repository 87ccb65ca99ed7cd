namespace NORDABEX.UMS.FWK.UI.NordabexBtnGrp
{
    using System;
    using System.Windows.Forms;

    /// <summary>
    /// Delegate<- event can have Parameters of DatePicker ValueChanged
    /// </summary>
    public delegate void DatePickerValueChangedHandler();

    /// <summary>
    /// Delegate<- event can have Parameters of DatePickerControl ValueChanged
    /// </summary>
    public delegate void DatePickerControlValueChangedHandler();

    /// <summary>
    /// Delegate<- event can have Parameters of DatePicker CausesValidationChanged
    /// </summary>
    public delegate void DatePickerCausesValidationChangedHandler();

    /// <summary>
    /// Delegate<- event can have Parameters of DatePickerControl CausesValidationChanged
    /// </summary>
    public delegate void DatePickerControlCausesValidationChangedHandler();

    /// <summary>
    /// Delegate<- event can have Parameters of DatePicker EnabledChanged
    /// </summary>
    public delegate void DatePickerEnabledChangedHandler();

    /// <summary>
    /// Delegate<- event can have Parameters of DatePickerControl EnabledChanged
    /// </summary>
    public delegate void DatePickerControlEnabledChangedHandler();

    /// <summary>
    /// This contract covers the DatePickerControl variant; the Lbl group contract below covers the
    /// DatePicker variant.
    /// </summary>
    public interface DatePickerControlGrpEvents
    {
        /// <summary>
        /// Both group contracts declare this member, so one class can implement both with a single
        /// method.
        /// </summary>
        void LabelSizeChanged();

        void DatePickerControlCausesValidationChanged();

        void DatePickerControlEnabledChanged();

        /// <summary>
        /// The method takes no arguments, so the implementer must read the new value from its own
        /// control.
        /// </summary>
        void DatePickerControlValueChanged();
    }

    /// <summary>
    /// This contract is parallel to DatePickerControlGrpEvents but uses DatePicker-named members.
    /// </summary>
    public interface NordabexLblDatePickerGrpEvents
    {
        void LabelSizeChanged();

        void DatePickerCausesValidationChanged();

        void DatePickerEnabledChanged();

        /// <summary>
        /// The method takes no arguments, so the implementer must read the new value from its own
        /// control.
        /// </summary>
        void DatePickerValueChanged();
    }
}
