/*
 * Defines the route-change wizard window as a WizardForm subclass. The window has a 740 by 510
 * client area, a resizable border and no icon. Through the overridden
 * RegisterPageControlTypesCore, it pairs each route-change page view model type with the control
 * type that displays it. Each such control is a WizardPageWPFControl wrapping one of the WPF page
 * controls.
 */
using NORDABEX.UMS.Client.Forms.Wizards;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace NORDABEX.UMS.Client.Controls.Wizards.RouteChangeWizard
{
    public partial class RouteChangeWizardForm : WizardForm
    {
        public RouteChangeWizardForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The layout is resumed with false, so no immediate layout pass is forced. The border
        /// style and icon settings follow after it.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // RouteChangeWizardForm
            // 
            this.ClientSize = new System.Drawing.Size(740, 510);
            this.ResumeLayout(false);
            this.FormBorderStyle = FormBorderStyle.Sizable;
            this.ShowIcon = false;

        }

        protected override IEnumerable<KeyValuePair<Type, Type>> RegisterPageControlTypesCore()
        {
            // Each of the seven entries has a page view model type as its key and, as its value, a
            // WizardPageWPFControl closed over the matching WPF page control. For example,
            // RouteSplitterPageViewModel maps to WizardPageWPFControl<RouteSplitterPageControl>.
            return new List<KeyValuePair<Type, Type>>
            {
                GetPair(typeof(ViewModels.Wizards.RouteChangeWizard.Pages.WelcomePageViewModel), typeof(Client.Common.Controls.Wizards.WizardPageWPFControl<Pages.WelcomePageControl>)),
                GetPair(typeof(ViewModels.Wizards.RouteChangeWizard.Pages.RouteCombinerPageViewModel), typeof(Client.Common.Controls.Wizards.WizardPageWPFControl<Pages.RouteCombinerPageControl>)),
                GetPair(typeof(ViewModels.Wizards.RouteChangeWizard.Pages.EditRouteInfoPageViewModel), typeof(Client.Common.Controls.Wizards.WizardPageWPFControl<Pages.EditRouteInfoPageControl>)),
                GetPair(typeof(ViewModels.Wizards.RouteChangeWizard.Pages.ProcessingPageViewModel), typeof(Client.Common.Controls.Wizards.WizardPageWPFControl<Pages.ProcessingPageControl>)),
                GetPair(typeof(ViewModels.Wizards.RouteChangeWizard.Pages.FinishPageViewModel), typeof(Client.Common.Controls.Wizards.WizardPageWPFControl<Pages.FinishPageControl>)),
                GetPair(typeof(ViewModels.Wizards.RouteChangeWizard.Pages.RouteSplitterPageViewModel), typeof(Client.Common.Controls.Wizards.WizardPageWPFControl<Pages.RouteSplitterPageControl>)),
                GetPair(typeof(ViewModels.Wizards.RouteChangeWizard.Pages.AddEditRouteInfoPageViewModel), typeof(Client.Common.Controls.Wizards.WizardPageWPFControl<Pages.AddEditRouteInfoPageControl>))
            };
        }

        /// <summary>
        /// Builds a single view-model-to-host pair. This keeps each entry in the list above to one
        /// short call.
        /// </summary>
        private KeyValuePair<Type, Type> GetPair(Type viewModel, Type host)
        {
            return new KeyValuePair<Type, Type>(viewModel, host);
        }

    }
}
