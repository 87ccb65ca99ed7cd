using System.Runtime.InteropServices;

namespace NORDABEX.UMS.FWK.UI.Browser
{
    /// <summary>
    /// The web browser control's COM event interface (SHDocVw), declared for the two events
    /// NordabexWebBrowserEx's sink handles: BeforeNavigate2 and NewWindow3.
    /// </summary>
    [ComImport]
    [Guid("34A715A0-6587-11D0-924A-0020AFC7AC4D")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface DWebBrowserEvents2
    {
        [DispId(250)]
        void BeforeNavigate2([In, MarshalAs(UnmanagedType.IDispatch)] object pDisp,
                             [In] ref object URL, [In] ref object flags,
                             [In] ref object targetFrameName, [In] ref object postData,
                             [In] ref object headers,
                             [In, Out] ref bool cancel);

        [DispId(273)]
        void NewWindow3([In, MarshalAs(UnmanagedType.IDispatch)] object pDisp,
                        [In, Out] ref bool cancel, [In] ref object flags,
                        [In] ref object URLContext, [In] ref object URL);
    }
}
