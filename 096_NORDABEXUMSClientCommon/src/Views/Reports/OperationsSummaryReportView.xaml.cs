/*
 * Code-behind for a report view user control whose only work is loading the interface defined in
 * its XAML during construction.
 */
#region USING
using NORDABEX.UMS.Client.Presentation;
#endregion USING
namespace NORDABEX.UMS.Client.Common.Views.Reports
{
	/// <summary>
	/// OperationsSummaryReportView
	/// </summary>
  public partial class OperationsSummaryReportView : NordabexUserControl
  {
    #region CLASS CONSTRUCTORS

    /// <summary>
    /// OperationsSummaryReportView
    /// </summary>
    public OperationsSummaryReportView()
    {
      // Loads the XAML content; no other setup follows.
      InitializeComponent();
    }

    #endregion CLASS CONSTRUCTORS
  }
}
