using NORDABEX.UMS.Client.ViewModels.Common;
using NORDABEX.UMS.Client.ViewModels.Interfaces;
using System.Windows.Media;

namespace NORDABEX.UMS.Client.ViewModels.Common
{
    /// <summary>
    /// Notification entry for display, holding an optional image, a title and a text; each setter
    /// raises a change notification only when the value actually differs.
    /// </summary>
    public class NotificationItem : ViewModelBase, INotificationItem
    {
        #region internal members

        private ImageSource _Image;
        private string _Title;
        private string _Content;

        #endregion

        #region public properties

        /// <summary>
        /// Gets a value indicating whether this view model has an image.
        /// </summary>
        public bool HasImage { get { return Image != null; } }

        /// <summary>
        /// Gets or sets the image for the notification item.
        /// </summary>
        public ImageSource Image { get { return _Image; } set { if (_Image != value) { _Image = value; OnPropertyChanged(() => Image); } } }

        /// <summary>
        /// Gets or sets the title for the notification item.
        /// </summary>
        public string Title { get { return _Title; } set { if (_Title != value) { _Title = value; OnPropertyChanged(() => Title); } } }

        /// <summary>
        /// Gets or sets the content for the notification item.
        /// </summary>
        public string Content { get { return _Content; } set { if (_Content != value) { _Content = value; OnPropertyChanged(() => Content); } } }

        #endregion

        #region constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="NotificationItem"/> class.
        /// </summary>
        /// <param name="Image">The image.</param>
        /// <param name="Title">The title.</param>
        /// <param name="Content">The content.</param>
        public NotificationItem(ImageSource Image, string Title, string Content)
        {
            // The constructor writes the backing fields directly, so no change notification is
            // raised while the item is being built.
            this._Image = Image;
            this._Title = Title;
            this._Content = Content;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="NotificationItem"/> class.
        /// </summary>
        /// <param name="Title">The title.</param>
        /// <param name="Content">The content.</param>
        public NotificationItem(string Title, string Content) : this(null, Title, Content) { }

        /// <summary>
        /// Initializes a new instance of the <see cref="NotificationItem"/> class.
        /// </summary>
        public NotificationItem() : this(null, string.Empty, string.Empty) { }

        #endregion
    }
}
