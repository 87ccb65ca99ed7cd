/*
 * Holds the settings of the scheduled GL transaction detail export task and turns them to and from
 * XML. Most bound properties read and write one GLExportScheduledTaskParameters object, mostly its
 * AccountingExportParameter part, so Serialize saves what the screen shows. SetDefaults must run
 * before the screen is used. It loads users, communities, accounting packages and file formats
 * over WCF, builds the two commands and picks default values. The commands open a community picker
 * and a save-file dialog, and their results are stored in the same parameters object, which
 * Deserialize later replaces whole with the saved one.
 */
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.ViewModels.Attributes;
using DataAnnotations = NORDABEX.UMS.Client.ViewModels.Attributes.DataAnnotations;
using NORDABEX.UMS.Client.ViewModels.Common;
using NORDABEX.UMS.Client.ViewModels.Interfaces;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using static NORDABEX.UMS.FWK.UI.ControlEnumerations;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.SDK.Common.Utils;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Accounting;
using Nordabex.Ums.Wcf.Infrastructure.Shared;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Input;
using System.Xml.Linq;
using FileDialog = System.Windows.Forms.FileDialog;
using SaveFileDialog = System.Windows.Forms.SaveFileDialog;

namespace NORDABEX.UMS.Client.ViewModels.FileExchange.ScheduledTaskTypes
{
    public class ExportGLTransactionDetailTaskConfigVM : ScheduledTaskViewModelBase
    {
        public override int FileExchangeTypeId => 9;

        private List<UserViewModel> _users;
        /// <summary>
        /// The one store for the saved settings; SelectedUser, SelectedPackage and the other
        /// properties only wrap its fields.
        /// </summary>
        private GLExportScheduledTaskParameters glExportScheduledTaskParameters;
        /// <summary>
        /// Null until SetDefaults builds it, so SelectCommunities returns null before then.
        /// </summary>
        private DelegateCommand _SelectCommunities;
        private DelegateCommand _BrowseCommand;
        /// <summary>
        /// The full community list, keyed on PropertyID in SetDefaults, offered to the picker in
        /// DoSelectCommunities.
        /// </summary>
        private DataTable _dtCommunity = new DataTable();

        /// <summary>
        /// Holds the accounting packages that remain after SetDefaults removes the excluded ones.
        /// </summary>
        public DataTable DtPackages { get; set; } = new DataTable();

        /// <summary>
        /// Holds the file formats; each row's Value column becomes SelectedFileFormatValue.
        /// </summary>
        public DataTable DtFileFormats { get; set; } = new DataTable();

        public ExportGLTransactionDetailTaskConfigVM()
        {
            glExportScheduledTaskParameters = new GLExportScheduledTaskParameters();
        }

        public void SetDefaults()
        {
            // Uses NORDABEXInit.CompanyID here, where the close-batches task uses AccessManager.
            glExportScheduledTaskParameters.AccountingExportParameter.CompanyID = NORDABEXInit.CompanyID;

            Users = WcfFactoryController.Invoke<IAdministration, ModelCollection<User>>(a => a.ListActiveUmsUsers()).Select(u => new UserViewModel(u)).ToList();
            SelectedUser = Users?.FirstOrDefault();

            _dtCommunity = WcfFactoryController.Invoke<ICodeLibrary, DataTable>(cl => cl.ListAllCommunities(NORDABEXInit.CompanyID, NORDABEXInit.UserIDNo));
            // Setting the key on PropertyID lets rows be found by that column.
            _dtCommunity.PrimaryKey = new DataColumn[] { _dtCommunity.Columns["PropertyID"] };

            // Clone copies the columns and key but no rows, so the selection starts empty yet
            // matches the full list's shape.
            glExportScheduledTaskParameters.SelectedCommunity = _dtCommunity.Clone();

            _SelectCommunities = new DelegateCommand(DoSelectCommunities);

            _BrowseCommand = new DelegateCommand(Browse);

            DtPackages = WcfFactoryController.Invoke<IExternalInterfaceUtils, DataTable>(eif => eif.ListAccountingPackages(NORDABEXInit.CompanyID));
            // These four packages are removed from the choices for this task.
            foreach (DataRow dr in DtPackages.Select("AccountingPkg IN ('QuickBooks', 'QuickBooksOnline', 'CYMA_Direct', 'MIP')"))
            {
                dr.Delete();
            }
            // AcceptChanges takes the deleted rows out of Rows; otherwise they would stay as
            // Deleted rows, and reading their values would throw.
            DtPackages.AcceptChanges();

            // The first package left after filtering is the default, and its name must parse as a
            // GLInterfaceType in the SelectedPackage setter.
            SelectedPackage = DtPackages.Rows[0]?["AccountingPkg"].ToString();

            DtFileFormats = WcfFactoryController.Invoke<IExternalInterfaceUtils, DataTable>(eif => eif.ListAccountingFileFormats());

            SelectedFileFormatValue = DtFileFormats.Rows[0]?["Value"].ToString();

            // The default option writes the same Option field that AccountingExportOption exposes.
            SelectedAccountingExportOption = AccountingExportOption.CYMAActiveUserList;
        }


        public List<UserViewModel> Users
        {
            get { return _users; }
            set
            {
                if (_users != value)
                {
                    OnPropertyChanging(() => Users);
                    _users = value;
                    OnPropertyChanged(() => Users);
                }
            }
        }
        /// <summary>
        /// Stored as a plain int; no range or sign is checked here.
        /// </summary>
        public int FromDateOffset
        {
            get => glExportScheduledTaskParameters.FromDateOffset;
            set
            {
                if (glExportScheduledTaskParameters.FromDateOffset != value)
                {
                    OnPropertyChanging(() => FromDateOffset);
                    glExportScheduledTaskParameters.FromDateOffset = value;
                    OnPropertyChanged(() => FromDateOffset);
                }
            }
        }

        public int EndDateOffset
        {
            get => glExportScheduledTaskParameters.EndDateOffset;
            set
            {
                if (glExportScheduledTaskParameters.EndDateOffset != value)
                {
                    OnPropertyChanging(() => EndDateOffset);
                    glExportScheduledTaskParameters.EndDateOffset = value;
                    OnPropertyChanged(() => EndDateOffset);
                }
            }
        }

        public string EmailAddresses
        {
            get => glExportScheduledTaskParameters.EmailAddresses;
            set
            {
                if (glExportScheduledTaskParameters.EmailAddresses != value)
                {
                    OnPropertyChanging(() => EmailAddresses);
                    glExportScheduledTaskParameters.EmailAddresses = value;
                    OnPropertyChanged(() => EmailAddresses);
                }
            }
        }

        public bool IsCreatingTimestamp
        {
            get => glExportScheduledTaskParameters.IsCreatingTimeStamp;
            set
            {
                if (glExportScheduledTaskParameters.IsCreatingTimeStamp != value)
                {
                    OnPropertyChanging(() => IsCreatingTimestamp);
                    glExportScheduledTaskParameters.IsCreatingTimeStamp = value;
                    OnPropertyChanged(() => IsCreatingTimestamp);
                }
            }
        }

        /// <summary>
        /// The value is the name of a GLInterfaceType member, and the getter returns that enum
        /// name.
        /// </summary>
        public string SelectedPackage
        {
            get
            {
                return glExportScheduledTaskParameters.AccountingExportParameter.InterfaceType.ToString();
            }
            set
            {
                OnPropertyChanging("SelectedPackage");
                // Enum.Parse is case-sensitive here and throws for null or for a name that is not
                // a GLInterfaceType member. Change events fire on every set, even when the value
                // is the same.
                glExportScheduledTaskParameters.AccountingExportParameter.InterfaceType = (GLInterfaceType)Enum.Parse(typeof(GLInterfaceType), value);
                OnPropertyChanged("SelectedPackage");
            }
        }

        /// <summary>
        /// The required check uses ClientExceptionName.FilePathValidation, and Browse empties the
        /// path when the dialog is cancelled.
        /// </summary>
        [DataAnnotations.NordabexRequired(ClientExceptionName.FilePathValidation, "FilePath")]
        public string FilePath
        {
            get => glExportScheduledTaskParameters.AccountingExportParameter.ExportFilePath;
            set
            {
                if (glExportScheduledTaskParameters.AccountingExportParameter.ExportFilePath != value)
                {
                    OnPropertyChanging(() => FilePath);
                    glExportScheduledTaskParameters.AccountingExportParameter.ExportFilePath = value;
                    OnPropertyChanged(() => FilePath);
                }
            }
        }
        /// <summary>
        /// This reads and writes the same Option field as AccountingExportOption below, but it
        /// raises events on every set.
        /// </summary>
        public AccountingExportOption SelectedAccountingExportOption
        {
            get => glExportScheduledTaskParameters.AccountingExportParameter.Option;
            set
            {
                OnPropertyChanging("SelectedAccountingExportOption");
                glExportScheduledTaskParameters.AccountingExportParameter.Option = value;
                OnPropertyChanged("SelectedAccountingExportOption");
            }
        }

        /// <summary>
        /// The user is not cached; it is looked up each time from the id stored in the parameters.
        /// </summary>
        public UserViewModel SelectedUser
        {
            get
            {
                // An id above 0 is looked up by UserIDNo and gives null if that user is not in the
                // list. An id of 0 falls back to the first user, even though 0 is what gets saved.
                if (glExportScheduledTaskParameters?.AccountingExportParameter?.UserIdNo > 0)
                {
                    return _users?.FirstOrDefault(user => user.UserIDNo == glExportScheduledTaskParameters.AccountingExportParameter.UserIdNo);
                }

                return _users?.FirstOrDefault();
            }
            set
            {
                // The stored int is compared with the nullable id, so setting null always counts
                // as a change and stores 0. For example, with id 7 stored, choosing user 7 does
                // nothing, while choosing user 9 stores 9.
                if (glExportScheduledTaskParameters.AccountingExportParameter.UserIdNo != value?.UserIDNo)
                {
                    OnPropertyChanging(() => SelectedUser);
                    glExportScheduledTaskParameters.AccountingExportParameter.UserIdNo = value?.UserIDNo ?? 0;
                    OnPropertyChanged(() => SelectedUser);
                }
            }
        }
        /// <summary>
        /// The value comes from the Value column of DtFileFormats, and Browse picks its dialog
        /// filter from it.
        /// </summary>
        public string SelectedFileFormatValue
        {
            get
            {
                return glExportScheduledTaskParameters.AccountingExportParameter.FileFormat;
            }
            set
            {
                if (glExportScheduledTaskParameters.AccountingExportParameter.FileFormat != value)
                {
                    OnPropertyChanging("SelectedFileFormatValue");
                    glExportScheduledTaskParameters.AccountingExportParameter.FileFormat = value;
                    OnPropertyChanged("SelectedFileFormatValue");
                }
            }
        }

        public AccountingExportOption AccountingExportOption
        {
            get { return glExportScheduledTaskParameters.AccountingExportParameter.Option; }
            set
            {
                if (glExportScheduledTaskParameters.AccountingExportParameter.Option != value)
                {
                    OnPropertyChanging(() => AccountingExportOption);
                    glExportScheduledTaskParameters.AccountingExportParameter.Option = value;
                    OnPropertyChanged(() => AccountingExportOption);
                }
            }
        }

        public ICommand SelectCommunities => _SelectCommunities;

        public ICommand BrowseCommand => _BrowseCommand;

        /// <summary>
        /// Passes the full community list and the current selection to the SelectProperties window.
        /// </summary>
        public void DoSelectCommunities()
        {
            SelectProperties SelectProperty = new SelectProperties
            {
                Community = _dtCommunity,
                SelectedCommunity = glExportScheduledTaskParameters.SelectedCommunity
            };
            SelectProperty.ShowDialog();
            // The dialog result is not checked, so whatever SelectedCommunity holds when the
            // window closes is stored.
            glExportScheduledTaskParameters.SelectedCommunity = SelectProperty.SelectedCommunity;
        }

        private void Browse()
        {
            FileDialog fileDialog = new SaveFileDialog()
            {
                Filter = string.Equals(SelectedFileFormatValue, "CD") ? "CSV File|*.csv|All File|*.*" : "Text File | *.txt | All File | *.* ",
                FilterIndex = 1,
                Title = "Choose a text File",
                AddExtension = true
            };

            if (fileDialog.ShowDialog() == DialogResult.OK)
            {
                FilePath = fileDialog.FileName;
            }
            else
            {
                // Cancelling the dialog empties any path chosen earlier, which makes the required
                // FilePath check apply again.
                FilePath = string.Empty;
            }
        }

        /// <summary>
        /// On failure the error is published and null is returned, so the caller must handle a null
        /// result.
        /// </summary>
        public override string Serialize()
        {
            try
            {
                return ObjectSerializer.SerializeToDcsXml(glExportScheduledTaskParameters);
            }
            catch (Exception ex)
            {
                Publisher.Publish(ex);
                return null;
            }
        }

        public void Deserialize(string serializedString)
        {
            try
            {
                // Empty or blank input leaves the defaults from SetDefaults in place.
                if (string.IsNullOrWhiteSpace(serializedString))
                {
                    return;
                }
                var xml = XElement.Parse(serializedString);

                // The parameters sit in a child element of the parsed root, not in the root
                // itself; without that child nothing changes.
                var configString = xml.Element("GLExportScheduledTaskParameters")?.ToString();

                if (!string.IsNullOrWhiteSpace(configString))
                {
                    // The whole object is replaced, including the company id, communities and user
                    // id set in SetDefaults. Since SelectedUser and the other properties read
                    // through this field, they show the saved values from now on.
                    glExportScheduledTaskParameters = ObjectSerializer.DeserializeFromDcsXml<GLExportScheduledTaskParameters>(configString);
                }
            }
            catch (Exception ex)
            {
                // A parse or deserialize error is published, and the earlier parameters stay in
                // place.
                Publisher.Publish(ex);
            }
        }
    }
}
