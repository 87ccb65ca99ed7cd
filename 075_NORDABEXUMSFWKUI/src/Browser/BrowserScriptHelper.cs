using System.Linq;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace NORDABEX.UMS.FWK.UI.Browser
{
    /// <summary>
    /// Helps to capture events from Client Browser
    /// 
    /// HTML can invoke methods like 
    /// CloseWindow() 
    /// </summary>


    [System.Runtime.InteropServices.ComVisible(true)]
    public class BrowserScriptHelper
    {
        private IBrowser parent;
        public BrowserScriptHelper(IBrowser frm)
        {
            parent = frm;
        }

        public void CloseWindow()
        {
            parent.Complete();
            // Detaches from the parent once completed; the page must not call this helper again
            // afterwards.
            parent = null;
        }

        public object NavigateTo(string url)
        {
            parent.NavigateTo(url);
            // Returns this helper so page script can chain further calls.
            return this;
        }

        public void focus()
        {

        }
    }
    
}
