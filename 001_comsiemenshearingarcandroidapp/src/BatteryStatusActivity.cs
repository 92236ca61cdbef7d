/*
 * Shows battery-check instructions for the hearing devices and lets the user request a battery
 * reading from them. OnCreate loads the layout and toolbar, resolves the dialog helper from the
 * IoC container, then SetUIComponents styles the texts and picks the buttons to show from the
 * first smart relay configuration entry. Each button handler first checks for a connected headset.
 * If one is connected, it shows an alert and sends nothing. Otherwise it sends a left or right
 * battery-level command and opens the volume dialog with the stored context.
 */
using Android.App;
using Android.Content;
using Android.Content.Res;
using Android.OS;
using Android.Support.V7.App;
using Android.Views;
using System;
using System.Runtime;
using System.Runtime.CompilerServices;
using Android.Runtime;
using Android.Widget;
using Android.Graphics.Drawables;
using ARC.Core;
using ARC.Core.BusinessLayer.EndOfLife;
using com.siemens.hearing.arc.androidapp;
using System.IO.Compression;
using Common.Core;
using Autofac;

namespace com.siemens.hearing.arc.androidapp
{
    [Activity(
        Theme = "@style/Theme.Default",
        ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait,
        ConfigurationChanges = Android.Content.PM.ConfigChanges.Orientation
    )]
    public class BatteryStatusActivity : AppBaseActivity
    {
        private Button _buttonLeft;
        private Button _buttonRight;
        private Button _buttonCheckBattery;
        private Context _context;
        private View _toolbarMainView;
        /// <summary>
        /// Resolved once in OnCreate and used only to show the headset alert.
        /// </summary>
        private CustomDialog _customDialog;
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            this.SetContentView(Resource.Layout.battery_status_coachmark_activity);
            _toolbarMainView = FindViewById<View>(Resource.Id.toolbarMain);
            InitializeToolbar(_toolbarMainView, Resource.String.common_battery_small, true, null);
            _context = this;
            // Runs before SetUIComponents, so _customDialog is already set when any button can be
            // clicked.
            ResolveContainerObjects();
            SetUIComponents();
        }
        private void ResolveContainerObjects()
        {
            // The scope is disposed right after resolving, and the dialog stays in a field for the
            // life of the activity.
            using (var scope = IoC.IoCContainer.BeginLifetimeScope())
            {
                _customDialog = scope.Resolve<CustomDialog>();
            }
        }
        protected override void OnResume()
        {
            base.OnResume();
            OmnitureTracking.TrackPage("Battery Status");
        }

        void SetUIComponents()
        {
            TextView batteryStatusTextView = FindViewById<TextView>(Resource.Id.textview_battery_status);
            batteryStatusTextView.Typeface = RCFontManager.Body;
            TextView bringHearingDevicesTextView = FindViewById<TextView>(Resource.Id.textview_bring_hearing_devices);
            bringHearingDevicesTextView.Typeface = RCFontManager.Body;
            TextView keepHearingDevicesOnTextView = FindViewById<TextView>(Resource.Id.textview_hear_while_compass);
            keepHearingDevicesOnTextView.Typeface = RCFontManager.Body;
            TextView removeFacepackIfUsedTextView = FindViewById<TextView>(Resource.Id.textview_remove_facepack);
            removeFacepackIfUsedTextView.Typeface = RCFontManager.Body;
            TextView wearHearingDevicesTextView = FindViewById<TextView>(Resource.Id.textview_wear_hearing_devices);
            wearHearingDevicesTextView.Typeface = RCFontManager.Body;
            TextView ifBatteryIsLowTextView = FindViewById<TextView>(Resource.Id.textview_low_battery);
            ifBatteryIsLowTextView.Typeface = RCFontManager.Body;
            TextView dontsLeaveCompassTextView = FindViewById<TextView>(Resource.Id.textview_leave_compass_off);
            dontsLeaveCompassTextView.Typeface = RCFontManager.Body;

            _buttonLeft = FindViewById<Button>(Resource.Id.battery_status_left);
            _buttonRight = FindViewById<Button>(Resource.Id.battery_status_right);
            _buttonCheckBattery = FindViewById<Button>(Resource.Id.battery_status_check);

            _buttonLeft.Typeface = RCFontManager.Body;
            _buttonRight.Typeface = RCFontManager.Body;
            _buttonCheckBattery.Typeface = RCFontManager.Body;

            // Reads the first configuration entry, so at least one entry must exist. Binaural
            // devices get separate left and right buttons and the single check button is hidden.
            // Otherwise only the check button is shown.
            if (SmartRelayConfigurationManager.GetAllSRCF()[0].Binaural == true)
            {
                _buttonLeft.Visibility = ViewStates.Visible;
                _buttonRight.Visibility = ViewStates.Visible;
                _buttonCheckBattery.Visibility = ViewStates.Gone;
                _buttonLeft.Click += SendLeftCommand;
                _buttonRight.Click += SendRightCommand;
            }
            else
            {
                _buttonLeft.Visibility = ViewStates.Gone;
                _buttonRight.Visibility = ViewStates.Gone;
                _buttonCheckBattery.Visibility = ViewStates.Visible;
                // For a single device HiSide chooses the side: 0 wires the left command and 1 the
                // right. Any other value leaves the check button with no click handler.
                if (SmartRelayConfigurationManager.GetAllSRCF()[0].HiSide == 0)
                {
                    _buttonCheckBattery.Click += SendLeftCommand;
                }
                if (SmartRelayConfigurationManager.GetAllSRCF()[0].HiSide == 1)
                {
                    _buttonCheckBattery.Click += SendRightCommand;
                }
            }
        }

        void SendLeftCommand(object sender, EventArgs ea)
        {
            // With a headset connected, the command is skipped and only the alert is shown.
            if (IsHeadsetConnected())
            {
                ShowHeadsetAlert();
                return;
            }
            // The battery level is requested first and the volume dialog opened afterwards. The
            // right handler differs only in the command type it sends.
            CommandSender.SendCommand(CommandType.GetBatteryLevel);
            VolumeManager.ShowVolumeDialog(_context);
        }

        void SendRightCommand(object sender, EventArgs ea)
        {
            if (IsHeadsetConnected())
            {
                ShowHeadsetAlert();
                return;
            }
            CommandSender.SendCommand(CommandType.GetBatteryLevelRight);
            VolumeManager.ShowVolumeDialog(_context);
        }

		private void ShowHeadsetAlert()
		{
            _customDialog.ShowHeadsetAlert(this);
        }
        
		/// <summary>
		/// Up navigation closes the activity and reports the event as handled.
		/// </summary>
		public override bool OnSupportNavigateUp() 
        {
            this.Finish();
            return true;
        }
    }
}
