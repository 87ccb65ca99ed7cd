/*
 * Code-behind for a role administration window, with construction limited to loading the content
 * declared in its XAML.
 */
#region USING
using NORDABEX.UMS.Client.Presentation;
#endregion USING
namespace NORDABEX.UMS.Client.Common.Windows.Admin.Roles
{
	/// <summary>
	/// ClonePropertyRoleUsersWindow
	/// </summary>
  public partial class ClonePropertyRoleUsersWindow : NordabexWindow
  {
    #region CLASS CONSTRUCTORS

    /// <summary>
    /// ClonePropertyRoleUsersWindow
    /// </summary>
    public ClonePropertyRoleUsersWindow()
    {
      // Creates the XAML-defined elements of this window.
      InitializeComponent();
    }

    #endregion CLASS CONSTRUCTORS
  }
}
