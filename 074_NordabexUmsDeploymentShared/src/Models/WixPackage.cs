/*
 * A flat data record for one package in a bundle, holding its identity, type, install flags,
 * codes, version, install condition and download URL as settable properties. Version and
 * InstallCondition are raw strings, so nothing is parsed or validated here. Every flag defaults to
 * false until it is set.
 */
namespace Nordabex.Ums.Deployment.Shared.Models
{
    public class WixPackage
    {
        public string Id { get; set; }
        public string DisplayName { get; set; }
        public string Description { get; set; }
        public WixPackageType Type { get; set; }
        public bool Permanent { get; set; }
        public bool Vital { get; set; }
        public bool DisplayInternalUI { get; set; }
        public string LogPathVariable { get; set; }
        public string RollbackLogPathVariable { get; set; }
        public string ProductCode { get; set; }
        public string UpgradeCode { get; set; }
        public string Version { get; set; }
        public string InstallCondition { get; set; }
        public string DownloadUrl { get; set; }
        public string Name { get; set; }
    }
}
