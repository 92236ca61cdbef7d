/*
 * Builds the drawer menu, a ListView of MenuPageCell items styled from application resources. The
 * list is wrapped differently on iOS than on other platforms. MenuItems is the same list instance
 * the ListView shows.
 */
using ARC.Mobile.DataClasses;
using ARC.Mobile.GlobalResources;
using Xamarin.Forms;
using System.Collections.Generic;

namespace ARC.Mobile.Pages
{
    public class MenuPage : ContentPage
    {
        public ListView MenuItemsList;
        public List<MenuPageCell> MenuItems;

        public MenuPage()
        {
            // Each resource key must exist in Application.Current.Resources; indexing a missing
            // key throws.
            MenuItemsList = new ListView { BackgroundColor = (Color)Application.Current.Resources["menuBackgroundColor"], VerticalOptions = LayoutOptions.FillAndExpand, SeparatorVisibility = SeparatorVisibility.None};
            MenuItems = new List<MenuPageCell>();

            MenuItemsList.ItemTemplate = (DataTemplate)Application.Current.Resources["TheDataTemplate"];
            // List<T> raises no change notifications, so the ListView shows the items present when
            // it binds.
            MenuItemsList.ItemsSource = MenuItems;

            BackgroundColor = (Color)Application.Current.Resources["menuBackgroundColor"];
            // On iOS an elementColor outer stack holds the menu stack with a 20-unit top margin,
            // leaving an elementColor band above the list. Other platforms use a single stack with
            // a 10-unit top margin.
            if (Device.RuntimePlatform == Device.iOS)
            {
                Content = new StackLayout
                {
                    BackgroundColor = (Color)Application.Current.Resources["elementColor"],

                    Children = 
                {
                    new StackLayout(){
                        BackgroundColor = (Color)Application.Current.Resources["menuBackgroundColor"],
                        Margin = new Thickness(0,  20, 0 ,0),
                        Children ={ MenuItemsList}
                        }
                    }
                };
  
            }
            else
            {
                Content = new StackLayout
                {
                    Spacing = 0,
                    BackgroundColor = (Color)Application.Current.Resources["menuBackgroundColor"],

                    Margin = new Thickness(0, 10, 0, 0),

                    Children = { 
                        MenuItemsList, 
  
                    } 

                };
 
            }
            Title = AppResources.Menu;

        }
    }
}
