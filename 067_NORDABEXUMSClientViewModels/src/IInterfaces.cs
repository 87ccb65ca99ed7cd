using System;
using System.ComponentModel;
using System.Windows.Input;

namespace NORDABEX.UMS.Client.ViewModels
{
    /// <summary>
    /// Provides a method to raise CanExecuteChanged outside of the view.
    /// </summary>
    public interface IDelegateCommand : ICommand
    {
        /// <summary>
        /// Lets a view model make bound controls query CanExecute again after its own state
        /// changes.
        /// </summary>
        void RaiseCanExecuteChanged();
    }

    /// <summary>
    /// Provides Initialization to View Models. Initialization should not be done in the constructor.
    /// </summary>
    public interface IInitFormViewModel : IUmsFormViewModel
    {
        /// <summary>
        /// Raised when the Initialize sequence completes (both synchronous and asynchronous variants).
        /// </summary>
        event EventHandler<InitEventArgs> Initialized;

        /// <summary>
        /// When true, the ViewModel is in the process of initializing.
        /// </summary>
        bool IsInitializing { get; }
        /// <summary>
        /// True while a refresh is running.
        /// </summary>
        bool IsRefreshing { get; }

        /// <summary>
        /// Performs initialization in a separate thread on a background process. Used for data load synchronization.
        /// </summary>
        void InitializeAsync();

        /// <summary>
        /// Performs initialization in a separate thread on a background process. Used for data load synchronization.
        /// </summary>
        /// <param name="state">Passed to the InitializeComplete event handler<see cref="Initialized"/>.</param>
        void InitializeAsync(object state);

        /// <summary>
        /// Initializes a form on the main thread.
        /// </summary>
        void Initialize();

        /// <summary>
        /// Initializes a form on the main thread.
        /// </summary>
        void Initialize(object state);

        /// <summary>
        /// Performs a refresh on a separate thread.
        /// </summary>
        void RefreshAsync();

        /// <summary>
        /// The state is handed on with the refresh, as with InitializeAsync(object state).
        /// </summary>
        void RefreshAsync(object state);
    }

    /// <summary>
    /// Provides the checked state of a toggle command.
    /// </summary>
    public interface IToggleCommand : ICommand
    {
        /// <summary>
        /// Reports whether the toggle is on for the given parameter, and bound controls read it
        /// again when GetIsCheckedChanged is raised.
        /// </summary>
        bool GetIsChecked(object parameter);
        event EventHandler GetIsCheckedChanged;
    }

    /// <summary>
    /// Form-level contract that joins a view model to both a Windows Forms owner and a WPF owner
    /// window.
    /// </summary>
    public interface IUmsFormViewModel : IUmsViewModel
    {
        /// <summary>
        /// True when the form should display the wait cursor.
        /// </summary>
        bool UseWaitCursor { get; }

        /// <summary>
        /// Returns the owner form if there is one. Returns null if there is no owner form and this is the first form being displayed.
        /// </summary>
        System.Windows.Forms.IWin32Window OwnerForm { get; set; }

        /// <summary>
        /// Returns true if the main form for the executing thread is active.
        /// </summary>
        bool IsFormActive { get; set; }

        /// <summary>
        /// Returns true if the model form has been disposed.
        /// </summary>
        bool IsDisposed { get; }

        /// <summary>
        /// Returns true if the model from is being disposed.
        /// </summary>
        bool IsDisposing { get; }

        /// <summary>
        /// Returns the ownerWindow form if there is one. Returns null if there is no ownerWindow form and this is the first form being displayed.
        /// </summary>
        System.Windows.Window OwnerWindow { get; set; }

        /// <summary>
        /// Text to be displayed as the form icon.
        /// </summary>
        string FormText { get; }

        /// <summary>
        /// Receives the hosting form's closing event, and RequestClose lets the view model ask its
        /// view to close.
        /// </summary>
        void HandleFormClosed(object sender, System.Windows.Forms.FormClosingEventArgs e);
        event EventHandler<RequestCloseEventArgs> RequestClose;
    }

    /// <summary>
    /// Common methods and properties for all View Models
    /// </summary>
    public interface IUmsViewModel : IDataErrorInfo, INotifyPropertyChanged, INotifyPropertyChanging, IDisposable
    {
        /// <summary>
        /// True if any top level property in the model has changed value since the last load or commit.
        /// </summary>
        bool HasChanges { get; }

        /// <summary>
        /// True if the state of the ViewModel is in a fully Valid state and no validation errors have occurred.
        /// </summary>
        bool IsValid { get; }

        /// <summary>
        /// Default false, view models should override and return true when validation should occur. When true,
        /// the implementation should override the functions that fire desired validations.
        /// </summary>
        bool IsDataAnnotationValidationEnabled { get; set; }

        /// <summary>
        /// Resets the view model level HasChanges flag.
        /// </summary>
        void ResetHasChanges();

        /// <summary>
        /// Notifies each property that a change has occurred.
        /// </summary>
        void NotifyAllPropertiesChanged();
    }

    /// <summary>
    /// A view model that exposes its underlying model.
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public interface IUmsViewModel<T> : IUmsViewModel where T : class
    {
        /// <summary>
        /// The record this view model wraps.
        /// </summary>
        T Model { get; }
    }
}
