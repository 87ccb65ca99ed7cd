/*
 * Shows a dialog listing the application names returned for the type given to the constructor, and
 * records the user's choice. PreLoadData fetches a DataTable through a remote interface call and
 * binds it to the list box. The OK handler then reads the same table, so PreLoadData must have
 * filled it first. On OK it stores the selected name, the table's row count and the "Default"
 * value of the row whose name matches.
 */
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.Interfaces;
using System;
using System.Data;
using System.Windows.Forms;
using Enumerations = NORDABEX.UMS.Client.Utils.Enumerations;
using FWK = NORDABEX.UMS.FWK;

namespace NORDABEX
{
    public class SelectApplicationType : NordabexBaseEditForm
    {
        #region Variables
        private System.ComponentModel.IContainer components;
        private FWK.UI.GroupBox.NordabexGroupBox grpApplType;
        private FWK.UI.Label.NordabexLabel lblApplicationType;
        private FWK.UI.ListBox.NordabexListBox lstApplType;
        private DataTable dt;
        /// <summary>
        /// These public fields hold the results written by the OK handler, while strType holds the
        /// type passed to the constructor.
        /// </summary>
        public String strAppName = null;
        public String strDefault = null;
        public String strRCnt = null;
        public String strType = null;
        #endregion

        public SelectApplicationType(String strTypeName)
        {
            InitializeComponent();
            strType = strTypeName;

        }


        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.grpApplType = new FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.lblApplicationType = new FWK.UI.Label.NordabexLabel(this.components);
            this.lstApplType = new FWK.UI.ListBox.NordabexListBox(this.components);
            this.grpApplType.SuspendLayout();
            this.SuspendLayout();
            // 
            // ocgOKCancel
            // 
            this.ocgOKCancel.Location = new System.Drawing.Point(153, 166);
            this.ocgOKCancel.Name = "ocgOKCancel";
            this.ocgOKCancel.OKClicked += new FWK.UI.NordabexBtnGrp.OKClickedHandler(this.ocgOKCancel_OKClicked);
            // 
            // grpApplType
            // 
            this.grpApplType.Controls.Add(this.lstApplType);
            this.grpApplType.Controls.Add(this.lblApplicationType);
            this.grpApplType.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpApplType.Location = new System.Drawing.Point(10, 10);
            this.grpApplType.Name = "grpApplType";
            this.grpApplType.Size = new System.Drawing.Size(298, 141);
            this.grpApplType.TabIndex = 1;
            this.grpApplType.TabStop = false;
            this.grpApplType.Tag = "grpApplType";
            this.grpApplType.Text = "Application Type";
            // 
            // lblApplicationType
            // 
            this.lblApplicationType.AutoSize = true;
            this.lblApplicationType.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblApplicationType.Location = new System.Drawing.Point(10, 20);
            this.lblApplicationType.Name = "lblApplicationType";
            this.lblApplicationType.Size = new System.Drawing.Size(136, 16);
            this.lblApplicationType.TabIndex = 10;
            this.lblApplicationType.Tag = "lblApplicationType";
            this.lblApplicationType.Text = "Select the application type:";
            // 
            // lstApplType
            // 
            this.lstApplType.Location = new System.Drawing.Point(8, 40);
            this.lstApplType.Name = "lstApplType";
            this.lstApplType.ScrollAlwaysVisible = true;
            this.lstApplType.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.lstApplType.Size = new System.Drawing.Size(280, 95);
            this.lstApplType.TabIndex = 11;
            this.lstApplType.Tag = "lstApplType";
            // 
            // SelectApplicationType
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(318, 196);
            this.Controls.Add(this.grpApplType);
            this.Name = "SelectApplicationType";
            this.Tag = "SelectApplicationType";
            this.Text = "Select Application Type";
            this.Controls.SetChildIndex(this.grpApplType, 0);
            this.Controls.SetChildIndex(this.ocgOKCancel, 0);
            this.grpApplType.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
        #region "Override window service"
        public override bool PreLoadData()
        {
            try
            {
                // strType is the key for the remote lookup, and the returned table must have an
                // "AppName" column and a "Default" column.
                dt = RemoteObjects.Invoke<IExternalInterfaceConfig, DataTable>(objReadXml => objReadXml.GetApplicationName(strType));
                AddItemToListBox();
                return true;
            }
            catch (FacadeException fx)
            {
                // A FacadeException message is shown as is, while any other exception is formatted
                // by CustomMessage; both paths return false to report the failed load.
                MessageBox.Show(this, fx.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            catch (Exception x)
            {
                MessageBox.Show(this, CustomMessage.Get(x, Enumerations.ErrorType.Unhandled), this.Text, MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
                return false;
            }
        }

        #endregion
        #region "User Define Function's"
        /// <summary>
        /// To Add Item's To List Box
        /// </summary>
        private void AddItemToListBox()
        {
            // Binding shows the "AppName" column, so the list text matches the column compared in
            // the OK handler.
            lstApplType.DisplayMember = "AppName";
            lstApplType.ValueMember = "";
            lstApplType.DataSource = dt;
            // Binding selects the first row by default, and setting -1 clears it so no name is
            // preselected.
            lstApplType.SelectedIndex = -1;
        }
        #endregion
        #region "Event Handler"
        /// <summary>
        /// To Set The Selected Value
        /// </summary>
        private void ocgOKCancel_OKClicked()
        {
            strAppName = lstApplType.Text;
            // The count is stored as text, so a table of three rows gives "3".
            strRCnt = dt.Rows.Count.ToString();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                // The list text is compared with the stored name exactly as the list displays it. If
                // no row matches, strDefault keeps its earlier value, which is null on a fresh
                // dialog.
                if (strAppName == dt.Rows[i]["AppName"].ToString())
                {
                    strDefault = dt.Rows[i]["Default"].ToString();
                    break;
                }
            }
        }
        #endregion

    }
}
