/*
 * Exports migration data and then shows a screen reporting whether the export worked. The
 * constructor pulls an app handler and a migration service from the IoC container.
 * PerformMigration runs the service's export; on success or on any exception, it finishes a lock
 * or end-of-life screen held as the application context and starts ExportSuccessfulActivity with
 * the outcome as a boolean extra. Exceptions from the export are not passed on to the caller.
 */
#region References

using System;
using ARC.Core;
using ARC.Core.BusinessLayer.EndOfLife;
using ARC.Core.BusinessLayer.EndOfLife.Model;
using Autofac;
using Common.Core;
using Android.App;
using Android.Content;
using com.siemens.hearing.arc.androidapp.Screens.Setup;

#endregion

namespace com.siemens.hearing.arc.androidapp.EndOfLife
{
    /// <summary>
    /// Application migration Handler
    /// </summary>
    public class AppMigrationHandler : IAppMigrationHandler
    {
        IAppHandler _appHandler;
        IAppMigrationService _appMigrationService;

        /// <summary>
        /// Used to instantiate Application Migration Handler instance
        /// </summary>
        public AppMigrationHandler()
        {
            ResolveContainerObjects();
        }

        /// <summary>
        /// This method resolves the container objects.
        /// </summary>
        private void ResolveContainerObjects()
        {
            // The scope is disposed when the using block ends, while the resolved objects stay
            // referenced by the fields.
            using (var scope = Common.Core.IoC.IoCContainer.BeginLifetimeScope())
            {
                _appHandler = scope.Resolve<IAppHandler>();
                _appMigrationService = scope.Resolve<IAppMigrationService>();
            }
        }

        /// <summary>
        /// Performs the migration.
        /// </summary>
        public void PerformMigration()
        {
            try
            {
                _appMigrationService.ExportMigrationData();
                // Reached only when the export returns without throwing.
                ShowDataMigrationStatusScreen(true);

            }
            catch (MigrationServiceException)
            {
                // Both catch blocks report the same failure, so the specific migration exception
                // is not told apart from any other.
                ShowDataMigrationStatusScreen(false);
            }
            catch (Exception)
            {
                ShowDataMigrationStatusScreen(false);
            }

        }

        /// <summary>
        /// Shows the data migration status screen.
        /// </summary>
        /// <param name="statusOfNavigation">If set to <c>true</c> status of navigation.</param>
        private void ShowDataMigrationStatusScreen(bool statusOfNavigation)
        {
            DismissLockAlertScreens();
            Intent exportSuccessful = new Intent(ARCApp.AppInstance.ApplicationContext, typeof(ExportSuccessfulActivity));
            exportSuccessful.PutExtra("StatusOfMigration", statusOfNavigation);
            exportSuccessful.AddFlags(ActivityFlags.NewTask);
            ARCApp.AppInstance.ApplicationContext.StartActivity(exportSuccessful);
        }

        /// <summary>
        /// Dismisses the lock alert screens.
        /// </summary>
        private void DismissLockAlertScreens()
        {
            // GetType equality matches only these exact types, not subclasses, and the cast to
            // Activity is made only after that match.
            if (ARCApp.AppInstance.ApplicationContext.GetType() == typeof(LockActivity) || ARCApp.AppInstance.ApplicationContext.GetType() == typeof(EndOfLifeActivity))
            {
                ((Activity)ARCApp.AppInstance.ApplicationContext).Finish();
            }
        }
    }
}
