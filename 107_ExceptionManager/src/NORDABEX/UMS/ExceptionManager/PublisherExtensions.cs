using System;

namespace NORDABEX.UMS.ExceptionManager
{
    /// <summary>
    /// Lets a caught exception publish itself: ex.Publish() is Publisher.Publish(ex).
    /// </summary>
    public static class PublisherExtensions
    {
        public static void Publish(this Exception exception)
        {
            Publisher.Publish(exception);
        }
    }
}
