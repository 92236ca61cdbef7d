/*
 * Entry screen of setup that offers scanning a code or setting up without one. OnCreate sets the
 * layout, toolbar, fonts and the brand-specific second paragraph, then marks setup as running in
 * the app instance. Below API 23 the scan button opens the QR screen directly. Otherwise it hands
 * the camera check to the shared permission manager, and this activity forwards the results back
 * to it. The manual button records a Manual setup type and opens SetupWelcome, and OnRestart
 * finishes this screen once setup is no longer marked running.
 */
using System;
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using ARC.Core;
using Common.Core;
using Common.Core.AppCenter;
using Autofac;
using com.siemens.hearing.arc.androidapp.Managers;

namespace com.siemens.hearing.arc.androidapp
{
    [Activity(Label = "SetupWelcome", Theme = "@style/Theme.Default",
        ScreenOrientation = ScreenOrientation.Portrait, ConfigurationChanges = Android.Content.PM.ConfigChanges.Orientation)]
    public class WelcomeActivity : AppBaseActivity
    {
        /// <summary>
        /// A single camera permission, given to the permission manager as its list.
        /// </summary>
        private readonly string[] _permissionCamera = { Android.Manifest.Permission.Camera };
        private TextView TextWelcomeTitle;
        private TextView TextWelcome1;
        private TextView TextWelcome2;
        private Button ButtonScanBarcode;
        private Button ButtonScanWithoutBarcode;
        private View _toolbarMainView;
        private PermissionManger _permissionManager;
        private IAppCenterTracker _appCenterTracker;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            SetContentView(Resource.Layout.activity_LiveBrands_Connexx);

            //initialize toolbar
            _toolbarMainView = FindViewById<View>(Resource.Id.actionBarMain);
            InitializeToolbar(_toolbarMainView, Resource.String.title_setupScreen, false);

            ResolveContainerObjects();

            TextWelcomeTitle = FindViewById<TextView>(Resource.Id.text_welcome_title);
            TextWelcomeTitle.Typeface = RCFontManager.BodyBold;
            TextWelcome1 = FindViewById<TextView>(Resource.Id.textWelcome1);
            TextWelcome1.Typeface = RCFontManager.Body;
            TextWelcome2 = FindViewById<TextView>(Resource.Id.textWelcome2);
            TextWelcome2.Typeface = RCFontManager.Body;
            ButtonScanBarcode = FindViewById<Button>(Resource.Id.button_search_programs);
            ButtonScanBarcode.Typeface = RCFontManager.Body;
            ButtonScanWithoutBarcode = FindViewById<Button>(Resource.Id.buttonScanWithoutBarcode);
            ButtonScanWithoutBarcode.Typeface = RCFontManager.Body;

            // Default text; sub-brands other than the three listed keep it.
            int textResource = Resource.String.txt_welcome2_connexx;
            
            switch (ConfigurationManager.Instance.ConnexsubBrands)
            {
                case EnumBrandCode.Evvidor:
                    textResource = Resource.String.txt_welcome2_connexx;
                    break;
                case EnumBrandCode.Evvidor_CROS:
                    textResource = Resource.String.txt_welcome2_connexx_cros;
                    break;
                case EnumBrandCode.Evvidor_BICROS:
                    textResource = Resource.String.txt_welcome2_connexx_bicros;
                    break;
            }
            TextWelcome2.Text = GetString(textResource);
            // When first installation has already finished, an up arrow is enabled and the title
            // hidden; OnSupportNavigateUp then closes the screen.
            if (ConfigurationManager.Instance.IsFirstInstallationFinished){
                ActionBarEnableHomeAsUp();
                TextWelcomeTitle.Visibility = ViewStates.Gone;
            }
            ButtonScanBarcode.Click += (sender, e) => 
            {
                // Both buttons set the scanned brand code to ManuallyEntered before leaving; the
                // scan path also clears _isScanningStarted.
                ConfigurationManager.Instance.ScannedBrandCode = EnumBrandCode.ManuallyEntered;
                ARCApp.AppInstance._isScanningStarted = false;
                if ((int)Build.VERSION.SdkInt < 23)
                {
                    NavigateToQRVerificationScreen();
                }
                else
                {
                    // The shared manager gets this activity as context and the camera permission
                    // list before it checks. The field is only assigned here, so permission
                    // results that arrive before a scan press are ignored.
                    _permissionManager = PermissionManger.GetInstance();
                    _permissionManager.mContext = this;
                    _permissionManager._permissionList = _permissionCamera;
                    _permissionManager.CheckCameraPermission();
                }
            };
            ButtonScanWithoutBarcode.Click += (sender, e) =>
            {
                ConfigurationManager.Instance.ScannedBrandCode = EnumBrandCode.ManuallyEntered;
                ApplicationUtils.TempSetupType = SetupType.Manual;
                Android.Content.Intent nextIntent = new Android.Content.Intent(this, typeof(SetupWelcome));
                nextIntent.AddFlags(Android.Content.ActivityFlags.ClearTop);
                // This screen is not finished, so backing out of SetupWelcome returns here.
                StartActivity(nextIntent);
            };
            // OnRestart reads this flag again; once it has been cleared, returning to this screen
            // closes it.
            ARCApp.AppInstance.IsSetupRunning = true;
        }

        private void ResolveContainerObjects()
        {
            using (var scope = IoC.IoCContainer.BeginLifetimeScope())
            {
                _appCenterTracker = scope.Resolve<IAppCenterTracker>();
            }
        }

        /// <summary>
        /// Called directly on pre-23 devices. This screen is not finished before the QR screen
        /// opens.
        /// </summary>
        public void NavigateToQRVerificationScreen()
        {
            Android.Content.Intent nextIntent = new Android.Content.Intent(this, typeof(QRVerificationActivity));
            nextIntent.AddFlags(Android.Content.ActivityFlags.ClearTask);
            StartActivity(nextIntent);
        }

        protected override void OnRestart()
        {
            base.OnRestart();
            if (!ARCApp.AppInstance.IsSetupRunning)
                Finish();
        }

        public override void OnBackPressed()
        {
            base.OnBackPressed();
        }

        /// <summary>
        /// On clicking the back button, Navigates back to the welcome/mainscreen
        /// </summary>
        public override bool OnSupportNavigateUp()
        {
            Finish();
            return true;
        }

        public override void OnRequestPermissionsResult(int requestCode, string[] permissions, [GeneratedEnum] Android.Content.PM.Permission[] grantResults)
        {
            try
            {
                if (_permissionManager != null)
                {
                    // isSavePairingAddress is reset to false before each forwarded camera result.
                    // Exceptions are tracked, not rethrown.
                    _permissionManager.isSavePairingAddress = false;
                    _permissionManager.OnCameraRequestPermissionsResult(requestCode, permissions, grantResults);
                }
            }
            catch (Exception e)
            {
                _appCenterTracker.TrackException(e);
            }
        }

        protected override void OnActivityResult(int requestCode, Result resultCode, Android.Content.Intent data)
        {
            // Activity results are forwarded only after a scan press on API 23 or above has set up
            // the manager.
            if (_permissionManager != null)
            {
                _permissionManager.OnCameraActivityResult(requestCode, resultCode, data);
            }
        }
    }
}
