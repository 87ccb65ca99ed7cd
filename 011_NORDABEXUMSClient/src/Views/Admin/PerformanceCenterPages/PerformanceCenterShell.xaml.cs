/*
 * Builds a fixed list of page descriptors, each pairing a display name with a component-style
 * relative URI, binds it to the list box and selects the first entry. Each later selection change
 * navigates the content frame to the chosen descriptor's URI.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace NORDABEX.UMS.Client.Views.Admin.PerformanceCenterPages
{
    /// <summary>
    /// Interaction logic for PerformanceCenterShell.xaml
    /// </summary>
    public partial class PerformanceCenterShell
    {
        public PerformanceCenterShell()
        {
            InitializeComponent();

            List<PerformancePageDescriptor> LCPageDescriptors = new List<PerformancePageDescriptor>
            {
                new PerformancePageDescriptor ("Billing", "NORDABEX.UMS.Client;component/views/admin/performancecenterpages/BillingPerformance.xaml"),
                new PerformancePageDescriptor ("System Requirements", "NORDABEX.UMS.Client;component/views/admin/performancecenterpages/SystemRequirements.xaml"),
            };

            listBox.ItemsSource = LCPageDescriptors;
            // Setting the selection raises the list box's SelectionChanged event; First() throws
            // on an empty list, so the list must keep at least one entry.
            listBox.SelectedItem = LCPageDescriptors.First();
        }

        private void ListBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // A cleared selection yields null, and returning here avoids casting and dereferencing
            // a missing descriptor.
            if (listBox.SelectedItem == null)
            {
                return;
            }

            // RelativeOrAbsolute lets these scheme-less component paths parse as relative URIs for
            // frame navigation.
            Uri pageUri = new Uri((listBox.SelectedItem as PerformancePageDescriptor).PageUri, UriKind.RelativeOrAbsolute);
            contentFrame.NavigationService.Navigate(pageUri);
        }
    }

    public class PerformancePageDescriptor
    {
        public string PageName
        {
            get;
            set;
        }

        public string PageUri
        {
            get;
            set;
        }

        public PerformancePageDescriptor(string pageName, string pageUri)
        {
            PageName = pageName;
            PageUri = pageUri;
        }
    }
}
