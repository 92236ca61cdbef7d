/*
 * Plain data holders for an app version check. One holds the request details, one maps a server
 * reply about alerting or locking the app, and one maps an error reply.
 */
using ARC.Core.BusinessLayer.Managers.Configuration;
using Autofac;
using Common.Core;

namespace ARC.Core
{
    /**
     * @brief The class which is used to organize information about server and mobile app version
     */
    public class VersionCheckInfo
    {
        public string ServerURL;
        public string AppType;
        public string AppVersion;
        public string AppLanguage;
        public string UsedPhone;
        public string UsedOS;
        public string AppBrand;
    }

    /// <summary>
    /// Property names match the lowercase JSON field names, so Json.NET binds them without
    /// attributes.
    /// </summary>
    internal class JSON_Version
    {
        public bool isalert { get; set; }
        public bool islock { get; set; }
        public string message_title { get; set; }
        public string message_text { get; set; }
        public int interval { get; set; }
    }

    /// <summary>
    /// Maps an error reply that carries only one error message field.
    /// </summary>
    internal class JSON_Error
    {
        public string error { get; set; }
    }
}
