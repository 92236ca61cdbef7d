/*
 * Shows the legal list screen, whose rows open a text screen for the chosen legal topic. OnCreate
 * sets the layout and a toolbar with up navigation, and InitUI attaches the row click handler to
 * the ListView once. OnResume rebuilds the adapter each time from a single section of
 * LegalScreenListSource and reports a page view. Rows at positions 1 to 3 start
 * CustomerTextActivity with the matching header string id. Both back and up close the screen.
 */
using System;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Widget;
using Android.OS;
using Android.Views;

namespace com.siemens.hearing.arc.androidapp
{
    [Activity(Label = "ImprintScreen", Theme = "@style/Theme.Default", 
        ScreenOrientation = ScreenOrientation.Portrait, ConfigurationChanges = ConfigChanges.Orientation)]
    public class ImprintScreen : AppBaseActivity
    {
        private SectionedListAdapter _adapter;
        private ListView _listView;

        private View _toolbarMainView;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            SetContentView(Resource.Layout.activity_legal_screen);

            _toolbarMainView = FindViewById<View>(Resource.Id.customToolbarMain);

            InitializeToolbar(_toolbarMainView, Resource.String.LegalScreenTitle, true);
        
            var customerTextList = Resources.GetStringArray(Resource.Array.customer_text);

            InitUI();

            _listView = FindViewById<ListView>(Resource.Id.mainListView);
        }

        /// <summary>
        /// The toolbar's up arrow just closes this screen.
        /// </summary>
        public override bool OnSupportNavigateUp()
        {
            Finish();
            return true;
        }

        protected override void OnResume()
        {
            base.OnResume();

            UpdateUI();

            OmnitureTracking.TrackPage("Imprint");  
        }

        private void InitUI()
        {
            _listView = FindViewById<ListView>(Resource.Id.mainListView);
            // The handler sits on the ListView, not the adapter, so it survives the adapter being
            // replaced in every OnResume.
            _listView.ItemClick += (sender, e) =>
            {
                //// Check if user cliked on imprint textview to call the static content list
                if (e.Position == 1)
                {
                    // Positions index the combined sectioned adapter. Position 0 and any position
                    // above 3 start nothing.
                    var intent = new Intent(this, typeof(CustomerTextActivity));
                    // The extra carries the int resource id of the header, not the text itself.
                    intent.PutExtra("TITLE", Resource.String.corporateInformation_HeaderText);
                    StartActivity(intent);
                }

                if (e.Position == 2)
                {
                    var intent = new Intent(this, typeof(CustomerTextActivity));
                    intent.PutExtra("TITLE", Resource.String.privacyPolicy_HeaderText);
                    StartActivity(intent);
                }

                if (e.Position == 3)
                {
                    var intent = new Intent(this, typeof(CustomerTextActivity));
                    intent.PutExtra("TITLE", Resource.String.termOfUse_HeaderText);
                    StartActivity(intent);
                }
            };
        }

        private void UpdateUI()
        {
            // A new adapter and list source are built on every resume and replace the previous
            // adapter on the ListView.
            _adapter = new SectionedListAdapter(this);
            var legalScreenListSource = new LegalScreenListSource(this);

            var itemAdapterSection1 = new ListViewItemAdapter(this);
            itemAdapterSection1.AddSectionList(legalScreenListSource.ListSection1);
            _adapter.AddSection(ListViewSections.Default, itemAdapterSection1);

            _listView.Adapter = _adapter;
        }

        public override void OnBackPressed()
        {
            // Base back handling is not called. The result is set to Ok before finishing, so a
            // caller that started this screen for a result receives Ok.
            SetResult(Android.App.Result.Ok);
            Finish();
        }
    }
}
