/*
 * Builds a prefilled contact form and hands it to an external mail app through a send intent. The
 * form has recipients, a subject, and a body carrying device, OS, app version, usage time and
 * country details. OnCreate inflates and styles the views, fills the fields and wires handlers,
 * then resolves the tracker and dialog helper from the container. OnResume asks the shared
 * permission manager to check the accounts permission, and permission and activity results are
 * forwarded to that manager. Pressing send either shows an alert or launches the mail app and sets
 * a flag so that OnStop then closes this screen.
 */
using System;
using System.Text;
using Android.Accounts;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Util;
using Android.Views;
using Android.Widget;
using Autofac;
using Common.Core;
using Common.Core.AppCenter;
using static Common.Core.IoC;
using com.siemens.hearing.arc;
using ARC.Core;
using com.siemens.hearing.arc.androidapp.Managers;


namespace com.siemens.hearing.arc.androidapp
{
    [Activity(Theme = "@style/Theme.Default", ScreenOrientation = ScreenOrientation.Portrait, ConfigurationChanges = Android.Content.PM.ConfigChanges.Orientation, WindowSoftInputMode = SoftInput.AdjustPan)]
    public class ContactUsActivity : AppBaseActivity
    {
        private LinearLayout _layoutTo;
        private LinearLayout _layoutSubject;
        private EditText _editTextBody;
        private EditText _editTextSubject;
        private EditText _editTextTo;
        private TextView _txtTo;
        private TextView _txtSubject;
        private Button _btnSendEmail;
        private const string _systemType = "Android";
        /// <summary>
        /// Set to true only after the mail intent has started without error; OnStop reads it to
        /// decide whether to finish.
        /// </summary>
        private bool _isEmailSent = false;
        /// <summary>
        /// Handed to the permission manager on every resume as the list of permissions to check.
        /// </summary>
        readonly string[] _permissionGetAccounts = { Android.Manifest.Permission.GetAccounts };
        private CustomDialog _customDialog;
        private View _toolbarMainView;
        private PermissionManger _permissionManager;
        /// <summary>
        /// Static, so it is shared by all instances and reassigned by each OnCreate; the catch
        /// blocks below report through it.
        /// </summary>
        private static IAppCenterTracker _appCenterTracker;
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            this.SetContentView(Resource.Layout.main_contact);
            this._toolbarMainView = FindViewById<View>(Resource.Id.toolbar);
            InitializeToolbar(this._toolbarMainView, Resource.String.title_contact_us, true, null);
            InitUI();
            HandleUI();
            // Runs after HandleUI has wired the handlers; those handlers use the resolved objects
            // only on user action, after OnCreate has returned.
            ResolveContainerObjects();
        }
        private void ResolveContainerObjects()
        {
            // The lifetime scope ends with this using block, while the resolved references stay in
            // the fields for the rest of the activity's life.
            using (ILifetimeScope scope = IoCContainer.BeginLifetimeScope())
            {
                _appCenterTracker = scope.Resolve<IAppCenterTracker>();
                _customDialog = scope.Resolve<CustomDialog>();
            }
        }
        protected override void OnResume()
        {
            base.OnResume();
            // The manager's context and permission list are overwritten on every resume, before
            // the check runs, so they always point at this activity and the get-accounts
            // permission.
            _permissionManager = PermissionManger.GetInstance();
            _permissionManager.mContext = this;
            _permissionManager._permissionList = _permissionGetAccounts;
            _permissionManager.CheckContactPermission();
        }
        protected override void OnStop()
        {
            base.OnStop();
            // Finishes only after the mail app was launched; stopping for any other reason leaves
            // the form alive with its edits.
            if (_isEmailSent)
            {
                Finish();
            }
        }
        void HandleUI()
        {
            // Append adds to any existing text; the fields are filled once, from OnCreate.
            _editTextTo.Append(Resources.GetString(Resource.String.contact_us_to));
            _editTextSubject.Append(GetString(Resource.String.title_contact_us));
            _editTextBody.Append(GetEmailContent());
            // Touching the row container moves focus into its edit text, so a tap on the label
            // part of the row also starts editing.
            _layoutTo.Touch += (a, e) =>
            {
                _editTextTo.RequestFocus();
            };
            _layoutSubject.Touch += (a, e) =>
            {
                _editTextSubject.RequestFocus();
            };
            _btnSendEmail.Click += (a, e) =>
            {
                SendEmail();
            };
        }

        void InitUI()
        {
            _layoutTo = FindViewById<LinearLayout>(Resource.Id.layoutTo);
            _layoutSubject = FindViewById<LinearLayout>(Resource.Id.layoutSubject);
            _editTextTo = FindViewById<EditText>(Resource.Id.editTextTo);
            _editTextSubject = FindViewById<EditText>(Resource.Id.editTextSubject);
            _editTextBody = FindViewById<EditText>(Resource.Id.editTextBody);
            _btnSendEmail = FindViewById<Button>(Resource.Id.btnSendEmail);
            _txtSubject = FindViewById<TextView>(Resource.Id.txtSubject);
            _txtTo = FindViewById<TextView>(Resource.Id.txtTo);
            _txtTo.Typeface = RCFontManager.Body;
            _txtSubject.Typeface = RCFontManager.Body;
            _editTextTo.Typeface = RCFontManager.Body; ;
            _editTextSubject.Typeface = RCFontManager.Body;
            _editTextBody.Typeface = RCFontManager.Body;
            _btnSendEmail.Typeface = RCFontManager.Body;
        }
        string[] GetEmailAddresses()
        {
            char[] delimiterChars = { ' ', ',', ':', ';' };
            string s = _editTextTo.Text.ToString();
            return s.Split(delimiterChars, StringSplitOptions.RemoveEmptyEntries);
        }
        string GetEmailContent()
        {
            var deviceType = ApplicationUtils.GetDeviceType();
            // Remove(0, 1) drops the first character of the OS version string; on an empty string
            // it throws ArgumentOutOfRangeException.
            var osVersion = ApplicationUtils.GetOsVersion().Remove(0, 1);
            var appVersion = ApplicationUtils.GetAppVersion();
            var day = ApplicationUtils.GetDuration(this);
            StringBuilder sb = new StringBuilder();
            // The body is a mandatory-text line, two blank lines and a separator, then one "label
            // : value" line per detail, ready for the user to type above.
            sb.AppendLine(Resources.GetString(Resource.String.contact_us_mandotary));
            sb.AppendLine("");
            sb.AppendLine("");
            sb.AppendLine("----------------------------------");
            sb.AppendLine(Resources.GetString(Resource.String.device_info) + " : " + deviceType);
            sb.AppendLine(Resources.GetString(Resource.String.os_version) + " : " + _systemType + " " + osVersion);
            sb.AppendLine(Resources.GetString(Resource.String.app_version) + " : " + appVersion);
            sb.AppendLine(Resources.GetString(Resource.String.usage_time) + " : " + day);
            sb.AppendLine(Resources.GetString(Resource.String.Countries) + " : " + GetCountryName());
            return sb.ToString();
        }

        string GetCountryName()
        {
            return ARCApp.AppInstance.countryName;
        }

        void SendEmail()
        {
            // With no accounts on the device, no intent is built; instead the alert offers to open
            // the add-account settings.
            Account[] accounts = AccountManager.Get(this).GetAccounts();
            if (accounts.Length == 0)
            {
                ShowNoAccountsConfiguredAlert();

            }
            else
            {
                var email = new Intent(Intent.ActionSend);
                // The message/rfc822 type narrows the choice to apps that handle email messages.
                email.SetType("message/rfc822");
                email.PutExtra(Intent.ExtraEmail, GetEmailAddresses());
                email.PutExtra(Intent.ExtraSubject, _editTextSubject.Text.ToString());
                email.PutExtra(Intent.ExtraText, _editTextBody.Text.ToString());
                // NoHistory keeps the launched mail screen out of the back history.
                email.AddFlags(ActivityFlags.NoHistory | ActivityFlags.MultipleTask | ActivityFlags.ClearWhenTaskReset);

                try
                {
                    // The flag is set after StartActivity, so it stays false when no mail app is
                    // found and the catch shows an alert instead.
                    StartActivity(email);
                    _isEmailSent = true;
                }
                catch (ActivityNotFoundException e)
                {
                    _appCenterTracker.TrackException(e);
                    ShowNoEmailClientInstalledAlert();

                }

            }
            // Tracked on every press, whichever branch ran.
            OmnitureTracking.TrackContactUs();
        }

        void ShowNoAccountsConfiguredAlert()
        {
            _customDialog.ShowNoAccountsConfiguredAlert(this);
        }

        void ShowNoEmailClientInstalledAlert()
        {
            _customDialog.ShowNoEmailClientInstalledAlert(this);
        }


        public override void OnRequestPermissionsResult(int requestCode, String[] permissions, Android.Content.PM.Permission[] grantResults)
        {
            try
            {
                if ((_permissionManager != null))
                {
                    // The flag is reset before every forwarded result.
                    _permissionManager.isSavePairingAddress = false;
                    _permissionManager.OnContatcRequestPermissionsResult(requestCode, permissions, grantResults);
                }
            }
            catch (Exception ex)
            {
                // Any exception from the manager is reported and swallowed, so the activity keeps
                // running.
                _appCenterTracker.TrackException(ex);
            }
        }
        protected override void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
            if ((_permissionManager != null))
            {
                _permissionManager.isSavePairingAddress = false;
                _permissionManager.OnContactActivityResult(requestCode, resultCode, data);
            }
        }

        public override Boolean OnSupportNavigateUp()
        {
            Finish();
            return true;
        }
        public override void OnBackPressed()
        {
            base.OnBackPressed();
            this.Finish();

        }
    }
}
