/*
 * A wizard page that gathers the limits for a customer contact list (base limit options, street
 * names, regions and a sort order) or, in import mode, a CSV file path, and can preview, print or
 * export the emergency contact list report from those choices. The constructor wires the commands,
 * creates the shared base limit options model and subscribes to it, builds the CSV column outline
 * from Description attributes, and loads the street names, regions and sort orders from the
 * server. Each change on the base model refreshes the Next button and reloads both lists, filtered
 * by the selected communities when there are any. The report commands all go through
 * ShowEmergencyContactListReport, which packs the base limits, the sort order and the selected
 * street names and regions into one DataSet. Leaving the page forward saves the limit options
 * globally, and the next page is always the options page.
 */
using NORDABEX.UMS.Client.Utils;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.Client.ViewModels.Common;
using NORDABEX.UMS.Client.ViewModels.Wizards;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.SDK.Common.Utils.FileFormatMappers;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Common;
using NORDABEX.UMS.Client.Common;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using NORDABEX.UMS.Client.Common.Utils;

namespace NORDABEX.UMS.Client.ViewModels.Wizards.CustomerContactWizard
{
    public class CustomerContactWizardLimitOptionsPageViewModel : WizardPageViewModel
    {
        #region Local Variables
        private string _FilePath;
        private bool _IsImport;
        private bool _FileHasHeaders;
        private IEnumerable<string> _Regions;
        private IEnumerable<string> _StreetNames;
        private IEnumerable<string> _SelectedRegions;
        private ObservableCollection<string> _SelectedStreetNames;
        private readonly BaseLimitOptionsViewModel _baseLimitOptionsViewModel;
        private readonly IDictionary<string, string> _importFileCsvColumns;

        #endregion

        #region Public Properties
        public string FilePath
        {
            get { return _FilePath; }
            set
            {
                // Assigning FilePath re-evaluates CanMoveNext through CheckIfFilePathEmpty, so in
                // import mode the Next button follows whether a file is chosen.
                if (_FilePath != value)
                {
                    _FilePath = value;
                    CheckIfFilePathEmpty();
                    OnPropertyChanged(() => FilePath);
                }
            }
        }

        /// <summary>
        /// Starts enabled; Browse turns it off once a file is picked, and no member of this class
        /// sets it back to true.
        /// </summary>
        private bool _IsBaseLimitEnabled = true;
        public bool IsBaseLimitEnabled
        {
            get { return _IsBaseLimitEnabled; }
            set
            {
                if (_IsBaseLimitEnabled != value)
                {
                    _IsBaseLimitEnabled = value;
                    OnPropertyChanged(() => IsBaseLimitEnabled);
                }
            }
        }

        public bool IsImport
        {
            get { return _IsImport; }
            set
            {
                if (_IsImport != value)
                {
                    _IsImport = value;
                    // GetCanMoveNextCore depends on IsImport, so Next is refreshed first; then the
                    // base selection is reset to the PickList option, or to null if LimitOptions
                    // holds no such entry.
                    RaiseCanMoveNextChanged();
                    BaseLimitOptionsViewModel.SelectedLimitOptionInfo = BaseLimitOptionsViewModel.LimitOptions
                        .Where(o => o.LimitOptions == FWK.UI.ControlEnumerations.LimitOptions.PickList)
                        .FirstOrDefault();
                    OnPropertyChanged(() => IsImport);
                }
            }
        }

        public bool FileHasHeaders
        {
            get { return _FileHasHeaders; }
            set
            {
                if (_FileHasHeaders != value)
                {
                    _FileHasHeaders = value;
                    OnPropertyChanged(() => FileHasHeaders);
                }
            }
        }

        public IEnumerable<string> Regions
        {
            get { return _Regions; }
            set
            {
                if (_Regions != value)
                {
                    _Regions = value;
                    OnPropertyChanged(() => Regions);
                }
            }
        }

        public IEnumerable<string> StreetNames
        {
            get { return _StreetNames; }
            set
            {
                if (_StreetNames != value)
                {
                    _StreetNames = value;
                    OnPropertyChanged(() => StreetNames);
                }
            }
        }

        public IEnumerable<string> SelectedRegions
        {
            get { return _SelectedRegions; }
            set
            {
                if (_SelectedRegions != value)
                {
                    // The constructor stores an ObservableCollection here, and AddRegionLimits
                    // iterates whatever is assigned, so a null value would make the report
                    // commands fail.
                    _SelectedRegions = value;
                    OnPropertyChanged(() => SelectedRegions);
                }
            }
        }

        public ObservableCollection<string> SelectedStreetNames
        {
            get { return _SelectedStreetNames; }
            set
            {
                if (_SelectedStreetNames != value)
                {
                    _SelectedStreetNames = value;
                    OnPropertyChanged(() => SelectedStreetNames);
                }
            }
        }

        ObservableCollection<NORDABEXConstantEntry> _sortOrders;
        public ObservableCollection<NORDABEXConstantEntry> SortOrders
        {
            get { return _sortOrders; }
            private set
            {
                if (_sortOrders != value)
                {
                    _sortOrders = value;
                    OnPropertyChanged(nameof(SortOrders));
                }
            }
        }

        NORDABEXConstantEntry _sortOrder;
        public NORDABEXConstantEntry SelectedSortOrder
        {
            get { return _sortOrder; }
            set
            {
                if (_sortOrder != value)
                {
                    // PropertyChanging is raised before the field changes, so listeners can still
                    // read the old sort order.
                    OnPropertyChanging(nameof(SelectedSortOrder));
                    _sortOrder = value;
                    OnPropertyChanged(nameof(SelectedSortOrder));
                }
            }
        }

        public override IWin32Window Owner
        {
            get { return base.Owner; }
            set
            {
                base.Owner = value;
                // The base limit options model gets the same owner window as this page.
                BaseLimitOptionsViewModel.Owner = value;
            }
        }

        public override ISynchronizeInvoke SyncObject
        {
            get { return base.SyncObject; }
            set { base.SyncObject = value; }
        }
        #endregion

        #region Commands
        private DelegateCommand _PreviewCommand;
        public System.Windows.Input.ICommand PreviewCommand
        {
            get { return _PreviewCommand; }
        }

        private DelegateCommand _PrintCommand;
        public System.Windows.Input.ICommand PrintCommand
        {
            get { return _PrintCommand; }
        }

        private DelegateCommand _ExportCommand;
        public System.Windows.Input.ICommand ExportCommand
        {
            get { return _ExportCommand; }
        }

        private DelegateCommand _BrowseCommand;
        public System.Windows.Input.ICommand BrowseCommand
        {
            get { return _BrowseCommand; }
        }
        #endregion

        #region Read-Only properties

        public BaseLimitOptionsViewModel BaseLimitOptionsViewModel
        {
            get { return _baseLimitOptionsViewModel; }
        }

        public string ImportFileCsvFormatOutline
        {
            // Joins the Description texts of the CSV file properties with ", "; for example,
            // descriptions A and B give "A, B". A null dictionary gives an empty string.
            get { return string.Join(", ", _importFileCsvColumns?.Select(c => c.Value) ?? Enumerable.Empty<string>()); }
        }

        #endregion

        #region Constructors
        public CustomerContactWizardLimitOptionsPageViewModel()
            : base()
        {
            this.Name = ResourceHolder.GetString("CustomerContactWizard_Title");
            this.Description = ResourceHolder.GetString("CustomerContactWizard_LimitOptions_Description");

            // Initialize Commands
            this._BrowseCommand = new DelegateCommand(Browse);
            this._PreviewCommand = new DelegateCommand(DoPreviewCommand, CanDoPreviewCommand);
            this._PrintCommand = new DelegateCommand(DoPrintCommand, CanDoPrintCommand);
            this._ExportCommand = new DelegateCommand(DoExportCommand, CanDoExportCommand);
            // The base model comes from its factory, with exclude turned off. It is subscribed so
            // that each of its property changes updates Next and the street and region lists.
            this._baseLimitOptionsViewModel = BaseLimitOptionsViewModel.Create();
            this._baseLimitOptionsViewModel.IsExcludeEnabled = false;
            this._baseLimitOptionsViewModel.PropertyChanged += _baseLimitOptionsViewModel_PropertyChanged;

            // Keys each public property name of CustomerContactWizardCsvFile to its Description
            // text. Properties with no DescriptionAttribute, or with a blank description, are left
            // out of the outline.
            this._importFileCsvColumns = typeof(CustomerContactWizardCsvFile).GetProperties()
                .Select(p => (
                    Column: p.Name,
                    Attribute: p.GetCustomAttribute<DescriptionAttribute>()))
                .Where(t => !String.IsNullOrWhiteSpace(t.Attribute?.Description))
                .ToDictionary(t => t.Column, t => t.Attribute.Description);

            // Both lists are first loaded with no community filter. Both selections start as empty
            // collections, so PopulateLimitOptions can iterate them right away.
            StreetNames = GetStreetNamesFromServer();
            Regions = GetRegionsFromServer();
            SelectedStreetNames = new ObservableCollection<string>();
            SelectedRegions = new ObservableCollection<string>();
            LoadSortOrders();
        }

        /// <summary>
        /// Runs for every property change on the base model, whichever property it is, so each
        /// change makes two server calls. The community IDs are passed to both queries, and an
        /// empty selection takes the no-argument calls.
        /// </summary>
        private void _baseLimitOptionsViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            RaiseCanMoveNextChanged();
            if (BaseLimitOptionsViewModel.SelectedCommunities != null
                && BaseLimitOptionsViewModel.SelectedCommunities.Any())
            {
                StreetNames = GetStreetNamesFromServer(BaseLimitOptionsViewModel.SelectedCommunities.Select(o => o.ID).ToArray());
                Regions = GetRegionsFromServer(BaseLimitOptionsViewModel.SelectedCommunities.Select(o => o.ID).ToArray());
            }
            else
            {
                StreetNames = GetStreetNamesFromServer();
                Regions = GetRegionsFromServer();
            }
        }
        #endregion

        #region Wizard Implementations
        protected override bool GetCanMoveNextCore()
        {
            // Next is allowed when not importing, or when importing with a non-null, non-empty
            // path. For example, IsImport true and FilePath "" gives false, while a path of only
            // spaces still passes.
            return !IsImport || !(FilePath == string.Empty || FilePath == null);
        }

        /// <summary>
        /// Moving back is never allowed from this page. Finishing is not allowed either, and
        /// cancelling always is.
        /// </summary>
        protected override bool GetCanMoveBackCore()
        {
            return false;
        }

        protected override bool GetCanFinishCore()
        {
            return false;
        }

        protected override bool GetCanCancelCore()
        {
            return true;
        }

        protected override void OnActivated(MoveDirection Direction)
        {
            switch (Direction)
            {
                case MoveDirection.First:
                    break;
                case MoveDirection.Next:
                    break;
                case MoveDirection.Back:
                    break;
                default:
                    break;
            }
        }

        protected override void OnDeactivated(MoveDirection Direction)
        {
            switch (Direction)
            {
                case MoveDirection.First:
                    // Limit options are saved globally when the page is left forward.
                    BaseLimitOptionsViewModel.SaveGlobalLimitOptions();
                    break;
                case MoveDirection.Next:
                    // Validation was switched on by ValidateMoveNextCore; once the limits are
                    // saved on a forward exit it is switched back off.
                    BaseLimitOptionsViewModel.SaveGlobalLimitOptions();
                    if (BaseLimitOptionsViewModel.IsValidating) BaseLimitOptionsViewModel.IsValidating = false;
                    break;
                case MoveDirection.Back:
                default:
                    break;
            }
        }

        protected override bool ValidateMoveNextCore()
        {
            // Validation is switched on before IsValid is read. In import mode an invalid base
            // selection does not block moving on.
            if (!BaseLimitOptionsViewModel.IsValidating)
                BaseLimitOptionsViewModel.IsValidating = true;
            if (!BaseLimitOptionsViewModel.IsValid && !IsImport)
                return false;
            // With PickList selected, non-import mode shows a yes/no warning built from the
            // PickListEmpty message, and any answer but Yes keeps the user on the page. In import
            // mode PickList passes without a prompt.
            if (BaseLimitOptionsViewModel.SelectedLimitOption == FWK.UI.ControlEnumerations.LimitOptions.PickList)
            {
                string pickListEmptyMsg = ResourceHolder.GetMessage(FWK.UI.ControlEnumerations.ClientExceptionName.PickListEmpty);

                if (!IsImport && MessageBox.Show(Owner, pickListEmptyMsg, this.Name,
                    MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes)
                    return false;
            }
            return true;
        }

        protected override bool ValidateMoveBackCore()
        {
            return false;
        }

        protected override Type GetNextPageModelCore()
        {
            // The next page does not depend on import mode or on any limit chosen here.
            return typeof(CustomerContactWizardOptionsPageViewModel);
        }

        #endregion

        /// <summary>
        /// Confirming the dialog stores the path and disables the base limits. Cancelling clears
        /// the path, which through the FilePath setter blocks Next in import mode, but it does not
        /// re-enable the base limits.
        /// </summary>
        private void Browse()
        {
            FileDialog fileDialog = new OpenFileDialog
            {
                Filter = "CSV File|*.csv|All File|*.*",
                FilterIndex = 1,
                Title = "Choose a text File",
                AddExtension = true,
            };

            if (fileDialog.ShowDialog() == DialogResult.OK)
            {
                FilePath = fileDialog.FileName;
                IsBaseLimitEnabled = false;
            }
            else
            {
                FilePath = string.Empty;
            }
        }

        private void CheckIfFilePathEmpty()
        {
            RaiseCanMoveNextChanged();
        }

        public DataTable dtbSortOptions, dtbSortOrder;

        private IEnumerable<string> GetStreetNamesFromServer(IEnumerable<int> communities = null)
        {
            // A null argument is replaced by an empty list, so the server call always receives a
            // collection. The company comes from AccessManager.
            communities = communities ?? new List<int>();
            // The server is queried on every call; nothing is cached, and the returned sequence
            // replaces StreetNames as a new reference.
            return RemoteObjects.Invoke<ILocation, IEnumerable<string>>(x => x.ListStreetNames(FWK.UI.AccessManager.CompanyID, communities));
        }

        private IEnumerable<string> GetRegionsFromServer(IEnumerable<int> communities = null)
        {
            communities = communities ?? new List<int>();
            // Same pattern as GetStreetNamesFromServer, but asking for region names.
            return RemoteObjects.Invoke<ILocation, IEnumerable<string>>(x => x.ListRegions(FWK.UI.AccessManager.CompanyID, communities));
        }

        #region Command Delegates
        public void DoPreviewCommand()
        {
            if (!CanDoPreviewCommand()) return;
            // All property change notifications are raised again before the report is built.
            // Preview, print and export differ only in the ReportAction they pass.
            NotifyAllPropertiesChanged();
            ShowEmergencyContactListReport(FWK.UI.ControlEnumerations.ReportAction.Preview);
        }
        public bool CanDoPreviewCommand()
        {
            return true;
        }

        public void DoPrintCommand()
        {
            if (!CanDoPrintCommand()) return;
            NotifyAllPropertiesChanged();
            ShowEmergencyContactListReport(FWK.UI.ControlEnumerations.ReportAction.Print);
        }
        public bool CanDoPrintCommand()
        {
            return true;
        }


        public void DoExportCommand()
        {
            if (!CanDoExportCommand()) return;
            NotifyAllPropertiesChanged();
            ShowEmergencyContactListReport(FWK.UI.ControlEnumerations.ReportAction.Export);
        }
        public bool CanDoExportCommand()
        {
            return true;
        }

        #endregion

        void CreateTables()
        {
            // A new table is created on every call. A DataTable can belong to only one DataSet,
            // and PopulateLimitOptions adds this table to a fresh DataSet each time, so running
            // the report twice needs a new table.
            dtbSortOrder = new DataTable("SortBy");
            dtbSortOrder.Columns.Add("OrderBy", typeof(System.String));
            dtbSortOrder.Columns.Add("OrderByDisplay", typeof(System.String));
        }

        /// <summary>
        /// Fills dtbSortOrder with exactly one row from SelectedSortOrder, which must not be null.
        /// It is null when LoadSortOrders got an empty list, and this line would then throw.
        /// </summary>
        DataTable GetSortOrder()
        {
            CreateTables();

            dtbSortOrder.Clear();

            DataRow row = dtbSortOrder.NewRow();
            row["OrderBy"] = SelectedSortOrder.CONST_VAL;
            row["OrderByDisplay"] = SelectedSortOrder.CONST_NAME;
            dtbSortOrder.Rows.Add(row);

            return dtbSortOrder;
        }

        /// <summary>
        /// Builds the limit DataSet, hands it to a report form, and resolves the report document
        /// for the report ID, company and user. If a document is found, it asks the server for the
        /// report data and generates the report with the chosen action. A FacadeException shows its
        /// own message, and any other exception shows the text from CustomMessage.
        /// </summary>
        public void ShowEmergencyContactListReport(NORDABEX.UMS.FWK.UI.ControlEnumerations.ReportAction rptAction)
        {
            try
            {

                NORDABEX.UMS.FWK.UI.NordabexReportBaseForm frm = new NORDABEX.UMS.FWK.UI.NordabexReportBaseForm(true);

                // Only preview and print become MDI children of the open form named "CUSIMDI";
                // export gets no MDI parent.
                if (rptAction != NORDABEX.UMS.FWK.UI.ControlEnumerations.ReportAction.Export)
                {
                    frm.OpenForm = Application.OpenForms["CUSIMDI"];
                    frm.MdiParent = frm.OpenForm;
                }

                const int reportID = 212;

                DataSet dtsBaseSource;
                dtsBaseSource = PopulateLimitOptions();

                frm.SetDataSource(dtsBaseSource);

                DataTable reportDetail = RemoteObjects.Invoke<IReport, DataTable>(r => r.GetReportListDetail(reportID));
                if (reportDetail.Rows.Count != 0)
                {
                    int reportQueryID = (int)reportDetail.Rows[0]["ReportQueryID"];
                }

                frm.Text = string.Empty;

                CrystalDecisions.CrystalReports.Engine.ReportDocument ReportDocument =
                    new CrystalDecisions.CrystalReports.Engine.ReportDocument();

                // If no report document is resolved, nothing is generated and no message is shown.
                ReportDocument = Utilities.GetReportDocument(ReportingUtils.GetReportDocumentNameDataTable(reportID, FWK.UI.AccessManager.CompanyID,
                    3, FWK.UI.AccessManager.UserIDNo));

                if (ReportDocument != null)
                {
                    // The limits travel to the server as the XML of dtsBaseSource. The same
                    // DataSet is also given to the form along with the returned report data.
                    frm.GenerateReport(rptAction,
                       RemoteObjects.Invoke<IReport, DataSet>(r =>
                           r.GetReportDataForEmergencyContact(reportID, NORDABEXInit.CompanyID, dtsBaseSource.GetXml(), false,
                               Utilities.ReportQueryID)),
                            ReportDocument, dtsBaseSource);
                }
            }
            catch (NORDABEX.UMS.ExceptionManager.FacadeException ex)
            {
                MessageBox.Show(Owner, ex.Message, "Emergency Contact List", MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(Owner, CustomMessage.Get(ex), "Emergency Contact List", MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
            }

        }

        public void LoadSortOrders()
        {
            // The sort choices come from the server constant list "EmergencyContact_Sort". The
            // first entry becomes the default, or null if the list is empty.
            SortOrders = RemoteObjects.Invoke<ICommonUtils, ModelCollection<NORDABEXConstantEntry>>(c => c.ListConstants("EmergencyContact_Sort"));
            SelectedSortOrder = SortOrders.FirstOrDefault();

        }

        private DataSet PopulateLimitOptions()
        {
            // GetSortOrder must run first because it rebuilds the dtbSortOrder field, which is
            // then added to the DataSet that BaseLimitOptionsViewModel.Export returns.
            GetSortOrder();
            DataSet dtsData = BaseLimitOptionsViewModel.Export();
            dtsData.Tables.Add(dtbSortOrder);
            // Street names and regions go in separate rows of one table, and each row leaves its
            // other column empty. For example, two streets and one region give three rows.
            DataTable locationLimits = new DataTable("tblLocationLimit");
            dtsData.Tables.Add(locationLimits);
            locationLimits.Columns.Add("StreetName");
            locationLimits.Columns.Add("Region");
            AddStreetNameLimits(locationLimits);
            AddRegionLimits(locationLimits);
            return dtsData;
        }

        private void AddStreetNameLimits(DataTable locationLimits)
        {
            foreach (string s in SelectedStreetNames)
            {
                DataRow row = locationLimits.NewRow();
                // Single quotes are doubled before storing, so "O'Neil" is stored as "O''Neil",
                // and the table holds the escaped text.
                row["StreetName"] = s.Replace("'", "''");
                locationLimits.Rows.Add(row);
            }
        }
        private void AddRegionLimits(DataTable locationLimits)
        {
            foreach (string s in SelectedRegions)
            {
                DataRow row = locationLimits.NewRow();
                row["Region"] =    s.Replace("'", "''");
                locationLimits.Rows.Add(row);
            }
        }
    }
}
