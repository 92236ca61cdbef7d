/*
 * Reads the migration status passed in its intent and picks the success or failure title and
 * message from the resources for the heading and subheading.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Widget;

namespace com.siemens.hearing.arc.androidapp.Screens.Setup
{
    /// <summary>
    /// Tells whether the data for the successor app was exported (bool extra "StatusOfMigration").
    /// </summary>
    [Activity(Label = "ExportSuccessfulActivity", Theme = "@style/Theme.Default", ScreenOrientation = ScreenOrientation.Portrait, ConfigurationChanges = ConfigChanges.Orientation)]
    public class ExportSuccessfulActivity : Activity
    {
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            SetContentView(Resource.Layout.ExportSucessful);
            // A missing extra counts as false, so the screen shows the failure texts when it is
            // started without it.
            bool isExported = Intent.GetBooleanExtra("StatusOfMigration", false);
            FindViewById<TextView>(Resource.Id.Text_Heading).SetText(isExported ? Resource.String.EoL_ExportSuccessfulTitle : Resource.String.EoL_ExportFailedTitle);
            FindViewById<TextView>(Resource.Id.Text_SubHeading1).SetText(isExported ? Resource.String.EoL_SuccessfullyExported : Resource.String.EoL_ExportFailed);
        }
    }
}
