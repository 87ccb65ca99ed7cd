/*
 * Backs a dialog that creates a new state record. OK validates the active state, sends it to the
 * code library service for creation, stores the returned ID and asks the view to close with a true
 * result. Close asks the view to close with false. The view listens to RequestClose, and
 * OwnerWindow is the parent of any error message box. HasActiveState and HasActiveNewState are
 * derived from ActiveState, which is why its setter raises change notices for all three.
 */
using NORDABEX.UMS.Client.Utils;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Common.Information;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Shared.Models;
using System;
using System.Linq.Expressions;
using System.Threading;
using System.Windows;
using System.Windows.Input;
using FormMode = NORDABEX.UMS.FWK.UI.FormMode;

namespace NORDABEX.UMS.Client.Common.ViewModels.Common.Address
{
    public class EditStateViewModel : ViewModelBase
    {
        private int _UseWaitCursor;
        private StateViewModel _ActiveState;

        private readonly DelegateCommand _OKCommand;
        private readonly DelegateCommand _CloseCommand;

        public StateViewModel ActiveState
        {
            get { return _ActiveState; }
            set
            {
                // Assigning the same instance is ignored, so no change notices fire.
                if (_ActiveState == value)
                    return;
                _ActiveState = value;
                OnPropertyChanged(() => ActiveState);
                OnPropertyChanged(() => HasActiveState);
                OnPropertyChanged(() => HasActiveNewState);
            }
        }

        public bool HasActiveState
        {
            get { return ActiveState != null; }
        }

        public bool HasActiveNewState
        {
            // A StateID of zero or below marks a state that is not yet stored, and it also selects
            // New mode for the form title.
            get { return HasActiveState && ActiveState.StateID <= 0; }
        }

        public string FormText
        {
            get { return GetFormText(); }
        }

        public Window OwnerWindow { get; set; }

        /// <summary>
        /// A counter rather than a flag: each true adds one and each false removes one, so the
        /// cursor stays until the last nested busy section ends. Interlocked keeps the count
        /// correct across threads.
        /// </summary>
        public bool UseWaitCursor
        {
            get { return _UseWaitCursor > 0; }
            set
            {
                if (value)
                    Interlocked.Increment(ref _UseWaitCursor);
                else
                    Interlocked.Decrement(ref _UseWaitCursor);

                OnPropertyChanged(() => UseWaitCursor);
            }
        }

        public ICommand OKCommand
        {
            get { return _OKCommand; }
        }

        public ICommand CloseCommand
        {
            get { return _CloseCommand; }
        }

        public event EventHandler<RequestCloseEventArgs> RequestClose;

        public EditStateViewModel()
        {
            _OKCommand = new DelegateCommand(DoSaveCommand, CanDoSaveCommand);
            _CloseCommand = new DelegateCommand(DoCloseCommand, CanDoCloseCommand);
        }

        private void DoSaveCommand()
        {
            if (!CanDoSaveCommand())
                return;

            // Force all validation rules to start working.
            ActiveState.IsValidating = true;

            // Abort if required fields are invalid.
            if (!ActiveState.IsValid)
                return;

            try
            {
                // Save only creates records; a stored state reaches this NotSupportedException and
                // is reported through the general error message.
                if (!HasActiveNewState)
                    throw new NotSupportedException();

                // The service takes the exported state as XML and returns the new ID, which is
                // written back to the model before the bindings refresh.
                ActiveState.Model.StateID = RemoteObjects.Invoke<ICodeLibrary, int>(r => r.CreateState(ActiveState.Export().GetXml()));
                ActiveState.NotifyAllPropertiesChanged();

                RaiseRequestClose(true);
            }
            catch (FacadeException ex)
            {
                // Service faults use their own message text, and any other exception is shown with
                // the default error type.
                this.ShowMessageBox(OwnerWindow, CustomMessage.Get(ex), GetFormText(), MessageBoxButton.OK, MessageBoxImage.Hand);
            }
            catch (Exception ex)
            {
                this.ShowMessageBox(OwnerWindow, CustomMessage.Get(ex, ErrorType.Default), GetFormText(), MessageBoxButton.OK, MessageBoxImage.Hand);
            }
        }

        private bool CanDoSaveCommand()
        {
            // Save also needs a country to be chosen, that is, a CountryID above zero.
            return HasActiveState && ActiveState.CountryID > 0;
        }        

        private void DoCloseCommand()
        {
            if (!CanDoCloseCommand())
                return;

            RaiseRequestClose(false);
        }

        private bool CanDoCloseCommand()
        {
            return true;
        }

        private string GetFormText()
        {
            return AccessManager.GetFormText("EditState", HasActiveNewState ? FormMode.New : FormMode.Edit);
        }

        protected void RaiseRequestClose(bool DialogResult)
        {
            var handler = RequestClose;
            if (handler != null)
                handler(this, new RequestCloseEventArgs(DialogResult));
        }
    }
}
