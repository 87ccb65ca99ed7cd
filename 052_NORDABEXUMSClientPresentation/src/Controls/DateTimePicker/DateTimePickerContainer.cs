using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;
using NORDABEX.UMS.FWK.UI.DateTimePicker;
using NORDABEX.UMS.FWK.UI.Panel;

namespace NORDABEX.UMS.Client.Presentation.Controls.DateTimePicker
{
    /// <summary>
    /// A UserControl containing a DateTimePicker to be added to the WinformsHost of a WPF side application.
    /// </summary>
    public class DateTimePickerContainer : UserControl
    {
        /// <summary>
        /// Sits between this control and the picker. It is docked Fill with a 20-pixel right
        /// padding, so the picker never covers the rightmost strip of the container.
        /// </summary>
        private readonly Panel _DateTimePickerPanel;
        private readonly System.Windows.Forms.DateTimePicker _DateTimePicker;
        private readonly ErrorProvider _ErrorProvider;

        /// <summary>
        /// Gets the encapsulated DateTimePicker.
        /// </summary>
        /// <value>The encapsulated DateTimePicker.</value>
        [SuppressMessage("Microsoft.Design", "CA1044:PropertiesShouldNotBeWriteOnly", Justification = "Error property has no getter.")]
        public System.Windows.Forms.DateTimePicker DateTimePicker
        {
            get { return _DateTimePicker; }
        }

        /// <summary>
        /// Gets or sets the custom date/time format string of the control.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1044:PropertiesShouldNotBeWriteOnly", Justification = "Error property has no getter.")]
        public String CustomFormat
        {
            // The picker only shows CustomFormat when Format is DateTimePickerFormat.Custom, so
            // set both.
            get { return DateTimePicker.CustomFormat; }
            set { DateTimePicker.CustomFormat = value; }
        }

        /// <summary>
        /// Gets or sets the format of the date/time displayed in the control.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1044:PropertiesShouldNotBeWriteOnly", Justification = "Error property has no getter.")]
        public DateTimePickerFormat Format
        {
            get { return DateTimePicker.Format; }
            set { DateTimePicker.Format = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this control should show the Up/Down control.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1044:PropertiesShouldNotBeWriteOnly", Justification = "Error property has no getter.")]
        public bool ShowUpDown
        {
            get { return DateTimePicker.ShowUpDown; }
            set { DateTimePicker.ShowUpDown = value; }
        }

        /// <summary>
        /// Gets or sets the error provider data source.
        /// </summary>
        /// <value>The error provider data source.</value>
        public object ErrorProviderDataSource
        {
            // Setting this binds the ErrorProvider to the source. It then shows errors for
            // controls in this container that are bound to the same source, using the container's
            // BindingContext.
            get { return _ErrorProvider.DataSource; }
            set { _ErrorProvider.DataSource = value; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DateTimePickerContainer"/> class.
        /// </summary>
        public DateTimePickerContainer()
            : base()
        {
            _ErrorProvider = new ErrorProvider();
            //The container control determines the BindingContext for the ErrorProvider.
            _ErrorProvider.ContainerControl = this;

            _DateTimePickerPanel = new NordabexPanel();
            _DateTimePickerPanel.Dock = DockStyle.Fill;
            // Padding is (left, top, right, bottom), so only the right edge is kept free: a
            // 200-pixel-wide container leaves 180 pixels for the picker.
            _DateTimePickerPanel.Padding = new System.Windows.Forms.Padding(0, 0, 20, 0);
            // Transparent so the free strip shows whatever is behind the container rather than a
            // filled panel.
            _DateTimePickerPanel.BackColor = System.Drawing.Color.Transparent;

            // The field is typed as the WinForms picker but holds a NordabexDatePicker, and
            // CustomFormat, Format and ShowUpDown all forward to this instance.
            _DateTimePicker = new NordabexDatePicker();
            _DateTimePicker.Dock = DockStyle.Fill;

            // Both children are docked Fill, so the picker fills the panel's area inside its
            // padding.
            _DateTimePickerPanel.Controls.Add(_DateTimePicker);
            this.Controls.Add(_DateTimePickerPanel);
        }
    }
}
