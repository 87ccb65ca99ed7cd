/*
 * Lays out ten location-detail inputs in a two-column table. Nine labeled groups are formatted
 * with the shared helper, and the rental check box is sized directly. All ten are added without
 * cell positions, so they flow in order, left to right and row by row. Layout is suspended while
 * the panel is built and resumed without an immediate pass.
 */
namespace NORDABEX.UMS.Client.Controls.Customer.ControlPanel.CommonControls
{
  using System.Windows.Forms;
  using Client.Common.Utils.ControlPanel;
  using FWK.UI;
  using FWK.UI.CheckBox;
  using FWK.UI.NordabexBtnGrp;
  using FWK.UI.Panel;

  /// <summary>
  /// Represents a custom control for displaying and managing location details.
  /// </summary>
  internal class LocationDetailsTabControl : NORDABEX.UMS.FWK.UI.Panel.NordabexTableLayoutPanel
  {
    internal LocationDetailsTabControl(NordabexLblComboGrp revenueClass,
                              NordabexLblComboGrp locationDescription,
                              NordabexLblComboGrp cycle,
                              NordabexLblStrTxtGrp parcelNo,
                              NordabexLblComboGrp route,
                              NordabexLblComboGrp regionSubdivision,
                              NordabexLblComboGrp billPeriod,
                              NordabexLblStrTxtGrp altLocationId,
                              NordabexCheckBox isRental,
                              NordabexLblComboGrp crossStreet)
    {
      SetOptimizationStyles();
      SuspendLayout();

      // Five rows hold ten controls in two columns.
      AddRowStyles(5);
      // The two column values add up to 100. The wider right column holds the second control of
      // each pair.
      AddColumnStyles(new float[] { 45, 55 });

      Name = "LocationDetailsTabControl";
      AutoSize = true;
      Dock = DockStyle.Fill;
      Margin = Padding.Empty;
      Padding = ACPSizeManager.ControlPadding;
      // The panel takes the first input's tab index, so it sits where revenue class does in tab
      // order.
      TabIndex = revenueClass.TabIndex;

      revenueClass.SuspendLayout();
      locationDescription.SuspendLayout();
      cycle.SuspendLayout();
      parcelNo.SuspendLayout();
      route.SuspendLayout();
      regionSubdivision.SuspendLayout();
      billPeriod.SuspendLayout();
      altLocationId.SuspendLayout();
      isRental.SuspendLayout();
      crossStreet.SuspendLayout();

      ACPResizeUtils.CreateTableLayoutForLabeledInput(revenueClass, "LocationDetailsTabControl");
      ACPResizeUtils.CreateTableLayoutForLabeledInput(locationDescription, "LocationDetailsTabControl");
      ACPResizeUtils.CreateTableLayoutForLabeledInput(cycle, "LocationDetailsTabControl");
      ACPResizeUtils.CreateTableLayoutForLabeledInput(parcelNo, "LocationDetailsTabControl");
      ACPResizeUtils.CreateTableLayoutForLabeledInput(route, "LocationDetailsTabControl");
      ACPResizeUtils.CreateTableLayoutForLabeledInput(regionSubdivision, "LocationDetailsTabControl");
      ACPResizeUtils.CreateTableLayoutForLabeledInput(billPeriod, "LocationDetailsTabControl");
      ACPResizeUtils.CreateTableLayoutForLabeledInput(altLocationId, "LocationDetailsTabControl");
      ACPResizeUtils.CreateTableLayoutForLabeledInput(crossStreet, "LocationDetailsTabControl");

      // isRental is a check box, not a labeled group, so the helper is not applied to it.
      isRental.AutoSize = true;
      isRental.Dock = DockStyle.Fill;

      // The controls fill cells in order, two per row. Revenue class and location description go
      // in row 0, cycle and parcel number in row 1, and so on, ending with isRental and cross
      // street in row 4. Changing the order here moves fields between cells.
      Controls.AddRange(new Control[]
      {
        revenueClass, locationDescription,
        cycle, parcelNo,
        route, regionSubdivision,
        billPeriod, altLocationId,
        isRental, crossStreet
      });
      // Each child is resumed in the same set it was suspended in. Passing false defers the layout
      // pass.
      revenueClass.ResumeLayout(false);
      locationDescription.ResumeLayout(false);
      cycle.ResumeLayout(false);
      parcelNo.ResumeLayout(false);
      route.ResumeLayout(false);
      regionSubdivision.ResumeLayout(false);
      billPeriod.ResumeLayout(false);
      altLocationId.ResumeLayout(false);
      isRental.ResumeLayout(false);
      crossStreet.ResumeLayout(false);
      ResumeLayout(false);
    }
  }
}
