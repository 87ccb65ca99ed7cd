/*
 * Loads a person's communication preferences and the available communication types through remote
 * calls, decides which rows the user may edit, and saves the changed rows when the process runs.
 * Show creates the window and controller, calls Initialize to fill the view model, then opens the
 * dialog modally. OnProcessStart reads the view model. When a changed mandatory row exists, it
 * saves every changed row synchronously and then starts an asynchronous save of the mandatory
 * rows, which OnProcessCompleted reports on. IsBulkProcessing is set true before that asynchronous
 * save and set false when it completes.
 */
namespace NORDABEX.UMS.Client.Common.Controllers
{
    #region NameSpaces

    #region System

    using System;
    using System.Windows;
    using System.Windows.Forms;
    #endregion

    #region ThirdParty

    #endregion

    #region NORDABEX

    using System.Linq;
    using NORDABEX.UMS.Client.Common.Utils;
    using NORDABEX.UMS.Client.Controllers;
    using NORDABEX.UMS.Client.Services;
    using NORDABEX.UMS.Client.ViewModels.Common;
    using NORDABEX.UMS.Client.Common.Views.Common;
    using NORDABEX.UMS.Interfaces;
    using NORDABEX.UMS.Shared.Models.AMS;
    using NORDABEX.UMS.Shared.Models.Common;
    using NORDABEX.UMS.Client.Utils;
    using NORDABEX.UMS.FWK.UI;
    using NORDABEX.UMS.FWK.UI.Views;
    using NORDABEX.UMS.SDK.Common.Utils.Extensions;
    using FormPermissionEnum = NORDABEX.UMS.Client.Common.Controllers.ACCESS_RIGHTS;
    using Nordabex.Ums.Wcf.Infrastructure.Shared;
    using NORDABEX.UMS.Shared.Models;

    #endregion

    #endregion

    public class CompanyCommunicationPreferenceController : UmsProcessController<SetupCommunicationPreferenceViewModel, IProcess>
    {
        /// <summary>
        /// Zero means no person; Initialize then returns false without loading anything.
        /// </summary>
        private int _personID;
        private IUmsMessageService _uMsgSvc;
        /// <summary>
        /// Passed unchanged to every remote load and save call, and cast to the view model's
        /// person-type enumeration when the view model is built.
        /// </summary>
        private int _personType;
        /// <summary>
        /// Backing field for IsBulkProcessing, which raises a property-change notification.
        /// </summary>
        private bool _isBulkProcessing;

        /// <summary>
        /// Initializes a new instance of the <see cref="CompanyCommunicationPreferenceController"/> class.
        /// </summary>
        /// <param name="uView">The u view.</param>
        /// <param name="uMsgSvc">The u MSG SVC.</param>
        /// <param name="uErrSvc">The u error SVC.</param>
        /// <param name="personID">The person identifier.</param>
        /// <param name="personType">Type of the person.</param>
        public CompanyCommunicationPreferenceController(IUmsView uView, IUmsMessageService uMsgSvc, IUmsErrorService uErrSvc, int personID, int personType)
            : base(uView, uMsgSvc, uErrSvc)
        {
            _personID = personID;
            _personType = personType;
            _uMsgSvc = uMsgSvc;
        }

        /// <summary>
        /// Called when [process start].
        /// Need to override if needed
        /// </summary>
        /// <returns></returns>
        protected override Guid OnProcessStart()
        {
            // Keeps only rows with HasChanges that are mandatory, selected, or carry a non-empty
            // RowVersion. For example, a changed row that was unticked is still sent if its
            // RowVersion has bytes, but a changed, unselected, non-mandatory row with a null or
            // empty RowVersion is dropped.
            ModelCollection<CommunicationPreference> models = ViewModel.CommunicationPreferences.Where(p => p.HasChanges &&
                (p.IsMandatory || p.IsMandatory || (p.RowVersion != null && p.RowVersion.Length != 0) ||
                p.IsSelected || p.IsSelected || (p.RowVersion != null && p.RowVersion.Length != 0))).Select(p => p.ToModel()).ToModelCollection();

            // With nothing to save, the method returns Guid.Empty and does not run UnloadCommand,
            // so the window stays open.
            if (models.Any())
            {
                if (ViewModel.CommunicationPreferences.Any(m => m.HasChanges && m.IsMandatory))
                {
                    // Only the changed mandatory rows, a subset of models, go to the asynchronous
                    // service call.
                    var mandatoryModels = ViewModel.CommunicationPreferences.Where(p => p.HasChanges && p.IsMandatory).Select(p => p.ToModel()).ToModelCollection();

                    var message = ResourceHolder.GetMessage(ControlEnumerations.ClientExceptionName.UpdateMandatoryCommunicationPreference).ToString();

                    // Answering No returns before either save is made.
                    if (System.Windows.Forms.MessageBox.Show(Owner, message, "Update Communication Preferences", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1) == DialogResult.No)
                    {
                        return Guid.Empty;
                    }

                    IsBulkProcessing = true;
                    // The full changed set, mandatory rows included, is saved synchronously first,
                    // so mandatory rows are sent twice: here and in the asynchronous call below.
                    RemoteObjects.Invoke<ICommonUtils>(c => c.SaveCommunicationPreferences(models, AccessManager.User, _personType));

                    // The Guid from the asynchronous service is returned. Unlike the non-mandatory
                    // path, this path does not unload the window, so the completion report can
                    // appear over it.
                    return WcfFactoryController.Invoke<IProcess, Guid>(c => c.SaveCommunicationPreferencesAsync(mandatoryModels, AccessManager.UserIDNo, _personType));
                }

                RemoteObjects.Invoke<ICommonUtils>(c => c.SaveCommunicationPreferences(models, AccessManager.User, _personType));

                // Reached only when no changed row is mandatory; the window is unloaded after the
                // synchronous save.
                UnloadCommand.Execute();
            }

            return Guid.Empty;
        }

        /// <summary>
        /// Called when [process completed].
        /// This is where you need to display the appropriate message when the async process is done.
        /// </summary>
        /// <param name="status">The status.</param>
        protected override void OnProcessCompleted(ProcessStatus status)
        {
            IsBulkProcessing = false;

            // The process result is read as a collection of errors, one per customer whose
            // mandatory preference was rejected.
            ModelCollection<MandatoryCommunicationError> errors = status.Result as ModelCollection<MandatoryCommunicationError>;

            if (errors.Any())
            {
                // ResetHasChanges runs in both branches, so the rows count as unchanged after
                // completion even when some saves failed.
                ResetHasChanges();
                var tStrings = errors.Select(x => new ThreeStrings(x.AccountNo,
                                                          x.CustomerName,
                                                          x.ErrorMessage));
                // Each error becomes one report row: account number, customer name and message.
                ReportingUtils.ShowGenericThreeColumnReport("Mandatory Communication Preferences", "Customer No / Contact for",
                    "Name", "Error", tStrings, Owner);
            }
            else
            {
                ResetHasChanges();
                ///End of Process//
                var message = string.Format("Process complete.");
                MessageService.ShowInformation(message);
            }
        }

        /// <summary>
        /// Initializes this instance.
        /// </summary>
        /// <returns></returns>
        public override bool Initialize()
        {
            return TryExecute(() =>
            {

                if (_personID != 0)
                {
                    var prefModels = new ModelCollection<CommunicationPreference>(RemoteObjects.Invoke<ICommonUtils, ModelCollection<CommunicationPreference>>(objCommonUtils => objCommonUtils.GetCommunicationPreferences(_personID, _personType)));

                    var commTypes = new ModelCollection<CommunicationPreferenceType>(RemoteObjects.Invoke<ICommonUtils, ModelCollection<CommunicationPreferenceType>>(objCommonUtils => objCommonUtils.GetCommunicationTypes()));

                    var isSMSSubscribed = RemoteObjects.Invoke<ICommonUtils, bool>(obj => obj.IsPersonSMSSubscribed(_personID, _personType));

                    // Rows whose CommunicationTypeID is 2 follow the IVR interface licence. Rows
                    // with ID 4 need both the messaging licence and an SMS subscription for this
                    // person.
                    prefModels.Where(p => p.Type.CommunicationTypeID == 2).Do(p =>
                    {
                        p.IsEnabled = IsIvrLicensed;
                    });

                    prefModels.Where(p => p.Type.CommunicationTypeID == 4).Do(p =>
                    {
                        p.IsEnabled = IsSmsLicensed && isSMSSubscribed;
                    });

                    // disable all
                    if (AccessManager.GetPermission(UMSActivity.AMS_CommunicationPreferenceDetail) == FormPermissionEnum.ReadOnly) //VIEW ONLY MODE
                    {
                        prefModels.ForEach(p => { p.IsEnabled = false; });
                    }

                    //disable all checked
                    if (AccessManager.GetPermission(UMSActivity.AMS_CommunicationPreferenceDetail) == FormPermissionEnum.Section_Particular)
                    {
                        // Under this permission, already-selected rows are locked so they can only
                        // be added to, not removed.
                        prefModels.Where(p => p.IsSelected).Do(p => { p.IsEnabled = !p.IsSelected; });
                    }

                    //disable mandatory if not company
                    if (!prefModels.Any(p => p.IsCompany))
                    {
                        // This runs last, so mandatory rows stay ticked and locked even if an
                        // earlier step enabled them.
                        prefModels.Where(p => p.IsMandatory).Do(p =>
                        {
                            p.IsSelected = true;
                            p.IsEnabled = false;
                        });
                    }
                    // The view model is built only once; on a later call the existing rows are
                    // kept and only the type list and ShowMandatory are refreshed.
                    if (ViewModel == null)
                    {
                        ViewModel = new SetupCommunicationPreferenceViewModel(new CommunicationPreferenceViewModelCollection(prefModels.Select(p => CommunicationPreferenceViewModel.FromModel(p))), (Enumerations.CommunicationPreferenceSetupPersonType)_personType);
                    }

                    using (ViewModel.DeferUpdate())
                    {
                        if (prefModels.Any(p => p.IsCompany))
                        {
                            //Text/SMS is not allow to see company
                            ViewModel.CommunicationTypes = new CommunicationPreferenceTypeViewModelCollection(commTypes.Select(p => CommunicationPreferenceTypeViewModel.FromModel(p, true)).Where(c => c.CommunicationTypeDesc != "Text/SMS"));
                        }
                        else
                        {
                            ViewModel.CommunicationTypes = new CommunicationPreferenceTypeViewModelCollection(commTypes.Select(p => CommunicationPreferenceTypeViewModel.FromModel(p, true)));
                        }
                        // The mandatory column is shown only when at least one row is a company
                        // row.
                        ViewModel.ShowMandatory = prefModels.Any(p => p.IsCompany);
                    }
                }
                else
                {
                    // With no person, nothing else below runs: validation stays as it was and the
                    // view's DataContext is not set.
                    return false;
                }

                //bypass extra validation
                ValidationEnabled = false;

                // Show already sets the window's DataContext to this controller; this sets it on
                // the inner view.
                View.DataContext = this;

                // Clears the change flags raised while the rows were adjusted above, so CanProcess
                // starts out false.
                ResetHasChanges();

                return true;
            });
        }

        /// <summary>
        /// Controls whether type-2 rows can be enabled.
        /// </summary>
        private bool IsIvrLicensed
        {
            get { return LicensingManager.Instance.IsAMSInterfaceLicensed; }
        }

        /// <summary>
        /// One of the two conditions for enabling type-4 rows.
        /// </summary>
        private bool IsSmsLicensed
        {
            get { return LicensingManager.Instance.IsMobileMessagingServiceLicensed; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is bulk processing.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is bulk processing; otherwise, <c>false</c>.
        /// </value>
        public bool IsBulkProcessing
        {
            get { return _isBulkProcessing; }
            set
            {
                _isBulkProcessing = value;
                // Raises the change notification so bindings on the window update when the flag
                // changes.
                OnPropertyChanged(() => IsBulkProcessing);
            }
        }

        /// <summary>
        /// Shows the specified owner.
        /// </summary>
        /// <param name="owner">The owner.</param>
        /// <param name="personID">The person identifier.</param>
        /// <param name="personType">Type of the person.</param>
        public static void Show(IWin32Window owner, int personID, int personType)
        {
            var view = new CommunicationPreferenceWindow();

            // The message service is tied to the window, and the error service is created with
            // null.
            var controller = new CompanyCommunicationPreferenceController(view.View, new UmsMessageService(view), new UmsErrorService(null), personID, personType);

            ((FrameworkElement)view).DataContext = controller;

            view.Title = ResourceHolder.GetString("SetupCommunicationPref");

            view.OwnerForm = owner;

            // The result of Initialize is ignored, so the dialog opens even when _personID is zero
            // and no view model was built.
            controller.Initialize();

            view.ShowDialog();
        }

        /// <summary>
        /// Determines whether this instance can process.
        /// </summary>
        /// <returns></returns>
        protected override bool CanProcess()
        {
            // Processing is allowed only with unsaved changes, no validation errors, and no
            // process already running.
            return ViewModel.HasChanges && !ViewModel.HasErrors && IsProcessing == false;
        }
    }
}
