/*
 * Code-behind for a report view user control; the constructor only builds the layout described in
 * the paired XAML file.
 */
#region USING
using NORDABEX.UMS.Client.Presentation;
#endregion USING
namespace NORDABEX.UMS.Client.Common.Views.Reports
{
	/// <summary>
	/// AdjustedPriorReadsReportView
	/// </summary>
  public partial class AdjustedPriorReadsReportView : NordabexUserControl
  {
    #region CLASS CONSTRUCTORS

    /// <summary>
    /// AdjustedPriorReadsReportView
    /// </summary>
    public AdjustedPriorReadsReportView()
    {
      // Named XAML elements stay unset until this call has run.
      InitializeComponent();
    }

    #endregion CLASS CONSTRUCTORS
  }
}
