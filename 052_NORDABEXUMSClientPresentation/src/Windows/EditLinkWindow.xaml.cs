/*
 * Dialog for entering a link address, and optionally link text, in either a regular or an image
 * mode. On OK, the address in LinkUrl must be a well-formed absolute URI. In image mode it must
 * also answer a HEAD request with status OK and a JPEG or PNG content type. Each check marks or
 * clears an inline error on the address text box through SetLinkAddressError. The dialog closes
 * with a true result only when every check for the mode passes.
 */
using System;
using System.Linq;
using System.Windows;
using System.Net;
using System.Windows.Controls;
using static NORDABEX.UMS.FWK.UI.ControlEnumerations;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.Client.Utils;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using ClientExceptionName = NORDABEX.UMS.Client.Utils.Enumerations.ClientExceptionName;

namespace NORDABEX.UMS.Client.Presentation.Windows
{
    /// <summary>
    /// Interaction logic for EditLinkWindow.xaml
    /// </summary>
    public partial class EditLinkWindow : NordabexWindow
    {
        #region Public Properties

        public string LinkUrl { get; set; }
        public string LinkText { get; set; }
        public string InformationText { get; private set; }
        public string WindowTitle { get; private set; }
        /// <summary>
        /// Fixed by the constructor; it selects both the checks run on OK and the error message
        /// shown.
        /// </summary>
        public UrlContentType UrlContentType { get; private set; }

        public Visibility InformationTextVisibility
        {
            // Computed on each read from values set only in the constructor.
            get => !string.IsNullOrWhiteSpace(InformationText) ? Visibility.Visible : Visibility.Collapsed;
        }
        public Visibility LinkTextFieldsVisibility
        {
            // The link text fields are hidden in image mode and shown in any other mode.
            get => UrlContentType != UrlContentType.Image ? Visibility.Visible : Visibility.Collapsed;
        }

        #endregion

        #region Private Properties

        /// <summary>
        /// Content types accepted for image links, compared ignoring case against the whole
        /// Content-Type header. A header that carries parameters after the type does not match.
        /// </summary>
        private string[] _supportedImageTypes = new string[] { "image/jpeg", "image/png" };

        #endregion

        #region Constructors


        public EditLinkWindow(
            string windowTitle = "Edit Link",
            UrlContentType urlContentType = UrlContentType.Regular,
            string informationText = null)
        {
            // Assigned before InitializeComponent, so anything the XAML reads from these
            // properties while loading already sees the final values.
            this.WindowTitle = windowTitle;
            this.UrlContentType = urlContentType;
            this.InformationText = informationText;
            InitializeComponent();
        }
        #endregion

        #region Event Handlers

        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            bool dialogResult = false;
            // A content type other than Regular or Image leaves dialogResult false, so OK never
            // closes the dialog.
            switch(this.UrlContentType)
            {
                case UrlContentType.Regular:
                    dialogResult = ValidateUriString();
                    
                    break;
                case UrlContentType.Image:
                    // The && short-circuits, so the network check runs only for an address that is
                    // already well formed.
                    dialogResult = ValidateUriString() && ValidateUrlImageContent();
                    break;
            }
            if(dialogResult)
            {
                // Setting DialogResult to true closes a window shown with ShowDialog; on failure
                // nothing is set and the window stays open with the inline error showing.
                this.DialogResult = true;
            }
        }

        private void txtLinkAddress_LostFocus(object sender, RoutedEventArgs e)
        {
            if(!txtLinkAddress.Text.Contains("://"))
            {
                txtLinkAddress.Text = $"http://{txtLinkAddress.Text}";
            }
        }
        #endregion

        #region Private Methods

        private bool ValidateUriString()
        {
            // UriKind.Absolute means a relative path such as "/images/a.png" fails.
            bool isValidString = Uri.IsWellFormedUriString(this.LinkUrl, UriKind.Absolute);
            SetLinkAddressError(!isValidString);
            return isValidString;
        }

        private bool ValidateUrlImageContent()
        {
            bool validationResult = true;
            
            try
            {
                // Get Header Info
                var httpRequest = WebRequest.Create(this.LinkUrl) as HttpWebRequest;
                // A HEAD request fetches only the status and headers, not the image body; the call
                // blocks until the server answers or fails.
                httpRequest.Method = "HEAD";
                using (var response = httpRequest.GetResponse() as HttpWebResponse)
                {
                    // Both conditions must hold: status OK and a content type in
                    // _supportedImageTypes. For example, "image/gif" is rejected.
                    if (response.StatusCode != HttpStatusCode.OK ||
                        !_supportedImageTypes.Any(type => response.ContentType.Equals(type, StringComparison.OrdinalIgnoreCase)))
                    {
                        validationResult = false;
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception is passed to Publisher.Publish and treated as invalid. This
                // includes the WebException that GetResponse throws for error status codes.
                Publisher.Publish(ex);
                validationResult = false;
            }

            SetLinkAddressError(!validationResult);
            return validationResult;
        }

        private void SetLinkAddressError(bool hasErrors)
        {
            var bindingExpression = this.txtLinkAddress.GetBindingExpression(TextBox.TextProperty);
            if(hasErrors)
            {
                string errorString = string.Empty;
                // The message depends on the mode; any other content type leaves it empty.
                switch (this.UrlContentType)
                {
                    case UrlContentType.Regular:
                        errorString = Globalization.GetMessage(ClientExceptionName.Validation_Url_IsNotWellFormedUrl);
                        break;
                    case UrlContentType.Image:
                        errorString = Globalization.GetMessage(ClientExceptionName.Validation_Url_IsNotWellFormedImageUrl);
                        break;
                }
                // Set inline tooltip property and merk textbox as invalid
                var error = new ValidationError(new ExceptionValidationRule(), bindingExpression) { ErrorContent = errorString };
                // MarkInvalid puts the error on the binding directly, with a placeholder
                // ExceptionValidationRule, so the text box shows it without a binding-based
                // validation rule firing.
                Validation.MarkInvalid(bindingExpression, error);
            }
            else
            {
                // Clear inline error for textbox.
                Validation.ClearInvalid(bindingExpression);
            }
        }
        #endregion
    }
}
