using System;
using NORDABEX.UMS.Addin.Client;
using System.Windows.Forms;
using NORDABEX.UMS.Client.Common.Utils;
using NORDABEX.UMS.Client.Settings.Controllers;
using NORDABEX.UMS.Shared.Models.Search;

namespace NORDABEX.UMS.Client.Forms
{
    /// <summary>
    /// Represents an application context that loads the main window as its MainForm
    /// </summary>
    public class UmsApplicationContext : ApplicationContext
    {
        #region EventHandler

        public event EventHandler<InterfaceManagerEventArgs> MDILoaded;
        public event EventHandler<InterfaceManagerEventArgs> MDIClosed;

        #endregion

        #region Methods

        /// <summary>
        /// Both handlers unhook themselves after the first call, so each event is raised at most
        /// once per context.
        /// </summary>
        public UmsApplicationContext(CUSIMDI MainForm) : base(MainForm)
        {
            MainForm.Load += MainForm_Loaded;
            MainForm.FormClosed += MainForm_FormClosed;
        }

        /// <summary>
        /// Handles the Load event of the CUSIMDI control, and raises the MDILoaded event.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void MainForm_Loaded(object sender, EventArgs e)
        {
            var MainForm = sender as CUSIMDI;
            if (MainForm == null)
                return;

            try
            {
                // Subscribers run before the search type is restored; if one throws,
                // LastSearchType keeps its previous value.
                MDILoaded?.Invoke(this, new InterfaceManagerEventArgs(MainForm.InterfaceManager));
                int LastSearchCriteriaInt;
                // A missing or non-numeric setting leaves the value at 0, so the search type falls
                // back to the enum value 0.
                int.TryParse(ClientSettingsManager.Instance.LastCustomerSearchCriteria, out LastSearchCriteriaInt);
                SearchUtils.LastSearchType = (SearchType)LastSearchCriteriaInt;
            }
            finally
            {
                MainForm.Load -= MainForm_Loaded;
            }
        }

        /// <summary>
        /// Handles the FormClosed event of the CUSIMDI control, and raises the MDIClosed event.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="FormClosedEventArgs"/> instance containing the event data.</param>
        private void MainForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            var MainForm = sender as CUSIMDI;
            if (MainForm == null)
                return;

            try
            {
                // The current search type is saved only after MDIClosed subscribers return; an
                // exception there skips saving it.
                MDIClosed?.Invoke(this, new InterfaceManagerEventArgs(MainForm.InterfaceManager));
                int SearchCriteriaValue = (int) SearchUtils.LastSearchType;
                ClientSettingsManager.Instance.LastCustomerSearchCriteria = SearchCriteriaValue.ToString();
            }
            finally
            {
                MainForm.FormClosed -= MainForm_FormClosed;
            }
        }

        #endregion
    }
}
