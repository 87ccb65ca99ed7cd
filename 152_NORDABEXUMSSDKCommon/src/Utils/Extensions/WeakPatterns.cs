/*
 * Returns the target of a weak reference as T, or null when the reference is null, already
 * collected or of another type.
 */
using System;

namespace NORDABEX.UMS.SDK.Common.Utils.Extensions
{
    public static class WeakPatterns
    {
        public static T GetTarget<T>(this WeakReference weakReference) where T : class
        {
            if (weakReference == null || !weakReference.IsAlive) return null;

            return weakReference.Target as T;
        }
    }
}
