/*
 * Hosts a reusable panel of limit options, report action buttons (preview, print, export, email),
 * process and close buttons, and a progress bar, all driven from outside through dependency
 * properties that a parent view sets or binds. Each property is registered once as a static
 * DependencyProperty and exposed through a CLR wrapper that only forwards to GetValue and
 * SetValue. The code-behind has no behaviour beyond loading the XAML, so what the buttons do comes
 * from the commands a host supplies. Nothing needs to be set in any order, because every property
 * starts from its registered default.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using NORDABEX.UMS.Client.ViewModels.Common;

namespace NORDABEX.UMS.Client.Common.Controls.Common
{
	/// <summary>
	/// Interaction logic for ProcessReportLimitsControl.xaml
	/// </summary>
	public partial class ProcessReportLimitsControl : UserControl
	{
		#region Dependency Properties

		/// <summary>
		/// Holds the view model for the limit options section, with no default instance, so the
		/// section has no data until a host sets or binds one.
		/// </summary>
		public static readonly DependencyProperty BaseLimitOptionsProperty = DependencyProperty.Register(
			"BaseLimitOptions", typeof(BaseLimitOptionsViewModel), typeof(ProcessReportLimitsControl), new PropertyMetadata(default(BaseLimitOptionsViewModel)));

		/// <summary>
		/// Master visibility for the report buttons group, visible unless a host collapses it; the
		/// per-button properties below each have their own default.
		/// </summary>
		public static readonly DependencyProperty ReportButtonsVisibilityProperty = DependencyProperty.Register(
			"ReportButtonsVisibility", typeof(Visibility), typeof(ProcessReportLimitsControl), new FrameworkPropertyMetadata(Visibility.Visible));

		/// <summary>
		/// Unlike most buttons, Process starts collapsed, so a host must set this to Visible to
		/// offer it.
		/// </summary>
		public static readonly DependencyProperty ProcessButtonVisibilityProperty = DependencyProperty.Register(
			"ProcessButtonVisibility", typeof (Visibility), typeof (ProcessReportLimitsControl), new FrameworkPropertyMetadata(Visibility.Collapsed));
		
		public static readonly DependencyProperty CloseButtonVisibilityProperty = DependencyProperty.Register(
			"CloseButtonVisibility", typeof (Visibility), typeof (ProcessReportLimitsControl), new FrameworkPropertyMetadata(Visibility.Visible));

		public static readonly DependencyProperty PreviewButtonVisibilityProperty = DependencyProperty.Register(
			"PreviewButtonVisibility", typeof (Visibility), typeof (ProcessReportLimitsControl), new FrameworkPropertyMetadata(Visibility.Visible));
		
		public static readonly DependencyProperty PrintButtonVisibilityProperty = DependencyProperty.Register(
			"PrintButtonVisibility", typeof (Visibility), typeof (ProcessReportLimitsControl), new FrameworkPropertyMetadata(Visibility.Visible));
		
		public static readonly DependencyProperty ExportButtonVisibilityProperty = DependencyProperty.Register(
			"ExportButtonVisibility", typeof (Visibility), typeof (ProcessReportLimitsControl), new FrameworkPropertyMetadata(Visibility.Visible));
		
		/// <summary>
		/// Email is the only report button that starts collapsed, while Preview, Print and Export
		/// default to visible.
		/// </summary>
		public static readonly DependencyProperty EmailButtonVisibilityProperty = DependencyProperty.Register(
			"EmailButtonVisibility", typeof (Visibility), typeof (ProcessReportLimitsControl), new FrameworkPropertyMetadata(Visibility.Collapsed));
		

		public static readonly DependencyProperty LimitOptionVisibilityProperty = DependencyProperty.Register(
			"LimitOptionVisibility", typeof(Visibility), typeof(ProcessReportLimitsControl), new FrameworkPropertyMetadata(Visibility.Visible));

		/// <summary>
		/// The progress bar starts collapsed along with a maximum and value of zero, so a host
		/// turns it on only while work is running.
		/// </summary>
		public static readonly DependencyProperty ProgressBarVisibilityProperty = DependencyProperty.Register(
			"ProgressBarVisibility", typeof (Visibility), typeof (ProcessReportLimitsControl), new FrameworkPropertyMetadata(Visibility.Collapsed));

		/// <summary>
		/// The default must be an int literal to match the registered type, because WPF rejects a
		/// default whose type differs (for example 0.0 here would fail when the class is first
		/// used).
		/// </summary>
		public static readonly DependencyProperty ProgressBarMaximumProperty = DependencyProperty.Register(
			"ProgressBarMaximum", typeof (int), typeof (ProcessReportLimitsControl), new FrameworkPropertyMetadata(0));

		public static readonly DependencyProperty ProgressBarValueProperty = DependencyProperty.Register(
			"ProgressBarValue", typeof (int), typeof (ProcessReportLimitsControl), new FrameworkPropertyMetadata(0));



		/// <summary>
		/// All command properties default to null, so a button does nothing until the host binds a
		/// command to it.
		/// </summary>
		public static readonly DependencyProperty PreviewCommandProperty = DependencyProperty.Register(
			"PreviewCommand", typeof (ICommand), typeof (ProcessReportLimitsControl), new FrameworkPropertyMetadata(null));

		public static readonly DependencyProperty PrintCommandProperty = DependencyProperty.Register(
			"PrintCommand", typeof (ICommand), typeof (ProcessReportLimitsControl), new FrameworkPropertyMetadata(null));

		public static readonly DependencyProperty ExportCommandProperty = DependencyProperty.Register(
			"ExportCommand", typeof (ICommand), typeof (ProcessReportLimitsControl), new FrameworkPropertyMetadata(null));

		public static readonly DependencyProperty EmailCommandProperty = DependencyProperty.Register(
			"EmailCommand", typeof (ICommand), typeof (ProcessReportLimitsControl), new FrameworkPropertyMetadata(null));
		
		public static readonly DependencyProperty ProcessCommandProperty = DependencyProperty.Register(
			"ProcessCommand", typeof (ICommand), typeof (ProcessReportLimitsControl), new FrameworkPropertyMetadata(null));

		public static readonly DependencyProperty CloseCommandProperty = DependencyProperty.Register(
			"CloseCommand", typeof (ICommand), typeof (ProcessReportLimitsControl), new FrameworkPropertyMetadata(null));


		/// <summary>
		/// Defaults to false; the control never changes it itself, so the host owns this flag.
		/// </summary>
		public static readonly DependencyProperty IsProcessingProperty = DependencyProperty.Register(
			"IsProcessing", typeof (bool), typeof (ProcessReportLimitsControl), new FrameworkPropertyMetadata(false));

		public static readonly DependencyProperty IsProgressBarIndeterminateProperty = DependencyProperty.Register(
			"IsIndeterminate", typeof (bool), typeof (ProcessReportLimitsControl), new FrameworkPropertyMetadata(false));
		#endregion


		#region Dependency Properties Encapsulations

		/// <summary>
		/// These wrappers only forward to GetValue and SetValue, and WPF bindings, styles and
		/// animations write the dependency property directly without calling them, so logic added
		/// to a setter would not run for bound values.
		/// </summary>
		public BaseLimitOptionsViewModel BaseLimitOptions
		{
			get { return (BaseLimitOptionsViewModel) GetValue(BaseLimitOptionsProperty); }
			set { SetValue(BaseLimitOptionsProperty, value); }
		}


		public Visibility LimitOptionVisibility
		{
			get { return (Visibility)GetValue(LimitOptionVisibilityProperty); }
			set { SetValue(LimitOptionVisibilityProperty, value); }
		}

		public Visibility ReportButtonsVisibility
		{
			get { return (Visibility) GetValue(ReportButtonsVisibilityProperty); }
			set { SetValue(ReportButtonsVisibilityProperty, value); }
		}

		public Visibility ProcessButtonVisibility
		{
			get { return (Visibility) GetValue(ProcessButtonVisibilityProperty); }
			set { SetValue(ProcessButtonVisibilityProperty, value); }
		}

		public Visibility CloseButtonVisibility
		{
			get { return (Visibility) GetValue(CloseButtonVisibilityProperty); }
			set { SetValue(CloseButtonVisibilityProperty, value); }
		}

		public Visibility PreviewButtonVisibility
		{
			get { return (Visibility) GetValue(PreviewButtonVisibilityProperty); }
			set { SetValue(PreviewButtonVisibilityProperty, value); }
		}

		public Visibility PrintButtonVisibility
		{
			get { return (Visibility) GetValue(PrintButtonVisibilityProperty); }
			set { SetValue(PrintButtonVisibilityProperty, value); }
		}

		public Visibility ExportButtonVisibility
		{
			get { return (Visibility) GetValue(ExportButtonVisibilityProperty); }
			set { SetValue(ExportButtonVisibilityProperty, value); }
		}

		public Visibility EmailButtonVisibility
		{
			get { return (Visibility) GetValue(EmailButtonVisibilityProperty); }
			set { SetValue(EmailButtonVisibilityProperty, value); }
		}

		public Visibility ProgressBarVisibility
		{
			get { return (Visibility) GetValue(ProgressBarVisibilityProperty); }
			set { SetValue(ProgressBarVisibilityProperty, value); }
		}

		/// <summary>
		/// Holds the upper bound paired with ProgressBarValue; with both at their default of zero
		/// there is no range for progress.
		/// </summary>
		public int ProgressBarMaximum
		{
			get { return (int) GetValue(ProgressBarMaximumProperty); }
			set { SetValue(ProgressBarMaximumProperty, value); }
		}

		public int ProgressBarValue
		{
			get { return (int) GetValue(ProgressBarValueProperty); }
			set { SetValue(ProgressBarValueProperty, value); }
		}



		public ICommand PreviewCommand
		{
			get { return (ICommand)GetValue(PreviewCommandProperty); }
			set { SetValue(PreviewCommandProperty, value); }
		}

		public ICommand PrintCommand
		{
			get { return (ICommand)GetValue(PrintCommandProperty); }
			set { SetValue(PrintCommandProperty, value); }
		}

		public ICommand ExportCommand
		{
			get { return (ICommand)GetValue(ExportCommandProperty); }
			set { SetValue(ExportCommandProperty, value); }
		}

		public ICommand EmailCommand
		{
			get { return (ICommand) GetValue(EmailCommandProperty); }
			set { SetValue(EmailCommandProperty, value); }
		}

		public ICommand ProcessCommand
		{
			get { return (ICommand)GetValue(ProcessCommandProperty); }
			set { SetValue(ProcessCommandProperty, value); }
		}

		public ICommand CloseCommand
		{
			get { return (ICommand)GetValue(CloseCommandProperty); }
			set { SetValue(CloseCommandProperty, value); }
		}


		/// <summary>
		/// Holds a plain flag that the host sets around its work, with false as the registered
		/// default.
		/// </summary>
		public bool IsProcessing
		{
			get { return (bool) GetValue(IsProcessingProperty); }
			set { SetValue(IsProcessingProperty, value); }
		}

		public bool IsProgressBarIndeterminate
		{
			get { return (bool) GetValue(IsProgressBarIndeterminateProperty); }
			set { SetValue(IsProgressBarIndeterminateProperty, value); }
		}
		#endregion

		/// <summary>
		/// Only loads the XAML; every property value comes from the registered defaults or from
		/// what the host sets after construction.
		/// </summary>
		public ProcessReportLimitsControl()
		{
			InitializeComponent();
		}
	}
}
