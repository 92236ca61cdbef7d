/*
 * Receives push messages and registration callbacks through the GCM client library and turns them
 * into Android notifications, while keeping the device registered with an Azure notification hub.
 * The receiver hands matching broadcasts to PushHandlerService. After GCM registration succeeds,
 * OnRegistered builds the static hub and registers the registration id under a tag taken from the
 * app's notification GUID; until then the hub is null. Each incoming message with text becomes a
 * notification that opens MainActivity.
 */
using Gcm.Client;

using Android.App;
using Android.Content.PM;
using Android.Content;
using Android.OS;
using Android.Util;
using Android.Graphics;
using Android.Media;

using ARC.Mobile;
using ARC.Mobile.Helpers;
using System;

namespace ARC.Mobile.Droid
{
    [BroadcastReceiver(Permission = Gcm.Client.Constants.PERMISSION_GCM_INTENTS)]
    [IntentFilter(new string[] { Gcm.Client.Constants.INTENT_FROM_GCM_MESSAGE }, Categories = new string[] { "@PACKAGE_NAME@" })]
    [IntentFilter(new string[] { Gcm.Client.Constants.INTENT_FROM_GCM_REGISTRATION_CALLBACK }, Categories = new string[] { "@PACKAGE_NAME@" })]
    [IntentFilter(new string[] { Gcm.Client.Constants.INTENT_FROM_GCM_LIBRARY_RETRY }, Categories = new string[] { "@PACKAGE_NAME@" })]
    public class NotificationsBroadcastReceiver : GcmBroadcastReceiverBase<PushHandlerService>
    {
        // MainActivity reads this when it registers with GCM; it holds the same config value as
        // PushHandlerService.SenderIDs.
        public static string[] SenderIDs = Config.DroidNotifSenderIds;
    }

    [Service]
    public class PushHandlerService : GcmServiceBase
    {
        public static string[] SenderIDs = Config.DroidNotifSenderIds;

        public PushHandlerService() : base(SenderIDs) { }

        /// <summary>
        /// Shared across calls and set only by Initialize, so OnUnRegistered does nothing if no
        /// registration callback has run in this process.
        /// </summary>
        private static WindowsAzure.Messaging.NotificationHub hub;

        public static void Initialize(Context context)
        {
            string HubListenConnectionString = WindowsAzure.Messaging.ConnectionString.CreateUsingSharedAccessKeyWithListenAccess(new Java.Net.URI(Config.DroidNotifEndPoint), Config.DroidNotifListenSecret);
            hub = new WindowsAzure.Messaging.NotificationHub(Config.NotificationHubName, HubListenConnectionString, context);
        }

        public static void Register(Context Context)
        {
            GcmClient.Register(Context, SenderIDs);
        }

        //This method is iportant for registering with Azure notification hub
        protected override void OnRegistered(Context context, string registrationId)
        {
            Initialize(context);
            // The tag lets a sender target this device by its notification GUID rather than by its
            // GCM registration id.
            hub?.Register(registrationId, NotificationGuidSingleton.Instance.NotificationGuid.ToString());
        }

        protected override void OnUnRegistered(Context context, string registrationId)
        {
            hub?.Unregister();
        }

        protected override void OnMessage(Context context, Intent intent)
        {
            string notificationTitle = "ARC Notification";
            // Messages without a title extra keep the fixed default title; a null or empty message
            // extra produces no notification at all.
            if (intent.Extras.ContainsKey("title"))
                notificationTitle = intent.Extras.GetString("title");

            var message = intent.Extras.GetString("message");
            if (!string.IsNullOrEmpty(message))
                CreateNotification(notificationTitle, message);
        }

        protected override bool OnRecoverableError(Context context, string errorId)
        {
            return true;
        }

        protected override void OnError(Context context, string errorId)
        {
        }

        private void CreateNotification(string title, string desc)
        {
            //Create notification
            Intent resultIntent = new Intent(this, typeof(MainActivity));
            TaskStackBuilder stackBuilder = TaskStackBuilder.Create(this);
            stackBuilder.AddParentStack(Java.Lang.Class.FromType(typeof(MainActivity)));
            stackBuilder.AddNextIntent(resultIntent);
            // The back stack built above makes Back from MainActivity follow its declared parent;
            // OneShot lets the pending intent fire only once.
            PendingIntent resultPendingIntent = stackBuilder.GetPendingIntent(0, PendingIntentFlags.OneShot);

            Notification.Builder builder = new Notification.Builder(this)
                .SetContentIntent(resultPendingIntent)
                .SetContentTitle(title)
                .SetContentText(desc)
                .SetSmallIcon(Resource.Drawable.ARCTransparentBackground);

            //Finally publish the notification
            Notification notif = builder.Build();
            // Assigning replaces whatever flags Build set, leaving only ShowLights.
            notif.Flags = NotificationFlags.ShowLights;

            NotificationManager notificationManager = GetSystemService(Context.NotificationService) as NotificationManager;
            if (notificationManager == null)
                return;
            // Id 0 is reused, so each new notification replaces the one still showing.
            notificationManager.Notify(0, notif);
        }
    }
}
