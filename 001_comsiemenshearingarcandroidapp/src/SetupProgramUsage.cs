/*
 * Asks whether the user wants to set up programs. Yes opens the program number screen, while No
 * fixes the program count at 1 and goes straight to the finish screen. If the user comes back
 * after setup has ended, OnRestart closes this screen.
 */
using System;

using Android.App;
using Android.Content;

using Android.Runtime;
using Android.Widget;
using Android.OS;
using Android.Views;
using ARC.Core;

namespace com.siemens.hearing.arc.androidapp
{
    [Activity(
        Label = "SetupProgramUsage",
        Theme = "@style/Theme.Default",
        ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait,
        ConfigurationChanges = Android.Content.PM.ConfigChanges.Orientation
    )]
    public class SetupProgramUsage : AppBaseActivity
    {
        Button _buttonSetupProgramUsageYes;
        Button _buttonSetupProgramUsageNo;
        private View _toolbarMainView;
        protected override void OnCreate (Bundle bundle)
        {
            base.OnCreate (bundle);
            SetContentView (Resource.Layout.setup_program_usage);

            _toolbarMainView = FindViewById<View>(Resource.Id.toolbarMain);
            this.InitializeToolbar(_toolbarMainView, Resource.String.common_done, true);

            TextView setupProgramUsageText = FindViewById<TextView> (Resource.Id.txt_setup_program_usage);
            setupProgramUsageText.Typeface = RCFontManager.Body;
            _buttonSetupProgramUsageYes = FindViewById<Button> (Resource.Id.btn_setup_program_usage_yes);
            _buttonSetupProgramUsageYes.Typeface = RCFontManager.Body;
            _buttonSetupProgramUsageYes.Click += (a,e) => {
                NavigateToSetupProgramNumber ();
            };
            _buttonSetupProgramUsageNo = FindViewById<Button> (Resource.Id.btn_setup_program_usage_no);
            _buttonSetupProgramUsageNo.Typeface = RCFontManager.Body;
            _buttonSetupProgramUsageNo.Click += (a,e) => {
                NavigateToSetupFinish ();
            };
        }

        public override bool OnSupportNavigateUp() {
            this.Finish();
            return true;
        }

        void NavigateToSetupProgramNumber() {
            Intent intent = new Intent (this, typeof(SetupProgramNumber));
            StartActivity (intent);
        }

        void NavigateToSetupFinish() {
            // Set before starting SetupFinish, which reads this value to build the program list in
            // guided setup.
            ARCApp.AppInstance.SetupProgramNumber = 1;
            Intent intent = new Intent (this, typeof(SetupFinish));
            StartActivity (intent);
        }

        protected override void OnRestart ()
        {
            base.OnRestart ();
            // IsSetupRunning is cleared when setup finishes, so a restart after that closes this
            // screen instead of showing it again.
            if (!ARCApp.AppInstance.IsSetupRunning) {
                this.Finish();
            }
        }
    }
}
