/*
 * Defines the window for the mass-add inventory item wizard. It sets the window's size and border,
 * then gives the WizardForm base a table that says which host control shows each page's view
 * model. Every host is a WizardPageWPFControl wrapping a WPF page control, so each page is a view
 * model with a WPF view embedded in this Windows Forms window.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Forms;
using NORDABEX.UMS.Client.Common.Controls.Inventory.MassAddInventoryItemWizard.Pages;
using NORDABEX.UMS.Client.Common.Controls.Wizards;
using NORDABEX.UMS.Client.Common.ViewModels.Inventory.MassAddInventoryItemWizard.Pages;
using NORDABEX.UMS.Client.Forms.Wizards;

namespace NORDABEX.UMS.Client.Common.Forms.Inventory
{
    /// <summary>
    /// This form is a base form for the Mass Add Inventory Item Wizard process. This is a WizardForm
    /// specialization.
    /// </summary>
    public partial class MassAddInventoryItemWizardForm : WizardForm
    {
        public MassAddInventoryItemWizardForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Sets a 560 by 450 client area, a resizable border and no icon.
        /// </summary>
        private void InitializeComponent()
        {
            SuspendLayout();

            ClientSize = new System.Drawing.Size(560, 450);

            ResumeLayout(false);
            FormBorderStyle = FormBorderStyle.Sizable;
            ShowIcon = false;
         
        }

        /// <summary>
        /// Registers the wizard page and host control in the navigation manager.
        /// </summary>
        protected override IEnumerable<KeyValuePair<Type, Type>> RegisterPageControlTypesCore()
        {
            // Returns 14 pairs, each with a view model type as the key and its host control type
            // as the value. Pairs are not always matched by name: ModelPageViewModel is shown by
            // CommonInfoPageControl, UDCPageViewModel by UDCFieldsPageControl and
            // FinalInventoryViewModel by FinalControl. A new wizard page needs a pair here. The
            // list does not check for a view model type that appears twice.
            return new List
                <KeyValuePair<Type, Type>>
                {
                    GetPair(typeof (WelcomePageViewModel), typeof (WizardPageWPFControl<WelcomePageControl>)),
                    GetPair(typeof (StartPageViewModel), typeof (WizardPageWPFControl<StartPageControl>)),
                    GetPair(typeof(ModelPageViewModel),
                            typeof(WizardPageWPFControl<CommonInfoPageControl>)),
                    GetPair(typeof (ItemMeterModelRegisterPageViewModel),
                            typeof (WizardPageWPFControl<ItemMeterModelRegisterPageControl>)),
                            GetPair(typeof (ItemTransmitterPageViewModel),
                            typeof (WizardPageWPFControl<ItemTransmitterPageControl>)),
                            GetPair(typeof (ItemBackflowPageViewModel),
                            typeof (WizardPageWPFControl<ItemBackflowPageControl>)),
                    
                            GetPair(typeof(CustomFieldsPageViewModel),
                            typeof (WizardPageWPFControl<CustomFieldsPageControl>)),
                        GetPair(typeof(UDCPageViewModel),
                            typeof (WizardPageWPFControl<UDCFieldsPageControl>)),
                        GetPair(typeof (ItemNotesPageViewModel),
                            typeof (WizardPageWPFControl<ItemNotesPageControl>)),
                            GetPair(typeof (FinalizePageViewModel),
                            typeof (WizardPageWPFControl<FinalizeControl>)),
                            GetPair(typeof (ProcessingPageViewModel),
                            typeof (WizardPageWPFControl<ProcessingPageControl>)),
                            GetPair(typeof (FinalInventoryViewModel),
                            typeof (WizardPageWPFControl<FinalControl>)),
                            GetPair(typeof(ImportFileViewModel),
                            typeof(WizardPageWPFControl<ImportFileControl>)),
                     GetPair(typeof(ImportStartPageViewModel),
                     typeof(WizardPageWPFControl<ImportStartPageControl>)),
                    
                        };
        }
        /// <summary>
        /// Builds one key-value pair without any checks, so a null or mismatched type reaches the
        /// base class as given.
        /// </summary>
        private KeyValuePair<Type, Type> GetPair(Type viewModel, Type host)
        {
            return new KeyValuePair<Type, Type>(viewModel, host);
        }
    }
}
