/*
 * Runs the add/edit dialog for one scheduled file-exchange task. A static entry point builds the
 * window and controller, calls Initialize, and then shows the dialog modally. Initialize either
 * loads the stored record or starts a blank one for the current company, and it seeds the view
 * model with the stored config. On save, the nested task settings are re-serialized, validated,
 * and merged with the schedule fields into one config XML document. That document is sent to the
 * service together with the row version captured at load.
 */
using System;
using System.Runtime.DesignerServices;
using System.Windows.Forms;
using System.Xml.Linq;
using NORDABEX.UMS.Client.Services;
using NORDABEX.UMS.Client.Utils;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.Client.ViewModels.FileExchange;
using NORDABEX.UMS.Client.Views.FileExchange;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Shared.Models;
using Nordabex.Ums.Wcf.Infrastructure.Shared;
using Environment = System.Environment;

namespace NORDABEX.UMS.Client.Controllers.FileExchange
{
    public class EditScheduledTaskController : UmsPersistController<EditScheduledTaskViewModel>
    {
        /// <summary>
        /// Row version captured in Initialize and sent back unchanged with the save; a new task
        /// gets an empty array rather than null.
        /// </summary>
        private byte[] rowVersion;
        public int FileExchangeID { get; set; }

        public EditScheduledTaskController(FWK.UI.Views.IUmsView uView, IUmsMessageService uMsgSvc, IUmsErrorService uErrSvc, int fileExchangeId) : base(uView, uMsgSvc, uErrSvc)
        {
            this.FileExchangeID = fileExchangeId;
        }

        public override bool Initialize()
        {
            return TryExecute(() =>
            {
                Shared.Models.FileExchange fileExchangeModel;

                // An ID of 0, which AddNewScheduledTask passes, starts a new record instead of
                // loading one.
                if (FileExchangeID > 0)
                {
                    fileExchangeModel = WcfFactoryController.Invoke<ICommonUtils, Shared.Models.FileExchange>(c => c.GetFileExchange(FileExchangeID));
                    rowVersion = fileExchangeModel.RowVersion;
                }
                else
                {
                    fileExchangeModel = new Shared.Models.FileExchange();
                    fileExchangeModel.CompanyID = AccessManager.CompanyID;
                    rowVersion = new Byte[0];
                }

                ViewModel = new EditScheduledTaskViewModel(fileExchangeModel);
                // Seeds SerializedData with the stored config, so it holds the loaded value until
                // the nested view model re-serializes it at save time.
                ViewModel.SerializedData = fileExchangeModel.FileExchangeConfig;
                View.DataContext = this;
                // Validation is turned off and the change flag is cleared, so loading the record
                // does not count as an edit.
                ValidationEnabled = false;
                ResetHasChanges();
                return true;
            });
        }

        protected override bool OnPersistAndUnloadCore()
        {
            // This must run before the base persist so PersistCore sees the current nested
            // settings. If there is no nested view model, SerializedData becomes null and
            // PersistCore rejects it.
            ViewModel.SerializedData = ViewModel.ScheduledTaskViewModel?.Serialize();
            return base.OnPersistAndUnloadCore();
        }

        protected override bool CanPersist()
        {
            // Edits inside the nested task view model also enable saving, even when the base
            // reports no changes; a missing nested view model contributes false.
            return base.CanPersist() || (ViewModel.ScheduledTaskViewModel?.HasChanges ?? false);
        }

        protected override bool PersistCore()
        {
            try
            {
                // All three checks must pass: the outer view model is valid, the nested view model
                // exists and is valid, and the serialized data is not empty.
                if (!ViewModel.IsValid ||
                    !(ViewModel.ScheduledTaskViewModel?.IsValid ?? false) ||
                    string.IsNullOrEmpty(ViewModel.SerializedData))
                {
                    MessageService.ShowError(Globalization.GetMessage(ClientExceptionName.Config_Is_Invalid),
                        "Scheduled Task");
                    return false;
                }
                var xmldoc = GenerateXML();
                var fileExchangeModel = new Shared.Models.FileExchange
                {
                    CompanyID = AccessManager.CompanyID,
                    FileExchangeID = this.FileExchangeID,
                    FileExchangeName = ViewModel.FileExchangeName,
                    Type = new FileExchangeType()
                        {FileExchangeTypeID = ViewModel.SelectedFileExchangeType.FileExchangeTypeID},
                    FileExchangeConfig = xmldoc.ToString(),
                    RowVersion = rowVersion
                };
                WcfFactoryController.Invoke<ICommonUtils>(c =>
                {
                    c.SaveFileExchange(fileExchangeModel, AccessManager.UserIDNo);
                });
            }
            catch (Exception e)
            {
                MessageService.ShowError(e.Message, "Schedule Task");
                return false;
            }

            return true;
        }

        protected override bool RefreshCore()
        {
            return true;
        }

        public static bool AddNewScheduledTask(IWin32Window owner)
        {
            return ShowScheduledTask(owner, 0);
        }

        public static bool EditScheduledTask(IWin32Window owner,int fileExchangeId)
        {
            return ShowScheduledTask(owner, fileExchangeId);
        }

        private static bool ShowScheduledTask(IWin32Window owner, int fileExchangeId)
        {
            EditScheduledTaskWindow win = new EditScheduledTaskWindow();
            EditScheduledTaskController uCtrl = new EditScheduledTaskController(win.View, new UmsMessageService(win), new UmsErrorService(),
                fileExchangeId);

            win.OwnerForm = owner;

            uCtrl.Initialize();
            // ShowDialog returns a nullable bool, so both false and null count as not saved.
            return win.ShowDialog() == true;
        }

        private XDocument GenerateXML()
        {
            // Schedule fields are written first, then the type-specific data. For example, with
            // serialized data <x><a/><b/></x>, a type with a serialized model adds <x> as one
            // child of config; otherwise only <a/> and <b/> go directly under config.
            var xmlDoc = new XDocument(
                new XElement("config",
                    new XElement("Frequency", ViewModel.Frequency),
                    new XElement("ScheduledTime", ViewModel.ScheduledTime),
                    new XElement("ScheduledDayOfTheWeek", ViewModel.ScheduledDayOfTheWeek.Value),
                    new XElement("ScheduledDay", ViewModel.ScheduledDay)));
            if (ViewModel.SelectedFileExchangeType.HasSerializedModel)
            {
                xmlDoc.Root.Add(XElement.Parse(ViewModel.SerializedData));
            }
            else
            {
                var elements = XElement.Parse(ViewModel.SerializedData).Elements();
                xmlDoc.Root.Add(elements);
            }
            return xmlDoc;
        }

        public static bool IsAvailableExchangeType(FileExchangeType fileExchangeType)
        {
            // Every type except ID 9 is available. Type 9 also needs delete rights on the
            // accounting-software activity and an accounting interface that is licensed and not
            // expired; && binds tighter than ||, so those three conditions are grouped together.
            return fileExchangeType.FileExchangeTypeID != 9 ||
                   AccessHelper.CanDelete(UMSActivity.UtilitiesAccessFeesAccountingSoftware) &&
                   NORDABEX.UMS.Client.Common.NORDABEXInit.AccountingInterface.IsLicensed &&
                   !NORDABEX.UMS.Client.Common.NORDABEXInit.AccountingInterface.IsExpired;
        }
    }
}
