namespace NORDABEX.UMS.FWK.UI.NordabexBtnGrp
{
    using System.Windows.Forms;

    #region GroupControl Events

    #region TextBox Events

    /// <summary>
    /// Delegate<- event can have Parameters of TextBox BindingContextChanged
    /// </summary>
    public delegate void TextBoxBindingContextChangedHandler();

    /// <summary>
    /// Delegate<- event can have Parameters of TextBox CausesValidationChange
    /// </summary>
    public delegate void TextBoxCausesValidationChangedHandler();

    /// <summary>
    /// Delegate<- event can have Parameters of TextBox Click
    /// </summary>
    public delegate void TextBoxClickHandler();

    /// <summary>
    /// Delegate<- event can have Parameters of TextBox DoubleClick
    /// </summary>
    public delegate void TextBoxDoubleClickHandler();

    /// <summary>
    /// Delegate<- event can have Parameters of TextBox EnabledChaned
    /// </summary>
    public delegate void TextBoxEnabledChangedHandler();

    /// <summary>
    /// Delegate<- event can have Parameters of TextBox GotFocus
    /// </summary>
    public delegate void TextBoxGotFocusHandler();

    /// <summary>
    /// Delegate<- event can have Parameters of TextBox KeyDown
    /// </summary>
    public delegate void TextBoxKeyDownHandler();

    /// <summary>
    /// Delegate<- event can have Parameters of TextBox KeyPress
    /// </summary>
    public delegate void TextBoxKeyPressHandler();

    /// <summary>
    /// Delegate<- event can have Parameters of TextBox KeyUp
    /// </summary>
    public delegate void TextBoxKeyUpHandler();

    /// <summary>
    /// Delegate<- event can have Parameters of TextBox Leave
    /// </summary>
    public delegate void TextBoxLeaveHandler();

    /// <summary>
    /// Delegate<- event can have Parameters of TextBox SizeChanged
    /// </summary>
    public delegate void TextBoxSizeChangedHandler();

    /// <summary>
    /// Delegate<- event can have Parameters of TextBox TextChanged
    /// </summary>
    public delegate void TextBoxTextChangedHandler();

    /// <summary>
    /// Delegate<- event can have Parameters of TextBox Validated
    /// </summary>
    public delegate void TextBoxValidatedHandler();

    /// <summary>
    /// Delegate<- event can have Parameters of TextBox Validating
    /// </summary>
    public delegate void TextBoxValidatingHandler();
    #endregion
    #endregion
}
