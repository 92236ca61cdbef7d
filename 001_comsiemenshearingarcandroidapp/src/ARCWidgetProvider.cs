using Android.App;
using Android.Appwidget;
using Android.Content;
using Android.Widget;
using ARC.Core;

namespace com.siemens.hearing.arc.androidapp
{
    /// <summary>
    /// Talks to the home screen widget, whose provider is ARCWidgetIntentReceiver: asks it to
    /// redraw, and pushes its views with the volume and program buttons wired to it. Every intent
    /// carries the app brand, which the receiver checks.
    /// </summary>
    public static class ARCWidgetProvider
    {
        public static void SendUpdateWidgetBroadcast(Context context)
        {
            context.SendBroadcast(CreateIntent(context, "hearing.arc.intent.action.UPDATE_WIDGET"));
        }

        public static void BuildRemoteView(Context context, RemoteViews remoteViews)
        {
            SetButton(context, remoteViews, Resource.Id.imgViewVolumeUp, "hearing.arc.intent.action.VOLUME_UP");
            SetButton(context, remoteViews, Resource.Id.imgViewVolumeDown, "hearing.arc.intent.action.VOLUME_DOWN");
            SetButton(context, remoteViews, Resource.Id.imgProgramUp, "hearing.arc.intent.action.PROGRAM_UP");
            SetButton(context, remoteViews, Resource.Id.imgProgramDown, "hearing.arc.intent.action.PROGRAM_DOWN");
            var provider = new ComponentName(context, Java.Lang.Class.FromType(typeof(ARCWidgetIntentReceiver)));
            AppWidgetManager.GetInstance(context).UpdateAppWidget(provider, remoteViews);
        }

        static void SetButton(Context context, RemoteViews remoteViews, int viewId, string action)
        {
            remoteViews.SetOnClickPendingIntent(viewId, PendingIntent.GetBroadcast(context, 0, CreateIntent(context, action), 0));
        }

        static Intent CreateIntent(Context context, string action)
        {
            var intent = new Intent(context, typeof(ARCWidgetIntentReceiver));
            intent.SetAction(action);
            intent.PutExtra("_BrandCode", (int)ARCDatabase.Brand);
            return intent;
        }
    }
}
