/*
 * Backs a dialog for editing one phone number. It loads the phone types once at construction
 * through ICommonUtils and resolves the active phone's type from that list whenever ActivePhone
 * changes. OK enables validation on the phone and closes the dialog with a true result only when
 * the phone passes. Close always closes it with a false result. The title shows new or modify mode
 * depending on whether the phone already has a positive PhoneID.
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
using PhoneType = NORDABEX.UMS.Shared.Models.PhoneType;

namespace NORDABEX.UMS.Client.Common.ViewModels.Common.Phone
{
    public class EditPhoneViewModel : ViewModelBase
    {
        #region Fields

        /// <summary>
        /// Set only via ActivePhone, whose setter runs DetachPhone and AttachPhone around each
        /// change.
        /// </summary>
        private PhoneViewModel _ActivePhone;

        private Boolean _LockIsPrimary;

        /// <summary>
        /// Loaded once by the constructor. It is the only source AttachPhone searches, and the view
        /// binds to it through AllPhoneTypesView.
        /// </summary>
        private readonly SyncObservableCollection<PhoneTypeViewModel> _AllPhoneTypes;
        private readonly SyncListCollectionView _AllPhoneTypesView;
        /// <summary>
        /// Counts outstanding wait requests; for example, true, true, false leaves 1, so the cursor
        /// stays busy until a second false.
        /// </summary>
        private Int32 _UseWaitCursor;
        private readonly DelegateCommand _OKCommand;
        private readonly DelegateCommand _CloseCommand;

        #endregion

        #region Constructors

        /// <summary>
        /// Delegates to the main constructor with editing allowed.
        /// </summary>
        public EditPhoneViewModel()
            : this(true)
        {
        }

        public EditPhoneViewModel(Boolean canEdit)

        {
            CanEditPhone = canEdit;
            // OK can run only while a phone is active, and Close can always run.
            _OKCommand = new DelegateCommand(DoSaveCommand, CanDoSaveCommand);
            _CloseCommand = new DelegateCommand(DoCloseCommand, CanDoCloseCommand);

            _AllPhoneTypes = new SyncObservableCollection<PhoneTypeViewModel>();
            _AllPhoneTypesView = new SyncListCollectionView(_AllPhoneTypes);

            // Blocking remote call during construction; an exception from it is not handled here
            // and aborts creating the view model.
            ModelCollection<PhoneType> models = RemoteObjects.Invoke<ICommonUtils, ModelCollection<PhoneType>>(r => r.GetPhoneTypes());
            // Each model is wrapped with PhoneTypeViewModel.FromModel, in the order the service
            // returns them.
            _AllPhoneTypes.AddRange(models.Select(o => PhoneTypeViewModel.FromModel(o)));
        }

        #endregion

        #region Properties

        public PhoneViewModel ActivePhone
        {
            get
            {
                return _ActivePhone;
            }
            set
            {
                // Same instance, including null over null: nothing to attach, and no change events
                // are raised.
                if (_ActivePhone == value)
                {
                    return;
                }
                if (_ActivePhone != null)
                {
                    DetachPhone(_ActivePhone);
                }

                _ActivePhone = value;

                if (_ActivePhone != null)
                {
                    AttachPhone(_ActivePhone);
                }

                // HasActivePhone and HasActiveNewPhone are computed from ActivePhone, so the view
                // is told about all three.
                OnPropertyChanged(() => ActivePhone);
                OnPropertyChanged(() => HasActivePhone);
                OnPropertyChanged(() => HasActiveNewPhone);
            }
        }

        public Boolean HasActivePhone
        {
            get
            {
                return ActivePhone != null;
            }
        }

        public Boolean HasActiveNewPhone
        {
            get
            {
                // PhoneID 0 or below counts as new (0 gives true, 42 gives false). Without an
                // active phone the first test fails and PhoneID is never read.
                return HasActivePhone == true && (ActivePhone.PhoneID > 0) == false;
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

        public IEnumerable<PhoneTypeViewModel> AllPhoneTypes
        {
            get
            {
                return _AllPhoneTypes;
            }
        }

        public ICollectionView AllPhoneTypesView
        {
            get
            {
                return _AllPhoneTypesView;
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
                // Interlocked makes increments and decrements from different threads land without
                // lost updates.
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
        /// Determines whether the phone numbers may be edited by the current user
        /// </summary>
        public Boolean CanEditPhone { get; private set; }

        #endregion

        #region Events

        public event EventHandler<RequestCloseEventArgs> RequestClose;

        #endregion

        #region Methods

        private void DoSaveCommand()
        {
            // Guards against a direct Execute call while no phone is active.
            if (CanDoSaveCommand() == false)
            {
                return;
            }

            PhoneViewModel vm = ActivePhone;
            // Validation must be on before IsValid is read; a failing phone leaves the dialog open
            // with no event raised.
            vm.IsValidating = true;
            if (vm.IsValid == false)
            {
                return;
            }

            RaiseRequestClose(true);
        }

        private Boolean CanDoSaveCommand()
        {
            return HasActivePhone;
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
        /// Requires a non-null phone. A positive PhoneTypeID selects the loaded type with that ID,
        /// or null if none matches; any other value falls back to the first loaded type, or null
        /// when the list is empty.
        /// </summary>
        private void AttachPhone(PhoneViewModel Phone)
        {
            if (Phone == null)
            {
                throw new ArgumentNullException("Phone");
            }

            if (Phone.PhoneTypeID > 0)
            {
                Phone.PhoneType = AllPhoneTypes.Where(o => (o.PhoneTypeID == Phone.PhoneTypeID)).FirstOrDefault();
            }
            else
            {
                Phone.PhoneType = AllPhoneTypes.FirstOrDefault();
            }
        }

        /// <summary>
        /// Performs only the argument check; the outgoing phone is otherwise left as it was.
        /// </summary>
        private void DetachPhone(PhoneViewModel Phone)
        {
            if (Phone == null)
            {
                throw new ArgumentNullException("Phone");
            }


        }

        private String GetFormText()
        {
            // Looks up the "EditPhone" title in New mode for a phone without a positive ID and in
            // Modify mode otherwise.
            return AccessManager.GetFormText("EditPhone", (HasActiveNewPhone == true ? FormMode.New : FormMode.Modify));
        }
        protected void RaiseRequestClose(Boolean DialogResult)
        {
            // Reading the event into a local first keeps the null test and the invocation on the
            // same delegate, even if handlers change concurrently.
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
