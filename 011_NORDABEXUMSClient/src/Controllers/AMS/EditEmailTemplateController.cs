/*
 * Loads a message template for editing, or prepares a blank one for creation, and exposes it to an
 * edit dialog as a view model that is saved back through a remote company service. The constructor
 * first asks for the template's communication-preference links. If no link holds the template, it
 * reads the template as a single data row instead, and it falls back to an empty template when
 * neither path produced a view model. Initialize must run after construction: it builds the body
 * merge-field menu from the loaded links, or from the full merge-field list, and then clears the
 * change flag. Show wires window, services and controller in that order before opening the dialog
 * modally.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Forms;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Services;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Client.ViewModels.AMS;
using NORDABEX.UMS.Client.ViewModels.Common;
using NORDABEX.UMS.Client.Views.AMS;
using NORDABEX.UMS.FWK.UI.Views;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.SDK.Client.ExternalInterfaces.AMS;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.AMS;
using Nordabex.Ums.Wcf.Infrastructure.Shared;

namespace NORDABEX.UMS.Client.Controllers.AMS
{
    public class EditEmailTemplateController : UmsPersistController<MessageTemplateViewModel>
    {
        /// <summary>
        /// Initialize assigns this field directly, not through the setter, so that assignment
        /// raises no change notification.
        /// </summary>
        private ObservableCollection<ContextMenuViewModel> bodyMergeFields;
        public ObservableCollection<ContextMenuViewModel> BodyMergeFields
        {
            get { return bodyMergeFields; }
            // Only a different collection instance raises a notification; assigning the same
            // instance again does nothing.
            set { if (bodyMergeFields != value) { bodyMergeFields = value; OnPropertyChanged(() => BodyMergeFields); } }
        }

        public EditEmailTemplateController(
            IUmsView view,
            IUmsMessageService messageService,
            IUmsErrorService errorService,
            int? messageTemplateId)
            : base(view, messageService, errorService)
        {
            // A null id means create mode, so loading is skipped and the blank template below is
            // used.
            if (messageTemplateId.HasValue)
            {
                // If this action ends before assigning ViewModel, the null check below still
                // leaves the controller with a usable blank template.
                TryExecute(
                    () =>
                    {
                        ModelCollection<CommunicationPreferenceMessageTemplate> cpmts =
                            WcfFactoryController.Invoke<ICommonUtils, ModelCollection<CommunicationPreferenceMessageTemplate>>(
                                c =>
                                    c.ListCommunicationPreferenceMessageTemplates(NORDABEXInit.CompanyID,
                                                                                  default(int?),
                                                                                  true, // Include the message template
                                                                                  messageTemplateId.Value)); // Filter for only the desired message template

                        // The null-conditional chain gives null when the service returns null,
                        // returns an empty list, or returns no link for this id.
                        MessageTemplate template = 
                            cpmts?.FirstOrDefault(
                            cpmt => cpmt.MessageTemplate.MessageTemplateID == messageTemplateId.Value)?.MessageTemplate;

                        // An unaffiliated message template is it is only related to a general response code
                        // This means it won't be returned from the is AMSFacade.ListCommunicationPreferenceMessageTemplates call
                        // so if it wasn't returned then attempt to fetch it directly
                        if (template == null)
                        {
                            // Set the ViewModel to a new message template based on the selected MessageTemplateId
                            ViewModel = NonCommAssociatedMessageTemplateToViewModel(
                                (int)messageTemplateId);
                            // Returning here means a directly fetched template carries no
                            // communication-preference links.
                            return;
                        }

                        // Each link's reference back to the template is cleared before the links
                        // are attached to the template, which avoids a
                        // template-to-link-to-template cycle; template was captured above, so
                        // clearing it on its own link does not lose it.
                        template.CommunicationPreferenceMessageTemplates = cpmts.Select(cpmt =>
                        {
                            if (cpmt?.MessageTemplate != null)
                                cpmt.MessageTemplate = null;

                            return cpmt;
                        }).ToModelCollection();
                        
                        // Set the ViewModel to the message template
                        ViewModel = MessageTemplateViewModel.FromModel(template, true);
                    });
            }
            
            // Reached in create mode, and also when loading assigned nothing.
            if (ViewModel == null)
            {
                //Initialize an Empty Message Template for Creation
                ViewModel =
                    new MessageTemplateViewModel
                    {
                        MessageTemplateID = 0,
                        UserAltered = NORDABEXInit.UserIDNo,
                        CompanyID = NORDABEXInit.CompanyID,
                        IsOverrideRetry = false,
                        IsOverrideTime = false
                    };
            }
        }

        public override bool Initialize()
        {
            return TryExecute(() =>
            {
                // For a new or directly fetched template, the links are null.
                IEnumerable<MessageTemplateMergeField> mergeFields = MergeFieldHelper.CollectMessageTemplateMergeFields(ViewModel?.CommunicationPreferenceMessageTemplates);
                // Fall back to every merge field the service knows when the template's links yield
                // none.
                if (mergeFields == null || !mergeFields.Any())
                    mergeFields = WcfFactoryController.Invoke<ICommonUtils, ModelCollection<MessageTemplateMergeField>>(c => c.ListMessageTemplateMergeFields());

                // Alias fields are left out; each menu item shows FieldName and carries ColumnName
                // in Tag, and a null list gives an empty menu.
                var bodyMergeFieldContextMenu = mergeFields?.Where(m => !MergeFieldHelper.MergeFieldIsAlias(m)).Select(m =>
                        new ContextMenuViewModel
                        {
                            DisplayName = m.FieldName,
                            Tag = m.ColumnName
                        }) ?? Enumerable.Empty<ContextMenuViewModel>();
                
                bodyMergeFields = new ObservableCollection<ContextMenuViewModel>(bodyMergeFieldContextMenu);

                // Resetting after setup keeps the loading work from counting as user edits.
                ResetHasChanges();
                return true;
            });
        }

        /// <summary>
        /// Builds the view model field by field from the first row of the fetch result; an empty
        /// table makes Rows[0] throw. UserAltered and CompanyID come from the current session, not
        /// from the row.
        /// </summary>
        private MessageTemplateViewModel NonCommAssociatedMessageTemplateToViewModel(int messageTemplateID)
        {
            // Retrieve a datarow which represents a message template
            var selectedRow = RemoteObjects.Invoke<ICompany, System.Data.DataTable>(
                                        comp => comp.FetchMessageTemplate(messageTemplateID)).Rows[0];

            // Convert the DataRow to a MessageTemplateViewModel
            MessageTemplateViewModel editingMessageTemplate = 
                new MessageTemplateViewModel()
                {
                    MessageTemplateID = selectedRow.GetValue<int>("MessageTemplateID"),
                    Code = selectedRow.GetValue<string>("MessageTemplateCode"),
                    Description = selectedRow.GetValue<string>("MessageTemplateDescription"),
                    Text = selectedRow.GetValue<string>("MessageText"),
                    UserAltered = NORDABEXInit.UserIDNo,
                    IsEmail = selectedRow.GetValue<bool>("IsEmail"),
                    RowVersion = selectedRow.GetValue<byte[]>("Version_No"),
                    CompanyID = NORDABEXInit.CompanyID,
                    IsOverrideRetry = selectedRow.GetValue<bool>("IsOverrideRetry"),
                    DailyStartTime = selectedRow.GetValue<DateTime?>("DailyStartTime"),
                    DailyEndTime = selectedRow.GetValue<DateTime?>("DailyEndTime"),
                    IsOverrideTime = selectedRow.GetValue<bool>("IsOverrideTime"),
                    MaxRetries = selectedRow.GetValue<int?>("MaxRetries"),
                    MinRetryDuration = selectedRow.GetValue<int?>("MinRetryDuration"),
                };

            return editingMessageTemplate;
        }

        /// <summary>
        /// No check blocks a save.
        /// </summary>
        protected override bool CanPersist()
        {
            return true;
        }

        protected override bool PersistCore()
        {
            return TryExecute(() =>
            {
                // The same CreateMessageTemplate call is made for new templates (id 0) and loaded
                // ones.
                MessageTemplate messageTemplate = ViewModel.ToModel();

                WcfFactoryController.Invoke<ICompany>(
                    c =>
                    {
                        c.CreateMessageTemplate(messageTemplate);
                    });
                return true;
            });
        }

        /// <summary>
        /// Refresh reloads nothing.
        /// </summary>
        protected override bool RefreshCore()
        {
            return true;
        }

        /// <summary>
        /// Re-raises view-model changes under the same property name, so bindings to the controller
        /// see them.
        /// </summary>
        protected override void OnViewModelPropertyChanged(string propertyName)
        {
            OnPropertyChanged(propertyName);
        }

        public static bool Show(
            int messageTemplateId,
            IWin32Window owner
            )
        {
            EditEmailTemplateWindow view = new EditEmailTemplateWindow { OwnerForm = owner };

            EditEmailTemplateController controller = new EditEmailTemplateController(
                view.View,
                new UmsMessageService(view.OwnerForm),
                new UmsErrorService(null),
                messageTemplateId
                );

            // DataContext is set before Initialize, so the window is bound before the merge fields
            // are built.
            view.DataContext = controller;
            // When initialization fails, the dialog is never opened.
            if (!controller.Initialize())
                return false;

            // ShowDialog returns a nullable bool, so both null and false count as not confirmed.
            return view.ShowDialog() == true;
        }

        public void ToggleViewModelIsEmail(bool isEmail)
        {
            // Only a template that has not been saved yet (id 0) may switch between email and
            // non-email; for a loaded template or a null ViewModel, the call does nothing.
            if (ViewModel?.MessageTemplateID == 0)
            {
                ViewModel.IsEmail = isEmail;
            }
        }
    }
}
