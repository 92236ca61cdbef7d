/*
 * Asks whether a tinnitus masker is used. Yes opens SetupTinnitusProgramNumber to pick the
 * programs and leaves this screen on the back stack. No clears
 * ARCApp.AppInstance.SetupTinitusNumber, opens SetupFinish and closes this screen.
 */
using Android.App;
using Android.OS;
using Android.Views;
using Android.Widget;
using ARCApp = ARC.Core.ARCApp;
using System;
using Android.Content;
using Android.Content.PM;

namespace com.siemens.hearing.arc.androidapp
{
    [Activity(Label = "SetupTinnitusMasker", ScreenOrientation = ScreenOrientation.Portrait, Theme = "@style/Theme.Default", ConfigurationChanges = ConfigChanges.Orientation)]
    public class SetupTinnitusMasker : AppBaseActivity
    {
        private Button _buttonSetupTinnitusMaskerYes;
        private Button _buttonSetupTinnitusMaskerNo;
        private View _toolbarMainView;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            SetContentView(Resource.Layout.ActivitySetupTinnitusMasker);
            _toolbarMainView = FindViewById<View>(Resource.Id.toolbarMain);
            InitializeToolbar(_toolbarMainView, Resource.String.Setup_Circuit_Headline, true);
            TextView setupTinnitusMaskerTitleView = FindViewById<TextView>(Resource.Id.textSetuptinMaskerTitle);
            setupTinnitusMaskerTitleView.Typeface = RCFontManager.Body;
            _buttonSetupTinnitusMaskerYes = FindViewById<Button>(Resource.Id.buttonSetuptinMaskerYes);
            _buttonSetupTinnitusMaskerYes.Typeface = RCFontManager.Body;
            _buttonSetupTinnitusMaskerYes.Click += (a, e) =>
            {
                NavigateToSetupTinnitusProgramNumber();
            };
            _buttonSetupTinnitusMaskerNo = FindViewById<Button>(Resource.Id.buttonSetuptinMaskerNo);
            _buttonSetupTinnitusMaskerNo.Typeface = RCFontManager.Body;
            _buttonSetupTinnitusMaskerNo.Click += (a, e) =>
            {
                NavigateToSetupFinish();
            };
        }

        /// <summary>
        /// Opens the selection screen without finishing, so pressing back returns here.
        /// </summary>
        private void NavigateToSetupTinnitusProgramNumber()
        {
            Intent setupTinnitusProgramNumber = new Intent(this, typeof(SetupTinnitusProgramNumber));
            StartActivity(setupTinnitusProgramNumber);
        }

        private void NavigateToSetupFinish()
        {
            Intent setupFinish = new Intent(this, typeof(SetupFinish));
            // The selection list is cleared first, so no program indices picked on an earlier
            // visit to the program-number screen remain.
            ARCApp.AppInstance.SetupTinitusNumber.Clear();
            StartActivity(setupFinish);
            Finish();
        }

        /// <summary>
        /// Closes this step when the user returns after IsSetupRunning, which SetupWelcome.OnCreate
        /// sets, has been cleared.
        /// </summary>
        protected override void OnRestart()
        {
            base.OnRestart();
            if (!ARCApp.AppInstance.IsSetupRunning)
            {
                Finish();
            }
        }

        /// <summary>
        /// The toolbar up arrow only closes the screen, which returns to the activity below it.
        /// </summary>
        public override bool OnSupportNavigateUp()
        {
            Finish();
            return true;
        }
    }
}
