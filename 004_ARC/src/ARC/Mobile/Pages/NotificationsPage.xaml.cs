/*
 * Shows a paged list of notifications for the root page's airdome, fetched from the REST service.
 * A refresh calls GetNotifications, which replaces the shared observable collection with the first
 * 15 items, and OnRefresh sets that collection as the list's source. When the last loaded item
 * scrolls into view, LoadMoreNotifications appends the next 5 to the same collection, so the list
 * grows without being reassigned.
 */
using ARC.Mobile.DataClasses;
using ARC.Mobile.Helpers;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ARC.Mobile.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class NotificationsPage : ContentPage, IPageLoader
    {
        /// <summary>
        /// Paging continues only once at least this many items are loaded, so a first page shorter
        /// than this stops further fetches.
        /// </summary>
        private const int initialNumberOfNotifs = 15;
        private const int additionalNumberOfNotifs = 5;

        /// <summary>
        /// GetNotifications replaces this collection and LoadMoreNotifications appends to it;
        /// because it is observable and bound as ItemsSource, appended items appear in the list
        /// directly.
        /// </summary>
        private ObservableCollection<Notification> notifications;

        public NotificationsPage()
        {
            this.InitializeComponent();

            // Clearing the selection at once leaves no row highlighted and lets the same row be
            // tapped again.
            this.notificationsListView.ItemSelected += (sender, e) =>
            {
                ((ListView)sender).SelectedItem = null;
            };
        }

        public async Task Load()
        {
            // BeginRefresh touches the list view, so it is posted to the main thread.
            Device.BeginInvokeOnMainThread(() =>
            {
                this.notificationsListView.BeginRefresh();
            });

            this.HideLoading();
        }

        public async Task<IEnumerable<Notification>> GetNotifications(int airdomeID)
        {
            // Offset 0 always fetches the first page, discarding anything paged in earlier.
            var result = await ARCRestService.Instance.GetNotificationsAsync(airdomeID, initialNumberOfNotifs, 0);

            // A failed fetch (null) gives an empty list instead of keeping old items.
            if (result != null)
                this.notifications = new ObservableCollection<Notification>(result);
            else
                this.notifications = new ObservableCollection<Notification>();

            return this.notifications;
        }

        public void Refresh(object sender, EventArgs e)
        {
            this.OnAppearing();
        }

        protected override async void OnAppearing()
        {
            notificationsListView.BeginRefresh();
            this.HideLoading();

            // Closes a modal left on top of this page when it reappears.
            if (this.Navigation.ModalStack.Count > 0)
                await this.Navigation.PopModalAsync();
        }

        protected override bool OnBackButtonPressed()
        {
            SynolinPage.CreateRootPage(null);
            // Returning true stops the default back navigation after the root page is rebuilt.
            return true;
        }

        private async void OnRefresh(object sender, EventArgs e)
        {
            this.notificationsListView.ItemsSource = await this.GetNotifications(PageHandler.Instance.Root.AirdomeID) ??
                                                        this.notificationsListView.ItemsSource ??
                                                        new List<Notification>();

            // Ends the refresh state started by BeginRefresh.
            this.notificationsListView.EndRefresh();
        }

        private async void OnItemAppearing(object sender, ItemVisibilityEventArgs e)
        {
            // With 15 items loaded, item 15 appearing matches the last one; 15 >= 15, so items
            // starting at offset 15 are requested.
            if (this.notifications.LastOrDefault() == (e.Item as Notification))
            {
                if (this.notifications.Count >= initialNumberOfNotifs)
                    await LoadMoreNotifications(this.notifications.Count);
            }
        }

        /// <summary>
        /// Appends the next page, asking for additionalNumberOfNotifs items that start at offset
        /// index. With 15 items loaded, index is 15, so items 15 to 19 are requested. A failed
        /// fetch (null) adds nothing, nor does one whose page another fetch has already appended.
        /// </summary>
        private async Task LoadMoreNotifications(int index)
        {
            var notifs = await ARCRestService.Instance.GetNotificationsAsync(PageHandler.Instance.Root.AirdomeID,
                                                                             additionalNumberOfNotifs, index);
            if (notifs != null && this.notifications.Count == index)
                foreach (var n in notifs)
                    this.notifications.Add(n);
        }

        private void ShowLoading()
        {
            OverlayIndicatorHelper.ShowLoading(this.overLay, this.overLayIndicator);
        }

        private void HideLoading()
        {
            OverlayIndicatorHelper.HideLoading(this.overLay, this.overLayIndicator);
        }
    }
}
