using System.Windows;
using System.Windows.Controls;
using NORDABEX.UMS.Client.Common.Controls.Images;
using NORDABEX.UMS.Client.Common.ViewModels.Customer;
using NORDABEX.UMS.Client.Presentation;
using NORDABEX.UMS.Client.Presentation.Controls.TextBox;

namespace NORDABEX.UMS.Client.Common.Controls.Customer
{
    /// <summary>
    /// Interaction logic for ControlPanelCustomerInfoCardControl.xaml
    /// </summary>
    public partial class ControlPanelCustomerInfoCardControl : NordabexUserControl
    {
        #region Constructor
        /// <summary>
        /// Constructor
        /// </summary>
        public ControlPanelCustomerInfoCardControl()
        {
            // The named parts returned by the properties below exist only once InitializeComponent
            // has run, so it must stay the first statement.
            InitializeComponent();
        }
        #endregion

        #region Properties
        /// <summary>
        /// Gets the account text box.
        /// </summary>
        public NordabexTextBoxBase AccountTextBox
        {
            // The host reaches the text box through this getter; the card sets no behaviour on it.
            get { return _AccountTextBox; }
        }

        /// <summary>
        /// Gets the change account no context menu item.
        /// </summary>
        public MenuItem ChangeAccountNoContextItem
        {
            // Exposed so the host can enable, hide or relabel the menu item; clicking it only
            // raises RequestChangeAccountNo.
            get { return _ChangeAccountNoContextItem; }
        }

        /// <summary>
        /// Gets the reset web login context menu item.
        /// </summary>
        public MenuItem ResetWebLogin
        {
            // Exposed so the host can control the menu item; clicking it only raises
            // RequestResetWebLogin.
            get { return _ResetWebLogin; }
        }

        /// <summary>
        /// Gets the image ribbon control.
        /// </summary>
        public ImageRibbonControl ImageRibbonControl
        {
            get { return _ImageRibbonControl; }
        }
        #endregion

        #region Event Handlers
        /// <summary>
        /// CustomerControlPanelControl_ResetWeblogin (Will pass the event to others) 
        /// </summary>
        public static readonly RoutedEvent RequestResetWebLoginEvent = EventManager.RegisterRoutedEvent(
            "RequestResetWebLogin", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(ControlPanelCustomerInfoCardControl));

        /// <summary>
        /// Occurs when the user wants to reset the web login
        /// </summary>
        public event RoutedEventHandler RequestResetWebLogin
        {
            // A bubbling routed event, so any ancestor can handle it by attaching to this event
            // id, not only code that holds a reference to the card.
            add { AddHandler(RequestResetWebLoginEvent, value); }
            remove { RemoveHandler(RequestResetWebLoginEvent, value); }
        }

        /// <summary>
        /// CustomerControlPanelControl_Search (Will pass the event to others) 
        /// </summary>
        public static readonly RoutedEvent RequestCustomerSearchEvent = EventManager.RegisterRoutedEvent(
            "RequestCustomerSearch", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(ControlPanelCustomerInfoCardControl));

        /// <summary>
        /// Occurs when the user wants to do a search
        /// </summary>
        public event RoutedEventHandler RequestCustomerSearch
        {
            // Bubbles like the other requests; the card performs no search itself.
            add { AddHandler(RequestCustomerSearchEvent, value); }
            remove { RemoveHandler(RequestCustomerSearchEvent, value); }
        }

        /// <summary>
        /// CustomerControlPanelControl_ChangedAccount (Will pass the event to others) 
        /// </summary>
        public static readonly RoutedEvent RequestChangeAccountNoEvent = EventManager.RegisterRoutedEvent(
            "RequestChangeAccountNo", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(ControlPanelCustomerInfoCardControl));

        /// <summary>
        /// Occurs when the user wants to change the account no
        /// </summary>
        public event RoutedEventHandler RequestChangeAccountNo
        {
            // The card only asks; the host decides whether and how the account number changes.
            add { AddHandler(RequestChangeAccountNoEvent, value); }
            remove { RemoveHandler(RequestChangeAccountNoEvent, value); }
        }

        /// <summary>
        /// CustomerControlPanelControl_Next (Will pass the event to others) 
        /// </summary>
        public static readonly RoutedEvent RequestNextCustomerEvent = EventManager.RegisterRoutedEvent(
            "RequestNextCustomer", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof (ControlPanelCustomerInfoCardControl));

        /// <summary>
        /// Occurs when the user wants to go to the next customer
        /// </summary>
        public event RoutedEventHandler RequestNextCustomer
        {
            // Carries no data, so the host must know which customer is current when it handles the
            // request.
            add { AddHandler(RequestNextCustomerEvent, value); }
            remove { RemoveHandler(RequestNextCustomerEvent, value); }
        }

        /// <summary>
        /// CustomerControlPanelControl_Back (Will pass the event to others) 
        /// </summary>
        public static readonly RoutedEvent RequestPreviousCustomerEvent = EventManager.RegisterRoutedEvent(
            "RequestPreviousCustomer", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(ControlPanelCustomerInfoCardControl));

        /// <summary>
        /// Occurs when the user wants to go to the previous customer
        /// </summary>
        public event RoutedEventHandler RequestPreviousCustomer
        {
            // Carries no data, so the host must know which customer is current when it handles the
            // request.
            add { AddHandler(RequestPreviousCustomerEvent, value); }
            remove { RemoveHandler(RequestPreviousCustomerEvent, value); }
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Handles the TitleTextBlockFontSizeChanged event.
        /// </summary>
        /// <param name="fontSize">Size of the font.</param>
        public void OnTitleTextBlockFontSizeChanged(double fontSize)
        {
            // The text block may not exist yet if this is called before the template has loaded,
            // so the font size is applied only when the element is present.
            if (TitleTextBlock != null)
                TitleTextBlock.FontSize = fontSize;
        }

        #endregion

        #region Private Methods
        /// <summary>
        /// Handles the Click event of the CustomerSearchButton control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
        private void CustomerSearchButton_Click(object sender, RoutedEventArgs e)
        {
            // The args carry no payload, and the card is the event source, not the button.
            RaiseEvent(new RoutedEventArgs(RequestCustomerSearchEvent));
        }

        /// <summary>
        /// Handles the Click event of the ChangeAccountNoContextItem control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
        private void ChangeAccountNoContextItem_Click(object sender, RoutedEventArgs e)
        {
            // Raised from the context menu item, but the source is the card, so handlers see the
            // card.
            RaiseEvent(new RoutedEventArgs(RequestChangeAccountNoEvent));
        }

        /// <summary>
        /// Handles the Click event of the BackButton control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
        private void BackCustomerButton_Click(object sender, RoutedEventArgs e)
        {
            // The XAML handler name says Back, but it raises the Previous request.
            RaiseEvent(new RoutedEventArgs(RequestPreviousCustomerEvent));
        }

        /// <summary>
        /// Handles the Click event of the NextButton control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
        private void NextCustomerButton_Click(object sender, RoutedEventArgs e)
        {
            // Each click raises one request, with no guard against repeated clicks.
            RaiseEvent(new RoutedEventArgs(RequestNextCustomerEvent));
        }

        /// <summary>
        /// Handles the Click event of the ResetWebLoginContextItem control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
        private void ResetWebLoginContextItem_Click(object sender, RoutedEventArgs e)
        {
            // Raised from the context menu item, but the source is the card, so handlers see the
            // card.
            RaiseEvent(new RoutedEventArgs(RequestResetWebLoginEvent));
        }
        #endregion
    }
}
