/*
 * Keeps one Guid for notifications. On first access it is read from the "guid" application
 * property if present; otherwise a new one is generated. Reset forces this lookup to run again.
 */
using System;
using Xamarin.Forms;

namespace ARC.Mobile.Helpers
{
    public sealed class NotificationGuidSingleton
    {
        private static NotificationGuidSingleton instance;
        public static NotificationGuidSingleton Instance => instance ?? (instance = new NotificationGuidSingleton());

        private static Guid notificationGuid = Guid.Empty;

        private NotificationGuidSingleton()
        {
            // The stored property is cast to string before parsing, so it must hold a Guid in text
            // form.
            notificationGuid = Application.Current.Properties.ContainsKey("guid") ? Guid.Parse((string)Application.Current.Properties["guid"]) : Guid.NewGuid();
        }

        /// <summary>
        /// After Reset, the next Instance access reruns the constructor, which overwrites the
        /// static notificationGuid.
        /// </summary>
        public static void Reset()
        {
            instance = null;
        }

        public Guid NotificationGuid => notificationGuid;
    }
}
