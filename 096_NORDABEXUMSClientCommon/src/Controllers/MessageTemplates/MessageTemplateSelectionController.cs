/*
 * Lets the user pick a message template for each communication type of one communication activity,
 * for a company or a property, and returns the choices. Show builds the window and controller and
 * calls Initialize. Initialize loads templates and communication-preference rows from the AMS
 * service, enables voice and SMS rows by licence, blanks "ask each time" rows, and gives each row
 * a filtered template list plus an appended "Disabled" entry. The dialog can close through
 * persistence only once every row has a code or description, after which Show turns the rows into
 * MessageTemplateTypeSelection results.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Forms;
using NORDABEX.Shared.Models;
using NORDABEX.UMS.Client.Common.ViewModels.MessagetTemplates;
using NORDABEX.UMS.Client.Common.Windows.MessageTemplates;
using NORDABEX.UMS.Client.Controllers;
using NORDABEX.UMS.Client.Services;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.AMS;
using NORDABEX.UMS.Client.ViewModels.Common;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.Views;
using NORDABEX.UMS.SDK.Common.ExternalInterfaces.AMS;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Shared.Models.AMS;
using NORDABEX.UMS.Shared.Models.Notifications;

namespace NORDABEX.UMS.Client.Common.Controllers.MessageTemplates
{
    public class MessageTemplateSelectionController : UmsPersistController<MessageTemplateSelectionViewModel>
    {
        #region Fields
        private int _propertyID;
        private int _companyID;
        private readonly IUmsMessageService _uMsgSvc;

        #endregion Fields

        #region Properties

        public CommunicationActivity Activity { get; set; }

        public bool IsCompany
        {
            // Company mode needs a positive company ID and a zero property ID; companyID 5 with
            // propertyID 0 gives true, but companyID 5 with propertyID 3 gives false, so a
            // property ID selects property mode.
            get { return _companyID > 0 && _propertyID == 0; }
        }

        private bool SelectionsComplete
        {
            // False while any row has both an empty Code and an empty Description, which is the
            // state Initialize gives to blanked "ask each time" rows, so the user must choose for
            // those rows before closing.
            get { return !ViewModel.CommunicationPreferenceMessageTemplates.Where(cmt => string.IsNullOrEmpty(cmt.MessageTemplate.Code) && string.IsNullOrEmpty(cmt.MessageTemplate.Description)).Any(); }
        }

        #endregion Properties

        #region Constructor

        public MessageTemplateSelectionController(IUmsView uView, 
            IUmsMessageService uMsgSvc, IUmsErrorService uErrSvc, int propertyID, int companyID, CommunicationActivity activity)
            : base(uView, uMsgSvc, uErrSvc)
        {
            _propertyID = propertyID;
            _companyID = companyID;
            _uMsgSvc = uMsgSvc;
            Activity = activity;
        }

        #endregion Constructor

        #region Overrides

        /* Called when the form/view is shown
         * Put all data retrieval methods here */
        public override bool Initialize()
        {
            return TryExecute(() =>
            {
                var messageTemplates = new ModelCollection<MessageTemplate>();
                // Templates are always fetched by company ID, including in property mode.
                messageTemplates.AddRange(RemoteObjects.Invoke<IAMSService, UMS.Shared.Models.ModelCollection<MessageTemplate>>(ams => ams.GetMessageTemplateModels(_companyID)));

                var commPreferenceMessageTemplates = new ModelCollection<CommunicationPreferenceMessageTemplate>();
                // Company mode queries with property ID 0; property mode queries with company ID
                // 0.
                if (IsCompany)
                {
                    commPreferenceMessageTemplates.AddRange(RemoteObjects.Invoke<IAMSService, UMS.Shared.Models.ModelCollection<CommunicationPreferenceMessageTemplate>>
                        (ams => ams.GetCommunicationPreferenceMessageTemplateModels(_companyID, 0)));
                }
                else
                {
                    commPreferenceMessageTemplates.AddRange(RemoteObjects.Invoke<IAMSService, UMS.Shared.Models.ModelCollection<CommunicationPreferenceMessageTemplate>>
                        (ams => ams.GetCommunicationPreferenceMessageTemplateModels(0, _propertyID)));
                }

                // Voice and SMS rows follow the current licences; rows of other types keep the
                // IsEnabled value they were loaded with.
                commPreferenceMessageTemplates.Where(mt => mt.Type.CommunicationTypeID == (int)CommunicationType.VoiceMessage).Do(mt => mt.IsEnabled = IsIvrLicensed);
                commPreferenceMessageTemplates.Where(mt => mt.Type.CommunicationTypeID == (int)CommunicationType.SMS).Do(mt => mt.IsEnabled = IsSmsLicensed);
                // Deferred query over the loaded rows; it is enumerated both by the blanking step
                // below and when the view model rows are built.
                var cmtList = commPreferenceMessageTemplates.Where(x => x.Activity.CommunicationActivityID == (int)this.Activity);
                // An "ask each time" row that has a saved template gets an empty code and
                // description and ID -1. Using -1 rather than 0 keeps it out of the "Disabled"
                // preselection in AddDisabledTemplateSelection, so the user must pick one.
                cmtList.Where(mt => mt.AskEachTime && mt.MessageTemplate.MessageTemplateID != 0).Do(mt =>
                {
                    mt.MessageTemplate.Code = "";
                    mt.MessageTemplate.Description = "";
                    mt.MessageTemplate.MessageTemplateID = -1;
                });

                // Rows are built only on the first call; a later Initialize keeps the existing
                // rows and only rebuilds their template lists.
                if (ViewModel == null)
                {
                    ViewModel =
                        new MessageTemplateSelectionViewModel(
                                new CommunicationPreferenceMessageTemplateViewModelCollection(cmtList.Select(mt => StatefulViewModelBase<CommunicationPreferenceMessageTemplate, CommunicationPreferenceMessageTemplateViewModel>.FromModel(mt, true))));
                }

                // Order matters: the filter needs MessageTemplates set, and the "Disabled" entry
                // is appended after filtering.
                ViewModel.MessageTemplates = new MessageTemplateViewModelCollection(messageTemplates.Select(mt => StatefulViewModelBase<MessageTemplate, MessageTemplateViewModel>.FromModel(mt, true)));
                FilterMessageTemplateSelection();
                AddDisabledTemplateSelection();

                ValidationEnabled = false;
                View.DataContext = this;
                // Clearing changes last means the setup work above does not count as a user edit.
                ResetHasChanges();
                return true;
            });
        }

        protected override bool CanPersistAndUnload()
        {
            // Adds the rule that every row has a selection to the base checks.
            return base.CanPersistAndUnload() && SelectionsComplete;
        }

        /* Called after successfully validating the form/view
         * Put all data persistence methods here */
        protected override bool PersistCore()
        {
            // Nothing is saved here; Show reads the selections from the view model after the
            // dialog closes.
            return TryExecute(() => true);
        }

        protected override bool OnUnloadCore(bool? result)
        {
            ResetHasChanges();
            return base.OnUnloadCore(result);
        }

        protected override bool RefreshCore()
        {
            return true;
        }
        
        private bool IsIvrLicensed
        {
            get { return LicensingManager.Instance.IsAMSInterfaceLicensed; }
        }

        private bool IsSmsLicensed
        {
            get { return LicensingManager.Instance.IsMobileMessagingServiceLicensed; }
        }

        private void FilterMessageTemplateSelection()
        {
            // Email rows get only email templates and other rows only non-email templates; a
            // template with ID 0 is offered to every row.
            ViewModel.CommunicationPreferenceMessageTemplates.Do(messageTemplateVm => 
                messageTemplateVm.MessageTemplates = new MessageTemplateViewModelCollection(
                        ViewModel.MessageTemplates.Where<MessageTemplateViewModel>(mt => mt.IsEmail == (messageTemplateVm.Type.CommunicationTypeID == (int)CommunicationType.Email)
                            || mt.MessageTemplateID == 0)));
        }

        private void AddDisabledTemplateSelection()
        {
            ViewModel.CommunicationPreferenceMessageTemplates.Do(messageTemplateVm =>
            {
                // Each row gets a "Disabled" entry with ID int.MaxValue; if the row has no list
                // yet, a list holding only that entry is created.
                if (messageTemplateVm.MessageTemplates != null)
                    messageTemplateVm.MessageTemplates.Add(new MessageTemplateViewModel()
                    {
                        MessageTemplateID = int.MaxValue,
                        Code = "Disabled",
                        Description = "No Communication",
                        IsEmail = messageTemplateVm.Type.CommunicationTypeID == (int)CommunicationType.Email,
                    });
                else
                    messageTemplateVm.MessageTemplates = new MessageTemplateViewModelCollection(new ModelCollection<MessageTemplateViewModel>
                    {
                        new MessageTemplateViewModel()
                        {
                            MessageTemplateID = int.MaxValue,
                            Code = "Disabled",
                            Description = "No Communication",
                            IsEmail = messageTemplateVm.Type.CommunicationTypeID == (int)CommunicationType.Email,
                        }
                    });
            });

            // Preselects "Disabled" for "ask each time" rows with ID 0 and no code or description.
            // Rows blanked in Initialize carry ID -1, so they stay empty.
            ViewModel.CommunicationPreferenceMessageTemplates.Where(mt => mt.AskEachTime && mt.MessageTemplate.MessageTemplateID == 0 &&
                                                                          string.IsNullOrEmpty(mt.MessageTemplate.Code) && string.IsNullOrEmpty(mt.MessageTemplate.Description)).Do(smt =>
            {
                // Matched by the exact Code text set just above.
                smt.MessageTemplate = smt.MessageTemplates.Where(mts => string.Equals(mts.Code, "Disabled")).FirstOrDefault();
            });
        }
        #endregion Overrides

        #region Methods

        /// <summary>
        /// Returns null if initialization fails or the dialog does not return true; otherwise one
        /// selection per row.
        /// </summary>
        public static IEnumerable<MessageTemplateTypeSelection> Show(IWin32Window owner, int propertyID, int companyID, CommunicationActivity activity)
        {
            var view = new MessageTemplateSelectionWindow();

            var controller = new MessageTemplateSelectionController(view.View, new UmsMessageService(view), new UmsErrorService(), propertyID, companyID, activity);
            view.DataContext = controller;

            view.Title = controller.IsCompany ? ResourceHolder.GetString(ResourceKeys.SetupCompanyCommunicationPrefMessageTemplate)
                : ResourceHolder.GetString(ResourceKeys.SetupCommunityCommunicationPrefMessageTemplate);
            view.OwnerForm = owner;
            // Initialize loads data and builds the view model, so it must run before the dialog is
            // shown.
            if (!controller.Initialize()) return null;

            bool? result = view.ShowDialog();
            if (!result.Value) return null;

            var selectedTemplatesAndTypes = new List<MessageTemplateTypeSelection>();
            foreach (CommunicationPreferenceMessageTemplateViewModel item in controller.ViewModel.Collection)
            {
                // The "Disabled" ID is mapped back to 0 in place on the view model item; ID
                // int.MaxValue becomes 0, while ID 12 stays 12.
                item.MessageTemplate.MessageTemplateID = item.MessageTemplate.MessageTemplateID == int.MaxValue ? 0 : item.MessageTemplate.MessageTemplateID;
                selectedTemplatesAndTypes.Add(new MessageTemplateTypeSelection()
                {
                    MessageTemplate = item.MessageTemplate.ToModel(),
                    Type = (CommunicationType)item.Type.CommunicationTypeID
                });
            }

            return selectedTemplatesAndTypes;
        }
        #endregion Methods
    }
}
