namespace NORDABEX.UMS.Client.Common.ViewModels.Admin
{
  /// <summary>
  /// describes how we handle the page with relation to the current object.
  /// </summary>
  public enum CompanyPropertyMode
  {
    /// <summary>
    /// Starts at 1, so a default value of 0 matches neither mode.
    /// </summary>
    Company = 1,
    Property = 2
  }
}
