namespace NORDABEX.UMS.SDK.Common.Wcf.Serialization
{
    /// <summary>
    /// A per-type cache that resets the Kind of an object's DateTime properties before it is
    /// serialized.
    /// </summary>
    public interface IDateTimeSurrogateCache
    {
        void SetDateTimeKindUnspecified(object o);
    }
}
