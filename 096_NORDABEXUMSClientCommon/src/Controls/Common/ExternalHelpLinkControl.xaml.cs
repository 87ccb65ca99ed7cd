/*
 * Shows a help button that starts whatever address is held in the Url dependency property, and
 * offers a factory that wraps the control for Windows Forms screens.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms.Integration;
using System.Diagnostics;
using NORDABEX.UMS.Client.Presentation.Controls.Button;

namespace NORDABEX.UMS.Client.Common.Controls.Common
{
	/// <summary>
	/// Interaction logic for ExternalHelpLinkControl.xaml
	/// </summary>
	public partial class ExternalHelpLinkControl : UserControl
	{
		#region Dependency Properties
		public static DependencyProperty UrlProperty = DependencyProperty.Register("Url", typeof(string), typeof(ExternalHelpLinkControl), new FrameworkPropertyMetadata(null));

		public string Url
		{
			get
			{
				return GetValue(UrlProperty) as string;
			}
			set
			{
				SetValue(UrlProperty, value);
			}
		}

		#endregion

		#region Constructors

		public ExternalHelpLinkControl()
		{
			InitializeComponent();
		}
		#endregion

		#region Public Static Methods
		/// <summary>
		/// Wraps a new control in an ElementHost so Windows Forms code can embed it, and AutoSize
		/// lets the host take the size of the WPF content.
		/// </summary>
		public static ElementHost CreateWinFormsControl(string url)
		{

			var WindowsFormHost = new ElementHost();
			WindowsFormHost.AutoSize = true;
			WindowsFormHost.Child = new ExternalHelpLinkControl { Url = url };

			return WindowsFormHost;
		}
		#endregion

		#region Private Event Handlers
		private void ImageButton_Click(object sender, RoutedEventArgs e)
		{
			string url = this.Url;

			// A null, empty or whitespace address makes the click do nothing rather than reach
			// Process.Start.
			if (string.IsNullOrWhiteSpace(url))
			{
				return;
			}

			System.Diagnostics.Process.Start(url);
		}
		#endregion
	}
}
