/*
 * Closes the app on Android by killing the current process, exposed to shared code as a dependency
 * service.
 */
using Android.OS;
using Android.Widget;
using ARC.Mobile.Droid;
using Xamarin.Forms;
[assembly: Dependency(typeof(AndroidSpecific))]
namespace ARC.Mobile.Droid
{
    class AndroidSpecific : IDependencyInterfaces
    {
        public void CloseApp()
        {
            Process.KillProcess(Process.MyPid());
        }
    }
}
