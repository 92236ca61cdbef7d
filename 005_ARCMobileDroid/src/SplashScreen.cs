/*
 * Launcher activity that shows the splash theme, immediately starts MainActivity and finishes;
 * NoHistory keeps it out of the back stack.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;

[Activity(Theme = "@style/Theme.Splash", MainLauncher = true, NoHistory = true, Label = "ARC", ConfigurationChanges = ConfigChanges.ScreenSize | ConfigChanges.Orientation)]
public class SplashScreen : Activity
{
    protected override void OnCreate(Bundle bundle)
    {
        base.OnCreate(bundle);

        Intent intent = new Intent(this, typeof(ARC.Mobile.Droid.MainActivity));
        StartActivity(intent);

        Finish();
    }
}
