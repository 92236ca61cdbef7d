/*
 * Lets the user pick one of three sub-brands before pairing. Each button stores its brand code in
 * ConfigurationManager and opens the welcome screen with ClearTop. The toolbar offers back
 * navigation only when the Navigation extra is present in the starting intent.
 */
using System;

using Android.App;
using Android.Content;

using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using ARC.Core;

namespace com.siemens.hearing.arc.androidapp
{
	[Activity(
        Theme = "@style/Theme.Default",
        ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait,
        ConfigurationChanges = Android.Content.PM.ConfigChanges.Orientation
    )]
	public class SetupBrandSelection : AppBaseActivity
    {
		 Button _buttonSubBrandFirst;
		 Button _buttonSubBrandSecond;
		 Button _buttonSubBrandThird;
		View _toolbarMainView;
		bool _IsPairingChannelAvailable;
		SharedPairingChannel _sharedfPairingChannel;
		private bool _IsBackNavigationRequested;
		private const string _navigationRequestBrandSelection = "Navigation";
        protected override void OnCreate(Bundle bundle)
        {
			base.OnCreate(bundle);
			// Any non-null value under the Navigation key enables back navigation, and the value
			// itself is never read.
			if(this.Intent.GetStringExtra(_navigationRequestBrandSelection) != null)
			{
				_IsBackNavigationRequested = true;
			}
			SetContentView(Resource.Layout.setup_brand_selection);
			_toolbarMainView = FindViewById<View>(Resource.Id.toolbarMain);
			InitializeToolbar (_toolbarMainView, Resource.String.pair_your_device,_IsBackNavigationRequested);

			_sharedfPairingChannel = new SharedPairingChannel ();

			TextView headingText = FindViewById<TextView>(Resource.Id.textView_sub_brand);
			headingText.Typeface = RCFontManager.Body;

			_buttonSubBrandFirst = FindViewById<Button>(Resource.Id.button_first_sub_brand);
			_buttonSubBrandFirst.Typeface = RCFontManager.Body;
			_buttonSubBrandSecond = FindViewById<Button>(Resource.Id.button_second_sub_brand);
			_buttonSubBrandSecond.Typeface = RCFontManager.Body;
			_buttonSubBrandThird = FindViewById<Button>(Resource.Id.button_third_sub_brand);
			_buttonSubBrandThird.Typeface = RCFontManager.Body;
			_buttonSubBrandFirst.Click +=(a,e) => {
				ConfigurationManager.Instance.ConnexsubBrands = EnumBrandCode.narda;
				NavigateToWelcomeScreen();
			};
			_buttonSubBrandSecond.Click +=(a,e) => {
				ConfigurationManager.Instance.ConnexsubBrands = EnumBrandCode.nucleus;
				NavigateToWelcomeScreen();
			};
			_buttonSubBrandThird.Click +=(a,e) => {
				ConfigurationManager.Instance.ConnexsubBrands = EnumBrandCode.FutureSoundLT;
				NavigateToWelcomeScreen();
			};
        }

		void NavigateToWelcomeScreen() {
			Intent intent = new Intent(this, typeof(WelcomeActivity));
			// ClearTop brings an existing welcome screen forward and removes the activities above
			// it, if one is already in the task.
			intent.AddFlags(ActivityFlags.ClearTop);
			StartActivity (intent);
		}

		public override bool OnSupportNavigateUp() {
			// Returns true in both cases, but the activity closes only when back navigation was
			// requested at start.
			if(_IsBackNavigationRequested)
			{
				this.Finish();
				return true;
			}
			return true;
		}


    }
}
