namespace NORDABEX.UMS.FWK.UI.NordabexBtnGrp
{
    using System;
    using System.Windows.Forms;

    /// <summary>
    /// Delegate<- event can have Parameters of AddBtn CausesValidationChanged
    /// </summary>
    public delegate void AddBtnCausesValidationChangedHandler();

    /// <summary>
    /// Delegate<- event can have Parameters of AddBtn EnabledChanged
    /// </summary>
    public delegate void AddBtnEnabledChangedHandler();

    /// <summary>
    /// Delegate<- event can have Parameters of AddBtn KeyDown
    /// </summary>
    public delegate void AddBtnKeyDownHandler();

    /// <summary>
    /// Delegate<- event can have Parameters of AddBtn KeyPress
    /// </summary>
    public delegate void AddBtnKeyPressHandler();

    /// <summary>
    /// Delegate<- event can have Parameters of AddBtnn Leave
    /// </summary>
    public delegate void AddBtnLeaveHandler();

    /// <summary>
    /// Delegate<- event can have Parameters of AddBtn Validated
    /// </summary>
    public delegate void AddBtnValidatedHandler();

    /// <summary>
    /// Delegate<- event can have Parameters of AddBtn Validating
    /// </summary>
    public delegate void AddBtnValidatingHandler();

    /// <summary>
    /// Delegate<- event can have Parameters of CancelBtn CausesValidationChanged
    /// </summary>
    public delegate void CancelBtnCausesValidationChangedHandler();

    /// <summary>
    /// Delegate<- event can have Parameters of CancelBtn EnabledChanged
    /// </summary>
    public delegate void CancelBtnEnabledChangedHandler();

    /// <summary>
    /// Delegate<- event can have Parameters of CancelBtn KeyDown
    /// </summary>
    public delegate void CancelBtnKeyDownHandler();

    /// <summary>
    /// Delegate<- event can have Parameters of CancelBtn KeyPress
    /// </summary>
    public delegate void CancelBtnKeyPressHandler();

    /// <summary>
    /// Delegate<- event can have Parameters of CancelBtn Leave
    /// </summary>
    public delegate void CancelBtnLeaveHandler();

    /// <summary>
    /// Delegate<- event can have Parameters of CancelBtn Validated
    /// </summary>
    public delegate void CancelBtnValidatedHandler();

    /// <summary>
    /// Delegate<- event can have Parameters of CancelBtn Validating
    /// </summary>
    public delegate void CancelBtnValidatingHandler();
}
