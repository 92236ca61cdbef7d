/*
 * Opens links in other apps through Android view intents and reports which of a brand's listed
 * apps are on the device. GetInstalledAppList looks up a list creator by brand, takes its
 * candidate apps and keeps those that IsApplicationInstalled finds through the package manager.
 * DownloadApp and OpenApp both start an ACTION_VIEW activity for the given URL and turn any
 * failure into AppHandlerException, so callers handle a single exception type.
 */
#region References

using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Net;
using ARC.Core;
using ARC.Core.BusinessLayer.EndOfLife;
using ARC.Core.BusinessLayer.EndOfLife.Model;
using Uri = Android.Net.Uri;
using ApplicationInfo = ARC.Core.BusinessLayer.EndOfLife.Model.ApplicationInfo;

#endregion

namespace com.siemens.hearing.arc.androidapp.EndOfLife
{
    public class AppHandler : IAppHandler
    {
        /// <summary>
        /// Values are stored as object and cast to IAppListCreator on lookup, so an entry of any
        /// other type fails with InvalidCastException there.
        /// </summary>
        private IDictionary<EnumBrandCode, object> InstalledAppListDictionary;

        public AppHandler()
        {
            InstalledAppListDictionary = new Dictionary<EnumBrandCode, object> { { EnumBrandCode.Siemens, new SiemensAppListCreator() } };
        }

        public void DownloadApp(string appURL)
        {
            try
            {
                var uri = Uri.Parse(appURL);
                var intent = new Intent(Intent.ActionView, uri);
                // Application.Context is not an Activity, and Android only starts an activity from
                // such a context when the new-task flag is set.
                intent.SetFlags(ActivityFlags.NewTask);
                Application.Context.StartActivity(intent);
            }
            catch (ActivityNotFoundException e)
            {
                throw new AppHandlerException("The Application you want to download could not be forund.", e);
            }
            catch (Exception e)
            {
                throw new AppHandlerException("The Application you want to download could not be forund.", e);
            }
        }

        public IList<ApplicationInfo> GetInstalledAppList(EnumBrandCode enumBrand)
        {
            // Throws KeyNotFoundException when the brand has no entry; only Siemens has a list.
            var appListCreator = (IAppListCreator)InstalledAppListDictionary[enumBrand];
            var appInfoList = appListCreator.GetListedApps();
            // Each candidate is checked in turn; apps that are not found drop out, while any other
            // lookup failure aborts the whole list with AppHandlerException.
            appInfoList = appInfoList.Where(IsApplicationInstalled).ToList();
            return appInfoList;
        }

        /// <summary>
        /// An app missing from the device returns false, so the Where filter above skips it; any
        /// other failure throws AppHandlerException.
        /// </summary>
        public bool IsApplicationInstalled(ApplicationInfo applicationInfo)
        {
            var appInstalled = false;

            try
            {
                var manager = Application.Context.PackageManager;
                var uri = Uri.Parse(applicationInfo.URLScheme);
                // Flags of 0 ask for basic package info only; the result itself is not used, and
                // reaching the next line is what proves the package exists.
                var appInformation = manager.GetPackageInfo(applicationInfo.PackageName, 0);
                appInstalled = true;
            }
            catch (PackageManager.NameNotFoundException)
            {
                appInstalled = false;
            }
            catch (Exception e)
            {
                appInstalled = false;
                throw new AppHandlerException("AppHandler Exception : Application is not installed", e);
            }
            return appInstalled;
        }

        public void OpenApp(string url, string data)
        {
            try
            {
                var uri = Uri.Parse(url);
                var intent = new Intent(Intent.ActionView, uri);
                intent.SetFlags(ActivityFlags.NewTask);
                // Unlike DownloadApp, this starts the activity from the current activity context.
                ARCApp.ActivityContext.StartActivity(intent);
            }
            catch (ActivityNotFoundException e)
            {
                throw new AppHandlerException("The Application you want to open is not installed in the device..", e);
            }
            catch (Exception e)
            {
                throw new AppHandlerException("Application cannot be opened", e);
            }
        }
    }
}
