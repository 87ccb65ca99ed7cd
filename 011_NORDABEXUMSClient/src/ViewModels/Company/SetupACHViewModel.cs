/*
 * Backs a dialog that lists a company's ACH definitions and offers add, edit, delete, refresh and
 * close commands. RefreshACHsCore reloads the list from the remote ICompany service. It runs at
 * construction, after each add, edit or delete, on Refresh, and when AccessManager reports a
 * company change. Add and edit show an EditACHProfilesWindow modally, bound to a new
 * EditACHProfilesViewModel. On failure an error box is shown, then EmergencyRefreshACHsCore tries
 * a reload and raises RequestClose(false) if that fails too. The CompanyIDChanged handler attached
 * in the constructor is detached only in OnDispose, so the instance must be disposed.
 */
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Common.ViewModels.Company;
using NORDABEX.UMS.Client.Common.Windows.Company;
using NORDABEX.UMS.Client.Presentation;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Client.ViewModels.Collections;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Shared.Models.Companies;
using System;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Input;
using MessageBox = System.Windows.Forms.MessageBox;

namespace NORDABEX.UMS.Client.ViewModels.Company
{
    public class SetupACHViewModel : ViewModelBase
    {
        /// <summary>
        /// Set by the constructor and replaced on each company change; both the fetch and the new
        /// ACH built by DoAdd read it.
        /// </summary>
        private int _CompanyID;
        /// <summary>
        /// One list instance for the object's lifetime: it is cleared and refilled rather than
        /// replaced, so anything bound to ACHs keeps the same object.
        /// </summary>
        private readonly SortableBindingList<ACHViewModel> _ACHs;
        private ACHViewModel _SelectedACH;

        public int CompanyID
        {
            get { return _CompanyID; }
        }

        private readonly DelegateCommand _AddCommand;
        public ICommand AddCommand
        {
            get { return _AddCommand; }
        }

        private readonly DelegateCommand _EditCommand;
        public ICommand EditCommand
        {
            get { return _EditCommand; }
        }

        private readonly DelegateCommand _DeleteCommand;
        public ICommand DeleteCommand
        {
            get { return _DeleteCommand; }
        }

        private readonly DelegateCommand _RefreshCommand;
        public ICommand RefreshCommand
        {
            get { return _RefreshCommand; }
        }

        private readonly DelegateCommand _CloseCommand;
        public ICommand CloseCommand
        {
            get { return _CloseCommand; }
        }

        /// <summary>
        /// Raised with true by the Close command and with false when an emergency reload fails.
        /// </summary>
        public event EventHandler<RequestCloseEventArgs> RequestClose;

        public System.Collections.Generic.IEnumerable<ACHViewModel> ACHs
        {
            get { return _ACHs; }
        }

        public ACHViewModel SelectedACH
        {
            get { return _SelectedACH; }
            set
            {
                if (_SelectedACH != value)
                {
                    _SelectedACH = value;
                    OnPropertyChanged(() => SelectedACH);
                }
            }
        }

        /// <summary>
        /// These are read again on every call, so the CanDo checks follow AccessHelper's current
        /// answer for the SetupACH activity.
        /// </summary>
        public bool HasAddPermission
        {
            get { return AccessHelper.CanAdd(UMSActivity.SetupACH); }
        }

        public bool HasEditPermission
        {
            get { return AccessHelper.CanModify(UMSActivity.SetupACH); }
        }

        public bool HasDeletePermission
        {
            get { return AccessHelper.CanDelete(UMSActivity.SetupACH); }
        }

        /// <summary>
        /// Parent for every message box and for the modal edit window.
        /// </summary>
        public IWin32Window Owner { get; set; }

        /// <summary>
        /// The first load runs outside any try, so a fetch failure here propagates out of the
        /// constructor.
        /// </summary>
        public SetupACHViewModel(int CompanyID)
        {
            _CompanyID = CompanyID;
            _ACHs = new SortableBindingList<ACHViewModel>();
            RefreshACHsCore();

            _AddCommand = new DelegateCommand(DoAdd, CanDoAdd);
            _EditCommand = new DelegateCommand(DoEdit, CanDoEdit);
            _DeleteCommand = new DelegateCommand(DoDelete, CanDoDelete);
            _CloseCommand = new DelegateCommand(DoClose, CanDoClose);
            _RefreshCommand = new DelegateCommand(DoRefresh, CanDoRefresh);

            AccessManager.CompanyIDChanged += AccessManager_CompanyIDChanged;
        }

        /// <summary>
        /// Uses the company AccessManager holds at construction time.
        /// </summary>
        public SetupACHViewModel() : this(AccessManager.CompanyID) { }

        /// <summary>
        /// Has no try/catch, so a failed reload propagates to whatever raised the event.
        /// </summary>
        private void AccessManager_CompanyIDChanged(object sender, EventArgs e)
        {
            _CompanyID = AccessManager.CompanyID;
            RefreshACHsCore();
        }

        private void DoRefresh()
        {
            if (!CanDoRefresh())
                return;

            try
            {
                RefreshACHsCore();
            }
            catch (FacadeException ex)
            {
                MessageBox.Show(Owner, ex.Message, ResourceHolder.GetString("SetupACH"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(Owner, CustomMessage.Get(ex), ResourceHolder.GetString("SetupACH"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private bool CanDoRefresh()
        {
            return true;
        }

        /// <summary>
        /// The list is cleared before the remote call, so if the fetch throws, the list is left
        /// empty rather than stale.
        /// </summary>
        private void RefreshACHsCore()
        {
            _ACHs.Clear();
            foreach (ACH a in RemoteObjects.Invoke<ICompany, Shared.Models.ModelCollection<ACH>>(
                          (CompanyObject) => CompanyObject.FetchACHDefinitions(CompanyID, 0)))
            {
                _ACHs.Add(new ACHViewModel(a));
            }
        }

        /// <summary>
        /// Swallows any exception from the reload and asks the view to close with a false result.
        /// </summary>
        private void EmergencyRefreshACHsCore()
        {
            try
            {
                RefreshACHsCore();
            }
            catch
            {
                OnRequestClose(false);
            }
        }

        /// <summary>
        /// Company details are fetched first; the "Company" column of their first row names the
        /// company on the new ACH. An empty or null result throws InvalidOperationException, which
        /// the general catch below reports through CustomMessage.
        /// </summary>
        private void DoAdd()
        {
            if (!CanDoAdd())
                return;

            try
            {
                var companyDetails = RemoteObjects.Invoke<ICompany, System.Data.DataTable>(
                    (CompanyObject) => CompanyObject.FetchCompanyDetails(CompanyID));

                if (companyDetails == null || companyDetails.Rows.Count == 0)
                    throw new InvalidOperationException("Could not retrieve company details for ID " + CompanyID.ToString(System.Globalization.CultureInfo.InvariantCulture));

                var companyRow = companyDetails.Rows[0];

                using (var ViewModel = new EditACHProfilesViewModel())
                {
                    ViewModel.FormMode = FormMode.Add;
                    // The company id comes from CompanyID, the company this list shows.
                    var activeACH = new ACH
                    {
                        Company = new Shared.Models.Company { CompanyID = CompanyID, CompanyName = companyRow.GetValue<string>("Company") },
                        UserAltered = new Shared.Models.User { UserIDNo = AccessManager.UserIDNo },
                        ACHOptionals = new Shared.Models.ModelCollection<Shared.Models.Companies.ACHOptional>()
                    };
                    // The new ACH carries the current user as UserAltered and starts with an empty
                    // ACHOptionals collection.
                    ViewModel.ActiveACH = new ACHViewModel(activeACH);

                    using (var w = new EditACHProfilesWindow())
                    {
                        ViewModel.OwnerWindow = w;
                        w.OwnerForm = Owner;
                        w.ViewModel = ViewModel;
                        w.WindowStartupLocation = WindowStartupLocation.CenterOwner;
                        w.ShowDialog();
                    }
                    // The window and the ACH are detached from the view model before the using
                    // block disposes it.
                    ViewModel.OwnerWindow = null;
                    ViewModel.ActiveACH = null;
                }

                // ShowDialog's result is ignored, so the list reloads whether the dialog saved or
                // was cancelled.
                RefreshACHsCore();
            }
            catch (FacadeException ex)
            {
                MessageBox.Show(Owner, ex.Message, ResourceHolder.GetString("SetupACH"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                EmergencyRefreshACHsCore();
            }
            catch (Exception ex)
            {
                MessageBox.Show(Owner, CustomMessage.Get(ex), ResourceHolder.GetString("SetupACH"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                EmergencyRefreshACHsCore();
            }
        }

        private bool CanDoAdd()
        {
            return HasAddPermission;
        }

        private void DoEdit()
        {
            if (!CanDoEdit())
                return;

            try
            {
                using (var ViewModel = new EditACHProfilesViewModel())
                {
                    ViewModel.FormMode = FormMode.Edit;
                    // The list's own selected object is handed to the dialog; the refresh that
                    // follows replaces every list item with a new ACHViewModel.
                    ViewModel.ActiveACH = SelectedACH;

                    using (var w = new EditACHProfilesWindow())
                    {
                        ViewModel.OwnerWindow = w;
                        w.OwnerForm = Owner;
                        w.ViewModel = ViewModel;
                        w.WindowStartupLocation = WindowStartupLocation.CenterOwner;
                        w.ShowDialog();
                    }
                    ViewModel.OwnerWindow = null;
                    ViewModel.ActiveACH = null;
                }

                RefreshACHsCore();
            }
            catch (FacadeException ex)
            {
                MessageBox.Show(Owner, ex.Message, ResourceHolder.GetString("SetupACH"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                EmergencyRefreshACHsCore();
            }
            catch (Exception ex)
            {
                MessageBox.Show(Owner, CustomMessage.Get(ex), ResourceHolder.GetString("SetupACH"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                EmergencyRefreshACHsCore();
            }
        }

        private bool CanDoEdit()
        {
            return HasEditPermission && SelectedACH != null;
        }

        private void DoDelete()
        {
            if (!CanDoDelete())
                return;

            // The "~1" placeholder in the confirmation text is replaced by the selected profile's
            // display name.
            string msg = ResourceHolder.GetMessage(ControlEnumerations.ClientExceptionName.MSG_CONFIRM_DELETE).Replace("~1", SelectedACH.DisplayProfileName);
            if (MessageBox.Show(Owner, msg, ResourceHolder.GetString("SetupACH"), MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes)
                return;

            try
            {
                // The lambda captures this local rather than reading the SelectedACH property.
                var ACHViewModel = SelectedACH;
                RemoteObjects.Invoke<ICompany>(
                    (CompanyObject) => { CompanyObject.DeleteACH(ACHViewModel.Model); });

                RefreshACHsCore();
            }
            catch (FacadeException ex)
            {
                MessageBox.Show(Owner, ex.Message, ResourceHolder.GetString("SetupACH"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                EmergencyRefreshACHsCore();
            }
            catch (Exception ex)
            {
                MessageBox.Show(Owner, CustomMessage.Get(ex), ResourceHolder.GetString("SetupACH"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                EmergencyRefreshACHsCore();
            }
        }

        private bool CanDoDelete()
        {
            return HasDeletePermission && SelectedACH != null;
        }

        private void DoClose()
        {
            if (!CanDoClose())
                return;
            OnRequestClose(true);
        }

        private bool CanDoClose()
        {
            return true;
        }

        /// <summary>
        /// The delegate is copied to a local before the null check, and that copy is invoked.
        /// </summary>
        private void OnRequestClose(bool DialogResult)
        {
            var handler = RequestClose;
            if (handler != null)
                handler(this, new RequestCloseEventArgs(DialogResult));
        }

        /// <summary>
        /// Detaches the handler attached in the constructor, so company changes stop reaching this
        /// instance.
        /// </summary>
        protected override void OnDispose()
        {
            AccessManager.CompanyIDChanged -= AccessManager_CompanyIDChanged;
            base.OnDispose();
        }
    }
}
