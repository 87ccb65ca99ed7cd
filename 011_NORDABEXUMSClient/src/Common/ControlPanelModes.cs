namespace NORDABEX.UMS.Client.Common
{
    /// <summary>
    /// Values of ControlPanelBase.LocationMode: 1 while a new location is being added
    /// (CreateLocation sets it), 2 once a saved location is shown.
    /// </summary>
    public enum LocationModes
    {
        Add = 1
    }

    /// <summary>
    /// Values of NewAccountLocationNo.TypeAccountOrLocation: 1 asks for a new customer (account)
    /// number, 0 for a new location number.
    /// </summary>
    public enum TypeAccountOrLocation
    {
        AddLocation = 0,
        CreateAccount = 1
    }
}
