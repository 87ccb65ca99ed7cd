/*
 * Code-behind for a payment gateway editing window. The constructor only loads the XAML-defined
 * content and adds no state, bindings or event handlers.
 */
using NORDABEX.UMS.Client.Presentation;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Security.Authentication;
using System.Security.Cryptography;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Xml.Serialization;

namespace NORDABEX.UMS.Client.Common.Windows.Admin
{
    /// <summary>
    /// Interaction logic for EditPaymentGatewayWindow.xaml
    /// </summary>
    public partial class EditPaymentGatewayWindow : NordabexWindow
    {
        public EditPaymentGatewayWindow()
        {
            // Builds the elements declared in the markup.
            InitializeComponent();
        }
    }
}
