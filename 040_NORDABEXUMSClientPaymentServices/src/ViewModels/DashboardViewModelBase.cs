using System;
using NORDABEX.UMS.Client.Services;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.ExceptionManager;
using Nordabex.Providers.Payments.Core.Abstractions;

namespace NORDABEX.UMS.Client.PaymentServicesDashboard.ViewModels
{
    /// <summary>
    /// Common base view model that all <see cref="PaymentServicesDashboard"/> dashboard view models inherits from.
    /// </summary>
    public abstract class DashboardViewModelBase:ViewModelBase
    {
        /// <summary>
        /// Whether or not the view is currently performing an asynchronous task
        /// </summary>
        private bool _isLoading;
        /// <summary>
        /// Gets or sets the message service
        /// </summary>
        public virtual IUmsMessageService MessageService { get; set; }
        /// <summary>
        /// Gets or sets the <see cref="IDashboardProvider"/>
        /// </summary>
        protected IDashboardProvider DashboardProvider { get; set; }
        /// <summary>
        /// Gets or sets whether or not the view is currently performing an asynchronous task
        /// </summary>
        public virtual bool IsLoading
        {
            get { return _isLoading; }
            protected set
            {
                // Setting the same value returns early, so no change event is raised.
                if (_isLoading == value)
                {
                    return;
                }
                _isLoading = value;
                OnPropertyChanged(nameof(IsLoading));
            }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public DashboardViewModelBase(IDashboardProvider dashboardProvider)
        {
            DashboardProvider = dashboardProvider;
        }

        /// <summary>
        /// A handler that allows derived types to handle a known exception.
        /// </summary>
        protected virtual void OnErrorGenerated(Exception ex)
        {
            // Exceptions are published in full; only the message text is shown to the user.
            Publisher.Publish(ex);
            // With no message service the error is still logged, but nothing is shown.
            MessageService?.ShowError(ex.Message);
        }

        /// <summary>
        /// A handler that allows derived types to handle an error message.
        /// </summary>
        /// <param name="error"></param>
        protected virtual void OnErrorGenerated(string error)
        {
            Publisher.Log(error, NLogLogLevel.Error);
            // Error strings are logged at Error level before display; with no message service they
            // are only logged.
            MessageService?.ShowError(error);
        }
        /// <summary>
        /// A handler that allows derived types to handle a information message.
        /// </summary>
        /// <param name="info"></param>
        protected virtual void OnInfoGenerated(string info)
        {
            Publisher.Log(info, NLogLogLevel.Info);
            MessageService?.ShowInformation(info);
        }
    }
}
