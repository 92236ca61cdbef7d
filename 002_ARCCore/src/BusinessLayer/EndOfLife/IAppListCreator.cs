namespace ARC.Core.BusinessLayer.EndOfLife
{
    using System.Collections.Generic;

    using ARC.Core.BusinessLayer.EndOfLife.Model;

    /// <summary>
    /// Provides interface to get the list app.
    /// </summary>
    public interface IAppListCreator
    {
        /// <summary>
        /// Gets the listed apps.
        /// </summary>
        /// <returns>The listed apps.</returns>
        IList<ApplicationInfo> GetListedApps();
    }
}
