/*
 * Lets the user steer the hearing direction by holding one of ten buttons: five direction buttons
 * and five front-sector buttons. Touch down sends a direction command, swaps the main picture and
 * shows the volume dialog. Touch up arms a 15-minute timer that fades the picture back to the
 * default. The chosen picture is kept in a static field and the countdown start time in shared
 * preferences, so OnResume can rebuild the picture and rearm the timer with the time left. A
 * connected headset blocks every button with an alert instead.
 */
using Android.OS;
using Android.Views;
using Android.Widget;
using Android.App;
using System.Diagnostics;
using Android.Content;
using Android.Preferences;
using System;
using Autofac;
using Common.Core.AppCenter;
using ARC.Core;
using Common.Core;

namespace com.siemens.hearing.arc.androidapp
{
    [Activity(Label = "SpatialConfiguratorActivity", ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait,Theme = "@style/Theme.Default", ConfigurationChanges = Android.Content.PM.ConfigChanges.Orientation)]
    public class SpatialConfiguratorActivity : AppBaseActivity
    {
        /// <summary>
        /// Main picture showing the current direction; when the reset fires it goes back to
        /// hearfit_default.
        /// </summary>
        private ImageView _imageViewSpatialConfigurator;
        /// <summary>
        /// Overlay used only for the reset animation: it shows the old direction picture and fades
        /// it out, and it stays at alpha 0 otherwise.
        /// </summary>
        private ImageView _imageViewSpatialConfiguratorAnimator;
        private ImageButton _imageButtonLeft;
        private ImageButton _imageButtonRight;
        private ImageButton _imageButtonFront;
        private ImageButton _imageButtonAuto;
        private ImageButton _imageButtonRear;
        /// <summary>
        /// Field names and resource ids differ (Front01 holds imageButtonLoudFront00, Front04 holds
        /// imageButtonLoudFront02, and so on); pair them the way InitControllers wires them.
        /// </summary>
        private ImageButton _imageButtonFront01;
        private ImageButton _imageButtonFront04;
        private ImageButton _imageButtonFront06;
        private ImageButton _imageButtonFront09;
        private ImageButton _imageButtonFront11;
        /// <summary>
        /// Kept for VolumeManager.ShowVolumeDialog, which the touch handlers call.
        /// </summary>
        Context _context;

        /// <summary>
        /// Static, and a new instance on every OnCreate; OnCreate removes the callback posted on an
        /// earlier instance's handler before replacing it.
        /// </summary>
        private static Handler _imageResetHandler;

        /// <summary>
        /// Shared preferences key whose value is the local start time of the latest reset
        /// countdown, stored as DateTime.ToString text.
        /// </summary>
        public static readonly string SIDELOOKTIMER_KEY = "SidelookTimer";

        /// <summary>
        /// Static, so the picture survives the activity being recreated. It holds a drawable
        /// resource id, and 0 means nothing has been chosen yet, which InitMainUI turns into
        /// hearfit_default.
        /// </summary>
        public static int _currentImageState = 0;
        public const long SIDELOOK_FADEOUT_ANIMATION_DURATION = 400;
        /// <summary>
        /// 1000 * 60 * 15 = 900000 ms, that is fifteen minutes.
        /// </summary>
        public const long SIDELOOK_IMAGE_RESET_TIME_IN_MILLISECONDS = 1000 * 60 * 15;

        /// <summary>
        /// The pending reset posted on _imageResetHandler; SetTimer replaces it on each new
        /// selection.
        /// </summary>
        private Action _animateImageAction;

        private View _toolbarMainView;
        private IAppCenterTracker _appCenterTracker;
        private CustomDialog _customDialog;
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            SetContentView(Resource.Layout.SpatialConfiguratorLayout);
            _toolbarMainView = FindViewById(Resource.Id.toolbarMain);
            InitializeToolbar(_toolbarMainView, Resource.String.tile_spatialconfig, Constants.IsMiniProgram, null);

            // Must run before OnResume, because InitMainUI logs through _appCenterTracker and the
            // touch handlers use _customDialog.
            ResolveContainerObjects();

            _imageResetHandler?.RemoveCallbacksAndMessages(null);
            // The handler is bound to the main looper, so the posted reset runs on the UI thread
            // and can touch views directly.
            _imageResetHandler = new Handler(MainLooper);
            _context = this;
            InitImageButtons();
            InitControllers();
        }

        protected override void OnResume()
        {
            base.OnResume();

            OmnitureTracking.TrackPage(Constants.SpatialConfiguratorPage);

            // InitMainUI runs on every resume, not once, so returning to the screen reapplies the
            // saved picture and recomputes the time left.
            InitMainUI();

            // This runs after InitMainUI, which always writes "Default", so the final description
            // follows _currentImageState, which InitMainUI may just have reset.
            _imageViewSpatialConfigurator.ContentDescription = ImageToContentDescriptionMapper(_currentImageState);
        }

        protected override void OnPause()
        {
            base.OnPause();

            #region GROALPH-2828 
            // Stops the fade animations when the screen leaves the foreground. The reset posted on
            // _imageResetHandler is not removed here, so it can still fire while the screen is
            // paused.
            _imageViewSpatialConfiguratorAnimator.ClearAnimation();
            // Only for the brand checked here does the main picture run its own fade-in, so only
            // then is there an animation on it to clear.
            if (ARCDatabase.Brand == EnumBrandCode.DorveniaBrand)
            {
                _imageViewSpatialConfigurator.ClearAnimation();
            }
            #endregion
        }

        private void ResolveContainerObjects()
        {
            // Both objects are taken from a short lifetime scope and kept in fields after the
            // scope ends.
            using (var scope = IoC.IoCContainer.BeginLifetimeScope())
            {
                _appCenterTracker = scope.Resolve<IAppCenterTracker>();
                _customDialog = scope.Resolve<CustomDialog>();
            }
        }

        private void InitMainUI()
        {
            // On the first visit, 0 is replaced with the default picture.
            if (_currentImageState == 0)
            {
                _currentImageState = Resource.Drawable.hearfit_default;
            }

            _imageViewSpatialConfigurator = FindViewById<ImageView>(Resource.Id.imageViewSpatialconfigurator);
            _imageViewSpatialConfigurator.SetImageResource(_currentImageState);
            _imageViewSpatialConfigurator.ContentDescription = "Default";

            // Null when no countdown was ever started; the static picture is then shown as it is,
            // and no timer is armed.
            string lastSideLookSetTime = GetSavedTimeFromSharedPrefs();
            _appCenterTracker.TrackEvents("Log : lastSideLookSetTime - " + lastSideLookSetTime, null);

            int imageStateToSetOnMainUI = _currentImageState;
            if (lastSideLookSetTime != null)
            {
                // Worked example: a countdown started 5 minutes ago gives 900000 - 300000 = 600000
                // ms, so the reset is rearmed for the remaining 10 minutes. A start 20 minutes ago
                // gives -300000, which takes the else branch and shows the default picture.
                long remainingTime = (long)CalculateRemainingTime(lastSideLookSetTime);
                if ((remainingTime > 0) && remainingTime < SIDELOOK_IMAGE_RESET_TIME_IN_MILLISECONDS)
                {
                    // The default picture needs no reset, so no timer is armed for it.
                    if (imageStateToSetOnMainUI != Resource.Drawable.hearfit_default)
                    {
                        // Passing less than the full time stops SetTimer from overwriting the
                        // saved start time, so repeated resumes keep counting down from the
                        // original release.
                        SetTimer(imageStateToSetOnMainUI, remainingTime);
                    }
                }
                else
                {
                    imageStateToSetOnMainUI = Resource.Drawable.hearfit_default;
                    // This branch also covers exactly 0 ms left and a saved start time in the
                    // future, where the negative elapsed time gives more than the full 900000 ms.
                    ResetImageReference();
                }
            }
            _imageViewSpatialConfigurator.SetImageResource(imageStateToSetOnMainUI);
            _imageViewSpatialConfigurator.ContentDescription = "Default";

            _imageViewSpatialConfiguratorAnimator = FindViewById<ImageView>(Resource.Id.imageViewSpatialconfiguratorAnimator);
            // The overlay stays hidden until AnimateFadeOut shows it.
            _imageViewSpatialConfiguratorAnimator.Alpha = 0f;
        }

        /// <summary>
        /// Calculate Remaining time for resetting image
        /// </summary>
        /// <param name="lastSideLookSetTime"></param>
        /// <returns></returns>
        private double CalculateRemainingTime(string lastSideLookSetTime)
        {
            DateTime dtTimer = DateTime.MinValue;
            // If the text cannot be parsed, dtTimer stays DateTime.MinValue, the elapsed time is
            // huge and the result strongly negative, so InitMainUI falls back to the default
            // picture. The text is parsed with the current culture, the same way ToString wrote
            // it.
            DateTime.TryParse(lastSideLookSetTime, out dtTimer);
            _appCenterTracker.TrackEvents("Log : lastSideLookSetTime dtTimer - " + dtTimer.ToString(), null);
            _appCenterTracker.TrackEvents("Log : DateTime.Now - " + DateTime.Now.ToString(), null);
            TimeSpan ts = DateTime.Now.Subtract(dtTimer);
            _appCenterTracker.TrackEvents("Log : TimeSpan - " + ts.TotalMinutes.ToString(), null);
            double timeDiff = ts.TotalMilliseconds;
            // The result is the full reset time minus the milliseconds elapsed since the saved
            // start, and the long cast drops the fraction.
            return SIDELOOK_IMAGE_RESET_TIME_IN_MILLISECONDS - (long)timeDiff;
        }

        private void InitImageButtons()
        {
            _imageButtonLeft = FindViewById<ImageButton>(Resource.Id.imageButtonLoudLeft);
            _imageButtonRight = FindViewById<ImageButton>(Resource.Id.imageButtonLoudRight);
            _imageButtonFront = FindViewById<ImageButton>(Resource.Id.imageButtonLoudFront);
            _imageButtonAuto = FindViewById<ImageButton>(Resource.Id.imageButtonLoudAuto);
            _imageButtonRear = FindViewById<ImageButton>(Resource.Id.imageButtonLoudRear);

            // Touch handlers receive Down, Up, Cancel and Move separately. This lets a press send
            // its command at once and start the reset countdown only on release.
            _imageButtonLeft.Touch += LeftDirectionTouchListener;
            _imageButtonRight.Touch += RightDirectionTouchListener;
            _imageButtonFront.Touch += FrontDirectionTouchListener;
            _imageButtonAuto.Touch += AutoDirectionTouchListener;
            _imageButtonRear.Touch += RearDirectionTouchListner;
        }

        private void InitControllers()
        {
            _imageButtonFront01 = FindViewById<ImageButton>(Resource.Id.imageButtonLoudFront00);
            _imageButtonFront04 = FindViewById<ImageButton>(Resource.Id.imageButtonLoudFront02);
            _imageButtonFront06 = FindViewById<ImageButton>(Resource.Id.imageButtonLoudFront05);
            _imageButtonFront09 = FindViewById<ImageButton>(Resource.Id.imageButtonLoudFront07);
            _imageButtonFront11 = FindViewById<ImageButton>(Resource.Id.imageButtonLoudFront09);

            _imageButtonFront01.Touch += Front00ControllerTouchListener;
            _imageButtonFront04.Touch += Front02ControllerTouchListener;
            _imageButtonFront06.Touch += Front05ControllerTouchListener;
            _imageButtonFront09.Touch += Front07ControllerTouchListener;
            _imageButtonFront11.Touch += Front09ControllerTouchListener;
        }

        private void FrontDirectionTouchListener(object sender, View.TouchEventArgs e)
        {

            // Every handler below follows this pattern. On Down it refuses when a headset is
            // connected; otherwise it sets the picture and description, sends the command and
            // opens the volume dialog. On Up or Cancel it arms the full 15-minute reset for the
            // same picture, and Move is ignored.
            switch (e.Event.Action)
            {
                case MotionEventActions.Down:
                    // When a headset is connected, the command is not sent and no image changes,
                    // and Up arms no timer.
                    if (IsHeadsetConnected())
                    {
                        ShowHeadsetAlert();
                        return;
                    }

                    _imageViewSpatialConfigurator.SetImageResource(Resource.Drawable.hearfit_front_09);
                    _imageViewSpatialConfigurator.ContentDescription = "Front09";
                    // This button shows hearfit_front_09, sends Commands.Right330 and makes no
                    // tracking call.
                    CommandSender.SendCommand(Commands.Right330);
                    VolumeManager.ShowVolumeDialog(_context);
                    break;
                case MotionEventActions.Up:
                case MotionEventActions.Cancel:
                    // Each release restarts the countdown at the full time and writes a new start
                    // time, replacing any earlier pending reset.
                    if (!IsHeadsetConnected())
                        SetTimer(Resource.Drawable.hearfit_front_09, SIDELOOK_IMAGE_RESET_TIME_IN_MILLISECONDS);
                    break;
                case MotionEventActions.Move:
                    break;
                default:
                    System.Diagnostics.Debug.WriteLine($"Function FrontDirectionTouchListener Motion Event Performed: " + e.Event.Action, "Motion Event");
                    break;
            }
        }

        private void RightDirectionTouchListener(object sender, View.TouchEventArgs e)
        {
            switch (e.Event.Action)
            {
                case MotionEventActions.Down:
                    if (IsHeadsetConnected())
                    {
                        ShowHeadsetAlert();
                        return;
                    }

                    _imageViewSpatialConfigurator.SetImageResource(Resource.Drawable.hearfit_right);
                    _imageViewSpatialConfigurator.ContentDescription = "Right";


                    // Right and left choose their command by performance level: MaxPerfRight for
                    // high and Right45 for low. For any other level no command is sent, while the
                    // picture still changes and tracking still runs.
                    if (ConfigurationManager.Instance.PerformanceLevelSelected == PerformanceLevelType.HighPerformance)
                    {
                        CommandSender.SendCommand(Commands.MaxPerfRight);
                    }
                    else if (ConfigurationManager.Instance.PerformanceLevelSelected == PerformanceLevelType.LowPerformance)
                    {
                        CommandSender.SendCommand(Commands.Right45);
                    }

                    OmnitureTracking.TrackSpatialConfigurator(StringConstants.SpatialConfiguratorRight);
                    VolumeManager.ShowVolumeDialog(_context);
                    break;
                case MotionEventActions.Up:
                case MotionEventActions.Cancel:
                    if (!IsHeadsetConnected())
                        SetTimer(Resource.Drawable.hearfit_right, SIDELOOK_IMAGE_RESET_TIME_IN_MILLISECONDS);
                    break;
                case MotionEventActions.Move:
                    break;
                default:
                    System.Diagnostics.Debug.WriteLine($"Function RightDirectionTouchListener Motion Event Performed: " + e.Event.Action, "Motion Event");
                    break;
            }
        }

        private void LeftDirectionTouchListener(object sender, View.TouchEventArgs e)
        {
            switch (e.Event.Action)
            {
                case MotionEventActions.Down:
                    if (IsHeadsetConnected())
                    {
                        ShowHeadsetAlert();
                        return;
                    }

                    _imageViewSpatialConfigurator.SetImageResource(Resource.Drawable.hearfit_left);
                    _imageViewSpatialConfigurator.ContentDescription = "Left";

                    // Mirrors the right button, using MaxPerfLeft and Left45.
                    if (ConfigurationManager.Instance.PerformanceLevelSelected == PerformanceLevelType.HighPerformance)
                    {
                        CommandSender.SendCommand(Commands.MaxPerfLeft);
                    }
                    else if (ConfigurationManager.Instance.PerformanceLevelSelected == PerformanceLevelType.LowPerformance)
                    {
                        CommandSender.SendCommand(Commands.Left45);
                    }

                    OmnitureTracking.TrackSpatialConfigurator(StringConstants.SpatialConfiguratorLeft);
                    VolumeManager.ShowVolumeDialog(_context);
                    break;
                case MotionEventActions.Up:
                case MotionEventActions.Cancel:
                    if (!IsHeadsetConnected())
                        SetTimer(Resource.Drawable.hearfit_left, SIDELOOK_IMAGE_RESET_TIME_IN_MILLISECONDS);
                    break;
                case MotionEventActions.Move:
                    break;
                default:
                    System.Diagnostics.Debug.WriteLine($"Function LeftDirectionTouchListener Motion Event Performed: " + e.Event.Action, "Motion Event");
                    break;
            }
        }

        private void AutoDirectionTouchListener(object sender, View.TouchEventArgs e)
        {
            switch (e.Event.Action)
            {
                case MotionEventActions.Down:
                    if (IsHeadsetConnected())
                    {
                        ShowHeadsetAlert();
                        return;
                    }

                    _imageViewSpatialConfigurator.SetImageResource(Resource.Drawable.hearfit_auto);
                    _imageViewSpatialConfigurator.ContentDescription = "Automatic";
                    CommandSender.SendCommand(Commands.AutoDirection); //Automatic Position
                    VolumeManager.ShowVolumeDialog(_context);
                    break;
                case MotionEventActions.Up:
                case MotionEventActions.Cancel:
                    if (!IsHeadsetConnected())
                        SetTimer(Resource.Drawable.hearfit_auto, SIDELOOK_IMAGE_RESET_TIME_IN_MILLISECONDS);
                    break;
                case MotionEventActions.Move:
                    break;
                default:
                    System.Diagnostics.Debug.WriteLine($"Function AutoDirectionTouchListener Motion Event Performed: " + e.Event.Action, "Motion Event");
                    break;
            }
        }

        private void RearDirectionTouchListner(object sender, View.TouchEventArgs e)
        {
            switch (e.Event.Action)
            {
                case MotionEventActions.Down:
                    if (IsHeadsetConnected())
                    {
                        ShowHeadsetAlert();
                        return;
                    }

                    _imageViewSpatialConfigurator.SetImageResource(Resource.Drawable.hearfit_rear);
                    _imageViewSpatialConfigurator.ContentDescription = "Rear";
                    // The rear button both sends Rear180 and records the rear choice in tracking.
                    CommandSender.SendCommand(Commands.Rear180);
                    OmnitureTracking.TrackSpatialConfigurator(StringConstants.SpatialConfiguratorRear);
                    VolumeManager.ShowVolumeDialog(_context);
                    break;
                case MotionEventActions.Up:
                case MotionEventActions.Cancel:
                    if (!IsHeadsetConnected())
                        SetTimer(Resource.Drawable.hearfit_rear, SIDELOOK_IMAGE_RESET_TIME_IN_MILLISECONDS);
                    break;
                case MotionEventActions.Move:
                    break;
                default:
                    System.Diagnostics.Debug.WriteLine($"Function RearDirectionTouchListner Motion Event Performed: " + e.Event.Action, "Motion Event");
                    break;
            }
        }

        private void Front00ControllerTouchListener(object sender, View.TouchEventArgs e)
        {
            switch (e.Event.Action)
            {
                case MotionEventActions.Down:
                    if (IsHeadsetConnected())
                    {
                        ShowHeadsetAlert();
                        return;
                    }

                    _imageViewSpatialConfigurator.SetImageResource(Resource.Drawable.hearfit_front_01);
                    _imageViewSpatialConfigurator.ContentDescription = "Front01";
                    // Pressed is set by hand on Down and cleared on Up or Cancel, so the
                    // front-sector button looks held for the length of the touch. Clearing on
                    // Cancel means a touch taken away by the system does not leave it stuck.
                    _imageButtonFront01.Pressed = true;
                    CommandSender.SendCommand(Commands.Front00);
                    // Of the five front-sector buttons, only this one records a tracking event.
                    OmnitureTracking.TrackSpatialConfigurator(StringConstants.SpatialConfiguratorBroadCast);
                    VolumeManager.ShowVolumeDialog(_context);
                    break;
                case MotionEventActions.Up:
                case MotionEventActions.Cancel:
                    if (!IsHeadsetConnected())
                        SetTimer(Resource.Drawable.hearfit_front_01, SIDELOOK_IMAGE_RESET_TIME_IN_MILLISECONDS);
                    _imageButtonFront01.Pressed = false;
                    break;
                case MotionEventActions.Move:
                    break;
                default:
                    System.Diagnostics.Debug.WriteLine($"Function Front00ControllerTouchListener Motion Event Performed: " + e.Event.Action, "Motion Event");
                    break;
            }
        }

        private void Front02ControllerTouchListener(object sender, View.TouchEventArgs e)
        {
            switch (e.Event.Action)
            {
                case MotionEventActions.Down:
                    if (IsHeadsetConnected())
                    {
                        ShowHeadsetAlert();
                        return;
                    }

                    _imageViewSpatialConfigurator.SetImageResource(Resource.Drawable.hearfit_front_04);
                    _imageViewSpatialConfigurator.ContentDescription = "Front04";
                    _imageButtonFront04.Pressed = true;
                    // This handler shows hearfit_front_04 and sends Front60; the handler name,
                    // field name and image number all differ, so pair them by the code rather than
                    // by the names.
                    CommandSender.SendCommand(Commands.Front60);
                    VolumeManager.ShowVolumeDialog(_context);
                    break;
                case MotionEventActions.Up:
                case MotionEventActions.Cancel:
                    if (!IsHeadsetConnected())
                        SetTimer(Resource.Drawable.hearfit_front_04, SIDELOOK_IMAGE_RESET_TIME_IN_MILLISECONDS);
                    _imageButtonFront04.Pressed = false;
                    break;
                case MotionEventActions.Move:
                    break;
                default:
                    System.Diagnostics.Debug.WriteLine($"Function Front02ControllerTouchListener Motion Event Performed: " + e.Event.Action, "Motion Event");
                    break;
            }
        }

        private void Front05ControllerTouchListener(object sender, View.TouchEventArgs e)
        {
            switch (e.Event.Action)
            {
                case MotionEventActions.Down:
                    if (IsHeadsetConnected())
                    {
                        ShowHeadsetAlert();
                        return;
                    }

                    _imageViewSpatialConfigurator.SetImageResource(Resource.Drawable.hearfit_front_06);
                    _imageViewSpatialConfigurator.ContentDescription = "Front06";
                    _imageButtonFront06.Pressed = true;
                    // Sends Right330, the same command as the main front button, but shows
                    // hearfit_front_06.
                    CommandSender.SendCommand(Commands.Right330);
                    VolumeManager.ShowVolumeDialog(_context);
                    break;
                case MotionEventActions.Up:
                case MotionEventActions.Cancel:
                    if (!IsHeadsetConnected())
                        SetTimer(Resource.Drawable.hearfit_front_06, SIDELOOK_IMAGE_RESET_TIME_IN_MILLISECONDS);
                    _imageButtonFront06.Pressed = false;
                    break;
                case MotionEventActions.Move:
                    break;
                default:
                    System.Diagnostics.Debug.WriteLine($"Function Front05ControllerTouchListener Motion Event Performed: " + e.Event.Action, "Motion Event");
                    break;
            }
        }

        private void Front07ControllerTouchListener(object sender, View.TouchEventArgs e)
        {
            switch (e.Event.Action)
            {
                case MotionEventActions.Down:
                    if (IsHeadsetConnected())
                    {
                        ShowHeadsetAlert();
                        return;
                    }

                    // Shows hearfit_front_09 like the main front button, but sends Right30.
                    _imageViewSpatialConfigurator.SetImageResource(Resource.Drawable.hearfit_front_09);
                    _imageViewSpatialConfigurator.ContentDescription = "Front09";
                    _imageButtonFront09.Pressed = true;
                    CommandSender.SendCommand(Commands.Right30);
                    VolumeManager.ShowVolumeDialog(_context);
                    break;
                case MotionEventActions.Up:
                case MotionEventActions.Cancel:
                    if (!IsHeadsetConnected())
                        SetTimer(Resource.Drawable.hearfit_front_09, SIDELOOK_IMAGE_RESET_TIME_IN_MILLISECONDS);
                    _imageButtonFront09.Pressed = false;
                    break;
                case MotionEventActions.Move:
                    break;
                default:
                    System.Diagnostics.Debug.WriteLine($"Function Front07ControllerTouchListener Motion Event Performed: " + e.Event.Action, "Motion Event");
                    break;
            }
        }

        private void Front09ControllerTouchListener(object sender, View.TouchEventArgs e)
        {
            switch (e.Event.Action)
            {
                case MotionEventActions.Down:
                    if (IsHeadsetConnected())
                    {
                        ShowHeadsetAlert();
                        return;
                    }

                    _imageViewSpatialConfigurator.SetImageResource(Resource.Drawable.hearfit_front_11);
                    _imageViewSpatialConfigurator.ContentDescription = "Front11";
                    _imageButtonFront11.Pressed = true;
                    // Sends Front120 and shows hearfit_front_11.
                    CommandSender.SendCommand(Commands.Front120);
                    VolumeManager.ShowVolumeDialog(_context);
                    break;
                case MotionEventActions.Up:
                case MotionEventActions.Cancel:
                    if (!IsHeadsetConnected())
                        SetTimer(Resource.Drawable.hearfit_front_11, SIDELOOK_IMAGE_RESET_TIME_IN_MILLISECONDS);
                    _imageButtonFront11.Pressed = false;
                    break;
                case MotionEventActions.Move:
                    break;
                default:
                    System.Diagnostics.Debug.WriteLine($"Function Front09ControllerTouchListener Motion Event Performed: " + e.Event.Action, "Motion Event");
                    break;
            }
        }

        /// <summary>
        /// Runs on the main looper when the reset timer fires. The overlay takes the old picture at
        /// full opacity and fades to 0 over 400 ms, while the main view already shows the default,
        /// so the old picture dissolves into the default. For the brand checked here, the main view
        /// also fades in from 0 to 1 over the same 400 ms. Clearing the static state last makes a
        /// later InitMainUI show the default.
        /// </summary>
        private void AnimateFadeOut(int resImage)
        {
            // Stops any fade still running from an earlier reset before the overlay is reused.
            _imageViewSpatialConfiguratorAnimator.ClearAnimation();
            _imageViewSpatialConfiguratorAnimator.Alpha = 1;
            _imageViewSpatialConfiguratorAnimator.SetImageResource(resImage);
            _imageViewSpatialConfiguratorAnimator.Animate().Alpha(0.0f).SetDuration(SIDELOOK_FADEOUT_ANIMATION_DURATION);
            if(ARCDatabase.Brand == EnumBrandCode.DorveniaBrand)
            {
                _imageViewSpatialConfigurator.ClearAnimation();
                _imageViewSpatialConfigurator.Alpha = 0;
                _imageViewSpatialConfigurator.SetImageResource(Resource.Drawable.hearfit_default);
                _imageViewSpatialConfigurator.Animate().Alpha(1.0f).SetDuration(SIDELOOK_FADEOUT_ANIMATION_DURATION);
            }
            else
            {
                _imageViewSpatialConfigurator.SetImageResource(Resource.Drawable.hearfit_default);
                _imageViewSpatialConfigurator.Alpha = 1;
            }
            ResetImageReference();
        }

        /// <summary>
        /// Saves the start time and the image so the countdown can continue after the screen is
        /// left. Any pending reset is cancelled first, so only the latest selection is ever reset.
        /// A resume passes the time left and keeps the saved start time.
        /// </summary>
        private void SetTimer(int resImage, long delayMillis)
        {

            // Only a fresh release passes exactly the full duration. InitMainUI passes a smaller
            // value on resume, so the saved start time stays put.
            if (delayMillis == SIDELOOK_IMAGE_RESET_TIME_IN_MILLISECONDS)
                SaveCurrentTimeInSharedPrefs();
            SaveImageReference(resImage);
            // Clears everything posted on this handler, not only the reset action.
            _imageResetHandler.RemoveCallbacksAndMessages(null);
            _animateImageAction = new Action(() => { AnimateFadeOut(resImage); });
            // AnimateFadeOut fires on the main thread after delayMillis; for example, 900000 ms
            // after a release.
            _imageResetHandler.PostDelayed(_animateImageAction, delayMillis);
        }

        private void SaveCurrentTimeInSharedPrefs()
        {
            ISharedPreferences prefs = PreferenceManager.GetDefaultSharedPreferences(this);
            ISharedPreferencesEditor edit = prefs.Edit();
            // Written as local time in the current culture's default format, which
            // CalculateRemainingTime parses back.
            edit.PutString(SIDELOOKTIMER_KEY, DateTime.Now.ToString());
            edit.Commit();
            edit.Apply();
        }

        /// <summary>
        /// Returns null when the key has never been written.
        /// </summary>
        private string GetSavedTimeFromSharedPrefs()
        {
            ISharedPreferences prefs = PreferenceManager.GetDefaultSharedPreferences(this);
            return prefs.GetString(SIDELOOKTIMER_KEY, null);
        }

        /// <summary>
        /// Updates the static picture state right away, so a resume before the timer fires restores
        /// this picture.
        /// </summary>
        private void SaveImageReference(int resImage)
        {
            _currentImageState = resImage;
            ImageToContentDescriptionMapper(resImage);
        }

        /// <summary>
        /// Static, so it can clear the shared picture state without an activity instance;
        /// InitMainUI and AnimateFadeOut call it here.
        /// </summary>
        public static void ResetImageReference()
        {
            _currentImageState = Resource.Drawable.hearfit_default;
        }

        private void ShowHeadsetAlert()
        {
            _customDialog.ShowHeadsetAlert(this);
        }

        /// <summary>
        /// Up closes the screen without removing the pending reset, and the static picture and
        /// saved start time remain for the next visit.
        /// </summary>
        public override bool OnSupportNavigateUp()
        {
            Finish();
            return true;
        }

        /// <summary>
        /// Maps a drawable id to its accessibility description, and any unknown id, including 0,
        /// gives "Default". For hearfit_auto it returns "Auto", while the auto button's handler
        /// writes "Automatic".
        /// </summary>
        private String ImageToContentDescriptionMapper(int resourceID)
        {

            switch (resourceID)
            {
                case Resource.Drawable.hearfit_default:
                    return "Default";
                case Resource.Drawable.hearfit_front_09:
                    return "Front09";
                case Resource.Drawable.hearfit_right:
                    return "Right";
                case Resource.Drawable.hearfit_left:
                    return "Left";
                case Resource.Drawable.hearfit_auto:
                    return "Auto";
                case Resource.Drawable.hearfit_rear:
                    return "Rear";
                case Resource.Drawable.hearfit_front_01:
                    return "Front01";
                case Resource.Drawable.hearfit_front_04:
                    return "Front04";
                case Resource.Drawable.hearfit_front_06:
                    return "Front06";
                case Resource.Drawable.hearfit_front_11:
                    return "Front11";
                default:
                    return "Default";
            }

        }
    }
}
