/*
 * Base user control that shows an optional title label above a read-only document grid with Add,
 * Edit and Delete buttons. The constructor wires the grid's button events to the virtual
 * OnAddClicked, OnEditClicked and OnDeleteClicked hooks, which are empty here for derived controls
 * to fill. It also rearranges the button strip into a right-aligned row docked below the grid.
 * Loading runs RefreshDocuments, then RefreshDocumentsCore, then the DataSource setter, then
 * SetDataSourceCore, and finally reaches the grid. Column styles come from
 * CreateGridTableStyleCore through CreateGridTableStyle.
 */
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Common.Utils;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.FWK.UI;
using static NORDABEX.UMS.FWK.UI.ControlEnumerations;
using NORDABEX.UMS.FWK.UI.DataGrid;
using NORDABEX.UMS.FWK.UI.DataGridColumnStyles;
using NORDABEX.UMS.FWK.UI.Label;
using NORDABEX.UMS.FWK.UI.Panel;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using NordabexBtnGrp = NORDABEX.UMS.FWK.UI.NordabexBtnGrp;
using ClientExceptionName = NORDABEX.UMS.FWK.UI.ControlEnumerations.ClientExceptionName;

namespace NORDABEX.UMS.Client.Controls.Customer
{
    public class DocumentsGridControl : NordabexUserControl
    {
        #region Events

        /// <summary>
        /// Re-raised from the inner grid's own DataSourceChanged event by
        /// grdDocuments_DataSourceChanged. The attributes expose it in the designer.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Always)]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public event EventHandler DataSourceChanged;


        /// <summary>
        /// Raised after every RefreshDocuments call, including when the fetch throws.
        /// </summary>
        public event EventHandler Refreshed;

        #endregion Events


        #region Components

        private IContainer components;
        private NordabexLabel lblTitle;
        private NordabexDataGridTbg grdDocuments;
        #endregion Components


        #region Public Properties

        public bool TitleLabelVisible
        {
            get { return lblTitle.Visible; }
            set { lblTitle.Visible = value; }
        }

        public string TitleLabelName
        {
            get { return lblTitle.Name; }
            set { lblTitle.Name = value; }
        }

        /// <summary>
        /// The setter routes the value through SetDataSourceCore, so the getter returns what the
        /// grid holds after unwrapping, not the original value. For example, setting a DataSet on
        /// the customer control returns its DataTable.
        /// </summary>
        public object DataSource
        {
            get { return grdDocuments.DataSource; }
            set
            {
                grdDocuments.DataSource = SetDataSourceCore(value);
                grdDocuments.Refresh();
            }
        }

        /// <summary>
        /// Exposes the inner grid so that derived constructors can set its key, table name,
        /// messages and form ID.
        /// </summary>
        public NordabexDataGridTbg DocumentsGridGroup
        {
            get { return grdDocuments; }
        }

        public int CustomerID { get; set; }

        public int FormID { get; set; }

        public int ActivityID { get; set; }

        #endregion Public Properties


        #region Constructor

        public DocumentsGridControl()
        {

            // Must run first because it creates grdDocuments, which every following line uses.
            InitializeComponent();

            this.SuspendLayout();
            this.Padding = new Padding(5);

            // DocumentsGridGroup
            grdDocuments.AddClick += new NordabexBtnGrp.AddClickedHandler(grdDocuments_AddClick);
            grdDocuments.EditClick += new NordabexBtnGrp.EditClickedHandler(grdDocuments_EditClick);
            grdDocuments.DeleteClick += new NordabexBtnGrp.DeleteClickedHandler(grdDocuments_DeleteClick);

            //DataSource Changed
            grdDocuments.DataSourceChanged += new EventHandler(grdDocuments_DataSourceChanged);

            // nordabexTriBtn
            NordabexTableLayoutPanel nordabexTableLayoutPanel3 = new NordabexTableLayoutPanel();
            // Layout is suspended on each container while it changes and resumed in reverse order
            // at the end, so the buttons are laid out once.
            grdDocuments.SuspendLayout();
            grdDocuments.nordabexTriBtn.SuspendLayout();
            nordabexTableLayoutPanel3.SuspendLayout();
            grdDocuments.nordabexTriBtn.Dock = DockStyle.Bottom;
            grdDocuments.nordabexTriBtn.Margin = new Padding(0, 5, 0, 0);
            grdDocuments.nordabexTriBtn.Controls.Add(nordabexTableLayoutPanel3);

            // nordabexTableLayoutPanel3
            nordabexTableLayoutPanel3.Dock = DockStyle.Fill;
            // Four columns: the first, at 100 percent, absorbs the spare width, and the three
            // auto-size columns hold Add, Edit and Delete. This keeps the buttons right-aligned in
            // that order.
            nordabexTableLayoutPanel3.GrowStyle = TableLayoutPanelGrowStyle.AddColumns;
            nordabexTableLayoutPanel3.ColumnCount = 4;
            nordabexTableLayoutPanel3.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            nordabexTableLayoutPanel3.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            nordabexTableLayoutPanel3.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            nordabexTableLayoutPanel3.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            nordabexTableLayoutPanel3.Controls.Add(grdDocuments.nordabexTriBtn.NordabexAddBtn, 1, 0);
            nordabexTableLayoutPanel3.Controls.Add(grdDocuments.nordabexTriBtn.NordabexEditBtn, 2, 0);
            nordabexTableLayoutPanel3.Controls.Add(grdDocuments.nordabexTriBtn.NordabexDeleteBtn, 3, 0);
            nordabexTableLayoutPanel3.RowCount = 1;
            nordabexTableLayoutPanel3.RowStyles.Add(new RowStyle());

            //CusitableLayout buttons
            grdDocuments.nordabexTriBtn.NordabexAddBtn.Dock = DockStyle.Fill;
            grdDocuments.nordabexTriBtn.NordabexEditBtn.Dock = DockStyle.Fill;
            grdDocuments.nordabexTriBtn.NordabexDeleteBtn.Dock = DockStyle.Fill;

            // The grid fills the space left above the bottom-docked buttons. Bringing it to the
            // front makes WinForms dock it after the edge-docked strip, so it takes only the
            // remaining area.
            grdDocuments.grdBaseEx.Dock = DockStyle.Fill;
            grdDocuments.grdBaseEx.Margin = new Padding(0, 0, 0, 5);

            grdDocuments.grdBaseEx.BringToFront();

            nordabexTableLayoutPanel3.ResumeLayout(false);
            grdDocuments.nordabexTriBtn.ResumeLayout(false);
            grdDocuments.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion Constructor


        #region Component Designer generated code

        /// <summary>
        /// The title label starts hidden. The grid is read-only, selects rows by checkbox, and has
        /// a null PrimaryKey and TableName until a derived control sets them.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lblTitle = new NORDABEX.UMS.FWK.UI.Label.NordabexLabel(this.components);
            this.grdDocuments = new NORDABEX.UMS.FWK.UI.DataGrid.NordabexDataGridTbg();
            this.SuspendLayout();

            // lblTitle
            this.lblTitle.AutoSize = true;
            this.lblTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblTitle.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblTitle.Location = new System.Drawing.Point(0, 0);
            this.lblTitle.Name = "grdNoteAttachments";
            this.lblTitle.Size = new System.Drawing.Size(33, 13);
            this.lblTitle.TabIndex = 0;
            this.lblTitle.Text = "";
            this.lblTitle.Visible = false;

            // grdDocuments
            this.grdDocuments.AddBtnTag = "NordabexAddBtn";
            this.grdDocuments.AddBtnText = "";
            this.grdDocuments.AllowNavigation = true;
            this.grdDocuments.DataMember = "";
            this.grdDocuments.DataSource = null;
            this.grdDocuments.DeleteBtnTag = "NordabexDeleteBtn";
            this.grdDocuments.DeleteBtnText = "";
            this.grdDocuments.DeleteDialogResult = System.Windows.Forms.DialogResult.None;
            this.grdDocuments.DeleteTitleID = 0;
            this.grdDocuments.DialogButtons = System.Windows.Forms.MessageBoxButtons.YesNo;
            this.grdDocuments.DialogDefaultButton = System.Windows.Forms.MessageBoxDefaultButton.Button1;
            this.grdDocuments.DialogIcon = System.Windows.Forms.MessageBoxIcon.Question;
            this.grdDocuments.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdDocuments.EditBtnTag = "NordabexEditBtn";
            this.grdDocuments.EditBtnText = "";
            this.grdDocuments.EnableAddBtn = true;
            this.grdDocuments.EnableDeleteBtn = true;
            this.grdDocuments.EnableEditBtn = true;
            this.grdDocuments.EnableMultipleSelection = true;
            this.grdDocuments.FlatMode = false;
            this.grdDocuments.FormId = 0;
            this.grdDocuments.GridSize = new System.Drawing.Size(510, 200);
            this.grdDocuments.HeaderKey = null;
            this.grdDocuments.HeaderTextID = 0;
            this.grdDocuments.IsColumnResized = false;
            this.grdDocuments.Location = new System.Drawing.Point(0, 13);
            this.grdDocuments.MessageID = 132;
            this.grdDocuments.Name = "grdDocuments";
            this.grdDocuments.Position = -1;
            this.grdDocuments.PrimaryKey = null;
            this.grdDocuments.ReadOnly = true;
            this.grdDocuments.SelectionMode = NORDABEX.UMS.FWK.UI.GridSelectionMode.CheckboxChange;
            this.grdDocuments.Size = new System.Drawing.Size(200, 187);
            this.grdDocuments.TabIndex = 0;
            this.grdDocuments.TableName = null;
            this.grdDocuments.TriBtnLocation = new System.Drawing.Point(394, 208);
            this.grdDocuments.TriButtonAlignment = NORDABEX.UMS.FWK.UI.ButtonAlignment.RowEnd;
            this.grdDocuments.WillNotifyStateChange = false;

            // DocumentsGridControl
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this.grdDocuments);
            this.Controls.Add(this.lblTitle);
            this.Name = "DocumentsGridControl";
            this.Size = new System.Drawing.Size(200, 200);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion Component Designer generated code


        #region Private Methods

        private void grdDocuments_AddClick()
        {
            OnAddClicked();
        }

        private void grdDocuments_EditClick()
        {
            OnEditClicked();
        }

        private void grdDocuments_DeleteClick()
        {
            OnDeleteClicked();
        }

        private void grdDocuments_DataSourceChanged(object sender, EventArgs e)
        {
            this.RaiseEvent(this.DataSourceChanged);
        }

        /// <summary>
        /// These empty hooks mean a plain DocumentsGridControl ignores button clicks until a
        /// subclass overrides them.
        /// </summary>
        protected virtual void OnAddClicked()
        {
        }

        protected virtual void OnEditClicked()
        {
        }

        protected virtual void OnDeleteClicked()
        {
        }

        /// <summary>
        /// Reads DocumentID and isSecured from the clicked row. A value that fails to parse becomes
        /// 0 or false, and only a NoPermission result shows a message.
        /// </summary>
        protected virtual void OnLinkClicked(LinkColumnClickEventArgs e)
        {
            try
            {
                long docID = -1;
                bool isSecure = true;

                DataRowView row = (DataRowView)e.RowView;

                long.TryParse(row.Row["DocumentID"].ToString(), out docID);
                bool.TryParse(row.Row["isSecured"].ToString(), out isSecure);
                int iPermission = NORDABEX.UMS.FWK.UI.AccessManager.GetPermission((int)UMSActivity.VIEW_SECURE_DOCUMENTS);
                OpenDocumentResult result = DocumentUtils.OpenDocument(docID, isSecure);

                if (result == OpenDocumentResult.NoPermission)
                    MessageBox.Show(ResourceHolder.GetMessage(ClientExceptionName.UnauthorizedAccess));

            }
            catch (NORDABEX.UMS.ExceptionManager.FacadeException ex)
            {
                MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        protected virtual void OnDocumentGridTableStylesCollectionChanged(CollectionChangeEventArgs e)
        {
        }

        #endregion Private Methods


        #region Public Methods

        /// <summary>
        /// Exceptions from RefreshDocumentsCore propagate to the caller, and the DataSource is left
        /// unchanged in that case.
        /// </summary>
        public void RefreshDocuments()
        {
            try
            {
                this.DataSource = RefreshDocumentsCore();
            }
            finally
            {
                // Raised in the finally block, so listeners hear about every attempt, whether it
                // succeeds or fails.
                this.RaiseEvent(this.Refreshed);
            }
        }

        /// <summary>
        /// Clears the styles first, so each call leaves at most one style added here. If the core
        /// method returns null, the grid is left with no table style and shows its default columns.
        /// </summary>
        public void CreateGridTableStyle()
        {
            ClearGridTableStyleCore();

            DataGridTableStyle tableStyle = CreateGridTableStyleCore();

            if (tableStyle != null)
            {
                this.grdDocuments.TableStyles.Add(tableStyle);
            }
        }

        protected virtual object SetDataSourceCore(object DataContainer)
        {
            return DataContainer;
        }

        protected virtual object RefreshDocumentsCore()
        {
            // The base returns null, so refreshing a plain instance sets the grid's DataSource to
            // null.
            return null;
        }

        protected virtual DataGridTableStyle CreateGridTableStyleCore()
        {
            return null;
        }

        protected virtual void ClearGridTableStyleCore()
        {
            this.grdDocuments.TableStyles.Clear();
        }

        #endregion Public Methods
    }
}
