namespace NORDABEX.UMS.Client.Common.ViewModels.Admin
{
  /// <summary>
  /// describes how we handle the page with relation to the current object.
  /// </summary>
  public enum SetupPageMode
  {
    /// <summary>
    /// None, the zero value, is the default before a list or edit view is chosen.
    /// </summary>
    None = 0,
    List = 1,
    Edit = 2
  }
}
