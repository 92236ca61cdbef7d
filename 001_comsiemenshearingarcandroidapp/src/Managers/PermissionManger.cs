/*
 * Runs Android runtime-permission flows for several screens through one shared instance: reading
 * the pairing channel, saving the pairing address, contacts, camera and data migration. A check
 * method dismisses any open custom dialog and tests the first entry of its permission array. If
 * that permission is missing, the array is requested from the system while no rationale is due and
 * no earlier denial was seen; otherwise a CustomDialog alert leads to the app settings with a
 * request code. The current activity must forward its permission and activity results to the
 * matching On...Result method, which acts only on the expected request code. A grant goes on to
 * pairing-channel handling, saving the pairing address, QR navigation or migration, while a denial
 * that still allows a rationale sets _hasAskedPermissionBefore and re-runs the check so the alert
 * appears.
 */
using System;
using Android;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Net;
using Android.OS;
using ARC.Core;
using ARC.Core.BusinessLayer.EndOfLife.Model;
using Autofac;
using Common.Core;
using Common.Core.AppCenter;
using com.siemens.hearing.arc.androidapp.Screens.Setup;

namespace com.siemens.hearing.arc.androidapp.Managers
{
    class PermissionManger
    {
        /// <summary>
        /// The activity used for every check, request, string lookup and dialog; it must be set
        /// before any call, since no method tests it for null, and some cast it to SetupWelcome or
        /// WelcomeActivity.
        /// </summary>
        public Activity mContext { get; set; }
        /// <summary>
        /// Only index 0 is ever checked, but the whole array is requested with RequestId. It is
        /// public and can be replaced by a caller, and the contact and camera checks use whatever
        /// it holds.
        /// </summary>
        public string[] _permissionList = { Manifest.Permission.ReadExternalStorage, Manifest.Permission.WriteExternalStorage };
        /// <summary>
        /// Used only by the migration flow, with StoragePermissionRequestId, so its results don't
        /// mix with the other flows.
        /// </summary>
        public string[] _storagePermission = { Manifest.Permission.WriteExternalStorage };
        /// <summary>
        /// Request codes handed to the settings alerts and returned in the activity result: 100 for
        /// the general flows and 101 for migration, which is how OnActivityResult tells them apart.
        /// </summary>
        private const int REQUEST_APP_SETTINGS = 100;
        private const int REQUEST_APP_SETTINGS_FOR_DATAMIGRATION = 101;
        /// <summary>
        /// Static, and reset to false by every GetInstance call. It is set true after a denial that
        /// allows a rationale, so the next check shows the settings alert instead of requesting
        /// again.
        /// </summary>
        private static bool _hasAskedPermissionBefore;
        AlertDialog _alertDialogBuilder;
        private static PermissionManger _permissionManger;
        /// <summary>
        /// Permission request codes; each result handler ignores any other code, and every
        /// non-migration flow shares 1006.
        /// </summary>
        private const int RequestId = 1006;
        private const int StoragePermissionRequestId = 1010;
        private string _storagePermissionMessage;
        private string _contactPermissionMessage;
        private string _cameraPermissionMessage;
        private ISharedPairingChannel _sharedInstance;
        /// <summary>
        /// Chooses the branch in AllPermissionGranted: true saves the pairing address, false checks
        /// the pairing channel. This class only ever sets it to true.
        /// </summary>
        public bool isSavePairingAddress { get; set; }
        private IAppCenterTracker _appCenterTracker;
        private CustomDialog _customDialog;
        IAppMigrationHandler _appMigrationHandler;

        /// <summary>
        /// Private, so instances come only from GetInstance.
        /// </summary>
        private PermissionManger()
        {
            ResolveContainerObjects();
        }


        /// <summary>
        /// This method gets the current instance of permission manager
        /// </summary>
        /// <returns></returns>
        public static PermissionManger GetInstance()
        {
            if (_permissionManger == null)
            {
                _permissionManger = new PermissionManger();
            }
            // Runs on every call, so each caller starts on the system-request path even if an
            // earlier flow saw a denial.
            _hasAskedPermissionBefore = false;
            return _permissionManger;
        }

        /// <summary>
        /// This method resolves container objects.
        /// </summary>
        private void ResolveContainerObjects()
        {
            // The scope ends with the using block; the resolved objects are kept in fields and are
            // re-resolved by several methods before use.
            using (var scope = Common.Core.IoC.IoCContainer.BeginLifetimeScope())
            {
                _sharedInstance = scope.Resolve<ISharedPairingChannel>();
                _appCenterTracker = scope.Resolve<IAppCenterTracker>();
                _customDialog = scope.Resolve<CustomDialog>();
                _appMigrationHandler = scope.Resolve<IAppMigrationHandler>();
            }
        }

        /// <summary>
        /// This method initiates the permission check
        /// </summary>
        public void InitiatePermissionCheck()
        {
            // With an alert dialog already held, this call only dismisses it and skips the check;
            // the next call then runs the check.
            if (_customDialog.ReturnTheAlertDialog() == null)
            {
                CheckAppPermission();
            }
            else
            {
                DismissDialog();
            }

        }

        /// <summary>
        /// This method checks the app permission
        /// </summary>
        public void CheckAppPermission()
        {
            DismissDialog();
            // Below API 23, permissions are granted at install time, so the flow goes straight on.
            if ((int)Android.OS.Build.VERSION.SdkInt < 23)
            {
                CheckPairingChannel();
            }
            else
            {
                // Index 0 is the read-storage permission unless a caller replaced the array.
                var permission = _permissionList[0];
                if (mContext.CheckSelfPermission(permission) == Permission.Granted)
                {
                    CheckPairingChannel();
                }
                else
                {
                    // ShouldShowRequestPermissionRationale is false both before the first request
                    // and after the user chose not to be asked again. Combined with the flag, it
                    // lets the system dialog appear only until a rationale-worthy denial is seen;
                    // after that, the settings alert is shown.
                    if (!mContext.ShouldShowRequestPermissionRationale(permission) && !_hasAskedPermissionBefore)
                    {
                      
                        mContext.RequestPermissions(_permissionList, RequestId);
                        // The answer arrives later through
                        // OnRequestReadPairingChannelPermissionsResult or
                        // OnRequestPermissionsResult.
                        return;
                    }
                    _storagePermissionMessage = mContext.GetString(Resource.String.setup_storage_permission_description);
                    ShowCustomPermissionAlert(_storagePermissionMessage);
                }
            }
        }

        public void AllPermissionGranted()
        {
            // Re-resolves first, so _sharedInstance comes from the container on each grant.
            ResolveContainerObjects();
            if (!isSavePairingAddress)
            {
                CheckPairingChannel();
            }
            else
            {
                // Writes the currently configured pairing address through the shared channel.
                _sharedInstance.SavePairingChannelID(ConfigurationManager.Instance.PairingAdress);
            }
        }

        /// <summary>
        /// THIS METHOD CHECKS IF THE PAIRING CHANNEL EXISTS
        /// </summary>
        private void CheckPairingChannel()
        {
            ResolveContainerObjects();
            if (_sharedInstance.IsPairingChannelExists())
            {
                // The existing channel is applied through a fresh SharedPairingChannel object
                // rather than the resolved _sharedInstance.
                SharedPairingChannel sharedPairingChannel = new SharedPairingChannel();
                sharedPairingChannel.SetExistingPairingChannel();
            }
        }

        public void OnRequestReadPairingChannelPermissionsResult(int requestCode, String[] permissions, Android.Content.PM.Permission[] grantResults)
        {
            if (requestCode == RequestId) //Storage Permission
            {
                // Only the first result is read, so this assumes the read permission comes first;
                // an empty array from a cancelled request counts as no grant.
                if (grantResults.Length >= 1 && grantResults[0] == Permission.Granted)
                {
                    AllPermissionGranted();
                    // Only the welcome setup screen gets the follow-up pairing-channel check;
                    // other screens stop after AllPermissionGranted.
                    if (mContext is SetupWelcome)
                    {
                        ((SetupWelcome)mContext).CheckIfPairingChannelExists();
                    }
                }
                else if (permissions != null && permissions.Length >= 1 && mContext.ShouldShowRequestPermissionRationale(permissions[0]))
                {
                    _hasAskedPermissionBefore = true;
                    _storagePermissionMessage = mContext.GetString(Resource.String.setup_storage_permission_description);
                    ShowCustomPermissionAlert(_storagePermissionMessage);
                }
            }
        }

        public void OnActivityReadPairingChannelResult(int requestCode, Result resultCode, Intent data)
        {
            // The settings alert is closed on return from settings, before the permission is
            // tested again.
            _customDialog?.DismissDialog();
            if (requestCode == REQUEST_APP_SETTINGS)
            {
                if (_permissionList != null && _permissionList.Length >= 1 && mContext.CheckSelfPermission(_permissionList[0]) == Permission.Granted)
                {
                    AllPermissionGranted();
                    if (mContext is SetupWelcome)
                    {
                        ((SetupWelcome)mContext).CheckIfPairingChannelExists();
                    }
                }
                else
                {
                    // Still denied: the alert appears again and leads back to settings with the
                    // same code.
                    ShowCustomPermissionAlert(_storagePermissionMessage);
                }
            }
        }

        public void CheckPermissionToWriteToFile()
        {
            DismissDialog();
            if ((int)Android.OS.Build.VERSION.SdkInt < 23)
            {
                // Below API 23, the write is treated as granted and the pairing address is saved
                // at once.
                isSavePairingAddress = true;
                AllPermissionGranted();
            }
            else
            {
                var permission = _permissionList[0];
                if (mContext.CheckSelfPermission(permission) == Permission.Granted)
                {
                    isSavePairingAddress = true;
                    AllPermissionGranted();
                }
                else
                {
                    if (!mContext.ShouldShowRequestPermissionRationale(permission) && !_hasAskedPermissionBefore)
                    {
                        mContext.RequestPermissions(_permissionList, RequestId);
                        return;
                    }
                    _storagePermissionMessage = mContext.GetString(Resource.String.setup_storage_permission_description);
                    ShowCustomPermissionAlert(_storagePermissionMessage);
                }
            }
        }

        /// <summary>
        /// Same pattern as the read handler, but a grant only calls AllPermissionGranted, whose
        /// branch depends on isSavePairingAddress as left by earlier calls.
        /// </summary>
        public void OnRequestWriteFilePermissionsResult(int requestCode, String[] permissions, Android.Content.PM.Permission[] grantResults)
        {
            if (requestCode == RequestId) //Storage Permission
            {
                if (grantResults.Length >= 1 && grantResults[0] == Permission.Granted)
                {
                    AllPermissionGranted();
                }
                else if (permissions != null && permissions.Length >= 1 && mContext.ShouldShowRequestPermissionRationale(permissions[0]))
                {
                    _hasAskedPermissionBefore = true;
                    // Re-runs the check; with the flag now true, it shows the settings alert
                    // instead of requesting again.
                    CheckPermissionToWriteToFile();
                }
            }
        }

        public void OnActivityWriteFileResult(int requestCode, Result resultCode, Intent data)
        {
            _customDialog?.DismissDialog();
            if (requestCode == REQUEST_APP_SETTINGS)
            {
                if (_permissionList != null && _permissionList.Length >= 1 && mContext.CheckSelfPermission(_permissionList[0]) == Permission.Granted)
                {
                    AllPermissionGranted();
                }
                else
                {
                    ShowCustomPermissionAlert(_storagePermissionMessage);
                }
            }
        }

        /// <summary>
        /// Checks the first entry of the list the caller set (the accounts permission on the contact
        /// screen) and shows the contact permission message when it is missing.
        /// </summary>
        public void CheckContactPermission()
        {
            DismissDialog();
            if ((int)Android.OS.Build.VERSION.SdkInt >= 23)
            {
                var permission = _permissionList[0];

                if (mContext.CheckSelfPermission(permission) != Permission.Granted)
                {
                    if (!mContext.ShouldShowRequestPermissionRationale(permission) && !_hasAskedPermissionBefore)
                    {
                        mContext.RequestPermissions(_permissionList, RequestId);
                        return;
                    }
                    _contactPermissionMessage = mContext.GetString(Resource.String.Contact_Permission_Message);
                    ShowCustomPermissionAlert(_contactPermissionMessage);
                }
            }
        }

        public async void OnContatcRequestPermissionsResult(int requestCode, String[] permissions, Android.Content.PM.Permission[] grantResults)
        {
            if (requestCode == RequestId) //Read Contact Permission
            {
                // Only a denial that still allows a rationale is handled; a grant or an empty
                // result does nothing here.
                if (grantResults.Length >= 1 && grantResults[0] != Permission.Granted && permissions != null && permissions.Length >= 1 && mContext.ShouldShowRequestPermissionRationale(permissions[0]))
                {
                    _hasAskedPermissionBefore = true;
                    CheckContactPermission();
                }
            }
        }

        public void OnContactActivityResult(int requestCode, Result resultCode, Intent data)
        {
            _customDialog?.DismissDialog();
            if (requestCode == REQUEST_APP_SETTINGS)
            {
                // Only the still-denied case shows the alert again; a grant needs no follow-up
                // here.
                if (_permissionList != null && _permissionList.Length >= 1 && mContext.CheckSelfPermission(_permissionList[0]) != Permission.Granted)
                {
                    ShowCustomPermissionAlert(_contactPermissionMessage);
                }
            }
        }

        public void CheckCameraPermission()
        {
            DismissDialog();
            // Unlike the other checks, there is no API-level test. A grant goes straight to the QR
            // screen, which requires mContext to be a WelcomeActivity, or the cast throws
            // InvalidCastException.
            var permission = _permissionList[0];
            if (mContext.CheckSelfPermission(permission) != Permission.Granted)
            {
                if (!mContext.ShouldShowRequestPermissionRationale(permission) && !_hasAskedPermissionBefore)
                {
                    mContext.RequestPermissions(_permissionList, RequestId);
                    return;
                }
                _cameraPermissionMessage = mContext.GetString(Resource.String.scan_qr_camera_ask_permission);
                ShowCustomPermissionAlert(_cameraPermissionMessage);
            }
            else
            {
                 ((WelcomeActivity)mContext).NavigateToQRVerificationScreen();
            }
        }

        public async void OnCameraRequestPermissionsResult(int requestCode, String[] permissions, Android.Content.PM.Permission[] grantResults)
        {
            // Loaded before the code test because the denial branch below shows it.
            _cameraPermissionMessage = mContext.GetString(Resource.String.scan_qr_camera_ask_permission);
            if (requestCode == RequestId)
            {
                // An empty grantResults array, as from a cancelled request, counts as a denial.
                if (grantResults.Length < 1 || grantResults[0] != Permission.Granted)
                {
                    // A denial without a rationale, after the user chose not to be asked again,
                    // shows nothing.
                    if (permissions != null && permissions.Length >= 1 && mContext.ShouldShowRequestPermissionRationale(permissions[0]))
                    {
                        _hasAskedPermissionBefore = true;
                        ShowCustomPermissionAlert(_cameraPermissionMessage);
                    }
                }
                else
                {
                    ((WelcomeActivity)mContext).NavigateToQRVerificationScreen();
                }
            }
        }

        public void OnCameraActivityResult(int requestCode, Result resultCode, Intent data)
        {
            _customDialog?.DismissDialog();
            if (requestCode == REQUEST_APP_SETTINGS)
            {
                // A denial on return from settings shows nothing further.
                if (_permissionList != null && _permissionList.Length >= 1 && mContext.CheckSelfPermission(_permissionList[0]) == Permission.Granted)
                {
                    ((WelcomeActivity)mContext).NavigateToQRVerificationScreen();
                }
            }
        }

        /// <summary>
        /// Checks the app permission for data migration.
        /// </summary>
        public void CheckPermissionToMigrateData()
        {
            DismissDialog();
            if ((int)Android.OS.Build.VERSION.SdkInt < 23)
            {
                PerformNavigation();
            }
            else
            {
                // Tests the write permission, not the read permission the other storage flows
                // check.
                var permission = _storagePermission[0];
                if (mContext.CheckSelfPermission(permission) == Permission.Granted)
                {
                    PerformNavigation();
                }
                else
                {
                    if (!mContext.ShouldShowRequestPermissionRationale(permission) && !_hasAskedPermissionBefore)
                    {
                        mContext.RequestPermissions(_storagePermission, StoragePermissionRequestId);
                        return;
                    }
                    _storagePermissionMessage = mContext.GetString(Resource.String.setup_storage_permission_description);
                    // The migration alert returns with code 101, handled by
                    // OnActivityMigrationResult or the second case of OnActivityResult.
                    ShowCustomPermissionAlertForMigration(_storagePermissionMessage);
                }
            }
        }

        /// <summary>
        /// This method handles the callback after the request permission result is received.
        /// </summary>
        /// <param name="requestCode">Request code.</param>
        /// <param name="permissions">Permissions.</param>
        /// <param name="grantResults">Grant results.</param>
        public void OnRequestMigrationPermissionsResult(int requestCode, String[] permissions, Android.Content.PM.Permission[] grantResults)
        {
            if (requestCode == StoragePermissionRequestId) //Storage Permission
            {
                if (grantResults.Length >= 1 && grantResults[0] == Permission.Granted)
                {
                    PerformNavigation();
                }
                else if (permissions != null && permissions.Length >= 1 && mContext.ShouldShowRequestPermissionRationale(permissions[0]))
                {
                    _hasAskedPermissionBefore = true;
                    // Re-runs the migration check, which now shows the migration alert.
                    CheckPermissionToMigrateData();
                }
            }
        }

        /// <summary>
        /// This method handles the activity callback during the migration.
        /// </summary>
        /// <param name="requestCode">Request code.</param>
        /// <param name="resultCode">Result code.</param>
        /// <param name="data">Data.</param>
        public void OnActivityMigrationResult(int requestCode, Result resultCode, Intent data)
        {
            _customDialog?.DismissDialog();
            // Only the migration settings code is handled; the retry alert returns with it again.
            if (requestCode == REQUEST_APP_SETTINGS_FOR_DATAMIGRATION)
            {
                if (_storagePermission != null && _storagePermission.Length >= 1 && mContext.CheckSelfPermission(_storagePermission[0]) == Permission.Granted)
                {
                    PerformNavigation();
                }
                else
                {
                    // Still missing: the migration alert is shown again.
                    ShowCustomPermissionAlertForMigration(_storagePermissionMessage);
                }
            }
        }

        public void OnRequestPermissionsResult(int requestCode, String[] permissions, Android.Content.PM.Permission[] grantResults)
        {
            if (requestCode == RequestId) //Storage Permission
            {
                if (grantResults.Length >= 1 && grantResults[0] == Permission.Granted)
                {
                    AllPermissionGranted();
                }
                else if (permissions != null && permissions.Length >= 1 && mContext.ShouldShowRequestPermissionRationale(permissions[0]))
                {
                    _hasAskedPermissionBefore = true;
                    // Re-runs CheckAppPermission, which now shows the settings alert.
                    CheckAppPermission();
                }
            }
        }

        public void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
            _customDialog?.DismissDialog();
            switch (requestCode)
            {
                case (REQUEST_APP_SETTINGS):
                    {
                        if (_permissionList != null && _permissionList.Length >= 1 && mContext.CheckSelfPermission(_permissionList[0]) == Permission.Granted)
                        {
                            AllPermissionGranted();
                        }
                        else
                        {
                            // Additional permissions is required to perform the task.
                            ShowCustomPermissionAlert(_storagePermissionMessage);
                        }
                        break;
                    }
                // Returns from the migration alert also land here; this case tests
                // _permissionList[0], while OnActivityMigrationResult tests _storagePermission[0].
                case (REQUEST_APP_SETTINGS_FOR_DATAMIGRATION):
                    {
                        if (_permissionList != null && _permissionList.Length >= 1 && mContext.CheckSelfPermission(_permissionList[0]) == Permission.Granted)
                        {
                            PerformNavigation();
                        }
                        else
                        {
                            // Additional permissions is required to perform the task.
                            ShowCustomPermissionAlertForMigration(_storagePermissionMessage);
                        }
                        break;
                    }
            }
        }

        /// <summary>
        /// This method shows custom permission alert to open the settings to get the permission manually
        /// </summary>
        /// <param name="permissionMessage">Message to be displayed for the missing permission</param>
        private void ShowCustomPermissionAlert(String permissionMessage)
        {
            // Passes code 100, so the user's return from settings lands in the
            // REQUEST_APP_SETTINGS branches.
            _customDialog.ShowCustomPermissionAlert(mContext, permissionMessage, REQUEST_APP_SETTINGS);
        }

        /// <summary>
        /// Shows the custom permission alert for migration.
        /// </summary>
        /// <param name="permissionMessage">Permission message.</param>
        private void ShowCustomPermissionAlertForMigration(String permissionMessage)
        {
            _customDialog.ShowCustomMigrationPermissionAlert(mContext, permissionMessage, REQUEST_APP_SETTINGS_FOR_DATAMIGRATION);
        }

        /// <summary>
        /// Performs the navigation to the Data migration screen.
        /// </summary>
        private void PerformNavigation()
        {
            // Re-resolves so the migration handler comes from the container; PerformMigration then
            // exports and shows the result screen.
            ResolveContainerObjects();
            _appMigrationHandler.PerformMigration();
        }

        /// <summary>
        /// Dismisses the dialog.
        /// </summary>
        public void DismissDialog()
        {
            // Errors from dismissing are reported to the tracker and not rethrown, so the check
            // that called this goes on.
            try
            {
                _customDialog.DismissDialog();
            }
            catch (Java.Lang.IllegalArgumentException e)
            {
                _appCenterTracker.TrackException(e);
            }
            catch (Exception e)
            {
                _appCenterTracker.TrackException(e);
            }
        }
    }
}
