using System;
using System.ComponentModel;

using Microsoft.Tools.WindowsInstallerXml.Bootstrapper;

namespace Nordabex.Ums.Deployment.Shared.ViewModels
{
	/// <summary>
	/// Progress of an Apply: the cache (download) and execute phases each count for their share of the
	/// overall percentage; the engine is answered Cancel once the user has cancelled.
	/// </summary>
	public class ProgressViewModel : PropertyChangeNotificationBase
	{
		readonly MainViewModel _root;
		int _progressPhases = 1;
		int _cacheProgress;
		int _executeProgress;
		int _progress;
		string _message;
		string _package;

		/// <summary>
		/// Create An Instance Of The Progress ViewModel
		/// </summary>
		public ProgressViewModel(MainViewModel root)
		{
			_root = root;
			_root.PropertyChanged += RootPropertyChanged;

			var bootstrapper = UmsBootstrapperApplicationBase.Model.Bootstrapper;

			bootstrapper.ApplyPhaseCount += ApplyPhaseCount;
			bootstrapper.CacheAcquireProgress += CacheAcquireProgress;
			bootstrapper.CacheComplete += CacheComplete;
			bootstrapper.ExecuteMsiMessage += ExecuteMsiMessage;
			bootstrapper.ExecuteProgress += ExecuteProgress;
			bootstrapper.ExecutePackageBegin += ExecutePackageBegin;
		}

		/// <summary>
		/// Progress Is Shown Only While Applying
		/// </summary>
		public bool ProgressEnabled => _root.State == InstallationState.Applying;

		/// <summary>
		/// Overall Progress In Percent
		/// </summary>
		public int Progress
		{
			get => _progress;
			set
			{
				if (_progress != value)
				{
					_progress = value;
					OnPropertyChanged(() => Progress);
				}
			}
		}

		/// <summary>
		/// Current Action Message
		/// </summary>
		public string Message
		{
			get => _message;
			set
			{
				if (_message != value)
				{
					_message = value;
					OnPropertyChanged(() => Message);
				}
			}
		}

		/// <summary>
		/// Package Being Executed
		/// </summary>
		public string Package
		{
			get => _package;
			set
			{
				if (_package != value)
				{
					_package = value;
					OnPropertyChanged(() => Package);
				}
			}
		}

		/// <summary>
		/// Clear The Progress Before Another Attempt
		/// </summary>
		public void Reset()
		{
			_progressPhases = 1;
			_cacheProgress = 0;
			_executeProgress = 0;
			Progress = 0;
			Message = string.Empty;
			Package = string.Empty;
		}

		/// <summary>
		/// Progress Of A Download Made Outside The Engine (a package download override).
		/// Returns true when the download should stop.
		/// </summary>
		public bool ExternalUpdateProgress(int percent)
		{
			_cacheProgress = percent;
			UpdateProgress();
			return _root.IsCanceled;
		}

		private void RootPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			if ("State" == e.PropertyName)
			{
				OnPropertyChanged(() => ProgressEnabled);
			}
		}

		private void ApplyPhaseCount(object sender, ApplyPhaseCountArgs e)
		{
			_progressPhases = Math.Max(1, e.PhaseCount);
		}

		private void CacheAcquireProgress(object sender, CacheAcquireProgressEventArgs e)
		{
			_cacheProgress = e.OverallPercentage;
			UpdateProgress();
			e.Result = _root.IsCanceled ? Result.Cancel : Result.Ok;
		}

		private void CacheComplete(object sender, CacheCompleteEventArgs e)
		{
			_cacheProgress = 100;
			UpdateProgress();
		}

		private void ExecutePackageBegin(object sender, ExecutePackageBeginEventArgs e)
		{
			Package = e.PackageId;
		}

		private void ExecuteMsiMessage(object sender, ExecuteMsiMessageEventArgs e)
		{
			if (InstallMessage.ActionStart == e.MessageType)
			{
				Message = e.Message;
			}
			e.Result = _root.IsCanceled ? Result.Cancel : Result.Ok;
		}

		private void ExecuteProgress(object sender, ExecuteProgressEventArgs e)
		{
			_executeProgress = e.OverallPercentage;
			UpdateProgress();
			e.Result = _root.IsCanceled ? Result.Cancel : Result.Ok;
		}

		private void UpdateProgress()
		{
			// With two phases (cache and execute) each phase counts for half; with one, the execute phase alone.
			Progress = _progressPhases > 1 ? (_cacheProgress + _executeProgress) / _progressPhases : _executeProgress;
		}
	}
}
