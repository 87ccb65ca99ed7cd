/*
 * A data record keyed by a package id. PackageId has only a getter and is fixed at construction,
 * while every other member is settable. The two-argument constructor chains to the one-argument
 * constructor, so PackageId is always assigned. If the one-argument form is used, RequiresCookies
 * stays false and HasPreparedLocalPackage stays false until set.
 */
using Nordabex.Ums.Deployment.Shared.ViewModels;

// ReSharper disable once CheckNamespace
namespace Nordabex.Ums.Deployment.Shared.Models
{
    public class PackageDownloadOverride
    {
        public PackageDownloadOverride(string packageId)
        {
            PackageId = packageId;
        }

        public PackageDownloadOverride(string packageId, bool requiresCookies) : this(packageId)
        {
            RequiresCookies = requiresCookies;
        }

        public string PackageId { get; }
        public WixPackageViewModel WixPackageViewModel { get; set; }
        public string NewFileSource { get; set; }
        public bool HasPreparedLocalPackage { get; set; }
        public bool RequiresCookies { get; set; }
    }
}
