namespace NORDABEX.UMS.FWK.UI
{
    /// <summary>
    /// A form that has a mode (the FWK.UI FormMode values); StateController.CheckFormMode reads it
    /// from the form a control sits on.
    /// </summary>
    public interface IFormModeOwner
    {
        int FormMode { get; }
    }
}
