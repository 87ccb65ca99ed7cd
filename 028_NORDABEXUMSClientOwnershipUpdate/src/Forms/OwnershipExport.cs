/*
 * Declares the ownership export wizard window at 630 by 285 and tells the WizardForm base which
 * page control shows each view model: the start view model and then the process view model.
 */
using NORDABEX.UMS.Client.Forms.Wizards;
using NORDABEX.UMS.Client.OwnershipUpdate.Controls;
using NORDABEX.UMS.Client.OwnershipUpdate.ViewModels;
using NORDABEX.UMS.Client.Presentation;
using System;
using System.Collections.Generic;

namespace NORDABEX.UMS.Client.OwnershipUpdate.Forms
{
    public class OwnershipExport : WizardForm
    {
        public OwnershipExport()
        {
            this.Width = 630;
            this.Height = 285;
        }

        /// <summary>
        /// Each pair maps a view model type (key) to the page control type (value) that displays
        /// it, listed start page first and process page second.
        /// </summary>
        protected override System.Collections.Generic.IEnumerable<System.Collections.Generic.KeyValuePair<System.Type, System.Type>> RegisterPageControlTypesCore()
        {
            return new System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<System.Type, System.Type>>
                                      {
                                      new System.Collections.Generic.KeyValuePair<System.Type, System.Type>(typeof (OwnershipExportStartViewModel), typeof (OwnershipExportStartPage)),
                                      new System.Collections.Generic.KeyValuePair<System.Type, System.Type>(typeof (OwnershipExportProcessViewModel), typeof (OwnershipExportProcessPage)),

                                      };
        }
    }
}
