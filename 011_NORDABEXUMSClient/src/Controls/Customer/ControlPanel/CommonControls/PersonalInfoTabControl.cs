/*
 * Builds the personal-information panel. An inner two-column table holds the licence, state, SSN,
 * date-of-birth and business tax number inputs, and it sits in the top-left cell. An optional
 * reset-login button sits in the top-right cell. A credit review control can later be added to the
 * full-width bottom row, or removed from it. The reset button and date picker are kept in fields
 * so that the added control's tab index can follow them.
 */
namespace NORDABEX.UMS.Client.Controls.Customer.ControlPanel.CommonControls
{
  using System.Windows.Forms;
  using Client.Common.Utils.ControlPanel;
  using FWK.UI;
  using FWK.UI.Button;
  using FWK.UI.NordabexBtnGrp;
  using FWK.UI.Panel;

  /// <summary>
  /// Represents a custom control for displaying and managing personal information.
  /// </summary>
  internal class PersonalInfoTabControl : NORDABEX.UMS.FWK.UI.Panel.NordabexTableLayoutPanel
  {
    /// <summary>
    /// These fields are kept after construction. The first two set the credit review control's tab
    /// index, and _creditReview lets that control be removed and disposed later.
    /// </summary>
    private Control _dateOfBirth;
    private Control _resetLogin;
    private Control _creditReview;

    internal PersonalInfoTabControl(NordabexPwdTxtGrp personDLN,
                                    NordabexLblComboGrp state,
                                    NordabexPwdTxtGrp personSSN,
                                    NordabexLblDatePickerControl dateOfBirth,
                                    ILabeledInput businessTaxNo,
                                    NordabexButtonBase resetLogin)
    {
      SetOptimizationStyles();
      SuspendLayout();

      // Outer columns are 60 and 40, and rows are 30 and 70. The top row holds the inner panel and
      // the reset button, and the bottom row is left for the credit review control.
      AddColumnStyles(new float[] { 60, 40 });
      AddRowStyles(new float[] { 30, 70 });

      Name = "PersonalInfoTabControl";
      AutoSize = true;
      Dock = DockStyle.Fill;
      Margin = Padding.Empty;
      Padding = ACPSizeManager.ControlPadding;

      ((Control)personDLN).SuspendLayout();
      ((Control)state).SuspendLayout();
      ((Control)personSSN).SuspendLayout();
      ((Control)dateOfBirth).SuspendLayout();
      ((Control)businessTaxNo).SuspendLayout();
      // resetLogin may be null, so the conditional call is used. The other inputs are dereferenced
      // without a check.
      resetLogin?.SuspendLayout();
      dateOfBirth.NordabexDatePicker.ShowLabelWhenDisabled = false;

      ACPResizeUtils.CreateTableLayoutForLabeledInput(personDLN, "PersonalInfoTabControl");
      ACPResizeUtils.CreateTableLayoutForLabeledInput(personSSN, "PersonalInfoTabControl");
      ACPResizeUtils.CreateTableLayoutForLabeledInput(state, "PersonalInfoTabControl");
      ACPResizeUtils.CreateTableLayoutForLabeledInput(dateOfBirth, "PersonalInfoTabControl");
      ACPResizeUtils.CreateTableLayoutForLabeledInput(businessTaxNo, "PersonalInfoTabControl");

      var innerpanel = ACPResizeUtils.CreateTable("PersonalInfoTabInnerPanel");
      _resetLogin = resetLogin;
      _dateOfBirth = dateOfBirth;
      // The outer and inner panels both take the licence input's tab index.
      TabIndex = innerpanel.TabIndex = personDLN.TabIndex;

      // The is Control test is false for null, so it doubles as the null check for the optional
      // button.
      if (this._resetLogin is Control)
      {
        this._resetLogin.AutoSize = true;
        // Anchoring bottom-right keeps the button at its natural size in the lower-right corner of
        // its cell instead of stretching it.
        this._resetLogin.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
      }

      ((Control)innerpanel).SuspendLayout();

      innerpanel.Clear();
      innerpanel.AddColumnStyles(new float[] { 60, 40 });
      innerpanel.AddRowStyles(2);
      innerpanel.Controls.AddRange(new Control[] { personDLN, state, personSSN, dateOfBirth });
      // An explicit cell position takes priority over flowed controls. The tax number therefore
      // occupies row 0 across both columns (span 2), and the four inputs added above flow into the
      // cells after it.
      innerpanel.Controls.Add((Control)businessTaxNo, 0, 0);
      innerpanel.SetColumnSpan((Control)businessTaxNo, 2);

      if (this._resetLogin is Control)
      {
        // Column 1, row 0 places the button to the right of the inner panel.
        Controls.Add(this._resetLogin, 1, 0);
      }

      // The inner panel goes in column 0, row 0, next to the optional reset button.
      Controls.Add(innerpanel, 0, 0);

      ((Control)personDLN).ResumeLayout(false);
      ((Control)state).ResumeLayout(false);
      ((Control)personSSN).ResumeLayout(false);
      ((Control)dateOfBirth).ResumeLayout(false);
      ((Control)businessTaxNo).ResumeLayout(false);
      resetLogin?.ResumeLayout(false);
      ((Control)innerpanel).ResumeLayout(false);
      ResumeLayout(false);
    }

    /// <summary>
    /// A null control is ignored. Otherwise the control is docked into the bottom row across both
    /// columns.
    /// </summary>
    internal void AddCreditReviewControl(Control control)
    {
      if (control == null)
      {
        return;
      }
      SuspendLayout();

      _creditReview = control;
      _creditReview.SuspendLayout();
      _creditReview.AutoSize = true;
      _creditReview.Dock = DockStyle.Fill;
      // Tab order follows the reset button, or the date picker when there is no button. For
      // example, a reset button with TabIndex 7 gives this control 8.
      _creditReview.TabIndex = (_resetLogin?.TabIndex ?? _dateOfBirth.TabIndex) + 1;

      Controls.Add(_creditReview, 0, 1);
      SetColumnSpan(_creditReview, 2);
      _creditReview.ResumeLayout(false);
      // Unlike the constructor, this resume uses the default and performs layout at once, so an
      // already displayed panel rearranges immediately.
      ResumeLayout();
    }

    /// <summary>
    /// Does nothing if no credit review control is present. Otherwise it removes the control,
    /// disposes it and clears the field, so a repeated call returns early.
    /// </summary>
    internal void RemoveCreditReviewControl()
    {
      if (_creditReview == null)
      {
        return;
      }

      _creditReview.SuspendLayout();
      SuspendLayout();

      Controls.Remove(_creditReview);
      _creditReview.Dispose();
      _creditReview = null;

      ResumeLayout();
    }
  }
}
