/*
 * Starts a server-side mass-add job when the page is activated and follows its progress until it
 * ends. OnActivated builds a DTO from the form model's customer locations and added items, starts
 * the job through a WCF call, and hands the returned job id to a ServerProcessTracker. The
 * tracker's progress, completion and error events update the bound count and status properties. On
 * completion or error, the form model receives the process errors and the wizard moves to the next
 * page; if the job cannot be started, it moves back. IsProcessing gates back and next, and Reset
 * restores the starting values on construction and on each deactivation.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;

using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Wizards;
using NORDABEX.UMS.Common.Addin.MassAddDocumentsNotesContacts;
using NORDABEX.UMS.Common.Addin.MassAddDocumentsNotesContacts.Models;
using NORDABEX.UMS.Common.Addin.MassAddDocumentsNotesContacts.Resources;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.SDK.Client;

using Nordabex.Ums.Wcf.Infrastructure.Shared;

namespace NORDABEX.UMS.Client.Addin.MassAddDocumentsNotesContacts.ViewModels
{
	/// <summary>
	/// This is a ViewModel class for the processing page for the <see cref="MassAddConfigForm"/>.
	/// </summary>
	internal class MassAddProcessingPageViewModel : WizardPageViewModel<MassAddFormViewModel>
	{
		private int _totalRecordCount;
		private int _processedRecordCount;
		private string _processingStatus;
		private bool _isProcessing;
		/// <summary>
		/// Created once per page and reused for every activation; its three events are how job
		/// status reaches the bound properties.
		/// </summary>
		private readonly ServerProcessTracker<IMassAddDocumentsNotesContacts> _processTracker;

		/// <summary>
		/// Gets or sets the number of records being updated. Setting the value fires PropertyChanged.
		/// </summary>
		public int TotalRecordCount
		{
			get => _totalRecordCount;

			set
			{
				_totalRecordCount = value;
				OnPropertyChanged(nameof(TotalRecordCount));
			}
		}

		/// <summary>
		/// Gets or sets the number of records that have been updated. Setting the value fires PropertyChanged.
		/// </summary>
		public int ProcessedRecordCount
		{
			get => _processedRecordCount;

			set
			{
				_processedRecordCount = value;
				OnPropertyChanged(nameof(ProcessedRecordCount));
			}
		}

		/// <summary>
		/// Gets the status of the current operation. Setting the value fires PropertyChanged.
		/// </summary>
		public string ProcessingStatus
		{
			get => _processingStatus;

			set
			{
				_processingStatus = value;
				OnPropertyChanged(nameof(ProcessingStatus));
			}
		}

		/// <summary>
		/// Gets or sets whether the process is running. Setting the value fires PropertyChanged.
		/// </summary>
		public bool IsProcessing
		{
			get => _isProcessing;

			set
			{
				_isProcessing = value;
				OnPropertyChanged(nameof(IsProcessing));
				// CanMoveNext and CanMoveBack are computed from IsProcessing through the
				// Get...Core overrides, so their notifications are raised here too.
				OnPropertyChanged(nameof(CanMoveNext));
				OnPropertyChanged(nameof(CanMoveBack));
			}
		}

		public MassAddProcessingPageViewModel()
		{
			// Handlers attached here are detached in OnDispose, so the page's handlers are no
			// longer invoked once it is disposed.
			_processTracker = new ServerProcessTracker<IMassAddDocumentsNotesContacts>();
			_processTracker.ProcessProgressed += ProcessProgressed;
			_processTracker.ProcessCompleted += ProcessCompleted;
			_processTracker.ProcessErrored += ProcessErrored;
			Name = MassAddDocumentsNotesContactsResources.ProcessingPageTitle;
			Description = MassAddDocumentsNotesContactsResources.ProcessingPageDescription;
			// Starts with a total of 1, a processed count of 0 and the preparing message.
			Reset();
		}

		/// <summary>
		/// Cancel is neither enabled nor shown, and finish is never allowed. The user has no button
		/// to leave this page; navigation comes from OnActivated and the tracker handlers.
		/// </summary>
		protected override bool GetCanCancelCore()
		{
			return false;
		}

		protected override bool GetShowCancelButton()
		{
			return false;
		}

		protected override bool GetCanFinishCore()
		{
			return false;
		}

		/// <summary>
		/// Back and next are allowed whenever no job is running, which lets the handlers call
		/// MoveBack and MoveNext while both buttons stay hidden.
		/// </summary>
		protected override bool GetCanMoveBackCore()
		{
			return !IsProcessing;
		}

		protected override bool GetCanMoveNextCore()
		{
			return !IsProcessing;
		}

		protected override bool GetShowBackButton()
		{
			return false;
		}

		protected override PageVisibilityOverride GetShowNextButtonOverride()
		{
			return PageVisibilityOverride.Hidden;
		}

		protected override void OnDispose()
		{
			if (_processTracker != null)
			{
				_processTracker.ProcessProgressed -= ProcessProgressed;
				_processTracker.ProcessCompleted -= ProcessCompleted;
				_processTracker.ProcessErrored -= ProcessErrored;
				_processTracker.Dispose();
			}

			base.OnDispose();
		}

		protected override void OnActivated(MoveDirection direction)
		{
			try
			{
				// Activation in either direction would start a new job. If the tracker still has
				// one running, an error is shown and the wizard returns to the previous page
				// instead.
				if (_processTracker.IsRunning)
				{
					FormModel.ShowErrorMessage(MassAddDocumentsNotesContactsResources.ProcessAlreadyRunning);
					FormModel.MoveBack();
					return;
				}

				// Items copies each type's list into a new dictionary keyed by
				// MassAddDocumentsNotesContactsType; customer locations are converted with ToDto.
				MassAddDocumentsNotesContactsDto dto = new MassAddDocumentsNotesContactsDto()
				{
					CustomerLocations = FormModel.CustomerLocations.Select(custLoc => custLoc.ToDto()).ToList(),
					Items = FormModel.GetAddedItemsDictionary().Select(keyValuePair => new KeyValuePair<MassAddDocumentsNotesContactsType, IList<ModelBase>>(keyValuePair.Key, keyValuePair.Value)).ToDictionary(keyValuePair => keyValuePair.Key, keyValuePair => keyValuePair.Value),
				};

				// Starts the job for the current company and user from AccessManager and returns
				// its id.
				Guid jobId = WcfFactoryController.Invoke<IMassAddDocumentsNotesContacts, Guid>(
					service => service.StartProcess(AccessManager.CompanyID, AccessManager.UserIDNo, dto));

				// IsProcessing stays false after this call; it is only set from the first progress
				// status.
				_processTracker.TryTrackProcess(jobId);
			}
			catch (Exception ex)
			{
				// A failure in building the DTO, starting the job or starting tracking is
				// published, reported and sends the wizard back.
				NORDABEX.UMS.ExceptionManager.Publisher.Publish(ex);
				FormModel.ShowErrorMessage(MassAddDocumentsNotesContactsResources.UpdateProcessFailed);
				FormModel.MoveBack();
			}
		}

		/// <summary>
		/// Leaving in either direction restores the initial counts and status, so the next
		/// activation begins from the preparing message.
		/// </summary>
		protected override void OnDeactivated(MoveDirection direction)
		{
			Reset();
		}

		protected override bool ValidateMoveBackCore()
		{
			return !IsProcessing;
		}

		protected override bool ValidateMoveNextCore()
		{
			return !IsProcessing;
		}

		private void ProcessProgressed(object sender, ProcessStatus status)
		{
			// A null status only changes the message; counts and IsProcessing keep their previous
			// values.
			if (status == null)
			{
				ProcessingStatus = MassAddDocumentsNotesContactsResources.UnableToTrackProcess;
				return;
			}

			IsProcessing = status.IsProcessing;
			TotalRecordCount = status.TotalRecordsCount;
			ProcessedRecordCount = status.ProcessedRecordCount;
			// Shows the result's text when it is an exception with a message or a non-blank
			// string, otherwise the generic processing text.
			ProcessingStatus = GetResultStringOrDefault(status.Result, MassAddDocumentsNotesContactsResources.Processing);
		}

		private void ProcessCompleted(object sender, ProcessStatus status)
		{
			// A null completion status is handled as an error.
			if (status == null)
			{
				ProcessErrored(this, null);
				return;
			}

			IsProcessing = false;
			TotalRecordCount = status.TotalRecordsCount;
			ProcessedRecordCount = status.ProcessedRecordCount;

			// Only a List of process error DTOs counts as success, and an empty list still moves
			// on. Any other result goes to ProcessErrored with a null exception, so the stored
			// message is the FailedToTrackProcessProgress default.
			if (status.Result is List<MassAddDocumentsNotesContactsProcessErrorDto> processErrors)
			{
				ProcessingStatus = MassAddDocumentsNotesContactsResources.ProcessCompleted;
				FormModel.ProcessErrors = processErrors;
			}
			else
			{
				ProcessErrored(status.Result, null);
				return;
			}

			FormModel.MoveNext();
		}

		/// <summary>
		/// Errors also advance the wizard, storing one error message on the form model: the
		/// exception's message if it is non-blank, otherwise FailedToTrackProcessProgress.
		/// </summary>
		private void ProcessErrored(object sender, Exception exception)
		{
			IsProcessing = false;
			ProcessingStatus = MassAddDocumentsNotesContactsResources.UnableToTrackProcess;
			FormModel.SetProcessErrorsFromErrorMessage(GetResultStringOrDefault(exception, MassAddDocumentsNotesContactsResources.FailedToTrackProcessProgress));
			FormModel.MoveNext();
		}

		private void Reset()
		{
			IsProcessing = false;
			TotalRecordCount = 1;
			ProcessedRecordCount = 0;
			ProcessingStatus = MassAddDocumentsNotesContactsResources.PreparingItemsToUpdate;
		}

		/// <summary>
		/// Example: an exception with Message "Timeout" gives "Timeout". An exception with a blank
		/// message fails both checks, as do null, a blank string and any other type, and all of
		/// these give defaultResult.
		/// </summary>
		private string GetResultStringOrDefault(object result, string defaultResult)
		{
			if (result is Exception exception && !string.IsNullOrWhiteSpace(exception.Message))
			{
				return exception.Message;
			}
			else if (!string.IsNullOrWhiteSpace(result as string))
			{
				return result as string;
			}

			return defaultResult;
		}
	}
}
