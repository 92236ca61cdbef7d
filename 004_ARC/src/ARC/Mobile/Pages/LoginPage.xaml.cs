/*
 * Login screen that the parent page presents modally and that keeps the device in portrait while
 * it is open. The username and password are sent to LoginHandler, and the resulting HTTP status
 * decides the next step: on success it restores the default orientation, refreshes the parent page
 * and closes itself; otherwise it shows an alert. The logo fades out and back in through the
 * FadeOut and FadeIn focus handlers.
 */
using System.Net;
using ARC.Mobile.GlobalResources;
using ARC.Mobile.Helpers;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ARC.Mobile.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LoginPage : ContentPage
    {
        //Create animation guidetimes
        uint fadeOutLength = 125, fadeInLength = 250;

       
        /// <summary>
        /// The page that is refreshed after a successful login, just before this modal page is
        /// removed.
        /// </summary>
        private readonly SynolinPage parentPage;

        public LoginPage(SynolinPage parentPage)
        {
            InitializeComponent();
            this.parentPage = parentPage;
            // Only on iOS, the input icons are switched to their white image variants.
            if (Device.RuntimePlatform == "iOS")
            {
                usernameIcon.Source = "ic_input_white.png";
                passwordIcon.Source = "ic_lock_white.png";
            }
        // Portrait is forced here and again in OnAppearing; only the success path restores the
        // default orientation.
        DependencyService.Get<IOrientation>().ToPortrait();
        }

        //logo Fading out
        async void FadeOut(object sender, FocusEventArgs e)
        {
            await IconImage.FadeTo(0, fadeOutLength, Easing.SinOut);
            // Hidden only after the fade has finished, so the animation stays visible.
            IconImage.IsVisible = false;
        }

        //logo fading in
        async void FadeIn(object sender, FocusEventArgs e)
        {
            // Shown first, because a fade-in on an invisible element would not be seen.
            IconImage.IsVisible = true;
            await IconImage.FadeTo(1, fadeInLength, Easing.SinOut);
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            DependencyService.Get<IOrientation>().ToPortrait();
            HideLoading();          
        }


        //username entry clicked - next button
        void UsernameEntryCompleted(object sender, System.EventArgs e)
        {
            PasswordEntry.Focus();
        }
        
        //password entry clicked - done button
        void PasswordEntryCompleted(object sender, System.EventArgs e)
        {
            // The keyboard's done key takes the same login path as the button.
            LoginButton_OnClicked(sender, e);
        }

        //login button clicked
        private async void LoginButton_OnClicked(object sender, System.EventArgs e)
        {
            ShowLoading();          
            //Sending parameters to LoginHandler
            //Device.RuntimePlatform is current running platform (iOS/Android/W8)
            var loginStatus = await LoginHandler.Instance.Login(UsernameEntry.Text, PasswordEntry.Text, rememberSwitch.IsToggled, Device.RuntimePlatform,true);

        // 200 closes the page and 400 means wrong credentials. Any other status shows its number
        // and name, so a 500 reads "Server error 500: InternalServerError".
        switch (loginStatus)
            {
                case HttpStatusCode.OK://200
                    DependencyService.Get<IOrientation>().ToDefault();
                    // The parent page is refreshed before this page is popped.
                    await parentPage.CallOnAppearing();
                    await Navigation.PopModalAsync();
                    break;
                case HttpStatusCode.BadRequest://400
                    await DisplayAlert(AppResources.LoginDenied, AppResources.WrongCredentials, AppResources.Dismiss);
                    break;
                default:
                    await DisplayAlert(AppResources.LoginDenied, string.Format("Server error {0}: {1}", (int)loginStatus, loginStatus), AppResources.Dismiss);
                    break;
            }
            
            
            // The password is cleared after every outcome, including success.
            PasswordEntry.Text = "";
            HideLoading();
        }

        //Back button override
        protected override bool OnBackButtonPressed()
        {
            if (Device.RuntimePlatform == "Android")
            {
                DependencyService.Get<IDependencyInterfaces>().CloseApp();
            }
            // Returning true consumes the back press, so it can never dismiss the login page. On
            // Android the app is closed instead.
            return true;
        }

        //Loading icon in code behind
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
