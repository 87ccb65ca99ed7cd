/*
 * Edit form where the user picks a limit scope from the Limit options combo box, and the form
 * shows only the group box of search controls that fits that choice. All five group boxes share
 * one position and size and start hidden. The selection-changed handler is the only place that
 * switches their visibility. Save reports success to the base edit form.
 */
using System;
using System.Windows.Forms;

namespace NORDABEX
{
	public partial class TabBaseLimitOptions : NORDABEX.UMS.FWK.UI.NordabexForms.NordabexBaseEditForm
	{
        public TabBaseLimitOptions()
        {
            InitializeComponent();
            // Setting the form's CancelButton lets the Escape key trigger the OK/Cancel group's
            // cancel button.
            this.CancelButton = ocgOKCancel.NordabexCancelBtn;
        }

       
        private void btnSearchRoutes_Click(object sender, EventArgs e)
        {

        }

        private void btnSelectCycles_Click(object sender, EventArgs e)
        {

        }

        

        private void ocgOKCancel_CancelClicked()
        {
            this.Close();
        }

        private void nordabexButton6_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// The combo's index follows the item order set in the designer: 0 Company, 1 Location /
        /// Customer, 2 Routes, 3 Cycles, 4 Bill Group. Each branch shows one group and hides the
        /// other four, so exactly one is visible where they overlap at (10, 67). For example,
        /// choosing "Cycles" gives index 3, which shows only grpSearchCycles. At index -1 (no
        /// selection) no branch runs, and the groups keep their current visibility.
        /// </summary>
        private void lcgLimitOptions_CmbBoxSelectedIndexChanged()
        {
            if (lcgLimitOptions.ComboBoxSelectedIndex == 0)
            {
                grpCompany.Visible = true;
                grpSearchLocationCustomer.Visible = false;
                grpSearchRoutes.Visible = false;
                grpSearchCycles.Visible = false;
                grpSearchBillGroup.Visible = false;
            }
            if (lcgLimitOptions.ComboBoxSelectedIndex == 1)
            {
                grpSearchLocationCustomer.Visible = true;
                grpCompany.Visible = false;
                
                grpSearchRoutes.Visible = false;
                grpSearchCycles.Visible = false;
                grpSearchBillGroup.Visible = false;
            }
            if (lcgLimitOptions.ComboBoxSelectedIndex == 2)
            {
                grpSearchRoutes.Visible = true;
                grpCompany.Visible = false;
                grpSearchLocationCustomer.Visible = false;
                grpSearchCycles.Visible = false;
                grpSearchBillGroup.Visible = false;

            }
            if (lcgLimitOptions.ComboBoxSelectedIndex == 3)
            {
                grpSearchCycles.Visible = true;
                grpCompany.Visible = false;
                grpSearchLocationCustomer.Visible = false;
                grpSearchRoutes.Visible = false;
                grpSearchBillGroup.Visible = false;

            }
            if (lcgLimitOptions.ComboBoxSelectedIndex == 4)
            {
                grpSearchBillGroup.Visible = true;
                grpCompany.Visible = false;
                grpSearchLocationCustomer.Visible = false;
                grpSearchRoutes.Visible = false;
                grpSearchCycles.Visible = false;

            }
        }

        private void TabBaseLimitOptions_Load(object sender, EventArgs e)
        {
        }

        private void lcgLimitOptions_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Always returns true; this override neither validates nor stores anything.
        /// </summary>
        protected override bool Save()
        {
            bool saveStatus = true;
            return saveStatus;
        }

        private void ocgOKCancel_OKClicked()
        {
        }
	}
}
