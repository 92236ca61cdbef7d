/*
 * Describes one application by display name, enum identity, brand, package name and URL scheme.
 */
using ARC.Core.BusinessLayer.Managers.Configuration;

namespace ARC.Core.BusinessLayer.EndOfLife.Model
{
    public class ApplicationInfo
    {
        public string ApplicationDisplayName { get; set; }
        public EnumApplication ApplicationName { get; set; }
        public EnumBrandCode Brand { get; set; }
        public string PackageName { get; set; }
        public string URLScheme { get; set; }
    }

}
