/*
 * Wizard form for handling an incoming call. It tells the wizard base which page control renders
 * each page view model: the start page and the verification page. Through ICustomNameForm it
 * reports the caller's phone number, taken from its IncomingCallWizardViewModel, as its custom
 * name.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using NORDABEX.UMS.Client.Forms.Wizards;
using NORDABEX.UMS.Client.VOIPModule.Controls.IncomingCallWizardPages;
using NORDABEX.UMS.Client.VOIPModule.ViewModels;
using NORDABEX.UMS.Client.VOIPModule.ViewModels.IncomingCallWizardPages;
using NORDABEX.UMS.FWK.UI;

namespace NORDABEX.UMS.Client.VOIPModule.Forms
{
    public class IncomingCallWizard : WizardForm, ICustomNameForm
    {
        #region constractor
        public IncomingCallWizard()
        {
            InitializeComponent();
        }
        #endregion

        #region Methods

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // IncomingCallWizard
            // 
            this.ClientSize = new System.Drawing.Size(694, 447);
            this.Name = "IncomingCallWizard";
            this.ResumeLayout(false);
            this.Text = "Incoming Call Wizard";
        }

        /// <summary>
        /// Each pair maps a page view model type to the control type that displays it; a new page
        /// view model needs its own pair here to get a control.
        /// </summary>
        protected override IEnumerable<KeyValuePair<Type, Type>> RegisterPageControlTypesCore()
        {
            return new List<KeyValuePair<Type, Type>>
            {
                new KeyValuePair<Type,Type>(typeof(IncomingCallStartPageViewModel),typeof(IncomingCallStartPage)),
                new KeyValuePair<Type,Type>(typeof(IncomingWizardVerifyPageViewModel),typeof(IncomingWizardVerifyPage)),
            };
        }

        #endregion

        #region ICustomNameForm Members

        public string CustomName
        {
            get 
            {
                // Returns null when no view model is set or it is not an
                // IncomingCallWizardViewModel.
                var viewModel = ViewModel as IncomingCallWizardViewModel;
                if (viewModel == null) return null;

                return viewModel.IncomingPhoneNumber;
            }
        } 

        #endregion
    }
}
