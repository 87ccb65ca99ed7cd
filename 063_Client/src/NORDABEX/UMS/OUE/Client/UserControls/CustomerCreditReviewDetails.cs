/*
 * A Windows Forms user control that shows a customer's saved credit review result and lets the
 * user start a new review or open the saved report. Each request to the credit review service is a
 * small XML document holding a request type and the customer ID, sent for the company in
 * CompanyID. Setting CustomerID queries the saved result at once. A table reply fills the date,
 * decision letter, decision message and a coloured image, and an empty or missing reply clears
 * them. Reviewing and viewing are gated by the level AccessManager returns for permission 237: at
 * least 3 to review, at least 1 to view.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.SDK.Common.ExternalInterfaces.CreditReview;
using Nordabex.Ums.Wcf.Infrastructure.Shared;
using NORDABEX.UMS.SDK.Common.Exceptions;

using NORDABEX.UMS.Client.Common.Utils.ControlPanel;

namespace NORDABEX.UMS.OUE.Client.UserControls
{
    public class CustomerCreditReviewDetails : NordabexUserControl
    {

        #region Member Variables

        /// <summary>
        /// Written into every request; only the CustomerID setter changes it, and each change
        /// triggers a service query.
        /// </summary>
        private int  intCustomerID;
        /// <summary>
        /// Read with .Value for every request, so CompanyID must hold a value before CustomerID is
        /// set or any button is used.
        /// </summary>
        private int? intCompanyID;

        #endregion

        #region Constructor

        public CustomerCreditReviewDetails()
        {
            InitializeComponent();

            //set default button state
            btnViewReport.Enabled   = false;
            // View Report stays disabled until DisplayCreditReviewDetails finds a saved result.
            btnReviewCredit.Enabled = AccessManager.GetPermission(237) >= 3;
        }

        #endregion

        #region Event Handles

        private void btnReviewCredit_Click(object sender, EventArgs e)
        {
            ReviewCredit();
        }

        private void btnViewReport_Click(object sender, EventArgs e)
        {
            ViewReport();
        }

        #endregion

        #region XML Request Methods

        /// <summary>
        /// For request type "QuerySavedResult" and customer 42, produces an OUE root element with
        /// RequestType "QuerySavedResult" and CustomerID "42" as children, in that order.
        /// </summary>
        private String BuildCustomerRequest(String strRequestType)
        {
            XmlDocument xmldoc = new XmlDocument();
            xmldoc.LoadXml("<OUE></OUE>");

            //request type
            XmlNode xmlNode = xmldoc.CreateElement("RequestType");
            xmlNode.InnerText = strRequestType;
            xmldoc.DocumentElement.AppendChild(xmlNode);

            //customer id
            xmlNode = xmldoc.CreateElement("CustomerID");
            xmlNode.InnerText = intCustomerID.ToString();
            xmldoc.DocumentElement.AppendChild(xmlNode);

            StringBuilder sb = new StringBuilder();
            System.IO.StringWriter sw = new System.IO.StringWriter(sb);

            xmldoc.Save(sw);
            sw.Close();
            sw.Dispose();

            return (sb.ToString());
        }

        /// <summary>
        /// Entry point for invoking services with only one request argument
        /// </summary>
        /// <param name="strRequestType">The operation the service will perform on the CORE</param>
        /// <returns>depaned on the request type. character data indicates error, object indicates success</returns>
        private object ProcessRequest(string strRequestType)
        {
            try
            {
                // The service returns an untyped object; callers cast it with "as", so a reply of
                // an unexpected type becomes null for them.
                return WcfFactoryController.Invoke<ICreditReviewService, object>
                    (p => p.ProcessRequest(intCompanyID.Value, BuildCustomerRequest(strRequestType)));
            }
            catch (SDKException sdkExc)
            {
                // The control may not be hosted on a form, in which case the message box has no
                // owner and uses a fixed caption.
                Form ownerForm = FindForm();

                MessageBox.Show(ownerForm,
                    sdkExc.Message,
                    ownerForm == null ? "OUE Error" : ownerForm.Text,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
            }

            // Reached only after an SDKException has been shown to the user.
            return (null);
        }

        #endregion

        #region Properties

        public int CustomerID
        {
            get { return (intCustomerID); }
            set
            {
                intCustomerID = value;
                // Every assignment, even of the same ID, makes a fresh round trip to the service.
                DisplayCreditReviewDetails();
            }
        }

        public Nullable<int> CompanyID
        {
            get { return (intCompanyID); }
            set { intCompanyID = value; }
        }

        #endregion

        #region Reviewing Methods

        private void ReviewCredit()
        {
            ltgDecisionMessage.TextBoxTabStop = false;
            ltgDecision.TextBoxTabStop        = false;

            // The review reply is treated as text and checked with OUEInterface.HasErrors; only
            // when it reports no errors is the saved result queried again, so the new decision
            // appears.
            if (!OUEInterface.HasErrors(FindForm(), ProcessRequest("ReviewSavedCustomer") as string))
            {
                DisplayCreditReviewDetails();
            }
        }

        /// <summary>
        /// Method that retrieives customer credit review details.
        /// </summary>
        private void DisplayCreditReviewDetails()
        {
            //does customer passed have saved results?
            DataTable dtQSR = ProcessRequest("QuerySavedResult") as DataTable;

            // Null covers both a failed request and a reply that is not a DataTable; both are
            // shown the same as a customer with no saved review.
            if ((dtQSR == null) || (dtQSR.Rows.Count == 0))
            {
                //no saved results - clear data
                btnViewReport.Enabled                    = false;
                lblDateReviewDetail.Text                 = string.Empty;
                ltgDecision.TextBoxText                  = string.Empty;
                ltgDecisionMessage.TextBoxText           = string.Empty;
                cpbDecisionImage.Visible                 = false;
            }
            else
            {
                //customer has results for review;
                lblDateReviewDetail.Text                 = ((DateTime)dtQSR.Rows[0]["RequestDate"]).ToLongDateString();
                // Only the first row is read; the RequestDate, LightType and DecisionMessage
                // columns are cast directly, so their types must match.
                ltgDecision.TextBoxText                  = (string)dtQSR.Rows[0]["LightType"]; //color
                ltgDecisionMessage.TextBoxText           = (string)dtQSR.Rows[0]["DecisionMessage"];
                // Viewing is allowed from level 1, lower than the level 3 needed to run a review.
                btnViewReport.Enabled                    = AccessManager.GetPermission(237) >= 1;
                // "G" shows the green image and "R" the red one; any other letter, including an
                // empty string, falls to yellow.
                switch (ltgDecision.TextBoxText)
	            {
                    case "G": cpbDecisionImage.Image = Properties.Resources.ButtonGreen; break;
                    case "R": cpbDecisionImage.Image = Properties.Resources.ButtonRed; break;
                    default: cpbDecisionImage.Image = Properties.Resources.ButtonYellow; break;
	            }
                cpbDecisionImage.Cursor                  = Cursors.Hand;
                cpbDecisionImage.Visible                 = true;
            }
        }

        #endregion

        #region Miscellaneous Methods

        /// <summary>
        /// Method that queries the OUE service for the most recent, saved report and displays it.
        /// </summary>
        private void ViewReport()
        {
            //get review results
            string strFilepath = ProcessRequest("QuerySavedReport") as string;

            //does customer passed have saved reports?
            if (!OUEInterface.HasErrors(FindForm(), strFilepath))
            {
                // The same reply string that passed the error check is used as the report's file
                // path.
                OUEInterface.DisplayReport(FindForm(), strFilepath);
            }
        }

        private void lblReviewCredit_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            ReviewCredit();
        }

        private void lblViewReport_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            ViewReport();
        }

        private void cpbDecisionImage_Click(object sender, EventArgs e)
        {
            // The image can be clicked whatever the button state, so the view permission is
            // checked again here.
            if (AccessManager.GetPermission(237) >= 1)
            {
                ViewReport();
            }
        }

        #endregion

        #region Implemented Methods

        public override void EnableControl(bool isEnabled, bool includeGrid)
        {
            base.EnableControl(isEnabled, includeGrid);
            // Re-applies the review permission after the base class sets enablement, so enabling
            // the control never unlocks Review Credit below level 3.
            btnReviewCredit.Enabled = (isEnabled && AccessManager.GetPermission(237) >= 3);
        }

        #endregion

        #region Dispose

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.grpCreditReviewDetails = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.cpbDecisionImage = new NORDABEX.UMS.FWK.UI.PictureBox.NordabexPictureBox(this.components);
            this.ltgDecisionMessage = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.ltgDecision = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.lblDateReviewDetail = new NORDABEX.UMS.FWK.UI.Label.NordabexLabel(this.components);
            this.lblDateReview = new NORDABEX.UMS.FWK.UI.Label.NordabexLabel(this.components);
            this.btnReviewCredit = new NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase();
            this.btnViewReport = new NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase();
            _mainPanel = ACPResizeUtils.CreateTable("CustomerCreditReviewDetailsMainPanel");
            _buttonsPanel = ACPResizeUtils.CreateTable("CustomerCreditReviewDetailsButtonsPanel");
            this.grpCreditReviewDetails.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cpbDecisionImage)).BeginInit();
            this._mainPanel.SuspendLayout();
            this._buttonsPanel.SuspendLayout();
            this.SuspendLayout();
            this.grpCreditReviewDetails.Controls.Add(_mainPanel);
            // 
            // grpCreditReviewDetails
            // 
            this.grpCreditReviewDetails.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grpCreditReviewDetails.FlatStyle = FlatStyle.System;
            this.grpCreditReviewDetails.Location = new System.Drawing.Point(0, 0);
            this.grpCreditReviewDetails.Name = "grpCreditReviewDetails";
            this.grpCreditReviewDetails.Size = new System.Drawing.Size(427, 169);
            this.grpCreditReviewDetails.TabIndex = 0;
            this.grpCreditReviewDetails.TabStop = false;
            this.grpCreditReviewDetails.Text = "Review details";
            //cpbDecisionImage
            this.cpbDecisionImage.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.cpbDecisionImage.Image = global::NORDABEX.UMS.OUE.Client.Properties.Resources.ButtonGreen;
            this.cpbDecisionImage.Location = new System.Drawing.Point(317, 54);
            this.cpbDecisionImage.Name = "cpbDecisionImage";
            this.cpbDecisionImage.AutoSize = false;
            this.cpbDecisionImage.Size = new System.Drawing.Size(24, 24);
            this.cpbDecisionImage.MinimumSize = cpbDecisionImage.Size;
            this.cpbDecisionImage.MaximumSize = cpbDecisionImage.Size;
            this.cpbDecisionImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.cpbDecisionImage.TabIndex = 6;
            this.cpbDecisionImage.TabStop = false;
            this.cpbDecisionImage.Visible = false;
            this.cpbDecisionImage.Click += new System.EventHandler(this.cpbDecisionImage_Click);
            cpbDecisionImage.Dock = DockStyle.None;
            cpbDecisionImage.Anchor = AnchorStyles.Left;
            
            lblDateReviewDetail.AutoSize = true;
            lblDateReviewDetail.FlatStyle = FlatStyle.System;
            lblDateReviewDetail.IsValueFromResource = false;
            lblDateReviewDetail.Location = new System.Drawing.Point(85, 20);
            lblDateReviewDetail.Name = "lblDateReviewDetail";
            lblDateReviewDetail.Size = new System.Drawing.Size(0, 13);
            // 
            // lblDateReviewDetail
            // 
            lblDateReviewDetail.TabIndex = 1;
            // 
            // lblDateReview
            // 
            lblDateReview.AutoSize = true;
            lblDateReview.FlatStyle = FlatStyle.System;
            lblDateReview.IsValueFromResource = false;
            lblDateReview.Location = new System.Drawing.Point(10, 20);
            lblDateReview.Name = "lblDateReview";
            lblDateReview.Size = new System.Drawing.Size(79, 13);
            lblDateReview.TabIndex = 0;
            lblDateReview.Text = "Date of review:";
            //
            // ltgDecisionMessage
            // 
            this.ltgDecisionMessage.Expression = "";
            this.ltgDecisionMessage.IsMandatory = false;
            this.ltgDecisionMessage.IsRequired = false;
            this.ltgDecisionMessage.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp.LabelAlignment.Top;
            this.ltgDecisionMessage.LabelTabIndex = 0;
            this.ltgDecisionMessage.LabelText = "Decision message:";
            this.ltgDecisionMessage.Length = 0;
            this.ltgDecisionMessage.Location = new System.Drawing.Point(10, 85);
            this.ltgDecisionMessage.Name = "ltgDecisionMessage";
            this.ltgDecisionMessage.Size = new System.Drawing.Size(300, 73);
            this.ltgDecisionMessage.TabIndex = 3;
            this.ltgDecisionMessage.TabStop = false;
            this.ltgDecisionMessage.TextBoxBackColor = System.Drawing.SystemColors.Control;
            this.ltgDecisionMessage.TextBoxCausesValidation = true;
            this.ltgDecisionMessage.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.ltgDecisionMessage.TextBoxEnabled = true;
            this.ltgDecisionMessage.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.ltgDecisionMessage.TextBoxMaxLength = 32767;
            this.ltgDecisionMessage.TextBoxMultiline = true;
            this.ltgDecisionMessage.TextBoxPasswordChar = '\0';
            this.ltgDecisionMessage.TextBoxReadOnly = true;
            this.ltgDecisionMessage.TextBoxScrollBar = System.Windows.Forms.ScrollBars.Vertical;
            this.ltgDecisionMessage.TextBoxTabIndex = 2;
            this.ltgDecisionMessage.TextBoxTabStop = false;
            this.ltgDecisionMessage.TextBoxText = "";
            this.ltgDecisionMessage.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.ltgDecisionMessage.Type = NORDABEX.UMS.FWK.UI.StringValidationExpression.Any;
            this.ltgDecisionMessage.ViewEnabled = false;
            ACPResizeUtils.CreateTableLayoutForLabeledInput(
                ltgDecisionMessage, "ltgDecisionMessage");
            // 
            // ltgDecision
            // 
            this.ltgDecision.Expression = "";
            this.ltgDecision.IsMandatory = false;
            this.ltgDecision.IsRequired = false;
            this.ltgDecision.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp.LabelAlignment.Top;
            this.ltgDecision.LabelTabIndex = 0;
            this.ltgDecision.LabelText = "Decision:";
            this.ltgDecision.Length = 0;
            this.ltgDecision.Location = new System.Drawing.Point(10, 41);
            this.ltgDecision.Name = "ltgDecision";
            this.ltgDecision.Size = new System.Drawing.Size(300, 36);
            this.ltgDecision.TabIndex = 2;
            this.ltgDecision.TabStop = false;
            this.ltgDecision.TextBoxBackColor = System.Drawing.SystemColors.Control;
            this.ltgDecision.TextBoxCausesValidation = true;
            this.ltgDecision.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.ltgDecision.TextBoxEnabled = true;
            this.ltgDecision.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.ltgDecision.TextBoxMaxLength = 32767;
            this.ltgDecision.TextBoxMultiline = false;
            this.ltgDecision.TextBoxPasswordChar = '\0';
            this.ltgDecision.TextBoxReadOnly = true;
            this.ltgDecision.TextBoxScrollBar = System.Windows.Forms.ScrollBars.None;
            this.ltgDecision.TextBoxTabIndex = 2;
            this.ltgDecision.TextBoxTabStop = false;
            this.ltgDecision.TextBoxText = "";
            this.ltgDecision.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.ltgDecision.Type = NORDABEX.UMS.FWK.UI.StringValidationExpression.Any;
            this.ltgDecision.ViewEnabled = false;
            ACPResizeUtils.CreateTableLayoutForLabeledInput(
            ltgDecision, "ltgDecision");
            //
            // btnReviewCredit
            //
            this.btnReviewCredit.Location = new System.Drawing.Point(317, 107);
            this.btnReviewCredit.Name = "btnReviewCredit";
            this.btnReviewCredit.Size = new System.Drawing.Size(100, 23);
            this.btnReviewCredit.TabIndex = 7;
            this.btnReviewCredit.Tag = "btnReviewCredit";
            this.btnReviewCredit.Text = "&Review Credit";
            this.btnReviewCredit.UseVisualStyleBackColor = true;
            this.btnReviewCredit.Click += new System.EventHandler(this.btnReviewCredit_Click);
            this.btnReviewCredit.AutoSize = true;
            this.btnReviewCredit.Dock = DockStyle.Fill;
            this.btnReviewCredit.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            //
            // btnViewReport
            //
            this.btnViewReport.Location = new System.Drawing.Point(317, 136);
            this.btnViewReport.Name = "btnViewReport";
            this.btnViewReport.Size = new System.Drawing.Size(100, 23);
            this.btnViewReport.TabIndex = 8;
            this.btnViewReport.Tag = "btnViewReport";
            this.btnViewReport.Text = "&View Report";
            this.btnViewReport.UseVisualStyleBackColor = true;
            this.btnViewReport.Click += new System.EventHandler(this.btnViewReport_Click);
            this.btnViewReport.AutoSize = true;
            this.btnViewReport.Dock = DockStyle.Fill;
            this.btnViewReport.AutoSizeMode = AutoSizeMode.GrowAndShrink;

            _buttonsPanel.AddRowStyles(2);
            _buttonsPanel.AddColumnStyles(1);
            _buttonsPanel.Controls.AddRange(
                new Control[] {btnReviewCredit, btnViewReport});
            _buttonsPanel.TabIndex = this.btnReviewCredit.TabIndex;
            _buttonsPanel.Dock = DockStyle.None;
            _buttonsPanel.Anchor = AnchorStyles.Right | AnchorStyles.Bottom;

            //
            //Combine decision controls into one TableLayoutPanel
            //
            _decisionPanel = ACPResizeUtils.AddLabeledInputAndControl(ltgDecision, cpbDecisionImage, 25f);

            this._mainPanel.AddRowStyles(new [] {15f, 25f, 60f});
            this._mainPanel.AddColumnStyles(new [] {20f, 30f, 25f, 25f});
            _mainPanel.Controls.Add(lblDateReview, 0, 0);
            _mainPanel.Controls.Add(lblDateReviewDetail, 1, 0);
            (_mainPanel).Controls.Add(_decisionPanel, 0, 1);
            (_mainPanel).Controls.Add(ltgDecisionMessage, 0, 2);
            (_mainPanel).Controls.Add(_buttonsPanel, 3, 2);

            this._mainPanel.SetColumnSpan(_decisionPanel, 4);
            this._mainPanel.SetColumnSpan(ltgDecisionMessage, 3);
            // 
            // CustomerCreditReviewDetails
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.grpCreditReviewDetails);
            this.Name = "CustomerCreditReviewDetails";
            this.Size = new System.Drawing.Size(427, 168);
            this.grpCreditReviewDetails.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cpbDecisionImage)).EndInit();
            this._buttonsPanel.ResumeLayout(false);
            this._mainPanel.ResumeLayout(false);
            
            this.ResumeLayout(false);
        }

        //Member variables
        private IContainer components;
        private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpCreditReviewDetails;
        private NORDABEX.UMS.FWK.UI.Label.NordabexLabel lblDateReview;
        private NORDABEX.UMS.FWK.UI.Label.NordabexLabel lblDateReviewDetail;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp ltgDecision;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp ltgDecisionMessage;
        private NORDABEX.UMS.FWK.UI.PictureBox.NordabexPictureBox cpbDecisionImage;
        private NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase btnViewReport;
        private NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase btnReviewCredit;
        private NORDABEX.UMS.FWK.UI.Panel.NordabexTableLayoutPanel _mainPanel;
        private NORDABEX.UMS.FWK.UI.Panel.NordabexTableLayoutPanel _buttonsPanel;
        /// <summary>
        /// Holds ltgDecision beside cpbDecisionImage and spans all four columns of the second row
        /// of _mainPanel.
        /// </summary>
        private NORDABEX.UMS.FWK.UI.Panel.NordabexTableLayoutPanel _decisionPanel;
        
        #endregion

    }
}
