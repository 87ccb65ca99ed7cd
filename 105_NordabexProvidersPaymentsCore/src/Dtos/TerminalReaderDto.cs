/*
 * Describes a terminal reader: label, serial, network address, and optional token and SDK key
 * overrides. Every field is a string, the dates included.
 */
namespace Nordabex.Providers.Payments.Core.Dtos
{
    public class TerminalReaderDto
    {
        public string Id { get; set; }
        public string Label { get; set; }
        public string Serial { get; set; }
        public string TokenOverride { get; set; }
        public string SdkKeyOverride { get; set; }
        public string Ip { get; set; }
        public string Port { get; set; }
        public string Mac { get; set; }
        public string CreatedDate { get; set; }
        public string UpdatedDate { get; set; }
    }
}
