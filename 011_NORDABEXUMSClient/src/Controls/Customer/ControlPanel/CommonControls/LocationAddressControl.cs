/*
 * Arranges the supplied address inputs in a table of five rows and five columns. The street
 * number, name and suffix fill the first row. The building, unit and community fill the second
 * row. The second and third address lines each span a full row. The city, state, zip, country,
 * county, geocode and the lookup buttons are passed to an AddressInnerControl in the last row.
 * Layout is suspended on this panel and on every child while it is built, then resumed without
 * forcing an immediate pass.
 */
namespace NORDABEX.UMS.Client.Controls.Customer.ControlPanel.CommonControls
{
  using System.Windows.Forms;
  using Client.Common.Utils.ControlPanel;
  using Client.Common;
  using FWK.UI;
  using FWK.UI.Button;
  using FWK.UI.NordabexBtnGrp;
  using FWK.UI.Panel;
  using FWK.UI.TextBox;

  /// <summary>
  /// Represents a custom control for displaying and managing location address details.
  /// </summary>
  internal class LocationAddressControl : NORDABEX.UMS.FWK.UI.Panel.NordabexTableLayoutPanel
  {
    internal LocationAddressControl(NordabexLblStrTxtGrp streetNo,
                                    NordabexLblComboGrp streetName,
                                    NordabexLblStrTxtGrp streetSuffix,
                                    NordabexLblStrTxtGrp buildingNo,
                                    NordabexLblStrTxtGrp unitNo,
                                    NordabexLblComboGrp community,
                                    NordabexLblStrTxtGrp address2,
                                    StringTextBox address3,
                                    NordabexLblStrTxtGrp city,
                                    NordabexLblComboGrp state,
                                    NordabexLblStrTxtGrp zipCode,
                                    NordabexLblComboGrp country,
                                    NordabexLblComboGrp county,
                                    NordabexLblStrTxtGrp geoCode,
                                    AddNewButton stateLookup,
                                    AddNewButton countryLookup,
                                    ImageButton geoCodeImage)
    {
      SetOptimizationStyles();
      SuspendLayout();

      // The five row values add up to 100. The last row, which holds the inner panel, gets the
      // largest share, 35.
      AddRowStyles(new float[] { 18, 18, 18, 11, 35 });
      // Five columns match the column span of 5 used by the full-width rows below.
      AddColumnStyles(5);

      Name = "LocationAddressControl";
      AutoSize = true;
      Dock = DockStyle.Fill;
      Margin = Padding.Empty;
      Padding = ACPSizeManager.ControlPadding;
      // Takes the street number's tab index, so the whole block sits where its first field does in
      // tab order.
      TabIndex = streetNo.TabIndex;

      // Suspending each child avoids repeated layout passes while it is restructured and placed.
      // Each child is resumed at the end of the constructor.
      streetNo.SuspendLayout();
      streetName.SuspendLayout();
      streetSuffix.SuspendLayout();
      buildingNo.SuspendLayout();
      unitNo.SuspendLayout();
      community.SuspendLayout();
      address2.SuspendLayout();
      address3.SuspendLayout();
      city.SuspendLayout();
      state.SuspendLayout();
      zipCode.SuspendLayout();
      country.SuspendLayout();
      county.SuspendLayout();
      geoCode.SuspendLayout();
      stateLookup.SuspendLayout();
      countryLookup.SuspendLayout();
      geoCodeImage.SuspendLayout();

      ACPResizeUtils.CreateTableLayoutForLabeledInput(streetNo, "LocationAddressControl");
      ACPResizeUtils.CreateTableLayoutForLabeledInput(streetName, "LocationAddressControl");
      ACPResizeUtils.CreateTableLayoutForLabeledInput(streetSuffix, "LocationAddressControl");
      ACPResizeUtils.CreateTableLayoutForLabeledInput(buildingNo, "LocationAddressControl");
      ACPResizeUtils.CreateTableLayoutForLabeledInput(unitNo, "LocationAddressControl");
      ACPResizeUtils.CreateTableLayoutForLabeledInput(community, "LocationAddressControl");
      ACPResizeUtils.CreateTableLayoutForLabeledInput(address2, "LocationAddressControl");

      // address3 is a plain text box, not a labeled group, so it is sized directly instead of
      // through the helper.
      address3.AutoSize = true;
      address3.Dock = DockStyle.Fill;

      // These fields and buttons are placed by AddressInnerControl and are not added to this table
      // directly.
      var panel = new AddressInnerControl(
          city,
          state,
          zipCode,
          country,
          county,
          geoCode, stateLookup, countryLookup, geoCodeImage);

      panel.SuspendLayout();

      // Positions are (column, row). Row 0 holds streetNo in column 0, streetName in columns 1 to
      // 3 (span 3) and streetSuffix in column 4. Row 1 holds buildingNo in 0, unitNo in 1 and
      // community in columns 2 to 4.
      this.Controls.Add(streetNo, 0, 0);
      this.Controls.Add(streetName, 1, 0);
      this.Controls.Add(streetSuffix, 4, 0);
      this.Controls.Add(buildingNo, 0, 1);
      this.Controls.Add(unitNo, 1, 1);
      this.Controls.Add(community, 2, 1);
      this.Controls.Add(address2, 0, 2);
      this.Controls.Add(address3, 0, 3);
      this.Controls.Add(panel, 0, 4);

      // Spans must fit the five columns. streetName starts at column 1 and spans 3, which leaves
      // column 4 free for the suffix.
      this.SetColumnSpan(streetName, 3);
      this.SetColumnSpan(community, 3);
      this.SetColumnSpan(address2, 5);
      this.SetColumnSpan(address3, 5);
      this.SetColumnSpan(panel, 5);

      // Passing false resumes layout without forcing a layout pass now. The pending layout runs on
      // the next pass.
      panel.ResumeLayout(false);
      streetNo.ResumeLayout(false);
      streetName.ResumeLayout(false);
      streetSuffix.ResumeLayout(false);
      buildingNo.ResumeLayout(false);
      unitNo.ResumeLayout(false);
      community.ResumeLayout(false);
      address2.ResumeLayout(false);
      address3.ResumeLayout(false);
      city.ResumeLayout(false);
      state.ResumeLayout(false);
      zipCode.ResumeLayout(false);
      country.ResumeLayout(false);
      county.ResumeLayout(false);
      geoCode.ResumeLayout(false);
      stateLookup.ResumeLayout(false);
      countryLookup.ResumeLayout(false);
      geoCodeImage.ResumeLayout(false);
      ResumeLayout(false);
    }
  }
}
