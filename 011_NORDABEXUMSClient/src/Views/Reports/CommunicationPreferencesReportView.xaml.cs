/*
 * Keeps the embedded CommunicationPreferenceView sharing this report view's DataContext. The child
 * is captured when it loads. The context is copied then and on every DataContext change, so either
 * order of events ends with the same context.
 */
using System.Windows;

using NORDABEX.UMS.Client.Common.Views.Common;
using NORDABEX.UMS.Client.Presentation;

namespace NORDABEX.UMS.Client.Views.Reports
{
    public partial class CommunicationPreferencesReportView : NordabexUserControl
    {
        private CommunicationPreferenceView _communicationPreferenceView;

        public CommunicationPreferencesReportView()
        {
            InitializeComponent();
        }

        private void NordabexUserControl_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            SetCommunicationPreferenceViewDataContext();
        }

        private void CommunicationPreferenceView_Loaded(object sender, RoutedEventArgs e)
        {
            _communicationPreferenceView = sender as CommunicationPreferenceView;
            SetCommunicationPreferenceViewDataContext();
        }

        private void SetCommunicationPreferenceViewDataContext()
        {
            // Until the child has loaded there is nothing to update, so the call does nothing.
            if (_communicationPreferenceView != null)
            {
                _communicationPreferenceView.DataContext = DataContext;
            }
        }
    }
}
