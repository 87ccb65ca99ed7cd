using NORDABEX.UMS.Client.Common.Utils.ControlPanel;
using NORDABEX.UMS.Client.Controls.Common;
using NORDABEX.UMS.Client.Presentation.Forms;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.FWK.UI.Label;
using NORDABEX.UMS.FWK.UI.Panel;
using NORDABEX.UMS.FWK.UI.TabControl;
using NORDABEX.UMS.FWK.UI.ToolStrip;
using System.ComponentModel;
using System.Windows.Forms;

namespace NORDABEX.UMS.Client.Common
{
    /// <summary>
    /// Represents a base form utilized for managing customer and location accounts within the application.
    /// This form extends <see cref="NordabexBaseEditForm"/> and encapsulates shared controls and functionality
    /// required for both customer and location entity management.
    /// </summary>
    public partial class ControlPanelBase : NordabexBaseEditForm, ITransferSearch, ICustomerSearch
    {
        #region Form elements

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ControlPanelBase));
            _CustomerInfoPaneElementHost = new FormElementHost();
            _LocationInfoPaneElementHost = new FormElementHost();
            CustomerBasicInfoControl = new CustomerBasicInfoControl();
            LocationBasicInfoControl = new LocationBasicInfoControl();
            tscControlPanel = new NordabexToolStripContainer();
            tsCommands = new NordabexToolStrip();
            tsbBack = new NordabexToolStripSplitButton();
            tsbClear = new NordabexToolStripButton();
            tsbSave = new NordabexToolStripButton();
            tssSave = new ToolStripSeparator();
            tsbRefresh = new NordabexToolStripButton();
            tssAdd = new ToolStripSeparator();
            tsdAdd = new NordabexToolStripDropDownButton();
            tsmAddCustomer = new NordabexToolStripMenuItem();
            tsmAddLocation = new NordabexToolStripMenuItem();
            tsdApplyLocationTemplate = new NordabexToolStripMenuItem();
            tsmManageLocationTemplates = new NordabexToolStripMenuItem();
            tsmCreateLocationTemplate = new NordabexToolStripMenuItem();
            tsdMove = new NordabexToolStripDropDownButton();
            tsmMoveInCust = new NordabexToolStripMenuItem();
            tsmMoveOut = new NordabexToolStripMenuItem();
            tsmCancelMoveIn = new NordabexToolStripMenuItem();
            tsmDeleteCustomer = new NordabexToolStripMenuItem();
            tsmDeleteLocation = new NordabexToolStripMenuItem();
            tssTrans = new ToolStripSeparator();
            tsbPayment = new NordabexToolStripButton();
            tsbMiscFee = new NordabexToolStripButton();
            tsbTransfer = new NordabexToolStripButton();
            tsbScheduleFinal = new NordabexToolStripButton();
            tsbProcessBill = new NordabexToolStripButton();
            tsdSize = new NordabexToolStripDropDownButton();
            tsmIncrease = new NordabexToolStripMenuItem();
            tsmDecrease = new NordabexToolStripMenuItem();
            tsmFitToScreen = new NordabexToolStripMenuItem();
            _custLocInfoPanel = ACPResizeUtils.CreateTable("ControlPanelBaseCustLocInfoPanel");
            _mainPanel = ACPResizeUtils.CreateTable("ControlPanelBaseMainPanel");
            ((ISupportInitialize)eprValidate).BeginInit();
            tscControlPanel.BottomToolStripPanel.SuspendLayout();
            tscControlPanel.ContentPanel.SuspendLayout();
            tscControlPanel.SuspendLayout();
            tsCommands.SuspendLayout();
            _custLocInfoPanel.SuspendLayout();
            _mainPanel.SuspendLayout();
            SuspendLayout();
            // 
            // ocgOKCancel
            // 
            ocgOKCancel.CancelBtnVisible = true;
            ocgOKCancel.Location = new System.Drawing.Point(785, 592);
            ocgOKCancel.Visible = false;
            // 
            // _CustomerInfoPaneElementHost
            // 
            _CustomerInfoPaneElementHost.BackColorTransparent = true;
            _CustomerInfoPaneElementHost.Dock = DockStyle.Fill;
            _CustomerInfoPaneElementHost.Name = "_CustomerInfoPaneElementHost";
            _CustomerInfoPaneElementHost.Child = null;
            // 
            // _LocationInfoPaneElementHost
            // 
            _LocationInfoPaneElementHost.BackColorTransparent = true;
            _LocationInfoPaneElementHost.Dock = DockStyle.Fill;
            _LocationInfoPaneElementHost.Name = "_LocationInfoPaneElementHost";
            _LocationInfoPaneElementHost.Child = null;
            // 
            // CustomerBasicInfoControl
            // 
            CustomerBasicInfoControl.BorderStyle = BorderStyle.Fixed3D;
            CustomerBasicInfoControl.Dock = DockStyle.Fill;
            CustomerBasicInfoControl.Name = "CustomerBasicInfoControl";
            // 
            // LocationBasicInfoControl
            // 
            LocationBasicInfoControl.BorderStyle = BorderStyle.Fixed3D;
            LocationBasicInfoControl.Dock = DockStyle.Fill;
            LocationBasicInfoControl.Name = "LocationBasicInfoControl";
            // 
            // tscControlPanel
            // 
            // 
            // tscControlPanel.BottomToolStripPanel
            // 
            tscControlPanel.BottomToolStripPanel.Controls.Add(tsCommands);
            tscControlPanel.Dock = DockStyle.Fill;
            tscControlPanel.IsLabelFromResource = false;
            tscControlPanel.Margin = tscControlPanel.Padding = Padding.Empty;
            tscControlPanel.Name = "tscControlPanel";
            tscControlPanel.Text = "toolStripContainer1";
            // 
            // tscControlPanel.ContentPanel
            // 
            tscControlPanel.ContentPanel.Padding = ACPSizeManager.ControlPadding;
            // 
            // tsCommands
            // 
            tsCommands.BackColor = System.Drawing.Color.DarkGray;
            tsCommands.GripStyle = ToolStripGripStyle.Hidden;
            tsCommands.IsLabelFromResource = false;
            tsCommands.Items.AddRange(new ToolStripItem[] { tsdSize, tsbBack, tsbClear, tsbSave, tssSave, tsbRefresh, tssAdd, tsdAdd, tsdMove, tssTrans, tsbPayment, tsbMiscFee, tsbTransfer, tsbScheduleFinal, tsbProcessBill });
            tsCommands.LayoutStyle = ToolStripLayoutStyle.HorizontalStackWithOverflow;
            tsCommands.Name = "tsCommands";
            tsCommands.RenderMode = ToolStripRenderMode.System;
            tsCommands.Stretch = true;
            tsCommands.Paint += TsCommands_Paint;
            // 
            // tsbBack
            // 
            tsbBack.DialogResult = DialogResult.None;
            tsbBack.Image = Properties.Resources.back_24;
            tsbBack.IsLabelFromResource = true;
            tsbBack.Name = "tsbBack";
            tsbBack.SelectNextWhenDisabled = false;
            tsbBack.Tag = "btnBackNoArrow";
            tsbBack.Text = "Back";
            tsbBack.ButtonClick += tsbBack_ButtonClick;
            tsbBack.DropDownOpening += tsbBack_DropDownOpening;
            // 
            // tsbClear
            // 
            tsbClear.Alignment = ToolStripItemAlignment.Right;
            tsbClear.DialogResult = DialogResult.None;
            tsbClear.Image = Properties.Resources.x_mark_icon;
            tsbClear.IsLabelFromResource = true;
            tsbClear.Name = "tsbClear";
            tsbClear.SelectNextWhenDisabled = false;
            tsbClear.Tag = "btnClear";
            tsbClear.Text = "Clear";
            tsbClear.Click += tsbClear_Click;
            // 
            // tsbSave
            // 
            tsbSave.Alignment = ToolStripItemAlignment.Right;
            tsbSave.DialogResult = DialogResult.None;
            tsbSave.Enabled = false;
            tsbSave.Image = Properties.Resources.check;
            tsbSave.IsLabelFromResource = true;
            tsbSave.Name = "tsbSave";
            tsbSave.SelectNextWhenDisabled = false;
            tsbSave.Tag = "btnSave";
            tsbSave.Text = "Save";
            // 
            // tssSave
            // 
            tssSave.Alignment = ToolStripItemAlignment.Right;
            tssSave.Name = "tssSave";
            // 
            // tsbRefresh
            // 
            tsbRefresh.DialogResult = DialogResult.None;
            tsbRefresh.Image = Properties.Resources.reload_64;
            tsbRefresh.IsLabelFromResource = true;
            tsbRefresh.Name = "tsbRefresh";
            tsbRefresh.SelectNextWhenDisabled = false;
            tsbRefresh.Tag = "btnRefresh";
            tsbRefresh.Text = "Refresh";
            tsbRefresh.Click += tsbRefresh_Click;
            // 
            // tssAdd
            // 
            tssAdd.Name = "tssAdd";
            // 
            // tsdAdd
            // 
            tsdAdd.DialogResult = DialogResult.None;
            tsdAdd.DropDownItems.AddRange(new ToolStripItem[] { tsmAddCustomer, tsmAddLocation, tsdApplyLocationTemplate });
            tsdAdd.Image = Properties.Resources.add_24;
            tsdAdd.IsLabelFromResource = true;
            tsdAdd.Name = "tsdAdd";
            tsdAdd.SelectNextWhenDisabled = false;
            tsdAdd.Tag = "btnAdd";
            tsdAdd.Text = "Add";
            // 
            // tsmAddCustomer
            // 
            tsmAddCustomer.DialogResult = DialogResult.None;
            tsmAddCustomer.Image = Properties.Resources.administrator_add_64;
            tsmAddCustomer.IsLabelFromResource = true;
            tsmAddCustomer.Name = "tsmAddCustomer";
            tsmAddCustomer.SelectNextWhenDisabled = false;
            tsmAddCustomer.Tag = "btnAddCustomer";
            tsmAddCustomer.Text = "Add Customer";
            tsmAddCustomer.Click += CreateAccount;
            // 
            // tsmAddLocation
            // 
            tsmAddLocation.DialogResult = DialogResult.None;
            tsmAddLocation.Image = Properties.Resources.home_add_64;
            tsmAddLocation.IsLabelFromResource = true;
            tsmAddLocation.Name = "tsmAddLocation";
            tsmAddLocation.SelectNextWhenDisabled = false;
            tsmAddLocation.Tag = "btnAddLocation";
            tsmAddLocation.Text = "Add Location";
            tsmAddLocation.Click += CreateLocation;
            // 
            // tsdApplyLocationTemplate
            // 
            tsdApplyLocationTemplate.DialogResult = DialogResult.None;
            tsdApplyLocationTemplate.DropDownItems.AddRange(new ToolStripItem[]
            {
                tsmManageLocationTemplates,
                tsmCreateLocationTemplate
            });
            tsdApplyLocationTemplate.Image = Properties.Resources.home_add_64;
            tsdApplyLocationTemplate.IsLabelFromResource = true;
            tsdApplyLocationTemplate.Name = "tsdApplyLocationTemplate";
            tsdApplyLocationTemplate.SelectNextWhenDisabled = false;
            tsdApplyLocationTemplate.Tag = "tsdApplyLocationTemplate";
            tsdApplyLocationTemplate.Text = "Add With Location Template";
            // 
            // tsmManageLocationTemplates
            // 
            tsmManageLocationTemplates.DialogResult = DialogResult.None;
            tsmManageLocationTemplates.IsLabelFromResource = true;
            tsmManageLocationTemplates.Name = "tsmManageLocationTemplates";
            tsmManageLocationTemplates.SelectNextWhenDisabled = false;
            tsmManageLocationTemplates.Tag = "tsmManageLocationTemplates";
            tsmManageLocationTemplates.Text = "Manage Location Templates";
            tsmManageLocationTemplates.Click += tsmManageLocationTemplates_Click;
            // 
            // tsmCreateLocationTemplate
            // 
            tsmCreateLocationTemplate.DialogResult = DialogResult.None;
            tsmCreateLocationTemplate.IsLabelFromResource = true;
            tsmCreateLocationTemplate.Name = "tsmCreateLocationTemplate";
            tsmCreateLocationTemplate.SelectNextWhenDisabled = false;
            tsmCreateLocationTemplate.Tag = "tsmCreateLocationTemplate";
            tsmCreateLocationTemplate.Text = "Save As Template";
            tsmCreateLocationTemplate.Click += tsmCreateLocationTemplate_Click;
            // 
            // tsdMove
            // 
            tsdMove.DialogResult = DialogResult.None;
            tsdMove.DropDownItems.AddRange(new ToolStripItem[]
            {
                tsmMoveInCust,
                tsmMoveOut,
                tsmCancelMoveIn,
                tsmDeleteCustomer,
                tsmDeleteLocation
            });
            tsdMove.Image = Properties.Resources.next_24;
            tsdMove.IsLabelFromResource = true;
            tsdMove.Name = "tsdMove";
            tsdMove.SelectNextWhenDisabled = false;
            tsdMove.Tag = "btnMove";
            tsdMove.Text = "Move";
            // 
            // tsmMoveInCust
            // 
            tsmMoveInCust.DialogResult = DialogResult.None;
            tsmMoveInCust.Image = Properties.Resources.move_in_home_256;
            tsmMoveInCust.IsLabelFromResource = true;
            tsmMoveInCust.Name = "tsmMoveInCust";
            tsmMoveInCust.SelectNextWhenDisabled = false;
            tsmMoveInCust.Tag = "btnMoveIn";
            tsmMoveInCust.Text = "Move In";
            tsmMoveInCust.Click += tsmMoveInCust_Click;
            // 
            // tsmMoveOut
            // 
            tsmMoveOut.DialogResult = DialogResult.None;
            tsmMoveOut.Image = Properties.Resources.move_out_home_256;
            tsmMoveOut.IsLabelFromResource = true;
            tsmMoveOut.Name = "tsmMoveOut";
            tsmMoveOut.SelectNextWhenDisabled = false;
            tsmMoveOut.Tag = "btnMoveOut";
            tsmMoveOut.Text = "Move Out";
            tsmMoveOut.Click += tsmMoveOut_Click;
            // 
            // tsmCancelMoveIn
            // 
            tsmCancelMoveIn.DialogResult = DialogResult.None;
            tsmCancelMoveIn.Image = Properties.Resources.cancel_move_in_home_256;
            tsmCancelMoveIn.IsLabelFromResource = false;
            tsmCancelMoveIn.Name = "tsmCancelMoveIn";
            tsmCancelMoveIn.SelectNextWhenDisabled = false;
            tsmCancelMoveIn.Text = "Cancel Move In";
            tsmCancelMoveIn.Click += tsmCancelMoveIn_Click;
            // 
            // tsmDeleteCustomer
            // 
            tsmDeleteCustomer.DialogResult = DialogResult.None;
            tsmDeleteCustomer.Enabled = false;
            tsmDeleteCustomer.Image = Properties.Resources.delete_64;
            tsmDeleteCustomer.IsLabelFromResource = true;
            tsmDeleteCustomer.Name = "tsmDeleteCustomer";
            tsmDeleteCustomer.SelectNextWhenDisabled = false;
            tsmDeleteCustomer.Tag = "btnDeleteCustomer";
            tsmDeleteCustomer.Text = "Delete Customer";
            tsmDeleteCustomer.Click += DeleteCustomer;
            // 
            // tsmDeleteLocation
            // 
            tsmDeleteLocation.DialogResult = DialogResult.None;
            tsmDeleteLocation.Enabled = false;
            tsmDeleteLocation.Image = Properties.Resources.delete_64;
            tsmDeleteLocation.IsLabelFromResource = true;
            tsmDeleteLocation.Name = "tsmDeleteLocation";
            tsmDeleteLocation.SelectNextWhenDisabled = false;
            tsmDeleteLocation.Tag = "btnDeleteLocation";
            tsmDeleteLocation.Text = "Delete Location";
            tsmDeleteLocation.Click += DeleteLocation;
            // 
            // tssTrans
            // 
            tssTrans.Name = "tssTrans";
            // 
            // tsbPayment
            // 
            tsbPayment.DialogResult = DialogResult.None;
            tsbPayment.Image = Properties.Resources.dollar;
            tsbPayment.IsLabelFromResource = true;
            tsbPayment.Name = "tsbPayment";
            tsbPayment.SelectNextWhenDisabled = false;
            tsbPayment.Tag = "btnPayment";
            tsbPayment.Text = "Payment";
            tsbPayment.Click += tsbPayment_Click;
            // 
            // tsbMiscFee
            // 
            tsbMiscFee.DialogResult = DialogResult.None;
            tsbMiscFee.Image = Properties.Resources.protection_64;
            tsbMiscFee.IsLabelFromResource = true;
            tsbMiscFee.Name = "tsbMiscFee";
            tsbMiscFee.SelectNextWhenDisabled = false;
            tsbMiscFee.Tag = "btnMiscFee";
            tsbMiscFee.Text = "Misc Fee";
            tsbMiscFee.Click += tsbMiscFee_Click;
            // 
            // tsbTransfer
            // 
            tsbTransfer.DialogResult = DialogResult.None;
            tsbTransfer.Image = Properties.Resources.coin_4_icon_256;
            tsbTransfer.IsLabelFromResource = true;
            tsbTransfer.Name = "tsbTransfer";
            tsbTransfer.SelectNextWhenDisabled = false;
            tsbTransfer.Tag = "btnTransferBalance";
            tsbTransfer.Text = "Transfer Balance";
            tsbTransfer.Click += tsbTransfer_Click;
            // 
            // tsbScheduleFinal
            // 
            tsbScheduleFinal.DialogResult = DialogResult.None;
            tsbScheduleFinal.Image = Properties.Resources.calendar;
            tsbScheduleFinal.IsLabelFromResource = true;
            tsbScheduleFinal.Name = "tsbScheduleFinal";
            tsbScheduleFinal.SelectNextWhenDisabled = false;
            tsbScheduleFinal.Tag = "btnScheduleFinal";
            tsbScheduleFinal.Text = "Schedule Final";
            tsbScheduleFinal.Click += tsbScheduleFinal_Click;
            // 
            // tsbProcessBill
            // 
            tsbProcessBill.DialogResult = DialogResult.None;
            tsbProcessBill.Image = Properties.Resources.calendar;
            tsbProcessBill.IsLabelFromResource = true;
            tsbProcessBill.Name = "tsbProcessBill";
            tsbProcessBill.SelectNextWhenDisabled = false;
            tsbProcessBill.Tag = "btnProcessBill";
            tsbProcessBill.Text = "Process Bills";
            tsbProcessBill.Click += tsbProcessBills_Click;
            // 
            // tsmIncrease
            // 
            tsmIncrease.DialogResult = DialogResult.None;
            tsmIncrease.Image = Properties.Resources.zoom_in_24;
            tsmIncrease.IsLabelFromResource = true;
            tsmIncrease.Name = "tsmIncrease";
            tsmIncrease.SelectNextWhenDisabled = false;
            tsmIncrease.Tag = "tsmIncrease";
            tsmIncrease.Text = "Increase";
            tsmIncrease.Click += TsmIncreaseSize_Click;
            // 
            // tsmDecrease
            // 
            tsmDecrease.DialogResult = DialogResult.None;
            tsmDecrease.Image = Properties.Resources.zoom_out_24;
            tsmDecrease.IsLabelFromResource = true;
            tsmDecrease.Name = "tsmDecrease";
            tsmDecrease.SelectNextWhenDisabled = false;
            tsmDecrease.Tag = "tsmDecrease";
            tsmDecrease.Text = "Decrease";
            tsmDecrease.Click += TsmDecreaseSize_Click;
            // 
            // tsmFitToScreen
            // 
            tsmFitToScreen.DialogResult = DialogResult.None;
            tsmFitToScreen.Image = Properties.Resources.expand_24;
            tsmFitToScreen.IsLabelFromResource = true;
            tsmFitToScreen.Name = "tsmFitToScreen";
            tsmFitToScreen.SelectNextWhenDisabled = false;
            tsmFitToScreen.Tag = "tsmFitToScreen";
            tsmFitToScreen.Text = "Fit to screen";
            tsmFitToScreen.Click += TsmFitToScreen_Click;
            // 
            // tsdSize
            // 
            tsdSize.DialogResult = DialogResult.None;
            tsdSize.DropDownItems.AddRange(new ToolStripItem[] { tsmIncrease, tsmDecrease, tsmFitToScreen });
            tsdSize.Image = Properties.Resources.compress_24;
            tsdSize.IsLabelFromResource = true;
            tsdSize.Name = "tsdSize";
            tsdSize.SelectNextWhenDisabled = false;
            tsdSize.Tag = "tsdSize";
            tsdSize.Text = "Size";
            // 
            // _custLocInfoPanel
            // 
            _custLocInfoPanel.AddColumnStyles(4);
            _custLocInfoPanel.AddRowStyles(1);
            _custLocInfoPanel.Padding = new Padding(ACPSizeManager.ControlPadding.Left, ACPSizeManager.ControlPadding.Top, ACPSizeManager.ControlPadding.Right, 0);
            _custLocInfoPanel.Controls.AddRange(new Control[]
            {
                _CustomerInfoPaneElementHost,
                CustomerBasicInfoControl,
                _LocationInfoPaneElementHost,
                LocationBasicInfoControl,
            });
            // 
            // _mainPanel
            // 
            _mainPanel.AddColumnStyles(1);
            _mainPanel.AddRowStyles(new[] { 25f, 75f });
            _mainPanel.Controls.AddRange(new Control[] { _custLocInfoPanel, tscControlPanel, });
            // 
            // Form properties
            // 
            SetFontAndMinWindowSize();
            Size = ACPSizeManager.FitToScreen ? ACPSizeManager.MaximizedWindowSize : MinimumSize;
            SetSizeChangeButtonsEnabled();
            FormBorderStyle = FormBorderStyle.Sizable;
            ShowIcon = false;
            AutoScaleMode = AutoScaleMode.None;
            Controls.Add(_mainPanel);
            Name = "ControlPanelBase";
            SaveButton = tsbSave;
            ((ISupportInitialize)eprValidate).EndInit();
            tscControlPanel.BottomToolStripPanel.ResumeLayout(false);
            tscControlPanel.ContentPanel.ResumeLayout(false);
            tscControlPanel.ResumeLayout(false);
            tsCommands.ResumeLayout(false);
            _custLocInfoPanel.ResumeLayout(false);
            _mainPanel.ResumeLayout(false);
            ResumeLayout(false);
        }
        #endregion
    }
}
