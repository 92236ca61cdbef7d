/*
 * Runs one barcode scan with the ZXing mobile scanner and routes the result into setup. OnCreate
 * resolves the exception tracker and fixes the scan options. Each OnResume checks camera
 * permission on API 23 and above, finishing at once if it is missing, and otherwise starts the
 * scan. SrcfProcessor parses a readable code: success marks the setup type Normal and opens
 * SetupWelcome, while empty text or a parse exception opens the failure screen, and a cancelled
 * scan just finishes. OnPause and OnRestart share a flag so that a return from background triggers
 * a server backend check.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;
using ARC.Core;
using Autofac;
using Common.Core;
using Common.Core.AppCenter;
using System;
using ZXing.Mobile;

namespace com.siemens.hearing.arc.androidapp
{
    [Activity(Label = "QRVerificationActivity", Theme = "@style/Theme.Default",
        ScreenOrientation = ScreenOrientation.Portrait, ConfigurationChanges = Android.Content.PM.ConfigChanges.Orientation)]
    public class QRVerificationActivity : Android.App.Activity
    {
        /// <summary>
        /// Set once per activity instance and never cleared here, which keeps repeated OnResume
        /// calls from opening a second scanner.
        /// </summary>
        private MobileBarcodeScanner _scanner;
        private MobileBarcodeScanningOptions _mobileBarcodeScanningOptions;
        private IAppCenterTracker _appCenterTracker;
        /// <summary>
        /// Set in OnPause when the whole app goes to background, then read and cleared in
        /// OnRestart.
        /// </summary>
        private bool IsAppFromBackground;
        private readonly string[] _permissionCamera = { Android.Manifest.Permission.Camera };
        private Managers.PermissionManger _permissionManager;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            ResolveContainerObjects();
            SetBarcodeOptions();
        }

        private void ResolveContainerObjects()
        {
            using (var scope = IoC.IoCContainer.BeginLifetimeScope())
            {
                _appCenterTracker = scope.Resolve<IAppCenterTracker>();
            }
        }

        private void SetBarcodeOptions()
        {
            // Rear camera only, rotation allowed, slower but more thorough decoding, and no
            // attempt on inverted colours.
            _mobileBarcodeScanningOptions = new MobileBarcodeScanningOptions
            {
                UseFrontCameraIfAvailable = false,
                AutoRotate = true,
                TryHarder = true,
                TryInverted = false
            };
        }

        /// <summary>
        /// Runs on every OnResume, but starts one scanner only: closing it resumes this screen
        /// while its result is still handled. Being async void, exceptions from Scan are not
        /// observed by the caller.
        /// </summary>
        public async void StartBarcodeScan()
        {
            if (_scanner != null)
                return;
            // The scanner is initialized with the application instance before a scanner object is
            // created.
            MobileBarcodeScanner.Initialize(ARCApp.AppInstance);
            _scanner = new MobileBarcodeScanner();
            _scanner.TopText = GetString(Resource.String.qrscanner_topmessage);
            _scanner.BottomText = GetString(Resource.String.qrscanner_bottommessage);

            _scanner.AutoFocus();
            // Completes when the scanner screen closes. A null result means it closed without a
            // code, which is handled by cancelling and leaving this screen.
            var result = await _scanner.Scan(_mobileBarcodeScanningOptions);
            if (result != null)
                HandleScanResult(result);
            else
            {
                _scanner.Cancel();
                Finish();
            }
        }

        private async void HandleScanResult(ZXing.Result qrString)
        {
            // A code with empty text skips parsing and goes straight to the failure screen.
            if (qrString != null && !string.IsNullOrEmpty(qrString.Text))
            {
                try
                {
                    // TempSetupType is set only after parsing finishes without throwing. Any
                    // exception goes to the tracker and is shown as a failure; it is not rethrown.
                    await SrcfProcessor.Instance.ParseQRStringAsync(qrString.Text);
                    ApplicationUtils.TempSetupType = SetupType.Normal;
                    ShowQRVerificationSuccessActivity();
                }
                catch (Exception ex)
                {
                    _appCenterTracker.TrackException(ex);
                    ShowQRVerificationFailureActivity();
                }
            }
            else
            {
                ShowQRVerificationFailureActivity();
            }
        }

        private void ShowQRVerificationSuccessActivity()
        {
            Android.Content.Intent nextIntent = new Android.Content.Intent(this, typeof(SetupWelcome));
            // ClearTop plus Finish keeps the scanner screen out of the back stack, so pressing
            // back on the next screen does not reopen the camera.
            nextIntent.AddFlags(Android.Content.ActivityFlags.ClearTop);
            StartActivity(nextIntent);
            Finish();
        }

        private void ShowQRVerificationFailureActivity()
        {
            Android.Content.Intent nextIntent = new Android.Content.Intent(this, typeof(QRVerificationFailureActivity));
            nextIntent.AddFlags(Android.Content.ActivityFlags.ClearTop);
            StartActivity(nextIntent);
            Finish();
        }

        public override void OnBackPressed()
        {
            base.OnBackPressed();
            Finish();
        }

        protected override void OnRestart()
       {
            base.OnRestart();
            // Only a real return from background runs the backend check. A restart after the
            // scanner closes leaves the flag false.
            if (IsAppFromBackground)
            {
                VersionChecker.Instance.ServerBackendCheck();
                IsAppFromBackground = false;
            }
        }

        protected override void OnPause()
        {
            base.OnPause();
            if (ARCApp.AppInstance.IsAppMovedToBackground())
            {
                IsAppFromBackground = true;
            }
        }

        protected override void OnResume()
        {
            base.OnResume();
            // Runtime permissions start at API 23. Below that the camera permission is granted at
            // install, so the scan starts directly.
            if ((int)Build.VERSION.SdkInt < 23)
            {
                StartBarcodeScan();
            }
            else
            {
                // This screen does not request the permission itself; without it the screen closes
                // and the previous screen remains.
                if (CheckSelfPermission(_permissionCamera[0]) != Android.Content.PM.Permission.Granted)
                {
                    Finish();
                }
                else
                {
                    StartBarcodeScan();
                }
            }
            //For First Time Launch initially
            if (!VersionChecker.Instance.DidBeginServerBackendCheck && !VersionChecker.Instance.DidCompleteServerBackendCheck)
            {
                // Navigation is skipped once a backend check has begun or completed.
                VersionChecker.Instance.HandleNavigation();
            }
        }
    }
}
