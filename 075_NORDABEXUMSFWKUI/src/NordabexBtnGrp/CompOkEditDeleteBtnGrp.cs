namespace NORDABEX.UMS.FWK.UI.NordabexBtnGrp
{
    using System;

    #region GroupControl Events

    #region OKEDIT Buttons Evnets

    /// <summary>
    /// Delegate<- event can have Parameters of Add Clicked
    /// </summary>
    public delegate void AddClickedHandler();

    /// <summary>
    /// Delegate<- event can have Parameters of Cancel Clicked
    /// </summary>
    public delegate void CancelClickedHandler();

    /// <summary>
    /// Delegate<- event can have Parameters of DeleteBtn CausesValidationChanged
    /// </summary>
    public delegate void DeleteBtnCausesValidationChangedHandler();

    /// <summary>
    /// Delegate<- event can have Parameters of DeleteBtn EnabledChanged
    /// </summary>
    public delegate void DeleteBtnEnabledChangedHandler();

    /// <summary>
    /// Delegate<- event can have Parameters of DeleteBtn KeyDown
    /// </summary>
    public delegate void DeleteBtnKeyDownHandler();

    /// <summary>
    /// Delegate<- event can have Parameters of DeleteBtn KeyPress
    /// </summary>
    public delegate void DeleteBtnKeyPressHandler();

    /// <summary>
    /// Delegate<- event can have Parameters of DeleteBtn Leave
    /// </summary>
    public delegate void DeleteBtnLeaveHandler();

    /// <summary>
    /// Delegate<- event can have Parameters of DeleteBtn Validated
    /// </summary>
    public delegate void DeleteBtnValidatedHandler();

    /// <summary>
    /// Delegate<- event can have Parameters of DeleteBtn Validating
    /// </summary>
    public delegate void DeleteBtnValidatingHandler();

    /// <summary>
    /// Delegate<- event can have Parameters of Delete Clicked
    /// </summary>
    public delegate void DeleteClickedHandler();

    /// <summary>
    /// Delegate<- event can have Parameters of EditBtn CausesValidationChanged
    /// </summary>
    public delegate void EditBtnCausesValidationChangedHandler();

    /// <summary>
    /// Delegate<- event can have Parameters of EditBtn EnabledChanged
    /// </summary>
    public delegate void EditBtnEnabledChangedHandler();

    /// <summary>
    /// Delegate<- event can have Parameters of EditBtn KeyDown
    /// </summary>
    public delegate void EditBtnKeyDownHandler();

    /// <summary>
    /// Delegate<- event can have Parameters of EditBtn KeyPress
    /// </summary>
    public delegate void EditBtnKeyPressHandler();

    /// <summary>
    /// Delegate<- event can have Parameters of EditBtn Leave
    /// </summary>
    public delegate void EditBtnLeaveHandler();

    /// <summary>
    /// Delegate<- event can have Parameters of EditBtn Validated
    /// </summary>
    public delegate void EditBtnValidatedHandler();

    /// <summary>
    /// Delegate<- event can have Parameters of EditBtn Validating
    /// </summary>
    public delegate void EditBtnValidatingHandler();

    /// <summary>
    /// Delegate<- event can have Parameters of Edit Clicked
    /// </summary>
    public delegate void EditClickedHandler();

    /// <summary>
    /// Delegate<- event can have Parameters of OKBtn CausesValidationChanged
    /// </summary>
    public delegate void OKBtnCausesValidationChangedHandler();

    /// <summary>
    /// Delegate<- event can have Parameters of OKBtn EnabledChanged
    /// </summary>
    public delegate void OKBtnEnabledChangedHandler();

    /// <summary>
    /// Delegate<- event can have Parameters of OKBtn KeyDown
    /// </summary>
    public delegate void OKBtnKeyDownHandler();

    /// <summary>
    /// Delegate<- event can have Parameters of OK KeyPress
    /// </summary>
    public delegate void OKBtnKeyPressHandler();

    /// <summary>
    /// Delegate<- event can have Parameters of OKBtn Leave
    /// </summary>
    public delegate void OKBtnLeaveHandler();

    /// <summary>
    /// Delegate<- event can have Parameters of OKBtn Validated
    /// </summary>
    public delegate void OKBtnValidatedHandler();

    /// <summary>
    /// Delegate<- event can have Parameters of OKBtn Validating
    /// </summary>
    public delegate void OKBtnValidatingHandler();

    /// <summary>
    /// Delegate<- event can have Parameters of OK Clicked
    /// </summary>
    public delegate void OKClickedHandler();
    #endregion

    #endregion
}
