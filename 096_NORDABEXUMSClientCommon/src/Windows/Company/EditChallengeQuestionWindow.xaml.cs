using NORDABEX.UMS.Client.Presentation;


namespace NORDABEX.UMS.Client.Common.Windows.Company
{
  /// <summary>
  /// Edits one challenge question; SetupChallengeQuestionViewModel sets an
  /// EditChallengeQuestionViewModel as its DataContext.
  /// </summary>
  public partial class EditChallengeQuestionWindow : NordabexWindow
  {
    public EditChallengeQuestionWindow()
    {
      this.InitializeComponent();
    }
  }
}
