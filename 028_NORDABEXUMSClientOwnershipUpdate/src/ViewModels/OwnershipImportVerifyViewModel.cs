/*
 * Second import wizard page, which reads the chosen XML file and shows its ownership records. On
 * each forward arrival it loads the document and parses it on a new thread through
 * OwnershipInfoHelper. Each item read is filtered and handed to the UI thread with Invoke before
 * it is added to the bound list. A read started later replaces an earlier one: the reading
 * thread's _ReadingDoc is compared with _CurrentDoc to drop work from an older read. Next is
 * enabled once the XML is valid, reading has finished, nothing is cancelled and at least one
 * record was kept.
 */
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Collections;
using NORDABEX.UMS.Client.ViewModels.Wizards;
using NORDABEX.UMS.Common.OwnershipUpdate.Models;
using NORDABEX.UMS.Common.OwnershipUpdate;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Xml.Linq;
using System.Threading;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;

namespace NORDABEX.UMS.Client.OwnershipUpdate.ViewModels
{
	public class OwnershipImportVerifyViewModel : WizardPageViewModel
	{
		readonly SortableBindingList<OwnershipInfo> _ImportRecords;

		string _VerifyMessage;

		bool _IsReadingFile;

		// The document of the most recent read; readers working on any other document are stale.
		volatile XDocument _CurrentDoc;

		// The document handled by the reading thread that raises ItemRead.
		[ThreadStatic]
		static XDocument _ReadingDoc;


		public int SelectedTemplateID
		{
			get;
			private set;
		}

		public string VerifyMessage
		{
			get { return _VerifyMessage; }
			set
			{
				if (_VerifyMessage != value)
				{
					_VerifyMessage = value;

					OnPropertyChanged(() => VerifyMessage);
				}
			}
		}


		public IEnumerable<OwnershipInfo> ImportRecords
		{
			get { return _ImportRecords; }
		}
		bool HasRecords { get { return _ImportRecords.Count > 0; } }


		bool IsValidXML
		{
			get;
			set;
		}
		public bool IsReadingFile
		{
			get { return _IsReadingFile; }
			set
			{
				if (_IsReadingFile != value)
				{
					_IsReadingFile = value;

					OnPropertyChanged(() => IsReadingFile);

					Invoke(RaiseCanMoveNextChanged);
				}
			}
		}
		bool IsCanceled
		{
			get;
			set;
		}


		public OwnershipImportVerifyViewModel()
		{
			Name = @"Welcome to the Ownership Update Import Wizard";
			Description = @"Verify the contents of the import file.";

			_ImportRecords = new SortableBindingList<OwnershipInfo>();
		}


		/// <summary>
		/// Runs on the reading thread. The ReadingDoc snapshot is captured into the lambda because
		/// the ThreadStatic field has no value on the UI thread.
		/// </summary>
		void Helper_ItemRead(object sender, OwnershipInfoEventArgs e)
		{
			// Items from a reader replaced by a newer read are dropped and that reader is stopped.
			var ReadingDoc = _ReadingDoc;
			if (ReadingDoc != _CurrentDoc)
			{
				e.Cancel = true;
				return;
			}

			if (!IsReadingFile)
				return;

			if (CanAddRecord(e.Info))
			{
				Invoke<OwnershipInfo>(Info =>
				{
					// Checked again on the UI thread because a new read may start between queueing
					// the item and running it.
					if (ReadingDoc == _CurrentDoc)
						AddRecord(Info);
				}, e.Info);
			}

			// IsCanceled is set by OnDeactivated on Back or Close; passing it through e.Cancel
			// makes the parser stop early.
			e.Cancel = IsCanceled;

			if (IsCanceled)
			{
				VerifyMessage = string.Empty;
			}
		}

		public void ClearBindingList()
		{
			_ImportRecords.Clear();
		}

		/// <summary>
		/// Records for another company or with an empty parcel are skipped silently and do not
		/// count toward the total.
		/// </summary>
		bool CanAddRecord(OwnershipInfo Item)
		{
			return Item.CompanyID == CompanyID
				&& !string.IsNullOrEmpty(Item.Parcel);
		}


		protected override bool GetCanMoveNextCore()
		{
			return IsValidXML
				&& !IsReadingFile
				&& !IsCanceled
				&& HasRecords;

		}
		protected override bool GetCanMoveBackCore()
		{
			return true;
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
			if (Direction == MoveDirection.Next)
			{
				// The path and template ID are read from the start page on every forward arrival,
				// so each visit reads the file again from scratch.
				var StartViewModel = PreviousViewModel as OwnershipImportStartViewModel;
				SelectedTemplateID = StartViewModel.SelectedTemplateID;

				ReadImportFile(StartViewModel.ImportFilePath);
			}
		}
		protected override void OnDeactivated(MoveDirection Direction)
		{
			// Leaving by Back or Close clears the results; a read still running is stopped at its
			// next item through IsCanceled.
			if (Direction == MoveDirection.Back || Direction == MoveDirection.Close)
			{
				_ImportRecords.Clear();
				VerifyMessage = string.Empty;

				if (IsReadingFile)
				{
					IsCanceled = true;
				}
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


		void ReadImportFile(string FilePath)
		{
			// _CurrentDoc is cleared before the new document is loaded, so any earlier reader
			// becomes stale before the new read begins.
			_ImportRecords.Clear();

			IsValidXML = false;
			IsReadingFile = false;
			IsCanceled = false;
			_CurrentDoc = null;

			RaiseCanMoveNextChanged();

			XDocument Doc = null;
			// Any load failure leaves Doc null; IsValidXML stays false, so Next stays disabled
			// while the error message is shown.
			try
			{
				Doc = XDocument.Load(FilePath);
			}
			catch
			{

			}

			if (Doc == null)
			{
				VerifyMessage = FilePath + " is an invalid XML file or cannot be opened";
			}
			else
			{
				VerifyMessage = "Reading " + FilePath + "...";

				_CurrentDoc = Doc;
				var ReadThread = new Thread(ReadImportFileAsync);
				ReadThread.Start(Doc);
			}
		}
		void ReadImportFileAsync(object State)
		{
			var Doc = State as XDocument;

			if (Doc == null)
				throw new ArgumentException("Type mismatch", "State");

			// ThreadStatic, so each reading thread keeps its own document for Helper_ItemRead to
			// compare.
			_ReadingDoc = Doc;

			IsValidXML = true;
			IsReadingFile = true;

			var Helper = new OwnershipInfoHelper();

			try
			{
				Helper.ItemRead += Helper_ItemRead;
				Helper.Parse(Doc);

				// The count covers only records that passed CanAddRecord.
				VerifyMessage = $"Found {_ImportRecords.Count.ToString(CultureInfo.InvariantCulture)} records.";
			}
			catch (Exception Ex)
			{
				VerifyMessage = "An error occurred while reading the document: " + Environment.NewLine + Ex.Message;
			}
			finally
			{
				Helper.ItemRead -= Helper_ItemRead;

				// Only the current reader clears IsReadingFile; a stale reader finishing must not
				// mark a newer read as done.
				if (Doc == _CurrentDoc)
					IsReadingFile = false;
			}
			Invoke(RaiseCanMoveNextChanged);
		}

		void AddRecord(OwnershipInfo Item)
		{
			_ImportRecords.Add(Item);
		}
	}
}
