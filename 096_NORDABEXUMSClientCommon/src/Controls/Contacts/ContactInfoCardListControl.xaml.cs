/*
 * A WPF user control that lets its host supply a collection, a selected item, add and delete
 * commands and two button-visibility flags, all as dependency properties. Each CLR property only
 * wraps GetValue and SetValue, so data binding, styles and registered defaults all pass through
 * the dependency property system rather than through fields. The class adds no logic of its own
 * beyond registering these properties and loading its markup in the constructor.
 */
using NORDABEX.UMS.Client.Presentation;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace NORDABEX.UMS.Client.Common.Controls.Contacts
{
    /// <summary>
    /// Interaction logic for ContactInfoCardListControl.xaml
    /// </summary>
    public partial class ContactInfoCardListControl : NordabexUserControl
    {
        /// <summary>
        /// Returns the collection of the contact info card the control is bound to.
        /// </summary>
        public IEnumerable ItemsSource
        {
            // Stays null until a host sets or binds it, because the registered default is null.
            get { return (IEnumerable)GetValue(ItemsSourceProperty); }
            set { SetValue(ItemsSourceProperty, value); }
        }

        /// <summary>
        /// Returns the selected item in the collection.
        /// </summary>
        public object SelectedItem
        {
            // Typed as object with no cast, so any item type from the source collection can be
            // held here.
            get { return GetValue(SelectedItemProperty); }
            set { SetValue(SelectedItemProperty, value); }
        }

        /// <summary>
        /// Returns the command to execute when the add button is clicked.
        /// </summary>
        public ICommand AddCommand
        {
            // Null unless the host supplies a command, since the metadata registers no default
            // value.
            get { return (ICommand)GetValue(AddCommandProperty); }
            set { SetValue(AddCommandProperty, value); }
        }

        /// <summary>
        /// Returns the command to execute when the delete button is clicked.
        /// </summary>
        public ICommand DeleteCommand
        {
            get { return (ICommand)GetValue(DeleteCommandProperty); }
            set { SetValue(DeleteCommandProperty, value); }
        }

        /// <summary>
        /// Returns a flag indicating whether to show the "Add" button.
        /// </summary>
        public bool AddButtonVisible
        {
            // The cast to bool cannot fail on an unset value, because the registered default is
            // the boolean true.
            get { return (bool)GetValue(AddButtonVisibleProperty); }
            set { SetValue(AddButtonVisibleProperty, value); }
        }

        /// <summary>
        /// Returns a flag indicating whether to show the "Delete" button.
        /// </summary>
        public bool DeleteButtonVisible
        {
            get { return (bool)GetValue(DeleteButtonVisibleProperty); }
            set { SetValue(DeleteButtonVisibleProperty, value); }
        }

        /// <summary>
        /// XAML and bindings call SetValue directly and skip the CLR wrapper, so any logic added to
        /// a setter above would not run for bound values; the registered name must match the
        /// wrapper's name.
        /// </summary>
        public static readonly DependencyProperty ItemsSourceProperty = DependencyProperty.Register(
                   name: "ItemsSource",
                   propertyType: typeof(IEnumerable),
                   ownerType: typeof(ContactInfoCardListControl),
                   typeMetadata: new FrameworkPropertyMetadata(null)
               );

        /// <summary>
        /// BindsTwoWayByDefault makes a binding with no Mode write a new selection back to the
        /// host's source property.
        /// </summary>
        public static readonly DependencyProperty SelectedItemProperty = DependencyProperty.Register(
                   name: "SelectedItem",
                   propertyType: typeof(object),
                   ownerType: typeof(ContactInfoCardListControl),
                   typeMetadata: new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault)
               );

        /// <summary>
        /// An empty PropertyMetadata leaves the default null, so the add action stays unwired until
        /// a command is bound.
        /// </summary>
        public static readonly DependencyProperty AddCommandProperty = DependencyProperty.Register(
                   name: "AddCommand",
                   propertyType: typeof(ICommand),
                   ownerType: typeof(ContactInfoCardListControl),
                   typeMetadata: new PropertyMetadata()
               );

        public static readonly DependencyProperty DeleteCommandProperty = DependencyProperty.Register(
                   name: "DeleteCommand",
                   propertyType: typeof(ICommand),
                   ownerType: typeof(ContactInfoCardListControl),
                   typeMetadata: new PropertyMetadata()
               );

        /// <summary>
        /// Defaults to true, so both buttons show unless the host explicitly sets the flag to
        /// false.
        /// </summary>
        public static readonly DependencyProperty AddButtonVisibleProperty = DependencyProperty.Register(
                   name: "AddButtonVisible",
                   propertyType: typeof(bool),
                   ownerType: typeof(ContactInfoCardListControl),
                   typeMetadata: new PropertyMetadata(true)
               );

        public static readonly DependencyProperty DeleteButtonVisibleProperty = DependencyProperty.Register(
                   name: "DeleteButtonVisible",
                   propertyType: typeof(bool),
                   ownerType: typeof(ContactInfoCardListControl),
                   typeMetadata: new PropertyMetadata(true)
               );

        public ContactInfoCardListControl()
        {
            // Loads the control's XAML; the dependency properties above are static and are
            // registered before this runs.
            InitializeComponent();
        }

    }
}
