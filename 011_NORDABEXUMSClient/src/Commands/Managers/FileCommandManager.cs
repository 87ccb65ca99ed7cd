/*
 * Exports, through MEF, a command manager that provides File-menu commands as ICommand properties,
 * each tagged with a MenuItemEntryType attribute. The constructor builds every command with its
 * execute and can-execute logic. Most handlers look up the main MDI window through
 * AccessManager.CUSIMDI each time they run and do nothing when it is null. The manager keeps its
 * handlers on whichever MDI is current by following CUSIMDIChanged. The one piece of shared state
 * is LastClosedFormHandle: child-close events write it, and CanDoCloseAllFormsCommand reads it to
 * leave out a form that is closing but still listed among the children.
 */
using System;
using System.ComponentModel.Composition;
using System.Linq;
using System.Windows.Input;
using NORDABEX.UMS.Client.Common.Commands;
using NORDABEX.UMS.Client.Forms.Admin;
using NORDABEX.UMS.Client.Forms.CodeLibrary;
using NORDABEX.UMS.Client.Forms.Common;
using NORDABEX.UMS.Client.Forms.Company;
using NORDABEX.UMS.Client.Forms.Transactions;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Admin;
using NORDABEX.UMS.Client.ViewModels.Common;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.Controllers;
using NORDABEX.UMS.SDK.Common;
using NORDABEX.UMS.Client.Forms;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Client.Common.ViewModels.Admin;
using NORDABEX.UMS.Client.Common.Windows.Admin;
using NORDABEX.UMS.Shared.Models.UI;
using Globalization = NORDABEX.UMS.Client.Utils.Globalization;
using NORDABEX.UMS.Client.Common;

namespace NORDABEX.UMS.Client.Commands.Managers
{
    /// <summary>
    /// The Export attribute registers this class as an IUmsCommandManager, so MEF can find it
    /// without any direct construction in this code.
    /// </summary>
    [Export(typeof(IUmsCommandManager))]
    public class FileCommandManager : CommandManagerBase
    {
        #region Fields

        // for Close All Forms
        private IntPtr LastClosedFormHandle = IntPtr.Zero;

        // New Misc Fee
        private readonly AdvancedMenuDelegateCommand _NewMiscFeeCommand;

        // New Adjustment
        private readonly StandardFormMenuDelegateCommand<SelectATransactionToAdjust> _NewAdjustmentCommand;

        // New State
        private readonly AdminFormMenuDelegateCommand<EditState> _NewStateCommand;

        // New Company
        private readonly AdvancedMenuDelegateCommand _NewCompanyCommand;

        // Close Active Form
        private readonly DelegateCommand _CloseActiveFormCommand;

        // Close All Forms
        private readonly DelegateCommand _CloseAllFormsCommand;

        // Print Screen
        private readonly DelegateCommand _PrintScreenCommand;
        /// <summary>
        /// The clipboard and save-file variants only differ from the printer command in the
        /// PrintScreenOptions value they pass, and all three share one enable check.
        /// </summary>
        private readonly DelegateCommand _PrintScreenClipboardCommand;
        private readonly DelegateCommand _PrintScreenSaveFileCommand;

        // Change Password
        private readonly DelegateCommand _ChangePasswordCommand;

        // Show User Info Pane
        private readonly ToggleDelegateCommand _ShowUserInfoPaneCommand;

        // Log Off
        private readonly DelegateCommand _LogOffCommand;

        // Exit
        private readonly DelegateCommand _ExitCommand;

        #endregion //Fields

        #region Properties

        // New Misc Fee
        [MenuItemEntryType(MenuItemEntryType.MiscFeesList)]
        public ICommand NewMiscFeeCommand
        {
            // Each getter returns its field as ICommand, and the MenuItemEntryType attribute pairs
            // the property with a menu entry.
            get { return _NewMiscFeeCommand; }
        }

        // New Adjustment
        [MenuItemEntryType(MenuItemEntryType.Adjustments)]
        public ICommand NewAdjustmentCommand
        {
            get { return _NewAdjustmentCommand; }
        }

        // New State
        [MenuItemEntryType(MenuItemEntryType.CodeLibrary_StateList)]
        public ICommand NewStateCommand
        {
            get { return _NewStateCommand; }
        }

        // New Company
        [MenuItemEntryType(MenuItemEntryType.CompanyList)]
        public ICommand NewCompanyCommand
        {
            get { return _NewCompanyCommand; }
        }

        // Close Active Form
        [MenuItemEntryType(MenuItemEntryType.FileCloseActiveForm)]
        public ICommand CloseActiveFormCommand
        {
            get { return _CloseActiveFormCommand; }
        }

        // Close All Forms
        [MenuItemEntryType(MenuItemEntryType.FileCloseAllForms)]
        public ICommand CloseAllFormsCommand
        {
            get { return _CloseAllFormsCommand; }
        }

        // Print Screen
        [MenuItemEntryType(MenuItemEntryType.FilePrintScreen)]
        public ICommand PrintScreenCommand
        {
            get { return _PrintScreenCommand; }
        }

        /// <summary>
        /// These two properties expose the print-screen sub-options under their own menu entry
        /// types, apart from the plain printer command.
        /// </summary>
        [MenuItemEntryType(MenuItemEntryType.FilePrintScreenOptionClipboard)]
        public ICommand PrintScreenClipboardCommand
        {
            get { return _PrintScreenClipboardCommand; }
        }

        [MenuItemEntryType(MenuItemEntryType.FilePrintScreenOptionSaveFile)]
        public ICommand PrintScreenSaveFileCommand
        {
            get { return _PrintScreenSaveFileCommand; }
        }

        // Change Password
        [MenuItemEntryType(MenuItemEntryType.FileChangePassword)]
        public ICommand ChangePasswordCommand
        {
            get { return _ChangePasswordCommand; }
        }

        // Show User Info Pane
        [MenuItemEntryType(MenuItemEntryType.ViewShowUserInfoBorder)]
        public IToggleCommand ShowUserInfoPaneCommand
        {
            // This is typed as IToggleCommand so the menu can show a checked state, which comes
            // from GetShowUserInfoPaneCommandIsChecked.
            get { return _ShowUserInfoPaneCommand; }
        }

        // Log Off
        [MenuItemEntryType(MenuItemEntryType.FileLogOff)]
        public ICommand LogOffCommand
        {
            get { return _LogOffCommand; }
        }

        // Exit
        [MenuItemEntryType(MenuItemEntryType.FileExit)]
        public ICommand ExitCommand
        {
            get { return _ExitCommand; }
        }

        #endregion //Properties

        #region Construction

        /// <summary>
        /// The commands are built before any MDI is attached, so every property is non-null as soon
        /// as the object exists, even when no main window is available yet.
        /// </summary>
        public FileCommandManager()
        {
            // New Misc Fee
            _NewMiscFeeCommand = new AdvancedMenuDelegateCommand(UMSActivity.MiscFeesListShow);
            // AdvancedMenuDelegateCommand takes its behaviour through events rather than
            // constructor delegates, and this one gets only an Execute handler.
            _NewMiscFeeCommand.Execute += NewMiscFeeCommand_Execute;

            // New Adjustment
            _NewAdjustmentCommand = new StandardFormMenuDelegateCommand<SelectATransactionToAdjust>(UMSActivity.SelectATransactionToAdjustToAdjustShow, ShowWindowStyle.ModalDialog);

            // New State
            _NewStateCommand = new AdminFormMenuDelegateCommand<EditState>(UMSActivity.StateToAddOrEditShow, ShowWindowStyle.ModalDialog);

            // New Company
            _NewCompanyCommand = new AdvancedMenuDelegateCommand(UMSActivity.CompanyToAdd);
            // The New Company command gets both Execute and CanExecute handlers, so availability
            // can depend on the user's admin status.
            _NewCompanyCommand.Execute += NewCompanyCommand_Execute;
            _NewCompanyCommand.CanExecute += NewCompanyCommand_CanExecute;

            // Close Active Form
            _CloseActiveFormCommand = new DelegateCommand(DoCloseActiveFormCommand, CanDoCloseActiveFormCommand);

            // Close All Forms
            _CloseAllFormsCommand = new DelegateCommand(DoCloseActiveFormsCommand, CanDoCloseAllFormsCommand);

            // Print Screen
            _PrintScreenCommand = new DelegateCommand(DoPrintScreenCommand, CanDoPrintScreenCommand);
            // Reusing CanDoPrintScreenCommand makes all three print-screen entries enable and
            // disable together, based on whether the active child is IPrintable.
            _PrintScreenClipboardCommand = new DelegateCommand(DoPrintScreenClipboardCommand, CanDoPrintScreenCommand);
            _PrintScreenSaveFileCommand = new DelegateCommand(DoPrintScreenSaveFileCommand, CanDoPrintScreenCommand);

            // Change Password
            _ChangePasswordCommand = new DelegateCommand(DoChangePasswordCommand, CanDoChangePasswordCommand);

            // Show User Info Pane
            _ShowUserInfoPaneCommand = new ToggleDelegateCommand(GetShowUserInfoPaneCommandIsChecked, DoShowUserInfoPaneCommand, CanDoShowUserInfoPaneVisibleCommand);
            
            // Log Off
            _LogOffCommand = new DelegateCommand(DoLogOffCommand, CanDoLogOffCommand);

            // Exit
            _ExitCommand = new DelegateCommand(DoExitCommand, CanDoExitCommand);

            // Attach MDI if possible
            ICUSIMDI MDIParent = AccessManager.CUSIMDI;
            // CUSIMDI can be null at this point, for example before a main window exists, so
            // attaching is skipped and left to the change event.
            if (MDIParent != null)
                AttachMDI(MDIParent);
            // From here on, every replacement of the main window passes through
            // AccessManager_CUSIMDIChanged, which moves the handlers over.
            AccessManager.CUSIMDIChanged += AccessManager_CUSIMDIChanged;
        }

        #endregion //Construction

        #region Members

        /// <summary>
        /// Detaches from the old window before attaching to the new one, so a replaced MDI stops
        /// raising events into this manager. If the new value is null, the manager stays detached
        /// until a later change.
        /// </summary>
        private void AccessManager_CUSIMDIChanged(object sender, NORDABEX.UMS.SDK.Common.ChangingEventArgs<ICUSIMDI> e)
        {
            if (e.OldValue != null)
                DetachMDI(e.OldValue);
            if (e.NewValue == null)
                return;
            AttachMDI(e.NewValue);
        }
        
        /// <summary>
        /// Relays the window's pane-visibility change so the toggle command tells listeners its
        /// checked state has changed.
        /// </summary>
        private void MDI_InfoPaneVisibleChanged(object sender, EventArgs e)
        {
            _ShowUserInfoPaneCommand.RaiseGetIsCheckedChanged();
        }

        private void MDI_MdiChildActivate(object sender, EventArgs e)
        {
        }

        // used to make sure that Last Closed Form Handle has a value when a new form is loaded.
        private void MDI_MdiChildLoaded(object sender, NORDABEX.UMS.SDK.Common.EventArgs<System.Windows.Forms.Form> e)
        {
            if (e.Value.Handle == LastClosedFormHandle)
                LastClosedFormHandle = IntPtr.Zero;

            LastClosedFormHandle = e.Value.Handle;
        }

        /// <summary>
        /// Records the handle of a closing child that is not yet disposed.
        /// CanDoCloseAllFormsCommand can then ignore that form while MdiChildren still lists it.
        /// </summary>
        private void MDI_MdiChildClosed(object sender, NORDABEX.UMS.SDK.Common.EventArgs<System.Windows.Forms.Form> e)
        {
            if (!e.Value.IsDisposed)
                LastClosedFormHandle = e.Value.Handle;
        }

        /// <summary>
        /// Opens EditCompany as a modal dialog in add mode, using AddModeFormInstanceController
        /// under the CompanyToAdd activity. Without an MDI it does nothing.
        /// </summary>
        private void NewCompanyCommand_Execute(object sender, NORDABEX.UMS.SDK.Common.EventArgs<object> e)
        {
            // get main mdi
            ICUSIMDI MDI = AccessManager.CUSIMDI;
            if (MDI == null)
                return;

            // show company editing form in add mode
            MDI.ShowFormEx<EditCompany>(new AddModeFormInstanceController<EditCompany>(), UMSActivity.CompanyToAdd, ShowWindowStyle.ModalDialog);
        }

        /// <summary>
        /// Enables the command only for administrators, and the check is made anew whenever
        /// CanExecute is queried.
        /// </summary>
        private void NewCompanyCommand_CanExecute(object sender, CanExecuteEventArgs<object> e)
        {
            // security
            e.CanExecute = AccessManager.IsAdmin;
        }

        /// <summary>
        /// Opens EditAMiscellaneousFee in add mode under the MiscFeesListShow activity. Unlike New
        /// Company, it passes no ShowWindowStyle.
        /// </summary>
        private void NewMiscFeeCommand_Execute(object sender, NORDABEX.UMS.SDK.Common.EventArgs<object> e)
        {
            // get main mdi
            ICUSIMDI MDI = AccessManager.CUSIMDI;
            if (MDI == null)
                return;

            MDI.ShowFormEx<EditAMiscellaneousFee>(new AddModeFormInstanceController<EditAMiscellaneousFee>(), UMSActivity.MiscFeesListShow);
        }

        // Close Active Form
        private void DoCloseActiveFormCommand()
        {
            // Re-checks the guard because Execute can be invoked without a preceding CanExecute
            // call.
            if (!CanDoCloseActiveFormCommand())
                return;

            System.Windows.Forms.Form ActiveForm = GetActiveChildForm();
            // The IsDisposed test keeps Close from being called on a form that was already torn
            // down.
            if (ActiveForm == null || ActiveForm.IsDisposed)
                return; //no active child form?

            ActiveForm.Close();
        }

        private bool CanDoCloseActiveFormCommand()
        {
            // Enabled only when an MDI exists and it has an active child, since GetActiveChildForm
            // returns null in either other case.
            return GetActiveChildForm() != null; // CUSIMDI available?
        }

        // Close All Forms
        private void DoCloseActiveFormsCommand()
        {
            if (!CanDoCloseAllFormsCommand())
                return;

            // A null result means there is no MDI, while an empty array simply makes the loop do
            // nothing.
            System.Windows.Forms.Form[] Children = GetAllChildForms();
            if (Children == null)
                return;

            foreach (System.Windows.Forms.Form form in Children)
            {
                // Skips any child that is already disposed by the time its turn comes in the loop.
                if (!form.IsDisposed)
                    form.Close();
            }
        }

        private bool CanDoCloseAllFormsCommand()
        {
            // Copies the field into a local so the LINQ query below compares against one fixed
            // handle.
            IntPtr latestClose = LastClosedFormHandle;
            System.Windows.Forms.Form[] Children = GetAllChildForms();
            if (Children == null || Children.Length == 0) // CUSIMDI available and has 1+ child forms?
                return false;
            // Example: with child handles {A, B} and latestClose = B, Except leaves {A}, so the
            // result is true. With children {B} and latestClose = B, nothing is left and the
            // result is false, so the entry is disabled while the last form is still finishing its
            // close.
            return Children.Select(o => o.Handle).Except(new[] { latestClose }).Any();
        }

        // Print Screen
        private void DoPrintScreenCommand()
        {
            if (!CanDoPrintScreenCommand())
                return;

            System.Windows.Forms.Form ActiveForm = GetActiveChildForm();
            if (ActiveForm == null || !(ActiveForm is IPrintable))
                return; //no active child form or no IPrintable?

            // The printer variant, which passes PrintToPrinter to the active form's own
            // PrintScreen implementation.
            CaptureForm(ActiveForm as IPrintable, PrintScreenOptions.PrintToPrinter);
        }

        private void DoPrintScreenClipboardCommand()
        {
            if (!CanDoPrintScreenCommand())
                return;

            System.Windows.Forms.Form ActiveForm = GetActiveChildForm();
            if (ActiveForm == null || !(ActiveForm is IPrintable))
                return; //no active child form or no IPrintable?

            CaptureForm(ActiveForm as IPrintable, PrintScreenOptions.CopyToClipBoard);
        }

        private void DoPrintScreenSaveFileCommand()
        {
            if (!CanDoPrintScreenCommand())
                return;

            System.Windows.Forms.Form ActiveForm = GetActiveChildForm();
            if (ActiveForm == null || !(ActiveForm is IPrintable))
                return; //no active child form or no IPrintable?

            CaptureForm(ActiveForm as IPrintable, PrintScreenOptions.SaveToFile);
        }

        private bool CanDoPrintScreenCommand()
        {
            System.Windows.Forms.Form ActiveForm = GetActiveChildForm();
            return ActiveForm != null && ActiveForm is IPrintable; // CUSIMDI available and an active child form with IPrintable?
        }

        /// <summary>
        /// Throws on null as a precondition, although every caller has already checked that the
        /// form is IPrintable.
        /// </summary>
        private void CaptureForm(IPrintable printable, PrintScreenOptions printScreenOptions)
        {
            if (printable == null)
                throw new ArgumentNullException("printable");
            printable.PrintScreen(printScreenOptions);
        }

        /// <summary>
        /// Returns null when there is no MDI or no active child. Otherwise it returns the active
        /// child, which every close and print command works on.
        /// </summary>
        private System.Windows.Forms.Form GetActiveChildForm()
        {
            ICUSIMDI MDIParent = AccessManager.CUSIMDI;
            if (MDIParent == null)
                return null; //no active child form?

            System.Windows.Forms.Form ActiveForm = MDIParent.ActiveMdiChild;
            if (ActiveForm == null)
                return null; //no active child form?

            return ActiveForm;
        }

        /// <summary>
        /// Returns null only when there is no MDI. Otherwise it returns MdiChildren as it is, which
        /// may be an empty array.
        /// </summary>
        private System.Windows.Forms.Form[] GetAllChildForms()
        {
            ICUSIMDI MDIParent = AccessManager.CUSIMDI;
            if (MDIParent == null)

                return null; //no active child form?

            return MDIParent.MdiChildren;
        }

        // Change Password
        private void DoChangePasswordCommand()
        {
            if (!CanDoChangePasswordCommand())
                return;
            // Don't allow this for Active Directory users
            if (AccessManager.IsActiveDirectory)
                return;

            // Get main MDI
            ICUSIMDI MDI = AccessManager.CUSIMDI;
            if (MDI == null)
                return;

            // show password change form
            try
            {
                // Get User
                NORDABEX.UMS.Shared.Models.User UserToEdit = RemoteObjects.Invoke<NORDABEX.UMS.Interfaces.IAdministration, User>(ModelType => ModelType.FetchUserInfo(AccessManager.UserIDNo));
                // A null user shows a generic error and opens no dialog.
                if (UserToEdit == null)
                {
                    System.Windows.Forms.MessageBox.Show(MDI, CustomMessage.Get(Utils.Enumerations.ErrorType.None), MDI.Text, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                    return;
                }

                // The view model is set up to require the old password, so the user must confirm
                // it before setting a new one.
                var UserViewModel = new UserViewModel(UserToEdit) { IsSettingPassword = true, RequireOldPassword = true };
                // The using blocks dispose both the view model and the window once the dialog
                // closes, and OwnerForm with CenterOwner centres the window over the MDI.
                using (var ViewModel = new ResetPasswordViewModel { ActiveUser = UserViewModel })
                using (var View = new ResetPasswordWindow { OwnerForm = MDI, WindowStartupLocation = System.Windows.WindowStartupLocation.CenterOwner, ViewModel = ViewModel })
                {
                    // ShowDialog blocks until the user closes the password window.
                    View.ShowDialog();
                }
            }
            catch (FacadeException ex)
            {
                // FacadeException is caught ahead of the general handler so it gets its own
                // message text. Any other exception falls through to the ErrorType.None message.
                System.Windows.Forms.MessageBox.Show(MDI, CustomMessage.Get(ex), MDI.Text, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(MDI, CustomMessage.Get(ex, Utils.Enumerations.ErrorType.None), MDI.Text, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Active Directory users get the command disabled, so their passwords cannot be changed
        /// from here.
        /// </summary>
        private bool CanDoChangePasswordCommand()
        {
            // Don't allow this for Active Directory users
            return !AccessManager.IsActiveDirectory;
        }

        // Show User Info Pane
        private void DoShowUserInfoPaneCommand()
        {
            if (!CanDoShowUserInfoPaneVisibleCommand())
                return;

            // With no MDI there is no pane to toggle, so the command returns silently.
            ICUSIMDI MDIParent = AccessManager.CUSIMDI;
            if (MDIParent == null)
                return; //no access to MDIParent hence it cannot happen

            // show/hide info pane
            MDIParent.InfoPaneVisible = !MDIParent.InfoPaneVisible;
        }

        /// <summary>
        /// Always returns true, so the toggle is enabled whether or not an MDI exists.
        /// </summary>
        private bool CanDoShowUserInfoPaneVisibleCommand()
        {
            return true;
        }

        /// <summary>
        /// The checked state mirrors the MDI's InfoPaneVisible flag and reads false when there is
        /// no MDI.
        /// </summary>
        private bool GetShowUserInfoPaneCommandIsChecked()
        {
            ICUSIMDI MDIParent = AccessManager.CUSIMDI;
            if (MDIParent == null)
                return false; //no access likely on logoff, either way result is same

            // get
            return MDIParent.InfoPaneVisible;
        }

        // Log off
        private void DoLogOffCommand()
        {
            // if command is not doable, exit
            if (!CanDoLogOffCommand())
                return;

            // Without an MDI the application exits at once, with no prompt and no relaunch.
            ICUSIMDI MDIParent = AccessManager.CUSIMDI;
            if (MDIParent == null) // if MDIParent is null, AccessManager is not accessible
            {
                System.Windows.Forms.Application.Exit();
                return;
            }

            // logoff from system
            if (MDIParent.ActiveMdiChild != null && (MDIParent.MdiChildren.Length > 1))  // if form windows are open...
            {
                // More than one child with an active form triggers the stronger second-warning
                // question. Example: with two open forms this branch runs, while with one form, or
                // none active, the plain prompt below is used.
                if (System.Windows.Forms.MessageBox.Show(MDIParent, Globalization.GetMessage(Utils.Enumerations.ClientExceptionName.QuestionCloseApplicationSecondWarning), MDIParent.Text, System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
                {
                    // Starts a new copy of this executable with /forcelogin before exiting, which
                    // is how log-off gets back to a login screen.
                    System.Diagnostics.Process.Start(GetType().Assembly.Location, "/forcelogin");
                    System.Windows.Forms.Application.Exit();
                }
            }
            else
            {
                // The plain confirmation for log-off. Answering No leaves everything open.
                if (System.Windows.Forms.MessageBox.Show(MDIParent, Globalization.GetMessage(Utils.Enumerations.ClientExceptionName.QuestionCloseApplication), MDIParent.Text, System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Information) == System.Windows.Forms.DialogResult.Yes)
                {
                    System.Diagnostics.Process.Start(GetType().Assembly.Location, "/forcelogin");
                    System.Windows.Forms.Application.Exit();
                }
            }
        }
        /// <summary>
        /// Always returns true, so log-off is offered even when no MDI exists.
        /// </summary>
        private bool CanDoLogOffCommand()
        {
            return true;
        }

        // Exit
        private void DoExitCommand()
        {
            if (!CanDoExitCommand())
                return;

            // With no MDI, Exit falls back to ending the application directly.
            ICUSIMDI MDIParent = AccessManager.CUSIMDI;
            if (MDIParent == null) // if MDIParent is null, AccessManager is not accessible
            {
                System.Windows.Forms.Application.Exit();
                return;
            }

            // Closes through the main window itself rather than calling Application.Exit, so any
            // closing handling on that window still applies.
            MDIParent.Close();
        }

        private bool CanDoExitCommand()
        {
            return true;
        }

        /// <summary>
        /// Subscribes this manager to three MDI events, and a null argument is a precondition
        /// violation. Attaching the same window twice would subscribe the handlers twice.
        /// </summary>
        private void AttachMDI(ICUSIMDI Form)
        {
            if (Form == null) throw new ArgumentNullException("Form");

            Form.InfoPaneVisibleChanged += MDI_InfoPaneVisibleChanged;
            Form.MdiChildActivate += MDI_MdiChildActivate;
            Form.MdiChildClosed += MDI_MdiChildClosed;
        }

        /// <summary>
        /// Removes exactly the handlers that AttachMDI adds. Any handler added there must also be
        /// removed here, or a replaced window would keep calling into this manager.
        /// </summary>
        private void DetachMDI(ICUSIMDI Form)
        {
            if (Form == null) throw new ArgumentNullException("Form");

            Form.InfoPaneVisibleChanged -= MDI_InfoPaneVisibleChanged;
            Form.MdiChildActivate -= MDI_MdiChildActivate;
            Form.MdiChildClosed -= MDI_MdiChildClosed;
        }
        #endregion //Members
    }
}
