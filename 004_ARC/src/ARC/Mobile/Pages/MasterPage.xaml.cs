/*
 * Hosts one airdome's master-detail shell. The constructor does four things in order: it switches
 * the SignalR connection to the given airdome ID, registers itself as the PageHandler, builds the
 * menu, and shows the status page inside a navigation page. A menu tap closes the drawer and
 * builds the chosen page. It caches settings, lighting and status pages and passes them to
 * AirdomeAvailabilityHelper, then swaps the page's content into the shared Root page and loads it.
 * Lock and Unlock calls reach only those cached pages, so a page is affected only after it has
 * been opened from the menu. SynolinPage entries skip Root and go through
 * SynolinPage.CreateRootPage.
 */
using System;
using System.Threading.Tasks;
using ARC.Mobile.DataClasses;
using ARC.Mobile.GlobalResources;
using ARC.Mobile.Helpers;
using Microsoft.AspNet.SignalR.Client;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using ARC.Mobile.CustomControls;

namespace ARC.Mobile.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MasterPage : MasterDetailPage
    {
        /// <summary>
        /// Set once in the constructor and exposed only through read-only properties.
        /// </summary>
        int airdomeID;
        string airdomeName;
        /// <summary>
        /// Each cache is null until that page type is picked from the menu, and is replaced
        /// whenever the menu returns another instance of that type.
        /// </summary>
        SettingsPage cachedSettingsPage;
        LightingPage cachedLightingPage;
        StatusPage cachedStatusPage;

        public int AirdomeID
        {
            get
            {
                return airdomeID;
            }
        }

        public string AirdomeName
        {
            get
            {
                return airdomeName;
            }
        }

        public bool RequestCalled {get;set;}

        /// <summary>
        /// The content page inside the detail navigation page; menu picks replace its Content and
        /// Title instead of pushing new pages.
        /// </summary>
        ContentPage Root { get; set; }

        bool hasAlert;
        bool hasHeating;

        public bool HasHeating
        {
            get
            {
                return hasHeating;
            }
        }

        /// <summary>
        /// Passing unlockLights as false leaves the lighting page locked while settings still
        /// unlock; success only chooses the alert text.
        /// </summary>
        public async Task UnlockPages(bool success, bool unlockLights = true)
        {
            if (cachedSettingsPage != null)
            {
                await cachedSettingsPage.Unlock();
            }
            if (cachedLightingPage != null && unlockLights)
            {
                await cachedLightingPage.Unlock();
            }
            // hasAlert stops a second alert from stacking while one is open or posted; no alert is
            // shown if neither the settings nor the lighting page has been opened yet.
            if (!hasAlert && (cachedSettingsPage != null || cachedLightingPage != null))
            {   
                hasAlert = true;
                // The flag is cleared only after the user dismisses the alert, not when it is
                // posted.
                Device.BeginInvokeOnMainThread(async () => 
                    {
                        await DisplayAlert(AppResources.RequestDone, success ? AppResources.RequestSuccessful : AppResources.RequestFailed, AppResources.Dismiss);
                        hasAlert = false;
                    });
                             
            }
        }

        public void RDevPlcUnavailable()
        {
            AirdomeAvailabilityHelper.Instance.SetState(DataClasses.Enum.AirdomeState.PlcUnavailable);
        }

        public void RDevAlive()
        {
            AirdomeAvailabilityHelper.Instance.SetState(DataClasses.Enum.AirdomeState.Alive);
        }

        public async Task LockSettingsPage() 
        {
            if (cachedSettingsPage != null)
            {
                await cachedSettingsPage.Lock();
            }
        }

        public async Task LockLightsPage() 
        {
            if (cachedLightingPage != null)
            {
                await cachedLightingPage.Lock();
            }
        }

        /// <summary>
        /// Write-only; the assignment is posted to the main thread, so Root.Content changes after
        /// the setter has already returned.
        /// </summary>
        View detail
        {
            set
            {
                Device.BeginInvokeOnMainThread(() => Root.Content = value);
            }
        }

        public MasterPage(int airdomeID, string airdomeName, bool hasHeating)
        {
            RequestCalled = false;
            InitializeComponent();

            // Blocks until SignalR has switched to this airdome before PageHandler and the status
            // page are created.
            ARCSignalR.Instance.OnIDChanged(airdomeID).Wait();
            PageHandler.Instance = new PageHandler(this);


            this.airdomeID = airdomeID;
            this.airdomeName = airdomeName;
            this.hasHeating = hasHeating;



            Master = MasterDetailMenuHandler.Instance.GetMenu(Device.RuntimePlatform == Device.iOS, MenuItemsList_ItemSelected);

            var statusPage = PageHandler.Instance.StatusPage;
            cachedStatusPage = statusPage;

            // The settings and lighting caches are still null here, so the helper gets them only
            // later through SetPages.
            AirdomeAvailabilityHelper.Instance.Start(cachedSettingsPage, cachedLightingPage, cachedStatusPage);

            // The status page is loaded synchronously so its content is filled before it is shown.
            statusPage.Load().Wait();

            // Root is assigned inside this expression, and it reuses the status page's Content
            // rather than the page itself.
            PageHandler.Instance.navigator =  new ColoredNavigationPage (Root = new ContentPage { Content = statusPage.Content, Title = "  " + airdomeName});

            Detail =  PageHandler.Instance.navigator;
        }

        

    
        async void MenuItemsList_ItemSelected(object sender, ItemTappedEventArgs e)
        {
         

            IsPresented = false;
            await Task.Delay(300);



            // If the cell has no page factory, or the factory returns something other than a
            // ContentPage, page is null; only the title reset and caching then run.
            var page = (e.Item as MenuPageCell).Page?.Invoke() as ContentPage;
            if (page is SynolinPage)
            {
                SynolinPage.CreateRootPage((SynolinPage)page);
            }
            else
            { 

                // Resets the title on every pick so that "Contacts" does not stay after leaving
                // the contacts page.
                Root.Title = "  " +AirdomeName ;
                if (page is ContactsPage) 
                {
                    Root.Title = "  Contacts";
                }
                   

                else if (page is SettingsPage)
                {
                    cachedSettingsPage = (SettingsPage)page;
                   
                }
                else if (page is LightingPage)
                {
                    cachedLightingPage = (LightingPage)page;
                    
                }
                else if (page is StatusPage)
                {
                    cachedStatusPage = (StatusPage)page;
                }
                AirdomeAvailabilityHelper.Instance.SetPages(cachedSettingsPage, cachedLightingPage, cachedStatusPage);


                if (page != null)
                {
                    // The detail setter only posts the swap to the main thread, so the content is
                    // shown before Load fills it.
                    await Task.Run(() => detail = page.Content);
                    await (page as IPageLoader).Load();
                }
            }





        }

        /// <summary>
        /// Always consumes back: returning true stops the default back navigation and goes to the
        /// Synolin root instead.
        /// </summary>
        protected override bool OnBackButtonPressed()
        {
            SynolinPage.CreateRootPage(null);
            return true;
        }

        public void NavigateTo(Page page) 
        {
            // Replaces Detail with a new navigation page, so Root is no longer the visible detail
            // until Detail is set again.
            Detail = new ColoredNavigationPage (page);
            IsPresented = false;
        
        }


    }
}
