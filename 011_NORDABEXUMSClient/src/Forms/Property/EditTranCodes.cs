/*
 * Shows a property's transaction codes in a grid and lets the user edit them. PreLoadData, an
 * override of the base edit form, fetches the codes for PropertyID through a remote utility
 * interface, applies a two-column table style and binds the returned table to the grid. The first
 * column shows the transaction type read-only. The second takes an upper-cased custom code of up
 * to 50 characters. Save stamps the bound rows with the property and current user, serializes a
 * copy as XML under the name PropertyTranCodes, sends it to the remote property service and
 * reloads the grid; PropertyID must be set before loading, since both fetching and saving read it.
 */
using System;
using System.Data;
using System.Windows.Forms;
using NORDABEX.UMS.FWK.UI.DataGrid;
using NORDABEX.UMS.FWK.UI.DataGridColumnStyles;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Utils;

namespace NORDABEX.UMS.Client.Forms.Property
{
    public class EditTranCodes : NORDABEX.UMS.FWK.UI.NordabexForms.NordabexBaseEditForm
    {
        /// <summary>
        /// Property whose codes are loaded and saved; stays 0 until the caller sets PropertyID.
        /// </summary>
        int intPropertyID = 0;
        private System.ComponentModel.IContainer components;
        private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpTranCodes;
        /// <summary>
        /// Table bound to the grid; replaced on each load and reassigned from the grid's data
        /// source in Save.
        /// </summary>
        DataTable dtbTranCode;
        /// <summary>
        /// Built new on each Save only to carry the XML payload.
        /// </summary>
        DataSet dsTranCode;
        private NORDABEX.UMS.FWK.UI.DataGrid.NordabexDataGridBaseEx grdTransactionCodes;

        public EditTranCodes()
        {
            InitializeComponent();
        }

        public int PropertyID
        {
            get { return intPropertyID; }
            set{intPropertyID = value;}
        }

        /// <summary>
        /// Load failures are shown in a message box rather than thrown, so this returns true either
        /// way.
        /// </summary>
        public override bool PreLoadData()
        {
            try
            {
                PopulateTranCodes();
            }
            catch (FacadeException exc)
            {
                MessageBox.Show(this, exc.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception exc)
            {
                MessageBox.Show(this, CustomMessage.Get(exc, Enumerations.ErrorType.General), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return true;
        }

        /// <summary>
        /// Applies custom styles for the grid
        /// </summary>
        private void ApplyGridStyles()
        {
            try
            {
                // The style's MappingName must equal the bound table's name for the grid to use
                // it, which is why this runs only after the table has been fetched.
                DataGridTableStyle objTableStyle = new DataGridTableStyle();

                //The MappingName member is set to the DataTable in the data set to use to get information to display in the grid. 
                //The MappingName may correspond to a DataTable or a column of object values, but cannot be null.
                objTableStyle.MappingName=dtbTranCode.TableName;

                //The RowHeaderWidth property determines the width in pixels of the row header region. To display row headers use a positive pixel value. To display no row headers, set this property to 0. The RowHeadersVisible property must also be true for the row header region to be visible.
                objTableStyle.RowHeadersVisible = false;
                objTableStyle.RowHeaderWidth = 0;

                // Transaction type is read-only, so users change only the code beside it.
                DataGridTextBoxColumn objTranType = new DataGridStringColumn();
                objTranType.HeaderText = "";
                objTranType.MappingName = "TranType";
                objTranType.NullText = "";
                objTranType.Width = 180;
                objTranType.ReadOnly = true;
                objTableStyle.GridColumnStyles.Add(objTranType);

                DataGridTextBoxColumn objCustomCode = new DataGridTextBoxColumn();
                objCustomCode.MappingName = "CustomCode";
                objCustomCode.HeaderText = "";
                objCustomCode.Width = 160;
                objCustomCode.NullText = "";
                objCustomCode.ReadOnly = false;
                // Codes are capped at 50 characters and upper-cased as they are typed.
                objCustomCode.TextBox.MaxLength = 50;
                objCustomCode.TextBox.CharacterCasing = CharacterCasing.Upper;
                objTableStyle.GridColumnStyles.Add(objCustomCode);
                // Only the first style is added; on a reload after Save the existing style is kept
                // and the one built here is discarded.
                if (grdTransactionCodes.TableStyles.Count <= 0)
                {
                    grdTransactionCodes.TableStyles.Add(objTableStyle);
                }

                grdTransactionCodes.Refresh();
            }
            catch (FacadeException exc)
            {
                MessageBox.Show(this, exc.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);                
            }
            catch (Exception exc)
            {
                MessageBox.Show(this, CustomMessage.Get(exc, Enumerations.ErrorType.General), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Populates tranCodes
        /// </summary>
        private void PopulateTranCodes()
        {
            try
            {
                // Fetches the codes for PropertyID; a null result leaves the grid's current
                // binding as it was.
                dtbTranCode = RemoteObjects.Invoke((IPropertyUtils objPropertyUtils) =>
                {
                    return objPropertyUtils.GetPropertyTranCodes(PropertyID); ;
                });
                if (dtbTranCode != null)
                {
                    ApplyGridStyles();
                    // Stops the grid from offering a new-row line, so only the rows the server
                    // returned can be edited.
                    dtbTranCode.DefaultView.AllowNew = false;
                    grdTransactionCodes.DataSource = dtbTranCode;
                    grdTransactionCodes.Refresh();
                }
            }
            catch (FacadeException exc)
            {
                MessageBox.Show(this, exc.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception exc)
            {
                MessageBox.Show(this, CustomMessage.Get(exc, Enumerations.ErrorType.General), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Saves record
        /// </summary>
        protected override Boolean Save()
        {
            try
            {
                dsTranCode = new DataSet();
                // Takes the table back from the grid; the cast relies on PopulateTranCodes having
                // bound a DataTable.
                dtbTranCode = (DataTable)grdTransactionCodes.DataSource;
                // Rows are stamped with the property and current user only when the table has a
                // PropertyID column; UserAltered is then written without its own check.
                if (dtbTranCode.Columns.Contains("PropertyID"))
                {
                    foreach (DataRow dr in dtbTranCode.Rows)
                    {
                        dr["PropertyID"] = intPropertyID;
                        dr["UserAltered"] = NORDABEXInit.UserIDNo;
                    }
                }
                dtbTranCode.TableName = "PropertyTranCodes";

                // A copy is added because a DataTable can belong to only one DataSet, and the
                // original stays bound to the grid.
                DataTable dtbNew = dtbTranCode.Copy();
                dtbNew.TableName = "PropertyTranCodes";                

                if (dsTranCode.Tables.Contains(dtbNew.TableName))
                {
                    dsTranCode.Tables.Remove(dtbNew.TableName);
                }
                dsTranCode.Tables.Add(dtbNew);
                // GetXml names each row element after the table, so the payload uses
                // PropertyTranCodes as set above.
                String strTrancodes = dsTranCode.GetXml();
                RemoteObjects.Invoke((IProperty objProperty) =>
                {
                    objProperty.CreateEditPropertyTranCode(strTrancodes); ;
                });
                // Reloads from the server so the grid shows the stored values after saving.
                PopulateTranCodes();
            }
            catch (FacadeException exc)
            {
                MessageBox.Show(this, CustomMessage.Get(exc, this.eprValidate, this), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                // Returning false on any failure tells the calling form that the save did not
                // succeed.
                return false;
            }
            catch (Exception exc)
            {
                MessageBox.Show(this, CustomMessage.Get(exc, Enumerations.ErrorType.General), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // Designer components are released only on an explicit Dispose, not from a finalizer.
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// Visual Component Designer generated code.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.grpTranCodes = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.grdTransactionCodes = new NORDABEX.UMS.FWK.UI.DataGrid.NordabexDataGridBaseEx(this.components);
            this.grpTranCodes.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdTransactionCodes)).BeginInit();
            // 
            // ocgOKCancel
            // 
            this.ocgOKCancel.Location = new System.Drawing.Point(230, 290);
            this.ocgOKCancel.Name = "ocgOKCancel";
            this.ocgOKCancel.TabIndex = 70;
            // 
            // grpTranCodes
            // 
            this.grpTranCodes.Controls.Add(this.grdTransactionCodes);
            this.grpTranCodes.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpTranCodes.Location = new System.Drawing.Point(10, 20);
            this.grpTranCodes.Name = "grpTranCodes";
            this.grpTranCodes.Size = new System.Drawing.Size(375, 265);
            this.grpTranCodes.TabIndex = 10;
            this.grpTranCodes.TabStop = false;
            this.grpTranCodes.Tag = "grpTranCodes";
            this.grpTranCodes.Text = "Transaction codes";
            // 
            // grdTransactionCodes
            // 
            this.grdTransactionCodes.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
                        | System.Windows.Forms.AnchorStyles.Left) 
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.grdTransactionCodes.CaptionVisible = false;
            this.grdTransactionCodes.DataMember = "";
            this.grdTransactionCodes.EnableMultipleSelection = false;
            this.grdTransactionCodes.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.grdTransactionCodes.IsColumnResized = false;
            this.grdTransactionCodes.Location = new System.Drawing.Point(10, 20);
            this.grdTransactionCodes.Name = "grdTransactionCodes";
            this.grdTransactionCodes.Position = -1;
            this.grdTransactionCodes.PrimaryKey = null;
            this.grdTransactionCodes.ReadOnly = false;
            this.grdTransactionCodes.RowHeadersVisible = false;
            this.grdTransactionCodes.SelectionBackColor = System.Drawing.SystemColors.InactiveCaption;
            this.grdTransactionCodes.SelectionMode = NORDABEX.UMS.FWK.UI.GridSelectionMode.Row;
            this.grdTransactionCodes.Size = new System.Drawing.Size(355, 235);
            this.grdTransactionCodes.TabIndex = 60;
            this.grdTransactionCodes.TabStop = false;
            this.grdTransactionCodes.WillNotifyStateChange = true;
            this.grdTransactionCodes.Tag = "grdTransactionCodes";
            this.grpTranCodes.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdTransactionCodes)).EndInit();
            // 
            // EditTranCodes
            // 
            this.Controls.Add(this.grpTranCodes);
            this.ClientSize = new System.Drawing.Size(395, 320);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Text = "Transaction Codes";
            this.Name = "EditTranCodes";
        }
    }
}
