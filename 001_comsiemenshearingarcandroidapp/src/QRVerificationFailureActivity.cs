/*
 * Failure screen shown when a scanned code cannot be read or parsed, offering a retry or a manual
 * setup path. OnCreate sets the layout, toolbar title and fonts and wires both buttons. Try again
 * opens a fresh QR scan screen and finishes this one. The manual button marks the setup type
 * Manual and opens SetupWelcome, leaving this screen in the back stack. Back leaves for
 * WelcomeActivity.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Support.V7.App;
using Android.Text;
using Android.Views;
using Android.Widget;
using ARC.Core;
using Autofac;
using Common.Core;
using Common.Core.AppCenter;
using System;

namespace com.siemens.hearing.arc.androidapp
{
    [Activity(Label = "QRVerificationFailureActivity", Theme = "@style/Theme.Default",
        ScreenOrientation = ScreenOrientation.Portrait, ConfigurationChanges = Android.Content.PM.ConfigChanges.Orientation)]
    public class QRVerificationFailureActivity : AppBaseActivity
    {
        private Button _buttonTryAgain;
        private Button _buttonScanWithoutBarcode;
        private TextView _textFailureMessage;
        private View _toolbarMainView;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            SetContentView(Resource.Layout.activity_qr_verification_failure);

            //initialize toolbar
            _toolbarMainView = FindViewById<View>(Resource.Id.actionBarMain);
            InitializeToolbar(_toolbarMainView, Resource.String.title_setupScreen, false);

            _buttonTryAgain = FindViewById<Button>(Resource.Id.buttonTryAgain);
            _buttonTryAgain.Typeface = RCFontManager.Body;
            _buttonScanWithoutBarcode = FindViewById<Button>(Resource.Id.buttonScanWithoutBarcode);
            _buttonScanWithoutBarcode.Typeface = RCFontManager.Body;
            _textFailureMessage = FindViewById<TextView>(Resource.Id.textFailureMessage);
            _textFailureMessage.Typeface = RCFontManager.BodyBold;

            // This failure screen finishes, so it does not stay underneath the new scanner.
            _buttonTryAgain.Click += (sender, e) =>
            {
                Intent nextIntent = new Intent(this, typeof(QRVerificationActivity));
                nextIntent.SetFlags(ActivityFlags.ClearTop);
                StartActivity(nextIntent);
                Finish();
            };
            // There is no Finish here, so backing out of SetupWelcome returns to this failure
            // screen.
            _buttonScanWithoutBarcode.Click += (sender, e) =>
            { 
                ApplicationUtils.TempSetupType = SetupType.Manual;
                Intent nextIntent = new Intent(this, typeof(SetupWelcome));
                nextIntent.AddFlags(ActivityFlags.ClearTop);
                StartActivity(nextIntent);
            };
        }

        protected override void OnResume()
        {
            base.OnResume();
        }

        /// <summary>
        /// base.OnBackPressed finishes this screen. WelcomeActivity is then started with ClearTop,
        /// which reuses an existing instance lower in the task if there is one.
        /// </summary>
        public override void OnBackPressed()
        {
            base.OnBackPressed();
            Intent nextIntent = new Intent(this, typeof(WelcomeActivity));
            nextIntent.SetFlags(ActivityFlags.ClearTop);
            StartActivity(nextIntent);
            Finish();
        }
    }
}
