/*
 * Shows program slots 2 through 6 during setup; tapping one stores its number on the shared app
 * instance and opens the setup finish screen. OnCreate inflates the layout and sets up the
 * toolbar, then wires each slot, whose click handler reads the number back from the slot's own
 * label. When the screen is shown again after setup has stopped running, it closes itself, so the
 * user cannot continue a cancelled setup.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Widget;
using System;
using System.Collections.Generic;
using Android.Content.PM;
using Android.Views;
using ARC.Core;
using Common.Core;

namespace com.siemens.hearing.arc.androidapp
{
    [Activity(Label = "SetupProgramNumber", ScreenOrientation = ScreenOrientation.Portrait, Theme = "@style/Theme.Default", ConfigurationChanges = Android.Content.PM.ConfigChanges.Orientation)]
    public class SetupProgramNumber : AppBaseActivity
    {
        View _toolbarMainView;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            SetContentView(Resource.Layout.SetupProgramNumber);
            _toolbarMainView = FindViewById<View>(Resource.Id.toolbarMain);
            InitializeToolbar(_toolbarMainView, Resource.String.setup_program, Constants.IsMiniProgram, null);
           
            InitProgramNumberLayouts();

            TextView textView = FindViewById<TextView>(Resource.Id.textview_selectprogram);
            textView.Typeface = RCFontManager.Body;
        }

        private void InitProgramNumberLayouts()
        {
            // The list order sets the numbers: index i is labelled i + 2, so layout_program02
            // shows "2" and layout_program06 shows "6".
            var viewList = new List<View>(new[]
            {
                FindViewById<View>(Resource.Id.layout_program02),
                FindViewById<View>(Resource.Id.layout_program03),
                FindViewById<View>(Resource.Id.layout_program04),
                FindViewById<View>(Resource.Id.layout_program05),
                FindViewById<View>(Resource.Id.layout_program06),
            });

            for (int i = 0; i < viewList.Count; i++)
            {
                View programView = viewList[i];

                TextView textView = programView.FindViewById<TextView>(Resource.Id.textview_programNumber);
                textView.Text = (i + 2) + "";
                textView.Typeface = RCFontManager.Body;

                // The number is parsed back from the tapped view's label, so the label text must
                // stay a plain integer; for example, tapping the fourth slot stores 5.
                programView.Click += (sender, e) =>
                {

                    if (sender is View programSelectView)
                    {
                        var idTextView = programSelectView.FindViewById<TextView>(Resource.Id.textview_programNumber);
                        ARCApp.AppInstance.SetupProgramNumber = Convert.ToInt32(idTextView.Text);
                    }


                    Intent finishSetupActivity = null;
                    
                        finishSetupActivity = new Intent(this, typeof(SetupFinish));
                    

                    // The finish screen is started without finishing this one, so this screen
                    // stays on the back stack and OnRestart decides whether it survives.
                    StartActivity(finishSetupActivity);
                };
            }
        }

        protected override void OnRestart()
        {
            //Do not allow to resume the program selection layout if setup was cancelled. 
            base.OnRestart();
            if (!ARCApp.AppInstance.IsSetupRunning)
                Finish();
        }

        public override bool OnSupportNavigateUp()
        {
            Finish();
            return true;
        }
    }
}
