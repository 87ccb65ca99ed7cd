/*
 * First page of the ownership import wizard, where the user picks an XML import file and a
 * location template. The last file path and template ID are read from application settings and
 * written back only when the user moves forward. Templates come from the remote
 * ILocation.ListTemplates call for the current company each time the page is entered going
 * forward. Next is enabled only while the file exists and a template is selected; Back and Finish
 * are always off.
 */
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Attributes.DataAnnotations;
using NORDABEX.UMS.Client.ViewModels.Wizards;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Shared.Settings;
using Microsoft.Win32;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Input;
using System.Windows.Controls;
using System.Windows;
using System.Data;

namespace NORDABEX.UMS.Client.OwnershipUpdate.ViewModels
{
	public class OwnershipImportStartViewModel : WizardPageViewModel
	{
		/// <summary>
		/// Setting keys for the remembered file path and template ID; the default path is used when
		/// no saved path exists.
		/// </summary>
		const string CONFIG_IMPORTFILEPATH = "LastOwnershipImportFilePath";
		const string CONFIG_DEFAULTIMPORTFILEPATH = @"C:\ImportFile.xml";

		const string CONFIG_IMPORTTEMPLATEID = "LastOwnershipImportTemplateID";

		string _ImportFilePath;

		readonly ObservableCollection<LocationTemplateInfo> _AvailableTemplates;

		LocationTemplateInfo _SelectedTemplate;

		readonly DelegateCommand _ChooseFileCommand;


		public IEnumerable<LocationTemplateInfo> AvailableTemplates
		{
			get { return _AvailableTemplates; }
		}

		/// <summary>
		/// Setter raises the change and re-evaluates Next, so picking or typing a path updates the
		/// wizard buttons at once.
		/// </summary>
		[NordabexFileExists]
		public string ImportFilePath
		{
			get
			{
				return _ImportFilePath;
			}
			set
			{
				if (_ImportFilePath != value)
				{
					_ImportFilePath = value;

					OnPropertyChanged(() => ImportFilePath);

					RaiseCanMoveNextChanged();
				}
			}
		}

		[NordabexRequired("location template")]
		public LocationTemplateInfo SelectedTemplate
		{
			get { return _SelectedTemplate; }
			set
			{
				if (_SelectedTemplate != value)
				{
					_SelectedTemplate = value;

					OnPropertyChanged(() => SelectedTemplate);

					RaiseCanMoveNextChanged();
				}
			}
		}

		/// <summary>
		/// Returns 0 when nothing is selected, and that 0 is what gets saved; on the next load it
		/// matches no template (unless one has ID 0), so the first template is chosen.
		/// </summary>
		public int SelectedTemplateID
		{
			get
			{
				if (SelectedTemplate == null)
					return 0;

				return SelectedTemplate.ID;
			}
		}

		public ICommand ChooseFileCommand
		{
			get { return _ChooseFileCommand; }
		}


		public OwnershipImportStartViewModel()
		{
			Name = @"Welcome to the Ownership Update Import Wizard";
			Description = @"Please select an import file and a location template.";

			_AvailableTemplates = new ObservableCollection<LocationTemplateInfo>();

			_ChooseFileCommand = new DelegateCommand(DoChooseFile);

			// Assigns the backing field directly, so no change notification fires during
			// construction; a null or empty saved path falls back to the default.
			_ImportFilePath = SettingsManager.DefaultSettingsManager.GetSettingValue(SettingsType.Application, CONFIG_IMPORTFILEPATH);

			if (string.IsNullOrEmpty(_ImportFilePath))
				_ImportFilePath = CONFIG_DEFAULTIMPORTFILEPATH;
		}


		/// <summary>
		/// Let the user browse for a file.
		/// </summary>
		public void DoChooseFile()
		{
			// Pre-fills the dialog from the current path; if the dialog is cancelled the path
			// stays as it was, and a chosen file goes through the setter so Next is re-evaluated.
			var dlg = new OpenFileDialog();
			dlg.Filter = "XML File|*.xml";
			dlg.Title = "Choose export path";

			if (!string.IsNullOrEmpty(ImportFilePath))
			{
				dlg.FileName = ImportFilePath;
				dlg.InitialDirectory = Path.GetDirectoryName(ImportFilePath);
			}

			if (dlg.ShowDialog() == true)
			{
				ImportFilePath = dlg.FileName;
			}
		}

		protected override bool GetCanMoveNextCore()
		{
			// File.Exists runs on every evaluation, so a file removed after it was chosen disables
			// Next the next time the buttons are refreshed.
			return !string.IsNullOrEmpty(ImportFilePath)
				&& File.Exists(ImportFilePath)
				&& SelectedTemplate != null;
		}
		protected override bool GetCanMoveBackCore()
		{
			return false;
		}
		protected override bool GetCanFinishCore()
		{
			return false;
		}
		protected override bool GetCanCancelCore()
		{
			return true;
		}

		protected override void OnActivated(MoveDirection Direction)
		{
			// Templates load only when the page is reached going forward.
			if (Direction == MoveDirection.Next)
			{
				InitializeLocationTemplates();
			}
		}
		void InitializeLocationTemplates()
		{
			// Rows are read by the column names LocationTemplateID and LocationTemplate; a null
			// table leaves the list and selection untouched.
			var Templates = RemoteObjects.Invoke<ILocation, DataTable>(location => location.ListTemplates(CompanyID));

			if (Templates != null)
			{
				foreach (var row in Templates.Rows.OfType<DataRow>())
				{
					_AvailableTemplates.Add(new LocationTemplateInfo(row.GetValue<int>("LocationTemplateID"), row.GetValue<string>("LocationTemplate")));
				}

				int LastTemplateID;

				// Example: saved "12" with templates 5 and 12 selects 12; saved "7", or text that
				// does not parse, falls back to 5, the first entry. An empty list leaves the
				// selection null. Fields are set directly, so no change notification is raised
				// here.
				if (int.TryParse(SettingsManager.DefaultSettingsManager.GetSettingValue(SettingsType.Application, CONFIG_IMPORTTEMPLATEID), out LastTemplateID))
				{
					_SelectedTemplate = _AvailableTemplates.Where(t => t.ID == LastTemplateID).FirstOrDefault();
				}

				if (_SelectedTemplate == null)
				{
					_SelectedTemplate = _AvailableTemplates.FirstOrDefault();
				}
			}
		}

		protected override void OnDeactivated(MoveDirection Direction)
		{
			// Saving only on Next keeps Back and Cancel from overwriting the remembered values;
			// the invariant culture keeps the ID readable by int.TryParse.
			if (Direction == MoveDirection.Next)
			{
				SettingsManager.DefaultSettingsManager.SetSettingValue(SettingsType.Application, CONFIG_IMPORTFILEPATH, ImportFilePath);
				SettingsManager.DefaultSettingsManager.SetSettingValue(SettingsType.Application, CONFIG_IMPORTTEMPLATEID, SelectedTemplateID.ToString(CultureInfo.InvariantCulture));
			}
		}


		protected override bool ValidateMoveNextCore()
		{
			return true;
		}
		protected override bool ValidateMoveBackCore()
		{
			return true;
		}
	}

	/// <summary>
	/// Immutable ID and name pair; ToString returns the name so list controls display it.
	/// SelectedTemplate compares instances by reference because Equals is not overridden.
	/// </summary>
	public class LocationTemplateInfo
	{
		readonly int _ID;
		readonly string _Name;

		public int ID
		{
			get { return _ID; }
		}
		public string Name
		{
			get { return _Name; }
		}


		public LocationTemplateInfo(int ID, string Name)
		{
			_ID = ID;
			_Name = Name;
		}

		public override string ToString()
		{
			return Name;
		}
	}
}
