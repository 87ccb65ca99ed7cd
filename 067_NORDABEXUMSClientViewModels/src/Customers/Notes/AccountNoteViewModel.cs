/*
 * Wraps an AccountNote model for editing and keeps its child view models and the matching model
 * fields in step. The setters for customer, location, category, print-on and users write through
 * to Model, swapping in an empty model object for null, then raise change notifications for the
 * derived properties that depend on them. The selected note-for type decides which flags, print-on
 * choices and note-for types are allowed, and changing it clears any setting the new type no
 * longer permits. Validation errors from the indexer stay hidden until IsValidating is set, and a
 * PropertyError handler further filters expiration-date errors.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data;
using System.Drawing;
using System.Linq;
using NORDABEX.UMS.Client.ViewModels.Attributes.DataAnnotations;
using NORDABEX.UMS.Client.ViewModels.Collections;
using NORDABEX.UMS.Client.ViewModels.Common;
using NORDABEX.UMS.Client.ViewModels.Common.Notes;
using NORDABEX.UMS.Client.ViewModels.Locations;
using NORDABEX.UMS.FWK.UI;
using static NORDABEX.UMS.FWK.UI.ControlEnumerations;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Customers;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using ClientEnumerations = NORDABEX.UMS.Client.Utils.Enumerations;
using NoteType = NORDABEX.UMS.Shared.Models.NoteType;

namespace NORDABEX.UMS.Client.ViewModels.Customers.Notes
{
    public partial class AccountNoteViewModel : ViewModelBase<AccountNote>, IAttachmentHostNoteViewModel
    {
        #region Fields (9) 

        /// <summary>
        /// Each child view model field wraps a model object that is also held by Model. The
        /// constructor sets these fields directly, so it raises no change notifications.
        /// </summary>
        private readonly SyncObservableCollection<DocumentViewModel> _Attachments;
        private bool _IsValidating;
        private CustomerViewModel _Customer;
        private LocationViewModel _Location;
        private NORDABEXConstantEntryViewModel _NoteFor;
        private NoteTypeViewModel _NoteCategory;
        private NotePrintOnViewModel _NotePrintOn;
        private UserViewModel _UserCreated;
        private UserViewModel _UserAltered;

        #endregion Fields 

        #region Properties 

        /// <summary>
        /// A NoteID of zero or less marks a note that has not been saved yet. IsNew and the
        /// expiration-date error filter rely on this.
        /// </summary>
        public int NoteID { get { return Model.NoteID; } }
        public bool IsNew { get { return NoteID <= 0; } }

        public CustomerViewModel Customer
        {
            get { return _Customer; }

            set
            {
                // Reference comparison: setting the same view model again does nothing. Setting a
                // different one that wraps the same customer still replaces Model.Customer and
                // raises notifications.
                if (_Customer == value) return;

                _Customer = value;

                // Model.Customer is never left null, so code that reads Model.Customer needs no
                // null check.
                if (value != null) Model.Customer = value.Model;
                else Model.Customer = new Customer();

                OnPropertyChanged(() => Customer);
                OnPropertyChanged(() => CustomerID);
                // Whether a customer is present changes which note-for types are offered; see
                // ValidNoteForTypes.
                OnPropertyChanged(() => ValidNoteForTypes);
            }
        }
        public int CustomerID { get { if (Customer == null) return 0; return Customer.CustomerID; } }

        public LocationViewModel Location
        {
            get { return _Location; }

            set
            {
                if (_Location == value) return;

                _Location = value;

                if (value != null) Model.Location = value.Model;
                else Model.Location = new Location();

                OnPropertyChanged(() => Location);
                OnPropertyChanged(() => LocationID);
                // Whether a location is present changes which note-for types are offered; see
                // ValidNoteForTypes.
                OnPropertyChanged(() => ValidNoteForTypes);
            }
        }
        public int LocationID { get { if (Location == null) return 0; return Location.LocationID; } }

        [NordabexRangeProperty("NoteForID", 1, int.MaxValue, ClientExceptionName.RequiredField, "note type")]
        public NORDABEXConstantEntryViewModel NoteFor
        {
            get { return _NoteFor; }

            set
            {
                if (_NoteFor == value) return;

                // The field is assigned before the checks below, so the Can* properties and
                // ValidPrintOnTypes are evaluated against the new note-for type.
                _NoteFor = value;

                if (value != null)
                {
                    // Model.NoteForID still holds the previous type here, so Swapped is set when
                    // the note moves between Location and a type whose numeric value is lower than
                    // Location, in either direction. Moves between two types that are both below
                    // Location, or repeated selection of Location, leave Swapped false.
                    if (Model.NoteForID == (int)ClientEnumerations.NoteFor.Location && Convert.ToInt32(value.CONST_VAL) < (int)ClientEnumerations.NoteFor.Location) Model.Swapped = true;
                    else if (Model.NoteForID < (int)ClientEnumerations.NoteFor.Location && Convert.ToInt32(value.CONST_VAL) == (int)ClientEnumerations.NoteFor.Location) Model.Swapped = true;
                    else Model.Swapped = false;

                    Model.NoteForID = Convert.ToInt32(value.CONST_VAL);
                }
                else Model.NoteForID = 0;

                // Clears flags the new type does not allow. For example, switching from Account to
                // Location makes CanAddGraceNote, CanSetIsDisplayed and CanSetIsPaymentCenter
                // false, so all three flags are reset through their setters, which raise their own
                // notifications.
                if (IsGrace && !CanAddGraceNote) IsGrace = false;
                if (IsDisplayed && !CanSetIsDisplayed) IsDisplayed = false;
                if (IsPaymentCenter && !CanSetIsPaymentCenter) IsPaymentCenter = false;
                // A print-on choice that is no longer valid is dropped. For instance, a customer
                // note whose category is not Document Expiration cannot keep Exemption. Setting
                // NotePrintOn to null stores an empty NotePrintOn in the model.
                if (PrintOnID > 0 && !ValidPrintOnTypes.Contains(PrintOnIDType)) NotePrintOn = null;

                OnPropertyChanged(() => NoteFor);
                OnPropertyChanged(() => NoteForID);
                OnPropertyChanged(() => NoteForDescription);
                OnPropertyChanged(() => NoteForType);
                OnPropertyChanged(() => CanAddGraceNote);
                OnPropertyChanged(() => CanSetIsDisplayed);
                OnPropertyChanged(() => CanSetIsPaymentCenter);
                OnPropertyChanged(() => ValidNoteForTypes);
                OnPropertyChanged(() => ValidPrintOnTypes);
            }
        }
        /// <summary>
        /// Reads from the selected view model rather than from Model.NoteForID, so it returns 0
        /// whenever no NoteFor view model has been assigned.
        /// </summary>
        public int NoteForID { get { if (NoteFor == null) return 0; return Convert.ToInt32(NoteFor.CONST_VAL); } }
        public string NoteForDescription { get { if (NoteFor == null) return string.Empty; return NoteFor.CONST_NAME; } }
        public ClientEnumerations.NoteFor NoteForType { get { return NoteForID.ToEnum<ClientEnumerations.NoteFor>(); } }

        #region Note For Settings Dependance

        /// <summary>
        /// Each of these is derived from NoteForType through the matching Get* method. The NoteFor
        /// setter raises their notifications.
        /// </summary>
        public bool CanAddGraceNote { get { return GetCanAddGraceNote(NoteForType); } }
        public bool CanSetIsDisplayed { get { return GetCanSetIsDisplayed(NoteForType); } }
        public bool CanSetIsPaymentCenter { get { return GetCanSetIsPaymentCenter(NoteForType); } }

        #endregion Note For Settings Dependance

        [NordabexRangeProperty("NoteCategoryID", 1, int.MaxValue, ClientExceptionName.RequiredField, "note category")]
        public NoteTypeViewModel NoteCategory
        {
            get { return _NoteCategory; }

            set
            {
                if (_NoteCategory == value) return;

                _NoteCategory = value;

                if (value != null) Model.NoteCategory = value.Model;
                else Model.NoteCategory = new NoteType();

                OnPropertyChanged(() => NoteCategory);
                OnPropertyChanged(() => NoteCategoryID);
                OnPropertyChanged(() => NoteCategoryDescription);
                OnPropertyChanged(() => NoteCategoryIDType);
                // The category affects ValidPrintOnTypes, because customer notes may print on
                // Exemption only under Document Expiration.
                OnPropertyChanged(() => ValidPrintOnTypes);
            }
        }
        public int NoteCategoryID { get { if (NoteCategory == null) return 0; return NoteCategory.NoteTypeID; } }
        public string NoteCategoryDescription { get { if (NoteCategory == null) return string.Empty; return NoteCategory.Description; } }
        public ClientEnumerations.NoteCategoryType NoteCategoryIDType { get { return NoteCategoryID.ToEnum<ClientEnumerations.NoteCategoryType>(); } }

        public NotePrintOnViewModel NotePrintOn
        {
            get { return _NotePrintOn; }

            set
            {
                if (_NotePrintOn == value) return;

                _NotePrintOn = value;

                if (value != null) Model.NotePrintOn = value.Model;
                else Model.NotePrintOn = new NotePrintOn();

                OnPropertyChanged(() => NotePrintOn);
                OnPropertyChanged(() => PrintOnID);
                OnPropertyChanged(() => PrintOnDescription);
                OnPropertyChanged(() => PrintOnIDType);
                // An expiration date applies only when a print-on choice is set. These
                // notifications let bound controls and validation pick up the change.
                OnPropertyChanged(() => CanSetExpirationDate);
                OnPropertyChanged(() => ExpirationDate);
            }
        }
        public int PrintOnID { get { if (NotePrintOn == null) return 0; return NotePrintOn.PrintOnID; } }
        public string PrintOnDescription { get { if (NotePrintOn == null) return string.Empty; return NotePrintOn.PrintOn; } }
        public ClientEnumerations.PrintOn PrintOnIDType { get { return PrintOnID.ToEnum<ClientEnumerations.PrintOn>(); } }
        public bool CanSetExpirationDate { get { return PrintOnID > 0; } }

        [NordabexStringLength(25, ClientExceptionName.StringLengthExceeded, "Subject", "25")]
        public string NoteSubject
        {
            get
            {
                // A stored subject takes priority. Otherwise the subject comes from the note text,
                // cut to the 25-character limit. For example, a 40-character note with no subject
                // yields its first 25 characters. The fallback is only computed and is never
                // written back to Model.NoteSubject.
                if (!string.IsNullOrEmpty(Model.NoteSubject)) return Model.NoteSubject;
                if (!string.IsNullOrEmpty(Note))
                {
                    if (Note.Length > 25) return Note.Substring(0, 25);
                    return Note;
                }

                return string.Empty;
            }

            set
            {
                if (Model.NoteSubject == value) return;

                Model.NoteSubject = value;
                OnPropertyChanged(() => NoteSubject);
            }
        }

        [NordabexRequired(ClientExceptionName.RequiredField, "note")]
        [NordabexStringLength(4000, ClientExceptionName.StringLengthExceeded, "Note", "4000")]
        public string Note
        {
            get { return Model.Note; }
            set
            {
                if (Model.Note == value) return;

                Model.Note = value;
                OnPropertyChanged(() => Note);
            }
        }

        public bool IsGrace
        {
            get { return Model.IsGrace; }

            set
            {
                if (Model.IsGrace == value) return;

                Model.IsGrace = value;
                OnPropertyChanged(() => IsGrace);
                // GraceDate is listed too so that bindings showing or enabling the grace date
                // refresh when the flag changes.
                OnPropertyChanged(() => GraceDate);
            }
        }

        public bool IsDisplayed
        {
            get { return Model.IsDisplayed; }

            set
            {
                if (Model.IsDisplayed == value) return;

                Model.IsDisplayed = value;
                OnPropertyChanged(() => IsDisplayed);
            }
        }

        public bool IsPaymentCenter
        {
            get { return Model.IsPaymentCenter; }

            set
            {
                if (Model.IsPaymentCenter == value) return;

                Model.IsPaymentCenter = value;
                OnPropertyChanged(() => IsPaymentCenter);
            }
        }

        public DateTime DateCreated { get { return Model.DateCreated; } }
        public DateTime DateAltered { get { return Model.DateAltered; } }
        /// <summary>
        /// A note counts as altered when its altered timestamp differs from its creation timestamp.
        /// </summary>
        public bool IsAltered { get { return DateCreated != DateAltered; } }

        public DateTime GraceDate
        {
            get { return Model.GraceDate; }

            set
            {
                if (Model.GraceDate == value) return;

                Model.GraceDate = value;
                OnPropertyChanged(() => GraceDate);
            }
        }

        [NordabexDateTodayMinimum(true, ClientExceptionName.MiscDateInvalid, "Expiration Date", "today's date")]
        [NordabexDateMaximum("06/06/2079", ClientExceptionName.CustomMaximumDateError, "Expiration Date", "06/06/2079")]
        public DateTime ExpirationDate
        {
            get { return Model.ExpirationDate; }

            set
            {
                if (Model.ExpirationDate == value) return;

                Model.ExpirationDate = value;
                // Any assignment that changes the value sets the flag, including assignments from
                // code. DataAnnotationSupport_PropertyError uses it to decide whether to report
                // date errors for existing notes.
                HasChangedExpirationDate = true;
                OnPropertyChanged(() => ExpirationDate);
            }
        }
        bool HasChangedExpirationDate { get; set; }

        public UserViewModel UserCreated
        {
            get { return _UserCreated; }

            set
            {
                if (_UserCreated == value) return;

                _UserCreated = value;
                if (value != null) Model.UserCreated = value.Model;
                else Model.UserCreated = new User();

                OnPropertyChanged(() => UserCreated);
            }
        }

        public UserViewModel UserAltered
        {
            get { return _UserAltered; }

            set
            {
                if (_UserAltered == value) return;

                _UserAltered = value;
                if (value != null) Model.UserAltered = value.Model;
                else Model.UserAltered = new User();

                OnPropertyChanged(() => UserAltered);
            }
        }

        public IList<DocumentViewModel> Attachments { get { return _Attachments; } }
        public bool HasAttachments { get { return Attachments.Count > 0; } }
        /// <summary>
        /// Picks the paper-clip icon when there is at least one attachment, and a blank image
        /// otherwise, for display in lists.
        /// </summary>
        public Image HasAttachmentsImage { get { if (HasAttachments) return NORDABEX.UMS.FWK.UI.Properties.Resources.paper_clip_16; return NORDABEX.UMS.FWK.UI.Properties.Resources.blank; } }

        public IEnumerable<ClientEnumerations.NoteFor> ValidNoteForTypes
        {
            get
            {
                IEnumerable<ClientEnumerations.NoteFor> NoteForTypes = Enum.GetValues(typeof(ClientEnumerations.NoteFor)).Cast<ClientEnumerations.NoteFor>().Select(value => value);
                // With no customer, Customer and Account notes are not offered. With no location,
                // Location and Account notes are not offered. For example, CustomerID 0 and
                // LocationID 5 leaves every type except Customer and Account. Account needs both a
                // customer and a location.
                if (CustomerID <= 0) NoteForTypes = NoteForTypes.Except(new[] { ClientEnumerations.NoteFor.Customer, ClientEnumerations.NoteFor.Account });
                if (LocationID <= 0) NoteForTypes = NoteForTypes.Except(new[] { ClientEnumerations.NoteFor.Location, ClientEnumerations.NoteFor.Account });

                return NoteForTypes;
            }
        }

        /// <summary>
        /// The print-on choices this note may take. A customer note prints on Exemption only when its
        /// category is Document Expiration, as the print-on-demand filter has it.
        /// </summary>
        public IEnumerable<ClientEnumerations.PrintOn> ValidPrintOnTypes
        {
            get
            {
                IEnumerable<ClientEnumerations.PrintOn> PrintOnTypes = Enum.GetValues(typeof(ClientEnumerations.PrintOn)).Cast<ClientEnumerations.PrintOn>();
                // Only customer notes are restricted. Notes for any other type get every PrintOn
                // value.
                if (NoteForType == ClientEnumerations.NoteFor.Customer && NoteCategoryIDType != ClientEnumerations.NoteCategoryType.DocumentExpiration) PrintOnTypes = PrintOnTypes.Except(new[] { ClientEnumerations.PrintOn.Exemption });

                return PrintOnTypes;
            }
        }

        public bool IsValidating
        {
            get { return _IsValidating; }

            set
            {
                if (_IsValidating == value) return;

                _IsValidating = value;
                // Raising every property lets bound controls query the indexer again, so errors
                // appear or disappear as validation is switched on or off.
                NotifyAllPropertiesChanged();
            }
        }
        public override string this[string columnName]
        {
            get
            {
                // Until validation is switched on, every column reports no error, so a fresh form
                // does not show required-field errors before the user tries to save.
                if (!IsValidating) return string.Empty;
                return base[columnName];
            }
        }

        #endregion Properties 

        #region Constructors (1) 

        public AccountNoteViewModel(AccountNote AccountNote) : base(AccountNote)
        {
            // Subscribed before any validation can run, so expiration-date errors are filtered
            // from the start.
            DataAnnotationSupport.PropertyError += DataAnnotationSupport_PropertyError;

            // A missing creator marks a new note: it is stamped with the current user and the
            // current time.
            if (Model.UserCreated == null)
            {
                Model.UserCreated = new User { UserIDNo = AccessManager.UserIDNo };
                Model.DateCreated = DateTime.Now;
            }
            if (Model.UserAltered == null) Model.UserAltered = new User();
            if (Model.Customer == null) Model.Customer = new Customer();
            if (Model.Location == null) Model.Location = new Location();
            if (Model.NoteCategory == null) Model.NoteCategory = new NoteType();
            if (Model.NotePrintOn == null) Model.NotePrintOn = new NotePrintOn();
            // Without a print-on choice, the expiration date defaults to today. This keeps a value
            // in the model even though the date is not used.
            if (Model.NotePrintOn.PrintOnID <= 0) Model.ExpirationDate = DateTime.Today;
            if (Model.Note == null) Model.Note = string.Empty;
            if (Model.NoteSubject == null) Model.NoteSubject = string.Empty;
            // Likewise, GraceDate defaults to today when the note is not a grace note.
            if (!Model.IsGrace) Model.GraceDate = DateTime.Today;
            if (Model.Attachments == null) Model.Attachments = new ModelCollection<Document>();

            _Customer = new CustomerViewModel(Model.Customer);
            _Location = new LocationViewModel(Model.Location);
            _NoteCategory = new NoteTypeViewModel(Model.NoteCategory);
            _NotePrintOn = new NotePrintOnViewModel(Model.NotePrintOn);
            _UserCreated = new UserViewModel(Model.UserCreated);
            _UserAltered = new UserViewModel(Model.UserAltered);

            // The collection is filled before the handler is attached. Were the handler attached
            // first, any Add notification from the initial load would append each document's model
            // to Model.Attachments a second time.
            _Attachments = new SyncObservableCollection<DocumentViewModel>();
            _Attachments.AddRange(Model.Attachments.Select(o => { return new DocumentViewModel(o); }));

            _Attachments.CollectionChanged += Attachments_CollectionChanged;
        }

        #endregion Constructors 

        #region Methods (7) 

        private void DataAnnotationSupport_PropertyError(object sender, PropertyErrorEventArgs e)
        {
            // Expiration-date errors are cancelled when no print-on choice is set, and for saved
            // notes whose date the user has not changed. For example, an existing note with
            // PrintOnID 3 and a past date loads without an error, but once the date is edited, the
            // date range rules apply.
            if (e.PropertyName == "ExpirationDate")
                e.Cancel = PrintOnID <= 0 || (!IsNew && !HasChangedExpirationDate);
        }

        private void Attachments_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Only Add and Remove are mirrored into Model.Attachments. Other collection actions
            // leave the model list as it is.
            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Add:
                    foreach (DocumentViewModel Attachment in e.NewItems) Model.Attachments.Add(Attachment.Model);
                    OnPropertyChanged(() => HasAttachments);
                    OnPropertyChanged(() => HasAttachmentsImage);
                    break;
                case NotifyCollectionChangedAction.Remove:
                    foreach (DocumentViewModel Attachment in e.OldItems) Model.Attachments.Remove(Attachment.Model);
                    OnPropertyChanged(() => HasAttachments);
                    OnPropertyChanged(() => HasAttachmentsImage);
                    break;
            }
        }

        #region Note For Settings Evaluation

        /// <summary>
        /// Grace notes are allowed only for Account notes. Displayed and payment-center flags are
        /// allowed for Account and Customer notes.
        /// </summary>
        bool GetCanAddGraceNote(ClientEnumerations.NoteFor NoteForType) { return NoteForType == ClientEnumerations.NoteFor.Account; }
        bool GetCanSetIsDisplayed(ClientEnumerations.NoteFor NoteForType) { return NoteForType == ClientEnumerations.NoteFor.Account || NoteForType == ClientEnumerations.NoteFor.Customer; }
        bool GetCanSetIsPaymentCenter(ClientEnumerations.NoteFor NoteForType) { return NoteForType == ClientEnumerations.NoteFor.Account || NoteForType == ClientEnumerations.NoteFor.Customer; }

        #endregion Note For Settings Evaluation

        /// <summary>
        /// Builds one row per attachment for the NoteAttachment table. Every row carries this
        /// note's NoteID, which is zero or less for an unsaved note. The document's RowVersion goes
        /// into Version_No, and UserAltered.UserIDNo is read from each document's UserAltered.
        /// </summary>
        public DataTable ExportAttachments()
        {
            var Attachments = new DataTable("NoteAttachment");
            Attachments.Columns.Add("NoteID", typeof(int));
            Attachments.Columns.Add("DocumentID", typeof(long));
            Attachments.Columns.Add("DocumentTypeID", typeof(int));
            Attachments.Columns.Add("DocumentCode", typeof(string));
            Attachments.Columns.Add("Description", typeof(string));
            Attachments.Columns.Add("DateAltered", typeof(DateTime));
            Attachments.Columns.Add("Filename", typeof(string));
            Attachments.Columns.Add("isSecured", typeof(bool));
            Attachments.Columns.Add("UserAltered", typeof(int));
            Attachments.Columns.Add("Version_No", typeof(byte[]));

            foreach (var DocumentViewModel in this.Attachments)
                Attachments.Rows.Add(NoteID, DocumentViewModel.DocumentID, DocumentViewModel.DocumentTypeID, DocumentViewModel.DocumentCode, DocumentViewModel.Description, DocumentViewModel.DateAltered, DocumentViewModel.FileName, DocumentViewModel.IsSecured, DocumentViewModel.UserAltered.UserIDNo, DocumentViewModel.Model.RowVersion);

            return Attachments;
        }

        /// <summary>
        /// Model.UserAltered is never null here, because the constructor and the UserAltered setter
        /// always give it an object.
        /// </summary>
        protected override void OnPropertyChanged(string PropertyName)
        {
            //Required by Stored-Procedures. Values cannot be NULL
            Model.UserAltered.UserIDNo = AccessManager.UserIDNo;
            base.OnPropertyChanged(PropertyName);
        }

        #endregion Methods 
    }
}
