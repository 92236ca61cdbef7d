/*
 * Reads and sets the media-stream volume through the system audio service, and shows a warning
 * dialog when the volume is too low or at its maximum. The static dialog field keeps the dialog
 * last shown so that further calls don't open another one; nothing in this class clears it again.
 */
using ARC.Core;
using Android.Media;
using Common.Core;
using Common.Core.AppCenter;
using Autofac;
using Android.Content;
using Android.App;

namespace com.siemens.hearing.arc.androidapp
{
	public class VolumeManager
	{
		public static Dialog dialog;
        /// <summary>
        /// The threshold is in the music stream's volume steps: levels 0 to 7 count as low.
        /// </summary>
        static int MinimumVolumeLevel = 8;
        private static CustomDialog _customDialog;
		public static void SetVolume(int volumeLevel)
        {
            AudioManager audioManager = (AudioManager)ARCApp.AppInstance.ApplicationContext.GetSystemService(Context.AudioService);
            // Passing flags 0 shows no system volume UI and plays no sound on the change.
            audioManager.SetStreamVolume(Android.Media.Stream.Music, volumeLevel, (VolumeNotificationFlags)0);
        }

        public static int GetVolume()
        {
            AudioManager audioManager = (AudioManager)ARCApp.AppInstance.ApplicationContext.GetSystemService(Context.AudioService);
            return audioManager.GetStreamVolume(Android.Media.Stream.Music);
        }

        public static int GetMaxDeviceVolume()
        {
            AudioManager audioManager = (AudioManager)ARCApp.AppInstance.ApplicationContext.GetSystemService(Context.AudioService);
            return audioManager.GetStreamMaxVolume(Android.Media.Stream.Music);
        }

        public static Dialog ShowVolumeDialog(Context context)
        {

            using (var scope = IoC.IoCContainer.BeginLifetimeScope())
            {
                _customDialog = scope.Resolve<com.siemens.hearing.arc.androidapp.CustomDialog>();
            }

            // With 15 maximum steps, volume 5 shows the low dialog, 15 shows the max dialog, and
            // 10 shows neither and returns null. If a dialog is already stored, null is returned
            // without checking the volume.
            if (dialog == null)
            {
                if (GetVolume() < MinimumVolumeLevel)
                {
                    dialog = _customDialog.VolumeLowDialog(context);
                    // If the helper returns null, the field stays null and the next call checks
                    // the volume again.
                    if (dialog != null)
                    {
                            dialog.SetCanceledOnTouchOutside(false);
                        dialog.Show();
                    }
                    return dialog;
                }
                // The low check runs first, so on a device whose maximum is below 8 the low dialog
                // takes precedence.
                if (GetVolume() == GetMaxDeviceVolume())
                {
                    dialog = _customDialog.VolumeMaxDialog(context);
                    if (dialog != null)
                    {
                            dialog.SetCanceledOnTouchOutside(false);
                        dialog.Show();
                    }
                    return dialog;
                }


            }
            return null;
        }
        /// <summary>
        /// This uses the same threshold as the dialog check.
        /// </summary>
        public static bool IsDeviceVolumeLow()
        {
            if (GetVolume() < MinimumVolumeLevel)
            {
                return true;
            }
            return false;
        }
    }
}
