namespace NORDABEX.UMS.Client.Common.ViewModels.Admin.Security
{
  /// <summary>
  /// Describes what section of the Security page we are on currently.
  /// </summary>
  public enum SecurityPageType
  {
    /// <summary>
    /// Explicit numbers keep each section value fixed; None means no section is selected yet.
    /// </summary>
    None = 0,
    Users = 1,
    Roles = 2,
    Options = 3,
    Auditing = 4,
    Reporting = 5,
    // None under the name the control panel's view model uses.
    Undefined = None
  }
}
