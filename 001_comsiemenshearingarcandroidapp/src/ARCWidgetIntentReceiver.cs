/*
 * Handles broadcast intents for the home-screen widget. Intents whose brand code differs from the
 * stored brand are dropped. Four custom actions become volume or program commands sent through the
 * app's widget command sender, and a fifth action only redraws the widget. Each command path sends
 * nothing unless first installation has finished (otherwise it launches the app) and no headset is
 * connected (otherwise it shows an error toast). After sending, it rebuilds the widget views from
 * the sender's current state.
 */
using System;
using Android.App;
using Android.Appwidget;
using Android.Content;
using Android.Util;
using Android.Widget;
using ARC.Core;
using Autofac;
using Common.Core;
using Common.Core.AppCenter;
using static Common.Core.IoC;

namespace com.siemens.hearing.arc.androidapp
{
    [BroadcastReceiver(Name = "hearing.arc.ARCWidgetIntentReceiver")]
    [IntentFilter(new[] { Android.Appwidget.AppWidgetManager.ActionAppwidgetUpdate })]
    [MetaData("android.appwidget.provider", Resource = "@xml/widget_provider")]
    public class ARCWidgetIntentReceiver : BroadcastReceiver
    {
        // Image view IDs of the volume bar segments. UpdateVolumeBar addresses segment i as
        // barImages[i], so the array needs at least Constants.MaxVolumeLevel entries.
        private static int[] barImages = new int[]
        {
            Resource.Id.widegt_imageView1, Resource.Id.widegt_imageView2
            ,Resource.Id. widegt_imageView3, Resource.Id. widegt_imageView4
            ,Resource.Id. widegt_imageView5, Resource.Id. widegt_imageView6,
            Resource.Id.widegt_imageView7,Resource.Id. widegt_imageView8 ,
            Resource.Id.widegt_imageView9, Resource.Id. widegt_imageView10,
            Resource.Id.widegt_imageView11,Resource.Id.widegt_imageView12,
            Resource.Id.widegt_imageView13,Resource.Id.widegt_imageView14,
            Resource.Id.widegt_imageView15
        };
        // Kept in a static field shared by all receiver instances. UpdateVolumeBar resolves it
        // again on every call.
        static IAppCenterTracker _appCenterTracker;

        public override void OnReceive(Context context, Intent intent)
        {
            EnumBrandCode brand = ARCDatabase.Brand;
            // A missing "_BrandCode" extra counts as the default brand code, so untagged intents
            // are accepted only when the stored brand equals that default.
            EnumBrandCode intentBrand = (EnumBrandCode)intent.GetIntExtra("_BrandCode", (int)EnumBrandCode.SIEMENS);
            if (intentBrand == brand)
            {
                // Any other action does nothing here, including the system widget-update action
                // named in the intent filter.
                if (intent.Action.Equals("hearing.arc.intent.action.VOLUME_UP"))
                {
                    VolumeUpClicked(context);
                }
                else if (intent.Action.Equals("hearing.arc.intent.action.VOLUME_DOWN"))
                {
                    VolumeDownClicked(context);
                }
                else if (intent.Action.Equals("hearing.arc.intent.action.PROGRAM_UP"))
                {
                    ProgramUpClicked(context);
                }
                else if (intent.Action.Equals("hearing.arc.intent.action.PROGRAM_DOWN"))
                {
                    ProgramDownClicked(context);
                }
                else if (intent.Action.Equals("hearing.arc.intent.action.UPDATE_WIDGET"))
                {
                    UpdateWidgetUI(context);
                }
            }
        }

        // The order matters: send the command, then rebuild the widget so it shows the level read
        // back after the command, then track, then warn about low device volume.
        // VolumeDownClicked, ProgramUpClicked and ProgramDownClicked follow the same steps with
        // their own command.
        private void VolumeUpClicked(Context context)
        {
            if (ConfigurationManager.Instance.IsFirstInstallationFinished)
            {
                // While a headset is connected, no command is sent and the widget is left
                // unchanged.
                if (AppBaseActivity.IsHeadsetConnected())
                {
                    Toast.MakeText(context, Resource.String.Program_Headset_Error, ToastLength.Long).Show();
                    return;
                }
                ARCApp.AppInstance.AppWidgetCommandSender.SendVolumeUpCommand();
                UpdateWidgetUI(context);
                TrackVolumeChange();

                // The warning text is two string resources joined with a single space.
                if (VolumeManager.IsDeviceVolumeLow())
                    Toast.MakeText(context, context.GetString(Resource.String.DeviceVolumeMinLevelWarning1) + " " + context.GetString(Resource.String.DeviceVolumeMinLevelWarning2), ToastLength.Short).Show();
            }
            else
            {
                // Before setup is complete, a tap opens the app instead of sending a command.
                ARCApp.AppInstance.StartApp();
            }
        }

        private void VolumeDownClicked(Context context)
        {
            if (ConfigurationManager.Instance.IsFirstInstallationFinished)
            {
                if (AppBaseActivity.IsHeadsetConnected())
                {
                    Toast.MakeText(context, Resource.String.Program_Headset_Error, ToastLength.Long).Show();
                    return;
                }
                ARCApp.AppInstance.AppWidgetCommandSender.SendVolumeDownCommand();
                UpdateWidgetUI(context);
                TrackVolumeChange();
                if (VolumeManager.IsDeviceVolumeLow())
                    Toast.MakeText(context, context.GetString(Resource.String.DeviceVolumeMinLevelWarning1) + " " + context.GetString(Resource.String.DeviceVolumeMinLevelWarning2), ToastLength.Short).Show();
            }
            else
            {
                ARCApp.AppInstance.StartApp();
            }
        }

        private void ProgramUpClicked(Context context)
        {
            if (ConfigurationManager.Instance.IsFirstInstallationFinished)
            {
                if (AppBaseActivity.IsHeadsetConnected())
                {
                    Toast.MakeText(context, Resource.String.Program_Headset_Error, ToastLength.Long).Show();
                    return;
                }
                ARCApp.AppInstance.AppWidgetCommandSender.SendProgramUpCommand();
                UpdateWidgetUI(context);
                // Only program commands call TrackProgramChange; volume commands call
                // TrackVolumeChange.
                TrackProgramChange();
                if (VolumeManager.IsDeviceVolumeLow())
                    Toast.MakeText(context, context.GetString(Resource.String.DeviceVolumeMinLevelWarning1) + " " + context.GetString(Resource.String.DeviceVolumeMinLevelWarning2), ToastLength.Short).Show();
            }
            else
            {
                ARCApp.AppInstance.StartApp();
            }
        }

        private void ProgramDownClicked(Context context)
        {
            if (ConfigurationManager.Instance.IsFirstInstallationFinished)
            {
                if (AppBaseActivity.IsHeadsetConnected())
                {
                    Toast.MakeText(context, Resource.String.Program_Headset_Error, ToastLength.Long).Show();
                    return;
                }
                ARCApp.AppInstance.AppWidgetCommandSender.SendProgramDownCommand();
                UpdateWidgetUI(context);
                TrackProgramChange();

                if (VolumeManager.IsDeviceVolumeLow())
                    Toast.MakeText(context, context.GetString(Resource.String.DeviceVolumeMinLevelWarning1) + " " + context.GetString(Resource.String.DeviceVolumeMinLevelWarning2), ToastLength.Short).Show();
            }
            else
            {
                ARCApp.AppInstance.StartApp();
            }
        }

        private void TrackProgramChange()
        {
            var program = ARCApp.AppInstance.AppWidgetCommandSender.GetActiveProgram();
        }

        private void TrackVolumeChange()
        {
            var volume = ARCApp.AppInstance.AppWidgetCommandSender.GetSoundLevel();
        }

        // Builds a fresh RemoteViews from the ARCWidget layout on every call, so nothing carries
        // over from earlier updates. The program and volume parts are filled only after first
        // installation. BuildRemoteView runs in every case, so the widget is still built before
        // setup, just without those values.
        public static RemoteViews UpdateWidgetUI(Context context)
        {
            var remoteView = new RemoteViews(context.PackageName, Resource.Layout.ARCWidget);
            if (ConfigurationManager.Instance.IsFirstInstallationFinished)
            {
                remoteView = UpdateProgram(context, remoteView);
                remoteView = UpdateVolumeBar(context, remoteView);
            }
            ARCWidgetProvider.BuildRemoteView(context, remoteView);
            return remoteView;
        }

        // Sets the program label and icon in one of three ways: tinnitus masker programs, setups
        // of type NoSetup, and all other setups. In each case, a name the user has changed
        // (IsNameChanged) takes priority for the label.
        private static RemoteViews UpdateProgram(Context context, RemoteViews remoteViews)
        {
            var program = ARCApp.AppInstance.AppWidgetCommandSender.GetActiveProgram();
            var codingHpNames = program.CodingHpNames;

            // The type pattern also rejects null. The match is a substring test on the program
            // ID's text: a masker string "3" matches program ID 3.
            if (ConfigurationManager.Instance.NoOfTinnitusMasker is string
                       && ConfigurationManager.Instance.NoOfTinnitusMasker.Contains(program?.ProgramID + ""))
            {
                if (program.IsNameChanged)
                {
                    remoteViews.SetTextViewText(Resource.Id.myHearingProgram_imageTextLabel, program.Name);
                }
                else
                {
                    remoteViews.SetTextViewText(Resource.Id.myHearingProgram_imageTextLabel, context.Resources.GetString(Resource.String.ProgramPage_ProgramsNameSchemeRemoteMasker));
                }
                remoteViews.SetImageViewResource(Resource.Id.activeProgram_image, ImageFactory.GetProgramSelectImage(ProgramList.PROGRAM_TINNITUS));
            }
            else if (ConfigurationManager.Instance.SetupType == SetupType.NoSetup)
            {
                if (program.IsNameChanged)
                {
                    remoteViews.SetTextViewText(Resource.Id.myHearingProgram_imageTextLabel, program.Name);
                }
                else
                {
                    // For NoSetup, an unrenamed program is labelled with the prefix resource, a
                    // space and its numeric ID.
                    remoteViews.SetTextViewText(Resource.Id.myHearingProgram_imageTextLabel, string.Format("{0} {1}", context.Resources.GetString(Resource.String.ProgramPage_ProgramsNameSchemePrefix), program.ProgramID));
                }
                // The numeric program ID is cast directly to a ProgramList value to pick the icon.
                remoteViews.SetImageViewResource(Resource.Id.activeProgram_image, ImageFactory.GetProgramSelectImage((ProgramList)program.ProgramID));
            }
            else
            {
                if (program.IsNameChanged)
                {
                    remoteViews.SetTextViewText(Resource.Id.myHearingProgram_imageTextLabel, program.Name);
                }
                else
                {
                    // The label resource is looked up from the program's CodingHpNames rather than
                    // its ID.
                    int programNameResourceId = ProgramNameFactory.GetProgramName(codingHpNames);
                    remoteViews.SetTextViewText(Resource.Id.myHearingProgram_imageTextLabel, context.Resources.GetString(programNameResourceId));
                    // When the lookup yields the generic program string, the label is rewritten as
                    // that text followed directly by the ID, with no separator.
                    if (programNameResourceId == Resource.String.program)
                    {
                        remoteViews.SetTextViewText(Resource.Id.myHearingProgram_imageTextLabel, context.Resources.GetString(programNameResourceId) + program.ProgramID);
                    }
                }
                var programResourceId = ImageFactory.GetProgramSelectImage(program.CodingHpNames);
                // A zero resource ID from the image lookup is treated as "no image", and the
                // default icon is shown instead.
                if (programResourceId == 0)
                {
                    programResourceId = Resource.Drawable.defaultIcon;
                }
                remoteViews.SetImageViewResource(Resource.Id.activeProgram_image, programResourceId);
            }
            return remoteViews;
        }

        // Draws the volume bar by level. First, every segment up to Constants.MaxVolumeLevel is
        // set to gray. Then the first currentVolumeLevel segments are recoloured light blue. For
        // example, at level 4 segments 0 to 3 are blue and the rest are gray. A level of zero or
        // less leaves all segments gray.
        private static RemoteViews UpdateVolumeBar(Context context, RemoteViews remoteViews)
        {
            int currentVolumeLevel = ARCApp.AppInstance.AppWidgetCommandSender.GetSoundLevel();
            // The lifetime scope is disposed as soon as the tracker is resolved; the tracker stays
            // in the static field.
            using (var scope = IoCContainer.BeginLifetimeScope())
            {
                _appCenterTracker = scope.Resolve<IAppCenterTracker>();
            }

            // Each redraw logs the level as an event string, so every command and every
            // UPDATE_WIDGET intent produces one event.
            _appCenterTracker.TrackEvents("Log : Update volume level : " + currentVolumeLevel);
            for (int i = 0; i < Constants.MaxVolumeLevel; i++)
            {
                remoteViews.SetImageViewResource(barImages[i], Resource.Drawable.GrayImage);
            }

            for (int i = 0; i < currentVolumeLevel; i++)
            {
                remoteViews.SetImageViewResource(barImages[i], Resource.Drawable.LightBlueImage);
            }
            return remoteViews;
        }
    }
}
