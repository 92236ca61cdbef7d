/*
 * Switches between the lock screen, the end-of-life alert screen and normal screens when the
 * configuration's lock and alert flags change. PerformNavigation does nothing while a migration
 * runs or while the export result screen is the application context. Otherwise lock wins over
 * alert, and each screen is started only if the current activity is not already that screen. With
 * neither flag set, any lock or alert screen held as the handler's context is finished.
 * Afterwards, a lock or alert screen that is current refreshes its UI fields.
 */
using Android.App;
using Android.Content;
using ARC.Core;
using Autofac;
using Common.Core.AppCenter;
using System;

namespace com.siemens.hearing.arc.androidapp.Managers.VersionCheck
{
    public class VersionCheckNavigationHandler
    {
        /// <summary>
        /// Taken once from the ConfigurationManager singleton; its flags are read anew on each
        /// PerformNavigation call.
        /// </summary>
        readonly ARC.Core.ConfigurationManager ConfigManager;
        /// <summary>
        /// The context given at construction starts the lock and alert screens and is the one
        /// finished by DismissLockOrAlert, while the checks use ARCApp.ActivityContext.
        /// </summary>
        Context _context;
        CustomDialog _customDialog;
        IAppCenterTracker _appCenterTracker;

        public VersionCheckNavigationHandler(Context activityContext)
        {
            _context = activityContext;
            ConfigManager = ARC.Core.ConfigurationManager.Instance;
            ResolveContainerObjects();
        }

        /// <summary>
        /// This method resolves container objects.
        /// </summary>
        private void ResolveContainerObjects()
        {
            using (var scope = Common.Core.IoC.IoCContainer.BeginLifetimeScope())
            {
                _customDialog = scope.Resolve<CustomDialog>();
                _appCenterTracker = scope.Resolve<IAppCenterTracker>();
            }
        }

        /// <summary>
        /// This method performs the naviagtion for the lock and alert screens when the version check status changes
        /// in between the operation.
        /// </summary>
        public void PerformNavigation()
        {
            if (!ARCApp.AppInstance.IsMigrationInProgress &&
                ARCApp.AppInstance.ApplicationContext.GetType() != typeof(Screens.Setup.ExportSuccessfulActivity))
            {
                if (ConfigManager.IsLock && ARCApp.ActivityContext.GetType() != typeof(LockActivity))
                {
                    // For example, with the alert screen as _context and IsLock turning true, the
                    // alert is finished, any custom dialog is closed and the lock screen is
                    // started.
                    DismissLockOrAlert();
                    _customDialog?.DismissDialog();
                    NavigateToLock();
                }
                else if (ConfigManager.IsAlert &&
                         ARCApp.ActivityContext.GetType() != typeof(Screens.Setup.EndOfLifeActivity) &&
                         !ConfigManager.IsLock)
                {
                    DismissLockOrAlert();
                    // The alert is not started over an open alert or sound balance dialog; unlike
                    // the lock path, open dialogs are left in place.
                    if (!_customDialog.IsShowingAlertDialog() && !_customDialog.IsShowingSoundBalanceDialog())
                        NavigateToAlert();
                }
                else if (!ConfigManager.IsLock && !ConfigManager.IsAlert)
                {
                    DismissLockOrAlert();
                }

                // Runs after any switch, so a lock or alert screen that is already current shows
                // the new state.
                if (ARCApp.ActivityContext.GetType() == typeof(LockActivity))
                {
                    LockActivity _lockActivity = (LockActivity)ARCApp.ActivityContext;
                    _lockActivity.InitializeUIFields();
                }
                else if (ARCApp.ActivityContext.GetType() == typeof(Screens.Setup.EndOfLifeActivity))
                {
                    Screens.Setup.EndOfLifeActivity _alertActivity = (Screens.Setup.EndOfLifeActivity)ARCApp.ActivityContext;
                    _alertActivity.InitializeUIFields();
                }

            }
        }

        private void NavigateToLock() => _context.StartActivity(typeof(LockActivity));

        private void NavigateToAlert() => _context.StartActivity(typeof(Screens.Setup.EndOfLifeActivity));

        /// <summary>
        /// Dismisses the lock or alert.
        /// </summary>
        private void DismissLockOrAlert()
        {
            try
            {
                // Matches exact types only, and finishes the screen only when _context itself is
                // one; errors are tracked, not rethrown.
                if (_context.GetType() == typeof(LockActivity) || _context.GetType() == typeof(Screens.Setup.EndOfLifeActivity))
                {
                    ((Activity)_context).Finish();
                }
            }
            catch (Exception e)
            {
                _appCenterTracker.TrackException(e);
            }

        }
    }
}
