/*
 * Builds the address tab as a two-column table, with address fields in the wider left column and
 * communication preferences, email and phone numbers in the narrower right one. The left side is
 * an info table that starts with the address type paired with the primary mailing checkbox and
 * ends with an AddressInnerControl for city through geo code. The right side stacks the
 * preferences button, then the email group, optionally paired with a mail client button, and then
 * the phone label, list and add/edit/delete buttons. Every passed control is suspended first and
 * resumed at the end, so layout is not recalculated while the tree is built.
 */
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Common.Utils.ControlPanel;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.Button;
using NORDABEX.UMS.FWK.UI.CheckBox;
using NORDABEX.UMS.FWK.UI.NordabexBtnGrp;
using NORDABEX.UMS.FWK.UI.Label;
using NORDABEX.UMS.FWK.UI.ListBox;
using NORDABEX.UMS.FWK.UI.Panel;
using NORDABEX.UMS.FWK.UI.TextBox;
using System.Windows.Forms;

namespace NORDABEX.UMS.Client.Controls.Customer.ControlPanel.CommonControls
{
    internal class AddressTabControl : NordabexTableLayoutPanel
    {
        internal AddressTabControl(NordabexLblComboGrp addressType, NordabexLblComboGrp state, NordabexLblComboGrp country, NordabexLblComboGrp county, NordabexCheckBox isPrimaryMailingAddress,
            NordabexLblStrTxtGrp careOf, NordabexLblStrTxtGrp address1, NordabexLblStrTxtGrp city, NordabexLblStrTxtGrp zipCode, NordabexLblStrTxtGrp geoCode, NordabexLblStrTxtGrp emailAddress,
            StringTextBox address2, StringTextBox address3, StringTextBox address4, AddNewButton stateLookup, AddNewButton countryLookup, ImageButton geoCodeImage, ImageButton launchMailClient,
            NordabexButtonBase setupCommunicationPreferences, NordabexLabel phoneNosLabel, NordabexListBox phoneNosListBox, NordabexTriBtn phoneAddEditDelete)
        {
            this.SetOptimizationStyles();
            SuspendLayout();

            #region Set TableLayout properties
            // The two columns are weighted 70 and 30, and the info table and then the
            // preferences-and-phone table are added at the end to fill them in that order.
            AddColumnStyles(new float[] { 70, 30 });
            AddRowStyles(1);
            Name = "AddressTabControl";
            AutoSize = true;
            Dock = DockStyle.Fill;
            Margin = Padding.Empty;
            Padding = ACPSizeManager.ControlPadding;
            // The panel takes the address type group's tab index, which places it where its first
            // field sits in the tab order.
            TabIndex = addressType.TabIndex;

            #endregion

            #region Set Controls properties
            addressType.SuspendLayout();
            state.SuspendLayout();
            country.SuspendLayout();
            county.SuspendLayout();
            isPrimaryMailingAddress.SuspendLayout();
            careOf.SuspendLayout();
            address1.SuspendLayout();
            city.SuspendLayout();
            zipCode.SuspendLayout();
            geoCode.SuspendLayout();
            emailAddress.SuspendLayout();
            address2.SuspendLayout();
            address3.SuspendLayout();
            address4.SuspendLayout();
            stateLookup.SuspendLayout();
            countryLookup.SuspendLayout();
            geoCodeImage.SuspendLayout();
            // launchMailClient is optional, and the null-conditional calls here and at resume let
            // the tab be built without it.
            launchMailClient?.SuspendLayout();
            setupCommunicationPreferences.SuspendLayout();
            phoneNosLabel.SuspendLayout();
            phoneNosListBox.SuspendLayout();
            phoneAddEditDelete.SuspendLayout();

            phoneNosLabel.Dock = DockStyle.Bottom;
            // These controls go straight into table cells instead of through the labeled-input
            // helper, so their sizing and docking are set here so that they fill their cells.
            isPrimaryMailingAddress.AutoSize = address2.AutoSize = address3.AutoSize = address4.AutoSize = setupCommunicationPreferences.AutoSize = phoneNosListBox.AutoSize = true;
            isPrimaryMailingAddress.Dock = address2.Dock = address3.Dock = address4.Dock = setupCommunicationPreferences.Dock = phoneNosListBox.Dock = DockStyle.Fill;

            #endregion
            ACPResizeUtils.CreateTableLayoutForLabeledInput(addressType, Name);
            ACPResizeUtils.CreateTableLayoutForLabeledInput(careOf, Name);
            ACPResizeUtils.CreateTableLayoutForLabeledInput(address1, Name);
            ACPResizeUtils.CreateTableLayoutForLabeledInput(emailAddress, Name);

            #region Inner & Outer Table Layouts
            {
                ACPResizeUtils.CreateTableLayoutForNordabexTriBtn(phoneAddEditDelete, null);
                // Padding is cleared after the helper call, so the button group ends up with no
                // padding whatever the helper set.
                phoneAddEditDelete.Padding = Padding.Empty;
                Control lastCommPrefControl;

                // Without a mail client button the email group itself goes in the right column,
                // and otherwise an inner table holding the group and the button takes its place.
                if (launchMailClient is null)
                    lastCommPrefControl = emailAddress;
                else
                {
                    launchMailClient.Dock = DockStyle.None;
                    launchMailClient.Anchor = AnchorStyles.Left;
                    lastCommPrefControl = ACPResizeUtils.AddLabeledInputAndControl(emailAddress, launchMailClient, 15);
                }

                // When there is no mail client button this is emailAddress, which was already
                // suspended above, and because suspension nests, its two resume calls at the end
                // balance out.
                lastCommPrefControl.SuspendLayout();

                // The padding keeps the top and bottom values of ControlPadding with zero left and
                // right, and it is applied to both the preferences button and the email row.
                Padding phoneControlsPadding = new Padding(0, ACPSizeManager.ControlPadding.Top, 0, ACPSizeManager.ControlPadding.Bottom);
                setupCommunicationPreferences.Padding = phoneControlsPadding;
                lastCommPrefControl.Padding = phoneControlsPadding;

                var lhsTopInnerTableLayout = ACPResizeUtils.AddLabeledInputAndControl(addressType, isPrimaryMailingAddress, 50);
                lhsTopInnerTableLayout.SuspendLayout();

                // The inner control suspends and resumes the nine controls it receives, and those
                // calls nest inside the suspension held here.
                var innerTableLayout = new AddressInnerControl(city, state, zipCode, country, county, geoCode, stateLookup, countryLookup, geoCodeImage);
                innerTableLayout.SuspendLayout();

                #region Info Table
                var infoTableLayout = ACPResizeUtils.CreateTable("AddressTabAddressInfoPanel");
                infoTableLayout.SuspendLayout();
                infoTableLayout.Clear();
                infoTableLayout.AddColumnStyles(1);

                // There are seven row weights for the seven controls below, summing to 100: 15
                // each for the top two rows, 14 for address1, 8 for each extra address line and 32
                // for the city-to-geo-code block.
                infoTableLayout.AddRowStyles(new float[] { 15, 15, 14, 8, 8, 8, 32 });
                infoTableLayout.Controls.AddRange(new Control[] { lhsTopInnerTableLayout, careOf, address1, address2, address3, address4, innerTableLayout });
                #endregion

                #region CommPref & Email Table
                var commPrefAndEmailTableLayout = ACPResizeUtils.CreateTable("AddressTabEmailPhoneCommPrefPanel");
                commPrefAndEmailTableLayout.SuspendLayout();

                commPrefAndEmailTableLayout.Clear();
                commPrefAndEmailTableLayout.AddColumnStyles(1);
                commPrefAndEmailTableLayout.AddAutoSizedRowStyles(5, 3);

                // From top to bottom these are the preferences button, the email row, the phone
                // label, the phone list and the add/edit/delete buttons.
                commPrefAndEmailTableLayout.Controls.AddRange(new Control[] { setupCommunicationPreferences, lastCommPrefControl, phoneNosLabel, phoneNosListBox, phoneAddEditDelete });
                #endregion

                Controls.AddRange(new Control[] { infoTableLayout, commPrefAndEmailTableLayout });

                #region Dispose

                addressType.ResumeLayout(false);
                state.ResumeLayout(false);
                country.ResumeLayout(false);
                county.ResumeLayout(false);
                isPrimaryMailingAddress.ResumeLayout(false);
                careOf.ResumeLayout(false);
                address1.ResumeLayout(false);
                city.ResumeLayout(false);
                zipCode.ResumeLayout(false);
                geoCode.ResumeLayout(false);
                emailAddress.ResumeLayout(false);

                address2.ResumeLayout(false);
                address3.ResumeLayout(false);
                address4.ResumeLayout(false);

                stateLookup.ResumeLayout(false);
                countryLookup.ResumeLayout(false);
                geoCodeImage.ResumeLayout(false);

                launchMailClient?.ResumeLayout(false);
                setupCommunicationPreferences.ResumeLayout(false);
                phoneNosLabel.ResumeLayout(false);
                phoneNosListBox.ResumeLayout(false);
                phoneAddEditDelete.ResumeLayout(false);

                lastCommPrefControl.ResumeLayout(false);

                // Unlike the other calls, this one uses the parameterless ResumeLayout, which
                // performs any pending layout of the top row table right away.
                lhsTopInnerTableLayout.ResumeLayout();
                innerTableLayout.ResumeLayout(false);

                infoTableLayout.ResumeLayout(false);


                commPrefAndEmailTableLayout.ResumeLayout(false);
                #endregion
            }

            #endregion

            // This panel is resumed last, with false, so its layout pass waits until everything
            // beneath has been resumed.
            ResumeLayout(false);
        }
    }
}
