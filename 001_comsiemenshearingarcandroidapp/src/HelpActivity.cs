/*
 * Shows the help menu as a sectioned list and opens the matching screen when a row is tapped.
 * OnCreate sets the layout and toolbar and wires the click handler, and each OnResume rebuilds the
 * adapter from HelpScreenListSource and reports a page view. Positions 1 and 2 open
 * CustomerTextActivity with a title resource id in the "TITLE" extra, and position 3 opens the
 * contact form. Position 0 and any other position do nothing.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Widget;
using ARC.Core;
using Autofac;
using System;
using Common.Core.AppCenter;
using Android.Views;

namespace com.siemens.hearing.arc.androidapp
{
    [Activity(Label = "Legal", Theme = "@style/Theme.Default", ScreenOrientation = ScreenOrientation.Portrait, ConfigurationChanges = Android.Content.PM.ConfigChanges.Orientation)]
    public class HelpActivity : AppBaseActivity
    {
        SectionedListAdapter _adapter;
        ListView _listView;
        /// <summary>
        /// List positions compared with the tapped row's position; position 0 has no case in the
        /// click switch.
        /// </summary>
        private const int sectionHeader = 0;
        private const int appInfo = 1;
        private const int faq = 2;
        private const int contactUs = 3;
        private View _toolbarMainView;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            this.SetContentView(Resource.Layout.main_help);
            this._toolbarMainView = FindViewById<View>(Resource.Id.toolbar);
            InitializeToolbar(this._toolbarMainView,Resource.String.title_activity_help,true, null);
            this.Resources.GetStringArray(Resource.Array.help_screen_cells);
            InitUI();
            _listView = FindViewById<ListView>(Resource.Id.list);

        }

        protected override void OnResume()
        {
            base.OnResume();
            // Runs on every resume, so a fresh adapter is built each time the screen returns to
            // the front.
            UpdateUI();
            OmnitureTracking.TrackPage("Help");

        }
        public override Boolean OnSupportNavigateUp()
        {
            Finish();
            return true;
        }

        #region Private Methods

        private void InitUI()
        {
            _listView = FindViewById<ListView>(Resource.Id.list);
            _listView.ItemClick += delegate (object sender, AdapterView.ItemClickEventArgs e)
            {
                switch (e.Position)
                {
                    case appInfo:
                        var intent = new Intent(this, typeof(CustomerTextActivity));
                        // Passes the string resource id as an int, not the text.
                        intent.PutExtra("TITLE", Resource.String.applicationInfo_HeaderText);
                        StartActivity(intent);
                        break;
                    case faq:
                        var faqIntent = new Intent(this, typeof(CustomerTextActivity));
                        faqIntent.PutExtra("TITLE", Resource.String.FAQ_HeaderText);
                        StartActivity(faqIntent);
                        break;
                    case contactUs:
                        var contactIntent = new Intent(this, typeof(ContactUsActivity));
                        // ClearTop brings an existing contact form in the back stack to the front
                        // and removes the activities above it, instead of stacking a second copy.
                        contactIntent.AddFlags(ActivityFlags.ClearTop);
                        StartActivity(contactIntent);
                        break;
                }

            };
        }

        private void UpdateUI()
        {
            _adapter = new SectionedListAdapter(this);
            HelpScreenListSource mainScreenListSource = new HelpScreenListSource(this);
            ListViewItemAdapter listViewItemAdapter = null;
            listViewItemAdapter = new ListViewItemAdapter(this);
            listViewItemAdapter.AddSectionList(mainScreenListSource.ListSection1);
            // The adapter holds a single Default section filled from ListSection1.
            _adapter.AddSection(ListViewSections.Default, listViewItemAdapter);
            _listView.Adapter = _adapter;



        }


        #endregion
    }
}
