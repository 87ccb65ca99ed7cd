namespace NORDABEX.UMS.FWK.UI.Views
{
    using System;
    using System.Windows.Forms;

    /// <summary>
    /// An implementation must also supply DataContext and Presenter from IUmsView.
    /// </summary>
    public interface IUmsFormsView : IUmsView
    {
        /// <summary>
        /// Fills the controls with appropriate values.
        /// </summary>
        /// <returns>False if an error occurred; true otherwise.</returns>
        bool Initialize();

        /// <summary>
        /// Determines if data currently entered is valid
        /// </summary>
        /// <returns>True if data currently entered is valid</returns>
        bool IsValidData();

        /// <summary>
        /// Saves changes made to the Data Context.
        /// </summary>
        /// <returns>False if an error occurred; true otherwise.</returns>
        bool Save();

        /// <summary>
        /// Refresh the data we are looking at.
        /// </summary>
        /// <remarks>
        /// We could be showing the data in the database.
        /// This need to go and refresh the information.  Only for Browse type screens.
        /// </remarks>
        bool RefreshView();

        /// <summary>
        /// The window that is displaying this view.
        /// </summary>
        IWin32Window OwningWindow { get; }

        /// <summary>
        /// A UI context object that is being validated.
        /// </summary>
        object ErrorContext { get; set; }

        /// <summary>
        /// Notifies this view that a change occured in the Data Context.
        /// </summary>
        void NotifyStateChange();

        /// <summary>
        /// Raised whenever the Data Context has been changed.
        /// </summary>
        event EventHandler DataContextChanged;
    }

    /// <summary>
    /// Defines a contract for biz data views.  These are views that are meant to host biz data and provide the user with a UI
    /// through which to manipulate this data.  The two primary scenarios are task-based split views and edit/update style
    /// views (with the seamless navigation service linking the two).
    /// </summary>
    public interface IUmsView
    {
        /// <summary>
        /// Gets or sets the object this view is acting upon.
        /// </summary>
        object DataContext { get; set; }

        /// <summary>
        /// Gets or sets the presenter that controls this view.
        /// </summary>
        IUmsViewPresenter Presenter { get; set; }
    }

    /// <summary>
    /// Defines a presenter that is responsible for showing a view that is hosted on the shell.  In some ways, the presenter 
    /// controls the lifetime of the view (its unloading, etc.)
    /// </summary>
    public interface IUmsViewPresenter
    {
        #region Events

        /// <summary>
        /// This event gets raised when the presenter is finished w/ his work and is being unloaded.
        /// </summary>
        event EventHandler<System.ComponentModel.CancelEventArgs> PresenterUnloading;

        /// <summary>
        /// This event gets raised when the presenter is ready to rebuild/refresh his content.
        /// </summary>
        event EventHandler<System.ComponentModel.CancelEventArgs> RequestRefresh;

        #endregion

        #region Methods

        /// <summary>
        /// Unloads the presenter, presumably as part of a navigation operation.
        /// </summary>
        /// <param name="result">Task dependent, but usually OK/Cancel (where OK == true, cancel ==false)</param>
        void UnloadPresenter(bool? result);

        #endregion

        #region Public Properties

        /// <summary>
        /// The description of this presenter content
        /// </summary>
        string Text { get; set; }

        #endregion
    }
}
