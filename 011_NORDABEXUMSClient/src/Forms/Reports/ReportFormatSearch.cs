/*
 * Shows the report formats for ReportID in a drop-down and gives back the chosen entry's
 * ReportListID, or -1 when the user closes without choosing. PreLoadData fetches the list remotely
 * and binds it with ReportList as the shown text and ReportListID as the value, enabling OK only
 * when the list has rows. OK parses the selected value into ReportListID and closes; Close resets
 * it to -1 and closes. ReportID must be set before PreLoadData runs.
 */
#region Using Directives

using System;
using System.Data;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.Interfaces;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.FWK.UI.GroupBox;
using NORDABEX.UMS.FWK.UI.ComboBox;

#endregion


namespace NORDABEX.UMS.Client.Forms.Reports
{
    public class ReportFormatSearch : NordabexBaseForm
    {
        #region Data
        private FWK.UI.GroupBox.NordabexGroupBox nordabexGroupBox1;
        private FWK.UI.ComboBox.NordabexCombo cboReportFormatList;
        private FWK.UI.NordabexBtnGrp.NordabexOKCancelBtnGrp nordabexOKCancelBtnGrp;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Both start at -1, which callers read as no report or no choice.
        /// </summary>
        private int intReportID = -1;
        private int intReportListID = -1;
        #endregion
        #region Constructor(s)
        public ReportFormatSearch()
        {
            InitializeComponent();
            // Makes Escape press the Close button, which runs the same reset-and-close handler.
            this.CancelButton = this.nordabexOKCancelBtnGrp.NordabexCancelBtn;
        }
        #endregion
        #region Dispose
        protected override void Dispose( bool disposing )
        {
            if(disposing)
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }
        #endregion
        #region Windows Forms Code
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.nordabexGroupBox1 = new FWK.UI.GroupBox.NordabexGroupBox( this.components );
            this.cboReportFormatList = new FWK.UI.ComboBox.NordabexCombo( this.components );
            this.nordabexOKCancelBtnGrp = new FWK.UI.NordabexBtnGrp.NordabexOKCancelBtnGrp();
            this.nordabexGroupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // nordabexGroupBox1
            // 
            this.nordabexGroupBox1.Controls.Add( this.cboReportFormatList );
            this.nordabexGroupBox1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.nordabexGroupBox1.Location = new System.Drawing.Point( 10, 10 );
            this.nordabexGroupBox1.Name = "nordabexGroupBox1";
            this.nordabexGroupBox1.Size = new System.Drawing.Size( 298, 51 );
            this.nordabexGroupBox1.TabIndex = 1;
            this.nordabexGroupBox1.TabStop = false;
            this.nordabexGroupBox1.Text = "Select action";
            // 
            // cboReportFormatList
            // 
            this.cboReportFormatList.AddBlankRow = true;
            this.cboReportFormatList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboReportFormatList.Location = new System.Drawing.Point( 10, 20 );
            this.cboReportFormatList.Name = "cboReportFormatList";
            this.cboReportFormatList.Size = new System.Drawing.Size( 278, 21 );
            this.cboReportFormatList.TabIndex = 10;
            // 
            // nordabexOKCancelBtnGrp
            // 
            this.nordabexOKCancelBtnGrp.CancelBtnCausesValidation = true;
            this.nordabexOKCancelBtnGrp.CancelBtnDialogResult = System.Windows.Forms.DialogResult.None;
            this.nordabexOKCancelBtnGrp.CancelBtnEnabled = true;
            this.nordabexOKCancelBtnGrp.CancelBtnText = "Close";
            this.nordabexOKCancelBtnGrp.Location = new System.Drawing.Point( 153, 76 );
            this.nordabexOKCancelBtnGrp.Name = "nordabexOKCancelBtnGrp";
            this.nordabexOKCancelBtnGrp.OKBtnCausesValidation = true;
            this.nordabexOKCancelBtnGrp.OKBtnDialogResult = System.Windows.Forms.DialogResult.None;
            this.nordabexOKCancelBtnGrp.OKBtnEnabled = false;
            this.nordabexOKCancelBtnGrp.OKBtnText = "OK";
            this.nordabexOKCancelBtnGrp.Size = new System.Drawing.Size( 155, 23 );
            this.nordabexOKCancelBtnGrp.TabIndex = 20;
            this.nordabexOKCancelBtnGrp.CancelClicked += new FWK.UI.NordabexBtnGrp.CancelClickedHandler( this.nordabexOKCancelBtnGrp1_CancelClicked );
            this.nordabexOKCancelBtnGrp.OKClicked += new FWK.UI.NordabexBtnGrp.OKClickedHandler( this.nordabexOKCancelBtnGrp_OKClicked );
            // 
            // ReportFormatSearch
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size( 5, 13 );
            this.ClientSize = new System.Drawing.Size( 318, 106 );
            this.Controls.Add( this.nordabexOKCancelBtnGrp );
            this.Controls.Add( this.nordabexGroupBox1 );
            this.Name = "ReportAction";
            this.Text = "Report Action";
            this.nordabexGroupBox1.ResumeLayout( false );
            this.ResumeLayout( false );

        }
        #endregion
        #region nordabexOKCancelBtnGrp1_CancelClicked
        private void nordabexOKCancelBtnGrp1_CancelClicked()
        {
            // Resets even if ReportListID was assigned earlier, so a cancelled dialog always
            // reports -1.
            this.intReportListID = -1;
            this.Close();
        }
        #endregion
        #region Public Property(ies)
        #region ReportListID
        public int ReportListID
        {
            get
            {
                return intReportListID;
            }
            set
            {
                intReportListID = value;
            }
        }
        #endregion
        #region ReportID
        public int ReportID
        {
            get
            {
                return intReportID;
            }
            set
            {
                intReportID = value;
            }
        }
        #endregion
        #endregion
        #region Protected Method(s)

        #region PreLoadData
        /// <summary>
        /// Retrieve the data use to populate the form
        /// </summary>
        public override bool PreLoadData()
        {
            bool blnReturn = true;
            try
            {
                DataTable dtbReportFormatList = RemoteObjects.Invoke<IReport, DataTable>(
                    objReportUtils => objReportUtils.PopulateReportFormatList(intReportID));
                // Display and value members are set after DataSource, naming the text and ID
                // columns of the returned table.
                cboReportFormatList.DataSource = dtbReportFormatList;
                cboReportFormatList.DisplayMember = "ReportList";
                cboReportFormatList.ValueMember = "ReportListID";
                // OK starts disabled in the designer settings, so an empty list leaves the user
                // only the Close button.
                if (dtbReportFormatList.Rows.Count > 0)
                {
                    this.nordabexOKCancelBtnGrp.OKBtnEnabled = true;
                }
            }
            catch (FacadeException f)
            {
                // Facade errors show their own message; any other exception is turned into text by
                // CustomMessage.Get. Both paths return false.
                MessageBox.Show(this, f.Message, this.Text, MessageBoxButtons.OK,
                    MessageBoxIcon.Hand);
                blnReturn = false;
            }
            catch (Exception e)
            {
                MessageBox.Show(this, CustomMessage.Get(e, ErrorType.Normal), this.Text, MessageBoxButtons.OK,
                    MessageBoxIcon.Hand);
                blnReturn = false;
            }
            return blnReturn;
        }
        #endregion

        #endregion		
        #region Private Method(s)
        #region nordabexOKCancelBtnGrp_OKClicked    
        private void nordabexOKCancelBtnGrp_OKClicked()
        {
            // The selected value is converted through its string form; for example, a value of 12
            // becomes "12" and then 12.
            this.intReportListID = Int32.Parse(this.cboReportFormatList.SelectedValue.ToString());
            this.Close();
        }
        #endregion
        #endregion

    }
}
