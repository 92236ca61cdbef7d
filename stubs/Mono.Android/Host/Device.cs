// Stand-in for the Android device itself (system server, main looper, package manager): one per
// load context. It holds the host's settings, the app's task (back stack), the open dialogs and
// what the screen has shown since the host last looked (toasts, notifications, sounds, intents
// that leave the app).
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using Stopwatch = System.Diagnostics.Stopwatch;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Xml.Linq;
using Android.App;
using Android.Content;
using Android.Widget;

namespace Android.Host
{
	internal sealed class Device
	{
		internal static Device Current;

		/// <summary>Set on every thread that runs the app's work, so the host can wait for it.</summary>
		static readonly AsyncLocal<Device> Flow = new AsyncLocal<Device>(OnFlow);

		readonly ConcurrentDictionary<Thread, Device> _workers = new ConcurrentDictionary<Thread, Device>();
		readonly IDictionary<string, string> _settings;
		internal readonly UiLoop Ui;
		internal readonly Assembly AppAssembly;
		internal readonly ResourceStore Res;
		internal readonly string AppDir;
		internal readonly string PackageName;
		internal readonly string VersionName;
		internal readonly int VersionCode;
		internal readonly string ApplicationName;
		internal Application App;
		internal readonly List<Activity> Stack = new List<Activity>();
		internal readonly List<Dialog> Dialogs = new List<Dialog>();
		internal readonly List<string> Events = new List<string>();
		internal readonly Dictionary<string, bool> Denied = new Dictionary<string, bool>();
		internal bool InBackground;
		internal bool Headset;
		internal int Volume;
		internal int PendingAudio;
		internal int Sounds;
		internal RemoteViews Widget;
		internal readonly SortedDictionary<int, Notification> Notifications = new SortedDictionary<int, Notification>();

		Device(Assembly app, string appDir, IDictionary<string, string> settings)
		{
			_settings = settings ?? new Dictionary<string, string>();
			AppAssembly = app;
			AppDir = appDir;
			var manifest = Path.Combine(appDir, "AndroidManifest.xml");
			XNamespace android = "http://schemas.android.com/apk/res/android";
			var root = File.Exists(manifest) ? XDocument.Load(manifest).Root : new XElement("manifest");
			PackageName = (string)root.Attribute("package") ?? app.GetName().Name;
			VersionName = (string)root.Attribute(android + "versionName") ?? app.GetName().Version.ToString();
			VersionCode = (int?)root.Attribute(android + "versionCode") ?? 1;
			ApplicationName = (string)root.Element("application")?.Attribute(android + "name");
			Res = new ResourceStore(app, Path.Combine(appDir, "Resources"), Setting("ARC_LOCALE", "en_US"));
			Headset = Setting("ARC_HEADSET", "off") == "on";
			Volume = int.Parse(Setting("ARC_VOLUME", "10"));
			Ui = new UiLoop(this);
		}

		/// <summary>Creates the device, the app's Application and starts its launcher activity.</summary>
		internal static Device Boot(Assembly app, string appDir, IDictionary<string, string> settings)
		{
			var device = Current = new Device(app, appDir, settings);
			device.Ui.Invoke(() =>
			{
				var appType = app.GetTypes().FirstOrDefault(t => t.GetCustomAttribute<ApplicationAttribute>() != null && typeof(Application).IsAssignableFrom(t))
					?? (device.ApplicationName == null ? null : app.GetType(device.ApplicationName));
				device.App = appType == null ? new Application()
					: (Application)(appType.GetConstructor(Type.EmptyTypes) != null ? Activator.CreateInstance(appType)
						: Activator.CreateInstance(appType, IntPtr.Zero, Android.Runtime.JniHandleOwnership.DoNotTransfer));
				device.App.OnCreate();
				device.StartLauncher();
			});
			return device;
		}

		internal string Setting(string key, string fallback)
		{
			if (_settings.TryGetValue(key, out var value) && value != null)
				return value;
			return System.Environment.GetEnvironmentVariable(key) ?? fallback;
		}

		internal string DataDir => Setting("ARC_DATA_DIR", Path.Combine(Path.GetTempPath(), "androidhost", PackageName));

		internal string Dir(params string[] parts)
		{
			var path = Path.Combine(new[] { DataDir }.Concat(parts).ToArray());
			Directory.CreateDirectory(path);
			return path;
		}

		internal void Log(string line)
		{
			lock (Events)
				Events.Add(line);
		}

		internal void Crash(Exception e)
		{
			var line = "crash: " + e.GetType().FullName + ": " + e.Message + " " + e.StackTrace?.Split('\n').FirstOrDefault()?.Trim();
			for (var inner = e.InnerException; inner != null; inner = inner.InnerException)
				line += " <- " + inner.GetType().FullName + ": " + inner.Message;
			Log(line);
		}

		internal Activity Top => Stack.Count > 0 ? Stack[Stack.Count - 1] : null;

		internal Type Launcher => AppAssembly.GetTypes().FirstOrDefault(t => t.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true);

		internal void StartLauncher()
		{
			var intent = new Intent(Intent.ActionMain);
			intent.Component = Launcher;
			intent.AddCategory(Intent.CategoryLauncher).AddFlags(ActivityFlags.NewTask);
			Launch(null, intent, -1);
		}

		// ---- Activities -----------------------------------------------------------------

		/// <summary>Finds the app's activity for an intent: its class, or an activity whose intent filter takes it.</summary>
		internal Type Resolve(Intent intent)
		{
			if (intent.Component != null)
				return intent.Component;
			return AppAssembly.GetTypes().FirstOrDefault(t => typeof(Activity).IsAssignableFrom(t) && t.GetCustomAttributes<IntentFilterAttribute>().Any(f =>
				f.Actions.Contains(intent.Action) && (f.DataScheme == null || f.DataScheme == intent.Data?.Scheme)));
		}

		internal void Launch(Activity from, Intent intent, int requestCode)
		{
			var type = Resolve(intent);
			var flags = intent.Flags;
			var top = Top;
			if (top != null && top.State == Activity.Resumed && !InBackground)
				top.DoPause();
			if (type != null && flags.HasFlag(ActivityFlags.NewTask) && flags.HasFlag(ActivityFlags.ClearTask))
			{
				foreach (var a in Stack.ToArray())
					Remove(a);
			}
			else if (type != null && flags.HasFlag(ActivityFlags.ClearTop))
			{
				var index = Stack.FindLastIndex(a => a.GetType() == type);
				if (index >= 0)
				{
					foreach (var a in Stack.Skip(index).ToArray())
						Remove(a);
				}
			}
			var activity = type == null ? new ExternalActivity() : (Activity)Activator.CreateInstance(type);
			activity.Attach(intent, requestCode >= 0 ? from : null, requestCode);
			Stack.Add(activity);
			InBackground = false;
			if (type == null)
				Log("external: " + intent.Describe());
			activity.DoCreate();
			if (top != null && Stack.Contains(top))
			{
				top.DoStop();
				if (top.IsFinishing || top.NoHistory)
					Remove(top);
			}
		}

		internal void Finish(Activity activity)
		{
			if (!Stack.Contains(activity))
				return;
			var wasTop = activity == Top;
			if (wasTop && activity.State == Activity.Resumed)
				activity.DoPause();
			Stack.Remove(activity);
			Deliver(activity);
			if (wasTop && Top != null && !InBackground)
				Top.DoRestart();
			Remove(activity);
		}

		/// <summary>An activity started for a result gives it to its caller when it goes.</summary>
		void Deliver(Activity activity)
		{
			var requester = activity.Requester;
			activity.Requester = null;
			if (requester != null && Stack.Contains(requester))
				requester.DeliverResult(activity);
		}

		void Remove(Activity activity)
		{
			Stack.Remove(activity);
			Deliver(activity);
			lock (Dialogs)
				Dialogs.RemoveAll(d => d.Owner == activity);
			activity.DoDestroy();
		}

		internal void Home()
		{
			if (Top == null || InBackground)
				return;
			Top.DoPause();
			InBackground = true;
			Top.DoStop();
		}

		internal void Return()
		{
			if (Top == null)
			{
				StartLauncher();
				return;
			}
			if (!InBackground)
				return;
			InBackground = false;
			Top.DoRestart();
		}

		// ---- Broadcasts -----------------------------------------------------------------

		/// <summary>
		/// Delivers a broadcast to the app's receivers whose intent filter names its action; an
		/// explicit intent, or one no filter takes, goes to the receivers of the app (as the
		/// widget's own intents do).
		/// </summary>
		internal void Broadcast(Intent intent)
		{
			var receivers = AppAssembly.GetTypes().Where(t => typeof(BroadcastReceiver).IsAssignableFrom(t) && !t.IsAbstract && t.GetCustomAttribute<BroadcastReceiverAttribute>() != null).ToList();
			var matching = intent.Component != null ? receivers.Where(t => t == intent.Component).ToList()
				: receivers.Where(t => t.GetCustomAttributes<IntentFilterAttribute>().Any(f => f.Actions.Contains(intent.Action))).ToList();
			foreach (var type in matching.Count > 0 ? matching : receivers)
				((BroadcastReceiver)Activator.CreateInstance(type)).OnReceive(App, intent);
		}

		// ---- Threads --------------------------------------------------------------------

		internal void EnterUi() => Flow.Value = this;

		static void OnFlow(AsyncLocalValueChangedArgs<Device> change)
		{
			if (!change.ThreadContextChanged)
				return;
			if (change.CurrentValue != null && change.PreviousValue == null && Thread.CurrentThread != change.CurrentValue.Ui.Thread)
				change.CurrentValue._workers[Thread.CurrentThread] = change.CurrentValue;
			else if (change.PreviousValue != null && change.CurrentValue == null)
				change.PreviousValue._workers.TryRemove(Thread.CurrentThread, out _);
		}

		/// <summary>
		/// True when no UI work is due, no work of the app runs on another thread or waits in the
		/// thread pool (such as a continuation between two tasks) and no sound plays; async work that
		/// waits while a dialog is open waits for the user.
		/// </summary>
		internal bool Idle => (Ui.Idle || Ui.Quiet && DialogOpen) && !_workers.Keys.Any(t => t.IsAlive) && ThreadPool.PendingWorkItemCount == 0 && Volatile.Read(ref PendingAudio) == 0;

		bool DialogOpen
		{
			get { lock (Dialogs) return Dialogs.Count > 0; }
		}

		/// <summary>Waits until the app is idle (three checks in a row) or the timeout passes.</summary>
		internal bool Settle(int timeoutMs)
		{
			var clock = Stopwatch.StartNew();
			var quiet = 0;
			while (clock.ElapsedMilliseconds < timeoutMs)
			{
				quiet = Idle ? quiet + 1 : 0;
				if (quiet >= 3)
					return true;
				Thread.Sleep(20);
			}
			return false;
		}
	}
}
