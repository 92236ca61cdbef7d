/*
 * Ends the setup flow by saving the setup type and performance level, then hands over to the home
 * screen. Guided setup saves the level from the advanced settings result, or Level3, and builds
 * the hearing program list. Smart relay setup writes the parsed QR data and derives the level from
 * the first configuration entry's price point. FinishSetup then marks setup finished, disables the
 * button, shows the progress bar and starts CreateCommands. CreateCommands builds the acoustical
 * commands on a worker thread, then opens the home screen and closes.
 */
using System;

using Android.App;
using Android.Content;

using Android.OS;
using Android.Runtime;
using Android.Widget;
using Android.Views;
using ARC.Core;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading.Tasks;
using Android.Graphics;
using Android.Content.Res;

namespace com.siemens.hearing.arc.androidapp
{
    [Activity(
        Label = "SetupFinish",
        Theme = "@style/Theme.Default",
        ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait,
        ConfigurationChanges = Android.Content.PM.ConfigChanges.Orientation
    )]
    public class SetupFinish : AppBaseActivity
    {
        Intent _nextIntent;
        Button _buttonSetupFinish;
        Button _buttonAdvanceSetup;
        TextView _textViewSetupFinishTitle;
        TextView _textViewSetupFinish;
        ProgressBar _progressBar;
        /// <summary>
        /// OnActivityResult matches this request code to recognise the advanced settings result.
        /// </summary>
        private const int ReqAdvanceSettings = 10;
        /// <summary>
        /// Set only when advanced settings return Ok. In guided setup it decides whether the chosen
        /// level or Level3 is saved.
        /// </summary>
        bool _IsAdvanceSettingsChanged=false;
        PerformanceLevelType _userchosenPerfomanceLevel;
        /// <summary>
        /// These price points come from the smart relay configuration and select the performance
        /// level in FinishSetup.
        /// </summary>
        const int PricePoint700 = 700;
        const int PricePoint500 = 500;
        const int PricePointOthers = 0;
        private View _toolbarMainView;
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            SetContentView(Resource.Layout.setup_finish);
            _toolbarMainView = FindViewById<View>(Resource.Id.toolbarMain);
            this.InitializeToolbar(_toolbarMainView, Resource.String.common_done, true);

            _textViewSetupFinishTitle = FindViewById<TextView>(Resource.Id.txt_setup_finish_title);
            _textViewSetupFinishTitle.Typeface = RCFontManager.BodyBold;
            _textViewSetupFinish = FindViewById<TextView>(Resource.Id.txt_setup_finish);
            _textViewSetupFinish.Typeface = RCFontManager.Body;

            _progressBar = FindViewById<ProgressBar>(Resource.Id.setup_finish_progress_bar);
            SetupProgressbar();

            _buttonSetupFinish = FindViewById<Button>(Resource.Id.btn_setup_finish);
            _buttonSetupFinish.Typeface = RCFontManager.Body;
            _buttonSetupFinish.Click += (a, e) =>
            {
                FinishSetup();
            };
            _buttonAdvanceSetup = FindViewById<Button>(Resource.Id.btn_setup_finish_advance);
            _buttonAdvanceSetup.Typeface = RCFontManager.Body;
            _buttonAdvanceSetup.Click += (a, e) =>
            {
                Intent intent = new Intent(this, typeof(AdvanceSettingsActivity));
                // Passes the current choice as an int, which is the field's default value until a
                // result has come back.
                intent.PutExtra("PerformanceLevel",(int)_userchosenPerfomanceLevel);
                StartActivityForResult(intent,ReqAdvanceSettings);
            };

            // Smart relay setup hides advanced settings. The FutureSoundLT brand or active MF mode
            // below hides them as well, even in guided setup.
            if (ApplicationUtils.TempSetupType == SetupType.SmartRelay)
            {
                _buttonAdvanceSetup.Visibility = ViewStates.Gone;
                
            }
            else
            {
                _buttonAdvanceSetup.Visibility = ViewStates.Visible;
            }
            if (global::ARC.Core.ConfigurationManager.Instance.ConnexsubBrands == EnumBrandCode.FutureSoundLT || global::ARC.Core.ConfigurationManager.Instance.IsMfModeActive)
            {
                _buttonAdvanceSetup.Visibility = ViewStates.Gone;
            }
        }

        private void SetupProgressbar()
        {
            // API level 21 and below colour the spinner with a colour filter, while newer versions
            // use SetTint.
            if ((int)Android.OS.Build.VERSION.SdkInt <= 21)
            {
                _progressBar.IndeterminateDrawable.SetColorFilter(this.Resources.GetColor(Resource.Color.connex_button_background), PorterDuff.Mode.SrcIn);
            }
            else
            {
                _progressBar.IndeterminateDrawable.SetTint(this.Resources.GetColor(Resource.Color.connex_button_background));
            }
        }
        public override bool OnSupportNavigateUp()
        {
            this.Finish();
            return true;
        }
        
        void FinishSetup()
        {
            SpatialConfiguratorActivity.ResetImageReference();
            // Only moves the counter from 0 to 1, and any other value is left unchanged.
            if (ConfigurationManager.Instance.NumberOfAppLaunchesAfterInitialSetup == 0)
            {
                ConfigurationManager.Instance.NumberOfAppLaunchesAfterInitialSetup = ConfigurationManager.Instance.NumberOfAppLaunchesAfterInitialSetup + 1;
            }
            if (ApplicationUtils.TempSetupType == SetupType.Guided)
            {
                ConfigurationManager.Instance.SetupType = SetupType.Guided;
                if(_IsAdvanceSettingsChanged)
                {
                    ConfigurationManager.Instance.PerformanceLevelSelected = _userchosenPerfomanceLevel;
                }
                else
                {
                    ConfigurationManager.Instance.PerformanceLevelSelected = PerformanceLevelType.Level3;
                }
                var programNumber = ARCApp.AppInstance.SetupProgramNumber;
                // Cleared before the program list is rebuilt from the setup's tinnitus numbers.
                ConfigurationManager.Instance.NoOfTinnitusMasker = null;
                // Copies the setup's tinnitus entries into a new list of objects for the program
                // generator.
                List<object> tinnitusMaskerNoList = new List<object>(ARCApp.AppInstance.SetupTinitusNumber.Count);
                foreach (object c in ARCApp.AppInstance.SetupTinitusNumber)
                {
                    tinnitusMaskerNoList.Add(c);
                }
                var programGenerator = new HIProgramGenerator();
                programGenerator.CreateProgramList(programNumber, tinnitusMaskerNoList);
            }
            else
            {
                // The first configuration entry must exist, because its price point is read twice
                // below.
                SrcfProcessor.Instance.WriteParsedQR();
                ConfigurationManager.Instance.SetupType = SetupType.SmartRelay;
                var pricepoint = SmartRelayConfigurationManager.GetAllSRCF()[0].PricePoint;
                // Example: 500 gives Level1 and 0 gives Level3. 700 falls to default and gives
                // Level2, and any other value such as 600 also falls to default and gives Level3.
                switch (pricepoint)
                {
                    case PricePoint500:
                        { ConfigurationManager.Instance.PerformanceLevelSelected = PerformanceLevelType.Level1;
                            break;
                        }
                    case PricePointOthers:
                        { ConfigurationManager.Instance.PerformanceLevelSelected = PerformanceLevelType.Level3;
                            break;
                        }
                    default:
                        {
                            if (pricepoint == PricePoint700)
                            {
                                ConfigurationManager.Instance.PerformanceLevelSelected = PerformanceLevelType.Level2;
                            }
                            else
                            {
                                ConfigurationManager.Instance.PerformanceLevelSelected = PerformanceLevelType.Level3;
                            }
                            break;
                        }
                }
                  var scannedPricePoint = SmartRelayConfigurationManager.GetAllSRCF()[0].PricePoint;
                  OmnitureTracking.TrackBarcodeScanningResult(scannedPricePoint.ToString());
            }
            ConfigurationManager.Instance.IsFirstInstallationFinished = true;
            ARCApp.AppInstance.IsSetupRunning = false;
            // Disabling the button stops a second tap from running the finish steps again while
            // the commands are being built.
            _buttonSetupFinish.Enabled = false;
            _progressBar.Visibility = ViewStates.Visible;
            CreateCommands();
            OmnitureTracking.TrackSetup("complete_setup");
        }
        async void CreateCommands()
        {   
            // PrepareApp runs off the UI thread, and the code after the await resumes on the UI
            // thread to start the next activity.
            await Task.Run(PrepareApp);
            _nextIntent = new Intent(this, typeof(HomeScreenActivity));
            // ClearTop removes any activities above an existing home screen in the task.
            _nextIntent.SetFlags(ActivityFlags.ClearTop);
            ARCApp.AppInstance.IsSetupRunning = false;
            StartActivity(_nextIntent);
            Finish();
        }

        void PrepareApp()
        {
            // Creates the suspend, go-to and wake-up commands in this order. The last two are
            // addressed to the stored pairing address.
            AcousticalCommands.CreateSniffSuspendCommand();
            AcousticalCommands.CreateGoToCommand(ConfigurationManager.Instance.PairingAdress);
            AcousticalCommands.CreateWakeUpCommand(ConfigurationManager.Instance.PairingAdress);
        }

        protected override void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
            base.OnActivityResult(requestCode, resultCode, data);
            if(requestCode == ReqAdvanceSettings && resultCode == Result.Ok)
            {
                _IsAdvanceSettingsChanged = true;
                // If the extra is missing, the level falls back to Level3.
                _userchosenPerfomanceLevel = (PerformanceLevelType)data.GetIntExtra("PerformanceLevel",(int)PerformanceLevelType.Level3);
            }
        }
    }
}
