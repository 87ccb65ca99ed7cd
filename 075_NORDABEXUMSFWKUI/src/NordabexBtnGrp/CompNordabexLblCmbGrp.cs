namespace NORDABEX.UMS.FWK.UI.NordabexBtnGrp
{
    #region ComboBox Events

    /// <summary>
    /// Delegate<- event can have Parameters of ComboBox CausesValidationChanged
    /// </summary>
    public delegate void ComboBoxCausesValidationChangedHandler();

    /// <summary>
    /// Delegate<- event can have Parameters of ComboBox DataSourceChanged
    /// </summary>
    public delegate void ComboBoxDataSourceChangedHandler();

    /// <summary>
    /// Delegate<- event can have Parameters of ComboBox DisplayMemberChanged
    /// </summary>
    public delegate void ComboBoxDisplayMemberChangedHandler();

    /// <summary>
    /// Delegate<- event can have Parameters of ComboBox DoubleClick
    /// </summary>
    public delegate void ComboBoxDoubleClickHandler();

    /// <summary>
    /// Delegate<- event can have Parameters of ComboBox DropDown
    /// </summary>
    public delegate void ComboBoxDropDownHandler();

    /// <summary>
    /// Delegate<- event can have Parameters of ComboBox EnabledChanged
    /// </summary>
    public delegate void ComboBoxEnabledChangedHandler();

    /// <summary>
    /// Delegate<- event can have Parameters of ComboBox KeyDown
    /// </summary>
    public delegate void ComboBoxKeyDownHandler();

    /// <summary>
    /// Delegate<- event can have Parameters of ComboBox KeyPress
    /// </summary>
    public delegate void ComboBoxKeyPressHandler();

    /// <summary>
    /// Delegate<- event can have Parameters of ComboBox KeyUp
    /// </summary>
    public delegate void ComboBoxKeyUpHandler();

    /// <summary>
    /// Delegate<- event can have Parameters of ComboBox Leave
    /// </summary>
    public delegate void ComboBoxLeaveHandler();

    /// <summary>
    /// Delegate<- event can have Parameters of ComboBox Resize
    /// </summary>
    public delegate void ComboBoxResizeHandler();

    /// <summary>
    /// Delegate<- event can have Parameters of ComboBox SelectedIndexChanged
    /// </summary>
    public delegate void ComboBoxSelectedIndexChangedHandler();

    /// <summary>
    /// Delegate<- event can have Parameters of ComboBox SelectedValueChanged
    /// </summary>
    public delegate void ComboBoxSelectedValueChangedHandler();

    /// <summary>
    /// Delegate<- event can have Parameters of ComboBox SelectionChangeCommitted
    /// </summary>
    public delegate void ComboBoxSelectionChangeCommittedHandler();

    /// <summary>
    /// Delegate<- event can have Parameters of ComboBox SizeChanged
    /// </summary>
    public delegate void ComboBoxSizeChangedHandler();

    /// <summary>
    /// Delegate<- event can have Parameters of ComboBox TabIndexChanged
    /// </summary>
    public delegate void ComboBoxTabIndexChangedHandler();

    /// <summary>
    /// Delegate<- event can have Parameters of ComboBox TextChanged
    /// </summary>
    public delegate void ComboBoxTextChangedHandler();

    /// <summary>
    /// Delegate<- event can have Parameters of ComboBox Validated
    /// </summary>
    public delegate void ComboBoxValidatedHandler();

    /// <summary>
    /// Delegate<- event can have Parameters of ComboBox Validating
    /// </summary>
    public delegate void ComboBoxValidatingHandler();

    /// <summary>
    /// Delegate<- event can have Parameters of ComboBox ValueMemberChanged
    /// </summary>
    public delegate void ComboBoxValueMemberChangedHandler();

    /// <summary>
    /// Delegate<- event can have Parameters of ComboBox VisibleChanged
    /// </summary>
    public delegate void ComboBoxVisibleChangedHandler();

    #endregion
}
