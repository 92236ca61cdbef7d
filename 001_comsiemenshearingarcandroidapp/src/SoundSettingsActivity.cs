/*
 * Lets the user pick one of three broadcast gain levels from a list. Each row is marked as current
 * when ConfigurationManager's Gain equals the matching Constants.GainArray entry. A tap writes the
 * chosen gain to both ConfigurationManager and ToneGenerationParameters, starts a background
 * recalculation and closes the screen. When the screen stops, the level in force is reported to
 * tracking as low, medium or high.
 */
using Android.App;
using Android.OS;
using Android.Views;
using Android.Widget;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using ARC.Core;
using Common.Core;
using Android.Content.PM;

namespace com.siemens.hearing.arc.androidapp
{
    [Activity(Label = "SoundSettingsActivity", ScreenOrientation = ScreenOrientation.Portrait, Theme = "@style/Theme.Default", ConfigurationChanges = Android.Content.PM.ConfigChanges.Orientation)]
    public class SoundSettingsActivity : AppBaseActivity
    {
        /// <summary>
        /// One row per gain level, holding the label, the check icon resource and whether that
        /// level is the current one.
        /// </summary>
        private List<Tuple<string, int, bool>> items;
        private ListView listView;
        private TextView textview;

        private LanguageSelectListAdapter _languageSelectListAdapter;

        View _toolbarMainView;
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            SetContentView(Resource.Layout.SoundSettingLayout);
            _toolbarMainView = FindViewById<View>(Resource.Id.toolbarMain);
            InitializeToolbar(_toolbarMainView, Resource.String.broadcastlevel_title, Constants.IsMiniProgram, null);

            listView = FindViewById<ListView>(Resource.Id.listViewLang);
            textview = FindViewById<TextView>(Resource.Id.broadcastlevel_header);
            textview.Typeface = RCFontManager.Body;
            items = new List<Tuple<string, int, bool>>();
            // Row order must match GainArray order, because the click handler uses the row
            // position as the GainArray index; for example, tapping row 2 sets Gain to
            // GainArray[2].
            items.Add(new Tuple<string, int, bool>(Resources.GetString(Resource.String.l1_hint_low), Resource.Drawable.ic_menu_selecte_19, ConfigurationManager.Instance.Gain == Constants.GainArray[0]));
            items.Add(new Tuple<string, int, bool>(Resources.GetString(Resource.String.l1_hint_medium), Resource.Drawable.ic_menu_selecte_19, ConfigurationManager.Instance.Gain == Constants.GainArray[1]));
            items.Add(new Tuple<string, int, bool>(Resources.GetString(Resource.String.l1_hint_high), Resource.Drawable.ic_menu_selecte_19, ConfigurationManager.Instance.Gain == Constants.GainArray[2]));

            _languageSelectListAdapter = new LanguageSelectListAdapter(this, items);
            listView.Adapter = _languageSelectListAdapter;
            // The header shows the sound settings title in upper case, replacing whatever text the
            // layout gave it.
            textview.SetText(Resources.GetString(Resource.String.sound_settings_title).ToUpper(), TextView.BufferType.Normal);

            listView.ItemClick += (sender, e) =>
            {
                _languageSelectListAdapter.SelectedIndex(e.Position);

                ConfigurationManager.Instance.Gain = Constants.GainArray[e.Position];
                ToneGenerationParameters.Instance.Gain = Constants.GainArray[e.Position];
                // The recalculation runs on a thread-pool task that this handler does not wait
                // for, so the activity closes before the recalculation completes.
                RecalculateInitialParamenters();

                FinishThisActivity();
            };
        }


        protected override void OnResume()
        {
            base.OnResume();
            OmnitureTracking.TrackPage(Constants.SoundSettingsPage);
        }
        protected override void OnStop()
        {
            base.OnStop();

            // Runs on every stop, not only after a change, so the level is reported even when the
            // user leaves without tapping a row.
            OmnitureTracking.TrackBroadcastLevel(GetBroadCastLevel(ConfigurationManager.Instance.Gain));
        }

        /// <summary>
        /// Maps a gain to a level name by exact equality with the three GainArray entries; a gain
        /// that matches none of them is reported as low.
        /// </summary>
        private string GetBroadCastLevel(double gainvalue)
        {
            if (gainvalue.Equals(Constants.GainArray[0]))
            {
                return Constants.BroadCastLevel_Low;
            }
            else if (gainvalue.Equals(Constants.GainArray[1]))
            {
                return Constants.BroadCastLevel_Medium;
            }
            else if (gainvalue.Equals(Constants.GainArray[2]))
            {
                return Constants.BroadCastLevel_High;
            }
            return Constants.BroadCastLevel_Low;
        }

        private async void RecalculateInitialParamenters()
        {
            await Task.Run(() => Recalculate());
        }

        private void Recalculate()
        {
            ToneGenerationParameters.Instance.Recalculate();

        }

        private void FinishThisActivity()
        {
            Finish();
        }

        public override void OnBackPressed()
        {
            // Back reports Result.Ok to the caller whether or not a level was tapped.
            SetResult(Result.Ok);
            Finish();
        }

        public override bool OnSupportNavigateUp()
        {
            Finish();
            return true;
        }
    }
}
