/*
 * Hosts the Xamarin.Forms app: it initialises Forms, checks the device and manifest for GCM
 * support, registers for push messages, then loads the shared application and keeps the action bar
 * green.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Views;

using Xamarin.Forms.Platform.Android;

namespace ARC.Mobile.Droid
{
    [Activity(Label = "ARC", Icon = "@drawable/icon", ConfigurationChanges = ConfigChanges.ScreenSize | ConfigChanges.Orientation, WindowSoftInputMode = SoftInput.AdjustPan)]
    public class MainActivity : FormsApplicationActivity
    {
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            global::Xamarin.Forms.Forms.Init(this, bundle);
            // The same colour is reapplied whenever a modal page is popped, further down.
            this.ActionBar.SetBackgroundDrawable(new ColorDrawable(Color.ParseColor("#00A65A")));

            // Check to ensure everything's setup right
            Gcm.Client.GcmClient.CheckDevice(this);
            Gcm.Client.GcmClient.CheckManifest(this);

            // Register for push notifications
            Gcm.Client.GcmClient.Register(this, NotificationsBroadcastReceiver.SenderIDs);

            // Registration is started before the app loads; its result arrives later in
            // PushHandlerService.OnRegistered.
            LoadApplication(new ARC.Mobile.Application());

            //Color the app bar green when a modal is popped
            Xamarin.Forms.Application.Current.ModalPopping += (sender, e) =>
               this.ActionBar.SetBackgroundDrawable(new ColorDrawable(Color.ParseColor("#00A65A")));

        }
    }
}
