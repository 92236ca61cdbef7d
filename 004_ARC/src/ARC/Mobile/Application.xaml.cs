/*
 * Sets up the app at startup: it fetches the live-update server address, sets the UI culture,
 * subscribes to ARCSignalR request and device events, and shows the first page. Each event handler
 * passes its event on to MainPage only when MainPage is a MasterPage, and does nothing otherwise.
 * OnSleep and OnResume pass the foreground state to AirdomeAvailabilityHelper.
 */
using ARC.Mobile.CustomControls;
using ARC.Mobile.DataClasses;
using ARC.Mobile.GlobalResources;
using System.Net.Http;
using Xamarin.Forms;
using ARC.Mobile.Pages;
using ARC.Mobile.Helpers;
using Xamarin.Forms.Xaml;
using ARC.Mobile.DataClasses.Enum;

[assembly: XamlCompilation(XamlCompilationOptions.Compile)]

namespace ARC.Mobile
{
    public partial class Application : global::Xamarin.Forms.Application
    {
        public Application()
        {
            // Runs before anything else so the live-update address is in Config when the rest of
            // startup uses it. The call blocks the constructor until the server answers, and a
            // failed connection keeps the default address.
            SetupSignalRAddress();

            AppResources.Culture = DependencyService.Get<ILocalize>().GetCurrentCultureInfo();

            // These subscriptions run before MainPage is set, so an event raised this early
            // reaches a handler whose MainPage check fails, and the event is ignored.
            ARCSignalR.Instance.GotRequestDone += GotRequestDone;
            ARCSignalR.Instance.GotRequestDied += GotRequestDied;
            ARCSignalR.Instance.GotNewRequest += GotNewRequest;

            ARCSignalR.Instance.RDevAlive += RDevAlive;
            ARCSignalR.Instance.RDevPlcUnavailable += RDevPlcUnavailable;

            InitializeComponent();

            MainPage = new ColoredNavigationPage(new SynolinPage());
        }

        private void SetupSignalRAddress()
        {
            var client = new HttpClient
            {
                BaseAddress = new System.Uri(Config.ServiceBaseUri)
            };

            HttpResponseMessage response;
            try
            {
                // The relative path is resolved against the base address, so with a base ending in
                // "/" the request goes to base + "api/signal". Without that trailing slash, the
                // last path segment of the base would be replaced instead.
                response = client.GetAsync(new System.Uri(client.BaseAddress, "api/signal")).GetAwaiter().GetResult();
            }
            catch (System.Exception)
            {
                // No network or an unreachable service keeps the default SignalRConnString.
                return;
            }

            if (response.IsSuccessStatusCode)
            {
                Config.SignalRConnString = response.Content.ReadAsStringAsync().GetAwaiter().GetResult().Replace("\"", "");
            }
        }

        private void RDevAlive()
        {
            (MainPage as MasterPage)?.RDevAlive();
        }

        private void RDevPlcUnavailable()
        {
            (MainPage as MasterPage)?.RDevPlcUnavailable();
        }

        private async void GotNewRequest(TypeOfRequestDone type)
        {
            if (MainPage is MasterPage page)
            {
                await page.LockSettingsPage();

                // A Move request locks only the settings page. Every other type also locks the
                // lights page.
                if (type != TypeOfRequestDone.Move)
                {
                    await page.LockLightsPage();
                }
            }
        }

        private async void GotRequestDone(TypeOfRequestDone type, bool success)
        {
            if (MainPage is MasterPage page)
            {
                // The second argument is true for every type except Move, which matches the pages
                // GotNewRequest locked.
                await page.UnlockPages(success, type != TypeOfRequestDone.Move);
            }
        }

        private async void GotRequestDied()
        {
            if (MainPage is MasterPage page)
            {
                // A request that died is treated as failed, and both pages are unlocked.
                await page.UnlockPages(false, true);
            }
        }

        protected override void OnStart()
        {
            // Nothing to do
        }

        protected override void OnSleep()
        {
            // Reports the app as in the background while it sleeps. OnResume sets the flag back to
            // true.
            SetAppState(false);
        }

        protected override void OnResume()
        {
            SetAppState(true);
        }

        private void SetAppState(bool isForeground)
        {
            AirdomeAvailabilityHelper.Instance.IsForeground = isForeground;
        }
    }
}
