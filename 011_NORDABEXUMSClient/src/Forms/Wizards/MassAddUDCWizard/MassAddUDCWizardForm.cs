/*
 * Defines the mass-add UDC wizard window with a 750 by 600 client area and maps each of its three
 * page view model types to the page control that shows it.
 */
using NORDABEX.UMS.Client.ViewModels.Wizards.MassAddUDCWizard;
using System;
using System.Collections.Generic;

namespace NORDABEX.UMS.Client.Forms.Wizards.MassAddUDCWizard
{
	public class MassAddUDCWizardForm : WizardForm
	{
		public MassAddUDCWizardForm()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.SuspendLayout();
			//
			// MassAddUDC
			//
			this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.ClientSize = new System.Drawing.Size(750, 600);
			this.Name = "MassAddUDCWizardForm";
			this.Text = "Mass Add UDC Wizard";
			this.ResumeLayout(false);

		}

		/// <summary>
		/// Each pair lists the view model type first and the page type second; a view model type
		/// not listed has no page here.
		/// </summary>
		protected override IEnumerable<KeyValuePair<Type, Type>> RegisterPageControlTypesCore()
		{
			return new List<KeyValuePair<Type, Type>>
			{
				new KeyValuePair<Type, Type>(typeof(MassAddUDCWizardLimitOptionsPageViewModel), typeof(MassAddUDCWizardLimitOptionsPage)),
				new KeyValuePair<Type, Type>(typeof(MassAddUDCWizardReviewPageViewModel), typeof(MassAddUDCWizardReviewPage)),
				new KeyValuePair<Type, Type>(typeof(MassAddUDCWizardResultsPageViewModel), typeof(MassAddUDCWizardResultsPage)),
			};
		}
	}
}
