/*
 * Tests FeatureViewModel's tri-state checks over a small feature tree. Ticking a parent ticks
 * every descendant. A parent shows null when its children differ and false when all are unticked,
 * unless it is standalone, where it stays null. It also tests AutoUpdaterUtilities: splitting an
 * argument into a key and a trimmed value, calling the setter registered for that key, and
 * rejecting empty values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Nordabex.Ums.Deployment.Shared.Models;
using Nordabex.Ums.Deployment.Shared.ViewModels;
using NORDABEX.UMS.Shared.Deployment;
using NORDABEX.UMS.Shared.Deployment.Models;
using Xunit;

namespace Program.Tests.Deployment
{
    /// <summary>
    /// The installer's rules that run without WPF: the feature tree's check states and the
    /// auto-updater's command line arguments.
    /// </summary>
    public class InstallerFeatureTests
    {
        /// <summary>
        /// The tree is VOIP with children MitelEasyPop and ShoreTel, and ShoreTel has the single
        /// child OAISYS. Only the root's standalone flag changes between tests.
        /// </summary>
        private static FeatureViewModel Tree(bool standalone) =>
            new FeatureViewModel(new FeatureModel
            {
                FeatureId = "VOIP",
                IsStandaloneFeature = standalone,
                Children = new List<FeatureModel>
                {
                    new FeatureModel { FeatureId = "MitelEasyPop" },
                    new FeatureModel { FeatureId = "ShoreTel", IsStandaloneFeature = false, Children = new List<FeatureModel> { new FeatureModel { FeatureId = "OAISYS" } } },
                }
            });

        [Fact]
        public void TickingAParentTicksTheWholeSubtreeAndAMixedSubtreeLeavesItPartlyTicked()
        {
            var voip = Tree(standalone: false);

            voip.IsChecked = true;
            Assert.True(voip.Children.All(c => c.IsChecked == true));
            Assert.True(voip.Children[1].Children[0].IsChecked);

            // OAISYS is ShoreTel's only child, so ShoreTel turns false. MitelEasyPop is still
            // ticked, so VOIP becomes null.
            voip.Children[1].Children[0].IsChecked = false;
            Assert.False(voip.Children[1].IsChecked);
            Assert.Null(voip.IsChecked);

            // Now both of VOIP's children are false, and a parent that is not standalone follows
            // them to false.
            voip.Children[0].IsChecked = false;
            Assert.False(voip.IsChecked);
        }

        [Fact]
        public void AStandaloneParentStaysPartlyTickedWhenAllItsChildrenAreUnticked()
        {
            var core = Tree(standalone: true);
            core.IsChecked = true;

            // Children is a List, so ForEach unticks each child in turn, and each change updates
            // the parent.
            core.Children.ForEach(c => c.IsChecked = false);

            Assert.Null(core.IsChecked);
        }

        [Fact]
        public void AnUpdaterArgumentSetsItsPropertyByItsFourCharacterKey()
        {
            string serverPath = null;
            var setters = new Dictionary<string, Action<string>> { { "/sp:", v => serverPath = v } };

            // "/SP: C:\UMS " splits into the key "/SP:" with its case kept and the value "C:\UMS"
            // with the spaces trimmed. The setter registered as "/sp:" still fires, so the key
            // match ignores case.
            var arg = AutoUpdaterUtilities.ParseCommandLineArgument(@"/SP: C:\UMS ");
            AutoUpdaterUtilities.SetPropertyFromCommandLineArgument(arg, setters);

            Assert.Equal("/SP:", arg.Key);
            Assert.Equal(@"C:\UMS", serverPath);
        }

        [Fact]
        public void AnUpdaterArgumentWithoutAValueIsRejected()
        {
            var setters = new Dictionary<string, Action<string>> { { "/sp:", v => { } } };

            // A key with no value fails while parsing with ArgumentException. A value of only
            // spaces passes parsing but fails while setting with ArgumentNullException.
            Assert.Throws<ArgumentException>(() => AutoUpdaterUtilities.ParseCommandLineArgument("/sp:"));
            Assert.Throws<ArgumentNullException>(() =>
                AutoUpdaterUtilities.SetPropertyFromCommandLineArgument(new CommandLineArg { Key = "/sp:", Value = "  " }, setters));
        }
    }
}
