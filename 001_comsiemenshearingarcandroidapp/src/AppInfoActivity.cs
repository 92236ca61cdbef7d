/*
 * Shows the app information and terms screen and records the user's acceptance. OnCreate inflates
 * the layout, sets up the toolbar without up navigation, and turns each entry from
 * ApplicationUtils.GetAppInfoText into a styled TextView appended to the linear layout in list
 * order. It then wires the agree button. A click writes the acceptance time and flag to the shared
 * ConfigurationManager singleton, opens brand selection and finishes this activity. OnResume
 * reports a page view each time the screen comes to the front.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace com.siemens.hearing.arc.androidapp
{
    [Activity(Label = "AppInfoActivity", Theme = "@style/Theme.Default",
       ScreenOrientation = ScreenOrientation.Portrait, ConfigurationChanges = ConfigChanges.Orientation)]
    public class AppInfoActivity : AppBaseActivity
    {
        private Button btnAgree;

        private View _toolbarMainView;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            SetContentView(Resource.Layout.activity_app_info);

            _toolbarMainView = FindViewById<View>(Resource.Id.customToolbarMain);

            InitializeToolbar(_toolbarMainView, Resource.String.SetupPairingInstructionsAppInfoToolbarText, false);

            var linearLayout = FindViewById<LinearLayout>(Resource.Id.linearLayout);

            var textList = ApplicationUtils.GetAppInfoText();

            AddTextViewsToLinearLayout(textList, linearLayout);

            btnAgree = FindViewById<Button>(Resource.Id.btnAgreeAppInfo);
            btnAgree.Typeface = RCFontManager.Body;
            // Added once here, not in OnResume, which runs on every return to this screen.
            btnAgree.Click += delegate
            {
                // Local time converted to UTC, so the stored first-launch timestamp does not
                // depend on the device time zone.
                var timestamp = DateTime.Now.ToUniversalTime();
                // Both values go to the process-wide configuration singleton before navigation, so
                // the next screen already sees the terms as accepted.
                ARC.Core.ConfigurationManager.Instance.TimestampOfFirstLaunch = timestamp;
                ARC.Core.ConfigurationManager.Instance.IsTermsAccepted = true;

                StartActivity(typeof(SetupBrandSelection));

                // Finishing removes this screen from the back stack, so pressing back in brand
                // selection does not return to the terms.
                Finish();
            };
        }

        protected override void OnResume()
        {
            base.OnResume();

            var currentLanguange = ARC.Core.ConfigurationManager.Instance.Language;

            OmnitureTracking.TrackPage("App Info");
        }

        /// <summary>
        /// Each tuple pairs a string resource id (Item1) with a style (Item2). Views are appended
        /// in list order, so the list order is the display order. A style not matched by the switch
        /// keeps the inflated layout's defaults, apart from the common text colour.
        /// </summary>
        void AddTextViewsToLinearLayout(List<System.Tuple<int,EnumTextStyle>> list, LinearLayout layout)
        {
            for (int i = 0; i < list.Count; i++)
            {
                int textResourceId = list[i].Item1;
                EnumTextStyle textstyle = list[i].Item2;
                var text = this.Resources.GetString(textResourceId);

                // A string that resolves to empty text produces no view at all, so such an entry
                // leaves no blank gap.
                if (text.Length > 0)
                {
                    // Inflated with no parent; the view is attached explicitly by AddView at the
                    // end of the loop.
                    var textView = (TextView)LayoutInflater.Inflate(Resource.Layout.appinfo_textView, null);
                    textView.SetText(list[i].Item1);

                    switch (textstyle)
                    {
                        case EnumTextStyle.Normal:
                            textView.Typeface = RCFontManager.Body;
                            break;
                        case EnumTextStyle.Heading:
                            // Headings get top padding only, which separates them from the
                            // preceding paragraph.
                            textView.SetPadding(0, (int) this.Resources.GetDimension(Resource.Dimension.dp),0,0);
                            textView.Typeface = RCFontManager.BodyBold;
                            break;
                        case EnumTextStyle.Title:
                            // GetDimension returns pixels, so the size is set in pixels.
                            textView.SetTextSize(ComplexUnitType.Px, (int) this.Resources.GetDimension(Resource.Dimension.dp_title));
                            // Titles get the larger title size plus top padding and a smaller
                            // bottom padding before the following text.
                            textView.SetPadding(0, (int)this.Resources.GetDimension(Resource.Dimension.dp), 0, (int)this.Resources.GetDimension(Resource.Dimension.xs));
                            textView.Typeface = RCFontManager.BodyBold;
                            break;
                        case EnumTextStyle.BulletPoint:                        
                            // Bullet points are indented by left padding instead of being spaced
                            // vertically.
                            textView.SetPadding((int) this.Resources.GetDimension(Resource.Dimension.dp), 0, 0, 0);
                            textView.Typeface = RCFontManager.Body;
                            break;
                        case EnumTextStyle.NormalBulletPoint:
                            // Same top spacing as a heading, but in the regular body font.
                            textView.SetPadding(0, (int)this.Resources.GetDimension(Resource.Dimension.dp), 0, 0);
                            textView.Typeface = RCFontManager.Body;
                            break;
                    }

                    // Applied after the switch, so every style shares the content-area colour.
                    textView.SetTextColor(this.Resources.GetColor(Resource.Color.content_area));
                    layout.AddView(textView);
                }
            }
        }
    }
}
