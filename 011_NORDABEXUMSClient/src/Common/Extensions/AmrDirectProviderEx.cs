/*
 * Maps each AmrDirectProvider value to its view-model type, its config-model type and a sized
 * config control, as extension methods on the enum. The three mapping methods switch on the same
 * two providers, NeptuneNSight and Neptune360, and return null for any other value. Callers must
 * check for null or call IsValidProvider first. A new provider needs a case in each of the three
 * switches.
 */
using System;
using NORDABEX.UMS.Client.Presentation;
using NORDABEX.UMS.Client.Views.Inventory;
using NORDABEX.UMS.Client.ViewModels.Inventory;
using NORDABEX.UMS.Shared.Models.Inventory;

namespace NORDABEX.UMS.Client.Common.Extensions
{
    /// <summary>
    /// Generates enumerator extensions to specify functionality based on an enumerator.
    /// To specify functionality based on an enumerator, generate a new class and specify it here.
    /// </summary>
    public static class AmrDirectProviderEx
    {
        public static Type GetViewModelType(this AmrDirectProvider provider)
        {
            switch (provider)
            {
                case AmrDirectProvider.NeptuneNSight:
                    {
                        return typeof(NeptuneNSightConfigViewModel);
                    }
                case AmrDirectProvider.Neptune360:
                    {
                        return typeof(Neptune360ConfigViewModel);
                    }
                default:
                    return null;
            }
        }

        public static Type GetConfigModelType(this AmrDirectProvider provider)
        {
            switch (provider)
            {
                case AmrDirectProvider.NeptuneNSight:
                    return typeof(NeptuneNSightConfig);
                case AmrDirectProvider.Neptune360:
                    return typeof(Neptune360Config);
                default:
                    return null;
            }
        }

        /// <summary>
        /// Builds a new control on each call. Both controls are 455 wide; the height is 180 for
        /// NeptuneNSight and 300 for Neptune360.
        /// </summary>
        public static NordabexUserControl GetConfigControl(this AmrDirectProvider provider)
        {
            switch (provider)
            {
                case AmrDirectProvider.NeptuneNSight:
                    return new NeptuneNSightConfigView
                    {
                        Width = 455d,
                        Height = 180d,
                    };
                case AmrDirectProvider.Neptune360:
                    return new Neptune360ConfigView
                    {
                        Width = 455d,
                        Height = 300d,
                    };
                default:
                    return null;
            }
        }

        /// <summary>
        /// Rejects None and any integer cast to the enum that names no member, so
        /// (AmrDirectProvider)99 returns false.
        /// </summary>
        public static bool IsValidProvider(this AmrDirectProvider provider)
        {
            return provider != AmrDirectProvider.None && Enum.IsDefined(typeof(AmrDirectProvider), provider);
        }
    }
}
