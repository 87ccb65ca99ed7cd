/*
 * Configures a scheduled task that exports ACH data, and stores its settings as an XML string. The
 * constructor loads the company's ACH definitions, ordered by ACHID, and the active users from
 * remote services. It selects the first of each and defaults the export path from the last saved
 * client setting. The selected ACH is the current item of a ListCollectionView. Moving that cursor
 * raises notifications for the type-dependent properties: label, NPS flag and path validation.
 * Serialize writes the email, path, ACH id, user id and timestamp flag. FromSerializedData builds
 * a fresh instance first, because restoring the ACH and user selections needs the loaded lists.
 */
namespace NORDABEX.UMS.Client.ViewModels.FileExchange.ScheduledTaskTypes
{
	#region

	using System;
	using System.Collections.Generic;
	using System.Collections.ObjectModel;
	using System.ComponentModel;
	using System.IO;
	using System.Linq;
	using System.Linq.Expressions;
	using System.Text;
	using System.Windows.Data;
	using System.Windows.Input;
	using System.Xml.Linq;
	using Attributes.DataAnnotations;
	using Common;
	using NORDABEX.UMS.Client.Common.Utils;
	using Company;
	using FWK.UI;
	using Shared.Models.Companies;
	using Utils;
	using Wizards.ImportPayments;
	// Utils and Interfaces here are the client's and the service's, not the view models' namespaces of those names.
	using Utils = NORDABEX.UMS.Client.Utils;
	using Interfaces = NORDABEX.UMS.Interfaces;
	using WcfFactoryController = Nordabex.Ums.Wcf.Infrastructure.Shared.WcfFactoryController;
	using CustomMessage = NORDABEX.UMS.Client.Common.CustomMessage;
	using Globalization = NORDABEX.UMS.Client.Utils.Globalization;
	using ClientExceptionName = NORDABEX.UMS.Client.Utils.Enumerations.ClientExceptionName;

	#endregion

	/// <summary>
	///     This is the view model class used to manage the configuration for the ACH Export Scheduled Task File Exchange Type
	/// </summary>
	public class ScheduledACHTaskConfigVM : ScheduledTaskViewModelBase, IDataErrorInfo
	{
		/// <summary>
		///     Collection of all available Achs (only used for setting up SelectedACH CollectionView)
		/// </summary>
		private readonly ObservableCollection<ACHViewModel> _AvailableACHs;

		/// <summary>
		///     Collection of all available Achs
		/// </summary>
		private readonly ListCollectionView _AvailableACHsView;

		/// <summary>
		///		List of users for user selection
		/// </summary>
		private List<UserViewModel> users;

		/// <summary>
		///		Selected user
		/// </summary>
		private UserViewModel selectedUser;

		/// <summary>
		///     Configuration setting for ACH Export Path
		/// </summary>
		private string _ACHExportPath;

		/// <summary>
		/// Configuraiton setting for Overwrite file
		/// </summary>
		private bool _overwriteFile;

		/// <summary>
		///		Is the current configuration valid
		/// </summary>
		private bool _IsValidated;

		/// <summary>
		///     Configuration setting for Email Recipients
		/// </summary>
		private string _emailAddresses;

		/// <summary>
		///     Backing field for ACHExportPathCommand
		/// </summary>
		private readonly DelegateCommand _ACHExportPathCommand;

		/// <summary>
		/// Configuration setting for IsCreatingTimestamp
		/// </summary>
		private bool isCreatingTimestamp;

		/// <summary>
		///     Identifies the type of this file exchange
		/// </summary>
		public override int FileExchangeTypeId => (int)Shared.SettingsDef.FileExchangeType.ExportAch;

		/// <summary>
		///     Last User Configured ACH Export Path
		/// </summary>
		/// <remarks>
		///     UserSettings go to a lot of the configurations
		/// </remarks>
		private string SavedExportPath
		{
			// Both getter and setter go through the shared client settings, so this path is common
			// to the client and not stored per task.
			get { return Settings.Controllers.ClientSettingsManager.Instance.ACHExportDataFilePath; }
			set { Settings.Controllers.ClientSettingsManager.Instance.ACHExportDataFilePath = value; }
		}

		/// <summary>
		///     Default Constructor
		/// </summary>
		public ScheduledACHTaskConfigVM()
		{
			// Initialize Available Achs
			_AvailableACHs = new ObservableCollection<ACHViewModel>();

			// Perform the fetch and add
			foreach (var achDefinition in
			   Utils.RemoteObjects.Invoke((Interfaces.ICompany CompanyObject) => CompanyObject.FetchACHDefinitions(FWK.UI.AccessManager.CompanyID, FWK.UI.AccessManager.UserIDNo).OrderBy(o => o.ACHID)))
			{
				// Each definition is wrapped in its own ACHViewModel; the view and SelectedACH
				// work with these wrappers.
				_AvailableACHs.Add(new ACHViewModel(achDefinition));
			}

			// Set up ListCollectionView for Available ACH (SelectedACH)
			_AvailableACHsView = new ListCollectionView(_AvailableACHs);
			// With no definitions the view has no current item, so SelectedACHType is None and the
			// path command stays disabled.
			if (_AvailableACHs.Count > 0)
			{
				_AvailableACHsView.MoveCurrentToFirst();
			}

			// Subscribed after the first item is chosen, so that initial move does not go through
			// the handler.
			_AvailableACHsView.CurrentChanged += AvailableACHsView_CurrentChanged;

			// Set up the ACH Export Path Command
			_ACHExportPathCommand = new DelegateCommand(DoACHExportPathCommand,
				CanDoACHExportPathCommand);

			// Set up the defaults
			_overwriteFile = false;
			// Assigned to the field and not to the property, so OverwriteFile is not touched and
			// no notification is raised during construction.
			_ACHExportPath = SavedExportPath;

			Users = WcfFactoryController.Invoke((Interfaces.IAdministration a) => a.ListActiveUmsUsers()).Select(u => new UserViewModel(u)).ToList();

			// Null when no active users are returned.
			SelectedUser = Users.FirstOrDefault();
		}

		/// <summary>
		///     Gets a command to handle calling the command file path dialog box
		/// </summary>
		public ICommand ACHExportPathCommand => _ACHExportPathCommand;

		/// <summary>
		///     Gets the collection of available achs
		/// </summary>
		public ICollectionView AvailableACHsView => _AvailableACHsView;

		/// <summary>
		///     Gets or sets the selected (exported) ach
		/// </summary>
		public ACHViewModel SelectedACH
		{
			// There is no backing field: the selection is whatever item the view's cursor is on,
			// cast to ACHViewModel.
			get { return AvailableACHsView.CurrentItem as ACHViewModel; }
			// Moving the cursor raises CurrentChanged, and the handler then sends the
			// notifications for every property that depends on the ACH type.
			set { AvailableACHsView.MoveCurrentTo(value); }
		}

		/// <summary>
		///     Gets the type of the ach that is currently selected for export in the task
		/// </summary>
		public ACHTypeType SelectedACHType => SelectedACH?.ACHType.ACHTypeType ?? ACHTypeType.None;

		/// <summary>
		/// Gets a value indicating whether or not a type has been selected in the task
		/// </summary>
		public bool HasSelectedACHType => SelectedACHType != ACHTypeType.None;

		/// <summary>
		///     Gets or sets the ACH Export Path string
		/// </summary>
		[NordabexRequired("ACH output path is required")]
		public string ACHExportPath
		{
			get { return _ACHExportPath; }
			set
			{
				if (_ACHExportPath != value)
				{
					_ACHExportPath = value;
					OnPropertyChanged(() => ACHExportPath);


					// Every new path value clears OverwriteFile, so an overwrite choice never
					// carries over to a different path.
					OverwriteFile = false;
				}
			}
		}

		/// <summary>
		///     Gets the label to use for the export path based on the type of ACH currently selected
		/// </summary>
		public string ACHExportPathLabel
		{
			get
			{
				// FileACH and NPS get type-specific labels. None or any other type uses the
				// generic export file name label.
				switch (SelectedACHType)
				{
					case ACHTypeType.FileACH:
						return ResourceHolder.GetString("ltgACHExportFileName");
					case ACHTypeType.NPS:
						return ResourceHolder.GetString("ltgNPSExportPath"); // this should only be a directory
					default:
						return ResourceHolder.GetString("ltgExportFileName");
				}
			}
		}

		/// <summary>
		///     Gets a flag indicating whether or not the ACH is an NPS export
		/// </summary>
		public bool IsNPS => SelectedACHType == ACHTypeType.NPS;

		/// <summary>
		///		Gets or sets the overwrite file property.
		/// </summary>
		public bool OverwriteFile
		{
			get { return _overwriteFile; }
			set
			{
				if (_overwriteFile != value)
				{
					_overwriteFile = value;
					OnPropertyChanged(() => OverwriteFile);
				}
			}
		}

		/// <summary>
		///		Gets or sets whether timestamped file names are to be created
		/// </summary>

		public bool IsCreatingTimestamp
		{
			get { return isCreatingTimestamp; }
			set { if (isCreatingTimestamp != value)
				{
					OnPropertyChanging(()=> IsCreatingTimestamp);
					isCreatingTimestamp = value;
					OnPropertyChanged(() => IsCreatingTimestamp);
				}
			}
		}

		/// <summary>
		///     Gets or sets the Email Addresses
		/// </summary>
		[NordabexRequired("At least one email recipient is required.")]
		public string EmailAddresses
		{
			get { return _emailAddresses; }
			set
			{
				if (_emailAddresses != value)
				{
					_emailAddresses = value;
					OnPropertyChanged(() => EmailAddresses);
				}
			}
		}

		/// <summary>
		///		Collection of available users
		/// </summary>
		public List<UserViewModel> Users
		{
			get { return users; }
			set
			{
				if (users != value)
				{
					OnPropertyChanging(() => Users);
					users = value;
					OnPropertyChanged(() => Users);
				}
			}
		}

		/// <summary>
		///		The selected user for display on the batch generation interface      
		/// </summary>
		public UserViewModel SelectedUser
		{
			get { return selectedUser; }
			set
			{
				if (selectedUser != value)
				{
					OnPropertyChanging(() => SelectedUser);
					selectedUser = value;
					OnPropertyChanged(() => SelectedUser);
				}
			}
		}

		/// <summary>
		///		Is the current configuration valid
		/// </summary>
		public bool IsValidated
		{
			get
			{
				return this._IsValidated;
			}

			private set
			{
				if (this._IsValidated != value)
				{
					this._IsValidated = value;
					// Every property notification is raised whenever the validation state flips.
					NotifyAllPropertiesChanged();
				}
			}
		}

		/// <summary>
		/// Responds to the current record changing in the ListCollectionView and updates the 
		/// associated bindings.
		/// </summary>
		/// <param name="sender">The sending object</param>
		/// <param name="e">Event arguments</param>
		private void AvailableACHsView_CurrentChanged(object sender, EventArgs e)
		{
			// Manage properties associated with the selected ACH and it's type (hierarchy)
			OnPropertyChanged(() => SelectedACH);
			OnPropertyChanged(() => SelectedACHType);
			OnPropertyChanged(() => HasSelectedACHType);
			OnPropertyChanged(() => ACHExportPathLabel);
			// The path itself did not change, but its validation in the indexer depends on the ACH
			// type, so bindings must read it and its errors again.
			OnPropertyChanged(() => ACHExportPath);
			OnPropertyChanged(() => IsNPS);
		}

		/// <summary>
		///     Returns a new ScheduledACHTaskConfigVM based on the serialized task data
		/// </summary>
		/// <param name="data">The serialized data</param>
		/// <returns></returns>
		public static ScheduledACHTaskConfigVM FromSerializedData(string data)
		{
			var dataTaskType = new ScheduledACHTaskConfigVM();

			// Malformed XML makes Parse throw, and no instance is returned.
			var doc = XElement.Parse(data);
			dataTaskType.EmailAddresses = XElementUtils.GetSettingValue(doc, "EmailAddresses");
			// Going through the property setter resets OverwriteFile to false; that flag is not
			// part of the serialized data.
			dataTaskType.ACHExportPath = XElementUtils.GetSettingValue(doc, "ACHExportPath");
			var userString = doc.Descendants("UserIDNo")?.FirstOrDefault()?.Value;
			// A missing UserIDNo element gives a null string, which converts to 0. The lookup that
			// follows then finds no user unless one has id 0.
			int userIdNo = Convert.ToInt32(userString);
			// This replaces the constructor's default user. With no match the selection becomes
			// null, and SingleOrDefault throws if two users share the id.
			dataTaskType.SelectedUser = dataTaskType.Users?.SingleOrDefault(x => x.UserIDNo == userIdNo);
			int achId;
			// A missing or non-numeric value leaves achId at 0, so the lookup only succeeds if an
			// ACH has id 0.
			int.TryParse(XElementUtils.GetSettingValue(doc, "SelectedACH"), out achId);
			var ach = dataTaskType._AvailableACHs?.FirstOrDefault(i => i.Model.ACHID == achId);
			dataTaskType.SelectedACH = ach;
			var isCreatingTimestamp = XElementUtils.GetSettingValue(doc, "IsCreatingTimestamp");
			// Convert.ToBoolean turns a missing (null) value into false, and throws on text other
			// than true or false in any case.
			dataTaskType.IsCreatingTimestamp = Convert.ToBoolean(isCreatingTimestamp);
			return dataTaskType;
		}
		/// <summary>
		///     Gets the error message for a specide property(columnName)
		/// </summary>
		/// <param name="columnName">The property name to validate</param>
		/// <returns>Returns the error message or an empty string</returns>
		public override string this[string columnName]
		{
			get
			{
				// Starts from the base class's errors and appends the type-specific path checks
				// and the email check. An empty name runs every check.
				StringBuilder sb = new StringBuilder(base[columnName]);

				if (string.IsNullOrEmpty(columnName) || columnName == nameof(ACHExportPath))
				{
					// depending on the ACH Type - validate the output directory/file path provided
					switch (SelectedACHType)
					{
						case ACHTypeType.FileACH:
							// A FileACH path must name a file. For example, an existing folder
							// such as C:\Exports has no extension and exists as a directory, so it
							// is rejected, while C:\Exports\ach.txt passes.
							if (string.IsNullOrEmpty(Path.GetExtension(ACHExportPath)) && Directory.Exists(ACHExportPath))
							{
								sb.Append(CustomMessage.Get(Globalization.GetMessage(ClientExceptionName.FileACHExportPathMustBeAFilePath), new[] { ACHExportPath }));
							}

							break;
						case ACHTypeType.NPS:
							// An NPS path must be a folder, so any extension is an error. For
							// example, out.txt is rejected and C:\Exports\NPS passes.
							if (!string.IsNullOrEmpty(Path.GetExtension(ACHExportPath)))
							{
								sb.Append(CustomMessage.Get(Globalization.GetMessage(ClientExceptionName.NPSExportPathMustBeAFolderPath), new[] { ACHExportPath }));
							}

							break;
					}

					// Checked regardless of type, so an empty path is reported even when no ACH is
					// selected.
					if (string.IsNullOrEmpty(ACHExportPath))
					{
						sb.AppendLine("Please provide a file path for the ACH export file");
					}
				}

				if (string.IsNullOrEmpty(columnName) || columnName == nameof(EmailAddresses))
				{
					if (string.IsNullOrEmpty(EmailAddresses))
					{
						sb.AppendLine("Please enter at least one email address");
					}
				}

				return sb.ToString();
			}
		}

		/// <summary>
		/// Serializes the current task configuration into a string
		/// </summary>
		/// <returns></returns>
		public override string Serialize()
		{
			// The element names match those FromSerializedData reads back. A null SelectedACH
			// writes an empty SelectedACH element, which parses back to 0. SelectedUser must not
			// be null when this runs.
			var doc = new XElement("root",
				new XElement("EmailAddresses", EmailAddresses),
				new XElement("ACHExportPath", ACHExportPath),
				new XElement("SelectedACH", SelectedACH?.Model.ACHID),
				new XElement("UserIDNo", SelectedUser.UserIDNo),
				new XElement("IsCreatingTimestamp", IsCreatingTimestamp)

			);
			return doc.ToString();

		}

		/// <summary>
		///     Executes the ExportPathCommand (ACH)
		/// </summary>
		private void DoACHExportPathCommand()
		{
			// Checked again because the method can be reached without going through the command's
			// CanExecute test.
			if (!CanDoACHExportPathCommand())
			{
				return;
			}

			// if file get save destination, else get open destination (either one will check for a type specific extension - and check overwrite)
			var destination = ImportPaymentsHelper.GetACHDestination(SelectedACHType, ACHExportPath);
			// An empty result leaves the current path as it is, and with it the OverwriteFile
			// value.
			if (!string.IsNullOrEmpty(destination))
			{
				ACHExportPath = destination;
			}
		}

		/// <summary>
		///     Can Execute the ExportPathCommand (ACH)
		/// </summary>
		private bool CanDoACHExportPathCommand()
		{
			// The path dialog depends on the ACH type, so the command stays disabled until an ACH
			// with a known type is selected.
			return HasSelectedACHType;
		}
	}
}
