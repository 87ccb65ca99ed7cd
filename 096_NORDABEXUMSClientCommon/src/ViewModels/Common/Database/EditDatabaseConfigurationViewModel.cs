/*
 * Drives a dialog that edits a database configuration, tests the connection and accepts the
 * settings. Both Test Connection and OK switch on data-annotation validation the first time they
 * run and stop if the configuration is invalid. Testing copies the model with CloneEx, puts a
 * Triple DES–encrypted password on the copy and sends the copy to the remote
 * TestDatabaseConnection. It then reports success or the exception in a message box and raises a
 * focus event for the view. While a test runs, IsTestingConnection is true, which disables both
 * Test and OK.
 */
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Common.Database;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Shared.Models.Common.Database;
using Nordabex.Ums.Security.Cryptography;
using System;
using System.Data;
using System.Linq.Expressions;
using System.Threading;
using System.Windows.Input;

namespace NORDABEX.UMS.Client.Common.ViewModels.Common.Database
{
    public class EditDatabaseConfigurationViewModel : NORDABEX.UMS.Client.ViewModels.FormViewModelBase
    {
        #region "Private Member Variables"
        private DatabaseConfigurationViewModel _ActiveConfiguration;

        private readonly DelegateCommand _TestConnectionCommand;

        private readonly DelegateCommand _OKCommand;
        private readonly DelegateCommand _CloseCommand;
        #endregion
        #region "Public Properties"

        /// <summary>
        /// Gets the active configuration.
        /// </summary>
        /// <value>The active configuration.</value>
        public DatabaseConfigurationViewModel ActiveConfiguration
        {
            get { return _ActiveConfiguration; }
            set
            {
                // Setting the same instance again raises no notification.
                if (_ActiveConfiguration == value)
                {
                    return;
                }

                _ActiveConfiguration = value;
                OnPropertyChanged(() => ActiveConfiguration);
            }
        }

        /// <summary>
        /// A counter rather than a bool, so overlapping true/false pairs balance. For example, two
        /// trues followed by one false still report true, because the counter is 1.
        /// </summary>
        private int _IsTestingConnection;
        /// <summary>
        /// Gets a value indicating whether this instance is testing connection.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is testing connection; otherwise, <c>false</c>.
        /// </value>
        public bool IsTestingConnection
        {
            // Anything above zero counts as testing.
            get { return (_IsTestingConnection > 0); }
            private set
            {
                if (value)
                {
                    Interlocked.Increment(ref _IsTestingConnection);
                }
                else
                {
                    Interlocked.Decrement(ref _IsTestingConnection);
                }

                OnPropertyChanged(() => IsTestingConnection);
            }
        }

        /// <summary>
        /// Gets the OK command.
        /// </summary>
        /// <value>The OK command.</value>
        public ICommand OKCommand
        {
            get { return _OKCommand; }
        }

        /// <summary>
        /// Gets the close command.
        /// </summary>
        /// <value>The close command.</value>
        public ICommand CloseCommand
        {
            get { return _CloseCommand; }
        }

        /// <summary>
        /// Gets the test connection command.
        /// </summary>
        /// <value>The test connection command.</value>
        public ICommand TestConnectionCommand
        {
            get { return _TestConnectionCommand; }
        }
        #endregion

        #region "Public Events"
        /// <summary>
        /// Occurs when [request OK focus].
        /// </summary>
        public event EventHandler RequestOKFocus;

        /// <summary>
        /// Occurs when [request data source focus].
        /// </summary>
        public event EventHandler RequestDataSourceFocus;
        #endregion
        #region "Constructors"

        /// <summary>
        /// Initializes a new instance of the <see cref="EditDatabaseConfigurationViewModel"/> class.
        /// </summary>
        public EditDatabaseConfigurationViewModel()
        {
            _TestConnectionCommand = new DelegateCommand(DoTestConnectionCommand, CanDoTestConnectionCommand);

            _OKCommand = new DelegateCommand(DoOKCommand, CanDoOKCommand);
            _CloseCommand = new DelegateCommand(DoCloseCommand, CanDoCloseCommand);
        }
        #endregion

        #region "Private Methods"
        /// <summary>
        /// Does the test connection command.
        /// </summary>
        private void DoTestConnectionCommand()
        {
            if (!CanDoTestConnectionCommand())
            {
                return;
            }
            var IsValid = false;
            // Set before the try so the finally always lowers it again, including on the early
            // returns for a null or invalid configuration.
            IsTestingConnection = true;
            UseWaitCursor = true;
            try
            {
                var viewModel = ActiveConfiguration;
                if (viewModel == null)
                {
                    return;
                }

                // Validation is switched on only the first time. NotifyAllPropertiesChanged then
                // makes the bound view re-read every property and show any errors.
                if (!viewModel.IsDataAnnotationValidationEnabled)
                {
                    viewModel.IsDataAnnotationValidationEnabled = true;
                    viewModel.NotifyAllPropertiesChanged();
                }
                if (!viewModel.IsValid)
                {
                    return;
                }
                // The password is read from the view model and, if non-empty, encrypted onto
                // Clone. Clone is the object sent to the server. An empty password is sent as the
                // clone holds it.
                string tPassword = viewModel.Password;
                var Clone = viewModel.Model.CloneEx();
                if (!string.IsNullOrEmpty(tPassword))
                {
                    using (var Cryptography = new Nordabex.Ums.Security.Cryptography.TripleDesCryptography())
                    {
                        Clone.Password = Cryptography.Encrypt(tPassword);
                    }
                }
                // Any exception from the remote test, or from the steps before it, is shown by the
                // catch block. The success message appears only if this call returns normally.
                RemoteObjects.Invoke<ICommonUtils>(r => r.TestDatabaseConnection(Clone));
                this.ShowMessageBox(ResourceHolder.GetMessage(ControlEnumerations.ClientExceptionName.G_SuccessfullyConnectedTheDatabase));
                IsValid = true;
            }
            catch (Exception E)
            {
                this.ShowMessageBox(E);
            }
            finally
            {
                UseWaitCursor = false;
                IsTestingConnection = false;
                // Success moves focus to OK. A failure, an invalid configuration or a null
                // configuration moves it back to the data source field.
                if (IsValid)
                {
                    this.RaiseEvent(RequestOKFocus);
                }
                else
                {
                    this.RaiseEvent(RequestDataSourceFocus);
                }
            }
        }

        private bool CanDoTestConnectionCommand()
        {
            // Uses the same condition as CanDoOKCommand, so Test and OK are both disabled while a
            // test is running.
            return ActiveConfiguration != null && !IsTestingConnection;
        }

        /// <summary>
        /// Does the OK command.
        /// </summary>
        private void DoOKCommand()
        {
            if (!CanDoOKCommand())
            {
                return;
            }

            var viewModel = ActiveConfiguration;
            // CanDoOKCommand has already ensured ActiveConfiguration is not null.
            if (!viewModel.IsDataAnnotationValidationEnabled)
            {
                viewModel.IsDataAnnotationValidationEnabled = true;
                viewModel.NotifyAllPropertiesChanged();
            }
            if (!viewModel.IsValid)
            {
                return;
            }
            // Reached only for a valid configuration. Subclasses can handle it here, and an
            // override that skips the base call keeps the dialog open.
            OnValidConfiguration(viewModel);
        }

        /// <summary>
        /// Called when [valid configuration].
        /// </summary>
        /// <param name="configuration"></param>
        protected virtual void OnValidConfiguration(DatabaseConfigurationViewModel configuration)
        {
            // The true result marks the dialog as accepted.
            RaiseRequestClose(true);
        }

        private bool CanDoOKCommand()
        {
            return ActiveConfiguration != null && !IsTestingConnection;
        }

        /// <summary>
        /// Does the close command.
        /// </summary>
        private void DoCloseCommand()
        {
            if (!CanDoCloseCommand())
            {
                return;
            }

            RaiseRequestClose(false);
        }

        private bool CanDoCloseCommand()
        {
            return true;
        }
        #endregion

        #region "Protected Methods"
        /// <summary>
        /// Gets the text of the form.
        /// </summary>
        /// <returns></returns>
        protected override string GetFormText()
        {
            return ResourceHolder.GetString("EditDatabaseConfiguration");

        }
        #endregion
    }
}
