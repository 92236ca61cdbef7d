/*
 * Lists airdomes and lets the user open one. On appearing, the page checks the stored token and
 * falls back to stored credentials. On success it hides the overlay and starts a list refresh; on
 * failure it pushes one modal LoginPage. A tap reconnects SignalR if needed and replaces the app's
 * main page with a MasterPage, and any error rebuilds the root page.
 */
using ARC.Mobile.CustomControls;
using ARC.Mobile.DataClasses;
using ARC.Mobile.Helpers;
using System;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ARC.Mobile.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SynolinPage : ContentPage
    {
        public SynolinPage()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Initializes SignalR, then runs only the base appearing logic, so this page's login check
        /// in the override is skipped.
        /// </summary>
        public async Task CallOnAppearing()
        {
            await ARCSignalR.Instance.Init();
            base.OnAppearing();
        }

        private void AutoDeselect(object sender, EventArgs e)
        {
            var list = (ListView)sender;
            // Clears the selection so no row stays highlighted after a tap.
            list.SelectedItem = null;
        }

        protected async override void OnAppearing()
        {
            var succ = await LoginHandler.Instance.CheckStoredToken();
            if (!succ)
                succ = await LoginHandler.Instance.LoginWithStoredCredentials();

            if (succ)
            {
                HideLoading();
                SynolinListView.BeginRefresh();
            }
            else
            {
                // Skips the push when a LoginPage is already in the modal stack, so repeated
                // appearances don't stack logins.
                if (!Navigation.ModalStack.Any(wh => wh is LoginPage))
                    await Navigation.PushModalAsync(new LoginPage(this));
            }


        }


        private async void OnTap(object sender, ItemTappedEventArgs e)
        {
            // Taps are ignored while the overlay is enabled.
            if (!overLay.IsEnabled)
            {
                ShowLoading();
                try
                {

                    // Yields so the overlay can show before the slower work starts.
                    await Task.Yield();

                    // connect signalR again if needed
                    if (ARCSignalR.Instance.Disconnected)
                    {
                        await ARCSignalR.Instance.Init();
                    }

                    var airdome = e.Item as AirdomeListItem;
                    if (airdome != null)
                    {
                        // Safe to build off the UI thread because the Page setter marshals the
                        // assignment onto the main thread.
                        await Task.Run(() => Page = new MasterPage(airdome.ID, airdome.Name, airdome.HasHeating));
                    }
                }
                catch (Exception)
                {
                    ARCSignalR.Instance.Disconnect();
                    // Drops the session and resets the UI to a fresh list page.
                    CreateRootPage();
                }
            }
        }

        private async void OnRefresh(object sender, EventArgs e)
        {
            var synolin = await ARCRestService.Instance.GetListOfSynolinAsync();
            // A null result keeps the previous items.
            this.SynolinListView.ItemsSource = synolin
                                              ?? this.SynolinListView.ItemsSource;

            if (synolin != null)
            {
                foreach (AirdomeListItem item in synolin)
                {
                    item.UpdateImage();
                }
            }

            // Runs even when the fetch returned null, so the refresh indicator always stops.
            this.SynolinListView.EndRefresh();
        }

        /// <summary>
        /// Write-only: assigning it swaps the application's main page on the main thread.
        /// </summary>
        private MasterPage Page
        {
            set
            {
                Device.BeginInvokeOnMainThread(() => { Application.Current.MainPage = value; });
            }
        }

        public static void CreateRootPage(SynolinPage page = null)
        {
            // Reuses the given page if one is passed; otherwise builds a new one.
            Application.Current.MainPage = new ColoredNavigationPage(page ?? new SynolinPage());
        }

        private async void ToolbarClick(object sender, EventArgs e)
        {
            // Logs out only when no login page is already showing.
            if (!Navigation.ModalStack.Any(wh => wh is LoginPage))
            {
                await LoginHandler.Instance.Logout();
                await Navigation.PushModalAsync(new LoginPage(this));
            }
        }

        void ShowLoading()
        {
            OverlayIndicatorHelper.ShowLoading(overLay, overLayIndicator);
        }

        void HideLoading()
        {
            OverlayIndicatorHelper.HideLoading(overLay, overLayIndicator);
        }
    }
}
