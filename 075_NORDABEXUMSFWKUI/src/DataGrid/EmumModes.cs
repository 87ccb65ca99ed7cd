/*
 * Declares data-grid callback signatures and the four directions a grid move can take.
 */
namespace NORDABEX.UMS.FWK.UI.DataGrid
{
    #region delegate
    /// <summary>
    /// A handler can overwrite isEnabled through its ref parameter, changing the caller's value.
    /// </summary>
    public delegate void BeforeEnableButtonsHandler(object sender, ref bool isEnabled);
    public delegate void DataGridMoveHandler(object sender, DataGridMoveEventArgs dgme);
    public delegate void EnterKeyPressHandler();
    public delegate void SelectedRowChangedHandler();
    #endregion

    public enum MoveDirection
    {
        First,
        Up,
        Down,
        Last
    }
}
