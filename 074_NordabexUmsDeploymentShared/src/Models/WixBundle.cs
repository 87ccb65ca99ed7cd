/*
 * Plain data for a bundle: a per-machine flag, a display name, the name of a log path variable and
 * a package list, which starts null until assigned.
 */
using System.Collections.Generic;

// ReSharper disable CheckNamespace
namespace Nordabex.Ums.Deployment.Shared.Models
{
    public class WixBundle
    {
        public bool PerMachine { get; set; }
        public string DisplayName { get; set; }
        public string LogPathVariable { get; set; }
        public List<WixPackage> Packages { get; set; }
    }
}
