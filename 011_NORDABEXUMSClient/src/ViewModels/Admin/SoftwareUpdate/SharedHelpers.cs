/*
 * Static extension helpers for the Software Update screens. They show information and error boxes
 * on the UI thread, publish exceptions, build a newest-first list of version view models, format a
 * user's full name, cut DateTime values to whole minutes and detect "flag" versions, whose Build
 * and Revision are both zero.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using NORDABEX.UMS.Client.Services;
using NORDABEX.UMS.Client.ViewModels.Collections;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Utils.Extensions;

namespace NORDABEX.UMS.Client.ViewModels.Admin.SoftwareUpdate
{
    /// <summary>
    /// Holds all static extension methods for use by Software Update
    /// </summary>
    internal static class SharedHelpers
    {
        /// <summary>
        /// Runs ShowInformation through ThreadingHelper.SyncInvoke, so callers on worker threads
        /// can use it.
        /// </summary>
        internal static void SyncShowInformation(
            this IUmsMessageService messageService,
            string message)
        {
            ThreadingHelper.SyncInvoke(() =>
            {
                messageService.ShowInformation(message);
            });
        }

        internal static void LogExceptionAndShowError(
            this IUmsMessageService messageService,
            Exception exception = null,
            string message = null,
            bool syncInvoke = true)
        {
            // Both parts are optional: a null exception is not published, and a null or empty
            // message shows no box. Callers can therefore log only, show only, or do both.
            if (exception != null)
            {
                ExceptionManager.Publisher.Publish(exception);
            }
            
            if (!string.IsNullOrEmpty(message))
            {
                // When syncInvoke is false, the error box is shown on the calling thread without
                // marshalling.
                if (syncInvoke)
                {
                    ThreadingHelper.SyncInvoke(() =>
                    {
                        messageService.ShowError(message);
                    });
                }
                else
                {
                    messageService.ShowError(message);
                }
            }
        }

        internal static void SilentlyLogException(
            this IUmsErrorService errorService,
            Exception exception)
        {
            // Only publishes a non-null exception; nothing is shown to the user.
            if (exception != null)
            {
                ExceptionManager.Publisher.Publish(exception);
            }
        }

        internal static DeepObservableCollection<SoftwareUpdateVersionViewModel> ToSoftwareUpdateVersionList(
            this List<Version> list)
        {
            var versionList = new DeepObservableCollection<SoftwareUpdateVersionViewModel>();
            foreach (var version in list.OrderByDescending(v => v))
            {
                if (versionList.Any(l => l == version))
                {
                    continue;
                }

                versionList.Add(
                    new SoftwareUpdateVersionViewModel
                    {
                        Version = version
                    });

            }
            return versionList;
        }

        internal static string FormatUmsUserName(
            this User umsUser)
        {
            // A null user yields an empty string rather than throwing.
            if (umsUser == null) return string.Empty;

            var umsUserName = new StringBuilder();

            // Empty or null name parts are skipped, so a user with no middle name gets only the
            // first and last name parts.
            if (!string.IsNullOrEmpty(umsUser.FirstName))
            {
                umsUserName.AppendInSpace(umsUser.FirstName);
            }

            if (!string.IsNullOrEmpty(umsUser.MiddleName))
            {
                umsUserName.AppendInSpace(umsUser.MiddleName);
            }

            if (!string.IsNullOrEmpty(umsUser.LastName))
            {
                umsUserName.AppendInSpace(umsUser.LastName);
            }

            return umsUserName.ToString();
        }

        /// <summary>
        /// Trims the <see cref="DateTime"/> to only have minutes of precision
        /// </summary>
        internal static DateTime TrimToMinutes(
            this DateTime dateTime,
            DateTimeKind dateTimeKind)
        {
            // Subtracts the ticks past the last whole minute, so 10:42:37.5 becomes 10:42:00. The
            // Kind comes from the argument, not from the input value.
            return new DateTime(dateTime.Ticks - (dateTime.Ticks % TimeSpan.TicksPerMinute), dateTimeKind);
        }

        /// <summary>
        /// Trims the <see cref="DateTime"/> to only have minutes of precision
        /// </summary>
        internal static DateTime TrimToMinutes(
            this DateTime dateTime)
        {
            // Always stamps the result as Local, whatever Kind the input had.
            return dateTime.TrimToMinutes(DateTimeKind.Local);
        }

        internal static bool IsFlagVersion(
            this Version version)
        {
            // A Version built with only two or three parts reports -1 for the missing Build or
            // Revision, so it is never a flag.
            if (version == null || version.Build == -1 || version.Revision == -1)
            {
                return false;
            }

            return version.Build == 0 && version.Revision == 0;
        }

        internal static bool IsFlagVersion(
            this SoftwareUpdateVersionViewModel version)
        {
            if (version == null || version.Version == null)
            {
                return false;
            }

            return version.Version.IsFlagVersion();
        }
    }
}
