/*
 * A setup form for a company's NSF fee codes: a read-only grid lists the codes, and its Add, Edit
 * and Delete buttons change them. PreLoadData and OnRefreshControl both load through PopulateGrid,
 * which fetches the list from the ICompany remote service for NORDABEXInit.CompanyID, styles the
 * grid on first use and binds the table's default view. Add and Edit open an EditNSFCode dialog
 * through the base form's helpers and reload afterwards. Delete sends the grid's delete XML to the
 * service unless a selected row is the default. The handlers read dtbNSFFeeList, the last fetched
 * table, to decide how the dialog's default flag is set.
 */
using System;
using System.ComponentModel;
using System.Data;

using System.Drawing;
using System.Windows.Forms;

using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Interfaces;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using System.Linq;

namespace NORDABEX.UMS.Client.Forms.Company
{
     public class SetupNSFFee: NORDABEX.UMS.FWK.UI.NordabexForms.NordabexBaseSetupForm
    {
        private Formatter objFormatter = new Formatter();
        private System.ComponentModel.IContainer components;
        private NORDABEX.UMS.FWK.UI.DataGrid.NordabexDataGridTbg grdSetupNSFCode;
        /// <summary>
        /// Replaced on each PopulateGrid call. It can hold null if the service returns none.
        /// </summary>
        private DataTable dtbNSFFeeList;

        public SetupNSFFee()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.grdSetupNSFCode = new NORDABEX.UMS.FWK.UI.DataGrid.NordabexDataGridTbg();
            this.SuspendLayout();
            // 
            // btnClose
            // 
            this.btnClose.BackColor = System.Drawing.Color.Blue;
            this.btnClose.Location = new System.Drawing.Point(385, 264);
            this.btnClose.Name = "btnClose";
            this.btnClose.TabIndex = 10;
            // 
            // grdSetupNSFCode
            // 
            this.grdSetupNSFCode.AddBtnTag = "NordabexAddBtn";
            this.grdSetupNSFCode.AddBtnText = "Add...";
            this.grdSetupNSFCode.DataMember = "";
            this.grdSetupNSFCode.DataSource = null;
            this.grdSetupNSFCode.DeleteBtnTag = "NordabexDeleteBtn";
            this.grdSetupNSFCode.DeleteBtnText = "Delete";
            this.grdSetupNSFCode.DeleteTitleID = 112;
            this.grdSetupNSFCode.DialogButtons = System.Windows.Forms.MessageBoxButtons.YesNo;
            this.grdSetupNSFCode.DialogDefaultButton = System.Windows.Forms.MessageBoxDefaultButton.Button1;
            this.grdSetupNSFCode.DialogIcon = System.Windows.Forms.MessageBoxIcon.Question;
            this.grdSetupNSFCode.EditBtnTag = "NordabexEditBtn";
            this.grdSetupNSFCode.EditBtnText = "Edit...";
            this.grdSetupNSFCode.EnableAddBtn = true;
            this.grdSetupNSFCode.EnableDeleteBtn = true;
            this.grdSetupNSFCode.EnableEditBtn = true;
            this.grdSetupNSFCode.FlatMode = false;
            this.grdSetupNSFCode.FormId = 0;
            this.grdSetupNSFCode.GridSize = new System.Drawing.Size(451, 239);
            this.grdSetupNSFCode.HeaderTextID = 0;
            this.grdSetupNSFCode.Location = new System.Drawing.Point(10, 10);
            this.grdSetupNSFCode.MessageID = 132;
            this.grdSetupNSFCode.Name = "grdSetupNSFCode";
            this.grdSetupNSFCode.Position = -1;
            this.grdSetupNSFCode.PrimaryKey = "NSFID";
            this.grdSetupNSFCode.ReadOnly = true;
            this.grdSetupNSFCode.SelectionMode = NORDABEX.UMS.FWK.UI.GridSelectionMode.RowSelect;
            this.grdSetupNSFCode.Size = new System.Drawing.Size(451, 278);
            this.grdSetupNSFCode.TabIndex = 1;
            this.grdSetupNSFCode.TableName = "NSF";
            this.grdSetupNSFCode.Tag = "grdSetupNSFCode";
            this.grdSetupNSFCode.TriBtnLocation = new System.Drawing.Point(136, 254);
            this.grdSetupNSFCode.WillNotifyStateChange = false;
            this.grdSetupNSFCode.AddClick += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.AddClickedHandler(this.grdSetupNSFCode_AddClick);
            this.grdSetupNSFCode.EditClick += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.EditClickedHandler(this.grdSetupNSFCode_EditClick);
            this.grdSetupNSFCode.DeleteClick += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.DeleteClickedHandler(this.grdSetupNSFCode_DeleteClick);
            // 
            // SetupNSFCode
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.CancelButton = null;
            this.ClientSize = new System.Drawing.Size(471, 294);
            this.Controls.Add(this.grdSetupNSFCode);
            this.Name = "SetupNSFCode";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Tag = "SetupNSFCode";
            this.Text = "Setup NSF Code";
            this.Controls.SetChildIndex(this.grdSetupNSFCode, 0);
            this.Controls.SetChildIndex(this.btnClose, 0);
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Method for loading data
        /// </summary>
        public override bool PreLoadData()
        {
            // Returns false after showing the error, so the caller learns that loading failed.
            // Facade errors show their own message, and other exceptions are turned into text by
            // CustomMessage.
            try
            {
                PopulateGrid();
                return true;
            }
            catch (FacadeException f)
            {
                MessageBox.Show(this.Owner, f.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            catch (Exception e)
            {
                MessageBox.Show(this.Owner, CustomMessage.Get(e), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }
        private void ApplyGridStyles()
        {
            DataGridTableStyle tableStyle1 = new DataGridTableStyle();
            // A DataGrid applies a table style only when its MappingName equals the bound list's
            // name, so this must match the table returned by ListNSFFees.
            tableStyle1.MappingName = dtbNSFFeeList.TableName;
            tableStyle1.RowHeadersVisible = false;

            DataGridColumnStyle columnStyleID = new NORDABEX.UMS.FWK.UI.DataGridColumnStyles.DataGridStringColumn();
            columnStyleID.HeaderText = "";
            columnStyleID.MappingName = "NSFID";
            columnStyleID.NullText = "";
            // A zero width keeps NSFID in the bound columns but hides it. The grid's PrimaryKey
            // refers to this column. DateAltered below is hidden the same way.
            columnStyleID.Width = 0;
            tableStyle1.GridColumnStyles.Add(columnStyleID);

            DataGridColumnStyle columnStyleDate = new NORDABEX.UMS.FWK.UI.DataGridColumnStyles.DataGridDateTimeColumn();
            columnStyleDate.HeaderText = "";
            columnStyleDate.MappingName = "DateAltered";
            columnStyleDate.NullText = "";
            columnStyleDate.Width = 0;
            tableStyle1.GridColumnStyles.Add(columnStyleDate);

            DataGridColumnStyle columnStyleNSFCode = new NORDABEX.UMS.FWK.UI.DataGridColumnStyles.DataGridStringColumn();
            columnStyleNSFCode.HeaderText = "";
            columnStyleNSFCode.MappingName = "NSFCode";
            columnStyleNSFCode.NullText = "";
            // The visible widths are 90 + 270 + 87 = 447 pixels, which fit inside the grid's
            // 451-pixel width.
            columnStyleNSFCode.Width = 90;
            tableStyle1.GridColumnStyles.Add(columnStyleNSFCode);

            DataGridColumnStyle columnStyleNSF = new NORDABEX.UMS.FWK.UI.DataGridColumnStyles.DataGridStringColumn();
            columnStyleNSF.HeaderText = "";
            columnStyleNSF.MappingName = "NSF";
            columnStyleNSF.NullText = "";
            columnStyleNSF.Width = 270;
            tableStyle1.GridColumnStyles.Add(columnStyleNSF);

            DataGridColumnStyle columnStyleDefault = new NORDABEX.UMS.FWK.UI.DataGridColumnStyles.DataGridCheckBoxColumn();
            columnStyleDefault.HeaderText = "";
            columnStyleDefault.MappingName = "IsDefault";
            columnStyleDefault.NullText = "";
            columnStyleDefault.Width = 87;
            columnStyleDefault.Alignment = HorizontalAlignment.Center;
            tableStyle1.GridColumnStyles.Add(columnStyleDefault);

            grdSetupNSFCode.TableStyles.Add(tableStyle1);

        }

        private void PopulateGrid()
        {
            dtbNSFFeeList = NORDABEX.UMS.Client.Utils.RemoteObjects
                .Invoke<ICompany, DataTable>(objNSFFeeDetail =>
                {
                    return objNSFFeeDetail.ListNSFFees(NORDABEXInit.CompanyID);
                });

            // Styles are added only on the first successful load. A second style with the same
            // mapping name would clash with the one already in the collection.
            if (grdSetupNSFCode.TableStyles.Count <= 0 && dtbNSFFeeList != null)
            {
                ApplyGridStyles();
            }

            // When the service returns null, the grid keeps its previous binding and contents.
            if (dtbNSFFeeList != null)
            {
                grdSetupNSFCode.DataSource = dtbNSFFeeList.DefaultView;
                grdSetupNSFCode.Refresh();
            }
        }
        private void grdSetupNSFCode_AddClick()
        {
            try
            {
                using (EditNSFCode editNSF = new EditNSFCode())
                {
                    // For the first code ever added (zero rows), the dialog forces it to be the
                    // default and locks the choice. If the table is null, the else branch runs and
                    // the flag is left free.
                    if (dtbNSFFeeList != null && dtbNSFFeeList.Rows.Count <= 0)
                    {
                        editNSF.IsDefault = true;
                        editNSF.IsDefaultEnabled = false;
                    }
                    else
                    {
                        editNSF.IsDefault = false;
                        editNSF.IsDefaultEnabled = true;
                    }
                    OpenAddDialog(editNSF, grdSetupNSFCode);
                    // The grid reloads after the dialog closes, whatever the dialog's result, so
                    // rows changed elsewhere also appear.
                    PopulateGrid();
                }
            }
            catch (FacadeException f)
            {
                MessageBox.Show(this, f.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception e)
            {
                MessageBox.Show(this, CustomMessage.Get(e), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }

        private void grdSetupNSFCode_EditClick()
        {
            try
            {
                using (EditNSFCode editNSF = new EditNSFCode())
                {
                    editNSF.DataSource = grdSetupNSFCode.EditRow();
                    // The default code stays default and cannot be unset here, so at least one
                    // default is kept. A DBNull in IsDefault makes the cast throw, which the
                    // generic handler reports.
                    if ((bool)grdSetupNSFCode.EditRow().Rows[0]["IsDefault"])
                    {
                        editNSF.IsDefault = true;
                        editNSF.IsDefaultEnabled = false;
                    }
                    else
                    {
                        editNSF.IsDefault = false;
                        editNSF.IsDefaultEnabled = true;
                    }
                    // The dialog was filled from the selected row above, so the edit starts from
                    // the stored values.
                    OpenEditDialog(editNSF, grdSetupNSFCode);
                    PopulateGrid();
                }
            }
            catch (FacadeException f)
            {
                MessageBox.Show(this, f.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception e)
            {
                MessageBox.Show(this, CustomMessage.Get(e), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }

        private void grdSetupNSFCode_DeleteClick()
        {
            try
            {
                // Every selected row is checked for the default flag. The default code is
                // refused with an information message and nothing is sent to the server.
                if (grdSetupNSFCode.GetSelectedRows().Rows.Cast<DataRow>().Any(row => (bool)row["IsDefault"]))
                {
                    MessageBox.Show(this, Globalization.GetMessage(ClientExceptionName.DefaultCannotDelete), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                else
                {
                    // GetDeleteXML gives the rows to delete in the form DeleteNSFFee expects. The
                    // grid is reloaded only after the call returns without an exception.
                    NORDABEX.UMS.Client.Utils.RemoteObjects
                        .Invoke<ICompany>(objNSFFeeDetail =>
                        {
                            objNSFFeeDetail.DeleteNSFFee(grdSetupNSFCode.GetDeleteXML());
                        });

                    PopulateGrid();
                }
            }
            catch (FacadeException f)
            {
                MessageBox.Show(this, f.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception e)
            {
                MessageBox.Show(this, CustomMessage.Get(e), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Only refresh requests from this grid trigger a reload. Requests from other senders are
        /// ignored.
        /// </summary>
        protected override void OnRefreshControl(object sender)
        {
            if (sender == grdSetupNSFCode)
            {
                PopulateGrid();
            }
        }

    }
}
