/*
 * Shows a blocking screen whose message, title, button labels and links all come from
 * ConfigurationManager. OnCreate looks up the views, resolves the migration service, fills the web
 * view and buttons, applies fonts and wires the clicks, in that order. The order matters because
 * the later steps use the view fields set first. Each button's layout is shown only when its
 * configured title is non-empty. The download button exports migration data and then opens the
 * store link, and the details button opens its own link.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using ARC.Core;
using ARC.Core.BusinessLayer.EndOfLife;
using Android.Content.PM;
using Android.Views;
using Android.Widget;
using Android.Webkit;
using Common.Core;
using Autofac;

namespace com.siemens.hearing.arc.androidapp
{
    [Activity(
         Label = "LockActivity",
         Theme = "@style/Theme.Default",
         ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait,
         ConfigurationChanges = Android.Content.PM.ConfigChanges.Orientation
         )]
    public class LockActivity : AppBaseActivity
    {
        private WebView _webViewLockMessage;
        private Button _downloadAndInstallBtn;
        private Button _moreDetails;
        private LinearLayout _lockScreenLinearLayout;
        private LinearLayout _moreDetailsLayout;
        private LinearLayout _downloadInstallLayout;
        /// <summary>
        /// Resolved in OnCreate and used when the download button exports migration data.
        /// </summary>
        private IAppMigrationService _appMigrationService;
        private View _toolbarMainView;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            SetContentView(Resource.Layout.lock_activity);
            // Must come first, because every later step reads the view fields it fills.
            FindViewReferences();
            ResolveContainerObjects();
            InitializeUIFields ();
            SetTypeFaces();
            RegisterClickEvents ();
        }

        private void ResolveContainerObjects()
        {
            using (var scope = IoC.IoCContainer.BeginLifetimeScope())
            {
                _appMigrationService = scope.Resolve<IAppMigrationService>();
            }
        }

        /// <summary>
        /// Fills the web view, both optional buttons and the toolbar from the current configuration
        /// values.
        /// </summary>
        public  void InitializeUIFields () {
            SetURLForWebView ();
            UpdateEOLAppDetailsButton ();
            UpdateDownloadInstallButton ();
            UpdateToolbar();
        }
        private void UpdateToolbar()
        {
            // With no title, no toolbar is set up and the content keeps no top margin. With a
            // title, the toolbar shows it and the content is pushed down by 150 pixels.
            if (string.IsNullOrEmpty(ConfigurationManager.Instance.MessageTitle))
            {
                // The new parameters are built from the current ones, so width and height carry
                // over and only the margins change.
                var param = new RelativeLayout.LayoutParams(_lockScreenLinearLayout.LayoutParameters);
                param.SetMargins(0, 0, 0, 0);
                _lockScreenLinearLayout.LayoutParameters = param;
            }
            else
            {
                this.InitializeToolbarForLockScreen(_toolbarMainView, ConfigurationManager.Instance.MessageTitle, false);

                var param = new RelativeLayout.LayoutParams(_lockScreenLinearLayout.LayoutParameters);
                param.SetMargins(0, 150, 0, 0);
                _lockScreenLinearLayout.LayoutParameters = param;
            }
        }
        private void UpdateDownloadInstallButton() {
            // A null or empty title hides the whole layout that holds the button, not just the
            // button.
            if (ConfigurationManager.Instance.DownloadInstallButtonTitle != null && ConfigurationManager.Instance.DownloadInstallButtonTitle != string.Empty) {
                _downloadInstallLayout.Visibility = ViewStates.Visible;
                _downloadAndInstallBtn.Text = ConfigurationManager.Instance.DownloadInstallButtonTitle;
            } else {
                _downloadInstallLayout.Visibility = ViewStates.Gone;
            }
        }

        private void UpdateEOLAppDetailsButton() {
            if (ConfigurationManager.Instance.EolAppDetailsButtonTitle != null && ConfigurationManager.Instance.EolAppDetailsButtonTitle != string.Empty) {
                _moreDetailsLayout.Visibility = ViewStates.Visible;
                _moreDetails.Text = ConfigurationManager.Instance.EolAppDetailsButtonTitle;
            } else {
                _moreDetailsLayout.Visibility = ViewStates.Gone;
            }
        }

		private void SetTypeFaces()
		{
            _downloadAndInstallBtn.Typeface = RCFontManager.Body;
            _moreDetails.Typeface = RCFontManager.Body;
        }

		private void FindViewReferences()
		{
            _toolbarMainView = FindViewById<View>(Resource.Id.toolbarMain);
            _webViewLockMessage = FindViewById<WebView>(Resource.Id.webviewLockMessage);
            _downloadAndInstallBtn = FindViewById<Button>(Resource.Id.btn_download_installration);
            _lockScreenLinearLayout = FindViewById<LinearLayout>(Resource.Id.lockScreenLinearLayout);
            _moreDetails = FindViewById<Button>(Resource.Id.btn_more_details);
            _moreDetailsLayout = FindViewById<LinearLayout>(Resource.Id.moreDetailsLayout);
            _downloadInstallLayout = FindViewById<LinearLayout>(Resource.Id.downloadInstallLayout);
        }

        private void SetURLForWebView() {
            var title = ConfigurationManager.Instance.MessageText;
            // JavaScript is switched on before any content is loaded.
            _webViewLockMessage.Settings.JavaScriptEnabled = true;
            // A null message leaves the web view without content.
            if (title != null) {
                // On KitKat the view is first cleared with a blank page, and the charset goes in
                // the MIME type with no encoding argument. Other versions pass UTF-8 as the
                // encoding argument.
                if (global::Android.OS.Build.VERSION.SdkInt == global::Android.OS.BuildVersionCodes.Kitkat ||
                    global::Android.OS.Build.VERSION.SdkInt == global::Android.OS.BuildVersionCodes.KitkatWatch) {
                    _webViewLockMessage.LoadUrl ("about:blank");
                    _webViewLockMessage.LoadData (title, "text/html;charset=utf-8", null);
                } else {
                    _webViewLockMessage.LoadData (title, "text/html", "UTF-8");
                }
            }
        }

		public override void OnBackPressed() {
            // The task is sent to the background instead of finishing, so this screen stays in
            // place and back does not return into the app.
            MoveTaskToBack (true);
        }

        private void RegisterClickEvents() {
            // Migration data is exported before the store page is opened.
            _downloadAndInstallBtn.Click += (a, e) => { 
                WriteMigrationDataToFile ();
                NavigateToPlayStore(); 
            };
            _moreDetails.Click += (a, e) => { 
                NavigateToMoreDetails(); 
            };
        }

        private void WriteMigrationDataToFile() {
            // Export exceptions of any kind are caught with no further action, so the store still
            // opens afterwards.
            try {
                _appMigrationService.ExportMigrationData();
            } catch(MigrationServiceException) {
            } catch (Exception) {
            }
        }

        private void NavigateToMoreDetails() {
            // If building or starting the intent throws, the message goes to the console and the
            // lock screen stays as it is.
            try {
                var uri = ConfigurationManager.Instance.EolAppDetailsURL;
                var intent = new Intent(Intent.ActionView, Android.Net.Uri.Parse (uri));
                StartActivity(intent);
            } catch(Exception e) {
                System.Console.WriteLine(e.Message);
            }
        }

        private void NavigateToPlayStore() {
            try {
                var uri = ConfigurationManager.Instance.StoreURL;
                var intent = new Intent (Intent.ActionView, Android.Net.Uri.Parse (uri));
                StartActivity (intent);
            } catch(Exception e) {
                System.Console.WriteLine(e.Message);
            }
        }
    }
}
