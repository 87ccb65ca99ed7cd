using System.Drawing;

namespace NORDABEX.UMS.FWK.UI.PrintPreviewDialog
{
    /// <summary>
    /// The framework's print preview window (the print-screen form previews its page in it).
    /// </summary>
    [ToolboxBitmap(typeof(System.Windows.Forms.PrintPreviewDialog))]
    public class NordabexPrintPreviewDialog : System.Windows.Forms.PrintPreviewDialog
    {
    }
}
