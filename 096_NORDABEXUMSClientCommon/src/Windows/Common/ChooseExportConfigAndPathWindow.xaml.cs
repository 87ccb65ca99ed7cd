using NORDABEX.UMS.Client.Presentation;
using System.Windows.Forms;


namespace NORDABEX.UMS.Client.Common.Windows.Common
{
  /// <summary>
  /// The export dialog: the user picks an export layout and a target file. It binds to the
  /// ExportViewModel that CommonUtils.Export sets as its data context.
  /// </summary>
  public partial class ChooseExportConfigAndPathWindow : NordabexWindow
  {
    public ChooseExportConfigAndPathWindow(IWin32Window ownerForm)
    {
      this.InitializeComponent();
      this.OwnerForm = ownerForm;
    }

  }
}
