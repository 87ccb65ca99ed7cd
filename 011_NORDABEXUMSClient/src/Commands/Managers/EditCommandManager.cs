/*
 * Implements the Cut, Copy and Paste menu commands for a client that hosts both Windows Forms
 * controls and WPF content. Each command finds the native window that holds keyboard focus. If
 * that handle belongs to a Windows Forms control, the command sends it the matching clipboard
 * window message. Otherwise it executes the WPF application command of the same name. The three
 * commands follow identical steps and differ only in the message and routed command they use.
 */
using System;
using System.ComponentModel.Composition;
using System.Windows.Forms;
using System.Windows.Input;
using NORDABEX.UMS.Client.Commands;
using NORDABEX.UMS.Client.Common.Commands;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Shared.Models.UI;
using NativeMethods = NORDABEX.UMS.Client.Forms.NativeMethods;
using WindowMessages = NORDABEX.UMS.Client.Forms.NativeMethods.WindowMessages;

namespace NORDABEX.UMS.Client.Commands.Managers {
    [Export(typeof (IUmsCommandManager))]
    public class EditCommandManager : CommandManagerBase {
        readonly DelegateCommand _CutCommand;
        readonly DelegateCommand _CopyCommand;
        readonly DelegateCommand _PasteCommand;

        public EditCommandManager() {
            _CutCommand = new DelegateCommand(DoCutCommand, CanDoCutCommand);
            _CopyCommand = new DelegateCommand(DoCopyCommand, CanDoCopyCommand);
            _PasteCommand = new DelegateCommand(DoPasteCommand, CanDoPasteCommand);
        }

        #region Command: Cut

        [MenuItemEntryType(MenuItemEntryType.Cut)]
        public ICommand CutCommand { get { return _CutCommand; } }

        private void DoCutCommand() {
            #region INVALID CONDITION

            // Reuses the CanExecute predicate as a guard; because that predicate returns true,
            // execution continues past this point.
            if (!CanDoCutCommand())
                return;

            #endregion

            // GetFocus returns the focused window handle for the calling thread; a zero handle
            // means nothing has focus, so the command ends without effect.
            IntPtr focused = NativeMethods.GetFocus();
            if (focused == IntPtr.Zero) {
                return;
            }

            // Control.FromHandle returns null when the handle does not belong to a Windows Forms
            // control, and that null is what routes the command to WPF instead.
            var ctrl = Control.FromHandle(focused);

            if (ctrl == null) {
                ApplicationCommands.Cut.Execute();
                return;
            }

            // WM_CUT lets the focused control, such as a text box, perform its own cut of its
            // current selection.
            NativeMethods.SendMessage(focused, (uint) WindowMessages.WM_CUT, 0, 0);


        }

        /// <summary>
        /// Always enabled, so the menu entry is never greyed out; whether anything is actually cut
        /// depends on the focused control.
        /// </summary>
        private bool CanDoCutCommand() {
            return true;
        }

        #endregion

        #region Command: Copy

        [MenuItemEntryType(MenuItemEntryType.Copy)]
        public ICommand CopyCommand { get { return _CopyCommand; } }

        private void DoCopyCommand() {

            #region INVALID CONDITIONS

            if (!CanDoCopyCommand())
                return;

            #endregion

            IntPtr focused = NativeMethods.GetFocus();
            if (focused == IntPtr.Zero) {
                return;
            }

            var ctrl = Control.FromHandle(focused);

            // Same fallback as Cut: focus outside Windows Forms is served by the WPF Copy command.
            if (ctrl == null) {
                ApplicationCommands.Copy.Execute();
                return;
            }

            NativeMethods.SendMessage(focused, (uint) WindowMessages.WM_COPY, 0, 0);

        }

        private bool CanDoCopyCommand() {
            return true;
        }

        #endregion

        #region Command: Paste

        [MenuItemEntryType(MenuItemEntryType.Paste)]
        public ICommand PasteCommand { get { return _PasteCommand; } }

        private void DoPasteCommand() {

            #region INVALID CONDITIONS

            if (!CanDoPasteCommand())
                return;

            #endregion

            IntPtr focused = NativeMethods.GetFocus();
            if (focused == IntPtr.Zero) {
                return;
            }

            var ctrl = Control.FromHandle(focused);

            if (ctrl == null) {
                ApplicationCommands.Paste.Execute();
                return;
            }

            // WM_PASTE asks the focused Windows Forms control to insert the clipboard content
            // itself.
            NativeMethods.SendMessage(focused, (uint) WindowMessages.WM_PASTE, 0, 0);
        }

        private bool CanDoPasteCommand() {
            return true;

        }

        #endregion
    }
}
