/*
 * Shows the current company's demographic items in a read-only grid, filtered by type, category
 * and item text. PreLoadData registers the grid's column layout, fills the two filter combos from
 * remote services, then loads the grid. PopulateDemographicItem reads whatever the filter controls
 * hold, calls ListDemographicItem and rebinds the grid. Search, add and edit all end with that
 * reload, and a delete reloads only when the server call does not throw.
 */
namespace NORDABEX.UMS.Client.Forms.RUBS {
    #region Using Directives
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Windows.Forms;
    using NORDABEX.UMS.FWK.UI;
    using NORDABEX.UMS.FWK.UI.NordabexForms;
    using NORDABEX.UMS.FWK.UI.DataGridColumnStyles;
    using NORDABEX.UMS.Client.Common;
    using NORDABEX.UMS.Client.Utils;
    using static NORDABEX.UMS.Client.Utils.Enumerations;
    using NORDABEX.UMS.ExceptionManager;
    using NORDABEX.UMS.Interfaces;

    #endregion

    public partial class SetupDemographicItem : NordabexBaseSetupForm {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="SetupDemographicItem"/> class.
        /// </summary>
        public SetupDemographicItem() {
            InitializeComponent();
        }

        #endregion Constructors

        #region Form Events
        #region PreLoad

        /// <summary>
        /// Prepares the load data.
        /// </summary>
        /// <returns>Return true or false</returns>
        public override bool PreLoadData() {
            // Registers the column layout before the grid first receives data.
            ApplyGridStyle();

            DataTable dtbDemographicType = RemoteObjects.Invoke<IRUBS, DataTable>(objRubs => objRubs.ListDemographicType());
            lcgDemographicTypeID.Bind(dtbDemographicType, "DemographicType", "DemographicTypeID");

            // Categories are listed for the current company only.
            DataTable dtbDemographic = RemoteObjects.Invoke<IRUBSUtils, DataTable>(objRubsUtils => objRubsUtils.ListDemographic(NORDABEXInit.CompanyID));

            lcgDemographicID.Bind(dtbDemographic, "DemographicDesc", "DemographicID");

            //Populate demographic item
            PopulateDemographicItem();
            this.DisplayTextUpperCase();

            return base.PreLoadData();
        }

        private void PopulateDemographicItem() {
            // A filter whose combo has no selected value is sent as 0. For example, choosing only
            // type 3 sends (company, 3, 0, trimmed text).
            int intDemographicTypeID = 0, intDemographicID = 0;
            string strDemographicItem = string.Empty;

            if (lcgDemographicTypeID.ComboBoxSelectedValue != null) {
                intDemographicTypeID = Convert.ToInt32(lcgDemographicTypeID.ComboBoxSelectedValue);
            }

            if (lcgDemographicID.ComboBoxSelectedValue != null) {
                intDemographicID = Convert.ToInt32(lcgDemographicID.ComboBoxSelectedValue);
            }

            // Trimming keeps leading or trailing spaces from changing the search.
            strDemographicItem = ltgDemographicItem.TextBoxText.Trim();

            DataTable dtbDemographicItem = RemoteObjects.Invoke<IRUBS, DataTable>(objRubs => objRubs.ListDemographicItem(NORDABEXInit.CompanyID, intDemographicTypeID, intDemographicID, strDemographicItem));
            // This name must equal the MappingName "DemographicItems" in ApplyGridStyle. Otherwise
            // the grid does not pick up the styled columns.
            dtbDemographicItem.TableName = "DemographicItems";
            grdDemographicItem.DataSource = dtbDemographicItem;
        }

        private void ApplyGridStyle() {
            // Four columns are shown: type, category and item as text, then the value as a decimal
            // column.
            DataGridTableStyle dgStyle = new DataGridTableStyle();
            dgStyle.ReadOnly = true;
            dgStyle.RowHeadersVisible = false;
            dgStyle.MappingName = "DemographicItems";

            DataGridStringColumn column = new DataGridStringColumn();
            column.MappingName = "DemographicType";
            column.Width = 120;
            dgStyle.GridColumnStyles.Add(column);

            column = new DataGridStringColumn();
            column.MappingName = "DemographicDesc";
            column.Width = 120;
            dgStyle.GridColumnStyles.Add(column);

            column = new DataGridStringColumn();
            column.MappingName = "DemographicItem";
            column.Width = 117;
            dgStyle.GridColumnStyles.Add(column);

            DataGridDecimalColumn columnDecimal = new DataGridDecimalColumn();
            columnDecimal.Precision = 15;
            columnDecimal.Scale = 5;
            columnDecimal.MappingName = "DemographicValue";
            columnDecimal.Width = 166;
            dgStyle.GridColumnStyles.Add(columnDecimal);

            grdDemographicItem.TableStyles.Add(dgStyle);
        }
        #endregion PreLoad
        #endregion Form Events

        #region Grid Events
        #region Add Click

        private void grdDemographicItem_AddClick() {
            // The grid is reloaded after the dialog, whatever the dialog's result.
            this.OpenAddDialog(new EditDemographicItem(), grdDemographicItem);
            this.PopulateDemographicItem();
        }
        #endregion Add Click

        #region Edit Click

        private void grdDemographicItem_EditClick() {
            // The dialog works from the grid's current selection, and the grid is reloaded after
            // it closes.
            this.OpenEditDialog(new EditDemographicItem(), grdDemographicItem);
            this.PopulateDemographicItem();
        }
        #endregion Edit Click

        #region Delete Click

        private void grdDemographicItem_DeleteClick() {
            try {
                // The payload comes from the grid and is sent to the server in one call. An
                // exception skips the reload, so the grid keeps its rows.
                var xDoc = grdDemographicItem.GetDeleteXML();

                RemoteObjects.Invoke<IRUBS>(objRubs => objRubs.DeleteDemographicItem(xDoc));

                // Refresh the grid
                this.PopulateDemographicItem();
            } catch (FacadeException exp) {
                // Facade errors show their own message, while any other exception is turned into
                // an application-error message by CustomMessage.
                MessageBox.Show(this, exp.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            } catch (Exception exp) {
                MessageBox.Show(this, CustomMessage.Get(exp, ErrorType.APPLICATION), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion Delete Click

        #endregion Grid Events

        #region Search Events
        /// <summary>
        /// Re-reads the current filter values and reloads the grid.
        /// </summary>
        private void btnSearch_Click(object sender, EventArgs e) {
            // PopulateDemographicItem
            this.PopulateDemographicItem();
        }
        #endregion Search Events
        #region Log Text Changes

        private void DisplayTextUpperCase() {
            // Upper casing is applied only to the item text box, and only when the global setting
            // is on.
            if (NORDABEXInit.IsTextUpperCase) {
                ltgDemographicItem.NordabexTextBox.CharacterCasing = CharacterCasing.Upper;
            }
        }
        #endregion Log Text
    }
}
