/*
 * Lets the user pick a performance level from a short list. The level is either stored in the
 * shared configuration or handed back to a calling activity. OnCreate sets up the toolbar, styles
 * the texts and builds the list. InitializeList decides from CallingActivity whether the screen
 * runs inside the setup flow; in that case the preselected level comes from the intent extra
 * rather than the configuration. A row tap goes through SelectPerformanceLevel, which returns the
 * level or stores it, records the choice for tracking, and then the activity finishes.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Android.Widget;
using ARC.Core;

namespace com.siemens.hearing.arc.androidapp
{
	[Activity (Theme="@style/Theme.Default", ScreenOrientation=ScreenOrientation.Portrait, ConfigurationChanges = Android.Content.PM.ConfigChanges.Orientation)]
	public class AdvanceSettingsActivity : AppBaseActivity
	{
		/// <summary>
		/// Intent extra key used in both directions: to pass the preselected level in, and to
		/// return the chosen level as an int in the result intent.
		/// </summary>
		public const string ArgumentPerformanceLevel = "PerformanceLevel";

		/// <summary>
		/// Each row is (display text, level as its int value, whether it equals the preselected
		/// level).
		/// </summary>
		List<Tuple<string,int,bool>> _items;
		ListView _listView;
		TextView _TextViewHeaderSpatialConfigurator;
		TextView _TextViewMessageSpatialConfigurator;
		TextView _TextViewperformanceLevelListHeader;
		/// <summary>
		/// Set once in InitializeList; it decides whether a tapped level is returned to the caller
		/// or written to the configuration, and whether the spatial image reference is reset.
		/// </summary>
		bool _inSetupProcess;
		private View _toolbarMainView;

		protected override void OnCreate (Bundle bundle)
		{
			base.OnCreate (bundle);
			SetContentView (Resource.Layout.AdvanceSettingsLayout);
			_toolbarMainView = FindViewById<Android.Views.View>(Resource.Id.toolbarmainview);
			InitializeToolbar(_toolbarMainView, Resource.String.AdvanceSettingsAppBarLbl, true);
			InitializeText ();
			InitializeList ();
		}

		protected override void OnResume ()
		{
			base.OnResume ();
			OmnitureTracking.TrackPage ("Advanced Setup");
		}

		void InitializeList()
		{
			_items = new List<Tuple<string,int,bool>>();
			PerformanceLevelType selectedLevel = ConfigurationManager.Instance.PerformanceLevelSelected;

			// CallingActivity is non-null only when the screen was started for a result, so that
			// case counts as setup. The extra then overrides the stored level, and it defaults to
			// Other when the extra is absent.
			if (CallingActivity != null)
			{
				_inSetupProcess = true;
				selectedLevel = (PerformanceLevelType)Intent.GetIntExtra (ArgumentPerformanceLevel, (int)PerformanceLevelType.Other);
			}

			// Level 5 and Level 7 rows exist only for these two brand codes, each with its own
			// texts. Any other brand code ends up with a single Other row.
			if (ConfigurationManager.Instance.ConnexsubBrands == EnumBrandCode.SIEMENS)
			{
				_items.Add (new Tuple<string, int, bool>(Resources.GetString(Resource.String.AdvanceSettingsPerformanceLevel5Txt), (int)PerformanceLevelType.Level5, selectedLevel == PerformanceLevelType.Level5));
				_items.Add (new Tuple<string, int, bool>(Resources.GetString(Resource.String.AdvanceSettingsPerformanceLevel7Txt), (int)PerformanceLevelType.Level7, selectedLevel == PerformanceLevelType.Level7));
			}
			else if (ConfigurationManager.Instance.ConnexsubBrands == EnumBrandCode.PILOT)
			{
				_items.Add (new Tuple<string, int, bool>(Resources.GetString(Resource.String.AdvanceSettingsPerformanceLevel5PilotTxt), (int)PerformanceLevelType.Level5, selectedLevel == PerformanceLevelType.Level5));
				_items.Add (new Tuple<string, int, bool>(Resources.GetString(Resource.String.AdvanceSettingsPerformanceLevel7PilotTxt), (int)PerformanceLevelType.Level7, selectedLevel == PerformanceLevelType.Level7));
			}
			_items.Add (new Tuple<string, int, bool>(Resources.GetString(Resource.String.AdvanceSettingsPerformanceLevelOthersTxt), (int)PerformanceLevelType.Other, selectedLevel == PerformanceLevelType.Other));

			_listView = FindViewById<ListView>(Resource.Id.PerformanceLevelListView);
			_listView.Adapter = new LanguageSelectListAdapter(this, _items);
			// This must run after the adapter is assigned, because the helper returns without
			// sizing when the list has no adapter.
			SetListViewHeightBasedOnItems(_listView);

			_listView.ItemClick += (sender, e) => {
				// Outside setup the stored level is about to change, so the spatial configurator
				// image reference is reset first. In setup nothing is stored here.
				if (!_inSetupProcess)
				{
					SpatialConfiguratorActivity.ResetImageReference ();
				}

				var listAdapter = (sender as ListView).Adapter as LanguageSelectListAdapter;
				var item = listAdapter.GetItem (e.Position);

				// Item2 holds the level as an int, so casting it back picks the matching case. The
				// tracking names are fixed strings per level.
				switch ((PerformanceLevelType)item.Item2)
				{
				case PerformanceLevelType.Level5:
					SelectPerformanceLevel (PerformanceLevelType.Level5, "Performance Level 5");
					break;
				case PerformanceLevelType.Level7:
					SelectPerformanceLevel (PerformanceLevelType.Level7, "Performance Level 7");
					break;
				case PerformanceLevelType.Other:
					SelectPerformanceLevel (PerformanceLevelType.Other, "Others");
					break;
				}
				// Finish runs after SelectPerformanceLevel, so in setup the result set there
				// reaches the caller.
				Finish ();
			};
		}

		void SelectPerformanceLevel(PerformanceLevelType level, string trackingName)
		{
			// In setup the configuration stays untouched; the caller reads the level from the Ok
			// result's extra.
			if (_inSetupProcess)
			{
				var resultIntent = new Intent ();
				resultIntent.PutExtra (ArgumentPerformanceLevel, (int)level);
				SetResult (Result.Ok, resultIntent);
			}
			else
			{
				ConfigurationManager.Instance.PerformanceLevelSelected = level;
			}
			OmnitureTracking.TrackAdvancedSetup (trackingName);
		}

		void InitializeText()
		{
			_TextViewHeaderSpatialConfigurator = FindViewById<TextView>(Resource.Id.SpatialConfiguratorHeaderTextView);
			_TextViewMessageSpatialConfigurator = FindViewById<TextView>(Resource.Id.SpatialConfiguratorMessageTextView);
			_TextViewperformanceLevelListHeader = FindViewById<TextView>(Resource.Id.PerformanceLevelListHeaderTextView);

			_TextViewHeaderSpatialConfigurator.Typeface = RCFontManager.BodyBold;
			_TextViewMessageSpatialConfigurator.Typeface = RCFontManager.Body;
			_TextViewperformanceLevelListHeader.Typeface = RCFontManager.Body;

			// Only this brand code replaces the spatial configurator message; other brands keep
			// the text from the layout.
			if (ConfigurationManager.Instance.ConnexsubBrands == EnumBrandCode.PILOT)
			{
				_TextViewMessageSpatialConfigurator.Text = GetString(Resource.String.AdvanceSettingsSpatialConfiguratorPilotMsg);
			}
		}

		public override bool OnSupportNavigateUp ()
		{
			Finish ();
			return true;
		}

		/// <summary>
		/// Sums the measured height of every row plus top and bottom padding and one divider
		/// between each pair of rows, then assigns that as the list height. Example: three 48 px
		/// rows, 8 px padding on each side and 2 px dividers give 16 + 144 + 2 × 2 = 164.
		/// </summary>
		public static void SetListViewHeightBasedOnItems(ListView listView) {

			if (listView.Adapter == null) {
				return; 
			}

			int totalHeight = listView.PaddingTop + listView.PaddingBottom;

			for (int i = 0; i < listView.Count; i++) { 
				View listItem = listView.Adapter.GetView(i, null, listView);

				if(listItem.GetType() == typeof(ViewGroup))
					listItem.LayoutParameters = new LinearLayout.LayoutParams (LinearLayout.LayoutParams.MatchParent, LinearLayout.LayoutParams.WrapContent);

				// Passing 0 for both measure specs means unspecified, so each row reports its
				// natural height.
				listItem.Measure(0, 0);
				totalHeight += listItem.MeasuredHeight; 
			}

			listView.LayoutParameters.Height = totalHeight + (listView.DividerHeight * (listView.Count - 1)); 

		}
	}
}
