/*
 * Lets the user mark which hearing programs are tinnitus programs. It shows as many of six fixed
 * program layouts as ARCApp.AppInstance.SetupProgramNumber says and labels them from 1 upward.
 * Each tap toggles a zero-based program index in the shared SetupTinitusNumber list. The Continue
 * and not-known buttons swap their enabled state and style depending on whether that list is
 * empty. Not-known stores -1 as NoOfTinnitusMasker and clears the list; both buttons then open
 * SetupFinish.
 */
using Android.App;
using Android.OS;
using Android.Views;
using Android.Widget;
using ARCApp = ARC.Core.ARCApp;
using ConfigurationManager = ARC.Core.ConfigurationManager;
using System.Collections.Generic;
using Android.Content;
using Android.Content.PM;

namespace com.siemens.hearing.arc.androidapp
{
    [Activity(Label = "SetupTinnitusProgramNumber", ScreenOrientation = ScreenOrientation.Portrait, Theme = "@style/Theme.Default", ConfigurationChanges = ConfigChanges.Orientation)]
    public class SetupTinnitusProgramNumber : AppBaseActivity
    {
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            SetContentView(Resource.Layout.ActivitySetupTinnitusProgramno);
            View toolbarMainView = FindViewById<View>(Resource.Id.toolbarMain);
            InitializeToolbar(toolbarMainView, Resource.String.Setup_Circuit_Headline, true);
            TextView setupTitleView = FindViewById<TextView>(Resource.Id.textViewSetupProgramsTitle);
            setupTitleView.Typeface = RCFontManager.Body;
            InitProgramNumberLayouts();
        }


        /// <summary>
        /// Opens SetupFinish without finishing this activity, so it stays on the back stack.
        /// </summary>
        private void FinishInstallation()
        {
            Intent setupFinish = new Intent(this, typeof(SetupFinish));
            StartActivity(setupFinish);

        }
        private void InitProgramNumberLayouts()
        {
            // The order of this list fixes the labels. Index 0 is programNumberLayout11, labelled
            // 1; programNumberLayout1 is labelled 2, and so on. SetupProgramNumber must be at most
            // 6, the length of the list.
            var programNumberLayouts = new List<View>
            {
                FindViewById<View>(Resource.Id.programNumberLayout11), FindViewById<View>(Resource.Id.programNumberLayout1), FindViewById<View>(Resource.Id.programNumberLayout2),
                FindViewById<View>(Resource.Id.programNumberLayout3), FindViewById<View>(Resource.Id.programNumberLayout4), FindViewById<View>(Resource.Id.programNumberLayout5)
            };

            // Each visit starts with an empty selection, so the button states below begin from the
            // empty case.
            ARCApp.AppInstance.SetupTinitusNumber.Clear();

            Button Continue_setup = FindViewById<Button>(Resource.Id.buttonSetupContinue);
            Continue_setup.Visibility = ViewStates.Visible;
            // Continue starts with the SetupProgramButton_Continue style. The tap handler swaps
            // the two styles between the buttons as the selection changes.
            Continue_setup.SetTextAppearance(this, Resource.Style.SetupProgramButton_Continue);
            Button notKnownProgramNumber = (Button)FindViewById<View>(Resource.Id.buttonSetupNotknown);
            notKnownProgramNumber.Visibility = ViewStates.Visible;
            Continue_setup.Typeface = RCFontManager.Body;
            notKnownProgramNumber.Typeface = RCFontManager.Body;

            for (int i = 0; i < ARCApp.AppInstance.SetupProgramNumber; i++)
            {
                var programNumberLayout = programNumberLayouts[i];
                programNumberLayout.Visibility = ViewStates.Visible;

                var programNumber = programNumberLayout.FindViewById<TextView>(Resource.Id.textProgramnumber);
                // The label is one-based. The tap handler parses it back and subtracts one, so
                // tapping the layout labelled 3 toggles index 2.
                programNumber.Text = (i + 1) + "";
                programNumber.Typeface = RCFontManager.Body;

                programNumberLayout.Click += (sender, e) =>
                {
                    var view = sender as View;
                    if (view != null)
                    {
                        TextView programTextView = view.FindViewById<TextView>(Resource.Id.textProgramnumber);
                        int tempId = System.Convert.ToInt32(programTextView.Text);
                        tempId--;
                        // The index is boxed to object before it is looked up, added or removed in
                        // SetupTinitusNumber.
                        var tempObject = (object)tempId;
                        if (ARCApp.AppInstance.SetupTinitusNumber.Contains(tempObject))
                        {
                            ARCApp.AppInstance.SetupTinitusNumber.Remove(tempObject);
                        }
                        else
                        {
                            ARCApp.AppInstance.SetupTinitusNumber.Add(tempObject);
                        }

                        var setupTinnitusSelectedImageView = view.FindViewById<ImageView>(Resource.Id.imageViewTinnitusSelectedCross);
                        setupTinnitusSelectedImageView.SetImageResource(Resource.Drawable.SetupProgramTrueMark);

                        // The check mark's visibility, not the list, decides the visual toggle.
                        // Showing the mark also gives it the program number as its content
                        // description and marks the layout selected.
                        if (setupTinnitusSelectedImageView.Visibility == ViewStates.Invisible || setupTinnitusSelectedImageView.Visibility == ViewStates.Gone)
                        {
                            setupTinnitusSelectedImageView.Visibility = ViewStates.Visible;
                            setupTinnitusSelectedImageView.ContentDescription = programTextView.Text;
                            programNumberLayout.Selected = true;
                        }
                        else
                        {
                            setupTinnitusSelectedImageView.Visibility = ViewStates.Invisible;
                            programNumberLayout.Selected = false;
                            // Once the last selection is removed, Continue is disabled and
                            // not-known is enabled again.
                            if (ARCApp.AppInstance.SetupTinitusNumber.Count <= 0)
                            {
                                Continue_setup.SetTextAppearance(this, Resource.Style.SetupProgramButton_Continue);
                                Continue_setup.Enabled = false;
                                Continue_setup.Typeface = RCFontManager.Body;
                                notKnownProgramNumber.SetTextAppearance(this, Resource.Style.SetupProgramButton_NotKnown);
                                notKnownProgramNumber.Enabled = true;
                                notKnownProgramNumber.Typeface = RCFontManager.Body;

                            }
                        }
                        // Any remaining selection enables Continue and disables not-known, with
                        // the styles swapped from the empty case.
                        if (ARCApp.AppInstance.SetupTinitusNumber.Count > 0)
                        {
                            Continue_setup.SetTextAppearance(this, Resource.Style.SetupProgramButton_NotKnown);
                            Continue_setup.Enabled = true;
                            Continue_setup.Typeface = RCFontManager.Body;
                            notKnownProgramNumber.SetTextAppearance(this, Resource.Style.SetupProgramButton_Continue);
                            notKnownProgramNumber.Enabled = false;
                            notKnownProgramNumber.Typeface = RCFontManager.Body;
                        }
                    }
                };
            }
            notKnownProgramNumber.Click += (sender, e) =>
            {
                // The not-known answer stores -1, as a string, in NoOfTinnitusMasker. The list is
                // cleared so no indices go along with it.
                var notKnownTinnitusProgramNumber = -1;
                ConfigurationManager.Instance.NoOfTinnitusMasker  = notKnownTinnitusProgramNumber.ToString();
                ARCApp.AppInstance.SetupTinitusNumber.Clear();
                FinishInstallation();
            };

            // Continue leaves the selected indices in SetupTinitusNumber and opens SetupFinish.
            Continue_setup.Click += (sender, e) =>
            {
                FinishInstallation();
            };
        }

        protected override void OnRestart()
        {
            base.OnRestart();
            if (!ARCApp.AppInstance.IsSetupRunning)
            {
                Finish();
            }
        }
        public override bool OnSupportNavigateUp()
        {
            Finish();
            return true;
        }
    }
}
