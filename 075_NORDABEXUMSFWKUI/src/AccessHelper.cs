using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Shared.Models.Common;
using System;
using System.Collections.Generic;
using System.Linq;

namespace NORDABEX.UMS.FWK.UI
{
    public static class AccessHelper
    {
        /// <summary>
        /// Determines if the current user has no valid access permissions
        /// for a required <paramref name="Activity"/>.
        /// </summary>
        /// <param name="Activity">ActivityID from permission</param>
        /// <returns>True if the user has no permissions.</returns>
        public static bool CanDoNothing(UMSActivity Activity)
        {
            // Uses a strict check against None, so any stored level above None counts as some
            // access; the result is the negation, true only when the level is at or below None.
            return !HasPermission(Activity, AccessPermission.None, false);
        }
        /// <summary>
        /// Determines if the current user has access to view
        /// for a required <paramref name="Activity"/>.
        /// </summary>
        /// <param name="Activity">ActivityID from permission</param>
        /// <returns>True if the user has access to view.</returns>
        public static bool CanView(UMSActivity Activity)
        {
            return HasPermission(Activity, AccessPermission.View, true);
        }

        /// <summary>
        /// Determines if the current user has access to add
        /// for a required <paramref name="Activity"/>.
        /// </summary>
        /// <param name="Activity">ActivityID from permission</param>
        /// <returns>True if the user has access to add.</returns>
        public static bool CanAdd(UMSActivity Activity)
        {
            return HasPermission(Activity, AccessPermission.Add, true);
        }

        /// <summary>
        /// Determines if the current user has access to modify
        /// for a required <paramref name="Activity"/>.
        /// </summary>
        /// <param name="Activity">ActivityID from permission</param>
        /// <returns>True if the user has access to modify.</returns>
        public static bool CanModify(UMSActivity Activity)
        {
            return HasPermission(Activity, AccessPermission.Modify, true);
        }

        /// <summary>
        /// Determines if the current user has access to delete
        /// for a required <paramref name="Activity"/>.
        /// </summary>
        /// <param name="Activity">ActivityID from permission</param>
        /// <returns>True if the user has access to delete.</returns>
        public static bool CanDelete(UMSActivity Activity)
        {
            return HasPermission(Activity, AccessPermission.Delete, true);
        }

        /// <summary>
        /// Checks the given activities against the lowest access level.
        /// </summary>
        /// <param name="Activities">Sequence of activities to check level.</param>
        /// <returns>True if the user has no permissions for at least one activity in the given list.</returns>
        public static bool CanDoNothing(IEnumerable<UMSActivity> Activities)
        {
            // Mirrors CanDoNothing(UMSActivity): the strict check against None, negated, is true
            // when any listed activity is at or below None.
            return !HasPermission(Activities, AccessPermission.None, false);
        }

        /// <summary>
        /// Determines if the current user has access to view for all required activities.
        /// </summary>
        /// <param name="Activities">Sequence of activities to check level.</param>
        /// <returns>True if the user can view all activities in the given list.</returns>
        public static bool CanView(IEnumerable<UMSActivity> Activities)
        {
            return HasPermission(Activities, AccessPermission.View, true);
        }

        /// <summary>
        /// Determines if the current user has access to add for all required activities.
        /// </summary>
        /// <param name="Activities">Sequence of activities to check level.</param>
        /// <returns>True if the user has add permissions for all activities in the given list.</returns>
        public static bool CanAdd(IEnumerable<UMSActivity> Activities)
        {
            return HasPermission(Activities, AccessPermission.Add, true);
        }

        /// <summary>
        /// Determines if the current user has access to modify for all required activities.
        /// </summary>
        /// <param name="Activities">Sequence of activities to check level.</param>
        /// <returns>True if the user has modify permissions for all activities in the given list.</returns>
        public static bool CanModify(IEnumerable<UMSActivity> Activities)
        {
            return HasPermission(Activities, AccessPermission.Modify, true);
        }

        /// <summary>
        /// Determines if the current user has access to delete for all required activities.
        /// </summary>
        /// <param name="Activities">Sequence of activities to check level.</param>
        /// <returns>True if the user has delete permissions for all activities in the given list.</returns>
        public static bool CanDelete(IEnumerable<UMSActivity> Activities)
        {
            return HasPermission(Activities, AccessPermission.Delete, true);
        }

        /// <summary>
        /// Checks if the user has at least the proper <paramref name="PermissionLevel"/>
        /// for a given <paramref name="Activity"/>.
        /// </summary>
        /// <param name="Activity">ActivityID from permission</param>
        /// <param name="PermissionLevel"> Access level required.</param>
        /// <param name="Inclusive">True to also accept a level equal to the <paramref name="PermissionLevel"/>.</param>
        /// <returns>True if the user can access the activity flagged with the ActivityID
        /// at least label at the target access level.</returns>
        public static bool HasPermission(UMSActivity Activity, AccessPermission PermissionLevel, bool Inclusive)
        {
            if (Inclusive)
            {
                // Compares the raw level from AccessManager with the enum's integer value, so the
                // ordering of AccessPermission values defines which levels imply others.
                return AccessManager.GetPermission(Activity) >= (int)PermissionLevel;
            }
            else
            {
                // Exclusive form: the level must be strictly above the required one, e.g. a stored
                // level equal to Add fails a non-inclusive Add check.
                return AccessManager.GetPermission(Activity) > (int)PermissionLevel;
            }
        }

        /// <summary>
        /// Checks if the user has at least the proper <paramref name="PermissionLevel"/>
        /// for a given sequence of <paramref name="Activities"/>.
        /// </summary>
        /// <param name="Activities">Sequence of activities to check level.</param>
        /// <param name="PermissionLevel">Access level required.</param>
        /// <param name="Inclusive">True to also accept a level equal to the <paramref name="PermissionLevel"/>.</param>
        /// <returns>True if the user can access all <paramref name="Activities"/> with at least the target access level.</returns>
        public static bool HasPermission(IEnumerable<UMSActivity> Activities, AccessPermission PermissionLevel, bool Inclusive)
        {
            // Stops at the first activity that fails. An empty sequence has nothing to fail, so it
            // returns true and grants the level.
            foreach (UMSActivity Activity in Activities)
            {
                if (!HasPermission(Activity, PermissionLevel, Inclusive))
                {
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// Extract proper activity from a complete Value.
        /// </summary>
        /// <param name="ActivityIDValue">A NordabexConstant ActivityID value.</param>
        /// <returns>The parsed activities. Can be empty.</returns>
        /// <remarks>
        /// Sometime the ActivityID value of a cusiconstant entry is kind of chained. That means, the
        /// values are something like: "(5,9)" or just "5" or "(5)", has been customized to read both cases.
        /// </remarks>
        public static IEnumerable<UMSActivity> ParseNORDABEXConstantActivityID(string ActivityIDValue)
        {
            // Null and empty text both mean no activities rather than an error.
            if (string.IsNullOrEmpty(ActivityIDValue))
            {
                return new UMSActivity[0];
            }

            string activityIdTrimmed = ActivityIDValue;
            if (activityIdTrimmed.StartsWith("("))
            {
                // Strips only one leading parenthesis; "((5))" keeps an inner "(" that later fails
                // to parse and is dropped.
                activityIdTrimmed = activityIdTrimmed.Substring(1, activityIdTrimmed.Length - 1);
            }

            // A value of just "(" is empty at this point and yields no activities.
            if (string.IsNullOrEmpty(activityIdTrimmed))
            {
                return new UMSActivity[0];
            }

            // The closing parenthesis is removed separately, so "(5", "5)" and "(5)" all reduce to
            // "5".
            if (activityIdTrimmed.EndsWith(")"))
            {
                activityIdTrimmed = activityIdTrimmed.Substring(0, activityIdTrimmed.Length - 1);
            }

            if (string.IsNullOrEmpty(activityIdTrimmed))
            {
                return new UMSActivity[0];
            }

            // RemoveEmptyEntries drops gaps, so "5,,9" gives the tokens "5" and "9".
            string[] tokens = activityIdTrimmed.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
            if (tokens == null || tokens.Length == 0)
            {
                return new UMSActivity[0];
            }

            List<UMSActivity> activities = new List<UMSActivity>();
            int idParsed;
            foreach (var currentToken in tokens)
            {
                // Tokens that are not integers are skipped without error, e.g. "(5,x,9)" yields
                // two activities. Whitespace around a number is accepted by int.TryParse, so "5,
                // 9" also gives two.
                if (int.TryParse(currentToken, out idParsed))
                {
                    // Duplicates are kept, so "(5,5)" returns the same activity twice.
                    activities.Add(idParsed.ToEnum<UMSActivity>());
                }
            }

            // Returned as an array so callers get a fixed result rather than the working list.
            return activities.ToArray();
        }
    }
}
