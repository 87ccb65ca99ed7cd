/*
 * A modal search dialog that looks up customer, location and inventory records through remote
 * service calls, shows them in a styled grid, and hands the chosen row back to the caller through
 * SearchResult. PreLoadData binds the search-type combo. FormLoad then registers one grid table
 * style per result table name, applies the caller's type and criterion or restores the shared last
 * search, and may run the first search at once. btnSearch_Click and PopulateSearch send the
 * criterion to the service, and types 3, 5 and 12 travel as Base64 Triple DES ciphertext. A
 * handler that runs on every rebinding decrypts the PersonSSN, PersonDLNo and BusinessTaxNo bytes
 * of certain result tables into display columns. A checkbox switches between a new server search
 * and filtering the rows already shown, and DuplicateCheck 1 opens the dialog locked in that
 * filtering mode over a caller-supplied table.
 */
using System;
using System.Data;
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;

using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Utils;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Search;
using NORDABEX.UMS.Shared.Models.Search.CustomerLocation;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.FWK.UI.DataGridColumnStyles;
using System.Xml;
using SearchType = NORDABEX.UMS.Shared.Models.Search.SearchType;

namespace NORDABEX.UMS.Client.Forms.Common
{
    using SearchType = NORDABEX.UMS.Shared.Models.Search.SearchType;
    /// <summary>
    /// The members used here but not declared (ocgOKCancel, IsDirty, FormLoad, PreLoadData,
    /// ResetFormStatus, AddToDataSource, NotifyStateChange) come from NordabexBaseEditForm.
    /// FormLoad selects values in the combo that PreLoadData binds, so the combo must be bound
    /// before FormLoad runs.
    /// </summary>
    public class Search : NordabexBaseEditForm
    {

        #region Fields

        /// <summary>
        /// One Triple DES instance works in both directions. btnSearch_Click encrypts criteria for
        /// types 3, 5 and 12, FormLoad decrypts a Base64 FilterBy, and the DataSourceChanged
        /// handler decrypts byte columns in the results. All three therefore depend on this
        /// instance's key matching the one that produced the stored bytes.
        /// </summary>
        private readonly Nordabex.Ums.Security.Cryptography.TripleDesCryptography objTripleEncrypt = new Nordabex.Ums.Security.Cryptography.TripleDesCryptography();
        /// <summary>
        /// Backs SearchType and starts at 1. A caller that sets nothing and finds no recorded last
        /// search (SearchID 0) gets type 1 seeded into NORDABEXInit.SearchID and selected in the
        /// combo during FormLoad.
        /// </summary>
        private int intSearchType = 1;
        /// <summary>
        /// Copied from the shared init values once, when the form is created. A later change to the
        /// shared value does not reach these fields.
        /// </summary>
        private int intUserId = NORDABEXInit.UserIDNo;
        private int intCompanyId = NORDABEXInit.CompanyID;
        /// <summary>
        /// Holds the criterion exactly as the caller set it. The FilterBy getter trims it on every
        /// read, so a value of three spaces compares equal to an empty string in FormLoad and takes
        /// the no-criterion path.
        /// </summary>
        private string strFilterText = "";
        private string strAltFilterText = "";
        /// <summary>
        /// Set to true by the DataSourceChanged handler once it has decrypted a result table, and
        /// while true that handler returns at once on any rebinding. btnSearch_Click clears it
        /// after its search, and so does a change of search type in normal mode.
        /// </summary>
        private bool blnDecrypt = false;
        /// <summary>
        /// Backs DuplicateCheck. FormLoad treats 1 as duplicate-review mode: the result filter is
        /// forced on, Search is disabled and the grid is bound to SearchExist. Any other value,
        /// including the default 0, gives the normal search mode.
        /// </summary>
        private int intDuplicateCheck;
        /// <summary>
        /// Caller-supplied rows shown in duplicate-review mode. Its TableName also decides in
        /// FormLoad whether the business-customer or individual-customer style is registered.
        /// </summary>
        private DataTable dtbSearchExist;
        /// <summary>
        /// Works both ways. A caller can preset it so that FormLoad shows these rows without
        /// querying the service. OK, Enter or a double-click on a current row then overwrite it
        /// with the table that grdSearchResults.EditRow returns.
        /// </summary>
        private DataTable dtbSearchResult;

        #endregion

        #region " Constructor"

        public Search()
        {
            InitializeComponent();
            // With Search as the AcceptButton, pressing Enter in the criterion box starts a search
            // rather than confirming the dialog. Enter on the grid is handled separately through
            // its EnterKeyPress event.
            this.AcceptButton = this.btnSearch;
        }

        #endregion

        #region " Dispose"
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // disposing is true only for an explicit Dispose call, so only then is the designer
            // container released. The base form is disposed in either case.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #endregion

        #region " Windows Form Designer generated code "

        private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpSearch;
        private NORDABEX.UMS.FWK.UI.DataGrid.NordabexDataGridBaseEx grdSearchResults;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp ltgFor;
        /// <summary>
        /// Picks the server search type. Its values come from the service through
        /// PopulateFilterCombo and are read as integers by btnSearch_Click and
        /// lcgFilterFor_SelectedIndexChanged.
        /// </summary>
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp lcgFilter;
        /// <summary>
        /// Sits at the same position as lcgFilter and starts hidden.
        /// chkSearchResults_CheckedChanged shows one of the two combos and hides the other. When
        /// shown, this combo lists the visible grid columns that the criterion text can filter on.
        /// </summary>
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp lcgResultsFilter;
        /// <summary>
        /// When checked, the criterion text filters the rows already in the grid instead of
        /// starting a server search. In duplicate-review mode it is checked and then locked.
        /// </summary>
        private NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox chkSearchResults;
        private NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase btnSearch;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.grpSearch = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.btnSearch = new NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase();
            this.ltgFor = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.lcgFilter = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
            this.lcgResultsFilter = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
            this.chkSearchResults = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox();
            this.grdSearchResults = new NORDABEX.UMS.FWK.UI.DataGrid.NordabexDataGridBaseEx(this.components);
            this.grpSearch.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdSearchResults)).BeginInit();
            this.SuspendLayout();
            //
            // ocgOKCancel
            //
            this.ocgOKCancel.Location = new System.Drawing.Point(504, 420);
            this.ocgOKCancel.Name = "ocgOKCancel";
            this.ocgOKCancel.TabIndex = 50;
            this.ocgOKCancel.OKClicked += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.OKClickedHandler(this.ocgOKCancel_OKClicked);
            // 
            // grpSearch
            // 
            this.grpSearch.Controls.Add(this.chkSearchResults);
            this.grpSearch.Controls.Add(this.btnSearch);
            this.grpSearch.Controls.Add(this.ltgFor);
            this.grpSearch.Controls.Add(this.lcgFilter);
            this.grpSearch.Controls.Add(this.lcgResultsFilter);
            this.grpSearch.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpSearch.Location = new System.Drawing.Point(10, 10);
            this.grpSearch.Name = "grpSearch";
            this.grpSearch.Size = new System.Drawing.Size(649, 67);
            this.grpSearch.TabIndex = 1;
            this.grpSearch.TabStop = false;
            this.grpSearch.Tag = "grpSearchOption";
            //
            // chkSearchResults
            //
            this.chkSearchResults.Checked = false;
            this.chkSearchResults.Location = new System.Drawing.Point(565, 36);
            this.chkSearchResults.Name = "chkSearchResults";
            this.chkSearchResults.Size = new System.Drawing.Size(75, 20);
            this.chkSearchResults.TabIndex = 100;
            this.chkSearchResults.TabStop = false;
            this.chkSearchResults.Text = "Search Results";
            this.chkSearchResults.CheckedChanged += new System.EventHandler(this.chkSearchResults_CheckedChanged);
            //
            // btnSearch
            //
            this.btnSearch.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnSearch.Image = null;
            this.btnSearch.Location = new System.Drawing.Point(480, 33);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(75, 23);
            this.btnSearch.TabIndex = 30;
            this.btnSearch.Tag = "btnSearch";
            this.btnSearch.Text = "Search";
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            // 
            // ltgFor
            // 
            this.ltgFor.Expression = "";
            this.ltgFor.IsMandatory = false;
            this.ltgFor.IsRequired = false;
            this.ltgFor.LabelTabIndex = 0;
            this.ltgFor.LabelText = "For:";
            this.ltgFor.LabelWidth = 24;
            this.ltgFor.Length = 0;
            this.ltgFor.Location = new System.Drawing.Point(270, 20);
            this.ltgFor.Name = "ltgFor";
            this.ltgFor.ProcessEnterAsTab = false;
            this.ltgFor.Size = new System.Drawing.Size(200, 36);
            this.ltgFor.TabIndex = 20;
            this.ltgFor.Tag = "ltgFor";
            this.ltgFor.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.ltgFor.TextBoxCausesValidation = true;
            this.ltgFor.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.ltgFor.TextBoxEnabled = true;
            this.ltgFor.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.ltgFor.TextBoxHeight = 20;
            this.ltgFor.TextBoxMaxLength = 32767;
            this.ltgFor.TextBoxMultiline = false;
            this.ltgFor.TextBoxPasswordChar = '\0';
            this.ltgFor.TextBoxReadOnly = false;
            this.ltgFor.TextBoxScrollBar = System.Windows.Forms.ScrollBars.None;
            this.ltgFor.TextBoxTabIndex = 1;
            this.ltgFor.TextBoxText = "";
            this.ltgFor.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.ltgFor.TextBoxWidth = 200;
            this.ltgFor.Type = StringValidationExpression.UserInput;
            this.ltgFor.ViewEnabled = false;
            // 
            // lcgFilter
            // 
            this.lcgFilter.AddBlankRow = false;
            this.lcgFilter.ComboBoxCausesValidation = true;
            this.lcgFilter.ComboBoxDataSource = null;
            this.lcgFilter.ComboBoxDisplayMember = "";
            this.lcgFilter.ComboBoxEnabled = true;
            this.lcgFilter.ComboBoxItemHeight = 13;
            this.lcgFilter.ComboBoxMaxDropDownItems = 8;
            this.lcgFilter.ComboBoxMaxLength = 0;
            this.lcgFilter.ComboBoxSelectedIndex = -1;
            this.lcgFilter.ComboBoxSelectedItem = null;
            this.lcgFilter.ComboBoxSelectedText = "";
            this.lcgFilter.ComboBoxSelectedValue = null;
            this.lcgFilter.ComboBoxSorted = false;
            this.lcgFilter.ComboBoxTabIndex = 1;
            this.lcgFilter.ComboBoxText = "";
            this.lcgFilter.ComboBoxValueMember = "";
            this.lcgFilter.ComboBoxWidth = 250;
            this.lcgFilter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.lcgFilter.IsMandatory = false;
            this.lcgFilter.IsRequired = false;
            this.lcgFilter.LabelTabIndex = 0;
            this.lcgFilter.LabelText = "Filter:";
            this.lcgFilter.LabelWidth = 32;
            this.lcgFilter.Location = new System.Drawing.Point(10, 20);
            this.lcgFilter.Name = "lcgFilter";
            this.lcgFilter.Size = new System.Drawing.Size(250, 37);
            this.lcgFilter.TabIndex = 10;
            this.lcgFilter.Tag = "lcgFilter";
            this.lcgFilter.ViewEnabled = false;
            //
            // lcgResultsFilter
            //
            this.lcgResultsFilter.AddBlankRow = false;
            this.lcgResultsFilter.ComboBoxCausesValidation = true;
            this.lcgResultsFilter.ComboBoxDataSource = null;
            this.lcgResultsFilter.ComboBoxDisplayMember = "";
            this.lcgResultsFilter.ComboBoxEnabled = true;
            this.lcgResultsFilter.ComboBoxItemHeight = 13;
            this.lcgResultsFilter.ComboBoxMaxDropDownItems = 8;
            this.lcgResultsFilter.ComboBoxMaxLength = 0;
            this.lcgResultsFilter.ComboBoxSelectedIndex = -1;
            this.lcgResultsFilter.ComboBoxSelectedItem = null;
            this.lcgResultsFilter.ComboBoxSelectedText = "";
            this.lcgResultsFilter.ComboBoxSelectedValue = null;
            this.lcgResultsFilter.ComboBoxSorted = false;
            this.lcgResultsFilter.ComboBoxTabIndex = 1;
            this.lcgResultsFilter.ComboBoxText = "";
            this.lcgResultsFilter.ComboBoxValueMember = "";
            this.lcgResultsFilter.ComboBoxWidth = 250;
            this.lcgResultsFilter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.lcgResultsFilter.IsMandatory = false;
            this.lcgResultsFilter.IsRequired = false;
            this.lcgResultsFilter.LabelTabIndex = 0;
            this.lcgResultsFilter.LabelText = "Filter:";
            this.lcgResultsFilter.LabelWidth = 32;
            this.lcgResultsFilter.Location = new System.Drawing.Point(10, 20);
            this.lcgResultsFilter.Name = "lcgFilter";
            this.lcgResultsFilter.Size = new System.Drawing.Size(250, 37);
            this.lcgResultsFilter.TabIndex = 10;
            this.lcgResultsFilter.Tag = "lcgFilter";
            this.lcgResultsFilter.ViewEnabled = false;
            this.lcgResultsFilter.Visible = false;
            // 
            // grdSearchResults
            // 
            this.grdSearchResults.CaptionVisible = false;
            this.grdSearchResults.DataMember = "";
            this.grdSearchResults.EnableMultipleSelection = false;
            this.grdSearchResults.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.grdSearchResults.IsColumnResized = false;
            this.grdSearchResults.Location = new System.Drawing.Point(10, 87);
            this.grdSearchResults.Name = "grdSearchResults";
            this.grdSearchResults.Position = -1;
            this.grdSearchResults.PrimaryKey = null;
            this.grdSearchResults.ReadOnly = true;
            this.grdSearchResults.RowHeadersVisible = false;
            this.grdSearchResults.Size = new System.Drawing.Size(649, 318);
            this.grdSearchResults.TabIndex = 40;
            this.grdSearchResults.EnableMultipleSelection = true;
            this.grdSearchResults.DataSourceChanged += new System.EventHandler(grdSearchResults_DataSourceChanged);
            this.grdSearchResults.GridDoubleClick += new System.EventHandler(this.grdSearchResults_GridDoubleClick);
            this.grdSearchResults.EnterKeyPress += new NORDABEX.UMS.FWK.UI.DataGrid.EnterKeyPressHandler(this.grdSearchResults_EnterKeyPress);
            // 
            // Search
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(669, 450);
            this.Controls.Add(this.grdSearchResults);
            this.Controls.Add(this.grpSearch);
            this.Name = "Search";
            this.Text = "Search";
            this.Controls.SetChildIndex(this.grpSearch, 0);
            this.Controls.SetChildIndex(this.grdSearchResults, 0);
            this.Controls.SetChildIndex(this.ocgOKCancel, 0);
            this.grpSearch.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdSearchResults)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        #region Overrides

        /// <summary>
        /// First every grid table style is registered, so that each later binding finds its style
        /// by table name. Each style call also binds a fresh empty table, which leaves the grid on
        /// the table from the last call that ran. Next, normal mode restores or applies the search,
        /// or duplicate mode shows SearchExist. Only after that are the combo and text handlers
        /// subscribed, so none of the values set here clear the criterion or the grid.
        /// </summary>
        public override void FormLoad()
        {
            try
            {
                // The order of these calls matters only for the binding each one leaves behind: a
                // later call's empty table replaces the earlier one. ApplyInventoryGridStyle is
                // the one style call that binds nothing.
                this.ApplyGridStyleForDlNumber();
                this.ApplyGridStyleForLocationDescription();
                this.ApplyGridStyleForLocationNumber();
                this.ApplyGridStyleForMeterNumber();
                this.ApplyGridStyleForName();
                this.ApplyGridStyleForParcelNumber();
                this.ApplyGridStyleForPhoneNumber();
                this.ApplyGridStyleForSocialSecurityNumber();
                this.ApplyGridStyleForStreetNameStreetNum();
                this.ApplyGridStyleForStreetNumStreetName();
                this.ApplyGridStyleForTaxID();
                this.ApplyGridStyleForAccountNumber();
                this.ApplyGridStyleForSerialNumber();
                this.ApplyGridStyleForManufacturerNumber();
                this.ApplyGridStyleForCommunityName();
                this.ApplyGridStyleForAlternateID();
                this.ApplyGridStyleForConversionID();
                this.ApplyGridStyleForRegionSubdivisionName();
                //  grid style for a particular inventory is applied  
                if ("Inventory" == this.SearchValue)
                {
                    // The inventory style is registered only when SearchValue is "Inventory".
                    // InventorySearch names its result table "Inventory" so that the grid applies
                    // this style to it.
                    this.ApplyInventoryGridStyle();
                }

                // This runs after the other unconditional style calls. Unless one of the customer
                // styles below follows, the grid starts on the empty table built here.
                this.ApplyGridStyleForLocationPermit();

                // The null-conditional lookup sends a null SearchExist to no case. When the
                // supplied table is one of the two customer tables, its style is added last, so
                // the grid's empty starting table comes from that style. In duplicate mode,
                // checking chkSearchResults below reads the style found by that starting table's
                // name.
                switch (this.dtbSearchExist?.TableName)
                {
                    case "BussinessCustomer":
                        this.ApplyBussinessCustomerGridStyle();
                        break;
                    case "IndividualCustomer":
                        this.ApplyIndividualCustomerGridStyle();
                        break;
                }

                // Any DuplicateCheck value other than 1 takes the normal search path. The search
                // group is enabled, then the caller's criterion is applied or the shared last
                // search is restored.
                if (intDuplicateCheck != 1)
                {
                    grpSearch.EnableControl(true);
                    this.btnSearch.Enabled = true;
                    // A non-blank criterion from the caller becomes the shared last search at
                    // once, before the combo and text box are filled.
                    if (FilterBy != "")
                    {
                        NORDABEXInit.SearchID = this.SearchType;
                        // Search types 12, 3 and 5 are the encrypted criteria. For these, FilterBy
                        // holds Base64 text of Triple DES ciphertext, the same form
                        // btnSearch_Click builds. It is decrypted here before it is stored as the
                        // shared last search text, so NORDABEXInit.SearchText always holds plain
                        // text. A blank value skips the decode and is copied as it is.
                        if (this.SearchType == 12 || this.SearchType == 3 || this.SearchType == 5)
                        {
                            if (FilterBy.Trim().Length > 0)
                            {
                                NORDABEXInit.SearchText = objTripleEncrypt.Decrypt(Convert.FromBase64String(FilterBy));
                            }
                            else
                            {
                                NORDABEXInit.SearchText = FilterBy;
                            }
                        }
                        else
                        {
                            NORDABEXInit.SearchText = FilterBy;
                        }
                        // AdditionalSearchType is set equal to SearchType here. On this path the
                        // second half of the immediate-search test further down is therefore
                        // false, and only the non-blank FilterBy starts the search.
                        this.AdditionalSearchType = this.SearchType;
                    }

                    // The combo and text box are filled from the shared last search in two cases:
                    // when no filter was passed in, or when a non-inventory caller has already set
                    // NORDABEXInit.SearchID. Otherwise they are filled from this dialog's own
                    // SearchType and FilterBy.
                    if (FilterBy == "" || ("Inventory" != this.SearchValue && NORDABEXInit.SearchID != 0))
                    {
                        // SearchID 0 means no earlier search has been recorded. It is seeded from
                        // this dialog's type so that the non-inventory branch below selects that
                        // type.
                        if (NORDABEXInit.SearchID == 0)
                        {
                            NORDABEXInit.SearchID = this.SearchType;
                        }
                        if ("Inventory" == this.SearchValue)
                        {
                            // For Inventory this branch is entered only when FilterBy is already
                            // blank, because the second half of the test excludes Inventory. The
                            // encrypted-type check that follows therefore always takes its empty
                            // path, and the text box ends up blank.
                            FilterBy = "";
                            lcgFilter.ComboBoxSelectedValue = this.SearchType;
                            if (this.SearchType == 12 || this.SearchType == 3 || this.SearchType == 5)
                            {
                                if (FilterBy.Trim().Length > 0)
                                {
                                    ltgFor.TextBoxText = this.objTripleEncrypt.Decrypt(Convert.FromBase64String(FilterBy));
                                }
                                else
                                {
                                    ltgFor.TextBoxText = FilterBy;
                                }
                            }
                            else
                            {
                                ltgFor.TextBoxText = FilterBy;
                            }
                        }
                        else
                        {
                            // The boxes show the shared last search, which this path copies
                            // without decoding. Example: caller SearchType 4 with FilterBy "Smith"
                            // first sets SearchID 4 and SearchText "Smith" above. The test is then
                            // true through its second half, so the combo shows 4 and the text box
                            // shows "Smith".
                            lcgFilter.ComboBoxSelectedValue = NORDABEXInit.SearchID;
                            ltgFor.TextBoxText = NORDABEXInit.SearchText;
                        }
                    }
                    else
                    {
                        // Reached when a criterion was passed and either SearchValue is
                        // "Inventory" or the type is 0, which leaves SearchID at 0. The text box
                        // gets the decrypted criterion for types 3, 5 and 12 and the raw one
                        // otherwise.
                        lcgFilter.ComboBoxSelectedValue = this.SearchType;
                        if (this.SearchType == 12 || this.SearchType == 3 || this.SearchType == 5)
                        {
                            if (FilterBy.Trim().Length > 0)
                            {
                                ltgFor.TextBoxText = this.objTripleEncrypt.Decrypt(Convert.FromBase64String(FilterBy));
                            }
                            else
                            {
                                ltgFor.TextBoxText = FilterBy;
                            }
                        }
                        else
                        {
                            ltgFor.TextBoxText = FilterBy;
                        }
                    }

                    // A preset SearchResult is shown as it is and no query runs, even when
                    // FilterBy is also set.
                    if (dtbSearchResult != null)
                    {
                        grdSearchResults.DataSource = dtbSearchResult;
                    }
                    else if (FilterBy != "" || (AdditionalSearchType != 0 && AdditionalSearchType != this.SearchType))
                    {
                        // A search runs on load when a criterion was passed, or when
                        // AdditionalSearchType holds a non-zero type that differs from SearchType.
                        // Example: SearchType 4 with FilterBy "Smith" searches at once. SearchType
                        // 4 with no criterion and AdditionalSearchType 0 just waits for the user.
                        // With an empty criterion, PopulateSearch first asks the user to confirm.
                        lcgFilter.ComboBoxSelectedValue = this.SearchType;
                        // This repeats the decrypt-or-copy choice because the boxes may have been
                        // filled from the shared last search above. Example: with no criterion and
                        // AdditionalSearchType 2 against SearchType 4, the restore showed the last
                        // search. Here the combo moves to 4 and the text box is blanked before
                        // searching.
                        if (this.SearchType == 12 || this.SearchType == 3 || this.SearchType == 5)
                        {
                            if (FilterBy.Trim().Length > 0)
                            {
                                ltgFor.TextBoxText = this.objTripleEncrypt.Decrypt(Convert.FromBase64String(FilterBy));
                            }
                            else
                            {
                                ltgFor.TextBoxText = FilterBy;
                            }
                        }
                        else
                        {
                            ltgFor.TextBoxText = FilterBy;
                        }
                        // Inventory dialogs leave the shared last search alone here. Every other
                        // dialog records the plain-text criterion and its type before the search
                        // runs.
                        if ("Inventory" != this.SearchValue)
                        {
                            if (this.SearchType == 12 || this.SearchType == 3 || this.SearchType == 5)
                            {
                                if (FilterBy.Trim().Length > 0)
                                {
                                    NORDABEXInit.SearchText = objTripleEncrypt.Decrypt(Convert.FromBase64String(FilterBy));
                                }
                                else
                                {
                                    NORDABEXInit.SearchText = FilterBy;
                                }
                            }
                            else
                            {
                                NORDABEXInit.SearchText = FilterBy;
                            }
                            NORDABEXInit.SearchID = this.SearchType;
                        }
                        // FilterBy is passed still encrypted for types 3, 5 and 12, the same
                        // Base64 form that btnSearch_Click sends. SearchType goes in as its
                        // integer text, so a SearchType of 13 reaches InventorySearch.
                        PopulateSearch(SearchType.ToString(), FilterBy);
                    }
                    // OK does not trigger validation, and it is enabled whether or not any row is
                    // shown yet. ocgOKCancel_OKClicked captures a row only when one is current.
                    ocgOKCancel.OKBtnCausesValidation = false;
                    IsDirty = true;
                    ocgOKCancel.OKBtnEnabled = true;
                }
                else
                {
                    // Duplicate-review mode. Checking the box runs chkSearchResults_CheckedChanged
                    // now, which disables Search and builds the column list from the style of the
                    // currently bound table. That table is the empty one left by the last style
                    // call, because SearchExist is bound only further down. The checkbox is then
                    // locked so this mode cannot be left.
                    this.chkSearchResults.Checked = true;
                    chkSearchResults.EnableControl(false);
                    if (SearchType > 0)
                    {
                        lcgFilter.ComboBoxSelectedValue = this.SearchType;
                        // A positive SearchType is selected in the hidden type combo to borrow its
                        // display text for the results-filter combo. The type combo's change
                        // handler is not subscribed yet, so this selection clears nothing.
                        lcgResultsFilter.ComboBoxText = lcgFilter.ComboBoxText;
                    }
                    else
                    {
                        // A zero or negative SearchType leaves no type selected: index -1 clears
                        // the selection.
                        lcgFilter.NordabexCombo.SelectedIndex = -1;
                    }
                    btnSearch.Enabled = false;
                    // The grid shows the caller's rows directly. Binding them fires the
                    // DataSourceChanged handler, which fills the string display columns that the
                    // SearchExist setter added.
                    grdSearchResults.DataSource = SearchExist;
                }

                //
                // Event Handlers
                //
                lcgFilter.ComboBoxSelectedIndexChanged += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.ComboBoxSelectedIndexChangedHandler(this.lcgFilterFor_SelectedIndexChanged);
                // These subscriptions come after all values were set above. If they were attached
                // earlier, selecting the type would run lcgFilterFor_SelectedIndexChanged, which
                // blanks the criterion and clears the grid rows, and setting the text would run
                // the text handler.
                lcgResultsFilter.ComboBoxSelectedIndexChanged += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.ComboBoxSelectedIndexChangedHandler(this.lcgResultsFilter_ComboBoxSelectedIndexChanged);
                ltgFor.TextBoxTextChanged += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.TextBoxTextChangedHandler(this.ltgFor_TextBoxTextChanged);

                if (SearchValue == "Inventory")
                {
                    // For inventory the search type stays fixed: the combo is disabled after it
                    // was set to SearchType.
                    this.lcgFilter.EnableControl(false);
                }



                // The cast expects a DataTable, which each style call and each search binds. When
                // the grid has rows, the grid and OK/Cancel come first in the tab order and the
                // search controls move behind them.
                if (((DataTable)grdSearchResults.DataSource).Rows.Count > 0)
                {
                    this.grdSearchResults.TabIndex = 40;
                    this.ocgOKCancel.TabIndex = 50;
                    this.grpSearch.TabIndex = 61;
                    this.lcgFilter.TabIndex = 60;
                    this.ltgFor.TabIndex = 70;
                    this.btnSearch.TabIndex = 80;
                }

            }
            catch (FacadeException ex)
            {
                // A FacadeException's message is shown as it is. Any other exception is passed
                // through CustomMessage.Get first.
                MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Binds the type combo that FormLoad and btnSearch_Click read values from. Any exception
        /// is shown to the user and turned into a false return instead of propagating.
        /// </summary>
        public override bool PreLoadData()
        {
            try
            {
                this.PopulateFilterCombo();
                return true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }



        #endregion

        #region Properties

        /// <summary>
        /// Integer search type. btnSearch_Click and a change in the type combo overwrite it.
        /// PopulateSearch receives it as text and parses it into the SearchType enum.
        /// </summary>
        public int SearchType
        {
            get
            {
                return intSearchType;
            }
            set
            {
                intSearchType = value;
            }
        }

        /// <summary>
        /// FormLoad sets it to SearchType when a criterion is passed, and the text handler resets
        /// it to 0 when the criterion box is cleared in normal mode. On load, a non-zero value that
        /// differs from SearchType makes the dialog search immediately.
        /// </summary>
        public int AdditionalSearchType { get; set; }

        /// <summary>
        /// Read trimmed, stored raw. For example, setting "  ABC " and then reading gives "ABC".
        /// For types 3, 5 and 12 callers pass the Base64 ciphertext, not plain text.
        /// </summary>
        public string FilterBy
        {
            get
            {
                return strFilterText.Trim();
            }
            set
            {
                strFilterText = value;
            }
        }

        public string AdditionalFilter
        {
            get
            {
                return strAltFilterText;
            }
            set
            {
                strAltFilterText = value;
            }
        }

        /// <summary>
        /// Hands out the same table object the field refers to, not a copy.
        /// </summary>
        public DataTable SearchResult
        {
            get
            {
                return dtbSearchResult;
            }
            set
            {
                dtbSearchResult = value;
            }
        }

        public int ServiceID { get; set; }

        public int RateID { get; set; }

        public int DuplicateCheck
        {
            get
            {
                return intDuplicateCheck;
            }
            set
            {
                intDuplicateCheck = value;
            }
        }

        /// <summary>
        /// Sent as the InventoryItemTypeID element of the inventory search XML.
        /// </summary>
        public int InventoryItemTypeID { get; set; }

        /// <summary>
        /// Sent as 1 or 0 in the SearchChildItems element of the inventory search XML.
        /// </summary>
        public bool SearchChildInventoryItems { get; set; }

        /// <summary>
        /// Only the exact value "Inventory" changes behaviour. It adds the inventory style,
        /// disables the type combo, and keeps these searches out of the shared last search that
        /// btnSearch_Click writes. The comparisons are ordinal and case-sensitive, and null behaves
        /// like any other non-inventory value.
        /// </summary>
        public string SearchValue { get; set; }


        #endregion

        #region Public Method

        /// <summary>
        /// The setter adds PersonDLNoString, PersonSSNString and BusinessTaxNoString when they are
        /// missing, so the DataSourceChanged handler can write decrypted values into them. It
        /// changes the caller's own table. Setting null only clears the field.
        /// </summary>
        public DataTable SearchExist
        {
            get
            {
                return this.dtbSearchExist;
            }
            set
            {
                this.dtbSearchExist = value;
                if (this.dtbSearchExist != null)
                {
                    if (!this.dtbSearchExist.Columns.Contains("PersonDLNoString"))
                    {
                        this.dtbSearchExist.Columns.Add("PersonDLNoString", typeof(string));
                    }

                    if (!this.dtbSearchExist.Columns.Contains("PersonSSNString"))
                    {
                        this.dtbSearchExist.Columns.Add("PersonSSNString", typeof(string));
                    }

                    if (!this.dtbSearchExist.Columns.Contains("BusinessTaxNoString"))
                    {
                        this.dtbSearchExist.Columns.Add("BusinessTaxNoString", typeof(string));
                    }
                }
            }
        }

        #endregion

        /// <summary>
        /// Clears IsDirty, which FormLoad set to true, as the dialog closes.
        /// </summary>
        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            IsDirty = false;
        }

        #region Metods

        /// <summary>
        /// Position is -1 when no row is current, so NotifyStateChange runs only while a row is
        /// selected.
        /// </summary>
        private void grdSearchResults_SelectedRowChanged()
        {
            try
            {
                if (grdSearchResults.Position > -1)
                {
                    NotifyStateChange();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Builds a small XML query and sends it to ListInvSearch instead of the customer and
        /// location search. Example: searchFor "13", filter O'Neil, type 7 and child items on give
        /// SearchQuery with FilterBy 13, FilterText O''Neil, InventoryItemTypeID 7 and
        /// SearchChildItems 1.
        /// </summary>
        private void InventorySearch(string searchFor, string filterBy)
        {
            // Preparing xml for getting data based on given query
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.LoadXml("<SearchQuery></SearchQuery>");
            XmlElement root = xmlDoc.DocumentElement;

            XmlElement xmlElement;
            xmlElement = (XmlElement)xmlDoc.CreateNode(XmlNodeType.Element, "FilterBy", "");
            // InnerText escapes XML markup characters such as < and &, so the user's text is
            // stored as element content.
            xmlElement.InnerText = searchFor;
            root.AppendChild(xmlElement);

            string s_filterby = filterBy;
            // Single quotes are doubled before the text goes into the XML, so O'Neil becomes
            // O''Neil. XML escaping alone would leave the quote unchanged in element text.
            s_filterby = s_filterby.Replace("'", "''");
            xmlElement = (XmlElement)xmlDoc.CreateNode(XmlNodeType.Element, "FilterText", "");
            xmlElement.InnerText = s_filterby;
            root.AppendChild(xmlElement);

            XmlNode xmlNode = xmlDoc.CreateNode(XmlNodeType.Element, "InventoryItemTypeID", "");
            xmlNode.InnerText = this.InventoryItemTypeID.ToString();
            root.AppendChild(xmlNode);

            XmlNode childItems = xmlDoc.CreateNode(XmlNodeType.Element, "SearchChildItems", "");
            // Convert.ToInt32 on a bool gives 1 for true and 0 for false.
            childItems.InnerText = Convert.ToInt32(this.SearchChildInventoryItems).ToString();
            root.AppendChild(childItems);

            var xmlInventorySearch = xmlDoc.OuterXml;

            // The result replaces the grid's table directly. Unlike PopulateSearch, no string
            // display columns are added.
            DataTable dt = RemoteObjects.Invoke<ICommonUtils, DataTable>(objCommon => objCommon.ListInvSearch(xmlInventorySearch));

            // A DataGrid applies the table style whose MappingName matches the bound table's name,
            // so naming the table "Inventory" picks the style from ApplyInventoryGridStyle.
            // Binding fires the DataSourceChanged handler, which skips this name.
            dt.TableName = "Inventory";
            this.grdSearchResults.DataSource = dt;

            // OK is enabled only when the inventory search returned rows.
            if (dt.Rows.Count.Equals(0))
            {
                ocgOKCancel.OKBtnEnabled = false;
            }
            else
            {
                ocgOKCancel.OKBtnEnabled = true;
            }
        }

        #endregion

        #region Control Events

        /// <summary>
        /// Reads the chosen type, turns the criterion into the form the service expects, and runs
        /// PopulateSearch. Example: type 4 with "  Smith " sends "Smith", while type 3 with "123"
        /// sends the Base64 text of the Triple DES ciphertext of "123".
        /// </summary>
        private void btnSearch_Click(object sender, EventArgs e)
        {
            // SearchType follows the combo value, which PopulateFilterCombo bound from CONST_VAL,
            // so that value must convert to an int.
            SearchType = Convert.ToInt32(lcgFilter.ComboBoxSelectedValue.ToString());
            bool blnEncrypted = false;
            try
            {
                string strSearchText = "";
                if (lcgFilter.ComboBoxSelectedValue.ToString() == "3" || lcgFilter.ComboBoxSelectedValue.ToString() == "12" || lcgFilter.ComboBoxSelectedValue.ToString() == "5")
                {
                    blnEncrypted = true;
                    // A blank criterion becomes an empty byte array, and Base64 of no bytes is the
                    // empty string. PopulateSearch therefore still sees a blank filter and asks
                    // for confirmation.
                    strSearchText = Convert.ToBase64String(ltgFor.TextBoxText.Trim().Length > 0 ? objTripleEncrypt.Encrypt(ltgFor.TextBoxText.Trim()) : new byte[0]);
                }
                else
                {
                    strSearchText = ltgFor.TextBoxText.Trim();
                }

                // A type value of 13 becomes an inventory search inside PopulateSearch, whatever
                // SearchValue holds.
                PopulateSearch(lcgFilter.ComboBoxSelectedValue.ToString(), strSearchText.Trim());

                // Only plain-text, non-inventory searches become the shared last search. Encrypted
                // ones leave the previous shared value in place, because FormLoad copies that
                // value straight into the criterion box.
                if (SearchValue != "Inventory" && !blnEncrypted)
                {
                    NORDABEXInit.SearchID = Convert.ToInt32(lcgFilter.ComboBoxSelectedValue.ToString());
                    NORDABEXInit.SearchText = strSearchText;
                }
                // The flag is cleared only after PopulateSearch has rebound the grid.
                blnDecrypt = false;
            }
            catch (FacadeException ex)
            {
                MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Runs when the type combo changes after FormLoad. In normal mode with a value selected,
        /// it adopts the new type, blanks the criterion, empties the bound table's rows and clears
        /// blnDecrypt. In results-filter mode, or with nothing selected, it only blanks the
        /// criterion.
        /// </summary>
        private void lcgFilterFor_SelectedIndexChanged()
        {
            if (lcgFilter.ComboBoxSelectedValue != null && !chkSearchResults.Checked)
            {
                SearchType = Convert.ToInt32(lcgFilter.ComboBoxSelectedValue.ToString());
                ltgFor.TextBoxText = "";
                ((DataTable)grdSearchResults.DataSource).Rows.Clear();
                // Clearing the flag lets the next result table be decrypted, because the type and
                // its rows were just reset.
                blnDecrypt = false;
            }
            else
                ltgFor.TextBoxText = "";
        }

        /// <summary>
        /// Runs on every DataSource assignment, including the empty tables the style methods bind,
        /// which are skipped because they have no rows. For the five table names below, and only
        /// when permission 29 is at least 1, it decrypts each row's PersonSSN, PersonDLNo and
        /// BusinessTaxNo bytes. The text is passed through ConcealText(4) and written to the
        /// matching string column that the styles display.
        /// </summary>
        private void grdSearchResults_DataSourceChanged(object sender, EventArgs e)
        {
            try
            {
                DataRow dtrCourtDocument = null;

                // Below permission level 1 the string columns keep their values. New columns added
                // by PopulateSearch hold DBNull, which the styles' NullText of "" shows as blank.
                if (AccessManager.GetPermission(29) >= 1)
                {
                    // Casting a null DataSource gives null, and the following check turns that
                    // into no action.
                    DataTable dtbAddSearch = (DataTable)grdSearchResults.DataSource;
                    if (dtbAddSearch != null && dtbAddSearch.Rows.Count > 0)
                    {
                        // Only these five table names are processed. Any other table, such as
                        // Inventory or AccountNumber, passes through untouched.
                        if (dtbAddSearch.TableName.Equals("SocialSecurityNumber")
                            || dtbAddSearch.TableName.Equals("DlNumber")
                            || dtbAddSearch.TableName.Equals("TaxID")
                            || dtbAddSearch.TableName.Equals("BussinessCustomer")
                            || dtbAddSearch.TableName.Equals("IndividualCustomer")
                            )
                        {
                            // Once a table has been decrypted, the flag makes any later rebinding
                            // return at once, so the same rows are not decoded a second time.
                            if (blnDecrypt)
                            {
                                return;
                            }
                            else
                            {
                                // Each row of the bound table is changed in place, so the grid
                                // shows the new string values without a rebind.
                                for (int intIterate = 0; intIterate < dtbAddSearch.Rows.Count; intIterate++)
                                {
                                    // Each column is checked per table, so a table without
                                    // PersonSSN skips that part. DBNull and zero-length byte
                                    // values are left undecoded.
                                    if (dtbAddSearch.Columns.Contains("PersonSSN"))
                                    {
                                        dtrCourtDocument = dtbAddSearch.Rows[intIterate];
                                        // The value is cast to byte[], so these columns must hold
                                        // raw bytes when present. The decrypted text is written
                                        // between BeginEdit and EndEdit.
                                        if (dtrCourtDocument["PersonSSN"] != DBNull.Value && ((byte[])dtrCourtDocument["PersonSSN"]).Length != 0)
                                        {
                                            dtrCourtDocument.BeginEdit();
                                            dtrCourtDocument["PersonSSNString"] = this.objTripleEncrypt.Decrypt(((byte[])dtrCourtDocument["PersonSSN"])).ConcealText(4);
                                            dtrCourtDocument.EndEdit();
                                        }
                                    }

                                    if (dtbAddSearch.Columns.Contains("PersonDLNo"))
                                    {
                                        dtrCourtDocument = dtbAddSearch.Rows[intIterate];
                                        if (dtrCourtDocument["PersonDLNo"] != DBNull.Value && ((byte[])dtrCourtDocument["PersonDLNo"]).Length != 0)
                                        {
                                            dtrCourtDocument.BeginEdit();
                                            dtrCourtDocument["PersonDLNoString"] = this.objTripleEncrypt.Decrypt(((byte[])dtrCourtDocument["PersonDLNo"])).ConcealText(4);
                                            dtrCourtDocument.EndEdit();
                                        }
                                    }

                                    if (dtbAddSearch.Columns.Contains("BusinessTaxNo"))
                                    {
                                        dtrCourtDocument = dtbAddSearch.Rows[intIterate];
                                        if (dtrCourtDocument["BusinessTaxNo"] != DBNull.Value && ((byte[])dtrCourtDocument["BusinessTaxNo"]).Length != 0)
                                        {
                                            dtrCourtDocument.BeginEdit();
                                            dtrCourtDocument["BusinessTaxNoString"] = this.objTripleEncrypt.Decrypt(((byte[])dtrCourtDocument["BusinessTaxNo"])).ConcealText(4);
                                            dtrCourtDocument.EndEdit();
                                        }
                                    }
                                    blnDecrypt = true;
                                }
                            }
                        }

                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// The base reset runs in both cases. OK is then switched on whenever the grid has rows,
        /// whatever the base reset did to it.
        /// </summary>
        protected override void ResetFormStatus()
        {
            if (((DataTable)grdSearchResults.DataSource).Rows.Count > 0)
            {
                base.ResetFormStatus();
                this.ocgOKCancel.OKBtnEnabled = true;
            }
            else
            {
                base.ResetFormStatus();
            }
        }

        /// <summary>
        /// Enter on a current row confirms the dialog. DialogResult is set to OK, the OK handler
        /// copies the row into SearchResult, and the form closes. With no current row (Position
        /// -1), Enter does nothing here.
        /// </summary>
        private void grdSearchResults_EnterKeyPress()
        {
            if (grdSearchResults.Position > -1)
            {
                DialogResult = System.Windows.Forms.DialogResult.OK;

                this.ocgOKCancel_OKClicked();
                Close();
            }
        }

        /// <summary>
        /// Switches between a server search and filtering the rows already shown. Search is
        /// disabled whenever the box is checked, even when no style is found below.
        /// </summary>
        private void chkSearchResults_CheckedChanged(object sender, EventArgs e)
        {
            this.btnSearch.Enabled = !chkSearchResults.Checked;
            if (chkSearchResults.Checked)
            {
                DataTable dtbSearchAnon = (DataTable)grdSearchResults.DataSource;
                // The style is found by the bound table's name. With no matching style, the combos
                // are not swapped and the type combo stays visible.
                DataGridTableStyle dts = grdSearchResults.TableStyles[dtbSearchAnon.TableName];
                if (dts != null)
                {
                    // The list is a new table named Filter with one row per visible column:
                    // HeaderText to show and MappingName to filter on.
                    DataTable dtbFilter = new DataTable("Filter");
                    dtbFilter.Columns.Add("HeaderText", typeof(String));
                    dtbFilter.Columns.Add("MappingName", typeof(String));
                    DataRow dtr = null;
                    foreach (DataGridColumnStyle dgc in dts.GridColumnStyles)
                    {
                        // Zero-width columns, such as the hidden CustomerID and LocationID keys,
                        // are left out, so only visible columns can be chosen as the filter
                        // column.
                        if (dgc.Width > 0)
                        {
                            dtr = dtbFilter.NewRow();
                            dtr["HeaderText"] = dgc.HeaderText;
                            dtr["MappingName"] = dgc.MappingName;
                            dtbFilter.Rows.Add(dtr);
                        }
                    }

                    dtbFilter.AcceptChanges();
                    // Both combos sit at the same position in the group box, so hiding one and
                    // showing the other swaps them in place.
                    lcgFilter.Visible = false;
                    lcgResultsFilter.Visible = true;
                    this.lcgResultsFilter.ComboBoxDisplayMember = "HeaderText";
                    this.lcgResultsFilter.ComboBoxValueMember = "MappingName";
                    // The combo gets a copy of the list. It displays HeaderText and returns
                    // MappingName, which ltgFor_TextBoxTextChanged uses as the column in the row
                    // filter.
                    this.lcgResultsFilter.ComboBoxDataSource = dtbFilter.Copy();
                    // When the text handler is attached and the text actually changes, clearing
                    // the criterion rebuilds the row filter with empty text.
                    this.ltgFor.TextBoxText = string.Empty;
                    this.lcgResultsFilter.Focus();
                }
            }
            else
            {
                // Unchecking shows the type combo again. A row filter already set on the bound
                // table's DefaultView stays on that table until it is rebuilt or a new table is
                // bound.
                lcgFilter.Visible = true;
                lcgResultsFilter.Visible = false;
                this.lcgFilter.Focus();
            }
        }

        /// <summary>
        /// In normal mode it only resets AdditionalSearchType to 0 when the criterion becomes
        /// blank. In results mode it filters the bound table's DefaultView, which the grid
        /// displays. For example, column AccountNo and text 12 give the filter AccountNo LIKE
        /// '%12%', matching values that contain 12.
        /// </summary>
        private void ltgFor_TextBoxTextChanged()
        {

            if (!chkSearchResults.Checked)
            {
                if (this.ltgFor.TextBoxText.Trim().Length == 0)
                {
                    this.AdditionalSearchType = 0;
                }
                // In normal mode the text is only the next search's criterion, and nothing is
                // filtered until Search is pressed.
                return;
            }

            DataTable dt = (DataTable)grdSearchResults.DataSource;

            // The selected value is the MappingName of one of the visible columns that
            // chkSearchResults_CheckedChanged listed.
            string value = lcgResultsFilter.ComboBoxSelectedValue.ToString();

            // The column name goes into the expression as it is. The user text passes through
            // EscapeLikeValue and sits between % wildcards, so the match is on any part of the
            // value.
            dt.DefaultView.RowFilter = value + " LIKE '%" + NORDABEX.UMS.FWK.UI.SelectRoutes.EscapeLikeValue(ltgFor.TextBoxText) + "%'";
        }

        /// <summary>
        /// Changing the filter column blanks the criterion, so the old text is not applied to the
        /// new column.
        /// </summary>
        private void lcgResultsFilter_ComboBoxSelectedIndexChanged()
        {
            this.ltgFor.TextBoxText = String.Empty;
        }

        /// <summary>
        /// A double-click on a current row copies it into SearchResult through EditRow and closes
        /// with OK. Unlike the Enter path, it does not call ocgOKCancel_OKClicked.
        /// </summary>
        private void grdSearchResults_GridDoubleClick(object sender, EventArgs e)
        {
            try
            {
                if (grdSearchResults.Position > -1)
                {
                    dtbSearchResult = grdSearchResults.EditRow();

                    this.DialogResult = DialogResult.OK;
                    this.Close();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #endregion

        #region Private Functions

        /// <summary>
        /// The service table supplies CONST_NAME as display text and CONST_VAL as the value.
        /// btnSearch_Click converts the value to an int and PopulateSearch parses it as a
        /// SearchType, so the values must be integer text. A null result leaves the combo unbound.
        /// </summary>
        private void PopulateFilterCombo()
        {
            DataTable dt = RemoteObjects.Invoke<ICommonUtils, DataTable>(objCommon => objCommon.CommonSearchFilter());

            if (dt != null)
            {
                lcgFilter.Bind(dt, "CONST_NAME", "CONST_VAL");
            }
        }

        #region "Apply Grid Style"


        /// <summary>
        /// Style for result tables named AccountNumber, with the account number first. Like the
        /// other customer and location styles, it keeps CustomerID and LocationID at width 0. Their
        /// values stay in each row but are not shown and are left out of the results-filter list.
        /// The visible widths add up to 645 against the grid's 649.
        /// </summary>
        private void ApplyGridStyleForAccountNumber()
        {
            //
            // Create The DataGridTableStyle
            //
            DataGridTableStyle dts = new DataGridTableStyle();

            //
            // Get The DataTable Name
            //
            dts.RowHeadersVisible = false;
            // The MappingName is the table name this style answers to. It must match the TableName
            // the service gives the result table and differ from every other style's mapping name
            // on this grid.
            dts.MappingName = "AccountNumber";

            DataGridColumnStyle dgc;

            //
            // Create The CustomerID DataGridColumn
            //
            dgc = new DataGridIntegerColumn();
            dgc.MappingName = "CustomerID";
            dgc.HeaderText = "CustomerID";
            dgc.Width = 0;
            dts.GridColumnStyles.Add(dgc);

            //
            // Create The AccountNumber DataGridColumn
            //
            dgc = new DataGridStringColumn();
            dgc.MappingName = "AccountNo";
            dgc.HeaderText = "";
            dgc.Width = 100;
            dts.GridColumnStyles.Add(dgc);

            //
            // Create The Name DataGridColumn
            //
            dgc = new DataGridStringColumn();
            dgc.MappingName = "CustomerName";
            dgc.HeaderText = "";
            dgc.Width = 130;
            dts.GridColumnStyles.Add(dgc);

            //
            // Create The LocatioNumber DataGridColumn
            //
            dgc = new DataGridStringColumn();
            dgc.MappingName = "LocationNo";
            dgc.HeaderText = "";
            dgc.Width = 120;
            dts.GridColumnStyles.Add(dgc);

            //
            // Create The LocationID DataGridColumn
            //
            dgc = new DataGridIntegerColumn();
            dgc.MappingName = "LocationID";
            dgc.HeaderText = "LocationID";
            dgc.Width = 0;
            dts.GridColumnStyles.Add(dgc);

            //
            // Create The StreetNumberAndName DataGridColumn
            //
            dgc = new DataGridStringColumn();
            dgc.MappingName = "StreetNoName";
            dgc.HeaderText = "";
            dgc.Width = 230;
            dts.GridColumnStyles.Add(dgc);

            //
            // Create The UtilityStatus DataGridColumn
            //
            dgc = new DataGridStringColumn();
            dgc.MappingName = "UtilityStatus";
            dgc.HeaderText = "";
            dgc.Width = 65;
            dts.GridColumnStyles.Add(dgc);

            this.grdSearchResults.TableStyles.Add(dts);

            //
            // Build The DataTable And Set Properties
            //
            DataTable dtt = grdSearchResults.BuildDataSourceFromGridStyle(dts);
            //
            // Customize The AutoIncrement
            //
            DataColumn dtc = dtt.Columns["CustomerID"];
            // CustomerID in the built table becomes an int column counting up from 1 in steps of 1
            // and is made the primary key, so rows added later get keys 1, 2, 3 automatically. Its
            // DataType can change only because the new table has no rows. CustomerID must be among
            // the style's columns, or the lookup above returns null.
            dtc.DefaultValue = DBNull.Value;
            dtc.DataType = typeof(int);
            dtc.AutoIncrement = true;
            dtc.AutoIncrementSeed = 1;
            dtc.AutoIncrementStep = 1;
            //
            // Set The DataTable Primary Key
            //
            dtt.PrimaryKey = new DataColumn[] { dtc };

            //
            // Handle DataTable Change Event
            //
            this.AddToDataSource(dtt);

            // Binding this empty table fires the DataSourceChanged handler, which skips it because
            // it has no rows.
            grdSearchResults.DataSource = dtt;
        }

        /// <summary>
        /// Style for tables named CustomerName. It has the same columns as the account-number style
        /// with the name first and the account second. The visible widths add up to 630 against the
        /// grid's 649.
        /// </summary>
        private void ApplyGridStyleForName()
        {
            //
            // Create The DataGridTableStyle
            //
            DataGridTableStyle dts = new DataGridTableStyle();

            //
            // Get The DataTable Name
            //
            dts.RowHeadersVisible = false;
            dts.MappingName = "CustomerName";

            DataGridColumnStyle dgc;

            //
            // Create The CustomerID DataGridColumn
            //
            dgc = new DataGridIntegerColumn();
            dgc.MappingName = "CustomerID";
            dgc.HeaderText = "CustomerID";
            dgc.Width = 0;
            dts.GridColumnStyles.Add(dgc);

            //
            // Create The Name DataGridColumn
            //
            dgc = new DataGridStringColumn();
            // The table's mapping name and this column's name coincide: a table named CustomerName
            // also shows a column called CustomerName.
            dgc.MappingName = "CustomerName";
            dgc.HeaderText = "";
            dgc.Width = 120;
            dts.GridColumnStyles.Add(dgc);

            //
            // Create The AccountNumber DataGridColumn
            //
            dgc = new DataGridStringColumn();
            dgc.MappingName = "AccountNo";
            dgc.HeaderText = "";
            dgc.Width = 110;
            dts.GridColumnStyles.Add(dgc);

            //
            // Create The LocatioNumber DataGridColumn
            //
            dgc = new DataGridStringColumn();
            dgc.MappingName = "LocationNo";
            dgc.HeaderText = "";
            dgc.Width = 120;
            dts.GridColumnStyles.Add(dgc);

            //
            // Create The LocationID DataGridColumn
            //
            dgc = new DataGridIntegerColumn();
            dgc.MappingName = "LocationID";
            dgc.HeaderText = "LocationID";
            dgc.Width = 0;
            dts.GridColumnStyles.Add(dgc);

            //
            // Create The StreetNumberAndName DataGridColumn
            //
            dgc = new DataGridStringColumn();
            dgc.MappingName = "StreetNoName";
            dgc.HeaderText = "";
            dgc.Width = 220;
            dts.GridColumnStyles.Add(dgc);

            //
            // Create The UtilityStatus DataGridColumn
            //
            dgc = new DataGridStringColumn();
            dgc.MappingName = "UtilityStatus";
            dgc.HeaderText = "";
            dgc.Width = 60;
            dts.GridColumnStyles.Add(dgc);


            this.grdSearchResults.TableStyles.Add(dts);

            //
            // Build The DataTable And Set Properties
            //
            DataTable dtt = grdSearchResults.BuildDataSourceFromGridStyle(dts);
            //
            // Customize The AutoIncrement
            //
            DataColumn dtc = dtt.Columns["CustomerID"];
            dtc.DefaultValue = DBNull.Value;
            dtc.DataType = typeof(int);
            dtc.AutoIncrement = true;
            dtc.AutoIncrementSeed = 1;
            dtc.AutoIncrementStep = 1;
            //
            // Set The DataTable Primary Key
            //
            dtt.PrimaryKey = new DataColumn[] { dtc };

            //
            // Handle DataTable Change Event
            //
            this.AddToDataSource(dtt);

            grdSearchResults.DataSource = dtt;
        }

        /// <summary>
        /// Style for SocialSecurityNumber tables. It displays PersonSSNString, the column the
        /// DataSourceChanged handler fills from the PersonSSN bytes, not the bytes themselves.
        /// NullText "" shows undecoded rows as blank instead of the grid's default null text. The
        /// visible widths add up to 630.
        /// </summary>
        private void ApplyGridStyleForSocialSecurityNumber()
        {
            //
            // Create The DataGridTableStyle
            //
            DataGridTableStyle dts = new DataGridTableStyle();

            dts.RowHeadersVisible = false;
            //
            // Get The DataTable Name
            //
            dts.MappingName = "SocialSecurityNumber";

            DataGridColumnStyle dgc;

            //
            // Create The CustomerID DataGridColumn
            //
            dgc = new DataGridIntegerColumn();
            dgc.MappingName = "CustomerID";
            dgc.HeaderText = "CustomerID";
            dgc.Width = 0;
            dts.GridColumnStyles.Add(dgc);

            //
            // Create The Social Security Number DataGridColumn
            //
            dgc = new DataGridStringColumn();
            dgc.MappingName = "PersonSSNString";
            dgc.HeaderText = "";
            dgc.NullText = "";
            dgc.Width = 60;
            dts.GridColumnStyles.Add(dgc);


            //
            // Create The AccountNumber DataGridColumn
            //
            dgc = new DataGridStringColumn();
            dgc.MappingName = "AccountNo";
            dgc.HeaderText = "";
            dgc.Width = 100;
            dts.GridColumnStyles.Add(dgc);

            //
            // Create The Name DataGridColumn
            //
            dgc = new DataGridStringColumn();
            dgc.MappingName = "CustomerName";
            dgc.HeaderText = "";
            dgc.Width = 110;
            dts.GridColumnStyles.Add(dgc);

            //
            // Create The LocatioNumber DataGridColumn
            //
            dgc = new DataGridStringColumn();
            dgc.MappingName = "LocationNo";
            dgc.HeaderText = "";
            dgc.Width = 120;
            dts.GridColumnStyles.Add(dgc);

            //
            // Create The LocationID DataGridColumn
            //
            dgc = new DataGridIntegerColumn();
            dgc.MappingName = "LocationID";
            dgc.HeaderText = "LocationID";
            dgc.Width = 0;
            dts.GridColumnStyles.Add(dgc);

            //
            // Create The StreetNumberAndName DataGridColumn
            //
            dgc = new DataGridStringColumn();
            dgc.MappingName = "StreetNoName";
            dgc.HeaderText = "";
            dgc.Width = 180;
            dts.GridColumnStyles.Add(dgc);

            //
            // Create The UtilityStatus DataGridColumn
            //
            dgc = new DataGridStringColumn();
            dgc.MappingName = "UtilityStatus";
            dgc.HeaderText = "";
            dgc.Width = 60;
            dts.GridColumnStyles.Add(dgc);

            this.grdSearchResults.TableStyles.Add(dts);

            //
            // Build The DataTable And Set Properties
            //
            DataTable dtt = grdSearchResults.BuildDataSourceFromGridStyle(dts);
            //
            // Customize The AutoIncrement
            //
            DataColumn dtc = dtt.Columns["CustomerID"];
            dtc.DefaultValue = DBNull.Value;
            dtc.DataType = typeof(int);
            dtc.AutoIncrement = true;
            dtc.AutoIncrementSeed = 1;
            dtc.AutoIncrementStep = 1;
            //
            // Set The DataTable Primary Key
            //
            dtt.PrimaryKey = new DataColumn[] { dtc };

            //
            // Handle DataTable Change Event
            //
            this.AddToDataSource(dtt);

            grdSearchResults.DataSource = dtt;
        }

        /// <summary>
        /// Style for PhoneNumber tables. The phone column comes first, and the rest follow the
        /// account-number layout with narrower widths that add up to 630.
        /// </summary>
        private void ApplyGridStyleForPhoneNumber()
        {
            //
            // Create The DataGridTableStyle
            //
            DataGridTableStyle dts = new DataGridTableStyle();

            dts.RowHeadersVisible = false;
            //
            // Get The DataTable Name
            //
            dts.MappingName = "PhoneNumber";

            DataGridColumnStyle dgc;

            //
            // Create The CustomerID DataGridColumn
            //
            dgc = new DataGridIntegerColumn();
            dgc.MappingName = "CustomerID";
            dgc.HeaderText = "CustomerID";
            dgc.Width = 0;
            dts.GridColumnStyles.Add(dgc);

            //
            // Create The Phone Number DataGridColumn
            //
            dgc = new DataGridStringColumn();
            // The column mapping PhoneNumber matches the style's own table mapping name.
            dgc.MappingName = "PhoneNumber";
            dgc.HeaderText = "";
            dgc.Width = 90;
            dts.GridColumnStyles.Add(dgc);

            //
            // Create The AccountNumber DataGridColumn
            //
            dgc = new DataGridStringColumn();
            dgc.MappingName = "AccountNo";
            dgc.HeaderText = "";
            dgc.Width = 100;
            dts.GridColumnStyles.Add(dgc);

            //
            // Create The Name DataGridColumn
            //
            dgc = new DataGridStringColumn();
            dgc.MappingName = "CustomerName";
            dgc.HeaderText = "";
            dgc.Width = 110;
            dts.GridColumnStyles.Add(dgc);

            //
            // Create The LocatioNumber DataGridColumn
            //
            dgc = new DataGridStringColumn();
            dgc.MappingName = "LocationNo";
            dgc.HeaderText = "";
            dgc.Width = 120;
            dts.GridColumnStyles.Add(dgc);

            //
            // Create The LocationID DataGridColumn
            //
            dgc = new DataGridIntegerColumn();
            dgc.MappingName = "LocationID";
            dgc.HeaderText = "LocationID";
            dgc.Width = 0;
            dts.GridColumnStyles.Add(dgc);

            //
            // Create The StreetNumberAndName DataGridColumn
            //
            dgc = new DataGridStringColumn();
            dgc.MappingName = "StreetNoName";
            dgc.HeaderText = "";
            dgc.Width = 150;
            dts.GridColumnStyles.Add(dgc);

            //
            // Create The UtilityStatus DataGridColumn
            //
            dgc = new DataGridStringColumn();
            dgc.MappingName = "UtilityStatus";
            dgc.HeaderText = "";
            dgc.Width = 60;
            dts.GridColumnStyles.Add(dgc);

            this.grdSearchResults.TableStyles.Add(dts);

            //
            // Build The DataTable And Set Properties
            //
            DataTable dtt = grdSearchResults.BuildDataSourceFromGridStyle(dts);
            //
            // Customize The AutoIncrement
            //
            DataColumn dtc = dtt.Columns["CustomerID"];
            dtc.DefaultValue = DBNull.Value;
            dtc.DataType = typeof(int);
            dtc.AutoIncrement = true;
            dtc.AutoIncrementSeed = 1;
            dtc.AutoIncrementStep = 1;
            //
            // Set The DataTable Primary Key
            //
            dtt.PrimaryKey = new DataColumn[] { dtc };

            //
            // Handle DataTable Change Event
            //
            this.AddToDataSource(dtt);

            grdSearchResults.DataSource = dtt;
        }

        /// <summary>
        /// Style for TaxID tables. It shows BusinessTaxNoString, which the DataSourceChanged
        /// handler fills from BusinessTaxNo. Otherwise it has the same layout and widths as the SSN
        /// style, adding up to 630.
        /// </summary>
        private void ApplyGridStyleForTaxID()
        {
            //
            // Create The DataGridTableStyle
            //
            DataGridTableStyle dts = new DataGridTableStyle();

            dts.RowHeadersVisible = false;
            //
            // Get The DataTable Name
            //
            dts.MappingName = "TaxID";

            DataGridColumnStyle dgc;

            //
            // Create The CustomerID DataGridColumn
            //
            dgc = new DataGridIntegerColumn();
            dgc.MappingName = "CustomerID";
            dgc.HeaderText = "CustomerID";
            dgc.Width = 0;
            dts.GridColumnStyles.Add(dgc);

            //
            // Create The Tax Number DataGridColumn
            //
            dgc = new DataGridStringColumn();
            // NullText "" keeps rows without a decoded tax number blank.
            dgc.MappingName = "BusinessTaxNoString";
            dgc.HeaderText = "";
            dgc.NullText = "";
            dgc.Width = 60;
            dts.GridColumnStyles.Add(dgc);

            //
            // Create The AccountNumber DataGridColumn
            //
            dgc = new DataGridStringColumn();
            dgc.MappingName = "AccountNo";
            dgc.HeaderText = "";
            dgc.Width = 100;
            dts.GridColumnStyles.Add(dgc);

            //
            // Create The Name DataGridColumn
            //
            dgc = new DataGridStringColumn();
            dgc.MappingName = "CustomerName";
            dgc.HeaderText = "";
            dgc.Width = 110;
            dts.GridColumnStyles.Add(dgc);

            //
            // Create The LocatioNumber DataGridColumn
            //
            dgc = new DataGridStringColumn();
            dgc.MappingName = "LocationNo";
            dgc.HeaderText = "";
            dgc.Width = 120;
            dts.GridColumnStyles.Add(dgc);

            //
            // Create The LocationID DataGridColumn
            //
            dgc = new DataGridIntegerColumn();
            dgc.MappingName = "LocationID";
            dgc.HeaderText = "LocationID";
            dgc.Width = 0;
            dts.GridColumnStyles.Add(dgc);

            //
            // Create The StreetNumberAndName DataGridColumn
            //
            dgc = new DataGridStringColumn();
            dgc.MappingName = "StreetNoName";
            dgc.HeaderText = "";
            dgc.Width = 180;
            dts.GridColumnStyles.Add(dgc);

            //
            // Create The UtilityStatus DataGridColumn
            //
            dgc = new DataGridStringColumn();
            dgc.MappingName = "UtilityStatus";
            dgc.HeaderText = "";
            dgc.Width = 60;
            dts.GridColumnStyles.Add(dgc);

            this.grdSearchResults.TableStyles.Add(dts);

            //
            // Build The DataTable And Set Properties
            //
            DataTable dtt = grdSearchResults.BuildDataSourceFromGridStyle(dts);
            //
            // Customize The AutoIncrement
            //
            DataColumn dtc = dtt.Columns["CustomerID"];
            dtc.DefaultValue = DBNull.Value;
            dtc.DataType = typeof(int);
            dtc.AutoIncrement = true;
            dtc.AutoIncrementSeed = 1;
            dtc.AutoIncrementStep = 1;
            //
            // Set The DataTable Primary Key
            //
            dtt.PrimaryKey = new DataColumn[] { dtc };

            //
            // Handle DataTable Change Event
            //
            this.AddToDataSource(dtt);

            grdSearchResults.DataSource = dtt;
        }

        /// <summary>
        /// Style for LocationNumber tables, with the location number and then the Location text
        /// first. The visible widths add up to 630.
        /// </summary>
        private void ApplyGridStyleForLocationNumber()
        {


            //
            // Create The DataGridTableStyle
            //
            DataGridTableStyle dts = new DataGridTableStyle();

            //
            // Get The DataTable Name
            //
            dts.RowHeadersVisible = false;
            dts.MappingName = "LocationNumber";

            DataGridColumnStyle dgc;

            //
            // Create The CustomerID DataGridColumn
            //
            dgc = new DataGridIntegerColumn();
            dgc.MappingName = "CustomerID";
            dgc.HeaderText = "CustomerID";
            dgc.Width = 0;
            dts.GridColumnStyles.Add(dgc);

            //
            // Create The LocationNo DataGridColumn
            //
            dgc = new DataGridStringColumn();
            dgc.MappingName = "LocationNo";
            dgc.HeaderText = "";
            dgc.Width = 120;
            dts.GridColumnStyles.Add(dgc);

            //
            // Create The Location DataGridColumn
            //
            dgc = new DataGridStringColumn();
            // Location is a separate column from LocationNo, and both are visible in this style.
            dgc.MappingName = "Location";
            dgc.HeaderText = "";
            dgc.Width = 100;
            dts.GridColumnStyles.Add(dgc);

            //
            // Create The AccountNumber DataGridColumn
            //
            dgc = new DataGridStringColumn();
            dgc.MappingName = "AccountNo";
            dgc.HeaderText = "";
            dgc.Width = 100;
            dts.GridColumnStyles.Add(dgc);

            //
            // Create The CustomerName DataGridColumn
            //
            dgc = new DataGridStringColumn();
            dgc.MappingName = "CustomerName";
            dgc.HeaderText = "";
            dgc.Width = 100;
            dts.GridColumnStyles.Add(dgc);

            //
            // Create The LocationID DataGridColumn
            //
            dgc = new DataGridIntegerColumn();
            dgc.MappingName = "LocationID";
            dgc.HeaderText = "LocationID";
            dgc.Width = 0;
            dts.GridColumnStyles.Add(dgc);

            //
            // Create The StreetNumberAndName DataGridColumn
            //
            dgc = new DataGridStringColumn();
            dgc.MappingName = "StreetNoName";
            dgc.HeaderText = "";
            dgc.Width = 150;
            dts.GridColumnStyles.Add(dgc);

            //
            // Create The UtilityStatus DataGridColumn
            //
            dgc = new DataGridStringColumn();
            dgc.MappingName = "UtilityStatus";
            dgc.HeaderText = "";
            dgc.Width = 60;
            dts.GridColumnStyles.Add(dgc);

            this.grdSearchResults.TableStyles.Add(dts);

            //
            // Build The DataTable And Set Properties
            //
            DataTable dtt = grdSearchResults.BuildDataSourceFromGridStyle(dts);

            //
            // Customize The AutoIncrement
            //
            DataColumn dtc = dtt.Columns["CustomerID"];
            dtc.DefaultValue = DBNull.Value;
            dtc.DataType = typeof(int);
            dtc.AutoIncrement = true;
            dtc.AutoIncrementSeed = 1;
            dtc.AutoIncrementStep = 1;


            //
            // Set The DataTable Primary Key
            //
            dtt.PrimaryKey = new DataColumn[] { dtc };

            //
            // Handle DataTable Change Event
            //
            this.AddToDataSource(dtt);

            grdSearchResults.DataSource = dtt;
        }

        /// <summary>
        /// Same columns as the location-number style, but Location comes before LocationNo.
        /// AccountNo is 90 and UtilityStatus 70, still adding up to 630.
        /// </summary>
        private void ApplyGridStyleForLocationDescription()
        {

            //
            // Create The DataGridTableStyle
            //
            DataGridTableStyle dts = new DataGridTableStyle();

            //
            // Get The DataTable Name
            //
            dts.RowHeadersVisible = false;
            dts.MappingName = "LocationDescription";

            DataGridColumnStyle dgc;

            //
            // Create The CustomerID DataGridColumn
            //
            dgc = new DataGridIntegerColumn();
            dgc.MappingName = "CustomerID";
            dgc.HeaderText = "CustomerID";
            dgc.Width = 0;
            dts.GridColumnStyles.Add(dgc);
            //
            // Create The Location DataGridColumn
            //
            dgc = new DataGridStringColumn();
            dgc.MappingName = "Location";
            dgc.HeaderText = "";
            dgc.Width = 100;
            dts.GridColumnStyles.Add(dgc);

            //
            // Create The LocationNo DataGridColumn
            //
            dgc = new DataGridStringColumn();
            dgc.MappingName = "LocationNo";
            dgc.HeaderText = "";
            dgc.Width = 120;
            dts.GridColumnStyles.Add(dgc);

            //
            // Create The AccountNumber DataGridColumn
            //
            dgc = new DataGridStringColumn();
            dgc.MappingName = "AccountNo";
            dgc.HeaderText = "";
            dgc.Width = 90;
            dts.GridColumnStyles.Add(dgc);

            //
            // Create The CustomerName DataGridColumn
            //
            dgc = new DataGridStringColumn();
            dgc.MappingName = "CustomerName";
            dgc.HeaderText = "";
            dgc.Width = 100;
            dts.GridColumnStyles.Add(dgc);

            //
            // Create The LocationID DataGridColumn
            //
            dgc = new DataGridIntegerColumn();
            dgc.MappingName = "LocationID";
            dgc.HeaderText = "LocationID";
            dgc.Width = 0;
            dts.GridColumnStyles.Add(dgc);

            //
            // Create The StreetNumberAndName DataGridColumn
            //
            dgc = new DataGridStringColumn();
            dgc.MappingName = "StreetNoName";
            dgc.HeaderText = "";
            dgc.Width = 150;
            dts.GridColumnStyles.Add(dgc);

            //
            // Create The UtilityStatus DataGridColumn
            //
            dgc = new DataGridStringColumn();
            dgc.MappingName = "UtilityStatus";
            dgc.HeaderText = "";
            dgc.Width = 70;
            dts.GridColumnStyles.Add(dgc);

            this.grdSearchResults.TableStyles.Add(dts);

            //
            // Build The DataTable And Set Properties
            //
            DataTable dtt = grdSearchResults.BuildDataSourceFromGridStyle(dts);
            //
            // Customize The AutoIncrement
            //
            DataColumn dtc = dtt.Columns["CustomerID"];
            dtc.DefaultValue = DBNull.Value;
            dtc.DataType = typeof(int);
            dtc.AutoIncrement = true;
            dtc.AutoIncrementSeed = 1;
            dtc.AutoIncrementStep = 1;
            //
            // Set The DataTable Primary Key
            //
            dtt.PrimaryKey = new DataColumn[] { dtc };

            //
            // Handle DataTable Change Event
            //
            this.AddToDataSource(dtt);

            grdSearchResults.DataSource = dtt;
        }

        /// <summary>
        /// Answers to tables named StreetNumber, with StreetNoName as the first column. The visible
        /// widths add up to 630.
        /// </summary>
        private void ApplyGridStyleForStreetNumStreetName()
        {
            //
            // Create The DataGridTableStyle
            //
            DataGridTableStyle dts = new DataGridTableStyle();

            //
            // Get The DataTable Name
            //
            dts.RowHeadersVisible = false;
            // This mapping name is what the service's table name must equal for this layout to
            // apply.
            dts.MappingName = "StreetNumber";

            DataGridColumnStyle dgc;

            //
            // Create The CustomerID DataGridColumn
            //
            dgc = new DataGridIntegerColumn();
            dgc.MappingName = "CustomerID";
            dgc.HeaderText = "CustomerID";
            dgc.Width = 0;
            dts.GridColumnStyles.Add(dgc);

            //
            // Create The Street Number and Name DataGridColumn
            //
            dgc = new DataGridStringColumn();
            dgc.MappingName = "StreetNoName";
            dgc.HeaderText = "";
            dgc.Width = 210;
            dts.GridColumnStyles.Add(dgc);

            //
            // Create The LocatioNumber DataGridColumn
            //
            dgc = new DataGridStringColumn();
            dgc.MappingName = "LocationNo";
            dgc.HeaderText = "";
            dgc.Width = 120;
            dts.GridColumnStyles.Add(dgc);

            //
            // Create The AccountNumber DataGridColumn
            //
            dgc = new DataGridStringColumn();
            dgc.MappingName = "AccountNo";
            dgc.HeaderText = "";
            dgc.Width = 110;
            dts.GridColumnStyles.Add(dgc);

            //
            // Create The Name DataGridColumn
            //
            dgc = new DataGridStringColumn();
            dgc.MappingName = "CustomerName";
            dgc.HeaderText = "";
            dgc.Width = 130;
            dts.GridColumnStyles.Add(dgc);

            //
            // Create The LocationID DataGridColumn
            //
            dgc = new DataGridIntegerColumn();
            dgc.MappingName = "LocationID";
            dgc.HeaderText = "LocationID";
            dgc.Width = 0;
            dts.GridColumnStyles.Add(dgc);

            //
            // Create The UtilityStatus DataGridColumn
            //
            dgc = new DataGridStringColumn();
            dgc.MappingName = "UtilityStatus";
            dgc.HeaderText = "";
            dgc.Width = 60;
            dts.GridColumnStyles.Add(dgc);

            this.grdSearchResults.TableStyles.Add(dts);

            //
            // Build The DataTable And Set Properties
            //
            DataTable dtt = grdSearchResults.BuildDataSourceFromGridStyle(dts);

            //
            // Customize The AutoIncrement
            //
            DataColumn dtc = dtt.Columns["CustomerID"];
            dtc.DefaultValue = DBNull.Value;
            dtc.DataType = typeof(int);
            dtc.AutoIncrement = true;
            dtc.AutoIncrementSeed = 1;
            dtc.AutoIncrementStep = 1;

            //
            // Set The DataTable Primary Key
            //
            dtt.PrimaryKey = new DataColumn[] { dtc };

            //
            // Handle DataTable Change Event
            //
            this.AddToDataSource(dtt);

            grdSearchResults.DataSource = dtt;
        }

        /// <summary>
        /// Answers to tables named StreetName. The visible widths add up to 630.
        /// </summary>
        private void ApplyGridStyleForStreetNameStreetNum()
        {
            //
            // Create The DataGridTableStyle
            //
            DataGridTableStyle dts = new DataGridTableStyle();

            //
            // Get The DataTable Name
            //
            dts.RowHeadersVisible = false;
            dts.MappingName = "StreetName";

            DataGridColumnStyle dgc;

            //
            // Create The CustomerID DataGridColumn
            //
            dgc = new DataGridIntegerColumn();
            dgc.MappingName = "CustomerID";
            dgc.HeaderText = "CustomerID";
            dgc.Width = 0;
            dts.GridColumnStyles.Add(dgc);

            //
            // Create The Street Name and Number DataGridColumn
            //
            dgc = new DataGridStringColumn();
            // StreetNameNo is a different column from the StreetNoName used by the other styles,
            // so the service table for this search must carry StreetNameNo.
            dgc.MappingName = "StreetNameNo";
            dgc.HeaderText = "";
            dgc.Width = 220;
            dts.GridColumnStyles.Add(dgc);

            //
            // Create The LocatioNumber DataGridColumn
            //
            dgc = new DataGridStringColumn();
            dgc.MappingName = "LocationNo";
            dgc.HeaderText = "";
            dgc.Width = 120;
            dts.GridColumnStyles.Add(dgc);

            //
            // Create The AccountNumber DataGridColumn
            //
            dgc = new DataGridStringColumn();
            dgc.MappingName = "AccountNo";
            dgc.HeaderText = "";
            dgc.Width = 110;
            dts.GridColumnStyles.Add(dgc);

            //
            // Create The Name DataGridColumn
            //
            dgc = new DataGridStringColumn();
            dgc.MappingName = "CustomerName";
            dgc.HeaderText = "";
            dgc.Width = 120;
            dts.GridColumnStyles.Add(dgc);

            //
            // Create The LocationID DataGridColumn
            //
            dgc = new DataGridIntegerColumn();
            dgc.MappingName = "LocationID";
            dgc.HeaderText = "LocationID";
            dgc.Width = 0;
            dts.GridColumnStyles.Add(dgc);

            //
            // Create The UtilityStatus DataGridColumn
            //
            dgc = new DataGridStringColumn();
            dgc.MappingName = "UtilityStatus";
            dgc.HeaderText = "";
            dgc.Width = 60;
            dts.GridColumnStyles.Add(dgc);

            this.grdSearchResults.TableStyles.Add(dts);

            //
            // Build The DataTable And Set Properties
            //
            DataTable dtt = grdSearchResults.BuildDataSourceFromGridStyle(dts);

            //
            // Customize The AutoIncrement
            //
            DataColumn dtc = dtt.Columns["CustomerID"];
            dtc.DefaultValue = DBNull.Value;
            dtc.DataType = typeof(int);
            dtc.AutoIncrement = true;
            dtc.AutoIncrementSeed = 1;
            dtc.AutoIncrementStep = 1;

            //
            // Set The DataTable Primary Key
            //
            dtt.PrimaryKey = new DataColumn[] { dtc };

            //
            // Handle DataTable Change Event
            //
            this.AddToDataSource(dtt);

            grdSearchResults.DataSource = dtt;
        }

        /// <summary>
        /// Style for ParcelNumber tables, with ParcelNo (80) first and the street column (160)
        /// second. The visible widths add up to 630.
        /// </summary>
        private void ApplyGridStyleForParcelNumber()
        {
            //
            // Create The DataGridTableStyle
            //
            DataGridTableStyle dts = new DataGridTableStyle();

            //
            // Get The DataTable Name
            //
            dts.RowHeadersVisible = false;
            dts.MappingName = "ParcelNumber";

            DataGridColumnStyle dgc;

            //
            // Create The CustomerID DataGridColumn
            //
            dgc = new DataGridIntegerColumn();
            dgc.MappingName = "CustomerID";
            dgc.HeaderText = "CustomerID";
            dgc.Width = 0;
            dts.GridColumnStyles.Add(dgc);

            //
            // Create The ParcelNo DataGridColumn
            //
            dgc = new DataGridStringColumn();
            dgc.MappingName = "ParcelNo";
            dgc.HeaderText = "";
            dgc.Width = 80;
            dts.GridColumnStyles.Add(dgc);

            //
            // Create The Street Number and Name DataGridColumn
            //
            dgc = new DataGridStringColumn();
            dgc.MappingName = "StreetNoName";
            dgc.HeaderText = "";
            dgc.Width = 160;
            dts.GridColumnStyles.Add(dgc);

            //
            // Create The LocatioNumber DataGridColumn
            //
            dgc = new DataGridStringColumn();
            dgc.MappingName = "LocationNo";
            dgc.HeaderText = "";
            dgc.Width = 120;
            dts.GridColumnStyles.Add(dgc);

            //
            // Create The AccountNumber DataGridColumn
            //
            dgc = new DataGridStringColumn();
            dgc.MappingName = "AccountNo";
            dgc.HeaderText = "";
            dgc.Width = 100;
            dts.GridColumnStyles.Add(dgc);

            //
            // Create The Name DataGridColumn
            //
            dgc = new DataGridStringColumn();
            dgc.MappingName = "CustomerName";
            dgc.HeaderText = "";
            dgc.Width = 110;
            dts.GridColumnStyles.Add(dgc);

            //
            // Create The LocationID DataGridColumn
            //
            dgc = new DataGridIntegerColumn();
            dgc.MappingName = "LocationID";
            dgc.HeaderText = "LocationID";
            dgc.Width = 0;
            dts.GridColumnStyles.Add(dgc);

            //
            // Create The UtilityStatus DataGridColumn
            //
            dgc = new DataGridStringColumn();
            dgc.MappingName = "UtilityStatus";
            dgc.HeaderText = "";
            dgc.Width = 60;
            dts.GridColumnStyles.Add(dgc);

            this.grdSearchResults.TableStyles.Add(dts);

            //
            // Build The DataTable And Set Properties
            //
            DataTable dtt = grdSearchResults.BuildDataSourceFromGridStyle(dts);

            //
            // Customize The AutoIncrement
            //
            DataColumn dtc = dtt.Columns["CustomerID"];
            dtc.DefaultValue = DBNull.Value;
            dtc.DataType = typeof(int);
            dtc.AutoIncrement = true;
            dtc.AutoIncrementSeed = 1;
            dtc.AutoIncrementStep = 1;

            //
            // Set The DataTable Primary Key
            //
            dtt.PrimaryKey = new DataColumn[] { dtc };

            //
            // Handle DataTable Change Event
            //
            this.AddToDataSource(dtt);

            grdSearchResults.DataSource = dtt;
        }

        /// <summary>
        /// Answers to MeterNumber tables, but its first column is SerialNo. The visible widths add
        /// up to 630.
        /// </summary>
        private void ApplyGridStyleForMeterNumber()
        {
            //
            // Create The DataGridTableStyle
            //
            DataGridTableStyle dts = new DataGridTableStyle();

            //
            // Get The DataTable Name
            //
            dts.RowHeadersVisible = false;
            dts.MappingName = "MeterNumber";

            DataGridColumnStyle dgc;

            //
            // Create The CustomerID DataGridColumn
            //
            dgc = new DataGridIntegerColumn();
            dgc.MappingName = "CustomerID";
            dgc.HeaderText = "CustomerID";
            dgc.Width = 0;
            dts.GridColumnStyles.Add(dgc);

            //
            // Create The SerialNo DataGridColumn
            //
            dgc = new DataGridStringColumn();
            // The SerialNo style further down shows this same column under a different table
            // mapping name and widths.
            dgc.MappingName = "SerialNo";
            dgc.HeaderText = "";
            dgc.Width = 90;
            dts.GridColumnStyles.Add(dgc);

            //
            // Create The LocatioNumber DataGridColumn
            //
            dgc = new DataGridStringColumn();
            dgc.MappingName = "LocationNo";
            dgc.HeaderText = "";
            dgc.Width = 90;
            dts.GridColumnStyles.Add(dgc);

            //
            // Create The Street Number and Name DataGridColumn
            //
            dgc = new DataGridStringColumn();
            dgc.MappingName = "StreetNoName";
            dgc.HeaderText = "";
            dgc.Width = 180;
            dts.GridColumnStyles.Add(dgc);

            //
            // Create The AccountNumber DataGridColumn
            //
            dgc = new DataGridStringColumn();
            dgc.MappingName = "AccountNo";
            dgc.HeaderText = "";
            dgc.Width = 100;
            dts.GridColumnStyles.Add(dgc);

            //
            // Create The Name DataGridColumn
            //
            dgc = new DataGridStringColumn();
            dgc.MappingName = "CustomerName";
            dgc.HeaderText = "";
            dgc.Width = 110;
            dts.GridColumnStyles.Add(dgc);

            //
            // Create The LocationID DataGridColumn
            //
            dgc = new DataGridIntegerColumn();
            dgc.MappingName = "LocationID";
            dgc.HeaderText = "LocationID";
            dgc.Width = 0;
            dts.GridColumnStyles.Add(dgc);

            //
            // Create The UtilityStatus DataGridColumn
            //
            dgc = new DataGridStringColumn();
            dgc.MappingName = "UtilityStatus";
            dgc.HeaderText = "";
            dgc.Width = 60;
            dts.GridColumnStyles.Add(dgc);

            this.grdSearchResults.TableStyles.Add(dts);

            //
            // Build The DataTable And Set Properties
            //
            DataTable dtt = grdSearchResults.BuildDataSourceFromGridStyle(dts);

            //
            // Customize The AutoIncrement
            //
            DataColumn dtc = dtt.Columns["CustomerID"];
            dtc.DefaultValue = DBNull.Value;
            dtc.DataType = typeof(int);
            dtc.AutoIncrement = true;
            dtc.AutoIncrementSeed = 1;
            dtc.AutoIncrementStep = 1;

            //
            // Set The DataTable Primary Key
            //
            dtt.PrimaryKey = new DataColumn[] { dtc };

            //
            // Handle DataTable Change Event
            //
            this.AddToDataSource(dtt);

            grdSearchResults.DataSource = dtt;
        }

        /// <summary>
        /// Style for DlNumber tables. It displays PersonDLNoString, which the DataSourceChanged
        /// handler fills from PersonDLNo, and puts StreetNoName before the hidden LocationID. The
        /// visible widths add up to 630.
        /// </summary>
        private void ApplyGridStyleForDlNumber()
        {
            //
            // Create The DataGridTableStyle
            //
            DataGridTableStyle dts = new DataGridTableStyle();

            dts.RowHeadersVisible = false;
            //
            // Get The DataTable Name
            //
            dts.MappingName = "DlNumber";

            DataGridColumnStyle dgc;

            //
            // Create The CustomerID DataGridColumn
            //
            dgc = new DataGridIntegerColumn();
            dgc.MappingName = "CustomerID";
            dgc.HeaderText = "CustomerID";
            dgc.Width = 0;
            dts.GridColumnStyles.Add(dgc);

            //
            // Create The DL Number DataGridColumn
            //
            dgc = new DataGridStringColumn();
            // NullText "" keeps rows without a decoded licence value blank.
            dgc.MappingName = "PersonDLNoString";
            dgc.HeaderText = "";
            dgc.NullText = "";
            dgc.Width = 120;
            dts.GridColumnStyles.Add(dgc);

            //
            // Create The AccountNumber DataGridColumn
            //
            dgc = new DataGridStringColumn();
            dgc.MappingName = "AccountNo";
            dgc.HeaderText = "";
            dgc.Width = 90;
            dts.GridColumnStyles.Add(dgc);

            //
            // Create The Name DataGridColumn
            //
            dgc = new DataGridStringColumn();
            dgc.MappingName = "CustomerName";
            dgc.HeaderText = "";
            dgc.Width = 100;
            dts.GridColumnStyles.Add(dgc);

            //
            // Create The LocatioNumber DataGridColumn
            //
            dgc = new DataGridStringColumn();
            dgc.MappingName = "LocationNo";
            dgc.HeaderText = "";
            dgc.Width = 90;
            dts.GridColumnStyles.Add(dgc);

            //
            // Create The StreetNumberAndName DataGridColumn
            //
            dgc = new DataGridStringColumn();
            dgc.MappingName = "StreetNoName";
            dgc.HeaderText = "";
            dgc.Width = 180;
            dts.GridColumnStyles.Add(dgc);

            //
            // Create The LocationID DataGridColumn
            //
            dgc = new DataGridIntegerColumn();
            dgc.MappingName = "LocationID";
            dgc.HeaderText = "LocationID";
            dgc.Width = 0;
            dts.GridColumnStyles.Add(dgc);

            //
            // Create The UtilityStatus DataGridColumn
            //
            dgc = new DataGridStringColumn();
            dgc.MappingName = "UtilityStatus";
            dgc.HeaderText = "";
            dgc.Width = 50;
            dts.GridColumnStyles.Add(dgc);

            this.grdSearchResults.TableStyles.Add(dts);

            //
            // Build The DataTable And Set Properties
            //
            DataTable dtt = grdSearchResults.BuildDataSourceFromGridStyle(dts);

            //
            // Customize The AutoIncrement
            //
            DataColumn dtc = dtt.Columns["CustomerID"];
            dtc.DefaultValue = DBNull.Value;
            dtc.DataType = typeof(int);
            dtc.AutoIncrement = true;
            dtc.AutoIncrementSeed = 1;
            dtc.AutoIncrementStep = 1;

            //
            // Set The DataTable Primary Key
            //
            dtt.PrimaryKey = new DataColumn[] { dtc };

            //
            // Handle DataTable Change Event
            //
            this.AddToDataSource(dtt);

            grdSearchResults.DataSource = dtt;
        }

        /// <summary>
        /// Answers to the table name "BussinessCustomer", the same text that FormLoad's switch and
        /// the DataSourceChanged handler compare against, so all three must stay identical. It has
        /// four columns: hidden CustomerID, AccountNo, BusinessName and BusinessTaxNoString, all
        /// with NullText "". The widths 150, 250 and 249 add up to 649, the grid's width.
        /// </summary>
        private void ApplyBussinessCustomerGridStyle()
        {
            //
            // Create The DataGridTableStyle
            //
            DataGridTableStyle dts = new DataGridTableStyle();
            dts.RowHeadersVisible = false;
            //
            // Get The DataTable Name
            //
            dts.MappingName = "BussinessCustomer";

            DataGridColumnStyle dgc;

            //
            // Create The CustomerID DataGridColumn
            //
            dgc = new DataGridIntegerColumn();
            dgc.MappingName = "CustomerID";
            dgc.HeaderText = "CustomerID";
            dgc.Width = 0;
            dts.GridColumnStyles.Add(dgc);

            //
            // Create The AccountNumber DataGridColumn
            //
            dgc = new DataGridStringColumn();
            dgc.MappingName = "AccountNo";
            dgc.HeaderText = "";
            dgc.Width = 150;
            dgc.NullText = "";
            dts.GridColumnStyles.Add(dgc);

            //
            // Create The Name DataGridColumn
            //
            dgc = new DataGridStringColumn();
            dgc.MappingName = "BusinessName";
            dgc.HeaderText = "";
            dgc.Width = 250;
            dgc.NullText = "";
            dts.GridColumnStyles.Add(dgc);

            //
            // Create The Tax Number DataGridColumn
            //
            dgc = new DataGridStringColumn();
            dgc.MappingName = "BusinessTaxNoString";
            dgc.HeaderText = "";
            dgc.Width = 249;
            dgc.NullText = "";
            dts.GridColumnStyles.Add(dgc);

            this.grdSearchResults.TableStyles.Add(dts);

            //
            // Build The DataTable And Set Properties
            //
            DataTable dtt = grdSearchResults.BuildDataSourceFromGridStyle(dts);

            //
            // Customize The AutoIncrement
            //
            DataColumn dtc = dtt.Columns["CustomerID"];
            dtc.DefaultValue = DBNull.Value;
            dtc.DataType = typeof(int);
            dtc.AutoIncrement = true;
            dtc.AutoIncrementSeed = 1;
            dtc.AutoIncrementStep = 1;

            //
            // Set The DataTable Primary Key
            //
            dtt.PrimaryKey = new DataColumn[] { dtc };

            //
            // Handle DataTable Change Event
            //
            this.AddToDataSource(dtt);

            grdSearchResults.DataSource = dtt;
        }

        /// <summary>
        /// This style alone has header texts, and it uses PermitNo rather than CustomerID as the
        /// auto-increment key of its built table. The visible widths add up to 645.
        /// </summary>
        private void ApplyGridStyleForLocationPermit()
        {
            //
            // Create The DataGridTableStyle
            //
            DataGridTableStyle dts = new DataGridTableStyle();

            //
            // Get The DataTable Name
            //
            dts.RowHeadersVisible = false;
            dts.MappingName = "PermitNumber";

            DataGridColumnStyle dgc;

            //
            // Create The CustomerID DataGridColumn
            //
            dgc = new DataGridIntegerColumn();
            dgc.MappingName = "CustomerID";
            dgc.HeaderText = "CustomerID";
            dgc.Width = 0;
            dts.GridColumnStyles.Add(dgc);

            //
            // Create The PermitNo DataGridColumn
            //
            dgc = new DataGridStringColumn();
            dgc.MappingName = "PermitNo";
            // The header texts here are literal strings and are also what the results-filter combo
            // lists for this table.
            dgc.HeaderText = "Permit Number";
            dgc.Width = 100;
            dts.GridColumnStyles.Add(dgc);

            //
            // Create The Description DataGridColumn
            //
            dgc = new DataGridStringColumn();
            dgc.MappingName = "Description";
            dgc.HeaderText = "Description";
            dgc.Width = 140;
            dts.GridColumnStyles.Add(dgc);

            //
            // Create The Location Number DataGridColumn
            //
            dgc = new DataGridStringColumn();
            dgc.MappingName = "LocationNo";
            dgc.HeaderText = "Location Number";
            dgc.Width = 100;
            dts.GridColumnStyles.Add(dgc);

            //
            // Create The Location DataGridColumn
            //
            dgc = new DataGridStringColumn();
            dgc.MappingName = "Location";
            dgc.HeaderText = "Location";
            // Location has width 0, so it is hidden and left out of the results-filter list even
            // though the column is mapped.
            dgc.Width = 0;
            dts.GridColumnStyles.Add(dgc);

            //
            // Create The AccountNumber DataGridColumn
            //
            dgc = new DataGridStringColumn();
            dgc.MappingName = "AccountNo";
            dgc.HeaderText = "Account Number";
            dgc.Width = 100;
            dts.GridColumnStyles.Add(dgc);

            //
            // Create The CustomerName DataGridColumn
            //
            dgc = new DataGridStringColumn();
            dgc.MappingName = "CustomerName";
            dgc.HeaderText = "Name";
            dgc.Width = 100;
            dts.GridColumnStyles.Add(dgc);

            //
            // Create The LocationID DataGridColumn
            //
            dgc = new DataGridIntegerColumn();
            dgc.MappingName = "LocationID";
            dgc.HeaderText = "LocationID";
            dgc.Width = 0;
            dts.GridColumnStyles.Add(dgc);

            //
            // Create The UtilityStatus DataGridColumn
            //
            dgc = new DataGridStringColumn();
            dgc.MappingName = "UtilityStatus";
            dgc.HeaderText = "Status";
            dgc.Width = 105;
            dts.GridColumnStyles.Add(dgc);


            this.grdSearchResults.TableStyles.Add(dts);

            //
            // Build The DataTable And Set Properties
            //
            DataTable dtt = grdSearchResults.BuildDataSourceFromGridStyle(dts);
            //
            // Customize The AutoIncrement
            //
            DataColumn dtc = dtt.Columns["PermitNo"];
            // PermitNo's DataType can change to int only because the newly built table has no
            // rows.
            dtc.DefaultValue = DBNull.Value;
            dtc.DataType = typeof(int);
            dtc.AutoIncrement = true;
            dtc.AutoIncrementSeed = 1;
            dtc.AutoIncrementStep = 1;
            //
            // Set The DataTable Primary Key
            //
            dtt.PrimaryKey = new DataColumn[] { dtc };

            //
            // Handle DataTable Change Event
            //
            this.AddToDataSource(dtt);

            grdSearchResults.DataSource = dtt;
        }

        /// <summary>
        /// Style for the individual-customer table: name parts, then PersonSSNString and
        /// PersonDLNoString, both filled by the decrypt handler. All visible columns use NullText
        /// "". Their widths, 85+100+100+100+50+100+110, add up to 645 against the grid's 649.
        /// </summary>
        private void ApplyIndividualCustomerGridStyle()
        {
            //
            // Create The DataGridTableStyle
            //
            DataGridTableStyle dts = new DataGridTableStyle();
            dts.RowHeadersVisible = false;
            //
            // Get The DataTable Name
            //
            dts.MappingName = "IndividualCustomer";

            DataGridColumnStyle dgc;

            //
            // Create The CustomerID DataGridColumn
            //
            dgc = new DataGridIntegerColumn();
            dgc.MappingName = "CustomerID";
            dgc.HeaderText = "CustomerID";
            dgc.Width = 0;
            dts.GridColumnStyles.Add(dgc);

            //
            // Create The AccountNumber DataGridColumn
            //
            dgc = new DataGridStringColumn();
            dgc.MappingName = "AccountNo";
            dgc.HeaderText = "";
            dgc.Width = 85;
            dgc.NullText = "";
            dts.GridColumnStyles.Add(dgc);

            //
            // Create The PersonFName DataGridColumn
            //
            dgc = new DataGridStringColumn();
            dgc.MappingName = "PersonFName";
            dgc.HeaderText = "";
            dgc.Width = 100;
            dgc.NullText = "";
            dts.GridColumnStyles.Add(dgc);

            //
            // Create The PersonMName DataGridColumn
            //
            dgc = new DataGridStringColumn();
            dgc.MappingName = "PersonMName";
            dgc.HeaderText = "";
            dgc.Width = 100;
            dgc.NullText = "";
            dts.GridColumnStyles.Add(dgc);

            //
            // Create The PersonLName DataGridColumn
            //
            dgc = new DataGridStringColumn();
            dgc.MappingName = "PersonLName";
            dgc.HeaderText = "";
            dgc.Width = 100;
            dgc.NullText = "";
            dts.GridColumnStyles.Add(dgc);

            //
            // Create The PersonSfx DataGridColumn
            //
            dgc = new DataGridStringColumn();
            dgc.MappingName = "PersonSfx";
            dgc.HeaderText = "";
            dgc.Width = 50;
            dgc.NullText = "";
            dts.GridColumnStyles.Add(dgc);

            //
            // Create The Social Security Number DataGridColumn
            //
            dgc = new DataGridStringColumn();
            // This style and the SSN style both display PersonSSNString, so both depend on the
            // DataSourceChanged handler filling it.
            dgc.MappingName = "PersonSSNString";
            dgc.HeaderText = "";
            dgc.Width = 100;
            dgc.NullText = "";
            dts.GridColumnStyles.Add(dgc);

            //
            // Create The Drivers License Number DataGridColumn
            //
            dgc = new DataGridStringColumn();
            dgc.MappingName = "PersonDLNoString";
            dgc.HeaderText = "";
            dgc.NullText = "";
            dgc.Width = 110;
            dts.GridColumnStyles.Add(dgc);

            this.grdSearchResults.TableStyles.Add(dts);

            //
            // Build The DataTable And Set Properties
            //
            DataTable dtt = grdSearchResults.BuildDataSourceFromGridStyle(dts);
            //
            // Customize The AutoIncrement
            //
            DataColumn dtc = dtt.Columns["CustomerID"];
            dtc.DefaultValue = DBNull.Value;
            dtc.DataType = typeof(int);
            dtc.AutoIncrement = true;
            dtc.AutoIncrementSeed = 1;
            dtc.AutoIncrementStep = 1;
            //
            // Set The DataTable Primary Key
            //
            dtt.PrimaryKey = new DataColumn[] { dtc };

            //
            // Handle DataTable Change Event
            //
            this.AddToDataSource(dtt);

            grdSearchResults.DataSource = dtt;
        }

        /// <summary>
        /// Answers to SerialNo tables, with the serial number and the account number first, each 70
        /// wide. The visible widths add up to 645.
        /// </summary>
        private void ApplyGridStyleForSerialNumber()
        {
            //
            // Create The DataGridTableStyle
            //
            DataGridTableStyle dts = new DataGridTableStyle();

            //
            // Get The DataTable Name
            //
            dts.RowHeadersVisible = false;
            dts.MappingName = "SerialNo";

            DataGridColumnStyle dgc;

            //
            // Create The CustomerID DataGridColumn
            //
            dgc = new DataGridIntegerColumn();
            dgc.MappingName = "CustomerID";
            dgc.HeaderText = "CustomerID";
            dgc.Width = 0;
            dts.GridColumnStyles.Add(dgc);

            //
            // Create The SerialNo DataGridColumn
            //
            dgc = new DataGridStringColumn();
            dgc.MappingName = "SerialNo";
            dgc.HeaderText = "";
            dgc.Width = 70;
            dts.GridColumnStyles.Add(dgc);

            //
            // Create The AccountNumber DataGridColumn
            //
            dgc = new DataGridStringColumn();
            dgc.MappingName = "AccountNo";
            dgc.HeaderText = "";
            dgc.Width = 70;
            dts.GridColumnStyles.Add(dgc);

            //
            // Create The Name DataGridColumn
            //
            dgc = new DataGridStringColumn();
            dgc.MappingName = "CustomerName";
            dgc.HeaderText = "";
            dgc.Width = 120;
            dts.GridColumnStyles.Add(dgc);

            //
            // Create The LocatioNumber DataGridColumn
            //
            dgc = new DataGridStringColumn();
            dgc.MappingName = "LocationNo";
            dgc.HeaderText = "";
            dgc.Width = 100;
            dts.GridColumnStyles.Add(dgc);

            //
            // Create The LocationID DataGridColumn
            //
            dgc = new DataGridIntegerColumn();
            dgc.MappingName = "LocationID";
            dgc.HeaderText = "LocationID";
            dgc.Width = 0;
            dts.GridColumnStyles.Add(dgc);

            //
            // Create The StreetNumberAndName DataGridColumn
            //
            dgc = new DataGridStringColumn();
            dgc.MappingName = "StreetNoName";
            dgc.HeaderText = "";
            dgc.Width = 210;
            dts.GridColumnStyles.Add(dgc);

            //
            // Create The UtilityStatus DataGridColumn
            //
            dgc = new DataGridStringColumn();
            dgc.MappingName = "UtilityStatus";
            dgc.HeaderText = "";
            dgc.Width = 75;
            dts.GridColumnStyles.Add(dgc);

            this.grdSearchResults.TableStyles.Add(dts);

            //
            // Build The DataTable And Set Properties
            //
            DataTable dtt = grdSearchResults.BuildDataSourceFromGridStyle(dts);
            //
            // Customize The AutoIncrement
            //
            DataColumn dtc = dtt.Columns["CustomerID"];
            dtc.DefaultValue = DBNull.Value;
            dtc.DataType = typeof(int);
            dtc.AutoIncrement = true;
            dtc.AutoIncrementSeed = 1;
            dtc.AutoIncrementStep = 1;
            //
            // Set The DataTable Primary Key
            //
            dtt.PrimaryKey = new DataColumn[] { dtc };

            //
            // Handle DataTable Change Event
            //
            this.AddToDataSource(dtt);

            grdSearchResults.DataSource = dtt;
        }

        /// <summary>
        /// Answers to ManufacturerNo tables, with the ManufacturerNo column first. The visible
        /// widths add up to 645.
        /// </summary>
        private void ApplyGridStyleForManufacturerNumber()
        {
            //
            // Create The DataGridTableStyle
            //
            DataGridTableStyle dts = new DataGridTableStyle();

            //
            // Get The DataTable Name
            //
            dts.RowHeadersVisible = false;
            dts.MappingName = "ManufacturerNo";

            DataGridColumnStyle dgc;

            //
            // Create The CustomerID DataGridColumn
            //
            dgc = new DataGridIntegerColumn();
            dgc.MappingName = "CustomerID";
            dgc.HeaderText = "CustomerID";
            dgc.Width = 0;
            dts.GridColumnStyles.Add(dgc);

            //
            // Create The ManufacturerNo DataGridColumn
            //
            dgc = new DataGridStringColumn();
            dgc.MappingName = "ManufacturerNo";
            dgc.HeaderText = "";
            dgc.Width = 100;
            dts.GridColumnStyles.Add(dgc);

            //
            // Create The AccountNumber DataGridColumn
            //
            dgc = new DataGridStringColumn();
            dgc.MappingName = "AccountNo";
            dgc.HeaderText = "";
            dgc.Width = 70;
            dts.GridColumnStyles.Add(dgc);

            //
            // Create The Name DataGridColumn
            //
            dgc = new DataGridStringColumn();
            dgc.MappingName = "CustomerName";
            dgc.HeaderText = "";
            dgc.Width = 110;
            dts.GridColumnStyles.Add(dgc);

            //
            // Create The LocatioNumber DataGridColumn
            //
            dgc = new DataGridStringColumn();
            dgc.MappingName = "LocationNo";
            dgc.HeaderText = "";
            dgc.Width = 90;
            dts.GridColumnStyles.Add(dgc);

            //
            // Create The LocationID DataGridColumn
            //
            dgc = new DataGridIntegerColumn();
            dgc.MappingName = "LocationID";
            dgc.HeaderText = "LocationID";
            dgc.Width = 0;
            dts.GridColumnStyles.Add(dgc);

            //
            // Create The StreetNumberAndName DataGridColumn
            //
            dgc = new DataGridStringColumn();
            dgc.MappingName = "StreetNoName";
            dgc.HeaderText = "";
            dgc.Width = 200;
            dts.GridColumnStyles.Add(dgc);

            //
            // Create The UtilityStatus DataGridColumn
            //
            dgc = new DataGridStringColumn();
            dgc.MappingName = "UtilityStatus";
            dgc.HeaderText = "";
            dgc.Width = 75;
            dts.GridColumnStyles.Add(dgc);

            this.grdSearchResults.TableStyles.Add(dts);

            //
            // Build The DataTable And Set Properties
            //
            DataTable dtt = grdSearchResults.BuildDataSourceFromGridStyle(dts);
            //
            // Customize The AutoIncrement
            //
            DataColumn dtc = dtt.Columns["CustomerID"];
            dtc.DefaultValue = DBNull.Value;
            dtc.DataType = typeof(int);
            dtc.AutoIncrement = true;
            dtc.AutoIncrementSeed = 1;
            dtc.AutoIncrementStep = 1;
            //
            // Set The DataTable Primary Key
            //
            dtt.PrimaryKey = new DataColumn[] { dtc };

            //
            // Handle DataTable Change Event
            //
            this.AddToDataSource(dtt);

            grdSearchResults.DataSource = dtt;
        }
        /// <summary>
        /// Answers to PropertyName tables, and its first column, PropertyName, is placed before the
        /// hidden CustomerID. The visible widths add up to 735, against the grid's 649.
        /// </summary>
        private void ApplyGridStyleForCommunityName()
        {
            //
            // Create The DataGridTableStyle
            //
            DataGridTableStyle dts = new DataGridTableStyle();

            //
            // Get The DataTable Name
            //
            dts.RowHeadersVisible = false;
            dts.MappingName = "PropertyName";

            DataGridColumnStyle dgc;

            //
            // Create The PropertyName DataGridColumn
            //
            dgc = new DataGridStringColumn();
            dgc.MappingName = "PropertyName";
            dgc.HeaderText = "";
            dgc.Width = 130;
            dts.GridColumnStyles.Add(dgc);


            //
            // Create The CustomerID DataGridColumn
            //
            dgc = new DataGridIntegerColumn();
            dgc.MappingName = "CustomerID";
            dgc.HeaderText = "CustomerID";
            dgc.Width = 0;
            dts.GridColumnStyles.Add(dgc);


            // The remaining columns match the AlternateID, ConversionID and RegionSubdivisionName
            // styles exactly: AccountNo 95, CustomerName 130, LocationNo 115, hidden LocationID,
            // StreetNoName 210 and UtilityStatus 55.
            dgc = new DataGridStringColumn();
            dgc.MappingName = "AccountNo";
            dgc.HeaderText = "";
            dgc.Width = 95;
            dts.GridColumnStyles.Add(dgc);

            dgc = new DataGridStringColumn();
            dgc.MappingName = "CustomerName";
            dgc.HeaderText = "";
            dgc.Width = 130;
            dts.GridColumnStyles.Add(dgc);

            dgc = new DataGridStringColumn();
            dgc.MappingName = "LocationNo";
            dgc.HeaderText = "";
            dgc.Width = 115;
            dts.GridColumnStyles.Add(dgc);

            dgc = new DataGridIntegerColumn();
            dgc.MappingName = "LocationID";
            dgc.HeaderText = "LocationID";
            dgc.Width = 0;
            dts.GridColumnStyles.Add(dgc);

            dgc = new DataGridStringColumn();
            dgc.MappingName = "StreetNoName";
            dgc.HeaderText = "";
            dgc.Width = 210;
            dts.GridColumnStyles.Add(dgc);

            //
            // Create The UtilityStatus DataGridColumn
            //
            dgc = new DataGridStringColumn();
            dgc.MappingName = "UtilityStatus";
            dgc.HeaderText = "";
            dgc.Width = 55;
            dts.GridColumnStyles.Add(dgc);

            this.grdSearchResults.TableStyles.Add(dts);

            //
            // Build The DataTable And Set Properties
            //
            DataTable dtt = grdSearchResults.BuildDataSourceFromGridStyle(dts);
            //
            // Customize The AutoIncrement
            //
            DataColumn dtc = dtt.Columns["CustomerID"];
            dtc.DefaultValue = DBNull.Value;
            dtc.DataType = typeof(int);
            dtc.AutoIncrement = true;
            dtc.AutoIncrementSeed = 1;
            dtc.AutoIncrementStep = 1;
            //
            // Set The DataTable Primary Key
            //
            dtt.PrimaryKey = new DataColumn[] { dtc };

            //
            // Handle DataTable Change Event
            //
            this.AddToDataSource(dtt);

            grdSearchResults.DataSource = dtt;
        }
        /// <summary>
        /// Answers to AlternateID tables, with the CBSWCustID column first and the same trailing
        /// layout as the PropertyName style. The visible widths add up to 735.
        /// </summary>
        private void ApplyGridStyleForAlternateID()
        {
            //
            // Create The DataGridTableStyle
            //
            DataGridTableStyle dts = new DataGridTableStyle();

            //
            // Get The DataTable Name
            //
            dts.RowHeadersVisible = false;
            dts.MappingName = "AlternateID";

            DataGridColumnStyle dgc;

            //
            // Create The Alternate ID DataGridColumn
            //
            dgc = new DataGridStringColumn();
            // The leading column's mapping is CBSWCustID, which the service table for this search
            // must carry.
            dgc.MappingName = "CBSWCustID";
            dgc.HeaderText = "";
            dgc.Width = 130;
            dts.GridColumnStyles.Add(dgc);


            //
            // Create The CustomerID DataGridColumn
            //
            dgc = new DataGridIntegerColumn();
            dgc.MappingName = "CustomerID";
            dgc.HeaderText = "CustomerID";
            dgc.Width = 0;
            dts.GridColumnStyles.Add(dgc);


            dgc = new DataGridStringColumn();
            dgc.MappingName = "AccountNo";
            dgc.HeaderText = "";
            dgc.Width = 95;
            dts.GridColumnStyles.Add(dgc);

            dgc = new DataGridStringColumn();
            dgc.MappingName = "CustomerName";
            dgc.HeaderText = "";
            dgc.Width = 130;
            dts.GridColumnStyles.Add(dgc);

            dgc = new DataGridStringColumn();
            dgc.MappingName = "LocationNo";
            dgc.HeaderText = "";
            dgc.Width = 115;
            dts.GridColumnStyles.Add(dgc);

            dgc = new DataGridIntegerColumn();
            dgc.MappingName = "LocationID";
            dgc.HeaderText = "LocationID";
            dgc.Width = 0;
            dts.GridColumnStyles.Add(dgc);

            dgc = new DataGridStringColumn();
            dgc.MappingName = "StreetNoName";
            dgc.HeaderText = "";
            dgc.Width = 210;
            dts.GridColumnStyles.Add(dgc);

            //
            // Create The UtilityStatus DataGridColumn
            //
            dgc = new DataGridStringColumn();
            dgc.MappingName = "UtilityStatus";
            dgc.HeaderText = "";
            dgc.Width = 55;
            dts.GridColumnStyles.Add(dgc);

            this.grdSearchResults.TableStyles.Add(dts);

            //
            // Build The DataTable And Set Properties
            //
            DataTable dtt = grdSearchResults.BuildDataSourceFromGridStyle(dts);
            //
            // Customize The AutoIncrement
            //
            DataColumn dtc = dtt.Columns["CustomerID"];
            dtc.DefaultValue = DBNull.Value;
            dtc.DataType = typeof(int);
            dtc.AutoIncrement = true;
            dtc.AutoIncrementSeed = 1;
            dtc.AutoIncrementStep = 1;
            //
            // Set The DataTable Primary Key
            //
            dtt.PrimaryKey = new DataColumn[] { dtc };

            //
            // Handle DataTable Change Event
            //
            this.AddToDataSource(dtt);

            grdSearchResults.DataSource = dtt;
        }
        /// <summary>
        /// Answers to ConversionID tables, with the ConvID column first and the same trailing
        /// layout as the two styles before it. The visible widths add up to 735.
        /// </summary>
        private void ApplyGridStyleForConversionID()
        {
            //
            // Create The DataGridTableStyle
            //
            DataGridTableStyle dts = new DataGridTableStyle();

            //
            // Get The DataTable Name
            //
            dts.RowHeadersVisible = false;
            dts.MappingName = "ConversionID";

            DataGridColumnStyle dgc;

            //
            // Create The Conversion ID DataGridColumn
            //
            dgc = new DataGridStringColumn();
            dgc.MappingName = "ConvID";
            dgc.HeaderText = "";
            dgc.Width = 130;
            dts.GridColumnStyles.Add(dgc);


            //
            // Create The CustomerID DataGridColumn
            //
            dgc = new DataGridIntegerColumn();
            dgc.MappingName = "CustomerID";
            dgc.HeaderText = "CustomerID";
            dgc.Width = 0;
            dts.GridColumnStyles.Add(dgc);


            dgc = new DataGridStringColumn();
            dgc.MappingName = "AccountNo";
            dgc.HeaderText = "";
            dgc.Width = 95;
            dts.GridColumnStyles.Add(dgc);

            dgc = new DataGridStringColumn();
            dgc.MappingName = "CustomerName";
            dgc.HeaderText = "";
            dgc.Width = 130;
            dts.GridColumnStyles.Add(dgc);

            dgc = new DataGridStringColumn();
            dgc.MappingName = "LocationNo";
            dgc.HeaderText = "";
            dgc.Width = 115;
            dts.GridColumnStyles.Add(dgc);

            dgc = new DataGridIntegerColumn();
            dgc.MappingName = "LocationID";
            dgc.HeaderText = "LocationID";
            dgc.Width = 0;
            dts.GridColumnStyles.Add(dgc);

            dgc = new DataGridStringColumn();
            dgc.MappingName = "StreetNoName";
            dgc.HeaderText = "";
            dgc.Width = 210;
            dts.GridColumnStyles.Add(dgc);

            //
            // Create The UtilityStatus DataGridColumn
            //
            dgc = new DataGridStringColumn();
            dgc.MappingName = "UtilityStatus";
            dgc.HeaderText = "";
            dgc.Width = 55;
            dts.GridColumnStyles.Add(dgc);

            this.grdSearchResults.TableStyles.Add(dts);

            //
            // Build The DataTable And Set Properties
            //
            DataTable dtt = grdSearchResults.BuildDataSourceFromGridStyle(dts);
            //
            // Customize The AutoIncrement
            //
            DataColumn dtc = dtt.Columns["CustomerID"];
            dtc.DefaultValue = DBNull.Value;
            dtc.DataType = typeof(int);
            dtc.AutoIncrement = true;
            dtc.AutoIncrementSeed = 1;
            dtc.AutoIncrementStep = 1;
            //
            // Set The DataTable Primary Key
            //
            dtt.PrimaryKey = new DataColumn[] { dtc };

            //
            // Handle DataTable Change Event
            //
            this.AddToDataSource(dtt);

            grdSearchResults.DataSource = dtt;
        }
        /// <summary>
        /// Answers to RegionSubdivisionName tables, with a Region column first. Otherwise it has
        /// the same layout as the three styles before it, with visible widths adding up to 735.
        /// </summary>
        private void ApplyGridStyleForRegionSubdivisionName()
        {
            //
            // Create The DataGridTableStyle
            //
            DataGridTableStyle dts = new DataGridTableStyle();

            //
            // Get The DataTable Name
            //
            dts.RowHeadersVisible = false;
            dts.MappingName = "RegionSubdivisionName";

            DataGridColumnStyle dgc;

            //
            // Create The Region DataGridColumn
            //
            dgc = new DataGridStringColumn();
            dgc.MappingName = "Region";
            dgc.HeaderText = "";
            dgc.Width = 130;
            dts.GridColumnStyles.Add(dgc);


            //
            // Create The CustomerID DataGridColumn
            //
            dgc = new DataGridIntegerColumn();
            dgc.MappingName = "CustomerID";
            dgc.HeaderText = "CustomerID";
            dgc.Width = 0;
            dts.GridColumnStyles.Add(dgc);


            dgc = new DataGridStringColumn();
            dgc.MappingName = "AccountNo";
            dgc.HeaderText = "";
            dgc.Width = 95;
            dts.GridColumnStyles.Add(dgc);

            dgc = new DataGridStringColumn();
            dgc.MappingName = "CustomerName";
            dgc.HeaderText = "";
            dgc.Width = 130;
            dts.GridColumnStyles.Add(dgc);

            dgc = new DataGridStringColumn();
            dgc.MappingName = "LocationNo";
            dgc.HeaderText = "";
            dgc.Width = 115;
            dts.GridColumnStyles.Add(dgc);

            dgc = new DataGridIntegerColumn();
            dgc.MappingName = "LocationID";
            dgc.HeaderText = "LocationID";
            dgc.Width = 0;
            dts.GridColumnStyles.Add(dgc);

            dgc = new DataGridStringColumn();
            dgc.MappingName = "StreetNoName";
            dgc.HeaderText = "";
            dgc.Width = 210;
            dts.GridColumnStyles.Add(dgc);

            //
            // Create The UtilityStatus DataGridColumn
            //
            dgc = new DataGridStringColumn();
            dgc.MappingName = "UtilityStatus";
            dgc.HeaderText = "";
            dgc.Width = 55;
            dts.GridColumnStyles.Add(dgc);

            this.grdSearchResults.TableStyles.Add(dts);

            //
            // Build The DataTable And Set Properties
            //
            DataTable dtt = grdSearchResults.BuildDataSourceFromGridStyle(dts);
            //
            // Customize The AutoIncrement
            //
            DataColumn dtc = dtt.Columns["CustomerID"];
            dtc.DefaultValue = DBNull.Value;
            dtc.DataType = typeof(int);
            dtc.AutoIncrement = true;
            dtc.AutoIncrementSeed = 1;
            dtc.AutoIncrementStep = 1;
            //
            // Set The DataTable Primary Key
            //
            dtt.PrimaryKey = new DataColumn[] { dtc };

            //
            // Handle DataTable Change Event
            //
            this.AddToDataSource(dtt);

            grdSearchResults.DataSource = dtt;
        }
        #endregion

        /// <summary>
        /// Runs a customer and location search, or an inventory search for type "13". searchFor
        /// holds the type as digits, such as "4", and Enum.Parse accepts a numeric string even when
        /// no named member has that value. filterBy is sent as given, which for types 3, 5 and 12
        /// is Base64 ciphertext.
        /// </summary>
        private void PopulateSearch(string searchFor, string filterBy)
        {
            // A blank filterBy first asks the user to confirm. MessageBoxDefaultButton.Button2
            // makes No the default, so pressing Enter at the prompt cancels the unfiltered search.
            if (!string.IsNullOrEmpty(filterBy) || MessageBox.Show(this, "Are you sure you do not want to specify a search criterion?  This search may take some time to complete.", "Search", MessageBoxButtons.YesNo, MessageBoxIcon.Information, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {

                // "13" is matched as exact text. Only this string goes to InventorySearch, and the
                // customer path below is skipped.
                if (searchFor == "13")
                {
                    this.InventorySearch(searchFor, filterBy);
                    return;
                }


                // WildcardSearchID 2 and LimitResults 1 are sent on every customer and location
                // search. Company and user come from NORDABEXInit.
                CustomerLocationSearchCriterion Criterion = new CustomerLocationSearchCriterion
                {
                    FilterText = filterBy,
                    FilterBy = (SearchType)Enum.Parse(typeof(SearchType), searchFor),
                    WildcardSearchID = 2,
                    CompanyID = NORDABEXInit.CompanyID,
                    UserID = NORDABEXInit.UserIDNo,
                    LimitResults = 1,
                };

                // The service returns a collection of result models, which ToDataTable turns into
                // the table bound below.
                DataTable dt = RemoteObjects.Invoke<ICommonUtils, ModelCollection<SearchResultBase>>(objCommonUtils => objCommonUtils.ListCustomerLocations(Criterion)).ToDataTable();

                if (dt != null)
                {
                    // The three string columns are added before binding, because binding fires the
                    // DataSourceChanged handler that writes decrypted values into them. A table
                    // that already has them keeps its own.
                    if (!dt.Columns.Contains("PersonDLNoString"))
                    {
                        dt.Columns.Add("PersonDLNoString", typeof(String));
                    }

                    if (!dt.Columns.Contains("PersonSSNString"))
                    {
                        dt.Columns.Add("PersonSSNString", typeof(String));
                    }

                    if (!dt.Columns.Contains("BusinessTaxNoString"))
                    {
                        dt.Columns.Add("BusinessTaxNoString", typeof(String));
                    }
                }

                // Binding replaces whatever table was shown, including one narrowed by a
                // results-mode row filter.
                grdSearchResults.DataSource = dt;

                if (dt != null)
                {
                    // OK is enabled only when rows came back, and the grid then takes focus so
                    // that arrow keys and Enter act on the results.
                    if (dt.Rows.Count.Equals(0))
                    {
                        ocgOKCancel.OKBtnEnabled = false;
                    }
                    else
                    {
                        ocgOKCancel.OKBtnEnabled = true;
                        grdSearchResults.Focus();
                    }
                }
                else
                {
                    ocgOKCancel.OKBtnEnabled = true;
                    grdSearchResults.Focus();
                }

            }
            else
            {
                // Declining the confirmation puts the cursor back in the criterion box and
                // searches nothing.
                ltgFor.NordabexTextBox.Focus();
                return;
            }
        }

        /// <summary>
        /// Confirms the current selection in order: IsDirty is cleared, DialogResult is set to OK,
        /// the OK handler copies the row into SearchResult, and the form closes.
        /// </summary>
        private void grdSearchResults_EditClick()
        {
            try
            {
                // Clearing IsDirty before closing matches what OnClosing also does.
                IsDirty = false;
                DialogResult = DialogResult.OK;
                this.ocgOKCancel_OKClicked();
                Close();

            }


            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Copies the current row into SearchResult through EditRow. When no row is current,
        /// SearchResult keeps whatever it held, which may be a table the caller preset.
        /// </summary>
        private void ocgOKCancel_OKClicked()
        {
            try
            {
                if (grdSearchResults.Position > -1)
                {
                    dtbSearchResult = grdSearchResults.EditRow();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }

        #region "Apply Inventory Grid Style"


        /// <summary>
        /// Registers the style for tables named Inventory. Unlike the other style methods, it binds
        /// nothing and sets no key, so the grid keeps the table from the style call before it. Only
        /// SerialNo, manufacturer, InventoryItemType and ModelNo are visible, and 200+150+150+150
        /// adds up to 650.
        /// </summary>
        private void ApplyInventoryGridStyle()
        {
            //
            // Create The DataGridTableStyle
            //
            DataGridTableStyle dts = new DataGridTableStyle();

            //
            // Get The DataTable Name
            //
            dts.RowHeadersVisible = false;
            dts.MappingName = "Inventory";

            DataGridColumnStyle dgc;

            dgc = new DataGridStringColumn();
            dgc.MappingName = "SerialNo";
            dgc.HeaderText = "Serial No.";
            dgc.Width = 200;
            dts.GridColumnStyles.Add(dgc);

            dgc = new DataGridStringColumn();
            dgc.MappingName = "manufacturer";
            dgc.HeaderText = "Manufacturer";
            dgc.Width = 150;
            dts.GridColumnStyles.Add(dgc);

            dgc = new DataGridStringColumn();
            dgc.MappingName = "InventoryItemType";
            dgc.HeaderText = "Item Type";
            dgc.Width = 150;
            dts.GridColumnStyles.Add(dgc);

            dgc = new DataGridStringColumn();
            dgc.MappingName = "ModelNo";
            dgc.HeaderText = "Model/Part No.";
            dgc.Width = 150;
            dts.GridColumnStyles.Add(dgc);

            dgc = new DataGridStringColumn();
            dgc.MappingName = "Description";
            dgc.HeaderText = "Description";
            // Description, ModelID, InventoryItemTypeID, DateAltered and UserAltered have width 0.
            // They remain in each row of the bound table but are neither shown nor offered in the
            // results-filter list.
            dgc.Width = 0;
            dts.GridColumnStyles.Add(dgc);

            dgc = new DataGridIntegerColumn();
            dgc.MappingName = "ModelID";
            dgc.HeaderText = "ModelID";
            dgc.Width = 0;
            dts.GridColumnStyles.Add(dgc);

            dgc = new DataGridIntegerColumn();
            dgc.MappingName = "InventoryItemTypeID";
            dgc.HeaderText = "InventoryItemTypeID";
            dgc.Width = 0;
            dts.GridColumnStyles.Add(dgc);

            // DateAltered uses a date-time column style, the only one in this form.
            dgc = new DataGridDateTimeColumn();
            dgc.MappingName = "DateAltered";
            dgc.HeaderText = "DateAltered";
            dgc.Width = 0;
            dts.GridColumnStyles.Add(dgc);

            dgc = new DataGridStringColumn();
            dgc.MappingName = "UserAltered";
            dgc.HeaderText = "UserAltered";
            dgc.Width = 0;
            dts.GridColumnStyles.Add(dgc);

            // This style is added only when FormLoad sees SearchValue "Inventory", so in any other
            // dialog a table named Inventory has no matching style and falls back to the grid's
            // default layout.
            this.grdSearchResults.TableStyles.Add(dts);

            //
            // Build The DataTable And Set Properties
            //
            grdSearchResults.BuildDataSourceFromGridStyle(dts);
        }
        #endregion
    }
}
#endregion
