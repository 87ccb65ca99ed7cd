/*
 * Implements ICommand by handing CanExecute to a predicate and Execute to an action. The action
 * runs either synchronously on the caller or as a task started through Task.Factory.StartNew. If a
 * completion action is given, it is chained as a continuation on the synchronization context
 * captured when Execute is called. CanExecuteChanged forwards to WPF's
 * CommandManager.RequerySuggested.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;

namespace Nordabex.Ums.Deployment.Shared.Commanding
{
	public sealed class RelayCommand : ICommand
	{
		private readonly bool mRunOnBackGroudThread;
		private readonly Predicate<object> mCanExecutePredicate;
		private readonly Action<object> mExecuteAction;
		private readonly Action<object> mExecuteActionComplete;

		public RelayCommand(Predicate<object> canExecutePredicate, Action<object> executeAction, Action<object> executeActionComplete)
			: this(canExecutePredicate, executeAction, true)
		{
			// Chains to the constructor with true, so supplying a completion action always means
			// background execution.
			mExecuteActionComplete = executeActionComplete ?? throw new ArgumentNullException(nameof(executeActionComplete));
		}

		public RelayCommand(Predicate<object> canExecutePredicate, Action<object> executeAction, bool runOnBackGroundTread)
			: this(canExecutePredicate, executeAction)
		{
			mRunOnBackGroudThread = runOnBackGroundTread;
		}

		public RelayCommand(Predicate<object> canExecutePredicate, Action<object> executeAction)
		{
			mCanExecutePredicate = canExecutePredicate ?? throw new ArgumentNullException(nameof(canExecutePredicate));
			mExecuteAction = executeAction ?? throw new ArgumentNullException(nameof(executeAction));
		}

		/// <summary>
		/// The permissive predicate makes CanExecute return true for every parameter.
		/// </summary>
		public RelayCommand(Action<object> executeAction)
			: this((n) => true, executeAction)
		{
		}

		public event EventHandler CanExecuteChanged
		{
			add => CommandManager.RequerySuggested += value;
			remove => CommandManager.RequerySuggested -= value;
		}

		public bool CanExecute(object parameter)
			=> mCanExecutePredicate(parameter);

		public void Execute(object parameter)
		{
			if (!mRunOnBackGroudThread)
			{
				mExecuteAction(parameter);
				return;
			}

			if (mExecuteActionComplete != null)
			{
				// FromCurrentSynchronizationContext throws InvalidOperationException when the
				// calling thread has no synchronization context.
				var taskScheduler = TaskScheduler.FromCurrentSynchronizationContext();
				// The completion action receives the finished Task rather than the command
				// parameter. It runs whether the action succeeded or faulted.
				Task.Factory.StartNew(mExecuteAction, parameter).ContinueWith(mExecuteActionComplete, taskScheduler);
			}
			else
			{
				Task.Factory.StartNew(mExecuteAction, parameter);
			}
		}
	}
}
