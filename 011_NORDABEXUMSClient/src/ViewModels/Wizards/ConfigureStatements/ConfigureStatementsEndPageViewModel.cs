/*
 * Runs the last page of the statement configuration wizard. On this page the company's statement
 * custom fields are edited in a filtered grid, and the whole configuration is either saved on
 * Finish or saved and exported as an XML data set. The constructor loads the custom fields for the
 * current company, plus those with company ID 0, into the filter's AllItems, which is the working
 * list the other methods read. Grid edit handlers copy the selected field's value into the edited
 * record and push it into the form model through SaveItem. When PermissionLevel is at least 7,
 * Finish and the export command both set IsPersisting, validate the values, copy them into the
 * form model, ask for confirmation and then call Persist; export also writes the server's
 * statement data structure to a file and reloads everything through RetrieveObjects.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Linq.Expressions;
using System.Collections.Generic;
using NORDABEX.UMS.Client.ViewModels.Collections;
using System.ComponentModel;
using NORDABEX.UMS.Client.ViewModels;
using System.Threading;
using NORDABEX.UMS.Client.Common.ViewModels.Common;
using NORDABEX.UMS.Client.ViewModels.Common;
using NORDABEX.UMS.Client.Common.ViewModels.Common.FilterConditions;
using System.Windows.Input;
using System.Windows.Forms;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.FWK.UI;
using System.IO;
using System.Data;
using CrystalDecisions.Shared;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Shared.Models.ConfigureStatements;
using System.Collections.ObjectModel;
using NORDABEX.UMS.Client.ViewModels.ConfigureStatements;
using NORDABEX.UMS.Client.Presentation.Common;
using System.Data.SqlClient;
using ClientExceptionName = NORDABEX.UMS.Client.Utils.Enumerations.ClientExceptionName;
using ErrorType = NORDABEX.UMS.Client.Utils.Enumerations.ErrorType;

namespace NORDABEX.UMS.Client.ViewModels.Wizards.ConfigureStatements
{
    public class ConfigureStatementsEndPageViewModel
        : WizardPageViewModel
    {
        #region Internal Variables

        #region Refresh

        private readonly object RefreshLock = new object();
        /// <summary>
        /// Counter behind IsRefreshing, changed only through Interlocked so that overlapping
        /// refreshes stack instead of overwriting each other.
        /// </summary>
        private int _IsRefreshing = 0;

        #endregion Refresh

        #region State Message

        private readonly object DisplayCustomFieldsLock = new object();

        #endregion State Message

        #region Operational

        private int CurrentRowIndex { get; set; }

        private int CurrentColumnIndex { get; set; }

        private string CurrentColumnName { get; set; }

        /// <summary>
        /// Holds the grid's items; AllItems is the working list that save, validation, persist and
        /// reload all read or rebuild.
        /// </summary>
        private readonly BindingListFilterConditionsViewModel<CompanyStatementCustomFieldsViewModel> _CustomFieldsFilterConditions = null;

        private CompanyStatementCustomFieldsViewModel _SelectedCustomField = null;

        public int save = 0;

        public int customFieldid = 0;
        #endregion Operational

        #endregion Internal Variables

        #region Private Properties

        private DelegateCommand _GenerateXMLDataSet = null;

        /// <summary>
        /// Set once in the constructor from AccessManager; saving, export and validated Finish all
        /// require a value of at least 7.
        /// </summary>
        public int PermissionLevel;

        /// <summary>
        /// Gates ValidateCustomFields, Persist and RetrieveObjects: each of them does nothing
        /// (validation returns 1) unless this flag is true.
        /// </summary>
        public bool IsPersisting;

        #endregion Private Properties

        #region Form Model

        public new ConfigureStatementsWizardFormViewModel FormModel
        {
            get
            {
                // Returns null if the base form model is not a
                // ConfigureStatementsWizardFormViewModel.
                return base.FormModel as ConfigureStatementsWizardFormViewModel;
            }
        }

        #endregion Form Model

        #region Public Refresh Properties

        public bool IsRefreshing
        {
            get
            {
                // True while more true sets than false sets have been made; for example, true,
                // true, false leaves the count at 1, so it still reads true.
                return _IsRefreshing > 0;
            }
            set
            {
                if (value)
                {
                    Interlocked.Increment(ref _IsRefreshing);
                }
                else
                {
                    Interlocked.Decrement(ref _IsRefreshing);
                }

                OnPropertyChanged(() => IsRefreshing);
            }
        }

        #endregion Public Refresh Properties

        #region Public accessable methods

        /// <summary>
        /// Custom Fields Filter
        /// </summary>
        public BindingListFilterConditionsViewModel<CompanyStatementCustomFieldsViewModel> CustomFieldsFilterConditions
        {
            get { return _CustomFieldsFilterConditions; }
        }

        /// <summary>
        /// Gets or sets the custom field that is currently selected.
        /// </summary>
        public CompanyStatementCustomFieldsViewModel SelectedCustomField
        {
            get { return _SelectedCustomField; }
            // Setting the filter's SelectedItem raises SelectedItemChanged, which calls this
            // setter again.
            set
            {
                // Saves the field being left before switching, so edits are written into the form
                // model when the selection moves.
                if (_SelectedCustomField != null)
                {
                    SaveItem(_SelectedCustomField);
                    // Clears the re-entrancy guard again in case SaveItem left it set.
                    IsSaving = false;
                }
                _SelectedCustomField = value;
                OnPropertyChanged(() => SelectedCustomField);

                _CustomFieldsFilterConditions.SelectedItem = value;
            }
        }

        #endregion Public accessable methods

        #region Command Methods

        public ICommand GenerateXMLDataSet
        {
            get { return _GenerateXMLDataSet; }
        }

        #endregion Command Methods

        #region Public Event

        public event EventHandler<CompanyStatementCustomFieldsViewModelEventArgs> RequestSelectItem = null;

        #endregion Public Event

        #region Constructors

        public ConfigureStatementsEndPageViewModel()
        {
            // The page has the following title and description:

            // Wizard Page Title
            Name = ResourceHolder.GetString("StatementConfigurationWizard_CustomFieldsPage_Title");

            // Wizard Page Description
            Description = ResourceHolder.GetString("StatementConfigurationWizard_CustomFields_Description");

            #region Custom Fields

            // Fetches every custom field stored for the current company from the server in one
            // remote call.
            ModelCollection<CompanyStatementCustomFields> LCompanyStatementCustomFields = RemoteObjects.Invoke<ICompany, ModelCollection<CompanyStatementCustomFields>>
                (
                 objCompany => objCompany.ListCompanyStatementCustomFields(NORDABEXInit.CompanyID)
                 );

            // Select is deferred, so the view models are only built when the loop below enumerates
            // it.
            IEnumerable<CompanyStatementCustomFieldsViewModel> ServiceProvidersViewModels = LCompanyStatementCustomFields.Select(g => new CompanyStatementCustomFieldsViewModel(g));

            _CustomFieldsFilterConditions = new BindingListFilterConditionsViewModel<CompanyStatementCustomFieldsViewModel>();
            // Subscribed before items are added so that selection changes raised while filling and
            // filtering reach SelectedCustomField.
            _CustomFieldsFilterConditions.SelectedItemChanged += new EventHandler(CustomFieldsFilterConditions_SelectedItemChanged);

            foreach (CompanyStatementCustomFieldsViewModel csfv in ServiceProvidersViewModels)
            {
                // Keeps fields owned by the current company and fields with company ID 0; for
                // example, with company 12, fields for 12 and 0 are kept and a field for 15 is
                // dropped. RetrieveObjects applies the same rule.
                if (csfv.Model.CompanyID == NORDABEXInit.CompanyID || csfv.Model.CompanyID == 0)
                    _CustomFieldsFilterConditions.AllItems.Add(csfv);
            }

            _CustomFieldsFilterConditions.ApplyFilter();

            RefreshListItems();
            #endregion

            _GenerateXMLDataSet = new DelegateCommand(DoGenerateXMLDataSet,
                                                  CanDoGenerateXMLDataSet);

            IsPersisting = false;
            // Read after the command is built; CanDoGenerateXMLDataSet reads this field whenever
            // it is evaluated.
            PermissionLevel = AccessManager.GetPermission(446);
        }

        private void CustomFieldsFilterConditions_SelectedItemChanged(object sender, EventArgs e)
        {
            SelectedCustomField = _CustomFieldsFilterConditions.SelectedItem;
            OnPropertyChanged(() => SelectedCustomField);
        }

        #endregion Constructors

        #region Public Methods

        /// <summary>
        /// The handlers for the grid's events.
        /// - calls the refresh and save methods
        /// </summary>
        /// <param name="RecordViewModel"></param>
        /// <param name="e"></param>
        public void HandleCellEndEdit(CompanyStatementCustomFieldsViewModel RecordViewModel, DataGridViewCellRoutedEventArgs e)
        {
            // Expects a selected custom field and copies its value into the edited record before
            // saving, so the grid row and the selection stay in step.
            RecordViewModel.Item.Value = _SelectedCustomField.Value;

            SaveItem(RecordViewModel);

            RefreshListItems();

            // Tells the wizard to re-query Finish after an edit.
            RaiseCanFinishChanged();
        }

        public void HandleEndGridEdit(CompanyStatementCustomFieldsViewModel RecordViewModel, EventArgs e)
        {
            // After this loop _SelectedCustomField is the item in AllItems that wraps the edited
            // record, or stays unchanged if there is none, so the edited row keeps its own value.
            foreach (CompanyStatementCustomFieldsViewModel objectViewModel in CustomFieldsFilterConditions.AllItems)
            {
                if (objectViewModel.Item == RecordViewModel.Item)
                    _SelectedCustomField = objectViewModel;
            }

            // Reads the same backing field the loop just set; the record is saved and refreshed
            // only when a value is present.
            if (SelectedCustomField != null && SelectedCustomField.Value != null)
            {
                RecordViewModel.Item.Value = _SelectedCustomField.Value;
                SaveItem(RecordViewModel);
                RefreshListItems();
            }
        }

        /// <summary>
        /// Refresh the items in the custom fields grid
        /// </summary>
        public void RefreshListItems()
        {
            _CustomFieldsFilterConditions.ApplyFilter();
        }

        private void OnRequestSelectItem(CompanyStatementCustomFieldsViewModel selectMe)
        {
            // Copying the delegate to a local keeps it from becoming null between the check and
            // the call if a handler unsubscribes meanwhile.
            EventHandler<CompanyStatementCustomFieldsViewModelEventArgs> handler = RequestSelectItem;

            if (handler != null)
            {
                handler(this, new CompanyStatementCustomFieldsViewModelEventArgs(selectMe));
            }
        }

        #endregion

        #region Private Methods

        #region Save / Persist

        /// <summary>
        /// Re-entrancy guard: while one save is running, nested SaveItem calls return at once.
        /// </summary>
        private bool IsSaving { get; set; }

        #region Generic Save

        public void SaveItem(CompanyStatementCustomFieldsViewModel mod)
        {
            // Items without pending changes are skipped, so reselecting an unchanged field costs
            // nothing.
            if (IsSaving || !mod.HasChanges)
            {
                return;
            }

            IsSaving = true;

            try
            {
                // Turns on annotation validation and re-raises all property notifications so that
                // IsValid reflects the current values before the check.
                mod.IsDataAnnotationValidationEnabled = true;
                mod.NotifyAllPropertiesChanged();

                if (mod.IsValid && (mod != null))
                {
                    Save(mod);
                    // Clears the change flag only after Save returns; any exception from
                    // validation or Save is caught here and the flag stays set.
                    mod.ResetHasChanges();
                }
            }
            catch
            { }

            // Reset outside the try so the guard is cleared after both success and a caught
            // exception.
            IsSaving = false;
        }

        private void Save(CompanyStatementCustomFieldsViewModel persistMe)
        {
            if (PermissionLevel >= 7 && persistMe.HasChanges)
            {
                try
                {
                    // Rebuilds FormModel.StatementCustomFields from all grid items, not just
                    // persistMe; FacadeException is absorbed here.
                    SaveToBaseObject();
                }
                catch (FacadeException)
                {
                }
                
            }
        }
        #endregion Generic Save

        #endregion Save / Persist
        #region Transfer

        private bool CanDoGenerateXMLDataSet()
        {
            // The export command is enabled only at permission level 7 or above.
            if (PermissionLevel >= 7)
                return true;
            else
                return false;
        }
        public void DoGenerateXMLDataSet()
        {
            try
            {
                // Must be set before validation, because ValidateCustomFields only checks values
                // while IsPersisting is true.
                IsPersisting = true;
                if (ValidateCustomFields() == 1)
                {
                    // Copies the validated fields into the form model before confirmation; after
                    // validation every value is non-null, so every item is copied.
                    SaveToBaseObject();

                    string message = Globalization.GetMessage(ClientExceptionName.StatementConfigurationWizardProceedtoNext);
                    if (MessageBox.Show(FormModel.Owner, message, "Statement Configuration Wizard", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
                    {
                        IsPersisting = true;
                        Persist();
                        // Reads the statement data structure from the server only after Persist,
                        // so the export reflects the configuration just saved.
                        DataSet ConfigData = RemoteObjects.Invoke<ICompany, DataSet>
                                (
                                 objCompany => objCompany.GetStatementDataStructure(NORDABEXInit.CompanyID));
                        GenerateXMLDataSet2(ConfigData);
                        // Reloads services, config and custom fields from the server so the page
                        // shows the persisted state.
                        RetrieveObjects();
                    }
                }
                else
                {
                    MessageBox.Show(Owner, "Custom Field invalid", "Statement Configuration Wizard", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    IsPersisting = false;
                }
            }
            catch (FacadeException c)
            {
                MessageBox.Show(Owner, Client.Common.CustomMessage.Get(c), "Statement Configuration Wizard", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                // IsPersisting is still true here, so this reload actually runs before the flag is
                // cleared.
                RetrieveObjects();
                IsPersisting = false;
            }
            catch (Exception x)
            {
                MessageBox.Show(Owner, Client.Common.CustomMessage.Get(x, ErrorType.Error), "Statement Configuration Wizard", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                RetrieveObjects();
                IsPersisting = false;
            }
        }

        private void GenerateXMLDataSet2(DataSet reportData)
        {
            try
            {
                SaveFileDialog saveFileDialog = new SaveFileDialog();
                saveFileDialog.Filter = "XML File (*.xml)|*.xml";
                saveFileDialog.DefaultExt = "xml";
                if (saveFileDialog.ShowDialog(Owner) == DialogResult.OK)
                {
                    //Write the tables and schema in an XML file. 
                    string fileName = saveFileDialog.FileName;
                    string reportName = "";

                    // WriteSchema puts the schema inline with the data, so the file can be read
                    // back into a DataSet with its tables and column types.
                    reportData.WriteXml(fileName, XmlWriteMode.WriteSchema);

                    reportName = "Data";
                  
                    if (MessageBox.Show(Owner, string.Format("{0} successfully written to {1}.  Would you like to open the folder?", reportName, fileName), "Statement Configuration Wizard",
                                            MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
                    {
                        // Opens the folder that holds the written file, not the file itself.
                        Client.Common.Utilities.StartExternalProcess(Path.GetDirectoryName(fileName));
                    }
                }
            }
            catch (System.Exception ex)
            {
                // Any failure while choosing or writing the file is shown as a plain message and
                // not rethrown to DoGenerateXMLDataSet.
                MessageBox.Show(ex.Message);
            }
        }

        public void RetrieveObjects()
        {
            if (IsPersisting)
            {
                // Each remote call runs here, but the Select wrapping is deferred until the
                // collection is enumerated.
                IEnumerable<CompanyStatementServiceConfigViewModel> ssc = RemoteObjects.Invoke<ICompany, ModelCollection<CompanyStatementServiceConfig>>
                (
                objCompany => objCompany.ListCompanyStatementServiceConfigs(NORDABEXInit.CompanyID)
                ).Select(g => new CompanyStatementServiceConfigViewModel(g));

                CompanyStatementConfig csc = RemoteObjects.Invoke<ICompany, CompanyStatementConfig>
                       (objCompany => objCompany.GetCompanyStatementConfig(NORDABEXInit.CompanyID)
                       );

                IEnumerable<CompanyStatementCustomFieldsViewModel> cfn = RemoteObjects.Invoke<ICompany, ModelCollection<CompanyStatementCustomFields>>
                (
                objCompany => objCompany.ListCompanyStatementCustomFields(NORDABEXInit.CompanyID)
                ).Select(i => new CompanyStatementCustomFieldsViewModel(i));

                // Replaces the form model's collections instead of clearing them, so anything
                // bound to the old instances no longer sees updates.
                FormModel.Services = new ObservableCollection<CompanyStatementServiceConfigViewModel>();
                FormModel.Services.AddRange(ssc);

                FormModel.CompanyStatementConfig = new CompanyStatementConfigViewModel(csc);

                FormModel.StatementCustomFields = new ObservableCollection<CompanyStatementCustomFieldsViewModel>();
                FormModel.StatementCustomFields.AddRange(cfn);

                CustomFieldsFilterConditions.ClearItems();

                #region CustomFIelds
                // cfn is a deferred Select, so this loop builds new view model instances that are
                // separate from those added to FormModel.StatementCustomFields above.
                foreach (CompanyStatementCustomFieldsViewModel csfv in cfn)
                {
                    if (csfv.Model.CompanyID == NORDABEXInit.CompanyID || csfv.Model.CompanyID == 0)
                        CustomFieldsFilterConditions.AllItems.Add(csfv);
                }

                // Applies the same company filter as the constructor, then re-filters so the grid
                // shows the reloaded fields.
                CustomFieldsFilterConditions.ApplyFilter();
                #endregion
            }
        }

        /// <summary>
        /// Handles updating the description text based on the phase of transfer.
        /// </summary>
        private void UpdateDescription()
        {
            // Sets the page description to the wizard's start description text.
            Description = ResourceHolder.GetString("ConfigureStatementsWizard_Start_Description");
        }

        #endregion Transfer

        #endregion Private Methods

        #region Wizard Methods

        #region Requirements

        protected override bool GetCanMoveNextCore()
        {
            // This is the final page, so Next is never allowed; the button is hidden below.
            return false;
        }

        protected override bool GetCanMoveBackCore()
        {
            return true;
        }

        protected override bool GetCanFinishCore()
        {
            // Raises CanFinishChanged each time the wizard queries it; Finish is always reported
            // as enabled.
            RaiseCanFinishChanged();
            return true;
        }

        protected override bool ValidateFinishCore()
        {
            // Below level 7, Finish goes ahead without validating or saving anything.
            if (PermissionLevel >= 7)
            {

                IsPersisting = true;
                if (ValidateCustomFields() == 1)
                {
                    SaveToBaseObject();
                    string message = Globalization.GetMessage(ClientExceptionName.StatementConfigurationWizardProceedtoNext);

                    if (MessageBox.Show(FormModel.Owner, message, "Statement Configuration Wizard", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
                    {
                        // Persist exceptions are not caught here and reach the wizard's caller;
                        // true is returned only after Persist completes.
                        Persist();

                        return true;
                    }
                    else
                    {
                        // Declining the confirmation keeps the wizard open and turns off
                        // persistence mode.
                        IsPersisting = false;
                        return false;
                    }
                }
                else
                {
                    MessageBox.Show(FormModel.Owner, Globalization.GetMessage(ClientExceptionName.StatementConfigurationCustomFieldInvalid), "Statement Configuration Wizard", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    IsPersisting = false;
                    return false;
                }
            }
            else
                return true;
        }

        protected override bool GetCanCancelCore()
        {
            return true;
        }

        protected override bool GetShowBackButton()
        {
            return true;
        }

        protected override bool GetShowCancelButton()
        {
            return true;
        }

        protected override PageVisibilityOverride GetShowNextButtonOverride()
        {
            // Together with the next override, this replaces Next with an always visible Finish
            // button.
            return PageVisibilityOverride.Hidden;
        }

        protected override PageVisibilityOverride GetShowFinishButtonOverride()
        {
            return PageVisibilityOverride.AlwaysDisplayed;
        }

        #endregion Requirements

        #region Actions

        /// <summary>
        /// Handles what to do when control is given to this page.
        /// </summary>
        /// <param name="Direction"></param>
        protected override void OnActivated(MoveDirection Direction)
        {
        }

        private void SetPageTitle()
        {
        }

        /// <summary>
        /// Handles what to do when control is taken away.
        /// </summary>
        /// <param name="Direction"></param>
        protected override void OnDeactivated(MoveDirection Direction)
        {
        }

        #endregion Actions

        #region Validation

        protected override bool ValidateMoveNextCore()
        {
            // Pairs with GetCanMoveNextCore to block forward moves from the last page.
            return false;
        }

        protected override bool ValidateMoveBackCore()
        {
            return true;
        }
        #endregion Validation

        #endregion Wizard Methods

        void SaveToBaseObject()
        {
            // Builds a new collection each call, so FormModel.StatementCustomFields holds only
            // items whose Value is non-null at this moment.
            FormModel.StatementCustomFields = new ObservableCollection<CompanyStatementCustomFieldsViewModel>();
            foreach (CompanyStatementCustomFieldsViewModel csfv in _CustomFieldsFilterConditions.AllItems)
            {
                if (csfv.Value != null)
                {
                    FormModel.StatementCustomFields.Add(csfv);
                }
            }
        }

        private void Persist()
        {
            if (IsPersisting)
            {
                // Service configs
                ModelCollection<CompanyStatementServiceConfig> cssc = new ModelCollection<CompanyStatementServiceConfig>();
                // Sends the service configs held by the form model, which were filled by earlier
                // pages or by RetrieveObjects.
                foreach (CompanyStatementServiceConfigViewModel sscv in FormModel.Services)
                {
                    cssc.Add(sscv.Model);
                }

                // Config
                CompanyStatementConfig csc = FormModel.CompanyStatementConfig.Model;

                // New custom fields
                ModelCollection<CompanyStatementCustomFields> cfn = new ModelCollection<CompanyStatementCustomFields>();

                // Stored custom fields
                ModelCollection<CompanyStatementCustomFields> cfo = new ModelCollection<CompanyStatementCustomFields>();

                // Fetches the stored custom fields so the server receives both the stored list and
                // the edited list in one call.
                IEnumerable<CompanyStatementCustomFieldsViewModel> CustomFieldsViewModels1 = RemoteObjects.Invoke<ICompany, ModelCollection<CompanyStatementCustomFields>>
                    (
                    objCompany => objCompany.ListCompanyStatementCustomFields(NORDABEXInit.CompanyID)
                    ).Select(g => new CompanyStatementCustomFieldsViewModel(g));

                // Sends every grid item, including those with empty values, rather than the
                // non-null subset kept in FormModel.StatementCustomFields.
                foreach (CompanyStatementCustomFieldsViewModel csfv in _CustomFieldsFilterConditions.AllItems)
                {
                    cfn.Add(csfv.Model);
                }

                foreach (CompanyStatementCustomFieldsViewModel csfv in CustomFieldsViewModels1)
                {
                    cfo.Add(csfv.Model);
                }

                // The integer returned by the server is ignored; failures come back as exceptions
                // to the caller.
                RemoteObjects.Invoke<ICompany, int>
                (
                objCompany => objCompany.PersistStatementConfiguration(cssc, csc, cfn, cfo)
                );
            }
        }

        private int ValidateCustomFields()
        {
            // Returns 1 when all values pass and 0 when any fails; when IsPersisting is false it
            // returns 1 without checking.
            int result = 1;
            if (IsPersisting)
            {
                foreach (CompanyStatementCustomFieldsViewModel csfv in _CustomFieldsFilterConditions.AllItems)
                {
                    if (csfv.Value != null)
                    {
                        // The loop does not stop at the first failure, so all items are visited
                        // and null values are still replaced below; for example, a value of "Net
                        // 30; due" sets the result to 0.
                        if (csfv.Value.IndexOf(";") > -1) { result = 0; }
                        if (csfv.Value.IndexOf("'") > -1) { result = 0; }
                        if (csfv.Value.IndexOf("--") > -1) { result = 0; }
                        if (csfv.Value.IndexOf("/*") > -1) { result = 0; }
                        if (csfv.Value.IndexOf("*/") > -1) { result = 0; }
                        if (csfv.Value.IndexOf("xp_") > -1) { result = 0; }
                        // Contains is an ordinal, case-sensitive match, so only the lowercase
                        // spelling is rejected.
                        if (csfv.Value.Contains("drop")) { result = 0; }
                    }
                    else
                    {
                        // Null values become empty strings; this means SaveToBaseObject afterwards
                        // includes every item.
                        csfv.Value = string.Empty;
                    }
                }
            }
            return result;
        }
    }
}
