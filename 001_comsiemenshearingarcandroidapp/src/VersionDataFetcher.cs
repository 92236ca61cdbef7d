/*
 * Downloads the text at a given URI and returns it. If anything fails, it reports the exception to
 * the tracker resolved from the IoC container and returns null, so callers must treat null as "no
 * data".
 */
using System;
using ARC.Core;
using Common.Core;
using System.Net;
using Common.Core.AppCenter;
using Autofac;

namespace com.siemens.hearing.arc.androidapp
{
    public class VersionDataFetcher: IVersionDataFetcher
    {
        private const string LogTag = "VersionDataFetcher";
        private static IAppCenterTracker _appCenterTracker;
        public VersionDataFetcher()
        {
        }

        public string Retrieve(Uri uri)
        {
            try
            {
                string versionFileXMLContent = null;

                // The WebClient is disposed as soon as the download ends, and DownloadString
                // blocks the calling thread until the whole response has been read.
                using (WebClient webObject = new WebClient())
                {
                    versionFileXMLContent = webObject.DownloadString(uri);
                }

                return versionFileXMLContent;
            }
            catch (Exception e)
            {
                using (var scope = IoC.IoCContainer.BeginLifetimeScope())
                {
                    _appCenterTracker = scope.Resolve<IAppCenterTracker>();
                }
                _appCenterTracker.TrackException(e);
                return null;
            }
        }

    }
}
