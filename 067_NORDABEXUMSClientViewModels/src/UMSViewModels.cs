/*
 * Message-box helpers send MessageBox.Show through the view model's Invoke, so the dialog runs on
 * the SyncObject thread. The FormViewModelBase overloads use the WPF owner window when one is set
 * and otherwise fall back to the WinForms owner form, converting the result so both paths return
 * MessageBoxResult. The wizard page base holds one active edit view model at a time.
 * SetEditViewModel subscribes to the editor's RequestClose and switches the page. The close
 * handler lets subclasses react first, then unhooks and resets the page and disposes the editor.
 * Form closing either hands off to the editor or asks the user to confirm.
 */
using NORDABEX.UMS.Client.ViewModels.Common;
using NORDABEX.UMS.Client.ViewModels.Wizards.Frames;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Linq.Expressions;
using System.Windows;
using System.Windows.Forms;
using NORDABEX.UMS.Client.Utils;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.Client.ViewModels.Collections;
using static NORDABEX.UMS.FWK.UI.ControlEnumerations;
using MessageBox = System.Windows.Forms.MessageBox;
using NORDABEX.UMS.SDK.Common.Utils.Delegates;
using ErrorType = NORDABEX.UMS.Client.Utils.Enumerations.ErrorType;
using ClientExceptionName = NORDABEX.UMS.FWK.UI.ControlEnumerations.ClientExceptionName;

namespace NORDABEX.UMS.Client.ViewModels
{
    /// <summary>
    /// Handles message box of consumer viewmodel
    /// </summary>
    public static class ViewModelExtensions
    {
        /// <summary>
        /// Shows a message box.
        /// </summary>
        /// <param name="Owner">The owner.</param>
        /// <param name="Message">The message to show.</param>
        /// <param name="Caption">The caption to show.</param>
        /// <param name="Buttons">The buttons to use.</param>
        /// <param name="Icon">The icon to use.</param>
        /// <returns></returns>
        [DebuggerStepThrough]
        public static DialogResult ShowMessageBox(this ViewModelBase ViewModel, IWin32Window Owner, string Message,
            string Caption, MessageBoxButtons Buttons, MessageBoxIcon Icon)
        {
            // Invoke marshals the call to the SyncObject when InvokeRequired is true; otherwise it
            // calls MessageBox.Show directly on the current thread.
            return ViewModel.Invoke<IWin32Window, string, string, MessageBoxButtons, MessageBoxIcon, DialogResult>
                (MessageBox.Show, Owner, Message, Caption, Buttons, Icon);
        }

        [DebuggerStepThrough]
        public static DialogResult ShowMessageBox(this ViewModelBase ViewModel, IWin32Window Owner, string Message,
            string Caption)
        {
            return ViewModel
                .Invoke<IWin32Window, string, string, DialogResult>(MessageBox.Show, Owner, Message, Caption);
        }

        [DebuggerStepThrough]
        public static System.Windows.MessageBoxResult ShowMessageBox(this ViewModelBase ViewModel, Window Owner, string Message,
            string Caption)
        {
            return ViewModel.Invoke<Window, string, string, System.Windows.MessageBoxResult>
                (System.Windows.MessageBox.Show, Owner, Message, Caption);
        }

        [DebuggerStepThrough]
        public static System.Windows.MessageBoxResult ShowMessageBox(this ViewModelBase ViewModel, Window Owner, string Message, string Caption, System.Windows.MessageBoxButton Buttons, System.Windows.MessageBoxImage Icon)
        {
            return ViewModel.Invoke<Window, string, string, System.Windows.MessageBoxButton, System.Windows.MessageBoxImage,
                System.Windows.MessageBoxResult>
                (System.Windows.MessageBox.Show, Owner, Message, Caption, Buttons, Icon);
        }

        [DebuggerStepThrough]
        public static System.Windows.MessageBoxResult ShowMessageBox(this FormViewModelBase ViewModel, string Message,
            System.Windows.MessageBoxButton Buttons,
            System.Windows.MessageBoxImage Icon)
        {
            // The caption defaults to the form's FormText, so the dialog title matches its form.
            return ShowMessageBox(ViewModel, Message, ViewModel.FormText, Buttons, Icon);
        }

        [DebuggerStepThrough]
        public static System.Windows.MessageBoxResult ShowMessageBox(this FormViewModelBase ViewModel, string Message,
            string Caption,
            System.Windows.MessageBoxButton Buttons,
            System.Windows.MessageBoxImage Icon)
        {

            // A WPF OwnerWindow takes precedence. The WinForms OwnerForm is used only when
            // OwnerWindow is null.
            if (ViewModel.OwnerWindow != null)
            {
                return ViewModel.Invoke<Window, string, string, System.Windows.MessageBoxButton,
                    System.Windows.MessageBoxImage, System.Windows.MessageBoxResult>(System.Windows.MessageBox.Show,
                    ViewModel.OwnerWindow, Message, Caption, Buttons, Icon);
            }
            else
            {
                // The WPF button and image values are cast numerically to the WinForms enums; for
                // example, YesNo is 4 and Exclamation is 48 in both. ToMessageBoxResult maps the
                // DialogResult back, so both branches return the same type.
                return ViewModel.Invoke<IWin32Window, string, string, MessageBoxButtons, MessageBoxIcon, DialogResult>
                    (MessageBox.Show, ViewModel.OwnerForm, Message, Caption, (MessageBoxButtons)Buttons,
                    (MessageBoxIcon)Icon).ToMessageBoxResult();
            }
        }

        [DebuggerStepThrough]
        public static System.Windows.MessageBoxResult ShowMessageBox(this FormViewModelBase ViewModel, string Message)
        {
            if (ViewModel.OwnerWindow != null)
            {
                return ViewModel.Invoke<Window, string, string, System.Windows.MessageBoxResult>(System.Windows.MessageBox.Show,
                    ViewModel.OwnerWindow, Message, ViewModel.FormText);
            }
            else
            {
                // With no buttons given, this WinForms overload shows only an OK button, and
                // FormText is used as the caption here too.
                return ViewModel.Invoke<IWin32Window, string, string, DialogResult>(System.Windows.Forms.MessageBox.Show,
                    ViewModel.OwnerForm, Message, ViewModel.FormText).ToMessageBoxResult();
            }
        }

        public static System.Windows.MessageBoxResult ShowMessageBox(this FormViewModelBase ViewModel, Exception ex)
        {
            // CustomMessageUtils.Get turns the exception into display text. That text is passed to
            // the single-message overload, so the caption is FormText.
            return ShowMessageBox(ViewModel, CustomMessageUtils.Get(ex));
        }

        public static System.Windows.MessageBoxResult ShowMessageBox(this FormViewModelBase ViewModel, Exception ex, ErrorType ErrorType)
        {
            return ShowMessageBox(ViewModel, CustomMessageUtils.Get(ex, ErrorType));
        }

        public static System.Windows.MessageBoxResult ShowFormClosingMessageBox(this FormViewModelBase ViewModel)
        {
            // Shows Yes and No buttons with an exclamation icon. OnFormClosed below cancels the
            // close when the answer is No.
            return ShowMessageBox(ViewModel, ResourceHolder.GetMessage(ClientExceptionName.FormClosingUnsavedChanges),
                System.Windows.MessageBoxButton.YesNo,
                System.Windows.MessageBoxImage.Exclamation);
        }

        [DebuggerStepThrough]
        public static bool GetIsChecked(this IToggleCommand Command)
        {
            // A null command counts as unchecked instead of throwing.
            if (Command == null)
                return false;

            return Command.GetIsChecked(null);
        }

        /// <summary>
        /// Converts this <see cref="IEnumerable{T}"/> to a <see cref="DeepObservableCollection{T}"/>.
        /// </summary>
        /// <typeparam name="T">Element Type</typeparam>
        /// <param name="collection">
        /// The collection to use in creating the new <see cref="DeepObservableCollection{T}"/>.
        /// </param>
        /// <returns>A new <see cref="DeepObservableCollection{T}"/>.</returns>
        public static DeepObservableCollection<T> ToDeepObservableCollection<T>(this IEnumerable<T> collection)
            where T : System.ComponentModel.INotifyPropertyChanged
        {
            return new DeepObservableCollection<T>(collection);
        }

        /// <summary>
        /// Converts this <see cref="IEnumerable{T}"/> to a <see cref="ObservableCollection{T}"/>.
        /// </summary>
        /// <typeparam name="T">Element Type</typeparam>
        /// <param name="collection">
        /// The collection to use in creating the new <see cref="ObservableCollection{T}"/>.
        /// </param>
        /// <returns>A new <see cref="ObservableCollection{T}"/>.</returns>
        public static ObservableCollection<T> ToObservableCollection<T>(this IEnumerable<T> collection)
        {
            return new ObservableCollection<T>(collection);
        }

    }
}

namespace NORDABEX.UMS.Client.ViewModels.Wizards
{
    /// <summary>
    /// Subclasses set the active editor with SetEditViewModel; the handlers below clean it up when
    /// it requests close, and the form-closing check relies on it.
    /// </summary>
    public abstract class ControlPanelFramePageViewModelBase<TPageType> : FrameWizardGroupViewModelBase<TPageType>
	where TPageType : struct, IConvertible, IComparable, IFormattable
    {
	    protected ControlPanelFramePageViewModelBase()
		    : base()
	    {
		    // False by default, so closing the form with an active editor asks the user.
		    // Subclasses set it to true to let the editor's HandleFormClosed decide instead.
		    _UseActiveEditViewModelFormClosed = false;
	    }

	    private bool _UseActiveEditViewModelFormClosed;
	    protected bool UseActiveEditViewModelFormClosed
	    {
		    get
		    {
			    return _UseActiveEditViewModelFormClosed;
		    }
		    set
		    {
			    if (_UseActiveEditViewModelFormClosed == value)
				    return;

			    _UseActiveEditViewModelFormClosed = value;
		    }
	    }

	    /// <summary>
	    /// SetEditViewModel attaches this handler. The finally block runs the cleanup even if the
	    /// subclass hook throws. It clears the shared owner, removes this handler so it cannot fire
	    /// again for the same editor, resets the page and clears ActiveEditViewModel only if it is
	    /// the closing editor. The editor is disposed last.
	    /// </summary>
	    protected void EditViewModel_RequestClose(object sender, RequestCloseEventArgs e)
	    {
		    // Senders that are not IUmsFormViewModel are ignored, and no cleanup runs for them.
		    IUmsFormViewModel vm = sender as IUmsFormViewModel;
		    if (vm == null)
			    return;

		    try
		    {
			    OnEditViewModelRequestClose(vm, e);
		    }
		    finally
		    {
			    ClearSameOwner(vm);
			    vm.RequestClose -= EditViewModel_RequestClose;

			    // Reset page mode
			    var pageMode = GetDefaultPageType();
			    // Equals is used because == is not defined for the generic struct TPageType. The
			    // check skips a setter call when the page is already the default.
			    if (!this.ActivePageType.Equals(pageMode))
				    this.ActivePageType = pageMode;

			    // ActiveEditViewModel is cleared only when it refers to the closing editor.
			    if (object.ReferenceEquals(ActiveEditViewModel, vm))
				    ActiveEditViewModel = null;
			    vm.Dispose();
		    }
	    }

	    /// <summary>
	    /// Runs before the cleanup in EditViewModel_RequestClose, so ActiveEditViewModel still
	    /// refers to the closing editor here. Only a DialogResult of true starts RefreshAsync;
	    /// false or null leaves the data untouched.
	    /// </summary>
	    protected virtual void OnEditViewModelRequestClose(IUmsFormViewModel EditViewModel, RequestCloseEventArgs e)
	    {
		    // ^ allowing subclasses an opportunity to act on CLOSE before that functionality is invoked by EDIT's clearing.
		    if (e.DialogResult.HasValue && e.DialogResult == true)
		    {
			    this.RefreshAsync();
		    }
	    }

        private IUmsViewModel _ActiveEditViewModel;
        public IUmsViewModel ActiveEditViewModel {
            get { return _ActiveEditViewModel; }
            private set
            {
                // Reference comparison skips the notification when the same editor is assigned
                // again.
                if (_ActiveEditViewModel == value)
                    return;
                _ActiveEditViewModel = value;
                // This goes through ViewModelBase.OnPropertyChanged, so changing the active editor
                // also sets HasChanges unless a DeferUpdate scope is open.
                this.OnPropertyChanged(() => ActiveEditViewModel);
            }
        }

        /// <summary>
        /// Each call adds a RequestClose subscription, and only EditViewModel_RequestClose removes
        /// it. The page switch comes after the editor is stored, so ActiveEditViewModel is already
        /// set when the page changes.
        /// </summary>
        protected void SetEditViewModel(IUmsFormViewModel editViewModel, TPageType pageMode)
	    {
		    // Additional measures to ensure NORDABEX POP-UPS will always be associated with this management wizard.
		    SetSameOwner(editViewModel);
		    editViewModel.RequestClose += EditViewModel_RequestClose;
		    this.ActiveEditViewModel = editViewModel;
		    this.ActivePageType = pageMode;
	    }

	    protected override void OnFormClosed(object sender, FormClosingEventArgs e)
	    {
		    // The base handling runs first. If it cancelled the close, nothing more is done.
		    base.OnFormClosed(sender, e);

		    if (e.Cancel)
			    return;

		    var vm = ActiveEditViewModel;
		    // With no active editor, closing goes ahead without a prompt.
		    if (vm == null)
			    return;

		    // When true, the editor's HandleFormClosed decides and may set e.Cancel; an active
		    // editor that is not an IUmsFormViewModel is skipped. When false, the user is asked
		    // and an answer of No cancels the close.
		    if (UseActiveEditViewModelFormClosed)
		    {
			    IUmsFormViewModel subVm = vm as IUmsFormViewModel;
			    if (subVm == null)
				    return;

			    subVm.HandleFormClosed(sender, e);
		    }
		    else
		    {
			    if (this.ShowFormClosingMessageBox() == System.Windows.MessageBoxResult.No)
				    e.Cancel = true;
		    }
	    }
    }
}
