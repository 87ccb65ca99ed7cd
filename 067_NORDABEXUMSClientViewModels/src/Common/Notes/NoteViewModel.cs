/*
 * Wraps a note model for binding. Simple properties read and write Model directly and raise a
 * notification only when the value changes. Nested parts (note type, creating user, print-on
 * choice, priority) are held both as child models in Model and as cached child view models. The
 * constructor replaces any null nested model with an empty instance before creating the wrappers,
 * so each cached view model starts out wrapping the object Model holds. The non-generic abstract
 * class fixes the model type to Note.
 */
using NORDABEX.UMS.Shared.Models;
using System;
using System.Diagnostics;

namespace NORDABEX.UMS.Client.ViewModels.Common.Notes
{
    /// <summary>
    /// Base for view models over plain Note models; it only passes the model to the generic
    /// constructor.
    /// </summary>
    public abstract class NoteViewModel : NoteViewModel<Note>
    {
        public NoteViewModel(Note Note) : base(Note)
        {
        }
    }

    /// <summary>
    /// T must be a Note with a parameterless constructor. The debugger display shows Subject and
    /// NoteText together.
    /// </summary>
    [DebuggerDisplay("{Subject} - {NoteText}")]
    public class NoteViewModel<T> : ViewModelBase<T>, INoteViewModel where T : Note, new()
    {
        /// <summary>
        /// Cached child view models: non-null after construction, and only a setter can make them
        /// null.
        /// </summary>
        private NoteTypeViewModel _NoteType;
        private UserViewModel _UserCreated;
        private NotePrintOnViewModel _PrintOn;
        private PriorityViewModel _Priority;

        public int NoteID
        { get => Model.NoteID; }

        public NoteTypeViewModel NoteType
        {
            get => _NoteType;
            // Null leaves the cache null but stores an empty NoteType in Model, so Model.NoteType
            // stays non-null.
            set
            {
                if (_NoteType == value) { return; }
                _NoteType = value;
                if (value != null)
                {
                    Model.NoteType = value.Model;
                }
                else
                {
                    Model.NoteType = new NORDABEX.UMS.Shared.Models.NoteType();
                }
                OnPropertyChanged(() => NoteType);
            }
        }

        /// <summary>
        /// Virtual so derived view models can add validation attributes or extra notifications, as
        /// EventViewModel does.
        /// </summary>
        public virtual string Subject
        {
            get => Model.Subject;
            set
            {
                // An equal string is ignored, so writing back the same text raises no
                // notification.
                if (Model.Subject == value) { return; }
                Model.Subject = value;
                OnPropertyChanged(() => Subject);
            }
        }

        public virtual string NoteText
        {
            get => Model.NoteText;
            set
            {
                if (Model.NoteText == value) { return; }
                Model.NoteText = value;
                OnPropertyChanged(() => NoteText);
            }
        }

        public DateTime DateCreated
        {
            get => Model.DateCreated;
            set
            {
                if (Model.DateCreated == value) { return; }
                Model.DateCreated = value;
                OnPropertyChanged(() => DateCreated);
            }
        }

        public UserViewModel UserCreated
        {
            get => _UserCreated;
            set
            {
                if (_UserCreated == value) { return; }
                _UserCreated = value;
                // A non-null user's model goes into Model; null stores an empty User instead, as
                // with the other nested parts.
                if (value != null)
                {
                    Model.UserCreated = value.Model;
                }
                else
                {
                    Model.UserCreated = new User();
                }
                OnPropertyChanged(() => UserCreated);
            }
        }

        public virtual bool IsDisplayed
        {
            get => Model.IsDisplayed;
            set
            {
                if (Model.IsDisplayed == value) { return; }
                Model.IsDisplayed = value;
                OnPropertyChanged(() => IsDisplayed);
            }
        }

        public bool IsGraceNote
        {
            get => Model.IsGraceNote;
            set
            {
                if (Model.IsGraceNote == value) { return; }
                Model.IsGraceNote = value;
                OnPropertyChanged(() => IsGraceNote);
            }
        }

        public bool IsMessageCenterNote
        {
            get => Model.IsMessageCenterNote;
            set
            {
                if (Model.IsMessageCenterNote == value) { return; }
                Model.IsMessageCenterNote = value;
                OnPropertyChanged(() => IsMessageCenterNote);
            }
        }

        public string FileName
        {
            get => Model.FileName;
            set
            {
                if (Model.FileName == value) { return; }
                Model.FileName = value;
                OnPropertyChanged(() => FileName);
            }
        }

        public NotePrintOnViewModel PrintOn
        {
            get => _PrintOn;
            set
            {
                if (_PrintOn == value) { return; }
                _PrintOn = value;
                if (value != null)
                {
                    // Model is given the wrapped NotePrintOn, so saving the note carries the
                    // chosen print-on entry.
                    Model.PrintOn = value.Model;
                }
                else
                {
                    Model.PrintOn = new NotePrintOn();
                }
                OnPropertyChanged(() => PrintOn);
            }
        }

        /// <summary>
        /// Virtual; EventViewModel overrides it to attach a date-order check.
        /// </summary>
        public virtual DateTime ExpirationDate
        {
            get => Model.ExpirationDate;
            set
            {
                if (Model.ExpirationDate == value) { return; }
                Model.ExpirationDate = value;
                OnPropertyChanged(() => ExpirationDate);
            }
        }

        public bool IsPaymentCenterNote
        {
            get => Model.IsPaymentCenterNote;
            set
            {
                if (Model.IsPaymentCenterNote == value) { return; }
                Model.IsPaymentCenterNote = value;
                OnPropertyChanged(() => IsPaymentCenterNote);
            }
        }

        public virtual PriorityViewModel Priority
        {
            get => _Priority;
            set
            {
                // Null stores an empty Priority in Model while the cache stays null. PriorityID
                // then reads 0 and PriorityType reads PriorityType.None.
                if (_Priority == value) { return; }
                _Priority = value;
                if (value != null)
                {
                    Model.Priority = value.Model;
                }
                else
                {
                    Model.Priority = new NORDABEX.UMS.Shared.Models.Priority();
                }
                OnPropertyChanged(() => Priority);
            }
        }

        /// <summary>
        /// 0 when no priority view model is held.
        /// </summary>
        public int PriorityID
        {
            get
            {
                var elem = Priority;
                if (elem == null) { return 0; }
                return elem.PriorityID;
            }
        }

        public PriorityType PriorityType
        {
            get
            {
                var elem = Priority;
                if (elem == null) { return PriorityType.None; }
                return elem.PriorityType;
            }
        }

        /// <summary>
        /// Virtual; EventViewModel overrides it to raise notifications for the values derived from
        /// this date.
        /// </summary>
        public virtual DateTime EffectiveDate
        {
            get => Model.EffectiveDate;
            set
            {
                if (Model.EffectiveDate == value) { return; }
                Model.EffectiveDate = value;
                OnPropertyChanged(() => EffectiveDate);
            }
        }

        /// <summary>
        /// Order matters: each nested model is made non-null first and then wrapped, so the
        /// UserCreated, PrintOn, Priority and NoteType view models share the instances in Model.
        /// UserAltered is only filled with an empty User, not wrapped.
        /// </summary>
        public NoteViewModel(T Note) : base(Note)
        {
            if (Model.UserAltered == null)
            {
                Model.UserAltered = new NORDABEX.UMS.Shared.Models.User();
            }

            if (Model.UserCreated == null)
            {
                Model.UserCreated = new NORDABEX.UMS.Shared.Models.User();
            }

            if (Model.PrintOn == null)
            {
                Model.PrintOn = new NORDABEX.UMS.Shared.Models.NotePrintOn();
            }

            if (Model.Priority == null)
            {
                Model.Priority = new NORDABEX.UMS.Shared.Models.Priority();
            }

            if (Model.NoteType == null)
            {
                Model.NoteType = new NORDABEX.UMS.Shared.Models.NoteType();
            }

            _UserCreated = new UserViewModel(Model.UserCreated);
            _PrintOn = new NotePrintOnViewModel(Model.PrintOn);
            _Priority = new PriorityViewModel(Model.Priority);
            _NoteType = new NoteTypeViewModel(Model.NoteType);
        }
    }
}
