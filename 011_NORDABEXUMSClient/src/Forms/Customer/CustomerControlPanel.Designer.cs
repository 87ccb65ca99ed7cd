using System;
using System.ComponentModel;
using System.Windows.Forms;
using NORDABEX.UMS.Client.Common.Utils.ControlPanel;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.TabControl;
using NORDABEX.UMS.FWK.UI.TabPage;

namespace NORDABEX.UMS.Client.Forms.Customer
{
    public partial class CustomerControlPanel : NORDABEX.UMS.Client.Common.ControlPanelBase
    {

        // NOTE: The following procedure is required by the Component Designer
        // It can be modified using the Component Designer.  
        // Do not modify it using the code editor.

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();

            // tabControlPanel

            tabControlPanel = new NordabexTabControl(components) { Padding = ACPSizeManager.TabControlPadding };

            tpgCustomer = new NORDABEX.UMS.FWK.UI.TabPage.NordabexTabPage(components);
            CustomerControl = new NORDABEX.UMS.Client.Controls.Customer.ControlPanel.CustomerControl();

            tpgContacts = new NORDABEX.UMS.FWK.UI.TabPage.NordabexTabPage(components);
            ContactsControl = new NORDABEX.UMS.Client.Controls.Customer.ControlPanel.ContactsControl();

            tpgLocation = new NORDABEX.UMS.FWK.UI.TabPage.NordabexTabPage(components);
            LocationControl = new NORDABEX.UMS.Client.Controls.Customer.ControlPanel.LocationControl();

            tpgNotes = new NORDABEX.UMS.FWK.UI.TabPage.NordabexTabPage(components);
            NotesControl = new NORDABEX.UMS.Client.Controls.Customer.ControlPanel.NotesControl();

            tpgHistory = new NORDABEX.UMS.FWK.UI.TabPage.NordabexTabPage(components);
            HistoryControl = new NORDABEX.UMS.Client.Controls.Customer.ControlPanel.HistoryControl();

            tpgUsage = new NORDABEX.UMS.FWK.UI.TabPage.NordabexTabPage(components);
            UsageControl = new NORDABEX.UMS.Client.Controls.Customer.ControlPanel.UsageControl();

            tpgDemographics = new NORDABEX.UMS.FWK.UI.TabPage.NordabexTabPage(components);
            DemographicsControl = new NORDABEX.UMS.Client.Controls.Customer.ControlPanel.DemographicsControl();

            tpgServiceOrder = new NORDABEX.UMS.FWK.UI.TabPage.NordabexTabPage(components);
            ServiceOrderControl = new NORDABEX.UMS.Client.Controls.Customer.ControlPanel.ServiceOrderControl();

            tpgRecurringItems = new NORDABEX.UMS.FWK.UI.TabPage.NordabexTabPage(components);
            RecurringItemsControl = new NORDABEX.UMS.Client.Controls.Customer.ControlPanel.RecurringItemsControl();

            tpgPaymentArrangements = new NORDABEX.UMS.FWK.UI.TabPage.NordabexTabPage(components);
            CustomerArrangementsControl = new NORDABEX.UMS.Client.Controls.Customer.ControlPanel.CustomerArrangementsControl();

            tpgOwner = new NORDABEX.UMS.FWK.UI.TabPage.NordabexTabPage(components);
            OwnerControl = new NORDABEX.UMS.Client.Controls.Customer.ControlPanel.OwnerControl();


            nordabexHelpProvider1 = new NORDABEX.UMS.FWK.UI.HelpProvider.NordabexHelpProvider(components);
            ((System.ComponentModel.ISupportInitialize)(this.eprValidate)).BeginInit();
            tpgSpecialConditions = new NORDABEX.UMS.FWK.UI.TabPage.NordabexTabPage(components);
            SpecialConditionsControl = new NORDABEX.UMS.Client.Controls.Customer.ControlPanel.SpecialConditionsControl();
            tpgStocks = new NORDABEX.UMS.FWK.UI.TabPage.NordabexTabPage(components);
            StocksControl = new NORDABEX.UMS.Client.Controls.Customer.ControlPanel.StocksControl();
            tpgAudit = new NORDABEX.UMS.FWK.UI.TabPage.NordabexTabPage(components);
            AuditControl = new NORDABEX.UMS.Client.Controls.Customer.ControlPanel.AuditControl();
            tabControlPanel.SuspendLayout();
            this.tpgCustomer.SuspendLayout();
            this.tpgContacts.SuspendLayout();
            this.tpgLocation.SuspendLayout();
            this.tpgNotes.SuspendLayout();
            this.tpgHistory.SuspendLayout();
            this.tpgUsage.SuspendLayout();
            this.tpgDemographics.SuspendLayout();
            this.tpgServiceOrder.SuspendLayout();
            this.tpgRecurringItems.SuspendLayout();
            this.tpgPaymentArrangements.SuspendLayout();
            this.tpgOwner.SuspendLayout();
            this.tpgSpecialConditions.SuspendLayout();
            this.tpgStocks.SuspendLayout();
            this.tpgAudit.SuspendLayout();
            this.SuspendLayout();
            // 
            // ocgOKCancel
            // 
            this.ocgOKCancel.CancelBtnVisible = true;
            // 
            // tabControlPanel
            // 
            this.tabControlPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlPanel.Controls.Add(this.tpgCustomer);
            this.tabControlPanel.Controls.Add(this.tpgContacts);
            this.tabControlPanel.Controls.Add(this.tpgLocation);
            this.tabControlPanel.Controls.Add(this.tpgNotes);
            this.tabControlPanel.Controls.Add(this.tpgHistory);
            this.tabControlPanel.Controls.Add(this.tpgUsage);
            this.tabControlPanel.Controls.Add(this.tpgDemographics);
            this.tabControlPanel.Controls.Add(this.tpgServiceOrder);
            this.tabControlPanel.Controls.Add(this.tpgRecurringItems);
            this.tabControlPanel.Controls.Add(this.tpgPaymentArrangements);
            this.tabControlPanel.Controls.Add(this.tpgSpecialConditions);
            this.tabControlPanel.Controls.Add(this.tpgStocks);
            this.tabControlPanel.Controls.Add(this.tpgAudit);
            this.tabControlPanel.Name = "tabControlPanel";
            this.tabControlPanel.SelectedIndex = 0;
            this.tabControlPanel.Tag = "";
            this.tabControlPanel.SelectedIndexChanged += new System.EventHandler(tabControlPanel_SelectedIndexChanged);
            // 
            // tpgCustomer
            // 
            this.tpgCustomer.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.tpgCustomer.Controls.Add(this.CustomerControl);
            this.tpgCustomer.Name = "tpgCustomer";
            this.tpgCustomer.Tag = "tpgCustomer";
            this.tpgCustomer.Text = "Customer";
            // 
            // CustomerControl
            // 
            this.CustomerControl.Name = "CustomerControl";
            this.CustomerControl.Dock = DockStyle.Fill;
            this.CustomerControl.AutoScroll = true;
            // 
            // tpgContacts
            // 
            this.tpgContacts.Activity = FWK.UI.UMSActivity.ContactsTab;
            this.tpgContacts.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.tpgContacts.Controls.Add(this.ContactsControl);
            this.tpgContacts.Name = "tpgContacts";
            this.tpgContacts.Tag = "tpgContacts";
            this.tpgContacts.Text = "Contacts";
            // 
            // ContactsControl
            // 
            this.ContactsControl.Name = "ContactsControl";
            this.ContactsControl.Dock = DockStyle.Fill;
            this.ContactsControl.AutoScroll = true;
            // 
            // tpgLocation
            // 
            this.tpgLocation.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.tpgLocation.Controls.Add(this.LocationControl);
            this.tpgLocation.Name = "tpgLocation";
            this.tpgLocation.Tag = "tpgLocation";
            this.tpgLocation.Text = "Location";
            // 
            // LocationControl
            // 
            this.LocationControl.Name = "LocationControl";
            this.LocationControl.Dock = DockStyle.Fill;
            this.LocationControl.AutoScroll = true;
            // 
            // tpgNotes
            // 
            this.tpgNotes.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.tpgNotes.Controls.Add(this.NotesControl);
            this.tpgNotes.Name = "tpgNotes";
            this.tpgNotes.Tag = "tpgNotes";
            this.tpgNotes.Text = "Notes";
            // 
            // NotesControl
            // 
            this.NotesControl.Name = "NotesControl";
            this.NotesControl.Dock = DockStyle.Fill;
            this.NotesControl.AutoScroll = true;
            // 
            // tpgHistory
            // 
            this.tpgHistory.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.tpgHistory.Controls.Add(this.HistoryControl);
            this.tpgHistory.Name = "tpgHistory";
            this.tpgHistory.Tag = "tpgHistory";
            this.tpgHistory.Text = "History";
            // 
            // HistoryControl
            // 
            this.HistoryControl.Name = "HistoryControl";
            this.HistoryControl.Dock = DockStyle.Fill;
            this.HistoryControl.AutoScroll = true;
            this.HistoryControl.SetToolStripFont(ACPSizeManager.GetToolStripFont(this.ACPSize));
            // 
            // tpgUsage
            // 
            this.tpgUsage.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.tpgUsage.Controls.Add(this.UsageControl);
            this.tpgUsage.Name = "tpgUsage";
            this.tpgUsage.Tag = "tpgUsage";
            this.tpgUsage.Text = "Usage";
            // 
            // UsageControl
            // 
            this.UsageControl.Name = "UsageControl";
            this.UsageControl.Dock = DockStyle.Fill;
            this.UsageControl.AutoScroll = true;
            // 
            // tpgDemographics
            // 
            this.tpgDemographics.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.tpgDemographics.Controls.Add(this.DemographicsControl);
            this.tpgDemographics.Name = "tpgDemographics";
            this.tpgDemographics.Tag = "tpgDemographics";
            this.tpgDemographics.Text = "Demographics";
            // 
            // DemographicsControl
            // 
            this.DemographicsControl.Name = "DemographicsControl";
            this.DemographicsControl.Dock = DockStyle.Fill;
            this.DemographicsControl.AutoScroll = true;
            // 
            // tpgServiceOrder
            // 
            this.tpgServiceOrder.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.tpgServiceOrder.Controls.Add(this.ServiceOrderControl);
            this.tpgServiceOrder.Name = "tpgServiceOrder";
            this.tpgServiceOrder.Tag = "mnuWorkOrders";
            this.tpgServiceOrder.Text = "Service Orders";
            // 
            // ServiceOrderControl
            // 
            this.ServiceOrderControl.Name = "ServiceOrderControl";
            this.ServiceOrderControl.Dock = DockStyle.Fill;
            this.ServiceOrderControl.AutoScroll = true;
            // 
            // tpgRecurringItems
            // 
            this.tpgRecurringItems.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.tpgRecurringItems.Controls.Add(this.RecurringItemsControl);
            this.tpgRecurringItems.Name = "tpgRecurringItems";
            this.tpgRecurringItems.Tag = "tpgRecurringItems";
            this.tpgRecurringItems.Text = "Recurring Items";
            // 
            // RecurringItemsControl
            // 
            this.RecurringItemsControl.Name = "RecurringItemsControl";
            this.RecurringItemsControl.Dock = DockStyle.Fill;
            this.RecurringItemsControl.AutoScroll = true;
            // 
            // tpgPaymentArrangements
            // 
            this.tpgPaymentArrangements.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.tpgPaymentArrangements.Controls.Add(this.CustomerArrangementsControl);
            this.tpgPaymentArrangements.Name = "tpgPaymentArrangements";
            this.tpgPaymentArrangements.Tag = "tpgPaymentArrangements";
            this.tpgPaymentArrangements.Text = "Payment Arrangements";
            // 
            // CustomerArrangementsControl
            // 
            CustomerArrangementsControl.Name = "CustomerArrangementsControl";
            CustomerArrangementsControl.Dock = DockStyle.Fill;
            CustomerArrangementsControl.AutoScroll = true;
            // 
            // tpgOwner
            // 
            this.tpgOwner.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.tpgOwner.Controls.Add(this.OwnerControl);
            this.tpgOwner.Name = "tpgOwner";
            this.tpgOwner.Tag = "grpOwner";
            this.tpgOwner.Text = "Owner";
            // 
            // OwnerControl
            // 
            this.OwnerControl.Name = "OwnerControl";
            this.OwnerControl.Dock = DockStyle.Fill;
            this.OwnerControl.AutoScroll = true;

            SpecialConditionsControl.Name = "SpecialConditionsControl";
            SpecialConditionsControl.Dock = System.Windows.Forms.DockStyle.Fill;
            SpecialConditionsControl.AutoScroll = true;
            // 
            // tpgSpecialConditions
            // 
            this.tpgSpecialConditions.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.tpgSpecialConditions.Controls.Add(this.SpecialConditionsControl);
            this.tpgSpecialConditions.Name = "tpgSpecialConditions";
            this.tpgSpecialConditions.Tag = "tpgSpecialConditions";
            this.tpgSpecialConditions.Text = "Special Conditions";
            //
            // StocksControl
            //
            this.StocksControl.Name = "StocksControl";
            this.StocksControl.Dock = DockStyle.Fill;
            this.StocksControl.AutoScroll = true;
            //
            // tpgStocks
            //
            this.tpgStocks.BackgroundImageLayout = ImageLayout.None;
            this.tpgStocks.Controls.Add(this.StocksControl);
            this.tpgStocks.Name = "tpgStocks";
            this.tpgStocks.Tag = "tpgStocks";
            this.tpgStocks.Text = "Stocks";
            //
            // tpgAudit
            //
            this.tpgAudit.BackgroundImageLayout = ImageLayout.None;
            this.tpgAudit.Controls.Add(this.AuditControl);
            this.tpgAudit.Name = "tpgAudit";
            this.tpgAudit.Tag = "tpgAudit";
            this.tpgAudit.Text = "Audit";
            // 
            // AuditControl
            // 
            this.AuditControl.Name = "AuditControl";
            this.AuditControl.Dock = DockStyle.Fill;
            this.AuditControl.AutoScroll = true;
            // 
            // CustomerControlPanel
            // 
            this.Name = "CustomerControlPanel";
            this.AccountOrLocationNumberChanged += AccountOrLocationNumberChangedEventHandler;
            ((System.ComponentModel.ISupportInitialize)(this.eprValidate)).EndInit();
            tabControlPanel.ResumeLayout(false);
            this.tpgCustomer.ResumeLayout(false);
            this.tpgContacts.ResumeLayout(false);
            this.tpgLocation.ResumeLayout(false);
            this.tpgNotes.ResumeLayout(false);
            this.tpgHistory.ResumeLayout(false);
            this.tpgUsage.ResumeLayout(false);
            this.tpgDemographics.ResumeLayout(false);
            this.tpgServiceOrder.ResumeLayout(false);
            this.tpgRecurringItems.ResumeLayout(false);
            this.tpgPaymentArrangements.ResumeLayout(false);
            this.tpgOwner.ResumeLayout(false);
            this.tpgSpecialConditions.ResumeLayout(false);
            this.tpgStocks.ResumeLayout(false);
            this.tpgAudit.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
