/*
 * A plain data holder for one installer feature: its id, name, size, WiX FeatureState and nested
 * child features. IsStandaloneFeature starts true for each new instance, while Children starts
 * null, so a caller must create the list before adding children.
 */
using System.Collections.Generic;
using Microsoft.Tools.WindowsInstallerXml.Bootstrapper;

// ReSharper disable CheckNamespace
namespace Nordabex.Ums.Deployment.Shared.Models
{
    public class FeatureModel
    {
        public string FeatureId { get; set; }
        public string Name { get; set; }

        public List<FeatureModel> Children { get; set; }
        public int Size { get; set; }
        public FeatureState State { get; set; }
        public bool IsStandaloneFeature { get; set; } = true;
    }
}
