/*
 * Runs an app version check against a backend and then routes the user to a lock or alert flow, or
 * on through normal navigation. One shared instance is reached through Instance and holds flags
 * that record whether a check started and finished. ServerBackendCheck runs CheckVersionInCore on
 * a thread-pool task only when a network reports connected. That task fills a VersionCheckInfo and
 * passes it to VersionCheckManager, and a continuation then calls HandleNavigation.
 * HandleNavigation reads lock and alert flags from ConfigurationManager and posts navigation to
 * the current activity's UI thread, or closes an end-of-life or lock activity once the status
 * comes back clean.
 */
using System;
using System.Threading.Tasks;
using ARC.Core;
using Android.App;
using Android.Content;
using Android.Net;
using Android.OS;
using com.siemens.hearing.arc.androidapp.Managers.VersionCheck;
using com.siemens.hearing.arc.androidapp.Screens.Setup;

namespace com.siemens.hearing.arc.androidapp
{
    public class VersionChecker
    {
        public delegate void AlertOkHandler(object sender, EventArgs e);

        public event AlertOkHandler OkClicked;

        private static VersionChecker _instance;

        public bool DidBeginServerBackendCheck;
        public bool DidCompleteServerBackendCheck;

        public EnumVersionCheckStatus Status { get; set; }

        private VersionChecker()
        {
        }

        /// <summary>
        /// Creates the instance on the first read and returns that same object on every later read.
        /// </summary>
        public static VersionChecker Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new VersionChecker();
                }
                return _instance;
            }
        }

        /// <summary>
        /// Returns true as soon as any network entry is in the Connected state, and false when the
        /// service or its list is null or no entry is connected.
        /// </summary>
        private bool IsInternetConnected()
        {
            ConnectivityManager connectivityManager = (ConnectivityManager)ARCApp.AppInstance.GetSystemService(Context.ConnectivityService);
            if (connectivityManager != null)
            {
                var networkInfos = connectivityManager.GetAllNetworkInfo();

                if (networkInfos != null)
                {
                    for (int i = 0; i < networkInfos.Length; i++)
                    {
                        if (networkInfos[i].GetState() == NetworkInfo.State.Connected)
                        {
                            return true;
                        }
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Lock wins over alert: when IsLock is set, the result is Locked whatever the alert
        /// settings are. Alerted needs both IsAlert and ShowAlertPage to be true, and anything else
        /// gives Clean.
        /// </summary>
        public EnumVersionCheckStatus GetLatestVersionStatus()
        {

            if (ConfigurationManager.Instance.IsLock)
            {
                return EnumVersionCheckStatus.Locked;
            }
            else if (ConfigurationManager.Instance.IsAlert && VersionCheckManager.Instance.ShowAlertPage())
            {
                return EnumVersionCheckStatus.Alerted;
            }

            return EnumVersionCheckStatus.Clean;
        }

        /// <summary>
        /// When offline, DidBeginServerBackendCheck is left unchanged and the task below is null,
        /// so NavigateToLockOrAlert sets DidCompleteServerBackendCheck to false and no navigation
        /// happens.
        /// </summary>
        public void ServerBackendCheck()
        {
            if (IsInternetConnected())
            {
                DidBeginServerBackendCheck = true;
            }
            NavigateToLockOrAlert(ServerBackendCheckTask());
        }

        private Task ServerBackendCheckTask()
        {
            if (IsInternetConnected())
            {
                // Passing false keeps this caller from blocking; the task is handed back so a
                // continuation can be attached to it.
                Task result = GetAppVersionStatus(false);
                return result;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// With isAwaitable true, the calling thread blocks in Wait until the check finishes. With
        /// false, the task is returned while it is still running.
        /// </summary>
        public Task GetAppVersionStatus(bool isAwaitable)
        {
            var task = Task.Run(async () => await CheckVersionInCore());
            if (isAwaitable)
            {
                task.Wait();
            }
            return task;
        }

        private async System.Threading.Tasks.Task CheckVersionInCore()
        {
            var info = new VersionCheckInfo();
            info.ServerURL = string.Empty;
            info.AppType = ApplicationUtils.GetAppType();
            info.AppVersion = ApplicationUtils.GetAppVersion();
            info.AppLanguage = ApplicationUtils.GetAppLanguage();
            info.UsedPhone = ApplicationUtils.GetDeviceType();
            info.UsedOS = ApplicationUtils.GetOsVersion();
            info.AppBrand = ApplicationUtils.GetAppSubBrand();
            // The result is not read here; HandleNavigation later reads the outcome through
            // ConfigurationManager and VersionCheckManager.
            VersionCheckManager.Instance.CheckforOldVersion(info);
        }

        /// <summary>
        /// Title and message come from ConfigurationManager, and each is set only when it is
        /// non-null. The dialog cannot be cancelled by back or by an outside touch, so its positive
        /// button, which raises OkClicked, closes it.
        /// </summary>
        private void ShowVersionNotSupportedDialog()
        {
            var title = ConfigurationManager.Instance.MessageTitle;
            var text = ConfigurationManager.Instance.MessageText;
            if (ARCApp.ActivityContext != null)
            {
                var builder = new AlertDialog.Builder(ARCApp.ActivityContext);

                builder.SetPositiveButton(ARCApp.ActivityContext.Resources.GetString(Resource.String.label_yes),
                    (sender, args) =>
                    {
                        if (OkClicked != null)
                        {
                            OkClicked.Invoke(this, EventArgs.Empty);
                        }
                    });

                if (title != null)
                {
                    builder.SetTitle(title);
                }

                if (text != null)
                {
                    builder.SetMessage(text);
                }

                AlertDialog alert = builder.Create();
                alert.SetCanceledOnTouchOutside(false);
                alert.SetCancelable(false);
                alert.Show();
            }

        }

        /// <summary>
        /// The continuation runs whether the task succeeded or faulted, and it may run off the UI
        /// thread, which is why HandleNavigation posts its UI work with RunOnUiThread.
        /// </summary>
        public void NavigateToLockOrAlert(Task task)
        {
            if (task != null)
            {
                task.ContinueWith((arg) =>
                {
                    DidCompleteServerBackendCheck = true;
                    HandleNavigation();
                }
                );
            }
            else if (task == null)
            {
                DidCompleteServerBackendCheck = false;
            }
        }

        /// <summary>
        /// Traces: with IsAlert false and IsLock false, the status is Clean and navigation goes
        /// ahead. With IsLock true, the status is Locked and navigation goes ahead. With IsAlert
        /// true and ShowAlertPage true, the status is Alerted and ShowAlertPopupOrScreen runs. With
        /// IsAlert true and ShowAlertPage false, the status is Clean and the block below runs.
        /// </summary>
        public void HandleNavigation()
        {
            EnumVersionCheckStatus status = GetLatestVersionStatus();
            if (!ConfigurationManager.Instance.IsAlert && status == EnumVersionCheckStatus.Clean)
            {
                ((Activity)ARCApp.ActivityContext).RunOnUiThread(new Action(NavigateBasedOnStatus));
            }
            else if (ConfigurationManager.Instance.IsAlert || ConfigurationManager.Instance.IsLock)
            {
                if (status != EnumVersionCheckStatus.Clean)
                {
                    if (ConfigurationManager.Instance.IsLock)
                    {
                        ((Activity)ARCApp.ActivityContext).RunOnUiThread(new Action(NavigateBasedOnStatus));
                    }
                    else if (ConfigurationManager.Instance.IsAlert)
                    {
                        ShowAlertPopupOrScreen();
                    }
                }
            }

            if (ConfigurationManager.Instance.IsAlert && status == EnumVersionCheckStatus.Clean)
            {
                // The exact runtime type is compared, so only these two activity classes are
                // finished, not subclasses of them.
                if (ARCApp.ActivityContext.GetType() == typeof(EndOfLifeActivity))
                {
                    ((Activity)ARCApp.ActivityContext).Finish();
                }
                else if (ARCApp.ActivityContext.GetType() == typeof(LockActivity))
                {
                    ((Activity)ARCApp.ActivityContext).Finish();
                }
            }
        }

        /// <summary>
        /// Posts the same navigation that the lock case uses onto the UI thread.
        /// </summary>
        private void ShowAlertPopupOrScreen()
        {
            ((Activity)ARCApp.ActivityContext).RunOnUiThread(new Action(NavigateBasedOnStatus));
        }

        /// <summary>
        /// Does nothing when there is no activity context; otherwise the dialog is built on the UI
        /// thread.
        /// </summary>
        private void AlertUserWithDialog()
        {

            if (ARCApp.ActivityContext != null)
            {
                ((Activity)ARCApp.ActivityContext).RunOnUiThread(new Action(ShowVersionNotSupportedDialog));
            }
        }

        private void NavigateBasedOnStatus()
        {
            VersionCheckNavigationHandler vcHandler = null;
            // A new handler is built on each call, using whichever activity is current at that
            // moment.
            vcHandler = new VersionCheckNavigationHandler(ARCApp.ActivityContext);
            vcHandler.PerformNavigation();

        }
    }
}
