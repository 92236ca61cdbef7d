/*
 * Decides whether to show the rate-the-app prompt or go straight on to the home screen's
 * permission check, and opens the store listing when the user chooses to rate. All state is
 * static. DisplayRateTheAppPopup resolves the dialog helper from the IoC container on each call
 * and captures the home-screen activity. LaunchMarket and ProceedWithAppPermissionFlow reuse that
 * activity, so DisplayRateTheAppPopup must run first for them to reach it.
 */
using Android.Content;
using Android.App;
using Android.Net;
using Android.Provider;
using ARC.Core;
using Common.Core;
using Common.Core.AppCenter;
using Autofac;
using Common;

namespace com.siemens.hearing.arc.androidapp
{
    public class RateApplicationManager
    {
        const string playStoreAddress = "market://details?id=";
        const string hardCodedPlayStoreAddress = "http://play.google.com/store/apps/details?id=";
        /// <summary>
        /// This request code is passed to StartActivityForResult so that the activity's result
        /// callback can recognise the return from the store.
        /// </summary>
        private const int APP_RATING_REQUEST_CODE = 1001;
        /// <summary>
        /// This is the prompt interval: the prompt shows when the launch count is a multiple of
        /// this value.
        /// </summary>
        private static readonly int maxCount = 20;
        private static CustomDialog _customDialog;
        private static HomeScreenActivity mContext;
        private static IAppCenterTracker _appCenterTracker;


        private static void ResovlveContainerObjects()
        {
            using (var scope = IoC.IoCContainer.BeginLifetimeScope())
            {
                _customDialog = scope.Resolve<com.siemens.hearing.arc.androidapp.CustomDialog>();
            }
        }

        public static void DisplayRateTheAppPopup(Activity activityContext)
        {
            ResovlveContainerObjects();

            //Rating Require logic
            if (ARCApp.AppInstance.NotNowRatingSelected == false && ConfigurationManager.Instance.RateTheAppState == RateTheAppState.NoActionTaken)
            {
                // Only a HomeScreenActivity is kept; any other activity clears mContext, so later
                // calls either use the passed activity or do nothing.
                if (activityContext is HomeScreenActivity)
                {
                    mContext = ((HomeScreenActivity)activityContext);
                }
                else
                {
                    mContext = null;
                }
                int appLaunchCount = ConfigurationManager.Instance.NumberOfAppLaunchesAfterInitialSetup;

                // Launch counts 0, 20 and 40 show the dialog. A count of 21 skips it and goes
                // straight to the permission flow.
                if (appLaunchCount % maxCount == 0)
                {
                    _customDialog.RateTheAppPopup(activityContext);
                }
                else
                {
                    ProceedWithAppPermissionFlow();
                }
            }
            else
            {
                // When "not now" was chosen or a rating action was already taken, no prompt is
                // shown; "as" gives null for other activity types, just as the branch above does.
                mContext = activityContext as HomeScreenActivity;
                ProceedWithAppPermissionFlow();
            }

        }

        public static void LaunchMarket(Activity activityContext)
        {
            // The store-app address plus this package's name targets the app's own listing.
            Uri uri = Uri.Parse(playStoreAddress + activityContext.PackageName);
            Intent goToMarket = new Intent(Intent.ActionView, uri);
            // To count with Play market backstack, After pressing back button, 
            // to taken back to our application, we need to add following flags to intent.
            goToMarket.AddFlags(ActivityFlags.NoHistory | ActivityFlags.NewDocument | ActivityFlags.MultipleTask);

            try
            {
                // Starting from the stored home-screen activity sends the result back to it;
                // otherwise the caller's activity receives it.
                if (mContext != null)
                {
                    mContext.StartActivityForResult(goToMarket, APP_RATING_REQUEST_CODE);
                }
                else
                {
                    activityContext.StartActivityForResult(goToMarket, APP_RATING_REQUEST_CODE);
                }


            }
            catch (ActivityNotFoundException e)
            {
                // If no activity can handle the store-app address, the exception is tracked and
                // the web store address is opened instead; a failure on that second start is not
                // caught here.
                using (var scope = IoC.IoCContainer.BeginLifetimeScope())
                {
                    _appCenterTracker = scope.Resolve<IAppCenterTracker>();
                }
                _appCenterTracker.TrackException(e);
                if (mContext != null)
                {
                    mContext.StartActivityForResult(new Intent(Intent.ActionView,
                    Uri.Parse(hardCodedPlayStoreAddress + activityContext.PackageName)), APP_RATING_REQUEST_CODE);
                }
                else
                {
                    activityContext.StartActivityForResult(new Intent(Intent.ActionView,
                    Uri.Parse(hardCodedPlayStoreAddress + activityContext.PackageName)), APP_RATING_REQUEST_CODE);
                }
            }
        }

        public static void ProceedWithAppPermissionFlow()
        {
            // With no captured home-screen activity, this does nothing. Otherwise it clears the
            // activity's rating-requested flag and continues with its permission check.
            if (mContext != null)
            {
                //called from within Status screen
                mContext._isRatingRequested = false;

                // Perform the existing FRNF flow (proceed with permission check). 
                mContext.ProceedWithPermissionCheck();
            }
        }
    }
}
