/*
 * Lists units of measure in one grid with add, edit and delete buttons, reading and deleting them
 * through the remote ICodeLibrary service. PreLoadData triggers PopulateGrid, which replaces
 * dtbMeasureUnit with the fetched table, builds the grid's table style once, and rebinds the grid.
 * The style takes its mapping name from the fetched table, so it can only be built after the first
 * fetch. Add and edit open an EditUnitOfMeasure dialog through the base form's helpers, and each
 * successful action ends by reloading the table.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Utils;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.DataGridColumnStyles;
using NORDABEX.UMS.FWK.UI.DataGrid;
using FormModes = NORDABEX.UMS.FWK.UI.FormMode;

namespace NORDABEX.UMS.Client.Forms.CodeLibrary
{
    /// <summary>
    /// Display Unit of Measures
    /// </summary>
    public class SetupUnitOfMeasure : NordabexBaseSetupForm
    {
        private System.ComponentModel.IContainer components;
        #region WinForms
        private NordabexDataGridTbg grdSetupUnitofMeasure;
        /// <summary>
        /// Starts as an empty table so it is never null. PopulateGrid replaces it with the server's
        /// table on each load, and the add path hands the current instance to OpenAddDialog.
        /// </summary>
        DataTable dtbMeasureUnit = new DataTable();
        #endregion
        #region constructor

        public SetupUnitOfMeasure()
        {
            // Builds the grid and wires its three buttons; data arrives later through PreLoadData.
            InitializeComponent();
        }
        #endregion

        #region dispose

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.grdSetupUnitofMeasure = new NORDABEX.UMS.FWK.UI.DataGrid.NordabexDataGridTbg();
            this.SuspendLayout();
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(308, 260);
            this.btnClose.Name = "btnClose";
            this.btnClose.TabIndex = 10;
            this.btnClose.Tag = "btnClose";
            // 
            // grdSetupUnitofMeasure
            // 
            this.grdSetupUnitofMeasure.AddBtnTag = "NordabexAddBtn";
            this.grdSetupUnitofMeasure.AddBtnText = "Add...";
            this.grdSetupUnitofMeasure.DataMember = "";
            this.grdSetupUnitofMeasure.DataSource = null;
            this.grdSetupUnitofMeasure.DeleteBtnTag = "NordabexDeleteBtn";
            this.grdSetupUnitofMeasure.DeleteBtnText = "Delete";
            this.grdSetupUnitofMeasure.DeleteTitleID = 10;
            this.grdSetupUnitofMeasure.DialogButtons = System.Windows.Forms.MessageBoxButtons.YesNo;
            this.grdSetupUnitofMeasure.DialogDefaultButton = System.Windows.Forms.MessageBoxDefaultButton.Button1;
            this.grdSetupUnitofMeasure.DialogIcon = System.Windows.Forms.MessageBoxIcon.Question;
            this.grdSetupUnitofMeasure.EditBtnTag = "NordabexEditBtn";
            this.grdSetupUnitofMeasure.EditBtnText = "Edit...";
            this.grdSetupUnitofMeasure.EnableAddBtn = true;
            this.grdSetupUnitofMeasure.EnableDeleteBtn = true;
            this.grdSetupUnitofMeasure.EnableEditBtn = true;
            this.grdSetupUnitofMeasure.FlatMode = false;
            this.grdSetupUnitofMeasure.FormId = 0;
            this.grdSetupUnitofMeasure.GridSize = new System.Drawing.Size(370, 240);
            this.grdSetupUnitofMeasure.HeaderTextID = 0;
            this.grdSetupUnitofMeasure.Location = new System.Drawing.Point(10, 10);
            this.grdSetupUnitofMeasure.MessageID = 132;
            this.grdSetupUnitofMeasure.Name = "grdSetupUnitofMeasure";
            this.grdSetupUnitofMeasure.Position = -1;
            this.grdSetupUnitofMeasure.PrimaryKey = "MeasureUnitID";
            this.grdSetupUnitofMeasure.ReadOnly = true;
            this.grdSetupUnitofMeasure.SelectionMode = NORDABEX.UMS.FWK.UI.GridSelectionMode.FullRow;
            this.grdSetupUnitofMeasure.Size = new System.Drawing.Size(373, 273);
            this.grdSetupUnitofMeasure.TabIndex = 1;
            this.grdSetupUnitofMeasure.TableName = "MeasureUnit";
            this.grdSetupUnitofMeasure.TriBtnLocation = new System.Drawing.Point(58, 250);
            this.grdSetupUnitofMeasure.WillNotifyStateChange = false;
            this.grdSetupUnitofMeasure.EditClick += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.EditClickedHandler(this.grdSetupUnitofMeasure_EditClicked);
            this.grdSetupUnitofMeasure.AddClick += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.AddClickedHandler(this.grdSetupUnitofMeasure_AddClicked);
            this.grdSetupUnitofMeasure.DeleteClick += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.DeleteClickedHandler(this.grdSetupUnitofMeasure_DeleteClicked);
            // 
            // SetupUnitOfMeasure
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.CancelButton = null;
            this.ClientSize = new System.Drawing.Size(393, 294);
            this.Controls.Add(this.grdSetupUnitofMeasure);
            this.Name = "SetupUnitOfMeasure";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Tag = "SetupUnitOfMeasure";
            this.Text = "Setup Unit Of Measure";
            this.Controls.SetChildIndex(this.grdSetupUnitofMeasure, 0);
            this.Controls.SetChildIndex(this.btnClose, 0);
            this.ResumeLayout(false);

        }
        #endregion

        #region Form Handler
        /// <summary>
        /// To fill the grid initially.
        /// </summary>
        /// <returns>Boolean</returns>
        public override bool PreLoadData()
        {
            try
            {
                // Any failure in the first load is shown to the user and turns into a false
                // return.
                this.PopulateGrid();
                return true;
            }
            catch (FacadeException oEx)
            {
                MessageBox.Show(this.Owner, oEx.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            catch (Exception ex)
            {
                MessageBox.Show(this.Owner, CustomMessage.Get(ex, ErrorType.Default), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }
        #endregion

        #region private methods

        /// <summary>
        /// To populate the grid
        /// </summary>
        private void PopulateGrid()
        {
            // Each call assigns a new table instance, so any code still holding the previous
            // instance no longer sees the current rows.
            dtbMeasureUnit = RemoteObjects.Invoke<ICodeLibrary, DataTable>((ICodeLibrary objCodeLibrary) => { return objCodeLibrary.ListUnitsofMeasure(); });
            // The style is built only on the first load, after the fetch, because ApplyGridStyle
            // reads the fetched table's TableName; later loads reuse it.
            if (grdSetupUnitofMeasure.TableStyles.Count == 0)
            {
                this.ApplyGridStyle();
            }

            grdSetupUnitofMeasure.DataSource = dtbMeasureUnit;
            // Repaints the grid after the rebind.
            grdSetupUnitofMeasure.Refresh();
        }
        /// <summary>
        /// For applying grid styles
        /// </summary>
        private void ApplyGridStyle()
        {
            DataGridTableStyle objTableStyle = new DataGridTableStyle();
            // Mapping to the fetched table's own name keeps the style matched to whatever name the
            // server gives it; run before any fetch, it would take the initial unnamed table's
            // name.
            objTableStyle.MappingName = dtbMeasureUnit.TableName;
            objTableStyle.RowHeadersVisible = false;


            DataGridColumnStyle colStMeasureUnitID = new DataGridIntegerColumn();
            colStMeasureUnitID.MappingName = "MeasureUnitID";
            colStMeasureUnitID.HeaderText = "";
            colStMeasureUnitID.NullText = "";
            // Width 0 hides the key column while keeping it bound for the grid's PrimaryKey,
            // MeasureUnitID.
            colStMeasureUnitID.Width = 0;
            objTableStyle.GridColumnStyles.Add(colStMeasureUnitID);

            DataGridColumnStyle colStMeasureUnitCode = new DataGridStringColumn();
            colStMeasureUnitCode.MappingName = "MeasureUnitCode";
            colStMeasureUnitCode.HeaderText = "";
            colStMeasureUnitCode.NullText = "";
            colStMeasureUnitCode.Width = 100;
            colStMeasureUnitCode.ReadOnly = true;
            objTableStyle.GridColumnStyles.Add(colStMeasureUnitCode);

            DataGridColumnStyle colStMeasureUnit = new DataGridStringColumn();
            colStMeasureUnit.MappingName = "MeasureUnit";
            colStMeasureUnit.HeaderText = "";
            colStMeasureUnit.NullText = "";
            colStMeasureUnit.Width = 250;
            colStMeasureUnit.ReadOnly = true;
            objTableStyle.GridColumnStyles.Add(colStMeasureUnit);

            DataGridColumnStyle colStDateAltered = new DataGridDateTimeColumn();
            colStDateAltered.MappingName = "DateAltered";
            colStDateAltered.HeaderText = "";
            colStDateAltered.NullText = "";
            // DateAltered is bound but hidden in the same way as the key column.
            colStDateAltered.Width = 0;
            colStDateAltered.ReadOnly = true;
            objTableStyle.GridColumnStyles.Add(colStDateAltered);

            grdSetupUnitofMeasure.TableStyles.Add(objTableStyle);
        }
        #endregion

        #region Button Events
        /// <summary>
        /// To add the measure  Unit.
        /// </summary>
        private void grdSetupUnitofMeasure_AddClicked()
        {
            try
            {
                using (EditUnitOfMeasure objEditLot = new EditUnitOfMeasure())
                {
                    // The mode is set on this setup form, not on the dialog, and the table rather
                    // than the grid is passed to OpenAddDialog.
                    this.FormMode = (int)FormModes.Add;
                    this.OpenAddDialog(objEditLot, dtbMeasureUnit);
                    PopulateGrid();
                }
            }
            catch (FacadeException oEx)
            {
                MessageBox.Show(this, oEx.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.Default), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// To edit the Measure Unit.
        /// </summary>
        private void grdSetupUnitofMeasure_EditClicked()
        {
            try
            {
                using (EditUnitOfMeasure objEditTestingCompany = new EditUnitOfMeasure())
                {
                    objEditTestingCompany.FormParent = this;
                    this.FormMode = (int)FormModes.Edit;
                    // FormParent is set on the dialog and Edit mode on this form before the base
                    // helper opens the dialog against the grid; the using block disposes the
                    // dialog afterwards.
                    OpenEditDialog(objEditTestingCompany, grdSetupUnitofMeasure);
                    PopulateGrid();
                }
            }
            catch (FacadeException oEx)
            {
                MessageBox.Show(this, oEx.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.Default), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// To delete the MEasure Unit
        /// </summary>
        private void grdSetupUnitofMeasure_DeleteClicked()
        {
            try
            {
                // GetDeleteXML is evaluated inside the lambda, so it runs only when
                // RemoteObjects.Invoke calls it with the ICodeLibrary instance.
                RemoteObjects.Invoke((ICodeLibrary objCodeLibrary) => { objCodeLibrary.DeleteUnitofMeasure(this.grdSetupUnitofMeasure.GetDeleteXML()); });
                PopulateGrid();
            }
            catch (FacadeException oEx)
            {
                MessageBox.Show(this, oEx.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.Default), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion
        protected override void OnRefreshControl(object sender)
        {
            // Only refreshes that come from the grid reload the table.
            if (sender == (object)this.grdSetupUnitofMeasure)
            {
                this.PopulateGrid();
            }
        }
    }
}
