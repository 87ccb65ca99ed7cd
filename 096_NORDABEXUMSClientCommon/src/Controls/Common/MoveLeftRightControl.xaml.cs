/*
 * A WPF user control set up entirely through dependency properties, with a separate property for
 * each side for almost every option: headers and header templates, item templates, text search
 * paths, item container styles, search types, double-click command overrides with their enabling
 * flags, and selection modes. One shared property holds a view model implementing
 * IMoveLeftRightViewModel. The code-behind keeps no fields and handles no events, and its
 * constructor only loads the XAML markup. Every value a host assigns is stored in the dependency
 * property system. Left and right properties are registered on their own, so setting one side
 * never changes the other.
 */
using System.Linq.Expressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using NORDABEX.UMS.Client.Common.ViewModels.Common;

namespace NORDABEX.UMS.Client.Common.Controls.Common
{
    /// <summary>
    /// Interaction logic for MoveLeftRightControl.xaml
    /// </summary>
    public partial class MoveLeftRightControl : UserControl
    {
        /// <summary>
        /// Typed as the IMoveLeftRightViewModel interface, so any implementing view model can be
        /// assigned. The default is null until a host supplies one.
        /// </summary>
        public static DependencyProperty MoveLeftRightViewModelProperty = DependencyProperty.Register("MoveLeftRightViewModel", typeof(IMoveLeftRightViewModel), typeof(MoveLeftRightControl), new FrameworkPropertyMetadata(null));

        public IMoveLeftRightViewModel MoveLeftRightViewModel
        {
            // With no value set, GetValue returns the null default, so this getter yields null
            // rather than throwing.
            get => (IMoveLeftRightViewModel)GetValue(MoveLeftRightViewModelProperty);
            set => SetValue(MoveLeftRightViewModelProperty, value);
        }

        /// <summary>
        /// Registered with type object while the wrapper casts to string. Any value read through
        /// the wrapper must therefore be a string or null.
        /// </summary>
        public static DependencyProperty RightSideItemsHeaderProperty = DependencyProperty.Register("RightSideItemsHeader", typeof(object), typeof(MoveLeftRightControl), new FrameworkPropertyMetadata(null));

        public string RightSideItemsHeader
        {
            get => (string)GetValue(RightSideItemsHeaderProperty);
            set => SetValue(RightSideItemsHeaderProperty, value);
        }

        /// <summary>
        /// Same object registration and string wrapper as the right-side header. The two headers
        /// are independent properties with a null default.
        /// </summary>
        public static DependencyProperty LeftSideItemsHeaderProperty = DependencyProperty.Register("LeftSideItemsHeader", typeof(object), typeof(MoveLeftRightControl), new FrameworkPropertyMetadata(null));

        public string LeftSideItemsHeader
        {
            get => (string)GetValue(LeftSideItemsHeaderProperty);
            set => SetValue(LeftSideItemsHeaderProperty, value);
        }

        /// <summary>
        /// This DataTemplate property and the header template below default to null until a host
        /// assigns one.
        /// </summary>
        public static DependencyProperty RightSideItemsHeaderTemplateProperty = DependencyProperty.Register("RightSideItemsHeaderTemplate", typeof(DataTemplate), typeof(MoveLeftRightControl), new FrameworkPropertyMetadata(null));

        public DataTemplate RightSideItemsHeaderTemplate
        {
            get => (DataTemplate)GetValue(RightSideItemsHeaderTemplateProperty);
            set => SetValue(RightSideItemsHeaderTemplateProperty, value);
        }

        public static DependencyProperty LeftSideItemsHeaderTemplateProperty = DependencyProperty.Register("LeftSideItemsHeaderTemplate", typeof(DataTemplate), typeof(MoveLeftRightControl), new FrameworkPropertyMetadata(null));

        public DataTemplate LeftSideItemsHeaderTemplate
        {
            get => (DataTemplate)GetValue(LeftSideItemsHeaderTemplateProperty);
            set => SetValue(LeftSideItemsHeaderTemplateProperty, value);
        }

        /// <summary>
        /// Item templates are kept per side, so each list can present its items differently. Both
        /// default to null.
        /// </summary>
        public static DependencyProperty RightSideItemTemplateProperty = DependencyProperty.Register("RightSideItemTemplate", typeof(DataTemplate), typeof(MoveLeftRightControl), new FrameworkPropertyMetadata(null));

        public DataTemplate RightSideItemTemplate
        {
            get => (DataTemplate)GetValue(RightSideItemTemplateProperty);
            set => SetValue(RightSideItemTemplateProperty, value);
        }

        public static DependencyProperty LeftSideItemTemplateProperty = DependencyProperty.Register("LeftSideItemTemplate", typeof(DataTemplate), typeof(MoveLeftRightControl), new FrameworkPropertyMetadata(null));

        public DataTemplate LeftSideItemTemplate
        {
            get => (DataTemplate)GetValue(LeftSideItemTemplateProperty);
            set => SetValue(LeftSideItemTemplateProperty, value);
        }

        /// <summary>
        /// Stored as a plain string with a null default. The left side has its own path, so the two
        /// sides may name different members.
        /// </summary>
        public static DependencyProperty RightSideTextSearchPathProperty = DependencyProperty.Register("RightSideTextSearchPath", typeof(string), typeof(MoveLeftRightControl), new FrameworkPropertyMetadata(null));

        public string RightSideTextSearchPath
        {
            get => (string)GetValue(RightSideTextSearchPathProperty);
            set => SetValue(RightSideTextSearchPathProperty, value);
        }

        public static DependencyProperty LeftSideTextSearchPathProperty = DependencyProperty.Register("LeftSideTextSearchPath", typeof(string), typeof(MoveLeftRightControl), new FrameworkPropertyMetadata(null));

        public string LeftSideTextSearchPath
        {
            get => (string)GetValue(LeftSideTextSearchPathProperty);
            set => SetValue(LeftSideTextSearchPathProperty, value);
        }

        /// <summary>
        /// Container styles default to null. Each side takes its own Style, so assigning one leaves
        /// the other unchanged.
        /// </summary>
        public static DependencyProperty RightSideItemContainerStyleProperty = DependencyProperty.Register("RightSideItemContainerStyle", typeof(Style), typeof(MoveLeftRightControl), new FrameworkPropertyMetadata(null));

        public Style RightSideItemContainerStyle
        {
            get => (Style)GetValue(RightSideItemContainerStyleProperty);
            set => SetValue(RightSideItemContainerStyleProperty, value);
        }

        public static DependencyProperty LeftSideItemContainerStyleProperty = DependencyProperty.Register("LeftSideItemContainerStyle", typeof(Style), typeof(MoveLeftRightControl), new FrameworkPropertyMetadata(null));

        public Style LeftSideItemContainerStyle
        {
            get => (Style)GetValue(LeftSideItemContainerStyleProperty);
            set => SetValue(LeftSideItemContainerStyleProperty, value);
        }

        /// <summary>
        /// Both search types start at FilterConditionsSearchType.Minimal. A host can give the two
        /// sides different values.
        /// </summary>
        public static DependencyProperty RightSideSearchTypeProperty = DependencyProperty.Register("RightSideSearchType", typeof(FilterConditionsSearchType), typeof(MoveLeftRightControl), new FrameworkPropertyMetadata(FilterConditionsSearchType.Minimal));

        public FilterConditionsSearchType RightSideSearchType
        {
            get => (FilterConditionsSearchType)GetValue(RightSideSearchTypeProperty);
            set => SetValue(RightSideSearchTypeProperty, value);
        }

        public static DependencyProperty LeftSideSearchTypeProperty = DependencyProperty.Register("LeftSideSearchType", typeof(FilterConditionsSearchType), typeof(MoveLeftRightControl), new FrameworkPropertyMetadata(FilterConditionsSearchType.Minimal));

        public FilterConditionsSearchType LeftSideSearchType
        {
            get => (FilterConditionsSearchType)GetValue(LeftSideSearchTypeProperty);
            set => SetValue(LeftSideSearchTypeProperty, value);
        }

        /// <summary>
        /// The flags default to false and are separate properties from the command overrides below.
        /// Assigning a command does not change its flag, and setting a flag does not supply a
        /// command.
        /// </summary>
        public static DependencyProperty UseRightSideDoubleClickCommandOverrideProperty = DependencyProperty.Register("UseRightSideDoubleClickCommandOverride", typeof(bool), typeof(MoveLeftRightControl), new FrameworkPropertyMetadata(false));

        public bool UseRightSideDoubleClickCommandOverride
        {
            get => (bool)GetValue(UseRightSideDoubleClickCommandOverrideProperty);
            set => SetValue(UseRightSideDoubleClickCommandOverrideProperty, value);
        }

        public static DependencyProperty UseLeftSideDoubleClickCommandOverrideProperty = DependencyProperty.Register("UseLeftSideDoubleClickCommandOverride", typeof(bool), typeof(MoveLeftRightControl), new FrameworkPropertyMetadata(false));

        public bool UseLeftSideDoubleClickCommandOverride
        {
            get => (bool)GetValue(UseLeftSideDoubleClickCommandOverrideProperty);
            set => SetValue(UseLeftSideDoubleClickCommandOverrideProperty, value);
        }

        /// <summary>
        /// The command overrides are typed as ICommand and default to null on both sides.
        /// </summary>
        public static DependencyProperty RightSideDoubleClickCommandOverrideProperty = DependencyProperty.Register("RightSideDoubleClickCommandOverride", typeof(ICommand), typeof(MoveLeftRightControl), new FrameworkPropertyMetadata(null));

        public ICommand RightSideDoubleClickCommandOverride
        {
            get => (ICommand)GetValue(RightSideDoubleClickCommandOverrideProperty);
            set => SetValue(RightSideDoubleClickCommandOverrideProperty, value);
        }

        public static DependencyProperty LeftSideDoubleClickCommandOverrideProperty = DependencyProperty.Register("LeftSideDoubleClickCommandOverride", typeof(ICommand), typeof(MoveLeftRightControl), new FrameworkPropertyMetadata(null));

        public ICommand LeftSideDoubleClickCommandOverride
        {
            get => (ICommand)GetValue(LeftSideDoubleClickCommandOverrideProperty);
            set => SetValue(LeftSideDoubleClickCommandOverrideProperty, value);
        }

        /// <summary>
        /// Both sides start at SelectionMode.Extended, which lets a user select several items with
        /// Shift and Ctrl clicks. Set Single here to restrict this side to one item.
        /// </summary>
        public static DependencyProperty LeftSideSelectionModeProperty = DependencyProperty.Register("LeftSideSelectionMode", typeof(SelectionMode), typeof(MoveLeftRightControl), new FrameworkPropertyMetadata(SelectionMode.Extended));

        public SelectionMode LeftSideSelectionMode
        {
            get => (SelectionMode)GetValue(LeftSideSelectionModeProperty);
            set => SetValue(LeftSideSelectionModeProperty, value);
        }

        public static DependencyProperty RightSideSelectionModeProperty = DependencyProperty.Register("RightSideSelectionMode", typeof(SelectionMode), typeof(MoveLeftRightControl), new FrameworkPropertyMetadata(SelectionMode.Extended));

        public SelectionMode RightSideSelectionMode
        {
            get => (SelectionMode)GetValue(RightSideSelectionModeProperty);
            set => SetValue(RightSideSelectionModeProperty, value);
        }


        /// <summary>
        /// InitializeComponent builds the elements declared in the markup. No other setup happens,
        /// so all configuration arrives through the properties above.
        /// </summary>
        public MoveLeftRightControl()
        {
            InitializeComponent();
        }



    }
}
