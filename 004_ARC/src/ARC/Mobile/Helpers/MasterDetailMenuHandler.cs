/*
 * Builds the app's side menu as a MenuPage with eight entries: Synolin, Status, Settings,
 * Lighting, Consumption, Notifications, Contacts and Privacy Policy. Each entry holds a factory
 * that creates its page only when invoked. The iOS and non-iOS branches differ only in icon file
 * names. The caller's tap handler is attached, and the finished page is stored in the static Menu
 * so later reads return it. Both Menu and Instance are created lazily and can be replaced through
 * their setters.
 */
using System;
using System.Net.Http;
using ARC.Mobile.Pages;
using Microsoft.AspNet.SignalR.Client;
using Newtonsoft.Json;
using Xamarin.Forms;
using ARC.Mobile.DataClasses;
using ARC.Mobile.GlobalResources;

namespace ARC.Mobile.Helpers {
	public class MasterDetailMenuHandler {
		/// <summary>
		/// If Menu is read before GetMenu has run, it creates a bare MenuPage with no items and no
		/// tap handler. A later GetMenu call replaces it.
		/// </summary>
		public static MenuPage Menu {
			get { return menu ?? (menu = new MenuPage ()); }
			set { menu = value; }
		}
			
		public MenuPage GetMenu (bool iOS, EventHandler<ItemTappedEventArgs> tapped)
		{
			MenuPage masterPage;
			var menuPageCells = new System.Collections.Generic.List<MenuPageCell> ();

			if (iOS) {
				// Page is a lambda, so no page exists until a tap invokes it. PageHandler.Instance
				// is read only at that point, and its getter throws if it has not been assigned by
				// then.
				menuPageCells.Add (new MenuPageCell {
					Title = AppResources.Synolin,
					Page = () => new SynolinPage (),
					Icon = "ic_list_white.png"
				});
				menuPageCells.Add (new MenuPageCell {
					Title = AppResources.Status,
					Page = () => PageHandler.Instance.StatusPage,
					Icon = "ic_info_outline_white.png"
				});
				menuPageCells.Add (new MenuPageCell {
					Title = AppResources.Settings, 
					Page = () => PageHandler.Instance.SettingsPage,
					Icon = "ic_settings_white.png"
				});
				menuPageCells.Add (new MenuPageCell {
					Title = AppResources.Lighting, 
					Page = () => PageHandler.Instance.LightingPage,
					Icon = "ic_lightbulb_outline_white.png"
				});
				menuPageCells.Add (new MenuPageCell {
					Title = AppResources.Consumption, 
					Page = () => PageHandler.Instance.ConsumptionPage,
					Icon = "ic_ev_station_white.png"

				});
				menuPageCells.Add (new MenuPageCell {
					Title = AppResources.Notifications, 
					Page = () => PageHandler.Instance.NotificationsPage,
					Icon = "ic_event_note_white.png"
				});
				menuPageCells.Add (new MenuPageCell {
					Title = AppResources.Contacts, 
					Page = () => PageHandler.Instance.ContactsPage,
					Icon = "ic_account_box_white.png"
				});
				menuPageCells.Add (new MenuPageCell {
					Title = AppResources.PrivacyPolicy, 
					Page =() => PageHandler.Instance.PrivacyPolicyPage,
					Icon = "ic_subject_white.png"
				});


				masterPage = new MenuPage {
					Icon = "ic_menu_white.png"
				};
			} else {
				// These are the same entries in the same order as the iOS branch. Only the icons
				// change, to their "_24dp" variants.
				menuPageCells.Add (new MenuPageCell {
					Title = AppResources.Synolin,
					Page = () => new SynolinPage (),
					Icon = "ic_list_white_24dp.png"
				});
				menuPageCells.Add (new MenuPageCell {
					Title = AppResources.Status,
					Page = () => PageHandler.Instance.StatusPage,
					Icon = "ic_info_outline_white_24dp.png"
				});
				menuPageCells.Add (new MenuPageCell {
					Title = AppResources.Settings, 
					Page = () => PageHandler.Instance.SettingsPage,
					Icon = "ic_settings_white_24dp.png"
				});
				menuPageCells.Add (new MenuPageCell {
					Title = AppResources.Lighting, 
					Page = () => PageHandler.Instance.LightingPage,
					Icon = "ic_lightbulb_outline_white_24dp.png"
				});
				menuPageCells.Add (new MenuPageCell {
					Title = AppResources.Consumption, 
					Page = () => PageHandler.Instance.ConsumptionPage,
					Icon = "ic_ev_station_white_24dp.png"

				});
				menuPageCells.Add (new MenuPageCell {
					Title = AppResources.Notifications, 
					Page = () => PageHandler.Instance.NotificationsPage,
					Icon = "ic_event_note_white_24dp.png"
				});
				menuPageCells.Add (new MenuPageCell {
					Title = AppResources.Contacts, 
					Page = () => PageHandler.Instance.ContactsPage,
					Icon = "ic_account_box_white_24dp.png"
				});
				menuPageCells.Add (new MenuPageCell {
					Title = AppResources.PrivacyPolicy, 
					Page =() => PageHandler.Instance.PrivacyPolicyPage,
					Icon = "ic_subject_white_24dp.png"
				});


				masterPage = new MenuPage {
					Icon = "ic_menu_white_24dp.png"
				};
			}

			// The caller's handler is wired to this new page's list only. A page built by an
			// earlier call keeps its own handler.
			masterPage.MenuItemsList.ItemTapped += tapped;
			masterPage.MenuItemsList.ItemsSource = menuPageCells;

			// Each call builds a fresh MenuPage and makes it the one returned by Menu.
			Menu = masterPage;
			return masterPage;
		}
		static MenuPage menu;
		static MasterDetailMenuHandler instance = null;

		public static MasterDetailMenuHandler Instance {
			get{ return instance ?? (instance = new MasterDetailMenuHandler ()); }
			set{ instance = value; }
		}
	}
}
