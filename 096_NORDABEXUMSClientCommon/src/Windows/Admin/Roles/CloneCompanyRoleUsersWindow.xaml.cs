/*
 * Code-behind for a role administration window derived from NordabexWindow; it does nothing but
 * load its XAML-defined interface.
 */
#region USING
using NORDABEX.UMS.Client.Presentation;
#endregion USING
namespace NORDABEX.UMS.Client.Common.Windows.Admin.Roles
{
  /// <summary>
  /// CloneCompanyRoleUsersWindow
  /// </summary>
  public partial class CloneCompanyRoleUsersWindow : NordabexWindow
  {
    #region CLASS CONSTRUCTORS

    /// <summary>
    /// CloneCompanyRoleUsersWindow
    /// </summary>
    public CloneCompanyRoleUsersWindow()
    {
      // Builds the window from its XAML markup.
      InitializeComponent();
    }

    #endregion CLASS CONSTRUCTORS
  }
}
