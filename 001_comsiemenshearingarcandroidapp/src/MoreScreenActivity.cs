/*
 * Shows the settings menu as a sectioned list and opens the screen that matches a tapped row.
 * OnCreate creates the SectionedListAdapter once. Each OnResume rebuilds its sections through
 * UpdateUI, so the optional sound balance and battery status sections follow the current setup
 * type, MF mode, brand, active program and relay platform. The click handler maps row ids to
 * target activities. Brand selection is the one entry started for a result.
 */
using System;
using System.Collections.Generic;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using Android.App;
using Android.Content.PM;

using ARC.Core;


namespace com.siemens.hearing.arc.androidapp
{
	[Activity (Theme="@style/Theme.Default", ScreenOrientation=ScreenOrientation.Portrait, ConfigurationChanges = Android.Content.PM.ConfigChanges.Orientation)]           
	public class MoreScreenActivity : AppBaseActivity
	{
		private SectionedListAdapter adapter;
		private ListView listView;
		/// <summary>
		/// Request code for the brand selection screen. OnActivityResult only forwards to the base
		/// and does not check it.
		/// </summary>
		const int ReqSetupWizard = 10;
		/// <summary>
		/// The same string serves as both key and value of the extra passed to the brand selection
		/// screen.
		/// </summary>
		const string _navigationRequestBrandSelection ="Navigation";
        private View _toolbarMainView;


        protected override void OnCreate (Bundle bundle)
		{
			base.OnCreate (bundle);
			SetContentView (Resource.Layout.MoreScreenLayout);
            _toolbarMainView = FindViewById<Android.Views.View>(Resource.Id.toolbarmainview);
            InitializeToolbar(_toolbarMainView, Resource.String.MoreScreenMoreLbl,true);

            adapter = new SectionedListAdapter (this);
			InitUI ();

		}

		public override bool OnSupportNavigateUp ()
		{
			Finish ();
			return true;

		}
		protected override void OnResume ()
		{
			
			base.OnResume ();

			UpdateUI ();
			// Reaching this screen clears the app-wide setup-running flag on every resume.
			ARCApp.AppInstance.IsSetupRunning = false;
			OmnitureTracking.TrackPage ("Settings");

		}



		void InitUI()
		{
			listView = FindViewById<ListView> (Resource.Id.MoreScreenListView);
			// Items are dispatched on the row id that the sectioned adapter reports, so the ids
			// must match the ListViewSections.MoreScreen constants, which carry the row ids.
			listView.ItemClick += (sender, e) => 
			{
				var id = e.Id;
				Intent intent;
				switch(id)
				{
				   case (ListViewSections.MoreScreen.BatteryStatus): 
					intent = new Intent(this, typeof(BatteryStatusActivity)); 
					StartActivity (intent); 
					break;
				case (ListViewSections.MoreScreen.SoundBalance): 
					intent = new Intent(this, typeof(SoundSettingsActivity)); 
					StartActivity (intent); 
					break;
				case (ListViewSections.MoreScreen.BrandsSelect): 
					intent = new Intent(this, typeof(SetupBrandSelection));
					intent.PutExtra (_navigationRequestBrandSelection, _navigationRequestBrandSelection);
					// This is the only entry started with StartActivityForResult; the others use
					// StartActivity, and rating goes straight to the market helper.
					StartActivityForResult (intent, ReqSetupWizard);
					break;
				case (ListViewSections.MoreScreen.Settings): 
					intent = new Intent(this, typeof(AdvanceSettingsActivity)); 
					StartActivity (intent); 
					break;
				case (ListViewSections.MoreScreen.LanguageSelect): 
					intent = new Intent(this, typeof(LanguageSelectList)); 
					StartActivity (intent); 
					break;
				case (ListViewSections.MoreScreen.RateApplication):
					RateApplicationManager.LaunchMarket (this); 
					break;
				case (ListViewSections.MoreScreen.LicenseInformation): 
					break;
				case (ListViewSections.MoreScreen.Imprint):
					intent = new Intent(this, typeof(ImprintScreen)); 
					StartActivity (intent); 
					break;
				case (ListViewSections.MoreScreen.HelpUs): 
					break;
				case (ListViewSections.MoreScreen.HelpTotal): 
					intent = new Intent(this, typeof(HelpActivity)); 
					StartActivity (intent); 
					break;
				// Ids not listed here return without starting anything.
				default:
					return;
				}
			};
		}

		protected override void OnActivityResult (int requestCode, Android.App.Result resultCode, Intent data)
		{
			base.OnActivityResult (requestCode, resultCode, data);
						
		}

		public override void OnBackPressed ()
		{
			// Pressing Back always reports Ok to the caller, replacing the Canceled result an
			// activity has by default.
			SetResult (Result.Ok);
			Finish ();

		}
		protected override void OnStop ()
		{
			base.OnStop ();

			IList<HIProgram> programs = ProgramManager.GetPrograms ();
			HIProgram program = programs [ConfigurationManager.Instance.ActiveProgramNo - 1];

		}
				
		void UpdateUI()
		{
			// A new list source is built on every refresh and supplies the row lists for each
			// section.
			var _listSource = new MoreScreenListSource (this);
			// Clearing before re-adding keeps repeated OnResume calls from stacking duplicate
			// sections onto the same adapter.
			adapter.Clear ();

			IList<HIProgram> programs = ProgramManager.GetPrograms ();
			// ActiveProgramNo is 1-based, so program 1 is index 0. The program list must hold at
			// least that many entries.
			HIProgram program = programs [ConfigurationManager.Instance.ActiveProgramNo - 1];

			// In automatic setup, sound balance also needs a program that supports sound control,
			// and battery status may appear. In manual setup, sound balance depends only on MF
			// mode and brand, and battery status is never added.
			if (ConfigurationManager.Instance.SetupType == SetupType.WithoutManualSelection) {

				// Sound balance is offered only when the active program supports sound control, MF
				// mode is off and the sub-brand is not MIDANEX.
				if ((program.SoundControlAvailable == true)&&(ConfigurationManager.Instance.IsMfModeActive == false)&&(ConfigurationManager.Instance.ConnexsubBrands != EnumBrandCode.MIDANEX))  
				{
					var sectionSoundBalance = new ListViewItemAdapter (this);
					sectionSoundBalance.AddSectionList (_listSource.ListSection1);
					adapter.AddSection (ListViewSections.MoreScreen.SoundBalance, sectionSoundBalance);
				}

				// Battery status needs MF mode off and a platform value of 1 on the first relay
				// configuration, so GetAllSRCF must return at least one entry.
				if ((SmartRelayConfigurationManager.GetAllSRCF () [0].Platform == 1)&&(ConfigurationManager.Instance.IsMfModeActive == false)) {
					var sectionBatteryStatus = new ListViewItemAdapter (this);
					sectionBatteryStatus.AddSectionList (_listSource.ListSection2);
					adapter.AddSection (ListViewSections.MoreScreen.BatteryStatus, sectionBatteryStatus);
				}
				var sectionSettings = new ListViewItemAdapter (this);
				sectionSettings.AddSectionList (_listSource.ListSection3);

				var sectionAbout = new ListViewItemAdapter (this);
				sectionAbout.AddSectionList (_listSource.ListSection4);

				// Settings and About are always added, after any optional sections, so they come
				// last.
				adapter.AddSection(ListViewSections.MoreScreen.Settings , sectionSettings);
				adapter.AddSection(ListViewSections.MoreScreen.About, sectionAbout);

			} else {

				if ((ConfigurationManager.Instance.IsMfModeActive == false)&&(ConfigurationManager.Instance.ConnexsubBrands != EnumBrandCode.MIDANEX)) {
					var sectionSoundBalance = new ListViewItemAdapter (this);
					sectionSoundBalance.AddSectionList (_listSource.ListSection1);
					adapter.AddSection (ListViewSections.MoreScreen.SoundBalance, sectionSoundBalance);
				}
				var sectionSettings = new ListViewItemAdapter (this);
				sectionSettings.AddSectionList (_listSource.ListSection3);

				var sectionAbout = new ListViewItemAdapter (this);
				sectionAbout.AddSectionList (_listSource.ListSection4);

				adapter.AddSection(ListViewSections.MoreScreen.Settings , sectionSettings);
				adapter.AddSection(ListViewSections.MoreScreen.About, sectionAbout);
			
			}



			// The first call attaches the adapter. Later calls reuse the same cleared and refilled
			// instance, so only a change notification is needed.
			if(listView.Adapter == null)
			{
				listView.Adapter = adapter;

			}
			else
			{	
				adapter.NotifyDataSetChanged();
			}			
		}
	}
}
