namespace NORDABEX.UMS.FWK.UI.NordabexBtnGrp
{
    using System;
    using System.Windows.Forms;

    #region GroupControl Events

    #region Label Events

    /// <summary>
    /// Delegate<- event can have Parameters of SizeChanged
    /// </summary>
    public delegate void LabelSizeChangedHandler();

    #endregion

    #region ComboBox Events

    /// <summary>
    /// Delegate<- event can have Parameters of ComboBox CausesValidationChanged
    /// </summary>
    public delegate void CmbBoxCausesValidationChangedHandler();

    /// <summary>
    /// Delegate<- event can have Parameters of ComboBox DataSourceChanged
    /// </summary>
    public delegate void CmbBoxDataSourceChangedHandler();

    /// <summary>
    /// Delegate<- event can have Parameters of ComboBox DisplayMemberChanged
    /// </summary>
    public delegate void CmbBoxDisplayMemberChangedHandler();

    /// <summary>
    /// Delegate<- event can have Parameters of ComboBox DoubleClick
    /// </summary>
    public delegate void CmbBoxDoubleClickHandler();

    /// <summary>
    /// Delegate<- event can have Parameters of ComboBox DropDown
    /// </summary>
    public delegate void CmbBoxDropDownHandler();

    /// <summary>
    /// Delegate<- event can have Parameters of ComboBox EnabledChanged
    /// </summary>
    public delegate void CmbBoxEnabledChangedHandler();

    /// <summary>
    /// Delegate<- event can have Parameters of ComboBox KeyDown
    /// </summary>
    public delegate void CmbBoxKeyDownHandler();

    /// <summary>
    /// Delegate<- event can have Parameters of ComboBox KeyPress
    /// </summary>
    public delegate void CmbBoxKeyPressHandler();

    /// <summary>
    /// Delegate<- event can have Parameters of ComboBox KeyUp
    /// </summary>
    public delegate void CmbBoxKeyUpHandler();

    /// <summary>
    /// Delegate<- event can have Parameters of ComboBox Leave
    /// </summary>
    public delegate void CmbBoxLeaveHandler();

    /// <summary>
    /// Delegate<- event can have Parameters of ComboBox Resize
    /// </summary>
    public delegate void CmbBoxResizeHandler();

    /// <summary>
    /// Delegate<- event can have Parameters of ComboBox SelectedIndexChanged
    /// </summary>
    public delegate void CmbBoxSelectedIndexChangedHandler();

    /// <summary>
    /// Delegate<- event can have Parameters of ComboBox SelectedValueChanged
    /// </summary>
    public delegate void CmbBoxSelectedValueChangedHandler();

    /// <summary>
    /// Delegate<- event can have Parameters of ComboBox SelectionChangeCommitted
    /// </summary>
    public delegate void CmbBoxSelectionChangeCommittedHandler();

    /// <summary>
    /// Delegate<- event can have Parameters of ComboBox SizeChanged
    /// </summary>
    public delegate void CmbBoxSizeChangedHandler();

    /// <summary>
    /// Delegate<- event can have Parameters of ComboBox TabIndexChanged
    /// </summary>
    public delegate void CmbBoxTabIndexChangedHandler();

    /// <summary>
    /// Delegate<- event can have Parameters of ComboBox TextChanged
    /// </summary>
    public delegate void CmbBoxTextChangedHandler();

    /// <summary>
    /// Delegate<- event can have Parameters of ComboBox Validated
    /// </summary>
    public delegate void CmbBoxValidatedHandler();

    /// <summary>
    /// Delegate<- event can have Parameters of ComboBox Validating
    /// </summary>
    public delegate void CmbBoxValidatingHandler();

    /// <summary>
    /// Delegate<- event can have Parameters of ComboBox ValueMemberChanged
    /// </summary>
    public delegate void CmbBoxValueMemberChangedHandler();

    /// <summary>
    /// Delegate<- event can have Parameters of ComboBox VisibleChanged
    /// </summary>
    public delegate void CmbBoxVisibleChangedHandler();
    #endregion

    #region Groups Events

    /// <summary>
    /// Delegate<- event can have Parameters of Labels SizeChanged
    /// </summary>
    public delegate void LabelsSizeChangedHandler();

    #endregion

    #endregion
}
