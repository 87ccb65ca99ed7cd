/*
 * A tab page that shows the demographic multipliers of one rate in a read-only grid, with only Add
 * and Delete buttons available. RateID must be set before PopulateDemographicMultipliers, which
 * fetches the rows and binds the grid to the RateDemographic table. Add opens an
 * EditRateDemographic dialog for the same rate, and Delete sends the grid's delete XML to the
 * server; both then reload the grid. Any errors are reported in message boxes instead of being
 * thrown to the caller.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.DataGrid;
using NORDABEX.UMS.FWK.UI.GroupBox;
using NORDABEX.UMS.FWK.UI.TabPage;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI.DataGridColumnStyles;
using System.Data.SqlClient;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Client.Forms.Rates;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NordabexBtnGrp = NORDABEX.UMS.FWK.UI.NordabexBtnGrp;

namespace NORDABEX.UMS.Client.Forms.Rates
{
    public class NordabexDemographicMultiplier : NordabexTabPage
    {
        #region "NOTIFYSTATECHANGE"

        /// <summary>
        /// The flag is only stored and returned; nothing in this class reads it.
        /// </summary>
        private bool blnWillNotifyStateChange;

        /// <summary>
        /// Is to be used where a user control can conditionally fire the onstatechange event.
        /// </summary>
        [Category("Behavior")]
        public bool WillNotifyStateChange
        {
            set
            {
                blnWillNotifyStateChange = value;
            }
            get
            {
                return blnWillNotifyStateChange;
            }
        }

        #endregion

        /// <summary>
        /// RateID is read on each fetch and handed to the add dialog; setting it does not reload
        /// the grid by itself.
        /// </summary>
        int intRateID;

        public int RateID
        {
            get
            {
                return intRateID;
            }
            set
            {
                intRateID = value;
            }
        }

        /// <summary>
        /// Holds the most recently fetched set and is replaced on each successful populate.
        /// </summary>
        DataSet dsRateDemographicMultiplier;

        private System.ComponentModel.IContainer components;
        public NordabexGroupBox grpDemographicMultipliers;
        private NordabexDataGridTbg grdDemographicMultipliers;

        public NordabexDemographicMultiplier()
        {
            InitializeComponent();
            ApplyGridStyle();
            // The Edit button is hidden and Add is moved into its place, so no gap is left in the
            // button row.
            this.grdDemographicMultipliers.nordabexTriBtn.NordabexEditBtn.Visible = false;
            this.grdDemographicMultipliers.nordabexTriBtn.NordabexAddBtn.Location = this.grdDemographicMultipliers.nordabexTriBtn.NordabexEditBtn.Location;
        }
        
        private void ApplyGridStyle()
        {
            DataGridTableStyle clsDataGridTableStyle = new DataGridTableStyle();
            // MappingName must match the DataMember used in PopulateDemographicMultipliers, or the
            // grid ignores this style; the three widths add up to 382, which fits the 386-wide
            // grid.
            clsDataGridTableStyle.MappingName = "RateDemographic";
            clsDataGridTableStyle.RowHeadersVisible = false;
            clsDataGridTableStyle.ReadOnly = true;

            DataGridStringColumn clsDemographicType = new DataGridStringColumn();
            clsDemographicType.MappingName = "DemographicType";
            clsDemographicType.Width = 127;
            clsDataGridTableStyle.GridColumnStyles.Add(clsDemographicType);

            DataGridStringColumn clsDemographicDesc = new DataGridStringColumn();
            clsDemographicDesc.MappingName = "DemographicDesc";
            clsDemographicDesc.Width = 127;
            clsDataGridTableStyle.GridColumnStyles.Add(clsDemographicDesc);

            DataGridStringColumn clsDemographicFactor = new DataGridStringColumn();
            clsDemographicFactor.MappingName = "DemographicFactor";
            clsDemographicFactor.Width = 128;
            clsDataGridTableStyle.GridColumnStyles.Add(clsDemographicFactor);

            grdDemographicMultipliers.TableStyles.Add(clsDataGridTableStyle);
        }
        
        public void PopulateDemographicMultipliers()
        {
            try
            {
                // If the fetch throws, the field and the grid keep their previous data and
                // binding.
                dsRateDemographicMultiplier = RemoteObjects.Invoke<IRatesUtils, DataSet>(objRatesUtil =>
                    objRatesUtil.FetchRateDemographicMultiplier(this.RateID));

                this.grdDemographicMultipliers.DataSource = dsRateDemographicMultiplier;
                // DataMember is set after DataSource so that it names a table in the new set.
                this.grdDemographicMultipliers.DataMember = "RateDemographic";
            }
            catch (FacadeException Ex)
            {
                // A FacadeException's message is shown as it is, while any other exception is
                // turned into a message through CustomMessage.
                MessageBox.Show(this, Ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (System.Exception Ex)
            {
                MessageBox.Show(this, CustomMessage.Get(Ex, ErrorType.Normal), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void grdDemographicMultipliers_AddClick()
        {
            try
            {
                using (EditRateDemographic dlgEditRateDemographic = new EditRateDemographic())
                {
                    dlgEditRateDemographic.RateID = this.RateID;
                    // RDTypeID is fixed at 8 for every row added from this page.
                    dlgEditRateDemographic.RDTypeID = 8;
                    // The dialog result is not checked, so the grid is reloaded even when the user
                    // cancels.
                    dlgEditRateDemographic.ShowDialog(this);
                }

                PopulateDemographicMultipliers();
            }
            catch (FacadeException Ex)
            {
                MessageBox.Show(this, Ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (System.Exception Ex)
            {
                MessageBox.Show(this, CustomMessage.Get(Ex, ErrorType.AddingRecord), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void grdDemographicMultipliers_DeleteClick()
        {
            try
            {
                RemoteObjects.Invoke<IRates>(objRates =>
                {
                    // GetDeleteXML is built by the grid from its current selection, and multiple
                    // selection is enabled.
                    objRates.DeleteRateDemographic(grdDemographicMultipliers.GetDeleteXML());
                });
                PopulateDemographicMultipliers();
            }
            catch (FacadeException Ex)
            {
                MessageBox.Show(this, Ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (System.Exception Ex)
            {
                MessageBox.Show(this, CustomMessage.Get(Ex, ErrorType.AddingRecord), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Disposing the components container also disposes the group box that was created with
            // it.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Designer layout code that also wires the grid's AddClick and DeleteClick events to the
        /// handlers above; without that wiring the buttons do nothing.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.grpDemographicMultipliers = new NordabexGroupBox(this.components);
            this.grdDemographicMultipliers = new NordabexDataGridTbg();
            this.grpDemographicMultipliers.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpDemographicMultipliers
            // 
            this.grpDemographicMultipliers.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpDemographicMultipliers.Controls.Add(this.grdDemographicMultipliers);
            this.grpDemographicMultipliers.Location = new System.Drawing.Point(10, 10);
            this.grpDemographicMultipliers.Name = "grpDemographicMultipliers";
            this.grpDemographicMultipliers.Size = new System.Drawing.Size(406, 295);
            this.grpDemographicMultipliers.TabIndex = 0;
            this.grpDemographicMultipliers.TabStop = false;
            this.grpDemographicMultipliers.Tag = "grpDemographicMultipliers";
            this.grpDemographicMultipliers.Text = "DEMOGRAPHIC MULTIPLIERS";
            // 
            // grdDemographicMultipliers
            // 
            this.grdDemographicMultipliers.AddBtnTag = "NordabexAddBtn";
            this.grdDemographicMultipliers.AddBtnText = "";
            this.grdDemographicMultipliers.AllowNavigation = true;
            this.grdDemographicMultipliers.DataMember = "";
            this.grdDemographicMultipliers.DataSource = null;
            this.grdDemographicMultipliers.DeleteBtnTag = "NordabexDeleteBtn";
            this.grdDemographicMultipliers.DeleteBtnText = "";
            this.grdDemographicMultipliers.DeleteDialogResult = System.Windows.Forms.DialogResult.None;
            this.grdDemographicMultipliers.DeleteTitleID = 128;
            this.grdDemographicMultipliers.DialogButtons = System.Windows.Forms.MessageBoxButtons.YesNo;
            this.grdDemographicMultipliers.DialogDefaultButton = System.Windows.Forms.MessageBoxDefaultButton.Button1;
            this.grdDemographicMultipliers.DialogIcon = System.Windows.Forms.MessageBoxIcon.Question;
            this.grdDemographicMultipliers.EditBtnTag = "NordabexEditBtn";
            this.grdDemographicMultipliers.EditBtnText = "";
            this.grdDemographicMultipliers.EnableAddBtn = true;
            this.grdDemographicMultipliers.EnableDeleteBtn = true;
            this.grdDemographicMultipliers.EnableEditBtn = true;
            this.grdDemographicMultipliers.EnableMultipleSelection = true;
            this.grdDemographicMultipliers.FlatMode = false;
            this.grdDemographicMultipliers.FormId = 0;
            this.grdDemographicMultipliers.GridSize = new System.Drawing.Size(386, 240);
            this.grdDemographicMultipliers.HeaderKey = null;
            this.grdDemographicMultipliers.HeaderTextID = 0;
            this.grdDemographicMultipliers.IsColumnResized = false;
            this.grdDemographicMultipliers.Location = new System.Drawing.Point(10, 20);
            this.grdDemographicMultipliers.MessageID = 132;
            this.grdDemographicMultipliers.Name = "grdDemographicMultipliers";
            this.grdDemographicMultipliers.ParentElement = null;
            this.grdDemographicMultipliers.Position = -1;
            this.grdDemographicMultipliers.PrimaryKey = null;
            this.grdDemographicMultipliers.ReadOnly = true;
            this.grdDemographicMultipliers.SelectionMode = default(GridSelectionMode);
            this.grdDemographicMultipliers.Size = new System.Drawing.Size(386, 273);
            this.grdDemographicMultipliers.TabIndex = 0;
            this.grdDemographicMultipliers.TableName = null;
            this.grdDemographicMultipliers.Tag = "grdDemographicMultipliers";
            this.grdDemographicMultipliers.TriBtnLocation = new System.Drawing.Point(151, 243);
            this.grdDemographicMultipliers.TriButtonAlignment = default(ButtonAlignment);
            this.grdDemographicMultipliers.WillNotifyStateChange = false;
            this.grdDemographicMultipliers.AddClick += new NordabexBtnGrp.AddClickedHandler(this.grdDemographicMultipliers_AddClick);
            this.grdDemographicMultipliers.DeleteClick += new NordabexBtnGrp.DeleteClickedHandler(this.grdDemographicMultipliers_DeleteClick);
            // 
            // NordabexDemographicMultiplier
            // 
            this.Controls.Add(this.grpDemographicMultipliers);
            this.grpDemographicMultipliers.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
