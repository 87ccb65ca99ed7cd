/*
 * Loads a person's communication preferences and the list of communication types from the remote
 * ICommonUtils service. It then adjusts each row's enabled and selected state from licensing, SMS
 * subscription, the user's permission and whether the rows belong to a company, and wraps them in
 * a view model. Show builds the window and controller and runs Initialize before opening the modal
 * dialog. Saving sends only the qualifying changed rows back in a single remote call.
 */
using System;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.Client.Controllers;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Common;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Shared.Models.Common;
using System.Linq;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Client.Services;
using NORDABEX.UMS.FWK.UI.Views;
using NORDABEX.UMS.Client.Common.Views.Common;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using CommunicationTypeId = NORDABEX.UMS.Shared.Models.Notifications.CommunicationType;

namespace NORDABEX.UMS.Client.Common.Controllers
{
    public class CommunicationPreferenceController : UmsPersistController<SetupCommunicationPreferenceViewModel>
    {
        public CommunicationPreferenceController(IUmsView uView, IUmsMessageService uMsgSvc, IUmsErrorService uErrSvc, int personID, int personType)
            : base(uView, uMsgSvc, uErrSvc)
        {
            PersonID = personID;
            _personType = personType;
            _uMsgSvc = uMsgSvc;
            // Exposes the inherited PersistAndUnloadCommand under this name, so a view bound to
            // ProcessCommand runs the base persist-then-unload flow, which reaches PersistCore.
            ProcessCommand = PersistAndUnloadCommand;
        }

        public DelegateCommand ProcessCommand { get; private set; }

        protected override bool PersistCore()
        {
            return TryExecute(() =>
            {
                // The condition reduces to HasChanges and (IsMandatory or IsSelected or a
                // non-empty RowVersion). A null RowVersion compares as false. For example, a
                // changed, unselected, optional row with no RowVersion is skipped, but the same
                // row with a stored RowVersion is sent.
                var selectedPreferences = ViewModel.CommunicationPreferences.Where
                    (
                       p => p.HasChanges && ((p.IsMandatory || (p.IsMandatory == false && p.RowVersion?.Length > 0)) || (p.IsSelected || (p.IsSelected == false && p.RowVersion?.Length > 0)))
                    )
                    .Select(p => p.ToModel()).ToModelCollection();

                // When no row qualifies, no remote call is made, and persisting still reports
                // success.
                if (selectedPreferences.Any())
                {
                    RemoteObjects.Invoke<ICommonUtils>(c => c.SaveCommunicationPreferences(selectedPreferences, AccessManager.User, _personType));
                }
                return true;
            });
        }
        public override bool Initialize()
        {
            return TryExecute(() =>
            {
                // A PersonID of 0 returns false at once, leaving ViewModel, validation and
                // DataContext untouched.
                if (PersonID != 0)
                {
                    var communicationPreferences = new ModelCollection<CommunicationPreference>(RemoteObjects.Invoke<ICommonUtils, ModelCollection<CommunicationPreference>>(objCommonUtils =>
                                                         objCommonUtils.GetCommunicationPreferences(PersonID, _personType)));

                    var communicationTypes = new ModelCollection<CommunicationPreferenceType>(RemoteObjects.Invoke<ICommonUtils, ModelCollection<CommunicationPreferenceType>>(objCommonUtils =>
                                                         objCommonUtils.GetCommunicationTypes()));

                    //Get SMS subscription status for the person
                    var isSMSSubscribed = RemoteObjects.Invoke<ICommonUtils, bool>(obj => obj.IsPersonSMSSubscribed(PersonID, _personType));

                    communicationPreferences.Where(p => p.Type.CommunicationTypeID == (int)CommunicationTypeId.IVR).Do(p => p.IsEnabled = IsIvrLicensed);
                    // SMS rows need both the messaging licence and the person's subscription to be
                    // enabled.
                    communicationPreferences.Where(p => p.Type.CommunicationTypeID == (int)CommunicationTypeId.SMS).Do(p => p.IsEnabled = IsSmsLicensed & isSMSSubscribed);

                    // NONE disables every row. READ_ONLY below disables only the selected rows,
                    // since IsEnabled becomes !IsSelected, which is false for them, and unselected
                    // rows keep their earlier state.
                    if (AccessManager.GetPermission(UMSActivity.ChangeCommunicationPreferences) == ACCESS_RIGHTS.NONE)
                        communicationPreferences.ForEach(p => p.IsEnabled = false);

                    if (AccessManager.GetPermission(UMSActivity.ChangeCommunicationPreferences) == ACCESS_RIGHTS.READ_ONLY)
                        communicationPreferences.Where(p => p.IsSelected).Do(p => p.IsEnabled = !p.IsSelected);

                    //Select and lock mandatory options if it is not for company
                    if (!communicationPreferences.Any(p => p.IsCompany))
                        communicationPreferences.Where(p => p.IsMandatory).Do(p =>
                        {
                            // This runs after the permission steps, so it overrides them:
                            // mandatory rows end up selected and disabled. A single company row
                            // anywhere in the set skips this for all rows.
                            p.IsSelected = true;
                            p.IsEnabled = false;
                        });

                    // The view model is built only on the first call. A later Initialize keeps the
                    // existing preference rows and only replaces the types and the flags below.
                    if (ViewModel == null)
                        ViewModel = new SetupCommunicationPreferenceViewModel(new CommunicationPreferenceViewModelCollection(communicationPreferences.Select(p => CommunicationPreferenceViewModel.FromModel(p))), (CommunicationPreferenceSetupPersonType)_personType);

                    // For company sets, the type whose description is "Text/SMS" is left out of
                    // the type list.
                    if (communicationPreferences.Any(p => p.IsCompany))
                        ViewModel.CommunicationTypes = new CommunicationPreferenceTypeViewModelCollection
                                             (communicationTypes.Select(p => CommunicationPreferenceTypeViewModel.FromModel(p))
                                             .Where(c => c.CommunicationTypeDesc != "Text/SMS"));
                    else
                        ViewModel.CommunicationTypes = new CommunicationPreferenceTypeViewModelCollection
                                            (communicationTypes.Select(p => CommunicationPreferenceTypeViewModel.FromModel(p)));
                    ViewModel.ShowMandatory = communicationPreferences.Any(p => p.IsCompany);
                    ViewModel.IsPersonSMSSubscribed = isSMSSubscribed;
                }
                else
                    return false;

                // ResetHasChanges comes last so that the selection and enabling done above is not
                // counted as a user edit. The DataContext is the controller, not the view model.
                ValidationEnabled = false;

                View.DataContext = this;

                ResetHasChanges();
                return true;
            });
        }


        /// <summary>
        /// Refresh does nothing and always reports success.
        /// </summary>
        protected override bool RefreshCore()
        {
            return true;
        }

        protected int PersonID { get; set; }
        private IUmsMessageService _uMsgSvc;
        private int _personType;

        protected bool IsIvrLicensed
        {
            get
            {
                return LicensingManager.Instance.IsAMSInterfaceLicensed;
            }
        }
        protected bool IsSmsLicensed
        {
            get
            {
                return LicensingManager.Instance.IsMobileMessagingServiceLicensed;
            }
        }
        /// <summary>
        /// Opens a modal preference window for the given person, owned by a Windows Forms window.
        /// </summary>
        public static void Show(System.Windows.Forms.IWin32Window owner, int personID, int personType)
        {
            var view = new CommunicationPreferenceWindow();

            var controller = new CommunicationPreferenceController(view.View, new UmsMessageService(view), new UmsErrorService(null), personID, personType);

            view.DataContext = controller;
            view.Title = ResourceHolder.GetString("SetupCommunicationPref");
            view.OwnerForm = owner;

            // The return value is not checked, so the dialog opens even when Initialize returned
            // false.
            controller.Initialize();
            view.ShowDialog();
        }
    }
}
