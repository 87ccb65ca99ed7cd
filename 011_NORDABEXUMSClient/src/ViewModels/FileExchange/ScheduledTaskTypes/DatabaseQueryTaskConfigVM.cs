/*
 * Holds the settings of a scheduled database-query task: a stored procedure with parameter values,
 * output options (column header row, delimiter, Unix line endings), a personal-info decryption
 * flag shown only for SFTP, email addresses, and an embedded file-exchange configuration.
 * Selecting a procedure fetches its parameters over WCF, and changes in those parameters or in the
 * nested configuration are raised as HasChanges. Serialize puts the nested configuration's
 * elements directly beside the task's own elements under one root. FromSerializedData rebuilds an
 * instance from that XML, applies saved parameter values by name onto the freshly fetched
 * parameters, replaces the nested configuration, and swallows any exception, returning what it had
 * filled in up to that point.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Xml.Linq;
using NORDABEX.UMS.Client.ViewModels.Collections;
using NORDABEX.UMS.Client.ViewModels.Common;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.FileTransfers;
using Nordabex.Ums.Wcf.Infrastructure.Shared;

namespace NORDABEX.UMS.Client.ViewModels.FileExchange.ScheduledTaskTypes
{
    public class DatabaseQueryTaskConfigVM : ScheduledTaskViewModelBase
	{
		#region Fields

		private FileExchangeConfigurationVM fileExchangeConfigurationVM;
        private List<SqlStoredProceduresViewModel> _storedProcedures;
        private SqlStoredProceduresViewModel _selectedStoredProcedure;
        private SqlStoredProcedureParamViewModel _selectedParameter;
        private DeepObservableCollection<SqlStoredProcedureParamViewModel> _parameters;
        public bool _printColumns;
        public string _delimiter;
        public bool _useUnixEndOfLine;
        private bool _decryptPersonalInfo;
        private string _emailAddresses;

        #endregion

        #region Properties

	    /// <summary>
	    /// Returns a fixed type id and ignores the settable value kept by the base class.
	    /// </summary>
	    public override int FileExchangeTypeId { get { return 3; } }

        #region xProperties

        public bool PrintColumns
        {
            get => _printColumns;
            set
            {
                if (_printColumns != value)
                {
                    _printColumns = value;
                    OnPropertyChanged(() => PrintColumns);
                }
            }
        }

        public string Delimiter
        {
            get => _delimiter;
            set
            {
                if (_delimiter != value)
                {
                    _delimiter = value;
                    OnPropertyChanged(() => Delimiter);
                }
            }
        }
        public bool UseUnixEndOfLine
        {
            get => _useUnixEndOfLine;
            set
            {
                if (_useUnixEndOfLine != value)
                {
                    _useUnixEndOfLine = value;
                    OnPropertyChanged(() => UseUnixEndOfLine);
                }
            }
        }

        public bool DecryptPersonalInfo
        {
            // Reads as false unless the protocol is SFTP, while the stored flag is kept. For
            // example, set to true with FTP selected, the getter returns false and Serialize
            // writes false. The setter compares against the raw field, not the getter.
            get => _decryptPersonalInfo && VisibleDecryptPersonalInfo;
            set
            {
                if (_decryptPersonalInfo != value)
                {
                    _decryptPersonalInfo = value;
                    OnPropertyChanged(() => DecryptPersonalInfo);
                }
            }
        }

        /// <summary>
        /// Enabled for administrators, or for users who have delete rights on the
        /// PersonalInfoSFTPTasks activity.
        /// </summary>
        public bool EnableDecryptPersonalInfo => AccessManager.IsAdmin || AccessHelper.CanDelete(UMSActivity.PersonalInfoSFTPTasks);


        /// <summary>
        /// Needs FileExchangeConfigurationVM to be set. Its change notification is raised by the
        /// handler when SelectedProtocol changes.
        /// </summary>
        public bool VisibleDecryptPersonalInfo => FileExchangeConfigurationVM.SelectedProtocol == FileProtocol.SFTP;

        /// <summary>
        /// List of available stored procedures from the DataBase
        /// </summary>
        public List<SqlStoredProceduresViewModel> StoredProcedures => _storedProcedures;

        /// <summary>
        /// The selected stored procedures from the DataBase
        /// </summary>
        public SqlStoredProceduresViewModel SelectedStoredProcedure
        {
            get => _selectedStoredProcedure;
            set
            {
                if (_selectedStoredProcedure != value)
                {
                    _selectedStoredProcedure = value;

                    if (value != null)
                    {
                        // Each non-null selection makes a synchronous service call and replaces
                        // Parameters with new entries whose values are empty. Selecting null keeps
                        // the previous Parameters.
                        Parameters = ConvertToCollection(WcfFactoryController.Invoke<ICommonUtils, DataTable>(c => c.GetStoredProcedureParams(value.SqlStoredProcedureID)));
                    }
                    OnPropertyChanged(() => SelectedStoredProcedure);
                }
            }
        }

        /// <summary>
        /// The selected parameter
        /// </summary>
        public SqlStoredProcedureParamViewModel SelectedParameter
        {
            get => _selectedParameter;
            set
            {
                if (_selectedParameter != value)
                {
                    _selectedParameter = value;
                    OnPropertyChanged(() => SelectedParameter);
                }
            }
        }

        public DeepObservableCollection<SqlStoredProcedureParamViewModel> Parameters
        {
            get => _parameters;
            set
            {
                if (_parameters != value)
                {
                    _parameters = value;
                    OnPropertyChanged(() => Parameters);
                    // The handler is attached to the new collection, so adding or removing
                    // parameters or editing any of them raises HasChanges.
                    _parameters.CollectionOrItemChanged += (s, e) => { OnPropertyChanged(() => HasChanges); };
                }
            }
        }

        public FileExchangeConfigurationVM FileExchangeConfigurationVM
		{
			get { return fileExchangeConfigurationVM; }
			set
			{
				if (fileExchangeConfigurationVM != value)
				{
					OnPropertyChanging(() => FileExchangeConfigurationVM);
					fileExchangeConfigurationVM = value;
					OnPropertyChanged(() => FileExchangeConfigurationVM);
				}
			}
		}

        public string EmailAddresses
        {
            get { return _emailAddresses; }
            set
            {
                if (_emailAddresses != value)
                {
                    OnPropertyChanging(() => EmailAddresses);
                    _emailAddresses = value;
                    OnPropertyChanged(() => EmailAddresses);
                }
            }
        }
        #endregion
        #endregion

        #region Constructors
        public DatabaseQueryTaskConfigVM()
		{
			// Assigns the field rather than the property, so no change events fire during
			// construction. The handler is wired here because the setter does not wire it.
			fileExchangeConfigurationVM = new FileExchangeConfigurationVM();
			fileExchangeConfigurationVM.PropertyChanged += FileExchangeConfigurationVM_PropertyChanged;
            GetStoredProcedures();
		}
        #endregion

        #region Methods

        /// <summary>
        /// Loads the procedure list once per instance; StoredProcedures exposes this same list and
        /// has no setter.
        /// </summary>
        private void GetStoredProcedures()
        {
            _storedProcedures = WcfFactoryController.Invoke<ICommonUtils, ModelCollection<SqlStoredProcedure>>(c => c.GetSqlStoredProcedures())
                .Select(sp => new SqlStoredProceduresViewModel(sp)).ToList();

        }

        private DeepObservableCollection<SqlStoredProcedureParamViewModel> ConvertToCollection(DataTable parameterTable)
        {
            var list = new List<SqlStoredProcedureParamViewModel>();
            foreach (DataRow r in parameterTable.Rows)
            {
                // Each row becomes a parameter with its Name, its Type and an empty value.
                // IsNullParam is read only when the table has that column and is false otherwise.
                var param = new SqlStoredProcedureParamViewModel(r["Name"].ToString(),
                    r["Type"].ToString(), string.Empty, parameterTable.Columns["IsNullParam"] != null && (bool)r["IsNullParam"]);
                list.Add(param);
            }
            return new DeepObservableCollection<SqlStoredProcedureParamViewModel>(list);
        }

        /// <summary>
        /// With no procedure selected, or Parameters never set, their elements are written empty.
        /// </summary>
        public override string Serialize()
        {
            // Takes the children of the nested configuration's root, so they become direct
            // siblings of PrintColumns and the other elements. FromSerializedData hands the whole
            // string back to FileExchangeConfigurationVM.FromSerializedData for this reason.
            var queryConfig = XElement.Parse(FileExchangeConfigurationVM.Serialize()).Elements();

            // IsNullParam is written with bool.ToString, giving "True" or "False". The read side
            // compares case-insensitively.
            var parameters = _parameters?.Select(p => new XElement("Param",
                new XElement("Name", p.Name),
                new XElement("Value", p.Value),
                new XElement("IsNullParam", p.IsNullParam.ToString())));

            // XElement writes bools as "true" or "false", which Convert.ToBoolean reads back.
            // DecryptPersonalInfo goes through its getter, so it is saved as false unless SFTP is
            // selected.
            return (new XElement("root", queryConfig, new XElement("PrintColumns", PrintColumns),
                new XElement("Delimiter", Delimiter),
                new XElement("UseUnixEndOfLine", UseUnixEndOfLine),
                new XElement("DecryptPersonalInfo", DecryptPersonalInfo),
                new XElement("StoredProcedure", SelectedStoredProcedure?.QualifiedName),
                new XElement("Params", parameters),
                new XElement("EmailAddresses", EmailAddresses))).ToString();
        }

        public static DatabaseQueryTaskConfigVM FromSerializedData(string serializedData)
        {
            var result = new DatabaseQueryTaskConfigVM();
            try
            {
                var parsedTask = XElement.Parse(serializedData);
                using (result.DeferUpdate())
                {
                    // A missing element gives a null string, and Convert.ToBoolean returns false
                    // for null. The flags below follow the same rule.
                    var printColumns = parsedTask.Descendants("PrintColumns")?.FirstOrDefault()?.Value;
                    result.PrintColumns = Convert.ToBoolean(printColumns);

                    result.Delimiter = parsedTask.Descendants("Delimiter")?.FirstOrDefault()?.Value;

                    var useUnixEndOfLine = parsedTask.Descendants("UseUnixEndOfLine")?.FirstOrDefault()?.Value;
                    result.UseUnixEndOfLine = Convert.ToBoolean(useUnixEndOfLine);

                    var decryptPersonalInfo = parsedTask.Descendants("DecryptPersonalInfo")?.FirstOrDefault()?.Value;
                    // Stores the raw flag before the nested configuration is replaced; the getter
                    // still hides it until the protocol is SFTP.
                    result.DecryptPersonalInfo = Convert.ToBoolean(decryptPersonalInfo);
                    
                    var storedProcedureName = parsedTask.Descendants("StoredProcedure")?.FirstOrDefault()?.Value;
                    // Matches on QualifiedName. A match triggers the parameter fetch in the
                    // setter. No match leaves SelectedStoredProcedure and Parameters null, so the
                    // parameter loop below is skipped.
                    result.SelectedStoredProcedure =
                        result.StoredProcedures.FirstOrDefault(sp => sp.QualifiedName == storedProcedureName);

                    var parameters = parsedTask.Descendants("Params")?.FirstOrDefault()?.Descendants("Param");

                    // Values apply only to names that exist in the freshly fetched parameter list.
                    // Saved parameters the procedure no longer has are dropped, and new parameters
                    // keep empty values.
                    if (parameters != null && result.Parameters != null)
                    {
                        foreach (XElement param in parameters)
                        {
                            var value = param.Descendants("Value")?.FirstOrDefault()?.Value;
                            var name = param.Descendants("Name")?.FirstOrDefault()?.Value;
                            // An absent IsNullParam element counts as false, which keeps older
                            // saved tasks readable.
                            var isNullParam = param.Element("IsNullParam") != null ? param.Descendants("IsNullParam")?.FirstOrDefault()?.Value : bool.FalseString;
                            
                            result.Parameters.Where(p => p.Name == name).ToList()
                                .ForEach(p => { p.Value = value; p.IsNullParam = bool.TrueString.Equals(isNullParam, StringComparison.InvariantCultureIgnoreCase); });
                        }
                    }

                    if (parsedTask.Descendants("EmailAddresses").FirstOrDefault() != null)
                    {
                        var emailAddresses = parsedTask.Descendants("EmailAddresses").FirstOrDefault().Value;
                        result.EmailAddresses = emailAddresses;
                    }

                    result.FileExchangeConfigurationVM =
                        FileExchangeConfigurationVM.FromSerializedData(serializedData);

                    // After de-serializing the VM we need to let the event go through to register the setup for the configuration of the class
                    // since it stores in an independent class.
                    result.FileExchangeConfigurationVM.PropertyChanged += result.FileExchangeConfigurationVM_PropertyChanged;
                    // Both models announce every property so that bindings refresh to the loaded
                    // values.
                    result.NotifyAllPropertiesChanged();
                    result.FileExchangeConfigurationVM.NotifyAllPropertiesChanged();
                }
			}
            catch
            {
                // Ignore on purpose
            }

            // The constructor runs outside the try block, so a failure while loading stored
            // procedures still throws. Malformed XML returns the constructor's defaults.
            return result;
        }

    #endregion

    #region EventHandlers
    /// <summary>
    /// Every change in the nested configuration counts as an edit. A protocol change also refreshes
    /// VisibleDecryptPersonalInfo, whose value depends on it.
    /// </summary>
    private void FileExchangeConfigurationVM_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
		{
			OnPropertyChanged(() => HasChanges);
			if (e.PropertyName == nameof(FileExchangeConfigurationVM.SelectedProtocol))
			{
				OnPropertyChanged(() => VisibleDecryptPersonalInfo);
			}
		}
#endregion
    }
}
