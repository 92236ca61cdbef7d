/*
 * Launcher and deep-link entry that prepares app state and forwards to the first real screen.
 * OnCreate resolves services, sets the language, stores the authority of any link in the app
 * instance, and copies tone settings from configuration before recalculating them. A link launch
 * starts data migration in OnPostCreate and sets a shared flag that stops OnResume from starting
 * the app. Otherwise OnResume runs PrepareApp on a worker thread, which picks home or brand
 * selection and pads the splash to 3.2 seconds. GotoNextScreen then opens app info or the chosen
 * screen and finishes. ARCApp.ActivityContext is set on resume and cleared on pause, so a paused
 * splash does not navigate.
 */
using System;
using System.Diagnostics;
using System.Threading;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.App;
using Android.Runtime;
using Android.Support.V7.App;
using ARC.Core;
using System.Threading.Tasks;
using com.siemens.hearing.arc.androidapp.Managers;
using Common.Core;
using Common.Core.AppCenter;
using Autofac;
using ARC.Core.BusinessLayer.EndOfLife.Model;
using Android.Net;

namespace com.siemens.hearing.arc.androidapp
{
    /// <summary>
    /// Also opens for ACTION_VIEW links with the connexxsmartremote scheme, which is what gives
    /// Intent a data string.
    /// </summary>
    [Activity(Theme = "@style/Theme.Splash", ScreenOrientation = ScreenOrientation.Portrait, MainLauncher = true)]
    [IntentFilter(new[] { Intent.ActionView },
         Categories = new[] { Intent.CategoryDefault, Intent.CategoryBrowsable },
         DataScheme = "connexxsmartremote")]
    public class SplashActivity : Android.App.Activity
    {
        // Built by PrepareApp on a worker thread and read by GotoNextScreen after the await.
        private Intent _nextIntent;
        private Intent _appinfoIntent;
        private IAppCenterTracker _appCenterTracker;
        private readonly string[] _permissionWriteFile = { Android.Manifest.Permission.WriteExternalStorage };
        private CustomDialog _customDialog;
        private IAppMigrationHandler _appMigrationHandler;
        private PermissionManger _permissionManager;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            ResolveContainerObjects();
            ARCApp.ActivityContext = this;

            _appCenterTracker.TrackEvents("Log : OnCreate");

            SetLanguage();
            _appCenterTracker.TrackEvents($"Version: {ARCApp.AppInstance.VersionName}");

            ParseUri(Intent);

            // Recalculate runs only after all six settings are copied, so the derived tone values
            // reflect all of them together.
            ToneGenerationParameters.Instance.BaseFrequency = ConfigurationManager.Instance.BaseFrequency;
            ToneGenerationParameters.Instance.BitLength = ConfigurationManager.Instance.BitLength;
            ToneGenerationParameters.Instance.FrequencyBandSpace = ConfigurationManager.Instance.FrequencyBandSpace;
            ToneGenerationParameters.Instance.IsXORIngCRCEnabled = ConfigurationManager.Instance.IsXORIngCRCEnabled;
            ToneGenerationParameters.Instance.Gain = ConfigurationManager.Instance.Gain;
            ToneGenerationParameters.Instance.ShaperType = ConfigurationManager.Instance.ModulationShaperType;
            ToneGenerationParameters.Instance.Recalculate();

            _appCenterTracker.TrackEvents("Log: " + ConfigurationManager.Instance.IsFirstInstallationFinished);
            RegisterClickEvents();
        }

        private void ParseUri(Intent intent)
        {
            if (Intent.DataString != null && !string.IsNullOrEmpty(intent.DataString))
            {
                string encodedAuthority = Intent.Data.EncodedAuthority;
                ARCApp.AppInstance.ReceivedUrl = encodedAuthority;
            }
        }

        protected override void OnPostCreate(Bundle savedInstanceState)
        {
            base.OnPostCreate(savedInstanceState);

            // Any link launch starts migration. The flag stops OnResume from moving to the next
            // screen while migration runs; a launch without a link clears it.
            if (Intent.DataString != null)
            {
                ARCApp.AppInstance.IsMigrationInProgress = true;
                HandleDataMigration();
            }
            else
            {
                ARCApp.AppInstance.IsMigrationInProgress = false;
            }
        }

        private void HandleDataMigration()
        {
            _permissionManager = PermissionManger.GetInstance();

            // Below API 23 storage permission is granted at install, so migration runs directly.
            // From 23 on, the shared permission manager checks it, and the answer comes back
            // through OnRequestPermissionsResult or OnActivityResult.
            if ((int)Build.VERSION.SdkInt < 23)
            {
                _appMigrationHandler.PerformMigration();
                return;
            }

            _customDialog.DismissDialog();
            _permissionManager.mContext = this;
            _permissionManager._permissionList = _permissionWriteFile;
            _permissionManager.CheckPermissionToMigrateData();
        }

        public override void OnRequestPermissionsResult(int requestCode, string[] permissions, [GeneratedEnum] Android.Content.PM.Permission[] grantResults)
        {
            _customDialog.DismissDialog();

            // Results reach the manager only once HandleDataMigration has fetched it. Exceptions
            // are tracked and not rethrown.
            try
            {
                if (_permissionManager != null)
                {
                    _permissionManager.OnRequestMigrationPermissionsResult(requestCode, permissions, grantResults);
                }
            }
            catch (Exception e)
            {
                _appCenterTracker.TrackException(e);
            }
        }

        protected override void OnActivityResult(int requestCode, [GeneratedEnum] Android.App.Result resultCode, Intent data)
        {
            _customDialog.DismissDialog();
            if (_permissionManager != null)
            {
                _permissionManager.OnActivityMigrationResult(requestCode, resultCode, data);
            }
        }

        private void ResolveContainerObjects()
        {
            using (var scope = IoC.IoCContainer.BeginLifetimeScope())
            {
                _appCenterTracker = scope.Resolve<IAppCenterTracker>();
                _customDialog = scope.Resolve<CustomDialog>();
                _appMigrationHandler = scope.Resolve<IAppMigrationHandler>();
            }
        }

        protected override void OnPause()
        {
            base.OnPause();
            // Clearing the context makes a GotoNextScreen that completes after pause return
            // without navigating. OnResume sets the context again and restarts the app.
            ARCApp.ActivityContext = null;
        }

        protected override void OnResume()
        {
            base.OnResume();

            _appCenterTracker.TrackEvents("Log : OnResume");
            ARCApp.ActivityContext = this;

            // While a link-triggered migration runs, the app is not started from here.
            if (!ARCApp.AppInstance.IsMigrationInProgress)
            {
                StartApp();
            }

            // Same version navigation as the QR screen: it is skipped once a backend check has
            // begun or completed.
            if (!VersionChecker.Instance.DidBeginServerBackendCheck && !VersionChecker.Instance.DidCompleteServerBackendCheck)
            {
                VersionChecker.Instance.HandleNavigation();
            }
        }

        protected override void OnRestart()
        {
            base.OnRestart();
        }

        public void OkButtonClicked(object sender, EventArgs e)
        {
            // Unsubscribes first, so a later OkClicked event does not start the app a second time.
            VersionChecker.Instance.OkClicked -= OkButtonClicked;
            StartAppWithoutDelay();
        }

        private async void StartAppWithoutDelay()
        {
            // PrepareApp runs off the UI thread, and the await resumes on the UI thread before
            // GotoNextScreen starts an activity.
            await Task.Run(() => { PrepareApp(false); });
            GotoNextScreen();
        }

        private async void StartApp()
        {
            await Task.Run(() => { PrepareApp(true); });
            GotoNextScreen();
        }

        private void PrepareApp(bool delay)
        {
            var sw = new Stopwatch();
            // Minimum splash time in milliseconds, applied only when delay is true.
            var minDisplayTime = 3200;

            if (delay)
                sw.Start();

            // Home is chosen only if first installation has finished and at least one program
            // exists; otherwise setup starts at brand selection.
            if (ConfigurationManager.Instance.IsFirstInstallationFinished && ProgramManager.GetPrograms().Count > 0)
            {
                // start normal
                _appCenterTracker.TrackEvents("Log : Setup is already completed, home screen will be showed");
                LocalizationManager.UpdateLanguage(this);

                // When paired, the sniff-suspend, go-to and wake-up commands are created from the
                // stored pairing address before home opens.
                if (ConfigurationManager.Instance.IsPaired)
                {
                    AcousticalCommands.CreateSniffSuspendCommand(); //For making sniff suspended state commands
                    AcousticalCommands.CreateGoToCommand(ConfigurationManager.Instance.PairingAdress);
                    AcousticalCommands.CreateWakeUpCommand(ConfigurationManager.Instance.PairingAdress);
                }
                _nextIntent = new Intent(this, typeof(HomeScreenActivity));
                _nextIntent.SetFlags(ActivityFlags.ClearTop);
            }
            else
            {
                // start setup
                _appCenterTracker.TrackEvents("Log : First run, setup screen will be showed");
                _nextIntent = new Intent(this, typeof(SetupBrandSelection));
                _nextIntent.AddFlags(ActivityFlags.ClearTop);
            }

            if (delay)
            {
                sw.Stop();
                // compensate delay
                var elapsed = sw.ElapsedMilliseconds;
                // Pads the splash to the minimum: 500 ms of work sleeps 2700 ms, and 4000 ms of
                // work sleeps none. The sleep blocks the worker thread, not the UI.
                if (elapsed < minDisplayTime)
                    Thread.Sleep(TimeSpan.FromMilliseconds(minDisplayTime - elapsed));
            }
        }

        /// <summary>
        /// Sets the app language
        /// </summary>
        private void SetLanguage()
        {
            // On first launch the language is initialized and the flag is set, so later launches
            // only update it.
            if (ConfigurationManager.Instance.IsLanguageInitialized)
                LocalizationManager.UpdateLanguage(this);
            else
            {
                LocalizationManager.InitLanguage(this);
                ConfigurationManager.Instance.IsLanguageInitialized = true;
            }
        }

        /// <summary>
        /// performs the final steps before the assistant can be started
        /// </summary>
        private void GotoNextScreen()
        {
            // A lock or end-of-life screen opened over the splash keeps the front; the splash goes
            // on when it is resumed again.
            if (ARCApp.ActivityContext != this)
                return;
            // If the terms are not yet accepted, the user goes to app info first and the prepared
            // next screen is not opened. Finish runs either way, so the splash leaves the back
            // stack.
            if (!ConfigurationManager.Instance.IsTermsAccepted)
            {
                _appinfoIntent = new Intent(this, typeof(AppInfoActivity));
                _appinfoIntent.SetFlags(ActivityFlags.ClearTop);
                StartActivity(_appinfoIntent);
            }
            else
                StartActivity(_nextIntent);

            Finish();
        }

        private void ShowAlphaAlert()
        {
            _customDialog.ShowAlphaAlert(this);
        }

        private void RegisterClickEvents()
        {
            // OK in the alpha warning dialog continues straight to GotoNextScreen, with the same
            // ActivityContext check.
            _customDialog.AplhaWarningOkClick += AlphaWarningOkClicked;
        }

        private void AlphaWarningOkClicked(object sender, EventArgs e)
        {
            GotoNextScreen();
        }
    }
}
