/*
 * Gives a wizard page five navigation buttons (Back, Next, Restart, Finish, Close), each with a
 * command, an image, a visibility and a content value for binding. Every command runs through a
 * private wrapper pair that defers to a virtual hook, so subclasses control behaviour by
 * overriding the Core methods only. By default every button is collapsed, cannot execute and has
 * null content, so a page shows nothing until it opts in. The default actions only raise request
 * events toward the host. Visibility and content are computed on each read, so subclasses must
 * call the matching Raise methods after a state change for bindings to refresh.
 */
using NORDABEX.UMS.Client.ViewModels.Wizards.Frames;
using System;
using System.Windows;
using System.Windows.Input;

namespace NORDABEX.UMS.Client.ViewModels.Wizards
{
    public abstract class GuidedWizardPageViewModel<TPageType> : FrameWizardPageViewModelBase<TPageType>
        where TPageType : struct, IConvertible, IComparable, IFormattable // The only way to constrain it to an enum.
    {
        /// <summary>
        /// Created once in the constructor and exposed only as ICommand, so bindings always see the
        /// same command instances.
        /// </summary>
        private readonly DelegateCommand _BackCommand;
        private readonly DelegateCommand _NextCommand;
        private readonly DelegateCommand _RestartCommand;
        private readonly DelegateCommand _FinishCommand;
        private readonly DelegateCommand _CloseCommand;

        /// <summary>
        /// These only store and notify; nothing here assigns them, so each stays null until a
        /// subclass or binding sets it.
        /// </summary>
        private byte[] _BackImage;
        private byte[] _NextImage;
        private byte[] _RestartImage;
        private byte[] _FinishImage;
        private byte[] _CloseImage;

        /// <summary>
        /// Read from the hook on every access, and no change notification is raised for it here, so
        /// a binding only picks up a new value when it re-reads the property.
        /// </summary>
        public string Description
        {
            get { return GetDescriptionCore(); }
        }

        public byte[] BackImage
        {
            get { return _BackImage; }
            set
            {
                // Reference comparison: assigning a different array with identical bytes still
                // raises the notification.
                if (_BackImage == value)
                {
                    return;
                }

                _BackImage = value;
                OnPropertyChanged(() => BackImage);
            }
        }

        public byte[] NextImage
        {
            get { return _NextImage; }
            set
            {
                if (_NextImage == value)
                {
                    return;
                }

                _NextImage = value;
                OnPropertyChanged(() => NextImage);
            }
        }

        public byte[] RestartImage
        {
            get { return _RestartImage; }
            set
            {
                if (_RestartImage == value)
                {
                    return;
                }

                _RestartImage = value;
                OnPropertyChanged(() => RestartImage);
            }
        }

        public byte[] FinishImage
        {
            get { return _FinishImage; }
            set
            {
                if (_FinishImage == value)
                {
                    return;
                }

                _FinishImage = value;
                OnPropertyChanged(() => FinishImage);
            }
        }

        public byte[] CloseImage
        {
            get { return _CloseImage; }
            set
            {
                if (_CloseImage == value)
                {
                    return;
                }

                _CloseImage = value;
                OnPropertyChanged(() => CloseImage);
            }
        }

        public ICommand BackCommand
        {
            get { return _BackCommand; }
        }

        public ICommand NextCommand
        {
            get { return _NextCommand; }
        }

        public ICommand RestartCommand
        {
            get { return _RestartCommand; }
        }

        public ICommand FinishCommand
        {
            get { return _FinishCommand; }
        }

        public ICommand CloseCommand
        {
            get { return _CloseCommand; }
        }

        /// <summary>
        /// Each read asks the overridable hook. A binding refreshes only when the matching
        /// RaiseXxxButtonVisibilityChanged method is called.
        /// </summary>
        public Visibility BackButtonVisibility
        {
            get { return GetBackButtonVisibilityCore(); }
        }

        public Visibility NextButtonVisibility
        {
            get { return GetNextButtonVisibilityCore(); }
        }

        public Visibility RestartButtonVisibility
        {
            get { return GetRestartButtonVisibilityCore(); }
        }

        public Visibility FinishButtonVisibility
        {
            get { return GetFinishButtonVisibilityCore(); }
        }

        public Visibility CloseButtonVisibility
        {
            get { return GetCloseButtonVisibilityCore(); }
        }

        /// <summary>
        /// Content works the same way as visibility: the value comes from a hook on every read and
        /// is refreshed through the matching RaiseXxxButtonContentChanged method.
        /// </summary>
        public object BackButtonContent
        {
            get { return GetBackButtonContentCore(); }
        }

        public object NextButtonContent
        {
            get { return GetNextButtonContentCore(); }
        }

        public object RestartButtonContent
        {
            get { return GetRestartButtonContentCore(); }
        }

        public object FinishButtonContent
        {
            get { return GetFinishButtonContentCore(); }
        }

        public object CloseButtonContent
        {
            get { return GetCloseButtonContentCore(); }
        }

        protected GuidedWizardPageViewModel()
        {
            // Each command pairs an execute wrapper with its can-execute wrapper, and both call
            // into the same virtual hooks.
            _BackCommand = new DelegateCommand(DoBackCommand, CanDoBackCommand);
            _NextCommand = new DelegateCommand(DoNextCommand, CanDoNextCommand);
            _RestartCommand = new DelegateCommand(DoRestartCommand, CanDoRestartCommand);
            _FinishCommand = new DelegateCommand(DoFinishCommand, CanDoFinishCommand);
            _CloseCommand = new DelegateCommand(DoCloseCommand, CanDoCloseCommand);
        }

        protected virtual string GetDescriptionCore()
        {
            return null;
        }

        // BACK
        private void DoBackCommand()
        {
            // Execute can be invoked without a fresh CanExecute query, so the guard is checked
            // again. When the hook returns false, the call does nothing.
            if (!CanDoBackCommand())
            {
                return;
            }

            DoBackCommandCore();
        }

        // BACK
        private bool CanDoBackCommand()
        {
            // Kept as a thin wrapper so the command and the execute guard use the same hook and
            // cannot disagree.
            return GetCanDoBackCommandCore();
        }

        // NEXT
        private void DoNextCommand()
        {
            if (!CanDoNextCommand())
            {
                return;
            }

            DoNextCommandCore();
        }

        // NEXT
        private bool CanDoNextCommand()
        {
            return GetCanDoNextCommandCore();
        }

        // RESTART
        private void DoRestartCommand()
        {
            if (!CanDoRestartCommand())
            {
                return;
            }

            DoRestartCommandCore();
        }

        // RESTART
        private bool CanDoRestartCommand()
        {
            return GetCanDoRestartCommandCore();
        }

        // FINISH
        private void DoFinishCommand()
        {
            if (!CanDoFinishCommand())
            {
                return;
            }

            DoFinishCommandCore();
        }

        // FINISH
        private bool CanDoFinishCommand()
        {
            return GetCanDoFinishCommandCore();
        }

        // CLOSE
        private void DoCloseCommand()
        {
            if (!CanDoCloseCommand())
            {
                return;
            }

            DoCloseCommandCore();
        }


        // CLOSE
        private bool CanDoCloseCommand()
        {
            return GetCanDoCloseCommandCore();
        }

        // BACK
        protected virtual void DoBackCommandCore()
        {
            // By default the page does not navigate itself; it raises a request that the base
            // class passes on.
            RaiseRequestBack();
        }

        protected virtual bool GetCanDoBackCommandCore()
        {
            // False by default, so the button stays disabled until a subclass overrides this.
            return false;
        }

        // NEXT
        protected virtual void DoNextCommandCore()
        {
            RaiseRequestNext();
        }

        protected virtual bool GetCanDoNextCommandCore()
        {
            return false;
        }

        // RESTART
        protected virtual void DoRestartCommandCore()
        {
            RaiseRequestRestart();
        }

        protected virtual bool GetCanDoRestartCommandCore()
        {
            return false;
        }

        // FINISH
        protected virtual void DoFinishCommandCore()
        {
            // Finish and Close share the same close request and differ only in the flag: true for
            // Finish, false for Close.
            RaiseRequestClose(true);
        }

        protected virtual bool GetCanDoFinishCommandCore()
        {
            return false;
        }

        // CLOSE
        protected virtual void DoCloseCommandCore()
        {
            RaiseRequestClose(false);
        }

        protected virtual bool GetCanDoCloseCommandCore()
        {
            return false;
        }

        // Raise can execute changed.
        protected virtual void RaiseNextCanExecuteChanged()
        {
            // This is a static call on DelegateCommand and is not tied to the Next command
            // instance.
            DelegateCommand.InvalidateRequerySuggested();
        }

        protected void RaiseAllNavigationCanExecuteChanged()
        {
            // Only the Next hook is called, so overriding RaiseNextCanExecuteChanged also changes
            // what this method does for all navigation commands.
            RaiseNextCanExecuteChanged();
        }

        //
        // VISIBILITY
        //

        // Get visibility.
        protected virtual Visibility GetBackButtonVisibilityCore()
        {
            // Collapsed by default, so each button is hidden unless a subclass returns another
            // value.
            return Visibility.Collapsed;
        }

        protected virtual Visibility GetNextButtonVisibilityCore()
        {
            return Visibility.Collapsed;
        }

        protected virtual Visibility GetRestartButtonVisibilityCore()
        {
            return Visibility.Collapsed;
        }

        protected virtual Visibility GetFinishButtonVisibilityCore()
        {
            return Visibility.Collapsed;
        }

        protected virtual Visibility GetCloseButtonVisibilityCore()
        {
            return Visibility.Collapsed;
        }

        // Raise visibility changed.
        protected virtual void RaiseBackButtonVisibilityChanged()
        {
            // Raises the notification without comparing old and new values, so every call makes
            // bindings re-read the hook.
            OnPropertyChanged(() => BackButtonVisibility);
        }

        protected virtual void RaiseNextButtonVisibilityChanged()
        {
            OnPropertyChanged(() => NextButtonVisibility);
        }

        protected virtual void RaiseRestartButtonVisibilityChanged()
        {
            OnPropertyChanged(() => RestartButtonVisibility);
        }

        protected virtual void RaiseFinishButtonVisibilityChanged()
        {
            OnPropertyChanged(() => FinishButtonVisibility);
        }

        protected virtual void RaiseCloseButtonVisibilityChanged()
        {
            OnPropertyChanged(() => CloseButtonVisibility);
        }

        protected void RaiseAllNavigationVisibilityChanged()
        {
            // Raises all five visibility notifications in a fixed order. Use this after a state
            // change that affects several buttons at once.
            RaiseBackButtonVisibilityChanged();
            RaiseNextButtonVisibilityChanged();
            RaiseRestartButtonVisibilityChanged();
            RaiseFinishButtonVisibilityChanged();
            RaiseCloseButtonVisibilityChanged();
        }

        //
        // CONTENT
        //

        // Get content.
        protected virtual object GetBackButtonContentCore()
        {
            // Null by default, leaving the button's content to whatever the view supplies when the
            // bound value is null.
            return null;
        }

        protected virtual object GetNextButtonContentCore()
        {
            return null;
        }

        protected virtual object GetRestartButtonContentCore()
        {
            return null;
        }

        protected virtual object GetFinishButtonContentCore()
        {
            return null;
        }

        protected virtual object GetCloseButtonContentCore()
        {
            return null;
        }

        // Raise content changed.
        protected virtual void RaiseBackButtonContentChanged()
        {
            OnPropertyChanged(() => BackButtonContent);
        }

        protected virtual void RaiseNextButtonContentChanged()
        {
            OnPropertyChanged(() => NextButtonContent);
        }

        protected virtual void RaiseRestartButtonContentChanged()
        {
            OnPropertyChanged(() => RestartButtonContent);
        }

        protected virtual void RaiseFinishButtonContentChanged()
        {
            OnPropertyChanged(() => FinishButtonContent);
        }

        protected virtual void RaiseCloseButtonContentChanged()
        {
            OnPropertyChanged(() => CloseButtonContent);
        }

        protected void RaiseAllNavigationContentChanged()
        {
            // Raises all five content notifications in the same order as the visibility group.
            RaiseBackButtonContentChanged();
            RaiseNextButtonContentChanged();
            RaiseRestartButtonContentChanged();
            RaiseFinishButtonContentChanged();
            RaiseCloseButtonContentChanged();
        }
    }
}
