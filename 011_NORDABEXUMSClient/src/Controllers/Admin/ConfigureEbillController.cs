/*
 * Loads and saves a company's e-bill settings: the e-bill type, an optional password type and the
 * bill email template. Initialize fetches the template, the company row and the type lists from
 * remote services, fills the view model, builds the body merge-field menu and only then attaches
 * view-model handlers. Changing the selected type rebuilds the merge-field menu, and a validation
 * request re-checks the message against the fetched valid fields. PersistCore sends the type
 * choice with the stored version bytes and the template, then reruns Initialize to reload. The
 * nested helper builds the hosting form, wires the controller to it and hands it to the MDI
 * parent.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using NORDABEX.UMS.Client.Forms.Company;
using NORDABEX.UMS.Client.Services;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Common;
using NORDABEX.UMS.Client.Views.Admin;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.Controllers;
using NORDABEX.UMS.FWK.UI.Views;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.AMS;
using NORDABEX.UMS.Shared.Models.EmailTemplates;
using Nordabex.Ums.Wcf.Infrastructure.Shared;
using NORDABEX.UMS.SDK.Client.ExternalInterfaces.AMS;

namespace NORDABEX.UMS.Client.Controllers.Admin
{
    internal class ConfigureEbillController : UmsPersistController<EmailTemplateVM>
    {
        /// <summary>
        /// Merge fields permitted for bill emails, fetched in Initialize; both the body menu and
        /// the save check filter against it, and a null value yields an empty menu.
        /// </summary>
        private ModelCollection<MessageTemplateMergeField> validMergeFields;
        private ObservableCollection<ContextMenuViewModel> bodyMergeFields;
        /// <summary>
        /// Version bytes read from the company row at load and passed back unchanged when the
        /// e-bill option is saved; the Initialize call at the end of PersistCore fetches them
        /// again.
        /// </summary>
        private byte[] companyVersionNo;

        public string CustomName => ResourceHolder.GetString("mnuConfigureEbill");

        public ObservableCollection<ContextMenuViewModel> BodyMergeFields
        {
            get => bodyMergeFields;
            set
            {
                // Raises the change only when a different collection instance is assigned, so
                // bindings refresh when SetMergeFields assigns a new collection.
                if (bodyMergeFields != value)
                {
                    bodyMergeFields = value;
                    OnPropertyChanged(() => BodyMergeFields);
                }
            }
        }

        public ConfigureEbillController(IUmsView view, IUmsMessageService messageService, IUmsErrorService errorService) : base(
            view,
            messageService,
            errorService)
        {
        }
        public static void Show()
            => AccessManager.CUSIMDI.ShowFormEx(ConfigureEbillHostHelper.Instance, UMSActivity.CONFIGURE_EBILL);

        public override bool Initialize() =>
            TryExecute(() =>
            {
                EmailTemplate emailTemplate = RemoteObjects.Invoke<ICommonUtils, EmailTemplate>(c => c.FetchCompanyEbillEmailTemplate(AccessManager.CompanyID));
                ViewModel = EmailTemplateVM.FromModel(emailTemplate, true);

                var dataSet = RemoteObjects.Invoke<ICompany, DataSet>(c => c.FetchCompany(AccessManager.CompanyID));
                // Version_No is read from the first row of the first table, and the cast assumes
                // the column holds a byte array.
                companyVersionNo = (byte[])dataSet.Tables[0].Rows[0]["Version_No"];
                // The Company table is renamed and then read back under the new name to get the
                // details row holding the e-bill columns.
                dataSet.Tables["Company"].TableName = "CompanyDetails";
                var details = dataSet.Tables["CompanyDetails"].Rows[0];

                var ebillTypes = RemoteObjects.Invoke<ICompanyUtils, DataTable>(c => c.ListEBillTypes());
                foreach (DataRow row in ebillTypes.Rows)
                {
                    ViewModel.EbillTypes.Add(new EbillTypeVM
                    {
                        ID = (int)row["EBillTypeID"],
                        Type = (string)row["EBillType"],
                    });
                }

                var ebillPasswordTypes = RemoteObjects.Invoke<ICompanyUtils, DataTable>(cu => cu.ListEBillPasswordTypes());
                foreach (DataRow row in ebillPasswordTypes.Rows)
                {
                    ViewModel.EbillPasswordTypes.Add(new EbillPasswordTypeVM
                    {
                        ID = (int)row["EBillPasswordTypeID"],
                        Format = (string)row["EBillPasswordType"],
                    });
                }

                // First throws when no listed type matches the company's EBillTypeID, so the
                // company row must reference one of the listed types.
                ViewModel.SelectedEbillType = ViewModel.EbillTypes.First(x => x.ID == (int)details["EBillTypeID"]);

                // A password type is selected only for the type with ID 2; for any other type
                // SelectedEbillPasswordType is left as the view model has it.
                if (ViewModel.SelectedEbillType.ID == 2)
                {
                    // The as cast turns a DBNull column into null, so a company without a stored
                    // password type leaves the selection unset.
                    int? passwordTypeID = details["EBillPasswordTypeID"] as int?;
                    if (passwordTypeID != null)
                    {
                        ViewModel.SelectedEbillPasswordType = ViewModel.EbillPasswordTypes.First(x => x.ID == passwordTypeID);
                    }

                }

                validMergeFields = WcfFactoryController.Invoke<ICommonUtils, ModelCollection<MessageTemplateMergeField>>(c => c.ListMessageTemplateMergeFieldsForCommActivity((int)NORDABEX.UMS.Shared.Models.Notifications.CommunicationActivity.BillEmail));
                // Built after SelectedEbillType is set, because the filter in SetMergeFields
                // depends on the selected type ID.
                SetMergeFields();

                // Clears change tracking so the values loaded above don't count as user edits.
                ViewModel.ResetHasChanges();

                // Handlers are attached last so setting the selection during loading doesn't
                // trigger a second menu rebuild.
                ViewModel.PropertyChanged += ViewModel_PropertyChanged;
                ViewModel.RequiresMergeFieldValidation += ViewModel_RequiresMergeFieldValidationEventHandler;

                return true;
            });

        protected override bool PersistCore() =>
            TryExecute(() =>
            {
                // The password type ID is sent only for type 2, and may still be null when none is
                // chosen; other types send null.
                if (ViewModel.SelectedEbillType.ID == 2)
                {
                    RemoteObjects.Invoke<ICompanyUtils>(cu => cu.PersistCompanyEbillOption(AccessManager.CompanyID, ViewModel.SelectedEbillType.ID, ViewModel.SelectedEbillPasswordType?.ID, AccessManager.UserIDNo, companyVersionNo));
                }
                else
                {
                    RemoteObjects.Invoke<ICompanyUtils>(cu => cu.PersistCompanyEbillOption(AccessManager.CompanyID, ViewModel.SelectedEbillType.ID, null, AccessManager.UserIDNo, companyVersionNo));
                }
                // The template is saved after the e-bill option, in a separate remote call.
                RemoteObjects.Invoke<ICommonUtils, EmailTemplate>(c => c.UpdateCompanyEbillEmailTemplate(ViewModel.ToModel(), AccessManager.UserIDNo, AccessManager.CompanyID));

                // Reloads everything, including companyVersionNo, so the next save uses the
                // version bytes fetched after this one.
                Initialize();

                return true;
            });

        protected override bool RefreshCore() => true;

        private void ViewModel_RequiresMergeFieldValidationEventHandler(object sender, EventArgs e)
        {
            // Sets the flag to the negation of the helper result; a null ViewModel passes a null
            // message to the helper.
            ViewModel.HasInvalidMergeFields = 
                !MergeFieldHelper.OnlyValidMergeFieldsUsed(
                    message: ViewModel?.Message,
                    validMergeFields: validMergeFields);
        }

        /// <summary>
        /// Saving needs either tracked changes or message edits in the view, a subject that is
        /// empty or at most 78 characters, and only valid merge fields in the message; for example
        /// a 79-character subject blocks the save even when every field is valid.
        /// </summary>
        protected override bool CanPersist() =>
            (base.CanPersist() || (((View as ConfigureEbillView)?.MessageHasChanges) ?? false))
            && (string.IsNullOrEmpty(ViewModel?.Subject) || ViewModel.Subject.Length <= 78)
            && MergeFieldHelper.OnlyValidMergeFieldsUsed(
                message: ViewModel?.Message,
                validMergeFields: validMergeFields);

        private void SetMergeFields()
        {
            // Keeps each field unless it is the PasswordFormat column while the selected type ID
            // is not 2, and drops alias fields; with type 1 selected a PasswordFormat field is
            // hidden, with type 2 it is shown. A null field list makes the whole chain null,
            // giving an empty menu.
            var mergeFields = validMergeFields
                ?.Where(m => (ViewModel?.SelectedEbillType?.ID == 2 || m?.ColumnName != "PasswordFormat")
                             && !MergeFieldHelper.MergeFieldIsAlias(m))
                .Select(m => new ContextMenuViewModel
                {
                    DisplayName = m.FieldName,
                    Tag = m.ColumnName,
                })
                ?? Enumerable.Empty<ContextMenuViewModel>();

            this.BodyMergeFields = mergeFields.ToObservableCollection();
        }
        private void ViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only a change of the selected type affects the menu filter, so other property
            // changes are ignored.
            if(e.PropertyName == nameof(EmailTemplateVM.SelectedEbillType))
            {
                SetMergeFields();
            }
        }

        private class ConfigureEbillHostHelper : IFormInstanceController<ConfigureEbillHost>
        {
            private static ConfigureEbillHostHelper _instance;
            /// <summary>
            /// Created on first access and reused by every later Show call.
            /// </summary>
            public static ConfigureEbillHostHelper Instance => _instance == null ? _instance = new ConfigureEbillHostHelper() : _instance;

            public string CustomName => ResourceHolder.GetString("mnuConfigureEbill");

            public ConfigureEbillHost CreateInstance()
            {
                var form = new ConfigureEbillHost();
                // The element host's child serves as the view, and the message and error services
                // are bound to the form.
                var controller = new ConfigureEbillController(
                        view: form.ElementHost.Child as IUmsView,
                        messageService: new UmsMessageService(form),
                        errorService: new UmsErrorService(form));

                // Closing is cancelled whenever the controller's unload command reports it can't
                // run, which keeps the form open.
                form.FormClosing += (sender, e) =>
                {
                    if (!controller.UnloadCommand.CanExecute(null))
                    {
                        e.Cancel = true;
                    }
                };

                (form.ElementHost.Child as IUmsView).DataContext = controller;
                (form.ElementHost.Child as IUmsView).Presenter = form;
                // DataContext and Presenter are set before Initialize; on failure the form is
                // disposed and null is returned instead of a form.
                if (controller.Initialize())
                {
                    return form;
                }

                form.Dispose();
                return null;
            }
        }
    }
}
