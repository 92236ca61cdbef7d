/*
 * Shows one of five static text pages (FAQ, application info, privacy policy, corporate
 * information, terms of use) in a portrait activity, chosen by the string resource id passed in
 * the intent extra "TITLE". OnCreate first resolves the analytics tracker from the Autofac
 * container, then switches on that id to a Set* method. Each Set* method sets its layout, sets up
 * the toolbar with the same id, finds the container LinearLayout and fills it. Page content comes
 * from builder methods that return ordered lists, each entry pairing text (a resolved string or a
 * string resource id) with an EnumTextStyle. The two AddTextViewsToLinearLayout overloads turn
 * each non-empty entry into an inflated TextView styled by its EnumTextStyle, in list order, and
 * each page ends by reporting its page name through OmnitureTracking.TrackPage.
 */
using System;
using System.Collections.Generic;
using Android.OS;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using ARC.Core;
using Autofac;
using Common.Core;
using Common.Core.AppCenter;

namespace com.siemens.hearing.arc.androidapp
{
    /// <summary>
    /// Portrait only. Listing ConfigChanges.Orientation tells Android the activity handles
    /// orientation changes itself, so it is not destroyed and rebuilt, and the views built once in
    /// OnCreate stay in place.
    /// </summary>
    [Activity(Label = "CustomerTextActivity",
              Theme = "@style/Theme.Default",
              ScreenOrientation = ScreenOrientation.Portrait,
              ConfigurationChanges = Android.Content.PM.ConfigChanges.Orientation)]
    
    public class CustomerTextActivity : AppBaseActivity
    {
        /// <summary>
        /// Root view of the toolbar in whichever layout the chosen Set* method installed. It is
        /// looked up again after each SetContentView because the id only resolves inside the
        /// current content view.
        /// </summary>
        private View _toolbarMainView;
        /// <summary>
        /// Analytics tracker filled by ResolveContainerObjects. It stays null until that call, so
        /// any code that uses it must run after it.
        /// </summary>
        IAppCenterTracker _appCenterTracker;
        /// <summary>
        /// Builds the whole page in one pass and nothing is rebuilt later, so the content depends
        /// only on the TITLE extra read here and the configuration values read by the builders.
        /// </summary>
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            // Must run before the fileTitle check below, which calls _appCenterTracker. If the two
            // were swapped, that call would throw a NullReferenceException whenever the extra is
            // missing.
            ResolveContainerObjects();
            // The extra carries a string resource id that both picks the page and later titles the
            // toolbar. GetIntExtra returns the default 0 when the extra is absent, and 0 is never
            // a valid Android resource id.
            int fileTitle = Intent.GetIntExtra("TITLE",0);
            // A missing extra is only logged and execution continues into the switch. No case
            // matches 0, so no content view is set and the activity opens with an empty window.
            if (fileTitle == 0)
            {
                _appCenterTracker.TrackEvents("Log : fileTitle is not available", null);
            }
            // Resource.String fields are compile-time constants, so they can serve as case labels.
            // Any id other than these five, such as another string id, also reaches default and
            // leaves the screen empty.
            switch (fileTitle)
            {
                case Resource.String.FAQ_HeaderText:
                    SetFaqText();
                    break;
                case Resource.String.applicationInfo_HeaderText:
                    SetApplicationInfoText();
                    break;
                case Resource.String.privacyPolicy_HeaderText:
                    SetPrivacyPolicyText();
                    break;
                case Resource.String.corporateInformation_HeaderText:
                    SetCorporateInformationText();
                    break;
                case Resource.String.termOfUse_HeaderText:
                    SetTermOfUseText();
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// Opens a lifetime scope on the shared IoC container, resolves IAppCenterTracker from it
        /// and stores the result in the field. The scope itself is disposed when the using block
        /// ends.
        /// </summary>
        private void ResolveContainerObjects()
        {
            using (var scope = IoC.IoCContainer.BeginLifetimeScope())
            {
                _appCenterTracker = scope.Resolve<IAppCenterTracker>();
            }
        }
        /// <summary>
        /// Fills the GenericText layout with FAQ entries. Unlike the other pages it passes strings
        /// that are already resolved, so the string overload of AddTextViewsToLinearLayout renders
        /// them.
        /// </summary>
        void SetFaqText()
        {
            // SetContentView has to come first in every Set* method. FindViewById searches the
            // current content view and would return null for ToolbarMain and gridContainer before
            // it.
            SetContentView(Resource.Layout.GenericText);
            _toolbarMainView = FindViewById<View>(Resource.Id.ToolbarMain);
            // The TITLE extra is read again rather than passed in. It holds the same id OnCreate
            // switched on, so the toolbar title matches the page that was chosen.
            InitializeToolbar(_toolbarMainView, Intent.GetIntExtra("TITLE",0), true);
            LinearLayout gridContainer = FindViewById<LinearLayout>(Resource.Id.gridContainer);
            List<Tuple<string, EnumTextStyle>> faqTextList = GetFAQText();
            AddTextViewsToLinearLayout(faqTextList, gridContainer);
            // Tracking happens after the views are added, so an exception while building the page
            // means the page report is never sent.
            OmnitureTracking.TrackPage("FAQ");
        }
        /// <summary>
        /// Reuses the KeepCalmCustomerText layout for application info. It hides that layout's OK
        /// button and fills applicationInfoLayout with the id/style list from
        /// ApplicationUtils.GetAppInfoText.
        /// </summary>
        void SetApplicationInfoText()
        {
            SetContentView(Resource.Layout.KeepCalmCustomerText);
            _toolbarMainView = FindViewById<View>(Resource.Id.ToolbarMain);
            InitializeToolbar(_toolbarMainView, Intent.GetIntExtra("TITLE", 0), true);
           
            Button keepCalmOKButton = FindViewById<Button>(Resource.Id.keepCalmOKButton);
            // Gone rather than Invisible, so the hidden button also gives up its space in the
            // layout.
            keepCalmOKButton.Visibility = ViewStates.Gone;
            LinearLayout applicationInfoLayout = FindViewById<LinearLayout>(Resource.Id.applicationInfoLayout);
            // The only list builder used in this class that lives outside it. It returns the same
            // pair shape as GetPrivacyPolicyText, so the int overload below renders it.
            List<Tuple<int, EnumTextStyle>> appInfo = ApplicationUtils.GetAppInfoText();
            AddTextViewsToLinearLayout(appInfo, applicationInfoLayout);
            OmnitureTracking.TrackPage("App Info");
        }
        /// <summary>
        /// Follows the same steps as the FAQ page, but with resource ids from GetPrivacyPolicyText.
        /// These are rendered through the int overload, which resolves each id with GetString.
        /// </summary>
        void SetPrivacyPolicyText()
        {
            SetContentView(Resource.Layout.GenericText);
            _toolbarMainView = FindViewById<View>(Resource.Id.ToolbarMain);
            InitializeToolbar(_toolbarMainView, Intent.GetIntExtra("TITLE",0), true);
            LinearLayout gridContainer = FindViewById<LinearLayout>(Resource.Id.gridContainer);
            List<Tuple<int, EnumTextStyle>> PrivacyPolicyTextList = GetPrivacyPolicyText();
            AddTextViewsToLinearLayout(PrivacyPolicyTextList, gridContainer);
            OmnitureTracking.TrackPage("Privacy Policy");
        }
        /// <summary>
        /// Builds the page in this order: the three-entry first block, a one-pixel rule, the
        /// 21-entry second block, a square logo image, then the page report. Everything is appended
        /// to gridContainer, so reordering the AddView calls reorders what appears on screen.
        /// </summary>
        void SetCorporateInformationText()
        {
            SetContentView(Resource.Layout.GenericText);
            _toolbarMainView = FindViewById<View>(Resource.Id.ToolbarMain);
            InitializeToolbar(_toolbarMainView, Intent.GetIntExtra("TITLE",0), true);
            LinearLayout gridContainer = FindViewById<LinearLayout>(Resource.Id.gridContainer);
            // Passing true selects the first block: one Title entry followed by two Normal
            // entries.
            List<Tuple<int, EnumTextStyle>> CorporateInfoTextList1 = GetCorporateInfoText(true);
            AddTextViewsToLinearLayout(CorporateInfoTextList1, gridContainer);
            // A TextView with no text serves as a divider. It is inflated without a parent, so its
            // XML layout parameters are dropped, and explicit parameters are supplied below.
            TextView spaceView = (TextView)LayoutInflater.Inflate(Resource.Layout.TextView, null);
            // Full container width and exactly 1 pixel tall. Together with the background colour
            // set below, this draws a thin horizontal line.
            LinearLayout.LayoutParams textViewLayoutParams = new LinearLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, 1);
            // The top margin separates the line from the text above it. GetDimension returns
            // pixels as a float and the int cast truncates, so for example 16.8 becomes 16.
            textViewLayoutParams.SetMargins(0, 
                                            (int)this.Resources.GetDimension(Resource.Dimension.textControlMargin), 
                                            0, 
                                            0);
            // The background colour is the only thing that makes this 1-pixel view visible, since
            // it has no text.
            spaceView.SetBackgroundColor(this.Resources.GetColor(Resource.Color.text_color));
            gridContainer.AddView(spaceView, textViewLayoutParams);
            // Passing false selects the second block. It opens with its own Title entry, so it
            // also gets Title padding above it.
            List<Tuple<int, EnumTextStyle>> CorporateInfoTextList2 = GetCorporateInfoText(false);
            AddTextViewsToLinearLayout(CorporateInfoTextList2, gridContainer);
            ImageView imageView = new ImageView(this);
            imageView.SetImageDrawable(this.Resources.GetDrawable(Resource.Drawable.google_play_logo));
            // Width and height both come from CorporateImageSizeDimen, so the image view is
            // square. It uses the same top margin as the divider to keep it apart from the last
            // text entry.
            LinearLayout.LayoutParams marginLayoutParams = new LinearLayout.LayoutParams((int)this.Resources.GetDimension(Resource.Dimension.CorporateImageSizeDimen), (int)this.Resources.GetDimension(Resource.Dimension.CorporateImageSizeDimen));
            marginLayoutParams.SetMargins(0, 
                                          (int)this.Resources.GetDimension(Resource.Dimension.textControlMargin), 
                                          0,
                                         0);
            gridContainer.AddView(imageView, marginLayoutParams);
            OmnitureTracking.TrackPage("Legal Notice");
        }

        /// <summary>
        /// Follows the same steps as the privacy page, with the id/style list from
        /// GetTermOfUseText. That is the only list built in this class that uses BulletPoint
        /// entries, which the renderers indent from the left.
        /// </summary>
        void SetTermOfUseText()
        {
            SetContentView(Resource.Layout.GenericText);
            _toolbarMainView = FindViewById<View>(Resource.Id.ToolbarMain);
            InitializeToolbar(_toolbarMainView, Intent.GetIntExtra("TITLE", 0), true);
            
            LinearLayout gridContainer = FindViewById<LinearLayout>(Resource.Id.gridContainer);

            List<Tuple<int, EnumTextStyle>> TermOfUseTextList = GetTermOfUseText();
            AddTextViewsToLinearLayout(TermOfUseTextList, gridContainer);
            OmnitureTracking.TrackPage("Terms & Conditions");
        }
        
        /// <summary>
        /// Appends one TextView per entry to layout, in list order, using the text as given.
        /// Entries whose string is empty are skipped entirely, adding neither a view nor padding,
        /// and a null Item1 throws at the Length check. Styling matches the int overload case for
        /// case.
        /// </summary>
        private void AddTextViewsToLinearLayout(List<Tuple<string, EnumTextStyle>> list, LinearLayout layout)
        {
            for (int i = 0; i < list.Count; i++)
            {
                string text = list[i].Item1;
                EnumTextStyle textType = list[i].Item2;
                // The empty check keeps a blank string from producing an empty row that would
                // still carry its style's padding.
                if (text.Length != 0)
                {
                    // Inflated with no parent, so the XML root's layout parameters are not
                    // applied. AddView below then gives the view the LinearLayout's default
                    // parameters.
                    TextView textView = (TextView)LayoutInflater.Inflate(Resource.Layout.TextView, null);
                    textView.Text = text;

                    // A style not handled in this switch keeps whatever typeface and padding the
                    // inflated TextView layout defines. All padding values are pixels from
                    // GetDimension, truncated to int.
                    switch (textType)
                    {
                        case EnumTextStyle.Normal:
                            textView.Typeface = RCFontManager.Body;
                            break;

                        // Heading is bold, with textControlMargin of top padding to separate it
                        // from the previous entry.
                        case EnumTextStyle.Heading:
                            textView.SetPadding(0, (int)this.Resources.GetDimension(Resource.Dimension.textControlMargin), 0, 0);
                            textView.Typeface = RCFontManager.BodyBold;
                            break;

                        // Title gets an explicit pixel font size from TitleFontSize, top padding
                        // of textControlMargin, bottom padding of normalControlMargin, and a bold
                        // font. Px is used because GetDimension has already converted the
                        // dimension to pixels; passing that number with the default SP unit would
                        // scale it a second time.
                        case EnumTextStyle.Title:
                            textView.SetTextSize(Android.Util.ComplexUnitType.Px, (int)this.Resources.GetDimension(Resource.Dimension.TitleFontSize));
                            textView.SetPadding(0,
                                                (int)this.Resources.GetDimension(Resource.Dimension.textControlMargin),
                                                0,
                                                (int)this.Resources.GetDimension(Resource.Dimension.normalControlMargin));
                            textView.Typeface = RCFontManager.BodyBold;
                            break;

                        // BulletPoint is indented by textControlMargin on the left, with no extra
                        // vertical space, so consecutive bullets sit directly under each other.
                        case EnumTextStyle.BulletPoint:
                            textView.SetPadding((int)this.Resources.GetDimension(Resource.Dimension.textControlMargin), 0, 0, 0);
                            textView.Typeface = RCFontManager.Body;
                            break;

                        // NormalHeading and NormalBulletPoint render identically: regular Body
                        // font with heading-style top padding only. Neither gets a left indent.
                        case EnumTextStyle.NormalHeading:
                            textView.SetPadding(0, (int)this.Resources.GetDimension(Resource.Dimension.textControlMargin), 0, 0);
                            textView.Typeface = RCFontManager.Body;
                            break;
                        case EnumTextStyle.NormalBulletPoint:
                             textView.SetPadding(0, (int)this.Resources.GetDimension(Resource.Dimension.textControlMargin), 0, 0);
                            textView.Typeface = RCFontManager.Body;
                            break;


                    }
                    // Colour is set after the switch, so every style shares text_color regardless
                    // of which case ran.
                    textView.SetTextColor(this.Resources.GetColor(Resource.Color.text_color));
                    layout.AddView(textView);
                }
            }
        }
        /// <summary>
        /// Renders the same way as the string overload, but each entry holds a string resource id.
        /// The id is resolved with GetString here, so the text follows the device locale at the
        /// moment the page is built.
        /// </summary>
        private void AddTextViewsToLinearLayout(List<Tuple<int, EnumTextStyle>> list, LinearLayout layout)
        {
            for (int i = 0; i < list.Count; i++)
            {
                int textResourceId = list[i].Item1;
                EnumTextStyle textType = list[i].Item2;
                // An id whose string is empty in the current locale is skipped by the check below.
                // An id that does not exist makes GetString throw Resources.NotFoundException,
                // which aborts the rest of the page.
                string textString = GetString(textResourceId);
                if (textString.Length != 0)
                {
                    TextView textView = (TextView)LayoutInflater.Inflate(Resource.Layout.TextView, null);
                    textView.Text = textString;
                    switch (textType)
                    {
                        case EnumTextStyle.Normal:
                            textView.Typeface = RCFontManager.Body;
                            break;

                        case EnumTextStyle.Heading:
                            textView.SetPadding(0, (int)this.Resources.GetDimension(Resource.Dimension.textControlMargin), 0, 0);
                            textView.Typeface = RCFontManager.BodyBold;
                            break;

                        case EnumTextStyle.Title:
                            textView.SetTextSize(Android.Util.ComplexUnitType.Px, (int)this.Resources.GetDimension(Resource.Dimension.TitleFontSize));
                            textView.SetPadding(0,
                                                (int)this.Resources.GetDimension(Resource.Dimension.textControlMargin),
                                                0,
                                                (int)this.Resources.GetDimension(Resource.Dimension.normalControlMargin));
                            textView.Typeface = RCFontManager.BodyBold;
                            break;

                        case EnumTextStyle.BulletPoint:
                            textView.SetPadding((int)this.Resources.GetDimension(Resource.Dimension.textControlMargin), 0, 0, 0);
                            textView.Typeface = RCFontManager.Body;
                            break;

                        case EnumTextStyle.NormalHeading:
                            textView.SetPadding(0, (int)this.Resources.GetDimension(Resource.Dimension.textControlMargin), 0, 0);
                            textView.Typeface = RCFontManager.Body;
                            break;
                        case EnumTextStyle.NormalBulletPoint:
                            textView.SetPadding(0, (int)this.Resources.GetDimension(Resource.Dimension.textControlMargin), 0, 0);
                            textView.Typeface = RCFontManager.Body;
                            break;
                    }
                    textView.SetTextColor(this.Resources.GetColor(Resource.Color.text_color));
                    layout.AddView(textView);
                }
            }
        }
        /// <summary>
        /// Up navigation from the toolbar closes this activity, returning to the previous screen.
        /// Returning true reports the event as handled.
        /// </summary>
        public override bool OnSupportNavigateUp()
        {
            Finish();
            return true;
        }

        /// <summary>
        /// Builds the FAQ list with strings already resolved. The header string comes first as a
        /// Heading, every question is a Heading and every answer is Normal. Some pairs depend on
        /// IsMfModeActive and ConnexsubBrands. With IsMfModeActive false and a brand other than
        /// EnumBrandCode.Medel the list has 33 entries; with IsMfModeActive false and
        /// EnumBrandCode.Medel it has 27; with IsMfModeActive true it has 23.
        /// </summary>
        private List<Tuple<string, EnumTextStyle>> GetFAQText()
        {
            List<Tuple<string, EnumTextStyle>> faqTextList = new List<Tuple<string, EnumTextStyle>>();
            faqTextList.Add(new Tuple<string, EnumTextStyle>(GetString(Resource.String.FAQ_HeaderText), EnumTextStyle.Heading));
            faqTextList.Add(new Tuple<string, EnumTextStyle>(GetString(Resource.String.faq_question1), EnumTextStyle.Heading));
            // Answer 1 is split over three Normal rows (answer1, answer1_a, answer1_b), so it
            // shows as three consecutive paragraphs.
            faqTextList.Add(new Tuple<string, EnumTextStyle>(GetString(Resource.String.faq_answer1), EnumTextStyle.Normal));
            faqTextList.Add(new Tuple<string, EnumTextStyle>(GetString(Resource.String.faq_answer1_a), EnumTextStyle.Normal));
            faqTextList.Add(new Tuple<string, EnumTextStyle>(GetString(Resource.String.faq_answer1_b), EnumTextStyle.Normal));

            // With IsMfModeActive false, exactly one question-6 pair is added: the _a variant for
            // EnumBrandCode.Medel and the plain one for any other brand.
            if (!ConfigurationManager.Instance.IsMfModeActive)
            {
                if (ConfigurationManager.Instance.ConnexsubBrands == EnumBrandCode.Medel)
                {
                    faqTextList.Add(new Tuple<string, EnumTextStyle>(GetString(Resource.String.faq_question6_a), EnumTextStyle.Heading));
                    faqTextList.Add(new Tuple<string, EnumTextStyle>(GetString(Resource.String.faq_answer6_a), EnumTextStyle.Normal));
                }
                else
                {
                    faqTextList.Add(new Tuple<string, EnumTextStyle>(GetString(Resource.String.faq_question6), EnumTextStyle.Heading));
                    faqTextList.Add(new Tuple<string, EnumTextStyle>(GetString(Resource.String.faq_answer6), EnumTextStyle.Normal));
                }
            }

            // Question 3 is kept only when IsMfModeActive is false and the brand is not
            // EnumBrandCode.Medel. It follows question 6, so on-screen order follows these blocks
            // rather than the question numbers.
            if (!ConfigurationManager.Instance.IsMfModeActive && ConfigurationManager.Instance.ConnexsubBrands != EnumBrandCode.Medel)
            {
                faqTextList.Add(new Tuple<string, EnumTextStyle>(GetString(Resource.String.faq_question3), EnumTextStyle.Heading));
                faqTextList.Add(new Tuple<string, EnumTextStyle>(GetString(Resource.String.faq_answer3), EnumTextStyle.Normal));
            }

            // Question 2 appears for every brand when IsMfModeActive is false. Its _a follow-up
            // appears only for brands other than EnumBrandCode.Medel.
            if (!ConfigurationManager.Instance.IsMfModeActive)
            {
                faqTextList.Add(new Tuple<string, EnumTextStyle>(GetString(Resource.String.faq_question2), EnumTextStyle.Heading));
                faqTextList.Add(new Tuple<string, EnumTextStyle>(GetString(Resource.String.faq_answer2), EnumTextStyle.Normal));

                if (ConfigurationManager.Instance.ConnexsubBrands != EnumBrandCode.Medel)
                {
                    faqTextList.Add(new Tuple<string, EnumTextStyle>(GetString(Resource.String.faq_question2_a), EnumTextStyle.Heading));
                    faqTextList.Add(new Tuple<string, EnumTextStyle>(GetString(Resource.String.faq_answer2_a), EnumTextStyle.Normal));
                }
            }

            // Same condition as the question 3 block, with the operands swapped. Because _c is
            // added after _a, the order is 2, 2_a, 2_c when all three are shown.
            if (ConfigurationManager.Instance.ConnexsubBrands != EnumBrandCode.Medel && !ConfigurationManager.Instance.IsMfModeActive)
            {
                faqTextList.Add(new Tuple<string, EnumTextStyle>(GetString(Resource.String.faq_question2_c), EnumTextStyle.Heading));
                faqTextList.Add(new Tuple<string, EnumTextStyle>(GetString(Resource.String.faq_answer2_c), EnumTextStyle.Normal));
            }

            // From here on the pairs are unconditional and appear in every configuration, in the
            // order 4, 5, then 7 through 13. Question 6 was already placed above.
            faqTextList.Add(new Tuple<string, EnumTextStyle>(GetString(Resource.String.faq_question4), EnumTextStyle.Heading));
            faqTextList.Add(new Tuple<string, EnumTextStyle>(GetString(Resource.String.faq_answer4), EnumTextStyle.Normal));
            faqTextList.Add(new Tuple<string, EnumTextStyle>(GetString(Resource.String.faq_question5), EnumTextStyle.Heading));
            faqTextList.Add(new Tuple<string, EnumTextStyle>(GetString(Resource.String.faq_answer5), EnumTextStyle.Normal));
            faqTextList.Add(new Tuple<string, EnumTextStyle>(GetString(Resource.String.faq_question7), EnumTextStyle.Heading));
            faqTextList.Add(new Tuple<string, EnumTextStyle>(GetString(Resource.String.faq_answer7), EnumTextStyle.Normal));
            faqTextList.Add(new Tuple<string, EnumTextStyle>(GetString(Resource.String.faq_question8), EnumTextStyle.Heading));
            faqTextList.Add(new Tuple<string, EnumTextStyle>(GetString(Resource.String.faq_answer8), EnumTextStyle.Normal));

            faqTextList.Add(new Tuple<string, EnumTextStyle>(GetString(Resource.String.faq_question9), EnumTextStyle.Heading));
            faqTextList.Add(new Tuple<string, EnumTextStyle>(GetString(Resource.String.faq_answer9), EnumTextStyle.Normal));
            faqTextList.Add(new Tuple<string, EnumTextStyle>(GetString(Resource.String.faq_question10), EnumTextStyle.Heading));
            faqTextList.Add(new Tuple<string, EnumTextStyle>(GetString(Resource.String.faq_answer10), EnumTextStyle.Normal));
            faqTextList.Add(new Tuple<string, EnumTextStyle>(GetString(Resource.String.faq_question11), EnumTextStyle.Heading));
            faqTextList.Add(new Tuple<string, EnumTextStyle>(GetString(Resource.String.faq_answer11), EnumTextStyle.Normal));

            faqTextList.Add(new Tuple<string, EnumTextStyle>(GetString(Resource.String.faq_question12), EnumTextStyle.Heading));
            faqTextList.Add(new Tuple<string, EnumTextStyle>(GetString(Resource.String.faq_answer12), EnumTextStyle.Normal));

            faqTextList.Add(new Tuple<string, EnumTextStyle>(GetString(Resource.String.faq_question13), EnumTextStyle.Heading));
            faqTextList.Add(new Tuple<string, EnumTextStyle>(GetString(Resource.String.faq_answer13), EnumTextStyle.Normal));

            return faqTextList;
        }

        /// <summary>
        /// Returns 71 id/style pairs in display order, starting with a single Title. Ids stay
        /// unresolved until the int overload of AddTextViewsToLinearLayout looks them up, so any
        /// entry whose string is empty in the current locale is dropped at render time.
        /// </summary>
        private List<Tuple<int, EnumTextStyle>> GetPrivacyPolicyText()
        {
            List<Tuple<int, EnumTextStyle>> PrivacyPolicyText = new List<Tuple<int, EnumTextStyle>>();
            PrivacyPolicyText.Add(new Tuple<int, EnumTextStyle>(Resource.String.PrivacyPolicy_Header, EnumTextStyle.Title));
            PrivacyPolicyText.Add(new Tuple<int, EnumTextStyle>(Resource.String.PrivacyPolicy_Cochlear, EnumTextStyle.Heading));
            PrivacyPolicyText.Add(new Tuple<int, EnumTextStyle>(Resource.String.PrivacyPolicy_CochlearText, EnumTextStyle.Normal));
            PrivacyPolicyText.Add(new Tuple<int, EnumTextStyle>(Resource.String.PrivacyPolicy_CochlearText1, EnumTextStyle.Normal));
            PrivacyPolicyText.Add(new Tuple<int, EnumTextStyle>(Resource.String.PrivacyPolicy_CochlearText2, EnumTextStyle.Heading));
            PrivacyPolicyText.Add(new Tuple<int, EnumTextStyle>(Resource.String.PrivacyPolicy_CochlearText3, EnumTextStyle.Normal));
            PrivacyPolicyText.Add(new Tuple<int, EnumTextStyle>(Resource.String.PrivacyPolicy_CochlearText4, EnumTextStyle.Normal));
            PrivacyPolicyText.Add(new Tuple<int, EnumTextStyle>(Resource.String.PrivacyPolicy_CochlearText5, EnumTextStyle.Heading));
            PrivacyPolicyText.Add(new Tuple<int, EnumTextStyle>(Resource.String.PrivacyPolicy_CochlearText6, EnumTextStyle.Normal));
            PrivacyPolicyText.Add(new Tuple<int, EnumTextStyle>(Resource.String.PrivacyPolicy_CochlearText7, EnumTextStyle.Heading));
            PrivacyPolicyText.Add(new Tuple<int, EnumTextStyle>(Resource.String.PrivacyPolicy_CochlearText8, EnumTextStyle.Normal));
            PrivacyPolicyText.Add(new Tuple<int, EnumTextStyle>(Resource.String.PrivacyPolicy_NameDataPrivacy, EnumTextStyle.Heading));
            PrivacyPolicyText.Add(new Tuple<int, EnumTextStyle>(Resource.String.PrivacyPolicy_NameDataPrivacyText, EnumTextStyle.Heading));
            PrivacyPolicyText.Add(new Tuple<int, EnumTextStyle>(Resource.String.PrivacyPolicy_NameDataPrivacyText1, EnumTextStyle.Normal));
            PrivacyPolicyText.Add(new Tuple<int, EnumTextStyle>(Resource.String.PrivacyPolicy_NameDataPrivacyText2, EnumTextStyle.Heading));
            PrivacyPolicyText.Add(new Tuple<int, EnumTextStyle>(Resource.String.PrivacyPolicy_NameDataPrivacyText3, EnumTextStyle.Normal));
            PrivacyPolicyText.Add(new Tuple<int, EnumTextStyle>(Resource.String.PrivacyPolicy_NameDataPrivacyText4, EnumTextStyle.Heading));
            PrivacyPolicyText.Add(new Tuple<int, EnumTextStyle>(Resource.String.PrivacyPolicy_NameDataPrivacyText5, EnumTextStyle.Normal));
            PrivacyPolicyText.Add(new Tuple<int, EnumTextStyle>(Resource.String.PrivacyPolicy_NameDataPrivacyText6, EnumTextStyle.Heading));
            PrivacyPolicyText.Add(new Tuple<int, EnumTextStyle>(Resource.String.PrivacyPolicy_NameDataPrivacyText7, EnumTextStyle.Heading));
            PrivacyPolicyText.Add(new Tuple<int, EnumTextStyle>(Resource.String.PrivacyPolicy_NameAboutPrivacy, EnumTextStyle.Normal));
            PrivacyPolicyText.Add(new Tuple<int, EnumTextStyle>(Resource.String.PrivacyPolicy_NameAboutPrivacyText, EnumTextStyle.Heading));
            PrivacyPolicyText.Add(new Tuple<int, EnumTextStyle>(Resource.String.PrivacyPolicy_NameAboutPrivacyText1, EnumTextStyle.Normal));
            PrivacyPolicyText.Add(new Tuple<int, EnumTextStyle>(Resource.String.PrivacyPolicy_NameAboutPrivacyText2, EnumTextStyle.Heading));
            PrivacyPolicyText.Add(new Tuple<int, EnumTextStyle>(Resource.String.PrivacyPolicy_NameAboutPrivacyText3, EnumTextStyle.Normal));
            PrivacyPolicyText.Add(new Tuple<int, EnumTextStyle>(Resource.String.PrivacyPolicy_NameAboutPrivacyText4, EnumTextStyle.Heading));
            PrivacyPolicyText.Add(new Tuple<int, EnumTextStyle>(Resource.String.PrivacyPolicy_NameAboutPrivacyText5, EnumTextStyle.Normal));
            PrivacyPolicyText.Add(new Tuple<int, EnumTextStyle>(Resource.String.PrivacyPolicy_NameAboutPrivacyText6, EnumTextStyle.Heading));
            PrivacyPolicyText.Add(new Tuple<int, EnumTextStyle>(Resource.String.PrivacyPolicy_NameAboutPrivacyText7, EnumTextStyle.Heading));
            PrivacyPolicyText.Add(new Tuple<int, EnumTextStyle>(Resource.String.PrivacyPolicy_NameAboutPrivacyText8, EnumTextStyle.Normal));
            PrivacyPolicyText.Add(new Tuple<int, EnumTextStyle>(Resource.String.PrivacyPolicy_NameAboutPrivacyText9, EnumTextStyle.Heading));
            PrivacyPolicyText.Add(new Tuple<int, EnumTextStyle>(Resource.String.PrivacyPolicy_NamePrivacyNotice, EnumTextStyle.Normal));
            PrivacyPolicyText.Add(new Tuple<int, EnumTextStyle>(Resource.String.PrivacyPolicy_PrivacyNoticeText, EnumTextStyle.Heading));
            PrivacyPolicyText.Add(new Tuple<int, EnumTextStyle>(Resource.String.PrivacyPolicy_PrivacyNoticeText1, EnumTextStyle.Heading));
            PrivacyPolicyText.Add(new Tuple<int, EnumTextStyle>(Resource.String.PrivacyPolicy_PrivacyNoticeText2, EnumTextStyle.Normal));
            PrivacyPolicyText.Add(new Tuple<int, EnumTextStyle>(Resource.String.PrivacyPolicy_PrivacyNoticeText3, EnumTextStyle.Heading));
            PrivacyPolicyText.Add(new Tuple<int, EnumTextStyle>(Resource.String.PrivacyPolicy_PrivacyNoticeText4, EnumTextStyle.Normal));
            PrivacyPolicyText.Add(new Tuple<int, EnumTextStyle>(Resource.String.PrivacyPolicy_PrivacyNoticeText5, EnumTextStyle.Heading));
            PrivacyPolicyText.Add(new Tuple<int, EnumTextStyle>(Resource.String.PrivacyPolicy_PrivacyNoticeText6, EnumTextStyle.Normal));
            PrivacyPolicyText.Add(new Tuple<int, EnumTextStyle>(Resource.String.PrivacyPolicy_PrivacyNoticeText7, EnumTextStyle.Normal));
            PrivacyPolicyText.Add(new Tuple<int, EnumTextStyle>(Resource.String.PrivacyPolicy_PrivacyNoticeText8, EnumTextStyle.Heading));
            PrivacyPolicyText.Add(new Tuple<int, EnumTextStyle>(Resource.String.PrivacyPolicy_PrivacyNoticeText9, EnumTextStyle.Normal));
            PrivacyPolicyText.Add(new Tuple<int, EnumTextStyle>(Resource.String.PrivacyPolicy_PrivacyNoticeText10, EnumTextStyle.Heading));
            PrivacyPolicyText.Add(new Tuple<int, EnumTextStyle>(Resource.String.PrivacyPolicy_PrivacyNoticeText11, EnumTextStyle.Normal));
            PrivacyPolicyText.Add(new Tuple<int, EnumTextStyle>(Resource.String.PrivacyPolicy_PrivacyNoticeText12, EnumTextStyle.Heading));
            PrivacyPolicyText.Add(new Tuple<int, EnumTextStyle>(Resource.String.PrivacyPolicy_PrivacyNoticeText13, EnumTextStyle.Normal));
            PrivacyPolicyText.Add(new Tuple<int, EnumTextStyle>(Resource.String.PrivacyPolicy_PrivacyNoticeText14, EnumTextStyle.Heading));
            PrivacyPolicyText.Add(new Tuple<int, EnumTextStyle>(Resource.String.PrivacyPolicy_PrivacyNoticeText15, EnumTextStyle.Normal));
            PrivacyPolicyText.Add(new Tuple<int, EnumTextStyle>(Resource.String.PrivacyPolicy_PrivacyNoticeText16, EnumTextStyle.Heading));
            PrivacyPolicyText.Add(new Tuple<int, EnumTextStyle>(Resource.String.PrivacyPolicy_PrivacyNoticeText17, EnumTextStyle.Normal));
            PrivacyPolicyText.Add(new Tuple<int, EnumTextStyle>(Resource.String.PrivacyPolicy_PrivacyNoticeText18, EnumTextStyle.Heading));
            PrivacyPolicyText.Add(new Tuple<int, EnumTextStyle>(Resource.String.PrivacyPolicy_PrivacyNoticeText19, EnumTextStyle.Normal));
            PrivacyPolicyText.Add(new Tuple<int, EnumTextStyle>(Resource.String.PrivacyPolicy_PrivacyNoticeText20, EnumTextStyle.Heading));
            PrivacyPolicyText.Add(new Tuple<int, EnumTextStyle>(Resource.String.PrivacyPolicy_PrivacyNoticeText21, EnumTextStyle.Normal));
            PrivacyPolicyText.Add(new Tuple<int, EnumTextStyle>(Resource.String.PrivacyPolicy_PrivacyNoticeText22, EnumTextStyle.Heading));
            PrivacyPolicyText.Add(new Tuple<int, EnumTextStyle>(Resource.String.PrivacyPolicy_PrivacyNoticeText23, EnumTextStyle.Normal));
            PrivacyPolicyText.Add(new Tuple<int, EnumTextStyle>(Resource.String.PrivacyPolicy_PrivacyNoticeText24, EnumTextStyle.Heading));
            PrivacyPolicyText.Add(new Tuple<int, EnumTextStyle>(Resource.String.PrivacyPolicy_PrivacyNoticeText25, EnumTextStyle.Normal));
            PrivacyPolicyText.Add(new Tuple<int, EnumTextStyle>(Resource.String.PrivacyPolicy_PrivacyNoticeText26, EnumTextStyle.Heading));
            PrivacyPolicyText.Add(new Tuple<int, EnumTextStyle>(Resource.String.PrivacyPolicy_PrivacyNoticeText27, EnumTextStyle.Normal));
            PrivacyPolicyText.Add(new Tuple<int, EnumTextStyle>(Resource.String.PrivacyPolicy_PrivacyNoticeText28, EnumTextStyle.Heading));
            PrivacyPolicyText.Add(new Tuple<int, EnumTextStyle>(Resource.String.PrivacyPolicy_PrivacyNoticeText29, EnumTextStyle.Normal));
            // The only NormalHeading entry built in this class: it gets heading-style top spacing
            // but the regular Body font.
            PrivacyPolicyText.Add(new Tuple<int, EnumTextStyle>(Resource.String.PrivacyPolicy_PrivacyNoticeText30, EnumTextStyle.NormalHeading));
            PrivacyPolicyText.Add(new Tuple<int, EnumTextStyle>(Resource.String.PrivacyPolicy_PrivacyNoticeText31, EnumTextStyle.Heading));
            PrivacyPolicyText.Add(new Tuple<int, EnumTextStyle>(Resource.String.PrivacyPolicy_PrivacyNoticeText32, EnumTextStyle.Normal));
            PrivacyPolicyText.Add(new Tuple<int, EnumTextStyle>(Resource.String.PrivacyPolicy_PrivacyNoticeText33, EnumTextStyle.Heading));
            PrivacyPolicyText.Add(new Tuple<int, EnumTextStyle>(Resource.String.PrivacyPolicy_PrivacyNoticeText34, EnumTextStyle.Normal));
            PrivacyPolicyText.Add(new Tuple<int, EnumTextStyle>(Resource.String.PrivacyPolicy_PrivacyNoticeText35, EnumTextStyle.Heading));
            PrivacyPolicyText.Add(new Tuple<int, EnumTextStyle>(Resource.String.PrivacyPolicy_PrivacyNoticeText36, EnumTextStyle.Normal));
            // The last three entries are all Normal, so they render as consecutive paragraphs with
            // no extra top padding between them.
            PrivacyPolicyText.Add(new Tuple<int, EnumTextStyle>(Resource.String.PrivacyPolicy_PrivacyNoticeText37, EnumTextStyle.Normal));
            PrivacyPolicyText.Add(new Tuple<int, EnumTextStyle>(Resource.String.PrivacyPolicy_PrivacyNoticeText38, EnumTextStyle.Normal));
            return PrivacyPolicyText;
        }

        /// <summary>
        /// Returns one of two id/style blocks for the corporate page: true gives 3 entries and
        /// false gives 21. The caller draws a divider between the blocks and requests each flag
        /// value once.
        /// </summary>
        private List<Tuple<int, EnumTextStyle>> GetCorporateInfoText(bool isCopyrightText)
        {
            List<Tuple<int, EnumTextStyle>> CorporateInfoText = new List<Tuple<int, EnumTextStyle>>();
            if (isCopyrightText)
            {
                CorporateInfoText.Add(new Tuple<int, EnumTextStyle>(Resource.String.CorporateGooglePlay_Title, EnumTextStyle.Title));
                CorporateInfoText.Add(new Tuple<int, EnumTextStyle>(Resource.String.CorporateGooglePlayText, EnumTextStyle.Normal));
                CorporateInfoText.Add(new Tuple<int, EnumTextStyle>(Resource.String.CorporateGooglePlayText1, EnumTextStyle.Normal));
            }
            else
            {
                CorporateInfoText.Add(new Tuple<int, EnumTextStyle>(Resource.String.MyCorporateInformation_Title, EnumTextStyle.Title));
                CorporateInfoText.Add(new Tuple<int, EnumTextStyle>(Resource.String.MyCorporateInformation_SubTitle, EnumTextStyle.Heading));
                CorporateInfoText.Add(new Tuple<int, EnumTextStyle>(Resource.String.MyCorporateInformationText, EnumTextStyle.Normal));
                CorporateInfoText.Add(new Tuple<int, EnumTextStyle>(Resource.String.MyCorporateInformationText1, EnumTextStyle.Normal));
                CorporateInfoText.Add(new Tuple<int, EnumTextStyle>(Resource.String.MyCorporateInformationText2, EnumTextStyle.Normal));
                CorporateInfoText.Add(new Tuple<int, EnumTextStyle>(Resource.String.MyCorporateInformation_TitleText3, EnumTextStyle.Heading));
                CorporateInfoText.Add(new Tuple<int, EnumTextStyle>(Resource.String.MyCorporateInformationText4, EnumTextStyle.Normal));
                CorporateInfoText.Add(new Tuple<int, EnumTextStyle>(Resource.String.MyCorporateInformationText5, EnumTextStyle.Normal));
                CorporateInfoText.Add(new Tuple<int, EnumTextStyle>(Resource.String.MyCorporateInformationText6, EnumTextStyle.Normal));
                CorporateInfoText.Add(new Tuple<int, EnumTextStyle>(Resource.String.MyCorporateInformationText7, EnumTextStyle.Normal));
                CorporateInfoText.Add(new Tuple<int, EnumTextStyle>(Resource.String.MyCorporateInformationText8, EnumTextStyle.Normal));
                CorporateInfoText.Add(new Tuple<int, EnumTextStyle>(Resource.String.MyCorporateInformationText9, EnumTextStyle.Normal));
                CorporateInfoText.Add(new Tuple<int, EnumTextStyle>(Resource.String.MyCorporateInformationText10, EnumTextStyle.Normal));
                // A second Title partway through the block, so this entry gets the larger Title
                // size plus top and bottom padding in the middle of the list.
                CorporateInfoText.Add(new Tuple<int, EnumTextStyle>(Resource.String.MyCorporateInformation_TitleText11, EnumTextStyle.Title));
                CorporateInfoText.Add(new Tuple<int, EnumTextStyle>(Resource.String.MyCorporateInformationText12, EnumTextStyle.Normal));
                CorporateInfoText.Add(new Tuple<int, EnumTextStyle>(Resource.String.MyCorporateInformationText13, EnumTextStyle.Normal));
                CorporateInfoText.Add(new Tuple<int, EnumTextStyle>(Resource.String.MyCorporateInformationText14, EnumTextStyle.Normal));
                CorporateInfoText.Add(new Tuple<int, EnumTextStyle>(Resource.String.MyCorporateInformationText15, EnumTextStyle.Normal));
                CorporateInfoText.Add(new Tuple<int, EnumTextStyle>(Resource.String.MyCorporateInformationText16, EnumTextStyle.Normal));
                CorporateInfoText.Add(new Tuple<int, EnumTextStyle>(Resource.String.MyCorporateInformationText17, EnumTextStyle.Normal));
                CorporateInfoText.Add(new Tuple<int, EnumTextStyle>(Resource.String.MyCorporateInformationText18, EnumTextStyle.Normal));
            }
            return CorporateInfoText;
        }
        /// <summary>
        /// Returns 66 id/style pairs for the terms page in display order: one Title, then Heading,
        /// Normal and indented BulletPoint entries. The position in this list, not the number in
        /// each resource name, sets the on-screen order.
        /// </summary>
        private List<Tuple<int, EnumTextStyle>> GetTermOfUseText()
        {
            List<Tuple<int, EnumTextStyle>> TermOfUseTextList = new List<Tuple<int, EnumTextStyle>>();
            TermOfUseTextList.Add(new Tuple<int, EnumTextStyle>(Resource.String.TermOfUse_Title, EnumTextStyle.Title));
            TermOfUseTextList.Add(new Tuple<int, EnumTextStyle>(Resource.String.TermOfUse_Definitions, EnumTextStyle.Heading));
            TermOfUseTextList.Add(new Tuple<int, EnumTextStyle>(Resource.String.TermOfUse_DefinitionsText,EnumTextStyle.Normal));
            TermOfUseTextList.Add(new Tuple<int, EnumTextStyle>(Resource.String.TermOfUse_DefinitionsText1,EnumTextStyle.Normal));
            TermOfUseTextList.Add(new Tuple<int, EnumTextStyle>(Resource.String.TermOfUse_DefinitionsText2,EnumTextStyle.Normal));
            TermOfUseTextList.Add(new Tuple<int, EnumTextStyle>(Resource.String.TermOfUse_DefinitionsText3,EnumTextStyle.Normal));
            TermOfUseTextList.Add(new Tuple<int, EnumTextStyle>(Resource.String.TermOfUse_DefinitionsText4, EnumTextStyle.Heading));
            TermOfUseTextList.Add(new Tuple<int, EnumTextStyle>(Resource.String.TermOfUse_DefinitionsText5,EnumTextStyle.Normal));
            TermOfUseTextList.Add(new Tuple<int, EnumTextStyle>(Resource.String.TermOfUse_DefinitionsText6,EnumTextStyle.Normal));
            TermOfUseTextList.Add(new Tuple<int, EnumTextStyle>(Resource.String.TermOfUse_DefinitionsText7,EnumTextStyle.Heading));
            TermOfUseTextList.Add(new Tuple<int, EnumTextStyle>(Resource.String.TermOfUse_DefinitionsText8,EnumTextStyle.Normal));
            // Consecutive BulletPoint entries render as an indented run beneath the preceding
            // Normal paragraph.
            TermOfUseTextList.Add(new Tuple<int, EnumTextStyle>(Resource.String.TermOfUse_DefinitionsText9,EnumTextStyle.BulletPoint));
            TermOfUseTextList.Add(new Tuple<int, EnumTextStyle>(Resource.String.TermOfUse_DefinitionsText10,EnumTextStyle.BulletPoint));
            TermOfUseTextList.Add(new Tuple<int, EnumTextStyle>(Resource.String.TermOfUse_DefinitionsText11,EnumTextStyle.BulletPoint));
            TermOfUseTextList.Add(new Tuple<int, EnumTextStyle>(Resource.String.TermOfUse_DefinitionsText12,EnumTextStyle.Normal));
            TermOfUseTextList.Add(new Tuple<int, EnumTextStyle>(Resource.String.TermOfUse_DefinitionsText13,EnumTextStyle.Normal));
            TermOfUseTextList.Add(new Tuple<int, EnumTextStyle>(Resource.String.TermOfUse_DefinitionsText14,EnumTextStyle.Normal));
            TermOfUseTextList.Add(new Tuple<int, EnumTextStyle>(Resource.String.TermOfUse_DefinitionsText15,EnumTextStyle.Normal));
            TermOfUseTextList.Add(new Tuple<int, EnumTextStyle>(Resource.String.TermOfUse_DefinitionsText16,EnumTextStyle.Normal));
            TermOfUseTextList.Add(new Tuple<int, EnumTextStyle>(Resource.String.TermOfUse_DefinitionsText17,EnumTextStyle.Heading));
            TermOfUseTextList.Add(new Tuple<int, EnumTextStyle>(Resource.String.TermOfUse_DefinitionsText18,EnumTextStyle.Normal));
            TermOfUseTextList.Add(new Tuple<int, EnumTextStyle>(Resource.String.TermOfUse_DefinitionsText19,EnumTextStyle.Normal));
            TermOfUseTextList.Add(new Tuple<int, EnumTextStyle>(Resource.String.TermOfUse_DefinitionsText20,EnumTextStyle.Normal));
            TermOfUseTextList.Add(new Tuple<int, EnumTextStyle>(Resource.String.TermOfUse_DefinitionsText21,EnumTextStyle.Normal));
            TermOfUseTextList.Add(new Tuple<int, EnumTextStyle>(Resource.String.TermOfUse_DefinitionsText22,EnumTextStyle.Normal));
            TermOfUseTextList.Add(new Tuple<int, EnumTextStyle>(Resource.String.TermOfUse_DefinitionsText23,EnumTextStyle.Normal));
            TermOfUseTextList.Add(new Tuple<int, EnumTextStyle>(Resource.String.TermOfUse_DefinitionsText24,EnumTextStyle.Normal));
            TermOfUseTextList.Add(new Tuple<int, EnumTextStyle>(Resource.String.TermOfUse_DefinitionsText25,EnumTextStyle.Heading));
            TermOfUseTextList.Add(new Tuple<int, EnumTextStyle>(Resource.String.TermOfUse_DefinitionsText26,EnumTextStyle.Normal));
            TermOfUseTextList.Add(new Tuple<int, EnumTextStyle>(Resource.String.TermOfUse_DefinitionsText27,EnumTextStyle.Normal));
            TermOfUseTextList.Add(new Tuple<int, EnumTextStyle>(Resource.String.TermOfUse_DefinitionsText28,EnumTextStyle.Normal));
            TermOfUseTextList.Add(new Tuple<int, EnumTextStyle>(Resource.String.TermOfUse_DefinitionsText29,EnumTextStyle.Heading));
            TermOfUseTextList.Add(new Tuple<int, EnumTextStyle>(Resource.String.TermOfUse_DefinitionsText30,EnumTextStyle.Normal));
            TermOfUseTextList.Add(new Tuple<int, EnumTextStyle>(Resource.String.TermOfUse_DefinitionsText31,EnumTextStyle.BulletPoint));
            TermOfUseTextList.Add(new Tuple<int, EnumTextStyle>(Resource.String.TermOfUse_DefinitionsText32,EnumTextStyle.BulletPoint));
            TermOfUseTextList.Add(new Tuple<int, EnumTextStyle>(Resource.String.TermOfUse_DefinitionsText33,EnumTextStyle.BulletPoint));
            TermOfUseTextList.Add(new Tuple<int, EnumTextStyle>(Resource.String.TermOfUse_DefinitionsText34,EnumTextStyle.BulletPoint));
            TermOfUseTextList.Add(new Tuple<int, EnumTextStyle>(Resource.String.TermOfUse_DefinitionsText35,EnumTextStyle.BulletPoint));
            TermOfUseTextList.Add(new Tuple<int, EnumTextStyle>(Resource.String.TermOfUse_DefinitionsText36,EnumTextStyle.BulletPoint));
            TermOfUseTextList.Add(new Tuple<int, EnumTextStyle>(Resource.String.TermOfUse_DefinitionsText38,EnumTextStyle.Normal));
            TermOfUseTextList.Add(new Tuple<int, EnumTextStyle>(Resource.String.TermOfUse_DefinitionsText37,EnumTextStyle.Normal));
            TermOfUseTextList.Add(new Tuple<int, EnumTextStyle>(Resource.String.TermOfUse_DefinitionsText39,EnumTextStyle.Heading));
            TermOfUseTextList.Add(new Tuple<int, EnumTextStyle>(Resource.String.TermOfUse_DefinitionsText40,EnumTextStyle.Normal));
            TermOfUseTextList.Add(new Tuple<int, EnumTextStyle>(Resource.String.TermOfUse_DefinitionsText41,EnumTextStyle.Heading));
            TermOfUseTextList.Add(new Tuple<int, EnumTextStyle>(Resource.String.TermOfUse_DefinitionsText42,EnumTextStyle.Normal));
            TermOfUseTextList.Add(new Tuple<int, EnumTextStyle>(Resource.String.TermOfUse_DefinitionsText43,EnumTextStyle.Normal));
            TermOfUseTextList.Add(new Tuple<int, EnumTextStyle>(Resource.String.TermOfUse_DefinitionsText44,EnumTextStyle.Heading));
            TermOfUseTextList.Add(new Tuple<int, EnumTextStyle>(Resource.String.TermOfUse_DefinitionsText45,EnumTextStyle.Normal));
            TermOfUseTextList.Add(new Tuple<int, EnumTextStyle>(Resource.String.TermOfUse_DefinitionsText46, EnumTextStyle.Normal));
            TermOfUseTextList.Add(new Tuple<int, EnumTextStyle>(Resource.String.TermOfUse_DefinitionsText47,EnumTextStyle.Normal));
            TermOfUseTextList.Add(new Tuple<int, EnumTextStyle>(Resource.String.TermOfUse_DefinitionsText48,EnumTextStyle.Heading));
            TermOfUseTextList.Add(new Tuple<int, EnumTextStyle>(Resource.String.TermOfUse_DefinitionsText49,EnumTextStyle.Normal));
            TermOfUseTextList.Add(new Tuple<int, EnumTextStyle>(Resource.String.TermOfUse_DefinitionsText50,EnumTextStyle.Normal));
            TermOfUseTextList.Add(new Tuple<int, EnumTextStyle>(Resource.String.TermOfUse_DefinitionsText51,EnumTextStyle.BulletPoint));
            TermOfUseTextList.Add(new Tuple<int, EnumTextStyle>(Resource.String.TermOfUse_DefinitionsText52,EnumTextStyle.BulletPoint));
            TermOfUseTextList.Add(new Tuple<int, EnumTextStyle>(Resource.String.TermOfUse_DefinitionsText53,EnumTextStyle.BulletPoint));
            TermOfUseTextList.Add(new Tuple<int, EnumTextStyle>(Resource.String.TermOfUse_DefinitionsText55,EnumTextStyle.Normal));
            TermOfUseTextList.Add(new Tuple<int, EnumTextStyle>(Resource.String.TermOfUse_DefinitionsText56,EnumTextStyle.Normal));
            TermOfUseTextList.Add(new Tuple<int, EnumTextStyle>(Resource.String.TermOfUse_DefinitionsText57,EnumTextStyle.Normal));
            TermOfUseTextList.Add(new Tuple<int, EnumTextStyle>(Resource.String.TermOfUse_DefinitionsText58,EnumTextStyle.Heading));
            TermOfUseTextList.Add(new Tuple<int, EnumTextStyle>(Resource.String.TermOfUse_DefinitionsText59,EnumTextStyle.Normal));
            TermOfUseTextList.Add(new Tuple<int, EnumTextStyle>(Resource.String.TermOfUse_DefinitionsText60,EnumTextStyle.Heading));
            TermOfUseTextList.Add(new Tuple<int, EnumTextStyle>(Resource.String.TermOfUse_DefinitionsText61,EnumTextStyle.Normal));
            TermOfUseTextList.Add(new Tuple<int, EnumTextStyle>(Resource.String.TermOfUse_DefinitionsText62,EnumTextStyle.Normal));
            TermOfUseTextList.Add(new Tuple<int, EnumTextStyle>(Resource.String.TermOfUse_DefinitionsText63,EnumTextStyle.Normal));
            TermOfUseTextList.Add(new Tuple<int, EnumTextStyle>(Resource.String.TermOfUse_DefinitionsText64,EnumTextStyle.Normal));
            return TermOfUseTextList;
        }
    }
}
