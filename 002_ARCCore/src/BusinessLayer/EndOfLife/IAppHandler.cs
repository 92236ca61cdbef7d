using System.Collections.Generic;
using ARC.Core.BusinessLayer.EndOfLife.Model;

namespace ARC.Core.BusinessLayer.EndOfLife
{
    /// <summary>
    /// Provides methods to manage the installed application data.
    /// </summary>
    public interface IAppHandler
    {
        /// <summary>
        /// Downloads the app.
        /// </summary>
        /// <param name="appURL">App URL.</param>
        void DownloadApp(string appURL);

        /// <summary>
        /// Gets the installed app list for a given brand.
        /// </summary>
        /// <returns>The installed app list.</returns>
        /// <param name="enumBrand">Details about the branding (ex: Siemens/MiracleEar/Evvidor, Costco,....)</param>
        IList<ApplicationInfo> GetInstalledAppList(EnumBrandCode enumBrand);

        /// <summary>
        /// Determines whether the application is installed.
        /// </summary>
        /// <returns><c>true</c> if the application installed; otherwise, <c>false</c>.</returns>
        /// <param name="applicationInfo">Details about the application (ex: ARC, eREC, RRC, ADT).</param>
        bool IsApplicationInstalled(ApplicationInfo applicationInfo);

        /// <summary>
        /// Opens the app.
        /// </summary>
        /// <param name="url">URL to open ARC.</param>
        /// <param name="data">is set to nextAppURL to open next ARC App</param>
        void OpenApp(string url, string data);
    }
}
