using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Input;
using NORDABEX.UMS.Client.Common.Windows.Testers;
using NORDABEX.UMS.Client.Utils;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Collections;
using NORDABEX.UMS.Client.ViewModels.Utility;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using static NORDABEX.UMS.FWK.UI.ControlEnumerations;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Shared.Models;

namespace NORDABEX.UMS.Client.Common.ViewModels.Testers
{
    using FormMode = NORDABEX.UMS.FWK.UI.FormMode;
    using ClientExceptionName = NORDABEX.UMS.FWK.UI.ControlEnumerations.ClientExceptionName;
    /// <summary>
    /// Represents the view model that may be used to display the table of a tester's test kits and
    /// certificates.
    /// </summary>
    public class TesterMaintenanceViewModel : ViewModelBase
    {
        #region Public Properties
        /// <summary>
        /// Gets or sets a value indicating the selected's tester of this view model object.
        /// </summary>
        public TesterViewModel SelectedTester
        {
            get { return this._SelectedTester; }
            set
            {
                if (this._SelectedTester == value)
                {
                    return;
                }

                this._SelectedTester = value;
                this.OnPropertyChanged(() => this.SelectedTester);

                // Apply the user selection
                ApplyTesterFilter();
            }
        }

        /// <summary>
        /// Gets or sets a value indicating the selected's certificate of this view model object.
        /// </summary>
        public CertificateViewModel SelectedCertificate
        {
            get { return this._SelectedCertificate; }
            set
            {
                if (this._SelectedCertificate == value)
                {
                    return;
                }

                this._SelectedCertificate = value;
                this.OnPropertyChanged(() => this.SelectedCertificate);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating the selected's test kit of this view model object.
        /// </summary>
        public TestKitViewModel SelectedTestKit
        {
            get { return this._SelectedTestKit; }
            set
            {
                if (this._SelectedTestKit == value)
                {
                    return;
                }

                this._SelectedTestKit = value;
                this.OnPropertyChanged(() => this.SelectedTestKit);
            }
        }

        /// <summary>
        /// Gets a value indicating the collection of all testers that are available on this view model
        /// object.
        /// </summary>
        public ICollection<TesterViewModel> AllTesters
        {
            get { return this._AllTesters; }
        }

        /// <summary>
        /// Gets a value indicating the collection of all certificates that are available on this view model
        /// object.
        /// </summary>
        public IEnumerable<CertificateViewModel> AllCertificates
        {
            get { return this._AllCertificates; }
        }

        /// <summary>
        /// Gets a value indicating the collection of all test kits that are available in this view model object.
        /// </summary>
        public IEnumerable<TestKitViewModel> AllTestKits
        {
            get { return this._AllTestKits; }
        }

        /// <summary>
        /// Gets a value indicating the collection of currently selected certificates.
        /// </summary>
        public IEnumerable<CertificateViewModel> DisplayCertificates
        {
            get { return this._DisplayCertificates; }
        }

        /// <summary>
        /// Gets a value indicating the collection of currently selected test kits.
        /// </summary>
        public IEnumerable<TestKitViewModel> DisplayTestKits
        {
            get { return this._DisplayTestKits; }
        }

        /// <summary>
        /// Gets a value indicating the refresh command of this view model object.
        /// Execution results in the refresh of the testers' information from the database.
        /// </summary>
        public ICommand RefreshCommand
        {
            get { return this._RefreshCommand; }
        }

        /// <summary>
        /// Gets a value indicating the close command of this view model object.
        /// Execution results in the closure of this view model object.
        /// </summary>
        public ICommand CloseCommand
        {
            get { return this._CloseCommand; }
        }

        /// <summary>
        /// Gets a value indicating the add tester command of this view model object.
        /// Execution results in the creation of a new tester.
        /// </summary>
        public ICommand AddTester
        {
            get { return this._AddTesterCommand; }
        }

        /// <summary>
        /// Gets a value indicating the edit tester command of this view model object.
        /// Execution results in the modification of the tester.
        /// </summary>
        public ICommand EditTester
        {
            get { return this._EditTesterCommand; }
        }

        /// <summary>
        /// Gets a value indicating the delete tester command of this view model object.
        /// Execution results in the deletion of the tester.
        /// </summary>
        public ICommand DeleteTester
        {
            get { return this._DeleteTesterCommand; }
        }

        /// <summary>
        /// Gets a value indicating the add test kit command of this view model object.
        /// Execution results in the creation of a new test kit.
        /// </summary>
        public ICommand AddTestKit
        {
            get { return this._AddTestKitCommand; }
        }

        /// <summary>
        /// Gets a value indicating the edit test kit command of this view model object.
        /// Execution results in the modification of the test kit.
        /// </summary>
        public ICommand EditTestKit
        {
            get { return this._EditTestKitCommand; }
        }

        /// <summary>
        /// Gets a value indicating the delete test kit command of this view model object.
        /// Execution results in the deletion of the test kit.
        /// </summary>
        public ICommand DeleteTestKit
        {
            get { return this._DeleteTestKitCommand; }
        }

        /// <summary>
        /// Gets a value indicating the calibrate test kit command of this view model object.
        /// Execution results in the calibration of the test kit.
        /// </summary>
        public ICommand CalibrateTestKitCommand
        {
            get { return this._CalibrateTestKitCommand; }
        }

        /// <summary>
        /// Gets a value indicating the add certificates command of this view model object.
        /// Execution results in the creation of a new certificate.
        /// </summary>
        public ICommand AddCertificate
        {
            get { return this._AddCertificateCommand; }
        }

        /// <summary>
        /// Gets a value indicating the edit certificates command of this view model object.
        /// Execution results in the modification of the certificate.
        /// </summary>
        public ICommand EditCertificate
        {
            get { return this._EditCertificateCommand; }
        }

        /// <summary>
        /// Gets a value indicating the delete certificates command of this view model object.
        /// Execution results in the deletion of the certificate.
        /// </summary>
        public ICommand DeleteCertificate
        {
            get { return this._DeleteCertificateCommand; }
        }
        #endregion

        #region Public Events
        /// <summary>
        /// Event notifies parental observers that this view model is requesting permission to close.
        /// </summary>
        public event EventHandler<RequestCloseEventArgs> RequestClose;
        #endregion

        #region Public Work Properties
        /// <summary>
        /// Gets or sets a value indicating the owner form of this view model object.
        /// </summary>
        public IWin32Window Owner { get; set; }

        /// <summary>
        /// Gets or sets a value indicting whether or not this view model object is refreshing its structures.
        /// </summary>
        public bool IsRefreshing
        {
            // This is a counter rather than a flag, so overlapping set true / set false pairs stay
            // balanced. For example, two starts and one end leave 1, which still reads as
            // refreshing. Every true must be matched by exactly one false.
            get { return (this._IsRefreshing > 0); }
            set
            {
                if (value)
                {
                    // Interlocked is used because the background refresh thread and the UI thread
                    // both change the counter.
                    Interlocked.Increment(ref this._IsRefreshing);
                }
                else
                {
                    Interlocked.Decrement(ref this._IsRefreshing);
                }

                this.OnPropertyChanged(() => this.IsRefreshing);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether or not the wait cursor should be showing.
        /// </summary>
        public bool UseWaitCursor
        {
            // This uses the same counting rule as IsRefreshing: the cursor shows while at least
            // one caller has set it true and not yet set it false.
            get { return (this._UseWaitCursor > 0); }
            set
            {
                if (value)
                {
                    Interlocked.Increment(ref this._UseWaitCursor);
                }
                else
                {
                    Interlocked.Decrement(ref this._UseWaitCursor);
                }

                this.OnPropertyChanged(() => this.UseWaitCursor);
            }
        }
        #endregion

        #region Private Data Members
        /// <summary>
        /// This lock guards the two display lists, which both the refresh thread and the
        /// SelectedTester setter clear and fill.
        /// </summary>
        private readonly object TesterFilterLock = new object();

        private TesterViewModel _SelectedTester;
        private CertificateViewModel _SelectedCertificate;
        private TestKitViewModel _SelectedTestKit;

        private readonly SyncSortableBindingList<TesterViewModel> _AllTesters;
        private readonly SyncSortableBindingList<CertificateViewModel> _AllCertificates;
        private readonly SyncSortableBindingList<TestKitViewModel> _AllTestKits;
        private readonly SyncSortableBindingList<CertificateViewModel> _DisplayCertificates;
        private readonly SyncSortableBindingList<TestKitViewModel> _DisplayTestKits;

        private readonly DelegateCommand _RefreshCommand;
        private readonly DelegateCommand _CloseCommand;

        private readonly DelegateCommand _AddTesterCommand;
        private readonly DelegateCommand _EditTesterCommand;
        private readonly DelegateCommand _DeleteTesterCommand;

        private readonly DelegateCommand _AddTestKitCommand;
        private readonly DelegateCommand _EditTestKitCommand;
        private readonly DelegateCommand _DeleteTestKitCommand;
        private readonly DelegateCommand _CalibrateTestKitCommand;

        private readonly DelegateCommand _AddCertificateCommand;
        private readonly DelegateCommand _EditCertificateCommand;
        private readonly DelegateCommand _DeleteCertificateCommand;

        private int _IsRefreshing;
        private int _UseWaitCursor;
        #endregion
        #region Initialization
        /// <summary>
        /// Initializes a new instance of this class.
        /// </summary>
        public TesterMaintenanceViewModel()
            : base()
        {
            this._AllTesters = new SyncSortableBindingList<TesterViewModel>();
            this._AllCertificates = new SyncSortableBindingList<CertificateViewModel>();
            this._AllTestKits = new SyncSortableBindingList<TestKitViewModel>();
            this._DisplayCertificates = new SyncSortableBindingList<CertificateViewModel>();
            this._DisplayTestKits = new SyncSortableBindingList<TestKitViewModel>();

            this._RefreshCommand = new DelegateCommand(DoRefreshCommand, CanDoRefreshCommand);
            this._CloseCommand = new DelegateCommand(DoCloseCommand, CanDoCloseCommand);

            this._AddTesterCommand = new DelegateCommand(DoAddTesterCommand, CanDoAddTesterCommand);
            this._EditTesterCommand = new DelegateCommand(DoEditTesterCommand, CanDoEditTesterCommand);
            this._DeleteTesterCommand = new DelegateCommand(DoDeleteTesterCommand, CanDoDeleteTesterCommand);

            this._AddTestKitCommand = new DelegateCommand(DoAddTestKitCommand, CanDoAddTestKitCommand);
            this._EditTestKitCommand = new DelegateCommand(DoEditTestKitCommand, CanDoEditTestKitCommand);
            this._DeleteTestKitCommand = new DelegateCommand(DoDeleteTestKitCommand, CanDoDeleteTestKitCommand);
            this._CalibrateTestKitCommand = new DelegateCommand(DoCalibrateTestKitCommand, CanDoCalibrateTestKitCommand);

            this._AddCertificateCommand = new DelegateCommand(DoAddCertificateCommand, CanDoAddCertificateCommand);
            this._EditCertificateCommand = new DelegateCommand(DoEditCertificateCommand, CanDoEditCertificateCommand);
            this._DeleteCertificateCommand = new DelegateCommand(DoDeleteCertificateCommand, CanDoDeleteCertificateCommand);

            // The first load runs synchronously here, so the lists are filled before the
            // constructor returns, and any load error is shown during construction.
            RefreshCore();
        }
        #endregion

        #region Refresh Command Implementation
        private void DoRefreshCommand()
        {
            // Execute can be reached without CanExecute having been checked, so the guard is
            // repeated here. The same pattern is used in every Do method below.
            if (!CanDoRefreshCommand())
            {
                return;
            }

            RefreshAsync();
        }

        private bool CanDoRefreshCommand()
        {
            return (!IsRefreshing);
        }
        #endregion

        #region Table Update Methods
        private void RefreshAsync()
        {
            // A background thread does not keep the process alive when the application exits.
            Thread SyncThread = new Thread(this.RefreshCore);
            SyncThread.IsBackground = true;
            SyncThread.Start();
        }

        /// <summary>
        /// Loads every tester from the server and rebuilds all five lists, then restores the
        /// previous tester, certificate and test kit by ID. It runs on the calling thread from the
        /// constructor and after each edit, and on a background thread from the refresh command. A
        /// call made while another refresh is running returns without reloading.
        /// </summary>
        private void RefreshCore()
        {
            // The counter is raised only after this check, so the flag stays up for the whole
            // reload. Any command that calls this method afterwards then sees it as finished.
            if (IsRefreshing)
            {
                return;
            }

            this.IsRefreshing = true;
            this.UseWaitCursor = true;

            try
            {
                // Store the current items.
                int TesterID = (this.SelectedTester == null) ? 0 : this.SelectedTester.TesterID;
                // The IDs are taken before the lists are cleared, because the selected view models
                // are replaced by new instances below and can only be matched again by ID. 0
                // stands for "nothing selected"; it is still passed to the Find methods, so a
                // record whose ID is 0 would be picked up.
                int CertID = (this.SelectedCertificate == null) ? 0 : this.SelectedCertificate.CertID;
                int TestKitID = (this.SelectedTestKit == null) ? 0 : this.SelectedTestKit.TestKitID;

                // Publish the table updates.
                this._AllTesters.Clear();
                this._AllCertificates.Clear();
                this._AllTestKits.Clear();

                // The display lists are also cleared by ApplyTesterFilter when the selection
                // changes on another thread, so both places clear them under the same lock.
                lock (TesterFilterLock)
                {
                    this._DisplayTestKits.Clear();
                    this._DisplayCertificates.Clear();
                }

                // Acquire the current testers from the data server and update the table.
                var Testers = RemoteObjects.Invoke<ICommonUtils, ModelCollection<Tester>>(r => r.GetTesters());
                Func<Tester, TesterViewModel> CreateTesterFunc = CreateTesterViewModel;
                // Every tester gets a new view model, so the restored selection below is never the
                // same reference as before. This makes the SelectedTester setter fire and rebuild
                // the display lists again.
                this._AllTesters.AddRange(Testers.Select(o => Invoke(CreateTesterFunc, o)));

                // Initialize the full list of certificates and test kits.
                foreach (var Current in this._AllTesters)
                {
                    // The full lists are flattened from the testers' own collections. An item
                    // therefore appears here only if it is attached to a loaded tester.
                    this._AllCertificates.AddRange(Current.Certificates);
                    this._AllTestKits.AddRange(Current.TestKits);
                }

                // Re-apply the current tester filter.
                ApplyTesterFilter();

                // Restore the selected tester.
                var SelectedTester = FindTester(TesterID);
                if (SelectedTester != null)
                {
                    this.SelectedTester = SelectedTester;
                }
                else 
                {
                    // Select the first one.
                    this.SelectedTester = AllTesters.FirstOrDefault();
                }

                // Restore the selected certificate.
                var SelectedCertificate = FindCertificate(CertID);
                if (SelectedCertificate != null)
                {
                    this.SelectedCertificate = SelectedCertificate;
                }
                else
                {
                    // Select the first one.
                    this.SelectedCertificate = DisplayCertificates.FirstOrDefault();
                }

                // Restore the selected test kit.
                var SelectedTestKit = FindTestKit(TestKitID);
                if (SelectedTestKit != null)
                    this.SelectedTestKit = SelectedTestKit;
                else
                {
                    // Select the first one.
                    this.SelectedTestKit = DisplayTestKits.FirstOrDefault();
                }
            }
            catch (FacadeException ex)
            {
                this.ShowMessageBox(Owner, CustomMessage.Get(ex), GetFormText(), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                this.ShowMessageBox(Owner, CustomMessage.Get(ex), GetFormText(), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                // The counters are lowered in finally, so a failed load still re-enables the
                // commands. Each one is raised and lowered exactly once per call, which keeps both
                // at zero when idle.
                this.UseWaitCursor = false;
                this.IsRefreshing = false;
            }
        }

        private TesterViewModel CreateTesterViewModel(Tester Tester)
        {
            // Create the new view model.
            var Result = new TesterViewModel(Tester);
            return Result;
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Rebuilds the certificate and test kit lists shown for the selected tester. With no
        /// tester selected, both lists stay empty.
        /// </summary>
        private void ApplyTesterFilter()
        {
            lock (TesterFilterLock)
            {
                this._DisplayCertificates.Clear();
                this._DisplayTestKits.Clear();

                // The property is read once into a local, so the whole rebuild uses one tester
                // even if the selection changes meanwhile.
                var SelectedTester = this.SelectedTester;
                if (SelectedTester == null)
                {
                    return;
                }

                foreach (var Current in SelectedTester.Certificates)
                {
                    this._DisplayCertificates.Add(Current);
                }

                foreach (var Current in SelectedTester.TestKits)
                {
                    this._DisplayTestKits.Add(Current);
                }
            }
        }
        #endregion

        #region Close Command Implementation
        /// <summary>
        /// Determines whether or not the close command can be executed.
        /// </summary>
        /// <returns>True if the command can be executed, otherwise returns false.</returns>
        private bool CanDoCloseCommand()
        {
            return true;
        }

        /// <summary>
        /// Closes the currently active view model.
        /// </summary>
        private void DoCloseCommand()
        {
            if (!CanDoCloseCommand())
            {
                return;
            }

            RaiseRequestClose();
        }

        // Raises the RequestClose event.
        private void RaiseRequestClose()
        {
            if (this.RequestClose != null)
            {
                // The event is raised only when at least one handler is attached.
                this.RequestClose(this, new RequestCloseEventArgs(false));
            }
        }
        #endregion

        #region Tester Implementation
        #region Add Tester Command Implementation
        /// <summary>
        /// Attempts to create a tester.
        /// </summary>
        private void DoAddTesterCommand()
        {
            if (!CanDoAddTesterCommand())
            {
                return;
            }

            try
            {
                using (var ViewModel = new EditTesterViewModel())
                {
                    // Create a new view model.
                    var Tester = new Tester();
                    ViewModel.ActiveTester = new TesterViewModel(Tester);

                    // Display the editor window.
                    using (var EditWindow = new EditTesterWindow())
                    {
                        EditWindow.ViewModel = ViewModel;
                        EditWindow.OwnerForm = this.Owner;
                        EditWindow.WindowStartupLocation = System.Windows.WindowStartupLocation.CenterOwner;

                        if (EditWindow.ShowDialog() == true)
                        {
                            // Store the new model's ID.
                            int PtConnID = ViewModel.ActiveTester.Model.TesterID;

                            // Publish the updated  table.
                            RefreshCore();

                            // Restore the selected item.
                            var PointConn = FindTester(PtConnID);
                            if (PointConn != null)
                            {
                                this.SelectedTester = PointConn;
                            }
                        }
                    }

                    // Reset the view model.
                    ViewModel.ActiveTester = null;
                }
            }
            catch (FacadeException ex)
            {
                this.ShowMessageBox(Owner, CustomMessage.Get(ex), GetFormText(), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                this.ShowMessageBox(Owner, CustomMessage.Get(ex), GetFormText(), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Determines whether or not the command can be executed.
        /// </summary>
        /// <returns>True if the command can be executed, otherwise returns false.</returns>
        private bool CanDoAddTesterCommand()
        {
            // Adding a tester depends only on the add right and on no refresh running; no
            // selection is needed.
            return (AccessHelper.CanAdd(UMSActivity.TesterMaintenance) && 
                (!IsRefreshing));
        }
        #endregion

        #region Edit Tester Command Implementation
        /// <summary>
        /// Displays the tester information and provides the user control account of its contents.
        /// </summary>
        private void DoEditTesterCommand()
        {
            if (!CanDoEditTesterCommand())
            {
                return;
            }

            try
            {
                // Acquire the selected tester from the server.
                var Tester = RemoteObjects.Invoke<ICommonUtils, Tester>(r => r.GetTesterInfo(this.SelectedTester.Model.TesterID));
                if (Tester == null)
                {
                    return;
                }

                // Launch the editor.
                using (var ViewModel = new EditTesterViewModel())
                {
                    // Create a new view model.
                    ViewModel.ActiveTester = new TesterViewModel(Tester);

                    // Display the editor window.
                    using (var EditWindow = new EditTesterWindow())
                    {
                        EditWindow.ViewModel = ViewModel;
                        EditWindow.OwnerForm = this.Owner;
                        EditWindow.WindowStartupLocation = System.Windows.WindowStartupLocation.CenterOwner;
                        EditWindow.ShowDialog();
                    }

                    // Reset the view model.
                    ViewModel.ActiveTester = null;
                }

                // Publish the updated table.
                RefreshCore();
            }
            catch (FacadeException ex)
            {
                this.ShowMessageBox(Owner, CustomMessage.Get(ex), GetFormText(), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                this.ShowMessageBox(Owner, CustomMessage.Get(ex), GetFormText(), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Determines whether or not the "Edit Tester" command can be executed.
        /// </summary>
        /// <returns>True if the command can be executed, otherwise returns false.</returns>
        private bool CanDoEditTesterCommand()
        {
            // Editing needs only the view right, and the editor opens even for users who cannot
            // change data.
            return (AccessHelper.CanView(UMSActivity.TesterMaintenance) && 
                (!IsRefreshing) &&
                (this.SelectedTester != null));
        }
        #endregion

        #region Delete Tester Command Implementation
        /// <summary>
        /// Method to delete a tester
        /// </summary>
        private void DoDeleteTesterCommand()
        {
            if (!CanDoDeleteTesterCommand())
            {
                return;
            }

            // Confirm the user's intentions.
            var Msg = ResourceHolder.GetMessage(ClientExceptionName.GeneralConfirmDelete);
            // "~1" in the resource message is replaced with the item's display text. The same
            // placeholder is used by all three delete commands.
            Msg = Msg.Replace("~1", this.SelectedTester.Person.DisplayName);
            if (MessageBox.Show(Owner, Msg, GetFormText(), MessageBoxButtons.YesNo, MessageBoxIcon.Warning) !=
                DialogResult.Yes)
            {
                return;
            }

            try
            {
                // SelectedTester is read inside the lambda, so its value at the time the call runs
                // is the one deleted.
                RemoteObjects.Invoke<ICommonUtils>(r => r.DeleteTester(this.SelectedTester.Model));

                // Reload the table.
                this.RefreshCore();
            }
            catch (FacadeException ex)
            {
                this.ShowMessageBox(Owner, CustomMessage.Get(ex), GetFormText(), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                this.ShowMessageBox(Owner, CustomMessage.Get(ex), GetFormText(), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Determines whether or not the "Delete Tester" command can be executed.
        /// </summary>
        /// <returns>True if the command can be executed, otherwise returns false.</returns>
        private bool CanDoDeleteTesterCommand()
        {
            return (AccessHelper.CanDelete(UMSActivity.TesterMaintenance) && 
                (!IsRefreshing) &&
                (this.SelectedTester != null));
        }
        #endregion
        #endregion

        #region Test Kit Implementation
        #region Add Test Kit Command Implementation
        /// <summary>
        /// Attempts to create a test kit.
        /// </summary>
        private void DoAddTestKitCommand()
        {
            if (!CanDoAddTestKitCommand())
            {
                return;
            }

            try
            {
                using (var ViewModel = new EditTestKitViewModel())
                {
                    // Create a new view model.
                    var TestKit = new TestKit();
                    TestKit.PurchaseDate = DateTime.Today;
                    // The new kit is tied to the selected tester. This is why FindTestKit, which
                    // searches only that tester, can find it after the refresh.
                    TestKit.Tester = this.SelectedTester.Model;
                    ViewModel.ActiveTestKit = new TestKitViewModel(TestKit);
                    ViewModel.ActiveTestKit.IsSettingNewCalibrationDate = true; // New test kits should be calibrated 
                    // A new kit opens with calibration locked and a new calibration date being
                    // set. This is the same setup as CalibrationOnly mode.
                    ViewModel.LockCalibration = true; 

                    // Display the editor window.
                    using (var EditWindow = new EditTestKitWindow())
                    {
                        EditWindow.ViewModel = ViewModel;
                        EditWindow.OwnerForm = this.Owner;
                        EditWindow.WindowStartupLocation = System.Windows.WindowStartupLocation.CenterOwner;

                        if (EditWindow.ShowDialog() == true)
                        {
                            // Store the new model's ID.
                            int TestKitID = ViewModel.ActiveTestKit.Model.TestKitID;

                            // Publish the updated  table.
                            RefreshCore();

                            // Restore the selected item.
                            var TestKitModel = FindTestKit(TestKitID);
                            if (TestKitModel != null)
                            {
                                this.SelectedTestKit = TestKitModel;
                            }
                        }
                    }

                    // Reset the view model.
                    ViewModel.ActiveTestKit = null;
                }
            }
            catch (FacadeException ex)
            {
                this.ShowMessageBox(Owner, CustomMessage.Get(ex), GetFormText(), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                this.ShowMessageBox(Owner, CustomMessage.Get(ex), GetFormText(), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Determines whether or not the "Add Test Kit Command" command can be executed.
        /// </summary>
        /// <returns>True if the command can be executed, otherwise returns false.</returns>
        private bool CanDoAddTestKitCommand()
        {
            return (AccessHelper.CanAdd(UMSActivity.TestKitMaintenance) &&
                (!IsRefreshing) &&
                (this.SelectedTester != null));
        }
        #endregion

        #region Edit Test Kit Command Implementation
        /// <summary>
        /// Displays the test kit information and provides the user control of its contents.
        /// </summary>
        private void DoEditTestKitCommand()
        {
            if (!CanDoEditTestKitCommand())
            {
                return;
            }

            // Sanity check
            var UpdTestKit = this.SelectedTestKit.Model;
            if (UpdTestKit == null)
            {
                return;
            }

            // Launch the editor.
            DoEditTestKit(UpdTestKit, EditTestKitMode.EditTestKit);
        }

        /// <summary>
        /// Determines whether or not the "Edit Test Kit" command can be executed.
        /// </summary>
        /// <returns>True if the command can be executed, otherwise returns false.</returns>
        private bool CanDoEditTestKitCommand()
        {
            return (AccessHelper.CanView(UMSActivity.TestKitMaintenance) &&
                (!IsRefreshing) &&
                (this.SelectedTester != null) &&
                (this.SelectedTestKit != null));
        }
        #endregion

        #region Delete Test Kit Command Implementation
        /// <summary>
        /// Method to delete a test kit
        /// </summary>
        private void DoDeleteTestKitCommand()
        {
            if (!CanDoDeleteTestKitCommand())
            {
                return;
            }

            // Confirm the user's intentions.
            var Msg = ResourceHolder.GetMessage(ClientExceptionName.GeneralConfirmDelete);
            Msg = Msg.Replace("~1", this.SelectedTestKit.Description);
            if (MessageBox.Show(Owner, Msg, GetFormText(), MessageBoxButtons.YesNo, MessageBoxIcon.Warning) !=
                DialogResult.Yes)
            {
                return;
            }

            try
            {
                RemoteObjects.Invoke<ICommonUtils>(r => r.DeleteTestKit(this.SelectedTestKit.Model));

                // Reload the table.
                this.RefreshCore();
            }
            catch (FacadeException ex)
            {
                this.ShowMessageBox(Owner, CustomMessage.Get(ex), GetFormText(), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                this.ShowMessageBox(Owner, CustomMessage.Get(ex), GetFormText(), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Determines whether or not the "Delete Test Kit" command can be executed.
        /// </summary>
        /// <returns>True if the command can be executed, otherwise returns false.</returns>
        private bool CanDoDeleteTestKitCommand()
        {
            return (AccessHelper.CanDelete(UMSActivity.TestKitMaintenance) &&
                (!IsRefreshing) &&
                (this.SelectedTester != null) && 
                (this.SelectedTestKit != null));
        }
        #endregion

        #region Calibrate Test Kit Command Implementation
        /// <summary>
        /// Displays the test kit information and provides the user control of its contents.
        /// Sets the editor to its "CalibrationOnly" mode.
        /// </summary>
        private void DoCalibrateTestKitCommand()
        {
            if (!CanDoCalibrateTestKitCommand())
            {
                return;
            }

            // Sanity check
            var UpdTestKit = this.SelectedTestKit.Model;
            if (UpdTestKit == null)
            {
                return;
            }

            // Launch the editor.
            DoEditTestKit(UpdTestKit, EditTestKitMode.CalibrationOnly);
        }

        /// <summary>
        /// Determines whether or not the "Calibrate Test Kit" command can be executed.
        /// </summary>
        /// <returns>True if the command can be executed, otherwise returns false.</returns>
        private bool CanDoCalibrateTestKitCommand()
        {
            // Calibration is allowed with the view right, the same as for editing.
            return (AccessHelper.CanView(UMSActivity.TestKitMaintenance) &&
                (!IsRefreshing) &&
                (this.SelectedTester != null) &&
                (this.SelectedTestKit != null));
        }
        #endregion

        #region DoEditTestKit
        /// <summary>
        /// Method to initiate the display of the test kit editor window.
        /// </summary>
        /// <param name="TestKit">The test kit model</param>
        /// <param name="EditTestKitMode">The mode in which to display the test kit editor.</param>
        private void DoEditTestKit(TestKit TestKit, EditTestKitMode EditTestKitMode)
        {
            // Sanity check
            if (TestKit == null)
            {
                // This throw sits outside the try below, so it reaches the caller instead of being
                // shown in a message box. Both callers check for null beforehand.
                throw new ArgumentNullException("TestKit");
            }

            try
            {
                // Launch the editor.
                using (var ViewModel = new EditTestKitViewModel())
                {
                    ViewModel.EditTestKitMode = EditTestKitMode;
                    ViewModel.ActiveTestKit = new TestKitViewModel(TestKit);
                    // In CalibrationOnly mode the new calibration date is forced and calibration
                    // is locked, as it is when adding a kit. EditTestKit mode leaves both at their
                    // defaults.
                    if (EditTestKitMode == EditTestKitMode.CalibrationOnly)
                    {
                        ViewModel.ActiveTestKit.IsSettingNewCalibrationDate = true; // Test kits being calibrated get a new calibration date
                        ViewModel.LockCalibration = true;
                    }

                    // Display the editor window.
                    using (var EditWindow = new EditTestKitWindow())
                    {
                        EditWindow.ViewModel = ViewModel;
                        EditWindow.OwnerForm = this.Owner;
                        EditWindow.WindowStartupLocation = System.Windows.WindowStartupLocation.CenterOwner;
                        EditWindow.ShowDialog();
                    }

                    // Reset the view model.
                    ViewModel.ActiveTestKit = null;
                }

                // Publish the updated table.
                RefreshCore();
            }
            catch (FacadeException ex)
            {
                this.ShowMessageBox(Owner, CustomMessage.Get(ex), GetFormText(), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                this.ShowMessageBox(Owner, CustomMessage.Get(ex), GetFormText(), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion
        #endregion

        #region Certificate Implementation
        #region Add Certificate Command Implementation
        /// <summary>
        /// Attempts to create a certificate.
        /// </summary>
        private void DoAddCertificateCommand()
        {
            if (!CanDoAddCertificateCommand())
            {
                return;
            }

            try
            {
                using (var ViewModel = new EditCertificateViewModel())
                {
                    // Create a new view model.
                    var Certificate = new Certificate();
                    Certificate.ExpirationDate = DateTime.Today;
                    // The new certificate is tied to the selected tester, which lets
                    // FindCertificate find it under that tester after the refresh.
                    Certificate.Tester = this.SelectedTester.Model;
                    ViewModel.ActiveCertificate = new CertificateViewModel(Certificate);

                    // Display the editor window.
                    using (var EditWindow = new EditCertificateWindow())
                    {
                        EditWindow.ViewModel = ViewModel;
                        EditWindow.OwnerForm = this.Owner;
                        EditWindow.WindowStartupLocation = System.Windows.WindowStartupLocation.CenterOwner;

                        if (EditWindow.ShowDialog() == true)
                        {
                            // Store the new model's ID.
                            int CertID = ViewModel.ActiveCertificate.Model.CertID;

                            // Publish the updated  table.
                            RefreshCore();

                            // Restore the selected item.
                            var CertificateModel = FindCertificate(CertID);
                            if (CertificateModel != null)
                            {
                                this.SelectedCertificate = CertificateModel;
                            }
                        }
                    }

                    // Reset the view model.
                    ViewModel.ActiveCertificate = null;
                }
            }
            catch (FacadeException ex)
            {
                this.ShowMessageBox(Owner, CustomMessage.Get(ex), GetFormText(), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                this.ShowMessageBox(Owner, CustomMessage.Get(ex), GetFormText(), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Determines whether or not the "Add Certificate" command can be executed.
        /// </summary>
        /// <returns>True if the command can be executed, otherwise returns false.</returns>
        private bool CanDoAddCertificateCommand()
        {
            return (AccessHelper.CanAdd(UMSActivity.CertificateMaintenance) &&
                (!IsRefreshing) &&
                (this.SelectedTester != null));
        }
        #endregion

        #region Edit Certificate Command Implementation
        /// <summary>
        /// Displays the certificate information and provides the user control of its contents.
        /// </summary>
        private void DoEditCertificateCommand()
        {
            if (!CanDoEditCertificateCommand())
            {
                return;
            }

            try
            {
                // Sanity check
                var UpdCertificate = this.SelectedCertificate.Model;
                if (UpdCertificate == null)
                {
                    return;
                }

                // Launch the editor.
                using (var ViewModel = new EditCertificateViewModel())
                {
                    // The editor works on the model held by the list row rather than a copy
                    // fetched from the server, as is done for testers. The reload afterwards
                    // replaces the row either way.
                    ViewModel.ActiveCertificate = new CertificateViewModel(UpdCertificate);

                    // Display the editor window.
                    using (var EditWindow = new EditCertificateWindow())
                    {
                        EditWindow.ViewModel = ViewModel;
                        EditWindow.OwnerForm = this.Owner;
                        EditWindow.WindowStartupLocation = System.Windows.WindowStartupLocation.CenterOwner;
                        EditWindow.ShowDialog();
                    }

                    // Reset the view model.
                    ViewModel.ActiveCertificate = null;
                }

                // Publish the updated table.
                RefreshCore();
            }
            catch (FacadeException ex)
            {
                this.ShowMessageBox(Owner, CustomMessage.Get(ex), GetFormText(), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                this.ShowMessageBox(Owner, CustomMessage.Get(ex), GetFormText(), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Determines whether or not the "Edit Certificate" command can be executed.
        /// </summary>
        /// <returns>True if the command can be executed, otherwise returns false.</returns>
        private bool CanDoEditCertificateCommand()
        {
            return (AccessHelper.CanView(UMSActivity.CertificateMaintenance) &&
                (!IsRefreshing) &&
                (this.SelectedTester != null) &&
                (this.SelectedCertificate != null));
        }
        #endregion

        #region Delete Certificate Command Implementation
        /// <summary>
        /// Method to delete a certificate
        /// </summary>
        private void DoDeleteCertificateCommand()
        {
            if (!CanDoDeleteCertificateCommand())
            {
                return;
            }

            // Confirm the user's intentions.
            var Msg = ResourceHolder.GetMessage(ClientExceptionName.GeneralConfirmDelete);
            Msg = Msg.Replace("~1", this.SelectedCertificate.CertificateNo);
            if (MessageBox.Show(Owner, Msg, GetFormText(), MessageBoxButtons.YesNo, MessageBoxIcon.Warning) !=
                DialogResult.Yes)
            {
                return;
            }

            try
            {
                RemoteObjects.Invoke<ICommonUtils>(r => r.DeleteTesterCertificate(this.SelectedCertificate.Model));

                // Reload the table.
                this.RefreshCore();
            }
            catch (FacadeException ex)
            {
                this.ShowMessageBox(Owner, CustomMessage.Get(ex), GetFormText(), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                this.ShowMessageBox(Owner, CustomMessage.Get(ex), GetFormText(), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Determines whether or not the "Delete Certificate" command can be executed.
        /// </summary>
        /// <returns>True if the command can be executed, otherwise returns false.</returns>
        private bool CanDoDeleteCertificateCommand()
        {
            return (AccessHelper.CanDelete(UMSActivity.CertificateMaintenance) &&
                (!IsRefreshing) &&
                (this.SelectedTester != null) &&
                (this.SelectedCertificate != null));
        }
        #endregion
        #endregion

        #region Search Utility Methods
        private TesterViewModel FindTester(int TesterID)
        {
            // This returns null when no tester has the ID. Callers treat null as "keep the default
            // selection".
            return (this.AllTesters.Where(t => t.Model.TesterID == TesterID).
                FirstOrDefault());
        }

        private TestKitViewModel FindTestKit(int TestKitID)
        {
            var SelectedTester = this.SelectedTester;
            if (SelectedTester == null)
            {
                return null;
            }

            // Only the selected tester's kits are searched, so this returns null for an ID that
            // belongs to another tester.
            return (SelectedTester.TestKits.Where(t => t.Model.TestKitID == TestKitID).
                FirstOrDefault());
        }

        private CertificateViewModel FindCertificate(int CertID)
        {
            var SelectedTester = this.SelectedTester;
            if (SelectedTester == null)
            {
                return null;
            }

            return (SelectedTester.Certificates.Where(t => t.Model.CertID == CertID).
                FirstOrDefault());
        }
        #endregion

        #region Private Methods
        private string GetFormText()
        {
            // This supplies the caption for every message box on this screen.
            return (AccessManager.GetFormText("TesterMaintenance", FormMode.List));
        }
        #endregion
    }
}
