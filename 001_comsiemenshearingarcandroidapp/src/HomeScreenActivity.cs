/*
 * Shows the active hearing-aid program and lets the user change its volume, tinnitus masker level
 * and mute state, or open the program select, spatial configurator and more screens. OnCreate
 * resolves services from the container, finds the views and attaches the handlers. Each OnResume
 * reads the active program again from ConfigurationManager, picks which panels are visible and
 * their layout weights through UpdateUI, and refreshes the seek bars. When a slider is released or
 * an up/down button is pressed, the value is saved to selectedProgram through ProgramManager and a
 * command byte taken from a level table is sent through CommandSender. While a headset is
 * connected, these controls show an alert instead of acting.
 */
#region IMPORTS

using System;
using Android.App;
using Android.OS;
using Android.Widget;
using Android.Views;
using Android.Runtime;
using Android.Content;
using ARC.Core;
using System.Collections.Generic;
using System.Collections;
using Android.Graphics;

using Autofac;
using Common.Core.AppCenter;
using static Common.Core.IoC;
using com.siemens.hearing.arc.androidapp.Managers;
using Android.Content.PM;
#endregion
namespace com.siemens.hearing.arc.androidapp
{
    /// <summary>
    /// ConfigChanges.Orientation makes Android deliver orientation changes to the running activity
    /// instead of recreating it, and the screen is also locked to portrait.
    /// </summary>
    [Activity(ConfigurationChanges = Android.Content.PM.ConfigChanges.Orientation, Theme = "@style/Theme.AppDefault",ScreenOrientation = ScreenOrientation.Portrait)]
    public class HomeScreenActivity : Activity
    {
        #region VARIABLE DECLARATION

        /// <summary>
        /// Last volume level requested from a slider release or button press; HandleTonePlayed
        /// compares it with playedVolumeValue.
        /// </summary>
        int waitingVolumeValue = 0;
        /// <summary>
        /// Last volume level passed to SendVolumeValue, which sets this field before it sends the
        /// command.
        /// </summary>
        int playedVolumeValue = 0;
        
        /// <summary>
        /// Last tinnitus level requested; HandleTonePlayed checks it only when the two volume
        /// values match.
        /// </summary>
        int waitingTinnitusValue = 0;
        /// <summary>
        /// Last tinnitus level passed to SendTinnitusVolumeValue.
        /// </summary>
        int playedTinnitusValue = 0;

        /// <summary>
        /// Program at index ActiveProgramNo - 1 of ProgramManager.GetPrograms(). The seek bars read
        /// their start values from it and write changed values back to it. It is set in
        /// InitializeUIElements, in the MF branch of OnResume and in UpdateProgramSelectResources,
        /// and OnStop reads it without a null check.
        /// </summary>
        HIProgram selectedProgram;
        /// <summary>
        /// Set to this activity in OnCreate and used wherever a Context or Resources is needed.
        /// </summary>
        Context _context;
        /// <summary>
        /// Dialog from the latest ShowProgress call; each call replaces it, and DismissProgress
        /// dismisses whatever this field holds when the delayed callback runs.
        /// </summary>
        Dialog progressDialog;

        /// <summary>
        /// Program numbers that have a tinnitus masker, parsed by OnResume from NoOfTinnitusMasker.
        /// The list is cleared in OnPause so the next OnResume does not append the same numbers
        /// again. It holds boxed ints, and Contains compares them by value with ActiveProgramNo.
        /// </summary>
        ArrayList MaskerList = new ArrayList();

        /// <summary>
        /// Permission set handed to the permission manager in ProceedWithPermissionCheck.
        /// </summary>
        readonly string[] _permissionReadFile =
        {
            Android.Manifest.Permission.ReadExternalStorage
        };

        /// <summary>
        /// Stays null until ProceedWithPermissionCheck runs its body, which is why both result
        /// callbacks check it for null.
        /// </summary>
        PermissionManger _permissionManager;

        /// <summary>
        /// Both services are resolved once in ResolveContainerObjects during OnCreate.
        /// </summary>
        IAppCenterTracker _appCenterTracker;
        ISharedPairingChannel _sharedInstance;

        #region UIElements

        /// <summary>
        /// The panel views are found in InitializeUIElements. Each panel layout except the bottom
        /// menu has a separator view, and the UpdateUI helpers show or hide the two together.
        /// </summary>
        LinearLayout _layoutVolumeControl;
        SeekBar _seekBarVolume;
        ImageView _imgViewVolumeDown;
        ImageView _imgViewVolumeUp;

        LinearLayout _layoutProgramSelect;
        ImageView _imgViewSelectedProgram;
        TextView _textViewProgramName;

         /// <summary>
         /// Its text is set again from the string resource on every non-MF OnResume, after
         /// LocalizationManager has updated the language.
         /// </summary>
         TextView _textViewTinnitusMasker;
        LinearLayout _layoutTinnitus;
        SeekBar _seekBarTinnitusMasker;
        ImageView _imgViewTinnitusDown;
        ImageView _imgViewTinnitusUp;

        /// <summary>
        /// Holds the mute button and the more-menu button, which InitializeBottomMenuView wires
        /// only when they are found.
        /// </summary>
        LinearLayout _layoutBottomMenu;
        ImageView _btnVolumeMute;
        ImageView _imgMoreMenu;

        LinearLayout _layoutSpatialConfigurator;
        TextView _textViewSpatialConfigurator;

        Android.Views.View _separatorTinnitus;
        Android.Views.View _separatorProgram;
        Android.Views.View _separatorSpatialConfigurator;
        Android.Views.View _separatorVolumeControl;

        /// <summary>
        /// The navigation text container is hidden by InitilizeNavigationView when the views are
        /// set up.
        /// </summary>
        TextView _navigationTextView;
        LinearLayout _navigationViewLayout;
        #endregion

        #region NAVIGATION

        /// <summary>
        /// Set by OnStop when the app as a whole went to the background. OnRestart reads it to run
        /// the backend check once and then clears it.
        /// </summary>
        bool IsAppFromBackground = false;
        /// <summary>
        /// OnCreate sets this to true before the rate popup is shown, and while it is true
        /// ProceedWithPermissionCheck does nothing; the public setter is the way to change it from
        /// outside.
        /// </summary>
        public bool _isRatingRequested { get; set; }

        #endregion

        #endregion

        #region Activity methods

        /// <summary>
        /// Order matters: the layout must be in place before views are looked up, and the services
        /// must be resolved before the first logging call.
        /// </summary>
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            
            // FindViewById in InitializeUIElements searches this layout, so it has to be set
            // first.
            SetContentView (Resource.Layout.layout_home_screen);

            // ResolveContainerObjects fills _appCenterTracker and _customDialog, which the next
            // line and InitializeUIElements already use.
            _context = this;
            ResolveContainerObjects();

            _appCenterTracker.TrackEvents("Log : OnCreate");

            // The flag is raised before the popup so that the OnResume which follows skips the
            // storage permission request.
            _isRatingRequested = true;
            RateApplicationManager.DisplayRateTheAppPopup(this);

            // This also sets selectedProgram and the start progress of both seek bars from it.
            InitializeUIElements ();

            // To fix issue when setting seekbar progress to zero. 
            _seekBarVolume.BringToFront();
            _seekBarTinnitusMasker.BringToFront();

            //Widget to cotrol the volume 
            ARCWidgetProvider.SendUpdateWidgetBroadcast(_context);

            // The button starts out matching the stored mute state, before any OnResume.
            UpdateMuteButton();
        }

        /// <summary>
        /// Resolves the services from a lifetime scope; the fields keep the resolved references
        /// after the using block ends.
        /// </summary>
        void ResolveContainerObjects()
        {
            using (var scope = IoCContainer.BeginLifetimeScope())
            {
                _sharedInstance = scope.Resolve<ISharedPairingChannel>();
                _appCenterTracker = scope.Resolve<IAppCenterTracker>();
                _customDialog = scope.Resolve<CustomDialog>();
            }
        }

        /// <summary>
        /// This undoes what OnResume sets up. The masker list is emptied because OnResume fills it
        /// again, the tone handler is removed so a pause/resume cycle never leaves it attached
        /// twice, and tracking stops to match StartTracking.
        /// </summary>
        protected override void OnPause()
        {
            base.OnPause();
            MaskerList.Clear();
            // Until the next OnResume, tone events no longer reach HandleTonePlayed.
            Player.TonePlayed -= HandleTonePlayed;

            OmnitureTracking.StopTracking();
        }

        /// <summary>
        /// Runs before the activity becomes visible again after OnStop. The backend check runs only
        /// when that stop was a move of the whole app to the background.
        /// </summary>
        protected override void OnRestart()
        {
            base.OnRestart();
            if (IsAppFromBackground)
            {
                VersionChecker.Instance.ServerBackendCheck();
                // The flag is reset so that a later restart from inside the app does not repeat
                // the check.
                IsAppFromBackground = false;
            }
        }

        /// <summary>
        /// Reports the tinnitus level when the current program has a masker. It then marks a
        /// background move for OnRestart.
        /// </summary>
        protected override void OnStop()
        {
            base.OnStop();

            // selectedProgram is assigned during OnCreate, so it is set by the time any stop
            // happens.
            if (selectedProgram.TinitusMasker)
            {
                OmnitureTracking.TrackTinnitusTherapyLevel(selectedProgram.TinnitusValue.ToString());
            }

            // Check if the app is moved to background, to perform navigation scenario
            if (!ARCApp.AppInstance.IsAppMovedToBackground())
                return;
            // Reached only when IsAppMovedToBackground returned true; a stop caused by opening
            // another screen of the app leaves the flag false.
            IsAppFromBackground = true;
        }

        /// <summary>
        /// Rebuilds the screen from the current configuration, because the program, mute state or
        /// tinnitus settings may have changed on another screen.
        /// </summary>
        protected override void OnResume()
        {
            base.OnResume();
            // Stores this activity as the app's current activity context.
            ARCApp.ActivityContext = this;

            _appCenterTracker.TrackEvents("Log : OnResume");

                // Runs before the texts below are loaded, so they come from the updated language.
                LocalizationManager.UpdateLanguage(this);

        // Attached on every resume and removed in OnPause, so exactly one subscription is active
        // while the screen is in the foreground.
        Player.TonePlayed += new Player.TonePlayedHandler(HandleTonePlayed);

            //Permission to read / write data
            ProceedWithPermissionCheck();

            // ActiveProgramNo is one-based: program 1 reads index 0, and a number outside 1 to the
            // list count makes the index fail.
            IList<HIProgram> programList = ProgramManager.GetPrograms();
            HIProgram program = programList[ConfigurationManager.Instance.ActiveProgramNo - 1];
            

            // MF mode shows only the program selector and the volume bar. It returns early and
            // skips the spatial label, tinnitus setup, mute refresh and navigation check.
            if (ConfigurationManager.Instance.IsMfModeActive)
            {
                UpdateUI(true, false);
                selectedProgram = program;
                UpdateProgramSelectResources();
                UpdateVolumeControlBar();

                OmnitureTracking.StartTracking();
                return;
            }

            // Outside MF mode this also re-assigns selectedProgram from the same index and sets
            // the program name and image.
            UpdateProgramSelectResources();
            UpdateSpatialConfigurator();

            // In the Assisted setup the program's own flag decides whether there is a volume
            // control; in every other setup type it is always shown.
            bool isVolumeControlAvailable = false;
            if (ConfigurationManager.Instance.SetupType == SetupType.Assisted)
            {
                isVolumeControlAvailable = program.VolumeControlAvailable;
            }
            else
            {
                isVolumeControlAvailable = true;
            }

            // This first layout pass assumes no tinnitus; the second call below replaces it when
            // the active program turns out to be a masker program.
            UpdateUI(isVolumeControlAvailable, false);

            // A string with one digit per masker program, so "24" stands for programs 2 and 4.
            string NoOfTinnitus = ConfigurationManager.Instance.NoOfTinnitusMasker;
            if (ConfigurationManager.Instance.IsHaveTinnitusMasker && ConfigurationManager.Instance.IsTinnitusNumberKnown)
            {
                if (NoOfTinnitus != null)
                {
                    for (int index = 0; index < NoOfTinnitus.Length; index++)
                    {
                        // Char.GetNumericValue returns -1 for a non-digit character, so such a
                        // character adds -1, which never matches a program number. For "24" the
                        // list becomes [2, 4].
                        MaskerList.Add((int) Char.GetNumericValue(NoOfTinnitus[index]));
                    }
                }
                // With ActiveProgramNo 4 and the list [2, 4], this matches and the layout is
                // redone with the tinnitus panel visible.
                if (MaskerList.Contains(ConfigurationManager.Instance.ActiveProgramNo))
                {
                    UpdateUI(isVolumeControlAvailable, true);
                }
            }
            _textViewTinnitusMasker.Text= this.Resources.GetString(Resource.String.RC_Program_Control_Tinnitus_Masker);
            // These run after the layout pass so the bars and the mute button show the values of
            // the program that was just selected.
            UpdateVolumeControlBar();
            UpdateTinnitusSeekbar();
            UpdateMuteButton();

            OmnitureTracking.StartTracking();

           
                // Navigate to correct ViewController
                if (!VersionChecker.Instance.DidBeginServerBackendCheck && !VersionChecker.Instance.DidCompleteServerBackendCheck)
                {
                    // Navigation is handled here only when no backend check has started or
                    // finished; otherwise it is left to that check.
                    VersionChecker.Instance.HandleNavigation();
                }
            
        }

        /// <summary>
        /// Picks which panels are visible and the weight of each. Every visible panel has a height
        /// of 0 and a weight, so it takes a share of the column in proportion to its weight. The
        /// visible weights add up to 100 in every branch. For example, with both controls visible,
        /// the Assisted setup, and a program other than 1, the weights are program 45, volume 22.5,
        /// tinnitus 22.5, bottom 10. The MF branch ignores both arguments.
        /// </summary>
        private void UpdateUI(bool isVolumeControlAvailable, bool isTinnitus)
        {
            float weightOfProgramSelect = 40f;
            float weightOfVolumeControl = 40f;
            float weightOfTinnitusControl = 40f;
            // The three weights whose names end in AllVisible are used when the spatial
            // configurator is hidden, and the plain weights are used when it is shown. For
            // example, volume only without spatial gives 45 + 45 + 10 = 100, and with spatial
            // gives 40 + 40 + 10 + 10 = 100.
            float weightOfAllVisible_VC_TM = 45f;
            float weightOfAllVisible = 45f;
            float weightOfAllVisible_TM = 45f;
            float weightOfBottom = 10f;
            float weightOfBottom1 = 10f;

            if (ConfigurationManager.Instance.IsMfModeActive)
            {
                // MF layout is program 45, volume 45, bottom 10; tinnitus and spatial are hidden
                // whatever the arguments are.
                SetProgramSelector(true, 45f);
                SetVolumeController(true, 45f);
                SetTinnitus(false, 0f);
                SetSpatialConfigurator(false, 0f);
                SetBottomMenu(true, weightOfBottom1);
                return;
            }
            else
            {
                // Both controls are shown, so they split the space evenly: 20 each next to the
                // spatial row, or 22.5 each without it.
                if ((isTinnitus == true) && (isVolumeControlAvailable == true))
                {
                    weightOfVolumeControl = 20f;
                    weightOfTinnitusControl = 20f;
                    weightOfAllVisible = 22.5f;
                    weightOfAllVisible_TM = 22.5f;
                }
                else if ((isTinnitus == true) && (isVolumeControlAvailable == false))
                {
                    weightOfVolumeControl = 0f;
                    weightOfTinnitusControl = 40f;
                    weightOfAllVisible = 0f;
                    weightOfAllVisible_TM = 45f;
                }
                else if ((isTinnitus == false) && (isVolumeControlAvailable == true))
                {
                    weightOfVolumeControl = 40f;
                    weightOfTinnitusControl = 0f;
                    weightOfAllVisible = 45f;
                    weightOfAllVisible_TM = 0f;
                }
                else //((isTinnitus == false) && (isVolumeControlAvailable == false))
                {
                    _appCenterTracker.TrackEvents("Log : Volume and Tinitus control are not available");
                    // With neither control shown, the program selector takes the freed space: 90
                    // without spatial, or 80 beside the 10 for spatial.
                    weightOfAllVisible_VC_TM = 90f;
                    weightOfProgramSelect = 80f;
                    weightOfVolumeControl = 0f;
                    weightOfTinnitusControl = 0f;
                    weightOfAllVisible = 0f;
                    weightOfAllVisible_TM = 0f;
                }
            }

            // The tinnitus and non-tinnitus halves are built the same way and differ only in the
            // tinnitus weight passed. In the Assisted setup, program 1 shows the spatial row when
            // the first SRCF entry has SideLook or IntelliLook. In other setup types it is shown
            // when the performance level is Basic or Confort.
            if (isTinnitus == true)
            {
                if (ConfigurationManager.Instance.SetupType == SetupType.Assisted)
                {
                    if (ConfigurationManager.Instance.ActiveProgramNo == 1)
                    {
                        // GetAllSRCF() must return at least one entry here, because index 0 is
                        // read without a check.
                        if (SmartRelayConfigurationManager.GetAllSRCF()[0].SideLookAvailable || SmartRelayConfigurationManager.GetAllSRCF()[0].IntelliLookAvailable)
                        {
                            SetProgramSelector(true, weightOfProgramSelect);
                            SetVolumeController(isVolumeControlAvailable, weightOfVolumeControl);
                            SetTinnitus(isTinnitus, weightOfTinnitusControl);
                            SetSpatialConfigurator(true, weightOfBottom);
                            SetBottomMenu(true, weightOfBottom1);
                        }
                        else
                        {
                            SetProgramSelector(true, weightOfAllVisible_VC_TM);
                            SetVolumeController(isVolumeControlAvailable, weightOfAllVisible);
                            SetTinnitus(isTinnitus, weightOfAllVisible_TM);
                            SetSpatialConfigurator(false, 0);
                            SetBottomMenu(true, weightOfBottom1);
                        }
                    }
                    else
                    {
                        SetProgramSelector(true, weightOfAllVisible_VC_TM);
                        SetVolumeController(isVolumeControlAvailable, weightOfAllVisible);
                        SetTinnitus(isTinnitus, weightOfAllVisible_TM);
                        SetSpatialConfigurator(false, 0);
                        SetBottomMenu(true, weightOfBottom1);
                    }
                }
                else
                {
                    // In this branch SetBottomMenu is called once after the if/else instead of
                    // inside each case.
                    if (ConfigurationManager.Instance.ActiveProgramNo == 1)
                    {
                        if (ConfigurationManager.Instance.PerformanceLevelSelected == PerformanceLevelType.Basic ||
                            ConfigurationManager.Instance.PerformanceLevelSelected == PerformanceLevelType.Confort)
                        {
                            SetProgramSelector(true, weightOfProgramSelect);
                            SetVolumeController(isVolumeControlAvailable, weightOfVolumeControl);
                            SetTinnitus(isTinnitus, weightOfTinnitusControl);
                            SetSpatialConfigurator(true, weightOfBottom);
                        }
                        else
                        {
                            SetProgramSelector(true, weightOfAllVisible_VC_TM);
                            SetVolumeController(isVolumeControlAvailable, weightOfAllVisible);
                            SetTinnitus(isTinnitus, weightOfAllVisible_TM);
                            SetSpatialConfigurator(false, 0);
                        }
                    }
                    else
                    {
                        SetProgramSelector(true, weightOfAllVisible_VC_TM);
                        SetVolumeController(isVolumeControlAvailable, weightOfAllVisible);
                        SetTinnitus(isTinnitus, weightOfAllVisible_TM);
                        SetSpatialConfigurator(false, 0);
                    }

                    SetBottomMenu(true, weightOfBottom1);
                }
            }
            else
            {
                // Same choice as the tinnitus half, but the tinnitus panel is always hidden with
                // weight 0.
                if (ConfigurationManager.Instance.SetupType == SetupType.Assisted)
                {
                    if (ConfigurationManager.Instance.ActiveProgramNo == 1)
                    {
                        if (SmartRelayConfigurationManager.GetAllSRCF()[0].SideLookAvailable || SmartRelayConfigurationManager.GetAllSRCF()[0].IntelliLookAvailable)
                        {
                            SetProgramSelector(true, weightOfProgramSelect);
                            SetVolumeController(isVolumeControlAvailable, weightOfVolumeControl);
                            SetTinnitus(isTinnitus, 0);
                            SetSpatialConfigurator(true, weightOfBottom);
                            SetBottomMenu(true, weightOfBottom1);
                        }
                        else
                        {
                            SetProgramSelector(true, weightOfAllVisible_VC_TM);
                            SetVolumeController(isVolumeControlAvailable, weightOfAllVisible);
                            SetTinnitus(isTinnitus, 0);
                            SetSpatialConfigurator(false, 0);
                            SetBottomMenu(true, weightOfBottom1);
                        }
                    }
                    else
                    {
                        SetProgramSelector(true, weightOfAllVisible_VC_TM);
                        SetVolumeController(isVolumeControlAvailable, weightOfAllVisible);
                        SetTinnitus(isTinnitus, 0);
                        SetSpatialConfigurator(false, 0);
                        SetBottomMenu(true, weightOfBottom1);
                    }
                }
                else
                {
                    if (ConfigurationManager.Instance.ActiveProgramNo == 1)
                    {
                        if (ConfigurationManager.Instance.PerformanceLevelSelected == PerformanceLevelType.Basic ||
                            ConfigurationManager.Instance.PerformanceLevelSelected == PerformanceLevelType.Confort)
                        {
                            SetProgramSelector(true, weightOfProgramSelect);
                            SetVolumeController(isVolumeControlAvailable, weightOfVolumeControl);
                            SetTinnitus(isTinnitus, 0);
                            SetSpatialConfigurator(true, weightOfBottom);
                        }
                        else
                        {
                            SetProgramSelector(true, weightOfAllVisible_VC_TM);
                            SetVolumeController(isVolumeControlAvailable, weightOfAllVisible);
                            SetTinnitus(isTinnitus, 0);
                            SetSpatialConfigurator(false, 0);
                        }
                    }
                    else
                    {
                        SetProgramSelector(true, weightOfAllVisible_VC_TM);
                        SetVolumeController(isVolumeControlAvailable, weightOfAllVisible);
                        SetTinnitus(isTinnitus, 0);
                        SetSpatialConfigurator(false, 0);
                    }

                    SetBottomMenu(true, weightOfBottom1);
                }
            }

        }

        /// <summary>
        /// When visible, the panel gets new layout parameters (full width, zero height, the given
        /// weight), which replace any margins that came from the layout file. When hidden, it is
        /// set to Gone so it takes no space and the weight is not applied. Its separator follows
        /// the panel's visibility.
        /// </summary>
        private void SetTinnitus(bool isVisible , float weight)
        {
            if (isVisible)
            {
                _layoutTinnitus.Visibility = Android.Views.ViewStates.Visible;
                _layoutTinnitus.LayoutParameters = new LinearLayout.LayoutParams(LinearLayout.LayoutParams.MatchParent, 0, weight);
                _separatorTinnitus.Visibility = Android.Views.ViewStates.Visible;
            }
            else
            {
                _layoutTinnitus.Visibility = Android.Views.ViewStates.Gone;
                _separatorTinnitus.Visibility = Android.Views.ViewStates.Gone;
            }
        }

        /// <summary>
        /// Same pattern as the other panel helpers, but the bottom menu has no separator to toggle.
        /// </summary>
        private void SetBottomMenu(bool isVisible, float weight)
        {
            if (isVisible)
            {
                _layoutBottomMenu.Visibility = Android.Views.ViewStates.Visible;
                _layoutBottomMenu.LayoutParameters = new LinearLayout.LayoutParams(LinearLayout.LayoutParams.MatchParent, 0, weight);
            }
            else
            {
                _layoutBottomMenu.Visibility = Android.Views.ViewStates.Gone;
            }
        }


        /// <summary>
        /// Shows or hides the volume panel and its separator; the weight is applied only when it is
        /// shown.
        /// </summary>
        private void SetVolumeController(bool isVisible, float weight)
        {
            if (isVisible)
            {
                _layoutVolumeControl.Visibility = Android.Views.ViewStates.Visible;
                _layoutVolumeControl.LayoutParameters = new LinearLayout.LayoutParams(LinearLayout.LayoutParams.MatchParent, 0, weight);
                _separatorVolumeControl.Visibility = Android.Views.ViewStates.Visible;
            }
            else
            {
                _layoutVolumeControl.Visibility = Android.Views.ViewStates.Gone;
                _separatorVolumeControl.Visibility = Android.Views.ViewStates.Gone;
            }
        }

        /// <summary>
        /// Shows or hides the program selector and its separator in the same way.
        /// </summary>
        private void SetProgramSelector(bool isVisible, float weight)
        {
            if (isVisible)
            {
                _layoutProgramSelect.Visibility = Android.Views.ViewStates.Visible;
                _layoutProgramSelect.LayoutParameters = new LinearLayout.LayoutParams(LinearLayout.LayoutParams.MatchParent, 0, weight);
                _separatorProgram.Visibility = Android.Views.ViewStates.Visible;
            }
            else
            {
                _layoutProgramSelect.Visibility = Android.Views.ViewStates.Gone;
                _separatorProgram.Visibility = Android.Views.ViewStates.Gone;
            }
        }

        /// <summary>
        /// Shows or hides the spatial configurator row and its separator in the same way.
        /// </summary>
        private void SetSpatialConfigurator(bool isVisible, float weight)
        {
            if (isVisible)
            {
                _layoutSpatialConfigurator.Visibility = Android.Views.ViewStates.Visible;
                _layoutSpatialConfigurator.LayoutParameters = new LinearLayout.LayoutParams(LinearLayout.LayoutParams.MatchParent, 0, weight);
                _separatorSpatialConfigurator.Visibility = Android.Views.ViewStates.Visible;
            }
            else
            {
                _layoutSpatialConfigurator.Visibility = Android.Views.ViewStates.Gone;
                _separatorSpatialConfigurator.Visibility = Android.Views.ViewStates.Gone;
            }
        }

        /// <summary>
        /// Runs on Player.TonePlayed while the screen is resumed. Volume comes first: if both pairs
        /// differ, only the volume is sent on this event. For example, with waiting 7 and played 5,
        /// SendVolumeValue(7) sets played to 7, so the next event moves on to tinnitus.
        /// </summary>
        private void HandleTonePlayed()
        {
            if (waitingVolumeValue != playedVolumeValue)
            {
                SendVolumeValue(waitingVolumeValue);
            }
            else if (waitingTinnitusValue != playedTinnitusValue)
            {
                SendTinnitusVolumeValue(waitingTinnitusValue);
            }

        }

        /// <summary>
        /// Sets the program name and image. In MF mode it shows the fixed master fitting image,
        /// hides the name and makes the selector non-clickable. Otherwise the selector becomes
        /// clickable again, and the name and image depend on whether the program is a masker
        /// program, on the setup type, and on whether the user renamed the program.
        /// </summary>
        void UpdateProgramSelectResources()
        {
            if (ConfigurationManager.Instance.IsMfModeActive)
            {
                int masterFitting = Resource.Drawable.Program_Control_Program_Master_Fitting;
                _imgViewSelectedProgram.SetImageResource(masterFitting);
                _textViewProgramName.Visibility = Android.Views.ViewStates.Gone;
                _layoutProgramSelect.Clickable = false;
            }
            else
            {
                _layoutProgramSelect.Clickable = true;
                _appCenterTracker.TrackEvents("Log : UpdateProgramSelectResources");
                IList<HIProgram> programList;
                programList = ProgramManager.GetPrograms();

                // If the list is null, nothing is updated and selectedProgram keeps its earlier
                // value.
                if (programList != null)
                {
                    selectedProgram = programList[ConfigurationManager.Instance.ActiveProgramNo - 1];
                    string noOfTinitus = ConfigurationManager.Instance.NoOfTinnitusMasker;
                    // The check is a substring test on the ProgramID text, so masker string "24"
                    // with ProgramID 2 counts as a masker program.
                    if (noOfTinitus != null && noOfTinitus.Contains(selectedProgram.ProgramID + ""))
                    {
                        // The Advanced setup uses a fixed tinnitus label and image; other setups
                        // take both from the program's CodingHpNames.
                        if (ConfigurationManager.Instance.SetupType == SetupType.Advanced)
                        {
                            if (selectedProgram.IsNameChanged)
                            {
                                _textViewProgramName.Text = selectedProgram.Name;
                            }
                            else
                            {
                                _textViewProgramName.Text = _context.Resources.GetString(Resource.String.SYS_Program_Custom_TinnitusMasker);
                            }

                            _imgViewSelectedProgram.SetImageResource(ImageFactory.GetProgramSelectImage(ProgramList.PROGRAM_TINNITUS));
                            
                        }
                        else
                        {
                            int resource = 0;
                            if (selectedProgram.IsNameChanged)
                            {
                                _textViewProgramName.Text = selectedProgram.Name;
                            }
                            else
                            {
                                resource = ProgramNameFactory.GetProgramName(selectedProgram.CodingHpNames);
                                _textViewProgramName.Text = _context.Resources.GetString(resource);
                            }

                            int programImageId = ImageFactory.GetProgramSelectImage(selectedProgram.CodingHpNames);

                            // A factory result of 0 is replaced by a fixed drawable, so
                            // SetImageResource is never called with 0.
                            if (programImageId == 0)
                            {
                                programImageId = Resource.Drawable.Program_Control_Tinnitus_Program_Slim_Off;
                            }
                            _imgViewSelectedProgram.SetImageResource(programImageId);
                        }
                    }
                    else
                    {
                        if (ConfigurationManager.Instance.SetupType == SetupType.Advanced)
                        {
                            if (selectedProgram.IsNameChanged)
                            {
                                _textViewProgramName.Text = selectedProgram.Name;
                            }
                            else
                            {
                                // Gives the custom-program text, a space and the ID; for ProgramID
                                // 3 the name reads as that text followed by " 3".
                                _textViewProgramName.Text = string.Format("{0} {1}", _context.Resources.GetString(Resource.String.SYS_Program_Custom),
                                    selectedProgram.ProgramID);
                            }

                            // ProgramID is cast straight to the ProgramList enum to choose the
                            // image.
                            _imgViewSelectedProgram.SetImageResource(ImageFactory.GetProgramSelectImage((ProgramList)selectedProgram.ProgramID));
                        }
                        else
                        {
                            int resource = 0;
                            if (selectedProgram.IsNameChanged)
                            {
                                _textViewProgramName.Text = selectedProgram.Name;
                            }
                            else
                            {
                                resource = ProgramNameFactory.GetProgramName(selectedProgram.CodingHpNames);
                                _textViewProgramName.Text = _context.Resources.GetString(resource);
                                // Only the generic program string gets the ID added, and it is
                                // appended directly with no separator added here.
                                if (resource == Resource.String.program)
                                {
                                    _textViewProgramName.Append(selectedProgram.ProgramID + "");
                                }
                            }

                            int programImageId = ImageFactory.GetProgramSelectImage(selectedProgram.CodingHpNames);

                            if (programImageId == 0)
                            {
                                programImageId = Resource.Drawable.Program_Control_Tinnitus_Program_Slim_Off;
                            }
                           
                            _imgViewSelectedProgram.SetImageResource(programImageId);
                        }
                    }

                    // The typeface is applied once per call, whichever branch set the text.
                    _textViewProgramName.Typeface = RCFontManager.Body;
                }
            }
        }

        /// <summary>
        /// selectedProgram is set first, because InitializeVolumeControlBar and
        /// InitializeTinnitusMasker read their start values from it. The ProgressChanged handlers
        /// are attached last, so the start values set before them do not update the content
        /// descriptions; the Update methods called from OnResume do that explicitly.
        /// </summary>
        void InitializeUIElements ()
        {
            _appCenterTracker.TrackEvents("Log : InitializeUIElements");
            IList<HIProgram> programList = ProgramManager.GetPrograms();
            selectedProgram = programList[ConfigurationManager.Instance.ActiveProgramNo - 1];

            _layoutProgramSelect = FindViewById<LinearLayout> (Resource.Id.layout_program_select);
            _layoutVolumeControl = FindViewById<LinearLayout> (Resource.Id.layout_volume_control);
            _layoutTinnitus = FindViewById <LinearLayout> (Resource.Id.layout_tinnitus);
            _layoutSpatialConfigurator = FindViewById<LinearLayout>(Resource.Id.layout_spatial_configurator);
            _layoutBottomMenu = FindViewById<LinearLayout>(Resource.Id.layout_BottomMenu);
            _imgMoreMenu = FindViewById<ImageView>(Resource.Id.imgMoreMenu);
            _btnVolumeMute = FindViewById<ImageView>(Resource.Id.imgMoreMenuSpeaker);
            _imgViewSelectedProgram = FindViewById<ImageView>(Resource.Id.imgViewSelectedProgram);
            _imgViewVolumeUp = FindViewById<ImageView>(Resource.Id.imgViewVolumeUp);
            _imgViewVolumeDown = FindViewById<ImageView>(Resource.Id.imgViewVolumeDown);
            _imgViewTinnitusDown = FindViewById<ImageView>(Resource.Id.imgViewTinnitusDown);
            _imgViewTinnitusUp = FindViewById<ImageView>(Resource.Id.imgViewTinnitusUp);
            _textViewTinnitusMasker = FindViewById<TextView>(Resource.Id.textViewTinnitusMasker);
            _textViewProgramName = FindViewById<TextView>(Resource.Id.ProgramName);
            _textViewSpatialConfigurator = FindViewById<TextView>(Resource.Id.spatialconfiguratorname);

            _textViewTinnitusMasker.Typeface = RCFontManager.Body;
            _textViewProgramName.Typeface = RCFontManager.Body;
            _textViewSpatialConfigurator.Typeface = RCFontManager.Body;

            _seekBarVolume = FindViewById<SeekBar>(Resource.Id.seekBarVolume);
            _seekBarTinnitusMasker = FindViewById<SeekBar>(Resource.Id.seekBarTinnitusMasker);
           
            _separatorTinnitus = FindViewById<Android.Views.View>(Resource.Id.view_hline_tinnitus);
            _separatorProgram = FindViewById<Android.Views.View>(Resource.Id.view_hline_program);
            _separatorSpatialConfigurator = FindViewById<Android.Views.View>(Resource.Id.view_hline_spatial_configure);
            _separatorVolumeControl = FindViewById<Android.Views.View>(Resource.Id.view_hline_volbrol);

            _navigationViewLayout = FindViewById<LinearLayout>(Resource.Id.navigationTextContainer);
            _navigationTextView = FindViewById<TextView>(Resource.Id.navigationTextView);
            _navigationTextView.Typeface = RCFontManager.Headline;
            InitilizeNavigationView();

            InitializeProgramView();

            InitializeVolumeControlBar();

            InitializeTinnitusMasker();

            InitializeSpatialConfigurator();

            InitializeBottomMenuView();
            // ProgressChanged also fires when code sets Progress, so button presses and refreshes
            // keep the description current as well as dragging.
            this._seekBarVolume.ProgressChanged += (object a, SeekBar.ProgressChangedEventArgs e) =>
            {
                SetContentDescriptionVolumeSeekbar();
            };
            this._seekBarTinnitusMasker.ProgressChanged += (object a, SeekBar.ProgressChangedEventArgs e) =>
            {
                SetContentDescriptionTinitusSeekbar();
            };
        }

        private void InitilizeNavigationView()
        {
            _navigationViewLayout.Visibility = Android.Views.ViewStates.Gone;
        }

        void UpdateSpatialConfigurator()
        {
            _appCenterTracker.TrackEvents("Log : UpdateSpatialConfigurator");
            _textViewSpatialConfigurator.SetText(Resource.String.Spatialconfigname);
            _textViewSpatialConfigurator.Typeface = RCFontManager.Body;
        }

        void InitializeSpatialConfigurator()
        {
            _appCenterTracker.TrackEvents("Log : InitializeSpatialConfigurator");

            _layoutSpatialConfigurator.Click += delegate {
                StartActivity(typeof(SpatialConfiguratorActivity));
            };
        }

        /// <summary>
        /// The click handler is attached only if there is more than one program. The count is read
        /// once, during OnCreate.
        /// </summary>
        void InitializeProgramView()
        {
            _appCenterTracker.TrackEvents("Log : InitializeProgramView");

            if (ConfigurationManager.Instance.NumberOfPrograms > 1)
            {
                _layoutProgramSelect.Click += delegate {
                    StartActivity(typeof(ProgramSelectScreenActivity));
                };
            }
        }

        /// <summary>
        /// The null check covers only the seek bar; the two buttons are used as they are.
        /// </summary>
        void InitializeTinnitusMasker()
        {
            _appCenterTracker.TrackEvents("Log : InitializeTinnitusMasker");
            if (_seekBarTinnitusMasker != null)
            {
                // The bar starts at the saved tinnitus value even if the program has no masker;
                // UpdateTinnitusSeekbar later changes it only for masker programs.
                _seekBarTinnitusMasker.Progress = selectedProgram.TinnitusValue;
                _seekBarTinnitusMasker.StopTrackingTouch += delegate {
                    SeekBarTinnitusMaskerStopTrackingTouch();
                };
				_imgViewTinnitusDown.Click += delegate {
                    BtnTinnitusDown();
                };
				_imgViewTinnitusUp.Click += delegate {
                    BtnTinnitusUp();
                };
            }
            else
            {
                _appCenterTracker.TrackEvents("Log : _seekBarTinnitusMasker is NULL");
            }
        }

        void InitializeBottomMenuView()
        {
            _appCenterTracker.TrackEvents("Log : InitializeBottomMenuView");
            if (_layoutBottomMenu != null)
            {
                if (_imgMoreMenu != null)
                {
                    // The StartNewPairing flag is set on the app before the more screen starts, so
                    // that screen sees it when it opens.
                    _imgMoreMenu.Click += delegate
                    {
                        Intent myIntent = new Intent(this, typeof(MoreScreenActivity));
                        ARCApp.AppInstance.StartNewPairing = true;
                        StartActivity(myIntent);
                    };
                }

                if (_btnVolumeMute != null)
                {
                    _btnVolumeMute.Click += delegate
                    {
                        BtnVolumeMutePressed();
                    };
                }
            }
        }

        /// <summary>
        /// Unlike the tinnitus setup, this has no null checks, so the volume views must exist in
        /// the layout.
        /// </summary>
        void InitializeVolumeControlBar()
        {
            _seekBarVolume.Progress = selectedProgram.VCValue;
            _seekBarVolume.StopTrackingTouch += delegate {
                SeekBarVolumeStopTrackingTouch();
            };
			_imgViewVolumeDown.Click += delegate {
                BtnVolumeDown();
            };
			_imgViewVolumeUp.Click += delegate {
                BtnVolumeUp();
            };
        }

        /// <summary>
        /// Called from OnResume so the bar follows the program that was selected on another screen.
        /// </summary>
        void UpdateVolumeControlBar()
        {
            _seekBarVolume.Progress = selectedProgram.VCValue;
            SetContentDescriptionVolumeSeekbar();
        }
        // Used for updateing the content description when a change occurs
        void SetContentDescriptionVolumeSeekbar()
        {
            // Encodes the range and the value as "0_<progress>_15", for example "0_7_15" at
            // progress 7. The 15 is a literal and is not read from Max.
            this._seekBarVolume.ContentDescription = "0_" + this._seekBarVolume.Progress.ToString() + "_15";
        }
        void SetContentDescriptionTinitusSeekbar()
        {
            this._seekBarTinnitusMasker.ContentDescription = "0_" + this._seekBarTinnitusMasker.Progress.ToString() + "_15";
        }

        void UpdateTinnitusSeekbar()
        {
            if (selectedProgram.TinitusMasker)
            {
                _seekBarTinnitusMasker.Progress = selectedProgram.TinnitusValue;
            }
            // We need to update the content description even if the tinnitus is not there,
            // since there is always a change of progress, to 0 which we want this to be  0_0_15 so that the user will know that tinntus is not there.
            SetContentDescriptionTinitusSeekbar();
        }

        /// <summary>
        /// With a headset connected, the progress is not changed and the alert is shown. Otherwise
        /// the progress goes down by one, stopping at 0, and then takes the same save-and-send path
        /// as a slider release. At 0 that still sends level 0 again.
        /// </summary>
        void BtnVolumeDown()
        {
            if (AppBaseActivity.IsHeadsetConnected())
            {
                ShowHeadsetAlert();
            }
            else
            {
                if (_seekBarVolume.Progress > 0)
                    _seekBarVolume.Progress--;
                SeekBarVolumeStopTrackingTouch();
            }
            SetContentDescriptionVolumeSeekbar();
        }

        /// <summary>
        /// Goes up by one, stopping at the bar's Max, then saves and sends as on a slider release.
        /// </summary>
        void BtnVolumeUp()
        {
            if (AppBaseActivity.IsHeadsetConnected())
            {
                ShowHeadsetAlert();
            }
            else
            {
                if (_seekBarVolume.Progress < _seekBarVolume.Max)
                    _seekBarVolume.Progress++;
                SeekBarVolumeStopTrackingTouch();
            }
            SetContentDescriptionVolumeSeekbar();
        }

        /// <summary>
        /// Tinnitus counterpart of BtnVolumeDown, stopping at 0.
        /// </summary>
        void BtnTinnitusDown()
        {
            if (AppBaseActivity.IsHeadsetConnected())
            {
                ShowHeadsetAlert();
            }
            else
            {
                if (_seekBarTinnitusMasker.Progress > 0)
                    _seekBarTinnitusMasker.Progress--;
                SeekBarTinnitusMaskerStopTrackingTouch();
            }
            SetContentDescriptionTinitusSeekbar();
        }

        /// <summary>
        /// Tinnitus counterpart of BtnVolumeUp, stopping at the bar's Max.
        /// </summary>
        void BtnTinnitusUp()
        {
            if (AppBaseActivity.IsHeadsetConnected())
            {
                ShowHeadsetAlert();
            }
            else
            {
                if (_seekBarTinnitusMasker.Progress < _seekBarTinnitusMasker.Max)
                    _seekBarTinnitusMasker.Progress++;
                SeekBarTinnitusMaskerStopTrackingTouch();
            }
            SetContentDescriptionTinitusSeekbar();
        }

        /// <summary>
        /// Toggles mute. When muted, it sends the wake-up command and clears the flag; when not
        /// muted, it sends the standby command and sets the flag. The stored flag, the icon and the
        /// ContentDescription "true"/"false" are kept in step, and then the overlay is shown for
        /// two seconds along with the volume dialog.
        /// </summary>
        void BtnVolumeMutePressed()
        {
            if (AppBaseActivity.IsHeadsetConnected())
            {
                ShowHeadsetAlert();
                return;
            }

            if (ConfigurationManager.Instance.IsMuted)
            {
                CommandSender.SendWakeUpCommand();
                ConfigurationManager.Instance.IsMuted = false;

                _btnVolumeMute.SetBackgroundDrawable( this.Resources.GetDrawable( Resource.Drawable.Program_Overlay_Volume_On_B) );
                _btnVolumeMute.ContentDescription = "false";
            }
            else
            {
                CommandSender.SendCommand(AcousticalCommands.UCT_STBY_GOTO);
                ConfigurationManager.Instance.IsMuted = true;

                _btnVolumeMute.SetBackgroundDrawable( this.Resources.GetDrawable( Resource.Drawable.Program_Overlay_Volume_Off_B) );
                _btnVolumeMute.ContentDescription = "true";
            }

            ShowProgress();
			VolumeManager.ShowVolumeDialog(this);
        }

        /// <summary>
        /// Makes the icon and ContentDescription match the stored IsMuted flag without sending any
        /// command.
        /// </summary>
        void UpdateMuteButton()
        {
            if (ConfigurationManager.Instance.IsMuted)
            {
                        _btnVolumeMute.SetBackgroundDrawable( this.Resources.GetDrawable( Resource.Drawable.Program_Overlay_Volume_Off_B) );
                _btnVolumeMute.ContentDescription = "true";
            }
            else
            {
                        _btnVolumeMute.SetBackgroundDrawable( this.Resources.GetDrawable( Resource.Drawable.Program_Overlay_Volume_On_B) );
                _btnVolumeMute.ContentDescription = "false";
            }
        }

        /// <summary>
        /// Shows the translucent overlay dialog and posts DismissProgress 2000 ms later. The
        /// parameterless Handler is bound to the current thread's looper, here the UI thread.
        /// Because the dialog can be cancelled, back can close it before then.
        /// </summary>
        void ShowProgress()
        {
            progressDialog = new Dialog(this, Android.Resource.Style.ThemeTranslucentNoTitleBar);
            progressDialog.SetContentView(Resource.Layout.layout_volume_dialog);
            progressDialog.SetCancelable(true);
            progressDialog.Show();

            Android.OS.Handler handler = new Android.OS.Handler();
            handler.PostDelayed(DismissProgress, 2000);
        }

        void DismissProgress()
        {
            progressDialog.Dismiss();
        }

        /// <summary>
        /// The level index is used directly as a position in the command table, so it must lie in
        /// that list's range. The seek bar keeps it between 0 and Max. played is recorded before
        /// sending, and the widget is told to refresh.
        /// </summary>
        private void SendVolumeValue(int value)
        {
            playedVolumeValue = value;
            IList<CommandVolume> list = CommandEnumList.GetVolumeLevelCommandEnumList();
            CommandSender.SendCommand((byte)list[value]);
            ARCWidgetProvider.SendUpdateWidgetBroadcast(_context);
            VolumeManager.ShowVolumeDialog(this);
        }

        void ShowHeadsetAlert()
        {
            _customDialog.ShowHeadsetAlert(this);
        }

        /// <summary>
        /// Resolved in ResolveContainerObjects and used only to show the headset alert.
        /// </summary>
        private CustomDialog _customDialog;
        /// <summary>
        /// With a headset connected, the slider jumps back to the saved VCValue and nothing is
        /// sent. Otherwise the value is stored on the program and persisted, waitingVolumeValue is
        /// set, and the value is sent. Setting waiting before the send means both fields hold the
        /// same value afterwards.
        /// </summary>
        void SeekBarVolumeStopTrackingTouch()
        {
            if (AppBaseActivity.IsHeadsetConnected())
            {
                _seekBarVolume.Progress = selectedProgram.VCValue;
                ShowHeadsetAlert();
                return;
            }

            int value = _seekBarVolume.Progress;
            selectedProgram.VCValue = value;
            ProgramManager.SaveProgram(selectedProgram);
            waitingVolumeValue = value;
            SendVolumeValue(value);
        }

        /// <summary>
        /// Like SendVolumeValue, but it uses the tinnitus level table and does not update the
        /// widget.
        /// </summary>
        private void SendTinnitusVolumeValue(int value)
        {
            playedTinnitusValue = value;
            var list = CommandEnumList.GetTinnitusVolumeLevelCommandEnumList();
            CommandSender.SendCommand((byte)list[value]);
            VolumeManager.ShowVolumeDialog(this);
        }

        /// <summary>
        /// Tinnitus counterpart of SeekBarVolumeStopTrackingTouch: with a headset it reverts to
        /// TinnitusValue; otherwise it saves, persists, records the waiting value and sends.
        /// </summary>
        void SeekBarTinnitusMaskerStopTrackingTouch()
        {
            if (AppBaseActivity.IsHeadsetConnected())
            {
                _seekBarTinnitusMasker.Progress = selectedProgram.TinnitusValue;
                ShowHeadsetAlert();
                return;
            }

            int value = _seekBarTinnitusMasker.Progress;
            selectedProgram.TinnitusValue = value;
            ProgramManager.SaveProgram(selectedProgram);
            waitingTinnitusValue = value;
            SendTinnitusVolumeValue(value);
        }

        /// <summary>
        /// Passes the result to the permission manager, clearing isSavePairingAddress first. Any
        /// exception is logged rather than thrown further.
        /// </summary>
        public override void OnRequestPermissionsResult(int requestCode, string[] permissions, Android.Content.PM.Permission[] grantResults)
        {
            try
            {
                if (_permissionManager != null)
                {
                    _permissionManager.isSavePairingAddress = false;
                    _permissionManager.OnRequestPermissionsResult(requestCode, permissions, grantResults);
                }
            }
            catch (Exception exp)
            {
                _appCenterTracker.TrackException(exp);
            }
        }

        /// <summary>
        /// Does the same forwarding for activity results, but without the try/catch.
        /// </summary>
        protected override void OnActivityResult(int requestCode, Android.App.Result resultCode, Intent data)
        {
            if (_permissionManager != null)
            {
                _permissionManager.isSavePairingAddress = false;
                _permissionManager.OnActivityResult(requestCode, resultCode, data);
            }
        }

        /// <summary>
        /// Skipped while _isRatingRequested is true, which OnCreate sets. When it runs, it points
        /// the shared manager at this activity and the read-storage permission before starting the
        /// check.
        /// </summary>
        public void ProceedWithPermissionCheck()
        {
            if (!_isRatingRequested)
            {
                _permissionManager = PermissionManger.GetInstance();

                // The manager is a shared instance, so its context and permission list are
                // overwritten here before every check.
                _permissionManager.mContext = this;

                _permissionManager._permissionList = _permissionReadFile;
                _permissionManager.InitiatePermissionCheck();
            }
        }

        #endregion
    }
}
