/*
 * Binding kinds for a WCF service, with display text in Description attributes; None is -1 and
 * marked not browsable.
 */
namespace NORDABEX.UMS.Common.WcfServices
{
    using System.ComponentModel;
    // ReSharper disable InconsistentNaming
    public enum ServiceBindingType
    {
        [Browsable(false)] None = -1,
        [Description("http")] Http = 0,
        [Description("https")] Https = 1,
        [Description("tcp")] Tcp = 2,
        [Description("Basic http")] BasicHttp = 3,
        [Description("Basic https")] BasicHttps = 4,
    }
}
