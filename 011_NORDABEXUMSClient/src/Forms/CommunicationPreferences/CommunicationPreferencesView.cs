using System.Windows.Forms.Integration;

using NORDABEX.UMS.Client.Controllers;
using NORDABEX.UMS.Client.Common.Views.Common;
using NORDABEX.UMS.Client.Presentation;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Client.ViewModels.Common;

namespace NORDABEX.UMS.Client.Forms.CommunicationPreferences
{
    /// <summary>
    /// Class CommunicationPreferencesView.
    /// </summary>
    public class CommunicationPreferencesView : ElementHost
    {
        /// <summary>
        /// Gets the hosted view.
        /// </summary>
        /// <value>The hosted view.</value>
        public NordabexUserControl View
        {
            get
            {
                // Returns null when the child is not a NordabexUserControl or no child has been
                // set yet.
                return Child as NordabexUserControl;
            }
        }

        // View
        /// <summary>
        /// The _communication preferences control
        /// </summary>
        public CommunicationPreferenceView CommunicationPreferencesControl
        {
            get;
            private set;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CommunicationPreferencesView" /> class.
        /// </summary>
        /// <param name="dataContext">The data context.</param>
        public CommunicationPreferencesView(UmsPersistController<SetupCommunicationPreferenceViewModel> dataContext = null)
        {
            // Layout is suspended while name, size and child are set, so the host lays out once at
            // ResumeLayout.
            this.SuspendLayout();
            //
            // CommunicationPreferencesView
            //
            this.Name = Globalization.GetString("CommunicationPreferenceBtn");
            // The text mirrors the localized name, so both show the same caption.
            this.Text = this.Name;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.Size = new System.Drawing.Size(560, 300);
            this.CommunicationPreferencesControl = new CommunicationPreferenceView();
            // A null data context is allowed; the hosted WPF view then has no bound settings until
            // one is assigned.
            this.CommunicationPreferencesControl.DataContext = dataContext;
            // The WPF control must be the host's child for it to render inside the Windows Forms
            // panel.
            this.Child = this.CommunicationPreferencesControl;
            this.ResumeLayout(false);
        }

    }
}
