/*
 * Arranges the city, state, zip code, country, county and geo code input groups of an address into
 * one table. The state and country groups are paired with their lookup buttons, and the geo code
 * group is paired with its image button. The helper utilities first lay out each labeled group and
 * then wrap the three paired groups in small inner tables. The six results are added to this panel
 * in a fixed order, while all layout stays suspended until the end.
 */
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Client.Common.Utils.ControlPanel;
using System.Windows.Forms;
using NORDABEX.UMS.FWK.UI.Panel;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.FWK.UI.NordabexBtnGrp;
using NORDABEX.UMS.FWK.UI.Button;

namespace NORDABEX.UMS.Client.Controls.Customer.ControlPanel.CommonControls
{
    internal class AddressInnerControl : NordabexTableLayoutPanel
    {
        internal AddressInnerControl(NordabexLblStrTxtGrp city, NordabexLblComboGrp state, NordabexLblStrTxtGrp zipCode, NordabexLblComboGrp country, NordabexLblComboGrp county, NordabexLblStrTxtGrp geoCode,
            AddNewButton stateLookup, AddNewButton countryLookup, ImageButton geoCodeImage)
        {
            this.SetOptimizationStyles();
            SuspendLayout();

            #region Set TableLayout properties
            AddColumnStyles(3);
            AddRowStyles(2);
            Name = "AddressInnerControl";
            AutoSize = true;
            Dock = DockStyle.Fill;
            Margin = Padding.Empty;
            Padding = new Padding(0, ACPSizeManager.ControlPadding.Top, 0, 0);
            // The panel takes the city group's tab index, so it sits in the tab order where its
            // first field would.
            TabIndex = city.TabIndex;

            city.SuspendLayout();
            state.SuspendLayout();
            zipCode.SuspendLayout();
            country.SuspendLayout();
            county.SuspendLayout();
            geoCode.SuspendLayout();
            stateLookup.SuspendLayout();
            countryLookup.SuspendLayout();
            geoCodeImage.SuspendLayout();


            #region Create TableLayouts
            ACPResizeUtils.CreateTableLayoutForLabeledInput(state, Name);
            ACPResizeUtils.CreateTableLayoutForLabeledInput(country, Name);
            ACPResizeUtils.CreateTableLayoutForLabeledInput(county, Name);
            ACPResizeUtils.CreateTableLayoutForLabeledInput(city, Name);
            ACPResizeUtils.CreateTableLayoutForLabeledInput(zipCode, Name);
            ACPResizeUtils.CreateTableLayoutForLabeledInput(geoCode, Name);
            #endregion
            #endregion

            // Set Controls and Lookups Dock
            geoCodeImage.AutoSize = false;
            // A fixed 26 by 26 size, also set as the maximum, keeps the image button from growing
            // when its cell resizes.
            geoCodeImage.Size = new System.Drawing.Size(26, 26);
            geoCodeImage.MaximumSize = geoCodeImage.Size;

            stateLookup.AutoSize = countryLookup.AutoSize = true;
            // With no docking and only a left anchor, each button keeps its own size and sits at
            // the left of its cell, centered vertically.
            stateLookup.Dock = countryLookup.Dock = geoCodeImage.Dock = DockStyle.None;
            stateLookup.Anchor = countryLookup.Anchor = geoCodeImage.Anchor = AnchorStyles.Left;

            var innerTableLayoutWithState = ACPResizeUtils.AddLabeledInputAndControl(state, stateLookup, 20);
            var innerTableLayoutWithCountry = ACPResizeUtils.AddLabeledInputAndControl(country, countryLookup, 20);
            var innerTableLayoutWithGeoCode = ACPResizeUtils.AddLabeledInputAndControl(geoCode, geoCodeImage, 15);

            // The wrapper tables are suspended before they are added, so adding them does not
            // start layout work, and they are resumed with the other controls below.
            innerTableLayoutWithState.SuspendLayout();
            innerTableLayoutWithCountry.SuspendLayout();
            innerTableLayoutWithGeoCode.SuspendLayout();

            // TableLayoutPanel fills its cells in the order controls are added, row by row across
            // its columns, so this order sets where each field appears on screen.
            Controls.AddRange(new Control[] { city, innerTableLayoutWithState, zipCode, innerTableLayoutWithCountry, county, innerTableLayoutWithGeoCode });

            #region Dispose

            // Each control is resumed with false, so no layout is forced here, and the panel's own
            // final call defers the pass in the same way.
            city.ResumeLayout(false);
            state.ResumeLayout(false);
            zipCode.ResumeLayout(false);
            country.ResumeLayout(false);
            county.ResumeLayout(false);
            geoCode.ResumeLayout(false);
            stateLookup.ResumeLayout(false);
            countryLookup.ResumeLayout(false);
            geoCodeImage.ResumeLayout(false);

            innerTableLayoutWithState.ResumeLayout(false);
            innerTableLayoutWithCountry.ResumeLayout(false);
            innerTableLayoutWithGeoCode.ResumeLayout(false);
            #endregion

            ResumeLayout(false);
        }
    }


}
