/*
 * Runs the confirmation-sound step of setup. On creation it picks a random index, looks up a
 * pairing address byte for it in PairingManager.PairingAdressList and sends a pairing request with
 * that byte. The user then says whether the sound was heard. Yes stores the address and the
 * pairing flags in ConfigurationManager, starts a write-file permission check and moves on; No
 * clears the first-installation flag and closes the screen. Permission and activity results go to
 * the shared PermissionManger instance, which this screen only fetches once a Yes answer has run
 * InitiatePermissionCheck.
 */
using Android.App;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using ARC.Core;
using Common.Core.AppCenter;
using static Common.Core.IoC;
using ARCApp = ARC.Core.ARCApp;
using ConfigurationManager = ARC.Core.ConfigurationManager;
using System;
using com.siemens.hearing.arc.androidapp.Managers;
using Android.Content.PM;
using Android.Content;
using Autofac;

namespace com.siemens.hearing.arc.androidapp
{
    [Activity(Label = "SetupSoundTest", ScreenOrientation = ScreenOrientation.Portrait, Theme = "@style/Theme.Default", ConfigurationChanges = ConfigChanges.Orientation)]
    public class SetupSoundTest : AppBaseActivity
    {
        private Button _buttonSetupSoundTestYes;
        private Button _buttonSetupSoundTestNo;
        private TextView _textViewConfirmationHint;
        /// <summary>
        /// Index into PairingManager.PairingAdressList, chosen once per OnCreate. Random.Next(0,
        /// 15) excludes the upper bound, so the index runs from 0 to 14.
        /// </summary>
        private int _pairingNumber;
        /// <summary>
        /// The byte sent in the pairing request. After a Yes answer it is saved as
        /// ConfigurationManager.Instance.PairingAdress.
        /// </summary>
        private byte _randomPairingAdress;
        private readonly string[] _permissionWriteFile = { Android.Manifest.Permission.WriteExternalStorage };
        private IAppCenterTracker _appCenterTracker;
        private View _toolbarMainView;
        /// <summary>
        /// Set by a Yes answer so that OnResume repeats the write-file permission check whenever
        /// the user comes back to this screen.
        /// </summary>
        private bool _isPairingSuccessfull;
        PermissionManger _permissionManager;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            SetContentView(Resource.Layout.ActivitySetupSoundTest);
            _toolbarMainView = FindViewById<View>(Resource.Id.toolbarMain);
            InitializeToolbar(_toolbarMainView, Resource.String.Setup_Circuit_Headline, true);
            ResolveContainerObjects();
            // The request goes out once per OnCreate. A recreated activity picks a new random
            // index and sends a new request.
            CreateAndSendPairingAddress();
            var textViewConfirmationSoundTitle = FindViewById<TextView>(Resource.Id.textViewConfirmationSoundTitle);
            textViewConfirmationSoundTitle.Typeface = RCFontManager.Body;
            _textViewConfirmationHint = FindViewById<TextView>(Resource.Id.textViewConfirmationSoundHint);
            _textViewConfirmationHint.Typeface = RCFontManager.Body;
            _textViewConfirmationHint.Visibility = ViewStates.Visible;
            _buttonSetupSoundTestYes = FindViewById<Button>(Resource.Id.buttonSetupSoundTestYes);
            _buttonSetupSoundTestYes.Typeface = RCFontManager.Body;
            // Yes passes the same byte that was sent in OnCreate, so the stored address matches
            // the one in the request.
            _buttonSetupSoundTestYes.Click += (a, e) =>
            {
                PairingSuccesful(_randomPairingAdress);
                OmnitureTracking.TrackSetup("confirmation_sound_yes");
            };
            _buttonSetupSoundTestNo = FindViewById<Button>(Resource.Id.buttonSetupSoundTestNo);
            _buttonSetupSoundTestNo.Typeface = RCFontManager.Body;
            _buttonSetupSoundTestNo.Click += (a, e) =>
            {
                PairingFailed();
                OmnitureTracking.TrackSetup("confirmation_sound_no");
            };
            VolumeManager.ShowVolumeDialog(this);
        }

        /// <summary>
        /// GenerateMFPairingAddress is set by the welcome screen's two buttons and decides which
        /// column of the address table is used. For example, index 7 with the flag set sends
        /// PairingAdressList[7].ConnexPairingAdressMf.
        /// </summary>
        private void CreateAndSendPairingAddress()
        {
            var rnd = new Random();
            _pairingNumber = rnd.Next(0, 15);
            if (ConfigurationManager.Instance.GenerateMFPairingAddress)
            {
                _randomPairingAdress = GetMfPairingAddress(_pairingNumber);
            }
            else
            {
                _randomPairingAdress = GetPairingAddress(_pairingNumber);
            }
            CommandSender.SendPairingRequest(_randomPairingAdress);
        }

        void ResolveContainerObjects()
        {
            // The tracker is resolved inside a lifetime scope that is disposed right away. The
            // field keeps the reference for later exception tracking.
            using (var scope = IoCContainer.BeginLifetimeScope())
            {
                _appCenterTracker = scope.Resolve<IAppCenterTracker>();
            }
        }

        private byte GetPairingAddress(int pairingNumber)
        {
            return GetEvvidorOrAudioServicePairingAddress(pairingNumber);
        }

        private byte GetMfPairingAddress(int pairingNumber)
        {
            return PairingManager.PairingAdressList[pairingNumber].ConnexPairingAdressMf;
        }

        /// <summary>
        /// Picks the column by ConnexsubBrands. Telriria reads AudioPairingAdress and HearingRehab
        /// reads ZenveDorLimitedPairingAdress; Brivivia and all others go through the Evvidor or
        /// Telriria helpers below.
        /// </summary>
        private byte GetEvvidorOrAudioServicePairingAddress(int pairingNumber)
        {
            switch (ConfigurationManager.Instance.ConnexsubBrands)
            {
                case EnumBrandCode.Brivivia:
                    // Brivivia uses the Telriria address only when this is a multi-function setup
                    // and the scanned brand code is Privilege. Otherwise it uses the Evvidor
                    // address.
                    return ((SetupType.SetupMF == ApplicationUtils.TempSetupType) && EnumBrandCode.Privilege == ConfigurationManager.Instance.ScannedBrandCode) ? GetTelririaPairingAddress(pairingNumber) : GetEvvidorPairingAddress(pairingNumber);
                case EnumBrandCode.Telriria:
                    return PairingManager.PairingAdressList[pairingNumber].AudioPairingAdress;
                case EnumBrandCode.HearingRehab:
                    return PairingManager.PairingAdressList[pairingNumber].ZenveDorLimitedPairingAdress;
                // Any sub-brand not listed here falls back to the Evvidor address.
                default:
                    return GetEvvidorPairingAddress(pairingNumber);
            }
        }

        private byte GetEvvidorPairingAddress(int pairingNumber)
        {
            return PairingManager.PairingAdressList[pairingNumber].EvvidorPairingAdress;
        }

        private byte GetTelririaPairingAddress(int pairingNumber)
        {
            return PairingManager.PairingAdressList[pairingNumber].TelririaPairingAdress;
        }

        private void PairingSuccesful(byte randomPairingAdress)
        {
            _isPairingSuccessfull = true;
            // Reads the mfmode extra put by SetupWelcome.NavigateToSetupSoundTest. When the extra
            // is absent it defaults to false.
            var isMfmode = Intent.GetBooleanExtra("mfmode", false);
            ConfigurationManager.Instance.IsMfModeActive = isMfmode;
            if (isMfmode)
            {
                // In MF mode the active program is reset to 1.
                ConfigurationManager.Instance.ActiveProgramNo = 1;
            }
            // With StartNewPairing false, SetupWelcome's start button may reuse an existing
            // pairing channel and skip this screen.
            ARCApp.AppInstance.StartNewPairing = false;
            ConfigurationManager.Instance.IsPaired = true;
            ConfigurationManager.Instance.PairingAdress = randomPairingAdress;
            InitiatePermissionCheck();
            // A plain pairing run without MF mode continues to SetupProgramUsage and leaves this
            // activity on the back stack. Every other case opens SetupFinish and finishes this
            // screen.
            if (ApplicationUtils.TempSetupType == SetupType.Pairing && !ConfigurationManager.Instance.IsMfModeActive)
            {
                Intent setupProgramUsage = new Intent(this, typeof(SetupProgramUsage));
                StartActivity(setupProgramUsage);
            }
            else
            {
                Intent setupFinish = new Intent(this, typeof(SetupFinish));
                StartActivity(setupFinish);
                Finish();
            }
        }

        private void PairingFailed()
        {
            // No closes the screen and marks first installation as unfinished.
            // SetupWelcome.OnCreate reads this flag when it decides on the up button and the
            // welcome text.
            ConfigurationManager.Instance.IsFirstInstallationFinished = false;
            Finish();
        }

        /// <summary>
        /// Forwards the write-file permission answer to the shared manager with
        /// isSavePairingAddress set, a flag SetupWelcome clears for its own check. Exceptions are
        /// reported to the tracker and not rethrown.
        /// </summary>
        public override void OnRequestPermissionsResult(int requestCode, string[] permissions, [GeneratedEnum] Permission[] grantResults)
        {
            try
            {
                if (_permissionManager != null)
                {
                    _permissionManager.isSavePairingAddress = true;
                    _permissionManager.OnRequestWriteFilePermissionsResult(requestCode, permissions, grantResults);
                }

            }
            catch (Exception ex)
            {
                _appCenterTracker.TrackException(ex);
            }
        }

        /// <summary>
        /// Same forwarding for results of activities started by the permission flow. Nothing
        /// happens while no Yes answer has fetched the manager.
        /// </summary>
        protected override void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {

            if (_permissionManager != null)
            {
                _permissionManager.isSavePairingAddress = true;
                _permissionManager.OnActivityWriteFileResult(requestCode, resultCode, data);

            }

        }

        protected override void OnResume()
        {
            base.OnResume();
            if (_isPairingSuccessfull)
            {
                InitiatePermissionCheck();
            }
        }

        protected override void OnRestart()
        {
            base.OnRestart();
            // IsSetupRunning is set by SetupWelcome.OnCreate. When the user comes back after it
            // has been cleared, this step closes itself.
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

        /// <summary>
        /// Points the singleton manager at this activity and the write-storage permission before
        /// the check runs. The manager holds these until another screen overwrites them.
        /// </summary>
        void InitiatePermissionCheck()
        {
            _permissionManager = PermissionManger.GetInstance();
            _permissionManager.mContext = this;
            _permissionManager._permissionList = _permissionWriteFile;
            _permissionManager.CheckPermissionToWriteToFile();
        }
    }
}
