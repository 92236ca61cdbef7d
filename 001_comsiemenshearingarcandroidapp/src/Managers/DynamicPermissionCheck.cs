/*
 * Runs Android runtime permission checks for one activity: each check method either goes on at
 * once, shows the system permission prompt with request code 1006, or shows a non-cancelable alert
 * that opens the app's settings screen with request code 100. The activity hands its permission
 * and activity results to the matching handler. On a grant, the storage handlers call
 * AllPermissionGranted and the camera handlers start the barcode scan; the contact handlers react
 * only to a denial. On a denial, the prompt handlers retry the check with
 * _hasAskedPermissionBefore set, and the settings handlers show the alert again.
 * AllPermissionGranted either saves the configured pairing address or restores an existing pairing
 * channel, depending on isSavePairingAddress. One shared instance holds the activity, the open
 * dialog and the flags, so mContext must be set before any check runs.
 */
#region

using Android;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Net;
using Android.OS;
using ARC.Core;
using Autofac;

#endregion

namespace com.siemens.hearing.arc.androidapp.Managers
{
    /// <summary>
    /// Used for Dynamic permission check on Andorid 6.0>. Reusable for any permission check.
    /// </summary>
    internal class DynamicPermissionCheck
    {
        /// <summary>
        /// Request code passed with the app settings intent; the OnActivity...Result handlers act
        /// only when the returned request code equals this value.
        /// </summary>
        private const int REQUEST_APP_SETTINGS = 100;

        // Id to identify a permission request
        private const int RequestId = 1006;

        /// <summary>
        /// Both entries are requested together, but every check and every result handler in this
        /// class tests only index 0.
        /// </summary>
        public string[] _permissionList = { Manifest.Permission.ReadExternalStorage, Manifest.Permission.WriteExternalStorage };


        /// <summary>
        /// The alert currently shown, if any. DismissDialog and the settings-result handlers set it
        /// back to null, and InitiatePermissionCheck treats a non-null value as an open dialog to
        /// close.
        /// </summary>
        private AlertDialog _alertDialogBuilder;
        /// <summary>
        /// Static, so the flag outlives a single check. A denial that still allows a rationale sets
        /// it to true, which sends the next check to the custom alert instead of the system prompt.
        /// GetInstance resets it to false.
        /// </summary>
        private static bool _hasAskedPermissionBefore = false;
        /// <summary>
        /// The single shared instance; the private constructor leaves GetInstance as the only way
        /// to obtain it.
        /// </summary>
        private static DynamicPermissionCheck _dynamicPermissionInstance;
        private string _storagePermissionMessage;
        private string _contactPermissionMessage;
        private string _cameraPermissionMessage;
        private ISharedPairingChannel _sharedInstance;
        /// <summary>
        /// Activity used for every permission query, prompt, dialog and settings launch; it must be
        /// assigned before any check method runs.
        /// </summary>
        public Activity mContext { get; set; }

        /// <summary>
        /// Chooses what AllPermissionGranted does: true saves the pairing address, false checks for
        /// an existing pairing channel. Only CheckPermissionToWriteToFile sets it, and only to
        /// true.
        /// </summary>
        public bool isSavePairingAddress { get; set; }

        private DynamicPermissionCheck()
        {
        }

        /// <summary>
        /// Return single instance of Dynamic permission check
        /// </summary>
        /// <returns>Permission instance</returns>
        public static DynamicPermissionCheck GetInstance()
        {
            // The instance is created lazily on the first call and reused by later calls.
            if (_dynamicPermissionInstance == null)
            {
                _dynamicPermissionInstance = new DynamicPermissionCheck();
            }
            // Every call resets the retry flag, so a caller starting a new check gets the system
            // prompt again before it falls back to the custom alert.
            _hasAskedPermissionBefore = false;
            return _dynamicPermissionInstance;
        }

        private void ResolveContainerObjects()
        {
            // ISharedPairingChannel is resolved inside a short lifetime scope; the resolved object
            // is kept in _sharedInstance after the scope is disposed.
            using (var scope = Common.Core.IoC.IoCContainer.BeginLifetimeScope())
            {
                _sharedInstance = scope.Resolve<ISharedPairingChannel>();
            }
        }
        
        /// <summary>
        /// Ask for dynamic permission check
        /// </summary>
        public void InitiatePermissionCheck()
        {
            // When a dialog is already stored, this call only closes it and does not run the
            // check; the next call, with the field now null, runs CheckAppPermission.
            if (_alertDialogBuilder == null)
            {
                CheckAppPermission();
            }
            else
            {
                DismissDialog();
            }
        }

        /// <summary>
        /// Logic to check if permission is granted to Read External storage
        /// </summary>
        public void CheckAppPermission()
        {
            // Any leftover alert is closed first so that at most one permission dialog is shown at
            // a time.
            DismissDialog();
            // Runtime permissions exist only from API 23 (Android 6.0). Below that, the permission
            // was granted at install, so the pairing channel check runs directly.
            if ((int)Build.VERSION.SdkInt < 23)
            {
               CheckPairingChannel();
            }
            else
            {
                // Only the first entry (read external storage) decides whether the check passes.
                var permission = _permissionList[0];
                //CustomPermission Request call

                if (mContext.CheckSelfPermission(permission) == Permission.Granted)
                {
                   CheckPairingChannel();
                }
                else
                {
                    // The system prompt is used only when no rationale is due and no retry has
                    // happened yet. For example, on the first request both tests are false, so
                    // RequestPermissions runs. After a plain denial,
                    // ShouldShowRequestPermissionRationale turns true, so the alert below is shown
                    // instead.
                    if (!(mContext.ShouldShowRequestPermissionRationale(permission)) && !_hasAskedPermissionBefore)
                    {
                        mContext.RequestPermissions(_permissionList, RequestId);
                    }
                    else
                    {
                        //custom alert, user have clicked 'Never ask again'
                        _storagePermissionMessage = mContext.GetString(Resource.String.External_Storage_Permission_Message);
                        // The message is stored in a field because OnActivityResult shows the same
                        // text again if the user returns from settings without granting.
                        ShowCustomPermissionAlert(_storagePermissionMessage);
                    }
                }
            }
        }
        /// <summary>
        /// Logic to check if permission is granted to Read External storage
        /// </summary>
        public void CheckPermissionToWriteToFile()
        {
            DismissDialog();
            if ((int)Build.VERSION.SdkInt < 23)
            {
                // Setting the flag before AllPermissionGranted makes it save the pairing address
                // instead of checking for an existing channel.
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
                    // A grant from the prompt or the settings saves the address too.
                    isSavePairingAddress = true;
                    // Same decision between system prompt and custom alert as in
                    // CheckAppPermission; the flag set above is what makes the later grant save
                    // the address.
                    if (!(mContext.ShouldShowRequestPermissionRationale(permission)) && !_hasAskedPermissionBefore)
                    {
                       mContext.RequestPermissions(_permissionList, RequestId);
                    }
                    else
                    {
                        //custom alert, user have clicked 'Never ask again'
                        _storagePermissionMessage = mContext.GetString(Resource.String.External_Storage_Permission_Message);
                        ShowCustomPermissionAlert(_storagePermissionMessage);
                    }
                }
            }
        }

        /// <summary>
        /// Uses the same first entry of _permissionList and the same prompt-or-alert decision as
        /// the storage check. When the permission is already granted, or the API level is below 23,
        /// it does nothing further.
        /// </summary>
        public void CheckContactPermission()
        {
            DismissDialog();
            if ((int)Build.VERSION.SdkInt >= 23)
            {
                // As in the other checks, index 0 of _permissionList is the permission that is
                // tested and asked for.
                var permission = _permissionList[0];

                if (mContext.CheckSelfPermission(permission) != Permission.Granted)
                {
                    if (!(mContext.ShouldShowRequestPermissionRationale(permission)) && !_hasAskedPermissionBefore)
                    {
                        mContext.RequestPermissions(_permissionList, RequestId);
                    }
                    else
                    {
                        //custom alert, user have clicked 'Never ask again'
                        _contactPermissionMessage = mContext.GetString(Resource.String.Contact_Permission_Message);
                        ShowCustomPermissionAlert(_contactPermissionMessage);
                    }
                }
            }
        }

        /// <summary>
        /// On a grant this method starts the barcode scan, so mContext must be a
        /// QRVerificationActivity here; for any other activity the as-cast yields null.
        /// </summary>
        public void CheckCameraPermission()
        {
            DismissDialog();
                // Below API 23 the permission is granted at install time, so the scan starts at
                // once without calling CheckSelfPermission.
                var permission = _permissionList[0];

                // The && short-circuit keeps CheckSelfPermission from being called below API 23;
                // in that case the else branch runs.
                if ((int)Build.VERSION.SdkInt >= 23 && mContext.CheckSelfPermission(permission) != Permission.Granted)
                {
                    if (!(mContext.ShouldShowRequestPermissionRationale(permission)) && !_hasAskedPermissionBefore)
                    {
                        mContext.RequestPermissions(_permissionList, RequestId);
                    }
                    else
                    {
                        //custom alert, user have clicked 'Never ask again'
                        _cameraPermissionMessage = mContext.GetString(Resource.String.Camera_Permission_Message);
                        ShowCustomPermissionAlert(_cameraPermissionMessage);
                    }
                }
                else
                {
                    (mContext as QRVerificationActivity).StartBarcodeScan();
                }
        }
        /// <summary>
        /// Resolves the pairing service on each call, then restores the existing channel through a
        /// new SharedPairingChannel only if one is reported to exist; otherwise nothing happens.
        /// </summary>
        private void CheckPairingChannel()
        {
            ResolveContainerObjects();
            if(_sharedInstance.IsPairingChannelExists())
            {
                var sharedPairingChannel = new SharedPairingChannel();
                // Called on a new SharedPairingChannel object rather than on the resolved
                // _sharedInstance.
                sharedPairingChannel.SetExistingPairingChannel();
            }
        }
        /// <summary>
        /// Builds and shows an alert with only a settings button; the shown dialog is kept in
        /// _alertDialogBuilder so the result handlers and DismissDialog can close it.
        /// </summary>
        private void ShowCustomPermissionAlert(string permissionMessage)
        {
            AlertDialog.Builder builder = new AlertDialog.Builder(mContext);

                // Show() returns the AlertDialog that is displayed, so the field holds the live
                // dialog rather than the builder.
                _alertDialogBuilder = builder
                .SetPositiveButton(mContext.GetString(Resource.String.Action_Settings), (sender, args) =>
                {
                    //sent to app settings to allow permission
                    Intent i = new Intent();
                    i.SetAction(Android.Provider.Settings.ActionApplicationDetailsSettings);
                    i.AddCategory(Intent.CategoryDefault);
                    // The package URI opens the details page of this app, where the user can
                    // enable the permission by hand.
                    i.SetData(Android.Net.Uri.Parse("package:" + mContext.PackageName));
                    // Started for a result so that returning from settings comes back through the
                    // activity's result callback, which is expected to call one of the
                    // OnActivity...Result methods with this request code.
                    mContext.StartActivityForResult(i, REQUEST_APP_SETTINGS);
                    _alertDialogBuilder.Dismiss();
                })
                .SetMessage(permissionMessage)
                .SetTitle(mContext.GetString(Resource.String.Permission_Needed)).Show();

            // Set after Show, this makes Back and outside taps unable to dismiss the alert, so
            // only the settings button leaves it.
            _alertDialogBuilder.SetCancelable(false);
        }

        /// <summary>
        /// Received on request permissions result.
        /// </summary>
        /// <param name="requestCode">Request code</param>
        /// <param name="permissions">Requested permissions</param>
        /// <param name="grantResults">Grant results</param>
        public void OnRequestPermissionsResult(int requestCode, string[] permissions, Permission[] grantResults)
        {
            switch (requestCode)
            {
                case RequestId:
                    {
                        // An empty grantResults array counts as a denial, so index 0 is read only
                        // when at least one result is present.
                        if (grantResults.Length >= 1 && grantResults[0] == Permission.Granted)
                        {
                            AllPermissionGranted();
                        }
                        else
                        {
                            // A retry happens only when the system would still show a rationale,
                            // which means a plain denial. With that flag set, CheckAppPermission
                            // takes the alert branch. If the rationale is false, as after "Never
                            // ask again", nothing more happens here.
                            if (permissions != null && permissions.Length >= 1 && mContext.ShouldShowRequestPermissionRationale(permissions[0]))
                            {
                                _hasAskedPermissionBefore = true;
                                CheckAppPermission();
                            }
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// Received on activity receive result.
        /// </summary>
        /// <param name="requestCode">Request code</param>
        /// <param name="resultCode">Result</param>
        /// <param name="data">Data</param>
        public void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
            // The dialog is closed and cleared before the permission is read again, so a second
            // alert shown below replaces it instead of stacking on top of it.
            if (_alertDialogBuilder != null)
            {
                _alertDialogBuilder.Dismiss();
                _alertDialogBuilder = null;
            }

            switch (requestCode)
            {
                case REQUEST_APP_SETTINGS:
                    {

                        // The permission is checked again on return because the settings result
                        // code does not tell whether the user granted it. If it is still missing,
                        // the alert with the stored storage message is shown again.
                        if (_permissionList != null && _permissionList.Length >= 1 && mContext.CheckSelfPermission(_permissionList[0]) == Permission.Granted)
                        {
                           AllPermissionGranted();
                        }
                        else
                        {
                            // custom alert Permission not granted, show Never ask again cutom alert.
                            ShowCustomPermissionAlert(_storagePermissionMessage);
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// Received on request permissions result for reading pairing channel
        /// </summary>
        /// <param name="requestCode">Request code</param>
        /// <param name="permissions">Requested permissions</param>
        /// <param name="grantResults">Grant results</param>
        public void OnRequestReadPairingChannelPermissionsResult(int requestCode, string[] permissions, Permission[] grantResults)
        {
            switch (requestCode)
            {
                case RequestId:
                    {
                        // Same grant and denial handling as OnRequestPermissionsResult, with an
                        // extra step on success.
                        if (grantResults.Length >= 1 && grantResults[0] == Permission.Granted)
                        {
                            AllPermissionGranted();
                            // After the grant, a SetupWelcome activity is also asked to check for
                            // an existing pairing channel; any other activity gets only
                            // AllPermissionGranted.
                            if (mContext is SetupWelcome)
                            {
                                (mContext as SetupWelcome).CheckIfPairingChannelExists();
                            }
                        }
                        else
                        {
                            if (permissions != null && permissions.Length >= 1 && mContext.ShouldShowRequestPermissionRationale(permissions[0]))
                            {
                                _hasAskedPermissionBefore = true;
                                CheckAppPermission();
                            }
                           
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// Received on activity receive result for reading pairing channel
        /// </summary>
        /// <param name="requestCode">Request code</param>
        /// <param name="resultCode">Result</param>
        /// <param name="data">Data</param>
        public void OnActivityReadPairingChannelResult(int requestCode, Result resultCode, Intent data)
        {
            if (_alertDialogBuilder != null)
            {
                _alertDialogBuilder.Dismiss();
                _alertDialogBuilder = null;
            }

            switch (requestCode)
            {
                case REQUEST_APP_SETTINGS:
                    {

                        // Same recheck after settings as OnActivityResult, followed by the same
                        // extra SetupWelcome step on success.
                        if (_permissionList != null && _permissionList.Length >= 1 && mContext.CheckSelfPermission(_permissionList[0]) == Permission.Granted)
                        {
                            AllPermissionGranted();
                            if (mContext is SetupWelcome)
                            {
                                (mContext as SetupWelcome).CheckIfPairingChannelExists();
                            }
                        }
                        else
                        {
                            // custom alert Permission not granted, show Never ask again cutom alert.
                            ShowCustomPermissionAlert(_storagePermissionMessage);
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// Received on request permissions result for writing to file
        /// </summary>
        /// <param name="requestCode">Request code</param>
        /// <param name="permissions">Requested permissions</param>
        /// <param name="grantResults">Grant results</param>
        public void OnRequestWriteFilePermissionsResult(int requestCode, string[] permissions, Permission[] grantResults)
        {
            switch (requestCode)
            {
                case RequestId:
                    {
                        // A grant goes to AllPermissionGranted, and the isSavePairingAddress flag
                        // set by CheckPermissionToWriteToFile makes it save the address.
                        if (grantResults.Length >= 1 && grantResults[0] == Permission.Granted)
                        {
                            AllPermissionGranted();
                        }
                        else
                        {
                            // The retry runs CheckPermissionToWriteToFile rather than
                            // CheckAppPermission, so the flag is set again and the alert uses the
                            // storage message.
                            if (permissions != null && permissions.Length >= 1 && mContext.ShouldShowRequestPermissionRationale(permissions[0]))
                            {
                                _hasAskedPermissionBefore = true;
                                CheckPermissionToWriteToFile();
                            }

                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// Received on activity receive result for writing to file
        /// </summary>
        /// <param name="requestCode">Request code</param>
        /// <param name="resultCode">Result</param>
        /// <param name="data">Data</param>
        public void OnActivityWriteFileResult(int requestCode, Result resultCode, Intent data)
        {
            // Clears the stored dialog as in the other settings-result handlers before the
            // permission is checked again.
            if (_alertDialogBuilder != null)
            {
                _alertDialogBuilder.Dismiss();
                _alertDialogBuilder = null;
            }

            switch (requestCode)
            {
                case REQUEST_APP_SETTINGS:
                    {

                        if (_permissionList != null && _permissionList.Length >= 1 && mContext.CheckSelfPermission(_permissionList[0]) == Permission.Granted)
                        {
                            AllPermissionGranted();
                        }
                        else
                        {
                            // custom alert Permission not granted, show Never ask again cutom alert.
                            ShowCustomPermissionAlert(_storagePermissionMessage);
                        }
                    }
                    break;
            }
        }



        /// <summary>
        /// Contains no await; a grant needs no action here, so only a denial that still allows a
        /// rationale is handled, by retrying the contact check.
        /// </summary>
        public async void OnContatcRequestPermissionsResult(int requestCode, string[] permissions, Permission[] grantResults)
        {
            switch (requestCode)
            {
                case RequestId:
                    // This covers both an empty result array and an explicit denial.
                    if (grantResults.Length < 1 || grantResults[0] != Permission.Granted)
                    {
                        if (permissions != null && permissions.Length >= 1 && mContext.ShouldShowRequestPermissionRationale(permissions[0]))
                        {
                            _hasAskedPermissionBefore = true;
                            CheckContactPermission();
                        }
                    }

                    break;
            }
        }

        /// <summary>
        /// After returning from settings, the contact alert is shown again only if the permission
        /// is still missing; a grant ends the flow with no further call.
        /// </summary>
        public void OnContactActivityResult(int requestCode, Result resultCode, Intent data)
        {
            if (_alertDialogBuilder != null)
            {
                _alertDialogBuilder.Dismiss();
                _alertDialogBuilder = null;
            }

            switch (requestCode)
            {
                case REQUEST_APP_SETTINGS:
                    
                        // The missing-permission test comes first in the condition, so an empty or
                        // null list skips the alert.
                        if (_permissionList != null && _permissionList.Length >= 1 && mContext.CheckSelfPermission(_permissionList[0]) != Permission.Granted)
                        {
                            // custom alert Permission not granted, show Never ask again cutom alert.
                            ShowCustomPermissionAlert(_contactPermissionMessage);
                        }
                    break;
            }
        }


        /// <summary>
        /// Contains no await; a grant starts the barcode scan right away, and a denial that allows
        /// a rationale retries CheckCameraPermission, which then shows the camera alert.
        /// </summary>
        public async void OnCameraRequestPermissionsResult(int requestCode, string[] permissions, Permission[] grantResults)
        {
            switch (requestCode)
            {
                case RequestId:
                    // For example, grantResults of length 0 or with Denied at index 0 both take
                    // the denial branch.
                    if (grantResults.Length < 1 || grantResults[0] != Permission.Granted)
                    {
                        if (permissions != null && permissions.Length >= 1 && mContext.ShouldShowRequestPermissionRationale(permissions[0]))
                        {
                            _hasAskedPermissionBefore = true;
                            CheckCameraPermission();
                        }
                    }
                    else
                    {
                        (mContext as QRVerificationActivity).StartBarcodeScan();
                    }
                    break;
            }
        }

        /// <summary>
        /// Like OnContactActivityResult, but a grant found after returning from settings also
        /// starts the barcode scan, so mContext must be a QRVerificationActivity.
        /// </summary>
        public void OnCameraActivityResult(int requestCode, Result resultCode, Intent data)
        {
            if (_alertDialogBuilder != null)
            {
                _alertDialogBuilder.Dismiss();
                _alertDialogBuilder = null;
            }

            switch (requestCode)
            {
                case REQUEST_APP_SETTINGS:

                    // Unlike the contact handler, this goes to the else branch (the scan) when the
                    // list is null or empty, as well as when the permission is granted.
                    if (_permissionList != null && _permissionList.Length >= 1 && mContext.CheckSelfPermission(_permissionList[0]) != Permission.Granted)
                    {
                        // custom alert Permission not granted, show Never ask again cutom alert.
                        ShowCustomPermissionAlert(_cameraPermissionMessage);
                    }
                    else 
                    {
                        (mContext as QRVerificationActivity).StartBarcodeScan();
                    }
                    break;
            }
        }
        /// <summary>
        /// Use to dismiss alert dialog
        /// </summary>
        public void DismissDialog()
        {
            // The dialog is dismissed only when it is still showing; both Java and .NET exceptions
            // from dismissing are logged instead of thrown.
            try
            {
                if (_alertDialogBuilder != null && _alertDialogBuilder.IsShowing)
                {
                    _alertDialogBuilder.Dismiss();
                    _alertDialogBuilder = null;
                }
            }
            catch (Java.Lang.IllegalArgumentException ex)
            {
                ARC.Core.ArcTracer.Instance.Log(Common.Core.LogLevel.Error, "IllegalArgumentException : " + ex.Message);
            }
            catch (System.Exception ex)
            {
                ARC.Core.ArcTracer.Instance.Log(Common.Core.LogLevel.Error, "Generic Exception : " + ex.Message);
            }
            finally
            {
                // The field is cleared on every path, including when the dialog was not showing or
                // dismissing it threw, so later checks always see no open dialog.
                _alertDialogBuilder = null;
            }
        }

        /// <summary>
        /// Shared end point of the storage flows; it resolves the pairing service again so that
        /// _sharedInstance is set even when no earlier check did so.
        /// </summary>
        public void AllPermissionGranted()
        {
            ResolveContainerObjects();

            // False sends the flow to the existing-channel check, the same one a plain storage
            // grant reaches; true follows CheckPermissionToWriteToFile.
            if (!isSavePairingAddress)
            {
                CheckPairingChannel();
            }
            else
            {
                // Saves the pairing address held by ConfigurationManager as the pairing channel ID
                // through the resolved service.
                _sharedInstance.SavePairingChannelID(ConfigurationManager.Instance.PairingAdress);
            }
        }
    }
}
