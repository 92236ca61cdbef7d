using System;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using ARC.Core;
using ARC.Core.BusinessLayer.EndOfLife;
using Autofac;
using Common.Core;

namespace com.siemens.hearing.arc.androidapp.Screens.Setup
{
    /// <summary>
    /// End-of-life alert of the version check: its message, and buttons to export the data and
    /// open the store, to open the details page, or to be reminded after the alert interval.
    /// </summary>
    [Activity(Label = "EndOfLifeActivity", Theme = "@style/Theme.Default", ScreenOrientation = ScreenOrientation.Portrait, ConfigurationChanges = ConfigChanges.Orientation)]
    public class EndOfLifeActivity : AppBaseActivity
    {
        WebView _webViewMessage;
        Button _buttonTakeToWebstore;
        Button _buttonMoreDetails;
        Button _buttonRemindMeLater;
        IAppMigrationService _appMigrationService;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            SetContentView(Resource.Layout.EndofLifePopupLayout);
            using (var scope = IoC.IoCContainer.BeginLifetimeScope())
            {
                _appMigrationService = scope.Resolve<IAppMigrationService>();
            }
            _webViewMessage = FindViewById<WebView>(Resource.Id.webView);
            _buttonTakeToWebstore = FindViewById<Button>(Resource.Id.Button_TakeToWebstore);
            _buttonMoreDetails = FindViewById<Button>(Resource.Id.Button_MoreDetails);
            _buttonRemindMeLater = FindViewById<Button>(Resource.Id.Button_RemindMeLater);
            _buttonTakeToWebstore.Click += (a, e) =>
            {
                // As on the lock screen, a failed export does not stop the store from opening.
                try
                {
                    _appMigrationService.ExportMigrationData();
                }
                catch (Exception)
                {
                }
                OpenUrl(ConfigurationManager.Instance.StoreURL);
            };
            _buttonMoreDetails.Click += (a, e) => OpenUrl(ConfigurationManager.Instance.EolAppDetailsURL);
            _buttonRemindMeLater.Click += (a, e) => Finish();
            // The first showing is not recorded by ShowAlertPage; the interval counts from here.
            VersionCheckManager.Instance.SetLastShownDateTime();
            InitializeUIFields();
        }

        protected override void OnResume()
        {
            // HandleNavigation opened this screen and used up the alert's showing; run again from
            // this screen's own resume it would find the alert not due and close it at once. As on
            // the return from the background, the screen stays until one of its buttons is used.
            var didBegin = VersionChecker.Instance.DidBeginServerBackendCheck;
            VersionChecker.Instance.DidBeginServerBackendCheck = true;
            base.OnResume();
            VersionChecker.Instance.DidBeginServerBackendCheck = didBegin;
        }

        public void InitializeUIFields()
        {
            InitializeToolbarForLockScreen(FindViewById<View>(Resource.Id.toolbarMain), ConfigurationManager.Instance.MessageTitle, false);
            _webViewMessage.LoadData(ConfigurationManager.Instance.MessageText, "text/html", "UTF-8");
            ShowButton(_buttonTakeToWebstore, Resource.Id.Layout_TakeToWebstore, ConfigurationManager.Instance.DownloadInstallButtonTitle);
            ShowButton(_buttonMoreDetails, Resource.Id.Layout_MoreDetails, ConfigurationManager.Instance.EolAppDetailsButtonTitle);
            // Reminding stays possible without a title from the server; the layout's text is kept.
            if (!string.IsNullOrEmpty(ConfigurationManager.Instance.RemindLaterButtonTitle))
            {
                _buttonRemindMeLater.Text = ConfigurationManager.Instance.RemindLaterButtonTitle;
            }
        }

        /// <summary>
        /// A button without a title from the version check is hidden with its layout.
        /// </summary>
        void ShowButton(Button button, int layoutId, string title)
        {
            button.Text = title;
            FindViewById(layoutId).Visibility = string.IsNullOrEmpty(title) ? ViewStates.Gone : ViewStates.Visible;
        }

        void OpenUrl(string url)
        {
            try
            {
                StartActivity(new Intent(Intent.ActionView, Android.Net.Uri.Parse(url)));
            }
            catch (Exception e)
            {
                System.Console.WriteLine(e.Message);
            }
        }
    }
}
