// Stand-in for the parts of Mono.Android the airdome client's Android head calls outside its views:
// the action bar and orientation of an activity, services, notifications (shown by the host as
// text), the task stack builder, the process and Java.Net.URI.
using System;
using Android.Content;
using Android.Content.PM;
using Android.Graphics.Drawables;
using Android.Host;
using Android.Views;

namespace Android.App
{
	public partial class Activity
	{
		public ActionBar ActionBar { get; } = new ActionBar();

		public ScreenOrientation RequestedOrientation { get; set; } = ScreenOrientation.Unspecified;
	}

	public class ActionBar : Java.Lang.Object
	{
		internal Drawable Background;

		public void SetBackgroundDrawable(Drawable d) => Background = d;
	}

	public abstract class Service : Context
	{
	}

	/// <summary>Builds the intent a notification opens: the activity with its parent stack.</summary>
	public class TaskStackBuilder : Java.Lang.Object
	{
		Intent _intent;

		public static TaskStackBuilder Create(Context context) => new TaskStackBuilder();

		public TaskStackBuilder AddParentStack(Java.Lang.Class sourceActivityClass) => this;

		public TaskStackBuilder AddNextIntent(Intent nextIntent)
		{
			_intent = nextIntent;
			return this;
		}

		/// <summary>As on Android, the activity starts a new task over a cleared one.</summary>
		public PendingIntent GetPendingIntent(int requestCode, PendingIntentFlags flags) => new PendingIntent(_intent.AddFlags(ActivityFlags.NewTask | ActivityFlags.ClearTask), true);
	}

	[Flags]
	public enum NotificationFlags
	{
		ShowLights = 1
	}

	public class Notification : Java.Lang.Object
	{
		internal string Title, Text;
		internal int SmallIcon;
		internal PendingIntent ContentIntent;

		public NotificationFlags Flags { get; set; }

		public class Builder : Java.Lang.Object
		{
			readonly Notification _notification = new Notification();

			public Builder(Context context) { }

			public Builder SetContentIntent(PendingIntent intent) { _notification.ContentIntent = intent; return this; }
			public Builder SetContentTitle(string title) { _notification.Title = title; return this; }
			public Builder SetContentText(string text) { _notification.Text = text; return this; }
			public Builder SetSmallIcon(int icon) { _notification.SmallIcon = icon; return this; }

			public Notification Build() => _notification;
		}
	}

	/// <summary>A posted notification is shown by the host with its title, text and icon, and stays in the shade under its id.</summary>
	public class NotificationManager : Java.Lang.Object
	{
		public void Notify(int id, Notification notification)
		{
			var device = Device.Current;
			lock (device.Notifications)
				device.Notifications[id] = notification;
			device.Log("notification: #" + id + " " + View.Quote(notification.Title) + " " + View.Quote(notification.Text)
				+ " (icon " + (device.Res.NameOf(notification.SmallIcon) ?? "missing #0x" + notification.SmallIcon.ToString("x")) + ")");
		}
	}
}

namespace Android.OS
{
	public static class Process
	{
		public static int MyPid() => System.Environment.ProcessId;

		/// <summary>Killing the app's own process ends it at once: no lifecycle callbacks, no activities, no dialogs.</summary>
		public static void KillProcess(int pid)
		{
			if (pid != MyPid())
				return;
			var device = Device.Current;
			lock (device.Dialogs)
				device.Dialogs.Clear();
			device.Stack.Clear();
			device.Log("process: killed");
		}
	}
}

namespace Java.Net
{
	public class URI : Java.Lang.Object
	{
		readonly string _text;

		public URI(string str)
		{
			_text = new System.Uri(str).ToString();
		}

		public override string ToString() => _text;
	}
}
