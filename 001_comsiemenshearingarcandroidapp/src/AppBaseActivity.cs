/*
 * Base activity for the app's screens. On each resume it records itself in ARCApp.ActivityContext,
 * applies the language, starts tracking and may hand navigation to the version checker. OnStop
 * raises a flag only when the whole app has gone to the background, and OnRestart consumes that
 * flag to rerun the server backend check. Subclasses build their toolbar from a layout with one of
 * the two initializers, after which the home/up helpers can adjust it. A static headset check
 * reads the system audio service through the app-wide context.
 */
using System;
using Android.App;
using Android.Content.PM;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Media;
using Android.OS;
using Android.Support.V7.App;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using ARC.Core;
using Common.Core;
using Common.Core.App;
using Toolbar = Android.Support.V7.Widget.Toolbar;

namespace com.siemens.hearing.arc.androidapp
{
    [Activity(Label = "SetupWelcome", Theme = "@style/Theme.Default", ScreenOrientation = ScreenOrientation.Portrait, ConfigurationChanges = ConfigChanges.Orientation)]
    public class AppBaseActivity : AppCompatActivity
    {

        View _toolbarMainView;
        ImageView actionBarUp;
        ImageView actionBarHome;
        Toolbar _toolBar;
        TextView _toolbarTitle;
        /// <summary>
        /// Set in OnStop only when the app as a whole moved to the background and cleared in
        /// OnRestart. A restart from within the app, such as returning from another of its screens,
        /// therefore does not repeat the backend check.
        /// </summary>
        bool IsAppFromBackground = false;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            // Android requires window features to be requested before content is added, so this
            // must run before any subclass calls SetContentView.
            RequestWindowFeature(WindowFeatures.NoTitle); //Will hide the title
        }

        protected override void OnResume()
        {
            base.OnResume();
            // Set on every resume, so ARCApp.ActivityContext holds the activity resumed most
            // recently.
            ARCApp.ActivityContext = this;

            LocalizationManager.UpdateLanguage(this);

            OmnitureTracking.StartTracking();

            // Navigation goes to the version checker only while no backend check has begun or
            // finished. Once one is under way or done, resuming does nothing here.
            if (!VersionChecker.Instance.DidBeginServerBackendCheck && !VersionChecker.Instance.DidCompleteServerBackendCheck)
            {
                VersionChecker.Instance.HandleNavigation();
            }
        }

        protected override void OnRestart()
        {
            base.OnRestart();

            if (IsAppFromBackground)
            {
                // The check runs before the flag is cleared, so only the first restart after
                // coming back from the background triggers it.
                VersionChecker.Instance.ServerBackendCheck();
                IsAppFromBackground = false;
            }
        }

        protected override void OnPause()
        {
            base.OnPause();

            OmnitureTracking.StopTracking();

        }

        protected override void OnStop()
        {
            base.OnStop();

            OmnitureTracking.StopTracking();

            // If only this activity stopped while the app stays in front, the flag is left
            // unchanged.
            if (!ARCApp.AppInstance.IsAppMovedToBackground()) {
                return;
            }

            IsAppFromBackground = true;
        }

        /// <summary>
        /// Initializes the toolbar.
        /// </summary>
        /// <param name="toolBarLayout">Tool bar layout.</param>
        /// <param name="titleResId">Title_ res identifier.</param>
        /// <param name="isHomeAsUpEnabled">If set to <c>true</c> is home as up enabled.</param>
        public void InitializeToolbar(View toolBarLayout, int titleResId, bool isHomeAsUpEnabled, String title = null)
        {
            _toolbarMainView = toolBarLayout;
            _toolBar = toolBarLayout.FindViewById<Toolbar>(Resource.Id.toolbar1);
            SetSupportActionBar(_toolBar);
            SupportActionBar.SetDisplayShowTitleEnabled(false);

            _toolbarTitle = toolBarLayout.FindViewById<TextView>(Resource.Id.toolbar_title);
            // A non-null title takes precedence over titleResId. With null, the text comes from
            // the resource id.
            if (title == null)
            {
                _toolbarTitle.SetText(titleResId);
            }
            else
            {
                _toolbarTitle.Text = title;
            }

            _toolbarTitle.Typeface = RCFontManager.BodyBold;
            _toolBar.SetBackgroundDrawable(new ColorDrawable(Resources.GetColor(Resource.Color.arcHeaderBackound)));
            _toolBar.SetBackgroundColor(Resources.GetColor(Resource.Color.arcHeaderBackound));

            _toolbarTitle.SetTextColor(Resources.GetColor(Resource.Color.arcHeaderText));

            //connfigure action bar title
            TextView actionBarTitle = FindViewById<TextView>(Resources.GetIdentifier("action_bar_title", "id", "android"));
            // GetIdentifier returns 0 when the platform has no id by that name, and FindViewById
            // then gives null. That is why each of these views is checked before use and stored
            // for ActionBarEnableHomeAsUp.
            actionBarUp = FindViewById<ImageView>(Resources.GetIdentifier("up", "id", "android"));
            actionBarHome = FindViewById<ImageView>(Resources.GetIdentifier("home", "id", "android"));

            if (actionBarHome != null)
            {
                actionBarHome.SetAdjustViewBounds(true);
            }

            if (actionBarTitle != null)
            {
                actionBarTitle.Typeface = RCFontManager.Headline;
                _toolBar.SetTitleTextColor(Resources.GetColor(Resource.Color.arcHeaderText));

                // GetDimension returns pixels as a float, which is truncated to int here.
                var leftPadding = (int)Resources.GetDimension(Resource.Dimension.mainscreen_padding);
                actionBarTitle.SetPadding(leftPadding, 0, 0, 0);
            }

            if (isHomeAsUpEnabled)
            {
                ActionBarEnableHomeAsUp();
            }

        }

        /// <summary>
        /// Initializes the toolbar for lock screen.
        /// </summary>
        /// <param name="toolBarLayout">Tool bar layout.</param>
        /// <param name="title">Title.</param>
        /// <param name="isHomeAsUpEnabled">If set to <c>true</c> is home as up enabled.</param>
        public void InitializeToolbarForLockScreen(View toolBarLayout, String title, bool isHomeAsUpEnabled)
        {
            // Same steps as InitializeToolbar, except the title is always the given string, with
            // no resource fallback.
            _toolbarMainView = toolBarLayout;
            _toolBar = toolBarLayout.FindViewById<Toolbar>(Resource.Id.toolbar1);
            SetSupportActionBar(_toolBar);
            SupportActionBar.SetDisplayShowTitleEnabled(false);

            _toolbarTitle = toolBarLayout.FindViewById<TextView>(Resource.Id.toolbar_title);
            _toolbarTitle.Text = title;

            _toolbarTitle.Typeface = RCFontManager.BodyBold;
            _toolBar.SetBackgroundDrawable(new ColorDrawable(Resources.GetColor(Resource.Color.arcHeaderBackound)));
            _toolBar.SetBackgroundColor(Resources.GetColor(Resource.Color.arcHeaderBackound));

            _toolbarTitle.SetTextColor(Resources.GetColor(Resource.Color.arcHeaderText));

            //connfigure action bar title
            TextView actionBarTitle = FindViewById<TextView>(Resources.GetIdentifier("action_bar_title", "id", "android"));
            actionBarUp = FindViewById<ImageView>(Resources.GetIdentifier("up", "id", "android"));
            actionBarHome = FindViewById<ImageView>(Resources.GetIdentifier("home", "id", "android"));

            if (actionBarHome != null)
            {
                actionBarHome.SetAdjustViewBounds(true);
            }

            if (actionBarTitle != null)
            {
                actionBarTitle.Typeface = RCFontManager.Headline;
                _toolBar.SetTitleTextColor(Resources.GetColor(Resource.Color.arcHeaderText));

                var leftPadding = (int)Resources.GetDimension(Resource.Dimension.mainscreen_padding);
                actionBarTitle.SetPadding(leftPadding, 0, 0, 0);
            }

            if (isHomeAsUpEnabled)
            {
                ActionBarEnableHomeAsUp();
            }
        }

        protected void ActionBarEnableHomeAsUp()
        {
            // Must run after one of the toolbar initializers, because SupportActionBar and the
            // cached up and home views come from there.
            SupportActionBar.SetDisplayHomeAsUpEnabled(true);

            // The up view gets this padding on both sides, the home view on the left only.
            var rightPadding = (int)Resources.GetDimension(Resource.Dimension.mainscreen_action_padding);
            if (actionBarUp != null)
            {
                actionBarUp.SetPadding(rightPadding, 0, rightPadding, 0);
            }
            if (actionBarHome != null)
            {
                actionBarHome.SetPadding(rightPadding, 0, 0, 0);
            }
        }

        protected void ActionBarHideHomeUp()
        {
            // Hides both the home icon and the up arrow. ActionBarShowHomeUp reverses this and
            // reapplies the paddings.
            SupportActionBar.SetDisplayShowHomeEnabled(false);
            SupportActionBar.SetDisplayHomeAsUpEnabled(false);
        }

        protected void ActionBarShowHomeUp()
        {
            SupportActionBar.SetDisplayShowHomeEnabled(true);
            ActionBarEnableHomeAsUp();
        }

        public static bool IsHeadsetConnected() {
            // Uses the application context, so it can be called without an activity, as the sound
            // balance row does. A null audio service gives false.
            AudioManager am = (AudioManager)ARCApp.AppInstance.ApplicationContext.GetSystemService(Android.Content.Context.AudioService);
            if (am != null) {
                bool isBluetoothA2dpOn = am.BluetoothA2dpOn;
                bool isWiredHeadsetOn = am.WiredHeadsetOn;

                // True when either Bluetooth A2DP audio or a wired headset is on.
                if (isBluetoothA2dpOn || isWiredHeadsetOn) {
                    return true;
                }
                return false;
            }
            return false;
        }
    }
}
