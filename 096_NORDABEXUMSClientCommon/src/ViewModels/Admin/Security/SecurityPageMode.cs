namespace NORDABEX.UMS.Client.Common.ViewModels.Admin.Security
{
  /// <summary>
  /// describes how we handle the page with relation to the current object.
  /// </summary>
  public enum SecurityPageMode
  {
    /// <summary>
    /// None, the zero value, is the default before list or edit is chosen.
    /// </summary>
    None = 0,
    List = 1,
    Edit = 2

  }
}
