/*
 * Returns a fixed list holding a single entry, the Signia app, with its package name and URL
 * scheme. Each call builds a new list.
 */
using System.Collections.Generic;
using ARC.Core.BusinessLayer.EndOfLife;
using ARC.Core.BusinessLayer.EndOfLife.Model;

namespace com.siemens.hearing.arc.androidapp.EndOfLife
{
    public class SiemensAppListCreator : IAppListCreator
    {
        public IList<ApplicationInfo> GetListedApps()
        {
            var listedApps = new List<ApplicationInfo>();

            listedApps.Add(new ApplicationInfo() { ApplicationDisplayName = "Signia App", ApplicationName = ARC.Core.BusinessLayer.Managers.Configuration.EnumApplication.Signia, Brand = ARC.Core.EnumBrandCode.Signia, PackageName = "com.signia.rta", URLScheme = "myeverything://" });

            return listedApps;
        }
    }
}
