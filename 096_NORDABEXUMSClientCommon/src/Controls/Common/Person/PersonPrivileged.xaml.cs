/*
 * Code-behind for a control that holds a person's privileged details as dependency properties
 * bound from markup: driver's license number, its issuing state, SSN and date of birth. The
 * license number and SSN are carried as byte arrays rather than strings. All four are registered
 * with empty metadata, so each starts at its type's default.
 */
using System;
using System.Windows;
using NORDABEX.UMS.Client.ViewModels.Common.Information;
using NORDABEX.UMS.Client.Presentation;

namespace NORDABEX.UMS.Client.Common.Controls.Common.Person
{
    /// <summary>
    /// Interaction logic for PersonPrivileged.xaml
    /// </summary>
    public partial class PersonPrivileged : NordabexUserControl
    {
        /// <summary>
        /// This class does no conversion: the byte array is stored and returned exactly as given,
        /// and it is null until set.
        /// </summary>
        public byte[] DriversLicNo
        {
            get { return (byte[])GetValue(DriversLicNoProperty); }
            set { SetValue(DriversLicNoProperty, value); }
        }

        public static readonly DependencyProperty DriversLicNoProperty =
        DependencyProperty.Register("DriversLicNo", typeof(byte[]), typeof(PersonPrivileged),
        new PropertyMetadata());

        public byte[] SSN
        {
            get { return (byte[])GetValue(SSNProperty); }
            set { SetValue(SSNProperty, value); }
        }

        public static readonly DependencyProperty SSNProperty =
        DependencyProperty.Register("SSN", typeof(byte[]), typeof(PersonPrivileged),
        new PropertyMetadata());

        /// <summary>
        /// DateTime is a value type, so with empty metadata DOB defaults to DateTime.MinValue
        /// rather than null, and an unset birth date cannot be told apart from that value.
        /// </summary>
        public DateTime DOB
        {
            get { return (DateTime)GetValue(DOBProperty); }
            set { SetValue(DOBProperty, value); }
        }

        public static readonly DependencyProperty DOBProperty =
        DependencyProperty.Register("DOB", typeof(DateTime), typeof(PersonPrivileged),
        new PropertyMetadata());

        /// <summary>
        /// Null until a StateViewModel is bound or assigned.
        /// </summary>
        public StateViewModel DriversLicState
        {
            get { return (StateViewModel)GetValue(DriversLicStateProperty); }
            set { SetValue(DriversLicStateProperty, value); }
        }

        public static readonly DependencyProperty DriversLicStateProperty =
        DependencyProperty.Register("DriversLicState", typeof(StateViewModel), typeof(PersonPrivileged),
        new PropertyMetadata());

        public PersonPrivileged()
        {
            InitializeComponent();
        }
    }
}
