/*
 * Keeps a WPF RichTextBox and its formatting toolbar in step, and mirrors the editor's content as
 * a XAML string in the Document property. On Loaded the string is parsed into a FlowDocument and
 * the editor's handlers are attached. The first text change sets HasChanges and detaches the
 * TextChanged handler; when the editor loses focus, the document is serialized back into Document,
 * HasChanges is cleared and the handler is attached again. Toolbar handlers apply font family,
 * size and color to the selection, and _updatingUI stops them from acting while UpdateTextStyleUI
 * copies the selection's formatting into the toolbar. Images and hyperlinks are inserted at the
 * selection start.
 */
using NORDABEX.UMS.Client.Presentation.Behaviors;
using NORDABEX.UMS.Client.Presentation.Controls.Image;
using NORDABEX.UMS.Client.Presentation.Windows;
using NORDABEX.UMS.Client.Utils;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using static NORDABEX.UMS.FWK.UI.ControlEnumerations;
using NORDABEX.UMS.SDK.Common.Utils;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Threading;
using UserControl = System.Windows.Controls.UserControl;
using ClientExceptionName = NORDABEX.UMS.Client.Utils.Enumerations.ClientExceptionName;

namespace NORDABEX.UMS.Client.Presentation.Controls.TextBox
{
    /// <summary>
    /// Interaction logic for RichTextEditor.xaml
    /// </summary>
    public partial class RichTextEditor : UserControl
    {
        /// <summary>
        /// Registered under the name "Document" to match the CLR property. It binds two-way by
        /// default and pushes every change straight to the source. It holds the editor content as
        /// XAML markup and defaults to null.
        /// </summary>
        public static readonly DependencyProperty RtfDocumentProperty =
        DependencyProperty.Register("Document", typeof(string), typeof(RichTextEditor),
        new FrameworkPropertyMetadata(null)
        {
            DefaultUpdateSourceTrigger = System.Windows.Data.UpdateSourceTrigger.PropertyChanged,
            BindsTwoWayByDefault = true,
        }
        );

        /// <summary>
        /// Passed to ToXamlString when the editor content is written back to Document; false by
        /// default.
        /// </summary>
        public static readonly DependencyProperty CanContainImagesProperty =
            DependencyProperty.Register("CanContainImages", typeof(bool), typeof(RichTextEditor), new FrameworkPropertyMetadata(false));

        /// <summary>
        /// Set when a toolbar change was applied to an empty selection (a bare caret). The next
        /// SelectionChanged consumes it and applies the toolbar's values to the new selection
        /// instead of reading formatting back into the toolbar.
        /// </summary>
        private bool _styleChanged;

        /// <summary>
        /// True only while UpdateTextStyleUI writes to the toolbar controls, so the font family,
        /// font size and color handlers that this triggers return without touching the document.
        /// </summary>
        private bool _updatingUI;

        #region Private Fields

        private bool _hasChanges;

        #endregion Private Fields

        #region Public Events

        public event EventHandler ContentChanged;

        #endregion Public Events

        #region Public Properties

        /// <summary>
        /// ContentChanged is raised only when the flag actually flips: to true on the first edit,
        /// and back to false after a LostFocus that writes Document.
        /// </summary>
        public bool HasChanges
        {
            get { return _hasChanges; }
            set
            {
                if (_hasChanges != value)
                {
                    _hasChanges = value;
                    ContentChanged?.Invoke(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// The editor reads this value only in UserControl_Loaded, since the property has no change
        /// callback. A new string set after loading therefore reaches the editor only on the next
        /// Loaded.
        /// </summary>
        public string Document
        {
            get { return (string)GetValue(RtfDocumentProperty); }
            set
            {
                if (Document != value)
                {
                    SetValue(RtfDocumentProperty, value);
                }
            }
        }

        public bool CanContainImages
        {
            get { return (bool)GetValue(CanContainImagesProperty); }
            set
            {
                if (CanContainImages != value)
                {
                    SetValue(CanContainImagesProperty, value);
                }
            }
        }

        /// <summary>
        /// Dispatcher.Invoke runs the insertion synchronously on the control's thread, so callers
        /// on other threads wait for it. The text goes into the run at the selection start, and the
        /// editor is then focused.
        /// </summary>
        public void InsertText(string text)
        {
            Dispatcher.Invoke(DispatcherPriority.Normal, new Action(delegate
            {
                rtbEditor.Selection.Start.InsertTextInRun(text);
                SetFocusToEditor();
            }));
        }

        /// <summary>
        /// A blank URL inserts nothing, and a blank link text falls back to the URL. new
        /// Uri(string) throws for a string that is not an absolute URI.
        /// </summary>
        public void InsertHyperLink(string linkText, string linkUrl)
        {
            if (string.IsNullOrWhiteSpace(linkUrl))
            {
                return;
            }
            if (string.IsNullOrWhiteSpace(linkText))
            {
                linkText = linkUrl;
            }

            // The Hyperlink(Inline, TextPointer) constructor inserts the link into the document at
            // that position, so the local variable is not needed afterwards.
            var navigateLink = new Hyperlink(new Run(linkText), rtbEditor.Selection.Start)
            {
                NavigateUri = new Uri(linkUrl)
            };
        }

        #endregion Public Properties

        #region Public Constructors

        /// <summary>
        /// Font families are listed sorted by their Source name, and the font size box offers a
        /// fixed list of point sizes that can also be typed over.
        /// </summary>
        public RichTextEditor()
        {
            InitializeComponent();
            // Initialize font families and sizes
            cmbFontFamily.ItemsSource = Fonts.SystemFontFamilies.OrderBy(f => f.Source);
            cmbFontSize.ItemsSource = new List<double>() { 8, 9, 10, 11, 12, 14, 16, 18, 20, 22, 24, 26, 28, 36, 48, 72 };
        }

        #endregion Public Constructors

        #region Private Methods

        /// <summary>
        /// Has two modes. Normally it refreshes the toolbar from the new selection. If
        /// _styleChanged is set, for example after the user picked Arial with only a caret placed,
        /// the flag is cleared and the toolbar's font family, color and size are applied to
        /// whatever is now selected. Refreshing the toolbar at that moment would overwrite the
        /// user's choice with the text's existing formatting.
        /// </summary>
        private void rtbEditor_SelectionChanged(object sender, RoutedEventArgs e)
        {
            if (!_styleChanged)
            {
                UpdateTextStyleUI();
                UpdateListTypeUI();
                return;
            }

            _styleChanged = false;

            if (cmbFontFamily.SelectedItem != null)
            {
                rtbEditor.Selection.ApplyPropertyValue(TextElement.FontFamilyProperty, cmbFontFamily.SelectedItem);
            }

            if (cpkColorPicker.SelectedColor.HasValue)
            {
                rtbEditor.Selection.ApplyPropertyValue(TextElement.ForegroundProperty, new SolidColorBrush(cpkColorPicker.SelectedColor.Value));
            }

            try
            {
                // Any exception from applying the size box's text is swallowed, and the size is
                // then left unchanged.
                rtbEditor.Selection.ApplyPropertyValue(TextElement.FontSizeProperty, cmbFontSize.Text);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Applies the chosen family to the selection and sets _styleChanged when the selection is
        /// empty. Focus goes back to the editor so typing continues there.
        /// </summary>
        private void cmbFontFamily_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            if (_updatingUI || cmbFontFamily.SelectedItem == null)
            {
                return;
            }
            rtbEditor.Selection.ApplyPropertyValue(TextElement.FontFamilyProperty, cmbFontFamily.SelectedItem);
            _styleChanged = rtbEditor.Selection.IsEmpty;
            SetFocusToEditor();
        }

        /// <summary>
        /// If applying the typed text throws, the handler returns before setting _styleChanged or
        /// moving focus, so the user can keep typing in the size box.
        /// </summary>
        private void cmbFontSize_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (_updatingUI)
            {
                return;
            }
            try
            {
                rtbEditor.Selection.ApplyPropertyValue(TextElement.FontSizeProperty, cmbFontSize.Text);
            }
            catch (Exception)
            {
                return;
            }
            _styleChanged = rtbEditor.Selection.IsEmpty;
            SetFocusToEditor();
        }

        /// <summary>
        /// The link dialog is modal and owned by the main window. A link is inserted only when
        /// ShowDialog returns true, and focus goes back to the editor in either case.
        /// </summary>
        private void btnHyperLink_Click(object sender, RoutedEventArgs e)
        {
            var nesEditWindows = new EditLinkWindow("Edit Link", UrlContentType.HyperLink, null)
            {
                OwnerForm = AccessManager.CUSIMDI
            };

            if (nesEditWindows.ShowDialog() == true)
            {
                InsertHyperLink(nesEditWindows.LinkText, nesEditWindows.LinkUrl);
            }
            SetFocusToEditor();
        }

        /// <summary>
        /// A cleared (null) color applies nothing and leaves _styleChanged as it was.
        /// </summary>
        private void cpkColorPicker_SelectedColorChanged(object sender, RoutedPropertyChangedEventArgs<Color?> e)
        {
            if (_updatingUI)
            {
                return;
            }
            if (cpkColorPicker.SelectedColor != null)
            {
                rtbEditor.Selection.ApplyPropertyValue(TextElement.ForegroundProperty, new SolidColorBrush(cpkColorPicker.SelectedColor.Value));
                _styleChanged = rtbEditor.Selection.IsEmpty;
                SetFocusToEditor();
            }
        }

        /// <summary>
        /// The handler removes itself, so only the first edit after loading, or after a LostFocus
        /// save, sets HasChanges. Later edits cost nothing until rtbEditor_LostFocus attaches it
        /// again.
        /// </summary>
        private void rtbEditor_TextChanged(object sender, TextChangedEventArgs e)
        {
            HasChanges = true;
            rtbEditor.TextChanged -= rtbEditor_TextChanged;
        }

        /// <summary>
        /// Does nothing unless there were edits. Otherwise it writes the XAML into Document, clears
        /// HasChanges (raising ContentChanged) and re-attaches TextChanged. The -= before += keeps
        /// the handler from being attached twice.
        /// </summary>
        private void rtbEditor_LostFocus(object sender, RoutedEventArgs e)
        {
            if (!HasChanges)
            {
                return;
            }
            UpdateProperties();
            HasChanges = false;
            rtbEditor.TextChanged -= rtbEditor_TextChanged;
            rtbEditor.TextChanged += rtbEditor_TextChanged;
        }

        /// <summary>
        /// Each handler is removed before it is added, so a control that is loaded again after
        /// Unloaded ends up with exactly one subscription per event.
        /// </summary>
        public void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            Unloaded -= UserControl_Unloaded;
            Unloaded += UserControl_Unloaded;
            rtbEditor.LostFocus -= rtbEditor_LostFocus;
            rtbEditor.LostFocus += rtbEditor_LostFocus;
            rtbEditor.SelectionChanged -= rtbEditor_SelectionChanged;
            rtbEditor.SelectionChanged += rtbEditor_SelectionChanged;
            try
            {
                rtbEditor.Selection.Select(rtbEditor.Selection.Start, rtbEditor.Selection.End);
                // On a parse failure the editor keeps its current content and only a message is
                // shown. TextChanged is still attached below.
                if (FlowDocumentEx.TryLoadDocumentFromXaml(Document, out FlowDocument document))
                {
                    rtbEditor.Document = document;
                    // An empty loaded document still leaves markup in the Document property,
                    // so it is cleared to keep the control working.
                    if (FlowDocumentEx.IsEmpty(document))
                    {
                        Document = string.Empty;
                    }
                }
                else
                {
                    ShowErrorMessageBox(Globalization.GetMessage(ClientExceptionName.DocumentXamlParsingFailure));
                }

                // TextChanged is attached only after the document has been put in place, so
                // loading it does not count as an edit.
                rtbEditor.TextChanged -= rtbEditor_TextChanged;
                rtbEditor.TextChanged += rtbEditor_TextChanged;
            }
            catch (Exception ex)
            {
                Publisher.Publish(ex);
                ShowErrorMessageBox(Globalization.GetMessage(ClientExceptionName.DocumentXamlParsingFailure));
            }
        }

        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            // A later Loaded reloads Document and attaches the editor's own handlers again.
            Unloaded -= UserControl_Unloaded;
            if (rtbEditor != null)
            {
                // Removing with a new delegate instance works because delegate removal matches on
                // target and method. Edits not yet written by a LostFocus are not saved here.
                rtbEditor.LostFocus -= new RoutedEventHandler(rtbEditor_LostFocus);
                rtbEditor.TextChanged -= new TextChangedEventHandler(rtbEditor_TextChanged);
                rtbEditor.SelectionChanged -= new RoutedEventHandler(rtbEditor_SelectionChanged);
            }
        }

        /// <summary>
        /// The whole file is read into memory and encoded as base64. If GetMimeTypeFromBase64String
        /// returns a blank type, the file is refused with a message. Any exception is published and
        /// shown. The finally block also runs after a cancelled dialog, so the editor gets focus
        /// back on every path.
        /// </summary>
        private void btnEmbedImage_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                using (System.Windows.Forms.OpenFileDialog openFileDialog = new System.Windows.Forms.OpenFileDialog())
                {
                    openFileDialog.InitialDirectory = System.Environment.GetFolderPath(
                        System.Environment.SpecialFolder.CommonPictures);
                    openFileDialog.Title = Globalization.GetMessage(ClientExceptionName.FileImageSelectTitle);
                    openFileDialog.Filter = Globalization.GetMessage(ClientExceptionName.FileImageFilterFormat);
                    openFileDialog.RestoreDirectory = true;
                    if (openFileDialog.ShowDialog(AccessManager.CUSIMDI) != System.Windows.Forms.DialogResult.OK)
                    {
                        return;
                    }

                    using (System.IO.BinaryReader reader = new System.IO.BinaryReader(openFileDialog.OpenFile()))
                    {
                        string base64String =
                            System.Convert.ToBase64String(reader.ReadBytes((int)reader.BaseStream.Length));
                        if (string.IsNullOrWhiteSpace(base64String.GetMimeTypeFromBase64String()))
                        {
                            ShowErrorMessageBox(Globalization.GetMessage(ClientExceptionName.ImageLoadingFailure));
                            return;
                        }
                        AddAndRegisterImageToDocument(NORDABEXEmbeddedImage.CreateFromSource(ImageSourceType.EmbeddedImage,
                            base64String, null));
                    }
                }
            }
            catch (Exception ex)
            {
                Publisher.Publish(ex);
                ShowErrorMessageBox(Globalization.GetMessage(ClientExceptionName.ImageLoadingFailure));
            }
            finally
            {
                SetFocusToEditor();
            }
        }

        /// <summary>
        /// The URL from the dialog is stored as an image link rather than embedded data. Error
        /// handling and restoring focus work as in btnEmbedImage_Click.
        /// </summary>
        private void btnLinkImage_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                var editLinkWindows = new EditLinkWindow(Globalization.GetMessage("EnterImageUrl"), UrlContentType.ImageLink,
                    Globalization.GetMessage(ClientExceptionName.ImageLinkFormatMessage))
                {
                    OwnerForm = AccessManager.CUSIMDI
                };

                if (editLinkWindows.ShowDialog() != true)
                {
                    return;
                }
                AddAndRegisterImageToDocument(NORDABEXEmbeddedImage.CreateFromSource(ImageSourceType.ImageLink, editLinkWindows.LinkUrl, null));
            }
            catch (Exception ex)
            {
                Publisher.Publish(ex);
                ShowErrorMessageBox(Globalization.GetMessage(ClientExceptionName.ImageLoadingFailure));
            }
            finally
            {
                SetFocusToEditor();
            }
        }

        /// <summary>
        /// A list state is shown only when both ends of the selection are in paragraphs inside list
        /// items of the same List. Only the button for that list's marker style is checked; the
        /// other button is not touched, and a style other than Disc or Decimal changes neither.
        /// </summary>
        private void UpdateListTypeUI()
        {
            var startParagraph = rtbEditor.Selection.Start.Paragraph;
            var endParagraph = rtbEditor.Selection.End.Paragraph;

            var isSingleList = startParagraph != null && endParagraph != null
                                && startParagraph.Parent is ListItem && endParagraph.Parent is ListItem
                                && ((ListItem)startParagraph.Parent).List == ((ListItem)endParagraph.Parent).List;

            if (isSingleList)
            {
                switch (((ListItem)startParagraph.Parent).List.MarkerStyle)
                {
                    case TextMarkerStyle.Disc:
                        btnToggleBullets.IsChecked = true;
                        break;

                    case TextMarkerStyle.Decimal:
                        btnToggleNumbering.IsChecked = true;
                        break;
                }
            }
            else
            {
                btnToggleBullets.IsChecked = false;
                btnToggleNumbering.IsChecked = false;
            }
        }

        /// <summary>
        /// TextRange.GetPropertyValue returns DependencyProperty.UnsetValue when the selection
        /// mixes values. A mixed selection therefore unchecks bold, italic and underline, and
        /// leaves the font family, size and color controls showing their previous values.
        /// </summary>
        private void UpdateTextStyleUI()
        {
            _updatingUI = true;

            // Update FontWeight/Bold buttons state
            var selectionPropertyValue = rtbEditor.Selection.GetPropertyValue(TextElement.FontWeightProperty);
            btnBold.IsChecked = selectionPropertyValue != null && selectionPropertyValue != DependencyProperty.UnsetValue && selectionPropertyValue.Equals(FontWeights.Bold);

            selectionPropertyValue = rtbEditor.Selection.GetPropertyValue(TextElement.FontStyleProperty);
            btnItalic.IsChecked = selectionPropertyValue != null && selectionPropertyValue != DependencyProperty.UnsetValue && selectionPropertyValue.Equals(FontStyles.Italic);

            selectionPropertyValue = rtbEditor.Selection.GetPropertyValue(Inline.TextDecorationsProperty);
            btnUnderline.IsChecked = selectionPropertyValue != null && selectionPropertyValue != DependencyProperty.UnsetValue && selectionPropertyValue.Equals(TextDecorations.Underline);

            // All four alignment buttons are cleared first, so at most one is checked afterwards,
            // and none when the alignment is mixed.
            btnAlignLeft.IsChecked = false;
            btnAlignCenter.IsChecked = false;
            btnAlignRight.IsChecked = false;
            btnAlignJustify.IsChecked = false;

            selectionPropertyValue = rtbEditor.Selection.GetPropertyValue(Block.TextAlignmentProperty);
            if (selectionPropertyValue != null)
            {
                btnAlignLeft.IsChecked = selectionPropertyValue != DependencyProperty.UnsetValue && selectionPropertyValue.Equals(TextAlignment.Left);
                btnAlignCenter.IsChecked = selectionPropertyValue != DependencyProperty.UnsetValue && selectionPropertyValue.Equals(TextAlignment.Center);
                btnAlignRight.IsChecked = selectionPropertyValue != DependencyProperty.UnsetValue && selectionPropertyValue.Equals(TextAlignment.Right);
                btnAlignJustify.IsChecked = selectionPropertyValue != DependencyProperty.UnsetValue && selectionPropertyValue.Equals(TextAlignment.Justify);
            }

            // Update FontFamily selector
            selectionPropertyValue = rtbEditor.Selection.GetPropertyValue(TextElement.FontFamilyProperty);
            if (selectionPropertyValue != null && selectionPropertyValue != DependencyProperty.UnsetValue)
            {
                cmbFontFamily.SelectedItem = selectionPropertyValue;
            }

            // Update FontSize selector
            selectionPropertyValue = rtbEditor.Selection.GetPropertyValue(TextElement.FontSizeProperty);
            if (selectionPropertyValue != null && selectionPropertyValue != DependencyProperty.UnsetValue)
            {
                // Setting the size box's text raises cmbFontSize_TextChanged, which returns at
                // once because _updatingUI is set.
                cmbFontSize.Text = selectionPropertyValue.ToString();
            }

            // Update Font color picker
            selectionPropertyValue = rtbEditor.Selection.GetPropertyValue(TextElement.ForegroundProperty);
            if (selectionPropertyValue != null && selectionPropertyValue != DependencyProperty.UnsetValue)
            {
                cpkColorPicker.SelectedColor = ((SolidColorBrush)(selectionPropertyValue)).Color;
            }
            _updatingUI = false;
        }

        /// <summary>
        /// Constructing the InlineUIContainer at the selection start already inserts it into the
        /// document. The container is named from the image name through ToggleIdPrefix and
        /// registered together with the image. If registration fails, a message is shown and the
        /// container is removed from the paragraph at the current selection start; the
        /// null-conditional chain avoids an exception when there is no paragraph.
        /// </summary>
        private void AddAndRegisterImageToDocument(NORDABEXEmbeddedImage image)
        {
            var inlineContainer = new InlineUIContainer(image, rtbEditor.Selection.Start)
            {
                Name = ImageEmbedUtilities.ToggleIdPrefix(image.Name)
            };

            if (!FlowDocumentEx.TryRegisterImageAndContainerToDocument(rtbEditor.Document, inlineContainer.Name, inlineContainer, image.Name, image))
            {
                ShowErrorMessageBox(Globalization.GetMessage(ClientExceptionName.ImageLoadingFailure));
                rtbEditor.Selection?.Start?.Paragraph?.Inlines?.Remove(inlineContainer);
            }
        }

        /// <summary>
        /// On a serialization failure the exception is published and shown, and Document keeps its
        /// previous value.
        /// </summary>
        private void UpdateProperties()
        {
            try
            {
                Document = rtbEditor.Document.ToXamlString(CanContainImages);
            }
            catch (Exception ex)
            {
                Publisher.Publish(ex);
                ShowErrorMessageBox(Globalization.GetMessage(ClientExceptionName.DocumentXamlParsingFailure));
            }
        }

        /// <summary>
        /// A blank message falls back to "Error", and the title comes from the resource text.
        /// </summary>
        private void ShowErrorMessageBox(string errorMessage)
        {
            System.Windows.MessageBox.Show(string.IsNullOrWhiteSpace(errorMessage) ? "Error" : errorMessage,
                ResourceHolder.GetMessage("TITLE_INVALID_TEMPLATE"), MessageBoxButton.OK,
                MessageBoxImage.Hand);
        }

        /// <summary>
        /// Returns true without calling Focus when the editor is already focused; otherwise it
        /// returns the result of Focus(), or false when rtbEditor is null. The callers ignore the
        /// result.
        /// </summary>
        private bool SetFocusToEditor()
        {
            return rtbEditor?.IsFocused == true || (rtbEditor?.Focus() ?? false);
        }
        #endregion Private Methods
    }
}
