/*
 * One receipt entry: a key, a display label and its value.
 */
namespace Nordabex.Ums.PaymentProviders.LormeRex.Common.Dtos
{
    public class KeyLabelValue
    {
        public string key { get; set; }
        public string label { get; set; }
        public string value { get; set; }
    }
}
