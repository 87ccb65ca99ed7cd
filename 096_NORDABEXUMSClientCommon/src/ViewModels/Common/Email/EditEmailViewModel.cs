/*
 * Backs a dialog for editing one email address. The constructor fetches the email types from the
 * remote ICommonUtils service, and assigning ActiveEmail links the email to one of those types. OK
 * turns on validation for the email and raises RequestClose with true only when the email is
 * valid. Close raises it with false, and the handler of RequestClose decides what to do with each
 * result. The form title switches between new and modify modes depending on whether the active
 * email has a positive EmailID.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Linq.Expressions;
using System.Threading;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Collections;
using NORDABEX.UMS.Client.ViewModels.Common.Information;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.FWK.UI;
using FormMode = NORDABEX.UMS.FWK.UI.FormMode;

namespace NORDABEX.UMS.Client.Common.ViewModels.Common.Email
{
    public class EditEmailViewModel : ViewModelBase
    {
        #region Fields

        /// <summary>
        /// The email being edited; assign it through ActiveEmail so that AttachEmail resolves its
        /// type.
        /// </summary>
        private EmailViewModel _ActiveEmail;

        private Boolean _LockIsPrimary;

        /// <summary>
        /// Filled in the constructor. AttachEmail looks up types here, and the view binds to it
        /// through AllEmailTypesView.
        /// </summary>
        private readonly SyncObservableCollection<EmailTypeViewModel> _AllEmailTypes;
        private readonly SyncListCollectionView _AllEmailTypesView;
        /// <summary>
        /// A counter rather than a flag, so wait requests stack: after two true sets and one false
        /// set it is still 1, and UseWaitCursor stays true.
        /// </summary>
        private Int32 _UseWaitCursor;
        private readonly DelegateCommand _OKCommand;
        private readonly DelegateCommand _CloseCommand;
      
        #endregion
        
        #region Constructors

        /// <summary>
        /// The parameterless form allows editing.
        /// </summary>
        public EditEmailViewModel() : this(true)
        {
        }

        public EditEmailViewModel(Boolean canEdit)
            
        {
            CanEditEmail = canEdit;
           // OK is enabled only while an email is active, and Close is always enabled.
           _OKCommand = new DelegateCommand(DoSaveCommand, CanDoSaveCommand);
           _CloseCommand = new DelegateCommand(DoCloseCommand, CanDoCloseCommand);

            _AllEmailTypes = new SyncObservableCollection<EmailTypeViewModel>();
            _AllEmailTypesView = new SyncListCollectionView(_AllEmailTypes);

            // A synchronous remote call inside the constructor; nothing here catches its failures,
            // so they escape from construction.
            ModelCollection<EmailType> models = RemoteObjects.Invoke<ICommonUtils, ModelCollection<EmailType>>(r => r.GetEmailTypes());
            _AllEmailTypes.AddRange(models.Select(o => new EmailTypeViewModel(o)));

        }
        
        #endregion

        #region Properties

        public EmailViewModel ActiveEmail
        {
            get
            {
                return _ActiveEmail;
            }
            set
            {
                // Reassigning the same instance, or null over null, returns here, so attach and
                // notifications are not repeated.
                if (_ActiveEmail == value)
                {
                    return;
                }
                if (_ActiveEmail != null)
                {
                    DetachEmail(_ActiveEmail);
                }

                _ActiveEmail = value;

                if (_ActiveEmail != null)
                {
                    AttachEmail(_ActiveEmail);
                }

                // The two derived flags depend on ActiveEmail, so they are raised together with
                // it; FormText gets no notification here.
                OnPropertyChanged(() => ActiveEmail);
                OnPropertyChanged(() => HasActiveEmail);
                OnPropertyChanged(() => HasActiveNewEmail);
            }
        }

        public Boolean HasActiveEmail
        {
            get
            {
                return ActiveEmail != null;
            }
        }

        public Boolean HasActiveNewEmail
        {
            get
            {
                // A zero or negative EmailID counts as new: EmailID 0 gives true and 15 gives
                // false. A null ActiveEmail short-circuits to false before EmailID is read.
                return HasActiveEmail == true && (ActiveEmail.EmailID > 0) == false;
            }
        }

        public Boolean LockIsPrimary
        {
            get
            {
                return _LockIsPrimary;
            }
            set
            {
                if (_LockIsPrimary == value)
                {
                    return;
                }

                _LockIsPrimary = value;
                OnPropertyChanged(() => LockIsPrimary);
            }
        }

        public IEnumerable<EmailTypeViewModel> AllEmailTypes
        {
            get
            {
                return _AllEmailTypes;
            }
        }

        public ICollectionView AllEmailTypesView
        {
            get
            {
                return _AllEmailTypesView;
            }
        }

        public String FormText
        {
            get
            {

                    return GetFormText();               
            }
        }

        public Window OwnerWindow { get; set; }

        public Boolean UseWaitCursor
        {
            get
            {
                return _UseWaitCursor > 0;
            }
            set
            {
                // Interlocked keeps the counter consistent if several threads set the property at
                // once.
                if (value == true)
                {
                    Interlocked.Increment(ref _UseWaitCursor);
                }
                else
                {
                    Interlocked.Decrement(ref _UseWaitCursor);
                }
                OnPropertyChanged(() => UseWaitCursor);
            }
        }

        public ICommand OKCommand
        {
            get
            {
                return _OKCommand;
            }
        }

        public ICommand CloseCommand
        {
            get
            {
                return _CloseCommand;
            }
        }

        /// <summary>
        /// Determines whether the email addresses may be edited by the current user
        /// </summary>
        public Boolean CanEditEmail { get; private set; }

        #endregion

        #region Events

        public event EventHandler<RequestCloseEventArgs> RequestClose;

        #endregion

        #region Methods

        private void DoSaveCommand()
        {
            // Re-checks the guard because Execute can be called without CanExecute having been
            // consulted.
            if (CanDoSaveCommand() == false)
            {
                return;
            }
            
            EmailViewModel vm = ActiveEmail;
            // Validation is switched on before IsValid is read. An invalid email keeps the dialog
            // open, and nothing is raised.
            vm.IsValidating = true;
            if (vm.IsValid == false)
            {
                return;
            }

            RaiseRequestClose(true);
        }

        private Boolean CanDoSaveCommand()
        {
            return HasActiveEmail;
        }

        private void DoCloseCommand()
        {
            if (CanDoCloseCommand() == false)
            {
                return;
            }
            RaiseRequestClose(false);
        }

        private Boolean CanDoCloseCommand()
        {
            return true;
        }

        #region Private Helpers

        /// <summary>
        /// Precondition: Email is not null. With a positive EmailTypeID the matching loaded type is
        /// chosen, and a missing match sets EmailType to null. Otherwise the first loaded type is
        /// used, or null if no types were loaded.
        /// </summary>
        private void AttachEmail(EmailViewModel Email)
        {
            if (Email == null)
            {
                throw new ArgumentNullException("Email");
            }

            if (Email.EmailTypeID > 0)
            {
                Email.EmailType = AllEmailTypes.Where(o => (o.EmailTypeID == Email.EmailTypeID)).FirstOrDefault();
            }
            else
            {
                Email.EmailType = AllEmailTypes.FirstOrDefault();
            }
        }

        /// <summary>
        /// Only checks the argument; leaving an email makes no other change to it.
        /// </summary>
        private void DetachEmail(EmailViewModel Email)
        {
            if (Email == null)
            {
                throw new ArgumentNullException("Email");
            }


        }

        private String GetFormText()
        {
            // The title comes from the "EditEmail" key, in New mode when the active email has no
            // positive ID and in Modify mode otherwise.
            return AccessManager.GetFormText("EditEmail", (HasActiveNewEmail == true ? FormMode.New : FormMode.Modify));            
        }
        protected void RaiseRequestClose(Boolean DialogResult)
        {
            // Copying the delegate before the null test means a handler removed on another thread
            // between the test and the call cannot cause a null reference.
            EventHandler<RequestCloseEventArgs> temp = RequestClose;
            if (temp != null)
            {
                temp(this, new RequestCloseEventArgs(DialogResult));
            }
        }
        #endregion
        #endregion
    }
}
