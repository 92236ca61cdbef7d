/*
 * Entry screen of setup. OnCreate marks setup as running, sets brand-specific button labels and
 * adapts the layout to ApplicationUtils.TempSetupType. OnResume checks the write-storage
 * permission; once it is granted, or on API levels below 23, it asks ISharedPairingChannel whether
 * a pairing channel already exists. The start button then either reuses that channel and goes
 * straight to SetupProgramUsage or SetupFinish, or opens SetupSoundTest. The MF button opens
 * SetupSoundTest with the mfmode extra set. Back and up navigation lead to WelcomeActivity or
 * QRVerificationActivity, depending on the setup type.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using static Common.Core.IoC;
using ARC.Core;
using ARCApp = ARC.Core.ARCApp;
using com.siemens.hearing.arc.androidapp.Managers;
using com.siemens.hearing.arc.androidapp.Screens.Setup;
using Android.Graphics.Drawables;
using Android.Graphics;
using Android.Content.PM;
using Common.Core.AppCenter;
using System;
using Autofac;

namespace com.siemens.hearing.arc.androidapp
{
    [Activity(Label = "SetupWelcome", ScreenOrientation = ScreenOrientation.Portrait, Theme = "@style/Theme.Default", ConfigurationChanges = ConfigChanges.Orientation)]
    public class SetupWelcome : AppBaseActivity
    {
        private ImageView _imageViewSetupWelcome;
        private TextView _textViewSetupWelcomeText1;
        private TextView _textViewSetupWelcomeText2;
        private TextView _textViewSetupHint;
        private Button _buttonSetupStartSetup;
        private Button _buttonSetUpStartMf;
        /// <summary>
        /// Wraps the stored pairing channel. SetExistingPairingChannel is called on it when the
        /// start button reuses a channel.
        /// </summary>
        private SharedPairingChannel _sharedfPairingChannel;
        /// <summary>
        /// Set by CheckIfPairingChannelExists from OnResume and false until that runs, so a tap
        /// before the lookup goes to the sound test.
        /// </summary>
        private bool _IsPairingChannelAvailable;
        private View _toolbarMainView;
        readonly string[] _permissionWriteFile = { Android.Manifest.Permission.WriteExternalStorage };
        PermissionManger _permissionManager;
        const int RequestId = 1004;
        private IAppCenterTracker _appCenterTracker;
        CustomDialog _customDialog;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            SetContentView(Resource.Layout.ActivitySetupWelcome);
            _toolbarMainView = FindViewById<View>(Resource.Id.toolbarMain);
            InitializeToolbar(_toolbarMainView, Resource.String.Setup_Circuit_Headline, false);
            ResolveContainerObjects();


            _sharedfPairingChannel = new SharedPairingChannel();
            FindViewReferences();
            SetButtonText();
            RegisterClickEvents();

            // Up navigation is offered only once a first installation has finished.
            if (ConfigurationManager.Instance.IsFirstInstallationFinished)
            {
                ActionBarEnableHomeAsUp();
            }
            // Later setup screens finish themselves in OnRestart when this flag is false. It is
            // set to true on each creation of this screen.
            ARCApp.AppInstance.IsSetupRunning = true;

            // Pairing setup hides the image and shows the first text only on a first installation.
            // MF setup hides the MF button and the hint, relabels start as continue and loads the
            // MF texts. Other setup types keep the layout defaults.
            if (ApplicationUtils.TempSetupType == SetupType.Pairing)
            {
                if (ConfigurationManager.Instance.IsFirstInstallationFinished)
                {
                    _imageViewSetupWelcome.Visibility = ViewStates.Gone;
                    _textViewSetupWelcomeText1.Visibility = ViewStates.Gone;
                }
                else
                {
                    _imageViewSetupWelcome.Visibility = ViewStates.Gone;
                    _textViewSetupWelcomeText1.Visibility = ViewStates.Visible;
                    _textViewSetupWelcomeText1.Typeface = RCFontManager.BodyBold;
                }
            }
            else if (ApplicationUtils.TempSetupType == SetupType.SetupMF)
            {
                _buttonSetUpStartMf.Visibility = ViewStates.Gone;
                _textViewSetupHint.Visibility = ViewStates.Gone;
                _buttonSetupStartSetup.Text = GetString(Resource.String.Setup_Circuit_Welcome_Button_Continue);
                _imageViewSetupWelcome.Visibility = ViewStates.Visible;
                _textViewSetupWelcomeText1.Visibility = ViewStates.Visible;
                _textViewSetupWelcomeText1.Text = GetString(Resource.String.Setup_Circuit_Welcome_Text_1_3);
                _textViewSetupWelcomeText1.Typeface = RCFontManager.Body;
                _textViewSetupWelcomeText2.Text = GetString(Resource.String.Setup_Circuit_Welcome_Text_2);
            }

            OmnitureTracking.TrackSetup("start_setup");
        }

        private void RegisterClickEvents()
        {
            // Removing the handler before adding it keeps one handler per button even if this
            // method runs more than once.
            _buttonSetupStartSetup.Click -= ButtonStartSetupClick;
            _buttonSetupStartSetup.Click += ButtonStartSetupClick;
            _buttonSetUpStartMf.Touch += TouchButtonDrawableImageView;
            _buttonSetUpStartMf.Click -= ButtonStartMFClick;
            _buttonSetUpStartMf.Click += ButtonStartMFClick;
        }

        private void ButtonStartSetupClick(object sender, EventArgs e)
        {
            // Cleared so SetupSoundTest picks a brand address and not the MF column.
            ConfigurationManager.Instance.GenerateMFPairingAddress = false;
            // When IsHeadsetConnected reports true, both start buttons only show the headset alert
            // and stop.
            if (IsHeadsetConnected())
            {
                ShowHeadsetAlert();
                return;
            }
            // An existing channel is reused only when no new pairing is requested and OnResume
            // found a channel. This path skips the sound test and sends the confirmation tracking
            // event itself.
            if (ARCApp.AppInstance.StartNewPairing == false) { 
                if (_IsPairingChannelAvailable) {  

                _sharedfPairingChannel.SetExistingPairingChannel();

                    // The same split as in SetupSoundTest.PairingSuccesful, except that
                    // IsMfModeActive is explicitly set to false first.
                    if (ApplicationUtils.TempSetupType == SetupType.Pairing)
                    { 
                        ConfigurationManager.Instance.IsMfModeActive = false;
                        Intent setupProgramUsage = new Intent(this, typeof(SetupProgramUsage));
                        StartActivity(setupProgramUsage);
                    }
                    else
                    {
                        Intent setupFinish = new Intent(this, typeof(SetupFinish));
                        StartActivity(setupFinish);
                        Finish();
                    }
                    OmnitureTracking.TrackSetup("confirmation_sound_yes");
                    return;
                }
            }  

            // Every other case runs the sound test without MF mode.
            NavigateToSetupSoundTest(false);
        }

        private void ButtonStartMFClick(object sender, EventArgs e)
        {
            // Sets the flag that makes SetupSoundTest use ConnexPairingAdressMf. The MF button
            // never reuses an existing channel.
            ConfigurationManager.Instance.GenerateMFPairingAddress = true;
            if (IsHeadsetConnected())
            {
                ShowHeadsetAlert();
                return;
            }
            NavigateToSetupSoundTest(true);
        }

        void ResolveContainerObjects()
        {
            // Both objects are resolved inside a lifetime scope that is disposed at once; the
            // fields keep the references.
            using (var scope = IoCContainer.BeginLifetimeScope())
            {
                _appCenterTracker = scope.Resolve<IAppCenterTracker>();
                _customDialog = scope.Resolve<CustomDialog>();
            }
        }

        private void FindViewReferences()
        {
            _imageViewSetupWelcome = FindViewById<ImageView>(Resource.Id.imageViewSetupWelcome);
            _textViewSetupWelcomeText1 = FindViewById<TextView>(Resource.Id.textViewSetupWelcomeText1);
            _textViewSetupWelcomeText1.Typeface = RCFontManager.Body;
            _textViewSetupWelcomeText2 = FindViewById<TextView>(Resource.Id.textViewSetupWelcomeText2);
            _textViewSetupWelcomeText2.Typeface = RCFontManager.Body;
            _textViewSetupHint = FindViewById<TextView>(Resource.Id.textViewSetupHint);
            _buttonSetupStartSetup = FindViewById<Button>(Resource.Id.buttonSetupStartSetup);
            _buttonSetupStartSetup.Typeface = RCFontManager.Body;
            _buttonSetUpStartMf = FindViewById<Button>(Resource.Id.buttonSetUpStartMf);
            _buttonSetUpStartMf.Typeface = RCFontManager.Body;
        }

        private void SetButtonText()
        {
            // Brands other than these three keep the button texts from the layout.
            switch (ConfigurationManager.Instance.ConnexsubBrands)
            {
                case EnumBrandCode.Brivivia:
                    _buttonSetupStartSetup.Text = GetString(Resource.String.Setup_Circuit_Welcome_Button_Start_Setup);
                    _buttonSetUpStartMf.Text = GetString(Resource.String.Setup_Circuit_Welcome_Button_Start_Setup_Evvidor);
                    break;

                case EnumBrandCode.Telriria:
                    _buttonSetupStartSetup.Text = GetString(Resource.String.Setup_Circuit_Welcome_Button_Start_Setup_Telriria);
                    _buttonSetUpStartMf.Text = GetString(Resource.String.Setup_Circuit_Welcome_Button_Start_Setup_Evvidor_Telriria);
                    break;

                case EnumBrandCode.HearingRehab:
                    _buttonSetupStartSetup.Text = GetString(Resource.String.Setup_Circuit_Welcome_Button_Start_Setup_ZenveDor);
                    _buttonSetUpStartMf.Text = GetString(Resource.String.Setup_Circuit_Welcome_Button_Start_Setup_Evvidor_AudioService);
                    break;
            }
        }

        /// <summary>
        /// Checks whether a down press landed on the MF button's right compound drawable, which is
        /// index 2 of GetCompoundDrawables (left, top, right, bottom). A hit opens SetupMF; any
        /// other down press performs a normal click. When the button has no right drawable, the
        /// touch does nothing here.
        /// </summary>
        private void TouchButtonDrawableImageView(object sender, View.TouchEventArgs touchEventArgs)
        {
            Drawable drawableRight = _buttonSetUpStartMf.GetCompoundDrawables()[2];
            var x = (int)touchEventArgs.Event.GetX();
            var y = (int)touchEventArgs.Event.GetY();
            MotionEventActions action = touchEventArgs.Event.Action & MotionEventActions.Mask;
            if (action == MotionEventActions.Down)
            {
                if (drawableRight != null)
                {
                    Rect bounds = null;
                    bounds = drawableRight.Bounds;

                    int x1, y1;
                    int extraTapArea = 30;

                    // The touch x is mirrored against the button width after adding 30, and y is
                    // moved up by 30. For example, width 600 and a touch at (560, 40) give x1 =
                    // 600 - 590 = 10 and y1 = 10.
                    x1 = x + extraTapArea;
                    y1 = y - extraTapArea;

                    x1 = _buttonSetUpStartMf.Width - x1;

                    // A touch within 30 of the right edge gives a mirrored x at or below zero, so
                    // 30 is added back. For example, width 600 and x 580 give -10, which becomes
                    // 20.
                    if (x1 <= 0)
                    {
                        x1 += extraTapArea;
                    }

                    // A touch within 30 of the top would give y1 at or below zero, so the raw y is
                    // used instead.
                    if (y1 <= 0)
                    {
                        y1 = y;
                    }

                    // On a hit, SetupMF opens and the event's action is changed to Cancel. A miss
                    // falls through to PerformClick, which runs ButtonStartMFClick.
                    if (bounds.Contains(x1, y1))
                    {
                        Intent setupMf = new Intent(this, typeof(SetupMF));
                        StartActivity(setupMf);
                        touchEventArgs.Event.Action = MotionEventActions.Cancel;
                        return;
                    }
                    _buttonSetUpStartMf.PerformClick();
                }
            }
        }
        /// <summary>
        /// Resolves the channel service from the root container on each call and caches the answer
        /// for the start button.
        /// </summary>
        public void CheckIfPairingChannelExists()
        {
            ISharedPairingChannel sharedfPairingChannel = IoCContainer.Resolve<ISharedPairingChannel>();
            _IsPairingChannelAvailable = sharedfPairingChannel.IsPairingChannelExists();
        }

        protected override void OnResume()
        {
            base.OnResume();

            OmnitureTracking.TrackPage("Setup");
            _permissionManager = PermissionManger.GetInstance();
            // API 23 and above use runtime permissions. When write access is already granted, any
            // open permission dialog is dismissed and the channel lookup runs at once.
            if (((int)Android.OS.Build.VERSION.SdkInt >= 23) && (CheckSelfPermission(_permissionWriteFile[0]) == Permission.Granted))
            {
                _permissionManager.DismissDialog();        
                CheckIfPairingChannelExists();
            }
            else
            {
                // Without the grant, the manager gets this activity and the permission list and
                // runs its own check. Below API 23 the channel lookup runs right after, because
                // permissions there are granted at install time.
                _permissionManager.mContext = this;
                _permissionManager._permissionList = _permissionWriteFile;
                _permissionManager.CheckAppPermission();
                if ((int)Android.OS.Build.VERSION.SdkInt < 23)
                {
                    CheckIfPairingChannelExists();
                }
            }
        }

        private void ShowHeadsetAlert()
        {
            _customDialog.ShowHeadsetAlert(this);
        }

        private void NavigateToSetupSoundTest(bool isMFModeActive)
        {
            Intent setupSoundTest = new Intent(this, typeof(SetupSoundTest));
            // SetupSoundTest.PairingSuccesful reads this extra to set IsMfModeActive.
            setupSoundTest.PutExtra("mfmode", isMFModeActive);
            StartActivity(setupSoundTest);
        }

        protected override void OnRestart()
        {
            base.OnRestart();
            if (!ARCApp.AppInstance.IsSetupRunning)
            {
                Finish();
            }
        }

        /// <summary>
        /// Back and up both open the screen before setup for the current type and finish this one.
        /// </summary>
        public override void OnBackPressed()
        {
            base.OnBackPressed();
            LaunchPreviousActivity();
            Finish();
        }

        public override bool OnSupportNavigateUp()
        {
            LaunchPreviousActivity();
            Finish();
            return true;
        }

        /// <summary>
        /// Pairing returns to WelcomeActivity and MF setup to QRVerificationActivity, each with
        /// ClearTop so activities above an existing instance are removed. Other setup types start
        /// nothing.
        /// </summary>
        private void LaunchPreviousActivity()
        {
            if (ApplicationUtils.TempSetupType == SetupType.Pairing)
            {
                Intent welcomeActivity = new Intent(this, typeof(WelcomeActivity));
                welcomeActivity.SetFlags(ActivityFlags.ClearTop);
                StartActivity(welcomeActivity);
            }
            else if (ApplicationUtils.TempSetupType == SetupType.SetupMF)
            {
                Intent qRVerificationActivity = new Intent(this, typeof(QRVerificationActivity));
                qRVerificationActivity.AddFlags(ActivityFlags.ClearTop);
                StartActivity(qRVerificationActivity);
            }
        }

        /// <summary>
        /// Clears isSavePairingAddress, the opposite of SetupSoundTest, and routes the answer to
        /// the read-pairing-channel handler. Exceptions go to the tracker.
        /// </summary>
        public override void OnRequestPermissionsResult(int requestCode, string[] permissions, [GeneratedEnum] Permission[] grantResults)
        {
            try
            {
                if (_permissionManager != null)
                {
                    _permissionManager.isSavePairingAddress = false;
                    _permissionManager.OnRequestReadPairingChannelPermissionsResult(requestCode, permissions, grantResults);
                }

            }
            catch (Exception ex)
            {
                _appCenterTracker.TrackException(ex);
            }
        }

        /// <summary>
        /// Results of activities started by the permission flow go to the same read-channel
        /// handler. They are ignored until OnResume has fetched the manager.
        /// </summary>
        protected override void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {

            if (_permissionManager != null)
            {
                _permissionManager.isSavePairingAddress = false;
                _permissionManager.OnActivityReadPairingChannelResult(requestCode, resultCode, data);

            }
        }
    }
}
