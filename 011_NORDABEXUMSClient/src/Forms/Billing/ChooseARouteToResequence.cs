/*
 * Dialog that loads the company's routes into a mandatory drop-down list before the form shows.
 * Save opens ResequenceRoute modally for the chosen route. PreLoadData fills the combo through the
 * remote billing service, with a blank row placed first. Save hands the selected value to the
 * child form and reports success once that dialog closes. Load errors are shown to the user, while
 * save errors are rethrown to the caller.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using NORDABEX.UMS.FWK.UI.NordabexBtnGrp;
using System.Data;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using System.Data.SqlClient;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI.GroupBox;

using NORDABEX.UMS.Interfaces;

namespace NORDABEX.UMS.Client.Forms.Billing
{
	/// <summary>
	/// Lets the user choose a route to resequence.
	/// </summary>
	public class ChooseARouteToResequence : NordabexBaseEditForm
	{
        /// <summary>
        /// Holds the fetched route list plus the blank first row; it is replaced on each load and
        /// bound to the combo.
        /// </summary>
        DataTable dtbRoute = new DataTable();
        private NordabexGroupBox grpRouteDetails;
        NordabexLblComboGrp lcgRoute;
        private System.ComponentModel.Container components = null;

		#region " Windows Form Designer generated code "

		public ChooseARouteToResequence()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
        }

        /// <summary>
        ///  Release any resources used
        /// </summary>
        /// <param name="disposing">True if disposing resources</param>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
                { if (components != null) { components.Dispose(); } }

            base.Dispose( disposing );
        }

        /// <summary>
        /// Purpose: Required method for Designer support -do not modify the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.grpRouteDetails = new NordabexGroupBox(components);
            this.lcgRoute = new NordabexLblComboGrp();
            this.grpRouteDetails.SuspendLayout();
            this.SuspendLayout();
            // 
            // ocgOKCancel
            // 
            this.ocgOKCancel.Location = new System.Drawing.Point(153, 92);
            this.ocgOKCancel.Name = "ocgOKCancel";
            this.ocgOKCancel.TabIndex = 30;
            // 
            // grpRouteDetails
            // 
            this.grpRouteDetails.Controls.Add(this.lcgRoute);
            this.grpRouteDetails.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpRouteDetails.Location = new System.Drawing.Point(10, 10);
            this.grpRouteDetails.Name = "grpRouteDetails";
            this.grpRouteDetails.Size = new System.Drawing.Size(298, 67);
            this.grpRouteDetails.TabIndex = 10;
            this.grpRouteDetails.TabStop = false;
            this.grpRouteDetails.Tag = "grpRouteDetails";
            this.grpRouteDetails.Text = "Route details";
            // 
            // lcgRoute
            // 
            this.lcgRoute.AddBlankRow = false;
            this.lcgRoute.ComboBoxCausesValidation = true;
            this.lcgRoute.ComboBoxDataSource = null;
            this.lcgRoute.ComboBoxDisplayMember = "";
            this.lcgRoute.ComboBoxEnabled = true;
            this.lcgRoute.ComboBoxItemHeight = 13;
            this.lcgRoute.ComboBoxMaxDropDownItems = 8;
            this.lcgRoute.ComboBoxMaxLength = 0;
            this.lcgRoute.ComboBoxSelectedIndex = -1;
            this.lcgRoute.ComboBoxSelectedItem = null;
            this.lcgRoute.ComboBoxSelectedText = "";
            this.lcgRoute.ComboBoxSelectedValue = null;
            this.lcgRoute.ComboBoxSorted = false;
            this.lcgRoute.ComboBoxTabIndex = 1;
            this.lcgRoute.ComboBoxText = "";
            this.lcgRoute.ComboBoxValueMember = "";
            this.lcgRoute.ComboBoxWidth = 278;
            this.lcgRoute.DropDownStyle = ComboBoxStyle.DropDownList;
            this.lcgRoute.IsMandatory = true;
            this.lcgRoute.IsRequired = false;
            this.lcgRoute.LabelTabIndex = 0;
            this.lcgRoute.LabelText = "Route:";
            this.lcgRoute.LabelWidth = 36;
            this.lcgRoute.Location = new System.Drawing.Point(10, 20);
            this.lcgRoute.Name = "lcgRoute";
            this.lcgRoute.Size = new System.Drawing.Size(278, 37);
            this.lcgRoute.TabIndex = 20;
            this.lcgRoute.Tag = "lcgRoute";
            // 
            // ChooseARouteToResequence
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(318, 122);
            this.Controls.Add(this.grpRouteDetails);
            this.Name = "ChooseARouteToResequence";
            this.Tag = "ChooseARouteToResequence";
            this.Text = "Choose A Route To Resequence";
            this.Controls.SetChildIndex(this.grpRouteDetails, 0);
            this.Controls.SetChildIndex(this.ocgOKCancel, 0);
            this.grpRouteDetails.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion "Windows Form Designer generated code"

        #region " Cancel "
        /// <summary>
        /// Close form when cancel button is clicked.
        /// </summary>
        private void nordabexOKCancelBtnGrp1_CancelClicked()
        {
            this.Close();
        }
        #endregion

        #region " Populate Combo Route "
        private void populateComboRoute()
        {
            try
            {
                dtbRoute = RemoteObjects.Invoke((IBilling objBilling) => 
                                               objBilling.ListRoute(NORDABEXInit.CompanyID));
        
                // A placeholder row with RouteID "-1" and an empty Route is inserted at index 0,
                // so it is listed before every fetched route.
                DataRow dr = dtbRoute.NewRow();
                dr["RouteID"] = "-1";
                dr["Route"] = "";
                dtbRoute.Rows.InsertAt(dr, 0);
                lcgRoute.Bind(dtbRoute, "RouteNo", "RouteID", "RouteDesc");
            }
            catch(FacadeException exp)
            {
                // Both catch blocks show the message and swallow the error, so a failed load
                // leaves the combo unbound while PreLoadData still goes on.
                MessageBox.Show(this, exp.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
			catch  (Exception exp) 
			{ 
				MessageBox.Show (this, exp.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion

        #region "  PreLoadData  "
        public override bool PreLoadData()
        {
            // The combo is filled before the base preload runs, and this override returns whatever
            // the base returns.
            this.populateComboRoute();
            return base.PreLoadData();
        }
        #endregion

        #region "  Save Override  "
        protected override bool Save()
        {
            try
            {
                using (ResequenceRoute objResequenceRoute = new ResequenceRoute())
                {
                    objResequenceRoute.FormParent = this;
                    objResequenceRoute.FormID = 7;
                    objResequenceRoute.StartPosition = FormStartPosition.CenterParent;
                    objResequenceRoute.FormMode = 1;
                    // The combo's selected value is handed to the child form as text.
                    objResequenceRoute.Route = this.lcgRoute.NordabexCombo.SelectedValue.ToString();
                    objResequenceRoute.ShowDialog(this);                    
                    // Returns true once the modal dialog closes, whichever button closed it.
                    return true;        
                }


            }
            catch (Exception exp)
            {
                // Any failure is rethrown as a plain Exception carrying only the original message,
                // so callers lose its type and stack trace.
                throw new Exception(exp.Message);
            }
        }
        #endregion

    }
}
