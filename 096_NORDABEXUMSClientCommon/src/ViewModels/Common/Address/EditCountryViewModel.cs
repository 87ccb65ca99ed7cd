/*
 * Backs a dialog for editing one country's address settings: its name, abbreviation,
 * required-address-line flags and a free-text address layout. The constructor loads the lookup
 * list of standard address fields from the remote code library. For an existing country (ID above
 * zero) it also fetches the country and flattens its layout lines into AddressLayoutText, one per
 * line. The user inserts field placeholders at CaretIndex, either through the selected-field
 * command or through one context command per displayed field. On OK, FormatAddressLines splits the
 * text back into ordered AddressLayout rows, the country is persisted remotely and RequestClose
 * reports the outcome to the view.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Input;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Collections;
using NORDABEX.UMS.Client.ViewModels.Common.Information;
using NORDABEX.UMS.Client.ViewModels.CountryAddress;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.CountryAddress;

using NORDABEX.UMS.Client.Utils;

using NORDABEX.UMS.Interfaces;
using FormMode = NORDABEX.UMS.FWK.UI.FormMode;

namespace NORDABEX.UMS.Client.Common.ViewModels.Common.Address
{
    public class EditCountryViewModel : FormViewModelBase
    {
        #region Properties

        /// <summary>
        /// Nesting counter behind UseWaitCursor; a positive value means at least one busy section
        /// is still open.
        /// </summary>
        private int _UseWaitCursor;
        private CountryViewModel _ActiveCountry;
        private SyncSortableBindingList<AddressLayout> _AddressLayoutLines;

        /// <summary>
        /// Address configuration sent with the country on save; after loading it is the same
        /// instance as the active country's model config, or a fresh empty one when none came back.
        /// </summary>
        public CountryAddressConfig CountryAddressConfig;

        /// <summary>
        /// Full lookup list of fields from the server; the display list below is built from it.
        /// </summary>
        private readonly SyncSortableBindingList<StandardAddressFieldViewModel> _AvailableStandardAddressFields;
        /// <summary>
        /// Shown fields; this list's Add and Remove notifications drive DisplayContextCommands, so
        /// shown fields get matching insert commands.
        /// </summary>
        private readonly SyncSortableBindingList<StandardAddressFieldViewModel> _DisplayStandardAddressFields;
        private readonly SyncObservableCollection<StandardAddressFieldCommand> _DisplayContextCommands;
        /// <summary>
        /// Guards clearing and rebuilding of the display list.
        /// </summary>
        private readonly object DisplayStandardAddressFieldsLock = new object();
        private StandardAddressFieldViewModel _SelectedStandardAddressField;
        /// <summary>
        /// Insertion position within AddressLayoutText, valid from 0 to its length; values outside
        /// that range make the Substring calls in the insert methods throw
        /// ArgumentOutOfRangeException.
        /// </summary>
        private int _CaretIndex;

        #endregion //Properties

        #region Constructors

        public EditCountryViewModel(int countryID)
        {
            // define collections
            _AvailableStandardAddressFields = new SyncSortableBindingList<StandardAddressFieldViewModel>();
            _DisplayStandardAddressFields = new SyncSortableBindingList<StandardAddressFieldViewModel>();
            _DisplayContextCommands = new SyncObservableCollection<StandardAddressFieldCommand>();
            // Subscribed before any field is loaded, so commands are also created for the fields
            // added by the first load.
            _DisplayStandardAddressFields.CollectionChanged += DisplayStandardAddressFields_CollectionChanged;

            // define a lookup field list
            RefreshStandardAddressFields();
            AddressLayoutLines = new SyncSortableBindingList<AddressLayout>();

            // setup the active country
            Country Country = new Country();
            Country.CountryID = countryID;

            Country.CountryAddressConfig = new CountryAddressConfig();
            Country.AddressLayoutLines = new ModelCollection<AddressLayout>();
            _ActiveCountry = new CountryViewModel(Country);
            // Empty rather than null layout text lets CanDoPutStandardAddressFieldInTextBoxCommand
            // return true and keeps the Substring calls in the insert methods valid.
            this.ActiveCountry.AddressLayoutText = string.Empty;
            CountryAddressConfig = new CountryAddressConfig();
            AddressLayoutLines = new SyncSortableBindingList<AddressLayout>();

            if (this.ActiveCountry.Model.CountryAddressConfig != null)
            {
                CountryAddressConfig = _ActiveCountry.Model.CountryAddressConfig;
            }


            // An ID of zero or less means a new country, so there is nothing to fetch.
            if (_ActiveCountry.Model.CountryID > 0)
                DisplayCountry();

            _PutStandardAddressFieldInTextBoxCommand = new DelegateCommand(DoPutStandardAddressFieldInTextBoxCommand, CanDoPutStandardAddressFieldInTextBoxCommand);
            _OKCommand = new DelegateCommand(DoSaveCommand, CanDoSaveCommand);
            _CloseCommand = new DelegateCommand(DoCloseCommand, CanDoCloseCommand);
        }
        #endregion //Constructors

        #region Public Properties

        public CountryViewModel ActiveCountry
        {
            get { return _ActiveCountry; }
            set
            {
                // Null and unchanged values are ignored; HasActiveCountry and HasActiveNewCountry
                // are re-announced because both derive from this property.
                if (_ActiveCountry == value || value == null)
                    return;
                _ActiveCountry = value;
                this.OnPropertyChanged(() => this.ActiveCountry);
                this.OnPropertyChanged(() => this.HasActiveCountry);
                this.OnPropertyChanged(() => this.HasActiveNewCountry);
            }
        }

        public bool HasActiveCountry
        {
            get
            {
                return ActiveCountry != null;
            }
        }

        public bool HasActiveNewCountry
        {
            get
            {
                // A country whose ID is zero or less has not been persisted yet; GetFormText uses
                // this to pick Add instead of Update mode.
                return HasActiveCountry && ActiveCountry.CountryID <= 0;
            }
        }

        public SyncSortableBindingList<AddressLayout> AddressLayoutLines
        {
            get { return _AddressLayoutLines; }
            set
            {
                _AddressLayoutLines = value;
                OnPropertyChanged(() => this.AddressLayoutLines);
            }
        }

        #region FormViewModelBase

        public string FormText
        {
            get { return GetFormText(); }
        }

        public override Window OwnerWindow { get; set; }

        #endregion //FormViewModelBase

        #endregion //Public Properties

        #region Implementation: FormViewModelBase

        public bool UseWaitCursor
        {
            get { return _UseWaitCursor > 0; }
            // True and false calls must be paired: each true increments the counter and each false
            // decrements it, so the cursor keeps waiting until every busy section has ended.
            // Interlocked keeps the count right across threads. Example: true, true, false leaves
            // 1, so UseWaitCursor is still true.
            set
            {
                if (value)
                    Interlocked.Increment(ref _UseWaitCursor);
                else
                    Interlocked.Decrement(ref _UseWaitCursor);

                this.OnPropertyChanged(() => this.UseWaitCursor);
            }
        }

        #endregion //Implementation: FormViewModelBase

        #region Implementation: Address Field Controls

        public IEnumerable<StandardAddressFieldViewModel> AvailableStandardAddressFields
        {
            get { return _AvailableStandardAddressFields; }
        }

        public IEnumerable<StandardAddressFieldViewModel> DisplayStandardAddressFields
        {
            get { return _DisplayStandardAddressFields; }
        }

        public SyncObservableCollection<StandardAddressFieldCommand> DisplayContextCommands
        {
            get { return _DisplayContextCommands; }
        }

        public ObservableCollection<System.Windows.Forms.Menu> listDataMenu { get; set; }

        public StandardAddressFieldViewModel SelectedStandardAddressField
        {
            get { return _SelectedStandardAddressField; }
            set
            {
                if (_SelectedStandardAddressField != value)
                {
                    _SelectedStandardAddressField = value;
                    OnPropertyChanged(() => this.SelectedStandardAddressField);
                }
            }
        }

        public int CaretIndex
        {
            get { return _CaretIndex; }
            set
            {
                if (_CaretIndex != value)
                {
                    _CaretIndex = value;
                    OnPropertyChanged(() => this.CaretIndex);
                }
            }
        }

        #region PutStandardAddressFieldInTextBoxCommand (ICommand)

        private readonly DelegateCommand _PutStandardAddressFieldInTextBoxCommand;

        public ICommand PutStandardAddressFieldInTextBoxCommand
        {
            get { return _PutStandardAddressFieldInTextBoxCommand; }
        }

        #endregion //PutStandardAddressFieldInTextBoxCommand (ICommand)

        /// <summary>
        /// Runs from a per-field context command and splices the field's placeholder text into
        /// AddressLayoutText at CaretIndex without moving the caret. Example: text "AB", caret 1
        /// and field text "&lt;X&gt;" give "A&lt;X&gt;B", and the caret stays at 1.
        /// </summary>
        private void DoStandardAddressFieldContextCommand(StandardAddressFieldViewModel StandardAddressFieldViewModel)
        {
            this.OnPropertyChanged(() => this.ActiveCountry.AddressLayoutText);

            var before = _ActiveCountry.AddressLayoutText.Substring(0, _CaretIndex);
            var after = _ActiveCountry.AddressLayoutText.Substring(_CaretIndex, _ActiveCountry.AddressLayoutText.Length - _CaretIndex);
            _ActiveCountry.AddressLayoutText = before
                                     + StandardAddressFieldViewModel.StandardAddressFieldText
                                     + after;
            this.OnPropertyChanged(() => this.ActiveCountry.AddressLayoutText);
        }
        private bool CanDoStandardAddressFieldContextCommand(StandardAddressFieldViewModel StandardAddressFieldViewModel)
        {
            return true;
        }

        /// <summary>
        /// Reloads both field lists from the remote code library; the display list is cleared under
        /// the lock.
        /// </summary>
        private void RefreshStandardAddressFields()
        {
            _AvailableStandardAddressFields.Clear();
            lock (DisplayStandardAddressFieldsLock)
            {
                _DisplayStandardAddressFields.Clear();
            }

            // Load Available Standard Address Fields (for lookup only)
            var StandardAddressFields =
                RemoteObjects.Invoke<ICodeLibrary, ModelCollection<StandardAddressField>>(
                    r => r.ListAllStandardAddressFields());
            // Select is deferred, so each AddRange below enumerates it again, and the two lists
            // receive separate view-model instances wrapping the same StandardAddressField models.
            var StandardAddressFieldViewModels = StandardAddressFields.Select(g => new StandardAddressFieldViewModel(g));

            _AvailableStandardAddressFields.AddRange(StandardAddressFieldViewModels);
            _DisplayStandardAddressFields.AddRange(StandardAddressFieldViewModels);
        }

        private void ApplyStandardAddressFieldsFilter()
        {
            // Rebuild the Display List Based on the Filter
            lock (DisplayStandardAddressFieldsLock)
            {
                _DisplayStandardAddressFields.Clear();
                // The identity projection keeps every available field, so the display list becomes
                // a copy of the available list holding the same instances.
                IEnumerable<StandardAddressFieldViewModel> FilteredStandardAddressFieldViewModels = AvailableStandardAddressFields.Select(g => g);

                _DisplayStandardAddressFields.AddRange(FilteredStandardAddressFieldViewModels);
            }
        }

        /// <summary>
        /// Fetches the country by ID and copies its name, abbreviation, audit values, address
        /// config and layout lines onto ActiveCountry. Any exception is shown in a message box and
        /// not rethrown, leaving whatever was copied up to that point.
        /// </summary>
        private void DisplayCountry()
        {
            try
            {
                var Country = RemoteObjects.Invoke<ICodeLibrary, Country>(r => r.FetchCountry2(this.ActiveCountry.Model.CountryID));

                this.ActiveCountry.CountryName = Country.CountryName;
                this.ActiveCountry.CountryAbv = Country.CountryAbv;
                this.ActiveCountry.Model.DateAltered = Country.DateAltered;
                this.ActiveCountry.Model.UserAltered = Country.UserAltered;
                this.ActiveCountry.Model.RowVersion = Country.RowVersion;
                this.ActiveCountry.Model.CountryAddressConfig = Country.CountryAddressConfig;
                if (Country.CountryAddressConfig != null)
                {
                    this.ActiveCountry.Model.CountryAddressConfig.DateAltered = Country.CountryAddressConfig.DateAltered;
                    this.ActiveCountry.Model.CountryAddressConfig.UserAltered = Country.CountryAddressConfig.UserAltered;
                    this.ActiveCountry.Model.CountryAddressConfig.RowVersion = Country.CountryAddressConfig.RowVersion;
                    // The Require flags are copied only when the server returned a config;
                    // otherwise the view model keeps its previous values.
                    this.ActiveCountry.RequireAddressLine2 = Country.CountryAddressConfig.RequireAddressLine2;
                    this.ActiveCountry.RequireAddressLine3 = Country.CountryAddressConfig.RequireAddressLine3;
                    this.ActiveCountry.RequireAddressLine4 = Country.CountryAddressConfig.RequireAddressLine4;
                    this.ActiveCountry.RequireState = Country.CountryAddressConfig.RequireState;
                    this.ActiveCountry.RequireCounty = Country.CountryAddressConfig.RequireCounty;
                }
                this.ActiveCountry.Model.AddressLayoutLines = Country.AddressLayoutLines;

                _AddressLayoutLines.Clear();
                // Each stored line is appended to the layout text followed by Environment.NewLine,
                // so lines "A" and "B" give "A\r\nB\r\n". FormatAddressLines later splits that
                // back into A and B, dropping the trailing empty remainder.
                foreach (var p in this.ActiveCountry.Model.AddressLayoutLines)
                {
                    _AddressLayoutLines.Add(p);
                    this.ActiveCountry.AddressLayoutText += p.AddressLayoutLine + Environment.NewLine;
                }

                // Points the editable config at the model's instance so edits go straight into it,
                // falling back to an empty config when none was returned.
                CountryAddressConfig = new CountryAddressConfig();
                if (this.ActiveCountry.Model.CountryAddressConfig != null)
                {
                    CountryAddressConfig = this.ActiveCountry.Model.CountryAddressConfig;
                }
            }
            catch (FacadeException ex)
            {
                this.ShowMessageBox(ex);
            }
            catch (Exception ex)
            {
                this.ShowMessageBox(ex);
            }
        }




        #region OKCommand

        private readonly DelegateCommand _OKCommand;

        public ICommand OKCommand
        {
            get { return _OKCommand; }
        }

        /// <summary>
        /// Validation runs first; an invalid country leaves the dialog open without calling the
        /// server.
        /// </summary>
        private void DoSaveCommand()
        {
            if (!CanDoSaveCommand())
                return;

            var Country = this.ActiveCountry;

            Country.IsValidating = true;
            if (!Country.IsValid)
                return;

            try
            {
                // The layout text is split again here, so _AddressLayoutLines reflects the current
                // text rather than what was loaded.
                FormatAddressLines();

                Country.Model.CountryAddressConfig = CountryAddressConfig;
                // A fresh collection is sent, so the persisted lines are exactly those produced by
                // FormatAddressLines.
                Country.Model.AddressLayoutLines = new ModelCollection<AddressLayout>();
                foreach (var p in _AddressLayoutLines)
                {
                    Country.Model.AddressLayoutLines.Add(p);
                }
                Country NewCountry = RemoteObjects.Invoke<ICodeLibrary, Country>(r => r.PersistCountry(Country.Model));
                // The returned country is wrapped in a new local view model and only its ID is
                // copied back. ActiveCountry therefore stays the same object, and a new country
                // picks up its assigned ID.
                Country = new CountryViewModel(NewCountry);

                this.ActiveCountry.Model.CountryID = Country.Model.CountryID;
                Country.NotifyAllPropertiesChanged();

                // True tells the view the dialog ended with a save; when an exception occurs this
                // is skipped and the dialog stays open with the message shown.
                RaiseRequestClose(true);
            }
            catch (FacadeException ex)
            {
                this.ShowMessageBox(ex);
            }
            catch (Exception ex)
            {
                this.ShowMessageBox(ex);
            }

        }
        private bool CanDoSaveCommand()
        {
            return true;
        }

        #endregion //OKCommand

        #region CloseCommand

        private readonly DelegateCommand _CloseCommand;

        public ICommand CloseCommand
        {
            get { return _CloseCommand; }
        }

        private void DoCloseCommand()
        {
            if (!CanDoCloseCommand())
                return;

            // False signals a close without saving; nothing is persisted.
            RaiseRequestClose(false);
        }
        private bool CanDoCloseCommand()
        {
            return true;
        }

        #endregion //CloseCommand

        private string GetFormText()
        {
            // The title depends on whether the country is new: for example, ID 0 gives Add mode
            // and ID 12 gives Update mode.
            return AccessManager.GetFormText("EditCountry", 
                HasActiveNewCountry ? FormMode.Add : FormMode.Update);
        }

        public event EventHandler<RequestCloseEventArgs> RequestClose;

        protected void RaiseRequestClose(bool DialogResult)
        {
            // Copying the delegate first means a subscriber removed between the null check and the
            // call cannot cause a NullReferenceException.
            var requestClose = this.RequestClose;

            if (requestClose != null)
                requestClose(this, new RequestCloseEventArgs(DialogResult));
        }

        #region DisplayStandardAddressFields

        /// <summary>
        /// Keeps DisplayContextCommands in step with the displayed fields. Each added field gets a
        /// new command bound to DoStandardAddressFieldContextCommand, and each removed field loses
        /// the first command whose view model equals it. Any other action leaves the commands
        /// unchanged.
        /// </summary>
        private void DisplayStandardAddressFields_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Add:
                    DisplayContextCommands.AddRange(
                        e.NewItems
                            .Cast<StandardAddressFieldViewModel>()
                            .Select<StandardAddressFieldViewModel, StandardAddressFieldCommand>(o =>
                                new StandardAddressFieldCommand(o, DoStandardAddressFieldContextCommand,
                                    CanDoStandardAddressFieldContextCommand))
                    );
                    break;
                case NotifyCollectionChangedAction.Remove:
                    foreach (StandardAddressFieldViewModel Item in e.OldItems)
                    {
                        var StandardAddressFieldCommand =
                            DisplayContextCommands
                                .Where(o => o.StandardAddressFieldViewModel.Equals(Item))
                                .FirstOrDefault();
                        if (StandardAddressFieldCommand != null)
                            DisplayContextCommands.Remove(StandardAddressFieldCommand);
                    }
                    break;
            }
        }
        #endregion //DisplayStandardAddressFields

        #region Private Methods

        #region FormatAddressLines
        /// <summary>
        /// Split the string value by the delimiter (environment new line)
        /// and add each line to the address layout lines in order
        /// /r/n example: <recipient>/r/n<address1>/r/n <address2>
        /// </summary>
        private void FormatAddressLines()
        {
            _AddressLayoutLines.Clear();
            if (String.IsNullOrEmpty(ActiveCountry.AddressLayoutText) == false)
            {
                string the_line = string.Empty;
                string the_next_line = string.Empty;
                string the_instruction = ActiveCountry.AddressLayoutText;

                int indexOfDelimiter;
                int the_instruction_length;
                int index = 0;
                int exit = 0;

                // Environment.NewLine is the delimiter; text without one becomes a single line
                // with SortOrder 1.
                indexOfDelimiter = the_instruction.IndexOf(System.Environment.NewLine);
                the_instruction_length = the_instruction.Length;
                if (indexOfDelimiter != -1)
                {
                    while (String.IsNullOrEmpty(the_instruction) == false)
                    {
                        index++;
                        //the_line is written out up to the delmiter
                        the_line = the_instruction.Substring(0, indexOfDelimiter);

                        //start after the delimiter
                        int FILE_PATH_START = indexOfDelimiter + 2;
                        //get the remainder of the text to be looped through
                        int FILE_PATH_LENGTH = the_instruction_length - indexOfDelimiter - 2;
                        // The +2 skips the delimiter and assumes Environment.NewLine is the
                        // two-character "\r\n".
                        the_next_line = the_instruction.Substring(FILE_PATH_START, FILE_PATH_LENGTH);

                        var AddressLayout = new AddressLayout();
                        AddressLayout.CountryID = _ActiveCountry.Model.CountryID;
                        AddressLayout.AddressLayoutLine = the_line;
                        // SortOrder counts from 1 in text order. Example: "A\r\n\r\nB" gives A=1,
                        // an empty line=2 and B=3.
                        AddressLayout.SortOrder = index;
                        _AddressLayoutLines.Add(AddressLayout);

                        //check for another delimitor to continue the loop
                        indexOfDelimiter = the_next_line.IndexOf(System.Environment.NewLine);
                        the_instruction_length = the_next_line.Length;
                        //if another delimiter is encountered
                        if (indexOfDelimiter != -1)
                        {
                            exit = 0;
                            the_instruction = the_next_line;
                        }
                        else
                        {
                            // A non-empty remainder without a delimiter is the last line. An empty
                            // remainder, from text ending in a newline, adds nothing, so
                            // "A\r\nB\r\n" yields just A and B.
                            if (the_instruction_length > 0)
                            {
                                index++;
                                var AddressLayoutLast = new AddressLayout();
                                AddressLayoutLast.CountryID = _ActiveCountry.Model.CountryID;
                                AddressLayoutLast.AddressLayoutLine = the_next_line;
                                AddressLayoutLast.SortOrder = index;
                                _AddressLayoutLines.Add(AddressLayoutLast);
                            }
                            exit = 1;
                        }
                        if (exit != 0)
                        {
                            break;
                        }
                    }
                }
                else
                {
                    var AddressLayoutLast = new AddressLayout();
                    AddressLayoutLast.CountryID = _ActiveCountry.Model.CountryID;
                    AddressLayoutLast.AddressLayoutLine = ActiveCountry.AddressLayoutText;
                    AddressLayoutLast.SortOrder = 1;
                    _AddressLayoutLines.Add(AddressLayoutLast);
                }
            }
        }
        #endregion //FormatAddressLines
        #endregion //Private Methods

        #region FormatAddressLayout
        /// <summary>
        /// Inserts the selected field at CaretIndex, then moves the caret to the end of the text by
        /// writing the backing field, so no CaretIndex change is raised. Example: "AB", caret 1 and
        /// "&lt;X&gt;" give "A&lt;X&gt;B" with the caret at 5.
        /// </summary>
        private void AppendAddressLayoutText()
        {
            var before =_ActiveCountry.AddressLayoutText.Substring(0, _CaretIndex);
            var after = _ActiveCountry.AddressLayoutText.Substring(_CaretIndex,_ActiveCountry.AddressLayoutText.Length - _CaretIndex);
            _ActiveCountry.AddressLayoutText = before 
                                     + _SelectedStandardAddressField.StandardAddressFieldText
                                     + after;
            _CaretIndex = _ActiveCountry.AddressLayoutText.Length;
            this.OnPropertyChanged(() => this.ActiveCountry.AddressLayoutText);
        }

        private void DoPutStandardAddressFieldInTextBoxCommand()
        {
            // Does nothing without a selected field, since its text is needed for the insert.
            if (!CanDoPutStandardAddressFieldInTextBoxCommand() || _SelectedStandardAddressField == null)
                return;

            AppendAddressLayoutText();
        }
        private bool CanDoPutStandardAddressFieldInTextBoxCommand()
        {
            // Null layout text would make the Substring calls fail, so insertion stays disabled
            // until the text is set.
            return _ActiveCountry.AddressLayoutText != null;
        }
        #endregion //FormatAddressLayout

        #endregion //Implementation: Address Field Controls
    }
}
