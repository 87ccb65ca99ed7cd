/*
 * Prepares the shared software update settings with an installed version and one available
 * version, creates the automatic updates page through its non-public constructor, and sets its
 * properties by reflection. After each change the test reads the page's error for
 * ScheduledDateTime through its indexer and asks the Save command whether it can run.
 */
using System;
using System.Reflection;
using System.Windows.Input;
using NORDABEX.UMS.Client.ViewModels.Admin.SoftwareUpdate;
using NORDABEX.UMS.Client.ViewModels.Admin.SoftwareUpdate.PageViewModels;
using NORDABEX.UMS.Client.ViewModels.Collections;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.SoftwareUpdate.Shared.Models;
using Xunit;

namespace Program.Tests.UmsClient
{
    /// <summary>
    /// The rules behind an admin screen whose view now reaches them: the software update schedule.
    /// </summary>
    public class AdminScreenRulesTests
    {
        // The automatic updates page saves a schedule (its Save button runs CreateScheduleCommand) only
        // for a picked version at least five minutes and at most ten days ahead; the page opens at now.
        [Fact]
        public void ScheduleIsSavedOnlyForAPickedVersionFiveMinutesToTenDaysAhead()
        {
            // Instance is a singleton, so the values set here stay in place for anything that
            // reads it later.
            var shared = SoftwareUpdateSharedSettingsViewModel.Instance;
            shared.Config = new SoftwareUpdateConfiguration();
            shared.InstalledVersion = new Version(6, 11, 100, 0);
            shared.AvailableVersions = new DeepObservableCollection<SoftwareUpdateVersionViewModel>
            {
                new SoftwareUpdateVersionViewModel(new Version(6, 11, 120, 0))
            };
            var levels = new ModelCollection<DatabaseRecoveryLevel>
            {
                new DatabaseRecoveryLevel { Id = 1, DeploymentID = 1, DeploymentDescriptor = "FullBackup_WithRestore" }
            };
            // The page type is not public, so it is looked up by its full name in the view model
            // assembly.
            var type = typeof(SoftwareUpdateViewModel).Assembly.GetType("NORDABEX.UMS.Client.ViewModels.Admin.SoftwareUpdate.PageViewModels.AutomaticUpdatesViewModel");
            // NonPublic is included so a non-public constructor is found; the arguments are passed
            // in the constructor's order.
            var page = (SoftwareUpdatePageViewModelBase)Activator.CreateInstance(type, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic,
                null, new object[] { "APP01", null, levels, true, false }, null);
            ICommand save = page.PageSaveCommand;
            // GetProperty without flags finds only public properties, so these setters are public
            // on the page type.
            Action<string, object> set = (name, value) => type.GetProperty(name).SetValue(page, value);

            set("SelectedVersion", shared.AvailableVersions[0]);
            // Without a time being set, the schedule sits at the moment the page opened, less than
            // five minutes ahead, so there is an error and Save is disabled.
            Assert.Contains("at least 5 minutes", page["ScheduledDateTime"]);
            Assert.False(save.CanExecute(null));

            set("ScheduledDateTime", DateTime.Now.AddMinutes(10));
            // Ten minutes ahead is inside the allowed range, so the error is empty and Save can
            // run.
            Assert.Equal(string.Empty, page["ScheduledDateTime"]);
            Assert.True(save.CanExecute(null));

            set("ScheduledDateTime", DateTime.Now.AddDays(11));
            // Eleven days is past the ten-day limit.
            Assert.Contains("within 10 days", page["ScheduledDateTime"]);
            Assert.False(save.CanExecute(null));

            set("ScheduledDateTime", DateTime.Now.AddDays(2));
            set("SelectedVersion", null);
            // A time two days ahead is valid, but clearing the version alone blocks Save, so both
            // conditions are needed.
            Assert.False(save.CanExecute(null));
        }
    }
}
