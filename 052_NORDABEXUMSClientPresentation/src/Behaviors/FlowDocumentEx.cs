/*
 * Extension helpers that inspect, clean and serialize WPF FlowDocument content, with special
 * handling for images hosted in BlockUIContainer and InlineUIContainer. Every query goes through
 * one recursive logical-tree walk that collects elements matching a predicate and can stop at the
 * first hit. On save, plain images are wrapped into NORDABEXEmbeddedImage, and the container and
 * image are registered by name in the document's namescope. After XamlWriter runs, each image
 * element in the XML is swapped for a separate source element. Loading reverses this: source
 * elements are stripped out, the remaining XAML is parsed, and images are rebuilt from the records
 * and reattached to the named containers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Markup;
using NORDABEX.UMS.Client.Presentation.Controls.Image;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.SDK.Common.Utils;

namespace NORDABEX.UMS.Client.Presentation.Behaviors
{
    public static class FlowDocumentEx
    {
        /// <summary>
        /// A TextElement counts as text only when its content holds something other than
        /// whitespace, so empty paragraphs or a document of blank lines count as having no text.
        /// </summary>
        private static readonly Func<FrameworkContentElement, bool> _textContainerFilter =
            element => element is TextElement textElement && !TextElementIsEmpty(textElement);

        /// <summary>
        /// Matches the UI containers themselves, not the elements they host; GetUIContainerChild
        /// reads the hosted child afterwards.
        /// </summary>
        private static readonly Func<FrameworkContentElement, bool> _mediaContainerFilter = element =>
            element is InlineUIContainer || element is BlockUIContainer;

        /// <summary>
        /// Passing true stops the walk at the first non-blank text element, so the cost depends on
        /// how early text appears.
        /// </summary>
        public static bool HasText(this FlowDocument document)
        {
            if (document == null)
                return false;

            return document.FilterFrameworkContentElementDescendants(_textContainerFilter, true)?.Any() ?? false;
        }

        public static bool HasMedia(this FlowDocument document)
        {
            if (document == null)
                return false;

            return document.FilterFrameworkContentElementDescendants(_mediaContainerFilter, true)?.Any() ?? false;
        }

        /// <summary>
        /// A null document counts as empty, because both null-conditional checks fall back to false
        /// and are then negated.
        /// </summary>
        public static bool IsEmpty(this FlowDocument document)
        {
            return !(document?.HasText() ?? false) && !(document?.HasMedia() ?? false);
        }

        /// <summary>
        /// Every media container is collected first and detached afterwards, so the tree is not
        /// changed while it is being walked. Containers whose parent is not one of the owner types
        /// handled by the removal helpers stay in place.
        /// </summary>
        public static void RemoveAllMedia(this FlowDocument document)
        {
            if (document == null)
                return;

            foreach (var frameworkContentElement in document.FilterFrameworkContentElementDescendants(_mediaContainerFilter))
            {
                frameworkContentElement.RemoveFrameworkContentElementFromParent();
            }
        }

        /// <summary>
        /// Prepares every media container for saving and returns XAML in which each embedded image
        /// is stored as a separate source element; a null document gives null. Plain Image children
        /// are converted and registered, containers left without a usable child are removed, and
        /// containers holding other UI elements are left as they are. This changes the live
        /// document and its namescope.
        /// </summary>
        public static string TrackAllMediaAndCreateXaml(this FlowDocument document)
        {
            if (document == null)
                return null;

            var nordabexImageSourceElements = new List<NORDABEXEmbeddedImageSource>();
            var xaml = document;

            foreach (var mediaContainer in document.FilterFrameworkContentElementDescendants(_mediaContainerFilter))
            {
                switch (mediaContainer.GetUIContainerChild())
                {
                    // An image that is already a NORDABEXEmbeddedImage only needs a source record;
                    // its container and names are not touched.
                    case NORDABEXEmbeddedImage nordabexImage when nordabexImage != null:

                        nordabexImageSourceElements.Add(ImageEmbedUtilities.CreateImageSource(nordabexImage.SourceType, nordabexImage.Width, nordabexImage.Height, nordabexImage.Name, nordabexImage.SourceString, nordabexImage.Name, nordabexImage.MimeType));

                        continue;

                    case System.Windows.Controls.Image image when image != null:

                        // Conversion can fail, and then the whole container is dropped rather than
                        // saved with an unconverted image.
                        var nordabexEmbeddedImage = NORDABEXEmbeddedImage.CreateFromUntrackedImage(image);

                        if (nordabexEmbeddedImage == null)
                        {
                            mediaContainer.RemoveFrameworkContentElementFromParent();
                            continue;
                        }

                        // The container name is derived from the image name through
                        // ToggleIdPrefix. TryLoadDocumentFromXaml applies the same mapping to the
                        // stored source id to find this container again.
                        mediaContainer.Name = ImageEmbedUtilities.ToggleIdPrefix(nordabexEmbeddedImage.Name);

                        // Both names must be registered and the new child attached before a source
                        // record is added. On any failure the container is removed, so no saved
                        // record points at a missing element.
                        if (!document.TryRegisterImageAndContainerToDocument(mediaContainer.Name, mediaContainer, nordabexEmbeddedImage.Name, nordabexEmbeddedImage) ||
                            !mediaContainer.SetUIContainerChild(nordabexEmbeddedImage))
                        {
                            mediaContainer.RemoveFrameworkContentElementFromParent();
                            continue;
                        }

                        nordabexImageSourceElements.Add(ImageEmbedUtilities.CreateImageSource(nordabexEmbeddedImage.SourceType, nordabexEmbeddedImage.Width, nordabexEmbeddedImage.Height, nordabexEmbeddedImage.Name, nordabexEmbeddedImage.SourceString, nordabexEmbeddedImage.Name, nordabexEmbeddedImage.MimeType));

                        continue;

                    // An empty container has nothing to serialize and is removed.
                    case null:
                        mediaContainer.RemoveFrameworkContentElementFromParent();
                        continue;
                }
            }

            var resultXaml = XamlWriter.Save(xaml);

            // Without tracked images the XamlWriter output is returned unchanged and no XML round
            // trip is done.
            if (!nordabexImageSourceElements.Any())
                return resultXaml;

            var xDocument = System.Xml.Linq.XDocument.Parse(resultXaml);
            var xDocumentDescendants = xDocument.Descendants();

            var inlineUiContainers = xDocumentDescendants?.Where(descendant => descendant.Name?.LocalName?.Equals(nameof(NORDABEXEmbeddedImage)) ?? false);

            // serialized as separate sources because once the image is deserialized, the reference is lost and we can't track values repeated by several images
            foreach (var sourceElement in nordabexImageSourceElements)
            {
                // Finds the serialized image element whose Name attribute equals the record's
                // source id, which was built from that same image name.
                var foundElement = inlineUiContainers?.FirstOrDefault(element => element.Attributes()?.Any(attribute => (attribute.Name?.LocalName?.Equals(nameof(NORDABEXEmbeddedImage.Name)) ?? false) && (attribute.Value?.Equals(sourceElement.SourceId) ?? false)) ?? false);
                if (foundElement != null)
                {
                    // The source element takes the image element's position, so on load the
                    // container is still found by name and the image is rebuilt from this record.
                    foundElement.AddAfterSelf(ImageEmbedUtilities.CreateSourceXElement(sourceElement));
                    foundElement.Remove();
                }
            }

            return xDocument.ToString();
        }

        /// <summary>
        /// When media is present, this either returns the tracked XAML or strips all media and goes
        /// on as a text-only document. A document with no visible text yields an empty string
        /// instead of XamlWriter's markup for an empty FlowDocument.
        /// </summary>
        public static string ToXamlString(this FlowDocument document, bool canContainImages = false)
        {
            if (document.HasMedia())
            {
                if (canContainImages)
                    return document.TrackAllMediaAndCreateXaml();

                document.RemoveAllMedia();
            }

            if (!document.HasText())
                return String.Empty; // avoid flowdocument... formatted empty string, breaks null conversions along the chain

            return System.Windows.Markup.XamlWriter.Save(document);
        }


        /// <summary>
        /// Null, empty or whitespace input yields a new empty document and true. Any other failure
        /// returns false: unparsable XAML, a root that is not a FlowDocument, or an image whose
        /// container can't be found or filled. On some of these failures document is left holding a
        /// partly restored FlowDocument. Exceptions are published, not rethrown.
        /// </summary>
        public static bool TryLoadDocumentFromXaml(string xaml, out FlowDocument document)
        {
            document = null;
            if (string.IsNullOrWhiteSpace(xaml))
            {
                document = new FlowDocument();
                return true;
            }
            try
            {
                List<NORDABEXEmbeddedImageSource> nordabexImageSourceElements = null;

                // A cheap text check comes first, and only XAML that mentions the source element
                // name is parsed as XML and rewritten.
                if (xaml.Contains(nameof(NORDABEXEmbeddedImageSource)))
                {
                    nordabexImageSourceElements = new List<NORDABEXEmbeddedImageSource>();

                    var xDocument = System.Xml.Linq.XDocument.Parse(xaml);
                    var xDocumentDescendants = xDocument.Descendants();

                    // ToList is needed because the loop removes each element from the tree, which
                    // would disturb a lazy query.
                    var inlineUiContainers = xDocumentDescendants?.Where(descendant => descendant.Name?.LocalName?.Equals(nameof(NORDABEXEmbeddedImageSource)) ?? false).ToList();

                    foreach (var item in inlineUiContainers ?? Enumerable.Empty<System.Xml.Linq.XElement>())
                    {
                        nordabexImageSourceElements.Add(ImageEmbedUtilities.CreateSourceFromXElement(item));
                        item.Remove();
                    }

                    // After removal the XML holds only XAML with named, empty containers, which
                    // XamlReader can parse.
                    xaml = xDocument.ToString();
                }

                document = XamlReader.Parse(xaml) as FlowDocument;
                if (document == null)
                    return false;

                if (nordabexImageSourceElements != null && nordabexImageSourceElements.Any())
                {
                    foreach (var nordabexImageSourceElement in nordabexImageSourceElements)
                    {
                        var foundObject = document.FindName(ImageEmbedUtilities.ToggleIdPrefix(nordabexImageSourceElement.SourceId)); // based on rich text boxes, should be a framework content element. if not, something is wrong w serialization

                        if (foundObject == null)
                            return false;

                        // The rebuilt image is registered under its own name, the same state
                        // TrackAllMediaAndCreateXaml leaves after converting a plain image.
                        var nordabexEmbeddedImage = NORDABEXEmbeddedImage.CreateFromNordabexEmbeddedImageSource(nordabexImageSourceElement);

                        if (!document.TryRegisterItemToDocument(nordabexEmbeddedImage.Name, nordabexEmbeddedImage))
                            return false;

                        // If the named object is not a UI container, the image registration is
                        // undone before failing.
                        if (!(foundObject is FrameworkContentElement foundContentElement && foundContentElement.SetUIContainerChild(nordabexEmbeddedImage)))
                        {
                            document.UnregisterName(nordabexEmbeddedImage.Name);
                            return false;
                        }

                        continue;
                    }
                }
            }
            catch (Exception e)
            {
                Publisher.Publish(e);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Replaces any existing registration of the name, so registering the same name twice keeps
        /// only the latest item. Namescope exceptions are published, and the result comes from
        /// looking the name up again, so a failure after the old entry was unregistered returns
        /// false.
        /// </summary>
        public static bool TryRegisterItemToDocument(this FlowDocument document, string name, object item)
        {
            if (document == null || String.IsNullOrWhiteSpace(name) || item == null)
                return false;
            try
            {
                if (document.FindName(name) != null)
                    document.UnregisterName(name);

                document.RegisterName(name, item);
            }
            catch (Exception e)
            {
                Publisher.Publish(e);
            }
            
            return document.FindName(name) != null;
        }

        /// <summary>
        /// Registers both names or neither: if the image name fails, the container registration
        /// just made is removed again.
        /// </summary>
        public static bool TryRegisterImageAndContainerToDocument(this FlowDocument document, string containerName, object container, string imageName, object image)
        {
            if (document == null)
                return false;

            if (!document.TryRegisterItemToDocument(containerName, container))
                return false;

            if (!document.TryRegisterItemToDocument(imageName, image))
            {
                document.UnregisterName(containerName);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Only the listed block owners are handled; a container with no parent, or another parent
        /// type, returns false and stays where it is.
        /// </summary>
        public static bool RemoveBlockUIContainerFromParent(this BlockUIContainer blockUIContainer)
        {
            switch (blockUIContainer?.Parent)
            {
                case FlowDocument flowDocumentParent when flowDocumentParent != null: return flowDocumentParent.Blocks.Remove(blockUIContainer);
                case Section sectionParent when sectionParent != null: return sectionParent.Blocks.Remove(blockUIContainer);
                case ListItem listItemParent when listItemParent != null: return listItemParent.Blocks.Remove(blockUIContainer);
                case TableCell tableCellParent when tableCellParent != null: return tableCellParent.Blocks.Remove(blockUIContainer);
                case Floater floaterParent when floaterParent != null: return floaterParent.Blocks.Remove(blockUIContainer);
                case Figure figureParent when figureParent != null: return figureParent.Blocks.Remove(blockUIContainer);
                default: return false;
            }
        }

        /// <summary>
        /// Follows the same contract for inline containers, limited to Paragraph, Span and
        /// TextBlock parents.
        /// </summary>
        public static bool RemoveInlineUIContainerFromParent(this InlineUIContainer inlineUIContainer)
        {
            switch (inlineUIContainer?.Parent)
            {
                case Paragraph paragraphParent when paragraphParent != null: return paragraphParent.Inlines.Remove(inlineUIContainer);
                case Span spanParent when spanParent != null: return spanParent.Inlines.Remove(inlineUIContainer);
                case System.Windows.Controls.TextBlock textBlockParent when textBlockParent != null: return textBlockParent.Inlines.Remove(inlineUIContainer);
                default: return false;
            }
        }

        public static UIElement GetUIContainerChild(this FrameworkContentElement parent)
        {
            switch (parent)
            {
                case BlockUIContainer blockUIContainer when blockUIContainer != null: return blockUIContainer.Child;
                case InlineUIContainer inlineUIContainer when inlineUIContainer != null: return inlineUIContainer.Child;
                default: return null;
            }
        }

        /// <summary>
        /// Returns false and changes nothing when parent is not a UI container;
        /// TrackAllMediaAndCreateXaml treats that as a failure and drops the container.
        /// </summary>
        public static bool SetUIContainerChild(this FrameworkContentElement parent, UIElement child)
        {
            switch (parent)
            {
                case BlockUIContainer blockUIContainer when blockUIContainer != null: blockUIContainer.Child = child; return true;
                case InlineUIContainer inlineUIContainer when inlineUIContainer != null: inlineUIContainer.Child = child; return true;
                default: return false;
            }
        }

        /// <summary>
        /// The element passed in is the container itself, and it is removed from its own parent.
        /// </summary>
        public static bool RemoveFrameworkContentElementFromParent(this FrameworkContentElement element)
        {
            switch (element)
            {
                case BlockUIContainer blockUIContainerParent when blockUIContainerParent != null: return blockUIContainerParent.RemoveBlockUIContainerFromParent();
                case InlineUIContainer inlineUIContainerParent when inlineUIContainerParent != null: return inlineUIContainerParent.RemoveInlineUIContainerFromParent();
                default: return false;
            }
        }

        /// <summary>
        /// Walks the logical tree from element downward, element included, and returns matches in
        /// depth-first order. With any set the list holds at most one element, and callers use it
        /// as an existence test.
        /// </summary>
        public static List<FrameworkContentElement> FilterFrameworkContentElementDescendants(this FrameworkContentElement element, Func<FrameworkContentElement, bool> filterFunction, bool any = false)
        {
            var filteredElements = new List<FrameworkContentElement>();

            FilterFrameworkContent(element, filterFunction, filteredElements, @any);

            return filteredElements;
        }

        private static void FilterFrameworkContent(FrameworkContentElement element, Func<FrameworkContentElement, bool> filterFunction, List<FrameworkContentElement> filteredElements, bool any)
        {
            if (element == null)
                return;

            // When any is false, a matching element is still searched below, so nested matches are
            // all collected.
            if (filterFunction(element))
            {
                filteredElements.Add(element);

                if (any)
                    return;
            }

            foreach (var child in System.Windows.LogicalTreeHelper.GetChildren(element))
            {
                if (!(child is FrameworkContentElement))
                    return;

                FilterFrameworkContent(child as FrameworkContentElement, filterFunction, filteredElements, any);

                // Once something is found, remaining siblings are skipped too, which ends the
                // whole walk early.
                if (any && filteredElements.Any())
                    return;
            }
        }

        private static bool TextElementIsEmpty(TextElement textElement)
        {
            if (textElement == null)
                return true;

            // The range spans the element's whole content, so text in nested runs counts toward
            // the element's text.
            var textRange = new TextRange(textElement.ContentStart, textElement.ContentEnd);

            return String.IsNullOrWhiteSpace(textRange.Text);
        }
    }
}
