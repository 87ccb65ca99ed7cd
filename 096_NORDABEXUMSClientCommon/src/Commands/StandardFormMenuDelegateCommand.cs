/*
 * Menu command that opens a Windows Forms form of type T through the window held in
 * AccessManager.CUSIMDI, optionally passing a setup action for the form. The constructors come in
 * pairs: each shorter one forwards to its longer one with a null action. The longer ones pass the
 * activity, the minimum permission and the window style on to MenuDelegateCommand. DoCommand then
 * hands the activity, the window style and the stored action to ShowFormEx.
 */
using System;
using System.Windows.Forms;
using NORDABEX.UMS.FWK.UI;

namespace NORDABEX.UMS.Client.Common.Commands
{
  public sealed class StandardFormMenuDelegateCommand<T> : MenuDelegateCommand where T : Form
  {
    #region Fields

    /// <summary>
    /// Optional setup action for the form. It is null when the command is built through any of the
    /// shorter constructors, and it reaches ShowFormEx unchanged.
    /// </summary>
    private readonly Action<T> InitializeAction;

    #endregion Fields

    public StandardFormMenuDelegateCommand(UMSActivity activity) : this(activity, null) { }
    public StandardFormMenuDelegateCommand(UMSActivity activity, Action<T> initializeAction) : base(activity)
    {
      InitializeAction = initializeAction;
    }

    public StandardFormMenuDelegateCommand(UMSActivity activity, AccessPermission minPermission) : this(activity, minPermission, null) { }
    public StandardFormMenuDelegateCommand(UMSActivity activity, AccessPermission minPermission, Action<T> initializeAction) : base(activity, minPermission)
    {
      InitializeAction = initializeAction;
    }

    public StandardFormMenuDelegateCommand(UMSActivity activity, ShowWindowStyle showWindowStyle) : this(activity, showWindowStyle, null) { }
    public StandardFormMenuDelegateCommand(UMSActivity activity, ShowWindowStyle showWindowStyle, Action<T> initializeAction) : base(activity, showWindowStyle)
    {
      InitializeAction = initializeAction;
    }

    public StandardFormMenuDelegateCommand(UMSActivity activity, AccessPermission minPermission, ShowWindowStyle showWindowStyle) : this(activity, minPermission, showWindowStyle, null) { }
    public StandardFormMenuDelegateCommand(UMSActivity activity, AccessPermission minPermission, ShowWindowStyle showWindowStyle, Action<T> initializeAction) : base(activity, minPermission, showWindowStyle)
    {
      InitializeAction = initializeAction;
    }

    protected override void DoCommand(object parameter)
    {
      var mdi = AccessManager.CUSIMDI;
      // If AccessManager.CUSIMDI is null, the command does nothing: no form opens and no error is
      // raised.
      if (mdi == null) return;

      mdi.ShowFormEx(Activity, ShowWindowStyle, InitializeAction);
    }
  }
}
