/*
 * Defines the bindable surface of a payment user control as dependency properties: a general
 * payment date with lower and upper limits, a collection view for pay distribution, batch details,
 * a batch-selection command, and flags for expansion, batch selection and enabling. The control
 * adds no logic of its own. Every wrapper property reads and writes through GetValue and SetValue
 * on the instance, so values come from bindings, styles or direct assignment by the host. Only
 * GeneralPaymentDate and IsExpanded update their binding source by default; the others flow one
 * way unless a binding sets Mode explicitly.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.ComponentModel;

using NORDABEX.UMS.Client.ViewModels.Payments;

namespace NORDABEX.UMS.Client.Common.Controls.Payments
{
    /// <summary>
    /// Interaction logic for AdditionalInformationControl.xaml
    /// </summary>
    public partial class AdditionalInformationControl : UserControl
    {
        #region Dependency Properties
        /// <summary>
        /// Registered without a default value, so it starts at DateTime's default until set or
        /// bound; BindsTwoWayByDefault lets a plain binding push edits back to the source.
        /// </summary>
        public static DependencyProperty GeneralPaymentDateProperty = DependencyProperty.Register("GeneralPaymentDate", typeof(DateTime), typeof(AdditionalInformationControl),
                                            new FrameworkPropertyMetadata { BindsTwoWayByDefault = true });

        public DateTime GeneralPaymentDate
        {
            get
            {
                return (DateTime)this.GetValue(GeneralPaymentDateProperty);
            }
            set
            {
                this.SetValue(GeneralPaymentDateProperty, value);
            }
        }

        /// <summary>
        /// Defaults to DateTime.MinValue, the earliest value the type holds, so while unset it
        /// rules out no earlier date.
        /// </summary>
        public static DependencyProperty MinGeneralPaymentDateProperty = DependencyProperty.Register("MinGeneralPaymentDate", typeof(DateTime), typeof(AdditionalInformationControl),
                                           new FrameworkPropertyMetadata(DateTime.MinValue));

        public DateTime MinGeneralPaymentDate
        {
            get
            {
                return (DateTime)this.GetValue(MinGeneralPaymentDateProperty);
            }
            set
            {
                this.SetValue(MinGeneralPaymentDateProperty, value);
            }
        }

        /// <summary>
        /// Defaults to DateTime.MaxValue, the latest value the type holds, so while unset it rules
        /// out no later date.
        /// </summary>
        public static DependencyProperty MaxGeneralPaymentDateProperty = DependencyProperty.Register("MaxGeneralPaymentDate", typeof(DateTime), typeof(AdditionalInformationControl),
                                           new FrameworkPropertyMetadata(DateTime.MaxValue));

        public DateTime MaxGeneralPaymentDate
        {
            get
            {
                return (DateTime)this.GetValue(MaxGeneralPaymentDateProperty);
            }
            set
            {
                this.SetValue(MaxGeneralPaymentDateProperty, value);
            }
        }

        /// <summary>
        /// Null until the host supplies a view; no default collection is created here, so consumers
        /// must tolerate a missing view.
        /// </summary>
        public static DependencyProperty GeneralPayDistributionViewProperty = DependencyProperty.Register("GeneralPayDistributionView", typeof(ICollectionView), typeof(AdditionalInformationControl),
                                                   new FrameworkPropertyMetadata(null));

        public ICollectionView GeneralPayDistributionView
        {
            get
            {
                return (ICollectionView)this.GetValue(GeneralPayDistributionViewProperty);
            }
            set
            {
                this.SetValue(GeneralPayDistributionViewProperty, value);
            }
        }

        /// <summary>
        /// Starts as false and, like GeneralPaymentDate, writes changes back to its binding source
        /// by default, so a change made through the control reaches the bound source without
        /// Mode=TwoWay.
        /// </summary>
        public static DependencyProperty IsExpandedProperty = DependencyProperty.Register("IsExpanded", typeof(bool), typeof(AdditionalInformationControl),
                                                     new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        public bool IsExpanded
        {
            get
            {
                return (bool)this.GetValue(IsExpandedProperty);
            }
            set
            {
                this.SetValue(IsExpandedProperty, value);
            }
        }

        /// <summary>
        /// Null by default, so bindings into its members show nothing until the host sets a
        /// BatchInformationViewModel.
        /// </summary>
        public static DependencyProperty BatchInformationProperty = DependencyProperty.Register("BatchInformation", typeof(BatchInformationViewModel), typeof(AdditionalInformationControl),
                                                               new FrameworkPropertyMetadata(null));

        public BatchInformationViewModel BatchInformation
        {
            get
            {
                return (BatchInformationViewModel)this.GetValue(BatchInformationProperty);
            }
            set
            {
                this.SetValue(BatchInformationProperty, value);
            }
        }

        /// <summary>
        /// Off by default; the host must opt in to batch selection.
        /// </summary>
        public static DependencyProperty AllowBatchSelectionProperty = DependencyProperty.Register("AllowBatchSelection", typeof(bool), typeof(AdditionalInformationControl),
                                                      new FrameworkPropertyMetadata(false));

        public bool AllowBatchSelection
        {
            get
            {
                return (bool)this.GetValue(AllowBatchSelectionProperty);
            }
            set
            {
                this.SetValue(AllowBatchSelectionProperty, value);
            }
        }

        /// <summary>
        /// Null by default; the control creates no command of its own, so the host supplies the
        /// action.
        /// </summary>
        public static DependencyProperty RequestBatchSelectionCommandProperty = DependencyProperty.Register("RequestBatchSelectionCommand", typeof(ICommand), typeof(AdditionalInformationControl),
                                                      new FrameworkPropertyMetadata(null));

        public ICommand RequestBatchSelectionCommand
        {
            get
            {
                return (ICommand)this.GetValue(RequestBatchSelectionCommandProperty);
            }
            set
            {
                this.SetValue(RequestBatchSelectionCommandProperty, value);
            }
        }
        /// <summary>
        /// Defaults to true, unlike the other flags here, so general information stays enabled
        /// unless the host turns it off.
        /// </summary>
        public static DependencyProperty IsGeneralInformationEnabledProperty = DependencyProperty.Register("IsGeneralInformationEnabled", typeof(bool), typeof(AdditionalInformationControl),
                                                      new FrameworkPropertyMetadata(true));

        public bool IsGeneralInformationEnabled
        {
            get
            {
                return (bool)this.GetValue(IsGeneralInformationEnabledProperty);
            }
            set
            {
                this.SetValue(IsGeneralInformationEnabledProperty, value);
            }
        }
        #endregion

        public AdditionalInformationControl()
        {
            InitializeComponent();
        }
    }
}
