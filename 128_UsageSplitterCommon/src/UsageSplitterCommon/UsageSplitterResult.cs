/*
 * Plain string record that SplitUsage returns in its result collection.
 */
namespace UsageSplitterCommon
{
    public class UsageSplitterResult
    {
        public string LocationNo { get; set; }
        public string SerialNo { get; set; }
        public string Result { get; set; }
    }
}
