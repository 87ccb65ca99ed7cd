/*
 * First page of the export wizard, where the user picks the XML file the export is written to. The
 * path starts from the value stored under LastOwnershipExportFilePath in the application settings,
 * or from a fixed default when none is stored. ChooseFileCommand opens a save dialog to change it.
 * Next is allowed only with a non-empty path, and moving forward saves that path back to settings;
 * the process page then reads ExportFilePath from this page.
 */
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Wizards;
using NORDABEX.UMS.Shared.Settings;
using Microsoft.Win32;

namespace NORDABEX.UMS.Client.OwnershipUpdate.ViewModels
{
	/// <summary>
	/// Ownership Export Start page ViewModel
	/// </summary>
	public class OwnershipExportStartViewModel : WizardPageViewModel
	{
		#region Settings
		/// <summary>
		/// Settings key that holds the last path used; the default below applies when the stored
		/// value is null or empty.
		/// </summary>
		private const string CONFIG_EXPORTFILEPATH = @"LastOwnershipExportFilePath";
		private const string CONFIG_DEFAULTEXPORTFILEPATH = @"C:\ExportFile.xml";
		#endregion
		
		#region ChooseFileCommand
		private readonly DelegateCommand _ChooseFileCommand;
		#endregion
		
		#region ExportFilePath
		private string _ExportFilePath;
		public string ExportFilePath
		{
			get { return this._ExportFilePath; }
			set
			{
				if (this._ExportFilePath != value)
				{
					this._ExportFilePath = value;
					this.OnPropertyChanged(() => this.ExportFilePath);
					
					// Changing the path re-evaluates Next, which depends on the path being
					// non-empty.
					this.RaiseCanMoveNextChanged();
				}
			}
		}
		#endregion
		
		#region ChooseFileCommand
		public System.Windows.Input.ICommand ChooseFileCommand
		{
			get { return this._ChooseFileCommand; }
		}
		#endregion
		
		public OwnershipExportStartViewModel()
		{
			// setup viewmodel
			this.Name = "Welcome to the Ownership Update Export Wizard";
			this.Description = "Choose the destination file path.";
			
			// create delegate
			this._ChooseFileCommand = new DelegateCommand(this.DoChooseFile);

			// read last filepath from settings
			this._ExportFilePath = SettingsManager.DefaultSettingsManager.GetSettingValue(SettingsType.Application, CONFIG_EXPORTFILEPATH);
			
			// The field is set directly here, so no change notification is raised during
			// construction.
			if (string.IsNullOrEmpty(this._ExportFilePath))
			{
				this._ExportFilePath = CONFIG_DEFAULTEXPORTFILEPATH;
			}
		}
		
		public void DoChooseFile()
		{
			// show file save dialog
			Microsoft.Win32.SaveFileDialog dialog = new Microsoft.Win32.SaveFileDialog();
			
			dialog.Filter = "XML File|*.xml";
			dialog.Title = "Choose export path";

			// The dialog opens on the current file and its folder; the path changes only when
			// ShowDialog returns true, so cancelling the dialog keeps the old value.
			if (string.IsNullOrEmpty(this.ExportFilePath) == false)
			{
				dialog.FileName = this.ExportFilePath;
				dialog.InitialDirectory = System.IO.Path.GetDirectoryName(this.ExportFilePath);
			}
			
			if (dialog.ShowDialog() == true)
			{
				this.ExportFilePath = dialog.FileName;
			}
		}
		
		#region WizardPage implementation
		
		#region GetCanMoveNextCore		
		protected override bool GetCanMoveNextCore()
		{
			return string.IsNullOrEmpty(this.ExportFilePath) == false;
		}
		#endregion
		
		#region GetCanMoveBackCore		
		protected override bool GetCanMoveBackCore()
		{
			// Back is never offered because this is the first page.
			return false;
		}
		#endregion
		
		#region GetCanFinishCore		
		protected override bool GetCanFinishCore()
		{
			return false;
		}
		#endregion
		
		#region GetCanCancelCore
		protected override bool GetCanCancelCore()
		{
			return true;
		}
		#endregion
		
		#region OnActivated		
		protected override void OnActivated(MoveDirection Direction)
		{
		}
		#endregion
		
		#region OnDeactivated		
		protected override void OnDeactivated(MoveDirection Direction)
		{
			// Saved only when leaving forward, so the stored path is the one last used to start an
			// export, not merely one picked in the dialog.
			if (Direction == MoveDirection.Next)
			{
				// save last filepath to local settings
				SettingsManager.DefaultSettingsManager.SetSettingValue(SettingsType.Application, CONFIG_EXPORTFILEPATH, this.ExportFilePath);
			}
		}
		#endregion
		
		#region ValidateMoveNextCore		
		protected override bool ValidateMoveNextCore()
		{
			return true;
		}
		#endregion
		
		#region ValidateMoveBackCore		
		protected override bool ValidateMoveBackCore()
		{
			return true;
		}
		#endregion
		
		#endregion
	}
}
