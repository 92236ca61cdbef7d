/*
 * Screen explaining the multi-function setup, fixed to portrait, with the setup circuit headline
 * in its toolbar; pressing up closes it.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Views;

namespace com.siemens.hearing.arc.androidapp.Screens.Setup
{
    /// <summary>
    /// Explains the multi-function setup; opened from the info icon of its button on SetupWelcome.
    /// </summary>
    [Activity(Label = "SetupMF", Theme = "@style/Theme.Default", ScreenOrientation = ScreenOrientation.Portrait, ConfigurationChanges = ConfigChanges.Orientation)]
    public class SetupMF : AppBaseActivity
    {
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            SetContentView(Resource.Layout.SetupMF);
            InitializeToolbar(FindViewById<View>(Resource.Id.toolbarMain), Resource.String.Setup_Circuit_Headline, true);
        }

        /// <summary>
        /// Finishing rather than starting a parent screen returns to whichever screen is below this
        /// one on the back stack; returning true marks the up press as handled.
        /// </summary>
        public override bool OnSupportNavigateUp()
        {
            Finish();
            return true;
        }
    }
}
