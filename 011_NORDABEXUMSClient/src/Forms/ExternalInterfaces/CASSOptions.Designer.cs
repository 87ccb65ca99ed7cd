using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.FWK.UI.GroupBox;
using NORDABEX.UMS.FWK.UI.RadioButton;
using NORDABEX.UMS.FWK.UI.ComboBox;
namespace NORDABEX.UMS.Client.Forms.ExternalInterfaces
{
    using Common = NORDABEX.UMS.Client.Common;
    public class CASSOptions : NordabexBaseEditForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        #region Control Declaration
        #region Start - User Access UI
        private NordabexGroupBox grpDestinationReports;
        private NordabexRadioButton rbtPreviewReports;
        private NordabexRadioButton rbtSaveReportsAsPdf;
        private NordabexGroupBox grpSortMailItems;
        private NordabexRadioButton rbtDescendingOrder;
        private NordabexRadioButton rbtAscendingOrder;
        private NordabexGroupBox grpSelectMailingTemplate;
        private NordabexCombo lcgTemplates;
        #endregion End - User Access UI

        #endregion

        public CASSOptions()
        {
            InitializeComponent();
        }
        #region Properties
        private NORDABEX.UMS.Client.Utils.Enumerations.MRTKReportDestination stringMRTKReportDestination;
        public NORDABEX.UMS.Client.Utils.Enumerations.MRTKReportDestination strMRTKReportDestination
        {
            get { return stringMRTKReportDestination; }
            set { stringMRTKReportDestination = value; }
        }

        private string strTemplateName;
        public string TemplateName
        {
            get { return strTemplateName; }
            set { strTemplateName = value; }
        }

        private NORDABEX.UMS.Client.Utils.Enumerations.MRTKMailingListOrder stringMRTKMailingListOrder;
        public NORDABEX.UMS.Client.Utils.Enumerations.MRTKMailingListOrder strMRTKMailingListOrder
        {
            get { return stringMRTKMailingListOrder; }
            set { stringMRTKMailingListOrder = value; }
        }

        #endregion

        #region Events
        public override bool PreLoadData()
        {
            try
            {
                var objList = Utils.RemoteObjects.Invoke<Interfaces.IExternalInterfaceUtils, System.Data.DataTable>(objUtils => objUtils.ListMRTKTemplateNames());

                if (objList == null || objList.Rows.Count == 0)
                {
                    System.Windows.MessageBox.Show(Client.Utils.Globalization.GetMessage(Utils.Enumerations.ClientExceptionName.TemplateNotAvailable.ToString()),
                        Text, System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Error);
                    return false;
                }

                lcgTemplates.Bind(objList, "TemplateName", "TemplateName");

                ocgOKCancel.OKBtnTag = "btnContinue";
                NotifyStateChange();
                return base.PreLoadData();
            }
            catch (System.NotSupportedException notSupportedException)
            {
                System.Windows.MessageBox.Show(notSupportedException.Message, Text, System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Information);
                return false;
            }
            catch (System.Exception objEx)
            {
                System.Windows.MessageBox.Show(Common.CustomMessage.Get(objEx, Utils.Enumerations.ErrorType.ERROR), Text, System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Error);
                return false;
            }
        }



        protected override bool Save()
        {
            //Get MRTK Report Destination
            if (rbtPreviewReports.Checked)
            {
                stringMRTKReportDestination = Utils.Enumerations.MRTKReportDestination.PreviewNow;
            }
            else if (rbtSaveReportsAsPdf.Checked)
            {
                stringMRTKReportDestination = Utils.Enumerations.MRTKReportDestination.SaveAsPDF;
            }

            //Get Mail Sorting Order
            if (rbtAscendingOrder.Checked)
            {
                stringMRTKMailingListOrder = Utils.Enumerations.MRTKMailingListOrder.AscendingOrder;
            }
            else if (rbtDescendingOrder.Checked)
            {
                stringMRTKMailingListOrder = Utils.Enumerations.MRTKMailingListOrder.DescendingOrder;
            }


            //Get Template Selection
            this.strTemplateName = lcgTemplates.Text.ToString();

            return base.Save();
        }

        protected override void ResetFormStatus()
        {
            if (!IsOkClicked) return;
            base.ResetFormStatus();

        }
        #endregion

        #region Protected Methods
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.grpDestinationReports = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.rbtSaveReportsAsPdf = new NORDABEX.UMS.FWK.UI.RadioButton.NordabexRadioButton(this.components);
            this.rbtPreviewReports = new NORDABEX.UMS.FWK.UI.RadioButton.NordabexRadioButton(this.components);
            this.grpSortMailItems = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.rbtDescendingOrder = new NORDABEX.UMS.FWK.UI.RadioButton.NordabexRadioButton(this.components);
            this.rbtAscendingOrder = new NORDABEX.UMS.FWK.UI.RadioButton.NordabexRadioButton(this.components);
            this.grpSelectMailingTemplate = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.lcgTemplates = new NORDABEX.UMS.FWK.UI.ComboBox.NordabexCombo(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.eprValidate)).BeginInit();
            this.grpDestinationReports.SuspendLayout();
            this.grpSortMailItems.SuspendLayout();
            this.grpSelectMailingTemplate.SuspendLayout();
            this.SuspendLayout();
            // 
            // ocgOKCancel
            // 
            this.ocgOKCancel.Location = new System.Drawing.Point(129, 246);
            this.ocgOKCancel.TabIndex = 70;
            // 
            // grpDestinationReports
            // 
            this.grpDestinationReports.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpDestinationReports.Controls.Add(this.rbtSaveReportsAsPdf);
            this.grpDestinationReports.Controls.Add(this.rbtPreviewReports);
            this.grpDestinationReports.Location = new System.Drawing.Point(10, 20);
            this.grpDestinationReports.Name = "grpDestinationReports";
            this.grpDestinationReports.Size = new System.Drawing.Size(274, 76);
            this.grpDestinationReports.TabIndex = 10;
            this.grpDestinationReports.TabStop = false;
            this.grpDestinationReports.Text = "Select Destination for Reports";
            // 
            // rbtSaveReportsAsPdf
            // 
            this.rbtSaveReportsAsPdf.AutoSize = true;
            this.rbtSaveReportsAsPdf.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.rbtSaveReportsAsPdf.Location = new System.Drawing.Point(10, 48);
            this.rbtSaveReportsAsPdf.Name = "rbtSaveReportsAsPdf";
            this.rbtSaveReportsAsPdf.Size = new System.Drawing.Size(134, 18);
            this.rbtSaveReportsAsPdf.TabIndex = 20;
            this.rbtSaveReportsAsPdf.TabStop = true;
            this.rbtSaveReportsAsPdf.Text = "Save Reports as PDF";
            this.rbtSaveReportsAsPdf.UseVisualStyleBackColor = true;
            this.rbtSaveReportsAsPdf.ViewEnabled = false;
            // 
            // rbtPreviewReports
            // 
            this.rbtPreviewReports.AutoSize = true;
            this.rbtPreviewReports.Checked = true;
            this.rbtPreviewReports.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.rbtPreviewReports.Location = new System.Drawing.Point(10, 20);
            this.rbtPreviewReports.Name = "rbtPreviewReports";
            this.rbtPreviewReports.Size = new System.Drawing.Size(109, 18);
            this.rbtPreviewReports.TabIndex = 10;
            this.rbtPreviewReports.TabStop = true;
            this.rbtPreviewReports.Text = "Preview Reports";
            this.rbtPreviewReports.UseVisualStyleBackColor = true;
            this.rbtPreviewReports.ViewEnabled = false;
            // 
            // grpSortMailItems
            // 
            this.grpSortMailItems.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpSortMailItems.Controls.Add(this.rbtDescendingOrder);
            this.grpSortMailItems.Controls.Add(this.rbtAscendingOrder);
            this.grpSortMailItems.Location = new System.Drawing.Point(10, 102);
            this.grpSortMailItems.Name = "grpSortMailItems";
            this.grpSortMailItems.Size = new System.Drawing.Size(274, 76);
            this.grpSortMailItems.TabIndex = 30;
            this.grpSortMailItems.TabStop = false;
            this.grpSortMailItems.Text = "Sort Mail Items in ...";
            // 
            // rbtDescendingOrder
            // 
            this.rbtDescendingOrder.AutoSize = true;
            this.rbtDescendingOrder.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.rbtDescendingOrder.Location = new System.Drawing.Point(10, 48);
            this.rbtDescendingOrder.Name = "rbtDescendingOrder";
            this.rbtDescendingOrder.Size = new System.Drawing.Size(117, 18);
            this.rbtDescendingOrder.TabIndex = 10;
            this.rbtDescendingOrder.TabStop = true;
            this.rbtDescendingOrder.Text = "Descending Order";
            this.rbtDescendingOrder.UseVisualStyleBackColor = true;
            this.rbtDescendingOrder.ViewEnabled = false;
            // 
            // rbtAscendingOrder
            // 
            this.rbtAscendingOrder.AutoSize = true;
            this.rbtAscendingOrder.Checked = true;
            this.rbtAscendingOrder.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.rbtAscendingOrder.Location = new System.Drawing.Point(10, 20);
            this.rbtAscendingOrder.Name = "rbtAscendingOrder";
            this.rbtAscendingOrder.Size = new System.Drawing.Size(110, 18);
            this.rbtAscendingOrder.TabIndex = 5;
            this.rbtAscendingOrder.TabStop = true;
            this.rbtAscendingOrder.Text = "Ascending Order";
            this.rbtAscendingOrder.UseVisualStyleBackColor = true;
            this.rbtAscendingOrder.ViewEnabled = false;
            // 
            // grpSelectMailingTemplate
            // 
            this.grpSelectMailingTemplate.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpSelectMailingTemplate.Controls.Add(this.lcgTemplates);
            this.grpSelectMailingTemplate.Location = new System.Drawing.Point(10, 184);
            this.grpSelectMailingTemplate.Name = "grpSelectMailingTemplate";
            this.grpSelectMailingTemplate.Size = new System.Drawing.Size(274, 54);
            this.grpSelectMailingTemplate.TabIndex = 50;
            this.grpSelectMailingTemplate.TabStop = false;
            this.grpSelectMailingTemplate.Text = "Select Mailing Template";
            // 
            // lcgTemplates
            // 
            this.lcgTemplates.AddBlankRow = false;
            this.lcgTemplates.DescriptionMember = "";
            this.lcgTemplates.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.lcgTemplates.FormattingEnabled = true;
            this.lcgTemplates.IsMandatory = true;
            this.lcgTemplates.IsValid = true;
            this.lcgTemplates.Location = new System.Drawing.Point(10, 20);
            this.lcgTemplates.MessageKey = null;
            this.lcgTemplates.Name = "lcgTemplates";
            this.lcgTemplates.ShowDescription = false;
            this.lcgTemplates.Size = new System.Drawing.Size(250, 21);
            this.lcgTemplates.TabIndex = 0;
            this.lcgTemplates.ViewEnabled = false;
            // 
            // CASSOptions
            // 
            this.ClientSize = new System.Drawing.Size(294, 276);
            this.Controls.Add(this.grpDestinationReports);
            this.Controls.Add(this.grpSelectMailingTemplate);
            this.Controls.Add(this.grpSortMailItems);
            this.Name = "CASSOptions";
            this.Text = "CASS Options";
            this.Controls.SetChildIndex(this.grpSortMailItems, 0);
            this.Controls.SetChildIndex(this.grpSelectMailingTemplate, 0);
            this.Controls.SetChildIndex(this.grpDestinationReports, 0);
            this.Controls.SetChildIndex(this.ocgOKCancel, 0);
            ((System.ComponentModel.ISupportInitialize)(this.eprValidate)).EndInit();
            this.grpDestinationReports.ResumeLayout(false);
            this.grpDestinationReports.PerformLayout();
            this.grpSortMailItems.ResumeLayout(false);
            this.grpSortMailItems.PerformLayout();
            this.grpSelectMailingTemplate.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
