/*
 * Declares the ownership import wizard window at 630 by 550 and maps its three view models (start,
 * verify and process) to the page controls that display them.
 */
using NORDABEX.UMS.Client.Forms.Wizards;
using NORDABEX.UMS.Client.OwnershipUpdate.Controls;
using NORDABEX.UMS.Client.OwnershipUpdate.ViewModels;
using NORDABEX.UMS.Client.Presentation;
using System;
using System.Collections.Generic;

namespace NORDABEX.UMS.Client.OwnershipUpdate.Forms
{
    public class OwnershipImport : WizardForm
    {
        public OwnershipImport()
        {
            this.Width = 630;
            this.Height = 550;
        }

        /// <summary>
        /// Each pair maps a view model type (key) to its page control type (value); the verify
        /// page, which lists the records read from the file, sits between start and process.
        /// </summary>
        protected override System.Collections.Generic.IEnumerable<System.Collections.Generic.KeyValuePair<System.Type, System.Type>> RegisterPageControlTypesCore()
        {
            return new System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<System.Type, System.Type>>
                                       {
                                      new System.Collections.Generic.KeyValuePair<System.Type, System.Type>(typeof (OwnershipImportStartViewModel), typeof (OwnershipImportStartPage)),
                                      new System.Collections.Generic.KeyValuePair<System.Type, System.Type>(typeof (OwnershipImportVerifyViewModel), typeof (OwnershipImportVerifyPage)),
                                      new System.Collections.Generic.KeyValuePair<System.Type, System.Type>(typeof (OwnershipImportProcessViewModel), typeof (OwnershipImportProcessPage)),
                                       };
        }
    }
}
