/*
 * Asks a remote service whether this app version is locked or should show an update alert, and
 * copies the answer into ConfigurationManager for the rest of the app to read. CheckforOldVersion
 * drives the flow: PerformVersionStatusCheck fetches text through PullServerData, ParseServerData
 * turns it into a version or error object, and only a version object goes on. The message markup
 * in that object is then mined for store, website and remind-later button details and stripped of
 * those elements before it is stored. ShowAlertPage separately decides from the stored last-shown
 * time, the interval and a noon cut-off whether the alert should appear now. Failures at each
 * stage are reported to the tracker and end in null or an unchanged message instead of an
 * exception.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using static Common.Core.IoC;
using Common.Core;
using Common.Core.AppCenter;
using System.Xml.Linq;
using Newtonsoft.Json;
using Autofac;

namespace ARC.Core
{
    public class VersionCheckManager
    {
        #region Private Memmbers        
        /// <summary>
        /// Created on the first read of Instance and kept for the process.
        /// </summary>
        static VersionCheckManager _instance = null;
        private const string ServerUrl = "https://mobileapps.example/redirect/backend/blue/v26";
        private const string Password = "?pw=<PASSWORD>&v=";
        private const string LogTag = "VersionCheckManager";

        /// <summary>
        /// Resolved once in the constructor and used by every catch block to report exceptions.
        /// </summary>
        IAppCenterTracker _appCenterTracker;
        #endregion

        #region Private Properties
        /// <summary>
        /// Element and attribute names looked for in the message markup. Anchors carry href plus
        /// either data-os for a per-platform store link or data-button="website". Spans carry
        /// data-button="remind" or data-os.
        /// </summary>
        const string anchorKey = "a";
        const string hrefKey = "href";
        const string dataOSKey = "data-os";
        const string dataButtonKey = "data-button";
        const string dataButtonWebsiteValue = "website";
        const string dataButtonRemindValue = "remind";
        const string spanKey = "span";
        const int LastShownDateTime = 0;
        /// <summary>
        /// Hour of day that ShowAlertPage uses as a noon cut-off, so the alert is shown only at or
        /// after 12:00 local time.
        /// </summary>
        const int TotalHours = 12;
        #endregion

        #region Constructor
        /// <summary>
        /// Private by default, so instances come only through Instance.
        /// </summary>
        VersionCheckManager()
        {
            ResolveContainerObjects();
        }

        void ResolveContainerObjects()
        {
            // The tracker is taken from a scope that is disposed at the end of this block, and the
            // reference is kept after that.
            using (ILifetimeScope scope = IoCContainer.BeginLifetimeScope())
            {
                _appCenterTracker = scope.Resolve<IAppCenterTracker>();
            }
        }
        #endregion

        #region Public Properties

        /// <summary>
        /// Triggers the instance of VersionCheckManager and returns its instance
        /// </summary>
        public static VersionCheckManager Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new VersionCheckManager();
                }
                return _instance;
            }
            
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// This method constructs the server URL and pulls JSON string that has current version status
        /// </summary>
        /// <param name="appInfo">Server info about App Type, Version, Brand, Phone, OS etc. </param>
        /// <returns>Retrieved Contents String</returns>
        private string PullServerData(VersionCheckInfo appInfo)
        {
            string retrievedContents = null;
            try
            {
                // When the ARC_VERSION_CHECK_URI environment variable is set, it replaces the
                // built-in server address, and the chosen address is written back onto appInfo.
                appInfo.ServerURL = Environment.GetEnvironmentVariable("ARC_VERSION_CHECK_URI") ?? ServerUrl;
                StringBuilder newURL = new StringBuilder();
                newURL.Append(appInfo.ServerURL);
                newURL.Append(Password);
                newURL.Append(appInfo.AppVersion);
                newURL.Append("&app=" + appInfo.AppType);
                newURL.Append("&brand=" + appInfo.AppBrand);
                newURL.Append("&lang=" + appInfo.AppLanguage);
                newURL.Append("&phone=" + appInfo.UsedPhone);
                newURL.Append("&os=" + appInfo.UsedOS);
                // Every space in the finished URL becomes an underscore, so a phone value of "A B"
                // is sent as "A_B"; no other escaping is done here, and a malformed result makes
                // the Uri constructor throw into the catch below.
                Uri outVersionUri = new Uri(newURL.Replace(" ", "_").ToString());
                // The fetcher is resolved on each call directly from the container.
                IVersionDataFetcher versionDataFetcher = IoCContainer.Resolve<IVersionDataFetcher>();
                retrievedContents = versionDataFetcher.Retrieve(outVersionUri);
            }
            catch (Exception exception)
            {
                // Any failure in building the URI or fetching yields null, which
                // PerformVersionStatusCheck treats as no data.
                _appCenterTracker.TrackException(exception);
            }
            return retrievedContents;            
        }

        /// <summary>
        /// It details's data either Application version status or Error status
        /// </summary>
        /// <param name="serverData">JSON response from the server</param>
        /// <returns>Either version check info or error check object</returns>
        private object ParseServerData(string serverData)
        {
            object response = null;
            try
            {
                // Picks the target type by a plain substring test: text that mentions islock or
                // isalert anywhere is read as a version answer, and anything else as an error
                // answer.
                if (serverData.Contains("islock") || serverData.Contains("isalert"))
                {
                    response = JsonConvert.DeserializeObject<JSON_Version>(serverData);
                }
                else
                {
                    response = JsonConvert.DeserializeObject<JSON_Error>(serverData);
                }
            }
            catch (Exception exception)
            {
                // A null input or malformed JSON ends here and returns null.
                _appCenterTracker.TrackException(exception);
            }
            return response;
        }

        /// <summary>
        /// This method checks whether an app has islock status and isAlert status.        
        /// </summary>
        /// <param name="appInfo">App type, Version, Brand etc</param>
        public void CheckforOldVersion(VersionCheckInfo appInfo)
        {
            // Null means the fetch failed, nothing parsed, or the server sent an error object; in
            // each of these cases the configuration is left untouched.
            JSON_Version responseValue = PerformVersionStatusCheck(appInfo);
            if (responseValue != null)
            {
                ConfigurationManager.Instance.IsAlert = responseValue.isalert;
                ConfigurationManager.Instance.IsLock = responseValue.islock;
                ConfigurationManager.Instance.MessageTitle = responseValue.message_title;
                ConfigurationManager.Instance.AlertInterval = responseValue.interval;
                try
                {
                    // The message must be well-formed XML with a single root element. Otherwise
                    // Parse throws, the extraction is skipped, and the raw text is still stored by
                    // the finally block.
                    XElement htmlContents = XElement.Parse(responseValue.message_text);
                    // Lower-cased platform name, matched against data-os values; the comparisons
                    // below also ignore case.
                    String searchOS = ConfigurationManager.Instance.ApplicationPlatform.ToString().ToLower();
                    // Each extraction runs before the matching removal, because the removal
                    // deletes the elements it reads. Anchors with data-os are dropped whether or
                    // not they match this platform.
                    ExtractStoreURLAndButtonTitle(htmlContents, searchOS);
                    htmlContents.Descendants(anchorKey).Where(arg => arg.Attribute(dataOSKey) != null).Remove();
                    ExtractAppDetailsURLAndButtonTitle(htmlContents);
                    // Removes every anchor with a data-button attribute, not only the website one.
                    htmlContents.Descendants(anchorKey).Where(arg => arg.Attribute(dataButtonKey) != null).Remove();
                    ExtractRemindLaterButtonTitle(htmlContents);
                    htmlContents.Descendants(spanKey).Where(arg => arg.Attribute(dataButtonKey) != null).Remove();
                    // Keeps spans whose data-os names this platform and drops those for other
                    // platforms, so platform-specific text survives only for the current OS.
                    htmlContents.Descendants(spanKey).Where(arg => arg.Attribute(dataOSKey) != null && !searchOS.Equals(arg.Attribute(dataOSKey).Value, StringComparison.CurrentCultureIgnoreCase)).Remove();
                    responseValue.message_text = htmlContents.ToString();
                }
                catch (Exception exception)
                {
                    _appCenterTracker.TrackException(exception);
                }
                finally
                {
                    // Runs on both success and failure, so MessageText gets either the cleaned
                    // markup or the unchanged server text.
                    ConfigurationManager.Instance.MessageText = responseValue.message_text;
                }
            }
        }

        /// <summary>
        /// Extracts the Store URL and Button title.
        /// </summary>
        /// <param name="htmlContents">HTML contents.</param>
        /// <param name="searchOS">OS</param>
        private void ExtractStoreURLAndButtonTitle(XElement htmlContents, String searchOS)
        {
            // The first anchor with a non-empty href whose data-os matches the platform wins: its
            // href becomes the store URL and its inner text the button title. An anchor here
            // without href makes the Value read throw, and CheckforOldVersion's catch handles
            // that.
            var descendants = htmlContents.Descendants(anchorKey).Where(
                                                        arg => arg.Attribute(dataOSKey) != null &&
                                                        !string.IsNullOrEmpty(arg.Attribute(hrefKey).Value) &&
                                                        searchOS.Equals(arg.Attribute(dataOSKey).Value, StringComparison.CurrentCultureIgnoreCase));

            XElement extractedValue = descendants.FirstOrDefault();
            if (extractedValue != null)
            {
                ConfigurationManager.Instance.StoreURL = extractedValue.Attribute(hrefKey).Value ?? string.Empty;
                ConfigurationManager.Instance.DownloadInstallButtonTitle = extractedValue.Value ?? string.Empty;
            }
            else
            {
                // With no match, both values are reset to empty so a link from an earlier check
                // does not remain.
                ConfigurationManager.Instance.StoreURL = string.Empty;
                ConfigurationManager.Instance.DownloadInstallButtonTitle = string.Empty;
            }
        }

        /// <summary>
        /// Extracts the product details URL and button title.
        /// </summary>
        /// <param name="htmlContents">HTML contents.</param>
        private void ExtractAppDetailsURLAndButtonTitle(XElement htmlContents)
        {
            // Same rule as the store link, but it matches data-button="website" in any case
            // instead of the platform.
            var descendants = htmlContents.Descendants(anchorKey).Where(
                                                        arg => arg.Attribute(dataButtonKey) != null &&
                                                        !string.IsNullOrEmpty(arg.Attribute(hrefKey).Value) &&
                                                        dataButtonWebsiteValue.Equals(arg.Attribute(dataButtonKey).Value, StringComparison.CurrentCultureIgnoreCase));

            XElement extractedValue = descendants.FirstOrDefault();
            if (extractedValue != null)
            {
                ConfigurationManager.Instance.EolAppDetailsURL = extractedValue.Attribute(hrefKey).Value ?? string.Empty;
                ConfigurationManager.Instance.EolAppDetailsButtonTitle = extractedValue.Value ?? string.Empty;
            }
            else
            {
                ConfigurationManager.Instance.EolAppDetailsURL = string.Empty;
                ConfigurationManager.Instance.EolAppDetailsButtonTitle = string.Empty;
            }
        }

        /// <summary>
        /// Extracts the remind later button title.
        /// </summary>
        /// <param name="htmlContents">HTML contents.</param>
        private void ExtractRemindLaterButtonTitle(XElement htmlContents)
        {
            // Only span elements count here, and the title is the span's text; this button has no
            // URL.
            var descendants = htmlContents.Descendants(spanKey).Where(
                                                        arg => arg.Attribute(dataButtonKey) != null &&
                                                        !string.IsNullOrEmpty(arg.Attribute(dataButtonKey).Value) &&
                                                        dataButtonRemindValue.Equals(arg.Attribute(dataButtonKey).Value, StringComparison.CurrentCultureIgnoreCase));

            XElement extractedValue = descendants.FirstOrDefault();
            if (extractedValue != null)
            {
                ConfigurationManager.Instance.RemindLaterButtonTitle = extractedValue.Value ?? string.Empty;
            }
            else
            {
                ConfigurationManager.Instance.RemindLaterButtonTitle = string.Empty;
            }
        }

        /// <summary>
        /// This method gets the response contents from the Server, parses into JSON object and then returns to the caller
        /// </summary>
        /// <param name="appInfo">App type, Version, Language etc</param>
        /// <returns>JSON_Version object which has islock, isalert status</returns>
        private JSON_Version PerformVersionStatusCheck(VersionCheckInfo appInfo)
        {
            try
            {
                string data = PullServerData(appInfo);
                if (data == null)
                {
                    //No data retrieved from server due to connection issue                    
                    return null;
                }

                object jsonVersion = ParseServerData(data);
                if (jsonVersion == null)
                {
                    //No data parsed
                    return null;
                }

                // An exact type check, so a JSON_Error result falls through to the final null.
                if (jsonVersion.GetType() == typeof(JSON_Version))
                {
                    return (JSON_Version)jsonVersion;
                }
            }
            catch (Exception exception)
            {
                _appCenterTracker.TrackException(exception);
            }
            return null;
        }
        #endregion

        /// <summary>
        /// Shows the alert page.
        /// </summary>
        /// <returns><c>true</c>, if alert page was shown, <c>false</c> otherwise.</returns>
        public bool ShowAlertPage()
        {
            // A default DateTime means the alert has never been recorded as shown.
            var lastDateTime = ConfigurationManager.Instance.LastShownDateTime;
            if (DateTime.Compare(lastDateTime, default(DateTime)) != 0)
            {
                // Days counts whole days only. With an interval of 2 and a last show on Monday at
                // 13:00, asking on Wednesday at 12:30 gives 1 day and from 13:00 gives 2.
                if ((DateTime.Now - ConfigurationManager.Instance.LastShownDateTime).Days >= ConfigurationManager.Instance.AlertInterval)
                {
                    var currDateTime = DateTime.Now;
                    // Before noon the answer is false, however many days have passed.
                    if (currDateTime.TimeOfDay.TotalHours >= TotalHours)
                    {
                        lastDateTime = ConfigurationManager.Instance.LastShownDateTime;
                        // If the last show was earlier today, a second show is allowed only when
                        // that one was before noon. For example, with interval 0, a show at 09:00
                        // and a request at 14:00 gives true and records 14:00; asking again at
                        // 15:00 gives false.
                        if (lastDateTime.Date.Equals(DateTime.Now.Date))
                        {
                            lastDateTime = ConfigurationManager.Instance.LastShownDateTime;
                            if (lastDateTime.TimeOfDay.TotalHours < TotalHours)
                            {
                                // Recording the current time before returning true stops the same
                                // window from showing the alert twice.
                                SetLastShownDateTime();
                                return true;
                            }
                        }
                        else
                        {
                            SetLastShownDateTime();
                            return true;
                        }
                    }
                }
            }
            else
            {
                // This branch records nothing, so it returns true on every call until
                // LastShownDateTime is set, for example through SetLastShownDateTime.
                return true;
            }

            return false;
        }

        /// <summary>
        /// Sets the last shown date time.
        /// </summary>
        public void SetLastShownDateTime()
        {
            // Uses local time, matching the DateTime.Now comparisons in ShowAlertPage.
            ConfigurationManager.Instance.LastShownDateTime = DateTime.Now;
        }
    }
}
